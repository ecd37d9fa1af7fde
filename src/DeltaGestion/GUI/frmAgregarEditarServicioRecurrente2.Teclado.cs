/*
 * Drives keyboard entry in the dgvServicio grid so a recurring service's rows can be filled
 * without the mouse. ProcessCmdKey intercepts keys while the grid or one of its text or combo
 * editors has focus. Depending on the shared editando flag, it accepts the current cell through
 * aceptarDato, adds a row, cancels editing or deletes rows. aceptarDato hands the current cell to
 * procesarCelda, which looks up the typed article and then moves the current cell through
 * Articulo, Precio, Moneda (when it has choices), Desde, Hasta and on to the next row. Each pass
 * ends by reopening edit mode on whichever cell is now current.
 */
using System;
using DeltaGestion.Objetos;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmAgregarEditarServicioRecurrente2 : FormEx
    {
        /// <summary>
        /// Returning true marks the key as consumed, so the grid never sees it; false passes it to
        /// the base handler. When edicionCancelada is set, or focus is outside the grid and its
        /// editors, every key goes straight to base processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (edicionCancelada)
            { return base.ProcessCmdKey(ref msg, keyData); }
            else if (ActiveControl is DataGridView || ActiveControl is DataGridViewTextBoxEditingControl
                || ActiveControl is DataGridViewComboBoxEditingControl)
            {
                bool result = false;//Devuelve true si la tecla se manejo.

                if (keyData == Keys.LControlKey)
                    keyData = Keys.Control;
                
                switch (keyData)
                {
                    // While editing, Tab is turned into a synthetic Enter, so it follows the Enter
                    // path. Tab is consumed even when not editing, so it never moves focus out of
                    // the grid.
                    case Keys.Tab:
                        if (editando)
                            SendKeys.Send("{ENTER}");
                        result = true;
                        break;
                    // aceptar dato
                    case Keys.Enter:
                        // Outside edit mode, Enter appends a new row and starts editing it only
                        // when ultimaFila is true for a non-empty grid; on any other row the key
                        // is left to the grid's default handling.
                        if (editando)
                        {
                            result = true;
                            aceptarDato();
                        }
                        else if (dgvServicio.Rows.Count > 0 && ultimaFila())
                        {
                            result = true;
                            agregarFila();
                            comenzarEdicion();
                        }
                        break;
                    // presione Escape para cancelar la edición
                    case Keys.Escape:
                        {
                            // Escape is consumed whenever it reaches this case. An empty row is
                            // removed only when more than one row exists, so the grid keeps at
                            // least one row, and a single empty row is left in place.
                            result = true;
                            if (editando)
                            {
                                //si la fila está vacía la elimina, si no cancela la edición
                                if (filaSinDatos(dgvServicio.CurrentCell.RowIndex))
                                {
                                    if (dgvServicio.Rows != null)
                                    {
                                        if (dgvServicio.Rows.Count > 1)
                                        {
                                            cancelarEdicion();
                                            dgvServicio.Rows.RemoveAt(dgvServicio.CurrentCell.RowIndex);
                                        }
                                    }
                                }
                                else
                                {
                                    cancelarEdicion();
                                }
                                // After the edit is dropped, focus moves to the save button as
                                // long as at least one row remains.
                                deseleccionarItems();
                                if (dgvServicio.Rows.Count > 0)
                                {
                                    btnGuardar.Focus();
                                }
                            }
                        }
                        break;
                    // Left and Up are left unhandled, so the grid or its editor applies its
                    // default behaviour.
                    case Keys.Left:
                    case Keys.Up:
                        break;
                    case Keys.Right:
                        // In the Moneda column while editing, Right and Down become Enter. This
                        // commits the choice and lets procesarCelda advance to Desde instead of
                        // stepping through the combo's items.
                        if (editando && dgvServicio.CurrentCell != null
                            && dgvServicio.CurrentCell.OwningColumn.Name == "Moneda")
                        {
                            SendKeys.Send("{ENTER}");
                            result = true;
                        }
                        break;
                    case Keys.Down:
                        if (editando)
                        {
                            if (dgvServicio.CurrentCell != null)
                            {
                                if (dgvServicio.CurrentCell.OwningColumn.Name == "Moneda")
                                {
                                    SendKeys.Send("{ENTER}");
                                    result = true;
                                }
                            }
                        }
                        break;
                    case Keys.Delete:
                        // Outside edit mode, Delete is consumed and calls confirmar_y_borrar only
                        // when more than one row exists, so the last row cannot be deleted this
                        // way. While editing, only an empty row is removed; otherwise Delete
                        // reaches the editor and erases text.
                        if (!editando)
                        {
                            result = true;
                            if (dgvServicio.Rows.Count > 1)
                            {
                                confirmar_y_borrar();
                            }
                        }
                        else
                        {
                            //si la fila está vacía y se esta editando, se elimina la fila
                            if (filaSinDatos(dgvServicio.CurrentCell.RowIndex))
                            {
                                result = true;
                                dgvServicio.Rows.RemoveAt(dgvServicio.CurrentCell.RowIndex);
                            }
                        }
                        break;
                }
                // When the current cell is in Moneda, every key except Tab and the arrows is reset
                // to unhandled after its case has already run. For example, Enter there first runs
                // aceptarDato and is then also passed to the base handler.
                if (dgvServicio.CurrentCell != null)
                {
                    //Capta las teclas que son editables y comienza a editar la celda automaticamente.
                    if (dgvServicio.Columns[dgvServicio.CurrentCell.ColumnIndex].Name == "Moneda"
                        && keyData != Keys.Tab
                        && keyData != Keys.Up && keyData != Keys.Down
                        && keyData != Keys.Right && keyData != Keys.Left)
                        { result = false; }
                }
                if (result)
                { return true; }
                else
                { return base.ProcessCmdKey(ref msg, keyData); }
            }
            else
            { return base.ProcessCmdKey(ref msg, keyData); }
        }
        //<summary>
        //Obtiene la búsqueda de artículos según la expresión escrita. Completa datos como
        //precio y descripción (en grilla de factura)
        //</summary>
        private void aceptarDato(bool edicionInterna = false)
        {
            bool tenia_focus = dgvServicio.Focused;
            // With edicionInterna true, the current cell is put into edit mode before processing;
            // the default false relies on the cell already being edited.
            if (edicionInterna)
                dgvServicio.BeginEdit(true);

            // Row and column come from the current cell, so the cell the user just finished is the
            // one that gets processed.
            procesarCelda(dgvServicio.CurrentCell.ColumnIndex,
                          dgvServicio.CurrentCell.RowIndex);
        }
        private void procesarCelda(int ColumnIndex, int RowIndex)
        {
            try
            {
                  // Each case moves CurrentCell to the next input column, which sets the order in
                  // which Enter walks across a row.
                  switch (Convert.ToString(dgvServicio.Columns[ColumnIndex].Name))
                    {

                        case "Articulo":
                            // An empty Articulo cell opens the search through BuscarArticulo
                            // instead of a direct lookup.
                            if (dgvServicio.CurrentCell.Value == null ||
                                String.IsNullOrEmpty(dgvServicio.CurrentCell.Value.ToString()))
                            {
                                 BuscarArticulo(RowIndex);
                            }
                            else
                            {
                                // Cantidad is set to 1 before the lookup, so it stays 1 even when
                                // the article is not found.
                                dgvServicio.Rows[RowIndex].Cells["Cantidad"].Value = 1;
                                string nombreArticulo = (string)dgvServicio.CurrentCell.Value;
                                // The typed text is tried first against the entity's price list.
                                // Only a negative Id triggers the broader CargarArticulos search
                                // with the text as filter. An Id of exactly 0 skips that search
                                // and ends in the not-found message.
                                Articulo articuloActual = new Articulo(nombreArticulo, servicio.Entidad.Lista_precio, false, false);//Busca un articulo con los datos de la fila

                                if (articuloActual.Id < 0)
                                {
                                    Articulo articuloEncontrado = ArticuloNegocio.CargarArticulos(new Articulo(), ArticuloNegocio.Cargar.TODOS, servicio.Entidad.Lista_precio, false, false, false, nombreArticulo);
                                    if (articuloEncontrado.Id > 0)
                                    {
                                        articuloActual = articuloEncontrado;
                                    }
                                }
                                if (articuloActual.Id > 0)
                                {
                                    // Once the row is filled, the cursor jumps straight to Precio
                                    // and skips Descripcion.
                                    CompletarDatosArticulo(RowIndex, articuloActual, ShellHolder114.RecurringServiceItem);
                                    dgvServicio.CurrentCell = dgvServicio.Rows[RowIndex].Cells["Precio"];
                                    PosicionarCursorCelda();
                                }
                                else
                                {
                                    MessageBox.Show("No se encontró el artículo.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            break;

                        case "Descripcion":
                            dgvServicio.CurrentCell = dgvServicio.Rows[RowIndex].Cells["Precio"];
                            break;

                        case "Precio":
                            // Moneda is visited only when its cell is a combo with at least one
                            // item; otherwise Precio leads straight to Desde.
                            if (dgvServicio.Rows[RowIndex].Cells["Moneda"] as DataGridViewComboBoxCell != null &&
                                ((DataGridViewComboBoxCell)dgvServicio.Rows[RowIndex].Cells["Moneda"]).Items.Count > 0)
                            {
                                dgvServicio.CurrentCell = dgvServicio.Rows[RowIndex].Cells["Moneda"];
                            }
                            else
                            {
                                dgvServicio.CurrentCell = dgvServicio.Rows[RowIndex].Cells["Desde"];
                            }
                            break;

                        case "Moneda":
                            dgvServicio.CurrentCell = dgvServicio.Rows[RowIndex].Cells["Desde"];
                            break;

                        case "Desde":
                            dgvServicio.CurrentCell = dgvServicio.Rows[RowIndex].Cells["Hasta"];
                            break;

                        case "Hasta":
                              // Hasta is the row's last input, so accepting it hands control to
                              // avanzarFila.
                              avanzarFila();
                            break;
                    }
              }
            catch (Exception ex)
            {
                // Any exception while processing is shown to the user and swallowed, and edit mode
                // is still reopened below.
                DialogResult dialogResult = MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // This runs after every case, failures included, so the newly current cell can be
            // typed into at once; passing true selects its whole content.
            dgvServicio.BeginEdit(true);
        }

        private void PosicionarCursorCelda()
        {
            try
            {
                // The caret is placed after the last character instead of leaving the text
                // selected. When the editor is not a TextBox, such as the Moneda combo, the cast
                // throws and the exception is ignored.
                if (dgvServicio.EditingControl != null)
                    ((TextBox)dgvServicio.EditingControl).SelectionStart
                        = ((TextBox)dgvServicio.EditingControl).TextLength;
            }
            catch
            { }
        }

    }
}
