/*
 * Helpers that fill the field-to-value dictionaries DAODB.ArmarQuery reads, plus small casts for
 * values coming back from the base. Plain values are stored as their text. Full conditions are
 * instead stored as the key, with the InsertarValores mark as the value, so ArmarQuery copies them
 * unchanged.
 */
using System;
using System.Collections.Generic;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Ayudas para armar los diccionarios campo -> valor de DAODB.ArmarQuery en la sesion actual
    /// </summary>
    static class Session
    {
        public static UsuarioSistema UsuarioActual
        {
            get { return Configuracion.UsuarioActivo; }
        }

        public static Dictionary<string, string> ObtenerParametrosVaciosParaSelect()
        {
            return new Dictionary<string, string>();
        }

        public static void AgregarParametroParaSelectEInsert(Dictionary<string, string> campos, string campo, object valor)
        {
            // Null stays null, not an empty string. Other values use ToString, so numbers and
            // dates take the current culture's text.
            campos[campo] = valor == null ? null : valor.ToString();
        }

        /// <summary>
        /// Condicion "campo operador valor" que ArmarQuery agrega tal cual al WHERE.
        /// </summary>
        public static void AgregarRelacionIgualdadAtributoCampo(Dictionary<string, string> campos, string campo, string valor, string operador)
        {
            // Example: campo precio, operador >, valor 10 gives the key `precio` > "10". Only the
            // value is escaped. The same condition added twice collapses into one key.
            campos["`" + campo + "` " + operador + " \"" + MyExtensions.EscapeCharsMySQL(valor) + "\""] = ParametrosDB.InsertarValores;
        }

        public static string CastDateTimeAStringFormatoSQL(ref DateTime fecha, string formato)
        {
            return DAODB.ParseFecha(ref fecha, formato);
        }

        public static int CastNullableDBInt(object valor, bool cero_si_nulo)
        {
            // Both a C# null and a database DBNull count as null.
            if (valor == null || valor == DBNull.Value)
            {
                if (cero_si_nulo)
                {
                    return 0;
                }
                throw new InvalidCastException("Valor nulo");
            }
            // Non-null values go through Convert.ToInt32, which throws if the value cannot be
            // converted.
            return Convert.ToInt32(valor);
        }

        public static string CadenaConcatenarString(params string[] partes)
        {
            return string.Concat(partes);
        }

        public static bool isCadenaVacia(string cadena)
        {
            // Null and "" are both treated as empty.
            return string.IsNullOrEmpty(cadena);
        }
    }
}
