/*
 * Handles keyboard and mouse events on the item grid of frmNuevoDocumento, switching between
 * browsing and an item-editing mode held in the shared editando flag. Clicks on empty grid space
 * or on certain columns start editing, add a row, open an article search or cancel editing. Edits
 * to quantity, price, discount or bonus cells recalculate totals unless flags show a calculation
 * or internal cell write is already running. The stock check walks every row and compares quantity
 * times unit factor with the article's current stock. On a shortage it can alert, focus the
 * quantity cell and start editing.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Media;
using System.Xml.Linq;
using ExcelLibrary.SpreadSheet;
using System.Linq;
using DeltaGestion.GUI;
using DeltaGestion.Objetos;
using DeltaGestion;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        /// <summary>
        /// Lets through digits, control keys such as backspace, and '.', ',' and '-'; any other key
        /// is swallowed by setting Handled.
        /// </summary>
        private void ColumnaNumerica_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsNumber(e.KeyChar) == false)
            {
                if (char.IsControl(e.KeyChar) == false)
                {
                    if (e.KeyChar != 46 & e.KeyChar != 44 & e.KeyChar != 45)
                    {
                        e.Handled = (true);
                        return;
                    }
                }
            }
            // A comma (44) is rewritten as a point (46), so typing "3,5" enters "3.5".
            if (e.KeyChar == 44)
            {
                e.KeyChar = (char)46;
            }
        }
        /// <summary>
        /// In editing mode on an editable grid, entering a cell opens its editor at once with its
        /// text selected.
        /// </summary>
        private void dgDocumento_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if(editando)
            {
                if (!dgvDocumento.ReadOnly)
                {
                    dgvDocumento.BeginEdit(true);
                }
            }
        }
        private void dgDocumento_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1 and are ignored, as are read-only cells.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (dgvDocumento[e.ColumnIndex, e.RowIndex].ReadOnly)
            {
                return;
            }
            // Outside editing, a double click on the VAT-included price starts editing with
            // comenzarEdicion(true).
            if (!(editando) && dgvDocumento.Columns[e.ColumnIndex].Name == "ColPrecioUnitarioIVAIncl")
            {

                comenzarEdicion(true);
                return;
            }
            // While editing, the article code column opens the article search for that row.
            if (editando && dgvDocumento.Columns[e.ColumnIndex].Name == "ColCodigoArticulo")
            {
                BuscarArticulo(e.RowIndex);
                return;
            }
            // Any other cell double-clicked while editing an already saved document (Id > 0)
            // cancels the edit and deselects the row.
            if (editando && NuevoDocumento.Id > 0)
            {
                cancelarEdicion();
                dgvDocumento.Rows[e.RowIndex].Selected = false;
            }
        }

        private void dgDocumento_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // calcularTotales writes grid cells, which would fire this event again; these flags
            // stop that recursion.
            if (_calculoEnCurso || _modificandoCeldaInternamente) return;

            var columnName = dgvDocumento.Columns[e.ColumnIndex].Name;

            if (columnName == "ColCantidad" ||
                columnName == "ColPrecioUnitario" ||
                columnName == "ColDescuento" ||
                columnName == "ColPoliticaDescuento" ||
                columnName == "ColBonificacion")
            {
                calcularTotales();
                return;
            }
            // The VAT-included price triggers a recalculation, passing true, only when the
            // configuration asks to confirm the total.
            if (columnName == "ColPrecioUnitarioIVAIncl")
            {
                if (Configuracion.FacturadorTeclado_ConfirmarTotal)
                {
                    calcularTotales(true);
                }
            }
        }
        
        
        private void dgDocumento_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (editando)
            {
                // Removing the last row leaves editing mode, so the next double click on empty
                // space starts again from an empty grid.
                if (dgvDocumento.Rows.Count == 0)
                {
                    editando = false;
                }
            }
        }

        private void dgDocumento_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only double clicks on empty grid area, not on cells or headers, add or edit items.
            if (dgvDocumento.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                editarItems();
            }
            
        }
        private void editarItems()
        {
            // With no rows, one row is added and column 1 of row 0 becomes current before editing
            // starts.
            if (dgvDocumento.Rows.Count == 0)
            {

                int itemAdd = dgvDocumentoRowsAdd();
                dgvDocumento.CurrentCell = (dgvDocumento.Rows[0].Cells[1]);
                comenzarEdicion();
                return;
            }
            if (editando == false)
            {
                if (PuedeAgregarMasItems())
                {
                    // A new row is appended only if the current row validates; otherwise focus
                    // moves to the existing last row.
                    if(validarFilaActual())
                    {
                        int itemAdd = dgvDocumentoRowsAdd();
                    }
                    
                    dgvDocumento.CurrentCell = (dgvDocumento.Rows[dgvDocumento.Rows.Count - 1]).Cells[1];
                    comenzarEdicion();
                }
            }
        }
        private void dgDocumento_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on empty grid area warns while an item is being edited and otherwise clears
            // the selection.
            if (dgvDocumento.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                if (editando == true)
                {
                    MessageBox.Show("Finalice la edición del ítem actual.");
                }
                else
                {
                    deseleccionarItems();
                }
            }
        }
        private void cmbPais_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (13) in the country box applies the country code and moves straight to item
            // editing; Handled keeps the combo from processing the key.
            if (e.KeyChar == 13)
            {
                e.Handled = (true);

                SetearCodigoPais();
                editarItems();
            }
        }
        private void KeyDown_Cancelar_Teclas(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Every key except Enter is suppressed, so a control using this handler only reacts to
            // Enter.
            if (e.KeyCode != Keys.Enter)
            {
                e.Handled = (true);
                e.SuppressKeyPress = (true);
            }
        }
        private void btnGrabarDocumento_Click(object sender, EventArgs e)
        {
            GuardarDocumento();
        }
        /// <summary>
        /// Verifica que todos los articulos cuenten con el stock suficiente para cubrir al documento
        /// </summary>
        private Boolean ValidarStockArticulosDocumento(Boolean byPassTipoDocumento = true, Boolean alertarStockInsuficiente = true, Boolean posicionarItem = true)
        {
            // Stays true unless a stock-controlled row is short; the first short row always ends
            // the method with false.
            Boolean resultado = true;

            // One-based row number shown in the shortage message.
            int lineaActual = 0;

            foreach (DataGridViewRow dr in dgvDocumento.Rows)
            {
                lineaActual += 1;
                int id_Articulo = 0;
                if (dgvDocumento["ColId_Articulo", dr.Index].Value != null)
                {
                    int.TryParse(dgvDocumento["ColId_Articulo", dr.Index].Value.ToString(), out id_Articulo);
                }
                // Rows without a parsable article id, such as blank rows, are skipped.
                if (id_Articulo > 0)
                {
                    Boolean esServicio = false;

                    if (dgvDocumento["ColEsServicio", dr.Index].Value != null)
                    {
                        esServicio = Convert.ToBoolean(dgvDocumento["ColEsServicio", dr.Index].Value);
                    }
                    // The article is loaded to read its stock-control flag and current stock.
                    Articulo articulo = new Articulo(id_Articulo, null, false, false, false);
                    Boolean controla_stock = articulo.Controla_stock;
                    // Services are never checked; when byPassTipoDocumento is false, documents
                    // that do not affect stock skip the check too.
                    if (esServicio)
                    {
                        controla_stock = false;
                    }
                    if (!byPassTipoDocumento)
                    {
                        if (!NuevoDocumento.Afecta_stock)
                        {
                            controla_stock = false;
                        }
                    }
                    if (controla_stock)
                    {
                        string descripcion = string.Empty;
                        // A missing, unparsable or zero quantity counts as 1; a failed TryParse
                        // leaves 0, which the next step turns into 1.
                        decimal cantidadIngresada = 1;
                        if (dgvDocumento["ColCantidad", dr.Index].Value != null)
                        {
                            decimal.TryParse(dgvDocumento["ColCantidad", dr.Index].Value.ToString(), out cantidadIngresada);
                        }
                        if (cantidadIngresada == 0)
                        {
                            cantidadIngresada = 1;
                        }
                        if (dgvDocumento["ColDescripcion", dr.Index].Value != null)
                        {
                            descripcion = (string)dgvDocumento["ColDescripcion", dr.Index].Value;
                        }
                        // A unit with positive Id and non-zero factor multiplies the quantity; for
                        // example 2 units of factor 12 need 24 in stock.
                        decimal factorMedida = 1;
                        UnidadMedida unidadMedida = ObtenerUnidadMedidaRowItem(dr.Index, articulo);
                        if (unidadMedida != null)
                        {
                            if (unidadMedida.Id > 0)
                            {
                                if (unidadMedida.Factor != 0)
                                {
                                    factorMedida = unidadMedida.Factor;
                                }
                            }
                        }
                        if ((cantidadIngresada * factorMedida) > articulo.Stock_actual)
                        {
                            resultado = false;
                            if (alertarStockInsuficiente)
                            {
                                DialogResult respuesta = MessageBox.Show("Stock insuficiente en el artículo" + "\n" + lineaActual.ToString() + " - " + Environment.NewLine + descripcion, "Delta Gestión", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            }
                            // Without positioning, the result is returned at once; otherwise the
                            // quantity cell becomes current and editing starts unless it already
                            // runs.
                            if (!posicionarItem)
                            {
                                return resultado;
                            }
                            dgvDocumento.CurrentCell = dgvDocumento["ColCantidad", dr.Index];
                            if (editando)
                            {
                                return resultado;
                            }
                            comenzarEdicion();
                            return resultado;

                        }
                    }
                }
            }
            return resultado;
        }

    }
}
