/*
 * Fills the document view from DocumentoConsultado by first rebuilding the entity's address from
 * its stored text. It splits that text into street, locality and province, removes repeated
 * labels, and resolves the postal code. It then loads the item rows into the grid with running
 * unit and subtotal counts, resolves the point of sale by number, and adapts the output buttons to
 * that point's emission type before writing totals. The Shown handler runs after all of this to
 * clear the grid's initial selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarDocumento : FormEx
    {
        /// <summary>
        /// Mutates DocumentoConsultado as well as the controls. Pass organiza_botones as false to
        /// refill the form without touching the layout of btnFormato, btnEmail and btnImprimir.
        /// </summary>
        private void LeerDocumentoConsultado(Boolean organiza_botones = true)
        {
            this.prepararFormulario();
            // A new Entidad is created when the document has none, so the steps below can always
            // write to it; its three base fields are copied from the document's flat Entidad_*
            // fields.
            if (DocumentoConsultado.Entidad == null) { this.DocumentoConsultado.Entidad = new Entidad(); }
            DocumentoConsultado.Entidad.Cuit = DocumentoConsultado.Entidad_cuit;
            DocumentoConsultado.Entidad.Rsocial = DocumentoConsultado.Entidad_rsocial;
            DocumentoConsultado.Entidad.Domicilio = DocumentoConsultado.Entidad_domicilio;
            // When the stored address is null or empty, the whole block is skipped, including the
            // postal code lookup.
            if (!DocumentoConsultado.Entidad.Domicilio.isNullOrEmpty())
            {
                try
                {
                    // Any exception while splitting or cleaning the address is discarded by the
                    // empty catch. The remaining cleanup steps are then skipped, but the postal
                    // code lookup after the try still runs.
                    Dictionary<string, string> dom = Utils.DesconcatenarDomicilio(DocumentoConsultado.Entidad.Domicilio);
                    if (dom.CaseInsensitiveGet("25580").isNotNullNorEmpty())
                    {
                        DocumentoConsultado.Entidad.Domicilio = dom.CaseInsensitiveGet("25580");
                    }
                    if (dom.CaseInsensitiveGet("25599").isNotNullNorEmpty())
                    {
                        DocumentoConsultado.Entidad.Localidad = dom.CaseInsensitiveGet("25599");
                    }
                    if (dom.CaseInsensitiveGet("25618").isNotNullNorEmpty())
                    {
                        var prov = new Provincia(dom.CaseInsensitiveGet("25618"), true);
                        // An Id of 0 or less means the province name did not resolve, so the
                        // entity keeps whatever province it already had.
                        if (prov.Id > 0)
                        {
                            DocumentoConsultado.Entidad.Provincia = prov;
                        }
                    }
                    if (DocumentoConsultado.Entidad.Localidad != null)
                    {
                        if (DocumentoConsultado.Entidad.Domicilio.containsIgnoreCase(DocumentoConsultado.Entidad.Localidad))
                        {
                            // Only the labelled form is removed. For example, with Localidad
                            // "Rosario", the text "Localidad: Rosario" disappears from the
                            // address, but a bare "Rosario" stays.
                            DocumentoConsultado.Entidad.Domicilio = DocumentoConsultado.Entidad.Domicilio.replaceIgnoreCase("Localidad: " + DocumentoConsultado.Entidad.Localidad, "");
                        }
                    }
                    if (DocumentoConsultado.Entidad.Provincia != null)
                    {
                        if (DocumentoConsultado.Entidad.Domicilio.containsIgnoreCase(DocumentoConsultado.Entidad.Provincia.Nombre))
                        {
                            DocumentoConsultado.Entidad.Domicilio = DocumentoConsultado.Entidad.Domicilio.replaceIgnoreCase("Provincia: " + DocumentoConsultado.Entidad.Provincia.Nombre, "");
                        }
                    }
                    if (DocumentoConsultado.Entidad.Provincia != null)
                    {
                        if (!DocumentoConsultado.Entidad.Localidad.isNullOrEmpty())
                        {
                            if (DocumentoConsultado.Entidad.Localidad.containsIgnoreCase(DocumentoConsultado.Entidad.Provincia.Nombre))
                            {
                                // The province name is stripped from the locality. If the locality
                                // equals the province name, this leaves it empty, which the
                                // fallback below handles.
                                DocumentoConsultado.Entidad.Localidad = DocumentoConsultado.Entidad.Localidad.replaceIgnoreCase(DocumentoConsultado.Entidad.Provincia.Nombre, "");
                            }
                        }
                    }
                    // The trim runs after the label removals, so leftover spaces from the removed
                    // fragments do not block the equality checks that follow.
                    DocumentoConsultado.Entidad.Domicilio = DocumentoConsultado.Entidad.Domicilio.Trim();
                    if (DocumentoConsultado.Entidad.Provincia != null)
                    {
                        if (DocumentoConsultado.Entidad.Domicilio.isEqualIgnoringCaseTo(DocumentoConsultado.Entidad.Provincia.Nombre))
                        {
                            DocumentoConsultado.Entidad.Domicilio = String.Empty;
                        }
                    }
                    if (!DocumentoConsultado.Entidad.Domicilio.isNullOrEmpty())
                    {
                        /* Si contiene una provincia en el String */
                        var provincia = (from p in DatosGenerales.provincias where p.Nombre.ToLower().Equals(DocumentoConsultado.Entidad.Domicilio.Trim().ToLower()) select p).FirstOrDefault();
                        if (provincia != null)
                        {
                            DocumentoConsultado.Entidad.Domicilio = String.Empty;
                            DocumentoConsultado.Entidad.Provincia = provincia;
                        }
                    }
                    // This restores the split locality when the province stripping above emptied
                    // it. For example, Localidad "Córdoba" with province Córdoba becomes "" at the
                    // stripping step and is reset to "Córdoba" here.
                    if (DocumentoConsultado.Entidad.Localidad.isNullOrEmpty())
                    {
                        if (dom.CaseInsensitiveGet("25599").isNotNullNorEmpty())
                        {
                            DocumentoConsultado.Entidad.Localidad = dom.CaseInsensitiveGet("25599");
                        }
                    }
                }
                catch { }
                // The document's own postal code wins. Otherwise the entity is loaded by CUIT, but
                // only when a CUIT above 0 and an address exist.
                if (!DocumentoConsultado.Entidad_cpostal.isNullOrEmpty())
                {
                    txtCodPost.Text = DocumentoConsultado.Entidad_cpostal;
                }
                else
                {
                    if (DocumentoConsultado.Entidad != null)
                    {
                        if (DocumentoConsultado.Entidad_cuit > 0)
                        {
                            if (!DocumentoConsultado.Entidad_domicilio.isNullOrEmpty())
                            {
                                var ent = new Entidad(DocumentoConsultado.Entidad_cuit, false, false, false, false, false);
                                if (ent.Id > 0)
                                {
                                    if (!ent.Cod_post.isNullOrEmpty())
                                    {
                                        /* Si la localidad actual del domicilio del documento es distinta a la
                                         * del domicilio de la entidad, no sobreescribe el código postal*/
                                        if (ent.Localidad == null || DocumentoConsultado.Entidad_domicilio.ToLower().containsIgnoreCase(ent.Localidad.ToLower()))
                                        {
                                            txtCodPost.Text = ent.Cod_post;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Whatever postal code ended up in the text box is written back to both the
                // document and its entity.
                if (!txtCodPost.Text.isNullOrEmpty())
                {
                    DocumentoConsultado.Entidad_cpostal = txtCodPost.Text;
                    if (DocumentoConsultado.Entidad != null)
                    {
                        DocumentoConsultado.Entidad.Cod_post = txtCodPost.Text;
                    }
                }
            }
            if (!DocumentoConsultado.Cbu_informado.isNullOrEmpty())
            {
                cBUInformadoToolStripMenuItem.Text = DeltaGestion.Idioma.Current.mh0151 + DocumentoConsultado.Cbu_informado;
                // Visibility depends only on Configuracion.EnvioCbuDelta in both branches. The CBU
                // value only decides whether the menu text shows the prefix plus the CBU or stays
                // empty.
                cBUInformadoToolStripMenuItem.Visible = (Configuracion.EnvioCbuDelta == true) ? true : false;
            }
            else
            {
                cBUInformadoToolStripMenuItem.Visible = (Configuracion.EnvioCbuDelta == true) ? true : false;
                cBUInformadoToolStripMenuItem.Text = String.Empty;
            }
            // This runs after the entity's address, locality, province and postal code have been
            // rebuilt above.
            LeerDatosEntidad();
            cmbCondicionVenta.Text = DocumentoConsultado.Condicion_venta;
            cmbCondicionFiscal.Text = DocumentoConsultado.Entidad_iva;
            var cant = 0;
            var subTotal = 0.00M;
            if (DocumentoConsultado.Items != null)
            {
                if (DocumentoConsultado.Items.Count > 0)
                {
                    foreach (var i in DocumentoConsultado.Items)
                    {
                        // Values are passed in the grid's column order, and Rows.Add returns the
                        // index used to reach the new row's cells.
                        int rowIndex = dgvDocumento.Rows.Add(new object[]
                        {
                        i.Codigo,
                        i.Descripcion,
                        i.Cantidad,
                        i.Unidad_medida,
                        i.Precio_unitario,
                        i.Descuento,
                        i.IVA,
                        i.Total
                        });
                        decimal vIVA = 0M, vDesde = 0M, vHasta = 0M;
                        // A failed parse leaves the value at 0, so an unparsable cell is
                        // highlighted in red just like a zero.
                        bool tryIVA = decimal.TryParse(dgvDocumento.Rows[rowIndex].Cells["IVA"].Value.ToString(), out vIVA);
                        bool tryDesde = decimal.TryParse(dgvDocumento.Rows[rowIndex].Cells["Desde"].Value.ToString(), out vDesde);
                        bool tryHasta = decimal.TryParse(dgvDocumento.Rows[rowIndex].Cells["Hasta"].Value.ToString(), out vHasta);
                        if (vIVA == 0)
                        {
                            dgvDocumento.Rows[rowIndex].Cells["IVA"].Style = Fuentes.RojoNegritaDataGrid;
                        }
                        if (vDesde == 0)
                        {
                            dgvDocumento.Rows[rowIndex].Cells["Desde"].Style = Fuentes.RojoNegritaDataGrid;
                        }
                        if (vHasta == 0)
                        {
                            dgvDocumento.Rows[rowIndex].Cells["Hasta"].Style = Fuentes.RojoNegritaDataGrid;
                        }
                        cant = cant + 1;
                        // Each item adds 1 to cant regardless of its Cantidad, so cant counts rows
                        // rather than units.
                        subTotal = subTotal + Convert.ToDecimal(i.Total);
                    }
                }
            }
            // For example, two items totalling 100 and 50.5 show "Unidades: 2 - SubTotal: "
            // followed by 150.5 in the company number format.
            this.lblTotalUnidades.Text = "Unidades: " + cant + " - SubTotal: " + subTotal.ToString(Configuracion.FormatoNumericoEmpresa);
            var puntoVenta = DocumentoConsultado.Punto_venta_numero;
            this.txtPuntoVenta.Text = puntoVenta.ToString();
            // The point of sale is looked up by number only when it is not already loaded. A
            // result with Id 0 or less leaves it null, which also skips the button layout below.
            if (this.DocumentoConsultado.Punto_venta == null)
            {
                if (DocumentoConsultado.Punto_venta_numero > 0)
                {
                    var pv = PuntoVentaNegocio.ObtenerPuntoVenta(new PuntoVenta() { Numero = DocumentoConsultado.Punto_venta_numero }, PuntoVentaNegocio.ObtenerPuntoVentaPor.NUMERO);
                    if (pv.Id > 0)
                    {
                        DocumentoConsultado.Punto_venta = pv;
                    }
                }
            }
            if (organiza_botones)
            {
                if (DocumentoConsultado.Punto_venta != null)
                {
                    // Electronic types widen btnFormato by this many pixels and shift the next two
                    // buttons right by the same amount. Because the changes use +=, each call with
                    // organiza_botones true adds another 35.
                    short DiferenciaBotones = 35;
                    puntoVenta = DocumentoConsultado.Punto_venta.Tipo_emision;
                    switch (puntoVenta)
                    {
                        case (short)PuntoVenta.TipoEmision.Electronica:
                        case (short)PuntoVenta.TipoEmision.Fiscal_Electronica:
                            this.btnFormato.Text = "Factura Electrónica";
                            this.btnFormato.Image = DeltaGestion.Properties.Resources.factura_electronica32x32;
                            this.btnFormato.Width += DiferenciaBotones;
                            this.btnEmail.Left += DiferenciaBotones;
                            this.btnImprimir.Left += DiferenciaBotones;
                            break;
                        case (short)PuntoVenta.TipoEmision.Fiscal:
                            this.btnFormato.Text = "Ticket Factura";
                            this.btnFormato.Image = DeltaGestion.Properties.Resources.ticket32x32;
                            this.btnImprimir.Visible = false;
                            break;
                        // For this type, only the print button remains, and it moves into
                        // btnFormato's slot.
                        case (short)PuntoVenta.TipoEmision.ProveedorElectronico:
                            this.btnFormato.Visible = false;
                            this.btnEmail.Visible = false;
                            this.btnImprimir.Left = this.btnFormato.Left;
                            break;
                        default:
                            break;
                    }
                    this.txtPuntoVenta.Text = this.txtPuntoVenta.Text.replaceIgnoreCase("" + 0000, DocumentoConsultado.Punto_venta.Tipo_emision_desc);
                }
            }
            // Totals are written last, after the item rows and point of sale have been set.
            this.EscribirTotales();
        }

        /// <summary>
        /// Clears the selection once the form is displayed, after LeerDocumentoConsultado has
        /// filled the grid.
        /// </summary>
        private void frmConsultarDocumento_Shown(object sender, EventArgs e)
        {
            this.deseleccionarItems();
        }
    }
}
