/*
 * Turns payment, document-relation and traceability objects into maps from column name to string
 * value, and reads a document's tax rows into a DataTable. The three private builders share one
 * set of rules: ids of zero or less become empty strings, decimals use the "F" format with
 * Configuracion.CInfo, and dates use yyyy-MM-dd or ToMySQLString. CargarIVASDocumento filters
 * documentos_impuestos by the document id, builds a SELECT with DAODB.ArmarQuery, runs it through
 * DAODB.sQuery and returns the result's Tabla.
 */
using DeltaGestion.Helpers;
using DeltaGestion.Objetos;
using DeltaGestion.Services;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;

namespace DeltaGestion.DAO
{
    sealed partial class DocumentoDAO
    {
        /// <summary>
        /// Source table for the SELECT in CargarIVASDocumento.
        /// </summary>
        private static string tabla_ivas = "documentos_impuestos";
 
        /// <summary>
        /// The means-of-payment and account ids are written only when the reference is non-null and
        /// its Id is above zero. For example, a Mediopago with Id 0 gives mediopago_id as an empty
        /// string rather than "0".
        /// </summary>
        private static Dictionary<string,string> campos_update_insert_pagos(DocumentoPago pago)
        {
            string medio = string.Empty;
            string cuenta = string.Empty;
            if (pago.Mediopago != null)
            {
                if (pago.Mediopago.Id > 0)
                    medio = pago.Mediopago.Id.ToString();
            }
            if (pago.Cuenta != null)
            {
                if (pago.Cuenta.Id > 0)
                    cuenta = pago.Cuenta.Id.ToString();
            }
            // Dictionary.Add throws on a repeated key, so each column name must appear only once
            // in this list.
            var campos = new Dictionary<string, string>();
            campos.Add("documento_id", pago.Id_documento.ToString());
            campos.Add("mediopago_id", medio);
            campos.Add("cuenta_id", cuenta);
            campos.Add("detalles", pago.Detalles);
            // "F" writes fixed-point text using the decimal digits and separator of
            // Configuracion.CInfo, so the amount's text form depends on that culture.
            campos.Add("monto", pago.Monto.ToString("F",Configuracion.CInfo));
            campos.Add("entidad", pago.Entidad);
            campos.Add("razon_social", pago.Rsocial);
            campos.Add("numero", pago.Numero);
            // Emision and Vencimiento keep only the date part, while Emision_local goes through
            // ToMySQLString.
            campos.Add("emision", pago.Emision.ToString("yyyy-MM-dd"));
            campos.Add("vencimiento", pago.Vencimiento.ToString("yyyy-MM-dd"));
            campos.Add("pendiente", pago.Pendiente.ToString("F", Configuracion.CInfo));
            campos.Add("emision_local", pago.Emision_local.ToMySQLString());
            campos.Add("documentos_imputados", pago.Documentos_imputados_json);       
            return campos;
        }

        /// <summary>
        /// Builds the row that links padre to hijo. The saldo is written only when it is positive,
        /// so a saldo of 0 or -5 both give an empty string.
        /// </summary>
        private static Dictionary<string,string> campos_update_insert_relaciones(Documento padre, Documento hijo,decimal saldo)
        {
            string cSaldo = string.Empty;
            if (saldo > 0)
            {
                cSaldo = saldo.ToString("F", Configuracion.CInfo);
            }

            var campos = new Dictionary<string, string>();
            campos.Add("documento_id", padre.Id.ToString());
            campos.Add("relacion_id", hijo.Id.ToString());
            campos.Add("saldo", cSaldo);
            return campos;
        }

        /// <summary>
        /// User id and name are filled only when UsuarioActivo is non-null and its Id is above
        /// zero. Otherwise both stay as empty strings.
        /// </summary>
        private static Dictionary<string, string> campos_update_insert_trazabilidad(DocumentosTrazabilidad trazabilidad)
        {
            string usuario = "";
            string usuario_nombre = "";
            if (!(Configuracion.UsuarioActivo is null))
            {
                if (Configuracion.UsuarioActivo.Id > 0)
                {
                    usuario = Configuracion.UsuarioActivo.Id.ToString();
                    usuario_nombre = Configuracion.UsuarioActivo.Usuario_nombre;
                }
            }
            var campos = new Dictionary<string, string>();
            campos.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            // fecha_log is the clock time when this map is built, separate from the document's own
            // date in fecha_docum.
            campos.Add("fecha_log", System.DateTime.Now.ToMySQLString());
            campos.Add("id_docum_orig", trazabilidad.Id_docum.ToString());
            campos.Add("fecha_docum", trazabilidad.Fecha_docum.ToString("yyyy-MM-dd"));
            campos.Add("tipo_docum", trazabilidad.Tipo_docum.ToString());
            campos.Add("id_punto_venta", trazabilidad.Id_punto_venta.ToString());
            campos.Add("punto_venta_numero", trazabilidad.Punto_venta_numero.ToString());
            campos.Add("letra", trazabilidad.Letra);
            campos.Add("impreso", trazabilidad.Impreso.ToString());
            campos.Add("accion", trazabilidad.Accion);
            campos.Add("usuario", usuario);
            campos.Add("usuario_nombre", usuario_nombre);
            campos.Add("descripcion", trazabilidad.Descripcion);
            return campos;
        }
       
        /// <summary>
        /// Reads the tax rows of one document, matching documento_id to documento.Id.
        /// </summary>
        public static DataTable CargarIVASDocumento(Documento documento)
        {
            Dictionary<string, string> camposWhere = new Dictionary<string, string>();
            camposWhere.Add("documento_id", documento.Id.ToString());
            Dictionary<string, string> campos = new Dictionary<string, string>();
            // impuesto_id selects the impuestos.id column from CrudHelpers, while the other
            // entries select columns under their own names.
            campos.Add("impuesto_id", CrudHelpers.ColumnaId("impuestos"));
            campos.Add("porcentaje", "porcentaje");
            campos.Add("importe", "importe");
            campos.Add("neto", "neto");

            // Returns the Tabla of the sQuery result to the caller.
            return DAODB.sQuery(DAODB.ArmarQuery(
                                        DAODB.TipoQuery.SELECT,
                                        tabla_ivas,
                                        campos,
                                        camposWhere,
                                        null,
                                        new System.Drawing.Point(0, 0),
                                        null,
                                        null,
                                        true,
                                        true,
                                        Configuracion.CInfo)
                                        ).Tabla;            
        }

    }
}
