/*
 * Handles the grid editing on this form: picking an article through a search dialog, filling a
 * grid row with its id, code, description and unit-of-measure cell, and moving between rows.
 * BuscarArticulo opens the dialog, writes the chosen article through CompletarDatosArticulo, moves
 * to the Cantidad cell and calls AnalizarComportamientoBarcode, which may auto-accept cells while
 * barcode mode is on. The modo_barcode flag is shared with the dialog and copied back from it
 * after it closes. avanzarFila chooses between adding a row, moving to the next one, or stopping
 * at the item limit, and calcularTotales resets the document totals behind a reentry guard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmRemitoInventario : FormEx
    {
        #region MetodosPrivados
        private void BuscarArticulo(int RowIndex)
        {
            Articulo articulo_buscado = null;
            //Busco el Articulo----------------------
            frmBuscarArticulo busBuscarArticulo = new frmBuscarArticulo(true, Convert.ToBoolean(Configuracion.Parametros.Codigo_primario), Convert.ToBoolean(Configuracion.Parametros.Alternativo_primario));
            // The lambda writes the captured local, so articulo_buscado stays null when the dialog
            // closes without raising articuloSeleccionado, and the row is then left untouched.
            busBuscarArticulo.articuloSeleccionado += articulo => articulo_buscado = articulo;
            var resultado = busBuscarArticulo.ShowDialog(this, modo_barcode && ConfiguracionActiva("AbrirBuscadorEnBarcode"));
            // Barcode mode is copied back from the dialog even when no article was chosen, so a
            // change made there still takes effect.
            modo_barcode = busBuscarArticulo.modo_barcode;
            if (articulo_buscado != null)
            {
                Calculos.reiniciarPorcentajeDescuento(this); //Limpio el descuento
                CompletarDatosArticulo(RowIndex, articulo_buscado);
                modo_barcode = busBuscarArticulo.modo_barcode;
                // The current cell moves to Cantidad on the same row before the barcode check, so
                // that check sees the Cantidad column and can set the quantity and accept it.
                dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[Grid.getCol(Grid.conColumna.Cantidad, dgvDocumento).Index];
                PosicionarCursorCelda();
                AnalizarComportamientoBarcode();
            }
            //End
        }
        /// <summary>
        /// Si esta activa la función barcode se analiza la columna actual para confirmar el dato automáticamente.
        /// </summary>
        private void AnalizarComportamientoBarcode()
        {
            if (modo_barcode)
            {
                try
                {
                    // Any exception in this block, such as one from a missing current cell, is
                    // swallowed and nothing is accepted.
                    string columna_actual = dgvDocumento.Columns[dgvDocumento.CurrentCell.ColumnIndex].Name;
                    if (columna_actual == Grid.getCol(Grid.conColumna.CodigoArt, dgvDocumento).Name)
                    {
                        // In the code column nothing is accepted; barcode mode is only refreshed
                        // from the "BarcodeActivado" setting.
                        modo_barcode = ConfiguracionActiva("BarcodeActivado");
                    }
                    else if (columna_actual == Grid.getCol(Grid.conColumna.Descripcion, dgvDocumento).Name)
                    {
                        if (Configuracion.Barcode_NoConfirmar_Descripcion)
                            aceptarDato();
                    }
                    else if (columna_actual == Grid.getCol(Grid.conColumna.Cantidad, dgvDocumento).Name)
                    {
                        if (Configuracion.Barcode_NoConfirmar_Cantidad)
                        {
                            // The quantity is forced to 1 before accepting, so each scan that
                            // skips confirmation adds one unit.
                            dgvDocumento.CurrentCell.Value = 1;
                            aceptarDato();
                        }
                    }
                    else if (columna_actual == Grid.getCol(Grid.conColumna.UnidadMedida, dgvDocumento).Name)
                    {
                        if (Configuracion.Barcode_NoConfirmar_UnidadMedida)
                        {
                            aceptarDato();
                        }
                    }
                }
                catch { }
            }
            //End
        }
        private void CompletarDatosArticulo(int RowIndex, Articulo articulo)
        {
            // Only articles with a positive Id fill the row; for Id 0 or below the row keeps its
            // previous values.
            if (articulo.Id > 0)
            {
                dgvDocumento.Rows[RowIndex].Cells[Grid.getCol(Grid.conColumna.Id, dgvDocumento).Index].Value = articulo.Id;
                dgvDocumento.Rows[RowIndex].Cells[Grid.getCol(Grid.conColumna.CodigoArt, dgvDocumento).Index].Value = articulo.Codigo;
                dgvDocumento.Rows[RowIndex].Cells[Grid.getCol(Grid.conColumna.Descripcion, dgvDocumento).Index].Value = articulo.Descripcion;
                // An article with no unit list gets a single "Unidad" entry priced at its sale
                // price rounded to Decimales_n decimals. This changes the passed article, and it
                // means the code below always finds at least one unit.
                if (articulo.UnidadesMedidas == null)
                {
                    articulo.UnidadesMedidas = new List<UnidadMedida> { new UnidadMedida { Nombre = "Unidad", Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n) } };
                }

                // With two or more units, the row gets a combo cell bound to the list, using Id as
                // value and Nombre as text, with the first unit preselected.
                if (articulo.UnidadesMedidas.Count() > 1)
                {
                    DataGridViewComboBoxCell cUnidadMedida = new DataGridViewComboBoxCell();
                    cUnidadMedida.DataSource = articulo.UnidadesMedidas;
                    cUnidadMedida.ValueMember = "Id";
                    cUnidadMedida.DisplayMember = "Nombre";
                    cUnidadMedida.Value = articulo.UnidadesMedidas.ElementAt(0).Id;
                    cUnidadMedida.FlatStyle = FlatStyle.Flat;
                    dgvDocumento.Rows[RowIndex].Cells[Grid.getCol(Grid.conColumna.UnidadMedida, dgvDocumento).Index] = cUnidadMedida;
                }
                else
                {
                    DataGridViewTextBoxCell cUnidadMedida = new DataGridViewTextBoxCell();
                    cUnidadMedida.ValueType = typeof(string);
                    // The new cell replaces the row's existing cell. The next lines look the cell
                    // up again by index, so they set the value and the read-only flag on the new
                    // cell.
                    dgvDocumento.Rows[RowIndex].Cells[Grid.getCol(Grid.conColumna.UnidadMedida, dgvDocumento).Index] = cUnidadMedida;
                    dgvDocumento.Rows[RowIndex].Cells[Grid.getCol(Grid.conColumna.UnidadMedida, dgvDocumento).Index].Value = articulo.UnidadesMedidas.ElementAt(0).Nombre;
                    dgvDocumento.Rows[RowIndex].Cells[Grid.getCol(Grid.conColumna.UnidadMedida, dgvDocumento).Index].ReadOnly = true;
                }
            }
        }
        #endregion

        private void avanzarFila()
        {
            // At the last row, either a row is added or the limit is reported; at any other row
            // the cursor just moves down.
            if (ultimaFila())
            {
                // Once the row count reaches Documento_items (for example 20 rows with a limit of
                // 20), a warning is shown and no row is added.
                if (dgvDocumento.RowCount >= Parametros.Instance.Documento_items)
                {
                    var resultado = Mensajes.Box(Mensajes.TComprobanteCompleto, Mensajes.TComprobanteCompleto_Descripcion_1, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    if (editando)
                    {
                        // This is true when the Cantidad cell holds no value.
                        if (filaSinDatos(dgvDocumento.CurrentCell.RowIndex))
                        {
                            cancelarEdicion();
                            // The row is removed only after the edit is cancelled, and only when
                            // its Cantidad is empty.
                            dgvDocumento.Rows.RemoveAt(dgvDocumento.CurrentCell.RowIndex);
                        }
                        else
                            cancelarEdicion();
                        deseleccionarItems();
                        // If rows remain, focus jumps to the save button; with one row or none,
                        // the method simply ends.
                        if (dgvDocumento.RowCount > 1)
                        {
                            btnGrabarDocumento.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    // The new row is added only if validarFilaActual passes, and the cursor lands
                    // on its code cell.
                    agregarFila();
                }
            }
            else
            {
                siguienteFila();
            }
        }

        #region Calculo_Total

        private void calcularTotales()
        {
            // This guard stops reentrant calls, and the finally block clears it even when an error
            // is shown.
            if (_calculoEnCurso)
                return;

            _calculoEnCurso = true;
            try
            {
                // The totals are only reset to zero here; no row values are summed.
                NuevoDocumento.Gravado = 0;
                NuevoDocumento.No_gravado = 0;
                NuevoDocumento.Subtotal = 0;
                NuevoDocumento.Descuento = 0;
                NuevoDocumento.Percepciones = 0;
                NuevoDocumento.Iva = 0;
                NuevoDocumento.Total = 0;
            }
            catch (Exception ex)
            {
                Mensajes.Box(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _calculoEnCurso = false;
            }
        }
        #endregion

        private void confirmar_y_borrar(int opcionTextoPregunta = 0)
        {
            string mensaje = "Desea eliminar el documento?";
            string titulo = "Confirmar:";
            // On Yes, any edit is cancelled, then only the current grid row is removed and the
            // totals are recomputed.
            var confirmar = Mensajes.Box(mensaje, titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (confirmar == System.Windows.Forms.DialogResult.Yes)
            {
                if (editando)
                {
                    cancelarEdicion();
                }
                int fila = dgvDocumento.CurrentCell.RowIndex;
                dgvDocumento.Rows.RemoveAt(fila);
                calcularTotales();
            }
        }

        private bool ultimaFila()
        {
            // True when the current row is the grid's last one; for example, row index 4 with
            // RowCount 5.
            if (dgvDocumento.CurrentCell.RowIndex + 1 == dgvDocumento.RowCount)
                return true;
            else
                return false;
        }

        private void agregarFila()
        {
            if (validarFilaActual())
                dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumento.Rows.Add()].Cells[Grid.getCol(Grid.conColumna.CodigoArt, dgvDocumento).Index];
        }

        private void siguienteFila()
        {
            // No bounds check is needed here, because avanzarFila calls this only when the current
            // row is not the last.
            dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumento.CurrentCell.RowIndex + 1].Cells[Grid.getCol(Grid.conColumna.CodigoArt, dgvDocumento).Index];
        }

        private bool filaSinDatos(int rowIndex)
        {
            bool existe = false;
            // Every cell is visited, but only the Cantidad column decides the result. Any non-null
            // value, including an empty string, counts as data.
            foreach (DataGridViewCell celda in dgvDocumento.Rows[rowIndex].Cells)
            {
                if (celda.OwningColumn.Name == Grid.getCol(Grid.conColumna.Cantidad, dgvDocumento).Name)
                {
                    if (celda.Value != null)
                        existe = true;
                }
            }
            return !existe;
        }

        private void coloresEdicion(bool estado)
        {
            // Selected cells are black on yellow while editing, and use the system highlight
            // colours otherwise.
            if (estado)
            {
                dgvDocumento.DefaultCellStyle.SelectionBackColor = Color.Yellow;
                dgvDocumento.DefaultCellStyle.SelectionForeColor = Color.Black;
            }
            else
            {
                dgvDocumento.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                dgvDocumento.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            }
        }

    }
}
