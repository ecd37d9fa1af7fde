/*
 * Sends the consulted document by email and prints it, both from this form. Sending reloads the
 * document and its entity by Id and resolves its sales point by number if needed. It then checks
 * that the point has an electronic key and that the document has been printed, and takes the
 * address, subject and message from frmInputMail. The send itself runs on a background STA thread
 * while a frmTrabajando progress window is shown. Printing asks for a printer, and for a size with
 * A4 or unspecified points, then prints only the original on a background thread once the system
 * has finished starting. Each action disables its own button before the background work starts.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarDocumento : FormEx
    {
        /// <summary>
        /// Runs the checks in order, and each failing check shows a message box and returns before
        /// anything is sent.
        /// </summary>
        private void EnviarPorEmail()
        {
            // The document is reloaded by Id so the send uses current data, with its entity.
            var documento_a_enviar = new Documento(
                DocumentoConsultado.Id,
                CargarEntidad: true
            );

            // When loading did not attach a sales point, it is looked up by its stored number. For
            // example, number 3 is searched with PorNumero, and a positive number is needed to
            // attempt the search at all.
            if (documento_a_enviar.Punto_venta == null)
            {
                if (documento_a_enviar.Punto_venta_numero > 0)
                {
                    PuntoVenta puntoVenta = PuntoVentaNegocio.ObtenerPuntoVenta(new PuntoVenta()
                    {
                        Numero = documento_a_enviar.Punto_venta_numero
                    }, PuntoVentaNegocio.ObtenerPuntoVentaPor.PorNumero);
                    // The lookup result is attached only when it has a positive Id, so an
                    // unmatched number leaves Punto_venta null.
                    if (puntoVenta.Id > 0)
                    {
                        documento_a_enviar.Punto_venta = puntoVenta;
                    }
                }
            }

            // Covers both a zero or negative number and a lookup that found nothing.
            if (documento_a_enviar.Punto_venta == null)
            {
                MessageBox.Show("El punto de venta al que pertenece este documento no existe.", "Enviar documento por email", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The electronic key is passed into the send configuration as
            // clave_electronica_puesto, so a null or empty key stops the send here.
            if (String.IsNullOrEmpty(documento_a_enviar.Punto_venta.Clave_electronica))
            {
                var question = $"El punto de venta {documento_a_enviar.Punto_venta.Numero} no tiene una clave electrónica válida";
                DialogResult rrespuesta = MessageBox.Show(question, "Enviar documento por email", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // An Impreso value of 0 counts as unprinted; the subject below is built from
            // Impreso_formateado.
            if (documento_a_enviar.Impreso == 0)
            {
                DialogResult respuesta = MessageBox.Show("Se debe imprimir el documento antes de poder enviarlo por email", "Enviar documento por email", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The email list is loaded onto the consulted document's entity, not the reloaded one,
            // because that is the object the count check below reads.
            if (DocumentoConsultado.Entidad != null)
            {
                if (DocumentoConsultado.Entidad.Id > 0)
                {
                    DocumentoConsultado.Entidad.Emails = TablasGeneralesNegocio.ObtenerEntidadEmails(TablasGeneralesNegocio.ObtenerEntidadEmailPor.PorEntidad, DocumentoConsultado.Entidad.Id);
                }
            }

            string destino_email = String.Empty;
            // The subject joins the type description, the letter and the formatted printed value
            // with single spaces.
            string asunto_email = String.Concat(documento_a_enviar.Tipo_docum_desc, " ", documento_a_enviar.Letra, " ", documento_a_enviar.Impreso_formateado);
            string mensaje_email = String.Empty;
            bool incluye_destinatarios_entidad;

            // The reloaded entity's main address becomes the proposed recipient; without one, the
            // field starts empty.
            if (!String.IsNullOrEmpty(documento_a_enviar.Entidad.Email))
            {
                destino_email = documento_a_enviar.Entidad.Email;
            }

            incluye_destinatarios_entidad = false;
            if (DocumentoConsultado.Entidad != null)
            {
                if (DocumentoConsultado.Entidad.Emails != null)
                {
                    // The entity's other recipients are offered only when it has more than one
                    // stored address; with exactly one, the flag stays false.
                    if (DocumentoConsultado.Entidad.Emails.Count > 1)
                    {
                        incluye_destinatarios_entidad = true;
                    }
                }
            }

            frmInputMail frmEmail = new frmInputMail(destino_email, asunto_email, mensaje_email, incluye_destinatarios_entidad, false);

            DialogResult dlgResultado = frmEmail.ShowDialog(this);
            
            // The dialog result is not used; only envio_confirmado decides whether the send goes
            // ahead.
            if (frmEmail.envio_confirmado == false)
            {
                DialogResult respuesta = MessageBox.Show("No se enviará este documento", "Enviar documento por email", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The user's edits replace the proposed address, subject, message and recipient flag.
            destino_email = frmEmail.direccion;
            asunto_email = frmEmail.asunto;
            mensaje_email = frmEmail.mensaje;
            incluye_destinatarios_entidad = frmEmail.incluye_destinatarios_entidad;

            // A sales point in test mode never includes the entity's extra recipients, whatever
            // the user chose.
            if (documento_a_enviar.Punto_venta.Modo_prueba)
            {
                incluye_destinatarios_entidad = false;
            }

            // Only the single address taken from the dialog is validated here.
            if (!Utils.ValidarEmail(destino_email))
            {
                DialogResult resultado = MessageBox.Show("La dirección de email no es válida", "Enviar documento por email", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Disabling the button stops a second send from being started while this one runs.
            btnEmail.Enabled = false;

            var frmTrabajando = new frmTrabajando("Enviando por email...");
            frmTrabajando.Show(this);
            // Builds the SMTP and company settings from the sales point and document, sends, then
            // reports the outcome unless the progress window was cancelled.
            Thread trdTrabajando = new Thread(() =>
            {
                bool hubo_error = false;
                string mensaje_error = String.Empty;
                string mensaje_resultado = String.Empty;

                Funciones.EnviarEmails.ConfigurarEmails config;
                Funciones.EnviarEmails enviarEmails;

                try
                {
                    config = new Funciones.EnviarEmails.ConfigurarEmails
                    {
                        email_host = documento_a_enviar.Punto_venta.Email_host,
                        email_puerto = documento_a_enviar.Punto_venta.Email_puerto,
                        email_ssl = documento_a_enviar.Punto_venta.Email_ssl,
                        email_de_direccion = documento_a_enviar.Punto_venta.Email_de_direccion,
                        email_de_nombre = documento_a_enviar.Punto_venta.Email_de_nombre,
                        email_usuario = documento_a_enviar.Punto_venta.Email_usuario,
                        email_clave = documento_a_enviar.Punto_venta.Email_clave,
                        email_copia_a = documento_a_enviar.Punto_venta.Email_copia_a,

                        empresa_cuit = documento_a_enviar.Cuit_emisor,
                        alias_empresa = documento_a_enviar.Empresa_alias,
                        clave_electronica_puesto = documento_a_enviar.Punto_venta.Clave_electronica,
                        formato_impresion_preferido = documento_a_enviar.Punto_venta.TamanoImpresion,
                    };

                    enviarEmails = new Funciones.EnviarEmails(config);
                    enviarEmails.EnviarDocumento(documento_a_enviar, destino_email, asunto_email, mensaje_email, MyUsuario.Alias, incluye_destinatarios_entidad);
                }
                catch (ThreadInterruptedException)
                {
                    // se interrumpe el thread que trabaja, ningún error a reportar
                }
                catch (Exception ex)
                {
                    // Any other failure is kept as its message text for the result box below.
                    hubo_error = true;
                    mensaje_error = ex.Message;
                }

                // After a cancel from the progress window, neither success nor error is shown.
                if (!frmTrabajando.Cancelado)
                {
                    if (hubo_error)
                    {
                        mensaje_resultado = $"Ocurrió el siguiente error enviando el documento por email: {Environment.NewLine}{mensaje_error}";
                        MessageBox.Show(mensaje_resultado, "Enviar documento por email", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        mensaje_resultado = "El documento se envió por email con éxito.";
                        MessageBox.Show(mensaje_resultado, "Enviar documento por email", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                // The progress window is stopped and disposed on every path, including errors and
                // interruptions.
                frmTrabajando.Parar();
                frmTrabajando.Dispose();
            });
            // The thread shows message boxes itself, so it runs in a single-threaded apartment as
            // Windows Forms UI calls require.
            trdTrabajando.SetApartmentState(ApartmentState.STA);
            trdTrabajando.Start();
        }

        /// <summary>
        /// Delegates to Imprimir.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            Imprimir();
        }

        /// <summary>
        /// Works on DocumentoConsultado as held by the form, without reloading it, and requires its
        /// sales point.
        /// </summary>
        private void Imprimir()
        {
            if (DocumentoConsultado.Punto_venta == null)
            {
                DialogResult respuesta = MessageBox.Show("El punto de venta al que pertenece este documento no existe.", "Imprimir documento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The sales point's local printer is proposed as the starting choice.
            frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora(DocumentoConsultado.Punto_venta.Impresora_local);

            // Only A4 and an unspecified size let the user choose a size, proposing the sales point's
            // current one; any other size is left to the printer form's defaults.
            switch (DocumentoConsultado.Punto_venta.TamanoImpresion)
            {
                case PuntoVenta.TamanosImpresionElectronica.A4:
                case PuntoVenta.TamanosImpresionElectronica.SinEspecificar:
                    frmImpresora.seleccionar_tamano = true;
                    frmImpresora.tamano_impresion_propuesto = DocumentoConsultado.Punto_venta.TamanoImpresion;
                    break;
            }

            // The dialog result is ignored; an empty printer name is treated as a cancel.
            DialogResult frmResult = frmImpresora.ShowDialog(this, true);

            if (String.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
            {
                DialogResult resultado = MessageBox.Show("No hay impresora seleccionada", "Imprimir documento", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            btnImprimir.Enabled = false;

            // The progress window is created here but shown only after the worker thread has
            // started.
            frmTrabajando frmTrabajando = new frmTrabajando("Imprimiendo...");
            ThreadStart delegado = new ThreadStart(() =>
            {
                // If the system has not finished starting after 5 tries of 500 ms each (about 2.5
                // seconds), the print is skipped, the progress window is stopped and the user is told.
                if (Administrador.Sistema.Funciones.UpdateStatus.EsperarInicioSistema(Properties.Settings.Default.PathData, intentos: 5, milisegundosPorIntento: 500) == false)
                {
                    // Stops the progress window only if it exists and is already visible.
                    if (frmTrabajando != null)
                    {
                        if (frmTrabajando.Visible)
                        {
                            frmTrabajando.Parar();
                        }
                    }
                    MessageBox.Show("El sistema no terminó de iniciar. No se imprimió el documento.", "Imprimir documento", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Prints only the original, not the duplicate, marked as a reprint requested by
                // the user.
                DocumentoConsultado.ImprimirEnImpresora(frmImpresora.impresora_seleccionada, imprimir_original: true, imprimir_duplicado: false, motivo_reimpresion: GeneradorPDF.MotivoReimpresion.ValorReimpresionPredefinido.ReimpresionUsuario);

                if (frmTrabajando != null)
                {
                    if (frmTrabajando.Visible)
                    {
                        frmTrabajando.Parar();
                    }
                }
            });
            // The thread is started before frmTrabajando.Show runs, so the Visible checks inside
            // it skip a window that is not yet on screen.
            Thread thrRelevar = new Thread(delegado);
            thrRelevar.Start();
            frmTrabajando.Show(this);
        }

        /// <summary>
        /// Delegates to AccionDocumento.
        /// </summary>
        private void btnAccionDocumento_Click(object sender, EventArgs e)
        {
            AccionDocumento();
        }
    }
}
