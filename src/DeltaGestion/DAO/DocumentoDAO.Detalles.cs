/*
 * Reads a document's item rows and its tax rows, reads tax rows by an associated-element value,
 * and deletes one tax row by id. Each method follows the same path. It fills dictionaries that map
 * table-qualified columns to result names, and equality conditions that map columns to values. It
 * passes them to DAODB.ArmarQuery, runs the SQL text through DAODB.sQuery, and returns that
 * result's Tabla. The only state shared is the class's static table-name fields, so nothing has to
 * be called first.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO {
    internal sealed partial class DocumentoDAO {

        /// <summary>
        /// Needs a non-null documento, because its Id is read at once. Each returned row is one
        /// item of that document, widened with the article's barcode and the brand name.
        /// </summary>
        public static DataTable CargarItemsDocumento(Documento documento) {
            // The single condition ties items to the document by id; for a document with Id 42 it
            // becomes tabla_items.documento = "42".
            Dictionary<string, string> condiciones_select = new Dictionary<string, string>() {
                {
                    tabla_items + ".documento",
                    documento.Id.ToString()
                }
            };
            // Joins are keyed by the main table, in the builder's join form: each entry's first
            // pair is the joined table and its join type, the next one the raw ON condition.
            Dictionary<string, List<Dictionary<string, string>>> joins = new Dictionary<string, List<Dictionary<string, string>>>() {
                {
                    tabla_items,
                    new List<Dictionary<string, string>>() {
                        new Dictionary<string, string>() {
                            { tabla_articulos, "INNER JOIN" },
                            { tabla_articulos + ".id = " + tabla_items + ".articulo", DAODB.NoSqlInjection }
                        },
                        new Dictionary<string, string>() {
                            { tabla_marcas_articulos, DAODB.DB.izquierdo },
                            { tabla_marcas_articulos + ".id = " + tabla_items + ".marca AND " + tabla_marcas_articulos + ".activo=1", DAODB.NoSqlInjection }
                        }
                    }
                }
            };
            // Each key is a table-qualified column; with no table aliases the builder returns it
            // under its own column name. A column listed twice makes the initializer throw.
            Dictionary<string, string> parametros = new Dictionary<string, string>() {
                {
                    tabla_articulos + ".cod_barras",
                    "codigo_de_barras"
                },
                {
                    tabla_marcas_articulos + ".marca",
                    "marca"
                },
                {
                    tabla_items + ".costo_pactado",
                    "costo_pactado"
                },
                {
                    tabla_items + ".desc_recargo_general",
                    "desc_recargo_general"
                },
                {
                    tabla_items + ".categoria",
                    "categoria"
                },
                {
                    tabla_items + ".cantidad",
                    "cantidad"
                },
                {
                    tabla_items + ".articulo",
                    "articulo"
                },
                {
                    tabla_items + ".descripcion",
                    "descripcion"
                },
                {
                    tabla_items + ".notas",
                    "notas"
                },
                {
                    tabla_items + ".precio",
                    "precio"
                },
                {
                    tabla_items + ".iva_precio",
                    "iva_precio"
                },
                {
                    tabla_items + ".precio_final_cotizacion",
                    "precio_final_cotizacion"
                },
                {
                    tabla_items + ".precio_final_cotizacion_dolar",
                    "precio_final_cotizacion_dolar"
                },
                {
                    tabla_items + ".usa_dolar",
                    "usa_dolar"
                },
                {
                    tabla_items + ".unidad",
                    "unidad"
                },
                {
                    tabla_items + ".tipo",
                    "tipo"
                },
                {
                    tabla_items + ".bruto",
                    "bruto"
                },
                {
                    tabla_items + ".iva_bruto",
                    "iva_bruto"
                },
                {
                    tabla_items + ".neto",
                    "neto"
                },
                {
                    tabla_items + ".iva_neto",
                    "iva_neto"
                },
                {
                    tabla_items + ".total",
                    "total"
                },
                {
                    tabla_items + ".fiscal",
                    "fiscal"
                },
                {
                    tabla_items + ".documento",
                    "documento"
                },
                {
                    tabla_items + ".documento_asociado",
                    "documento_asociado"
                },
                {
                    tabla_items + ".id",
                    "id"
                },
                // The columns AsociarItem writes, read back by CompletarDatosItem.
                { tabla_items + ".codigo", "codigo" },
                { tabla_items + ".id_unidad", "id_unidad" },
                { tabla_items + ".unidad_factor", "unidad_factor" },
                { tabla_items + ".peso", "peso" },
                { tabla_items + ".descuento", "descuento" },
                { tabla_items + ".iva", "iva" },
                { tabla_items + ".impuesto_interno", "impuesto_interno" },
                { tabla_items + ".impuesto_interno_neto", "impuesto_interno_neto" },
                { tabla_items + ".trazar_stock", "trazar_stock" },
                { tabla_items + ".moneda_factor", "moneda_factor" }
            };
            // Only this call passes a join map, so it uses the longer ArmarQuery overload and sets
            // its trailing arguments explicitly; the tax reads use the shorter one.
            string query = DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_items, parametros, condiciones_select, null, default(Point), joins, null, false, false, false);
            // sQuery gets true here, while the tax reads and the delete pass false.
            DAODB resultado = DAODB.sQuery(query, true);
            // Columns come back under the values of parametros, so callers index rows by names
            // such as "codigo_de_barras" or "marca", not by the qualified keys.
            return resultado.Tabla;
        }

        /// <summary>
        /// Returns every tax row whose documento column equals the document's Id, with no joins, so
        /// only tax-table columns appear. Needs a non-null documento.
        /// </summary>
        public static DataTable CargarTributosDocumento(Documento documento) {
            // The key carries the SQL alias itself, as in "base_calculo AS neto", while the value
            // gives the result name. This column list is repeated in CargarTributosPorTipo, and
            // both copies must stay the same so CompletarDatosTributo finds the same names either
            // way.
            Dictionary<string, string> parametros = new Dictionary<string, string>() {
                {
                    tabla_tributos + ".activo",
                    "activo"
                },
                {
                    tabla_tributos + ".baja_logica",
                    "baja_logica"
                },
                {
                    tabla_tributos + ".alicuota",
                    "alicuota"
                },
                {
                    tabla_tributos + ".estado",
                    "estado"
                },
                {
                    tabla_tributos + ".monto_fijo",
                    "monto_fijo"
                },
                {
                    tabla_tributos + ".nombre_tributo",
                    "nombre_tributo"
                },
                {
                    tabla_tributos + ".base",
                    "base"
                },
                {
                    tabla_tributos + ".id",
                    "id"
                },
                // The columns AsociarTributo writes, under the names CompletarDatosTributo reads.
                { tabla_tributos + ".id_documento", "id_documento" },
                { tabla_tributos + ".tipo_tributo", "tipo_tributo" },
                { tabla_tributos + ".id_provincia", "id_provincia" },
                { tabla_tributos + ".porcentaje", "porcentaje" },
                { tabla_tributos + ".base_calculo AS neto", "neto" },
                { tabla_tributos + ".valor AS importe", "importe" }
            };
            // Filters on the tax table's documento column, not on id_documento, although both are
            // selected.
            Dictionary<string, string> condiciones_select = new Dictionary<string, string>() {
                {
                    tabla_tributos + ".documento",
                    documento.Id.ToString()
                }
            };
            // The default overload builds a plain single-table SELECT from the columns and the
            // condition.
            string query = DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_tributos, parametros, condiciones_select, null, default(Point));
            DAODB resultado = DAODB.sQuery(query, false);
            return resultado.Tabla;
        }

        /// <summary>
        /// Filters on the elemento_asociado column, not on the tipo_tributo column it also returns.
        /// A value of 3 becomes the condition elemento_asociado = "3".
        /// </summary>
        public static DataTable CargarTributosPorTipo(short tipo_tributo) {
            // The short is turned into text for the condition dictionary, as every other condition
            // value in these methods is.
            Dictionary<string, string> condiciones_select = new Dictionary<string, string>() {
                {
                    tabla_tributos + ".elemento_asociado",
                    tipo_tributo.ToString()
                }
            };
            // Same columns and result names as CargarTributosDocumento. A key added twice makes
            // this initializer throw an ArgumentException before any query runs.
            Dictionary<string, string> parametros = new Dictionary<string, string>() {
                {
                    tabla_tributos + ".activo",
                    "activo"
                },
                {
                    tabla_tributos + ".baja_logica",
                    "baja_logica"
                },
                {
                    tabla_tributos + ".alicuota",
                    "alicuota"
                },
                {
                    tabla_tributos + ".estado",
                    "estado"
                },
                {
                    tabla_tributos + ".monto_fijo",
                    "monto_fijo"
                },
                {
                    tabla_tributos + ".nombre_tributo",
                    "nombre_tributo"
                },
                {
                    tabla_tributos + ".base",
                    "base"
                },
                {
                    tabla_tributos + ".id",
                    "id"
                },
                // The columns AsociarTributo writes, under the names CompletarDatosTributo reads.
                { tabla_tributos + ".id_documento", "id_documento" },
                { tabla_tributos + ".tipo_tributo", "tipo_tributo" },
                { tabla_tributos + ".id_provincia", "id_provincia" },
                { tabla_tributos + ".porcentaje", "porcentaje" },
                { tabla_tributos + ".base_calculo AS neto", "neto" },
                { tabla_tributos + ".valor AS importe", "importe" }
            };
            // Same query shape as the per-document read; only the condition column differs.
            string query = DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_tributos, parametros, condiciones_select, null, default(Point));
            DAODB resultado = DAODB.sQuery(query, false);
            return resultado.Tabla;
        }

        /// <summary>
        /// Deletes the tax row with the given id and returns the result table to the caller.
        /// </summary>
        public static DataTable EliminarTributoPorID(int id) {
            // The id is the only condition, so the DELETE removes just the rows whose id column
            // equals it.
            Dictionary<string, string> condiciones_select = new Dictionary<string, string>() {
                { tabla_tributos + ".id", id.ToString() }
            };
            // A DELETE selects nothing, so the column map is null and only the table and the
            // condition shape the statement.
            string query = DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, tabla_tributos, null, condiciones_select, null, default(Point));
            DAODB resultado = DAODB.sQuery(query, false);
            return resultado.Tabla;
        }
    }
}
