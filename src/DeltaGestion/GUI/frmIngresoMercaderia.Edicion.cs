/*
 * Drives keyboard entry in the document item grid. ProcessCmdKey intercepts keys while the grid or
 * its text editor has focus, and the editando flag chooses the branch. Enter (and Tab, which
 * becomes Enter) commits the cell through aceptarDato and procesarCelda, which move to the next
 * column or row; outside edit mode it adds a row on the last line. Escape and Delete drop empty
 * rows or confirm deletion. For the article column, a typed code is tried as an article, then as a
 * transfer barcode, then as GS1 data, and modo_barcode records whether the transfer lookup
 * matched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmIngresoMercaderia : FormEx
    {
        /// <summary>
        /// Detaches this form's handlers from the parametrosCargados and datosModificados events
        /// when it closes, so they are not invoked for a closed form.
        /// </summary>
        private void ParametrosEmpresa_FormClosed(object sender, FormClosedEventArgs e)
        {
            Configuracion.parametrosCargados -= new Configuracion._parametrosCargados(Configuracion_parametrosCargados);
            DatosGenerales.datosModificados -= new DatosGenerales._datosModificados(DatosGenerales_datosModificados);
        }

        private void comenzarEdicion()
        {
            try
            {
                // The flag is set before BeginEdit because ProcessCmdKey branches on it; an
                // exception here is swallowed, so editando may already be true even if editing did
                // not start.
                editando = (true);
                dgvDocumento.BeginEdit(true);
                coloresEdicion(true);
            }
            catch { }
        }

        private void cancelarEdicion()
        {
            try
            {
                editando = (false);
                dgvDocumento.EndEdit();
                coloresEdicion(false);
            }
            catch { }
        }

        private void deseleccionarItems()
        {
            try
            {
                if ((dgvDocumento.SelectedRows.Count > 0))
                {
                    // Only the first selected row is cleared; with several rows selected the rest
                    // stay selected.
                    dgvDocumento.SelectedRows[0].Selected = (false);
                }
            }
            catch { }
        }


        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys pressed while any other control is active get normal form handling untouched.
            if (!(this.ActiveControl is DataGridView) && !(this.ActiveControl is DataGridViewTextBoxEditingControl))
                return base.ProcessCmdKey(ref msg, keyData);

            bool Handled = false;
            // Tab is remapped to Return so it follows the same accept-and-advance path; the
            // remapped value is also what reaches base.ProcessCmdKey at the end.
            if ((keyData == Keys.Tab)) { keyData = Keys.Return; }

            switch (keyData)
            {
                case Keys.Return: // Enter

                    if ((editando))
                    {
                        Handled = (true);
                        // Commits the current cell and runs the barcode analysis.
                        aceptarDato(true, true);
                    }
                    else
                    {
                        // Outside edit mode, Enter on the last row with a selection appends a new
                        // row and reopens editing; on other rows it falls through to default
                        // handling.
                        if (dgvDocumento.SelectedRows.Count > 0 && ultimaFila())
                        {
                            Handled = (true);
                            int result = agregarFila(true);

                            comenzarEdicion();
                        }
                    }

                    break;

                case Keys.Escape:
                    Handled = (true);


                    // Escape is always reported handled, so outside edit mode it does nothing.
                    if ((editando))
                    {

                        if ((filaSinDatos(dgvDocumento.CurrentCell.RowIndex)))
                        {
                            if (!(dgvDocumento.Rows == null))
                            {
                                // An empty row is removed only when more than one row exists, so
                                // the grid keeps at least one row.
                                if ((dgvDocumento.Rows.Count > 1))
                                {
                                    cancelarEdicion();
                                    dgvDocumento.Rows.RemoveAt(dgvDocumento.CurrentCell.RowIndex);
                                }
                            }
                        }
                        else
                        {
                            cancelarEdicion();
                        }


                        deseleccionarItems();
                        // With only one row left, focus stays in the grid instead of moving to the
                        // save button.
                        if ((dgvDocumento.Rows.Count > 1))
                        {
                            btnGrabarDocumento.Focus();

                        }

                    }


                    break;

                case Keys.Delete:

                    if (editando)
                    {
                        // While editing, Delete removes the current row only when it holds no
                        // data; otherwise the key is not marked handled and reaches the cell
                        // editor.
                        if ((filaSinDatos(dgvDocumento.CurrentCell.RowIndex)))
                        {
                            Handled = (true);
                            dgvDocumento.Rows.RemoveAt(dgvDocumento.CurrentCell.RowIndex);
                        }
                    }
                    else
                    {
                        Handled = (true);
                        if (!(dgvDocumento.SelectedRows.Count <= 0))
                        {
                            // Outside edit mode the key is always consumed, and deletion is
                            // offered only when a row is selected.
                            confirmar_y_borrar(1);
                        }
                    }

                    break;

                case Keys.F5:
                case Keys.F6:
                    if ((editando))
                    {
                        if (!(dgvDocumento.CurrentCell == null))
                        {
                            // F5 and F6 are consumed while editing in the colPrecioListaIva
                            // column.
                            if (dgvDocumento.CurrentCell.OwningColumn.Name == "colPrecioListaIva")
                            {
                                SendKeys.Send("");
                                Handled = (true);
                            }
                        }
                    }


                    break;

            }

            if (dgvDocumento.CurrentCell != null)
            {
                if ((dgvDocumento.Columns[dgvDocumento.CurrentCell.ColumnIndex].Name == "colPrecioListaIva" &
                    keyData != (Keys.Alt | Keys.S) &
                    keyData != (Keys.Alt | Keys.C) &
                    keyData != (Keys.Alt | Keys.X) &
                    keyData != (Keys.Alt | Keys.I) &
                    keyData != (Keys.Alt | Keys.M)
                    ))
                {
                    Handled = (true);
                }
            }

            // Supress the beep that would normally be heard if the sender ignores the key.
            if ((Handled))
                return true;
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        
        private void aceptarDato(bool edicionInterna = false, bool analizar_comportamiento_barcode = true)
        {

            // EndEdit commits the typed value before procesarCelda reads it; procesarCelda itself
            // calls BeginEdit again at its end.
            dgvDocumento.EndEdit();
            if (edicionInterna)
                dgvDocumento.BeginEdit(true);
            procesarCelda(dgvDocumento.CurrentCell.ColumnIndex, dgvDocumento.CurrentCell.RowIndex);

            if (analizar_comportamiento_barcode)
                AnalizarComportamientoBarcode();

        }

        private void procesarCelda(int ColumnIndex, int RowIndex)
        {
            try
            {
                // Dispatches on the current column name; columns not listed only get editing
                // reopened.
                string column_name = dgvDocumento.Columns[ColumnIndex].Name;
                switch (column_name)
                {
                    case "colArticulo":


                        if (dgvDocumento.CurrentCell.Value == null || string.IsNullOrEmpty(dgvDocumento.CurrentCell.Value.ToString()))
                        {
                            // An empty article cell opens the article search for that row instead
                            // of a lookup.
                            BuscarArticulo(RowIndex);
                            break;
                        }

                        // Once the document has a nonzero Id, article cells are not looked up
                        // again.
                        if ((NuevoDocumento.Id != 0))
                            break;

                        bool procesar = (false); 

                        dgvDocumento.Rows[RowIndex].Cells[""].Value = 0;
                        modo_barcode = (false);
                        string cadena = (string)dgvDocumento.CurrentCell.Value;
                        // Looks the text up with the entity's price list; an Id below zero means
                        // no match, which triggers the transfer-barcode lookup.
                        DeltaGestion.Objetos.Articulo articulo = new DeltaGestion.Objetos.Articulo(cadena, NuevoDocumento.Entidad.Lista_precio, false, false);
                        if (articulo.Id < 0)
                        {
                            DeltaGestion.Objetos.Articulo articuloTransferencia = DeltaGestion.Negocio.ArticuloNegocio.CargarArticulos(new DeltaGestion.Objetos.Articulo(), DeltaGestion.Negocio.ArticuloNegocio.Cargar.DesdeCodigoBarraTransferencia, NuevoDocumento.Entidad.Lista_precio, false, false, false, cadena);
                            if ((articuloTransferencia.Id > 0))
                            {
                                articulo = articuloTransferencia;
                                procesar = (true);
                                modo_barcode = (true);
                            }
                        }
                        else
                        {
                            // Any Id not below zero counts as processed; an Id of exactly 0
                            // therefore fills no data and shows no message.
                            procesar = (true);

                        }

                        if ((articulo.Id > 0))
                        {
                            // Only articles with Controla_stock set are written into the row, with
                            // focus moved to colPrecioLista; others produce a warning and leave
                            // the row unchanged.
                            if ((articulo.Controla_stock))
                            {
                                CompletarDatosArticulo(RowIndex, articulo, 0);
                                dgvDocumento.CurrentCell = (dgvDocumento.Rows[RowIndex].Cells["colPrecioLista"]);
                                PosicionarCursorCelda();
                            }
                            else
                            {
                                DialogResult responseNoStock = (MessageBox.Show(this,
                                    "El artículo ha sido encontrado pero no tiene stock disponible para la operación.",
                                    "Diálogo del sistema", MessageBoxButtons.OK, MessageBoxIcon.Exclamation));
                            }
                        }

                        if (!(procesar))
                        {
                            // termino procesando lo oara el caso de que no tenga barcode
                            List<DeltaGestion.Objetos.DocumentoItem> lista = Negocio.DocumentoNegocio.DeserializarItemsGS1(cadena);
                            if ((lista != null))
                            {
                                if ((lista.Count > 0))
                                {
                                    procesar = (true);
                                    CompletarDatosArticulosQR(RowIndex, lista);
                                }
                            }
                        }
                        if (!(procesar))
                        {
                            // Reached only when the article, transfer-barcode and GS1 attempts all
                            // failed.
                            DialogResult responseNotFound = (MessageBox.Show(this,
                                "El artículo buscado no pudo ser encontrado, asegúrese de que exista y vuelva a intentar.",
                                "Diálogo del sistema", MessageBoxButtons.OK, MessageBoxIcon.Exclamation));
                        }

                        break;

                


                    case "colCantidad":
                        // After quantity, focus always moves to colPrecioLista.
                        dgvDocumento.CurrentCell = (dgvDocumento.Rows[RowIndex].Cells["colPrecioLista"]);
                        break;

                    case "colPrecioLista":
                        // Focus moves to colPrecioListaIva only when that cell is a combo box with
                        // at least one item; otherwise the row is advanced directly.
                        if (dgvDocumento.Rows[RowIndex].Cells["colPrecioListaIva"] is DataGridViewComboBoxCell)
                        {
                            if (((DataGridViewComboBoxCell)dgvDocumento.Rows[RowIndex].Cells["colPrecioListaIva"]).Items.Count > 0)
                            {
                                dgvDocumento.CurrentCell = (dgvDocumento.Rows[RowIndex].Cells["colPrecioListaIva"]);
                                break;
                            }
                        }

                        avanzarFila(true);
                        break;

                    case "colPrecioListaIva":
                        avanzarFila(true);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any error from the lookups or navigation is shown to the user and not rethrown.
                DialogResult response = MessageBox.Show(this, ex.Message, "Ocurrió un error al intentar procesar la celda.",
                     MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Editing is reopened on whichever cell is current after the switch, including after
            // an error.
            dgvDocumento.BeginEdit(true);
        }
    }
}
