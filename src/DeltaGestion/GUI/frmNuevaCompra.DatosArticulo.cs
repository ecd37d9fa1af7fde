/*
 * Fills one row of the document grid from an article and moves editing on to the next row.
 * CompletarDatosArticulo settles the article's cost, unit prices, taxes and description, then
 * writes them into the named cells of row RowIndex. It also stores the row's price in
 * precios_items, keyed by row index. avanzarFila adds a row when the cursor is on the last row and
 * more rows are allowed, warns and closes the edit when they are not, and otherwise moves to the
 * next row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        /// <summary>
        /// Always returns true. An article whose id stays below 1 leaves the row untouched.
        /// </summary>
        bool CompletarDatosArticulo(int RowIndex, Articulo articulo, PedidoItem item_pedido = null, bool chequearID = true, bool chequearIVA = true, bool calcularPrecio = true, bool ConfirmaLista = false, decimal descuentoItem = decimal.Zero, bool propone_ivas = false, decimal cantidad = decimal.Zero)
        {
            // With the id check off, an id of 0 or less becomes 1 so the row is still filled. With
            // the check on, such an article skips all the work below.
            if (!chequearID)
                if (articulo.Id < 1)
                    articulo.Id = 1;

            if (articulo.Id > 0)
            {
                Configuracion.GrabarLogFacturador("CompletarDatosArticulo: Entrada.", false, false);

                // The local-currency average cost becomes the article's cost. The price cells and
                // the default unit price below are derived from it.
                decimal costo = articulo.Costo_promedio_moneda_local;
                articulo.Costo_promedio = costo;

                try
                {
                    // With an order item, the first unit's sale price is set to the cost. Without
                    // one, units are reloaded from the cost unless the cost is zero and there is
                    // exactly one unit priced at zero. Any exception, such as indexing an empty
                    // list, is ignored.
                    if (item_pedido != null && articulo.UnidadesMedidas != null)
                        articulo.UnidadesMedidas[0].Precio_venta = articulo.Costo_promedio;
                else
                    if ((!costo.Equals(decimal.Zero) || articulo.UnidadesMedidas == null || articulo.UnidadesMedidas.Count != 1 || !articulo.UnidadesMedidas[0].Precio_venta.Equals(decimal.Zero)))
                        ArticuloNegocio.CargarUnidadesDeMedida(articulo, costo);
                }
                catch { }

                if (chequearIVA)
                {
                    // When the document does not itemize VAT, VAT and internal taxes are added
                    // into the article's figures before they reach the grid.
                    if (!NuevoDocumento.Iva_discriminado)
                    {
                        IncluirIVA(articulo);
                        IncluirImpuestosInternos(articulo);
                    }
                }

                try
                {
                    // The brand is added to the description only when the parameter is on and the
                    // brand has a positive id and a non-empty name. Failures are ignored.
                    if (Configuracion.Parametros.DocumentosImprimirMarca)
                        if (articulo.Marca != null)
                            if (articulo.Marca.Id > 0)
                                if (!String.IsNullOrEmpty(articulo.Marca.Nombre))
                                    articulo.Descripcion = Utils.ConcatenarMarca(articulo.Descripcion, articulo.Marca.Nombre, 0);
                }
                catch { }

                dgvDocumento.Rows[RowIndex].Cells["IdArticulo"].Value = articulo.Id;
                if (!cantidad.Equals(decimal.Zero))
                    dgvDocumento.Rows[RowIndex].Cells["Cantidad"].Value = cantidad;
                dgvDocumento.Rows[RowIndex].Cells["CodigoArticulo"].Value = articulo.Codigo;
                dgvDocumento.Rows[RowIndex].Cells["ArticuloDgv"].Value = articulo.Descripcion;
                dgvDocumento.Rows[RowIndex].Cells["PrecioUnitarioDgv"].Value = Utils.redondear(articulo.Costo_promedio, Configuracion.Parametros.Decimales_n, false);

                if (!descuentoItem.Equals(decimal.Zero))
                    dgvDocumento.Rows[RowIndex].Cells["BonificacionDgv"].Value = descuentoItem;

                if (dgvDocumento.Rows[RowIndex].Cells["PrecioUnitarioDgv"].Value != null && RowIndex >= 0)
                    if (!precios_items.ContainsKey(RowIndex))
                        precios_items.Add(RowIndex, (decimal)dgvDocumento.Rows[RowIndex].Cells["PrecioUnitarioDgv"].Value);
                    else
                        precios_items[RowIndex] = (decimal)dgvDocumento.Rows[RowIndex].Cells["PrecioUnitarioDgv"].Value;

                if (item_pedido != null)
                {
                    // The order item is kept in the row, and the code cell is locked so a
                    // different article cannot be typed in.
                    dgvDocumento.Rows[RowIndex].Cells["Item_pedido_Bonificacion"].Value = item_pedido;
                    dgvDocumento.Rows[RowIndex].Cells["CodigoArticulo"].ReadOnly = true;
                }

                if (articulo.Iva != null && !propone_ivas)
                {
                    // Unless propone_ivas is set, the VAT cell is replaced by a read-only decimal
                    // cell in percentage format, rounded to Decimales_p.
                    DataGridViewTextBoxCell dgvtbcTasaDeIVA = new DataGridViewTextBoxCell();
                    dgvtbcTasaDeIVA.ValueType = typeof(decimal);
                    dgvtbcTasaDeIVA.Style.Format = Configuracion.FormatoPorcentual;
                    dgvtbcTasaDeIVA.Value = Utils.redondear(articulo.Iva.Porcentaje, Configuracion.Parametros.Decimales_p, false);
                    dgvDocumento.Rows[RowIndex].Cells["IVADgv"] = dgvtbcTasaDeIVA;
                    dgvDocumento.Rows[RowIndex].Cells["IVADgv"].ReadOnly = true;
                }

                // A factor of 1 is used when the article has no currency.
                decimal cotizacion_item = 1;

                if (articulo.Moneda != null)
                    cotizacion_item = articulo.Moneda.Factor;

                dgvDocumento.Rows[RowIndex].Cells["Cotizacion_moneda"].Value = cotizacion_item;

                dgvDocumento.Rows[RowIndex].Cells["Imp_internos_valor_neto"].Value = Utils.redondear(articulo.Imp_internos_valor_neto, Configuracion.Parametros.Decimales_n, false);
                dgvDocumento.Rows[RowIndex].Cells["Imp_internos_es_porcentual"].Value = articulo.Imp_internos_es_porcentual;
                dgvDocumento.Rows[RowIndex].Cells["Imp_internos_monto"].Value = Utils.redondear(articulo.Imp_internos_monto, Configuracion.Parametros.Decimales_n, false);

                // An article with no units gets a single "Unidad" priced at the rounded cost. This
                // lets the [0] accesses below work.
                if (articulo.UnidadesMedidas == null)
                {
                    articulo.UnidadesMedidas = new List<UnidadMedida>();
                    articulo.UnidadesMedidas.Add(new UnidadMedida() { Nombre = "Unidad", Precio_venta = Utils.redondear(articulo.Costo_promedio, Configuracion.Parametros.Decimales_n, false) });
                }

                // With two or more units, a flat combo bound to the list shows Nombre, stores Id
                // and selects the first unit. With one unit, a read-only text cell shows its name.
                if (articulo.UnidadesMedidas.Count() > 1)
                {
                    DataGridViewComboBoxCell dgvcbUnidadesMedidas = new DataGridViewComboBoxCell();
                    dgvcbUnidadesMedidas.DataSource = articulo.UnidadesMedidas;
                    dgvcbUnidadesMedidas.DisplayMember = "Nombre";
                    dgvcbUnidadesMedidas.ValueMember = "Id";
                    dgvcbUnidadesMedidas.Value = articulo.UnidadesMedidas[0].Id;
                    dgvcbUnidadesMedidas.FlatStyle = FlatStyle.Flat;
                    dgvDocumento.Rows[RowIndex].Cells["UnidadesMedidas"] = dgvcbUnidadesMedidas;
                }
                else
                {
                    DataGridViewTextBoxCell dgvtbcUnidadesMedidas = new DataGridViewTextBoxCell();
                    dgvtbcUnidadesMedidas.ValueType = typeof(string);
                    dgvDocumento.Rows[RowIndex].Cells["UnidadesMedidas"] = dgvtbcUnidadesMedidas;
                    dgvDocumento.Rows[RowIndex].Cells["UnidadesMedidas"].Value = articulo.UnidadesMedidas[0].Nombre;
                    dgvDocumento.Rows[RowIndex].Cells["UnidadesMedidas"].ReadOnly = true;
                }

                if (calcularPrecio)
                {
                    // The first unit's sale price goes into the price cell. With an order item
                    // this equals the cost set earlier.
                    dgvDocumento.Rows[RowIndex].Cells["PrecioUnitarioDgv"].Value = Utils.redondear(articulo.UnidadesMedidas[0].Precio_venta, Configuracion.Parametros.Decimales_n, false);
                }
            }

            return true;
        }

        private void avanzarFila(bool valida_fila = true)
        {
            // On the last row, a new row is added only if a point of sale is set and
            // PuedeAgregarMasItems allows it. Otherwise the limit message is shown.
            if (ultimaFila())
            {
                if (NuevoDocumento.Punto_venta != null && PuedeAgregarMasItems())
                    agregarFila(valida_fila);
                else
                {
                    MessageBox.Show("Se ha superado la cantidad máxima de renglones/ítems por documentos permitidos. Para guardar el documento seleccione algún otro número de sucursal/punto de venta.");
                    // Barcode mode is switched off so scanning stops adding input after the limit
                    // is reached.
                    if (modo_barcode)
                        modo_barcode = false;

                    if (editando)
                    {
                        // An empty current row is cancelled and removed. A row with data is
                        // accepted through aceptarDato and then its edit is closed.
                        if (filaSinDatos(dgvDocumento.CurrentRow.Index))
                        {
                            cancelarEdicion();
                            dgvDocumento.Rows.Remove(dgvDocumento.Rows[dgvDocumento.CurrentRow.Index]);
                        }
                        else
                        {
                            aceptarDato(false, false, false);
                            cancelarEdicion();
                        }

                        deseleccionarItems();

                        // Focus moves to the save button only when more than one row remains.
                        if (dgvDocumento.Rows.Count > 1)
                        btnGrabarDocumento.Focus();
                    }
                }
            }
            else
                siguienteFila();
        }
    }
}
