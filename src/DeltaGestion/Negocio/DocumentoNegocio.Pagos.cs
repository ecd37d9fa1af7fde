/*
 * Loads payment and imputation data for documents and applies the SME credit-invoice regime to
 * them. Imputation lists come from CargarDocumentos, and can be extended with the external
 * imputations of a document built from its id. Payment rows arrive from DocumentoDAO as
 * DataTables, and CompletarDatosPagoDocumento maps each row onto a DocumentoPago. The regime check
 * persists the regime, due date and bank account through separate update calls, in that order. The
 * delete methods pass straight through to the DAO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DeltaGestion.DAO;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        public static List<Documento> CargarImputaciones(Cargar relacion_imputacion, int id_documento, bool cargar_documentos_externos_imputados = false)
        {
            List<Documento> documentos = CargarDocumentos(relacion_imputacion, id_documento, null, null, null, 0, false,0, PuntoVenta.TipoEmision.Todos, false, false, false, false, null, false,Documento.RegimenDocumento.Normal,false,0, string.Empty);
            if (cargar_documentos_externos_imputados)
            {
                // The document is built only to reach Imputaciones_externas; the five boolean
                // flags are passed as false.
                Documento documento = new Documento(id_documento, false, false, false, false, false);
                documentos.AddRange(documento.Imputaciones_externas);
            }
            return documentos;
        }
        /// <summary>
        /// Checks the documents in list order. An exception on one document stops the loop, and the
        /// changes already saved for earlier documents remain.
        /// </summary>
        private static void VerificarRegimenDocumento(List<Documento> documentos, PuntoVenta pventa) {
            foreach (Documento documento in documentos)
            {
                VerificarRegimenDocumento(documento,pventa);
            }
        }
        /// <summary>
        /// Applies the SME credit-invoice regime to invoices from electronic points of sale. It
        /// updates the regime, the due date and the informed bank account, and saves each change as
        /// it is made.
        /// </summary>
        private static void VerificarRegimenDocumento(Documento documento, PuntoVenta pventa)
        {
            // The service lookup runs only when all of these hold: the point of sale is
            // electronic, the CUIT is positive, the entity's inscription type is other than 3, and
            // the document is still Normal. The bank-account step below runs for any document
            // already under MiPyME_FCE, whatever the point of sale.
            if (pventa.Tipo_emision == (short)PuntoVenta.TipoEmision.Electronica)
            {
                if (documento.Entidad_cuit > 0)
                {
                    if (new Objetos.Entidad(documento.Entidad_cuit).Tipo_inscripcion != 3)
                    {
                        if (documento.Regimen == Documento.RegimenDocumento.Normal) {
                            bool esmipyme = false;
                            // A failing service call is only logged, and esmipyme stays false, so
                            // the document keeps the Normal regime and the caller continues.
                            try
                            {
                                Emitir_NuevoEstado("Verificando regimen AFIP MiPyme");
                                AFIPMiPyme afipmi = new AFIPMiPyme(pventa);
                                esmipyme = afipmi.sujetoObligado(documento.Entidad_cuit, documento.Total, documento.Fecha);
                            }
                            catch (Exception ex)
                            {
                                Configuracion.GrabarLogError("Verificacion factura MiPyme - %s" + ex.ToString() , true);
                            }
                            if (esmipyme) {
                                documento.Regimen = Documento.RegimenDocumento.MiPyME_FCE;
                                // The regime is saved before the due date, each through its own
                                // update call.
                                ActualizarRegimen(documento);

                                // This is the earliest due date the regime allows. For example, if
                                // Fecha were 1 March and plazo_fw_pago were 30, the minimum would
                                // be 31 March: a due date of 15 March is moved to 31 March, while
                                // 10 April is kept.
                                DateTime fppagomipyme = documento.Fecha.AddDays(AFIPMiPyme.plazo_fw_pago);
                                if (documento.Vencimiento < documento.Fecha || documento.Vencimiento < fppagomipyme) {
                                    documento.Vencimiento = fppagomipyme;
                                    ActualizarVencimiento(documento);
                                }
                            }
                        }
                    }                    
                }
            }
            if (documento.Regimen == Documento.RegimenDocumento.MiPyME_FCE) {
                if (string.IsNullOrEmpty(documento.Cbu_informado)) {
                    if (DatosGenerales.cuentas != null) {
                        // The account is only picked when at least one account is configured;
                        // with none, the bank account stays empty and no error is raised.
                        if (DatosGenerales.cuentas.Count() > 0) {

                            // Only accounts whose currency id is 1 qualify, and the first of them
                            // in list order supplies the CBU.
                            var cuentaspesos = DatosGenerales.cuentas.Where(x => x.Moneda.Id == 1).ToList();

                            if (cuentaspesos != null) {
                                if (cuentaspesos.Count() > 0)
                                {
                                    documento.Cbu_informado = cuentaspesos[0].Cbu;
                                    ActualizarCBUInformado(documento);
                                }
                                else { 
                                // Accounts exist but none has currency id 1, so the error is
                                // logged and thrown. Any regime and due-date changes saved earlier
                                // in this call stay saved.
                                var ex = new Exception("Validación regimen MiPyme AFIP:\n\n No se encontraron cuentas en PESOS configuradas en su sistema Delta para informar CBU.\n\n Ingrese una cuenta en $ para emitir" + 
                                    "\n\n Ingrese al menú General y seleccione la opción Datos Generales, en la solapa Cuentas" +
                                    "\n\nPara generar facturas MiPyme es necesario informar un CVU / CBU de cuenta Ahorro o Banco a donde recibirá los pagos");
                                Configuracion.GrabarLog(ex.ToString());
                                throw ex;
                                }
                            }
                        }
                    }
                }
            }
        }
        

        /// <summary>
        /// Fills documento_pago in place and returns the same instance. For EntidadEnCuenta, param1
        /// and param2 are parsed as the payment-method and account ids, and a value that does not
        /// parse stays 0. A payment-method id of 0 skips the query, and param_3 is passed unparsed.
        /// </summary>
        public static DocumentoPago CargarDocumentoPago(DocumentoPago documento_pago, CargarPago por, string param1 = null, string param2 = null, string param_3 = null)
        {
            DataTable dt = null;
            switch (por)
            {
                case CargarPago.Id: dt = DocumentoDAO.CargarPagoPorID(documento_pago.Id); break;
                case CargarPago.EntidadEnCuenta: 
                    {
                        short id_mediopago = 0;
                        int id_cuenta = 0;
                        if (param1 != null) { bool a = short.TryParse(param1,out id_mediopago); }
                        if (param2 != null) { bool a = int.TryParse(param2, out id_cuenta); }
                        if (id_mediopago > 0) { 
                            dt = DocumentoDAO.ObtenerUltimoPagoPorMedioDePago(id_mediopago, id_cuenta, param_3);
                        }
                    }
                    break;

            }

            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first row is mapped, even when the query returns several.
                CompletarDatosPagoDocumento(dt.Rows[0], documento_pago);
            }
            else { documento_pago.Id = 0; }

            return documento_pago;
        }

        /// <summary>
        /// Reads the document's payments, clears the "Sin Nombre" placeholder detail, and can
        /// attach each payment's account. With grouping, payments sharing a Mediopago.Id are summed
        /// into the first one seen, but "Retiro" rows are never merged. For example, cash payments
        /// of 100 and 50 plus a Retiro of 20 give a cash total of 150 and the Retiro of 20.
        /// </summary>
        public static List<DocumentoPago> CargarPagosAsociados(Documento documento, bool agrupa_medios_de_pago = false, bool carga_cuenta_asociada = false)
        {
            DataTable dt = null;
            List<DocumentoPago> asociados = new List<DocumentoPago>();
            dt = DeltaGestion.DAO.DocumentoDAO.CargarPagosAsociados(documento.Id);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        DocumentoPago pago = new DocumentoPago();
                        CompletarDatosPagoDocumento(dr, pago);

                        if (string.Equals(pago.Detalles, "Sin Nombre"))
                        { pago.Detalles = string.Empty; }

                        if (carga_cuenta_asociada)
                        {
                            // This runs one account lookup per payment row.
                            pago.Cuenta = CuentasNegocio.ObtenerCuenta(new Cuenta(), CuentasNegocio.ObtenerCuentaPor.RelacionConsulta, pago.Mediopago.Id_relacion);
                        }

                        bool esretiro = false;
                        if (string.Equals(pago.Mediopago_nombre, "Retiro")) { esretiro = true; }

                        if (agrupa_medios_de_pago && !esretiro)
                        {
                            var pagoexistente = asociados.Where(x => x.Mediopago.Id == pago.Mediopago.Id).FirstOrDefault();
                            if (pagoexistente != null)
                            {
                                // The merged entry keeps all other fields of the first row; only
                                // Monto accumulates.
                                pagoexistente.Monto = pagoexistente.Monto + pago.Monto;
                            }
                            else {
                                asociados.Add(pago);
                            }
                        }
                        else {
                            asociados.Add(pago);
                        }
                    }
                }
            }

            // documento.Pagos is replaced even when nothing was read, leaving an empty list.
            // ToList gives the binding list its own list, separate from the returned one.
            documento.Pagos = new System.ComponentModel.BindingList<DocumentoPago>(asociados.ToList());

            return asociados;
        }

        /// <summary>
        /// Merges the receipts imputed to the document with its parent receipts. A parent is
        /// skipped when one with the same type, point of sale, number and letter is already
        /// present; otherwise its whole Total is counted as imputed to this document.
        /// </summary>
        public static List<Documento> ObtenerDocumentosQueAfectaronSaldoDelDocumento(Documento DocumentoConsultado)
        {
            List<Documento> imputacion_recibos_salidas_varias = CargarImputaciones(DocumentoNegocio.Cargar.ImputacionReciboSalVar, DocumentoConsultado.Id);

            foreach (Documento recibo_asociado in CargarImputaciones(Cargar.PadreSalVar, DocumentoConsultado.Id))
            {
                if (imputacion_recibos_salidas_varias.Find(doc => doc.Tipo_docum == recibo_asociado.Tipo_docum && doc.Punto_venta == recibo_asociado.Punto_venta
                        && doc.Numero == recibo_asociado.Numero && doc.Letra == recibo_asociado.Letra) == null)
                {
                    recibo_asociado.Monto_imputado_al_hijo = recibo_asociado.Total;
                    imputacion_recibos_salidas_varias.Add(recibo_asociado);
                }
            }

            return imputacion_recibos_salidas_varias;
        }

        /// <summary>
        /// Maps each pending-balance row into a new DocumentoPago. When the DAO returns null or no
        /// rows, the result is an empty list. An id_medio_pago of 0 is passed to the DAO unchanged.
        /// </summary>
        public static List<DocumentoPago> ObtenerPagosConSaldoPendiente(Cuenta.TipoComposicion  tipo_composicion, short id_medio_pago = 0)
        {
            List<DocumentoPago> pagos_con_saldo = new List<DocumentoPago>();
            DataTable dt = null;
            dt = DocumentoDAO.ObtenerPagosConSaldoPendiente((short)tipo_composicion, id_medio_pago);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        DocumentoPago pago = new DocumentoPago();
                        CompletarDatosPagoDocumento(dr, pago);
                        pagos_con_saldo.Add(pago);
                    }
                }
            }

            return pagos_con_saldo;
        }

        /// <summary>
        /// Follows the same row-mapping pattern, and null date bounds are passed through to the DAO
        /// unchanged.
        /// </summary>
        public static List<DocumentoPago> CargarPagosPorMedioDePago(int id_medio_pago, DateTime? FDesde = null, DateTime? FHasta = null)
        {
            List<DocumentoPago> pagos = new List<DocumentoPago>();
            DataTable dt = null;
            dt = DocumentoDAO.CargarPagosPorMedioDePago(id_medio_pago, FDesde, FHasta);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        DocumentoPago pago = new DocumentoPago();
                        CompletarDatosPagoDocumento(dr, pago);
                        pagos.Add(pago);
                    }
                }
            }

            return pagos;
        }
        /// <summary>
        /// Only the document's Id is used, and the whole deletion is handled by the DAO.
        /// </summary>
        private static void BorrarPagosAsociados(Documento documento) {
            DeltaGestion.DAO.DocumentoDAO.BorrarPagosAsociados(documento.Id);
        }

        /// <summary>
        /// Takes no filter and asks for no confirmation at this level; the DAO call receives no
        /// arguments.
        /// </summary>
        public static void EliminarTodosLosDocumentos() {
            DeltaGestion.DAO.DocumentoDAO.EliminarTodosLosDocumentos();
        }

    }
}
