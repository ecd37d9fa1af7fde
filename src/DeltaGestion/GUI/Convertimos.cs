namespace DeltaGestion.GUI
{
    /// <summary>
    /// Text and number conversions used by the configuration forms.
    /// </summary>
    internal static class Convertimos
    {
        public static string A_String(int valor)
        {
            return valor.ToString();
        }

        /// <summary>
        /// Leaves in valor the number written in texto; false, and valor 0, when it is not one.
        /// </summary>
        public static bool A_Int32(string texto, ref int valor)
        {
            return int.TryParse(texto, out valor);
        }
    }
}
