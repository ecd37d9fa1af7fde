/*
 * Turns key presses into editing actions on the document grid dgvDocumento. ProcessCmdKey maps
 * F1–F4 and Ctrl+B to form actions, then, while the grid has a current cell, rewrites Enter and
 * Tab and sends Enter, Escape, Delete, F9 and Down to the editing helpers. comenzarEdicion,
 * cancelarEdicion and aceptarDato set the shared editando flag along with the grid's edit mode and
 * colours. How ProcessCmdKey treats a key therefore depends on which of them ran last. aceptarDato
 * processes the current cell and can then run the barcode and keyboard behaviour analyses.
 */
#region

using System;
using System.Timers;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Properties;
using MySql.Data.MySqlClient;

#endregion

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        #region Main

        /// <summary>
        /// With comienza_edicion_desde_precio true and a current row above 0, editing starts at the
        /// Precio cell of the row before it; for example, a current cell in row 3 becomes Precio of
        /// row 2. Any exception while moving the cell is ignored, and editing still begins.
        /// </summary>
        private void comenzarEdicion(bool comienza_edicion_desde_precio = false)
        {
            if (comienza_edicion_desde_precio)
            {
                if (dgvDocumento.CurrentCell != null)
                {
                    if (dgvDocumento.CurrentCell.RowIndex > 0)
                    {
                        try
                        {
                            dgvDocumento.ClearSelection();
                            dgvDocumento.CurrentCell = dgvDocumento[ColumnasDocumento.Precio, dgvDocumento.CurrentCell.RowIndex - 1];
                        }
                        catch
                        {
                        }
                    }
                }
            }

            try
            {
                // The flag is set before BeginEdit, so editando stays true even if BeginEdit or
                // coloresEdicion throws and the exception is ignored.
                editando = true;

                dgvDocumento.BeginEdit(true);

                coloresEdicion(true);
            }
            catch
            {
            }
        }

        private void cancelarEdicion()
        {
            try
            {
                editando = false;

                dgvDocumento.CancelEdit();

                coloresEdicion(false);
                
                // Totals are recalculated after the cancel, so the values dropped from the edit no
                // longer count in them.
                calcularTotales(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only the first selected row is unselected. The current row is then selected again if its
        /// index is above 0, so row 0 never ends up selected here.
        /// </summary>
        private void deseleccionarItems()
        {
            try
            {
                if (dgvDocumento.SelectedRows != null)
                {
                    if (dgvDocumento.SelectedRows.Count > 0)
                    {
                        dgvDocumento.Rows[dgvDocumento.SelectedRows[0].Index].Selected = false;
                    }
                }

                if (dgvDocumento.CurrentCell != null)
                {
                    if (dgvDocumento.CurrentCell.RowIndex > 0)
                    {
                        dgvDocumento.Rows[dgvDocumento.CurrentCell.RowIndex].Selected = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// F1–F4 and Ctrl+B return true even when their button or menu item is hidden or disabled,
        /// so these keys never reach the grid. F4 also needs more than one point of sale.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                if (btnGrabarDocumento.Visible)
                {
                    if (btnGrabarDocumento.Enabled)
                    {
                        GuardarDocumento();
                    }
                }

                return true;
            }

            if (keyData == Keys.F2)
            {
                if (btnRecibo.Visible)
                {
                    if (btnRecibo.Enabled)
                    {
                        FormularioPago();
                    }
                }

                return true;
            }

            if (keyData == Keys.F3)
            {
                if (btnDescuento.Visible)
                {
                    if (btnDescuento.Enabled)
                    {
                        mostrarDescuento();
                    }
                }

                return true;
            }

            if (keyData == Keys.F4)
            {
                if (puntos_de_venta != null)
                {
                    if (puntos_de_venta.Count > 1)
                    {
                        if (btnPuntoVenta.Visible)
                        {
                            if (btnPuntoVenta.Enabled)
                            {
                                CambiarPuntoVenta();
                            }
                        }
                    }
                }

                return true;
            }

            if (keyData == (Keys.Control | Keys.B))
            {
                if (pedidoToolStripMenuItem.Visible)
                {
                    BuscarPedido();
                }

                return true;
            }

            // A plain F is handled only while txtCodCliente has focus. In any other control it
            // falls through to the grid handling below.
            if (keyData == Keys.F)
            {
                if (this.ActiveControl == txtCodCliente)
                {
                    editarItems();

                    return true;
                }
            }

            if (dgvDocumento.CurrentCell != null || dgvDocumento.SelectedCells != null)
            {
                bool returnToBase = false;

                // Enter during editing becomes Tab. The Tab case below then turns it back into
                // Enter unless the cell is Precio or Cantidad. The switch has already picked its
                // case at that point, so the rewritten key only reaches the checks further down
                // and base.ProcessCmdKey.
                if (keyData == Keys.Enter && editando)
                {
                    keyData = Keys.Tab;
                }

                switch (keyData)
                {
                    case Keys.Tab:
                        if (
                            editando
                            &&
                            dgvDocumento.CurrentCell != null
                            &&
                            (dgvDocumento.CurrentCell.ColumnIndex == ColumnasDocumento.Precio ||
                             dgvDocumento.CurrentCell.ColumnIndex == ColumnasDocumento.Cantidad)
                            )
                        {
                        }
                        else
                        {
                            keyData = Keys.Enter;
                        }
                        break;

                    case Keys.Enter:
                        if (editando)
                        {
                            returnToBase = true;

                            aceptarDato();
                        }
                        else if (dgvDocumento.CurrentCell != null && dgvDocumento.CurrentCell.RowIndex > 0 &&
                                 ultimaFila() && PuedeAgregarMasItems())
                        {
                            returnToBase = true;

                            agregarFila();

                            comenzarEdicion(true);
                        }
                        break;

                    case Keys.Escape:
                        // Escape is always consumed here, whether or not a cell is being edited.
                        returnToBase = true;

                        if (editando)
                        {
                            // A row with no data is dropped. cancelarEdicion runs first so the
                            // pending edit is thrown away and editando is cleared before the row
                            // is removed.
                            if (filaSinDatos(dgvDocumento.CurrentCell.RowIndex))
                            {
                                cancelarEdicion();

                                dgvDocumento.Rows.RemoveAt(dgvDocumento.CurrentCell.RowIndex);
                            }
                            else
                            {
                                cancelarEdicion();
                            }

                            deseleccionarItems();

                            // Focus goes to the save button only if deseleccionarItems left a row
                            // selected.
                            if (dgvDocumento.SelectedRows.Count > 0)
                            {
                                btnGrabarDocumento.Focus();
                            }
                        }

                        break;

                    case Keys.Delete:
                        if (editando)
                        {
                            // During editing, Delete removes the row only if it has no data.
                            // Otherwise the key passes on to the cell editor.
                            if (filaSinDatos(dgvDocumento.CurrentCell.RowIndex))
                            {
                                returnToBase = true;

                                dgvDocumento.Rows.RemoveAt(dgvDocumento.CurrentCell.RowIndex);
                            }
                        }
                        else
                        {
                            // Outside editing, Delete is always consumed and asks for confirmation
                            // before deleting, but only if the grid has rows.
                            returnToBase = true;

                            if (dgvDocumento.RowCount > 0)
                            {
                                confirmar_y_borrar();
                            }
                        }
                        break;

                    case Keys.F9:
                        if (editando)
                        {
                            cambiar_item(); //Normalmente es F2, pero F2 se usa en el facturador para el pago. Usa esta tecla en lugar de F2.
                        }
                        returnToBase = true;
                        break;

                    // Down is consumed only when puedeBuscarHaciaAbajo accepts the current row.
                    // Otherwise the grid's normal move down takes place.
                    case Keys.Down:
                        if (editando)
                        {
                            if (dgvDocumento.CurrentCell != null)
                            {
                                if (puedeBuscarHaciaAbajo(dgvDocumento.CurrentCell.RowIndex))
                                {
                                    returnToBase = true;
                                }
                            }
                        }
                        break;
                }

                if (dgvDocumento.CurrentCell != null)
                {
                    // A row that has an Articulo value, with the FacturadorTeclado_ConfirmarTotal
                    // setting off, consumes every key except F5–F8 and F9, whatever the switch
                    // decided. The test uses keyData after any Enter/Tab rewrite.
                    if (dgvDocumento[ColumnasDocumento.Articulo, dgvDocumento.CurrentCell.RowIndex].Value !=
                        DBNull.Value && !Configuracion.FacturadorTeclado_ConfirmarTotal && keyData != Keys.F5 &&
                        keyData != Keys.F6 && keyData != Keys.F7 && keyData != Keys.F8 && keyData != Keys.F9)
                    {
                        returnToBase = true;
                    }
                }

                if (returnToBase)
                {
                    return true;
                }

                // The base class receives keyData after any rewrite, not the key that was actually
                // pressed.
                return base.ProcessCmdKey(ref msg, keyData);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// edicionInterna commits the grid's pending edit first, so procesarCelda reads the
        /// committed value. procesarCelda gets the current column and row and the avanza flag.
        /// </summary>
        private void aceptarDato(bool edicionInterna = false, bool analizar_comportamiento_barcode = true,
            bool avanza = true)
        {
            bool estabaEditandoDato = dgvDocumento.IsCurrentCellInEditMode;
            
            if (edicionInterna)
            {
                dgvDocumento.EndEdit(DataGridViewDataErrorContexts.Commit);
            }

            procesarCelda(dgvDocumento.CurrentCell.ColumnIndex, dgvDocumento.CurrentCell.RowIndex, avanza);
            
            // editando is read after procesarCelda, so the two analyses are skipped if processing
            // has ended editing. They also run only when avanza and
            // analizar_comportamiento_barcode are both true.
            if (editando && avanza)
            {
                if (analizar_comportamiento_barcode)
                {   
                    AnalizarComportamientoBarcode();
                    AnalizarComportamientoTeclado();
                }
            }
        }

        #endregion

        #region Construccion

        #endregion
    }
}
