/*
 * Handles the supplier side of a new purchase document: resolving a typed CUIT to a stored entity,
 * loading that entity into the form, and refreshing IVA handling when the fiscal condition
 * changes. Every path funnels through NuevoDocumento.Entidad: the CUIT box's Leave handler or the
 * search dialog's selection event replaces it, then LeerDatosEntidad copies it into the controls
 * and recalculates totals. Most steps sit inside empty catch blocks, so a failure partway leaves
 * the form as far as it got without any message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.GUI;
using DeltaGestion.Objetos;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Management;
using Microsoft.Win32;
using System.Net.Cache;
using System.Web;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using DeltaGestion.Negocio;
using System.IO.Ports;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        #region Entidad

        private void txtCUIT_Leave(object sender, EventArgs e)
        {
            // Leaving the box does nothing while alerts are suppressed, while validation of the
            // focused control fails, or once closing has been confirmed.
            if (_cancelar_alertas) return;
            if (!this.Validate()) return;
            if (cerrar_confirmado) return;

            Configuracion.GrabarLogFacturador("BuscarCliente");
            // Stays true only when no entity was loaded here, which lets the second block move
            // focus onward for an entity that was already valid.
            bool actualizar_entidad = true;

            try
            {
                // Runs when the stored entity is missing or its CUIT differs from the box. A null
                // Entidad still gets a lookup.
                if (NuevoDocumento.Entidad == null || NuevoDocumento.Entidad.Cuit.ToString() != txtCUIT.Text)
                {
                    Configuracion.GrabarLogFacturador("entidad==null||Cuit!=txtCUIT");
                    sbyte tipo = NuevoDocumento.Entidad != null ? NuevoDocumento.Entidad.Tipo_inscripcion : default(sbyte);
                    Provincia provincia = null;
                    try
                    {
                        // With a null Entidad this access throws, and the empty catch leaves
                        // provincia null, so the previous province is only carried over when an
                        // entity existed.
                        if (NuevoDocumento.Entidad.Provincia != null)
                            provincia = NuevoDocumento.Entidad.Provincia;

                        if (provincia != null)
                        {
                            string[] logstr1 = { "BuscarCliente_", Configuracion.InscripcionTributaria_AR[tipo], "_", provincia.Nombre, "_" };
                            Configuracion.GrabarLogFacturador(String.Concat(logstr1));
                        }
                    }
                    catch { }

                    long enteroCuit = 0;
                    // Text that is not a plain number, such as a CUIT typed with dashes, parses to
                    // 0 and skips the lookup entirely.
                    long.TryParse(txtCUIT.Text, out enteroCuit);
                    if (enteroCuit > 0)
                    {
                        Configuracion.GrabarLogFacturador("BuscarCuit_" + enteroCuit.ToString() + "_");

                        Entidad entidad = new Entidad(enteroCuit, true, true, true, true, true);
                        // An Id of 0 is how this code treats a CUIT with no stored entity.
                        if (entidad.Id == 0)
                        {
                            Configuracion.GrabarLogFacturador("EntidadNoEncontrada " + enteroCuit.ToString());
                            // If a real entity was loaded before, it is swapped for a blank one so
                            // the form no longer shows the old supplier's data.
                            if (NuevoDocumento.Entidad != null && NuevoDocumento.Entidad.Id > 0)
                            {
                                NuevoDocumento.Entidad = new Entidad();
                                LeerDatosEntidad();
                                actualizar_entidad = false;
                                // LeerDatosEntidad rewrote the CUIT box from the blank entity, so
                                // the typed number is put back, and the previous inscription type
                                // and province are carried onto the blank entity.
                                txtCUIT.Text = enteroCuit.ToString();
                                NuevoDocumento.Entidad.Tipo_inscripcion = tipo;
                                if (provincia != null)
                                {
                                    NuevoDocumento.Entidad.Provincia = provincia;
                                }
                            }
                            DialogResult resp = MessageBox.Show(this, "EntidadNoEncontrada " + this.txtCUIT.Text + " - " + Environment.NewLine + Environment.NewLine + "BusquedaCliente", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Selecting the text and refocusing lets the user correct the CUIT
                            // straight away.
                            txtCUIT.SelectAll();
                            txtCUIT.Focus();
                        }
                        else
                        {
                            Configuracion.GrabarLogFacturador("entidadBD==" + (NuevoDocumento.Entidad != null ? NuevoDocumento.Entidad.Id.ToString() : string.Empty) + " (" + this.txtCodProvedoor.Text + ")");
                            // The found entity replaces the document's one before
                            // LeerDatosEntidad, which reads from NuevoDocumento.Entidad.
                            NuevoDocumento.Entidad = entidad;
                            LeerDatosEntidad();
                            actualizar_entidad = false;
                        }
                    }
                }
            }
            catch { }

            try
            {
                if (actualizar_entidad)
                {
                    // Reached when the CUIT was unchanged or nothing was loaded; focus moves to
                    // the date only for a stored entity, and a null Entidad throws into the empty
                    // catch.
                    if (NuevoDocumento.Entidad.Id > 0)
                    {
                        dtpFechaComprobante.Focus();
                    }
                }
            }
            catch { }

        }

        #endregion

        private void RestablecerLabelPercepciones()
        {
            // Resets only when the text or colour differs from the default, so repeated calls
            // leave the controls untouched.
            if (this.lblPercepciones.Text != Constantes.PERCEPCIONES || this.lblPercepciones.ForeColor != SystemColors.ControlText)
            {
                this.lblPercepciones.ForeColor = SystemColors.ControlText;
                this.txtPercepciones.ForeColor = SystemColors.WindowText;
                this.lblPercepciones.Text = Constantes.PERCEPCIONES;
            }
        }

        private void BuscarEntidad()
        {
            Configuracion.GrabarLogFacturador("BuscarEntidad");
            frmBuscarEntidad frmBuscar = new frmBuscarEntidad();
            // The handler is attached before the dialog opens because the chosen entity arrives
            // through this event, not through the dialog result.
            frmBuscar.entidadSeleccionada += new frmBuscarEntidad._entidadSeleccionada(frmBuscar_entidadSeleccionada);
            DialogResult res = frmBuscar.ShowDialog(null, true);
        }

        void frmBuscar_entidadSeleccionada(IEntidad entidad)
        {
            // A selection with Id 0 or less is ignored and the current entity stays.
            if (entidad.Id > 0)
            {
                // The cast assumes the dialog hands back the concrete Entidad type.
                NuevoDocumento.Entidad = (Entidad)entidad;
                LeerDatosEntidad();
            }
        }

        private void LeerDatosEntidad()
        {
            Configuracion.GrabarLogFacturador("LeerDatosEntidad");

            try
            {
                this.txtCodProvedoor.Text = NuevoDocumento.Entidad.Codigo;
                if (NuevoDocumento.Entidad.Cuit > 0)
                {
                    this.txtCUIT.Text = NuevoDocumento.Entidad.Cuit.ToString();
                }
                else
                {
                    this.txtCUIT.Text = string.Empty;
                }

                this.txtRSocial.Text = NuevoDocumento.Entidad.Rsocial;
                // Called directly so IVA discrimination is recomputed for the new entity before
                // prices and totals are refreshed.
                cmbCondicionFiscal_SelectedValueChanged(null, EventArgs.Empty);
                NuevoDocumento.Entidad.SetearDiscriminacionIVA(documento_incluye_impuestos, false);
                if (NuevoDocumento.Entidad.Condicion_venta != null)
                {
                    if (NuevoDocumento.Entidad.Condicion_venta.Id > 0)
                    {
                        this.cmbCondicionVenta.SelectedValue = NuevoDocumento.Entidad.Condicion_venta.Id;
                    }
                }
                // When the entity has no sale condition, or its Id matches no item, the combo
                // falls back to its first entry.
                if (string.IsNullOrEmpty(cmbCondicionVenta.Text))
                {
                    if (cmbCondicionVenta.Items.Count > 0)
                    {
                        cmbCondicionVenta.SelectedIndex = 0;
                    }
                }
                if (NuevoDocumento.Entidad.Descuento != 0)
                {
                    // A nonzero entity discount is applied to the document as a percentage.
                    actualizarDescuento(frmDescuentoDocumento.TipoDescuento.porcentual, NuevoDocumento.Entidad.Descuento, 0, omitir_individuales, false);
                }
                // Totals are recalculated last so they include the discount and IVA settings set
                // above.
                calcularTotales();
                bool grabar_infotec = VerificarComprobanteExistente();


            }
            catch { }
        }


        DeltaGestion.Objetos.UnidadMedida UnidadSeleccionada(DataGridViewCell celda)
        {
            UnidadMedida retValue = null;
            // Scans the cell's combo items for the unit whose Id equals the cell value; returns
            // null when none matches.
            foreach (UnidadMedida uni in ((DataGridViewComboBoxCell)celda).Items)
            {
                // The cast requires the cell value to be a boxed short; any other type throws
                // InvalidCastException.
                if ((short)celda.Value == uni.Id)
                {
                    retValue = uni;
                    break;
                }
            }
            return retValue;
        }

        private void cmbCondicionVenta_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (13) is swallowed and turned into Tab, so it moves to the next field instead
            // of being handled by the combo.
            if ((int)e.KeyChar == 13)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        private void cmbCondicionFiscal_SelectedValueChanged(object sender, EventArgs e)
        {
            if (NuevoDocumento != null)
            {
                if (NuevoDocumento.Entidad != null)
                {
                    // Only a stored entity (Id above 0) triggers the IVA recalculation.
                    if (NuevoDocumento.Entidad.Id > 0)
                    {
                        Configuracion.GrabarLogFacturador("cmbCondicionFiscal_SelectedValueChanged");
                        if (DocumentoNegocio.puedoDiscriminarIVA(false, _nombreModulo))
                        {

                            Configuracion.GrabarLogFacturador("puedoDiscriminarIVA(documento_incluye_impuestos)");
                            Configuracion.GrabarLogFacturador("txtTipoInscripcion.Text " + Configuracion.InscripcionTributaria_AR[NuevoDocumento.Entidad.Tipo_inscripcion]);
                            NuevoDocumento.Entidad.Tipo_inscripcion = NuevoDocumento.Entidad.Tipo_inscripcion;
                            NuevoDocumento.Entidad.SetearDiscriminacionIVA(documento_incluye_impuestos, false);
                            // IVA and tributes are recomposed only when the document's
                            // discrimination flag actually changes, avoiding a full recalculation
                            // otherwise.
                            if (NuevoDocumento.Iva_discriminado != NuevoDocumento.Entidad.Iva_discriminado)
                            {
                                NuevoDocumento.Iva_discriminado = NuevoDocumento.Entidad.Iva_discriminado;
                                RecomponerIVAyTributos();
                            }


                        }
                        // Runs whether or not IVA can be discriminated.
                        LabelImpuestosInternos();
                    }
                }
            }

        }



    }
}
