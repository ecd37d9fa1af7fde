namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Small rules on amounts shared by the reports.
    /// </summary>
    internal static class ModuloNegocio
    {
        /// <summary>
        /// The same amount with the opposite sign.
        /// </summary>
        public static decimal InvertirSigno(decimal valor)
        {
            return -valor;
        }

        /// <summary>
        /// The amount as text in the given numeric format.
        /// </summary>
        public static string FormatearDecimal(ref decimal valor, string formato)
        {
            return valor.ToString(formato);
        }
    }
}
