namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Plain values used by the domain objects for comparisons and log lines.
    /// </summary>
    public static class CONSTANTE
    {
        public const int CeroInt = 0;
        public const long CeroLong = 0L;
        public const sbyte CeroSByte = 0;
        public const string ComenzarEjecucion = "inicio";
        public const string DatoSeparadorComa = ", ";
    }
}
