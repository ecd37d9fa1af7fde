namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Conversions of text read from codes and files.
    /// </summary>
    internal static class Libreria
    {
        /// <summary>
        /// The integer written in the text (for example one digit of a barcode).
        /// </summary>
        public static int ConvertirANumeroEntero(string texto)
        {
            return int.Parse(texto);
        }
    }
}
