using System;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Converts a value read from a data row into the type of the property it fills.
    /// </summary>
    internal static class UtilDatos
    {
        public static int ConvertirAInt(object valor)
        {
            return Convert.ToInt32(valor);
        }

        public static string ConvertirAString(object valor)
        {
            return Convert.ToString(valor);
        }

        public static DateTime ConvertirAFechaHora(object valor)
        {
            return Convert.ToDateTime(valor);
        }
    }
}
