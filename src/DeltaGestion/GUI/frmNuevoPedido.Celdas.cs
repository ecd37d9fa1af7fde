/*
 * Reacts to the user finishing a cell in the order-entry grid. It moves focus along a fixed column
 * order: barcode, code, quantity, unit, price, discount, VAT rate, next row. In the barcode column
 * it resolves the typed value to an article, first by code and then by barcode. The article is
 * either filled into the row or, with grouping enabled, counted as one more unit on a row already
 * holding it. In the price column a VAT-inclusive price is converted once per row to a net price,
 * and precios_items remembers the last net value written for each row index. Errors are shown in a
 * message box, and the grid re-enters edit mode at the end unless the price branch returns early.
 */
using System;
using System.Windows.Forms;

using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System.Collections.Generic;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoPedido : FormEx
    {
        // PROCESAR LA CELDA ACTUAL
        private void procesarCelda(int ColumnIndex, int RowIndex, bool avanza = true)
        {
            // These locals are shared by the branches below, and each branch resets the ones it
            // uses before reading them.
            decimal precio_unitario = 0, descuento = 0, cantidad = 0;
            decimal tasa_iva = 0, precio_anterior = 0, adicional = 0;

            try
            {
                // CARGAR DICCIONARIO DE PRECIOS SI ESTE NO EXISTE
                if (precios_items == null)
                    precios_items = new Dictionary<int, decimal>();

                // COLUMNA
                string campo = dgvDocumento.Columns[ColumnIndex].Name;

                if (campo != null)
                {
                    // CODIGO DE BARRAS
                    if (campo == campoCodigoBarra.Name)
                    {
                        // This flag picks where the cursor lands afterwards: the barcode column
                        // for continued scanning when true, the code column when false.
                        bool seguir_codigo_barra = false;

                        // An empty barcode cell opens the article search for this row instead of
                        // resolving a code.
                        if (dgvDocumento.CurrentCell.Value == null || string.IsNullOrEmpty(dgvDocumento.CurrentCell.Value.ToString()))
                        {
                            BuscarArticulo(RowIndex);
                        }
                        else
                        {
                            // Lookup runs only when NuevoPedido.Id is 0. Otherwise the flag stays
                            // false and only the cursor moves, to the code column.
                            if (NuevoPedido.Id == 0)
                            {
                                // LIMPIAR EL ID DEL ARTICULO DEL RENGLON
                                dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoCodigoID)].Value = 0;
                                // ACTIVAR EL MODO CODIGO DE BARRAS
                                modo_barcode = true;
                                string codigoBuscado = Convert.ToString(dgvDocumento.CurrentCell.Value);
                                // This is the first attempt, resolving the typed text as an
                                // article code with the entity's price list.
                                DeltaGestion.Objetos.Articulo articulo = new DeltaGestion.Objetos.Articulo(codigoBuscado, NuevoPedido.Entidad.Lista_precio, false, false);
                                // SI NO SE ENCONTRO EL ARTICULO, LO BUSCAMOS POR CODIGO DE BARRAS
                                if (articulo.Id < 1)
                                {
                                    // This fallback resolves the same text through the barcode
                                    // loader and is tried only when the code lookup gave an Id
                                    // below 1.
                                    DeltaGestion.Objetos.Articulo aux = ArticuloNegocio.CargarArticulos(new DeltaGestion.Objetos.Articulo(), ArticuloNegocio.Cargar.COD_BARRA,
                                        NuevoPedido.Entidad.Lista_precio, false, false, false, codigoBuscado);
                                    if (aux.Id > 0)
                                    {
                                        articulo = aux;
                                        // modo_barcode therefore stays true only when the first
                                        // lookup matched, or when neither lookup did, so grouping
                                        // never applies to barcode-loader matches.
                                        modo_barcode = false; // VOLVEMOS A DESACTIVARLO POR SI CARGO UN ARTICULO CON CODIGO BARRA VARIABLE
                                    }
                                }
                                // -1 means no existing row was found. The search runs only when
                                // modo_barcode is still set and the grouping option is on.
                                int row_index_aux = -1;
                                if (modo_barcode && Configuracion.Barcode_AgruparItems)
                                    row_index_aux = BuscarArticuloEnDocumentoActual(articulo);
                                if (row_index_aux < 0)
                                {
                                    // When the row is completed, the current row is removed and
                                    // the cursor advanced. A failure there is swallowed, leaving
                                    // the flag false so focus goes to the code column.
                                    if (CompletarDatosArticulo(RowIndex, articulo, null, true, false, false, false, 0))
                                    {
                                        try
                                        {
                                            dgvDocumento.Rows.RemoveAt(RowIndex);
                                            if (dgvDocumento.Rows.Count == 0)
                                                editando = false;
                                            dgvDocumento.Refresh();
                                            avanzarFila();
                                            seguir_codigo_barra = true;
                                        }
                                        catch { }
                                    }
                                }
                                else if (modo_barcode)
                                {
                                    // SI ES EL MISMO ARTICULO, SOLO SUMO CANTIDAD
                                    // LIMPIAMOS VARIABLE GLOBAL
                                    modo_barcode = false;
                                    cantidad = 0;
                                    // An unparsable quantity leaves 0, so the grouped row becomes
                                    // 1; a quantity of 2 becomes 3.
                                    decimal.TryParse(dgvDocumento[dgvDocumento.Columns.IndexOf(campoCantidad), row_index_aux].Value.ToString(), out cantidad);
                                    dgvDocumento[dgvDocumento.Columns.IndexOf(campoCantidad), row_index_aux].Value = cantidad + 1;
                                    // This commits the pending edit before the scanned row is
                                    // removed, then reopens editing.
                                    dgvDocumento.EndEdit();
                                    dgvDocumento.BeginEdit(true);
                                    // After removal, index RowIndex refers to the row that shifted
                                    // up, and that row is where the cursor is placed below.
                                    dgvDocumento.Rows.RemoveAt(RowIndex);
                                    dgvDocumento.Refresh();
                                    avanzarFila();
                                    seguir_codigo_barra = true;
                                }
                            }

                            // POSICIONAR EN CODIGO DE BARRAS SI SE SIGUE ESCANEANDO, CASO CONTRARIO EN CODIGO
                            if (seguir_codigo_barra)
                                dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoCodigoBarra)];
                            else
                                dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoCodigo)];
                            // This runs after CurrentCell is set in either case, so the caret is
                            // placed in the newly chosen cell.
                            PosicionarCursorCelda();
                        }
                    }
                    // CODIGO
                    else if (campo == campoCodigo.Name)
                    {
                        // Code moves straight to quantity because the article was already resolved
                        // from the barcode column.
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoCantidad)];
                    }
                    // CANTIDAD
                    else if (campo == campoCantidad.Name)
                    {
                        DataGridViewComboBoxCell celda_unidad = dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoUnidadMedida)] as DataGridViewComboBoxCell;
                        // The unit step is skipped when the combo is missing or empty, going
                        // straight to price.
                        if (celda_unidad != null && celda_unidad.Items.Count > 0)
                            dgvDocumento.CurrentCell = celda_unidad;
                        else
                            dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoPrecio)];
                    }
                    // UNIDAD DE MEDIDA
                    else if (campo == campoUnidadMedida.Name)
                    {
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoPrecio)];
                    }
                    // PRECIO
                    else if (campo == campoPrecio.Name)
                    {
                        // The cursor moves to discount before any check, so the early returns
                        // below still advance it but skip the final BeginEdit.
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoDescuento)];
                        if (dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoPrecio)].Value == null)
                            return;
                        // SOLO SI LOS PRECIOS MANUALES INCLUYEN IVA
                        if (NuevoPedido.Tipo_docum == (int)Constantes.Tipos_Docs.Pedido)
                        {
                            // Orders use the order-specific setting; every other document type
                            // uses the general one.
                            if (!Configuracion.FacturadorPedidoPreciosManualIncluyenIVA)
                                return;
                        }
                        else if (!Configuracion.FacturadorPreciosManualIncluyenIVA)
                            return;
                        // POR IVA DISCRIMINADO
                        if (!NuevoPedido.Iva_discriminado)
                            return;

                        precio_unitario = 0;
                        // An unparsable price leaves 0, which skips the conversion.
                        decimal.TryParse(dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoPrecio)].Value.ToString(), out precio_unitario);
                        if (precio_unitario != 0)
                        {
                            tasa_iva = 0;
                            // Only a positive rate is taken; a missing or zero rate leaves
                            // tasa_iva at 0 and the price untouched.
                            if (dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoTasaIVA)].Value != null &&
                                (decimal)dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoTasaIVA)].Value > 0)
                                tasa_iva = (decimal)dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoTasaIVA)].Value;

                            if (tasa_iva > 0 && RowIndex >= 0)
                            {
                                // Guardamos el precio del renglon
                                precio_anterior = 0;
                                // A row seen for the first time stores 0, so any nonzero price
                                // differs and is converted. If DiscriminarIVA turns 121 at 21%
                                // into 100, then 100 is stored, and reprocessing the unchanged 100
                                // is skipped rather than stripped again.
                                if (!precios_items.ContainsKey(RowIndex))
                                    precios_items.Add(RowIndex, precio_anterior);
                                else
                                    precio_anterior = precios_items[RowIndex];

                                // SI EL PRECIO YA FUE DISCRIMINADO, NO HACEMOS NADA
                                if (precio_anterior != precio_unitario)
                                {
                                    // Adicional
                                    adicional = 0;
                                    bool adicional_incluido = false;
                                    if (dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoAdicional)].Value != null)
                                        adicional = (decimal)dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoAdicional)].Value;
                                    if (dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoAdicionalIncluido)].Value != null)
                                        adicional_incluido = (bool)dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoAdicionalIncluido)].Value;
                                    // When the additional percentage is included in the price, its
                                    // share of the gross price is computed. With base 100, 21% VAT
                                    // and 10% additional, the price is 131 and 10*131/(100+21+10)
                                    // = 10 is subtracted. When it is not included, the cell value
                                    // is subtracted as it stands.
                                    if (adicional_incluido)
                                        adicional = adicional * precio_unitario / (100 + tasa_iva + adicional);

                                    // Retrocalculo del Precio Unitario con calculo Adicional restado
                                    decimal precio_sin_iva = DiscriminarIVA(precio_unitario - adicional, tasa_iva);
                                    dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoPrecio)].Value = precio_sin_iva;
                                    // The dictionary is kept equal to the cell so the comparison
                                    // above recognises an already converted price.
                                    precios_items[RowIndex] = precio_sin_iva;
                                }
                            }
                        }
                    }
                    // DESCUENTO
                    else if (campo == campoDescuento.Name)
                    {
                        // A missing or unparsable discount counts as 0.
                        descuento = 0;
                        if (dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoDescuento)].Value != null)
                            decimal.TryParse(dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoDescuento)].Value.ToString(), out descuento);

                        DataGridViewComboBoxCell celda_tasa = dgvDocumento.Rows[RowIndex].Cells[dgvDocumento.Columns.IndexOf(campoTasaIVA)] as DataGridViewComboBoxCell;
                        // Over 100 only warns, and the cursor stays on the discount. Otherwise it
                        // moves to the VAT combo when it has items, or to the next row when avanza
                        // is set.
                        if (descuento > 100)
                            MessageBox.Show("El descuento no puede superar el 100%." + Environment.NewLine + Environment.NewLine + "Verifique el valor ingresado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else if (celda_tasa != null && celda_tasa.Items.Count > 0)
                            dgvDocumento.CurrentCell = celda_tasa;
                        else if (avanza)
                            avanzarFila();
                    }
                    // TASA IVA
                    // ADICIONAL TASA IVA
                    else if (campo == campoTasaIVA.Name || campo == campoAdicionalTasaIVA.Name)
                    {
                        // These are the last columns of a row, so only the row advance remains,
                        // and only when avanza is set.
                        if (avanza)
                            avanzarFila();
                    }
                }

            }
            catch (Exception ex)
            {
                // The message is shown and execution continues, so the grid still re-enters edit
                // mode.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // VOLVEMOS A EDITAR LA CELDA ACTUAL
            dgvDocumento.BeginEdit(true);

        }

    }
}
