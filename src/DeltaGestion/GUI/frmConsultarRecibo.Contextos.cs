/*
 * Holds the state objects that carry a consulted receipt's print, PDF export and email jobs from
 * this form into worker code, and the handlers that report each outcome. The print and email
 * workers store their outcome in a handler object and pass that handler's method to the form's
 * Invoke. As a result, closing the progress window, re-enabling the button and showing the message
 * box all run on the form's UI thread. The email worker saves an Email record, then polls it by Id
 * until its stored state matches a target value or the attempts run out. The PDF worker signals
 * the progress window directly.
 */
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using Support;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarRecibo : FormEx
    {
        /// <summary>
        /// Returns true when documento's Id equals the consulted receipt's Id_documento_padre, that
        /// is, when documento is the one recorded as the receipt's parent.
        /// </summary>
        private bool IsChildOfConsultedReceipt(Documento documento)
        {
            return documento.Id == this.ReciboConsultado.Id_documento_padre;
        }

        /// <summary>
        /// The form that creates this object fills all four fields before PrintReceipt runs, since
        /// every field is dereferenced without a null check.
        /// </summary>
        private sealed class PrintContext
        {
            public frmSeleccionarImpresora frmImpresora;
            public Documento ReciboAImprimir;
            public frmConsultarRecibo ParentForm;
            public frmTrabajando frmTrabajando;

            internal void PrintReceipt()
            {
                // The handler keeps a back-reference to this context so that, once invoked, it can
                // reach the parent form, its print button and the progress window.
                PrintResultHandler resultado = new PrintResultHandler();
                resultado.PrintContext = this;
                // The success flag starts from a constant and is overwritten only in the catch
                // block below.
                resultado.sin_errores = IntConstants.Get(312552) != 0;
                resultado.error = string.Empty;
                try
                {
                    // When the printer dialog let the user choose a size, that size is used;
                    // otherwise the size is cast from a constant.
                    if (this.frmImpresora.seleccionar_tamano)
                    {
                        DocumentoNegocio.ImprimirDocumento(this.ReciboAImprimir, this.frmImpresora.impresora_seleccionada, this.frmImpresora.copias, this.frmImpresora.tamano_impresion, PaymentHolder.DefaultPrintSize);
                    }
                    else
                    {
                        DocumentoNegocio.ImprimirDocumento(this.ReciboAImprimir, this.frmImpresora.impresora_seleccionada, this.frmImpresora.copias, (PuntoVenta.TamanosImpresionElectronica)IntConstants.Get(312556), PaymentHolder.DefaultPrintSize);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from printing is turned into a failure flag plus its message,
                    // logged, and not rethrown.
                    resultado.sin_errores = IntConstants.Get(312560) != 0;
                    resultado.error = ex.Message;
                    Configuracion.GrabarLogError(string.Concat(ResourceStrings.GetString(521097), resultado.error), IntConstants.Get(312564) != 0);
                }
                finally
                {
                    // Because this sits in finally, the result handler runs after both success and
                    // failure. Invoke blocks this thread until the handler has finished on the UI
                    // thread.
                    this.ParentForm.Invoke(new MethodInvoker(resultado.ShowPrintResult));
                }
            }
        }

        private sealed class PrintResultHandler
        {
            public bool sin_errores;
            public string error;
            public PrintContext PrintContext;

            internal void ShowPrintResult()
            {
                // The print button is re-enabled, or not, according to a constant flag before any
                // message appears.
                this.PrintContext.ParentForm.btnImprimir.Enabled = IntConstants.Get(312568) != 0;
                try
                {
                    // Exceptions from closing the progress window are discarded so that the result
                    // message is still shown.
                    this.PrintContext.frmTrabajando.Close();
                }
                catch
                {
                }
                if (this.sin_errores)
                {
                    MessageBox.Show(this.PrintContext.ParentForm, ResourceStrings.GetString(521152), ResourceStrings.GetString(521395), (MessageBoxButtons)IntConstants.Get(312572), (MessageBoxIcon)IntConstants.Get(312576));
                    return;
                }
                // The failure message appends the caught exception text after two blank lines.
                MessageBox.Show(this.PrintContext.ParentForm, string.Concat(ResourceStrings.GetString(521252), Environment.NewLine, Environment.NewLine, this.error), ResourceStrings.GetString(268034), (MessageBoxButtons)IntConstants.Get(312580), (MessageBoxIcon)IntConstants.Get(312584));
            }
        }

        private sealed class PdfExportContext
        {
            public frmConsultarRecibo ReciboOwner;
            public string ruta_recibo_pdf;
            public frmTrabajando frmTrabajando;

            /// <summary>
            /// The receipt comes from the owning form's ReciboConsultado, so that property must be
            /// set before this runs. tareaFinalizada is called only if GenerarPDF returns without
            /// throwing.
            /// </summary>
            internal void GeneratePdf()
            {
                DocumentoNegocio.GenerarPDF(this.ReciboOwner.ReciboConsultado, IntConstants.Get(312588) != 0, this.ruta_recibo_pdf, PaymentHolder.DefaultPrintSize);
                this.frmTrabajando.tareaFinalizada(ObjectHolder.Empty2);
                if (Configuracion.AbortarThreadsFinalizados)
                {
                    // When the configuration flag is set, the thread ends itself here, after the
                    // progress window has already been signalled.
                    Thread.CurrentThread.Abort();
                }
            }
        }

        private sealed class EmailSendWorker
        {
            public Documento documento_a_enviar;
            public string destino_email;
            public string asunto_email;
            public string mensaje_email;
            public frmConsultarRecibo EmailOwner;
            public frmTrabajando frmTrabajando;

            internal void SendEmail()
            {
                EmailSendResultHandler resultado = new EmailSendResultHandler();
                resultado.EmailContext = this;
                // A new Email record is created for the document and recipient, with its initial
                // state taken from a constant.
                resultado.envio_email = new Email
                {
                    Id_documento = this.documento_a_enviar.Id,
                    Destino = this.destino_email,
                    Estado = (Email.EstadoEmail)IntConstants.Get(312592)
                };
                // The subject and body are set only when non-empty, so null or empty inputs leave
                // the Email's own values in place.
                if (!string.IsNullOrEmpty(this.asunto_email))
                {
                    resultado.envio_email.Asunto = this.asunto_email;
                }
                if (!string.IsNullOrEmpty(this.mensaje_email))
                {
                    resultado.envio_email.Mensaje = this.mensaje_email;
                }
                // The record is saved before polling; the loop below reloads it through
                // resultado.envio_email.Id.
                EmailNegocio.Guardar(resultado.envio_email);
                resultado.intentos = (short)IntConstants.Get(312596);
                resultado.se_envio = IntConstants.Get(312600) != 0;
                // Each pass adds a step to intentos, sleeps, logs the attempt, then reloads the
                // email and compares its Estado with a constant. A match sets se_envio and ends
                // the loop; otherwise polling stops once intentos reaches the limit constant.
                while (!resultado.se_envio && resultado.intentos < IntConstants.Get(312636))
                {
                    resultado.intentos = (short)(resultado.intentos + IntConstants.Get(312604));
                    Thread.Sleep(IntConstants.Get(312608));
                    Configuracion.GrabarLogSistema(string.Concat(ResourceStrings.GetString(520605), resultado.intentos.ToString(), ResourceStrings.GetString(520626), this.documento_a_enviar.Descripcion_completa_corta), IntConstants.Get(312612) != 0);
                    // The reload passes a fresh Email that carries only the Id, along with a load
                    // mode and a state argument taken from constants.
                    if ((int)EmailNegocio.CargarEmail(new Email(resultado.envio_email.Id), (EmailNegocio.Cargar)IntConstants.Get(312616), (Email.EstadoEmail)IntConstants.Get(312620)).Estado == IntConstants.Get(312624))
                    {
                        resultado.se_envio = IntConstants.Get(312628) != 0;
                        Configuracion.GrabarLogSistema(string.Concat(ResourceStrings.GetString(220752), this.documento_a_enviar.Descripcion_completa_corta, ResourceStrings.GetString(520719), resultado.intentos.ToString()), IntConstants.Get(312632) != 0);
                    }
                }
                // The handler is invoked whether the email was confirmed or the attempts ran out.
                this.EmailOwner.Invoke(new MethodInvoker(resultado.ShowEmailResult));
            }
        }

        private sealed class EmailSendResultHandler
        {
            public bool se_envio;
            public Email envio_email;
            public short intentos;
            public EmailSendWorker EmailContext;

            internal void ShowEmailResult()
            {
                this.EmailContext.frmTrabajando.Close();
                this.EmailContext.EmailOwner.btnEmail.Enabled = IntConstants.Get(312640) != 0;
                string articulo = ResourceStrings.GetString(520816);
                // The article inserted into the success message switches to a second resource
                // string when the document's Sexo_documento equals a constant.
                if ((int)this.EmailContext.documento_a_enviar.Sexo_documento == IntConstants.Get(312644))
                {
                    articulo = ResourceStrings.GetString(520831);
                }
                if (this.se_envio)
                {
                    // string.Concat joins the array in index order, so the index constants fix the
                    // wording order. Any slot left unassigned is null and is treated as an empty
                    // string.
                    string[] mensaje = new string[IntConstants.Get(312648)];
                    mensaje[IntConstants.Get(312652)] = this.EmailContext.documento_a_enviar.Tipo_docum_desc;
                    mensaje[IntConstants.Get(312656)] = ResourceStrings.GetString(21653);
                    mensaje[IntConstants.Get(312660)] = articulo;
                    mensaje[IntConstants.Get(312664)] = ResourceStrings.GetString(85494);
                    mensaje[IntConstants.Get(312668)] = this.EmailContext.destino_email;
                    MessageBox.Show(this.EmailContext.EmailOwner, string.Concat(mensaje), ResourceStrings.GetString(520846), (MessageBoxButtons)IntConstants.Get(312672), (MessageBoxIcon)IntConstants.Get(312676));
                    return;
                }
                // On failure, the stored email's Estado is changed and saved again, then the
                // document and the attempt count are logged.
                this.envio_email.Estado = (Email.EstadoEmail)IntConstants.Get(312680);
                EmailNegocio.Guardar(this.envio_email);
                string[] log = new string[IntConstants.Get(312684)];
                log[IntConstants.Get(312688)] = ResourceStrings.GetString(520881);
                log[IntConstants.Get(312692)] = this.EmailContext.documento_a_enviar.Descripcion_completa_corta;
                log[IntConstants.Get(312696)] = ResourceStrings.GetString(520944);
                log[IntConstants.Get(312700)] = this.intentos.ToString();
                log[IntConstants.Get(312704)] = ResourceStrings.GetString(520985);
                Configuracion.GrabarLogSistema(string.Concat(log), IntConstants.Get(312708) != 0);
                MessageBox.Show(this.EmailContext.EmailOwner, ResourceStrings.GetString(521004), ResourceStrings.GetString(152323), (MessageBoxButtons)IntConstants.Get(312712), (MessageBoxIcon)IntConstants.Get(312716));
            }
        }
    }
}
