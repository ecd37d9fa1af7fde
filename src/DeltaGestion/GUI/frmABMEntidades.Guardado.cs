/*
 * Part of the entity maintenance form that saves an Entidad, starts a new one and loads one picked
 * from a search dialog. Guardar checks the controls in a fixed order, and only the first failing
 * check is reported, with its tab and field selected. When the checks pass, it copies the controls
 * into EntidadActual and hands it to EntidadNegocio.GuardarEntidad. The _esNuevo flag set by
 * NuevaEntidad decides whether Guardar builds a fresh Entidad. That fresh Entidad takes over the
 * phone and e-mail lists of the current one, which NuevaEntidad has already emptied.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmABMEntidades : FormEx
    {
        /// <summary>
        /// Saves the record on screen, or shows one warning and returns; any exception is logged
        /// and shown instead of being thrown to the caller.
        /// </summary>
        private void Guardar()
        {
            decimal UIFIngresosDeclarados;

            try
            {
                // Saving stops here when revisarCodCliente returns false or revisarCUITCliente
                // returns true; this method shows nothing itself before returning.
                if ((!revisarCodCliente()) || (revisarCUITCliente()))
                {
                    return;
                }

                // Holds the first validation message found; every later check runs only while it
                // is still empty, so focus lands on the first bad field.
                string Validacion = string.Empty;

                switch ((Constantes.TiposInscripcionAFIP)cmbInscripcion.SelectedValue)
                {
                    case Constantes.TiposInscripcionAFIP.EXENTO:
                    case Constantes.TiposInscripcionAFIP.CF:

                        // An exempt or final-consumer record with no tax ID is switched to
                        // CONSUMIDOR_FINAL and goes on; one that has a tax ID (CUIT or DNI) is kept as is.
                        if (String.IsNullOrEmpty(txtCUIT.Text)) cmbInscripcion.SelectedValue = (sbyte)Constantes.TiposInscripcionAFIP.CONSUMIDOR_FINAL;

                        break;

                    // Registered and monotributo records must carry a CUIT that Utils.CUITValido
                    // accepts; an empty field and an invalid one get different messages.
                    case Constantes.TiposInscripcionAFIP.RESPONSABLE_INSCRIPTO:
                    case Constantes.TiposInscripcionAFIP.MONOTRIBUTO:

                        if (String.IsNullOrEmpty(txtCUIT.Text))
                        {
                            Validacion = Mensajes.msgClienteCuit;
                            tabsABM.SelectTab(tabGeneral);
                            txtCUIT.Focus();
                        }
                        else if (!Utils.CUITValido(txtCUIT.Text))
                        {
                            Validacion = Mensajes.msgClienteCuitInvalido;
                            tabsABM.SelectTab(tabGeneral);
                            txtCUIT.Focus();
                            txtCUIT.SelectAll();
                        }

                        break;
                }

                if (String.IsNullOrEmpty(Validacion))
                    if (String.IsNullOrEmpty(txtRSocial.Text))
                    {
                        Validacion = Mensajes.msgClienteRazonSocial;
                        tabsABM.SelectTab(tabGeneral);
                        txtRSocial.Focus();
                        txtRSocial.SelectAll();
                    }

                if (String.IsNullOrEmpty(Validacion))
                    if (!String.IsNullOrEmpty(txtRSocial.Text))
                        if (txtRSocial.Text.Length>Configuracion.MaxCaractsRSocial)
                        {
                            // Worked example: with MaxCaractsRSocial at 50 and a 53-character
                            // name, cant is 3 and the message reports 3 characters too many.
                            int cant = (txtRSocial.Text.Length - Configuracion.MaxCaractsRSocial);
                            Validacion = "La Razon Social del cliente puede contener unicamente hasta " + Configuracion.MaxCaractsRSocial + "," + Environment.NewLine + Environment.NewLine + "con " + cant + " caracteres demasiados.";
                            tabsABM.SelectTab(tabGeneral);
                            txtRSocial.Focus();
                            txtRSocial.SelectAll();
                        }

                if (String.IsNullOrEmpty(Validacion))
                    if (String.IsNullOrEmpty(cmbProvincia.Text))
                    {
                        Validacion = Mensajes.msgClienteProvincia;
                        tabsABM.SelectTab(tabGeneral);
                        cmbProvincia.Focus();
                    }

                if (String.IsNullOrEmpty(Validacion))
                    if (!String.IsNullOrEmpty(txtEmail.Text))
                        if (!Utils.ValidarEmail(txtEmail.Text))
                        {
                            Validacion = Mensajes.msgEmailIncorrecto;
                            tabsABM.SelectTab(tabGeneral);
                            txtEmail.Focus();
                            txtEmail.SelectAll();
                        }

                // The income field is parsed before the checks run; text that does not parse
                // leaves 0, which the next check lets through and which is later stored.
                UIFIngresosDeclarados = 0;
                bool decimalOK = Decimal.TryParse(txtUIFIngresosDeclarados.Text, out UIFIngresosDeclarados);

                // Only when UIF data is marked as collected, a declared income of exactly 1 is
                // refused and the UIF tab is shown.
                if (String.IsNullOrEmpty(Validacion))
                    if (chkUIFDatosRecolectados.Checked == true)
                        if (UIFIngresosDeclarados == 1)
                        {
                            Validacion = Mensajes.msgValorNoPermitido;
                            tabsABM.SelectTab(tabUIF);
                            txtUIFIngresosDeclarados.Focus();
                            txtUIFIngresosDeclarados.SelectAll();
                        }

                // With UIF data marked as collected, the UIF text must be at least
                // Constantes.CantUIFDatos characters long.
                if (String.IsNullOrEmpty(Validacion))
                    if (chkUIFDatosRecolectados.Checked == true)
                        if (txtUIFDatos.Text.Length < Constantes.CantUIFDatos)
                        {
                            Validacion = Mensajes.msgUIFDatos;
                            tabsABM.SelectTab(tabUIF);
                            txtUIFDatos.Focus();
                            txtUIFDatos.SelectAll();
                        }

                if (!string.IsNullOrEmpty(Validacion))
                {
                    DialogResult result = MessageBox.Show(Validacion , Mensajes.msgTituloFaltanDatos, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    // A new record always gets a fresh Entidad, but phone numbers and e-mails already
                    // on the current one are carried over so they are not lost.
                    if (_esNuevo)
                    {
                        List<Objetos.EntidadTelefono> EntTelef = new List<Objetos.EntidadTelefono>();

                        if (EntidadActual != null)
                        {
                            if (EntidadActual.Telefonos != null)
                                EntTelef = EntidadActual.Telefonos.ToList();
                            else
                                EntTelef = new List<Objetos.EntidadTelefono>();
                        }
                        else
                            EntTelef = new List<Objetos.EntidadTelefono>();

                        // E-mails are taken as the same list object when present; when
                        // EntidadActual is null, both lists start empty.
                        var EntEmails = EntidadActual != null ? EntidadActual.Emails : null;
                        EntidadActual = new Entidad();
                        EntidadActual.Telefonos = EntTelef;
                        if (EntEmails != null) EntidadActual.Emails = EntEmails;
                    }

                    EntidadActual.Codigo = txtCodCliente.Text;
                    // A CUIT that does not parse as a long, such as an empty field on a
                    // final-consumer record, is stored as 0.
                    long cuit = 0;
                    bool TryParseCuits = long.TryParse(txtCUIT.Text, out cuit);
                    EntidadActual.Cuit = cuit;
                    // Reads the combo after the switch above, so an exempt or CF record with no
                    // CUIT is saved as CONSUMIDOR_FINAL.
                    EntidadActual.Tipo_inscripcion = Convert.ToSByte(cmbInscripcion.SelectedValue.ToString());
                    EntidadActual.Rsocial = txtRSocial.Text;
                    EntidadActual.Fantasia = txtNombreFantasia.Text;
                    EntidadActual.Domicilio = txtDomicilio.Text;
                    EntidadActual.Cod_post = txtCodPost.Text;
                    EntidadActual.Localidad = txtLocalidad.Text;
                    EntidadActual.Zona = txtZona.Text;

                    // Province, country and sale condition are assigned only for a positive id;
                    // otherwise the entity keeps whatever value it already had.
                    if (cmbProvincia.SelectedValue != null)
                    {
                        if ((short)cmbProvincia.SelectedValue > 0)
                        {
                            EntidadActual.Provincia = new Provincia((short)cmbProvincia.SelectedValue);
                        }
                    }
                    if (cmbPais.SelectedValue != null)
                    {
                        if ((sbyte)cmbPais.SelectedValue > 0)
                        {
                            EntidadActual.Pais = new Pais((sbyte)cmbPais.SelectedValue);
                        }
                    }
                    if (cmbRepresentante.SelectedValue != null)
                        if (cmbRepresentante.SelectedValue.ToString() != null)
                        {
                            EntidadActual.Representante = new Representante((short)cmbRepresentante.SelectedValue);
                        }
                    EntidadActual.Email = (txtEmail.Text);

                    if (rdbActivoSI.Checked)
                        EntidadActual.Activo = true;
                    else
                        EntidadActual.Activo = false;

                    EntidadActual.Fecha_ingreso = dtpFechaIngreso.Value;
                    EntidadActual.Descuento = numDescuento.Value;

                    // An unparseable exchange factor is saved as 0 rather than rejected.
                    decimal factorCambio = 0;
                    bool parseOK = decimal.TryParse(txtFactorCambio.Text, out factorCambio);
                    EntidadActual.Factor_cambio = factorCambio;

                    if (cmbCondicionVenta.SelectedValue != null)
                        if ((short)cmbCondicionVenta.SelectedValue > 0)
                        {
                            EntidadActual.Condicion_venta = new CondicionVenta((short)cmbCondicionVenta.SelectedValue);
                        }
                    // The price list is set without a null check; a missing selection throws and
                    // ends in the catch below, before anything is saved.
                    EntidadActual.Lista_precio = new ListaPrecio((int)cmbListaPrecio.SelectedValue, 0, 0);
                    EntidadActual.Observaciones = (txtObservaciones.Text);

                    EntidadActual.ExclusionPercepIVA_Hasta = dtpExclusionPercepIVA_Hasta.Value;
                    EntidadActual.ExclusionPercepIVA = chkExclusionPercepIVA.Checked;

                    EntidadActual.Excluir_listado_deuda_pendiente = chkExcluirListadoDeudaPendiente.Checked;
                    EntidadActual.Facturacion_recurrentes_automatica = chkFacturacionAutomaticaServiciosRecurrentes.Checked;
                    EntidadActual.Uif_ingresos_declarados = UIFIngresosDeclarados;
                    EntidadActual.Uif_datos = txtUIFDatos.Text;
                    EntidadActual.Uif_datos_recolectados = chkUIFDatosRecolectados.Checked;

                    // After a successful save the form leaves edit mode, rereads the entity and
                    // restores the browse buttons, in that order.
                    EntidadNegocio.GuardarEntidad(EntidadActual);
                    EstadoABM(false, false);
                    LeerDatosEntidad(false);
                    botonesEdicionBusqueda(true);

                    // Only a newly added record locks the CUIT field and confirms the insert; an
                    // edited record gets no message.
                    if (_esNuevo)
                    {
                        txtCUIT.Enabled = false;
                        DialogResult result_1 = MessageBox.Show(Mensajes.msgRegAgregado, Mensajes.msgTitulOK,
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception skips EstadoABM, so the form stays in edit mode with the user's
                // input intact.
                Configuracion.GrabarLogError("Error al Guardar (frmABMEntidades): " + ex);
                DialogResult result = MessageBox.Show(Mensajes.msgExceptionToUser + "\r\n" + Utils.ArmarTextoDeExcepcion(ex), Mensajes.msgTituloError,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Puts the form into insert mode for a new entity and proposes the next numeric code.
        /// </summary>
        private void NuevaEntidad()
        {
            // Guardar reads this flag to decide whether to create a new Entidad instead of
            // updating the one loaded.
            _esNuevo = true;
            id_entidad_visualizada = 0;

            // The current entity's lists are replaced with empty ones, because Guardar copies them
            // onto the new record; without this, the previous entity's phones and e-mails would be
            // saved with it.
            if (EntidadActual != null)
            {
                EntidadActual.Telefonos = new List<EntidadTelefono>();
                EntidadActual.Emails = new System.ComponentModel.BindingList<EntidadEmail>();
            }
            // The emptied list is shown, so the previous record's phone rows leave the grid.
            CargarTelefonos();

            txtCUIT.Enabled = true;

            if (tabsABM.TabCount > 0)
                tabsABM.SelectedIndex = 0;

            dtpFechaIngreso.Value = Configuracion.FechaActual;

            // Clearing runs after the date is set and before the active radio button and code are
            // filled in, so those three values are what remain on the blank form.
            CleanForm(this,true);

            botonesEdicionBusqueda(false);
            this.Text = Mensajes.msgNuevaEntidad;
            EstadoABM(true, false);
            rdbActivoSI.Checked = true;

            // Example: if the highest numeric code is 41, the field shows "42" and focus moves to
            // the CUIT. A result of 0 or less leaves the code field as CleanForm left it.
            int ultimo = EntidadNegocio.ObtenerUltimoCodigoNumerico();
            if (ultimo > 0)
            {
                txtCodCliente.Text = Convert.ToString(ultimo + 1);
                txtCUIT.Focus();
            }
        }

        /// <summary>
        /// Opens a modal search dialog; a selection made in it reaches
        /// frmBuscar_entidadSeleccionada through the subscribed event before ShowDialog returns.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            frmBuscarEntidad frmBuscar = new frmBuscarEntidad();
            // A new dialog is created on each click, so each handler is attached to a different
            // instance.
            frmBuscar.entidadSeleccionada += new frmBuscarEntidad._entidadSeleccionada(frmBuscar_entidadSeleccionada);

            DialogResult result = frmBuscar.ShowDialog(this,false);
            btnBuscar.Focus();
        }

        /// <summary>
        /// Makes the chosen entity current and fills the controls from it; the cast requires the
        /// selection to be an Entidad.
        /// </summary>
        private void frmBuscar_entidadSeleccionada(IEntidad entidad)
        {
            EntidadActual = (Entidad)entidad;
            LeerDatosEntidad(false);
        }
    }
}
