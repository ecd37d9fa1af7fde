/*
 * Fills the remito query form from RemitoConsultado and writes some derived values back into that
 * same object. It first rebuilds the document's entity, tries to split a combined address into
 * street, locality and province, and settles the postal code. Then it adds one grid row per item
 * while totalling counted items, units and weight. Finally it looks up the point of sale by number
 * and reshapes the print buttons for its emission type. prepararFormulario runs first,
 * LeerDatosEntidad only after the entity fields are set, and EscribirTotales last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarRemito : FormEx
    {
        /// <summary>
        /// Pass organiza_botones as false to leave the print buttons untouched; the rest of the
        /// form and RemitoConsultado are filled either way.
        /// </summary>
        private void LeerDocumentoConsultado(Boolean organiza_botones = true)
        {
            //Variables de control
            decimal total_unidades = 0;
            decimal total_peso = 0;
            decimal total_unidades_items;
            decimal total_peso_items;

            // Runs before anything is written, so every value set below lands on the form as
            // prepararFormulario leaves it.
            prepararFormulario();

            #region ENTIDAD

            // The document may arrive with only flat Entidad_* fields, so an empty entity is
            // created to hold them.
            if (RemitoConsultado.Entidad == null)
            {
                RemitoConsultado.Entidad = new Entidad();
            }

            // The entity is refilled from the document's own fields on every call, so values
            // stored in the entity object are replaced by what the document carries.
            RemitoConsultado.Entidad.Cuit = RemitoConsultado.Entidad_cuit;
            RemitoConsultado.Entidad.Rsocial = RemitoConsultado.Entidad_rsocial;
            RemitoConsultado.Entidad.Domicilio = RemitoConsultado.Entidad_domicilio;

            //Se trata de seprarar el domicilio, por si en vez de venir el campo domicilio separados en 3 se concerto todo en uno 
            if (!ConfiguracionExtensiones.es_Nulo(RemitoConsultado.Entidad.Domicilio))
            {
                // Any exception inside this block ends the address cleanup silently, keeping
                // whatever fields were already reassigned; the postal code logic below still runs.
                try
                {
                    // Each part read from the result replaces the entity's value only when it is
                    // not null, so a failed split keeps the original address.
                    Dictionary<string, string> domicilio = Utils.DesconcatenarDomicilio(RemitoConsultado.Entidad.Domicilio);

                    if (!ConfiguracionExtensiones.es_Nulo(domicilio.LeerValor(Properties.Resources.Domicilio)))
                    {
                        RemitoConsultado.Entidad.Domicilio = domicilio.LeerValor(Properties.Resources.Domicilio);
                    }
                    if (!ConfiguracionExtensiones.es_Nulo(domicilio.LeerValor(Properties.Resources.Localidad)))
                    {
                        RemitoConsultado.Entidad.Localidad = domicilio.LeerValor(Properties.Resources.Localidad);
                    }
                    if (!ConfiguracionExtensiones.es_Nulo(domicilio.LeerValor(Properties.Resources.Provincia)))
                    {
                        // A province is assigned only if the lookup by name gives a positive Id;
                        // otherwise Provincia stays as it was.
                        Provincia provincia = new Provincia(domicilio.LeerValor(Properties.Resources.Provincia), false);
                        if (provincia.Id > 0)
                        {
                            RemitoConsultado.Entidad.Provincia = provincia;
                        }
                    }

                    //Now cleanup possible trash left in fields

                    //If locality was finded, removed it from Dom field
                    if (RemitoConsultado.Entidad.Localidad != null)
                    {
                        // The check looks for the bare locality, but Replace removes the Localidad
                        // resource label, a space and the locality. An address holding the
                        // locality without that label passes the check and is left unchanged.
                        if (RemitoConsultado.Entidad.Domicilio.Contains(RemitoConsultado.Entidad.Localidad))
                        {
                            RemitoConsultado.Entidad.Domicilio = RemitoConsultado.Entidad.Domicilio.Replace(Properties.Resources.Localidad + " " + RemitoConsultado.Entidad.Localidad, "");
                        }
                    }
                    if (RemitoConsultado.Entidad.Provincia != null)
                    {
                        // Same pattern as the locality: the province name is searched alone, but
                        // only the Provincia label followed by the name is removed.
                        if (RemitoConsultado.Entidad.Domicilio.Contains(RemitoConsultado.Entidad.Provincia.Nombre))
                        {
                            RemitoConsultado.Entidad.Domicilio = RemitoConsultado.Entidad.Domicilio.Replace(Properties.Resources.Provincia + " " + RemitoConsultado.Entidad.Provincia.Nombre, "");
                        }
                    }
                    //If provinces was finded, and y exist inside locality text, removed it from Loc field
                    if (RemitoConsultado.Entidad.Provincia != null)
                    {
                        if (!ConfiguracionExtensiones.es_Nulo(RemitoConsultado.Entidad.Localidad))
                        {
                            if (RemitoConsultado.Entidad.Localidad.ToUpper().Contains(RemitoConsultado.Entidad.Provincia.Nombre.ToUpper()))
                            {
                                // The whole locality is upper-cased, not only the removed part.
                                // Example: locality "Rosario Santa Fe" with province "Santa Fe"
                                // becomes "ROSARIO " with its trailing space kept.
                                RemitoConsultado.Entidad.Localidad = RemitoConsultado.Entidad.Localidad.ToUpper().Replace(RemitoConsultado.Entidad.Provincia.Nombre.ToUpper(), "");
                            }
                        }
                    }

                    //And cleared domicilio for trash
                    RemitoConsultado.Entidad.Domicilio = RemitoConsultado.Entidad.Domicilio.TrimEnd();
                    //If there is a province at the end of the domicilie, it is a trash too,, so remove it ( Trash more Trash!!)
                    if (RemitoConsultado.Entidad.Provincia != null)
                    {
                        // Exact, case-sensitive comparison after TrimEnd; an address that is
                        // nothing but the province name is cleared.
                        if (RemitoConsultado.Entidad.Domicilio.Equals(RemitoConsultado.Entidad.Provincia.Nombre))
                        {
                            RemitoConsultado.Entidad.Domicilio = string.Empty;
                        }
                    }

                    //Also, if provice is not finded, and there is a provincie text in dom field, use it
                    if (!ConfiguracionExtensiones.es_Nulo(RemitoConsultado.Entidad.Domicilio))
                    {
                        // Case-insensitive match against the whole province list, so a leftover
                        // address that names any province moves into Provincia and the address
                        // becomes empty.
                        Provincia provincia = DatosGenerales.provincias.Where(p => p.Nombre.ToUpper().Equals(RemitoConsultado.Entidad.Domicilio.TrimEnd().ToUpper())).FirstOrDefault();
                        if (provincia != null)
                        {
                            RemitoConsultado.Entidad.Domicilio = string.Empty;
                            RemitoConsultado.Entidad.Provincia = provincia;
                        }
                    }
                }
                catch { }

                //Si el documento trae codigo postal se asigna ese, sino se asigna el codigo postal de la entidad
                if (!ConfiguracionExtensiones.es_Nulo(RemitoConsultado.Entidad_cpostal))
                {
                    // A postal code carried by the document takes precedence over the one stored
                    // for the entity.
                    txtCodPost.Text = RemitoConsultado.Entidad_cpostal;
                }
                else if (RemitoConsultado.Entidad != null)
                {
                    // The stored entity is looked up by CUIT only when a CUIT is present and the
                    // document's original address (not the cleaned one) is not null.
                    if (RemitoConsultado.Entidad_cuit != 0)
                    {
                        if (!ConfiguracionExtensiones.es_Nulo(RemitoConsultado.Entidad_domicilio))
                        {
                            // Id 0 from this lookup means no stored entity was found for the CUIT,
                            // and the text box is left as is.
                            Entidad entidad_cpostal = new Entidad(RemitoConsultado.Entidad_cuit, true, true, false, false, false);
                            if (entidad_cpostal.Id != 0)
                            {
                                if (!ConfiguracionExtensiones.es_Nulo(entidad_cpostal.Cod_post))
                                {
                                    // The entity's stored postal code is used only if the entity
                                    // has no locality, or if its locality appears in the
                                    // document's address. When the locality does not appear, the
                                    // text box is left unchanged here.
                                    if (entidad_cpostal.Localidad == null || RemitoConsultado.Entidad_domicilio.ToLower().Contains(entidad_cpostal.Localidad.ToLower()))
                                    {
                                        txtCodPost.Text = entidad_cpostal.Cod_post;
                                    }
                                }
                            }
                        }
                    }
                }
                
                // Whatever the text box holds now, from the document, from the stored entity or
                // from before, is copied back into both the document and its entity.
                if (!ConfiguracionExtensiones.es_Nulo(txtCodPost.Text))
                {
                    RemitoConsultado.Entidad_cpostal = txtCodPost.Text;
                    if (RemitoConsultado.Entidad != null)
                    {
                        RemitoConsultado.Entidad.Cod_post = txtCodPost.Text;
                    }
                }
            }

            // Reads the entity values set above; it comes after the address and postal code
            // handling so it sees the cleaned fields.
            LeerDatosEntidad();
            cmbCondicionVenta.SelectedItem = RemitoConsultado.Condicion_venta;
            cmbCondicionFiscal.SelectedItem = RemitoConsultado.Entidad_iva;

            #endregion

            #region ITEMS DE VENTA

            // Counts only items whose unit total parses to a non-zero value, not every row added.
            Int32 numero_items = 0;

            if (RemitoConsultado.Items != null)
            {
                if (RemitoConsultado.Items.Count() > 0)
                {
                    foreach (DocumentoItem item in RemitoConsultado.Items)
                    {
                        // Rows.Add returns the new row's index, which is used to read back the
                        // TOTALUNIDADES and TOTALPESO cells just filled.
                        Int32 indice_item = dgvDocumento.Rows.Add(new object[] { 
                                                    item.Codigo, 
                                                    item.Descripcion, 
                                                    item.Cantidad, 
                                                    item.Unidad_medida, 
                                                    item.Peso });

                        // Reset per item so an empty, null or unparsable cell counts as zero
                        // instead of carrying the previous row's value.
                        total_unidades_items = 0;
                        total_peso_items = 0;

                        if (dgvDocumento.Rows[indice_item].Cells[TOTALUNIDADES].Value != null)
                        {
                            if (dgvDocumento.Rows[indice_item].Cells[TOTALUNIDADES].Value.ToString().Length > 0)
                            {
                                // Decimal.TryParse uses the current culture; a cell that parses
                                // and was marked invalid gets its default style back.
                                if (Decimal.TryParse(dgvDocumento.Rows[indice_item].Cells[TOTALUNIDADES].Value.ToString(), out total_unidades_items))
                                {
                                    if (dgvDocumento.Rows[indice_item].Cells[TOTALUNIDADES].Style.BackColor == txtCodPost.BackColorCampoInvalido)
                                    {
                                        dgvDocumento.Rows[indice_item].Cells[TOTALUNIDADES].Style = txtCodPost.EstiloDefecto;
                                    }
                                }
                                else
                                {
                                    // A cell that does not parse is marked invalid and counts as
                                    // zero, so the zero checks below recolour it.
                                    dgvDocumento.Rows[indice_item].Cells[TOTALUNIDADES].Style.BackColor = txtCodPost.BackColorCampoInvalido;
                                    total_unidades_items = 0;
                                }
                            }
                        }
                        if (dgvDocumento.Rows[indice_item].Cells[TOTALPESO].Value != null)
                        {
                            if (dgvDocumento.Rows[indice_item].Cells[TOTALPESO].Value.ToString().Length > 0)
                            {
                                if (Decimal.TryParse(dgvDocumento.Rows[indice_item].Cells[TOTALPESO].Value.ToString(), out total_peso_items))
                                {
                                    if (dgvDocumento.Rows[indice_item].Cells[TOTALPESO].Style.BackColor == txtCodPost.BackColorCampoInvalido)
                                    {
                                        dgvDocumento.Rows[indice_item].Cells[TOTALPESO].Style = txtCodPost.EstiloDefecto;
                                    }
                                }
                                else
                                {
                                    dgvDocumento.Rows[indice_item].Cells[TOTALPESO].Style.BackColor = txtCodPost.BackColorCampoInvalido;
                                    total_peso_items = 0;
                                }
                            }
                        }


                        // A zero unit total, whether empty, unparsable or a real 0, gets the
                        // item-invalid colour, which replaces the field-invalid colour set above.
                        if (total_unidades_items == 0)
                        {
                            dgvDocumento.Rows[indice_item].Cells[TOTALUNIDADES].Style.BackColor = BackColorItemInvalido;
                        }

                        // Weight is added on its own, so an item with zero units still adds its
                        // weight. Example: units 3, 0, 2 with weights 1.5, 2, 0 give 2 items, 5
                        // units and 3.5 weight.
                        if (total_peso_items == 0)
                        {
                            dgvDocumento.Rows[indice_item].Cells[TOTALPESO].Style.BackColor = BackColorItemInvalido;
                        }
                        else
                        {
                            total_peso = total_peso + total_peso_items;
                        }

                        if (total_unidades_items != 0)
                        {
                            numero_items = numero_items + 1;
                            total_unidades = total_unidades + total_unidades_items;
                        }

                    }
                }
            }

            // The transport text box is changed only when the document names a carrier.
            if (!ConfiguracionExtensiones.es_Nulo(RemitoConsultado.Transporte_rsocial))
            {
                txtTransporte.Text = RemitoConsultado.Transporte_rsocial;
            }
            txtTotalItems.Text = numero_items.ToString();
            // Both totals are formatted with the company's numeric format, not the culture used to
            // parse the cells.
            txtTotalUnidades.Text = total_unidades.MostrarFormatoNumerico(Configuracion.FormatoNumericoEmpresa);
            txtTotalPeso.Text = total_peso.MostrarFormatoNumerico(Configuracion.FormatoNumericoEmpresa);

            #endregion


            #region PUNTO DE VENTA

            // A point of sale already attached to the document is kept; a lookup by number happens
            // only when none is attached and the number is positive.
            if (RemitoConsultado.Punto_venta == null)
            {
                if (RemitoConsultado.Punto_venta_numero > 0)
                {
                    PuntoVenta punto_venta = PuntoVentaNegocio.ObtenerPuntoVenta(
                                                            new PuntoVenta()
                                                            {
                                                                Numero = RemitoConsultado.Punto_venta_numero
                                                            },
                                                            PuntoVentaNegocio.ObtenerPuntoVentaPor.Numero);
                    // A result with Id 0 or less is discarded and Punto_venta stays null, which
                    // also skips the button layout below.
                    if (punto_venta.Id > 0)
                    {
                        RemitoConsultado.Punto_venta = punto_venta;
                    }
                }
            }

            #endregion


            if (organiza_botones)
            {
                if (RemitoConsultado.Punto_venta != null)
                {
                    Int16 largo_boton_impresion;
                    // The guarded Fiscal case is listed before the plain Fiscal case, so A4 fiscal
                    // points match it first and every other fiscal size reaches the ticket branch.
                    switch (RemitoConsultado.Punto_venta.Tipo_emision)
                    {
                        // A fiscal point prints digitally on A4 and a fiscal ticket on a roll.
                        case (short)Objetos.PuntoVenta.TipoEmision.Electronica:
                        case (short)Objetos.PuntoVenta.TipoEmision.Fiscal when RemitoConsultado.Punto_venta.TamanoImpresion == Objetos.PuntoVenta.TamanosImpresionElectronica.A4:
                            largo_boton_impresion = 130;
                            //Modificamos el boton impresión
                            btnFormato.Text = "Impresión Digital";
                            btnFormato.Image = DeltaGestion.Properties.Resources.factura_electronica32x32;
                            // Widths grow from their current values, so each call that reaches
                            // this line adds another 130 to both buttons.
                            btnFormato.Width = btnFormato.Width + largo_boton_impresion;
                            btnImprimir.Width = btnImprimir.Width + largo_boton_impresion;
                            break;
                        case (short)Objetos.PuntoVenta.TipoEmision.Fiscal:
                            //Modificamos el boton impresión
                            btnFormato.Text = "Ticket fiscal";
                            btnFormato.Image = DeltaGestion.Properties.Resources.ticket32x32;
                            //Dejamos el boton de imprimir oculto
                            btnImprimir.Visible = false;
                            break;
                        // Only the format button is hidden here and the print button takes its
                        // width; for fiscal tickets it is the reverse. Other emission types leave
                        // both buttons as they are.
                        case (short)Objetos.PuntoVenta.TipoEmision.Preimpresa:
                            //Dejamos el boton de formato oculto
                            btnFormato.Visible = false;
                            //Y el boton de imprimir con el tamaño del boton de formato
                            btnImprimir.Width = btnFormato.Width;
                            break;
                        default:
                            break;
                    }
                }

            }

            // Runs after the item totals and the point of sale are settled.
            EscribirTotales();
        }

        /// <summary>
        /// Shown is raised when the form is first displayed, so configuration is read and grid
        /// items deselected once the rows are already on screen.
        /// </summary>
        private void frmConsultarRemito_Shown(object sender, EventArgs e)
        {
            //Se leen configuracion
            leerConfiguracion();

            deseleccionarItems();
        }



    }
}
