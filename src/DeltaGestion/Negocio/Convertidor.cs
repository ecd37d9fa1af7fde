using System;
using System.Globalization;

namespace DeltaGestion
{
    /// <summary>
    /// Turns database values (DataRow cells) and typed amounts into plain values; DBNull and null
    /// give the type's empty value.
    /// </summary>
    internal static class Convertidor
    {
        private static bool Nulo(object valor)
        {
            return valor == null || valor == DBNull.Value;
        }

        public static int GetEntero(object valor)
        {
            return Nulo(valor) ? 0 : Convert.ToInt32(valor);
        }

        public static long GetLong(object valor)
        {
            return Nulo(valor) ? 0L : Convert.ToInt64(valor);
        }

        public static decimal GetDecimal(object valor)
        {
            return Nulo(valor) ? 0m : Convert.ToDecimal(valor);
        }

        public static string GetCadena(object valor)
        {
            return Nulo(valor) ? string.Empty : Convert.ToString(valor);
        }

        public static DateTime GetFecha(object valor)
        {
            return Nulo(valor) ? DateTime.MinValue : Convert.ToDateTime(valor);
        }

        /// <summary>Flags are stored as integers: any value other than 0 is true.</summary>
        public static bool GetBoolean(int valor)
        {
            return valor != 0;
        }

        /// <summary>True when the value still holds the given empty value.</summary>
        public static bool IsEmpty<T>(T valor, T vacio)
        {
            return Equals(valor, vacio);
        }

        /// <summary>The amount with two decimals and thousands separators, without a currency sign.</summary>
        public static string decimalToStringMonedaSinSimbolo(ref decimal valor)
        {
            return valor.ToString("N2", CultureInfo.CurrentCulture);
        }

        /// <summary>Reads an amount typed as money (sign and separators allowed); false and 0 when it is not a number.</summary>
        public static bool stringMonedaToDecimal(string texto, out decimal valor)
        {
            return decimal.TryParse(texto, NumberStyles.Currency, CultureInfo.CurrentCulture, out valor);
        }
    }
}
