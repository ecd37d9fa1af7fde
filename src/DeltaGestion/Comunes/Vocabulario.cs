namespace DeltaGestion
{
    /// <summary>
    /// Nombres de campo que muestran los controles al pedir un dato obligatorio (LabelForNotNull).
    /// </summary>
    public static class Vocabulario
    {
        public const string Entidad = "Entidad";
    }
}
