using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmAgregarEditarServicioRecurrente2 : FormEx
    {
        #region Grilla
        /// <summary>
        /// Fills the grid with the service's lines. With limpiar_grilla the rows already shown are
        /// dropped first. Each line is written by CompletarDatosArticulo, then its quantity.
        /// </summary>
        private void CargarItemsServicio(bool limpiar_grilla)
        {
            if (limpiar_grilla)
                dgvServicio.Rows.Clear();
            if (servicio == null || servicio.Items == null)
                return;

            foreach (ServicioRecurrenteItem item in servicio.Items)
            {
                Articulo articulo = item.Id_articulo > 0
                    ? new Articulo(item.Id_articulo, servicio.Entidad != null ? servicio.Entidad.Lista_precio : null)
                    : new Articulo() { Descripcion = item.Texto };
                int fila = dgvServicio.Rows.Add();
                CompletarDatosArticulo(fila, articulo, item);
                dgvServicio.Rows[fila].Cells["cantidad"].Value = item.Cantidad;
            }
            calcularTotales();
        }

        /// <summary>
        /// Total = quantity x net price, less the discount percentage, for every line that has
        /// those columns. The flag keeps the CellValueChanged it raises from starting it again.
        /// </summary>
        private void calcularTotales()
        {
            if (_calculoEnCurso)
                return;
            if (!dgvServicio.Columns.Contains("Cantidad") || !dgvServicio.Columns.Contains("Precio_Neto") || !dgvServicio.Columns.Contains("Total"))
                return;
            _calculoEnCurso = true;
            try
            {
                foreach (DataGridViewRow row in dgvServicio.Rows)
                {
                    if (row.IsNewRow)
                        continue;
                    decimal cantidad = 0, precio = 0, descuento = 0;
                    decimal.TryParse(Convert.ToString(row.Cells["Cantidad"].Value), out cantidad);
                    decimal.TryParse(Convert.ToString(row.Cells["Precio_Neto"].Value), out precio);
                    if (dgvServicio.Columns.Contains("Descuento"))
                        decimal.TryParse(Convert.ToString(row.Cells["Descuento"].Value), out descuento);
                    row.Cells["Total"].Value = Utils.redondear(cantidad * precio * (100 - descuento) / 100, Configuracion.Parametros.Decimales_n);
                }
            }
            finally
            {
                _calculoEnCurso = false;
            }
        }

        /// <summary>
        /// Yellow selection marks edit mode, as on the inventory delivery note grid; leaving edit
        /// mode restores the system highlight colours.
        /// </summary>
        private void coloresEdicion(bool estado)
        {
            if (estado)
            {
                dgvServicio.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Yellow;
                dgvServicio.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            }
            else
            {
                dgvServicio.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                dgvServicio.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            }
        }

        /// <summary>
        /// True when no cell of the row holds a value.
        /// </summary>
        private bool filaSinDatos(int rowIndex)
        {
            foreach (DataGridViewCell celda in dgvServicio.Rows[rowIndex].Cells)
            {
                if (celda.Value != null && !string.IsNullOrEmpty(celda.Value.ToString()))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Whether the given row, or the current one when none is given, is the last line (the
        /// grid's new-row placeholder is not counted).
        /// </summary>
        private bool ultimaFila(int currentIndexRow = -1)
        {
            int filas = dgvServicio.Rows.Count - (dgvServicio.AllowUserToAddRows ? 1 : 0);
            if (filas <= 1)
                return true;
            if (currentIndexRow < 0)
                currentIndexRow = dgvServicio.CurrentRow.Index;
            return currentIndexRow + 1 >= filas;
        }

        /// <summary>
        /// The current line is accepted only when it holds some data.
        /// </summary>
        private bool validarFilaActual()
        {
            if (dgvServicio.CurrentRow == null || dgvServicio.CurrentRow.IsNewRow)
                return true;
            return !filaSinDatos(dgvServicio.CurrentRow.Index);
        }

        /// <summary>
        /// Adds a line after a valid current one and puts the cursor on its first visible cell.
        /// </summary>
        private void agregarFila()
        {
            if (!validarFilaActual())
                return;
            calcularTotales();
            int fila = dgvServicio.Rows.Add();
            DataGridViewColumn primera = dgvServicio.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            if (primera != null)
                dgvServicio.CurrentCell = dgvServicio.Rows[fila].Cells[primera.Index];
        }

        /// <summary>
        /// Moves to the next line, adding one when the current line is the last.
        /// </summary>
        private void avanzarFila()
        {
            if (ultimaFila())
            {
                agregarFila();
                return;
            }
            DataGridViewColumn primera = dgvServicio.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            if (primera != null)
                dgvServicio.CurrentCell = dgvServicio.Rows[dgvServicio.CurrentRow.Index + 1].Cells[primera.Index];
        }

        /// <summary>
        /// Asks and removes the current line. A stored line (id above 0) is kept in
        /// items_removidos so saving deletes it.
        /// </summary>
        private void confirmar_y_borrar()
        {
            if (MessageBox.Show("¿Quitar el ítem seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            if (editando)
                cancelarEdicion();
            DataGridViewRow row = dgvServicio.CurrentRow;
            if (row == null || row.IsNewRow)
                return;
            int id = 0;
            if (dgvServicio.Columns.Contains("id"))
                int.TryParse(Convert.ToString(row.Cells["id"].Value), out id);
            if (id > 0)
                items_removidos.Add(new ServicioRecurrenteItem() { Id = id, Id_servicio = servicio.Id });
            dgvServicio.Rows.Remove(row);
            calcularTotales();
        }

        /// <summary>
        /// Drops the last line when it is empty.
        /// </summary>
        private void RemoverUltimoEnBlanco()
        {
            int fila = dgvServicio.Rows.Count - 1;
            if (fila >= 0 && dgvServicio.Rows[fila].IsNewRow)
                fila--;
            if (fila > 0 && filaSinDatos(fila))
                dgvServicio.Rows.RemoveAt(fila);
        }
        #endregion

        #region Eventos de la grilla
        private void dgDocumento_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (editando && !dgvServicio.ReadOnly)
                dgvServicio.BeginEdit(true);
        }

        private void dgDocumento_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || edicionCancelada || dgvServicio[e.ColumnIndex, e.RowIndex].ReadOnly)
                return;
            comenzarEdicion();
        }

        private void dgDocumento_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (dgvServicio.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None && !edicionCancelada)
                editarItems();
        }

        private void dgDocumento_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Dates are shown without the time part.
            if (e.Value is DateTime)
            {
                e.Value = ((DateTime)e.Value).ToShortDateString();
                e.FormattingApplied = true;
            }
        }

        private void dgvDocumento_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // A date cell must hold a date or be left empty.
            if (editando && dgvServicio.Columns[e.ColumnIndex].ValueType == typeof(DateTime))
            {
                DateTime fecha;
                string texto = Convert.ToString(e.FormattedValue);
                if (!string.IsNullOrEmpty(texto) && !DateTime.TryParse(texto, out fecha))
                    e.Cancel = true;
            }
        }

        private void dgDocumento_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                calcularTotales();
        }

        private void dgvDocumento_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A value that does not fit the cell is rejected without the grid's default dialog.
            e.ThrowException = false;
        }

        private void dgDocumento_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            PosicionarCursorCelda();
        }

        private void dgvDocumento_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            calcularTotales();
        }

        private void dgDocumento_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (editando && dgvServicio.Rows.Count == 0)
                editando = false;
        }

        private void dgvDocumento_Leave(object sender, EventArgs e)
        {
            // Runs after the focus change finishes, like the document entry screen.
            BeginInvoke(new Action(ResetEditingState));
        }
        #endregion

        #region Otros controles
        /// <summary>
        /// "Primera" (never invoiced) turns off the date picker of its own group.
        /// </summary>
        private void chkNunca_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == chkNuncaUltimaFactura)
                dtpFechaUltimaFactura.Enabled = !chkNuncaUltimaFactura.Checked;
            else if (sender == chkNuncaUltimoHasta)
                dtpFechaUltimoHasta.Enabled = !chkNuncaUltimoHasta.Checked;
        }

        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            dgvServicio.AllowUserToResizeColumns = true;
            MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvServicio.Columns));
        }
        #endregion
    }
}
