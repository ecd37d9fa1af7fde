/*
 * Fills one row of the dgvDocumento grid from an Articulo and records that row's weight and net
 * price for later use. It first settles the article's currency factor from the document's entity,
 * its brand and the form's factor_cambio_facturador. It then picks a sale price, possibly through
 * a price-list dialog, and loads the units of measure. It applies VAT and internal taxes when VAT
 * is not discriminated and prefixes the brand name. Finally it writes the row cells and calls
 * CalcularPrecio after the cells it depends on are set. It applies any active
 * promo_recargo_aplicada and stores the results in pesos_items_abm and precios_items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using BarcodeLib;
using ExcelLibrary.SpreadSheet;
using MySql.Data.MySqlClient;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        /// <summary>
        /// Returns true on every path, so callers cannot tell a cancelled list choice from a filled
        /// row. Grid work happens only when articulo.Id is positive; the currency step runs for any
        /// article.
        /// </summary>
        private bool CompletarDatosArticulo(int RowIndex, Articulo articulo, PedidoItem item_pedido = null, bool chequearID = true, bool chequearIVA = true, bool calcularPrecio = true, bool ConfirmaLista = false, decimal descuentoItem = 0, bool propone_ivas = false)
        {
            // When IDs are not checked, any Id below 1 becomes -1, which makes the Id > 0 block
            // skip, so the row is left untouched.
            if (!chequearID)
            {
                if (articulo.Id < 1)
                {
                    articulo.Id = -1;
                }
            }

            try
            {
                // The currency factor is rewritten only when the entity factor, the article
                // currency factor and the brand factor are all different from 0 and 1. For
                // example, entity 350, currency 350 and brand 360 rewrite it, while a brand factor
                // of 0 or 1 leaves the currency as is. Any exception here leaves the factor
                // unchanged.
                if (NuevoDocumento.Entidad != null)
                {
                    if (NuevoDocumento.Entidad.Factor_cambio != 0)
                    {
                        decimal factor_cambio = NuevoDocumento.Entidad.Factor_cambio;
                        if (factor_cambio != 1)
                        {
                            if (articulo.Moneda != null)
                            {
                                if (articulo.Moneda.Factor != 0)
                                {
                                    factor_cambio = articulo.Moneda.Factor;
                                    if (factor_cambio != 1)
                                    {
                                        bool habilitar_moneda_cot_manual = true;
                                        // The brand factor is never written anywhere; it only
                                        // decides whether the manual currency quote stays enabled.
                                        if (articulo.Marca != null)
                                        {
                                            if (articulo.Marca.Factor_cambio != 0)
                                            {
                                                factor_cambio = articulo.Marca.Factor_cambio;
                                                if (factor_cambio != 1)
                                                {
                                                    habilitar_moneda_cot_manual = false;
                                                }
                                            }
                                        }
                                        if (!habilitar_moneda_cot_manual)
                                        {
                                            // Prefers the form-level factor_cambio_facturador,
                                            // falling back to the entity factor when it holds 0 or
                                            // 1.
                                            if (factor_cambio_facturador == 0 || factor_cambio_facturador == 1)
                                            {
                                                articulo.Moneda.Factor = NuevoDocumento.Entidad.Factor_cambio;
                                            }
                                            else
                                            {
                                                articulo.Moneda.Factor = factor_cambio_facturador;
                                            }
                                        }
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

            if (articulo.Id > 0)
            {
                Configuracion.GrabarLogFacturador("Agrego Articulo = " + articulo.Id, true, true);

                // Starts from the local-currency price; a price-list dialog below may replace it
                // before it is written back to the article.
                decimal precio = articulo.Precio_venta_moneda_local;

                if (ConfirmaLista)
                {
                    // The confirmation dialog appears only for articles with no sale price, with
                    // the option enabled and at least one global price list. It receives the
                    // combo's list Id, or 0 when nothing is selected.
                    if (articulo.Precio_venta == 0 && Configuracion.FacturadorArticulos_ConfirmarListaPrecio && DatosGenerales.listas_precio.Count > 0)
                    {
                        int id_lista = 0;
                        if (cmbListaPrecio.SelectedItem != null)
                        {
                            id_lista = ((ListaPrecio)cmbListaPrecio.SelectedItem).Id;
                        }
                        frmConfirmarListaPrecio frm = new frmConfirmarListaPrecio(articulo.Id, id_lista);
                        DialogResult dr = frm.ShowDialog(this, true);
                        precio = frm.precio_seleccionado;
                        // A price of -1 from the dialog ends the method without writing the row,
                        // yet it still reports true.
                        if (precio == -1)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (articulo.Listas_precio != null)
                        {
                            if (articulo.Listas_precio.Count > 0)
                            {
                                bool mostrar_lista = true;
                                List<int> lista_ids_excluidos = new List<int>();
                                // A single list with a positive Id that also exists among the
                                // global lists needs no choice, so the local price is kept. A
                                // single list not found globally still opens the selector.
                                if (articulo.Listas_precio.Count == 1)
                                {
                                    if (articulo.Listas_precio.First().Id_precio_lista > 0)
                                    {
                                        if (DatosGenerales.listas_precio.Where(x => x.Id_precio_lista == articulo.Listas_precio.First().Id_precio_lista).Count() > 0)
                                        {
                                            mostrar_lista = false;
                                        }
                                    }
                                }
                                else if (articulo.Listas_precio.Count > 0)
                                {
                                    // With several lists and an entity list of positive Id, the
                                    // other positive list Ids are collected as excluded and the
                                    // article's lists are narrowed to the entity's. For example,
                                    // lists {3,5,7} with entity list 5 give excluded [3,7] and one
                                    // list, so no dialog appears. With entity list 9 the lists
                                    // become empty and the dialog opens with [3,5,7] excluded.
                                    if (NuevoDocumento.Entidad != null && NuevoDocumento.Entidad.Lista_precio != null)
                                    {
                                        if (NuevoDocumento.Entidad.Lista_precio.Id > 0)
                                        {
                                            if (articulo.Listas_precio.Where(x => x.Id_precio_lista != NuevoDocumento.Entidad.Lista_precio.Id).Count() > 0)
                                            {
                                                foreach (ListaPrecio lp in articulo.Listas_precio)
                                                {
                                                    if (lp.Id_precio_lista != NuevoDocumento.Entidad.Lista_precio.Id)
                                                    {
                                                        if (lp.Id_precio_lista > 0)
                                                        {
                                                            lista_ids_excluidos.Add(lp.Id_precio_lista);
                                                        }
                                                    }
                                                }
                                                // This filter replaces Listas_precio on the article
                                                // object itself, so the narrowing persists after
                                                // this call.
                                                articulo.Listas_precio = articulo.Listas_precio.Where(x => x.Id_precio_lista == NuevoDocumento.Entidad.Lista_precio.Id).ToList();
                                            }

                                            if (articulo.Listas_precio.Count == 1)
                                            {
                                                mostrar_lista = false;
                                            }
                                        }
                                    }
                                }

                                if (mostrar_lista)
                                {
                                    frmSeleccionarListaArticulo frm = new frmSeleccionarListaArticulo(articulo.Id, lista_ids_excluidos);
                                    DialogResult dr = frm.ShowDialog(this);
                                    precio = frm.precio_seleccionado;
                                }
                            }
                        }
                    }
                }

                // Written back before the units of measure are loaded, so the units are priced
                // from the chosen price.
                articulo.Precio_venta = precio;

                //artículo por unidad de medida
                try
                {
                    // Order items only copy the price into the first unit. Otherwise units are
                    // reloaded, except when the price is 0 and there is exactly one unit, whose
                    // price is also 0. Exceptions, such as First on an empty list, are swallowed.
                    if (item_pedido != null && articulo.UnidadesMedidas != null)
                    {
                        articulo.UnidadesMedidas.First().Precio_venta = articulo.Precio_venta;
                    }
                    else if (articulo.Precio_venta != 0 || articulo.UnidadesMedidas == null || articulo.UnidadesMedidas.Count != 1 || articulo.UnidadesMedidas.First().Precio_venta != 0)
                    {
                        ArticuloNegocio.CargarUnidadesDeMedida(articulo, precio);
                    }
                }
                catch (Exception)
                {

                }

                // With chequearIVA false or VAT discriminated, the price stays net of VAT and
                // internal taxes.
                if (chequearIVA)
                {
                    if (!NuevoDocumento.Iva_discriminado)
                    {
                        IncluirIVA(articulo);
                        IncluirImpuestosInternos(articulo);
                    }
                }

                try
                {
                    // The brand joins the description only when the parameter is on, the brand Id
                    // is positive and its name is non-empty. The joining mode comes from
                    // DocumentosImprimirMarcaModo.
                    if (Configuracion.Parametros.DocumentosImprimirMarca)
                    {
                        if (articulo.Marca != null)
                        {
                            if (articulo.Marca.Id > 0)
                            {
                                if (!string.IsNullOrEmpty(articulo.Marca.Nombre))
                                {
                                    articulo.Descripcion = Utils.ConcatenarMarca(articulo.Descripcion, articulo.Marca.Nombre, Configuracion.Parametros.DocumentosImprimirMarcaModo);                                                                        
                                }
                            }
                        }
                    }
                }
                catch
                {

                }

                dgvDocumento.Rows[RowIndex].Cells[COL_ARTICULO_ID].Value = articulo.Id;
                dgvDocumento.Rows[RowIndex].Cells[COL_ARTICULO_CODIGO].Value = articulo.Codigo;
                dgvDocumento.Rows[RowIndex].Cells[COL_ARTICULO_NOMBRE].Value = articulo.Descripcion;
                // The net price is rounded to Decimales_n places.
                dgvDocumento.Rows[RowIndex].Cells[COL_PRECIO_NETO].Value = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n);
                // A zero discount is not written, so any discount already in the row is preserved.
                if (descuentoItem != 0)
                {
                    dgvDocumento.Rows[RowIndex].Cells[COL_DESCUENTO_PORC].Value = descuentoItem;
                }

                if (item_pedido != null)
                {
                    // The order item is stored in the row so CalcularPrecio can work from the
                    // order's original price.
                    dgvDocumento.Rows[RowIndex].Cells[COL_PRECIO_PEDIDO_ORIGINAL].Value = item_pedido;

                    CalcularPrecio(dgvDocumento.Rows[RowIndex].Index, COL_ARTICULO_CODIGO, true);
                }

                // The IVA cell is replaced by a new decimal cell formatted as a percentage, then
                // the row is recalculated from that column. When propone_ivas is set, the existing
                // VAT cell is left alone.
                if (articulo.Iva != null && !propone_ivas)
                {
                    DataGridViewTextBoxCell porcIVACell = new DataGridViewTextBoxCell();
                    porcIVACell.ValueType = typeof(decimal);
                    porcIVACell.Style.Format = Configuracion.FormatoPorcentual;
                    porcIVACell.Value = Utils.redondear(articulo.Iva.Porcentaje, Configuracion.Parametros.Decimales_p);
                    dgvDocumento.Rows[RowIndex].Cells[COL_ARTICULO_IVA_PORC] = porcIVACell;

                    CalcularPrecio(dgvDocumento.Rows[RowIndex].Index, COL_ARTICULO_IVA_PORC);
                }

                // An article without a currency is treated as local, with a factor of 1.
                decimal factor_moneda = 1;
                if (articulo.Moneda != null)
                {
                    factor_moneda = articulo.Moneda.Factor;
                }
                dgvDocumento.Rows[RowIndex].Cells[COL_MONEDA_FACTOR].Value = factor_moneda;

                dgvDocumento.Rows[RowIndex].Cells[COL_IMPUESTOS_INTERNOS].Value = Utils.redondear(articulo.Imp_internos_valor_neto, Configuracion.Parametros.Decimales_n);
                dgvDocumento.Rows[RowIndex].Cells[COL_IMPUESTOS_INTERNOS_TIPO].Value = articulo.Imp_internos_es_porcentual;
                dgvDocumento.Rows[RowIndex].Cells[COL_IMPUESTOS_INTERNOS_MONTO].Value = Utils.redondear(articulo.Imp_internos_monto, Configuracion.Parametros.Decimales_n);

                // Guarantees at least one unit, named "Unidad" and carrying the article price, so
                // the First calls below have a value to read.
                if (articulo.UnidadesMedidas == null)
                    articulo.UnidadesMedidas = new List<UnidadMedida> { new UnidadMedida { Nombre = "Unidad", Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n) } };

                // Si el total de Unidades de medida es mayor a 1, lo ponemos como combo
                if (articulo.UnidadesMedidas.Count() > 1)
                {
                    // Several units get a combo bound to the list by Id, starting on the first
                    // unit. No recalculation is triggered here.
                    DataGridViewComboBoxCell dgvUM = new DataGridViewComboBoxCell();
                    dgvUM.DataSource = articulo.UnidadesMedidas;
                    dgvUM.DisplayMember = "Nombre";
                    dgvUM.ValueMember = "Id";
                    dgvUM.Value = articulo.UnidadesMedidas.First().Id;
                    dgvUM.FlatStyle = FlatStyle.Flat;
                    dgvDocumento.Rows[RowIndex].Cells[COL_ARTICULO_UM] = dgvUM;
                }
                else
                {
                    // A single unit is shown as plain text with its name, and the row is
                    // recalculated from the unit column.
                    DataGridViewTextBoxCell dgvUM = new DataGridViewTextBoxCell();
                    dgvUM.ValueType = typeof(string);
                    dgvDocumento.Rows[RowIndex].Cells[COL_ARTICULO_UM] = dgvUM;
                    dgvDocumento.Rows[RowIndex].Cells[COL_ARTICULO_UM].Value = articulo.UnidadesMedidas.First().Nombre;
                    CalcularPrecio(dgvDocumento.Rows[RowIndex].Index, COL_ARTICULO_UM, true);
                }

                if (promo_recargo_aplicada != null)
                {
                    // Besides the row, every unit price is adjusted too, so switching units later
                    // keeps the promotion or surcharge.
                    ActualizarPrecioPromoRecargo(RowIndex, promo_recargo_aplicada, false);

                    if (articulo.UnidadesMedidas != null)
                    {
                        foreach (UnidadMedida um in articulo.UnidadesMedidas)
                        {
                            um.Precio_venta = CalcularPromoRecargoPrecio(um.Precio_venta, promo_recargo_aplicada, false);
                        }
                    }
                }

                try
                {
                    // Weights are keyed by article Id, not by row. The else branch also overwrites
                    // the entry when the weight is 0. Any exception, such as from a non-positive
                    // Id, is swallowed.
                    if ((articulo.Peso > 0 || articulo.Peso < 0) && articulo.Id > 0 && !pesos_items_abm.ContainsKey(articulo.Id))
                    {
                        pesos_items_abm.Add(articulo.Id, articulo.Peso);
                    }
                    else
                    {
                        pesos_items_abm[articulo.Id] = articulo.Peso;
                    }
                }
                catch
                {

                }
                if (calcularPrecio)
                {
                    // Overwrites the net price with the first unit's price, which already carries
                    // any promo or surcharge adjustment applied above.
                    dgvDocumento.Rows[RowIndex].Cells[COL_PRECIO_NETO].Value = Utils.redondear(articulo.UnidadesMedidas.First().Precio_venta, Configuracion.Parametros.Decimales_n, true);
                }

                // precios_items is keyed by row index and keeps the latest net price shown in that
                // row, replacing any earlier value.
                if (dgvDocumento.Rows[RowIndex].Cells[COL_PRECIO_NETO].Value != null && RowIndex >= 0)
                {
                    if (!precios_items.ContainsKey(RowIndex))
                    {
                        precios_items.Add(RowIndex, Utils.NullSafeNumber(dgvDocumento.Rows[RowIndex].Cells[COL_PRECIO_NETO].Value));
                    }
                    else
                    {
                        precios_items[RowIndex] = Utils.NullSafeNumber(dgvDocumento.Rows[RowIndex].Cells[COL_PRECIO_NETO].Value);
                    }
                }
            }

            return true;
        }
    }
}
