/*
 * Loads document rows for a customer, or for a given set of document ids, as a DataTable. Each
 * method fills a filter dictionary, join settings and an ordering, then hands them to
 * DAODB.ArmarQuery and runs the resulting query through DAODB.sQuery. Simple filters pair a short
 * column key with a value. Conditions that do not fit that shape are written whole into the key
 * and given an empty value.
 */
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace DeltaGestion.DAO
{
    sealed partial class DocumentoDAO
    {
        /// <summary>
        /// Short keys map to selected columns; the filter, order and join dictionaries below refer
        /// to columns by these keys.
        /// </summary>
        /// <summary>
        /// Sorts by the cancellation date when there is one, and by the issue date otherwise.
        /// </summary>

        public static DataTable CargarPorEntidadID(int entidad_id, DateTime? FDesde = null, DateTime? FHasta = null, List<Documento.TipoDocum> omitidos = null, bool omitir_anulados = false, string letra = null, Int16 id_punto_venta = 0, bool unicamente_autorizados = false, string cond_venta = null)
        {
            // Every query is limited to the configured company, whatever other arguments are
            // given.
            Dictionary<String, String> filtro = new Dictionary<String, String>();
            filtro["swf.id_empresa"] = Configuracion.Parametros.Id_empresa.ToString();

            // With no active branch, documents from all branches of the company are returned.
            if (Configuracion.SucursalActiva != null)
                filtro["swf.id_sucursal"] = Configuracion.SucursalActiva.Id.ToString();

            // An entidad_id of zero or less adds no entity filter, so all entities are returned.
            if (entidad_id > 0)
                filtro["entid"] = entidad_id.ToString();

            if (id_punto_venta > 0)
                filtro["pv"] = id_punto_venta.ToString();

            if (!String.IsNullOrEmpty(letra))
                filtro["ii"] = letra;

            if (!String.IsNullOrEmpty(cond_venta))
                filtro["tc"] = cond_venta;

            // Formatting as yyyy-MM-dd and comparing DATE(ff) drops the time of day. Both bounds
            // therefore include their whole day. With one bound missing, the range is open on that
            // side.
            if (FDesde != null && FHasta != null)
            {
                Object[] partes = { "DATE(ff) >= '", ((DateTime)FDesde).ToString("yyyy-MM-dd"), "' AND DATE(ff) <= '", ((DateTime)FHasta).ToString("yyyy-MM-dd"), "'" };
                filtro[String.Concat(partes)] = "";
            }
            else if(FDesde != null && FHasta == null)
            {
                filtro["DATE(ff) >= '" + ((DateTime)FDesde).ToString("yyyy-MM-dd") + "'"] = "";
            }
            else if(FDesde == null && FHasta != null)
            {
                filtro["DATE(ff) <= '" + ((DateTime)FHasta).ToString("yyyy-MM-dd") + "'"] = "";
            }

            if(omitidos != null)
            {
                // Each omitted type becomes its own key, using its short value. A type listed
                // twice writes the same key and adds no second condition.
                foreach(Documento.TipoDocum docum in omitidos)
                    filtro["idd <> " + (short)docum] = "";
            }

            // Here the value itself holds the complete condition, with "ef" as the key.
            if (omitir_anulados)
                filtro["ef"] = "ef IS NULL";

            // The value carries the operator, so only rows with a transaction number above zero
            // pass.
            if(unicamente_autorizados)
                filtro["sw.numero_total_de_transaccion"] = "> 0";

            // Newest first. Rows with the same ff value are then ordered by point of sale and by
            // number, both descending.
            Dictionary<String, String> orden = new Dictionary<string, string>();
            orden["ff"] = "DESC";
            orden["pv"] = "DESC";
            orden["iv"] = "DESC";

            Dictionary<string, List<Dictionary<string, string>>> joins = new Dictionary<string, List<Dictionary<string, string>>>();
            // The first dictionary names the columns taken from the joined table. The second links
            // the document key entid to that table's id.
            joins["razones_sociales"] = new List<Dictionary<string, string>>
            {
                new Dictionary<string, string> { { "RzSoc", "razon_social" } },
                new Dictionary<string, string> { { "entid", "id" } }
            };
            joins["tipos_documento"] = new List<Dictionary<string, string>>
            {
                new Dictionary<string, string> { { "CodigoTipoDoc", "valor" }, { "RzDe", "descripcion" }, { "War", "situacion_iva" } },
                new Dictionary<string, string> { { "aid", "id" } }
            };

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SinCategorias, tabla_documentos, campos_select, filtro, orden, new Point(), joins)).Tabla;
        }

        public static DataTable CargarPorIDs(List<int> ids_documentos)
        {
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            filtro["swf.id_empresa"] = Configuracion.Parametros.Id_empresa.ToString();
            
            // A null list adds no id condition, so every document of the company is loaded.
            if(ids_documentos != null)
            {
                int length = ids_documentos.Count;
                int contador = 0;
                string condicion_ids = "(";
                // Builds one OR chain of id comparisons. For ids 5 and 9 it gives "(
                // tabla.id_documento = 5 OR tabla.id_documento = 9)". The counter keeps OR off the
                // last term.
                foreach (int id in ids_documentos)
                {
                    contador++;
                    condicion_ids += " " + tabla_documentos + ".id_documento = " + id;

                    if (contador < length)
                        condicion_ids += " OR";
                }

                condicion_ids += ")";

                filtro[condicion_ids] = "";
            }

            Dictionary<string, List<Dictionary<string, string>>> joins = new Dictionary<string, List<Dictionary<string, string>>>();
            joins["razones_sociales"] = new List<Dictionary<string, string>>
            {
                new Dictionary<string, string> { { "NRzDe", "detalle" }, { "cuit", "cuit" } },
                new Dictionary<string, string> { { "entid", "id" } }
            };

            // Uses the general ordering fields, not the date-based order built in
            // CargarPorEntidadID.
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SinCategorias, tabla_documentos, campos_select, filtro, campos_order_by_general, new Point(), joins)).Tabla;
        }
    }
}
