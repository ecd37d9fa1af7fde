/*
 * Handles the rows of a document grid: it adds or removes internal taxes on article prices,
 * deletes, adds and moves between rows, detects empty rows, sets edit colours and wires handlers
 * onto cell editing controls. The precios_items dictionary is keyed by grid row index and is
 * shared by row deletion and price-list selection, so deletion shifts its keys down to follow the
 * rows. Adding a row validates the current row, recalculates totals, then appends a row carrying
 * any active promo and focuses its Cantidad cell. Editing controls for numeric, percent and combo
 * cells get their handlers detached and reattached on each edit, so each handler is attached once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Data.SqlClient;
using BarcodeLib;
using System.Drawing.Imaging;
using Newtonsoft.Json;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : DeltaGestion.FormEx
    {        
        /// <summary>
        /// Adds the net internal tax to the article price, and to each unit-of-measure price scaled
        /// by its Factor, rounding to Decimales_n. Example: price 100 and tax 5 gives 105, and a
        /// unit with factor 12 priced 1200 becomes 1260.
        /// </summary>
        private void IncluirImpuestosInternos(Articulo articulo)
        {
            Configuracion.GrabarLogFacturador("IncluirImpuestosInternos -solo se imprime si el articulo tiene Imp Int  definidos y el precio de venta y el imp int tienen algun valor", false, false);
            // When either value is zero, the article is left untouched and the flag is not set.
            if (articulo.Precio_venta != 0 && articulo.Imp_internos_valor_neto != 0)
            {
                articulo.Precio_venta = articulo.Precio_venta + articulo.Imp_internos_valor_neto;
                articulo.Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n, false);
                articulo.Precio_venta_incluye_ImpInt = true;
                if (articulo.UnidadesMedidas != null)
                {
                    ///    recorre la lista de UM del articulo y le incluye el importe del impuesto interno                    
                    foreach (UnidadMedida um in articulo.UnidadesMedidas)
                    {
                        // The tax is multiplied by the unit's factor, so a unit of 6 with a tax of
                        // 5 adds 30.
                        um.Precio_venta = um.Precio_venta + (articulo.Imp_internos_valor_neto * um.Factor);
                        um.Precio_venta = Utils.redondear(um.Precio_venta, Configuracion.Parametros.Decimales_n, false);
                    }
                }
            }
        }
        /// <summary>
        /// Does the reverse of IncluirImpuestosInternos, with the same zero guard: it subtracts the
        /// tax from the article and unit prices and clears the flag, without rounding. Example: 105
        /// with tax 5 gives back 100.
        /// </summary>
        private void QuitarImpuestosInternos(Articulo articulo)
        {
            Configuracion.GrabarLogFacturador("QuitarImpuestosInternos - solo se imprime si el articulo tiene Imp Int definidos y el precio de venta y el imp int tienen algun valor", false, false);
            if (articulo.Precio_venta != 0 && articulo.Imp_internos_valor_neto != 0)
            {
                articulo.Precio_venta = articulo.Precio_venta - articulo.Imp_internos_valor_neto;
                articulo.Precio_venta_incluye_ImpInt = false;
                if (articulo.UnidadesMedidas != null)
                {
                    ///    recorre la lista de UM del articulo y le quita el importe del impuesto interno                    
                    foreach (UnidadMedida um in articulo.UnidadesMedidas)
                    {
                        // Uses the same factor scaling as inclusion, so a factor-6 unit loses 6
                        // times the tax.
                        um.Precio_venta = um.Precio_venta - (articulo.Imp_internos_valor_neto * um.Factor);
                    }
                }
            }
        }
        /// <summary>
        /// After a yes answer, removes the current row, realigns precios_items with the remaining
        /// row indexes and recomputes totals.
        /// </summary>
        private void confirmar_y_borrar(int opcionTextoPregunta = 0)
        {
            if (MessageBox.Show("¿Quitar todos los items de la pantalla?"
                , "Atencion", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // Any edit in progress is cancelled before the row is removed.
                if (editando)
                    cancelarEdicion();
                // The index is read before RemoveAt, because the rows after it shift down once the
                // row is removed.
                int row = dgvDocumento.CurrentRow.Index;
                dgvDocumento.Rows.RemoveAt(row);
                try
                {
                    //Quito los precios del diccionario relacionados con las filas d la grilla
                    if (precios_items != null)
                        if (precios_items.Count > 0)
                        {
                            // Drops the stored price of the removed row, if it had one.
                            if (precios_items.ContainsKey(row))
                            {
                                bool RemovidoDelDiccionario = precios_items.Remove(row);
                            }
                            // Entries for later rows move down one index to follow their rows.
                            for (int i = row + 1; i <= dgvDocumento.Rows.Count; i++)
                                if (precios_items.ContainsKey(i))
                                {
                                    // Example: removing row 2 when entries exist for 2, 3 and 4
                                    // deletes entry 2, then moves 3 to 2 and 4 to 3.
                                    precios_items[i - 1] = precios_items[i];
                                    precios_items.Remove(i);
                                }
                        }
                }catch{}
                // Sits outside the try, so totals are recomputed even when adjusting the
                // dictionary throws.
                calcularTotales();
            }
        }
        /// <summary>
        /// Returns true when the grid has at most one row, or when the given index, or the current
        /// row's by default, is the last one. Example: with 5 rows, index 4 gives true and index 3
        /// gives false.
        /// </summary>
        private bool ultimaFila(int currentIndexRow = -1)
        {
            if (dgvDocumento.Rows.Count <= 1)
                return true;
            //Si currentIndexRow = -1 tomamos como parametro el index de la fila actual
            if (currentIndexRow < 0)
                currentIndexRow = dgvDocumento.CurrentRow.Index;
            //Verifico si estoy parada en la ultima fila
            if ((currentIndexRow + 1) == dgvDocumento.Rows.Count)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Appends a row and returns its index. The promo goes into the Descuento_x_promos cell
        /// only when its Id is positive, so a recharge header with Id 0 or less leaves the cell
        /// empty.
        /// </summary>
        private int dgvDocumentoRowsAdd()
        {
            //Agrego una fila
            int rowIndex = dgvDocumento.Rows.Add();
            //Aplico el descuento de las promos siempre y cuando
            if (promo_recargo_aplicada != null)
            {
                //Unica excepción aplica el descuento de las promo (no aplica en encabezado de recargo) 
                if (promo_recargo_aplicada.Id > 0)
                    this.dgvDocumento.Rows[rowIndex].Cells[(int)dgvDocumentoIndice.Descuento_x_promos].Value = promo_recargo_aplicada;
            }
            return rowIndex;
        }
        /// <summary>
        /// Passing false skips validation. Totals are recalculated before the new row is added,
        /// then focus goes to its Cantidad cell.
        /// </summary>
        private void agregarFila(bool valida_fila = true)
        {
            bool fila_valida = true;
            if (valida_fila)
                if (!validarFilaActual())
                    fila_valida = false;
            if (fila_valida)
            {
                calcularTotales();
                dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumentoRowsAdd()].Cells[(int)dgvDocumentoIndice.Cantidad];
            }
        }
        /// <summary>
        /// The caller must make sure a next row exists, as ultimaFila checks; on the last row the
        /// index is out of range.
        /// </summary>
        private void siguienteFila()
        {
            //Seleccionamos la fila siguiente a la actual                
            dgvDocumento.CurrentCell = dgvDocumento.Rows[(dgvDocumento.CurrentRow.Index + 1)].Cells[(int)dgvDocumentoIndice.Cantidad];
        }
        /// <summary>
        /// Valida si la fila está vacía
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private bool filaSinDatos(int rowIndex)
        {
            //Comprueba si hay datos en la celda
            bool result = true;
            // Only Int32 and Decimal columns decide the result: any non-null value in one of them
            // marks the row as having data, while text and combo columns are ignored.
            foreach (System.Windows.Forms.DataGridViewCell d in this.dgvDocumento.Rows[rowIndex].Cells)
            {
                // Skips every cell whose column type is neither "System.Int32" nor
                // "System.Decimal"; only those columns decide whether the row counts as empty.
                string tipoColumna = Convert.ToString(d.OwningColumn.ValueType);
                if (tipoColumna != "System.Int32" && tipoColumna != "System.Decimal")
                    continue;
                if (d.Value != null)
                {
                    result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// Colorea la fila de edicion si fuera necesario a los dgv contenidos en el Wrapper
        /// </summary>
        /// <param name="estado"></param>
        private void coloresEdicion(bool estado)
        {
            // Changes the grid-wide default style, so every row takes the edit colours or the
            // read-only colours together.
            if (estado)
            {
                this.dgvDocumento.DefaultCellStyle.BackColor = Configuracion.cEdicion;
                this.dgvDocumento.DefaultCellStyle.SelectionBackColor = Configuracion.cEdicionSelected;
            }
            else
            {
                this.dgvDocumento.DefaultCellStyle.BackColor = Configuracion.cEditableRO;
                this.dgvDocumento.DefaultCellStyle.SelectionBackColor = Configuracion.cEditableROSelected;
            }
        }
        /// <summary>
        /// DataGridView reuses editing controls, so handlers are detached before any are attached.
        /// Without this, a control would fire the same handler once per earlier edit.
        /// </summary>
        private void dgDocumento_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
            e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);
            //Eventos para detectar el cambio de un valor numerico o porcentual
            if (dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoNumericoEmpresa ||
                dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoPorcentual ||
                dgvDocumento.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoPorcentualCorto)
            {
                // The column's format string marks it as numeric or percent, and only text-box
                // editors get the key and text handlers.
                if (e.Control != null)
                {
                    if ((e.Control as DataGridViewTextBoxEditingControl) != null)
                    {
                        e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                        e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);
                        e.Control.KeyPress += new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                        e.Control.TextChanged += new EventHandler(dgvTextBox_TextChanged);
                    }
                }
            }
            // Combo cells follow the same detach-then-attach pattern for selection and key
            // handlers.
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
        /// Writes the typed text into the cell on every change, so recalculations read the value
        /// while it is still being edited.
        /// </summary>
        private void dgvTextBox_TextChanged(object sender, EventArgs e)
        {
            //Vuelvo a calcular en base al dato que esta queriendo modificar
            if ((sender as DataGridViewTextBoxEditingControl) != null)
                dgvDocumento.CurrentCell.Value = ((DataGridViewTextBoxEditingControl)sender).EditingControlFormattedValue;
        }
        /// <summary>
        /// Enter is turned into Tab to move to the next cell. In the Iva column a pressed Tab sends
        /// one more Tab on top of the one pressed.
        /// </summary>
        private void dgvComboBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
            {
                SendKeys.Send("{Tab}");
            }
            if (dgvDocumento.CurrentCell.ColumnIndex == (int)dgvDocumentoIndice.Iva)
                if ((int)e.KeyData == (int)Keys.Tab)
                {
                    SendKeys.Send("{Tab}");
                }
        }
        /// <summary>
        /// For the price-list column the selected item is a UnidadMedida: its price is copied into
        /// Precio_unitario and stored in precios_items under the row index, added or overwritten.
        /// For the Iva column the selected IVA's Porcentaje is written into the Iva cell.
        /// </summary>
        private void dgvComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl ControlActual = ((DataGridViewComboBoxEditingControl)sender);
            if (ControlActual != null)
            {
                if (ControlActual.SelectedItem != null)
                {
                    // nuevo - 17062020 - Seteo la lista de precio por defecto en la grilla
                    if (dgvDocumento.CurrentCell.ColumnIndex == (int)dgvDocumentoIndice.lista_precio)
                    {
                        // A unit with a zero price changes neither the grid nor the dictionary.
                        if (((UnidadMedida)ControlActual.SelectedItem).Precio_venta == 0)
                            return;
                        int rowIndex = dgvDocumento.CurrentRow.Index;
                        decimal precio = ((UnidadMedida)ControlActual.SelectedItem).Precio_venta;
                        dgvDocumento.Rows[rowIndex].Cells[(int)dgvDocumentoIndice.Precio_unitario].Value = precio;
                        //plantado del precio en la grilla
                        if (!precios_items.ContainsKey(rowIndex))
                            precios_items.Add(rowIndex, precio);
                        else //es un update de los precios
                            precios_items[rowIndex] = precio;
                        // Returns early, so the Iva branch is not checked against a UnidadMedida
                        // item.
                        return;
                    }

                    if (dgvDocumento.CurrentCell.ColumnIndex == (int)dgvDocumentoIndice.Iva)
                        dgvDocumento.Rows[dgvDocumento.CurrentRow.Index].Cells[(int)dgvDocumentoIndice.Iva].Value = ((IVA)ControlActual.SelectedItem).Porcentaje;
                }
            }
        }
    }
}
