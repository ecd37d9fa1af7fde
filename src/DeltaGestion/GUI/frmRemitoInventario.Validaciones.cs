/*
 * Handles the item grid and Enter-key flow of an inventory dispatch form, and checks its rows.
 * Pressing Enter in the sale-condition combo or the manual-print box moves the user into item
 * editing, through editarItems or comenzarEdicion, with the editando flag guarding against a
 * second start. validarFilaActual checks the grid's last row: a valid article code, the article's
 * stock-control flag and the stock on hand, showing a dialog for each rejection.
 * RemoverUltimoEnBlanco drops a trailing empty row, and actualizarTipoEmision closes the form when
 * the country setting or the point-of-sale list rule it out.
 */
#pragma warning disable 168, 219, 219, 414, 219, 168, 219, 219, 219, 219, 219, 168, 219, 219, 219, 219

namespace DeltaGestion.GUI
{
    using System;
    using System.Data.Sql;
    using System.Windows.Forms;


    using MySqlX.XDevAPI;
    using System.Data.Common;
    using DeltaGestion.Objetos;
    using ExcelDataReader;

    public partial class frmRemitoInventario : FormEx
    {
        private void dgDocumento_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }

        /// <summary>
        /// Scans the combo cell's items for the unit whose Id equals the cell value converted to
        /// Int16, and returns null when none matches. A null value converts to 0, and a value above
        /// 32767 throws on conversion.
        /// </summary>
        private UnidadMedida UnidadSeleccionada(DataGridViewCell celda)
        {
            UnidadMedida seleccionada = null;
            foreach (UnidadMedida u in ((DataGridViewComboBoxCell)celda).Items)
            {
                if (Convert.ToInt16(celda.Value) == u.Id)
                {
                    seleccionada = u;
                    break;
                }
            }
            return seleccionada;
        }

        /// <summary>
        /// Enter only opens item editing when the new document's entity has a positive Id;
        /// otherwise it warns and stays put.
        /// </summary>
        private void cmbCondicionVenta_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                if (NuevoDocumento.Entidad.Id > 0)
                {
                    editarItems();
                }
                else
                {
                    Mensajes.mostrarMensaje("debe seleccionar un tipo de documento valido.");
                }
            }
        }

        /// <summary>
        /// Both checks close the form. The country check has no return, so after Close the
        /// point-of-sale check still runs. The Yes/No answers are not read.
        /// </summary>
        private void actualizarTipoEmision()
        {
            if (Configuracion.Pais != 1)
            {
                DialogResult result = Mensajes.mostrarMensaje("No se detecta ningún CAE válido. Debe verificar tanto la fecha de solicitud como el numero de emisor. para el pais " +
                    Configuracion.Paises_Sistema[Configuracion.Pais] + Environment.NewLine + Environment.NewLine + "Cancelar facturación?",
                    Mensajes.TituloAdventencia, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                Close();
            }

            if (puntos_de_venta.Count < 1)
            {
                DialogResult result = Mensajes.mostrarMensaje("No existe ningún punto de venta, o el punto de venta " +
                    " no tiene asociados operaciones validas.", Mensajes.TituloAdventencia, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                Close();
                return;
            }
        }

        private void dgvDocumento_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void dgvDocumento_Leave(object sender, EventArgs e)
        {
            // BeginInvoke defers ClearEditingState until the Leave event has finished, so the
            // grid's focus change completes first.
            BeginInvoke(new Action(ClearEditingState));
        }

        private void RemoverUltimoEnBlanco()
        {
            if (dgvDocumento.Rows.Count > 1)
            {
                // Count - 2 is the second-to-last row. With 3 rows, row 1 is checked. The row
                // counts as blank only if Codigo, Descripcion and StockActualArt are all null.
                // Empty strings, as LimpiarRow writes, keep the row.
                int i = dgvDocumento.Rows.Count - 2;
                Boolean ultimoEnBlanco = true;
                if (ultimoEnBlanco && dgvDocumento.Rows[i].Cells["Codigo"].Value != null)
                {
                    ultimoEnBlanco = false;
                }

                if (ultimoEnBlanco && dgvDocumento.Rows[i].Cells["Descripcion"].Value != null)
                {
                    ultimoEnBlanco = false;
                }

                if (ultimoEnBlanco && dgvDocumento.Rows[i].Cells["StockActualArt"].Value != null)
                {
                    ultimoEnBlanco = false;
                }

                // Any exception from RemoveAt is swallowed, and the row simply stays.
                try
                {
                    if (ultimoEnBlanco)
                    {
                        dgvDocumento.Rows.RemoveAt(i);
                    }
                }
                catch { }
            }
        }

        private void chkA4Completa_CheckedChanged(object sender, EventArgs e)
        {
            // Each toggle saves the whole configuration at once.
            Configuracion.FacturadorPresupuestoA4Completa = chkA4Completa.Checked;
            Configuracion.GuardarConfiguracion();
        }

        private void comportamientoCódigoDeBarrasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComportamientoBarcode comportamientoForm = new frmComportamientoBarcode();
            DialogResult dr = comportamientoForm.ShowDialog(this, true);
        }

        private void dgvDocumento_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

        }

        /// <summary>
        /// Returns true unless a rule rejects the row. With fewer than two rows, or on any
        /// exception inside the try, it also returns true.
        /// </summary>
        private bool validarFilaActual()
        {
            if (dgvDocumento.Rows != null)
            {
                if (dgvDocumento.Rows.Count > 1)
                {
                    try
                    {
                        // This reads the grid's last row, Count - 1: the grid has no new-row line
                        // (AllowUserToAddRows is off), so that is the row just filled.
                        int r = dgvDocumento.Rows.Count - 1;
                        int idArticulo = 0;
                        decimal stockActual = 0;
                        // A non-numeric code such as "abc" leaves idArticulo at 0, which the next
                        // check rejects. A null StockActualArt leaves stockActual at 0 and
                        // triggers the no-stock prompt.
                        if (dgvDocumento.Rows[r].Cells["Codigo"].Value != null)
                            Int32.TryParse(dgvDocumento.Rows[r].Cells["Codigo"].Value.ToString(), out idArticulo);

                        if (dgvDocumento.Rows[r].Cells["StockActualArt"].Value != null)
                            decimal.TryParse(dgvDocumento.Rows[r].Cells["StockActualArt"].Value.ToString(), out stockActual);

                        if (idArticulo < 1)
                        {
                            DialogResult dr = Mensajes.mostrarMensaje("Debe seleccionar un artículo válido.", Mensajes.TituloAdventencia, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        // The article is built from its id, and its Controla_stock flag decides
                        // whether the row may move stock at all.
                        Articulo a = new Articulo(idArticulo);
                        if (!a.Controla_stock)
                        {
                            DialogResult dr = Mensajes.mostrarMensaje("Este producto no controla stock, si desea descontar stock debe modificar la configuracion de este producto antes.", Mensajes.TituloAdventencia, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        // Zero or negative stock rejects the row unless the user confirms with OK
                        // in the OK/Cancel dialog.
                        if (stockActual <= 0)
                        {
                            DialogResult dr = Mensajes.mostrarMensaje("Está cargando un producto sin stock,¿Está seguro que desea cargar este producto sin stock?.", Mensajes.TituloAdventencia, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                            if (dr != DialogResult.OK)
                                return false;
                        }
                    }
                    catch
                    {

                    }

                }
            }

            return true;
        }

        /// <summary>
        /// Writes empty strings, not null, so RemoverUltimoEnBlanco no longer sees this row as
        /// blank.
        /// </summary>
        private void LimpiarRow (int rowIndex)
        {
            dgvDocumento.Rows[rowIndex].Cells["Codigo"].Value = String.Empty;
            dgvDocumento.Rows[rowIndex].Cells["Descripcion"].Value = String.Empty;
        }

        private void dgvDocumento_RowLeave(object sender, DataGridViewCellEventArgs e)
        {

        }

  
        /// <summary>
        /// With two or more rows, Enter selects the first cell of the second-to-last row and starts
        /// editing if none is active. With fewer rows it falls through to editarItems.
        /// </summary>
        private void txtImpresoManual_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                if (dgvDocumento.Rows != null)
                {
                    if (dgvDocumento.Rows.Count > 1)
                    {
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumento.Rows.Count - 2].Cells[0];
                        if (!editando)
                        {
                            comenzarEdicion();
                        }
                        return;
                    }
                }
                editarItems();
            }
        }

        /// <summary>
        /// Releases the designer's component container before the base form disposes its own
        /// resources.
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
