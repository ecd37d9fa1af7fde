/*
 * Wires the document grid's editing controls to per-column handlers and reacts to clicks, cell
 * entry and value changes on the order entry form. When an editing control appears, numeric-format
 * columns get a keystroke filter and a handler that copies typed text into the cell, while
 * combo-box cells get selection and key-preview handlers that write a unit price or tax percentage
 * into the row. Every cell value change recomputes totals, so both paths feed calcularTotales. The
 * editando flag gates most grid reactions, and precios_items caches the chosen price per row
 * index.
 */
using System;
using System.Windows.Forms;
using System.Data;

using DeltaGestion.Objetos;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.ServiceProcess;
using System.Xml.Serialization;
using System.Text;
using Support;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Esta clase es la encarga de la funcionalidad del formulario de alta de pedidos
    /// </summary>
    public partial class frmNuevoPedido : FormEx
    {

        #region Metodos DataGrid

        /// <summary>
        /// DataGridView reuses its editing controls across cells, so each handler is removed before
        /// being added; without this, every edit session would stack another subscription and one
        /// keystroke would be filtered or copied several times.
        /// </summary>
        private void dgDocumento_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
            e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);
            // A column counts as numeric only when its DefaultCellStyle.Format equals one of the
            // three configured formats; any other format leaves the textbox without filtering or
            // live copying.
            if (dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoNumericoEmpresa ||
                dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoPorcentual ||
                dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoPorcentualCorto)
            {
                if (e.Control != null)
                {
                    if ((e.Control as TextBox) != null)
                    {
                        // Removing and then re-adding keeps at most one subscription of each
                        // handler on this control.
                        e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                        e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);
                        e.Control.KeyPress += new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                        e.Control.TextChanged += new EventHandler(dgvTextBox_TextChanged);
                    }
                }
            }
            // Combo-box cells get their selection and key-preview handlers re-attached the same
            // way, independently of the numeric check above.
            if ((dgvDocumento.CurrentCell as DataGridViewComboBoxCell) != null)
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

        /// <summary>
        /// Pushes every text change straight into the current cell's Value, so the cell's
        /// value-changed handler, and with it the totals, updates while the user is still typing.
        /// </summary>
        private void dgvTextBox_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox) != null)
            {
                dgvDocumento.CurrentCell.Value = ((DataGridViewTextBoxEditingControl)sender).Text;
            }
        }

        /// <summary>
        /// Sends a configured key sequence when a configured key is pressed, and in the tax column
        /// also for a second configured key code.
        /// </summary>
        private void dgvComboBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyValue == IntConstants.Get(230336))
            {
                SendKeys.Send(ResourceStrings.GetString(211208));
            }
            if (dgvDocumento.CurrentCell.OwningColumn.Name == ResourceStrings.GetString(98076))
            {
                if ((int)e.KeyCode == IntConstants.Get(230340))
                {
                    SendKeys.Send(ResourceStrings.GetString(211208));
                }
            }
        }

        /// <summary>
        /// The selected item is cast to UnidadMedida or IVA depending only on the current column's
        /// name, so each column's combo must be bound to items of that type.
        /// </summary>
        private void dgvComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl cmb = (DataGridViewComboBoxEditingControl)sender;
            if (cmb != null)
            {
                if (cmb.SelectedItem != null)
                {
                    string nombreColumna = dgvDocumento.CurrentCell.OwningColumn.Name;
                    // Price column: the price is written only when the unit's Precio_venta is
                    // nonzero; a zero price returns before the cell or the price cache change.
                    if (nombreColumna == ResourceStrings.GetString(98083))
                    {
                        if (((UnidadMedida)cmb.SelectedItem).Precio_venta == decimal.Zero)
                        {
                            return;
                        }
                        // precios_items is keyed by row index: choosing a unit priced 150 on row 2
                        // writes 150 into the price cell and sets precios_items[2] to 150,
                        // replacing any earlier entry for that row.
                        int fila = dgvDocumento.CurrentCell.RowIndex;
                        decimal precio_articulo = ((UnidadMedida)cmb.SelectedItem).Precio_venta;
                        dgvDocumento.Rows[fila].Cells[ResourceStrings.GetString(120997)].Value = precio_articulo;
                        if (!precios_items.ContainsKey(fila))
                        {
                            precios_items.Add(fila, precio_articulo);
                        }
                        else
                        {
                            precios_items[fila] = precio_articulo;
                        }
                    }
                    else if (nombreColumna == ResourceStrings.GetString(98076))
                    {
                        // The IVA Porcentaje is written into the same column whose combo is being
                        // edited.
                        dgvDocumento.Rows[dgvDocumento.CurrentCell.RowIndex].Cells[ResourceStrings.GetString(98076)].Value = ((IVA)cmb.SelectedItem).Porcentaje;
                    }
                }
            }
        }

        /// <summary>
        /// Lets digits and control characters through; any other character is rejected unless it
        /// equals one of two configured characters.
        /// </summary>
        private void ColumnaNumerica_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                if (e.KeyChar != IntConstants.Get(230344) && e.KeyChar != IntConstants.Get(230348))
                {
                    e.Handled = IntConstants.Get(230352) != 0;
                    return;
                }
            }
            // This runs for every accepted character, rewriting one configured character into
            // another before it reaches the textbox.
            if (e.KeyChar == IntConstants.Get(230356))
            {
                e.KeyChar = (char)IntConstants.Get(230360);
            }
        }

        #region Helpers

        /// <summary>
        /// While editando is set, entering any cell opens it for editing at once, so moving by
        /// keyboard or mouse needs no extra keystroke to type.
        /// </summary>
        private void dgDocumento_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (editando)
            {
                if (!dgvDocumento.IsCurrentCellInEditMode)
                {
                    dgvDocumento.BeginEdit(IntConstants.Get(230364) != 0);
                }
            }
        }

        /// <summary>
        /// Clicks on headers or outside valid indexes and on read-only cells are ignored first; the
        /// later blocks then run in order and the first one that applies returns.
        /// </summary>
        private void dgDocumento_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < IntConstants.Get(230368) || e.ColumnIndex < 0)
            {
                return;
            }
            if (dgvDocumento[e.ColumnIndex, e.RowIndex].ReadOnly)
            {
                return;
            }
            if (!editando)
            {
                // Outside edit mode a double click starts editing, except on one named column,
                // which falls through and does nothing because the later blocks need editando.
                if (dgvDocumento.Columns[e.ColumnIndex].Name != ResourceStrings.GetString(113487))
                {
                    comenzarEdicion(IntConstants.Get(230372) != 0);
                    return;
                }
            }
            if (editando)
            {
                // In edit mode, double-clicking the article column opens the article search for
                // that row instead of changing the edit state.
                if (dgvDocumento.Columns[e.ColumnIndex].Name == ResourceStrings.GetString(97406))
                {
                    BuscarArticulo(e.RowIndex);
                    return;
                }
            }
            if (editando)
            {
                // Otherwise, for an order whose Id exceeds a configured threshold, editing is
                // cancelled and the clicked row selected.
                if (NuevoPedido.Id > IntConstants.Get(230376))
                {
                    cancelarEdicion();
                    dgvDocumento.Rows[e.RowIndex].Selected = IntConstants.Get(230380) != 0;
                }
            }
        }

        private void dgDocumento_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Runs for programmatic changes too, including those from the live text copy and the
            // combo handlers above.
            calcularTotales();
        }

        private void dgDocumento_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (editando)
            {
                // Once the last row is removed during editing, editando is reset from a configured
                // flag.
                if (dgvDocumento.Rows.Count == 0)
                {
                    editando = IntConstants.Get(230384) != 0;
                }
            }
        }

        private void dgDocumento_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a double click on empty grid area adds a row; double clicks on cells go to the
            // cell handler instead.
            if (dgvDocumento.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                editarItems();
            }
        }

        /// <summary>
        /// An empty grid always gets a first row and starts editing; otherwise a row is added only
        /// when not already editing and PuedeAgregarMasItems allows it.
        /// </summary>
        private void editarItems()
        {
            if (dgvDocumento.Rows.Count == 0)
            {
                int filaNueva = dgvDocumento.Rows.Add();

                dgvDocumento.CurrentCell =
                    dgvDocumento
                        .Rows[IntConstants.Get(230388)]
                        .Cells[IntConstants.Get(230392)];
                comenzarEdicion(IntConstants.Get(230396) != 0);
            }
            else
            {
                if (!editando)
                {
                    if (PuedeAgregarMasItems())
                    {
                        int filaNueva = dgvDocumento.Rows.Add();

                        // The current cell is placed at Rows.Count minus a configured offset, then
                        // editing starts there.
                        dgvDocumento.CurrentCell =
                            dgvDocumento.Rows[
                                dgvDocumento.Rows.Count - IntConstants.Get(230400)
                            ].Cells[IntConstants.Get(230404)];
                        comenzarEdicion(IntConstants.Get(230408) != 0);
                    }
                }
            }
        }

        /// <summary>
        /// A single click on empty grid area sends a configured key sequence while editing, and
        /// clears the item selection otherwise.
        /// </summary>
        private void dgDocumento_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvDocumento.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                if (editando)
                {
                    SendKeys.Send(ResourceStrings.GetString(211611));
                }
                else
                {
                    deseleccionarItems();
                }
            }
        }

        #endregion

        #endregion

        #region Metodos TextBox

        private void cmbPais_KeyPress(object sender, KeyPressEventArgs e)
        {
            // On the configured key the keystroke is consumed, the country code is set first, and
            // only then does item editing start, so the code is already set when a row is added.
            if (e.KeyChar == IntConstants.Get(230412))
            {
                e.Handled = IntConstants.Get(230416) != 0;
                SetearCodigoPais();

                editarItems();
            }
        }
        private void KeyDown_Cancelar_Teclas(object sender, KeyEventArgs e)
        {
            // Every key except one configured key code is marked handled; SuppressKeyPress also
            // stops the matching KeyPress, so the character never reaches the control.
            if ((int)e.KeyCode != IntConstants.Get(230420))
            {
                e.Handled = IntConstants.Get(230424) != 0;
                e.SuppressKeyPress = IntConstants.Get(230428) != 0;
            }
        }

        #endregion

        #region Eventos

        private void btnGenerarPedido_Click(object sender, EventArgs e)
        {
            // Generation is delegated entirely to GenerarPedido with a configured flag.
            GenerarPedido(IntConstants.Get(230432) != 0);
        }

        #endregion

        #region Validaciones

        private bool ExisteClientePedido()
        {
            // An order with no CUIT (zero) returns a configured result without logging or looking
            // up the entity.
            if (NuevoPedido.Entidad_cuit == 0)
            {
                return IntConstants.Get(231204) != 0;
            }
            Configuracion.GrabarLogFacturador(ResourceStrings.GetString(378803), IntConstants.Get(231208) != 0, IntConstants.Get(231212) != 0);
            // A new Entidad is built from the CUIT on every call, and the result depends on
            // whether its Id exceeds a configured threshold.
            if (new Entidad(NuevoPedido.Entidad_cuit, IntConstants.Get(231216) != 0, IntConstants.Get(231220) != 0, IntConstants.Get(231224) != 0, IntConstants.Get(231228) != 0, IntConstants.Get(231232) != 0).Id > IntConstants.Get(231236))
            {
                return IntConstants.Get(231240) != 0;
            }
            return IntConstants.Get(231244) != 0;
        }

        #endregion
    }
}
