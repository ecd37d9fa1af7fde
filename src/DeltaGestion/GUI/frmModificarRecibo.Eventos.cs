/*
 * Event handlers for the receipt edit form, which keep the running balances (unimputed, imputed,
 * new balance, receipt total) in step with two grids: pending documents the receipt pays off, and
 * the payments that make it up. Changing a row's imputed amount or deleting a payment adjusts
 * these shared balance fields. Saving first stores the receipt to get an Id, then updates and
 * links each pending document with a positive imputed amount. It then stores the receipt again
 * with its remaining pending amount and resets the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI {
    public partial class frmModificarRecibo : FormEx {

        private void dgvPendientesImputar_DoubleClick(object sender, EventArgs e) {
            if (dgvPendientesImputar.SelectedRows.Count > 0) {
                // IMPUTADO is what this pending document already takes from the receipt; PENDIENTE
                // is its outstanding amount.
                decimal SaldoImputadoActual = Convert.ToDecimal(dgvPendientesImputar.SelectedRows[0].Cells["IMPUTADO"].Value);
                decimal SaldoPendiente = Convert.ToDecimal(dgvPendientesImputar.SelectedRows[0].Cells["PENDIENTE"].Value);

                frmImputarSaldo imputar = new frmImputarSaldo(SaldoImputadoActual);
                imputar.StartPosition = FormStartPosition.CenterParent;
                DialogResult result = imputar.ShowDialog(this);

                // Nothing changes unless the dialog returns an amount different from the current
                // one.
                if (imputar.imputacion_confirmada != SaldoImputadoActual) {
                    // The new amount may not exceed the document's own outstanding amount; e.g.
                    // PENDIENTE 50 and new amount 60 is rejected here.
                    if (imputar.imputacion_confirmada > SaldoPendiente) {
                        DialogResult dr = MessageBox.Show(Traductor.ImputarSaldosReciboExcedeConPendiente, Traductor.ImputarSaldosReciboExcedeConPendienteCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } else {
                        // Hands the row's current amount back to the unimputed pool first, so the
                        // check below sees everything available to this row; e.g. SaldoPorImputar
                        // 100 with 30 imputed becomes 130.
                        SaldoImputado -= SaldoImputadoActual;
                        SaldoPorImputar += SaldoImputadoActual;
                        // With 130 available, a new amount of 40 fits: SaldoPorImputar ends at 90
                        // and SaldoImputado rises by 10 net.
                        if (imputar.imputacion_confirmada <= SaldoPorImputar) {
                            // A manual change turns off automatic imputation for this receipt.
                            imputacion_automatica = false;
                            SaldoImputado += imputar.imputacion_confirmada;
                            SaldoPorImputar -= imputar.imputacion_confirmada;
                            dgvPendientesImputar.SelectedRows[0].Cells["IMPUTADO"].Value = imputar.imputacion_confirmada;
                            actualizarTextoSaldos();
                        } else {
                            // Not enough unimputed balance, so the amount handed back above is
                            // taken again and the row keeps its original value.
                            SaldoImputado += SaldoImputadoActual;
                            SaldoPorImputar -= SaldoImputadoActual;
                            DialogResult dres = MessageBox.Show(Traductor.ImputarSaldosReciboExcedeSinPendiente + Environment.NewLine + Environment.NewLine +
                                                                Traductor.ImputarSaldosImputadoOriginalmente, Traductor.ImputarSaldosReciboExcedeConPendienteCaption,
                                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes every balance field to its text box with the company's numeric format; it must
        /// run after any balance change for the screen to match.
        /// </summary>
        private void actualizarTextoSaldos() {
            txtSaldoAnterior.Text = SaldoAnterior.ToString(Configuracion.FormatoNumericoEmpresa);
            txtSinImputar.Text = SaldoPorImputar.ToString(Configuracion.FormatoNumericoEmpresa);
            txtImputado.Text = SaldoImputado.ToString(Configuracion.FormatoNumericoEmpresa);
            txtNuevoSaldo.Text = SaldoNuevo.ToString(Configuracion.FormatoNumericoEmpresa);
            txtTotalRecibo.Text = NuevoRecibo.Total.ToString(Configuracion.FormatoNumericoEmpresa);
        }

        private void dgvPendientesImputar_MouseClick(object sender, MouseEventArgs e) {
            // A click on empty grid space, outside any cell or header, clears the selection.
            if (dgvPendientesImputar.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None) {
                deseleccionarRowsPendientesImputar();
            }
        }

        private void btnEliminar_Click_1(object sender, EventArgs e) {
            // No payments are loaded, so there is nothing to delete.
            if (dgvPagos.Rows.Count < 1) {
                DialogResult dr = MessageBox.Show(Traductor.EliminarPagoNoExiste + Environment.NewLine + Environment.NewLine +
                                                  Traductor.ConfirmarOperacion, Traductor.EliminarPagoNoExisteCaption,
                                                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } else {
                if (dgvPagos.SelectedRows.Count > 0) {
                    if (MessageBox.Show(Traductor.EliminarIngresoRecibo, Traductor.EliminarPagoNoExisteCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        // The payment's Monto is read before its row is removed.
                        decimal saldo_quitar = Convert.ToDecimal(dgvPagos.SelectedRows[0].Cells["Monto"].Value);
                        dgvPagos.Rows.Remove(dgvPagos.SelectedRows[0]);
                        // Removing a payment lowers the receipt total and raises the new balance
                        // by the same amount.
                        NuevoRecibo.Total -= saldo_quitar;
                        SaldoNuevo += saldo_quitar;
                        // The removed amount comes out of the unimputed pool first; only what that
                        // pool cannot cover comes out of the imputed amount.
                        if (saldo_quitar <= SaldoPorImputar) {
                            SaldoPorImputar -= saldo_quitar;
                        } else if (saldo_quitar > SaldoPorImputar) {
                            if (SaldoPorImputar > 0) {
                                // E.g. removing 50 with 20 unimputed: resto is 30, the pool drops
                                // to 0 and SaldoImputado drops by 30.
                                decimal resto = saldo_quitar - SaldoPorImputar;
                                SaldoPorImputar = decimal.Zero;
                                SaldoImputado -= resto;
                            } else {
                                SaldoImputado -= saldo_quitar;
                            }
                        }
                        // Re-runs the imputation against the reduced total before leaving.
                        ImputarPagos();
                        return;
                    }
                } else {
                    DialogResult dr = MessageBox.Show(Traductor.EliminarPagoMinimoGridVacio + Environment.NewLine + Environment.NewLine +
                                                      Traductor.ConfirmarOperacion, Traductor.EliminarPagoNoExisteCaption,
                                                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void btnGrabarDocumento_Click(object sender, EventArgs e) {
            // The date and manual print number are only copied when set, so empty inputs keep the
            // receipt's existing values.
            if (dtpFecha.Value != DateTime.MinValue) {
                NuevoRecibo.Fecha = dtpFecha.Value;
            }
            if (!string.IsNullOrEmpty(txtImpresoManual.Text)) {
                NuevoRecibo.Impreso_manual = txtImpresoManual.Text;
            }
            // Asigno el PdV en base a los pendientes del recibo
            if (dgvPendientesImputar.Rows != null) {
                if (dgvPendientesImputar.Rows.Count > 0) {
                    // Uses the point of sale of the document in the first pending row.
                    NuevoRecibo.Punto_venta = new Documento(Convert.ToInt32(dgvPendientesImputar.Rows[0].Cells["PV_ID"].Value), false, false, false, false, false).Punto_venta;
                }
            }
            // The receipt starts fully pending at its total; the amounts imputed below are
            // subtracted afterwards.
            NuevoRecibo.Pendiente = NuevoRecibo.Total;
            int res = DocumentoNegocio.GuardarDocumento(NuevoRecibo, false);
            decimal totalImputado = new decimal();
            // An Id above zero after saving shows the receipt was stored; only then are pending
            // documents updated and related.
            if (NuevoRecibo.Id > 0) {
                totalImputado = new decimal();
                foreach (DataGridViewRow row in dgvPendientesImputar.Rows) {
                    decimal ImputadoPendiente = Convert.ToDecimal(row.Cells["IMPUTADO"].Value);
                    // Rows with zero imputed amount are left untouched.
                    if (ImputadoPendiente > decimal.Zero) {
                        int pdv_pendiente = Convert.ToInt32(row.Cells["PV_ID"].Value);
                        // The pending document keeps what is left after this receipt; e.g.
                        // PENDIENTE 80 minus IMPUTADO 30 leaves 50.
                        decimal PendientePendiente = Convert.ToDecimal(row.Cells["PENDIENTE"].Value) - ImputadoPendiente;

                        Documento docupendiente = new Documento(pdv_pendiente, false, false, false, false, false);
                        docupendiente.Pendiente = PendientePendiente;
                        int res_pendiente = DocumentoNegocio.GuardarDocumento(docupendiente, false);
                        // Links the receipt to the pending document with the imputed amount.
                        DocumentoNegocio.RelacionarDocumentos(NuevoRecibo, docupendiente, ImputadoPendiente);
                        totalImputado += ImputadoPendiente;
                    }
                }
                // E.g. a total of 100 with 30 and 50 imputed leaves the receipt pending at 20; the
                // second save below stores this.
                NuevoRecibo.Pendiente -= totalImputado;
                // actualizo los valores del recibo
                int reslt = DocumentoNegocio.GuardarDocumento(NuevoRecibo, false);
                // disparar evento DocumentoEmitido
                DatosGenerales.DispararDocumentoEmitido(NuevoRecibo.Entidad.Id);
                // The six parts are joined with no separators to form the confirmation text.
                string[] descrip = new string[6];
                descrip[0] = Traductor.ModificarReciboTextoDocumento;
                descrip[1] = NuevoRecibo.Tipo_docum_desc;
                descrip[2] = Traductor.ConfirmarNumero;
                descrip[3] = NuevoRecibo.Letra;
                descrip[4] = NuevoRecibo.Impreso_formateado;
                descrip[5] = Traductor.ModificarReciboConfirmacion;
                DialogResult dre = MessageBox.Show(string.Concat(descrip), string.Format(Traductor.ConfirmacionModificacionDocumento, NuevoRecibo.Tipo_docum_desc), MessageBoxButtons.OK, MessageBoxIcon.Information);
            } else {
                DialogResult drs = MessageBox.Show(Traductor.FormularioIncompleto, Traductor.FormularioIncompletoCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Runs whether or not the save succeeded.
            PrepararFormulario();
        }

        private void frmModificarRecibo_FormClosing(object sender, FormClosingEventArgs e) {
            // Only a close started by the user is intercepted; other close reasons pass through.
            if (e.CloseReason == CloseReason.UserClosing) {
                if (!cerrar_confirmado) {
                    // Cancels this close and hands it to CerrarFormulario, unless
                    // cerrar_confirmado is already set.
                    e.Cancel = true;
                    CerrarFormulario(true, true);
                }
            }
        }

        private void dtpFecha_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter acts as Tab and moves focus to the next control; marking it handled stops the
            // key from doing anything else.
            if (e.KeyChar == (char)Keys.Enter) {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        private void txtImpresoManual_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == (char)Keys.Enter) {
                // Enter here jumps straight to the payment method combo.
                e.Handled = true;
                cmbMedioPago.Focus();
            }
        }
    }
}
