/*
 * Emails the consulted payment order and detaches this form from the main window's session event
 * when the form is closed or disposed. EnviarPorEmail prepares the order for printing and resolves
 * its point of sale. It stops on electronic points of sale, collects address, subject and body
 * through a dialog, and checks the address. It then sends on a background STA thread while a
 * progress form is shown and the email button is disabled. DoExit and Dispose both remove the same
 * estadoSesionUsuario handler.
 */
using System.Linq;
using System.Threading;
using System.Management;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.ServiceProcess;
using System.ComponentModel;

using Microsoft.Reporting.WinForms;

using ExcelLibrary.SpreadSheet;

using BarcodeLib;

using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarOrdenPago : FormEx
    {

        /// <summary>
        /// Every early return happens before btnEmail is disabled, so only the sending thread has
        /// to enable it again.
        /// </summary>
        private void EnviarPorEmail()
        {
            Documento documento_a_enviar = new Documento(OrdenPagoConsultada.Id, true, false, false, false, false);
            documento_a_enviar.Id = OrdenPagoConsultada.Id;
            // The prepared document returned here replaces the one built above, and all later
            // steps read from it.
            documento_a_enviar = DocumentoNegocio.PrepararOrdenPagoParaImprimir(documento_a_enviar);
            // When preparation leaves no point of sale, it is looked up by number. A number of
            // zero or less, or a lookup returning Id 0, leaves it null, and the next check stops
            // with an error.
            if (documento_a_enviar.Punto_venta == null)
            {
                if (documento_a_enviar.Punto_venta_numero > 0)
                {
                    PuntoVenta pdv = new PuntoVenta();
                    pdv.Numero = documento_a_enviar.Punto_venta_numero;
                    pdv = PuntoVentaNegocio.ObtenerPuntoVenta(pdv, PuntoVentaNegocio.ObtenerPuntoVentaPor.NUMERO);

                    if (pdv.Id > 0)
                    {
                        documento_a_enviar.Punto_venta = pdv;
                    }
                }
            }
            if (documento_a_enviar.Punto_venta == null)
            {
                DialogResult dialog = MessageBox.Show(
                    "No puede continuar porque no se pudo obtener el punto de venta para este documento. Si el problema persiste, contacte con el soporte técnico.",
                    "Sistema Delta",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }
            // A point of sale with a non-blank Clave_electronica is refused, and its number is
            // shown in the message.
            if (!string.IsNullOrWhiteSpace(documento_a_enviar.Punto_venta.Clave_electronica))
            {
                short pv_numero = documento_a_enviar.Punto_venta.Numero;
                DialogResult dialog = MessageBox.Show(
                    "No puede utilizar la herramienta de envío de emails para las órdenes de pago del punto de venta electrónico (" + 
                    pv_numero + ").",
                    "Sistema Delta",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }

            string destino_email = string.Empty;
            // Point of sale 3 formats as "0003", giving a subject like "<type> N°
            // 0003-<letter>-<printed number>".
            string asunto_email = string.Format
            (
                "{0} N° {1}-{2}-{3}",
                documento_a_enviar.Tipo_docum_desc,
                documento_a_enviar.Punto_venta_numero.ToString("0000"),
                documento_a_enviar.Letra,
                documento_a_enviar.Impreso_formateado
            );
            string mensaje_email = string.Empty;

            // The entity's address is prefilled only when it is not blank; otherwise the dialog
            // starts with an empty address.
            if (!string.IsNullOrWhiteSpace(documento_a_enviar.Entidad.Email))
            {
                destino_email = documento_a_enviar.Entidad.Email;
            }

            frmInputMail dlgMail = new frmInputMail(destino_email, asunto_email, mensaje_email, true, true);
            DialogResult resultado = dlgMail.ShowDialog(this, true);

            // The dialog's return value is not used; only envio_confirmado decides whether sending
            // goes ahead.
            if (dlgMail.envio_confirmado == false)
            {
                DialogResult dialog = MessageBox.Show(
                    "El mensaje de correo electrónico no será enviado. Si se trataba de un error, vuelva a llamar a la opción de envío.",
                    "Sistema Delta",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }

            // The dialog's values replace all three fields, so the address validated below is the
            // one the user confirmed.
            destino_email = dlgMail.direccion;
            asunto_email = dlgMail.asunto;
            mensaje_email = dlgMail.mensaje;

            if (!Utils.ValidarEmail(destino_email))
            {
                DialogResult dialog = MessageBox.Show(
                    "No puede enviar el documento porque no especificó una dirección de correo válida.",
                    "Sistema Delta",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }

            // The button stays disabled while the message is sent; the sending thread enables it
            // again.
            Utils.ToggleControl(btnEmail, false);
            frmTrabajando frmTrabajando = new frmTrabajando("Enviando mensaje de correo electrónico...", 1, true);
            FormEx.ShowChildForm(frmTrabajando, this);

            // The delegate captures the locals above, sends, logs the result and closes the
            // progress form. Any result other than OK also shows an error.
            Thread enviar_hilo = new Thread(delegate()
            {
                MailNegocio.DocMail resultado_envio = MailNegocio.EnviarMail_Documento(
                    documento_a_enviar, destino_email, asunto_email, mensaje_email
                );
                Configuracion.GrabarLogSistema(string.Concat(this.GetType().Name, ": Resultado del envío: ", resultado_envio.Resultado.ToString()));
                switch (resultado_envio.Resultado)
                {
                    case MailNegocio.DocMail.DocMailResult_e.OK:
                        frmTrabajando.Cerrar(true);
                        break;
                    case MailNegocio.DocMail.DocMailResult_e.ERROR_GENERAL:
                    default:
                        frmTrabajando.Cerrar(true);
                        MessageBox.Show(
                            "No se pudo enviar el mensaje de correo electrónico.",
                            "Sistema Delta",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                        );
                        break;
                }
                // This runs on the worker thread, so the button is re-enabled through the
                // thread-safe helper rather than directly.
                Utils.AsignarValor_ControlThreadSafe(btnEmail, true);
            });
            // The apartment state has to be set before Start is called.
            enviar_hilo.SetApartmentState(ApartmentState.STA);
            enviar_hilo.Start();
        }

        /// <summary>
        /// Callers close this dialog without disposing it, so the session handler is removed on close.
        /// </summary>
        public override void DoExit()
        {
            // Removing a new delegate with the same target and method detaches the earlier
            // subscription. If none is attached, nothing changes.
            DatosGenerales.mainPrincipal.estadoSesionUsuario -= new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This is the same removal as in DoExit. Running both is harmless because removing
                // a handler that is not attached does nothing.
                DatosGenerales.mainPrincipal.estadoSesionUsuario -= new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
