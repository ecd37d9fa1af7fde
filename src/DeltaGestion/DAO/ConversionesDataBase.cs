using System;
using System.Globalization;

namespace DeltaGestion.DAO
{
    enum TipoDatoMySql { Fecha }

    /// <summary>
    /// Valores como texto para los diccionarios de DAODB.ArmarQuery
    /// </summary>
    static class ConversionesDataBase
    {
        /// <summary>
        /// Numeros con punto decimal, sin separador de miles.
        /// </summary>
        public static string cDataBase<T>(this T valor) where T : struct, IFormattable
        {
            return valor.ToString(null, CultureInfo.InvariantCulture);
        }

        public static string cDataBase(this bool valor)
        {
            return valor ? "1" : "0";
        }

        /// <summary>
        /// Fecha: yyyy-MM-dd
        /// </summary>
        public static string cDataBase(this DateTime valor, TipoDatoMySql tipo)
        {
            return valor.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }

    static class DataBase
    {
        /// <summary>
        /// Fecha y hora actual del servidor de base de datos (yyyy-MM-dd HH:mm:ss).
        /// </summary>
        public static string Fecha_hora_actual()
        {
            return Convert.ToDateTime(DAODB.sQuery("SELECT NOW()").Tabla.Rows[0][0]).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
