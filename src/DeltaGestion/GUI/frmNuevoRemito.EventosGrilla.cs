/*
 * Drives editing of the document grid dgvDocumento. Numeric columns accept only digits and
 * separators, and typed text is written into the current cell on each keystroke. Changes to
 * quantity, price, rate or discount columns recompute totals. Double clicks and Enter start,
 * continue or end editing. The shared editando flag decides how clicks and cell entry behave, and
 * it is cleared here when the last row is removed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : FormEx
    {
        /// <summary>
        /// A row counts as empty only when its Cantidad cell value is null; other cells are
        /// ignored, and an empty string still counts as data.
        /// </summary>
        private bool filaSinDatos(int rowIndex)
        {
            bool filaSinDatos = true;
            foreach (DataGridViewCell col in dgvDocumento.Rows[rowIndex].Cells)
            {
                if (ColumnasSimple.Cantidad.Equals(col.OwningColumn.Name))
                {
                    if (col.Value != null)
                    {
                        filaSinDatos = false;
                    }
                }
            }
            return filaSinDatos;
        }

        /// <summary>
        /// True gives the editable window colours, and false gives the greyed control colours to
        /// the whole grid's default style.
        /// </summary>
        private void coloresEdicion(bool estado)
        {
            if (estado)
            {
                dgvDocumento.DefaultCellStyle.BackColor = SystemColors.Window;
                dgvDocumento.DefaultCellStyle.ForeColor = SystemColors.WindowText;
            }
            else
            {
                dgvDocumento.DefaultCellStyle.BackColor = SystemColors.Control;
                dgvDocumento.DefaultCellStyle.ForeColor = SystemColors.ControlText;
            }
        }

        private void dgDocumento_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one editing control across cells, so handlers are detached first;
            // otherwise a numeric filter would stay on a plain text column, or handlers would pile
            // up and fire several times.
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
            e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);
            // Filtering applies only to columns whose format equals one of the three configured
            // numeric or percentage formats.
            if (((dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoNumericoEmpresa) ||
                (dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoPorcentual) ||
                (dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoPorcentualCorto)) &&
                (e.Control != null))
            {
                if (e.Control as TextBox != null)
                {
                    // Removing before adding keeps exactly one subscription of each handler on the
                    // reused text box.
                    e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                    e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);
                    e.Control.KeyPress += new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                    e.Control.TextChanged += new EventHandler(dgvTextBox_TextChanged);
                }
            }
            // For combo box cells the editing control is cast to ComboBox to hook selection and
            // key preview.
            if (dgvDocumento.CurrentCell as DataGridViewComboBoxCell != null)
            {
                ((ComboBox)e.Control).SelectedIndexChanged -= new EventHandler(dgvComboBox_SelectedIndexChanged);
                ((ComboBox)e.Control).PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvComboBox_PreviewKeyDown);
                if (e.Control != null)
                {
                    ((ComboBox)e.Control).SelectedIndexChanged += new EventHandler(dgvComboBox_SelectedIndexChanged);
                    ((ComboBox)e.Control).PreviewKeyDown += new PreviewKeyDownEventHandler(dgvComboBox_PreviewKeyDown);
                }
            }
        }

        private void dgvTextBox_TextChanged(object sender, EventArgs e)
        {
            if (sender as TextBox != null)
            {
                // Copying the text on every change raises CellValueChanged while the user types,
                // so totals update before the edit is committed.
                dgvDocumento.CurrentCell.Value = ((DataGridViewTextBoxEditingControl)sender).Text;
            }
        }

        private void dgvComboBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Escape, and Tab inside the TasaIVA column, both send the TeclasComboBox key sequence
            // to the grid.
            if (e.KeyValue == (int)Keys.Escape)
            {
                SendKeys.Send(TeclasComboBox);
            }
            if ((frmNuevoRemito.TasaIVA.Equals(dgvDocumento.CurrentCell.OwningColumn.Name)))
            {
                if (e.KeyCode == Keys.Tab)
                {
                    SendKeys.Send(TeclasComboBox);
                }
            }
        }

        private void dgvComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void ColumnaNumerica_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Rejects every character that is not a digit, a control key, '.' or ',';
            // char.IsNumber also accepts other Unicode numeric characters.
            if (!char.IsNumber(e.KeyChar) &                   //Es numero?
                !char.IsControl(e.KeyChar) &                  //Backspace, return, etc
                e.KeyChar != '.' &                            //Punto (.)
                e.KeyChar != ',')                             //Coma (,)
            {
                e.Handled = true;
            }
            else if (e.KeyChar == ',')
            {
                // A comma is replaced by a dot, so typing "3,5" leaves "3.5" in the cell.
                e.KeyChar = '.';
            }
        }

        private void dgDocumento_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // While editing, entering a cell opens its editor at once with the content selected,
            // so the user can type over it without clicking again.
            if (editando)
            {
                if (!dgvDocumento.IsCurrentCellInEditMode)
                {
                    dgvDocumento.BeginEdit(true);
                }
            }
        }

        private void dgDocumento_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report -1 as an index and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (dgvDocumento[e.ColumnIndex, e.RowIndex].ReadOnly)
            {
                return;
            }
            // The checks run in order: a first double click starts editing, one on the Articulo
            // column opens the article search for that row, and one on a saved document (Id above
            // zero) cancels editing and locks the row again.
            if (!this.editando)
            {
                comenzarEdicion(true);
                return;
            }
            if ((editando) & (ColumnasSimple.Articulo.Equals(dgvDocumento.Columns[e.ColumnIndex].Name)))
            {
                BuscarArticulo(e.RowIndex);
                return;
            }
            if ((editando) & (NuevoRemito.Id > 0))
            {
                cancelarEdicion();
                dgvDocumento.Rows[e.RowIndex].ReadOnly = true; //regresa la fila a solo lectura
                return;
            }
        }

        private void dgDocumento_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string columna = dgvDocumento.Columns[e.ColumnIndex].Name;
            // Only these five columns trigger recalculation, and calcularTotales receives the
            // column name to know which value changed.
            if ((ColumnasSimple.Cantidad.Equals(columna)) ||
                (ColumnasSimple.Precio.Equals(columna)) ||
                (frmNuevoRemito.TasaIVA.Equals(columna)) ||
                (ColumnasSimple.PorcBonificacion.Equals(columna)) ||
                (ColumnasSimple.ImporteBonif.Equals(columna)))
            {
                calcularTotales(columna);
            }
        }

        private void dgDocumento_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (editando)
            {
                // Deleting the last row leaves edit mode, since no row remains to edit.
                if (dgvDocumento.Rows.Count == 0)
                {
                    editando = false;
                }
            }
        }

        private void dgDocumento_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a double click on blank grid area, outside any cell or header, adds or edits
            // items.
            if (dgvDocumento.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                editarItems();
            }
        }

        private void editarItems()
        {
            // An empty grid gets its first row and focus on its first cell, then editing starts
            // without the item-limit or validation checks.
            if (dgvDocumento.Rows.Count == 0)
            {
                int indice = dgvDocumento.Rows.Add();
                dgvDocumento.CurrentCell = dgvDocumento.Rows[0].Cells[0];
                comenzarEdicion(true);
                return;
            }
            if (!editando)
            {
                if (PuedeAgregarMasItems())
                {
                    // A new row is added only when the current row validates; if it does not,
                    // focus still moves to the existing last row, so that row is edited again.
                    if (validarFilaActual())
                    {
                        int indice = dgvDocumento.Rows.Add();
                    }
                    dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumento.Rows.Count - 1].Cells[0];
                    comenzarEdicion(true);
                }
            }
        }

        private void dgDocumento_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on blank area sends TeclasClickGrilla while editing and clears the selection
            // otherwise.
            if (dgvDocumento.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                if (editando)
                {
                    SendKeys.Send(TeclasClickGrilla);
                }
                else
                {
                    deseleccionarItems();
                }
            }
        }

        private void cmbPais_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                // Enter is swallowed so the combo box does not act on it, and the country code is
                // set before item editing starts.
                e.Handled = true;
                SetearCodigoPais();
                editarItems();
            }
        }

        private void KeyDown_Cancelar_Teclas(object sender, KeyEventArgs e)
        {
            // Every key except Escape is marked handled and suppressed, so Escape alone reaches
            // the control.
            if (e.KeyCode != Keys.Escape)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void btnGrabarDocumento_Click(object sender, EventArgs e)
        {
            GuardarDocumento(true);
        }
    }
}
