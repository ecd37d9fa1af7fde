/*
 * Event handlers for a point-of-sale configuration form, all working on the shared pventa object.
 * Most handlers copy a control's state into pventa and save it with
 * PuntoVentaNegocio.ActualizarPuntoVenta. The handlers that check cargandoFormulario return early
 * until it is cleared in the Shown handler, so values set while the form is loading are not saved.
 * Buttons open sub-dialogs for point-of-sale data, the certificate path and print layout, or run X
 * and Z closings on an ImpresoraFiscal built from pventa. Closing the form reloads the points of
 * sale through DatosGenerales.
 */
#region

using System;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;

#endregion

namespace DeltaGestion.GUI
{
    public partial class frmConfigurarPuntoVenta : FormEx
    {
        /// <summary>
        /// This handler is shared by the electronic-emission checkboxes. Each of the four flags is
        /// assigned and saved in its own try block, so a failed save for one flag does not stop the
        /// others, and all of those exceptions are swallowed.
        /// </summary>
        private void chksElectronicos_CheckedChanged(object sender, EventArgs e)
        {
            // cargandoFormulario is true until the form is shown, which keeps the initial loading
            // of the checkboxes from triggering saves.
            if (cargandoFormulario)
                return;

            try
            {
                pventa.ImprimirAut = chkElectronicoImprimir.Checked;
                PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
            }
            catch
            {
            }
            try
            {
                pventa.EmailAut = chkElectronicoEmail.Checked;
                PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
            }
            catch
            {
            }
            try
            {
                pventa.AutInmediata = chkElectronicoAutInmediata.Checked;
                PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
            }
            catch
            {
            }
            try
            {
                pventa.Modo_prueba = chkElectronicoPrueba.Checked;
                PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
            }
            catch
            {
            }

            // The test-mode email prompt runs only when test mode is on, the sender is the email
            // checkbox, that box has just become checked, and the emission type is Electronica.
            if (pventa.Modo_prueba)
            {
                bool devolver_email = false;
                try
                {
                    // If sender is not a Control, the cast throws; the catch leaves devolver_email
                    // false, so no prompt is shown.
                    if (((Control) sender).Name == chkElectronicoEmail.Name)
                    {
                        if (chkElectronicoEmail.Checked)
                        {
                            devolver_email = true;
                        }
                    }
                }
                catch
                {
                }

                if (!devolver_email)
                    return;

                if (pventa.Tipo_emision == (short)PuntoVenta.TipoEmision.Electronica)
                {
                    string suggestedEmail = string.Empty;
                    // The dialog is prefilled with the stored test email when there is one;
                    // otherwise it opens empty.
                    if (!String.IsNullOrEmpty(pventa.Email_modo_prueba))
                    {
                        suggestedEmail = pventa.Email_modo_prueba;
                    }
                    frmInputText input = new frmInputText("Es necesario que ingrese el Email del Cliente de Prueba",
                                                          "Email de Prueba", suggestedEmail, true, false, false, false);
                    DialogResult resultado = input.ShowDialog(this, false);
                    // Cancelled or empty input leaves Email_modo_prueba unchanged.
                    if (input.dato_confirmado)
                    {
                        if (!String.IsNullOrEmpty(input.dato))
                        {
                            if (Utils.ValidarEmail(input.dato))
                            {
                                pventa.Email_modo_prueba = input.dato;
                                // This save passes false as the second argument, unlike the other
                                // saves in this form.
                                PuntoVentaNegocio.ActualizarPuntoVenta(pventa, false);
                            }
                            else
                            {
                                // The Retry/Cancel result in res is not read afterwards, so the
                                // dialog is not reopened and the stored email keeps its previous
                                // value either way.
                                DialogResult res = MessageBox.Show(this, "No ingresó un Email Válido", "Error",
                                                                   MessageBoxButtons.RetryCancel,
                                                                   MessageBoxIcon.Exclamation);
                            }
                        }
                    }
                }
            }
        }

        private void cmbElectronicoModeloImpresion_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cargandoFormulario)
                return;

            try
            {
                // A null selection does nothing. A value of -1 or below is skipped; for example, a
                // selection of 3 saves Id_modelo_electronica = 3. Conversion errors are swallowed
                // by the catch.
                if (cmbElectronicoModeloImpresion.Selection() != null)
                {
                    if (Convert.ToInt16(cmbElectronicoModeloImpresion.Selection()) > -1)
                    {
                        pventa.Id_modelo_electronica = Convert.ToInt16(cmbElectronicoModeloImpresion.Selection());
                        PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The selected port is stored in Host_puerto and saved; a null selection or a conversion
        /// error leaves it unchanged.
        /// </summary>
        private void cmbFiscal_PuertoCOM_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cargandoFormulario)
                return;

            try
            {
                if (cmbFiscal_PuertoCOM.Selection() != null)
                {
                    // A port value of 0 or less is ignored.
                    if (Convert.ToInt32(cmbFiscal_PuertoCOM.Selection()) > 0)
                    {
                        pventa.Host_puerto = Convert.ToInt32(cmbFiscal_PuertoCOM.Selection());
                        PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
                    }
                }
            }
            catch
            {
            }
        }

        private void cmbFiscal_Modelo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cargandoFormulario)
                return;

            try
            {
                if (cmbFiscal_Modelo.Selection() != null)
                {
                    // Unlike the other combo handlers, there is no range check here: any selection
                    // that converts to Int32 is saved as Modelo_impresora.
                    pventa.Modelo_impresora = Convert.ToInt32(cmbFiscal_Modelo.Selection());
                    PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
                }
            }
            catch
            {
            }
        }

        private void frmConfigurarPuntoVenta_Shown(object sender, EventArgs e)
        {
            // From this point on, control changes are written to pventa and saved.
            cargandoFormulario = false;
        }

        private void btnConfigurar_Click(object sender, EventArgs e)
        {
            frmConfigurarDatosPuntoVenta form = new frmConfigurarDatosPuntoVenta(pventa);
            form.ShowDialog(this);
        }

        private void btnCierreX_Click(object sender, EventArgs e)
        {
            // The wait cursor and the wait message stay up while the closing runs.
            Cursor.Current = Cursors.WaitCursor;
            frmMensajeEspere.MostrarMensajeEspere(this, true);
            // DoEvents processes pending messages so the wait message can appear before the
            // blocking printer call.
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The printer object is created from the current pventa settings, so port and
                // model changes already saved in this form apply to it.
                ImpresoraFiscal imp = new ImpresoraFiscal(pventa, null, true, false);
                imp.CierreX();

                MessageBox.Show("Se ha realizado con éxito el Cierre X.", "Resultado Exitoso!",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se pudo realizar el Cierre Z" + Environment.NewLine + Environment.NewLine + ex.CStr());
            }
            finally
            {
                // The finally block restores the cursor and hides the wait message whether the
                // closing succeeded or threw.
                Cursor.Current = Cursors.Default;
                frmMensajeEspere.MostrarMensajeEspere(this, false);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs a Z closing with the same wait-message and error-report pattern as the X closing
        /// handler.
        /// </summary>
        private void btnCierreZ_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            frmMensajeEspere.MostrarMensajeEspere(this, true);
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ImpresoraFiscal imp = new ImpresoraFiscal(pventa, null, true, false);
                imp.CierreZ();

                MessageBox.Show("Se ha realizado con éxito el Cierre Z.", "Resultado Exitoso!",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se pudo realizar el Cierre Z" + Environment.NewLine + Environment.NewLine + ex.CStr());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                frmMensajeEspere.MostrarMensajeEspere(this, false);
                Application.DoEvents();
            }
        }

        private void btnCertificadoPropio_Click(object sender, EventArgs e)
        {
            frmRutaCertificadoAFIP form = new frmRutaCertificadoAFIP(pventa);
            // The dialog is shown with a null owner, and its result is not used.
            DialogResult result = form.ShowDialog(null, false);
        }

        private void frmConfigurarPuntoVenta_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reloads the points of sale with argument false, so code that reads them through
            // DatosGenerales gets the values saved here.
            DatosGenerales.CargarPuntosVenta(false);
        }

        /// <summary>
        /// This handler is shared by the fiscal checkboxes. All three flags are copied from their
        /// current states and saved in a single call, and the extra-copies field is enabled only
        /// while duplicate printing is on.
        /// </summary>
        private void chkFiscales_CheckedChanged(object sender, EventArgs e)
        {
            if (cargandoFormulario)
                return;

            try
            {
                pventa.Imprimir_duplicado = chkFiscal_ImprimirDuplicado.Checked;
                numCopiasExtras.Enabled = chkFiscal_ImprimirDuplicado.Checked;
                pventa.GrabaLog = chkGrabarLog.Checked;
                pventa.Forzar_cierre_z = chkForzarCierreZ.Checked;
                PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
            }
            catch (Exception ex)
            {
                // Unlike the electronic handlers, errors here are logged through Configuracion and
                // also shown to the user.
                Configuracion.GrabarLogError("frmConfigurarPuntoVenta_CheckedChanged: " + ex.CStr(), false);
                MessageBox.Show("frmConfigurarPuntoVenta_CheckedChanged: " + ex.CStr(), "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void numCopiasExtras_ValueChanged(object sender, EventArgs e)
        {
            // The decimal value is converted with CInt and then narrowed to short. This handler
            // has no cargandoFormulario check and no try block, so a value set while the form is
            // loading is also saved, and a failed save propagates out of the handler.
            pventa.Copias_extras = (short)numCopiasExtras.Value.CInt();
            PuntoVentaNegocio.ActualizarPuntoVenta(pventa, true);
        }

        private void btnTamanoImpresion_Click(object sender, EventArgs e)
        {
            // pventa is passed by ref, so the dialog can replace the object this form's field
            // refers to, and later handlers would then use that replacement.
            frmConfigurarImpresionPuntoVentaElectronico form = new frmConfigurarImpresionPuntoVentaElectronico(ref pventa);
            DialogResult result = form.ShowDialog(this, true);
        }

        /// <summary>
        /// Disposes the designer's components container when called from Dispose(true), then lets
        /// the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
