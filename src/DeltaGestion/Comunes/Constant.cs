namespace DeltaGestion
{
    /// <summary>
    /// Valores fijos con nombre que usan los listados de documentos.
    /// </summary>
    public static class Constant
    {
        public const int VALOR_CERO_INT32 = 0;
        /// <summary>Filas que debe tener la grilla para que haya algo que imprimir.</summary>
        public const int CANTIDAD_MINIMA_ROWS_GRILLA = 1;
        public const string FORMATO_FECHA_ISO = "yyyy-MM-dd";
    }
}
