/*
 * Adds payments to a receipt and spreads their total over the pending documents. AgregarPago reads
 * the amount and payment method, collects cheque details when the method's account is of the
 * PROPIO cheque type, and appends a DocumentoPago to NuevoRecibo.Pagos. It then updates the shared
 * balances (NuevoRecibo.Total, SaldoPorImputar, SaldoNuevo) and calls ImputarPagos. ImputarPagos
 * either rebuilds every row's "Imputado" value from the payment total in automatic mode, or, in
 * manual mode, trims the typed values from the last row upward so their sum does not exceed
 * SaldoImputado. Keyboard and mouse handlers send Enter, space and clicks into these steps.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRecibo : FormEx
    {
        private void AgregarPago()
        {
            decimal Monto;
            // The parse result is ignored, so only the resulting Monto decides, through the check
            // below, whether the payment is accepted.
            Utils.parseStrToDecimal(txtMontoPagado.Text, out Monto);
            DocumentoPago nuevoPago = new DocumentoPago();
            nuevoPago.Pendiente = Monto;
            if (Monto > 0)
            {
                MedioPago nuevoMedioPago = (MedioPago)cmbMedioPago.SelectedItem;
                String comentario = txtComentario.Text;
                /*Si es cheque propio, tengo q obtener la cuenta y asociarla al pago*/
                Cuenta c = new Cuenta();
                // The code after this reads c (Tipo_composicion, Id) rather than the returned
                // cuenta, so the lookup by the method's Id_relacion must fill in c.
                Cuenta cuenta = CuentasNegocio.ObtenerCuenta(c, CuentasNegocio.ObtenerCuentaPor.IdRelacion, nuevoMedioPago.Id_relacion); //Obtengo la cuenta para el medio de pago seleccionado.
                ComposicionCuenta info_cheque = new ComposicionCuenta();
                info_cheque.Tipo_composicion = c.Tipo_composicion; //seteo el tipo de cheque
                /*Si el medio de pago es un cheque*/
                if (c.Tipo_composicion == TipoComposicionCuentaCheq.PROPIO.ID)
                {
                    frmDatosChequeAR fd = new frmDatosChequeAR(info_cheque);
                    // The cheque dialog repeats until both a non-zero number and a bank are
                    // entered. Answering No resets the method and amount and leaves without adding
                    // any payment.
                    while (true)
                    {
                        DialogResult dialogoCheque = fd.ShowDialog(this, nuevoMedioPago.ConCompraAplicacion);
                        // Builds the detail text as number, GUION, bank, GUION, payment date. A
                        // null bank gives an empty middle part.
                        comentario = String.Concat(info_cheque.Numero.ToString(), RetencionesBLL.GUION,
                        (info_cheque.Banco != null) ? info_cheque.Banco : String.Empty, RetencionesBLL.GUION, info_cheque.Fecha_pago.ToString("dd/MM/yyyy"));
                        if (info_cheque.Numero != 0 && !String.IsNullOrEmpty(info_cheque.Banco)) break;
                        if (this.MostrarMensajePregunta("Desea ingresar otro cheque?", Constantes.TituloMensajes.PREGUNTA_CARGA, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            cmbMedioPago.SelectedIndex = 0; //selecciono con el que empieza siempre
                            txtMontoPagado.Text = string.Empty; //Limpio el importe, porque al anular el cheque que cargue vuelve a mostrarse
                            txtMontoPagado.Focus();
                            return;
                        }
                    }

                    // The cheque number is stored as text after conversion to a 32-bit integer.
                    nuevoPago.Numero = Convert.ToInt32(info_cheque.Numero).ToString();
                    nuevoPago.Entidad = info_cheque.Banco;
                    nuevoPago.Emision = info_cheque.Fecha_emision;
                    nuevoPago.Vencimiento = info_cheque.Fecha_pago;
                    nuevoPago.Rsocial = info_cheque.Librador;
                }
                if (nuevoPago != null)
                {
                    nuevoPago.Mediopago = nuevoMedioPago;
                    nuevoPago.Detalles = comentario;
                    nuevoPago.Monto = Monto;
                    // The account is linked only when the lookup filled c with a positive Id.
                    if (c != null && c.Id > 0)
                        //aca solo me entran los pagos cuyos mediosdepagos tengan cuenta
                        nuevoPago.Cuenta = c;
                }
                // Totals change incrementally here. In automatic mode ImputarPagos recomputes
                // Total, SaldoPorImputar and SaldoNuevo from all payments anyway.
                NuevoRecibo.Pagos.Add(nuevoPago);
                deseleccionarRowsPagos();
                NuevoRecibo.Total += Monto;
                SaldoPorImputar += Monto;
                SaldoNuevo -= Monto;

                /*Hago la imputacion en ambos casos*/
                ImputarPagos();

                txtMontoPagado.Text = string.Empty;
                txtComentario.Text = string.Empty;
                cmbMedioPago.SelectedIndex = 0; //selecciono con el que empieza siempre
                cmbMedioPago.Focus();
                // Once the allocated amount covers the previous balance, focus jumps to the save
                // button.
                if (SaldoImputado >= SaldoAnterior)
                    this.btnGrabarDocumento.Focus();
            }
            else
            {
                // Reached for zero or negative amounts. Nothing is added and the balances stay
                // unchanged.
                this.MostrarMensajeError(Constantes.Mensajes.ErrorVerifiqueDatosIngresadosEn + " Monto", Constantes.TituloMensajes.ERROR_GENERICO, false);
                txtMontoPagado.Focus();
                return;
            }
        }
        private void ImputarPagos()
        {
            if (imputacion_automatica)
            {
                // Automatic mode starts from zero and re-sums every payment, so repeated calls
                // give the same result.
                SaldoImputado = SaldoPorImputar = 0;
                foreach (DocumentoPago pago in NuevoRecibo.Pagos)
                {
                    SaldoPorImputar += pago.Monto;
                }
                NuevoRecibo.Total = SaldoPorImputar;
                SaldoNuevo = SaldoAnterior - NuevoRecibo.Total;

                // Greedy allocation from the top row down. Example: payments 150, pending 100 and
                // 80 give row one 100, then row two 50, and SaldoImputado is 150. With payments of
                // 300 the rows get 100 and 80, and 120 stays in SaldoPorImputar.
                foreach (DataGridViewRow r in dgvPendientesImputar.Rows)
                {
                    // Each row is zeroed first, so rows reached after the money runs out end at 0
                    // instead of keeping old values.
                    r.Cells["Imputado"].Value = 0; //en la fila actual pongo como valor de imputacion 0, para calcular correctamente los saldos.
                    if (SaldoPorImputar == 0) continue;
                    decimal SaldoPendienteCondicion = Convert.ToDecimal(r.Cells[Documento.PENDIENTE].Value);
                    decimal ImputarValorCondicion = SaldoPorImputar;
                    SaldoPorImputar = 0;

                    if (ImputarValorCondicion > SaldoPendienteCondicion)
                    {
                        SaldoPorImputar = ImputarValorCondicion - SaldoPendienteCondicion;
                        ImputarValorCondicion = SaldoPendienteCondicion;
                    }
                    r.Cells["Imputado"].Value = ImputarValorCondicion;

                    SaldoImputado += ImputarValorCondicion;
                }
            }
            else
            {
                // Manual mode keeps the user's typed amounts and only checks their sum against
                // SaldoImputado.
                decimal saldoTotalPagos = 0;
                foreach (DataGridViewRow r in dgvPendientesImputar.Rows)
                {
                    saldoTotalPagos += Convert.ToDecimal(r.Cells["Imputado"].Value);
                }
                // Any excess is removed from the bottom row upward. Example: cells 60 and 40 with
                // SaldoImputado 70 give a difference of 30, so the last row drops to 10. If the
                // last row held 20, it becomes 0 and the other 10 comes off the row above.
                if (saldoTotalPagos > SaldoImputado)
                {
                    decimal diferencia = saldoTotalPagos - SaldoImputado;
                    for (int i = dgvPendientesImputar.Rows.Count - 1; i >= 0; i--)
                    {
                        decimal pendiente = Convert.ToDecimal(dgvPendientesImputar.Rows[i].Cells["Imputado"].Value);
                        if (pendiente > 0)
                        {
                            if (pendiente >= diferencia)
                            {
                                dgvPendientesImputar.Rows[i].Cells["Imputado"].Value = pendiente - diferencia;
                                diferencia = 0;
                            }
                            else
                            {
                                dgvPendientesImputar.Rows[i].Cells["Imputado"].Value = 0;
                                diferencia = diferencia - pendiente;
                            }

                            if (diferencia == 0)
                                break;
                        }
                    }
                }
            }
            /*Actualiza los textos de Nuevo Saldo e Imputado*/
            actualizarTextoSaldos();
        }

        /// <summary>
        /// Clears the first row's selection, which the grid applies by default.
        /// </summary>
        private void deseleccionarRowsPagos()
        {
            //---------------------------- por defecto el primer row queda selecccionado, deseleccionarlo
            if (dgvPagos.Rows != null)
                if (dgvPagos.Rows.Count > 0)
                    dgvPagos.Rows[0].Selected = false;
        }
        private void deseleccionarRowsPendientesImputar()
        {
            //---------------------------- por defecto el primer row queda selecccionado, deseleccionarlo
            if (dgvPendientesImputar.Rows != null)
                if (dgvPendientesImputar.Rows.Count > 0)
                    dgvPendientesImputar.Rows[0].Selected = false;

            //---------------------------- por defecto el scroll vertical solo muestra la mitad de la fuente 
            VScrollBar vsb = dgvPendientesImputar.Controls.OfType<VScrollBar>().FirstOrDefault();
            // When the vertical scrollbar shows, the PENDIENTE column is narrowed by its width so
            // the text is not cut off.
            if (vsb != null)
                if (vsb.Visible)
                {
                    DataGridViewColumn c = dgvPendientesImputar.Columns[Documento.PENDIENTE];
                    c.Width = c.Width - vsb.Width; //agrego el espacio que le falta
                }
        }
        private void btnAceptarPago_Click(object sender, EventArgs e)
        {
            AceptarPago();
        }
        /// <summary>
        /// Button clicks and Enter in the comment box both end up in AgregarPago.
        /// </summary>
        private void AceptarPago()
        {
            AgregarPago();
        }

        private void txtComentario_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Enter is consumed and submits the payment straight from the comment box.
                case Constantes.BaseDatos.EnterChar:
                    e.Handled = true;
                    AgregarPago();
                    break;
                // Space is always consumed, so it is never typed into the comment. With no amount,
                // an empty comment sends focus to save and a non-empty one back to the amount.
                // With an amount present, the key does nothing.
                case Constantes.BaseDatos.EspacioChar:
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
                    break;
            }
        }

        private void dgvPagos_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking empty grid area clears the default first-row selection.
            if (dgvPagos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None) deseleccionarRowsPagos();
        }
    }
}
