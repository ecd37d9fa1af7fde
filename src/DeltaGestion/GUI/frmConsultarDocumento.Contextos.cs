/*
 * Carries the state of the form's email and print actions into work that runs on a separate
 * thread, then back to the form's UI thread. EmailContext saves an Email record with state
 * A_Enviar, checks up to five times whether it has reached Enviado_OK, and passes the outcome to
 * EmailCallbackContext. PrintContext rebuilds the consulted document with its payments, prints it
 * with the options from frmSeleccionarImpresora, and passes success or the exception text to
 * PrintCallbackContext. Both callbacks run through Control.Invoke on ownerForm; there they dispose
 * the frmTrabajando, re-enable the button that started the action, and show the result. SendEmail
 * blocks its calling thread for at least five seconds and up to twenty-five.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarDocumento : FormEx
    {

        /// <summary>
        /// Compares names case-insensitively by upper-casing both sides; a null
        /// DocumentoConsultado, Entidad, Provincia or Nombre on either side throws
        /// NullReferenceException.
        /// </summary>
        private bool MatchesDomicileProvince(Provincia p)
        {
            return p.Nombre.ToUpper() == DocumentoConsultado.Entidad.Provincia.Nombre.ToUpper();
        }

        /// <summary>
        /// The caller fills every field before SendEmail runs; ownerForm and frmTrabajando are used
        /// again later by the callback.
        /// </summary>
        private sealed class EmailContext
        {
            public Documento documento_a_enviar;
            public string destino_email;
            public bool incluye_destinatarios_entidad;
            public string asunto_email;
            public string mensaje_email;
            public frmConsultarDocumento ownerForm;
            public frmTrabajando frmTrabajando;

            /// <summary>
            ///  Mandar el email con el comprobante al cliente o al contacto
            /// </summary>
            internal void SendEmail()
            {
                // The callback keeps a reference to this context, so it can reach the form, the
                // recipient and the document after the send.
                EmailCallbackContext callback = new EmailCallbackContext();
                callback.sendContext = this;

                Email envio_email = new Email();
                envio_email.Id_documento = documento_a_enviar.Id;
                envio_email.Destino = destino_email;
                envio_email.Envia_destinos_entidad = incluye_destinatarios_entidad;
                envio_email.Estado = Email.EstadoEmail.A_Enviar; // Para WinService...
                callback.envio_email = envio_email;
                // A blank subject or message is not copied, so whatever Email holds by default
                // stays in place.
                if (!Configuracion.isNullOrWhiteSpace(asunto_email))
                {
                    envio_email.Asunto = asunto_email;
                }
                if (!Configuracion.isNullOrWhiteSpace(mensaje_email))
                {
                    envio_email.Mensaje = mensaje_email;
                }
                // The loop below reloads this saved record by envio_email.Id to see whether its
                // state has changed.
                int i = EmailNegocio.Guardar(envio_email);
                short intentos = 0;
                bool se_envio = false;
                int SLEEP = 1000 * 5; // MS
                // The sleep comes before each check, so even a first-try success waits 5000 ms;
                // after five failed checks the loop has taken about 25 seconds.
                while (!se_envio && intentos < 5)
                {
                    intentos += 1;
                    Thread.Sleep(SLEEP);
                    Configuracion.GrabarLogSistema("Verificando el envío - INTENTO #" + intentos.ToString() + " del documento " + documento_a_enviar.Descripcion_completa_corta, false);
                    // Only a reloaded state of exactly Enviado_OK counts as sent; any other state
                    // leads to another attempt, until five have been made.
                    if (EmailNegocio.CargarEmail(new Email(envio_email.Id), EmailNegocio.Cargar.Por_id_email, Email.EstadoEmail.Enviado_OK).Estado == Email.EstadoEmail.Enviado_OK) // En teoria lo envio y se cambio el estado
                    {
                        se_envio = true;
                        Configuracion.GrabarLogSistema("Se envio el documento " + documento_a_enviar.Descripcion_completa_corta + " - INTENTO #" + intentos.ToString(), true);
                    }
                }
                callback.intentos = intentos;
                callback.se_envio = se_envio;
                // Invoke runs OnEmailSent on the form's UI thread and waits for it to finish,
                // including the message box it shows.
                ownerForm.Invoke(new MethodInvoker(callback.OnEmailSent));
            }
        }

        /// <summary>
        /// Built by SendEmail and run on the UI thread; it reports the result and, on failure,
        /// leaves the email queued.
        /// </summary>
        private sealed class EmailCallbackContext
        {
            public bool se_envio;
            public Email envio_email;
            public short intentos;
            public EmailContext sendContext;

            internal void OnEmailSent()
            {
                sendContext.frmTrabajando.Dispose();
                sendContext.ownerForm.btnEmail.Enabled = true;

                string texto_detalles = "Estimado,";
                // The greeting word follows the document's Sexo_documento; any value other than
                // Femenino keeps the default.
                if (sendContext.documento_a_enviar.Sexo_documento == Objetos.Documento.SexoDocumento.Femenino)
                    texto_detalles = "Estimada,";

                if (se_envio)
                {
                    DialogResult r = MessageBox.Show(sendContext.ownerForm, sendContext.documento_a_enviar.Tipo_docum_desc + " y los detalles se enviaron correctamente al destino ingresado. " +
                        texto_detalles + " le informamos que se ha enviado el correo al destinatario: " + sendContext.destino_email,
                        "Email enviado con exito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning here skips the re-save below, so a sent email keeps its Enviado_OK
                    // state.
                    return;
                }
                // Grabo para enviar en WINSERVICE
                envio_email.Estado = Email.EstadoEmail.A_Enviar; // Para WinService...
                // Reached only after all five checks failed; the record is saved again with state
                // A_Enviar, so it stays pending.
                int i = EmailNegocio.Guardar(envio_email);
                Configuracion.GrabarLogSistema("Se configuro para enviar el documento " + sendContext.documento_a_enviar.Descripcion_completa_corta + " por WinService (intentos: " + intentos.ToString() + ")", true);
                DialogResult res = MessageBox.Show(sendContext.ownerForm, "Gracias por aguardar tus comprobantes se enviarán posteriormente por este medio. Normalmente esto suele ocurrir cuando notamos alguna demora con el servicio de envíos.",
                    "!ERROR! al enviar el email", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Built on the UI thread with the printer dialog's choices, then PrintDocument runs
        /// elsewhere and reports back through Invoke.
        /// </summary>
        private sealed class PrintContext
        {
            public frmConsultarDocumento ownerForm;
            public frmSeleccionarImpresora frmImpresora;
            public frmTrabajando frmTrabajando;

            internal void PrintDocument()
            {
                PrintCallbackContext callback = new PrintCallbackContext();
                callback.printContext = this;
                callback.sin_errores = true;
                callback.error = string.Empty;
                try
                {
                    // Prints a fresh Documento built from the consulted document's Id rather than
                    // the instance the form holds.
                    Documento documento = new Documento(ownerForm.DocumentoConsultado.Id);

                    // Each loaded document whose Tipo_docum is 7 adds its associated payments; if
                    // the load returns null or nothing, Pagos is not replaced.
                    List<Documento> documentosParaDiptico = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.por_id, documento.Id);
                    if (documentosParaDiptico != null && documentosParaDiptico.Count > 0)
                    {
                        documento.Pagos = new System.ComponentModel.BindingList<DocumentoPago>();
                        foreach (Documento doc in documentosParaDiptico)
                        {
                            if (doc.Tipo_docum == 7)
                            {
                                foreach (DocumentoPago pago in DocumentoNegocio.CargarPagosAsociados(doc))
                                {
                                    documento.Pagos.Add(pago);
                                }
                            }
                        }
                    }
                    // When the printer dialog does not ask for a size, the size is left unspecified so
                    // the point of sale's setting applies.
                    if (frmImpresora.seleccionar_tamano)
                    {
                        DocumentoNegocio.ImprimirDocumento(documento, frmImpresora.impresora_seleccionada, (short)frmImpresora.copias, frmImpresora.tamano_impresion);
                    }
                    else
                    {
                        DocumentoNegocio.ImprimirDocumento(documento, frmImpresora.impresora_seleccionada, frmImpresora.copias, PuntoVenta.TamanosImpresionElectronica.SinEspecificar);
                    }
                }
                catch (Exception ex)
                {
                    // The full exception text is kept so the error dialog can show it to the user.
                    callback.sin_errores = false;
                    callback.error = ex.ToString();
                    Configuracion.GrabarLogError("Error al intentar imprimir el comprobante: " + callback.error);
                }
                finally
                {
                    // Running in finally means the callback fires on success and on failure alike,
                    // so the print button is always re-enabled.
                    ownerForm.Invoke(new MethodInvoker(callback.OnPrintCompleted));
                }
            }
        }

        private sealed class PrintCallbackContext
        {
            public bool sin_errores;
            public string error;
            public PrintContext printContext;

            internal void OnPrintCompleted()
            {
                printContext.ownerForm.btnImprimir.Enabled = true;
                try
                {
                    // The empty catch lets an exception from Dispose pass silently, so the result
                    // dialog is still shown.
                    printContext.frmTrabajando.Dispose();
                }
                catch { }
                if (sin_errores)
                {
                    DialogResult r = MessageBox.Show(printContext.ownerForm, "Se imprimió correctamente el comprobante, gracias por usar DELTA", "Impresión exitosa", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Shown only when PrintDocument caught an exception; the error string holds the
                // full ex.ToString() text, stack trace included.
                DialogResult res = MessageBox.Show(printContext.ownerForm, "La impresión dio un error, por favor intente nuevamente. Si el error persiste, contáctese con un administrador con el siguiente error:" + Environment.NewLine + Environment.NewLine +
                    error, "!Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
