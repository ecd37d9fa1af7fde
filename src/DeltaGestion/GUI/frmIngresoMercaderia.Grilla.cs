#region USING DIRECTIVES

using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using DeltaGestion.GUI;
using DeltaGestion.Objetos;

#endregion

namespace DeltaGestion.GUI
{
    public partial class frmIngresoMercaderia : FormEx
    {

        #region METODOS DATAGRIDVIEW DGVDOCUMENTO

        private Boolean ultimaFila()
        {
            // True when the current cell is in the grid's last row; with no current cell this
            // throws.
            if (dgvDocumento.CurrentCell.RowIndex + 1 == dgvDocumento.Rows.Count)
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }

        private Int32 agregarFila(Boolean valida_fila = true)
        {
            Boolean anyadir_fila = true;

            if (valida_fila == true)
            {
                // When validation is requested and fails, no row is added and the current row
                // index is returned unchanged.
                if (!validarFilaActual())
                {
                    anyadir_fila = false;
                }
            }

            // SI LA FILA ACTUAL ES VALIDA ENTONCES AGREGAMOS UNA NUEVA
            if (anyadir_fila == true)
            {
                // AGREGAMOS UNA NUEVA FILA AL GRID
                dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumento.Rows.Add()].Cells[Columnas.CodigoArticulo];
            }

            // Returns the index of the new row, or of the current row when none was added.
            return (dgvDocumento.CurrentCell.RowIndex);
        }

        private void siguienteFila()
        {
            // Throws when the current row is already the last one.
            dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumento.CurrentCell.RowIndex + 1].Cells[Columnas.CodigoArticulo];
        }

        private Boolean filaSinDatos(Int32 rowIndex)
        {
            Boolean fila_sin_datos = true;

            foreach (DataGridViewCell cell in dgvDocumento.Rows[rowIndex].Cells)
            {
                // Only colCodigo decides emptiness; values in the other columns are ignored.
                if (cell.OwningColumn.Name == "colCodigo")
                {
                    if (cell.Value != null)
                    {
                        fila_sin_datos = false;
                    }
                }
            }

            return (fila_sin_datos);
        }

        private void coloresEdicion(Boolean estado)
        {
            if (estado == true)
            {
                // Lavender marks selection while editing; false restores the system highlight
                // colours.
                dgvDocumento.DefaultCellStyle.SelectionBackColor = Color.Lavender;
                dgvDocumento.DefaultCellStyle.SelectionForeColor = Color.Black;
                return;
            }

            dgvDocumento.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            dgvDocumento.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
        }

        #region CONTROLES DATAGRIDVIEW DGVDOCUMENTO

        private void dgDocumento_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
            e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);

            // Handlers are detached first because the grid reuses one editing control across
            // cells, so a cell that fails this test never keeps the numeric filter from an earlier
            // cell.
            if (dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoNumericoEmpresa || dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoPorcentual)
            {
                if (e.Control != null)
                {
                    if (e.Control as TextBox != null)
                    {
                        // Removing before adding keeps exactly one subscription each time editing
                        // restarts on a numeric cell; without it every edit would fire the
                        // handlers once more.
                        e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                        e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);

                        e.Control.KeyPress += new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                        e.Control.TextChanged += new EventHandler(dgvTextBox_TextChanged);
                    }
                }
            }

            // The cast below assumes a combo cell always shows a
            // DataGridViewComboBoxEditingControl.
            if (dgvDocumento.CurrentCell as DataGridViewComboBoxCell != null)
            {
                ((DataGridViewComboBoxEditingControl)e.Control).SelectedIndexChanged -= new EventHandler(dgvComboBox_SelectedIndexChanged);
                ((DataGridViewComboBoxEditingControl)e.Control).PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvComboBox_PreviewKeyDown);

                if (e.Control != null)
                {
                    ((DataGridViewComboBoxEditingControl)e.Control).SelectedIndexChanged += new EventHandler(dgvComboBox_SelectedIndexChanged);
                    ((DataGridViewComboBoxEditingControl)e.Control).PreviewKeyDown += new PreviewKeyDownEventHandler(dgvComboBox_PreviewKeyDown);
                }
            }
        }

        private void dgvTextBox_TextChanged(Object sender, EventArgs e)
        {
            if (sender as TextBox != null)
            {
                // The text typed so far is stored in the cell's Tag while editing.
                dgvDocumento.CurrentCell.Tag = ((DataGridViewTextBoxEditingControl)sender).Text;
            }
        }

        private void dgvComboBox_PreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape in a combo cell shows a warning here.
                MessageBox.Show("Operacion no permitida durante la edicion.");
            }
        }

        private void dgvComboBox_SelectedIndexChanged(Object sender, EventArgs e)
        {
            ComboBox combo_box = ((DataGridViewComboBoxEditingControl)sender);

            if (combo_box != null)
            {
                if (combo_box.SelectedItem != null)
                {
                    String test = dgvDocumento.CurrentCell.OwningColumn.Name;
                }
            }
        }

        private void ColumnaNumerica_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // PERMITIMOS BACKSPACE, COMA/PUNTO Y NUMEROS
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != 44 && e.KeyChar != 46)
            {
                e.Handled = true;
                return;
            }

            // SI SE OPRIME COMA ENTONCES CONVERTIMOS A PUNTO
            if (e.KeyChar == 44)
            {
                // A comma is rewritten to a point, so 12,5 is entered as 12.5 and the text holds a
                // single decimal separator character.
                e.KeyChar = (Char)46;
            }
        }

        private void dgDocumento_CellEnter(Object sender, DataGridViewCellEventArgs e)
        {
            if (editando)
            {
                try
                {
                    if (dgvDocumento.Columns[e.ColumnIndex].Name == Columnas.Articulo)
                    {
                        // Entering the description cell moves the current cell to the code cell of
                        // the same row.
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[e.RowIndex].Cells[Columnas.CodigoArticulo];
                    }
                }
                catch
                {
                }

                if (!dgvDocumento.IsCurrentCellInEditMode)
                {
                    // Edit mode starts on entering any cell while editando is set, so typing needs
                    // no extra keystroke.
                    Boolean focus = dgvDocumento.BeginEdit(true);
                }
            }
        }

        // SE EJECUTA CUANDO SE HACE DOBLE CLICK SOBRE UNA CELDA EDITABLE DE UNA FILA
        private void dgDocumento_CellDoubleClick(Object sender, DataGridViewCellEventArgs e)
        {
            // SI SE REALIZO UN DOBLE CLICK SOBRE EL ENCABEZADO ENTONCES SALIMOS
            if (e.RowIndex < 0)
            {
                return;
            }

            // SOLO PROCESAMOS LAS CELDAS QUE NO SEAN DE SOLO LECTURA
            if (dgvDocumento[e.ColumnIndex, e.RowIndex].ReadOnly)
            {
                return;
            }

            // SI LA FILA ACTUAL NO ESTA EN MODO EDICION ENTONCES SOLO LA PONEMOS EN MODO EDICION
            if (!editando)
            {
                // Outside edit mode, only a double click on colNombre starts editing; other
                // columns fall through to the checks below.
                if (String.Equals(dgvDocumento.Columns[e.ColumnIndex].Name, "colNombre"))
                {
                    comenzarEdicion();
                    return;
                }
            }

            // CASO CONTRARIO, SI LA FILA ACTUAL ESTA EN MODO EDICION, ENTONCES SIMPLEMENTE BUSCAMOS EL ARTICULO
            // CON LA INFORMACION QUE HAY EN EL DATAGRIDVIEW
            if (editando == true)
            {
                if (dgvDocumento.Columns[e.ColumnIndex].Name == Columnas.CodigoArticulo)
                {
                    BuscarArticulo(e.RowIndex);
                    return;
                }
            }

            // SI SE HA AGREGADO AL MENOS UN DOCUMENTO ENTONCES PONEMOS LA FILA EN MODO DE LECTURA
            if (editando == true)
            {
                // Once the document has an Id above zero, a double click that reaches this point
                // ends editing and locks the row as read-only.
                if (NuevoDocumento.Id > 0)
                {
                    cancelarEdicion();

                    dgvDocumento.Rows[e.RowIndex].ReadOnly = true;
                }
            }
        }

        private void dgDocumento_CellValueChanged(Object sender, DataGridViewCellEventArgs e)
        {
            // Totals are recalculated after every cell value change, including rows added from
            // code.
            calcularTotales();
        }

        // SI SE BORRA LA ULTIMA FILA Y YA NO HAY NADA EN EL DATAGRIDVIEW ENTONCES LIMPIAMOS TODO
        private void dgDocumento_RowsRemoved(Object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (editando == true)
            {
                // When the last row is removed during editing, edit mode is turned off so the next
                // double click starts over from an empty grid.
                if (dgvDocumento.Rows.Count == 0)
                {
                    editando = false;
                }
            }
        }

        // SI SE HACE DOBLECLICK FUERA DEL AREA DE DATOS ENTONCES INSERTAMOS UNA FILA NUEVA VACIA 
        private void dgDocumento_MouseDoubleClick(Object sender, MouseEventArgs e)
        {
            // Only a double click on empty grid area, outside all rows and headers, adds a row.
            if (dgvDocumento.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                editarItems();
            }
        }

        private void editarItems()
        {
            // PRIMERO COMENZAMOS EDICION DE LA FILA
            if (dgvDocumento.Rows.Count == 0)
            {
                Int32 rowIndex = dgvDocumento.Rows.Add();

                // On an empty grid a first row is added and editing starts at column index 2 of
                // that row.
                dgvDocumento.CurrentCell = dgvDocumento.Rows[0].Cells[2];
                comenzarEdicion();
                return;
            }

            // SI NO ESTA EN MODO DE EDICION Y EXISTE DATA ENTONCES VALIDAMOS LA FILA ACTUAL
            if (!editando)
            {
                // A new row is appended only when the current row validates; otherwise editing
                // resumes on the existing last row.
                if (validarFilaActual())
                {
                    Int32 rowIndex = dgvDocumento.Rows.Add();
                }

                dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumento.Rows.Count - 1].Cells[2];
                comenzarEdicion();
            }
        }

        private void dgDocumento_MouseClick(Object sender, MouseEventArgs e)
        {
            // A single click on empty grid area clears the selection, but is refused while a row
            // is being edited.
            if (dgvDocumento.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                if (editando)
                {
                    MessageBox.Show("Debe finalizar la edicion actual.");
                    return;
                }

                deseleccionarItems();
            }
        }

        #endregion

        #endregion

        #region EVENTOS DE CONTROLES

        /// <summary>
        /// Enter on the combo box starts item editing; Handled keeps the key from doing anything
        /// else.
        /// </summary>
        private void cmbPais_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // SI EL KEYCHAR ES UN ENTER ENTONCES VAMOS A ACTIVAR LA EDICION
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                editarItems();
            }
        }

        private void KeyDown_Cancelar_Teclas(Object sender, KeyEventArgs e)
        {
            // SOLO DEJAMOS PASAR EL ENTER
            if (e.KeyCode != Keys.Return)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
        }

        #endregion

        #region EVENTOS DE BOTONES

        private void btnGrabarDocumento_Click(Object sender, EventArgs e)
        {
            // Saving always passes true to GuardarDocumento.
            GuardarDocumento(true);
        }

        #endregion
    }
}
