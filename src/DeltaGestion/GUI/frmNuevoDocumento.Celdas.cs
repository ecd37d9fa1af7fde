/*
 * Handles the end of editing a cell in the document item grid: it picks the next cell by column
 * and applies each column's side effects. A typed code is resolved through a chain of article
 * lookups that fills the row. A confirmed quantity can be merged into an earlier row for the same
 * barcode article, or the row can be dropped. Prices and totals typed with VAT included are turned
 * back into a net price or a quantity. Two row-indexed dictionaries, precios_items and
 * totales_items, keep the last price and total for each row so that re-confirming an unchanged
 * value does not convert it again, and the modo_barcode flags set in the code column are read
 * later by the quantity column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using DeltaGestion.Negocio;
using System.Windows.Forms.VisualStyles;
using DeltaGestion.Objetos;
using System.Drawing.Drawing2D;
using DeltaGestion.GUI;
using System.Data.Common;
using System.Drawing.Imaging;
using System.Resources;
using MySql.Data.MySqlClient;

namespace DeltaGestion.GUI {
    public partial class frmNuevoDocumento : FormEx {        
        /// <summary>
        /// Called with the column and row of the cell just confirmed. With avanza false, the
        /// bonificacion and Iva cases stay on the row instead of calling avanzarFila, and the total
        /// case does nothing. Branches that return skip the BeginEdit at the end, while branches
        /// that break reach it.
        /// </summary>
        private void procesarCelda(int ColumnIndex, int RowIndex, bool avanza =true)
        {
            try
            {
                // Both caches are keyed by grid row index and created on first use; this method
                // never shifts them when rows are removed, so an entry belongs to whatever row
                // later sits at that index.
                if (precios_items == null)
                {
                    precios_items = new Dictionary<int, decimal>();
                }
                if (totales_items == null)
                {
                    totales_items = new Dictionary<int, decimal>();
                }

                bool seguir= true;
                string nombreColumna =dgvDocumento.Columns[ColumnIndex].Name;
                if (nombreColumna!= null) {
                switch (nombreColumna) {
                    case "cod_plu":
                    // An empty code opens the article search for the row instead of a lookup; the
                    // break leaves the switch without moving the current cell, and editing
                    // restarts on it.
                    if (dgvDocumento.CurrentCell.Value == null || String.IsNullOrEmpty(dgvDocumento.CurrentCell.Value.ToString()))
                    {
                        
                        BuscarArticulo(RowIndex);
                        break;
                    }

                    // Lookups only run while NuevoDocumento.Id is 0; otherwise seguir stays true
                    // and the cursor returns to the code cell.
                    if (NuevoDocumento.Id == 0)
                    {
                        // Clears the row's article id and both barcode flags so values from an
                        // earlier entry do not carry into this lookup.
                        dgvDocumento.Rows[RowIndex].Cells["codigo"].Value = 0;
                        modo_barcode = false;
                        modo_barcode_balanza = false;
                        string strFormatteado = (string)dgvDocumento.CurrentCell.Value;
                        var articulo = new Articulo(strFormatteado, NuevoDocumento.Entidad.Lista_precio, false, false);
                        // Lookups run in order and stop at the first hit (Id of 1 or more): first
                        // the Articulo constructor with the typed text, then a search using the
                        // text as search string, which also sets modo_barcode.
                        if (articulo.Id < 1)
                        {
                            var results = ArticuloNegocio.CargarArticulos(new Articulo { }, ArticuloNegocio.Cargar.Todos, NuevoDocumento.Entidad.Lista_precio, false, false, true, strFormatteado);

                            if (results.Id > 0)
                            {
                                articulo = results;
                                modo_barcode = true;
                            }
                        }

                        // Third attempt, only when a scale is configured: the text is read as a
                        // scale barcode that yields a PLU and a weight. Any exception in this
                        // block is swallowed, so an unreadable barcode just falls through to the
                        // plain PLU lookup.
                        if (articulo.Id < 1 && Configuracion.ID_BalanzaConfigurada > 0)
                        {
                            try
                            {
                                var balanzaconfig = DatosGenerales.balanzas.Where(n => n.Id == Configuracion.ID_BalanzaConfigurada).FirstOrDefault();
                                if (balanzaconfig != null)
                                {
                                    var pluobt = BalanzaNegocio.ObtenerPLUDesdeBarcode(balanzaconfig, strFormatteado);
                                    if (!String.IsNullOrEmpty(pluobt))
                                    {
                                        // A PLU of a single character is ignored; an article found
                                        // by PLU sets both barcode flags.
                                        if (pluobt.Length > 1)
                                        {
                                            var results = ArticuloNegocio.CargarArticulos(new Articulo { Codigo_plu = pluobt }, ArticuloNegocio.Cargar.Todos, NuevoDocumento.Entidad.Lista_precio, false, false, false, String.Empty);
                                            if (results.Id > 0)
                                            {
                                                articulo = results;
                                                modo_barcode = true;
                                                modo_barcode_balanza = true;
                                                var grams = BalanzaNegocio.ObtenerGramosDesdeBarcode(balanzaconfig, strFormatteado);
                                                if (!String.IsNullOrEmpty(grams))
                                                {
                                                    decimal cantnueva = 0;
                                                    var cantok = Decimal.TryParse(grams, out cantnueva);
                                                    // TryParse leaves cantnueva at 0 on failure, so an
                                                    // empty, unparsable or zero weight leaves cantidad
                                                    // as it was.
                                                    if (cantnueva != 0m)
                                                    {
                                                        if (articulo.Es_pesable)
                                                        {
                                                            // Only for weighable articles on a scale that
                                                            // encodes grams is the value divided by 1000, so
                                                            // "1250" becomes 1.25; otherwise the parsed number
                                                            // is written as the quantity unchanged.
                                                            if (balanzaconfig.Barcode_gramos)
                                                            {
                                                                cantnueva = cantnueva / 1000m;
                                                            }
                                                        }
                                                        dgvDocumento.Rows[RowIndex].Cells["cantidad"].Value = cantnueva;
                                                    }
                                                }

                                            }

                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }

                        // Last attempt takes the typed text directly as a PLU code, without
                        // setting either barcode flag.
                        if (articulo.Id < 1)
                        {
                            var results = ArticuloNegocio.CargarArticulos(new Articulo { Codigo_plu = strFormatteado }, ArticuloNegocio.Cargar.Todos, NuevoDocumento.Entidad.Lista_precio, false, false, false, String.Empty);
                            if (results.Id > 0)
                            {
                                articulo = results;
                            }
                        }

                        // When CompletarDatosArticulo returns true, the row being filled is
                        // removed and the grid moves on; seguir false then sends the cursor to
                        // descripcion of the row now at RowIndex. An exception while removing is
                        // swallowed.
                        if (CompletarDatosArticulo(RowIndex, articulo, null))
                        {
                            try
                            {
                                dgvDocumento.Rows.RemoveAt(RowIndex);
                                if (dgvDocumento.Rows.Count == 0)
                                {
                                    editando = false;
                                }
                                dgvDocumento.Refresh();
                                avanzarFila();
                                seguir = false;
                            }
                            catch
                            {
                            }

                        }
                    }

                    // seguir stays true when the lookup block was skipped or
                    // CompletarDatosArticulo returned false, keeping the cursor on the code. If no
                    // row is left at RowIndex, the indexer throws and the outer catch shows the
                    // message.
                    if (seguir)
                    {
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["cod_plu"];
                    }
                    else
                    {
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["descripcion"];
                    }
                    PosicionarCursorCelda();
                    
                    break;

                    // Keyboard order for the row: descripcion leads to cantidad.
                    case "descripcion":
                    dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["cantidad"];
                    break;

                    case "cantidad":
                    bool movio = false;
                    // Three outcomes follow. A false result from validar_cantidad_articulo
                    // continues normal entry. A true result on a barcode row drops the row with an
                    // error. Any other true result asks the user to delete the row (OK) or go back
                    // to the quantity (Cancel, the default button).
                    if (!validar_cantidad_articulo(RowIndex, true))
                    {
                        //verificamos si se agrupan los items del barcode
                        Articulo articuloFila = null;
                        int idart = 0;
                        int cantcoin = 0;
                        // codigo holds the article id; a missing or non-numeric value leaves idart
                        // at 0, so no duplicates are counted and nothing merges.
                        if (dgvDocumento.Rows[RowIndex].Cells["codigo"].Value != null)
                        {
                            Int32.TryParse(dgvDocumento.Rows[RowIndex].Cells["codigo"].Value.ToString(), out idart);
                        }

                        if (idart > 0)
                        {
                            articuloFila = new Articulo { Id = idart };
                            cantcoin = ObtenerCoincidenciasArticuloEnDocumentoActual(articuloFila);
                        }

                        // Merging needs a row entered by barcode, Barcode_AgruparItems on, and the
                        // article present more than once in the document, meaning the new row plus
                        // at least one earlier row.
                        if (modo_barcode && Configuracion.Barcode_AgruparItems && cantcoin > 1)
                        {
                        
                            int primervalor = ObtenerPrimerIndexArticuloEnDocumentoActual(articuloFila);
                            if (primervalor >= 0)
                            {
                                modo_barcode = false;
                                modo_barcode_balanza = false;
                                decimal cantanterior = 0;
                                Decimal.TryParse(dgvDocumento.Rows[primervalor].Cells["cantidad"].Value.ToString(), out cantanterior);
                                decimal cantnueva = 0;
                                if (dgvDocumento.Rows[RowIndex].Cells["cantidad"].Value != null)
                                {
                                    Decimal.TryParse(dgvDocumento.Rows[RowIndex].Cells["cantidad"].Value.ToString(), out cantnueva);
                                }
                                // An empty or non-positive new quantity counts as 1. For example,
                                // a first row holding 2 and a blank new row give 3 on the first
                                // row, and then the new row is removed.
                                if (cantnueva <= 0)
                                {
                                    cantnueva = 1;
                                }
                                var cantsum = cantanterior + cantnueva;
                                dgvDocumento.Rows[primervalor].Cells["cantidad"].Value = cantsum;
                                dgvDocumento.EndEdit();
                                dgvDocumento.BeginEdit(true);
                                dgvDocumento.Rows.RemoveAt(RowIndex);
                                dgvDocumento.Refresh();

                                avanzarFila();
                                movio = true;
                            }
                        }

                        // After a merge the cursor goes to the code cell of the row now at
                        // RowIndex, ready for the next item. Otherwise it goes to unidad when that
                        // combo lists units, or else straight to precio.
                        if (movio)
                        {
                            dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["cod_plu"];
                            PosicionarCursorCelda();
                        }
                        else
                        {
                            var celdaUnidad = dgvDocumento.Rows[RowIndex].Cells["unidad"] as DataGridViewComboBoxCell;
                            if (celdaUnidad != null && celdaUnidad.Items.Count > 0)
                            {
                                dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["unidad"];
                            }
                            else
                            {
                                dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["precio"];
                            }
                        }
                    }
                    else if (modo_barcode)
                    {
                        // An invalid quantity on a barcode row removes the row without asking. The
                        // edit is cancelled and the row is painted red while the error shows; then
                        // totals are recalculated and editing restarts.
                        modo_barcode = false;
                        cancelarEdicion();
                        deseleccionarItems();
                        dgvDocumento.Rows[RowIndex].DefaultCellStyle.BackColor = Color.Red;
                        var resp = MessageBox.Show(traduccion[353813], traduccion[353906], MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dgvDocumento.Rows.RemoveAt(RowIndex);
                        dgvDocumento.Refresh();
                        calcularTotales(true);
                        avanzarFila();
                        comenzarEdicion();

                    }
                    else if ((MessageBox.Show(this.traduccion[353949] + Environment.NewLine + Environment.NewLine + this.traduccion[353986], traduccion[353906], MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.OK))
                    {
                        dgvDocumento.Rows.RemoveAt(RowIndex);
                        if (dgvDocumento.Rows.Count == 0)
                        {
                            editando = false;
                        }
                        dgvDocumento.Refresh();
                        avanzarFila();
                        
                    }
                    else
                    {
                        // Cancel keeps the row and puts the cursor back on cantidad for
                        // correction.
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["cantidad"];
                        dgvDocumento.CurrentCell.Selected = true;
                    }

                    // Stores the row total as the baseline that the total column compares against,
                    // 0 while the cell is empty. Nothing is stored when the row was removed above
                    // and no row took its place.
                    if (RowIndex < dgvDocumento.Rows.Count)
                        this.totales_items[RowIndex] = ObtenerTotalItem_RowActual(dgvDocumento.Rows[RowIndex]);

                    break;

                    case "unidad":
                    dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["precio"];
                    break;

                    case "precio":
                    // The cursor moves to bonificacion before any check, so every return or break
                    // below still leaves the row on that column; the returns also skip the final
                    // BeginEdit.
                    dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["bonificacion"];
                    if (dgvDocumento.Rows[RowIndex].Cells["precio"].Value == null)
                    {
                        return;
                    }
                    // Entered prices are treated as VAT-inclusive only when the setting for this
                    // document type allows it (quotes have their own setting) and VAT is
                    // itemised. In any other case the price is kept as typed.
                    if (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.Presupuesto)
                    {
                        if (!Configuracion.FacturadorPresupuestoPreciosManualIncluyenIVA)
                        {
                            return;
                        }
                    }
                    else if (!Configuracion.FacturadorPreciosManualIncluyenIVA)
                    {
                        return;
                    }
                    if (!NuevoDocumento.Iva_discriminado)
                    {
                        return;
                    }

                    // An unparsable or zero price is left as typed.
                    Decimal precio = 0;
                    Decimal.TryParse(dgvDocumento.Rows[RowIndex].Cells["precio"].Value.ToString(), out precio);
                    if (precio == 0)
                    {
                        break;
                    }

                    // The Iva cell is unboxed directly as decimal, so it must hold a boxed decimal
                    // or the cast throws into the outer catch; a rate of 0 or less skips the
                    // conversion.
                    decimal porcIva = 0;
                    if (dgvDocumento.Rows[RowIndex].Cells["Iva"].Value != null)
                    {
                        if ((decimal)dgvDocumento.Rows[RowIndex].Cells["Iva"].Value > 0)
                        {
                            porcIva = (decimal)dgvDocumento.Rows[RowIndex].Cells["Iva"].Value;
                        }
                    }
                    if (porcIva <= 0 || RowIndex < 0)
                    {
                        break;
                    }

                    // precios_items holds the net price this case last wrote for the row, or 0 the
                    // first time. If the cell still shows that value, the price was already
                    // converted, and converting it again would strip VAT twice.
                    decimal precioAnterior = 0;
                    if (!precios_items.ContainsKey(RowIndex))
                    {
                        precios_items[RowIndex] = precioAnterior;
                    }
                    else
                    {
                        precioAnterior = precios_items[RowIndex];
                    }

                    if (precioAnterior == precio)//si el resultado es igual a lo que estaba en el precio anterior no calculamos ni agregamos a precios items. 
                    {
                        break;
                    }

                    // impuesto_interno is used as an amount unless impuesto_interno_porcentual is
                    // true. In that case it becomes the amount contained in the gross price: with
                    // precio 131, IVA 21 and a rate of 10, that is 10·131/(100+21+10) = 10.
                    decimal impuestoInterno = 0;
                    bool impuestoPorcentual = false;
                    if (dgvDocumento.Rows[RowIndex].Cells["impuesto_interno"].Value != null)
                    {
                        impuestoInterno = (decimal)dgvDocumento.Rows[RowIndex].Cells["impuesto_interno"].Value;
                    }
                    if (dgvDocumento.Rows[RowIndex].Cells["impuesto_interno_porcentual"].Value != null)
                    {
                        impuestoPorcentual = (bool)dgvDocumento.Rows[RowIndex].Cells["impuesto_interno_porcentual"].Value;
                    }
                    if (impuestoPorcentual)
                    {
                        impuestoInterno = (impuestoInterno * precio) / (100m + porcIva + impuestoInterno);
                    }

                    // The internal tax is subtracted before DiscriminarIVA removes VAT from the
                    // rest. The result replaces the typed price and becomes the row's new baseline
                    // in precios_items.
                    decimal ivanuevo = DiscriminarIVA(precio - impuestoInterno, porcIva);
                    dgvDocumento.Rows[RowIndex].Cells["precio"].Value = ivanuevo;
                    precios_items[RowIndex] = ivanuevo;

                    break;

                    // TryParse leaves costo at 0 for an unparsable discount. A value above 100
                    // shows a warning and breaks without moving the cursor, so it stays on
                    // bonificacion.
                    case "bonificacion":
                    decimal costo = 0;
                    if (dgvDocumento.Rows[RowIndex].Cells["bonificacion"].Value != null)
                    {
                        decimal.TryParse(dgvDocumento.Rows[RowIndex].Cells["bonificacion"].Value.ToString(), out costo);
                    }

                    if (costo > 100)
                    {
                        DialogResult result = MessageBox.Show(this.traduccion[354105] + Environment.NewLine + Environment.NewLine + this.traduccion[354182], this.traduccion[354291], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }

                    // Next stop is Iva when its combo offers rates, else total when
                    // FacturadorTeclado_ConfirmarTotal is on, else the next row unless avanza is
                    // false.
                    var celdaIva = dgvDocumento.Rows[RowIndex].Cells["Iva"] as DataGridViewComboBoxCell;
                    if (celdaIva != null && celdaIva.Items.Count > 0)
                    {
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["Iva"];
                        break;
                    }
                    
                    if (Configuracion.FacturadorTeclado_ConfirmarTotal)
                    {
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["total"];
                        break;
                    }

                    if (!avanza) break;
                    
                    avanzarFila();
                    
                    break;

                    case "Iva":
                    // Leaving Iva follows the same tail as bonificacion: total when confirmation
                    // is on, otherwise the next row.
                    if (Configuracion.FacturadorTeclado_ConfirmarTotal)
                    {
                        dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["total"];
                        break;
                    }
                    if (!avanza) break;

                    avanzarFila();
                    break;

                    case "total":
                    // With avanza false the total column is ignored entirely, including the
                    // baseline update.
                    if (avanza)
                    {
                        if (dgvDocumento.Rows[RowIndex].Cells["total"].Value == null) return;
                        // The same conditions as the precio case decide whether a typed total is
                        // VAT-inclusive. If it is not, the row is finished as typed and the return
                        // skips the final BeginEdit.
                        bool interrumpir = false;
                        if (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.Presupuesto)
                        {
                            if (!Configuracion.FacturadorPresupuestoPreciosManualIncluyenIVA)
                            {
                                interrumpir = true;
                            }
                        }
                        else if (!Configuracion.FacturadorPreciosManualIncluyenIVA)
                        {
                            interrumpir = true;
                        }
                        if (!NuevoDocumento.Iva_discriminado)
                        {
                            interrumpir = true;
                        }
                        if (interrumpir)
                        {
                            avanzarFila();
                            return;
                        }
                        
                        // TryParse leaves 0 for unparsable values. A total of 0, or a row without
                        // a positive IVA rate, skips the recalculation but still advances and
                        // records the baseline.
                        decimal currentValTotal = 0;
                        decimal precioUnidad = 0;
                        Decimal.TryParse(dgvDocumento.Rows[RowIndex].Cells["total"].Value.ToString(), out  currentValTotal);
                        Decimal.TryParse(dgvDocumento.Rows[RowIndex].Cells["precio"].Value.ToString(), out  precioUnidad);
                        if (currentValTotal != 0)
                        {
                            decimal currentValIva = 0;
                            if (dgvDocumento.Rows[RowIndex].Cells["Iva"].Value != null)
                            {
                                if ((decimal)dgvDocumento.Rows[RowIndex].Cells["Iva"].Value > 0)
                                {
                                    currentValIva = (decimal)dgvDocumento.Rows[RowIndex].Cells["Iva"].Value;
                                }
                            }
                            if (Decimal.Compare(currentValIva, decimal.Zero) > 0 && RowIndex >= 0)
                            {
                                decimal totalAnterior = 0;
                                // totales_items holds the total last stored for the row, either
                                // here or by the cantidad case. An unchanged total means nothing
                                // was retyped, so the quantity is not recomputed.
                                if (!totales_items.ContainsKey(RowIndex))
                                {
                                    totales_items[RowIndex] = totalAnterior;
                                }
                                else
                                {
                                    totalAnterior = totales_items[RowIndex];
                                }
                                if (totalAnterior != currentValTotal)
                                {
                                    decimal impuesto = 0;
                                    bool impuestoEsPorcentual = false;
                                    if (dgvDocumento.Rows[RowIndex].Cells["impuesto_interno"].Value != null)
                                    {
                                        impuesto = (decimal)dgvDocumento.Rows[RowIndex].Cells["impuesto_interno"].Value;
                                    }
                                    if (dgvDocumento.Rows[RowIndex].Cells["impuesto_interno_porcentual"].Value != null)
                                    {
                                        impuestoEsPorcentual = (bool)dgvDocumento.Rows[RowIndex].Cells["impuesto_interno_porcentual"].Value;
                                    }
                                    // A percentage internal tax is taken out of the typed total
                                    // with the same formula as the precio case, then rounded to
                                    // Configuracion.Parametros.Decimales_n.
                                    if (impuestoEsPorcentual)
                                    {
                                        impuesto = (impuesto * currentValTotal) / (100m + currentValIva + impuesto);
                                    }
                                    impuesto = Utils.redondear(impuesto, Configuracion.Parametros.Decimales_n, false);

                                    // Derives the quantity from the typed total, with the gross
                                    // unit price being the net price plus IVA, rounded, plus the
                                    // internal tax. With precio 100, IVA 21 and a fixed tax of 5,
                                    // precioFinal is 126, and a total of 252 gives cantidad 2. A
                                    // precioFinal of 0 throws DivideByZeroException, which the
                                    // outer catch reports.
                                    decimal precioFinal = Utils.redondear(precioUnidad * (Decimal.One + currentValIva / 100m), Configuracion.Parametros.Decimales_n, false) + impuesto;
                                    precioFinal = Utils.redondear(precioFinal, Configuracion.Parametros.Decimales_n, false);
                                    decimal cantidadCalculada = currentValTotal / precioFinal;
                                    cantidadCalculada = Utils.redondear(cantidadCalculada, Configuracion.Parametros.Decimales_n, false);
                                    // _modificandoCeldaInternamente is true only while this
                                    // quantity is written, so code reading the flag can tell this
                                    // write apart from user input.
                                    _modificandoCeldaInternamente = true;
                                    dgvDocumento.Rows[RowIndex].Cells["cantidad"].Value = cantidadCalculada;
                                    _modificandoCeldaInternamente = false;
                                }
                            }
                        }

                        avanzarFila();

                        // Records the cell's total as the row's new baseline after advancing; the
                        // cell must hold a boxed decimal, or the cast throws into the outer catch.
                        this.totales_items[RowIndex] = (decimal)dgvDocumento.Rows[RowIndex].Cells["total"].Value;

                    }

                    break;
                }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the cases, including failed casts or indexers, is shown
                // through Utils.FormatException, and execution then continues to BeginEdit.
                DialogResult result = MessageBox.Show(Utils.FormatException(ex), this.traduccion[211328], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after every break and after the catch, this reopens edit mode on whichever
            // cell is now current; the return paths skip it.
            dgvDocumento.BeginEdit(true);
        }
    }
}
