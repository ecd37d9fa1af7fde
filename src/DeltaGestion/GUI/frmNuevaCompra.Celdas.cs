/*
 * Drives keyboard entry on the purchase document grid. After a cell is finished, procesarCelda
 * reads which column it belongs to, applies that column's rule and moves the current cell to the
 * next field, so entry runs through code, manufacturer code, quantity, unit, price, discount and
 * VAT before avanzarFila moves on. An entered code is resolved to an article, first by code and
 * then by barcode. A scanned article already on the document can add one to that row's quantity
 * instead of taking a new row. The modo_barcode field carries the scan state from the code column
 * into the quantity check, and precios_items keeps the last net price written for each row index.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        /// <summary>
        /// Branches on the column name rather than the index. When avanza is false, the discount,
        /// VAT and subtotal columns finish without calling avanzarFila.
        /// </summary>
        private void procesarCelda(int ColumnIndex, int RowIndex, bool avanza = true)
        {
            try
            {
                // Created on first use, because the price column reads and writes this dictionary
                // by row index.
                if (precios_items == null) { precios_items = new Dictionary<int, decimal>(); }
                bool avanza_columna = false;
                string columna_nombre = dgvDocumento.Columns[ColumnIndex].Name;
                switch (columna_nombre)
                {
                    case COLUMNA_CODIGO:
                        // An empty code opens the article search for the row and leaves the
                        // switch, skipping the cursor placement below.
                        if (dgvDocumento.CurrentCell.Value == null || string.IsNullOrEmpty(dgvDocumento.CurrentCell.Value.ToString()))
                        {
                            BuscarArticulo(RowIndex); break;
                        }
                        // Codes are only resolved while the document has an Id of 0.
                        if (NuevoDocumento.Id == 0)
                        {
                            dgvDocumento.Rows[RowIndex].Cells[COLUMNA_ID].Value = 0;
                            modo_barcode = false;
                            string codigo = Convert.ToString(dgvDocumento.CurrentCell.Value);

                            DeltaGestion.Objetos.Articulo articulo = new DeltaGestion.Objetos.Articulo(codigo, NuevoDocumento.Entidad.Lista_precio, true, false);

                            // A negative Id means the code matched no article, so the same text is
                            // tried as a barcode. Only a barcode hit with a positive Id replaces
                            // the article and turns on modo_barcode.
                            if (articulo.Id
                                < 0)
                            {
                                DeltaGestion.Objetos.Articulo art_barcode = DeltaGestion.Negocio.ArticuloNegocio.CargarArticulos(new DeltaGestion.Objetos.Articulo(), DeltaGestion.Negocio.ArticuloNegocio.Cargar.POR_COD_BARCODE, NuevoDocumento.Entidad.Lista_precio, true, false, false, codigo);
                                if (art_barcode.Id > 0)
                                {
                                    articulo = art_barcode;
                                    modo_barcode = true;
                                }
                            }

                            int art_encontrado = -1;

                            // Looking for an existing row happens only for scans with grouping
                            // enabled, so typed codes always go through CompletarDatosArticulo.
                            if (modo_barcode && Configuracion.Barcode_AgruparItems)
                            {
                                art_encontrado = BuscarArticuloEnDocumentoActual(articulo);
                            }

                            if (art_encontrado < 0)
                            {
                                // When CompletarDatosArticulo returns true, the row at RowIndex is
                                // removed and the cursor advances. If that empties the grid,
                                // editando is set. Any exception in these steps is discarded by
                                // the empty catch.
                                if (CompletarDatosArticulo(RowIndex, articulo, null, true, true, false, false, decimal.Zero, false, decimal.Zero))
                                {
                                    try
                                    {
                                        dgvDocumento.Rows.RemoveAt(RowIndex);
                                        if (dgvDocumento.Rows.Count == 0) { editando = true; }
                                        dgvDocumento.Refresh();
                                        avanzarFila();
                                        avanza_columna = true;
                                    }
                                    catch { }
                                }
                            }
                            else if (modo_barcode)
                            {
                                modo_barcode = false;

                                // Adds one unit to the row that already holds the scanned article,
                                // for example 3 becomes 4. If the text does not parse, TryParse
                                // leaves 0 and the result is 1.
                                Decimal cantidad = decimal.Zero;
                                decimal.TryParse(dgvDocumento[COLUMNA_CANTIDAD, art_encontrado].Value.ToString(), out cantidad);
                                cantidad = cantidad + 1;
                                dgvDocumento[COLUMNA_CANTIDAD, art_encontrado].Value = cantidad;

                                // Ending and then restarting the edit commits the new quantity to
                                // the grid before the scan row is removed.
                                dgvDocumento.EndEdit();
                                dgvDocumento.BeginEdit(true);

                                dgvDocumento.Rows.RemoveAt(RowIndex);
                                dgvDocumento.Refresh();
                                avanzarFila();
                                avanza_columna = true;
                            }
                        }
                        // Because RemoveAt shifts later rows up, RowIndex now points at the row
                        // that followed the removed one. Its code cell is selected for the next
                        // entry. Otherwise entry continues in the manufacturer code column of the
                        // same row.
                        if (avanza_columna) { dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[COLUMNA_CODIGO]; }
                        else { dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[COLUMNA_COD_FABRIC]; }
                        PosicionarCursorCelda(); break;
                    case COLUMNA_COD_FABRIC:
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[COLUMNA_CANTIDAD];
                        break;
                    case COLUMNA_CANTIDAD:
                        // A valid quantity moves on to the unit column only when its combo offers
                        // more than one choice, otherwise straight to the price.
                        if (validar_cantidad_articulo(RowIndex, true))
                        {
                            DataGridViewComboBoxCell celda_unidad = dgvDocumento.Rows[RowIndex].Cells[COLUMNA_UNIDAD] as DataGridViewComboBoxCell;
                            if (celda_unidad != null && celda_unidad.Items.Count > 1)
                            {
                                dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[COLUMNA_UNIDAD];
                                break;
                            }
                            dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[COLUMNA_PRECIO];
                            break;
                        }
                        // An invalid quantity on a scanned row marks the row red and removes it
                        // only when the answer to the question is Yes.
                        if (modo_barcode)
                        {
                            modo_barcode = false;
                            cancelarEdicion();
                            deseleccionarItems();
                            dgvDocumento.Rows[RowIndex].DefaultCellStyle.BackColor = Color.Red;
                            var res = MessageBox.Show("¿Eliminar este item de la factura?", Global.TITULO_MENSAJE_CONFIRMACION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (res == System.Windows.Forms.DialogResult.Yes) { dgvDocumento.Rows.RemoveAt(RowIndex); }
                            else { dgvDocumento.Rows[RowIndex].DefaultCellStyle.BackColor = Color.Empty; }
                            dgvDocumento.Refresh();
                            calcularTotales();

                            avanzarFila();
                            comenzarEdicion();
                            break;
                        }
                        // A wrong quantity on a typed row asks for confirmation, with No as the
                        // default button.
                        if (MessageBox.Show(String.Format("¿Eliminar {0}?", Environment.NewLine, Environment.NewLine, "de la factura?"), Global.TITULO_MENSAJE_CONFIRMACION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                        {
                            dgvDocumento.Rows.RemoveAt(RowIndex);
                            if (dgvDocumento.Rows.Count == 0) { editando = true; }
                            dgvDocumento.Refresh();
                            avanzarFila();
                            break;
                        }
                        // On No, the quantity cell is selected again so the value can be
                        // corrected.
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[COLUMNA_CANTIDAD];
                        dgvDocumento.CurrentCell.Selected = true;
                        break;
                    case COLUMNA_UNIDAD:
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[COLUMNA_PRECIO];
                        break;
                    case COLUMNA_PRECIO:
                        // The cursor moves to the discount column before any check, so each early
                        // exit below still leaves the cell advanced.
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[COLUMNA_BONIFICACION];
                        // These three checks use return instead of break, which also skips the
                        // closing BeginEdit. The price is only converted when the setting says
                        // manual prices include VAT and the document itemises VAT.
                        if (dgvDocumento.Rows[RowIndex].Cells[COLUMNA_PRECIO].Value == null) { return; }
                        if (!Configuracion.IngresoComprasPreciosManualIncluyenIVA) { return; }
                        if (!NuevoDocumento.Iva_discriminado) { return; }

                        decimal nuevo_precio = decimal.Zero;
                        decimal.TryParse(dgvDocumento.Rows[RowIndex].Cells[COLUMNA_PRECIO].Value.ToString(), out nuevo_precio);
                        // A zero or unparseable price is left as it is.
                        if (nuevo_precio == decimal.Zero) { break; }

                        decimal iva = decimal.Zero;
                        if (dgvDocumento.Rows[RowIndex].Cells[COLUMNA_IVA].Value != null)
                        {
                            if (Convert.ToDecimal(dgvDocumento.Rows[RowIndex].Cells[COLUMNA_IVA].Value) > decimal.Zero)
                            {
                                iva = Convert.ToDecimal(dgvDocumento.Rows[RowIndex].Cells[COLUMNA_IVA].Value);
                            }
                        }
                        // The price is only converted when the row's VAT rate is positive.
                        if (!(iva > decimal.Zero) || RowIndex < 0) { break; }

                        decimal precio_anterior = decimal.Zero;
                        // A row seen for the first time is stored with 0, so any nonzero price
                        // converts.
                        if (precios_items.ContainsKey(RowIndex) == false)
                        {
                            precios_items.Add(RowIndex, precio_anterior);
                        }
                        else
                        {
                            precio_anterior = precios_items[RowIndex];
                        }

                        // The stored value is the net price written back into the cell. If the
                        // same cell is processed again with that value, it matches here and is not
                        // reduced a second time.
                        if (precio_anterior == nuevo_precio) { break; }

                        decimal impuesto_interno = decimal.Zero;
                        bool por_diferencia = false;
                        if (dgvDocumento.Rows[RowIndex].Cells[COLUMNA_IMP_INTERNOS].Value != null)
                        {
                            impuesto_interno = Convert.ToDecimal(dgvDocumento.Rows[RowIndex].Cells[COLUMNA_IMP_INTERNOS].Value);
                        }
                        if (dgvDocumento.Rows[RowIndex].Cells[COLUMNA_POR_DIFERENCIA_DE_PRECIO].Value != null)
                        {
                            por_diferencia = Convert.ToBoolean(dgvDocumento.Rows[RowIndex].Cells[COLUMNA_POR_DIFERENCIA_DE_PRECIO].Value);
                        }
                        // With por_diferencia, the internal tax cell is treated as a rate and
                        // turned into the amount held in the gross price. For example, price 130,
                        // VAT 21 and rate 9 give 9 × 130 / (100 + 21 + 9) = 9. Without it, the
                        // cell value is subtracted as an amount.
                        if (por_diferencia)
                        {
                            impuesto_interno = (impuesto_interno * nuevo_precio) / (100 + iva + impuesto_interno);
                        }
                        // In that example, 130 − 9 = 121 is passed with the rate 21 to
                        // DiscriminarIVA, and its result replaces the entered price.
                        decimal precio_sin_iva = DiscriminarIVA(nuevo_precio - impuesto_interno, iva);

                        dgvDocumento.Rows[RowIndex].Cells[COLUMNA_PRECIO].Value = precio_sin_iva;
                        // Remembers the written net price for this row, which the equality check
                        // above relies on.
                        precios_items[RowIndex] = precio_sin_iva;
                        break;
                    case COLUMNA_BONIFICACION:
                        // An empty or unparseable discount counts as 0.
                        decimal bonificacion = decimal.Zero;
                        if (dgvDocumento.Rows[RowIndex].Cells[COLUMNA_BONIFICACION].Value != null)
                        {
                            decimal.TryParse(dgvDocumento.Rows[RowIndex].Cells[COLUMNA_BONIFICACION].Value.ToString(), out bonificacion);
                        }
                        // A discount above 100 shows a warning and leaves the switch without
                        // moving the cursor, so the entry stays where it is.
                        if (bonificacion > 100)
                        {
                            MessageBox.Show(String.Format("La bonificación no puede superar el 100%.{0}{1}{2}", Environment.NewLine, Environment.NewLine, "Corrija el valor ingresado."), "Bonificación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        }
                        // The VAT column is only visited when its combo offers more than one rate.
                        // Otherwise the row is finished.
                        DataGridViewComboBoxCell celda_iva = dgvDocumento.Rows[RowIndex].Cells[COLUMNA_IVA] as DataGridViewComboBoxCell;
                        if (celda_iva != null && celda_iva.Items.Count > 1)
                        {
                            dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[COLUMNA_IVA];
                            break;
                        }
                        if (avanza) { avanzarFila(); }
                        break;
                    case COLUMNA_IVA:
                    case COLUMNA_SUBTOTAL:
                        if (avanza) { avanzarFila(); }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // Any exception raised while processing the cell is reported with its message, and
                // the method continues.
                var res = MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reopens editing on whatever cell is now current, including after an error. The price
            // column's early returns are the only paths that skip it.
            dgvDocumento.BeginEdit(true);
        }
    }
}
