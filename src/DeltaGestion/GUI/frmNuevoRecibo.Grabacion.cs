/*
 * Saves a new receipt, applies the amounts typed in the pending-documents grid to each of those
 * documents, and can then print the receipt on a background thread. The save click checks the
 * client and the total, then fills in the date, the manual print number and the sales point. It
 * saves the receipt with its whole total pending, then saves each imputed document with a lower
 * pending amount and relates it to the receipt. It saves the receipt again with the imputed sum
 * taken off, announces the emitted document for the client, offers printing and resets the form.
 * The other handlers move focus between fields with the keyboard, confirm before closing and
 * report grid column widths.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Negocio;


namespace DeltaGestion.GUI
{
    public partial class frmNuevoRecibo : FormEx
    {
        /// <summary>
        /// Validation stops at the first failure, shows a message and focuses the field to correct;
        /// nothing is saved and the form is not reset in those cases.
        /// </summary>
        private void btnGrabarDocumento_Click(object sender, EventArgs e)
        {
            // A missing client entity or one with a negative Id counts as no client selected.
            if ((NuevoRecibo.Entidad == null) || (NuevoRecibo.Entidad.Id < 0))
            {
                DialogResult dres = Utils.ShowMessage(null, "Por favor, indique un cliente para este recibo antes de continuar.");
                Utils.SetFocus(txtCodCliente);
            }
            else if (NuevoRecibo.Total == 0)
            {
                DialogResult dres = Utils.ShowMessage(null, "No ha ingresado un monto a pagar. Por favor, verifique.");
                Utils.SetFocus(txtMontoPagado);
            }
            else
            {
                // Fecha is overwritten only when the picker holds a real date, so a MinValue
                // picker keeps the receipt's existing date.
                if (dtpFecha.Value != DateTime.MinValue)
                {
                    NuevoRecibo.Fecha = dtpFecha.Value;
                }
                // An empty manual print number leaves Impreso_manual as it was.
                if (!Utils.CadenaVacia(txtImpresoManual.Text))
                {
                    NuevoRecibo.Impreso_manual = txtImpresoManual.Text;
                }

                if (dgvPendientesImputar.Rows != null)
                {
                    if (dgvPendientesImputar.Rows.Count > 0)
                    {
                        // The sales point is copied from the document in the first grid row,
                        // loaded by its number; with an empty grid Punto_venta is left unchanged.
                        NuevoRecibo.Punto_venta = new Objetos.Documento(Convert.ToInt32(dgvPendientesImputar.Rows[0].Cells[DeltaGestion.Objetos.Documento.NRODOCUM].Value), false, false, false, false, false).Punto_venta;
                    }
                }

                // The pending amount starts at the full total and is reduced later by what is
                // imputed. For example, total 1000 with 300 and 200 imputed ends at 500 pending.
                NuevoRecibo.Pendiente = NuevoRecibo.Total;

                // First save; the returned id is not used afterwards.
                int id_recibo_guardado = DeltaGestion.Negocio.DocumentoNegocio.GuardarDocumento(NuevoRecibo, true);
                #region[Salvataje de FC Recibidas]

                decimal total_imputado = 0;

                // Imputation, relations, the second save and printing happen only when the receipt
                // has a positive Id. Otherwise the current-account warning is shown.
                if (NuevoRecibo.Id > 0)
                {
                    total_imputado = 0;

                    foreach (DataGridViewRow drw in dgvPendientesImputar.Rows)
                    {
                        decimal aux = Convert.ToDecimal(drw.Cells["Imputado"].Value);

                        // Rows with zero in the Imputado column are skipped, so no relation is
                        // created for them.
                        if (aux != 0)
                        {
                            int id_rel = Convert.ToInt32(drw.Cells[DeltaGestion.Objetos.Documento.NRODOCUM].Value);
                            decimal pendiente_actual = Convert.ToDecimal(drw.Cells["PENDIENTE"].Value);
                            DeltaGestion.Objetos.Documento recibo_actual = new DeltaGestion.Objetos.Documento(id_rel, false, false, false, false, false);
                            // The related document's new pending amount is its grid PENDIENTE
                            // minus the imputed amount, for example 800 - 300 = 500.
                            recibo_actual.Pendiente = pendiente_actual - aux;


                            int id_documento_guardado = DeltaGestion.Negocio.DocumentoNegocio.GuardarDocumento(recibo_actual, false);
                            // The relation stores the imputed amount between the receipt and that
                            // document.
                            DeltaGestion.Negocio.DocumentoNegocio.RelacionarDocumentos(NuevoRecibo, recibo_actual, aux);


                            total_imputado += aux;
                        }
                    }

                    // Subtracts the imputed sum from the pending amount set before the first save.
                    NuevoRecibo.Pendiente = NuevoRecibo.Pendiente - total_imputado;
                    // Second save of the receipt so the reduced pending amount is persisted.
                    int id_recibo = DeltaGestion.Negocio.DocumentoNegocio.GuardarDocumento(NuevoRecibo, true);

                    DatosGenerales.DispararDocumentoEmitido(NuevoRecibo.Entidad.Id);

                    // The dialog result is compared as an integer with Yes; No is the default
                    // button, so a plain Enter skips printing.
                    if (Convert.ToInt32(Utils.ShowMessage(this, "El " + NuevoRecibo.Tipo_docum_desc + " ha sido guardado exitosamente.<br>"
                                                        + "Se emitirá y se guardará el recibo " + NuevoRecibo.Tipo_docum_desc + " " + NuevoRecibo.Letra + " " + NuevoRecibo.Impreso_formateado + "<br>"
                                                        + "<br>"
                                                        + "¿Desea imprimir el " + NuevoRecibo.Tipo_docum_desc + "?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                                                 == Convert.ToInt32(DialogResult.Yes))
                    {
                        ImprimirRecibo(NuevoRecibo);
                    }
                }
                else
                {
                    DialogResult dres = Utils.ShowMessage(null, "La cuenta corriente no ha podido actualizarse correctamente.<br>"
                                                              + "Puede tratar de grabar el documento más tarde, cuando el problema esté resuelto.<br>"
                                                              + "<br>"
                                                              + "Si el problema persiste, comuníquese con el soporte técnico.",
                                                              "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
                #endregion
                // Runs after every save attempt that passed validation, whether or not the account
                // update succeeded.
                PrepararFormulario();
            }
            return;
        }

        /// <summary>
        /// Prepares a printable copy, asks for a printer, then prints on a worker thread while a
        /// progress form is shown modally.
        /// </summary>
        private void ImprimirRecibo(DeltaGestion.Objetos.Documento recibo)
        {
            Objetos.Documento ReciboAImprimir = DocumentoNegocio.PrepararReciboParaImprimir(recibo);

            // The printer chooser starts with the sales point's local printer.
            frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora(ReciboAImprimir.Punto_venta.Impresora_local);
            DialogResult drImpresora = frmImpresora.ShowDialog(this, false);
            // The paper size is read before the thread starts; the worker only uses this captured
            // value.
            Objetos.PuntoVenta.TamanosImpresionElectronica tamano = ReciboAImprimir.Punto_venta.TamanoImpresion;

            // With no printer chosen the method returns before disabling the save button or
            // starting the thread.
            if (Utils.CadenaVacia(frmImpresora.impresora_seleccionada))
            {
                DialogResult dres = Utils.ShowMessage(null, "No se ha seleccionado una impresora correcta.<br>"
                                                          + "<br>"
                                                          + "No se imprimirá la factura.");
                return;
            }

            // The save button stays disabled until the worker's finally block enables it again.
            Utils.AsignarValor_ControlThreadSafe(btnGrabarDocumento, false);
            frmTrabajando frmTrabajando = new frmTrabajando("Imprimiendo...", 0, false);

            System.Threading.Thread hilo = new System.Threading.Thread(delegate()
            {
                try
                {
                    ImpressionEngine.GetDefaultPrintSettings();
                    ImpressionEngine.NombreImpresoraPorDefecto = frmImpresora.impresora_seleccionada;

                    DocumentPrinter printer = new DocumentPrinter();

                    // A4 prints on the upper tray first, then the continuous copy on the lower
                    // tray, and passes the same wait time on.
                    if (tamano == Objetos.PuntoVenta.TamanosImpresionElectronica.A4)
                    {
                        printer.Print(ReciboAImprimir, ImpressionEngine.PaperSourceNames.UpperPaper, false);

                        // ESTO SE PONE POR UN TEMA DE PERFORMANCE AL IMPRIMIR A4
                        if (ReciboAImprimir.Punto_venta.Tiempo_espera > 0)
                        {
                            // Thread.Sleep takes milliseconds, so Tiempo_espera is a pause in
                            // milliseconds between the two A4 passes.
                            System.Threading.Thread.Sleep(ReciboAImprimir.Punto_venta.Tiempo_espera);
                        }
                    
                        printer.PrintDocContinuo(ReciboAImprimir, ImpressionEngine.PaperSourceNames.LowerPaper, false, ReciboAImprimir.Punto_venta.Tiempo_espera);
                    }
                    else if (tamano == Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera80)
                    {
                        // 80 mm ticket printing is the only case that passes true as the third
                        // argument.
                        printer.Print(ReciboAImprimir, ReciboAImprimir.Punto_venta.Lugar_papel, true);
                    }
                    else
                    {
                        printer.Print(ReciboAImprimir, ReciboAImprimir.Punto_venta.Lugar_papel, false);
                    }
                }
                catch (Exception ex)
                {
                    // The error message is shown through InvokeSiAbierto instead of directly from
                    // the worker thread.
                    InvokeSiAbierto(delegate { Utils.ShowMessage(null, "No se ha podido imprimir el recibo.<br>" + ex.Message); });
                }
                finally
                {
                    Utils.AsignarValor_ControlThreadSafe(btnGrabarDocumento, true);
                    // Signals the progress form so it can close, whether printing succeeded or
                    // failed.
                    frmTrabajando.tareaFinalizada();
                }
            });

            hilo.Start();

            // Shown after the thread starts; the thread ends this form through tareaFinalizada.
            Utils.showInForm(frmTrabajando, this);
        }

        /// <summary>
        /// A user close without prior confirmation is cancelled and handed to CerrarFormulario;
        /// closes for any other reason go ahead.
        /// </summary>
        private void frmNuevoRecibo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (!cerrar_confirmado)
                {
                    e.Cancel = true;            
                    CerrarFormulario(false, true);
                }
            }
        }

        private void dtpFecha_KeyPress(object sender, KeyPressEventArgs e)
        {
          
            // Space is swallowed and switches the date part: RIGHT when the year part is active,
            // LEFT otherwise.
            if (e.KeyChar == ' ')
              {
                  e.Handled = true;
                  checkSelectedPart = false;

                  Console.WriteLine("Year");

                  Console.WriteLine("Day");
                  checkSelectedPart = true;

                  if (DTPart == DatePart.Year)
                      SendKeys.Send("{RIGHT}");
                  else                
                      SendKeys.Send("{LEFT}");                             

            }
        }

         /// <summary>
         /// Enter moves focus to the payment method combo instead of reaching the form.
         /// </summary>
         private void txtImpresoManual_KeyPress(object sender, KeyPressEventArgs e)
        {
             if (e.KeyChar == '\r')
            {
                e.Handled = true;
                Utils.SetFocus(cmbMedioPago);
            }

        }                

        /// <summary>
        /// Turns on column resizing and shows the current column measurements so they can be read
        /// off.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            dgvPendientesImputar.AllowUserToResizeColumns = true;
            DialogResult dres = Utils.ShowMessage(null, Utils.ObtenerMedidasColumnasGrilla(dgvPendientesImputar.Columns));
        }                

        /// <summary>
        /// Leaving the grid clears its row selection.
        /// </summary>
        private void dgvPendientesImputar_Leave(object sender, EventArgs e)
        {
            deseleccionarRowsPendientesImputar();
        }

        private void dgvPagos_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter is swallowed. Focus moves only when the amount box is empty: to the save button if
        /// the comment is also empty, otherwise to the amount box.
        /// </summary>
        private void cmbMedioPago_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {

                case '\r': // ENTER
                    {
                        e.Handled = true;

                        if (Utils.CadenaVacia(txtMontoPagado.Text))
                        {
                            if (Utils.CadenaVacia(txtComentario.Text))
                            {
                                Utils.SetFocus(btnGrabarDocumento);
                            }
                            else
                            {                                
                                Utils.SetFocus(txtMontoPagado);
                            }
                        }
                        
                        break;
                    }
                // Space is swallowed and sent on as a right-arrow key.
                case ' '://SPACE
                    {
                        e.Handled = true;
                        SendKeys.Send("{RIGHT}");
                        break;
                    }
            }
        }

        /// <summary>
        /// Disposes the designer components container when called from Dispose(true), then the base
        /// form.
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
