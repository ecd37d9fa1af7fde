/*
 * Handles the customer of a new delivery note: when the code or CUIT box is left, it looks the
 * customer up and loads a match into NuevoRemito.Entidad, then refreshes the form through
 * LeerDatosEntidad. When a valid CUIT is not stored, it can run ContribuyenteFetcher on a
 * background thread while a modal wait dialog is shown, and the result fills the business name and
 * fiscal condition. GuardarClienteDesdeFactura builds a customer from the form fields and saves
 * it. It asks the user first when the CUIT is invalid or the code is taken. NuevoRemito.Entidad
 * and _ultimoCUITConsultado are the state these handlers share.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using static DeltaGestion.Objetos.PribeTiaAPIv1;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : FormEx
    {
        #region Metodos privados

        /// <summary>
        /// Returns true only when NuevoRemito.Entidad_cuit is non-zero and the Entidad built from
        /// that CUIT comes back with Id &gt; 0. A zero CUIT returns false before anything is logged
        /// or looked up.
        /// </summary>
        private Boolean ExisteClienteFactura()
        {
            if (NuevoRemito.Entidad_cuit == 0)
                return (false);

            Configuracion.GrabarLogFacturador("Buscando cliente de factura en DB propia", false, false);

            DeltaGestion.Objetos.Entidad buscarEntidad = new DeltaGestion.Objetos.Entidad(NuevoRemito.Entidad_cuit, false, false, false, false, false);
            if (buscarEntidad.Id > 0)
                return (true);

            return (false);
        }

        /// <summary>
        /// Fills cliente_factura from the form, saves it through EntidadNegocio.GuardarEntidad and
        /// makes it the note's customer. It returns false when the user answers No to a prompt or
        /// when the save leaves Id at 0.
        /// </summary>
        private bool GuardarClienteDesdeFactura(DeltaGestion.Objetos.Entidad cliente_factura, CondicionVenta condicion_venta_cliente_factura)
        {
            Configuracion.GrabarLogFacturador("Inicio GuardarClienteDesdeFactura", false, false);

            long cuit = cliente_factura.Cuit;

            //Verifico que el CUIT tenga los 11 digitos
            if (Convert.ToString(cuit).Length > 10)
            {
                // The check runs only when the CUIT has 11 or more digits, as in 20123456789. A
                // shorter number such as 12345678 is saved without validation.
                if (!Utils.CUITValido(cliente_factura.Cuit))
                {
                    DialogResult resultado = MessageBox.Show("El número de CUIT no es correcto, en caso de ser un responsable inscripto deberá ser corregido o tendrá problemas de validación.\nDesea continuar de todas maneras?",
                                                             "Atención",
                                                             MessageBoxButtons.YesNo,
                                                             MessageBoxIcon.Question);
                    // Only a No answer stops the save on an invalid CUIT.
                    if (resultado == DialogResult.No)
                        return false;
                }
            }

            // An empty code box leaves cliente_factura.Codigo as it was. A code is assigned only
            // when no stored customer already has it.
            if (!string.IsNullOrEmpty(txtCodCliente.Text))
            {
                DeltaGestion.Objetos.Entidad busqueda_por_codigo = new DeltaGestion.Objetos.Entidad(txtCodCliente.Text);
                if (busqueda_por_codigo.Id > 0)
                {
                    DialogResult resultado = MessageBox.Show("El código ingresado ya le está asignado al cliente:" + Environment.NewLine +
                                                                DeltaGestion.Negocio.EntidadNegocio.ObtenerMejorNombre(busqueda_por_codigo) +
                                                                ".\nDesea continuar sin asignarle un código?",
                                                                "Atención",
                                                                MessageBoxButtons.YesNo,
                                                                MessageBoxIcon.Question);
                    // A No answer stops the save; otherwise the customer is stored without the code.
                    if (resultado == DialogResult.No)
                        return false;
                }
                else
                    cliente_factura.Codigo = txtCodCliente.Text;
            }

            // The business name comes from NuevoRemito.Entidad_rsocial, not from the text box.
            cliente_factura.Rsocial = NuevoRemito.Entidad_rsocial;

            // A null condition keeps whatever Condicion_venta the object already carried.
            if (condicion_venta_cliente_factura != null)
                cliente_factura.Condicion_venta = condicion_venta_cliente_factura;

            // Convert.ToSByte on a null SelectedValue yields 0.
            cliente_factura.Tipo_inscripcion = Convert.ToSByte(cmbCondicionFiscal.SelectedValue);

            cliente_factura.Domicilio = txtDomicilio.Text;
            cliente_factura.Cod_post = txtCodPost.Text;
            cliente_factura.Localidad = cmbLocalidad.Text;
            
            // The as-check keeps the previous Provincia when nothing is selected or the item is
            // not a Provincia. The same holds for Pais below.
            if ((cmbProvincia.SelectedItem as DeltaGestion.Objetos.Provincia) != null)
                cliente_factura.Provincia = (DeltaGestion.Objetos.Provincia)cmbProvincia.SelectedItem;

            if ((cmbPais.SelectedItem as Pais) != null)
                cliente_factura.Pais = (Pais)cmbPais.SelectedItem;

            cliente_factura.Fecha_ingreso = Configuracion.FechaActual;

            EntidadNegocio.GuardarEntidad(cliente_factura);

            // Success is read from the Id that the save assigns. NuevoRemito.Entidad is replaced
            // only after that, so a failed save leaves the note's customer unchanged.
            if (cliente_factura.Id > 0)
            {
                NuevoRemito.Entidad = cliente_factura;
                return true;
            }
            else
                return (false);
        }

        private void dgDocumento_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// A Tab key press in the code box calls CerrarFormulario.
        /// </summary>
        private void txtCodCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Tab)
            {
                Configuracion.GrabarLogFacturador("text Leave", false, false);
                CerrarFormulario();
            }
        }

        /// <summary>
        /// Looks the customer up by code only when the box is not empty and its text differs from
        /// the current customer's code, so leaving the box unchanged does not reload anything.
        /// </summary>
        private void txtCodCliente_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtCodCliente.Text))
            {
                Configuracion.GrabarLogFacturador("text Leave", false, false);
                if ((NuevoRemito.Entidad == null) || (!txtCodCliente.Text.Equals(NuevoRemito.Entidad.Codigo)))
                {
                    Configuracion.GrabarLogFacturador("text Leave || entidad IDs distintos si ID no es 0", false, false);

                    DeltaGestion.Objetos.Entidad buscar_entidad = new DeltaGestion.Objetos.Entidad(txtCodCliente.Text);
                    // Reached when NuevoRemito.Entidad is null too, so its values are read only
                    // when there is one.
                    SByte temp_tipo_inscr = NuevoRemito.Entidad != null ? NuevoRemito.Entidad.Tipo_inscripcion : default(SByte);
                    DeltaGestion.Objetos.Provincia temp_provincia = NuevoRemito.Entidad != null ? NuevoRemito.Entidad.Provincia : null;

                    // When nothing matches, a stored customer (Id > 0) is replaced by the empty
                    // result so the form stops showing the old customer's data. Its fiscal type
                    // and province are copied back onto the new object before the combo is
                    // re-enabled. A customer that has not been saved is left as it is.
                    if (buscar_entidad.Id == 0)
                    {
                        Configuracion.GrabarLogFacturador("No encontró la entidad por codigo " + txtCodCliente.Text, false, false);

                        if (NuevoRemito.Entidad != null && NuevoRemito.Entidad.Id > 0)
                        {
                            NuevoRemito.Entidad = buscar_entidad;
                            LeerDatosEntidad();

                            NuevoRemito.Entidad.Tipo_inscripcion = temp_tipo_inscr;
                            NuevoRemito.Entidad.Provincia = temp_provincia;
                            HabilitarComboCondicionFiscal();
                        }
                    }
                    else
                    {
                        Configuracion.GrabarLogFacturador("Entity found. Id: " + (NuevoRemito.Entidad != null ? NuevoRemito.Entidad.Id.ToString() : "0") + ". Code: " + txtCodCliente.Text + ".", false, false);

                        // A match replaces the customer, reloads the fields and then calls
                        // editarItems. The CUIT path below does not call editarItems.
                        NuevoRemito.Entidad = buscar_entidad;
                        LeerDatosEntidad();

                        editarItems();
                    }
                }
            }
            else
            {
                Configuracion.GrabarLogFacturador("Entity found by CUIT", false, false);
            }
        }

        private void txtCUIT_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is marked handled. The search dialog opens only when the CUIT box is empty,
            // and focus then moves to the business name.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true; // para que no emita efecto sonoro
                Configuracion.GrabarLogFacturador("text Leave", false, false);
                if (string.IsNullOrEmpty(txtCUIT.Text))
                    BuscarEntidad();
                txtRSocial.Focus();
            }
        }

        /// <summary>
        /// Runs when there is no customer or the customer's CUIT, as text, differs from the box.
        /// Any exception in the whole lookup is swallowed by the outer catch, so the user sees no
        /// error.
        /// </summary>
        private void txtCUIT_Leave(object sender, EventArgs e)
        {
            Configuracion.GrabarLogFacturador("text Leave", false, false);

            try
            {
                // Reached when NuevoRemito.Entidad is null, so the next lines read
                // NuevoRemito.Entidad only when there is one.
                if ((NuevoRemito.Entidad == null) || (!Convert.ToString(NuevoRemito.Entidad.Cuit).Equals(txtCUIT.Text)))
                {
                    ContribuyenteFetcher wait = new ContribuyenteFetcher();

                    Configuracion.GrabarLogFacturador("text Leave | entidad NULL y CUITs distintos", false, false);

                    SByte temp_tipo_inscr = NuevoRemito.Entidad != null ? NuevoRemito.Entidad.Tipo_inscripcion : default(SByte);

                    DeltaGestion.Objetos.Provincia temp_provincia = null;
                    // temp_provincia falls back to the province combo when the customer has none.
                    // It is assigned before the log line, so an exception while building that
                    // message leaves the value set and is absorbed by the inner catch.
                    try
                    {
                        if (NuevoRemito.Entidad != null && NuevoRemito.Entidad.Provincia != null)
                            temp_provincia = NuevoRemito.Entidad.Provincia;
                        else
                            temp_provincia = (DeltaGestion.Objetos.Provincia)this.cmbProvincia.SelectedItem;

                        Configuracion.GrabarLogFacturador("Temp Provincia mientras busca CUIT. Tipo_inscripcion: " + Configuracion.InscripcionTributaria_AR[temp_tipo_inscr] + ". Nombre: " + temp_provincia.Nombre + ".", false, false);
                    }
                    catch { }

                    wait.cuit = 0;

                    // TryParse sets wait.cuit to 0 on failure, so text such as "20-12345678-9"
                    // gives 0 and the rest of the lookup is skipped.
                    bool cuitNumerico = long.TryParse(txtCUIT.Text, out wait.cuit);

                    if (wait.cuit > 0)
                    {
                        Configuracion.GrabarLogFacturador("CUIT separado de los extraños: " + wait.cuit.ToString() + ".", false, false);
                        DeltaGestion.Objetos.Entidad buscarEntidad = new DeltaGestion.Objetos.Entidad(wait.cuit, false, false, false, false, false);

                        if (buscarEntidad.Id == 0)
                        {
                            Configuracion.GrabarLogFacturador("No encontró la entidad por cuit " + Convert.ToString(wait.cuit), false, false);
                            // Same clearing rule as the code lookup, except that the saved
                            // province is restored only when it is not null.
                            if (NuevoRemito.Entidad != null && NuevoRemito.Entidad.Id > 0)
                            {
                                NuevoRemito.Entidad = buscarEntidad;
                                LeerDatosEntidad();

                                NuevoRemito.Entidad.Tipo_inscripcion = temp_tipo_inscr;
                                if (temp_provincia != null)
                                    NuevoRemito.Entidad.Provincia = temp_provincia;

                                HabilitarComboCondicionFiscal();
                            }

                            // The outside query runs only if focus is still on one of these entry
                            // controls.
                            if (txtCUIT.Focused || txtRSocial.Focused || txtDomicilio.Focused || txtCodPost.Focused || dgvDocumento.Focused)
                            {
                                // _ultimoCUITConsultado stops the same CUIT from being queried
                                // twice in a row.
                                if (_ultimoCUITConsultado != wait.cuit)
                                {
                                    if (Configuracion.tengoInternet)
                                    {
                                        // All three conditions must hold: a connection, exactly 11
                                        // characters in the box, and a CUIT that passes
                                        // Utils.CUITValido.
                                        if (txtCUIT.Text.Length == 11)
                                        {
                                            if (Utils.CUITValido(wait.cuit))
                                            {
                                                Cursor.Current = Cursors.WaitCursor;

                                                wait.contribuyente = new APIContribuyentePadron();

                                                wait.frmCerrando = new frmTrabajando("Consultando CUIT", 0, false);

                                                // FetchContribuyente runs on its own thread while
                                                // ShowDialog blocks this handler. The result is read
                                                // only after the dialog returns.
                                                new System.Threading.Thread(new System.Threading.ThreadStart(wait.FetchContribuyente)).Start();

                                                DialogResult resultado = wait.frmCerrando.ShowDialog(null, false);

                                                // A Cuit above 0 on the fetched object marks a
                                                // successful answer. Only then are the fields filled
                                                // and the CUIT remembered, so a failed query is
                                                // tried again on the next leave.
                                                if (wait.contribuyente.Cuit > 0)
                                                {
                                                    txtRSocial.Text = wait.contribuyente.Razon_Social;
                                                    cmbCondicionFiscal.SelectedValue = wait.contribuyente.Tipo_inscripcion;
                                                    _ultimoCUITConsultado = wait.cuit;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            Configuracion.GrabarLogFacturador("Entity found. Id: " + (NuevoRemito.Entidad != null ? NuevoRemito.Entidad.Id.ToString() : "0") + ". Code: " + txtCodCliente.Text + ".", false, false);

                            // A stored customer found by CUIT replaces the current one and the
                            // fields are reloaded from it.
                            NuevoRemito.Entidad = buscarEntidad;
                            LeerDatosEntidad();
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Opens the search form modally. The chosen customer arrives through the
        /// entidadSeleccionada event rather than through the dialog result.
        /// </summary>
        private void BuscarEntidad()
        {
            Configuracion.GrabarLogFacturador("Entidad buscada por CUIT", false, false);
            frmBuscarEntidad frmBuscar = new frmBuscarEntidad();
            frmBuscar.entidadSeleccionada += new frmBuscarEntidad._entidadSeleccionada(frmBuscar_entidadSeleccionada);
            DialogResult result = frmBuscar.ShowDialog(null, false);
        }

        /// <summary>
        /// Selections with Id 0 are ignored. Any other selection is cast to Entidad, becomes the
        /// note's customer and is loaded into the form.
        /// </summary>
        private void frmBuscar_entidadSeleccionada(IEntidad entidad)
        {
            if (entidad.Id > 0)
            {
                NuevoRemito.Entidad = (DeltaGestion.Objetos.Entidad)entidad;
                LeerDatosEntidad();
            }
        }
    }
}
