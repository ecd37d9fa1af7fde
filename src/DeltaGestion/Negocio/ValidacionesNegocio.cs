using System;
using System.Globalization;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Business checks on company data.
    /// </summary>
    internal static class ValidacionesNegocio
    {
        /// <summary>
        /// True when the CUIT has 11 digits and a correct check digit.
        /// </summary>
        public static bool isValidCuit(ref long cuit)
        {
            return Utils.CUITValido(cuit);
        }
    }

    /// <summary>
    /// Checks on values entered or read before they are stored.
    /// </summary>
    internal static class Validaciones
    {
        /// <summary>
        /// True when the value is a stored record id (greater than zero).
        /// </summary>
        public static bool isValid32(ref int valor)
        {
            return valor > 0;
        }

        /// <summary>
        /// Reads an amount typed by the user in the current culture. On failure the amount is zero
        /// and the result is false.
        /// </summary>
        public static bool ValidarMonto(string texto, out decimal monto)
        {
            return decimal.TryParse(texto, NumberStyles.Number, CultureInfo.CurrentCulture, out monto);
        }
    }
}
