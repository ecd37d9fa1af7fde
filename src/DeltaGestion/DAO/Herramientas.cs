using System;
using System.Globalization;
using DeltaGestion.DAO;

namespace DeltaGestion
{
    /// <summary>Conversiones de valores a los literales SQL que arma DAODB.ArmarQuery.</summary>
    internal static class Herramientas
    {
        /// <summary>El literal de DAODB.Valor: punto decimal, fechas "yyyy-MM-dd HH:mm:ss", bool 1/0.</summary>
        public static string convert_string_sql(object valor)
        {
            return DAODB.Valor(valor);
        }

        /// <summary>Con comillas (Query.QUOTE), el literal va entre comillas y escapado para ir tal cual en la consulta.</summary>
        public static string convert_string_sql(DateTime valor, bool comillas)
        {
            return comillas ? "\"" + DAODB.Escape(DAODB.Valor(valor)) + "\"" : DAODB.Valor(valor);
        }

        /// <summary>
        /// Numero con decimales fijos. La cultura es la de pantalla; el literal SQL lleva siempre punto decimal
        /// (MySQL no lee la coma), asi que no cambia el resultado.
        /// </summary>
        public static string convert_string_sql(decimal valor, int decimales, CultureInfo cultura)
        {
            return DAODB.Valor(valor, decimales);
        }

        public static int convert_int32(string valor)
        {
            return Convert.ToInt32(valor, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Opciones de las piezas de consulta.</summary>
    internal static class Query
    {
        /// <summary>Nombre o valor entre comillas.</summary>
        public const bool QUOTE = true;
    }
}

namespace HelperDB
{
    /// <summary>Conversiones de valores de la base (mismos literales que DeltaGestion.Herramientas).</summary>
    internal static class Herramientas
    {
        public static string convert_string_sql(object valor)
        {
            return DeltaGestion.Herramientas.convert_string_sql(valor);
        }

        /// <summary>bool como el 0/1 short de las columnas de la base.</summary>
        public static short convert_db_bool(bool valor)
        {
            return (short)(valor ? 1 : 0);
        }
    }
}

public partial class Configuracion
{
    /// <summary>Formato de los valores de la consulta: Nulo, los vacios van como NULL (lo que ya hace ArmarQuery).</summary>
    public enum QueryFormato
    {
        Nulo
    }

    public static class Herramientas
    {
        public static string convert_string_sql(object valor)
        {
            return DeltaGestion.Herramientas.convert_string_sql(valor);
        }
    }
}
