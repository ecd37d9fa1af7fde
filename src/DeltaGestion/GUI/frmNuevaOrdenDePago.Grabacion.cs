/*
 * Saves a new payment order from this form, then optionally prints it, and handles the form's
 * keyboard, closing and grid events. Saving first checks the supplier and the total, then asks the
 * user about the Buenos Aires gross-income withholding when it applies. It stores the order,
 * reduces the pending balance of each document chosen in dgvPendientesImputar, and stores the
 * order again with its remaining pending amount. Printing runs on a background thread while a
 * modal progress dialog is shown. Several key handlers move focus by sending keystrokes instead of
 * setting it directly.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using BarcodeLib;
using DeltaGestion.Objetos;

using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaOrdenDePago : FormEx
    {
        /// <summary>
        /// Stops at the first failed check or declined prompt and returns without saving. Only a
        /// successful pass reaches PrepararFormulario at the end.
        /// </summary>
        private void btnGrabarDocumento_Click(object sender, EventArgs e)
        {
            // An Id below 1 is treated as a supplier that was never loaded, not only as a missing
            // one.
            if (NuevaOrdenPago.Entidad == null || NuevaOrdenPago.Entidad.Id < 1)
            {
                MessageBox.Show("Debe completar un proveedor válido para generar la Orden", "Aviso!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCodEntidad.Focus();
                return;
            }

            // Only an exact zero is rejected; this check lets a negative total pass.
            if (NuevaOrdenPago.Total == Decimal.Zero)
            {
                MessageBox.Show("No puede generar una orden por monto CERO!", "Aviso!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtMontoPagado.Focus();
                return;
            }

            // Only the province named exactly "Buenos Aires" takes part, and only when its
            // withholding rate is nonzero.
            foreach (Provincia prov in provincias_agentes)
            {
                if (prov.Nombre == "Buenos Aires")
                {
                    if (alicuota_retencion_iibb_bsas != decimal.Zero)
                    {
                        // Adds up the current-account payments tied to this province. For example,
                        // two CTACTE payments of 300 and 200 with Id_asociado equal to prov.Id
                        // give 500, so the prompt is shown.
                        decimal total_documentos_a_pagar = 0;

                        foreach (DocumentoPago dp in NuevaOrdenPago.Pagos)
                        {
                            if (dp.Mediopago.Tipo == MedioPago.TipoMedioPago.CTACTE)
                            {
                                if (dp.Mediopago.Id_asociado == prov.Id)
                                    total_documentos_a_pagar += dp.Monto;
                            }
                        }

                        //aplicar retencion                                    
                        if (total_documentos_a_pagar > 0)
                        {
                            // Yes applies the withholding, No starts two more confirmations, and
                            // Cancel returns so the configuration can be reviewed.
                            DialogResult dres = MessageBox.Show(this, "Se aplicará la retención correspondiente de Ing. Brutos de " + provinciaAgente().Nombre + Environment.NewLine + Environment.NewLine + "¿Desea Continuar? (Cancele para ver configuración de retención)", "Retención de Ing. Brutos.", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                            if (dres == DialogResult.Cancel)
                            {
                                return;
                            }
                            else
                            {
                                if (dres == DialogResult.Yes)
                                {
                                    // After the withholding is applied the handler returns without
                                    // saving, so the order is stored only when the button is
                                    // pressed again.
                                    AplicarRetencionesAutomaticas(true);

                                    return; //no va a necesitar mas validaciones
                                }
                                else
                                {
                                    if (dres == DialogResult.No)
                                    {
                                        // Only a Yes here and again in the next dialog lets the
                                        // loop go on and the order be saved without a withholding.
                                        DialogResult dresRetencionEnFactura = MessageBox.Show(this, "¿Confirma que la retención ya fue realizada en la Factura?", "Retención de Ing. Brutos.", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                        if (dresRetencionEnFactura == System.Windows.Forms.DialogResult.Cancel || dresRetencionEnFactura == System.Windows.Forms.DialogResult.No)
                                            return;
                                        if (dresRetencionEnFactura == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            // The province name in this text comes from
                                            // provinciaAgente(), not from prov.
                                            DialogResult dresProveedorAgente = MessageBox.Show(this, String.Format("¿Usted confirma que el proveedor es Agente de Percepción de Ingresos Brutos de la Provincia de {0} y que por lo tanto ya fué aplicada la retención en la Factura?", provinciaAgente().Nombre), "Retención de Ing. Brutos.", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                            if (dresProveedorAgente == System.Windows.Forms.DialogResult.Cancel)
                                                return;//no hacer nada y no hacer avanzar al grabar
                                            else if (dresProveedorAgente == System.Windows.Forms.DialogResult.No)
                                                return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The picker date replaces the order date only when it differs from DateTime.MinValue.
            if (dtpFecha.Value != DateTime.MinValue) NuevaOrdenPago.Fecha = dtpFecha.Value;

            //finalmente cargar los datos correspondietes para que se visualice en pantalla y en columnas de BD!
            if (NuevaOrdenPago.Entidad != null)
            {
                NuevaOrdenPago.Entidad_cuit = NuevaOrdenPago.Entidad.Cuit;
                if (!String.IsNullOrEmpty(NuevaOrdenPago.Entidad.Rsocial)) NuevaOrdenPago.Entidad_rsocial = NuevaOrdenPago.Entidad.Rsocial;
            }

            // The whole total starts as pending and is reduced below by whatever is imputed.
            NuevaOrdenPago.Pendiente = NuevaOrdenPago.Total;

            int idNewDoc = DocumentoNegocio.GuardarDocumento(NuevaOrdenPago, true);

            // GuardarDocumento is expected to assign NuevaOrdenPago.Id, and a value above zero is
            // taken as success.
            if (NuevaOrdenPago.Id > 0)
            {
                //aplicar imputacion si se eligio algun item para imputar
                decimal totalImputado = 0;
                // Rows whose Importe is zero or negative are skipped. Each other row is loaded by
                // its Id, its Pendiente is set to Saldo minus Importe, it is saved, and it is
                // linked to the new order for that Importe.
                foreach (DataGridViewRow r in this.dgvPendientesImputar.Rows)
                {
                    decimal pendiente_imputacion = Convert.ToDecimal(r.Cells["Importe"].Value);
                    if (pendiente_imputacion > 0)
                    {
                        int id_documento_imputado = Convert.ToInt32(r.Cells["Id"].Value);

                        //documento que se esta imputando es el que va a dejar de pendiente la cifra
                        //y la orden x el monto asociado!
                        decimal cancelacionTotal = Convert.ToDecimal(r.Cells["Saldo"].Value) - pendiente_imputacion;
                        // Worked example: with Saldo 1000 and Importe 400, the imputed document is
                        // stored with Pendiente 600.
                        Documento ordenPago_iban_imputada = new Documento(id_documento_imputado, true, true, true, true, true);
                        ordenPago_iban_imputada.Pendiente = cancelacionTotal;
                        int idOrdenDePagoGenerada = DocumentoNegocio.GuardarDocumento(ordenPago_iban_imputada, true);
                        DocumentoNegocio.RelacionarDocumentos(NuevaOrdenPago, ordenPago_iban_imputada, pendiente_imputacion);

                        totalImputado = totalImputado + pendiente_imputacion;
                    }
                }

                // With a total of 1000 and rows imputing 400 and 300, the order keeps 300 pending.
                NuevaOrdenPago.Pendiente -= totalImputado;

                // This second save stores the reduced Pendiente. The first save only set Pendiente
                // equal to the total.
                int idTotalProvision = DocumentoNegocio.GuardarDocumento(NuevaOrdenPago, true);

                // Raised after both saves so anything listening sees the final state for this
                // supplier.
                DatosGenerales.DispararDocumentoEmitido(NuevaOrdenPago.Entidad.Id);

                if (MessageBox.Show(this, "Se generó " + NuevaOrdenPago.Tipo_docum_desc + " " + NuevaOrdenPago.Letra + NuevaOrdenPago.Impreso_formateado + "." + Environment.NewLine + Environment.NewLine + "¿Desea imprimir en este momento?", String.Format("{0} grabada", NuevaOrdenPago.Tipo_docum_desc), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    ImprimirOrdenDePago(NuevaOrdenPago);
            }
            else MessageBox.Show("Error al grabar orden de pago", "Aviso!", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            // Runs after success and after the save-error message alike, resetting the form for
            // the next order.
            PrepararFormulario();

        }

        /// <summary>
        /// Builds a printable copy, asks for a printer, and sends the job to a worker thread.
        /// </summary>
        private void ImprimirOrdenDePago(Documento orden_pago)
        {
            Documento orden_pago_a_imprimir = DocumentoNegocio.PrepararOrdenPagoParaImprimir(orden_pago);

            //imprimir
            frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora(orden_pago_a_imprimir.Punto_venta.Impresora_local);
            PuntoVenta.TamanosImpresionElectronica tamanioElectronico = orden_pago_a_imprimir.Punto_venta.TamanoImpresion;
            DialogResult ds_imp = frmImpresora.ShowDialog(this, true);
            // Closing the printer dialog without a choice shows the duplicate-stamp warning and
            // prints nothing.
            if (String.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
            {
                MessageBox.Show("Si imprime un duplicado verifique el sello de la misma, en caso de no aplicar debe darlo de baja en el libro durante el día", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The save button is hidden before printing starts, so this order cannot be saved or
            // printed again from this form.
            btnGrabarDocumento.Visible = false;   //despues del grabado, no permitir volver a imprimir!!!

            frmTrabajando frmTrabajando = new frmTrabajando("Imprimiendo orden de pago...", 0, true);
            // Printing runs off the UI thread. When it finishes, the thread sets IsToCloseForm on
            // the modal progress form opened on the next lines.
            Thread tRemito = new Thread(delegate() { DocumentoNegocio.ImprimirOrdenDePagoElectronica(orden_pago_a_imprimir, frmImpresora.impresora_seleccionada, tamanioElectronico, 0, true); frmTrabajando.IsToCloseForm = true; });
            tRemito.Start();
            frmTrabajando.ShowDialog(this);
        }

        #region Events

        /// <summary>
        /// A user close is cancelled until cerrar_confirmado is set, and the decision is handed to
        /// CerrarFormulario. Closes for any other reason are not intercepted.
        /// </summary>
        private void frmNuevaOrdenDePago_FormClosing(object sender, FormClosingEventArgs e)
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
            // Enter moves to the next date segment, or leaves the picker when on the year.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;

                //logica para cambiar seleccion de mes y año con enter!!!!
                checkSelectedPart = true;
                // SendWait makes sure the Right/Left pair, which leaves the cursor on the same
                // segment, has been processed before the flag drops and DTPart is read.
                SendKeys.SendWait("{RIGHT}");
                SendKeys.SendWait("{LEFT}");
                checkSelectedPart = false;
                // On the year segment, Tab moves focus out of the picker. Otherwise Right advances
                // to the next segment.
                if (DTPart == DatePart.Year)
                {
                    SendKeys.Send("{TAB}");
                    return;
                }
                SendKeys.Send("{RIGHT}");
            }
        }

        private void txtImpresoManual_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                cmbMedioPago.Focus();
            }
        }

        /// <summary>
        /// Allows column resizing and shows the current column widths of the grid in a message box.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            dgvPendientesImputar.AllowUserToResizeColumns = true;
            DialogResult dres = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvPendientesImputar.Columns));
        }

        private void dgvPendientesImputar_Leave(object sender, EventArgs e)
        {
            this.deseleccionarRowsPendientesImputar();
        }

        private void dgvPagos_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter on a blank amount only moves to the next control with Tab, while Enter with an
        /// amount adds the payment through AgregarPago.
        /// </summary>
        private void cmbMedioPago_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (Char)Keys.Enter)
            {
                e.Handled = true;
                if (Utils.IsBlankStr(txtMontoPagado.Text))
                {
                    SendKeys.Send("{TAB}");
                }
                else
                {
                    AgregarPago();
                }
            }
            else if (e.KeyChar == (Char)Keys.Escape)
            {
                // Escape changes focus only when the amount is empty: it goes to the save button
                // if the comment is also empty, or else to the amount field. With an amount
                // entered, Escape is swallowed and nothing else happens.
                e.Handled = true;
                if (String.IsNullOrEmpty(txtMontoPagado.Text))
                {
                    if (String.IsNullOrEmpty(txtComentario.Text))
                    {
                        btnGrabarDocumento.Focus();
                    }
                    else
                    {
                        txtMontoPagado.Focus();
                    }

                }
            }
        }

        private void txtCodEntidad_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Frees the designer components before the base form cleanup; when disposing is false,
        /// only the base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
