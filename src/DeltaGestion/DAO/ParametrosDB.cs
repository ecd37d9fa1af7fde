using System.Collections.Generic;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Parametros (@nombre -> valor) para DAODB.pQuery.
    /// InsertarValores marca en ArmarQuery un campo cuya expresion va tal cual en la consulta.
    /// </summary>
    sealed class ParametrosDB : Dictionary<string, string>
    {
        public const string InsertarValores = "\u0001InsertarValores\u0001";

        /// <summary>
        /// Reemplaza cada @nombre de la consulta por su valor escapado y entre comillas (NULL si esta vacio).
        /// </summary>
        public string Parametrizar(string query)
        {
            List<string> nombres = new List<string>(Keys);
            nombres.Sort((a, b) => b.Length.CompareTo(a.Length));
            foreach (string nombre in nombres)
            {
                string valor = this[nombre];
                string clave = nombre.StartsWith("@") ? nombre : "@" + nombre;
                query = query.Replace(clave, string.IsNullOrEmpty(valor) ? "NULL" : "\"" + MyExtensions.EscapeCharsMySQL(valor) + "\"");
            }
            return query;
        }
    }
}
