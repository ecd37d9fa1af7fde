/*
 * Handles the point-of-sale part of the new-document form: changes to the fiscal condition and
 * price list combos, cycling between the company's points of sale, and refreshing the controls
 * that depend on the chosen one. All of it works on the shared NuevoDocumento, the puntos_de_venta
 * list and the dgvDocumento grid. A change of fiscal condition can flip whether IVA is
 * discriminated, and only then does RecomponerIVAyTributos rewrite every grid price.
 * CambiarPuntoVenta always finishes by calling actualizarTipoEmision, so the labels, icon and
 * visible groups match the newly selected point of sale.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System.IO.Ports;
using System.Linq;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        private void cmbCondicionFiscal_SelectedValueChanged(object sender, EventArgs e)
        {
            // The sbyte type check and the null document check make the handler do nothing unless
            // a fiscal condition value and a document are both present.
            if (cmbCondicionFiscal.SelectedValue is sbyte)
            {
                if (NuevoDocumento != null)
                {
                    Configuracion.GrabarLogFacturador("cmbCondicionFiscal_SelectedValueChanged", true, false);

                    // Only when puedoDiscriminarIVA returns true is the entity's inscription
                    // changed. RevisarAlicuota and LabelImpuestosInternos run either way.
                    if (DocumentoNegocio.puedoDiscriminarIVA(true, _nombreModulo))
                    {
                        Configuracion.GrabarLogFacturador("cmbCondicionFiscal_SelectedValueChanged", true, false);

                        Configuracion.GrabarLogFacturador("cmbCondicionFiscal_SelectedValueChanged - Configuracion.InscripcionTributaria_AR.ContainsKey(cmbCondicionFiscal.SelectedValue.ToString()) = " + Configuracion.InscripcionTributaria_AR.ContainsKey((sbyte)cmbCondicionFiscal.SelectedValue), true, false);

                        NuevoDocumento.Entidad.Tipo_inscripcion = (sbyte)cmbCondicionFiscal.SelectedValue;

                        NuevoDocumento.Entidad.SetearDiscriminacionIVA(documento_incluye_impuestos, true);

                        // Grid prices are rewritten only when the flag actually flips.
                        // RecomponerIVAyTributos reads the price from each cell and writes the
                        // converted value back, so running it again with an unchanged flag would
                        // convert prices that are already converted.
                        if (NuevoDocumento.Iva_discriminado != NuevoDocumento.Entidad.Iva_discriminado)
                        {
                            // The document flag must be updated before the recompute, because
                            // RecomponerIVAyTributos reads NuevoDocumento.Iva_discriminado to
                            // decide which way to convert.
                            NuevoDocumento.Iva_discriminado = NuevoDocumento.Entidad.Iva_discriminado;
                            RecomponerIVAyTributos();
                        }
                    }

                    RevisarAlicuota();

                    LabelImpuestosInternos();
                }
            }
        }

        private void cmbListaPrecio_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbListaPrecio.SelectedValue is int)
            {
                if (NuevoDocumento != null)
                {
                    // The selected list id is wrapped in a new ListaPrecio with zero for the other
                    // two constructor arguments, and then the prices are recomposed.
                    NuevoDocumento.Entidad.Lista_precio = new ListaPrecio((int)cmbListaPrecio.SelectedValue, 0, 0);

                    RecomponerPrecios();
                }
            }
        }

        /// <summary>
        /// Walks every grid row, rebuilds a temporary Articulo from the row's price, IVA and
        /// internal-tax cells, converts its price toward or away from tax-inclusive form, and
        /// stores the rounded result back in Precio_venta.
        /// </summary>
        private void RecomponerIVAyTributos()
        {
            Configuracion.GrabarLogFacturador("RecomponerIVAyTributos", true, false);

            // The enumerator is used by hand and disposed in the finally block, which gives the
            // same cleanup as a foreach loop.
            System.Collections.IEnumerator enumerator = ((System.Collections.IEnumerable)dgvDocumento.Rows).GetEnumerator();

            try
            {
                while (enumerator.MoveNext())
                {
                    DataGridViewRow row = (DataGridViewRow)enumerator.Current;

                    decimal precio_venta = default(decimal),
                            iva_porcentaje = default(decimal),
                            imp_internos_monto = default(decimal);

                    bool imp_internos_es_porcentual = default(bool);

                    // A null cell keeps the default of zero, and so does text that fails to parse,
                    // because decimal.TryParse writes zero to its out value on failure.
                    if (row.Cells["Precio_venta"].Value != null)
                    {
                        decimal.TryParse(row.Cells["Precio_venta"].Value.ToString(), out precio_venta);
                    }

                    if (row.Cells["iva_porcentaje"].Value != null)
                    {
                        decimal.TryParse(row.Cells["iva_porcentaje"].Value.ToString(), out iva_porcentaje);
                    }

                    if (row.Cells["imp_internos_monto"].Value != null)
                    {
                        decimal.TryParse(row.Cells["imp_internos_monto"].Value.ToString(), out imp_internos_monto);
                    }

                    if (row.Cells["imp_internos_es_porcentual"].Value != null)
                    {
                        imp_internos_es_porcentual = Convert.ToBoolean(row.Cells["imp_internos_es_porcentual"].Value);
                    }

                    // Rows where price, IVA percentage and internal-tax amount are all zero are
                    // skipped, so blank rows are left untouched.
                    if (!Utils.isZeroOrNull(precio_venta, decimal.Zero) || !Utils.isZeroOrNull(iva_porcentaje, decimal.Zero) || !Utils.isZeroOrNull(imp_internos_monto, decimal.Zero))
                    {
                        Articulo article = new Articulo()
                        {
                            Precio_venta = precio_venta
                            ,
                            Iva = new IVA()
                            {
                                Porcentaje = iva_porcentaje
                            }
                            ,
                            Imp_internos_monto = imp_internos_monto
                            ,
                            Imp_internos_es_porcentual = imp_internos_es_porcentual
                        };

                        // The unit-of-measure list is copied onto the article only when the
                        // Cod_Articulo cell is a combo box cell, taken from that cell's
                        // DataSource.
                        if (row.Cells["Cod_Articulo"] is DataGridViewComboBoxCell)
                        {
                            article.UnidadesMedidas = ((IEnumerable)((DataGridViewComboBoxCell)row.Cells["Cod_Articulo"]).DataSource).Cast<UnidadMedida>().ToList<UnidadMedida>();
                        }

                        // When IVA is discriminated, the cell price is described as including both
                        // taxes: internal taxes are removed first, then IVA. Otherwise the price
                        // is described as net: IVA is added first, then internal taxes, which is
                        // the reverse order.
                        if (NuevoDocumento.Iva_discriminado)
                        {
                            article.Precio_venta_incluye_IVA = true;
                            article.Precio_venta_incluye_ImpInt = true;

                            QuitarImpuestosInternos(article);

                            DiscriminarIVA(article);
                        }
                        else
                        {
                            article.Precio_venta_incluye_IVA = false;
                            article.Precio_venta_incluye_ImpInt = false;

                            IncluirIVA(article);

                            IncluirImpuestosInternos(article);
                        }

                        // The price is rounded to Configuracion.Parametros.Decimales_n decimals
                        // before it is written back to the cell.
                        row.Cells["Precio_venta"].Value = Utils.redondear(article.Precio_venta, Configuracion.Parametros.Decimales_n, false);
                    }
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;

                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        private void RecomponerPrecios()
        {
        }

        private void btnPuntoVenta_Click(object sender, EventArgs e)
        {
            CambiarPuntoVenta();
        }

        private void CambiarPuntoVenta()
        {
            // With fewer than two points of sale there is nothing to switch to, so a message is
            // shown and the current point is kept.
            if (puntos_de_venta.Count < 2)
            {
                DialogResult res = MessageBoxEx.Show("Ud. no puede cambiar el punto de venta ya que solo posee uno:\n" +
                    NuevoDocumento.Punto_venta.Tipo_emision_desc + ".",
                    "BaseForm",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation
                );

                return;
            }

            // Moves to the next point in list order and wraps around after the last. For example,
            // with three points and the current one at index 2, the next is index 0; at index 0 it
            // becomes 1. If the current number is not in the list, FindIndex returns -1, which
            // becomes 0, so the first point is chosen.
            int indexPV = puntos_de_venta.FindIndex(delegate(PuntoVenta p)
            {
                return p.Numero == NuevoDocumento.Punto_venta.Numero;
            });

            if (indexPV == puntos_de_venta.Count - 1)
            {
                indexPV = 0;
            }
            else
            {
                indexPV += 1;
            }

            NuevoDocumento.Punto_venta = puntos_de_venta[indexPV];

            actualizarTipoEmision();
        }

        /// <summary>
        /// Rebuilds the point-of-sale label, window text, icon and the visibility of the dependent
        /// controls from NuevoDocumento.Punto_venta and the size of puntos_de_venta.
        /// </summary>
        private void actualizarTipoEmision()
        {
            if (Configuracion.Pais != 16)
            {
                string[] producto = new string[5];
                producto[0] = "Facturación no disponible en ";
                producto[1] = Configuracion.Paises_Sistema[Configuracion.Pais];
                producto[2] = Environment.NewLine;
                producto[3] = Environment.NewLine;
                producto[4] = "Venta directa en efectivo a consumidor final, venta a precio minimo de lista";

                MessageBoxEx.Show(string.Concat(producto),
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );

                Util.cerrarFormularios(this);
            }

            if (puntos_de_venta.Count < 1)
            {
                MessageBoxEx.Show("Su empresa no tiene puntos de venta asociados",
                    "Error",
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Information
                );

                Util.cerrarFormularios(this);
            }

            // The label shows the number and the emission description, for example "3 - " followed
            // by Tipo_emision_desc.
            lblPuntoVenta.Text = NuevoDocumento.Punto_venta.Numero.ToString() + " - " + NuevoDocumento.Punto_venta.Tipo_emision_desc;

            actualizarTextoVentana();

            if (puntos_de_venta.Count > 1)
            {
                // The Visible check shows the selector and moves focus to the button only the
                // first time, not on every later switch.
                if (!gbxPuntoVenta.Visible)
                {
                    gbxPuntoVenta.Visible = true;

                    btnPuntoVenta.Visible = true;

                    lblF6.Visible = true;

                    btnPuntoVenta.Focus();
                }
            }

            if (puntos_de_venta.Count == 1)
            {
                // A single point with Tipo_emision 2 shows the group without the switch button or
                // F6 label. The icon and label are moved down 8 pixels.
                if (puntos_de_venta[0].Tipo_emision == 2)
                {
                    gbxPuntoVenta.Visible = true;

                    picPuntoVenta.Top += 8;

                    lblPuntoVenta.Top += 8;
                }
            }

            // A document that already has an Id hides the point-of-sale selector, whatever the
            // number of points.
            if (NuevoDocumento.Id > 0)
            {
                gbxPuntoVenta.Visible = false;

                btnPuntoVenta.Visible = false;

                lblF6.Visible = false;
            }

            // These three controls are hidden first and then shown again only by the matching
            // cases below, so a previous point of sale leaves nothing visible.
            gbxTipoProducto.Visible = false;

            chkA4Completa.Visible = false;

            cBUEmisorToolStripMenuItem.Visible = false;

            switch (NuevoDocumento.Punto_venta.Tipo_emision)
            {
                //fiscal electrónica
                case 1:

                    picPuntoVenta.Image = DeltaGestion.Properties.Resources.factura_electronica32x32;

                    gbxTipoProducto.Visible = true;

                    cBUEmisorToolStripMenuItem.Visible = true;

                    // The A4 checkbox appears only for Tipo_docum 4, and only with emission types
                    // 1 and 3.
                    if (NuevoDocumento.Tipo_docum == 4)
                    {
                        chkA4Completa.Visible = true;
                    }

                    break;

                case 3:

                    picPuntoVenta.Image = DeltaGestion.Properties.Resources.imprimir32x32;

                    if (NuevoDocumento.Tipo_docum == 4)
                    {
                        chkA4Completa.Visible = true;
                    }

                    break;

                // fiscal
                case 0:

                    picPuntoVenta.Image = DeltaGestion.Properties.Resources.factura_fiscal32x32;

                    break;

                case 2:

                    picPuntoVenta.Image = DeltaGestion.Properties.Resources.factura_preimpresa32x32;

                    break;
            }

            // Tipo_docum 12 shows the product-type group whatever the emission type is.
            if (NuevoDocumento.Tipo_docum == 12)
            {
                gbxTipoProducto.Visible = true;
            }
        }
    }
}
