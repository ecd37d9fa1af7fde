/*
 * Fills one row of the order grid from an article and moves the cursor forward once a row is done.
 * CompletarDatosArticulo settles a local-currency price, optionally through price-list dialogs,
 * then reloads units of measure. When the order does not itemize VAT, it adds VAT and internal
 * taxes. Finally it writes the row's cells and records the shown price in precios_items, keyed by
 * row index. avanzarFila either moves to the next row, appends a new one, or closes the current
 * edit on the last row. Both work on form state shared across the partial class: dgvDocumento,
 * NuevoPedido, precios_items, editando and modo_barcode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoPedido : FormEx
    {


        /// <summary>
        /// Returns true on every path, including when the article is skipped for lacking an Id and
        /// when the user cancels the list confirmation, so callers cannot tell from the result
        /// whether the row was filled.
        /// </summary>
        private bool CompletarDatosArticulo(int RowIndex, DeltaGestion.Objetos.Articulo articulo, DeltaGestion.Objetos.PedidoItem item_pedido = null, bool chequearID = true, bool chequearIVA = true, bool calcularPrecio = true, bool ConfirmaLista = false, decimal descuentoItem = 0)
        {
            // When chequearID is false, an article with no stored Id still fills the row.
            bool sin_id_aceptado = !chequearID && articulo.Id < 1;
            // An article with Id 0 and chequearID true falls straight through to the final return,
            // leaving the row unchanged.
            if (articulo.Id > 0 || sin_id_aceptado)
            {
                Configuracion.GrabarLogFacturador("Agregando artículo ", false, false);
                decimal precio_venta_moneda_local = articulo.Precio_venta_moneda_local;
                if (ConfirmaLista)
                {
                    // The confirmation dialog appears only for a nonzero price, with the setting
                    // enabled and more than one general price list; otherwise the article's own
                    // lists are consulted.
                    if (articulo.Precio_venta != decimal.Zero && Configuracion.FacturadorArticulos_ConfirmarListaPrecio && DatosGenerales.listas_precio.Count<DeltaGestion.Objetos.ListaPrecio>() > 1)
                    {
                        frmConfirmarListaPrecio frmConfirmarListaPrecio = new frmConfirmarListaPrecio(articulo.Id, 0);
                        frmConfirmarListaPrecio.ShowDialog(this, true);
                        precio_venta_moneda_local = frmConfirmarListaPrecio.precio_seleccionado;
                        // A selected price of -1 ends the method before any cell is written.
                        if (precio_venta_moneda_local == new decimal(-1))
                        {
                            return true;
                        }
                    }
                    else if (articulo.Listas_precio != null)
                    {
                        if (articulo.Listas_precio.Count<DeltaGestion.Objetos.ListaPrecio>() > 0)
                        {
                            bool seleccionarLista = true;
                            // An article with exactly one list that matches a general list (via
                            // MismaListaPrecio) keeps its local price without showing the
                            // selection dialog.
                            if (articulo.Listas_precio.Count<DeltaGestion.Objetos.ListaPrecio>() == 1)
                            {
                                if (DatosGenerales.listas_precio.Where(new Func<DeltaGestion.Objetos.ListaPrecio, bool>(new ArticuloHolder { articulo = articulo }.MismaListaPrecio)).Count<DeltaGestion.Objetos.ListaPrecio>() > 0)
                                {
                                    seleccionarLista = false;
                                }
                            }
                            if (seleccionarLista)
                            {
                                // Whatever the selection dialog returns replaces the local price,
                                // with no cancel value checked here.
                                frmSeleccionarListaArticulo frmSeleccionarListaArticulo = new frmSeleccionarListaArticulo(articulo.Id, Support.PendingIdHolder.PendingIds);
                                frmSeleccionarListaArticulo.ShowDialog(this, true);
                                precio_venta_moneda_local = frmSeleccionarListaArticulo.precio_seleccionado;
                            }
                        }
                    }
                }
                // From here on Precio_venta holds the local-currency price chosen above, and every
                // later cell uses it.
                articulo.Precio_venta = precio_venta_moneda_local;
                try
                {
                    // Units are reloaded unless the price is zero and the article has exactly one
                    // unit, also priced at zero; any exception is swallowed and the article keeps
                    // the units it already had.
                    if (articulo.Precio_venta != decimal.Zero || (articulo.UnidadesMedidas == null || articulo.UnidadesMedidas.Count<DeltaGestion.Objetos.UnidadMedida>() != 1 || articulo.UnidadesMedidas.FirstOrDefault<DeltaGestion.Objetos.UnidadMedida>().Precio_venta != decimal.Zero))
                    {
                        DeltaGestion.Negocio.ArticuloNegocio.CargarUnidadesDeMedida(articulo, precio_venta_moneda_local);
                    }
                }
                catch
                {
                }
                // Tax inclusion runs only when chequearIVA is true and the order does not itemize
                // VAT, so the shown price then carries VAT and internal taxes.
                if (chequearIVA && !this.NuevoPedido.Iva_discriminado)
                {
                    this.IncluirIVA(articulo);
                    this.IncluirImpuestosInternos(articulo);
                }
                try
                {
                    // The brand is appended to the description only with the print-brand setting
                    // on and a brand with a positive Id and a nonblank name; a failure leaves the
                    // description unchanged.
                    if (Configuracion.Parametros.DocumentosImprimirMarca && articulo.Marca != null && articulo.Marca.Id > new decimal(0) && !string.IsNullOrWhiteSpace(articulo.Marca.Nombre))
                    {
                        articulo.Descripcion = Utils.ConcatenarMarca(articulo.Descripcion, articulo.Marca.Nombre, 0);
                    }
                }
                catch
                {
                }
                this.dgvDocumento.Rows[RowIndex].Cells["id"].Value = articulo.Id;
                this.dgvDocumento.Rows[RowIndex].Cells["codigo"].Value = articulo.Codigo;
                this.dgvDocumento.Rows[RowIndex].Cells["descripcion"].Value = articulo.Descripcion;
                this.dgvDocumento.Rows[RowIndex].Cells["precio"].Value = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n);
                if (descuentoItem != decimal.Zero)
                {
                    this.dgvDocumento.Rows[RowIndex].Cells["descuento_item"].Value = descuentoItem;
                }
                // precios_items keeps the rounded price as shown in the cell, parsed back from its
                // text; an existing entry for the row is overwritten, so refilling a row keeps
                // only the latest price.
                if (this.dgvDocumento.Rows[RowIndex].Cells["precio"].Value != null && RowIndex >= 0)
                {
                    if (!this.precios_items.ContainsKey(RowIndex))
                    {
                        this.precios_items.Add(RowIndex, decimal.Parse(this.dgvDocumento.Rows[RowIndex].Cells["precio"].Value.ToString()));
                    }
                    else
                    {
                        this.precios_items[RowIndex] = decimal.Parse(this.dgvDocumento.Rows[RowIndex].Cells["precio"].Value.ToString());
                    }
                }
                // Without a currency the factor stays 1, treating the price as already in local
                // currency.
                decimal factorConversion = decimal.One;
                if (articulo.Moneda != null)
                {
                    factorConversion = articulo.Moneda.Factor;
                }
                this.dgvDocumento.Rows[RowIndex].Cells["factor_conversion"].Value = factorConversion;
                if (articulo.Iva != null)
                {
                    // The alicuota cell is replaced by a new read-only decimal cell formatted as a
                    // percentage; with no Iva the existing cell is left as it was.
                    DataGridViewTextBoxCell celdaAlicuota = new DataGridViewTextBoxCell();
                    celdaAlicuota.ValueType = typeof(decimal);
                    celdaAlicuota.Style.Format = Configuracion.FormatoPorcentual;
                    celdaAlicuota.Value = Utils.redondear(articulo.Iva.Porcentaje, Configuracion.Parametros.Decimales_p);
                    this.dgvDocumento.Rows[RowIndex].Cells["alicuota"] = celdaAlicuota;
                    this.dgvDocumento.Rows[RowIndex].Cells["alicuota"].ReadOnly = true;
                }
                this.dgvDocumento.Rows[RowIndex].Cells["valor_imp_internos"].Value = Utils.redondear(articulo.Imp_internos_valor_neto, Configuracion.Parametros.Decimales_n);
                this.dgvDocumento.Rows[RowIndex].Cells["porcentual_imp_internos"].Value = articulo.Imp_internos_es_porcentual;
                this.dgvDocumento.Rows[RowIndex].Cells["monto_imp_internos"].Value = Utils.redondear(articulo.Imp_internos_monto, Configuracion.Parametros.Decimales_n);
                // If the article has no units, a single "Unidad" is
                // created at the rounded price. This keeps the FirstOrDefault calls below from
                // returning null.
                if (articulo.UnidadesMedidas == null)
                {
                    System.Collections.Generic.List<DeltaGestion.Objetos.UnidadMedida> unidades = new System.Collections.Generic.List<DeltaGestion.Objetos.UnidadMedida>();
                    unidades.Add(new DeltaGestion.Objetos.UnidadMedida
                    {
                        Nombre = "Unidad",
                        Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n)
                    });
                    articulo.UnidadesMedidas = unidades;
                }
                // Zero or one unit gives a read-only text cell with the unit's name; two or more
                // give a combo box bound to the list by Id, with the first unit preselected.
                if (articulo.UnidadesMedidas.Count<DeltaGestion.Objetos.UnidadMedida>() <= 1)
                {
                    DataGridViewTextBoxCell celdaUnidad = new DataGridViewTextBoxCell();
                    celdaUnidad.ValueType = typeof(string);
                    this.dgvDocumento.Rows[RowIndex].Cells["unidad_medida"] = celdaUnidad;
                    this.dgvDocumento.Rows[RowIndex].Cells["unidad_medida"].Value = articulo.UnidadesMedidas.FirstOrDefault<DeltaGestion.Objetos.UnidadMedida>().Nombre;
                    this.dgvDocumento.Rows[RowIndex].Cells["unidad_medida"].ReadOnly = true;
                }
                else
                {
                    DataGridViewComboBoxCell comboUnidad = new DataGridViewComboBoxCell();
                    comboUnidad.DataSource = articulo.UnidadesMedidas;
                    comboUnidad.ValueMember = "Id";
                    comboUnidad.DisplayMember = "Nombre";
                    comboUnidad.Value = articulo.UnidadesMedidas.FirstOrDefault<DeltaGestion.Objetos.UnidadMedida>().Id;
                    comboUnidad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    this.dgvDocumento.Rows[RowIndex].Cells["unidad_medida"] = comboUnidad;
                }
                // The price cell is overwritten with the first unit's price, while precios_items
                // still holds the value stored earlier from the cell.
                if (calcularPrecio)
                {
                    this.dgvDocumento.Rows[RowIndex].Cells["precio"].Value = Utils.redondear(articulo.UnidadesMedidas.FirstOrDefault<DeltaGestion.Objetos.UnidadMedida>().Precio_venta, Configuracion.Parametros.Decimales_n);
                }
            }
            return true;
        }

        /// <summary>
        /// Advances the grid after a row is finished, or closes the edit when the cursor is on the
        /// last row and no row can be added.
        /// </summary>
        private void avanzarFila()
        {
            // Any row but the last simply moves to the next one through siguienteFila.
            if (this.ultimaFila())
            {
                // On the last row, a new row is appended only when the order has a point of sale
                // and PuedeAgregarMasItems allows it.
                if (this.NuevoPedido.Punto_venta != null && this.PuedeAgregarMasItems())
                {
                    this.agregarFila();
                    return;
                }
                // Pending UI messages are processed before barcode mode is turned off and the
                // editing state is checked.
                Application.DoEvents();
                if (this.modo_barcode)
                {
                    this.modo_barcode = false;
                }
                if (this.editando)
                {
                    // A row with no data is dropped after its edit is cancelled; a row with data
                    // is accepted through aceptarDato before the edit is closed.
                    if (this.filaSinDatos(this.dgvDocumento.CurrentCell.RowIndex))
                    {
                        this.cancelarEdicion();
                        this.dgvDocumento.Rows.RemoveAt(this.dgvDocumento.CurrentCell.RowIndex);
                    }
                    else
                    {
                        this.aceptarDato(false, false, false);
                        this.cancelarEdicion();
                    }
                    this.deseleccionarItems();
                    // Focus moves to the generate button only if at least one row remains after a
                    // possible removal.
                    if (this.dgvDocumento.Rows.Count > 0)
                    {
                        this.btnGenerarPedido.Focus();
                    }
                }
            }
            else
            {
                this.siguienteFila();
            }
        }
    }
}
