/*
 * Works out the IIBB perception rate for the document being built, and keeps the perception label,
 * the value box and the delivery-province combo in step with it. RevisarAlicuota is the hub. It
 * runs after an entity is loaded through the search dialog and LeerDatosEntidad, and again when
 * the user changes the delivery-province combo, and it ends by recomputing totals through
 * calcularTotales. LabelPercepciones builds the label text from the state RevisarAlicuota leaves
 * behind: esta_en_padron_iibb and alicuota_percepcion_iibb. The _omitir_revision_alicuota flag
 * lets LeerDatosEntidad fill many controls and then run a single revision. The remaining helpers
 * resolve a grid cell's measure unit and guard the Enter key on the sale-condition combo.
 */
using System;
using System.Windows.Forms;

using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        #region Auxiliares

        /// <summary>
        /// Decides the perception rate from the padrón and the customer data, trying each agent
        /// province in provincias_agentes in turn. State from a previous run is cleared first, so a
        /// customer who is no longer found ends with a zero rate. Every iteration writes the same
        /// label and combo, so with several agent provinces the later ones overwrite what earlier
        /// ones set.
        /// </summary>
        private void RevisarAlicuota()
        {
            // LeerDatosEntidad sets this flag while it fills the form, so calls made during that
            // load return at once; it runs the revision itself afterwards.
            if (_omitir_revision_alicuota)
                return;

            esta_en_padron_iibb = false;
            alicuota_percepcion_iibb = decimal.Zero;
            cmbEntregaRetira.Visible = false;
            // The handler stays detached while the combo is hidden and is attached again only once
            // the combo is rebuilt and shown. Removing a handler that is not attached does
            // nothing.
            cmbEntregaRetira.SelectedIndexChanged -= new EventHandler(CmbEntregaRetira_SelectedIndexChanged);
            // Without agent provinces no rate applies, and totals are recomputed only when the
            // document still carries a non-zero perception amount.
            if (this.provincias_agentes == null || this.provincias_agentes.Count == 0)
            {
                if (NuevoDocumento != null && NuevoDocumento.Percepciones != decimal.Zero)
                    calcularTotales(false);
                RestablecerLabelPercepciones();
                return;
            }

            foreach (Provincia agente in this.provincias_agentes)
            {
                RegistroPadron reg = new RegistroPadron();
                try
                {
                    // The CUIT stays 0 when the box is empty, shorter than LONGITUD_CUIT or not
                    // numeric, because TryParse writes 0 on failure. A CUIT not above CUIT_MINIMA
                    // skips both the padrón lookup and the delivery-province logic below.
                    long cuitEntrega = 0;
                    if (!string.IsNullOrWhiteSpace(txtCUIT.Text))
                    {
                        if (txtCUIT.Text.Length >= Global.LONGITUD_CUIT)
                        {
                            long.TryParse(txtCUIT.Text, out cuitEntrega);
                        }
                    }
                    bool revisinDomicilioRealizada = false;
                    bool encontradoEnPadron = false;
                    DateTime dFechaPadron = Configuracion.FechaActual;
                    Configuracion._InscripcionTributariaID_AR condFiscal;
                    // Looks up the padrón at most twice. The first pass uses today's date. If
                    // nothing is found and no padrón is in force today, the second pass uses the
                    // start date of the province's most recent padrón. Example: no record today,
                    // no padrón in force today, most recent padrón found. Then dFechaPadron moves
                    // to its Vigencia_desde, revisinDomicilioRealizada becomes true, and the
                    // second pass breaks whether or not a record is found.
                    while (true)
                    {
                        if (cuitEntrega > Global.CUIT_MINIMA)
                            reg = PadronIIBBNegocio.ObtenerAlicuota(Program.PadronIIBBServices, dFechaPadron, cuitEntrega, agente);
                        // Labels are reset to their defaults on every pass and changed below only
                        // when a record is found.
                        lblPercepciones.Text = Configuracion.LabelPercepciones;
                        txtPercepciones.Text = Configuracion.ValorPercepciones;
                        // A found record counts as being in the padrón even when the rate is zero;
                        // that case shows LabelPercepcionesValor and ValorPercepcionesDisponible
                        // instead.
                        if (reg.Id > Global.ID_R_NO_ENCONTRADO)
                        {
                            this.esta_en_padron_iibb = true;
                            this.alicuota_percepcion_iibb = reg.Alicuota;
                            if (alicuota_percepcion_iibb != 0)
                            {
                                this.lblPercepciones.Text = Configuracion.LabelPercepcionesDisponibles;
                            }
                            else
                            {
                                this.lblPercepciones.Text = Configuracion.LabelPercepcionesValor;
                                this.txtPercepciones.Text = Configuracion.ValorPercepcionesDisponible;
                            }
                            encontradoEnPadron = true;
                            break;
                        }
                        else if (revisinDomicilioRealizada)
                        {
                            break;
                        }
                        else if (PadronIIBBNegocio.PadronVigente(Program.PadronIIBBServices, Configuracion.FechaActual, agente))
                        {
                            break;
                        }
                        else
                        {
                            RegistroPadron padronReciente = PadronIIBBNegocio.PadronMasReciente(Program.PadronIIBBServices, agente);
                            if (padronReciente.Id <= Global.ID_R_NO_ENCONTRADO)
                                break;
                            dFechaPadron = padronReciente.Vigencia_desde;
                            revisinDomicilioRealizada = true;
                        }
                    }
                    // Outside the padrón, only Consumidor_final and Monotributo customers with a
                    // selected province get the agent province's own Alicuota_p. They get it
                    // directly when delivery is in the agent province, or through the delivery
                    // combo otherwise.
                    if (!encontradoEnPadron && cuitEntrega > Global.CUIT_MINIMA)
                    {
                        if (cmbCondicionFiscal.SelectedItem is Configuracion._InscripcionTributariaID_AR)
                        {
                            condFiscal = (Configuracion._InscripcionTributariaID_AR)cmbCondicionFiscal.SelectedItem;
                            if (condFiscal == Configuracion._InscripcionTributariaID_AR.Consumidor_final ||
                                condFiscal == Configuracion._InscripcionTributariaID_AR.Monotributo)
                            {
                                if (cmbProvincia.SelectedItem is Provincia)
                                {
                                    Provincia entregaEn = (Provincia)cmbProvincia.SelectedItem;
                                    if(agente.Id == entregaEn.Id)
                                    {
                                        alicuota_percepcion_iibb = agente.Alicuota_p;
                                        lblPercepciones.Text = Configuracion.LabelPercepcionesDisponibles;
                                    }
                                    else
                                    {
                                        // cuits_entrega_provincia remembers which delivery option
                                        // was chosen for each CUIT, and a new CUIT starts at index
                                        // 0. The user's current combo choice is stored only when
                                        // this run is for the same CUIT as the previous one, so a
                                        // combo left from another customer is not saved under this
                                        // CUIT. Example: CUIT A seen first is stored as 0. The
                                        // user then picks index 1, the change event reruns this
                                        // method with ultima_cuit_alicuota equal to A, and 1 is
                                        // stored and reselected.
                                        int indexProvinciaCuit = 0;
                                        if (!cuits_entrega_provincia.ContainsKey(cuitEntrega))
                                        {
                                            cuits_entrega_provincia[cuitEntrega] = indexProvinciaCuit;
                                        }
                                        else
                                        {
                                            if (ultima_cuit_alicuota == cuitEntrega)
                                            {
                                                if (cmbEntregaRetira.SelectedIndex >= 0)
                                                {
                                                    cuits_entrega_provincia[cuitEntrega] = cmbEntregaRetira.SelectedIndex;
                                                }
                                            }
                                            indexProvinciaCuit = cuits_entrega_provincia[cuitEntrega];
                                        }
                                        // Setting SelectedIndex with the handler attached would
                                        // raise SelectedIndexChanged and call RevisarAlicuota
                                        // again from inside itself.
                                        this.cmbEntregaRetira.SelectedIndexChanged -= new EventHandler(CmbEntregaRetira_SelectedIndexChanged);
                                        this.cmbEntregaRetira.Items.Clear();
                                        // Item 0 is the agent province and item 1 the delivery
                                        // province; the index check below relies on this order.
                                        this.cmbEntregaRetira.Items.Add("Entrega en " + agente.Nombre);
                                        this.cmbEntregaRetira.Items.Add("Entrega en " + entregaEn.Nombre);
                                        this.cmbEntregaRetira.SelectedIndex = indexProvinciaCuit;
                                        this.cmbEntregaRetira.Text = this.cmbEntregaRetira.Items[indexProvinciaCuit].ToString();
                                        ultima_cuit_alicuota = cuitEntrega;
                                        // Index 1 leaves the rate untouched: zero after the reset
                                        // above, unless an earlier agent province in this run set
                                        // it.
                                        if (cmbEntregaRetira.SelectedIndex == 0)
                                        {
                                            alicuota_percepcion_iibb = agente.Alicuota_p;
                                            lblPercepciones.Text = Configuracion.LabelPercepcionesDisponibles;
                                        }
                                        this.cmbEntregaRetira.Visible = true;
                                        this.cmbEntregaRetira.SelectedIndexChanged += new EventHandler(CmbEntregaRetira_SelectedIndexChanged);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure for one province is logged, and the loop continues with the next
                    // one.
                    Configuracion.GrabarLogError(Program.EXCEPCION.Replace("EXCEP", ex.Message), !Configuracion.PresentarErrores);
                }
            }
            // Totals are recomputed once after all provinces, with whatever rate
            // alicuota_percepcion_iibb holds now.
            calcularTotales(false);
        }

        // Evento para recalcular percepciones cuando cambia la provincia de entrega seleccionada.
        private void CmbEntregaRetira_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Storing the new choice depends on ultima_cuit_alicuota still matching the CUIT in
            // txtCUIT.
            RevisarAlicuota();
        }

        // Label percepciones
        private void LabelPercepciones()
        {
            // The inner if is the whole body of the outer one. The plain type label appears only
            // when total_percepciones_iva has no entry for that key and the IIBB perception total
            // is zero.
            if (!total_percepciones_iva.ContainsKey(IntConstants.Get(223628)))
                if (total_percepciones_iibb == decimal.Zero)
                {
                    lblPercepciones.Text = Program.TIPO_PERCEPCION_IIBB;
                    return;
                }

            // Example: a rate of 3.5 gives PERCEPCION_IIBB followed by 3.50 (using the current
            // culture's separators) and %. A padrón customer with a zero rate still gets this
            // label, showing 0.00%.
            if (alicuota_percepcion_iibb != decimal.Zero || esta_en_padron_iibb)
                lblPercepciones.Text = Program.PERCEPCION_IIBB + alicuota_percepcion_iibb.ToString("N2") + "%";
            else
                lblPercepciones.Text = Program.SIN_PERCEPCION_IIBB;
        }

        // Restablecer Labels
        private void RestablecerLabelPercepciones()
        {
            // txtPercepciones is reset to ValorPercepciones unless the label already reads
            // SIN_PERCEPCION_IIBB and that differs from LabelPercepciones. The label text set here
            // is then replaced by whatever LabelPercepciones decides.
            if (!lblPercepciones.Text.Equals(Program.SIN_PERCEPCION_IIBB) || lblPercepciones.Text.Equals(Configuracion.LabelPercepciones))
            {
                lblPercepciones.Text = Configuracion.LabelPercepciones;
                txtPercepciones.Text = Configuracion.ValorPercepciones;
                lblPercepciones.Text = Program.SIN_PERCEPCION_IIBB;
            }
            LabelPercepciones();
        }

        // enviar formulario de entidades

        private void BuscarEntidad()
        {
            // Opens the entity search modally; the chosen entity arrives through the
            // entidadSeleccionada event, not through the dialog result.
            Configuracion.GrabarLogFacturador("Busqueda", IntConstants.Get(223632) != 0, IntConstants.Get(223636) != 0);
            frmBuscarEntidad frmBuscar = new frmBuscarEntidad();
            frmBuscar.entidadSeleccionada += new frmBuscarEntidad._entidadSeleccionada(frmBuscar_entidadSeleccionada);
            DialogResult queOpcion = frmBuscar.ShowDialog(null, IntConstants.Get(223640) != 0);
        }

        private void frmBuscar_entidadSeleccionada(IEntidad entidad)
        {
            // Entities whose Id is not above this threshold are ignored and the current customer
            // stays. The cast requires the selection to be an Entidad.
            if (entidad.Id > IntConstants.Get(223644))
            {
                NuevoDocumento.Entidad = (Entidad) entidad;
                LeerDatosEntidad();
            }
        }

        private void LeerDatosEntidad()
        {
            Configuracion.GrabarLogFacturador("fecha", IntConstants.Get(223648) != 0, IntConstants.Get(223652) != 0);
            // A known entity passes its inscription type to DeshabilitarComboCondicionFiscal; an
            // undetermined one has the combo enabled instead.
            if (NuevoDocumento.Entidad.Id > Global.ID_INDETERMINADO)
                DeshabilitarComboCondicionFiscal(NuevoDocumento.Entidad.Tipo_inscripcion);
            else
                HabilitarComboCondicionFiscal();

            // Esto evita el calculo de alicuotas en cada item que agrego.
            this._omitir_revision_alicuota = true;

            // Any error while copying fields is swallowed, so later controls may keep the previous
            // customer's values. The finally block always clears the flag, so the revision below
            // still runs.
            try
            {
                // Datos Generales
                txtCodCliente.Text = NuevoDocumento.Entidad.Codigo;
                // A CUIT not above ID_INDETERMINADO is shown empty, which makes RevisarAlicuota
                // treat the customer as having no CUIT.
                if (NuevoDocumento.Entidad.Cuit > Global.ID_INDETERMINADO)
                    txtCUIT.Text = Convert.ToString(NuevoDocumento.Entidad.Cuit);
                else
                    txtCUIT.Text = String.Empty;
                txtRSocial.Text = NuevoDocumento.Entidad.Rsocial;
                cmbCondicionFiscal.SelectedValue = NuevoDocumento.Entidad.Tipo_inscripcion;
                txtDomicilio.Text = NuevoDocumento.Entidad.Domicilio;

                NuevoDocumento.Entidad.SetearDiscriminacionIVA(documento_incluye_impuestos, false);

                // Domicilio
                if (!string.IsNullOrWhiteSpace(NuevoDocumento.Entidad.Localidad))
                    cmbLocalidad.Text = NuevoDocumento.Entidad.Localidad;
                else
                    cmbLocalidad.Text = String.Empty;

                if (!string.IsNullOrWhiteSpace(NuevoDocumento.Entidad.Cod_post))
                    txtCodPost.Text = NuevoDocumento.Entidad.Cod_post;
                else
                    txtCodPost.Text = String.Empty;

                if (NuevoDocumento.Entidad.Provincia != null)
                {
                    txtCodProv.Text = NuevoDocumento.Entidad.Provincia.Codigo;
                    cmbProvincia.SelectedValue = NuevoDocumento.Entidad.Provincia.Id;
                }

                if (NuevoDocumento.Entidad.Pais != null)
                {
                    txtCodPais.Text = NuevoDocumento.Entidad.Pais.Codigo;
                    cmbPais.SelectedValue = NuevoDocumento.Entidad.Pais.Id;
                }

                if (NuevoDocumento.Entidad.Condicion_venta != null)
                {
                    if (NuevoDocumento.Entidad.Condicion_venta.Id > Global.ID_INDETERMINADO)
                        cmbCondicionVenta.SelectedValue = NuevoDocumento.Entidad.Condicion_venta.Id;
                }

                // Setea por defecto al segundo elemento, si es que hubiera, solo en el momento de cambiar la entidad.
                // esto es debido a que se quieren tener condiciones de ventas diferenciales sin tener que cambiar
                // las del cliente que se cargo en el sistema.
                if (string.IsNullOrWhiteSpace(cmbCondicionVenta.Text))
                {
                    if (cmbCondicionVenta.Items.Count > Global.ID_SEGUNDO_ITEM)
                        cmbCondicionVenta.SelectedIndex = Global.ID_SEGUNDO_ITEM;
                }

                if (_elegir_cond_venta_manualmente)
                {
                    try
                    {
                        // An index out of range for the combo throws and is ignored, which keeps
                        // the selection made above.
                        cmbCondicionVenta.SelectedIndex = IntConstants.Get(223684);
                    }
                    catch
                    { }
                }

                if (NuevoDocumento.Entidad.Lista_precio != null)
                    cmbListaPrecio.SelectedValue = NuevoDocumento.Entidad.Lista_precio.Id;

                // A non-zero customer discount is applied to the document as a percentage.
                if (NuevoDocumento.Entidad.Descuento != decimal.Zero)
                    actualizarDescuento(frmDescuentoDocumento.TipoDescuento.porcentual, NuevoDocumento.Entidad.Descuento, decimal.Zero, omitir_individuales, IntConstants.Get(223692) != 0);
            }
            catch
            {
            }
            finally
            {
                this._omitir_revision_alicuota = false;
            }

            // Runs once, with CUIT, fiscal condition and province all loaded, because the
            // delivery-province logic reads all three.
            RevisarAlicuota();
        }
        #endregion

        #region Auxiliares
        /// <summary>
        /// Returns the unit among the combo cell's items whose Id equals the cell value, or
        /// MeasureUnitHolder.MeasureUnit when none matches. The cell must be a
        /// DataGridViewComboBoxCell whose Value is a boxed short; any other type fails the unboxing
        /// cast.
        /// </summary>
        private UnidadMedida UnidadSeleccionada(DataGridViewCell celda)
        {
            UnidadMedida unidad = MeasureUnitHolder.MeasureUnit;
            foreach (object item in ((DataGridViewComboBoxCell)celda).Items)
            {
                UnidadMedida unidad_comprobada = ((UnidadMedida)item);

                if ((short)celda.Value == unidad_comprobada.Id)
                {
                    unidad = unidad_comprobada;
                    break;
                }
            }
            return unidad;
        }
        #endregion
        private void cmbCondicionVenta_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is marked handled so the combo does not process it further. It moves on to
            // item editing only once a customer with a determined Id has been chosen.
            if(e.KeyChar == Convert.ToChar(Keys.Return))
            {
                e.Handled = true;
                if(NuevoDocumento.Entidad.Id > Global.ID_INDETERMINADO)
                {
                    editarItems();
                    return;
                }
                MessageBox.Show("Debe seleccionar un cliente para realizar este tipo de operación.");
            }
        }
    }
}
