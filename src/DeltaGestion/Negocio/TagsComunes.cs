namespace DeltaGestion
{
    /// <summary>
    /// Etiquetas comunes cuyo texto da Configuracion.GetTag.
    /// </summary>
    public enum TagsComunes
    {
        Precio
    }
}
