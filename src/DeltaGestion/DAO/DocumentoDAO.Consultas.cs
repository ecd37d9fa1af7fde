using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Collections.Generic;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Proporciona la infraestructura necesaria para acceder a los datos desde el módulo Documento.
    /// </summary>
    internal sealed partial class DocumentoDAO
    {
        /// <summary>
        /// Tabla de documentos.
        /// </summary>

        /// <summary>
        /// Campos disponibles en la tabla de documentos.
        /// </summary>
        private static Dictionary<string, string> campos_select = new Dictionary<string, string>
        {
            { "id_empresa", "documentos.id_empresa" },
            { "id_sucursal", "documentos.id_sucursal" },
            { "id_documento", "documentos.id_documento" },
            { "id_punto_venta", "documentos.id_punto_venta" },
            { "tipo_documento", "documentos.tipo_documento" },
            { "letra", "documentos.letra" },
            { "numero_comprobante", "documentos.numero_comprobante" },
            { "fecha_emision", "documentos.fecha_emision" },
            { "id_entidad", "documentos.id_entidad" },
            { "razon_social", "documentos.razon_social" },
            { "nombre_fantasia", "documentos.nombre_fantasia" },
            { "cuit", "documentos.cuit" },
            { "domicilio", "documentos.domicilio" },
            { "condicion_iva", "documentos.condicion_iva" },
            { "id_localidad", "documentos.id_localidad" },
            { "localidad", "documentos.localidad" },
            { "cod_postal", "documentos.cod_postal" },
            { "id_provincia", "documentos.id_provincia" },
            { "provincia", "documentos.provincia" },
            { "id_pais", "documentos.id_pais" },
            { "id_usuario", "documentos.id_usuario" },
            { "usuario", "documentos.usuario" },
            { "id_usuario_sistema", "documentos.id_usuario_sistema" },
            { "usuario_sistema", "documentos.usuario_sistema" },
            { "total_costo", "documentos.total_costo" },
            { "total_final", "documentos.total_final" },
            { "saldo_pendiente", "documentos.saldo_pendiente" },
            { "nota_comentario", "documentos.nota_comentario" },
            { "id_estado", "documentos.id_estado" },
            { "estado", "documentos.estado" },
            { "es_nota_debito", "documentos.es_nota_debito" },
            { "es_nota_credito", "documentos.es_nota_credito" },
            { "cae", "documentos.cae" },
            { "vencimiento_cae", "documentos.vencimiento_cae" },
            { "id_entrega", "documentos.id_entrega" },
            { "id_plantilla", "documentos.id_plantilla" },
            // The rest of what DocumentoDAO.Insertar writes, which CompletarDatosDocumento reads
            // back under these names.
            { "Id_esperado", "documentos.Id_esperado" },
            { "Id_documento_padre", "documentos.Id_documento_padre" },
            { "Concepto_AFIP_FE", "documentos.Concepto_AFIP_FE" },
            { "Regimen", "documentos.Regimen" },
            { "Impreso_manual", "documentos.Impreso_manual" },
            { "Servicio_desde", "documentos.Servicio_desde" },
            { "Servicio_hasta", "documentos.Servicio_hasta" },
            { "Servicio_vto", "documentos.Servicio_vto" },
            { "Cae_barras", "documentos.Cae_barras" },
            { "Cae_verificador", "documentos.Cae_verificador" },
            { "Condicion_venta", "documentos.Condicion_venta" },
            { "Fecha_imputacion", "documentos.Fecha_imputacion" },
            { "Iva_discriminado", "documentos.Iva_discriminado" },
            { "Gravado", "documentos.Gravado" },
            { "No_gravado", "documentos.No_gravado" },
            { "Exento", "documentos.Exento" },
            { "Subtotal", "documentos.Subtotal" },
            { "Descuento", "documentos.Descuento" },
            { "Recargo", "documentos.Recargo" },
            { "Subtotal_neto", "documentos.Subtotal_neto" },
            { "Iva", "documentos.Iva" },
            { "Percepciones", "documentos.Percepciones" },
            { "Impuestos_internos", "documentos.Impuestos_internos" },
            { "Peso", "documentos.Peso" },
            { "Transporte_rsocial", "documentos.Transporte_rsocial" },
            { "Transporte_cuit", "documentos.Transporte_cuit" },
            { "Transporte_domicilio", "documentos.Transporte_domicilio" },
            { "Dolar_sistema", "documentos.Dolar_sistema" },
            { "Anulado", "documentos.Anulado" },
            { "Carga_manual", "documentos.Carga_manual" },
            { "Carga_automatica", "documentos.Carga_automatica" },
            { "Imputaciones_externas_json", "documentos.Imputaciones_externas_json" },
            { "Es_prueba", "documentos.Es_prueba" },
            { "Rg_5003", "documentos.Rg_5003" },
            { "Rg_5614", "documentos.Rg_5614" },
            { "Afecta_stock", "documentos.Afecta_stock" },
            { "Vencimiento", "documentos.Vencimiento" },
            { "Ultimo_reclamo", "documentos.Ultimo_reclamo" },
            { "Cbu_informado", "documentos.Cbu_informado" },
            { "Remito", "documentos.Remito" },
            { "codigo_barras", "documentos.codigo_barras" },
            { "respaldo_estado", "documentos.respaldo_estado" },
            { "Fecha_creacion", "documentos.Fecha_creacion" },
            { "Usuario_nombre", "documentos.Usuario_nombre" },
            { "Id_supervisor", "documentos.Id_supervisor" },
            { "Supervisor", "documentos.Supervisor" }
        };


        /// <summary>
        /// Campos disponibles y su titulo para ordenar los resultados en base al nivel general de la tabla.
        /// </summary>
        private static Dictionary<string, string> campos_order_by_general = new Dictionary<string, string>
        {
            { "id_documento", "Nro." },
            { "tipo_documento", "Tipo documento" },
            { "fecha_emision", "Fecha" },
            { "razon_social", "Razon social" },
            { "cuit", "CUIT" },
            { "total_costo", "Total costo" },
            { "total_final", "Total final" },
            { "u2.usuario", "Entregado por" }
        };

        /// <summary>
        /// Obtiene los documentos con saldo mayor al estipulado
        /// </summary>
        /// <param name="entidad_id">Id del cliente</param>
        /// <param name="mayor_que">Saldo pendiente mayor que</param>
        /// <param name="Omitidos">Tipos de documentos a omitir</param>
        /// <param name="fecha_hasta">Fecha en que se consideraran los documentos</param>
        /// <returns>Devuelve los documentos con saldos mayor al especificado</returns>
        public static DataTable CargarPorSaldoPendiente(int entidad_id = 0, decimal mayor_que = 0m, List<Documento.TipoDocum> Omitidos = null, DateTime? fecha_hasta = null, bool PorVencimiento = false)
        {
            //Seteando los filtros.
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            // Zero or a negative id means no customer filter, which returns balances for every
            // entity.
            if (entidad_id > 0)
            {
                filtro[DocumentoDAO.campos_select["id_entidad"]] = Convert.ToString(entidad_id);
            }

            // The company filter is always applied and comes from the global configuration, not
            // from a parameter.
            filtro[DocumentoDAO.campos_select["id_empresa"]] = Convert.ToString(Configuracion.Parametros.Id_empresa);
            // With no active branch, the query covers every branch of the company.
            if (Configuracion.SucursalActiva != null) filtro[DocumentoDAO.campos_select["id_sucursal"]] = Convert.ToString(Configuracion.SucursalActiva.Id);

            // The key is a complete condition, passed as is (InsertarValores). Formatting with the
            // invariant culture keeps a dot as the decimal separator whatever the regional
            // settings are, so 1234.5 becomes "saldo_pendiente>1234.50" and never "1234,50". Only
            // balances strictly above the limit match, so the default of zero leaves out fully
            // paid documents.
            filtro[DocumentoDAO.campos_select["saldo_pendiente"] + ">" + mayor_que.ToString("0.00", CultureInfo.InvariantCulture)] = ParametrosDB.InsertarValores;

            if (Omitidos != null)
            {
                foreach (Documento.TipoDocum TD in Omitidos)
                {
                    // Each omitted type gets its own key, such as "tipo_documento<>3", so several
                    // exclusions can coexist. A type listed twice yields the same key and
                    // collapses into a single condition.
                    filtro[DocumentoDAO.campos_select["tipo_documento"] + "<>" + Convert.ToString((short)TD)] = ParametrosDB.InsertarValores;
                }
            }

            if (fecha_hasta != null)
            {
                if (PorVencimiento)
                {
                    // The limit is midnight at the start of the given day, so a document stamped
                    // later that same day does not match. The time part of fecha_hasta is dropped
                    // before formatting. A document without a due date is due on its emission
                    // date, as the document reader takes it.
                    filtro["IFNULL(" + tabla_documentos + ".Vencimiento, " + tabla_documentos + ".fecha_emision)<='" + fecha_hasta.Value.Date.ToString("yyyy-MM-dd") + " 00:00:00'"] = ParametrosDB.InsertarValores;
                }
                else
                {
                    filtro[tabla_documentos + ".fecha_emision<='" + fecha_hasta.Value.Date.ToString("yyyy-MM-dd") + " 00:00:00'"] = ParametrosDB.InsertarValores;
                }
            }

            // Every sort key is descending, so the newest document numbers come first. The keys
            // are column expressions taken from campos_select, not the bare names used in
            // campos_order_by_general.
            Dictionary<string, string> campos_order_by_detallado = new Dictionary<string, string>();
            campos_order_by_detallado[DocumentoDAO.campos_select["id_documento"]] = "DESC";
            campos_order_by_detallado[DocumentoDAO.campos_select["id_estado"]] = "DESC";
            campos_order_by_detallado[DocumentoDAO.campos_select["fecha_emision"]] = "DESC";
            campos_order_by_detallado[DocumentoDAO.campos_select["letra"]] = "DESC";
            campos_order_by_detallado[DocumentoDAO.campos_select["razon_social"]] = "DESC";
            campos_order_by_detallado[DocumentoDAO.campos_select["total_final"]] = "DESC";

            // The empty Point is passed for the paging argument.
            return(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_documentos, DocumentoDAO.campos_select, filtro, campos_order_by_detallado,new Point(), null,null, true, false, string.Empty)).Tabla);
        }

        /// <summary>
        /// Obtiene los documentos con las fechas específicadas
        /// </summary>
        /// <param name="FDesde">Inicio del intervalo de búsqueda</param>
        /// <param name="FHasta">Fin del intervalo de búsqueda</param>
        /// <param name="Omitidos">Lista de documentos a omitir</param>
        /// <param name="letra">Letra del documento</param>
        /// <returns>Devuelve la lista de documentos dentro del intervalo de fecha</returns>
        public static DataTable CargarEntreFechas(DateTime FDesde, DateTime FHasta, List<Documento.TipoDocum> Omitidos, string letra, bool unicamente_autorizados = false, short id_punto_venta = 0, short id_usuario_sistema = 0)
        {
            Dictionary<string, string> filtro = new Dictionary<string, string>();

            //Seteando los filtros.
            filtro[DocumentoDAO.campos_select["id_empresa"]] = Convert.ToString(Configuracion.Parametros.Id_empresa);
            if (Configuracion.SucursalActiva != null) filtro[DocumentoDAO.campos_select["id_sucursal"]] = Convert.ToString(Configuracion.SucursalActiva.Id);

            if (Omitidos != null)
            {
                foreach (Documento.TipoDocum TD in Omitidos)
                {
                    filtro[DocumentoDAO.campos_select["tipo_documento"] + "<>" + Convert.ToString((short)TD)] = ParametrosDB.InsertarValores;
                }
            }

            // Both bounds use midnight, so FHasta itself is effectively excluded unless a document
            // is stamped exactly at 00:00:00. For example, 2 to 5 yields ">='…-02 00:00:00' AND
            // <='…-05 00:00:00'". The two conditions share one key, so they stay together as a
            // single entry.
            filtro[tabla_documentos + ".fecha_emision>='" + FDesde.ToString("yyyy-MM-dd") + " 00:00:00' AND " + tabla_documentos + ".fecha_emision<='" + FHasta.ToString("yyyy-MM-dd") + " 00:00:00'"] = ParametrosDB.InsertarValores;

            // A null or empty letter means every letter is included.
            if (!string.IsNullOrEmpty(letra))
            {
                filtro[DocumentoDAO.campos_select["letra"]] = letra;
            }

            if (unicamente_autorizados)
            {
                // Only documents that carry a cae value count as authorized.
                filtro[DocumentoDAO.campos_select["cae"] + " IS NOT NULL"] = ParametrosDB.InsertarValores;
            }

            if (id_punto_venta > 0)
            {
                filtro[DocumentoDAO.campos_select["id_punto_venta"]] = Convert.ToString(id_punto_venta);
            }

            if (id_usuario_sistema > 0)
            {
                filtro[DocumentoDAO.campos_select["id_usuario_sistema"]] = Convert.ToString(id_usuario_sistema);
            }

            // When no system user is given, debit notes are left out. When a user is given, they
            // are kept.
            if (id_usuario_sistema == 0)
            {
                filtro[DocumentoDAO.campos_select["es_nota_debito"] + "=0"] = ParametrosDB.InsertarValores;
            }

            // This sets up an extra join under the alias "u2". Its first condition links
            // u2.id_objeto at the level of this table. Its second ties the document's id_entidad
            // to u2.descripcion. The "u2.usuario" sort column in campos_order_by_general depends
            // on this alias.
            Dictionary<string, List<Dictionary<string, string>>> extra_join = new Dictionary<string, List<Dictionary<string, string>>>();
            List<Dictionary<string, string>> extra_join_cond = new List<Dictionary<string, string>>();
            Dictionary<string, string> extra_join_dato = new Dictionary<string, string>();
            extra_join_dato["join_ref_nivel"] = "this";
            extra_join_dato["u2.id_objeto"] = "u2.id_objeto";
            extra_join_cond.Add(extra_join_dato);
            extra_join_dato = new Dictionary<string, string>();
            extra_join_dato[DocumentoDAO.campos_select["id_entidad"]] = "u2.descripcion";
            extra_join_cond.Add(extra_join_dato);
            extra_join["u2"] = extra_join_cond;

            // Unlike the other queries, this one also passes the extra flags to sQuery. The general
            // sorting fields hold display titles, not directions, so no ORDER BY is passed.
            return (DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_documentos, DocumentoDAO.campos_select, filtro, null, new Point(), extra_join, null, true, false, string.Empty), true, false, 0, true, false, true, true, false)).Tabla;
        }

        /// <summary>
        /// Finds documents of the current company whose final total equals the given amount
        /// exactly. The branch is not part of this filter.
        /// </summary>
        public static DataTable CargarPorMontoTotal(decimal monto_total, List<Documento.TipoDocum> omitidos, string letra, bool unicamente_autorizados, short id_punto_venta, bool ignorar_anulados)
        {
            Dictionary<string, string> filtro = new Dictionary<string, string>();

            //Seteando los filtros.
            filtro[DocumentoDAO.campos_select["id_empresa"]] = Convert.ToString(Configuracion.Parametros.Id_empresa);
            // Equality is on the amount rounded to two decimals with a dot separator. For example,
            // 100.456 is rounded to "100.46" before it is compared.
            filtro[DocumentoDAO.campos_select["total_final"]] = monto_total.ToString("0.00", CultureInfo.InvariantCulture);
            
            if (omitidos != null)
            {
                foreach (Documento.TipoDocum TD in omitidos)
                {
                    filtro[DocumentoDAO.campos_select["tipo_documento"] + "<>" + Convert.ToString((short)TD)] = ParametrosDB.InsertarValores;
                }
            }

            if (!string.IsNullOrEmpty(letra))
            {
                filtro[DocumentoDAO.campos_select["letra"]] = letra;
            }

            if (unicamente_autorizados)
            {
                filtro[DocumentoDAO.campos_select["cae"] + " IS NOT NULL"] = ParametrosDB.InsertarValores;
            }

            if (id_punto_venta > 0)
            {
                filtro[DocumentoDAO.campos_select["id_punto_venta"]] = Convert.ToString(id_punto_venta);
            }

            if (ignorar_anulados)
            {
                // In this case the operator is carried in the value rather than the key, so the
                // id_estado entry yields "<>" followed by the code of the Anulado state.
                filtro[DocumentoDAO.campos_select["id_estado"]] = "<>" + Convert.ToString((short)Documento.Estados.Anulado);
            }

            // No sort order is passed, so rows arrive in whatever order the database returns them.
            return (DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_documentos, DocumentoDAO.campos_select, filtro, null, new Point(), null, null, true, false, string.Empty))).Tabla;
        }
    }
}
