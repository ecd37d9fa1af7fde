/*
 * Loads the order's customer into the header controls of the order form and reacts to header
 * edits: tax status, price list, province code and Enter-key navigation. LeerDatosEntidad raises
 * the shared _omitir_revision_alicuota flag while it assigns control values, clears it in finally,
 * then calls RevisarAlicuota once. The tax-status handler writes the chosen status back to
 * NuevoPedido.Entidad and recomputes whether VAT is discriminated. Only when that result differs
 * from the order's own flag does it rewrite every grid unit price through RecomponerIVAyTributos.
 * The price-list handler replaces the entity's list with one built from the selected Id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoPedido : FormEx
    {
		#region Procedimientos 
		
		#region Procedimientos_Documento 

        /// <summary>
        /// Copies NuevoPedido.Entidad into the header. An entity with a positive Id gets the
        /// tax-status combo disabled on its Tipo_inscripcion; any other entity gets an editable
        /// combo.
        /// </summary>
        private void LeerDatosEntidad()
        {
            Configuracion.GrabarLogFacturador("Antes de HabilitarComboCondicionFiscal", false, true);
            if (NuevoPedido.Entidad.Id > 0)
            {
                DeshabilitarComboCondicionFiscal(NuevoPedido.Entidad.Tipo_inscripcion);
            }
            else
            {
                HabilitarComboCondicionFiscal();
            }

            // The flag stays raised through every assignment below and is cleared in finally even
            // if one throws, because the catch swallows errors. RevisarAlicuota therefore always
            // runs once at the end with the flag lowered.
            _omitir_revision_alicuota = true;

            try
            {
                txtCodCliente.Text = NuevoPedido.Entidad.Codigo;

                // A CUIT of zero or below shows an empty box, so a new customer with Cuit 0
                // displays "" rather than "0".
                if (NuevoPedido.Entidad.Cuit > 0)
                    txtCUIT.Text = NuevoPedido.Entidad.Cuit.ToString();
                else
                    txtCUIT.Text = string.Empty;

                txtRSocial.Text = NuevoPedido.Entidad.Rsocial;
                // Setting SelectedValue can raise cmbCondicionFiscal_SelectedValueChanged, which
                // may write Tipo_inscripcion back and reprice the grid.
                cmbCondicionFiscal.SelectedValue = NuevoPedido.Entidad.Tipo_inscripcion;
                txtDomicilio.Text = NuevoPedido.Entidad.Domicilio;

                // Recomputes only the entity's Iva_discriminado from documento_incluye_impuestos;
                // NuevoPedido.Iva_discriminado is not touched here.
                NuevoPedido.Entidad.SetearDiscriminacionIVA(documento_incluye_impuestos);

                if (!string.IsNullOrEmpty(NuevoPedido.Entidad.Localidad))
                {
                    cmbLocalidad.Text = NuevoPedido.Entidad.Localidad;
                }
                else
                {
                    cmbLocalidad.Text = string.Empty;
                }

                if (!string.IsNullOrEmpty(NuevoPedido.Entidad.Cod_post))
                {
                    txtCodPost.Text = NuevoPedido.Entidad.Cod_post;
                }
                else
                {
                    txtCodPost.Text = string.Empty;
                }

                // A null province or country leaves those controls with whatever values they
                // already held.
                if (NuevoPedido.Entidad.Provincia != null)
                {
                    txtCodProv.Text = NuevoPedido.Entidad.Provincia.Codigo;
                    cmbProvincia.SelectedValue = NuevoPedido.Entidad.Provincia.Id;
                }

                if (NuevoPedido.Entidad.Pais != null)
                {
                    txtCodPais.Text = NuevoPedido.Entidad.Pais.Codigo;
                    cmbPais.SelectedValue = NuevoPedido.Entidad.Pais.Id;
                }

                if (NuevoPedido.Entidad.Condicion_venta != null)
                {
                    if (NuevoPedido.Entidad.Condicion_venta.Id > 0)
                    {
                        cmbCondicionVenta.SelectedValue = NuevoPedido.Entidad.Condicion_venta.Id;
                    }
                }

                // If the entity has no sale condition, its Id is 0, or the Id matched no item, the
                // combo shows no text. The first item is then chosen; an empty combo is left
                // unselected.
                if (string.IsNullOrEmpty(cmbCondicionVenta.Text))
                {
                    if (cmbCondicionVenta.Items.Count > 0)
                    {
                        cmbCondicionVenta.SelectedIndex = 0;
                    }
                }

                if (NuevoPedido.Entidad.Lista_precio != null)
                {
                    cmbListaPrecio.SelectedValue = NuevoPedido.Entidad.Lista_precio.Id;
                }

                // A nonzero entity discount is passed as an amount-type discount, with
                // Decimal.Zero as the second argument.
                if (!Decimal.Equals(NuevoPedido.Entidad.Descuento, Decimal.Zero))
                {
                    this.actualizarDescuento(frmDescuentoDocumento.TipoDescuento.Impte, Decimal.Zero,
                                             NuevoPedido.Entidad.Descuento, this.omitir_individuales);
                }
            }
            catch
            { }
            finally
            {
                _omitir_revision_alicuota = false;
            }

            RevisarAlicuota();
        }

        #endregion Procedimientos_Documento 

        #region Manejadores_Evento_controles_ABM_Orden 

        /// <summary>
        /// Searches the combo cell's items linearly for the one whose Id equals the cell value and
        /// returns UnidadMedida.Nulo when none matches. The cell's Value must hold a boxed int; a
        /// null value makes the unboxing cast throw.
        /// </summary>
        private UnidadMedida UnidadSeleccionada(DataGridViewCell celda)
        {
            UnidadMedida unidad_med = UnidadMedida.Nulo;
            foreach (UnidadMedida u in ((DataGridViewComboBoxCell)celda).Items)
            {
                if ((int)celda.Value == u.Id)
                {
                    unidad_med = u;
                    break;
                }
            }

            return unidad_med;
        }

        private void cmbCondicionVenta_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter. Marking it handled stops the default key processing.
            if (((int)e.KeyChar) == 13)
            {
                e.Handled = true;

                // For an entity with a positive Id, Enter goes straight to item editing; otherwise
                // a Tab moves focus to the next header field.
                if (NuevoPedido.Entidad.Id > 0)
                {
                    this.editarItems();
                }
                else
                {
                    SendKeys.Send("{tab}");
                }
            }
        }

        private void cmbCondicionFiscal_SelectedValueChanged(object sender, EventArgs e)
        {
            // The event also fires while the combo is being bound or cleared; only a real tax status
            // selection on a loaded order is processed.
            if (!(this.cmbCondicionFiscal.SelectedItem is KeyValuePair<sbyte, string>))
            {
                return;
            }

            if (NuevoPedido == null)
            {
                return;
            }

            // Reached only when a real KeyValuePair item is selected and an order exists.
            Configuracion.GrabarLogFacturador("Cambiando la cond iva", false, true);

            // When VAT discrimination is not allowed, the selection is not stored in the entity,
            // but RevisarAlicuota still runs below.
            if (DocumentoNegocio.puedoDiscriminarIVA(true, this._nombreModulo))
            {
                Configuracion.GrabarLogFacturador("Puedo DiscriminarIVA", false, true);
                Configuracion.GrabarLogFacturador("CIA3161: " + Configuracion.InscripcionTributaria_AR[((KeyValuePair<sbyte, string>)cmbCondicionFiscal.SelectedItem).Key], false, true);

                NuevoPedido.Entidad.Tipo_inscripcion = ((KeyValuePair<sbyte, string>)this.cmbCondicionFiscal.SelectedItem).Key;
                NuevoPedido.Entidad.SetearDiscriminacionIVA(documento_incluye_impuestos);

                // Prices are rebuilt only when the flag actually flips. For example, an order
                // showing VAT-included prices whose customer becomes discriminated gets net
                // prices, while reselecting the same status changes nothing.
                if (NuevoPedido.Iva_discriminado != NuevoPedido.Entidad.Iva_discriminado)
                {
                    NuevoPedido.Iva_discriminado = NuevoPedido.Entidad.Iva_discriminado;
                    this.RecomponerIVAyTributos();
                }
            }

            RevisarAlicuota();
        }

        private void cmbListaPrecio_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!(cmbListaPrecio.SelectedItem is Objetos.ListaPrecio))
            {
                return;
            }

            if (NuevoPedido == null)
            {
                return;
            }

            // The entity receives a new ListaPrecio carrying only the selected Id, with zeros for
            // the other two constructor arguments.
            NuevoPedido.Entidad.Lista_precio = new Objetos.ListaPrecio((int)cmbListaPrecio.SelectedValue, 0, 0);
            this.RecomponerPrecios();
        }

        /// <summary>
        /// Rewrites clmPrecioU on every grid row by passing its values through a temporary
        /// Articulo. The direction depends on NuevoPedido.Iva_discriminado at the moment of the
        /// call.
        /// </summary>
        private void RecomponerIVAyTributos()
        {
            Configuracion.GrabarLogFacturador("RecomponerIVAyTributos INICIO", false, true);

            IEnumerator iterador = ((IEnumerable)this.dgvDocumento.Rows).GetEnumerator();
            DataGridViewRow row;
            Decimal precio_venta;
            Decimal iva_porcentaje;
            Decimal imp_int_porcentaje;
            Decimal imp_int_monto;
            Boolean imp_int_es_porcentual;

            while (iterador.MoveNext())
            {
                row = (DataGridViewRow)iterador.Current;
                // Values are reset per row so a missing cell cannot inherit the previous row's
                // numbers.
                precio_venta = 0;
                iva_porcentaje = 0;
                imp_int_porcentaje = 0;
                imp_int_monto = 0;
                imp_int_es_porcentual = true;

                if (row.Cells["clmPrecioU"].Value != null)
                {
                    // TryParse leaves 0 when the text does not parse, so a bad price counts the
                    // same as an empty one.
                    Decimal.TryParse(row.Cells["clmPrecioU"].Value.ToString(), out precio_venta);
                }

                if (row.Cells["clmAlicuota"].Value != null)
                {
                    Decimal.TryParse(row.Cells["clmAlicuota"].Value.ToString(), out iva_porcentaje);
                }

                if (row.Cells["clmImpInterno"].Value != null)
                {
                    Decimal.TryParse(row.Cells["clmImpInterno"].Value.ToString(), out imp_int_monto);
                }

                if (row.Cells["clmColTributo"].Value != null)
                {
                    // This cell must hold a boxed bool, otherwise the cast throws.
                    imp_int_es_porcentual = (Boolean)row.Cells["clmColTributo"].Value;
                }

                // Rows where price, rate and internal-tax amount are all zero, such as an empty
                // new row, are left untouched.
                if (!Decimal.Equals(precio_venta, Decimal.Zero) ||
                     !Decimal.Equals(iva_porcentaje, Decimal.Zero) ||
                     !Decimal.Equals(imp_int_monto, Decimal.Zero))
                {
                    Articulo art = new Articulo()
                    {
                        Precio_venta = precio_venta,
                        Iva = new IVA() { Porcentaje = iva_porcentaje },
                        Imp_internos_monto = imp_int_monto,
                        Imp_internos_es_porcentual = imp_int_es_porcentual
                    };

                    if ((row.Cells["clmUMed"] as DataGridViewComboBoxCell) != null)
                    {
                        // When the unit cell is a combo cell, its unit-of-measure choices are
                        // attached to the article.
                        art.UnidadesMedidas = ((DataGridViewComboBoxCell)row.Cells["clmUMed"]).Items.Cast<UnidadMedida>().ToList();
                    }

                    // In discriminated mode the current grid price is treated as tax-inclusive, so
                    // internal taxes are removed first and then VAT. The opposite branch adds VAT
                    // first and then internal taxes, the reverse order of the removal.
                    if (NuevoPedido.Iva_discriminado)
                    {
                        art.Precio_venta_incluye_IVA = true;
                        art.Precio_venta_incluye_ImpInt = true;

                        QuitarImpuestosInternos(art);
                        DiscriminarIVA(art);
                    }
                    else
                    {
                        art.Precio_venta_incluye_IVA = false;
                        art.Precio_venta_incluye_ImpInt = false;

                        IncluirIVA(art);
                        IncluirImpuestosInternos(art);
                    }

                    // The result is rounded to Configuracion.Parametros.Decimales_n decimals
                    // before it is written back.
                    row.Cells["clmPrecioU"].Value = Utils.redondear(art.Precio_venta, Configuracion.Parametros.Decimales_n);
                }
            }
        }

        private void RecomponerPrecios()
        {
        }
        
        private void actualizarTipoEmision()
        {
            // For any configured country other than Argentina, a notice is shown and the form
            // closes; for Argentina nothing happens.
            if (Configuracion.Pais != (Int32)Enumeradores.Pais.Argentina)
            {
                DialogResult result = MessageBox.Show(
                    "Tipo de emisión no disponible para " + Configuracion.Paises_Sistema[Configuracion.Pais] + Environment.NewLine + Environment.NewLine + "Revise la configuración del sistema.",
                    "Tipo de emisión", MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.Close();
            }
        }
        #endregion Manejadores_Evento_controles_ABM_Orden 
        
        #region Manejadores_Evento_controles_Encabezado_Orden 

        /// <summary>
        /// Both code and CUIT double-clicks open the same entity search.
        /// </summary>
        private void txtCodCliente_DoubleClick(object sender, EventArgs e)
        {
            Configuracion.GrabarLogFacturador("Frm.txtCodCliente_DoubleClick", false, true);
            BuscarEntidad();
        }
        private void txtCUIT_DoubleClick(object sender, EventArgs e)
        {
            Configuracion.GrabarLogFacturador("Frm.txtCUIT_DoubleClick", false, true);
            BuscarEntidad();
        }
        private void txtCodProv_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((Int32)e.KeyChar) == 13)
            {
                e.Handled = true;
                // Looks the province up by the typed code within the country currently selected in
                // cmbPais, converted to sbyte.
                DeltaGestion.Objetos.Provincia prov = DeltaGestion.Negocio.TablasGeneralesNegocio.ObtenerProvincia(
                    new Provincia() { Codigo = this.txtCodProv.Text, Pais = new Objetos.Pais(Convert.ToSByte(this.cmbPais.SelectedValue)) },
                    DeltaGestion.Negocio.TablasGeneralesNegocio.ObtenerProvinciasPor.Codigo);

                // A positive Id means a match. The code is uppercased, the province combo is
                // synced, and focus moves on.
                if (prov.Id > 0)
                {
                    txtCodProv.Text = txtCodProv.Text.ToUpper();
                    cmbProvincia.SelectedValue = prov.Id;

                    SendKeys.Send("{tab}");
                }
                else
                {
                    // Focus returns to the code box whichever button is pressed.
                    DialogResult resultado = MessageBox.Show("Textos.IDIOMA.Recuperar(374738)", "Textos.IDIOMA.Recuperar(374833)", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    txtCodProv.Focus();
                }
            }
        }
        #endregion Manejadores_Evento_controles_Encabezado_Orden  
		
		#endregion Procedimientos 

    }
}
