using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Consultas con joins por alias de tabla: cada join es un diccionario cuya primera entrada es
    /// "tabla [AS alias]" -> tipo de join y las siguientes son las condiciones del ON.
    /// </summary>
    sealed partial class DAODB
    {
        public const string tListaPreciosManual = "listas_precios";
        public const string tAlicuota = "alicuotas_listas";
        public const string tAlicuotaArticulo = "alicuotas_articulos";
        public const string tCliente = "clientes";
        public const string tProveedor = "proveedores";
        public const string tArticulo = "articulos";

        /// <summary>Condicion que va tal cual en la consulta (no lleva valor).</summary>
        public const string NoSqlInjection = ParametrosDB.InsertarValores;

        public static class DB
        {
            public const string izquierdo = "LEFT JOIN";
        }

        /// <summary>Join a la lista de precios de la lista "lp": por su alicuota y/o por su lista padre.</summary>
        public static Dictionary<string, string> joinListaPrecio(bool id_alicuota = false, bool id_padre = false)
        {
            List<string> on = new List<string>();
            if (id_alicuota)
            {
                on.Add("jlp.id_alicuota = lp.id_alicuota");
            }
            if (id_padre)
            {
                on.Add("jlp.id = lp.id_lista_padre");
            }
            return new Dictionary<string, string>
            {
                { tListaPreciosManual + " AS jlp", DB.izquierdo },
                { on.Count > 0 ? string.Join(" AND ", on) : "1 = 1", NoSqlInjection }
            };
        }

        /// <summary>Join a proveedores con el alias dado, por el id que guarda campo.</summary>
        public static Dictionary<string, string> joinProveedor(string alias, string campo, string alias_on)
        {
            return new Dictionary<string, string>
            {
                { tProveedor + " AS " + alias, DB.izquierdo },
                { alias_on + ".id = " + campo, NoSqlInjection }
            };
        }

        /// <summary>
        /// SELECT con joins por alias. asigna_alias: los valores de campos son los alias de las columnas de la clave
        /// (en el mismo orden; "x.*" las deja con su nombre) y una tabla sin "AS" toma como alias las iniciales de su nombre.
        /// crear_alias: las columnas sin alias lo toman como "tabla_columna" (las "id" solo con id_con_alias).
        /// Los valores de una condicion de join reemplazan su @parametro.
        /// </summary>
        public static string ArmarQuery(TipoQuery tipoquery, string tabla, Dictionary<string, string> campos, Dictionary<string, string> where_campos_valores,
            Dictionary<string, string> where_expresiones, Point limit, Dictionary<string, List<Dictionary<string, string>>> joins,
            Dictionary<string, string> order_by_campos_pos, bool asigna_alias, bool crear_alias, bool id_con_alias)
        {
            List<string> columnas = new List<string>();
            foreach (KeyValuePair<string, string> campo in campos)
            {
                string[] nombres = campo.Key.Split(',');
                string[] alias = (campo.Value ?? string.Empty).Split(',');
                for (int i = 0; i < nombres.Length; i++)
                {
                    string nombre = nombres[i].Trim();
                    string a = asigna_alias && i < alias.Length && !alias[i].Contains(".") ? alias[i].Trim() : string.Empty;
                    if (a.Length == 0 && crear_alias && !nombre.EndsWith("*") && (id_con_alias || !nombre.EndsWith(".id")))
                    {
                        a = nombre.Replace('.', '_');
                    }
                    columnas.Add(nombre + (a.Length == 0 ? string.Empty : " AS `" + a + "`"));
                }
            }
            string query = "SELECT" + Environment.NewLine + string.Join("," + Environment.NewLine, columnas) + Environment.NewLine;
            query += "FROM" + Environment.NewLine + TablaConAlias(tabla, asigna_alias) + Environment.NewLine;
            if (joins != null && joins.ContainsKey(tabla))
            {
                foreach (Dictionary<string, string> join in joins[tabla])
                {
                    KeyValuePair<string, string> tabla_join = join.First();
                    query += tabla_join.Value + Environment.NewLine + TablaConAlias(tabla_join.Key, asigna_alias) + Environment.NewLine + "ON" + Environment.NewLine;
                    query += string.Join(" AND ", join.Skip(1).Select(c => c.Value == NoSqlInjection ? c.Key
                        : Regex.Replace(c.Key, @"@\w+", "\"" + MyExtensions.EscapeCharsMySQL(c.Value) + "\""))) + Environment.NewLine;
                }
            }
            List<string> condiciones = new List<string>();
            foreach (Dictionary<string, string> where in new[] { where_campos_valores, where_expresiones })
            {
                if (where != null)
                {
                    condiciones.AddRange(where.Select(c => c.Value == NoSqlInjection ? c.Key : c.Key + " = \"" + MyExtensions.EscapeCharsMySQL(c.Value) + "\""));
                }
            }
            if (condiciones.Count > 0)
            {
                query += "WHERE" + Environment.NewLine + string.Join(Environment.NewLine + " AND ", condiciones) + Environment.NewLine;
            }
            if (order_by_campos_pos != null && order_by_campos_pos.Count > 0)
            {
                query += "ORDER BY" + Environment.NewLine + string.Join(", ", order_by_campos_pos.Select(c => c.Key + " " + c.Value)) + Environment.NewLine;
            }
            if (limit.X > 0 || limit.Y > 0)
            {
                query += "LIMIT " + limit.X + ", " + limit.Y + Environment.NewLine;
            }
            return query + ";";
        }

        /// <summary>"tabla AS alias" con la tabla entre comillas; sin alias y con asigna_alias, las iniciales del nombre.</summary>
        private static string TablaConAlias(string tabla, bool asigna_alias)
        {
            string[] partes = tabla.Split(new[] { " AS " }, StringSplitOptions.None);
            if (partes.Length > 1)
            {
                return "`" + partes[0].Trim() + "` AS " + partes[1].Trim();
            }
            return "`" + tabla + "`" + (asigna_alias ? " AS " + string.Concat(tabla.Split('_').Select(p => p[0])) : string.Empty);
        }
    }
}
