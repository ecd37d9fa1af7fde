/*
 * Handles the buyer's tax ID field on the order form and the perception rate that depends on it.
 * When focus leaves the field, the ID is looked up as a saved entity; if none exists and the ID
 * passes its check digit, a remote taxpayer query fills in the name and tax status.
 * RevisarAlicuota then goes through the agent provinces, takes a rate from the registry or falls
 * back to a province default, and stores it in alicuota_percepcion_iibb before totals are
 * recalculated. The delivery-point combo feeds back into RevisarAlicuota through an event handler
 * that is detached and re-attached around its own changes.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using DeltaGestion.Objetos.AFIP;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI {
    public partial class frmNuevoPedido : FormEx {

        /// <summary>
        /// The outer catch swallows every exception, so leaving the field never raises.
        /// entidad_encontrada decides the ending: the perception rate is reviewed only when no
        /// saved entity was loaded.
        /// </summary>
        private void txtCUIT_Leave(object sender, EventArgs e) {
            Configuracion.GrabarLogFacturador("Buscando cuit", Configuracion.BusquedaLogFacturador, Configuracion.MostrarTodaBusquedaLogFacturador);
            bool entidad_encontrada = false;
            try {
                // The comparison is on strings, so a stored Cuit of 20123456789 matches only the
                // exact text "20123456789". Any other text, including one with dashes, starts a
                // new search.
                if (NuevoPedido.Entidad == null || NuevoPedido.Entidad.Cuit.ToString() != txtCUIT.Text) {
                    Configuracion.GrabarLogFacturador("Buscando cuit en BD", Configuracion.BusquedaLogFacturador, Configuracion.MostrarTodaBusquedaLogFacturador);
                    // NuevoPedido.Entidad may be null here, so its values are read only when
                    // there is one.
                    sbyte inscripcion_tributaria_original = NuevoPedido.Entidad != null ? NuevoPedido.Entidad.Tipo_inscripcion : (sbyte)0;
                    // The province is kept so it can be copied onto the blank entity later. It
                    // comes from the current entity if there is one, otherwise from the province
                    // combo.
                    DeltaGestion.Objetos.Provincia provincia = new DeltaGestion.Objetos.Provincia();
                    try {
                        if (NuevoPedido.Entidad != null && NuevoPedido.Entidad.Provincia != null) {
                            provincia = NuevoPedido.Entidad.Provincia;
                        } else {
                            provincia = (DeltaGestion.Objetos.Provincia)cmbProvincia.SelectedItem;
                        }
                        // If the cast above or the tax status lookup throws, the catch drops only
                        // the log line and provincia keeps what it held, so the search still goes
                        // on.
                        Configuracion.GrabarLogFacturador(string.Concat(new string[] { "Seteando ",
                            "TRIBUTACION: ",Configuracion.InscripcionTributaria_AR[inscripcion_tributaria_original],"/",
                            "PROVINCIA: "
                            ,provincia.Nombre, "/"}),
                            Configuracion.BusquedaLogFacturador, Configuracion.MostrarTodaBusquedaLogFacturador);
                    } catch { }
                    // cuit starts at 0, so unless CUITValido writes a positive value through the
                    // ref, no lookup happens at all.
                    long cuit = 0;
                    Utils.CUITValido(txtCUIT.Text, ref cuit);
                    if (cuit > 0) {
                        Configuracion.GrabarLogFacturador("Buscando cuit en Padron - " + cuit.ToString(), Configuracion.BusquedaLogFacturador, Configuracion.MostrarTodaBusquedaLogFacturador);
                        DeltaGestion.Objetos.Entidad entidad = new DeltaGestion.Objetos.Entidad(cuit, true, false, false, false, true);
                        // An Id of 0 from the constructor is treated as no saved record for this
                        // ID.
                        if (entidad.Id == 0) {
                            Configuracion.GrabarLogFacturador(
                                "NO ENCONTRADO: " + cuit.ToString(),
                                Configuracion.BusquedaLogFacturador, Configuracion.MostrarTodaBusquedaLogFacturador);
                            // This runs only when the form held a saved entity before. That entity
                            // is replaced by the blank one, and its old tax status and province
                            // are copied back so those fields don't reset.
                            if (NuevoPedido.Entidad != null && NuevoPedido.Entidad.Id > 0) {
                                NuevoPedido.Entidad = entidad;
                                LeerDatosEntidad();
                                entidad_encontrada = false;
                                NuevoPedido.Entidad.Tipo_inscripcion = inscripcion_tributaria_original;
                                if (provincia != null) {
                                    NuevoPedido.Entidad.Provincia = provincia;
                                }
                                HabilitarComboCondicionFiscal();
                            }
                            if (!string.IsNullOrWhiteSpace(txtCUIT.Text)
                                || !string.IsNullOrWhiteSpace(txtRSocial.Text)
                                || !string.IsNullOrWhiteSpace(txtDomicilio.Text)
                                || !string.IsNullOrWhiteSpace(txtCodPost.Text)
                                || !string.IsNullOrWhiteSpace(dgvDocumento.Text)
                                ) {
                                // _ultimoCUITConsultado stops the same ID from being queried
                                // twice. It is set only when a query returns a result, so an ID
                                // whose query failed is tried again on the next leave.
                                if (_ultimoCUITConsultado != cuit && Configuracion.tengoInternet) {
                                    // The length is checked on the raw text, so only exactly
                                    // eleven characters reach the remote query.
                                    if (txtCUIT.Text.ToString().Length == 11) {
                                        // valido el checkdigit antes de buscar en AFIP
                                        if (Utils.CUITValido(cuit)) {
                                            Application.DoEvents();
                                            DeltaGestion.Objetos.PribeTiaAPIv1.APIContribuyentePadron contribuyente = new DeltaGestion.Objetos.PribeTiaAPIv1.APIContribuyentePadron();
                                            frmTrabajando frmCerrando = new frmTrabajando("Consultando", 0);
                                            // The query runs on a worker thread while the modal
                                            // "Consultando" dialog blocks here. The thread closes
                                            // the dialog through BeginInvoke on the UI thread,
                                            // ShowDialog returns, and only then is contribuyente
                                            // read.
                                            Thread t = new Thread(delegate () {
                                                HabilitarComboCondicionFiscal();
                                                contribuyente = DeltaGestion.Objetos.PribeTiaAPIv1.ObtenerContribuyente(cuit);
                                                this.BeginInvoke((MethodInvoker)delegate { frmCerrando.Close(); });
                                            });
                                            t.Start();
                                            DialogResult DEntidad = frmCerrando.ShowDialog(null, true);
                                            // contribuyente starts as a new object, so if the
                                            // query returns nothing usable, its Cuit is not
                                            // positive and no field is filled.
                                            if (contribuyente.Cuit > 0) {
                                                txtRSocial.Text = contribuyente.Razon_Social;
                                                cmbCondicionFiscal.SelectedValue = contribuyente.Tipo_inscripcion;
                                                //@ luego de la búsqueda me actualiza el cuit buscado con éxito en la API
                                                _ultimoCUITConsultado = cuit;
                                            }
                                        }
                                    }
                                }
                            }
                        } else {
                            // A saved record was found: the previous entity's Id (or 0) is logged,
                            // then the new entity replaces it and the form reloads.
                            Configuracion.GrabarLogFacturador(string.Concat(new string[] { "Se devuelve:", NuevoPedido.Entidad != null ? NuevoPedido.Entidad.Id.ToString() : "0", "/", "Codigo cliente: ", txtCodCliente.Text}),
                                Configuracion.BusquedaLogFacturador, Configuracion.MostrarTodaBusquedaLogFacturador);
                            NuevoPedido.Entidad = entidad;
                            LeerDatosEntidad();
                            entidad_encontrada = true;
                        }
                    }
                }
            } catch { }
            
            /*@ sino revisar alicuota se está ejecutando 2 veses cuando se deja el cuit */
            if (!entidad_encontrada){
                // Runs only on the paths where no saved entity was loaded.
                RevisarAlicuota();
            }
            
        }

        #region Percepciones
        private void RevisarAlicuota() {
            // Callers can set _omitir_revision_alicuota to skip the whole review.
            if (this._omitir_revision_alicuota) { return; }
            bool _percepcion_pesificada = false;
            // inicializo percepciones del pedido
            alicuota_percepcion_iibb = 0;
            // deshabilito entrega y retira
            cmbEntregaRetira.Enabled = false;
            // The handler is detached because setting SelectedIndex further down would otherwise
            // call RevisarAlicuota again from inside itself. It is re-attached only in the
            // other-province branch, so the combo stays inert everywhere else.
            cmbEntregaRetira.SelectedIndexChanged -= CmbEntregaRetira_SelectedIndexChanged;
            // With no agent provinces the rate stays 0. Totals are recalculated only if the order
            // carries no perceptions, and then the label is reset.
            if (provincias_agentes == null || provincias_agentes.Count == 0) {
                if (this.NuevoPedido != null) {
                    if (NuevoPedido.Percepciones == 0) {
                        calcularTotales();
                    }
                }
                RestablecerLabelPercepciones();
                return;
            }
            // Each province can overwrite alicuota_percepcion_iibb, so a later province with a
            // registry record or a default rate replaces an earlier result.
            foreach (DeltaGestion.Objetos.Provincia provincia_agente in provincias_agentes) {
                DeltaGestion.Objetos.Provincia provincia_perc = provincia_agente;
                RegistroPadron r = new RegistroPadron();
                try {
                    long cuit = 0;
                    if (!String.IsNullOrWhiteSpace(txtCUIT.Text)) {
                        if (Convert.ToInt64(txtCUIT.Text.ToString()) > 0) {
                            // DA ERROR POR LOS GUIONES
                            Utils.CUITValido(txtCUIT.Text, ref cuit);
                        }
                    }
                    bool percepcion_aplicada = false;
                    DateTime fecha = Configuracion.FechaActual;
                    // The loop does at most two lookups. If the first lookup, on the current date,
                    // finds nothing and no registry is in force today, it retries once with the
                    // start date of the most recent registry. percepcion_aplicada marks that
                    // retry.
                    while (true) {
                        /*ARCHIVO PADRÓN*/
                        if (cuit > 0) {
                            r = PadronIIBBNegocio.ObtenerAlicuota(tipo_padron_percepcion, fecha, cuit, provincia_perc);
                        }
                        /*FIN: ARCHIVO PADRÓN*/
                        lblPercepciones.Text = "Percepciones: ";
                        txtPercepciones.Text = "";
                        // A registry record sets the rate even when it is 0; then the label says
                        // exempt. _percepcion_pesificada records that the rate came from the
                        // registry, which matters for the final label.
                        if (r.Id > 0) {
                            _percepcion_pesificada = true;
                            alicuota_percepcion_iibb = r.Alicuota;
                            if (alicuota_percepcion_iibb == 0) {
                                lblPercepciones.Text = "Percep.(Exentas): ";
                            } else {
                                lblPercepciones.Text = "Percepciones: ";
                                txtPercepciones.Text = "";
                            }
                            break;
                        } else {
                            if (!percepcion_aplicada) {
                                bool padron_vigente = PadronIIBBNegocio.PadronVigente(tipo_padron_percepcion, Configuracion.FechaActual, provincia_perc);
                                // If a registry is in force today, a missing record just means
                                // this ID isn't listed, so there is no retry.
                                if (padron_vigente) {
                                    break;
                                } else {
                                    RegistroPadron registro_reciente = PadronIIBBNegocio.PadronMasReciente(tipo_padron_percepcion, provincia_perc);
                                    if (registro_reciente.Id <= 0) {
                                        break;
                                    } else {
                                        fecha = registro_reciente.Vigencia_desde;
                                        percepcion_aplicada = true;
                                    }
                                }
                            } else {
                                break;
                            }
                        }
                    }
                    // With no registry record, the province's default Alicuota_p is used as a
                    // fallback, but only for final-consumer buyers.
                    if (cuit > 0 && r.Id <= 0) {
                        int tribu = 0;
                        if (cmbCondicionFiscal.SelectedValue is Configuracion._InscripcionTributariaID_AR) {
                            Configuracion._InscripcionTributariaID_AR tributacion = (Configuracion._InscripcionTributariaID_AR)cmbCondicionFiscal.SelectedValue;
                            if (tributacion == Configuracion._InscripcionTributariaID_AR.CF 
                                || tributacion == Configuracion._InscripcionTributariaID_AR.Consumidor_final) {
                                if (cmbProvincia.SelectedItem is DeltaGestion.Objetos.Provincia) {
                                    DeltaGestion.Objetos.Provincia provincia_comprador = (DeltaGestion.Objetos.Provincia)cmbProvincia.SelectedItem;
                                    // If the buyer is in the agent province itself, the default
                                    // rate applies directly.
                                    if (provincia_perc.Id == provincia_comprador.Id) {
                                        alicuota_percepcion_iibb = provincia_perc.Alicuota_p;
                                        lblPercepciones.Text = "Percepciones: ";
                                    } else {
                                        // cuits_entrega_provincia remembers each ID's delivery
                                        // choice, starting at 0. The choice is updated from the
                                        // combo only when this is the same ID as the last review.
                                        // For example, if the user picks index 1 for ID X, the
                                        // handler reruns this method, X equals
                                        // ultima_cuit_alicuota, and 1 is stored, so no default
                                        // rate is applied.
                                        if (!cuits_entrega_provincia.ContainsKey(cuit)) {
                                            cuits_entrega_provincia.Add(cuit, 0);
                                        } else {
                                            if (ultima_cuit_alicuota == cuit) {
                                                if (cmbEntregaRetira.SelectedIndex >= 0) {
                                                    cuits_entrega_provincia[cuit] = cmbEntregaRetira.SelectedIndex;
                                                }
                                            }
                                            tribu = cuits_entrega_provincia[cuit];
                                        }
                                        // Index 0 is the agent province's centre and index 1 is
                                        // the buyer's. Only index 0 applies the agent province's
                                        // default rate.
                                        cmbEntregaRetira.Items.Clear();
                                        cmbEntregaRetira.Items.Add("CENTRO LOGISTICO (" + provincia_perc.Nombre);
                                        cmbEntregaRetira.Items.Add("CENTRO LOGISTICO (" + provincia_comprador.Nombre);
                                        cmbEntregaRetira.SelectedIndex = tribu;
                                        cmbEntregaRetira.Text = cmbEntregaRetira.Items[tribu].ToString();
                                        ultima_cuit_alicuota = cuit;
                                        if (cmbEntregaRetira.SelectedIndex == 0) {
                                            alicuota_percepcion_iibb = provincia_perc.Alicuota_p;
                                            lblPercepciones.Text = "Percepciones: ";
                                        }
                                        //si hay varios domicilios habilito,
                                        //si no, se deja deshabilitado (se metió antes)
                                        cmbEntregaRetira.Enabled = true;
                                        cmbEntregaRetira.SelectedIndexChanged += CmbEntregaRetira_SelectedIndexChanged;
                                    }
                                }
                            }
                        }
                    }
                } catch (Exception ex) {
                    // A failure for one province is logged and the loop moves on to the next one.
                    Configuracion.GrabarLogError("Revisar alicuota: " + ex.Message, Configuracion.BusquedaLogFacturador);
                }
            }
            /*
             * Para pesificada
             * */
            if ((alicuota_percepcion_iibb == 0 || _percepcion_pesificada)) {
                lblPercepciones.Text = "Percepciones: (" + Utils.DecimalAString(alicuota_percepcion_iibb) + " %)";
            } else {
                lblPercepciones.Text = "Percepciones: ";
            }
            // Totals are recalculated on every path that reaches the end.
            calcularTotales();
            /*
             * FIN: Para pesificada
             */
        }

        private void CmbEntregaRetira_SelectedIndexChanged(object sender, EventArgs e) {
            // A new delivery point changes which default rate applies, so the whole review runs
            // again.
            RevisarAlicuota();
        }

        private void RestablecerLabelPercepciones() {
            // The label is reset when its text differs from the base text or when
            // LabelEsPercepcion returns true.
            if (lblPercepciones.Text != "Percepciones: " || this.LabelEsPercepcion()) {
                lblPercepciones.Text = "Percepciones: ";
                txtPercepciones.Text = "";
                lblPercepciones.Text = "Percepciones: ";
            }
        }
        #endregion
        #region Entidad
        private void BuscarEntidad() {
            Configuracion.GrabarLogFacturador("Abro busqueda de entidad", Configuracion.BusquedaLogFacturador, Configuracion.MostrarTodaBusquedaLogFacturador);
            frmBuscarEntidad frmBuscar = new frmBuscarEntidad();
            // The chosen entity comes back through the entidadSeleccionada event rather than a
            // return value.
            frmBuscar.entidadSeleccionada += new frmBuscarEntidad._entidadSeleccionada(frmBuscar_entidadSeleccionada);
            frmBuscar.ShowDialog(null, false);
        }

        private void frmBuscar_entidadSeleccionada(IEntidad entidad) {
            // A selection with Id 0 is ignored. Otherwise it is cast to the concrete Entidad type
            // and loaded into the form.
            if (entidad.Id > 0) {
                NuevoPedido.Entidad = (DeltaGestion.Objetos.Entidad)entidad;
                LeerDatosEntidad();
            }
        }

        #endregion
    }
}
