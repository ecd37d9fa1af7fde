/*
 * Reads manual price lists together with their rate settings, parent list, end customer, person
 * and stock formula, and optionally an article's own rate row, into a DataTable. The method fills
 * dictionaries for columns, joins, filters and extra conditions, then hands them all to
 * DAODB.ArmarQuery and runs the SQL with DAODB.sQuery.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace DeltaGestion.DAO
{
    sealed partial class ArticuloDAO
    {

        /// <summary>
        /// All parameters are optional; null or zero values add no filter, so a call with no
        /// arguments reads every manual list.
        /// </summary>
        public static DataTable CargarConListasPreciosManuales(List<int> id_listas = null, int id_rubro = 0, int id_articulo = 0)
        {
            // Keys are column expressions and values are the text ArmarQuery receives for each.
            // Keys must be distinct, which is why aa.piso can appear both inside a combined key
            // and on its own.
            Dictionary<String, String> campos = new Dictionary<string, string>();
            campos.Add("lp.id, lp.desde, lp.hasta, lp.principal", "lp.*");
            campos.Add("al.id, al.decimal_resultado, al.cantidad_decimales, al.cantidad_decimales_complementarios", "al.*");
            campos.Add("al.activo, al.estado, lp.activa, lp.combinable, aa.piso", "activo, alicuota_estado, lista_activa, combinable, alicuota_piso");
            campos.Add("lp.id_lista_padre, aa.id_nivel", "id_lista_padre, alicuota_id_nivel");
            campos.Add("aa.*", "aa.*");
            campos.Add("aa.porcentaje", "ar_a_porcentaje");
            campos.Add("aa.piso", "ar_a_piso");
            campos.Add("aa.decimal_resultado", "ar_a_decimal_resultado");
            campos.Add("aa.cantidad_decimales", "ar_a_cantidad_decimales");
            campos.Add("aa.cantidad_decimales_complementarios", "ar_a_cantidad_decimales_complementarios");
            campos.Add("aa.activo", "ar_a_activo");
            campos.Add("llp.*", "llp.*");
            campos.Add("cf.id", "cli_fin_id_cliente");
            campos.Add("cf.descripcion", "cli_fin_descripcion");
            campos.Add("per.id", "per_id");
            campos.Add("per.descripcion", "per_descripcion");
            campos.Add("fors.id", "id_formula_stock");
            campos.Add("fors.descripcion", "formula_stock_descripcion");
            campos.Add("fors.formula_stock", "formula_stock");
            Dictionary<String, List<Dictionary<String, String>>> join = new Dictionary<string, List<Dictionary<string, string>>>();
            // Every join is stored under the manual list table's key; each entry pairs a joined
            // table and its join kind with the ON condition.
            join.Add(DAODB.tListaPreciosManual, new List<Dictionary<string, string>>());
            Dictionary<String, String> join_ListaPrecios_Alicuota = new Dictionary<string, string>();
            join_ListaPrecios_Alicuota.Add(DAODB.tAlicuota, DAODB.DB.izquierdo);
            join_ListaPrecios_Alicuota.Add("lp.id_alicuota = al.id", DAODB.NoSqlInjection);
            join[DAODB.tListaPreciosManual].Add(join_ListaPrecios_Alicuota);
            join[DAODB.tListaPreciosManual].Add(DAODB.joinListaPrecio(id_alicuota: true, id_padre: true));
            join[DAODB.tListaPreciosManual].Add(new Dictionary<String, String>
                {
                    { DAODB.tCliente + " AS cf" , DAODB.DB.izquierdo},
                    { "cf.id = al.id_cliente_final", DAODB.NoSqlInjection}
                });
            join[DAODB.tListaPreciosManual].Add(DAODB.joinProveedor("fors", "al.id_formula_stock", "fors"));

            // Unlike the other joins, this condition carries the @id_articulo placeholder and
            // passes id_articulo as its value. With id_articulo 0 the join still runs with "0",
            // and no article filter is added below.
            join[DAODB.tListaPreciosManual].Add(new Dictionary<String, String>
                {
                    { DAODB.tAlicuotaArticulo + " AS aa", DAODB.DB.izquierdo },
                    { "aa.id_lista_precio = lp.id AND aa.id_articulo = @id_articulo"
                        , id_articulo.ToString() }
                });
            // Joins the manual list table to itself under the alias llp to bring in the parent
            // list's row.
            join[DAODB.tListaPreciosManual].Add(new Dictionary<String, String>
                {
                    { DAODB.tListaPreciosManual + " AS llp", DAODB.DB.izquierdo },
                    { "llp.id = lp.id_lista_padre", DAODB.NoSqlInjection}
                });

            // A list with id_persona 0 is matched to the person with id 1.
            join[DAODB.tListaPreciosManual].Add(new Dictionary<String, String>
                {
                    { DAODB.tProveedor + " AS per", DAODB.DB.izquierdo },
                    { "(per.id = lp.id_persona OR (lp.id_persona = 0 AND per.id = 1))", DAODB.NoSqlInjection}
                });

            Dictionary<String, String> bus = new Dictionary<string, string>();
            // A null or empty list adds no parent-list filter.
            if (id_listas != null)
            {
                if (id_listas.Count  > 0)
                {
                    foreach (int lis in id_listas)
                    {
                        bus.Add("lp.id_lista_padre", lis.ToString());
                    }
                }
            }
            if (id_rubro > 0)
            {
                // A rubro of zero or less adds no filter.
                bus.Add(DAODB.tArticulo + ".id_rubro", id_rubro.ToString());
            }

            if (id_articulo > 0)
            {
                bus.Add("aa.id_articulo", id_articulo.ToString());
            }

            // These three expressions, each paired with "0", go to ArmarQuery in a separate
            // argument from the bus filters.
            Dictionary<String, String> where = new Dictionary<string, string>();
            where.Add("aa.id - aa.id_nivel + lp.id", "0");
            where.Add("aa.id_nivel - lp.id_lista_padre + lp.id", "0");
            where.Add("aa.id - aa.id_articulo + lp.id_articulo", "0");

            // When no filter was added, ArmarQuery gets null instead of an empty dictionary.
            if (bus.Count < 1)
            {
                bus = null;
            }

            Point limite = new Point(0, 0);

            // Only the Tabla property of the sQuery result is returned.
            DataTable result = DAODB.sQuery(DAODB.ArmarQuery(
                DAODB.TipoQuery.Select, DAODB.tListaPreciosManual, campos, bus
                , where, limite, join, null, asigna_alias: true, crear_alias: false, id_con_alias: false)).Tabla;

            return result;
        }
    }
}
