/*
 * Handles the balance side of the payment order form: key input on the paid amount, manual editing
 * of how much is applied to each pending document, and removal of payments. The handlers share the
 * form's running totals (applied, unapplied, new balance and order total) and move amounts between
 * them so their sum stays consistent, then refresh the balance text boxes or call ImputarPagos.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using DeltaGestion.Objetos;
namespace DeltaGestion.GUI
{
    public partial class frmNuevaOrdenDePago : FormEx
    {
        private void txtMontoPagado_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the comma and Enter keys get special handling here; every other key passes
            // through unchanged.
            switch (e.KeyChar)
            {
                case ',':
                    // Suppresses the comma unless the current culture's decimal separator is a
                    // comma, so a comma is accepted only where it means decimals.
                    e.Handled = (string.Concat(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, "0") != ",0");
                    Conversiones.CapturaDecimal(e.KeyChar);
                    break;
                case '\r':
                    // Enter is always swallowed, and focus jumps to the save button only when no
                    // amount has been typed.
                    e.Handled = true;
                    if (string.IsNullOrEmpty(txtMontoPagado.Text))
                        btnGrabarDocumento.Focus();
                    break;
            }

        }

        private void dgvPendientesImputar_DoubleClick(object sender, EventArgs e)
        {
            if (dgvPendientesImputar.SelectedRows.Count > 0)
            {
                // Importe holds what is currently applied to this row and Saldo the most the
                // document allows, so the dialog starts from the current amount and the check
                // below caps the new one.
                decimal pagoMaximo = Conversiones.CeldaADecimal(dgvPendientesImputar.CurrentRow.Cells["Importe"].Value);

                decimal vueltoMaximo = Conversiones.CeldaADecimal(dgvPendientesImputar.CurrentRow.Cells["Saldo"].Value);

                frmImputarSaldo imputarSaldo = new frmImputarSaldo(pagoMaximo);
                imputarSaldo.StartPosition = FormStartPosition.CenterScreen;

                DialogResult res = imputarSaldo.ShowDialog(this);

                // The new imputation is applied only when the confirmed value differs from the
                // row's current applied amount.
                if (imputarSaldo.imputacion_confirmada != pagoMaximo)
                {
                    // An amount above the document's allowance only shows a warning, and no totals
                    // change.
                    if (imputarSaldo.imputacion_confirmada > vueltoMaximo)
                    {
                        DialogResult valor_mayor_vuelto = MessageBox.Show("El valor imputado no puede ser mayor al máximo vuelto que permite el documento.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // The row's old amount is released back to unapplied first, so the check
                        // below compares the new amount against everything available, this row
                        // included.
                        SaldoImputado -= pagoMaximo;
                        SaldoPorImputar += pagoMaximo;

                        // Example: 100 unapplied plus 30 released gives 130; confirming 50 leaves
                        // 80 unapplied and sets the row to 50. Confirming more than 130 takes the
                        // other branch instead.
                        if (imputarSaldo.imputacion_confirmada <= SaldoPorImputar)
                        {
                            // Marks the applied amounts as set by hand.
                            imputacion_automatica = false;
                            SaldoImputado += imputarSaldo.imputacion_confirmada;
                            SaldoPorImputar -= imputarSaldo.imputacion_confirmada;
                            dgvPendientesImputar.CurrentRow.Cells["Importe"].Value = imputarSaldo.imputacion_confirmada;
                            actualizarTextoSaldos();
                        }
                        else
                        {
                            // Re-applies the old amount, returning both totals to their values
                            // before the double-click; the row's Importe is left unchanged.
                            SaldoImputado += pagoMaximo;
                            SaldoPorImputar -= pagoMaximo;

                            DialogResult res_impusto_demas = MessageBox.Show("El valor imputado es mayor al saldo restante. El saldo de este pago se imputará, y el saldo del documento que está actualizando se impactará con el excedente." + Environment.NewLine + "Desea continuar?", "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        }
                    }
                }
            }

        }

        private void dgvPendientesImputar_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking empty grid space, outside any row or header, clears the pending-documents
            // selection.
            DataGridView.HitTestInfo hit = dgvPendientesImputar.HitTest(e.X, e.Y);

            if (hit.Type == DataGridViewHitTestType.None)
                deseleccionarRowsPendientesImputar();
        }

        private void btnEliminar_Click_1(object sender, EventArgs e)
        {

            // With no payment rows, only the informational message is shown.
            if (dgvPagos.Rows.Count < 1)
            {
                DialogResult msgbox = MessageBox.Show("Solo puede eliminar los pagos en documentos que todavía no están confirmados." + Environment.NewLine + "Pulse F6 para revisar la configuración de la empresa," + Environment.NewLine + "o comuníquese con el administrador del sistema.", "Atención"
                          , MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (dgvPagos.SelectedRows.Count > 0)
                {
                    DialogResult res_eliminar = MessageBox.Show("Desea eliminar el pago?" + Environment.NewLine + "Este proceso es irreversible.", "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    if (res_eliminar == System.Windows.Forms.DialogResult.OK)
                    {
                        // The amount is read before the row is removed, since CurrentRow no longer
                        // refers to it afterwards.
                        decimal pago = Conversiones.CeldaADecimal(dgvPagos.CurrentRow.Cells["Monto"].Value);

                        dgvPagos.Rows.Remove(dgvPagos.CurrentRow);

                        // Removing a payment lowers the order total and gives the amount back to
                        // the new balance.
                        NuevaOrdenPago.Total -= pago;
                        SaldoNuevo += pago;

                        // The removed amount comes out of unapplied money first and then out of
                        // applied money. Example: removing 70 with 50 unapplied takes the 50 there
                        // and the remaining 20 from applied.
                        if (pago <= SaldoPorImputar)
                        {
                            SaldoPorImputar -= pago;
                        }
                        else if (pago > SaldoPorImputar)
                        {
                            if (SaldoPorImputar > 0)
                            {
                                var excedente = pago - SaldoPorImputar;
                                SaldoPorImputar = 0;
                                SaldoImputado -= excedente;
                            }
                            else
                            {
                                // When nothing is unapplied, the whole payment is taken from the
                                // applied total.
                                SaldoImputado -= pago;
                            }
                        }

                        // Runs after every total has been adjusted, so ImputarPagos works from the
                        // updated values.
                        ImputarPagos();
                    }
                }
                else
                {
                    // Reached when payment rows exist but none is selected.
                    DialogResult msgimp = MessageBox.Show("El pago está imputado." + Environment.NewLine + "Para eliminar el pago, primero debe eliminar la imputación de la ventana Pendientes de Imputar.", "Atención"
                       , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void actualizarTextoSaldos()
        {
            // The previous and new balances are shown with their sign flipped, while unapplied,
            // applied and the order total are shown as stored; all use the company's number
            // format.
            txtSaldoAnterior.Text = (SaldoAnterior * -1).ToString(Configuracion.FormatoNumericoEmpresa);
            txtSinImputar.Text = SaldoPorImputar.ToString(Configuracion.FormatoNumericoEmpresa);
            txtImputado.Text = SaldoImputado.ToString(Configuracion.FormatoNumericoEmpresa);
            txtNuevoSaldo.Text = (SaldoNuevo * -1).ToString(Configuracion.FormatoNumericoEmpresa);
            txtTotalOrdenPago.Text = NuevaOrdenPago.Total.ToString(Configuracion.FormatoNumericoEmpresa);
        }
    }
}
