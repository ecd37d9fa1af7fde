using System;
using System.Collections.Generic;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Formas de sQuery/ArmarQuery que usan las consultas de articulos y padrones.
    /// </summary>
    sealed partial class DAODB
    {
        /// <summary>Que parte del resultado espera quien llama; el resultado trae siempre la tabla entera.</summary>
        public enum TipoRetornoQuery { Registro, Columna, Individual, Tabla }

        /// <summary>
        /// sQuery con el tipo de retorno esperado y las opciones de retornar DataTable / lista de strings:
        /// DAODB ya deja la tabla en Tabla y los valores en Registro, asi que la consulta corre con el resto por defecto.
        /// </summary>
        public static DAODB sQuery(string query, bool obtenerLastID, bool throwMessageBox, TipoRetornoQuery retorno, bool retornarTabla = false, bool retornarLista = false)
        {
            return sQuery(query, obtenerLastID, throwMessageBox);
        }

        /// <summary>
        /// SELECT de tabla con columnas por tabla (parametros_select: tabla -> pares columna/alias; una columna con "."
        /// va tal cual, otra toma la tabla delante), joins escritos enteros (clave: "INNER JOIN ... ON ..."),
        /// condiciones campo = valor, campo LIKE %valor% y campo &lt;&gt; valor, y orden (alias -> columna, ascendente).
        /// alias_tablas: las columnas sin "." toman su alias ("AS"); sin el, van con su nombre.
        /// </summary>
        public static string ArmarQuery(TipoQuery tipoquery, string tabla, Dictionary<string, List<Dictionary<string, string>>> parametros_select,
            Dictionary<string, string> condiciones, Dictionary<string, string> condiciones_like, Dictionary<string, string> orden,
            Dictionary<string, string> joins, Dictionary<string, string> no_condiciones, bool alias_tablas)
        {
            List<string> columnas = new List<string>();
            foreach (KeyValuePair<string, List<Dictionary<string, string>>> tabla_campos in parametros_select)
            {
                foreach (Dictionary<string, string> campos in tabla_campos.Value)
                {
                    foreach (KeyValuePair<string, string> campo in campos)
                    {
                        if (campo.Key.Contains("."))
                            columnas.Add(campo.Key);
                        else
                            columnas.Add(campotabla(tabla_campos.Key, campo.Key, true) + (alias_tablas && !string.IsNullOrEmpty(campo.Value) ? " AS `" + campo.Value + "`" : string.Empty));
                    }
                }
            }
            List<string> where = new List<string>();
            if (condiciones != null)
                foreach (KeyValuePair<string, string> c in condiciones)
                    where.Add(Campo(c.Key) + " = \"" + Escape(c.Value) + "\"");
            if (condiciones_like != null)
                foreach (KeyValuePair<string, string> c in condiciones_like)
                    where.Add(Campo(c.Key) + " LIKE \"%" + Escape(c.Value) + "%\"");
            if (no_condiciones != null)
                foreach (KeyValuePair<string, string> c in no_condiciones)
                    where.Add(Campo(c.Key) + " <> \"" + Escape(c.Value) + "\"");

            string query = tipoquery.ToString().ToUpper() + " " + string.Join(", " + Environment.NewLine, columnas) + Environment.NewLine
                + "FROM `" + tabla + "`" + Environment.NewLine;
            if (joins != null)
                foreach (string join in joins.Keys)
                    query += join + Environment.NewLine;
            if (where.Count > 0)
                query += "WHERE " + string.Join(" AND ", where) + Environment.NewLine;
            if (orden != null && orden.Count > 0)
                query += "ORDER BY " + string.Join(", ", orden.Values) + Environment.NewLine;
            return query + ";";
        }
    }
}
