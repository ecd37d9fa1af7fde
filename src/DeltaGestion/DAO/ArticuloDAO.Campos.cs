/*
 * Builds the column-to-value dictionaries used to save an article's costs and prices, its units of
 * measure, its supplier data and its stock movements, and builds and runs two read queries. The
 * first query lists active articles, and the second lists prices for a price list. Every decimal
 * is written with two places and the invariant culture, so the separator is always a dot whatever
 * the machine's locale. The search query is built through DAODB.ArmarQuery, while the price-list
 * SQL is put together by string concatenation; both are run with DAODB.sQuery and only its Tabla
 * is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using DeltaGestion.Objetos;
using System.Drawing;

namespace DeltaGestion.DAO
{
    internal sealed partial class ArticuloDAO
    {
        /// <summary>
        /// Formats each decimal with "0.00" and no thousands separator, so 1234.5 becomes
        /// "1234.50"; the last price change is written as "yyyy-MM-dd HH:mm:ss".
        /// </summary>
        static Dictionary<string, string> campos_update_insert_costos_precios(Articulo articulo)
        {
            // The internal-tax percentage flag is stored as 1 or 0.
            short imp_internos_es_porcentual = 0;
            if (articulo.Imp_internos_es_porcentual)
            {
                imp_internos_es_porcentual = 1;
            }
            Dictionary<string, string> set = new Dictionary<string, string>();
            set.Add("costo_promedio", articulo.Costo_promedio.ToString("0.00", CultureInfo.InvariantCulture));
            set.Add("imp_internos_monto", articulo.Imp_internos_monto.ToString("0.00", CultureInfo.InvariantCulture));
            set.Add("imp_internos_es_porcentual", imp_internos_es_porcentual.ToString());
            set.Add("precio_venta", articulo.Precio_venta.ToString("0.00", CultureInfo.InvariantCulture));
            set.Add("ultimo_precio", articulo.Ultimo_precio.ToString("yyyy-MM-dd HH:mm:ss"));
            return set;
        }

        /// <summary>
        /// The row ties the article id to the unit type id, and its factor, surcharge and discount
        /// each take two decimals.
        /// </summary>
        static Dictionary<string, string> campos_update_insert_unidades_medida(int id_articulo, UnidadMedida unidad_medida)
        {
            Dictionary<string, string> set = new Dictionary<string, string>();
            set.Add("ttun_articulos_ttun_codigo", id_articulo.ToString());
            set.Add("ttun_tipounidadmedida_ttun_id", unidad_medida.Id.ToString());
            set.Add("ttun_factor", unidad_medida.Factor.ToString("0.00", CultureInfo.InvariantCulture));
            set.Add("ttun_recargo", unidad_medida.Recargo.ToString("0.00", CultureInfo.InvariantCulture));
            set.Add("ttun_descuento", unidad_medida.Descuento.ToString("0.00", CultureInfo.InvariantCulture));
            return set;
        }

        /// <summary>
        /// The supplier's own article code goes in as the raw string, while price and discount are
        /// formatted like the other decimals.
        /// </summary>
        static Dictionary<string, string> campos_update_insert_proveedores(ProveedorArticulo proveedor_articulo)
        {
            Dictionary<string, string> set = new Dictionary<string, string>();
            set.Add("ttun_articulos_ttun_codigo", proveedor_articulo.Id_articulo.ToString());
            set.Add("ttup_proveedores_ttup_id", proveedor_articulo.Id_proveedor.ToString());
            set.Add("ttun_intcodprov", proveedor_articulo.Codigo_proveedor);
            set.Add("ttun_precio", proveedor_articulo.Precio_proveedor.ToString("0.00", CultureInfo.InvariantCulture));
            set.Add("ttun_bonificacion", proveedor_articulo.Bonificacion.ToString("0.00", CultureInfo.InvariantCulture));
            return set;
        }

        /// <summary>
        /// A date equal to DateTime.MinValue counts as "no date" and is sent as an empty string
        /// rather than year 0001.
        /// </summary>
        static Dictionary<string, string> campos_update_insert_stock(DateTime dtFecha, int id_articulo, int id_documento, decimal entrada, decimal salida)
        {
            string strFecha = String.Empty;
            if (dtFecha != DateTime.MinValue)
            {
                strFecha = dtFecha.ToString("yyyy-MM-dd HH:mm:ss");
            }
            Dictionary<string, string> set = new Dictionary<string, string>();
            set.Add("fecha", strFecha);
            set.Add("articulo_id", id_articulo.ToString());
            set.Add("Id_doc", id_documento.ToString());
            set.Add("ttusv_entrada", entrada.ToString("0.00", CultureInfo.InvariantCulture));
            set.Add("ttusv_salida", salida.ToString("0.00", CultureInfo.InvariantCulture));
            return set;
        }

        /// <summary>
        /// Always filters by the configured company. It adds the branch filter only when a branch
        /// is active, so with no active branch the rows of all branches match.
        /// </summary>
        public static DataTable CargarTodosBusqueda()
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("ttusv_empresas_ttuv_id", Configuracion.Parametros.Id_empresa.ToString());
            if (Configuracion.SucursalActiva != null)
            {
                where.Add("ttusv_sucursales_ttuu_id", Configuracion.SucursalActiva.Id.ToString());
            }
            // Only rows with ttun_activo = 1 match.
            where.Add("ttun_activo", "1");
            // Generar Query SQL
            string strSQL = DAODB.ArmarQuery(DAODB.TipoQuery.S,
                                             tabla_defecto,
                                             campos_select,
                                             where,
                                             null,
                                             new Point(0, 0),
                                             select_distinct: true);
            // Ejecutar Query
            return DAODB.sQuery(strSQL).Tabla;
        }

        public static DataTable CargarTodosListaPrecios(Dictionary<string, string> order_by = null, int id_rubro = 0, int id_lista = 0)
        {
            string strOrderBy = " ORDER BY ";
            // The price column gives the stored price unchanged when the tax record's
            // ttuw_impuestos_ttuw_id is 1. Otherwise it divides the price by 1 plus the summed
            // percentages of the detail rows whose ttuw_imp_detalle_ttuw_id is 1. For example, 121
            // with a single such 21% row gives 121 / 1.21 = 100. The undivided price is still
            // returned as ttup_precio_actual, and the description is returned wrapped in single
            // quotes.
            string strSQL = string.Concat("SELECT a.ttun_codigo, ",
                                                 "(\"'\" || a.ttun_descripcion || \"'\") 'ttun_descripcion', ",
                                                 "IF(i.ttuw_impuestos_ttuw_id = 1, x.ttup_precio, x.ttup_precio / (1 + ((IF(ii.ttuw_imp_detalle_ttuw_id = 1, ii.ttuw_porcentaje, 0) + IF(iii.ttuw_imp_detalle_ttuw_id = 1, iii.ttuw_porcentaje, 0) + IF(iv.ttuw_imp_detalle_ttuw_id = 1, iv.ttuw_porcentaje, 0) + IF(v.ttuw_imp_detalle_ttuw_id = 1, v.ttuw_porcentaje, 0) + IF(vi.ttuw_imp_detalle_ttuw_id = 1, vi.ttuw_porcentaje, 0) + IF(vii.ttuw_imp_detalle_ttuw_id = 1, vii.ttuw_porcentaje, 0)) / 100))) 'ttup_precio', ",
                                                 "x.ttup_precio 'ttup_precio_actual'");
            strSQL = String.Concat(strSQL, ' ',
                                   "FROM ttun_articulo a ",
                                   "LEFT JOIN ttuq_rubro b ON b.ttuq_id = a.ttun_rubro ",
                                   "LEFT JOIN ttup_precios x ON x.ttup_articulos_ttun_codigo = a.ttun_codigo ",
                                   "LEFT JOIN ttuw_impuestos i ON i.ttuw_codigo = IF(a.ttun_impuesto > 0, a.ttun_impuesto, b.ttuq_impuesto) ",
                                   "LEFT JOIN ttuw_imp_detalle ii ON ii.ttuw_impuestos_ttuw_id = i.ttuw_codigo AND ii.ttuw_tipo_ttuw_id = 1 ",
                                   "LEFT JOIN ttuw_imp_detalle iii ON iii.ttuw_impuestos_ttuw_id = i.ttuw_codigo AND iii.ttuw_tipo_ttuw_id = 2 ",
                                   "LEFT JOIN ttuw_imp_detalle iv ON iv.ttuw_impuestos_ttuw_id = i.ttuw_codigo AND iv.ttuw_tipo_ttuw_id = 3 ",
                                   "LEFT JOIN ttuw_imp_detalle v ON v.ttuw_impuestos_ttuw_id = i.ttuw_codigo AND v.ttuw_tipo_ttuw_id = 4 ",
                                   "LEFT JOIN ttuw_imp_detalle vi ON vi.ttuw_impuestos_ttuw_id = i.ttuw_codigo AND vi.ttuw_tipo_ttuw_id = 6 ",
                                   "LEFT JOIN ttuw_imp_detalle vii ON vii.ttuw_impuestos_ttuw_id = i.ttuw_codigo AND vii.ttuw_tipo_ttuw_id = 7 ");
            // The list filter is always added, so with the default id_lista of 0 only price rows
            // with list id 0 match.
            strSQL = String.Concat(strSQL, ' ',
                                   "WHERE x.ttup_listaprecio_ttup_id = ", id_lista.ToString());
            // A category filter is added only for positive ids, so 0 means all categories.
            if (id_rubro > 0)
            {
                strSQL = String.Concat(strSQL, " AND a.ttun_rubro = ", id_rubro.ToString(), Environment.NewLine);
            }
            // Each key is written as a column name followed by its value, such as "ASC". The
            // counter puts a comma after every entry except the last. For example, two entries
            // {ttun_codigo: DESC, ttup_precio: ASC} give "ORDER BY ttun_codigo DESC, ttup_precio
            // ASC", with line breaks between them.
            if (order_by != null && order_by.Count > 0)
            {
                strOrderBy = String.Concat(strOrderBy, Environment.NewLine);
                short i = 1;
                foreach (string clave in order_by.Keys)
                {
                    strOrderBy = String.Concat(strOrderBy, clave, " ", order_by[clave]);
                    if (i < order_by.Count)
                    {
                        strOrderBy = String.Concat(strOrderBy, ", ", Environment.NewLine);
                    }
                    i++;
                }
            }
            else
            {
                // With no ordering given, rows come back sorted by article code.
                strOrderBy = String.Concat(strOrderBy, "a.ttun_codigo");
            }
            // strOrderBy starts with a space, so it can follow the WHERE clause directly.
            strSQL = String.Concat(strSQL, strOrderBy);
            return DAODB.sQuery(strSQL, false, false).Tabla;
        }
    }
}
