/*
 * Manages the client and balance side of the receipt entry form. Key and double-click handlers
 * find a client by code or CUIT, either directly or through a search dialog, store it in
 * NuevoRecibo.Entidad and then call LeerDatosEntidad. Removing a payment and editing the amount
 * allocated to a pending document both adjust the shared running totals SaldoImputado,
 * SaldoPorImputar and SaldoNuevo, and actualizarTextoSaldos copies those totals into the display
 * boxes. Closing goes through CerrarFormulario, which records in cerrar_confirmado whether the
 * user agreed to leave.
 */
namespace DeltaGestion.GUI
{
    using DeltaGestion.Objetos;
    using System;
    using System.Drawing.Printing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class frmNuevoRecibo : FormEx
    {
        /// <summary>
        /// Ctrl+G closes the form at once only when all six text boxes and both grids are empty; in
        /// every other case the key goes on to the base handling, so nothing already entered is
        /// dropped without a prompt.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.G))
            {
                if ((string.IsNullOrEmpty(txtCodCliente.Text) && string.IsNullOrEmpty(txtCUIT.Text)) && ((string.IsNullOrEmpty(txtRSocial.Text) && string.IsNullOrEmpty(txtImpresoManual.Text)) && ((string.IsNullOrEmpty(txtMontoPagado.Text) && string.IsNullOrEmpty(txtComentario.Text)) && ((this.dgvPagos.Rows.Count == 0) && (this.dgvPendientesImputar.Rows.Count == 0)))))
                {
                    base.Close();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void txtCodCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                // Reloads only when the typed code differs from the loaded client, so pressing
                // Enter again does not repeat the lookup or LeerDatosEntidad; an Id of 0 or less
                // is treated as not found and leaves the current client as it is.
                if (!string.IsNullOrEmpty(txtCodCliente.Text) && ((this.NuevoRecibo.Entidad == null) || (this.NuevoRecibo.Entidad.Codigo != txtCodCliente.Text)))
                {
                    Entidad entidad = new Entidad(txtCodCliente.Text);
                    if (entidad.Id > 0)
                    {
                        this.NuevoRecibo.Entidad = entidad;
                        this.LeerDatosEntidad();
                    }
                }
                // Enter always moves focus forward, like Tab, whether or not a client was found;
                // setting Handled stops the key from reaching the text box.
                this.SelectNextControl((Control) sender, true, true, true, true);
            }
            else if (e.KeyChar == '\x001b')
            {
                // Escape takes the same confirmation path as the Cancel button.
                this.CerrarFormulario(false, false);
            }
        }

        private void txtCUIT_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                // Enter on an empty CUIT box opens the search dialog instead of doing a lookup.
                if (string.IsNullOrEmpty(txtCUIT.Text))
                {
                    this.BuscarEntidad();
                }
                else if ((this.NuevoRecibo.Entidad == null) || (this.NuevoRecibo.Entidad.Cuit.ToString() != txtCUIT.Text))
                {
                    // TryParse leaves cuit at 0 for text it cannot parse, such as a CUIT typed
                    // with hyphens, so the check below skips the lookup and the current client
                    // stays.
                    long cuit = 0;
                    long.TryParse(txtCUIT.Text, out cuit);
                    if (cuit > 0)
                    {
                        Entidad entidad = new Entidad(cuit);
                        if (entidad.Id > 0)
                        {
                            this.NuevoRecibo.Entidad = entidad;
                            this.LeerDatosEntidad();
                        }
                    }
                }
                this.SelectNextControl((Control) sender, true, true, true, true);
            }
        }

        private void txtCodCliente_DoubleClick(object sender, EventArgs e)
        {
            this.BuscarEntidad();
        }

        private void txtCUIT_DoubleClick(object sender, EventArgs e)
        {
            this.BuscarEntidad();
        }

        /// <summary>
        /// The dialog is modal; the chosen client comes back through the entidadSeleccionada event
        /// and is applied by frmBuscar_entidadSeleccionada before ShowDialog returns.
        /// </summary>
        private void BuscarEntidad()
        {
            frmBuscarEntidad frmBuscar = new frmBuscarEntidad();
            frmBuscar.entidadSeleccionada += new frmBuscarEntidad._entidadSeleccionada(this.frmBuscar_entidadSeleccionada);
            frmBuscar.ShowDialog(null, false);
        }

        private void frmBuscar_entidadSeleccionada(IEntidad entidad)
        {
            if (entidad.Id > 0)
            {
                // The cast assumes the dialog returns an Entidad instance and not some other
                // IEntidad.
                this.NuevoRecibo.Entidad = (Entidad) entidad;
                this.LeerDatosEntidad();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.CerrarFormulario(false, false);
        }

        /// <summary>
        /// cerrar_confirmado is cleared first, so it is true only after a confirmed close or reset.
        /// When payments exist, or when preguntarSiempre is set, the user is asked; Yes closes the
        /// form if sinReset or preguntarSiempre is set and otherwise resets it through
        /// PrepararFormulario, which keeps it open. With no payments and no forced prompt the form
        /// closes without asking.
        /// </summary>
        private void CerrarFormulario(bool sinReset = false, bool preguntarSiempre = false)
        {
            this.cerrar_confirmado = false;
            if ((this.dgvPagos.Rows.Count > 0) | preguntarSiempre)
            {
                if (MessageBox.Show("La operación no fue grabada. ¿Desea continuar?", "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    this.cerrar_confirmado = true;
                    if (sinReset)
                    {
                        base.Close();
                    }
                    else if (preguntarSiempre)
                    {
                        base.Close();
                    }
                    else
                    {
                        this.PrepararFormulario();
                    }
                }
            }
            else
            {
                this.cerrar_confirmado = true;
                base.Close();
            }
        }

        private void txtMontoPagado_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\r':
                    e.Handled = true;
                    this.SelectNextControl((Control) sender, true, true, true, true);
                    return;

                // The '.' key is always swallowed; when the amount box is empty it serves as a
                // shortcut that jumps to the save button.
                case '.':
                    e.Handled = true;
                    if (string.IsNullOrEmpty(txtMontoPagado.Text))
                    {
                        this.btnGrabarDocumento.Focus();
                    }
                    return;
            }
        }

        /// <summary>
        /// Worked case: the row has Imputado 100 and a pending balance of 300, SaldoImputado is 100
        /// and SaldoPorImputar is 50. Entering 120 first hands back 100, giving 0 and 150; since
        /// 120 ≤ 150, the totals become 120 and 30 and the cell shows 120. Entering 200 instead
        /// fails that check, so the original 100 and 50 are put back.
        /// </summary>
        private void dgvPendientesImputar_DoubleClick(object sender, EventArgs e)
        {
            if (this.dgvPendientesImputar.SelectedRows.Count > 0)
            {
                // Both casts assume the cells hold boxed decimal values.
                decimal imputadoActual = (decimal) this.dgvPendientesImputar.SelectedRows[0].Cells["Imputado"].Value;
                decimal saldoImputar = (decimal) this.dgvPendientesImputar.SelectedRows[0].Cells[Documento.PENDIENTE].Value;
                frmImputarSaldo frm = new frmImputarSaldo(imputadoActual) {
                    StartPosition = FormStartPosition.CenterParent
                };
                frm.ShowDialog(this);
                // Nothing changes if the confirmed amount equals the current allocation.
                if (frm.imputacion_confirmada != imputadoActual)
                {
                    if (frm.imputacion_confirmada > saldoImputar)
                    {
                        MessageBox.Show("El importe especificado es inferior al saldo del comprobnante del documento ¿Desea quedarse con el resto del saldo a su favor?", "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Returns the row's current allocation to the unallocated pool for now, so the
                    // new amount is checked against all the money available.
                    this.SaldoImputado -= imputadoActual;
                    this.SaldoPorImputar += imputadoActual;
                    if (frm.imputacion_confirmada <= this.SaldoPorImputar)
                    {
                        this.imputacion_automatica = false;
                        this.SaldoImputado += frm.imputacion_confirmada;
                        this.SaldoPorImputar -= frm.imputacion_confirmada;
                        this.dgvPendientesImputar.SelectedRows[0].Cells["Imputado"].Value = frm.imputacion_confirmada;
                        this.actualizarTextoSaldos();
                        return;
                    }
                    // Undoes the temporary release, so the totals go back to their values from
                    // before the dialog.
                    this.SaldoImputado += imputadoActual;
                    this.SaldoPorImputar -= imputadoActual;
                    MessageBox.Show("El importe especificado es inferior al saldo del comprobnante de documento.\nEl importe total del recibo no se imputará en su totalidad." + Environment.NewLine + Environment.NewLine + "¿Desea continuar?", "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void dgvPendientesImputar_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on empty grid space clears the selection in the pending-documents grid.
            if (this.dgvPendientesImputar.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                this.deseleccionarRowsPendientesImputar();
            }
        }

        private void btnEliminar_Click_1(object sender, EventArgs e)
        {
            // With fewer than two payment rows, deletion is refused so that at least one payment
            // always remains.
            if (this.dgvPagos.Rows.Count < 2)
            {
                MessageBox.Show("No se puede grabar un recibo sin al menos una forma de pago." + Environment.NewLine + Environment.NewLine + "Debe especificar al menos una forma de pago", "Error al grabar Recibo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (this.dgvPagos.SelectedRows.Count > 0)
            {
                if (MessageBox.Show("El pago se eliminará ¿Desea Continuar?", "Error al grabar Recibo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The amount is read before the row is removed, because the selection is gone
                    // afterwards.
                    decimal montoPago = (decimal) this.dgvPagos.SelectedRows[0].Cells["Monto"].Value;
                    this.dgvPagos.Rows.Remove(this.dgvPagos.SelectedRows[0]);
                    this.NuevoRecibo.Total -= montoPago;
                    this.SaldoNuevo += montoPago;
                    // The removed amount is taken from unallocated money first and then from
                    // allocated money. Example: removing 80 with SaldoPorImputar at 30 leaves 50
                    // over, which is subtracted from SaldoImputado, while SaldoPorImputar drops to
                    // 0. ImputarPagos then redoes the allocation against the new totals.
                    if (montoPago <= this.SaldoPorImputar)
                    {
                        this.SaldoPorImputar -= montoPago;
                    }
                    else if (montoPago > this.SaldoPorImputar)
                    {
                        if (this.SaldoPorImputar > 0M)
                        {
                            decimal restante = montoPago - this.SaldoPorImputar;
                            this.SaldoPorImputar = 0M;
                            this.SaldoImputado -= restante;
                        }
                        else
                        {
                            this.SaldoImputado -= montoPago;
                        }
                    }
                    this.ImputarPagos();
                }
            }
            else
            {
                MessageBox.Show("Se eliminará la única forma de pago usada.\nEl Recibo quedaría sin ninguna forma de pago." + Environment.NewLine + Environment.NewLine + "¿Desea eliminar la única forma de pago?", "Error al grabar Recibo", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            }
        }

        private void actualizarTextoSaldos()
        {
            // The company's numeric format string from Configuracion is spliced in as the format
            // specifier of a composite format string, so all five totals are displayed the same
            // way.
            this.txtSaldoAnterior.Text = string.Format("{0:" + Configuracion.FormatoNumericoEmpresa + "}", this.SaldoAnterior);
            this.txtSinImputar.Text = string.Format("{0:" + Configuracion.FormatoNumericoEmpresa + "}", this.SaldoPorImputar);
            this.txtImputado.Text = string.Format("{0:" + Configuracion.FormatoNumericoEmpresa + "}", this.SaldoImputado);
            this.txtNuevoSaldo.Text = string.Format("{0:" + Configuracion.FormatoNumericoEmpresa + "}", this.SaldoNuevo);
            this.txtTotalRecibo.Text = string.Format("{0:" + Configuracion.FormatoNumericoEmpresa + "}", this.NuevoRecibo.Total);
        }
    }
}
