/*
 * Distributes the payment amounts of a new payment order over the pending documents in
 * `dgvPendientesImputar`, then handles the form's keyboard shortcuts, entity lookup and closing.
 * `ImputarPagos` works in two modes: in automatic mode it rebuilds the totals from
 * `NuevaOrdenPago.Pagos` and fills the "Importe" cells in row order; in manual mode it only trims
 * amounts the user typed so they do not exceed `SaldoImputado`. Both modes end by refreshing the
 * balance texts. Lookups by code, by CUIT or through the search dialog each set
 * `NuevaOrdenPago.Entidad` and call `LeerDatosEntidad` only when the loaded entity has an `Id`
 * above zero. `CerrarFormulario` decides whether to ask for confirmation, then closes or resets
 * the form and records the outcome in `cerrar_confirmado`.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using MySql.Data.MySqlClient;
using BarcodeLib;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using Microsoft.Reporting.WinForms;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaOrdenDePago : FormEx
    {
        /// <summary>
        /// Automatic mode fills rows in grid order, each taking as much of the remaining money as
        /// its "saldo" allows and carrying the rest forward. For example, payments of 150 over rows
        /// with saldo 100 and 80 give Importe 100 and 50, and SaldoImputado 150. Payments of 250
        /// give 100 and 80, leaving 70 in SaldoPorImputar after the loop.
        /// </summary>
        private void ImputarPagos()
        {
            if (imputacion_automatica) //Reinicio los saldos para que se imputen de nuevo
            {
                SaldoImputado = 0;
                SaldoPorImputar = 0;
                foreach (DocumentoPago pago in NuevaOrdenPago.Pagos)
                {
                    SaldoPorImputar = SaldoPorImputar + pago.Monto;
                }
                NuevaOrdenPago.Total = SaldoPorImputar;
                // The new balance is the previous balance minus the order total; for example, 1000
                // - 150 = 850.
                SaldoNuevo = SaldoAnterior - (NuevaOrdenPago.Total);
                foreach (DataGridViewRow row in dgvPendientesImputar.Rows)
                {
                    //Aplico el monto sobre los otros pendientes que venció y aún no se pagó
                    row.Cells["Importe"].Value = 0;
                    if (SaldoPorImputar != 0)
                    {
                        decimal saldoCell = Convert.ToDecimal(row.Cells["saldo"].Value);
                        // Importe was just set to 0, so this is simply everything still unapplied.
                        decimal saldoImpCell = Convert.ToDecimal(row.Cells["Importe"].Value) + SaldoPorImputar;
                        SaldoPorImputar = 0;
                        if (saldoImpCell > saldoCell)
                        {
                            SaldoPorImputar = SaldoPorImputar + (saldoImpCell - saldoCell);
                            saldoImpCell = saldoCell;
                        }
                        row.Cells["Importe"].Value = saldoImpCell;
                        SaldoImputado = SaldoImputado + saldoImpCell;
                    }
                }
            }
            else //Pasan exactamente los saldos a imputar a imputar
            {
                // Manual mode keeps the user's amounts and only reduces their sum to SaldoImputado
                // when it is higher.
                Decimal totalImputar = 0;
                foreach (DataGridViewRow row in dgvPendientesImputar.Rows)
                {
                    Decimal monto_imputar = Convert.ToDecimal(row.Cells["Importe"].Value);
                    totalImputar = totalImputar + monto_imputar;
                }

                //Me aseguro que los montos a imputar no superen el saldo imputado
                if (totalImputar > SaldoImputado)
                {
                    Decimal difImputacion = (totalImputar - SaldoImputado);
                    // Walks from the last row upward, shrinking positive amounts until the excess
                    // is absorbed. With SaldoImputado 100 and Importe cells 60, 30, 40, the excess
                    // is 30 and the last row becomes 10. With an excess of 50, the last row is
                    // zeroed and the middle row drops from 30 to 20.
                    for (int i = dgvPendientesImputar.Rows.Count - 1; i >= 0; i -= 1)
                    {
                        Decimal saldoRow = Convert.ToDecimal(dgvPendientesImputar.Rows[i].Cells["Importe"].Value);
                        // This row can absorb all of the remaining excess, so it is reduced and
                        // the loop stops.
                        if (saldoRow > 0 && difImputacion <= saldoRow)
                        {
                            dgvPendientesImputar.Rows[i].Cells["Importe"].Value = (saldoRow - difImputacion);
                            difImputacion = 0;
                            break;
                        }
                        else if (saldoRow > 0)
                        {
                            dgvPendientesImputar.Rows[i].Cells["Importe"].Value = 0;
                            difImputacion = difImputacion - saldoRow;
                        }
                    }
                }
            }
            // Runs in both modes so the displayed totals match the grid.
            actualizarTextoSaldos();
        }

        /// <summary>
        /// Has an effect only when more than one payment row is selected; it then marks the current
        /// cell as selected. Called when the user clicks an empty area of the grid.
        /// </summary>
        private void deseleccionarRowsPagos()
        {
            if (dgvPagos.CurrentCell != null)
            {
                if (dgvPagos.SelectedRows.Count > 1)
                {
                    dgvPagos.CurrentCell.Selected = true;
                }
            }
        }

        /// <summary>
        /// Width of the Importe column before any narrowing; it stays null until a visible vertical
        /// scrollbar is first found.
        /// </summary>
        private int? anchoImporteOriginal;

        private void deseleccionarRowsPendientesImputar()
        {
            if (dgvPendientesImputar.CurrentCell != null)
            {
                if (dgvPendientesImputar.SelectedRows.Count > 1)
                {
                    dgvPendientesImputar.CurrentCell.Selected = true;
                }
            }

            // The grid's vertical scrollbar is looked up among its child controls. When it is
            // visible, the Importe column is set to its original width minus the scrollbar's
            // width.
            VScrollBar vscroll = dgvPendientesImputar.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (vscroll != null)
            {
                if (vscroll.Visible)
                {
                    DataGridViewColumn dgvColumn = dgvPendientesImputar.Columns["Importe"];
                    // The width is taken from the first call, so repeated calls do not narrow
                    // the column again.
                    if (anchoImporteOriginal == null)
                        anchoImporteOriginal = dgvColumn.Width;
                    dgvColumn.Width = anchoImporteOriginal.Value - vscroll.Width;
                }
            }
        }

        /// <summary>
        /// Accepting the payment only closes the form; no other work is done here.
        /// </summary>
        private void btnAceptarPago_Click(object sender, EventArgs e)
        {
            AceptarPago();
        }

        private void AceptarPago()
        {
            Close();
        }

        /// <summary>
        /// Enter adds the payment through AgregarPago. Escape moves focus only when the amount box
        /// is empty: to the save button if the comment is also empty, otherwise to the amount box.
        /// </summary>
        private void txtComentario_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case ((char)Keys.Enter):
                    e.Handled = true;
                    AgregarPago();
                    break;
                case ((char)Keys.Escape):
                    e.Handled = true;
                    if (txtMontoPagado.Text == "")
                    {
                        if (txtComentario.Text == "")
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
            if (dgvPagos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRowsPagos();
            }
        }

        /// <summary>
        /// Ctrl+S closes the form only when every entry field and both grids are empty. It then
        /// returns true so the key goes no further; every other case falls through to the base
        /// handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.S))
            {
                if (txtCodEntidad.Text == "")
                {
                    if (txtCUIT.Text == "")
                    {
                        if (txtRSocial.Text == "")
                        {
                            if (txtMontoPagado.Text == "")
                            {
                                if (txtComentario.Text == "")
                                {
                                    if (dgvPagos.Rows.Count == 0)
                                    {
                                        if (dgvPendientesImputar.Rows.Count == 0)
                                        {
                                            Close();
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// On Enter, an entity is loaded by code only when no entity is set yet or the typed code
        /// differs from the current one. An Id above zero means the lookup found it. Escape calls
        /// CerrarFormulario with preguntarSiempre set, so confirmation is requested even with no
        /// payments.
        /// </summary>
        private void txtCodCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case ((char)Keys.Enter):
                    e.Handled = true;
                    if (txtCodEntidad.Text != "")
                    {
                        if (NuevaOrdenPago.Entidad != null)
                        {
                            if (!txtCodEntidad.Text.Equals(NuevaOrdenPago.Entidad.Codigo))
                            {
                                Entidad entidad = new Entidad(txtCodEntidad.Text);
                                if (entidad.Id > 0)
                                {
                                    NuevaOrdenPago.Entidad = entidad;
                                    LeerDatosEntidad();
                                }
                            }
                        }
                        else
                        {
                            Entidad entidad = new Entidad(txtCodEntidad.Text);
                            if (entidad.Id > 0)
                            {
                                NuevaOrdenPago.Entidad = entidad;
                                LeerDatosEntidad();
                            }
                        }
                    }

                    txtCodEntidad.SelectAll();
                    break;
                case ((char)Keys.Escape):
                    CerrarFormulario(false, true);
                    break;
            }
        }

        /// <summary>
        /// An empty CUIT box opens the search dialog instead. When TryParse fails, cuitIngresado is
        /// 0, so the check for a value above zero also skips non-numeric text. A reload happens
        /// only when the text differs from the current entity's CUIT.
        /// </summary>
        private void txtCUIT_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case ((char)Keys.Enter):
                    e.Handled = true;
                    if (txtCUIT.Text == "")
                    {
                        BuscarEntidad();
                    }
                    else
                    {
                        if (NuevaOrdenPago.Entidad != null)
                        {
                            long cuit = NuevaOrdenPago.Entidad.Cuit;
                            if (!txtCUIT.Text.Equals(cuit.ToString()))
                            {
                                long cuitIngresado;
                                bool esnumero = Int64.TryParse(txtCUIT.Text, out cuitIngresado);
                                if (cuitIngresado > 0)
                                {
                                    Entidad entidad = new Entidad(cuitIngresado);
                                    if (entidad.Id > 0)
                                    {
                                        NuevaOrdenPago.Entidad = entidad;
                                        LeerDatosEntidad();
                                    }
                                }
                            }
                        }
                        else
                        {
                            long cuitIngresado;
                            bool esnumero = Int64.TryParse(txtCUIT.Text, out cuitIngresado);
                            if (cuitIngresado > 0)
                            {
                                Entidad entidad = new Entidad(cuitIngresado);
                                if (entidad.Id > 0)
                                {
                                    NuevaOrdenPago.Entidad = entidad;
                                    LeerDatosEntidad();
                                }
                            }
                        }
                    }

                    txtCUIT.SelectAll();
                    break;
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

        /// <summary>
        /// The dialog is modal; a choice comes back through the entidadSeleccionada event, handled
        /// by frmBuscar_entidadSeleccionada.
        /// </summary>
        private void BuscarEntidad()
        {
            frmBuscarEntidad frmBuscar = new frmBuscarEntidad();
            frmBuscar.entidadSeleccionada += frmBuscar_entidadSeleccionada;
            frmBuscar.ShowDialog();
        }

        /// <summary>
        /// A selection with an Id of zero or below is ignored and leaves the current entity in
        /// place.
        /// </summary>
        private void frmBuscar_entidadSeleccionada(IEntidad entidad)
        {
            if (entidad.Id > 0)
            {
                NuevaOrdenPago.Entidad = (Entidad)entidad;
                LeerDatosEntidad();
            }
        }

        /// <summary>
        /// Cancel passes sinReset, so after confirmation the form closes rather than resetting.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            CerrarFormulario(true);
        }

        /// <summary>
        /// cerrar_confirmado starts false, so declining the prompt leaves it false. When there are
        /// payments or preguntarSiempre is set, the user is asked first. On "Yes", the form closes
        /// if sinReset or preguntarSiempre is set; otherwise PrepararFormulario resets it for a new
        /// entry. With no payments and no forced prompt, the form closes at once.
        /// </summary>
        private void CerrarFormulario(bool sinReset = false, bool preguntarSiempre = false)
        {
            cerrar_confirmado = false;

            if (dgvPagos.Rows.Count > 0 | preguntarSiempre)
            {
                if (MessageBox.Show(Mensajes.Cancelar.Replace("#", "este comprobante"), Mensajes.MensajesAlerta.MensajeTitulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    cerrar_confirmado = true;
                    if (sinReset)
                    {
                        Close();
                    }
                    else if (preguntarSiempre)
                    {
                        Close();
                    }
                    else
                    {
                        PrepararFormulario();
                    }
                }
            }
            else
            {
                cerrar_confirmado = true;
                Close();
            }
        }
    }
}
