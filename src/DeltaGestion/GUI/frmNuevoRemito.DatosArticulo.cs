/*
 * Fills rows of the document grid (dgvDocumento) with article data and controls how the user moves
 * through the rows. CompletarDatosArticulo writes an article's code, description, price, weight,
 * taxes, currency factor and unit of measure into one row, addressing cells both by index and by
 * column name. avanzarFila either appends a row, moves to the next one, or closes editing at the
 * last row. Appending is gated by PuedeAgregarMasItems, which compares the row count with the
 * limit from CantidadMaximaItems. All of them share the grid, NuevoRemito and the modo_barcode and
 * editando flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using BarcodeLib;
using Microsoft.Reporting.WinForms;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : FormEx
    {
        #region MÉTODOS
        /// <summary>
        /// With chequearID false, any non-positive Id is first set to -1. In every case only an Id
        /// above zero fills the row and returns true; otherwise the row is left untouched and false
        /// is returned.
        /// </summary>
        private bool CompletarDatosArticulo(int RowIndex, Articulo articulo, PedidoItem item_pedido = null, bool chequearID = true)
        {
            if (!chequearID)
            {
                if (articulo.Id <= 0)
                {
                    articulo.Id = -1;
                }
            }
            if (articulo.Id > 0)
            {
                // The local-currency price is read before the units of measure may be reloaded, so
                // CargarUnidadesDeMedida receives the price from before any change.
                decimal precio_anterior = articulo.Precio_venta_moneda_local;

                try
                {
                    // With an order item, the article's Precio_venta overwrites the price of the
                    // unit whose name matches UnidadMedidaNombre. Otherwise units are reloaded
                    // unless there is exactly one unit with a nonzero price and the article price
                    // is zero. Any exception is swallowed so the row is still filled.
                    if (item_pedido != null && articulo.UnidadesMedidas != null)
                    {
                        articulo.UnidadesMedidas.First(o => o.Nombre == articulo.UnidadMedidaNombre).Precio_venta = articulo.Precio_venta;
                    }
                    else if (articulo.Precio_venta != 0 || articulo.UnidadesMedidas == null || articulo.UnidadesMedidas.Count() != 1 || articulo.UnidadesMedidas.First(o => o.Nombre == articulo.UnidadMedidaNombre).Precio_venta == 0)
                    {
                        ArticuloNegocio.CargarUnidadesDeMedida(articulo, precio_anterior);
                    }
                }
                catch { }

                // Only an order item with a positive Id, on a document without discriminated IVA,
                // gets IVA and internal taxes added to the article. This happens before the price
                // is written to cell 4, so the grid shows the tax-inclusive price.
                if (item_pedido != null && item_pedido.Id > 0)
                {
                    if (!NuevoRemito.Iva_discriminado)
                    {
                        this.IncluirIVA(articulo);
                        this.IncluirImpuestosInternos(articulo);
                    }
                }

                try
                {
                    // The brand is appended to the description only when the setting is on and the
                    // brand has a positive Id and a non-empty name. Errors here are ignored.
                    if (Configuracion.Parametros.DocumentosImprimirMarca)
                        if (articulo.Marca != null)
                            if (articulo.Marca.Id > 0)
                                if (!String.IsNullOrEmpty(articulo.Marca.Nombre))
                                    articulo.Descripcion = Utils.ConcatenarMarca(articulo.Descripcion, articulo.Marca.Nombre, 0);
                }
                catch { }

                dgvDocumento.Rows[RowIndex].Cells[13].Value = articulo.Id;
                dgvDocumento.Rows[RowIndex].Cells[0].Value = articulo.Codigo;
                dgvDocumento.Rows[RowIndex].Cells[1].Value = articulo.Descripcion;
                dgvDocumento.Rows[RowIndex].Cells[4].Value = Utils.redondear(articulo.Precio_venta_moneda_local, Configuracion.Parametros.Decimales_n, false);
                // A weight already typed in colPeso is kept; only an empty cell takes the
                // article's weight. colAE then copies whatever weight ends up in colPeso.
                if (dgvDocumento.Rows[RowIndex].Cells["colPeso"].Value == null || String.IsNullOrEmpty(dgvDocumento.Rows[RowIndex].Cells["colPeso"].Value.ToString()))
                {
                    dgvDocumento.Rows[RowIndex].Cells["colPeso"].Value = Utils.redondear(articulo.Peso, Configuracion.Parametros.Decimales_n, false);
                }
                dgvDocumento.Rows[RowIndex].Cells["colAE"].Value = dgvDocumento.Rows[RowIndex].Cells["colPeso"].Value;

                // A new cell replaces the colIVA cell so that it gets a decimal value type and
                // percentage format. An article without Iva shows 0.
                DataGridViewCell cellIva = new DataGridViewTextBoxCell();
                cellIva.ValueType = typeof(decimal);
                cellIva.Style.Format = Configuracion.FormatoPorcentual;

                if (articulo.Iva != null)
                {
                    cellIva.Value = Utils.redondear(articulo.Iva.Porcentaje, Configuracion.Parametros.Decimales_p, false);
                }
                else
                {
                    cellIva.Value = 0;
                }

                // Agregamos el factor
                Decimal factor = 1;

                // Without a currency the factor stays 1, so prices are not scaled.
                if (articulo.Moneda != null)
                {
                    factor = articulo.Moneda.Factor;
                }

                dgvDocumento.Rows[RowIndex].Cells["colFactor"].Value = factor;
                dgvDocumento.Rows[RowIndex].Cells["colImp_Int"].Value = Utils.redondear(articulo.Imp_internos_valor_neto, Configuracion.Parametros.Decimales_n, false);

                dgvDocumento.Rows[RowIndex].Cells["colImp_Int_EsPorcentaje"].Value = articulo.Imp_internos_es_porcentual;
                dgvDocumento.Rows[RowIndex].Cells["colImp_Int_Valor"].Value = Utils.redondear(articulo.Imp_internos_monto, Configuracion.Parametros.Decimales_n, false);

                dgvDocumento.Rows[RowIndex].Cells["colIVA"] = cellIva;
                dgvDocumento.Rows[RowIndex].Cells["colIVA"].ReadOnly = true;

                if (item_pedido != null)
                {
                    // Linking the order item also makes the code column read-only, so the article
                    // on that row cannot be swapped.
                    dgvDocumento.Rows[RowIndex].Cells["colItemPedido"].Value = item_pedido;
                    dgvDocumento.Rows[RowIndex].Cells[0].ReadOnly = true;
                }

                // Agregamos las unidades de medida al datagrid

                if (articulo.UnidadesMedidas == null)
                {
                    // An article with no units gets a single "Unidad" entry priced at its rounded
                    // Precio_venta. With one unit, the text-cell branch below is taken.
                    articulo.UnidadesMedidas = new List<UnidadMedida>() {
                        new UnidadMedida() { Nombre = "Unidad", Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n, false) }
                    };
                }

                // With more than one unit, a combo cell bound to the list uses Nombre as both
                // display and value and starts on the current unit. With one unit, a read-only
                // text cell holds its name.
                if (articulo.UnidadesMedidas.Count() > 1)
                {
                    DataGridViewComboBoxCell cellUnidadMedida = new DataGridViewComboBoxCell();

                    cellUnidadMedida.DataSource = articulo.UnidadesMedidas;
                    cellUnidadMedida.DisplayMember = "Nombre";
                    cellUnidadMedida.ValueMember = "Nombre";
                    cellUnidadMedida.Value = articulo.UnidadesMedidas.First(o => o.Nombre == articulo.UnidadMedidaNombre).Nombre;
                    cellUnidadMedida.FlatStyle = FlatStyle.Flat;
                    dgvDocumento.Rows[RowIndex].Cells[3] = cellUnidadMedida;
                }
                else
                {
                    DataGridViewTextBoxCell cellUnidadMedida = new DataGridViewTextBoxCell();
                    cellUnidadMedida.ValueType = typeof(string);
                    dgvDocumento.Rows[RowIndex].Cells[3] = cellUnidadMedida;
                    dgvDocumento.Rows[RowIndex].Cells[3].Value = articulo.UnidadesMedidas.First(o => o.Nombre == articulo.UnidadMedidaNombre).Nombre;
                    dgvDocumento.Rows[RowIndex].Cells[3].ReadOnly = true;
                }
                
                return true;
            }

            return false;
        }

        private void avanzarFila(bool valida_fila = true)
        {
            // At the last row, a new row is added only when a point of sale exists and the limit
            // allows it. Otherwise barcode mode is switched off. If a row was being edited, an
            // empty current row is removed, or a filled one is accepted. Focus then moves to the
            // save button when rows remain.
            if (this.ultimaFila())
            {
                if (NuevoRemito.Punto_venta != null)
                {
                    if (this.PuedeAgregarMasItems())
                    {
                        this.agregarFila(valida_fila);
                        return;
                    }
                }
                Configuracion.GrabarLogFacturador("avanzarFila: No existe el punto de venta");

                if (modo_barcode)
                    modo_barcode = false;

                if (editando)
                {
                    if (filaSinDatos(dgvDocumento.CurrentRow.Index))
                    {
                        this.cancelarEdicion();
                        dgvDocumento.Rows.Remove(dgvDocumento.CurrentRow);
                    }
                    else
                    {
                        this.aceptarDato();
                        this.cancelarEdicion();
                    }
                    deseleccionarItems();

                    if (dgvDocumento.Rows.Count > 0)
                    {
                        btnGrabarDocumento.Focus();
                    }
                }
            }
            else
            {
                // Not at the last row, so the cursor just moves on without any limit check.
                this.siguienteFila();
            }
        }

        private bool PuedeAgregarMasItems()
        {
            bool puedeAgregarMasItems = true;
            if (this.dgvDocumento != null)
            {
                if (this.dgvDocumento.Rows != null)
                {
                    // The limit is reached when the row count equals or exceeds the maximum, for
                    // example 10 rows with a limit of 10. The user is told the limit and false is
                    // returned.
                    if (this.dgvDocumento.Rows.Count >= this.CantidadMaximaItems())
                    {
                        puedeAgregarMasItems = false;

                        DialogResult res = MessageBox.Show(Helper.GetResource("ITEMS_MAX", CantidadMaximaItems()), "Este Remito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            return puedeAgregarMasItems;
        }

        /// <summary>
        /// The default limit is 30. Emission types 9 or 11 lower it to 10. For document type 11
        /// without chkA4Completa checked, it becomes 20 when PresupuestosImprimirDuplicadoMitadA4
        /// is on. For example, type 9, document 11, unchecked, setting on gives 20; the same case
        /// with the box checked gives 10.
        /// </summary>
        private short CantidadMaximaItems()
        {
            short cantidad_max_items = 30;

            // Punto_venta is dereferenced without a check. avanzarFila only reaches this through
            // PuedeAgregarMasItems after testing it for null.
            short tipoEMIS = this.NuevoRemito.Punto_venta.Tipo_emision;
            
            if (
                tipoEMIS == 9
                || tipoEMIS == 11
                ) 
            {
                cantidad_max_items = 10;

                if (NuevoRemito.Tipo_docum == 11)
                {
                    if(!chkA4Completa.Checked)
                    { cantidad_max_items = 10;
                        if (Configuracion.Parametros.PresupuestosImprimirDuplicadoMitadA4)
                        {
                            cantidad_max_items = 20;
                        }
                    }
                }
            }
            return cantidad_max_items;
        }
        #endregion
    }
}
