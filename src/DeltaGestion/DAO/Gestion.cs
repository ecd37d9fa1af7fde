using System;
using System.Globalization;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Conversiones de valores a los textos que arma DAODB.ArmarQuery (EntidadDAO), sobre DAODB.ToSQLValue/ParseFecha.
    /// </summary>
    internal static class Gestion
    {
        internal static class Utiles
        {
            /// <summary>Valor de un campo o condicion que va tal cual en la consulta (la marca de DAODB.ArmarQuery).</summary>
            public const string INSERTAR_VALORES = ParametrosDB.InsertarValores;

            /// <summary>
            /// Punto decimal, sin separador de miles y con los decimales de la mayor escala de las columnas
            /// (Factor_cambio DECIMAL(20,8)), asi el formato "n" no redondea el valor.
            /// </summary>
            public static readonly NumberFormatInfo Formatos_numericos_DB = FormatoDB();

            private static NumberFormatInfo FormatoDB()
            {
                NumberFormatInfo formato = Utils.GetFormatoDefaultNumeros();
                formato.NumberDecimalDigits = 8;
                return formato;
            }

            /// <summary>El CUIT como texto de sus cifras (la columna Cuit de entidades es VARCHAR).</summary>
            public static string CuitToNString(ref long cuit)
            {
                return DAODB.ToSQLValue(ref cuit);
            }
        }

        /// <summary>Primer indice: los Id y las cantidades empiezan en 1; tras un INSERT, DAODB.Registro(Primero, Primero) da el id generado.</summary>
        internal static class Indice
        {
            public const int Primero = 1;
        }

        internal static class Conversiones
        {
            internal static class Numero
            {
                public static string ToNString<T>(ref T valor) where T : IFormattable
                {
                    return DAODB.ToSQLValue(ref valor);
                }

                public static string ToNString<T>(ref T valor, string formato, IFormatProvider formatos) where T : IFormattable
                {
                    return valor.ToString(formato, formatos);
                }

                public static int ToN(string valor)
                {
                    return Convert.ToInt32(valor, CultureInfo.InvariantCulture);
                }
            }

            internal static class Fecha
            {
                public static string ToNString(ref DateTime fecha, string formato)
                {
                    return DAODB.ParseFecha(ref fecha, formato);
                }
            }

            internal static class Texto
            {
                public static string ToNString(string formato, params object[] valores)
                {
                    return string.Format(CultureInfo.InvariantCulture, formato, valores);
                }
            }
        }
    }
}
