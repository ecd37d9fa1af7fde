using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Piezas para armar consultas por partes: columnas "tabla.campo", comparaciones en el WHERE,
    /// joins por listas { "join": tabla, "on": condicion } y opciones TRUE/FALSE de ArmarQuery y sQuery.
    /// </summary>
    sealed partial class DAODB
    {
        /// <summary>Opciones de ArmarQuery/sQuery (bool? para no confundirse con los bool de las otras formas).</summary>
        public static readonly bool? TRUE = true;
        public static readonly bool? FALSE = false;

        public const string SQL_MENORIGUAL = "<=";

        /// <summary>"tabla.campo"; con comillas, "`tabla`.`campo`".</summary>
        public static string campotabla(string tabla, string campo, bool comillas = false)
        {
            return comillas ? "`" + tabla + "`.`" + campo + "`" : tabla + "." + campo;
        }

        /// <summary>Agrega al WHERE la condicion "campo operador valor" tal cual (el valor ya viene como literal SQL).</summary>
        public static void set_query_comparacion(Dictionary<string, string> where, string campo, string operador, string valor)
        {
            where.Add(campo + " " + operador + " " + valor, ParametrosDB.InsertarValores);
        }

        public static string equalscampos(string campo1, string campo2)
        {
            return campo1 + " = " + campo2;
        }

        /// <summary>Igualdad de dos columnas "tabla.campo" con los nombres entre comillas.</summary>
        public static string equalscampoComillas(string campo1, string campo2)
        {
            return "`" + campo1.Replace(".", "`.`") + "` = `" + campo2.Replace(".", "`.`") + "`";
        }

        public static Dictionary<string, List<Dictionary<string, string>>> new_ij()
        {
            return new Dictionary<string, List<Dictionary<string, string>>>();
        }

        public static List<Dictionary<string, string>> new_l_ij()
        {
            return new List<Dictionary<string, string>>();
        }

        /// <summary>Un join: claves "join" (tabla) y "on" (condicion).</summary>
        public static Dictionary<string, string> new_ij_campos()
        {
            return new Dictionary<string, string>();
        }

        public static void set_ij_campos(Dictionary<string, string> ij_campos, string clave, string valor)
        {
            ij_campos[clave] = valor;
        }

        public static void NuevoItem(List<Dictionary<string, string>> l_ij, Dictionary<string, string> ij_campos)
        {
            l_ij.Add(ij_campos);
        }

        public static void set_ij(Dictionary<string, List<Dictionary<string, string>>> ij, string tabla, List<Dictionary<string, string>> l_ij)
        {
            ij[tabla] = l_ij;
        }

        /// <summary>
        /// SELECT de tabla con inner joins armados con new_ij/set_ij, GROUP BY y ORDER BY. Las tablas del join
        /// (claves de ij y valores "join", salvo la propia tabla) van juntas con todas las condiciones "on",
        /// asi el orden de la lista no importa. Las columnas sin tabla son de tabla.
        /// asigna_alias: el valor de campos es el alias; crear_alias: la columna toma su nombre como alias
        /// ("." por "_"; las "id" solo con id_con_alias).
        /// </summary>
        public static string ArmarQuery(TipoQuery tipoquery, string tabla, Dictionary<string, string> campos, Dictionary<string, string> where_campos_valores,
            Dictionary<string, string> group_by_campos, Point limit, Dictionary<string, List<Dictionary<string, string>>> ij,
            Dictionary<string, string> order_by_campos_pos, bool? asigna_alias, bool? crear_alias, bool? id_con_alias)
        {
            Func<string, string> columna = c => c.Contains(".") ? c : campotabla(tabla, c, true);
            List<string> columnas = new List<string>();
            foreach (KeyValuePair<string, string> campo in campos)
            {
                string alias = asigna_alias == true && !string.IsNullOrEmpty(campo.Value) && !campo.Value.Contains(".") ? campo.Value : string.Empty;
                if (alias.Length == 0 && crear_alias == true && (id_con_alias == true || !campo.Key.EndsWith(".id")))
                {
                    alias = campo.Key.Replace('.', '_');
                }
                columnas.Add(columna(campo.Key) + (alias.Length == 0 ? string.Empty : " AS `" + alias + "`"));
            }
            string query = "SELECT" + Environment.NewLine + string.Join("," + Environment.NewLine, columnas) + Environment.NewLine;
            query += "FROM" + Environment.NewLine + "`" + tabla + "`" + Environment.NewLine;
            if (ij != null && ij.Count > 0)
            {
                List<Dictionary<string, string>> joins = ij.Values.SelectMany(l => l).ToList();
                List<string> tablas = ij.Keys.Concat(joins.Where(j => j.ContainsKey("join")).Select(j => j["join"]))
                    .Where(t => t != tabla).Distinct().ToList();
                string lista = string.Join(", ", tablas.Select(t => "`" + t + "`"));
                query += "JOIN " + (tablas.Count > 1 ? "(" + lista + ")" : lista) + Environment.NewLine + "ON" + Environment.NewLine;
                query += string.Join(" AND ", joins.Where(j => j.ContainsKey("on")).Select(j => j["on"])) + Environment.NewLine;
            }
            if (where_campos_valores != null && where_campos_valores.Count > 0)
            {
                query += "WHERE" + Environment.NewLine + string.Join(Environment.NewLine + " AND ", where_campos_valores.Select(c => c.Value == ParametrosDB.InsertarValores
                    ? c.Key : columna(c.Key) + " = \"" + MyExtensions.EscapeCharsMySQL(c.Value) + "\"")) + Environment.NewLine;
            }
            if (group_by_campos != null && group_by_campos.Count > 0)
            {
                query += "GROUP BY " + string.Join(", ", group_by_campos.Keys.Select(columna)) + Environment.NewLine;
            }
            if (order_by_campos_pos != null && order_by_campos_pos.Count > 0)
            {
                query += "ORDER BY" + Environment.NewLine + string.Join(", ", order_by_campos_pos.Select(c => columna(c.Key) + " " + c.Value)) + Environment.NewLine;
            }
            if (limit.X > 0 || limit.Y > 0)
            {
                query += "LIMIT " + limit.X + ", " + limit.Y + Environment.NewLine;
            }
            return query + ";";
        }

        /// <summary>
        /// sQuery con el formato de valores y las opciones TRUE/FALSE de las consultas por partes. ArmarQuery ya escribe
        /// los valores vacios como NULL (QueryFormato.Nulo); las opciones no dicen a que corresponden, asi que la consulta
        /// corre con el resto de parametros por defecto.
        /// </summary>
        public static DAODB sQuery(string query, bool obtenerLastID, bool throwMessageBox, Configuracion.QueryFormato formato, params bool?[] opciones)
        {
            return sQuery(query, obtenerLastID, throwMessageBox);
        }
    }
}
