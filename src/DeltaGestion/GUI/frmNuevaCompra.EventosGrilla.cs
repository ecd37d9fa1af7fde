/*
 * Handles the purchase document grid's events and holds two validation helpers for saving. When a
 * cell starts editing, its editor gets handlers: numeric and percentage columns get a key filter
 * and live text sync, and combo cells get selection and key handlers. Combo selections write a
 * unit price or a tax percentage into the current row, and unit prices are also kept in
 * `precios_items` by row index. Clicks and double-clicks on the grid start editing, add rows or
 * open the article search, all gated by the shared `editando` flag. Every cell value change
 * recalculates the totals.
 */
#region Usings

using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using DeltaGestion.Objetos;

#endregion

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        /// <summary>
        /// The grid reuses editing controls from cell to cell, so handlers are removed before being
        /// added; otherwise each edit would stack another subscription and the handlers would fire
        /// several times per keystroke.
        /// </summary>
        private void dgDocumento_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= ColumnaNumerica_KeyPress;
            e.Control.TextChanged -= dgvTextBox_TextChanged;

            // Only columns whose format equals one of the three configured numeric or percentage
            // formats get the key filter and text sync.
            if (dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoNumericoEmpresa
                || dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoPorcentual
                || dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoPorcentualCorto)
            {
                if (e.Control != null)
                {
                    DataGridViewTextBoxEditingControl txtColInfo = e.Control as DataGridViewTextBoxEditingControl;
                    if (txtColInfo != null)
                    {
                        txtColInfo.KeyPress -= ColumnaNumerica_KeyPress;
                        txtColInfo.TextChanged -= dgvTextBox_TextChanged;
                        txtColInfo.KeyPress += new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                        txtColInfo.TextChanged += dgvTextBox_TextChanged;
                    }
                }
            }

            // Combo cells use the same remove-then-add pattern, so each handler stays subscribed
            // once.
            if (dgvDocumento.CurrentCell is DataGridViewComboBoxCell)
            {
                DataGridViewComboBoxEditingControl comboBox = (DataGridViewComboBoxEditingControl)e.Control;
                comboBox.SelectedIndexChanged -= dgvComboBox_SelectedIndexChanged;
                comboBox.PreviewKeyDown -= dgvComboBox_PreviewKeyDown;

                if (e.Control != null)
                {
                    comboBox.SelectedIndexChanged += new EventHandler(dgvComboBox_SelectedIndexChanged);
                    comboBox.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvComboBox_PreviewKeyDown);
                }
            }
        }

        /// <summary>
        /// Copies the editor text into the cell on every change instead of waiting for the edit to
        /// commit. Setting `Value` raises `CellValueChanged`, so the totals follow the typing.
        /// </summary>
        private void dgvTextBox_TextChanged(object sender, EventArgs e)
        {
            if (sender is DataGridViewTextBoxEditingControl)
            {
                dgvDocumento.CurrentCell.Value = ((DataGridViewTextBoxEditingControl)sender).Text;
            }
        }

        /// <summary>
        /// Tab in any combo, and Enter in the column named 98076, are both answered by sending the
        /// same key sequence through `SendKeys`.
        /// </summary>
        private void dgvComboBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Tab) 
            {
                SendKeys.Send("211208"); 
            }

            if (dgvDocumento.CurrentCell.OwningColumn.Name == "98076")
            {
                if ((int)e.KeyData == (int)Keys.Enter)
                {
                    SendKeys.Send("211208");
                }
            }
        }

        /// <summary>
        /// For column 98083, a unit with a nonzero `Precio_venta` sets column 120997 of the current
        /// row and records the price in `precios_items`, overwriting any earlier entry for that
        /// row. For example, picking a unit priced 150 on row 2 sets that cell to 150 and
        /// `precios_items[2]` to 150. A zero price changes neither. For column 98076, the selected
        /// IVA's `Porcentaje` is written into that same cell.
        /// </summary>
        private void dgvComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)sender;
            if (cb != null)
            {
                if (cb.SelectedItem != null)
                {
                    string codigo = dgvDocumento.CurrentCell.OwningColumn.Name;
                    if (codigo == "98083" || codigo == "98076")
                    {
                        if (codigo == "98083" && ((UnidadMedida)cb.SelectedItem).Precio_venta != 0)
                        {
                            int indice_fila = dgvDocumento.CurrentCell.RowIndex;
                            decimal precioNuevo = ((UnidadMedida)cb.SelectedItem).Precio_venta;
                            dgvDocumento.Rows[indice_fila].Cells["120997"].Value = precioNuevo;
                            if (!precios_items.ContainsKey(indice_fila))
                            {
                                precios_items.Add(indice_fila, precioNuevo);
                            }
                            else
                            {
                                precios_items[indice_fila] = precioNuevo;
                            }
                        }
                        else if (codigo == "98076")
                        {
                            dgvDocumento.Rows[dgvDocumento.CurrentCell.RowIndex].Cells["98076"].Value = ((IVA)cb.SelectedItem).Porcentaje;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Digits, control characters, '-', ',' and '.' pass through. Any other character is
        /// swallowed, except the one whose code equals `Keys.Decimal`, which passes and is
        /// rewritten as ','.
        /// </summary>
        private void ColumnaNumerica_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || e.KeyChar == '-') &&
                !((e.KeyChar == ',' || e.KeyChar == '.')))
            {

                e.Handled = (e.KeyChar != (char)Keys.Decimal);
                return;
            }


            if (e.KeyChar == (char)Keys.Decimal)
                e.KeyChar = ',';
        }

        /// <summary>
        /// While editing, entering a cell opens its editor at once with the content selected, so
        /// the user can type straight over it.
        /// </summary>
        private void dgDocumento_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (editando)
            {
                if (!dgvDocumento.IsCurrentCellInEditMode)
                {
                    dgvDocumento.BeginEdit(true);
                }
            }
        }

        /// <summary>
        /// Header clicks (index -1) and button cells are ignored. Outside edit mode, a double-click
        /// on any column except 113487 starts editing. In edit mode, column 97406 opens the article
        /// search for that row. Any other column, when the document is already saved (Id &gt; 0),
        /// cancels editing and selects the row.
        /// </summary>
        private void dgDocumento_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (dgvDocumento[e.ColumnIndex, e.RowIndex] is System.Windows.Forms.DataGridViewButtonCell)
            {
                return;
            }


            if (!editando)
            {
                if (dgvDocumento.Columns[e.ColumnIndex].Name != "113487")
                {
                    comenzarEdicion(true);
                    return;
                }
            }
            if (editando)
            {
                if (dgvDocumento.Columns[e.ColumnIndex].Name == "97406")
                {
                    BuscarArticulo(e.RowIndex);
                    return;
                }
            }
            if (editando)
            {
                if (this.NuevoDocumento.Id > 0)
                {
                    cancelarEdicion();
                    dgvDocumento.Rows[e.RowIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// Every cell change recalculates the totals, including each keystroke pushed in by
        /// `dgvTextBox_TextChanged`.
        /// </summary>
        private void dgDocumento_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            calcularTotales();
        }

        /// <summary>
        /// Removing the last row ends edit mode, so the flag does not stay set on an empty grid.
        /// </summary>
        private void dgDocumento_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (editando)
            {
                if (dgvDocumento.Rows.Count == 0)
                {
                    this.editando = false;
                }
            }
        }

        /// <summary>
        /// A double-click on empty grid area, outside any cell or header, goes to `editarItems`.
        /// </summary>
        private void dgDocumento_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (dgvDocumento.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                editarItems(); 
            }
        }


        /// <summary>
        /// On an empty grid, adds a row, puts the cursor in its first cell and starts editing.
        /// Otherwise it acts only when not already editing and `PuedeAgregarMasItems` allows it. A
        /// new row is added only if the current row validates, and the cursor then goes to the
        /// first cell of the last row. If the current row is invalid, no row is added and the
        /// cursor lands on the existing last row.
        /// </summary>
        private void editarItems()
        {
            if (dgvDocumento.Rows.Count == 0)
            {
                int indice = this.dgvDocumentoRowsAdd();
                dgvDocumento.CurrentCell = dgvDocumento.Rows[0].Cells[0];
                comenzarEdicion(true);
            }
            else
            {
                if (!editando)
                {
                    if (this.PuedeAgregarMasItems())
                    {
                        if (validarFilaActual())
                        {
                            dgvDocumentoRowsAdd();
                        }

                        dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumento.Rows.Count - 1].Cells[0];
                        comenzarEdicion(true);
                    }
                }
            }
        }

        /// <summary>
        /// A click on empty area sends a key sequence while editing, and deselects items otherwise.
        /// </summary>
        private void dgDocumento_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvDocumento.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                if (editando)
                {
                    SendKeys.Send("211611");
                }
                else
                {
                    deseleccionarItems();
                }
            }
        }

        /// <summary>
        /// Swallows every key except Delete for the control it is attached to.
        /// </summary>
        private void KeyDown_Cancelar_Teclas(object sender, KeyEventArgs e)
        {
            if ((int)(e.KeyData) != (int)(Keys.Delete))
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }

        private void btnGrabarDocumento_Click(object sender, EventArgs e)
        {
            GuardarDocumento(true);
        }


        /// <summary>
        /// Returns true only for document type 6 whose selected condition has 0 `Dias` and a
        /// nonzero `Pendiente`. Any exception leaves the result false.
        /// </summary>
        private bool CondicionVentaRequierePagoContado()
        {
            bool requierePagoContado = false;

            try
            {
                if (NuevoDocumento.Tipo_docum == 6)
                {
                    if (cmbCondicionVenta.SelectedItem is CondicionVenta)
                    {
                        if (((CondicionVenta)cmbCondicionVenta.SelectedItem).Dias == 0
                            && NuevoDocumento.Pendiente != 0.0M)
                        {
                            requierePagoContado = true;
                        }
                    }
                }
            }
            catch { }

            return requierePagoContado;

        }

        /// <summary>
        /// A CUIT of 0 returns false without a lookup. Otherwise it logs the check, loads the
        /// `Entidad` by CUIT, and treats `Id` &gt; 0 as found.
        /// </summary>
        private bool ExisteProveedorFactura()
        {
            bool existe_proveedor = false;
            if (this.NuevoDocumento.Entidad_cuit == 0)
            {
                return existe_proveedor;
            }

            Configuracion.GrabarLogFacturador("Validacion de existencia de proveedor en base de datos", false, true);
            Entidad proveedor = new Entidad(this.NuevoDocumento.Entidad_cuit, false, true, true, true, true);

            if (proveedor.Id > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows a modal error dialog with only an OK button.
        /// </summary>
        private void lanzarErrorDatosProveedorFaltantes()
        {
            DialogResult result = MessageBox.Show("No se encontró registro de proveedor con este número de identificación! Ingrese un número de identificación válido e intente nuevamente", "ERROR DE VALIDACION", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
