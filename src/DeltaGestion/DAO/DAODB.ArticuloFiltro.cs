using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace DeltaGestion.DAO
{
    /// <summary>Consulta del catalogo de articulos con opciones de filtro, limite y mensajes.</summary>
    sealed partial class DAODB
    {
        /// <summary>
        /// Consulta armada por partes a la que se le ponen opciones antes de correrla con sQuery.
        /// Con EsFiltro, las condiciones de texto del WHERE van con LIKE (las de numeros, como los ids, siguen con "=").
        /// </summary>
        public sealed class ConsultaFiltro
        {
            public TipoQuery Tipo;
            public string Tabla;
            public Dictionary<string, string> Campos;
            public Dictionary<string, string> Where;
            public Dictionary<string, string> OrderBy;
            public Dictionary<string, List<Dictionary<string, string>>> Joins;
            public bool EsFiltro;

            /// <summary>Cantidad maxima de filas; 0 = sin limite.</summary>
            public int Limite;
            /// <summary>SELECT DISTINCT.</summary>
            public bool Distinto;
            /// <summary>El valor del filtro tiene que estar al comienzo del campo (LIKE "valor%").</summary>
            public bool DesdeIzquierda;
            /// <summary>NOT LIKE: las filas que no cumplen el filtro.</summary>
            public bool Negado;
            /// <summary>Distingue mayusculas de minusculas (LIKE BINARY).</summary>
            public bool SensibleMayusMinus;
            /// <summary>Cada palabra del valor se busca por separado; solo la primera sigue DesdeIzquierda.</summary>
            public bool ComienzaDiscrimina;
            /// <summary>Un error de la consulta se muestra en un mensaje.</summary>
            public bool MostrarMensajes;
            /// <summary>Graba en el log del actualizador los codigos que trajo la consulta.</summary>
            public bool logCodigosParaActualizar;

            /// <summary>El texto de la consulta, con la misma forma de DAODB.ArmarQuery.</summary>
            public string Texto()
            {
                Dictionary<string, string> where = Where;
                if (EsFiltro && Where != null)
                {
                    where = new Dictionary<string, string>();
                    foreach (KeyValuePair<string, string> c in Where)
                    {
                        decimal numero;
                        if (c.Value == ParametrosDB.InsertarValores || string.IsNullOrEmpty(c.Value) || decimal.TryParse(c.Value, out numero))
                            where.Add(c.Key, c.Value);
                        else
                            where.Add(Like(c.Key.Contains(".") ? c.Key : campotabla(Tabla, c.Key, true), c.Value), ParametrosDB.InsertarValores);
                    }
                }
                // Campos: un valor no vacio es la expresion de la columna, con la clave (sin tabla) como alias.
                Dictionary<string, string> campos = Campos.ToDictionary(c => string.IsNullOrEmpty(c.Value) ? c.Key : c.Value + " AS `" + c.Key.Split('.').Last() + "`",
                    c => string.IsNullOrEmpty(c.Value) ? c.Value : ParametrosDB.InsertarValores);
                // OrderBy: columnas tal cual; el valor solo cuenta si es una direccion (ASC/DESC).
                Dictionary<string, string> orden = OrderBy == null ? null : OrderBy.ToDictionary(o => o.Key
                    + (o.Value.Equals("ASC", StringComparison.OrdinalIgnoreCase) || o.Value.Equals("DESC", StringComparison.OrdinalIgnoreCase) ? " " + o.Value : string.Empty), o => ParametrosDB.InsertarValores);
                string query = ArmarQuery(Tipo, Tabla, campos, where, orden, new Point(0, Limite), select_distinct: Distinto);
                if (Joins == null || Joins.Count == 0)
                    return query;
                // Joins: tabla -> grupos de pares columna = columna de la otra tabla o valor; una columna sin tabla es de la tabla del join.
                string joins = string.Concat(Joins.Select(j => "LEFT JOIN `" + j.Key + "` ON " + string.Join(" AND ", j.Value.SelectMany(d => d).Select(c =>
                    (c.Key.Contains(".") ? c.Key : campotabla(j.Key, c.Key, true)) + " = " + (c.Value.Contains(".") ? c.Value : "\"" + Escape(c.Value) + "\""))) + Environment.NewLine));
                string desde = "FROM" + Environment.NewLine + "`" + Tabla + "`" + Environment.NewLine;
                return query.Insert(query.IndexOf(desde) + desde.Length, joins);
            }

            private string Like(string columna, string valor)
            {
                string[] partes = ComienzaDiscrimina ? valor.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : new[] { valor };
                List<string> condiciones = new List<string>();
                for (int i = 0; i < partes.Length; i++)
                {
                    string patron = (DesdeIzquierda && i == 0 ? string.Empty : "%") + Escape(partes[i]) + "%";
                    condiciones.Add(columna + (Negado ? " NOT LIKE " : " LIKE ") + (SensibleMayusMinus ? "BINARY " : string.Empty) + "\"" + patron + "\"");
                }
                return "(" + string.Join(Negado ? " OR " : " AND ", condiciones) + ")";
            }
        }

        /// <summary>Consulta con opciones para filtrar (esFiltro) que se corre con sQuery(ConsultaFiltro).</summary>
        public static ConsultaFiltro ArmarQuery(TipoQuery tipoquery, string tabla, Dictionary<string, string> campos, Dictionary<string, string> where_campos_valores,
            Dictionary<string, string> orderby, Dictionary<string, List<Dictionary<string, string>>> joins, bool esFiltro)
        {
            return new ConsultaFiltro { Tipo = tipoquery, Tabla = tabla, Campos = campos, Where = where_campos_valores, OrderBy = orderby, Joins = joins, EsFiltro = esFiltro };
        }

        /// <summary>Corre la consulta con sus opciones.</summary>
        public static DAODB sQuery(ConsultaFiltro consulta)
        {
            DAODB resultado = sQuery(consulta.Texto(), false, consulta.MostrarMensajes);
            if (consulta.logCodigosParaActualizar && resultado.Tabla != null && resultado.Tabla.Columns.Contains("codigo"))
            {
                Configuracion.GrabarLogActualizador(string.Join(", ", resultado.Tabla.Rows.Cast<DataRow>().Select(r => r["codigo"].ToString())));
            }
            return resultado;
        }
    }
}
