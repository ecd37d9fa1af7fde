using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DeltaGestion.Objetos;
using DeltaGestion.ws_delta_fe;

namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        private static void revisarEmailsThread()
        {
            // Only one pass runs at a time: a call that finds the flag set returns at once. The
            // flag is reset in finally, so an exception does not block later passes.
            if (!revisandoEmails)
            {
                revisandoEmails = true;
                try
                {
                    var webService = new ws_delta_fe.DeltaFacturador();
                    var documentos = new List<Documento>();

                    // Only emails in A_Enviar state are loaded here. Each pass handles what is
                    // pending at that moment.
                    foreach (var email in EmailNegocio.CargarEmails(EmailNegocio.Cargar.IdFormatoImagenIdTemplate, 2, Email.EstadoEmail.A_Enviar, true))
                    {
                        var documento = new Documento(email.Id_documento, false, false, false, false, false);

                        // Documents that fail to load, or that have a negative print state, are
                        // saved as EnvioError and dropped. This keeps them from being picked up
                        // again on every pass.
                        if (documento.Impreso < 0 || documento.Id < 1)
                        {
                            email.Estado = Email.EstadoEmail.EnvioError;
                            int resultado = EmailNegocio.Guardar(email);
                        }
                        else
                            documentos.Add(documento);
                    }

                    // Documents are grouped by issuing tax ID because the web service carries one
                    // set of credentials at a time. Every document in a group is sent with the
                    // cuit and key set just below.
                    foreach (var cuit in documentos.Select(d => d.Cuit_emisor).Distinct().ToList())
                    {
                        var documentosCuit = documentos.Where(d => d.Cuit_emisor == cuit).ToList();

                        webService.cuit = documentosCuit.First().Cuit_emisor;
                        // The key is taken from the first document's point of sale, so documents
                        // sharing a tax ID are assumed to share the same electronic key.
                        webService.clave_fe = Utils.HashMD5(Utils.dText(documentosCuit.First().Punto_venta.Clave_electronica));

                        foreach (var documento in documentosCuit)
                        {
                            Configuracion.GrabarLogSistema(String.Concat("email (revision) documento: ", documento.Descripcion_completa_corta), ThreadsConcurrentesNegocio.Sis_debug);
                            if (documento.Punto_venta != null && documento.Punto_venta.Tipo_emision == PuntoVenta.em_TEG)
                            {
                                // A TEG point of sale with backup state 0 is marked ok and skipped
                                // for this pass. Its email stays A_Enviar, so a later pass sends
                                // it.
                                if (documento.Respaldo == 0)
                                {
                                    Configuracion.GrabarLogSistema("email (revision) error en respaldo, el documento es PTI", ThreadsConcurrentesNegocio.Sis_debug);
                                    DocumentoNegocio.SetearEstadoRespaldo(documento, Documento.EstadoRespaldo.Respaldado_OK);
                                    continue;
                                }
                            }

                            // While the backup is not ok the email is left A_Enviar and retried
                            // on a later pass. Only an error state is moved back to pending so the
                            // backup can be redone.
                            if (documento.Respaldo != (int)Documento.EstadoRespaldo.Respaldado_OK)
                            {
                                Configuracion.GrabarLogSistema("email (revision) estado de respaldo es distinto a ok", ThreadsConcurrentesNegocio.Sis_debug);

                                if (documento.Respaldo == (int)Documento.EstadoRespaldo.error)
                                {
                                    Configuracion.GrabarLogSistema("email (revision) estado de respaldo es error", ThreadsConcurrentesNegocio.Sis_debug);

                                    DocumentoNegocio.SetearEstadoRespaldo(documento, Documento.EstadoRespaldo.A_Respaldar);
                                }
                            }
                            else if (!System.IO.File.Exists(DocumentoNegocio.ObtenerRutaPDF(documento)))
                            {

                                Configuracion.GrabarLogSistema("email (revision) no existe archivo PDF", ThreadsConcurrentesNegocio.Sis_debug);

                                // si se borra el archivo PDF, tiene que intentar luego volver a enviarse
                                DocumentoNegocio.SetearEstadoRespaldo(documento, Documento.EstadoRespaldo.A_Respaldar);
                            }
                            else
                            {
                                // The email is reloaded here, and saved as Enviando before
                                // sending, so another reader does not pick it up as A_Enviar
                                // again.
                                var email = EmailNegocio.CargarEmail(new Email() { Id_documento = documento.Id }, EmailNegocio.Cargar.Por_IDDocumento, Email.EstadoEmail.A_Enviar);
                                email.Estado = Email.EstadoEmail.Enviando;
                                int resultado = EmailNegocio.Guardar(email);
                                bool motivoNoExiste = false;
                                bool forzarEstadoEmail = false;
                                var destinatarios = new List<EntidadEmail>();
                                var parametros = Email.ParametrizarEnvioDocumento(documento);
                                string template;


                                // Recipients are the email's own destination plus, when requested,
                                // every address stored for the document's entity. If the list is
                                // empty, nothing is sent and the email is saved as
                                // Enviado_OK.
                                if (!String.IsNullOrEmpty(email.Destino))
                                    destinatarios.Add(new EntidadEmail() { Email = email.Destino, Tipo_destinatario = Email.TipoDestinatario.Para });

                                if (email.Envia_destinos_entidad)
                                {
                                    if (documento.Entidad != null && documento.Entidad.Id > 0)
                                    {
                                        documento.Entidad.Emails = TablasGeneralesNegocio.ObtenerEntidadEmails(TablasGeneralesNegocio.ObtenerEntidadEmailPor.IdEntidad, documento.Entidad.Id);

                                        foreach (var entidadEmail in documento.Entidad.Emails)
                                            destinatarios.Add(entidadEmail);
                                    }
                                }


                                template = String.Empty;

                                // A template is chosen only when the email has no message of its
                                // own. An empty configured template leaves template empty.
                                // Invoices with another AFIP concept and other document types also
                                // get no template.
                                if (String.IsNullOrEmpty(email.Mensaje))
                                {
                                    switch (documento.Tipo_docum)
                                    {
                                        case Documento.TipoDocumento.TicketFactura:
                                            if (documento.Concepto_AFIP_FE == (short)Documento.ConceptoAFIP.Producto)
                                            {
                                                if (!String.IsNullOrEmpty(Configuracion.Parametros.Template_email_factura))
                                                    template = Configuracion.Parametros.Template_email_factura;
                                            }
                                            else if (documento.Concepto_AFIP_FE == (short)Documento.ConceptoAFIP.Servicio || documento.Concepto_AFIP_FE == (short)Documento.ConceptoAFIP.ProductoServicio)
                                            {
                                                if (!String.IsNullOrEmpty(Configuracion.Parametros.Template_email_factura_servicio))
                                                    template = Configuracion.Parametros.Template_email_factura_servicio;
                                            }
                                            break;
                                        case Documento.TipoDocumento.TicketNotaCredito:
                                            if (!String.IsNullOrEmpty(Configuracion.Parametros.Template_email_notacredito))
                                                template = Configuracion.Parametros.Template_email_notacredito;
                                            break;
                                        case Documento.TipoDocumento.Recibo:
                                            if (!String.IsNullOrEmpty(Configuracion.Parametros.Template_email_recibo))
                                                template = Configuracion.Parametros.Template_email_recibo;
                                            break;
                                    }
                                }

                                if (destinatarios.Count > 0)
                                {
                                    // Errors from the send are caught so that one failing email
                                    // does not stop the rest of the group. Such an email is
                                    // saved as Enviando below.
                                    try
                                    {
                                        Configuracion.GrabarLogSistema("email (revision) intentando enviar email a: " + email.Destino, ThreadsConcurrentesNegocio.Sis_debug);


                                        var respuesta = DeltaFE.EnviarDocumentoPorEmail2023(webService, documento, destinatarios, parametros, template, email.Asunto, email.Mensaje);
                                        // Any code above 200 counts as a delivery failure. The
                                        // email is then saved as Enviando instead of
                                        // a sent state.
                                        if (respuesta != null && respuesta.respuestaCodigo > 200)
                                        {
                                            motivoNoExiste = true;

                                            int resultadoEnvio = respuesta.respuestaCodigo;
                                            Configuracion.GrabarLogSistema(@"email (revision) falla al mandar email, codigo: " + resultadoEnvio.ToString(), ThreadsConcurrentesNegocio.Sis_debug);
                                        }
                                        else
                                        {
                                            // This branch also runs when no response came back;
                                            // a null response is saved as a delivery failure.
                                            // A code of -10
                                            // marks the backup as error so a later pass sets it
                                            // back to pending and retries.
                                            if (respuesta == null)
                                                motivoNoExiste = true;
                                            else if (respuesta.respuestaCodigo < 0) //No encontró el archivo PDF
                                            {
                                                if (respuesta.respuestaCodigo == -10)
                                                {
                                                    Configuracion.GrabarLogSistema("email (revision) error PDF no existe, guardando error", ThreadsConcurrentesNegocio.Sis_debug);

                                                    DocumentoNegocio.SetearEstadoRespaldo(documento, Documento.EstadoRespaldo.error);
                                                }
                                            }
                                            else
                                                forzarEstadoEmail = true;

                                            Configuracion.GrabarLogSistema("email (revision) finalizado el envio", ThreadsConcurrentesNegocio.Sis_debug);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        motivoNoExiste = true;
                                        Configuracion.GrabarLogError(String.Concat("email (revision) error al enviar email: ", ex.ToStringIntentandoSiempreDevolverUnResultado()), ThreadsConcurrentesNegocio.Sis_debug);
                                    }
                                }

                                if (motivoNoExiste)
                                    email.Estado = Email.EstadoEmail.Enviando;
                                else
                                {
                                    if (forzarEstadoEmail && destinatarios.Count > 0)
                                        email.Estado = Email.EstadoEmail.Enviado_OK;
                                    else
                                        email.Estado = Email.EstadoEmail.Enviado_OK;
                                }

                                resultado = EmailNegocio.Guardar(email);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure outside the per-email send ends the whole pass. The remaining
                    // emails stay in their current state until the next pass.
                    Configuracion.GrabarLogError(String.Concat("Error en revisarEmailsThread: ", ex.ToStringIntentandoSiempreDevolverUnResultado()), ThreadsConcurrentesNegocio.Sis_debug);
                }
                finally
                {
                    revisandoEmails = false;

                    // When configured, the worker thread ends itself once the pass is over, after
                    // the flag has already been cleared.
                    if (Configuracion.AbortarThreadsFinalizados)
                        Thread.CurrentThread.Abort();
                }
            }
        }
    }
}
