namespace DeltaGestion
{
    public static class Const
    {
        public const int CERO = 0;
        /// <summary>Primer número de un talonario, como texto para los campos de número.</summary>
        public const string NUMERO1 = "1";
    }
}
