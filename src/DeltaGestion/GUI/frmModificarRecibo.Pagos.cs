/*
 * Edits the payment side of a receipt held in memory. An amount typed with a payment method
 * becomes a DocumentoPago in NuevoRecibo.Pagos, and each addition re-runs the spreading of the
 * received money over the pending-documents grid. That spreading shares SaldoPorImputar,
 * SaldoImputado, SaldoNuevo and NuevoRecibo.Total with the rest of the form, and it ends by
 * refreshing the balance texts. Key and click handlers pick the customer by code, by CUIT or
 * through a search dialog. Closing goes through CerrarFormulario, which asks for confirmation and
 * records the answer in cerrar_confirmado.
 */
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmModificarRecibo : FormEx
    {
        /// <summary>
        /// Adds one payment from the amount, payment-method and comment inputs, then re-runs the
        /// allocation and resets the inputs for the next entry.
        /// </summary>
        private void AgregarPago()
        {
            decimal monto_pagado;
            Sentencias.Cero(out monto_pagado);
            // Only an amount greater than zero goes on; otherwise nothing is added and the inputs
            // keep their text.
            Boolean monto_pagado_valido =
                Validaciones.ValidarMonto(
                Publico.TrimOrEmpty(txtMontoPagado),
                out monto_pagado);
            //Obtengo los datos para el pago y lo añado a la lista.
            if (Sentencias.EsMayor(monto_pagado, 0m))
            {
                MedioPago mp = new MedioPago((short)Publico.NumCmb0Aint(cmbMedioPago));
                string Detalles = Publico.TrimOrEmpty(txtComentario);
                Cuenta CuentaMedioPago;
                // The account linked to the payment method through Id_relacion decides whether the
                // payment needs cheque data.
                CuentaMedioPago = CuentasNegocio.ObtenerCuenta(
                    new Cuenta(),
                    CuentasNegocio.ObtenerCuentaPor.Registro,
                    mp.Id_relacion);
                //Si tiene un cheque asociado le pido los datos y almaceno el numero de cheque en el campo detalles de documentopago
                ComposicionCuenta Cheque = new ComposicionCuenta();
                Cheque.Tipo_composicion = CuentaMedioPago.Tipo_composicion;
                if (CuentaMedioPago.Tipo_composicion == Persistencia.TipoComposicionCuenta.Cheque)
                {
                    //Pido los datos del cheque al usuario
                    frmDatosChequeAR rng = new frmDatosChequeAR(Cheque);
                    // A cancelled dialog leaves the payment out; otherwise Detalles is built from
                    // whatever the cheque object holds when the dialog closes.
                    DialogResult dr = rng.ShowDialog();
                    if (dr == DialogResult.Cancel)
                        return;
                    // For cheque payments the typed comment is replaced by the cheque number, a
                    // space and the bank's description.
                    Detalles = Publico.TrimOrEmpty(Cheque.Numero.ToString()) + " " + Servicios.ObtenerStringTabla(Persistencia.Tablas.Bancos, Cheque.Banco);
                }
                //Finalmente agrego el pago al recibo en memoria
                NuevoRecibo.Pagos.Add(new DocumentoPago
                {
                    Mediopago = mp,
                    Detalles = Detalles,
                    Monto = monto_pagado,
                });
                deseleccionarRowsPagos();
                // These running totals are adjusted before ImputarPagos runs. In automatic mode it
                // recomputes all of them from Pagos, so these increments only stand in manual
                // mode. Example: adding 200 raises Total and SaldoPorImputar by 200 and lowers
                // SaldoNuevo by 200.
                NuevoRecibo.Total = Sentencias.Sumar(NuevoRecibo.Total, monto_pagado);
                SaldoPorImputar = Sentencias.Sumar(SaldoPorImputar, monto_pagado);
                SaldoNuevo = Sentencias.Restar(SaldoNuevo, monto_pagado);
                ImputarPagos();
                txtMontoPagado.Text = string.Empty;
                txtComentario.Text = string.Empty;
                cmbMedioPago.SelectedValue = Persistencia.IdRegistroIndefinido;
                cmbMedioPago.Focus();
                // Focus moves to the save button when SaldoImputado differs from SaldoAnterior;
                // otherwise it stays on the payment method so another payment can be entered.
                if (Sentencias.EsDistinto(SaldoImputado, SaldoAnterior))
                    btnGrabarDocumento.Focus();
            }
        }

        /// <summary>
        /// Fills the imputation column of the pending-documents grid and finishes by calling
        /// actualizarTextoSaldos.
        /// </summary>
        private void ImputarPagos()
        {
            // Automatic mode redistributes everything from scratch. The total comes from the sum
            // of all payments, and it is spread over the grid rows in their display order.
            if (imputacion_automatica)
            {
                Sentencias.Cero(out SaldoImputado);
                Sentencias.Cero(out SaldoPorImputar);
                foreach (DocumentoPago doc_pago in NuevoRecibo.Pagos)
                    SaldoPorImputar = Sentencias.Sumar(SaldoPorImputar, doc_pago.Monto);
                NuevoRecibo.Total = SaldoPorImputar;
                SaldoNuevo = Sentencias.Restar(SaldoAnterior, NuevoRecibo.Total);
                foreach (DataGridViewRow row in dgvPendientesImputar.Rows)
                {
                    // Each row is cleared first, so rows reached after the money runs out end at
                    // 0.
                    row.Cells[Publico.TextoPredefinido(TextoPredefinido.Objeto)].Value = 0;
                    if (SaldoPorImputar != 0)
                    {
                        //Calculo cuanto voy a imputar a cada documento
                        decimal a_imputar = Publico.CerosSiNoNumerico(row.Cells[Publico.TextoPredefinido(TextoPredefinido.Saldo)].Value);
                        // The cell was just set to 0, so monto_imputado is the whole remaining
                        // amount, capped below at the row's saldo. Example: payments of 150 and
                        // rows with saldo 100 and 80 give 100, then 50, leaving 0. Whatever still
                        // remains after the last row stays in SaldoPorImputar.
                        decimal monto_imputado = Sentencias.Sumar(Publico.CerosSiNoNumerico(row.Cells[Publico.TextoPredefinido(TextoPredefinido.Objeto)].Value), SaldoPorImputar);
                        Sentencias.Cero(out SaldoPorImputar);
                        if (Sentencias.EsMayor(monto_imputado, a_imputar))
                        {
                            SaldoPorImputar = Sentencias.Sumar(SaldoPorImputar, Sentencias.Restar(monto_imputado, a_imputar));
                            monto_imputado = a_imputar;
                        }
                        row.Cells[Publico.TextoPredefinido(TextoPredefinido.Objeto)].Value = monto_imputado;
                        SaldoImputado = Sentencias.Sumar(SaldoImputado, monto_imputado);
                    }
                }
            }
            else
            {
                // Manual mode keeps the user's amounts and only trims them when their sum exceeds
                // SaldoImputado. SaldoImputado itself is not recalculated here.
                decimal Total_a_Imp = 0;
                foreach (DataGridViewRow row in dgvPendientesImputar.Rows)
                    Total_a_Imp = Sentencias.Sumar(Total_a_Imp, Publico.CerosSiNoNumerico(row.Cells[Publico.TextoPredefinido(TextoPredefinido.Objeto)].Value));
                if (Sentencias.EsMayor(Total_a_Imp, SaldoImputado))
                {
                    decimal Diferencia = Sentencias.Restar(Total_a_Imp, SaldoImputado);
                    // The excess is taken from the last row upward. Example: cells 60 and 20 with
                    // SaldoImputado 50 give a difference of 30. The last row drops to 0, leaving
                    // 10, and the first row drops to 50.
                    for (int i = dgvPendientesImputar.Rows.Count - 1; i >= 0; i -= 1)
                    {
                        decimal ImputacionActual = Publico.CerosSiNoNumerico(dgvPendientesImputar.Rows[i].Cells[Publico.TextoPredefinido(TextoPredefinido.Objeto)].Value);
                        if (Sentencias.EsMayor(ImputacionActual, 0))
                        {
                            if (Sentencias.EsMayor(ImputacionActual, Diferencia))
                            {
                                dgvPendientesImputar.Rows[i].Cells[Publico.TextoPredefinido(TextoPredefinido.Objeto)].Value = Sentencias.Restar(ImputacionActual, Diferencia);
                                Diferencia = 0;
                            }
                            else
                            {
                                dgvPendientesImputar.Rows[i].Cells[Publico.TextoPredefinido(TextoPredefinido.Objeto)].Value = 0;
                                Diferencia = Sentencias.Restar(Diferencia, ImputacionActual);
                            }
                        }
                        if (Sentencias.IgualNumerico(Diferencia, 0))
                            break;
                    }
                }
            }
            actualizarTextoSaldos();
        }

        /// <summary>
        /// Deselecciona todas las rows del dgvPagos
        /// </summary>
        private void deseleccionarRowsPagos()
        {
            // Cleared before the grid refresh so no earlier payment row stays selected.
            foreach (DataGridViewRow row in dgvPagos.Rows)
                row.Selected = false;
        }

        /// <summary>
        /// Deselecciona todas las rows del dgvPendientesImputar
        /// </summary>
        private void deseleccionarRowsPendientesImputar()
        {
            foreach (DataGridViewRow row in dgvPendientesImputar.Rows)
                row.Selected = false;
        }

        /// <summary>
        /// Accepting only closes the form; the payments already live in NuevoRecibo.
        /// </summary>
        private void btnAceptarPago_Click(object sender, EventArgs e)
        {
            AceptarPago();
        }

        private void AceptarPago()
        {
            this.Close();
        }

        private void txtComentario_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter adds the payment. Marking the key handled keeps it from being processed
            // further by the text box.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                AgregarPago();
            }
        }

        /// <summary>
        /// A click on empty grid space clears the selection; a click on a row keeps the normal
        /// selection behaviour.
        /// </summary>
        private void dgvPagos_MouseClick(object sender, MouseEventArgs e)
        {
            //Deselecciono las rows si no hace click en ninguna.
            if (dgvPagos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
                deseleccionarRowsPagos();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F10 closes the form from any focused control, and returning true consumes the key.
            // Other keys go to the base handling.
            if (keyData == (Keys.F10))
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void txtCodCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                // An empty code, or the code of the customer already loaded, triggers no lookup.
                // The text is selected in every Enter case.
                if (!Sentencias.EsVacio(Publico.TrimOrEmpty(txtCodCliente)))
                {
                    if (NuevoRecibo.Entidad == null ||
                        !Sentencias.IgualAlfabetico(Publico.TrimOrEmpty(txtCodCliente), NuevoRecibo.Entidad.Codigo))
                    {
                        Entidad e_b = new Entidad(Publico.TrimOrEmpty(txtCodCliente));
                        // The customer is replaced only when the lookup yields an Id above
                        // IdRegistroIndefinido; otherwise the current customer stays.
                        if (e_b.Id > Persistencia.IdRegistroIndefinido)
                        {
                            NuevoRecibo.Entidad = e_b;
                            LeerDatosEntidad();
                        }
                    }
                }
                txtCodCliente.SelectAll();
                return;
            }
            if (e.KeyChar == (char)Keys.Escape)
            {
                // Escape asks for confirmation even when no payments exist, then closes without
                // resetting.
                CerrarFormulario(true, true);
            }
        }

        private void txtCUIT_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                // An empty CUIT opens the search dialog. A CUIT equal to the loaded customer's
                // CUIT is ignored.
                if (Sentencias.EsVacio(Publico.TrimOrEmpty(txtCUIT)))
                    BuscarEntidad();
                else if (!(NuevoRecibo.Entidad != null &&
                    Sentencias.IgualAlfabetico(NuevoRecibo.Entidad.Cuit.ToString(), Publico.TrimOrEmpty(txtCUIT))))
                {
                    long cuit = 0;
                    // A text that is not a valid long leaves cuit at 0, which then has to pass the
                    // same check against IdRegistroIndefinido before any lookup.
                    Boolean cuitvalido = long.TryParse(Publico.TrimOrEmpty(txtCUIT), out cuit);
                    if (cuit > Persistencia.IdRegistroIndefinido)
                    {
                        Entidad e_b = new Entidad(cuit);
                        if (e_b.Id > Persistencia.IdRegistroIndefinido)
                        {
                            NuevoRecibo.Entidad = e_b;
                            LeerDatosEntidad();
                        }
                    }
                }
                txtCUIT.SelectAll();
            }
        }

        private void txtCodCliente_DoubleClick(object sender, EventArgs e)
        {
            BuscarEntidad();
        }

        private void txtCUIT_DoubleClick(object sender, EventArgs e)
        {
            BuscarEntidad();
        }

        private void BuscarEntidad()
        {
            frmBuscarEntidad frm_b = new frmBuscarEntidad();
            // The choice arrives through the entidadSeleccionada event while the modal dialog is
            // open, not through its result.
            frm_b.entidadSeleccionada += new frmBuscarEntidad._entidadSeleccionada(frmBuscar_entidadSeleccionada);
            DialogResult dr = frm_b.ShowDialog();
        }

        private void frmBuscar_entidadSeleccionada(IEntidad entidad)
        {
            if (entidad.Id > Persistencia.IdRegistroIndefinido)
            {
                // The cast requires the chosen object to be an Entidad; any other IEntidad throws
                // InvalidCastException.
                NuevoRecibo.Entidad = (Entidad)entidad;
                LeerDatosEntidad();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            CerrarFormulario(true, true);
        }

        /// <summary>
        /// Resets cerrar_confirmado first, so a cancelled prompt leaves it false. The prompt
        /// appears when payments exist or when preguntarSiempre is set. On OK, sinReset or
        /// preguntarSiempre closes the form, and otherwise PrepararFormulario runs. With no
        /// payments and no forced prompt, the form closes at once. Both callers shown pass true,
        /// true, so they always ask and then close.
        /// </summary>
        private void CerrarFormulario(bool sinReset = false, bool preguntarSiempre = false)
        {
            cerrar_confirmado = false;
            if (dgvPagos.Rows.Count > 0 | preguntarSiempre)
            {
                if (MessageBox.Show(
                    Publico.TextoPredefinido(TextoPredefinido.MensajeSeguroCerrar),
                    Publico.TextoPredefinido(TextoPredefinido.Cancelar_Esc),
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    cerrar_confirmado = true;
                    if (sinReset)
                    {
                        this.Close();
                        return;
                    }
                    if (preguntarSiempre)
                        this.Close();
                    else
                        PrepararFormulario();
                }
            }
            else
            {
                cerrar_confirmado = true;
                this.Close();
            }
        }

        private void txtMontoPagado_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Enter in the amount box adds the payment straight away, using whatever comment
                // and payment method are already set.
                AgregarPago();
            }
        }
    }
}
