/*
 * Lets the user view and edit the company parameters held in the shared Configuracion.Parametros
 * object. Modificar works as a toggle: the first call switches the form into edit mode, and the
 * next call validates the CUIT and province, copies every control into Configuracion.Parametros,
 * saves the API settings as their own record, then saves the parameters and reloads the form.
 * Cancel either throws away edits by reloading or closes the form. Closing detaches the
 * parametrosCargados handler and clears _instance. Small handlers cover the Enter key and the text
 * box colours for read-only and editable states.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmParametrosEmpresa : FormEx
    {
        private void Modificar()
        {
            if (modificandoABM)
            {
                try
                {
                    long cuit;
                    // If the text does not parse, cuit stays 0, and 0 is the value CUITValido then
                    // checks.
                    Boolean esCuit = Int64.TryParse(txtCUIT.Text, out cuit);
                    if (!Utils.CUITValido(cuit))
                    {
                        DialogResult res = Mensaje.Advertencia(this, Mensaje.CUITNoValido, Mensaje.Atencion,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Index 0 is taken to mean that no province has been chosen.
                    if(cmbProvincia.SelectedIndex == 0)
                    {
                        DialogResult res = Mensaje.Advertencia(this, Mensaje.SelecProvincia, Mensaje.Atencion,
                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Edit mode is switched off before the values are copied. Any failure after
                    // this point is reported by the outer catch, which returns the form to edit
                    // mode.
                    EstadoABM(false);
                    Configuracion.Parametros.Cuit = cuit;
                    // Convert.ToSByte returns 0 for a null SelectedValue and throws
                    // OverflowException for values outside -128..127; that exception reaches the
                    // outer catch.
                    Configuracion.Parametros.Inscripcion = Convert.ToSByte(cmbInscripcion.SelectedValue);
                    Configuracion.Parametros.Rsocial = txtRSocial.Text.Trim();
                    Configuracion.Parametros.Fantasia = txtNombreFantasia.Text.Trim();
                    Configuracion.Parametros.Ingresos_brutos = txtIngresosBrutos.Text;
                    Configuracion.Parametros.Domicilio = txtDomicilio.Text.Trim();
                    Configuracion.Parametros.Localidad = txtLocalidad.Text.Trim();
                    Configuracion.Parametros.Provincia = cmbProvincia.Text;
                    Configuracion.Parametros.Pais = Convert.ToSByte(cmbPais.SelectedValue);
                    Configuracion.Parametros.Decimales_n = Convert.ToInt16(numDecimalesN.Value);
                    Configuracion.Parametros.Decimales_p = Convert.ToInt16(numDecimalesP.Value);
                    Configuracion.Parametros.Rg_5003 = chkRG5003.Checked;
                    Configuracion.Parametros.Rg_5614 = chkRG5614.Checked;
                    Configuracion.Parametros.VerificarDomicilioCUIT = chkVerificarDomicilioCUIT.Checked;
                    Configuracion.Parametros.Nombre_lista_maestra = txtNombreAlternativoLista.Text.Trim();
                    Configuracion.Parametros.Facturacion_recurrentes_automatica = chkFacturaRecurrentesAutomaticamente.Checked;

                    //Parámetros obligación de informar UIF
                    Configuracion.Parametros.Uif_validar_monto = chkUIFValidarVentasSuperioresA.Checked;
                    Decimal monto = 0;
                    // When the amount text does not parse, Uif_monto keeps its earlier value and
                    // is not set to 0.
                    if (Decimal.TryParse(txtUIFMonto.Text, out monto))
                    {
                        Configuracion.Parametros.Uif_monto = monto;
                    }
                    Configuracion.Parametros.Uif_cant_ventas = Convert.ToInt16(numUIFCantidadVentas.Value);
                    Configuracion.Parametros.Uif_cant_dias = Convert.ToInt16(numUIFCantidadDias.Value);
                    
                    if (dtpInicioActividades.Value != null && dtpInicioActividades.Value != DateTime.MinValue)
                    {
                        Configuracion.Parametros.Inicio_actividades = dtpInicioActividades.Value;
                    }

                    //Actualiza Parámetros API
                    try
                    {
                        // Loads the API record for the current company by Id_empresa, so the
                        // fields below overwrite that record and do not create a second one.
                        ParametrosAPI parAPI = ParametrosAPINegocio.ObtenerParametrosAPI(new ParametrosAPI(), ParametrosAPINegocio.ObtenerParametrosAPIPor.IdEmpresa, Configuracion.Parametros.Id_empresa);
                        parAPI.Usuario = txtUsuarioAPI.Text;
                        // The key is stored as returned by Utils.eText, not as the raw text typed
                        // in the box.
                        parAPI.Clave = Utils.eText(txtClaveAPI.Text);
                        parAPI.Sinc_Entidades = chkAPISincEntidades.Checked;
                        parAPI.Sinc_Articulos = chkAPISincArticulos.Checked;
                        parAPI.Sinc_Facturas = chkAPISincFacturas.Checked;
                        parAPI.Sinc_Recibos = chkAPISincRecibos.Checked;
                        // A failure anywhere in this block is swallowed by the empty catch, so the
                        // company parameters below are still saved.
                        int result = ParametrosAPINegocio.GuardarParametrosAPI(parAPI);
                    }
                    catch
                    {
                    }


                    // Saving comes after all fields are copied; reloading right after makes the
                    // controls show the values as they were stored.
                    Configuracion.GuardarParametros(true);
                    CargarParametros(true);
                }
                catch (Exception ex)
                {
                    // Failed validation of input, conversion or saving ends here, and the user
                    // gets the exception text.
                    Mensaje.Advertencia(this, ex.Message, Mensaje.Atencion,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EstadoABM(true);
                }
            }
            else
            {
                // Outside edit mode, the same call only unlocks the controls for editing.
                EstadoABM(true);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (modificandoABM)
            {
                 EstadoABM(false);
                // Reloading with false puts back the stored values, dropping any unsaved edits.
                CargarParametros(false);
            }
            else
            {
                this.Close();
            }
        }

        private void ParametrosEmpresa_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaching the handler stops Configuracion from calling back into this closed form
            // when parameters are loaded again.
            Configuracion.parametrosCargados -= new Configuracion._parametrosCargados(Configuracion_parametrosCargados);
            _instance = null;
        }

        private void ultimoCampo_Keypress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, so pressing it in the last field starts the same save path as
            // the modify button.
            if (e.KeyChar == 13)
            {
                Modificar();
            }
        }

        private void dtpInicioActividades_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                // Marking the key handled suppresses the default Enter behaviour, and sending Tab
                // moves focus to the next control.
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        private void txtReadOnlyChanged(object sender, EventArgs e)
        {
            // The cast assumes the handler is attached only to TextBoxEx controls, and any other
            // sender throws InvalidCastException.
            TextBoxEx txt = (TextBoxEx)sender;

            if (txt.ReadOnly)
            {
                // With default colours and the box read-only, BackColor is left as it is.
                if (!Configuracion.UsaColoresDefecto)
                    txt.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
            }
            else
            {
                if (Configuracion.UsaColoresDefecto)
                    txt.BackColor = SystemColors.Window;
                else
                    txt.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is disposed only on an explicit dispose and not from a finalizer, and
                // it is checked for null because it may never have been created.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
