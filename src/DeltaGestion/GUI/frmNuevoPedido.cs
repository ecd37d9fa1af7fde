/*
 * Routes keyboard shortcuts on the order-entry form, where the grid dgvDocumento holds the
 * document's items. Some function keys act anywhere on the form. The rest act only when the grid
 * has a current cell or row, and their effect depends on the shared editando flag. Accepting the
 * value in the current cell goes through aceptarDato, which Escape calls while editing.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;


namespace DeltaGestion.GUI
{
    public partial class frmNuevoPedido : FormEx
    {
        /// <summary>
        /// Returning true marks the key as handled. Falling through to base.ProcessCmdKey lets the
        /// grid and form give it normal handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F8)
            {
                mostrarDescuento();
                return true;
            }
            if (keyData == Keys.F10) { BuscarPresupuesto(); return true; }

            //control e : editar el item actual
            if (keyData == (Keys.Control | Keys.E) && ActiveControl.Name == txtCodCliente.Name)
            {
                editarItems();
                return true;
            }

            //control del data grid view
            if (dgvDocumento.CurrentCell != null || dgvDocumento.CurrentRow != null)
            {
                // Set to true by every branch that consumes the key, so the grid's own handling of
                // it is suppressed.
                bool dgvSeEncargaDeBordes = false;

                // The main-keyboard plus is turned into Keys.Add, so the base call below receives
                // Keys.Add for either plus key.
                if (keyData == Keys.Oemplus) { keyData = Keys.Add; }

                switch (keyData)
                {
                    case Keys.Escape:

                        // While editing, Escape accepts the value without advancing and skips
                        // barcode analysis. Outside editing, it appends and starts editing a new
                        // row, but only from the last row and only when more items are allowed.
                        if (editando)
                        {
                            dgvSeEncargaDeBordes = true;

                            aceptarDato(true, false, false);
                        }
                        else
                        {
                            if (dgvDocumento.Rows.Count > 0 && ultimaFila() && PuedeAgregarMasItems())
                            {
                                dgvSeEncargaDeBordes = true;
                                agregarFila();
                                comenzarEdicion(true);
                            }
                        }


                        break;

                    case Keys.F9:

                        {
                            // F9 is consumed even when nothing is being edited.
                            dgvSeEncargaDeBordes = true;

                            if (editando)
                            {
                                // A row left empty is removed after the edit is cancelled. A row
                                // with data is kept and only the edit is cancelled.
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
                                if (dgvDocumento.RowCount > 0)
                                {
                                    btnGenerarPedido.Focus();

                                }

                            }

                            break;
                        }

                    case Keys.F7:
                        {
                            if (!editando)
                            {
                                // Outside editing, F7 is consumed even on an empty grid, where it
                                // deletes nothing.
                                dgvSeEncargaDeBordes = true;

                                if (dgvDocumento.Rows.Count <= 0) { break; }
                                confirmar_y_borrar();

                            }
                            else
                            {

                                // While editing, F7 is consumed only when the row is empty.
                                // Otherwise it passes to the grid.
                                if (filaSinDatos(dgvDocumento.CurrentCell.RowIndex))
                                {
                                    dgvSeEncargaDeBordes = true;

                                    dgvDocumento.Rows.RemoveAt(dgvDocumento.CurrentCell.RowIndex);

                                }
                            }
                            break;
                        }


                    case Keys.F6:

                        if (editando)
                        {
                            // The menu opens 15 pixels right of and below the mouse pointer, not
                            // at the cell.
                            cmsEliminar.Show(Cursor.Position.X + 15, Cursor.Position.Y + 15);
                        }

                        dgvSeEncargaDeBordes = true; break;

                    case Keys.F3:

                        if (editando && dgvDocumento.CurrentCell != null 
                            && dgvDocumento.CurrentCell.OwningColumn.Name == "Codigo")
                        {
                            toolCanjeRapido.PerformClick();                        
                            dgvSeEncargaDeBordes = true;
                        }

                        break;

                    case Keys.F12:

                        if (editando)
                        {
                            if (dgvDocumento.CurrentCell != null)
                            {
                                if (dgvDocumento.CurrentCell.OwningColumn.Name == "Codigo")
                                {
                                    // Stock is looked up by the text in the row's Codigo cell.
                                    verStock((string)(dgvDocumento.CurrentRow.Cells["Codigo"].Value));
                                    dgvSeEncargaDeBordes = true;
                                }
                            }
                        }


                        break;

                }

                if (dgvDocumento.CurrentCell != null)
                {
                    // Catch-all: a key no case consumed, in a cell whose ReadOnly value passes
                    // valueIsOneOf with false, is swallowed. F3, F4, F5, F6 and F12 are exempt and
                    // can still reach the base handler.
                    if (valueIsOneOf(dgvDocumento.Rows[dgvDocumento.CurrentRow.Index].Cells[dgvDocumento.CurrentCell.ColumnIndex].ReadOnly, false) && !dgvSeEncargaDeBordes && keyData != Keys.F3 && keyData != Keys.F4 && keyData != Keys.F5 && keyData != Keys.F6 && keyData != Keys.F12)
                    {
                        dgvSeEncargaDeBordes = true;

                    }
                }

                if (dgvSeEncargaDeBordes)
                {
                    return true;
                }
                else
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// With the defaults, the cell is processed, editing advances, and barcode and keyboard
        /// behaviour are analysed. Escape passes true, false, false, which hides cell errors, keeps
        /// the position and skips the analysis.
        /// </summary>
        private void aceptarDato(bool edicionInterna = false, bool analizar_comportamiento_barcode = true, bool avanza = true)
        {
            if (edicionInterna)
            {
                dgvDocumento.ShowCellErrors = false;
            }

            procesarCelda(dgvDocumento.CurrentCell.ColumnIndex, dgvDocumento.CurrentCell.RowIndex, avanza);

            // Both analyses run only when editing, advancing and analysis are all true. The flag
            // is read after procesarCelda, which may have changed it.
            if (editando & avanza & analizar_comportamiento_barcode)
            {
                AnalizarComportamientoBarcode();
                AnalizarComportamientoTeclado();
            }
        }
    }
}
