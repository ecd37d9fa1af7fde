/*
 * Authorizes pending sales documents, either through modal dialogs or silently in the background.
 * The batch overload passes each group to the single-list overload with a lot number taken from
 * the current point of sale and advanced per group. A group that fails is still returned, with the
 * error text written on each of its documents. The single-list overload splits documents by point
 * of sale and opens a fiscal-printing dialog or an electronic-authorization dialog, depending on
 * the emission type. The silent path runs only for Argentina and electronic emission: it puts each
 * document in its own group, validates the issuer for the first four groups, requests the CAE,
 * then records backup state and queues an e-mail for each document that was authorized and
 * printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.Objetos;
using DeltaGestion.GUI;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace DeltaGestion.Negocio {
    internal sealed partial class DocumentoNegocio {

        /// <summary>
        /// Every document of every group is returned in group order, including groups that threw,
        /// so callers must read Motivo_rechazo_autorizacion to tell failures apart.
        /// </summary>
        public static List<Documento> AutorizarDocumentosPendientes(
            List<List<Documento>> lote_a_autorizar,
            bool generaPDF = true,
            bool imprimeAut = true,
            bool enviaEmail = true,
            bool ignorarConfigEmailPuntoVenta = false)
        {
            // Lot numbers start from the global current point of sale, not from the documents' own
            // points of sale. Example: with Inicio_lote_cae 10, three groups get 10, 12 and 14.
            int n_lote = Inicio.Punto_venta.Inicio_lote_cae;
            List<Documento> documentos = new List<Documento>();

            foreach (List<Documento> docs in lote_a_autorizar) {
                try {
                    documentos.AddRange(
                        AutorizarDocumentosPendientes(
                            docs,
                            n_lote,
                            (Inicio.Punto_venta.Notifica_cae == 1),
                            generaPDF,
                            imprimeAut,
                            enviaEmail,
                            ignorarConfigEmailPuntoVenta
                        )
                    );
                } catch (Exception ex) {
                    // An error from any point of sale in the group, including the exception
                    // rethrown from the CAE dialog, marks every document of the group with the
                    // same message, even documents handled before the error.
                    foreach (Documento d in docs) {
                        d.Motivo_rechazo_autorizacion = ex.Message;
                    }
                    documentos.AddRange(docs);
                }
                // The number advances after success and failure alike, so it stays tied to the
                // group's position.
                n_lote += 2; // Deben ser al menos 2
            }

            return documentos;
        }

        /// <summary>
        /// Opens one modal dialog per point of sale, one after another, and returns the documents
        /// as they are after the dialogs; the outcome has to be read from the documents themselves.
        /// </summary>
        public static List<Documento> AutorizarDocumentosPendientes(
            List<Documento> documentos,
            int n_lote = 1,
            bool notificaCAE = true,
            bool generaPDF = true,
            bool imprimeAut = true,
            bool enviaEmail = true,
            bool ignorarConfigEmailPuntoVenta = false) {

            List<Documento> documentosResultados = new List<Documento>();

            // Separo los documentos por punto de venta
            List<PuntoVenta> puntos_venta = new List<PuntoVenta>();
            
            // Distinct Ids collapse duplicates, so each point of sale gets a single dialog.
            foreach (short n_pv in documentos.Select(d => d.Punto_venta.Id).Distinct().ToList()) {
                puntos_venta.Add(new PuntoVenta(n_pv));
            }

            foreach (PuntoVenta pv in puntos_venta) {
                short n_pv = pv.Numero;
                PuntoVenta este_pv = pv;

                // Documents are selected by comparing their point-of-sale Numero with the Numero
                // of the point of sale loaded from the Id.
                List<Documento> docs = documentos.Where(d => d.Punto_venta.Numero == n_pv).ToList();

                // Tipo_emision is stored as a short, so the enum values are cast for the case
                // labels; any other value throws and ends processing of the remaining points of
                // sale.
                switch (este_pv.Tipo_emision) {
                    case (short)PuntoVenta.TipoEmision.Fiscal:
                        DeltaGestion.GUI.frmImprimirEnFiscal frm = new frmImprimirEnFiscal(docs);
                        DialogResult resp = frm.ShowDialog(null, true);
                        documentosResultados.AddRange(docs.ToList());
                        break;
                    case (short)PuntoVenta.TipoEmision.Electronica:
                        DeltaGestion.GUI.frmObtenerCAE frmCAE = new frmObtenerCAE(docs, false, n_lote, notificaCAE, generaPDF, imprimeAut, enviaEmail, ignorarConfigEmailPuntoVenta);
                        frmCAE.StartPosition = FormStartPosition.CenterScreen;
                        DialogResult res = frmCAE.ShowDialog(null, true);
                        // The documents are added before the check below, but a rethrow leaves the
                        // method without returning this list, so the caller only sees them through
                        // its own catch.
                        documentosResultados.AddRange(docs.ToList());
                        // Si hubo una excepción en la CAE la muestro
                        if (frmCAE.excepcion != null)
                            throw frmCAE.excepcion;
                        break;
                    default:
                        throw new Exception(
                            "Tipo de emisión del punto de venta " + este_pv.Numero + " desconocido");
                }
            }

            return documentosResultados;
        }

        /// <summary>
        /// Only electronic emission is handled; any other type returns without doing anything.
        /// </summary>
        public static void AutorizarDocumentos_Silenciosamente(List<Documento> facturas_creadas, PuntoVenta.TipoEmision tipo_emision,bool imprime=false){

            switch(tipo_emision){
                case PuntoVenta.TipoEmision.Electronica:
                     AutorizarDocumentosElectronicos_Silenciosamente(facturas_creadas,imprime);
                    break;
            }
        }

        private static void AutorizarDocumentosElectronicos_Silenciosamente(List<Documento> facturas_creadas, bool imprime){

            // For any other country the method does nothing.
            if (Configuracion.Pais == Configuracion.Paises.ARGENTINA)
            {
                int n_lote = Inicio.Punto_venta.Inicio_lote_cae;

                #region Armo para cada factura un CAE
                List<List<Documento>> lote_a_autorizar = new List<List<Documento>>();
                short x = (short)0;
                lote_a_autorizar.Add(new List<Documento>());

                // A new group starts whenever the current one already holds a document, so each
                // group ends with exactly one document; empty input leaves one empty group that
                // the loop below skips.
                foreach (Documento fec in facturas_creadas) {

                    if (lote_a_autorizar[x].Count == 1)
                    {
                        x += 1;
                        lote_a_autorizar.Add(new List<Documento>());
                    }
                    lote_a_autorizar[x].Add(fec);
                    n_lote += 1;
                }
                #endregion

                // Starts from the last stored validation result, which is reused whenever a
                // validation call below throws.
                ws_delta_fe.DeltaRespuesta RespuestaValidacion = DeltaFE.UltimaValidacionFacturador;
                ws_delta_fe.DeltaFacturador facturador = new ws_delta_fe.DeltaFacturador();
                int contador = 0;
             
                foreach (List<Documento> facturas in lote_a_autorizar)
                {
                    contador += 1;
                    // Autorizo cada lote por posibles variaciones en el CUIT del cliente
                    List<long> cuits_emisores_distintos = facturas.Select(d => d.Cuit_emisor).Distinct().ToList();

                    // Documents are split by issuer CUIT so each request carries the credentials
                    // of a single issuer, read from the first document of that subset.
                    foreach (long cuit_emisor in cuits_emisores_distintos)
                    {
                        List<Documento> docs_por_cuit = facturas.Where(d => d.Cuit_emisor == cuit_emisor).ToList();
                        bool autorizar = true;

                        facturador.cuit = docs_por_cuit.First().Cuit_emisor;
                        facturador.clave_fe = Utils.HashMD5(Utils.dText(docs_por_cuit.First().Punto_venta.Clave_electronica));
                        facturador.es_prueba = docs_por_cuit.First().Punto_venta.Modo_prueba;

                        // Only the first four groups are validated; from the fifth on, validation
                        // is skipped and authorization proceeds. Example: with six documents,
                        // groups 5 and 6 go straight to SolicitarCAE.
                        if (contador > 4) {
                            autorizar = true;
                        } else {
                            // A failing validation is swallowed and leaves RespuestaValidacion at
                            // its previous value, so an earlier code 1 can still block this
                            // subset.
                            try { RespuestaValidacion = DeltaFE.ValidarFacturador(facturador); } catch { }
                            if (RespuestaValidacion != null) {
                                // Code 1 skips the CAE request for this subset only; autorizar is
                                // reset for the next one.
                                if (RespuestaValidacion.respuestaCodigo == 1) {
                                    autorizar = false;
                                }
                            }
                        }

                        if (autorizar){
                            try {

                                // Recorro cada documento del CUIT
                                SolicitarCAE(docs_por_cuit, imprime,false);
                                foreach (Documento doc in docs_por_cuit)
                                {
                                    // Only documents that received a CAE and are marked printed
                                    // get the PDF, the backup state and the e-mail.
                                    if (doc.Cae > 0 && doc.Impreso > 0)
                                    {
                                        #region Genero e imprimo PDF
                                        // A PDF failure is ignored so the backup state and the
                                        // e-mail still follow.
                                        try
                                        {
                                            string pdf = GenerarPDF(doc, false, null);
                                        }
                                        catch
                                        { }
                                        #endregion

                                        SetearEstadoRespaldo(doc, Documento.EstadoRespaldo.Respaldado_OK);

                                        #region Envio e-mail

                                        string email_receptor = String.Empty;
                                        bool ignorar_config_email_punto_venta = false;

                                        if (doc.Punto_venta != null)
                                        {
                                            if (doc.Entidad != null)
                                            {

                                                if (!doc.Entidad.Email.isEmpty())
                                                    email_receptor = doc.Entidad.Email;

                                                // In test mode the receiver becomes the point of
                                                // sale's test address when one is set, and the last
                                                // argument given to the queued Email turns false.
                                                if (doc.Punto_venta.Modo_prueba)
                                                {
                                                    ignorar_config_email_punto_venta = true;
                                                    if (!doc.Punto_venta.Email_modo_prueba.isEmpty())
                                                        email_receptor = doc.Punto_venta.Email_modo_prueba;
                                                }
                                            }
                                        }

                                        // The e-mail is queued with state A_Enviar only when all
                                        // of these conditions hold.
                                        if (doc.Punto_venta != null)
                                            if (doc.Punto_venta.Tipo_emision == (short)PuntoVenta.TipoEmision.Electronica)
                                                if (doc.Punto_venta.EmailAut)
                                                    if (doc.Entidad != null)
                                                        if (Utils.ValidarEmail(email_receptor)) {
                                                            int n_email = EmailNegocio.Guardar(new Email(email_receptor, doc.Id, Email.EstadoEmail.A_Enviar, !ignorar_config_email_punto_venta));
                                                        }

                                        #endregion
                                    }
                                }
                            } catch (Exception ex) {

                                // Any exception stops the remaining documents of this subset but
                                // is only logged, so later subsets and groups still run.
                                Configuracion.GrabarLogError("AutorizarDocumentosElectronicos_Silenciosamente: " + ex.Message, true);
                            }
                        }
                    }
                }
            }
        }

        public sealed partial class ReportesImpresion {
        }
    }
}
