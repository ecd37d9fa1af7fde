/*
 * Fills the remito form's customer fields from NuevoRemito.Entidad, lets the user cycle the point
 * of sale, and keeps the province code box and province combo in step. NuevoRemito and the
 * puntos_de_venta list are shared state that these handlers both read and change. Changing the
 * point of sale runs in a fixed order: CambiarPuntoVenta sets NuevoRemito.Punto_venta, then
 * actualizarTipoEmision refreshes the label, icon and buttons, and it calls actualizarTextoVentana
 * to rebuild the window title. Several methods can dispose the form, or can swallow exceptions and
 * leave the controls partly updated.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : FormEx
    {
        #region EventosPropios

        #region Entidad

        /// <summary>
        /// A saved entity (Id above zero) locks the fiscal condition combo to its Tipo_inscripcion,
        /// while a new entity leaves it editable. Any exception inside the try is swallowed, so
        /// controls after the failing line keep their earlier values.
        /// </summary>
        private void LeerDatosEntidad()
        {
            Configuracion.GrabarLogFacturador("Entro evento LeerDatosEntidad", false, false);
            if(NuevoRemito.Entidad.Id > 0)
            {
                DeshabilitarComboCondicionFiscal(NuevoRemito.Entidad.Tipo_inscripcion);
            }else
            {
                HabilitarComboCondicionFiscal();
            }
            try
            {
                txtCodCliente.Text = NuevoRemito.Entidad.Codigo;
                if (NuevoRemito.Entidad.Cuit>0)
                {
                    // The property is copied into a local because CUITMask takes a ref argument. A
                    // zero or negative CUIT shows an empty box.
                    long cuit = NuevoRemito.Entidad.Cuit;
                    txtCUIT.Text = Utils.CUITMask(ref cuit);
                }else
                {
                    txtCUIT.Text = string.Empty;
                }
                txtRSocial.Text = NuevoRemito.Entidad.Rsocial;
                cmbCondicionFiscal.Sel<int>(NuevoRemito.Entidad.Tipo_inscripcion);
                txtDomicilio.Text = NuevoRemito.Entidad.Domicilio;
                // SetearDiscriminacionIVA runs before the copy, so the remito takes the flag
                // computed from the entity's current data.
                NuevoRemito.Entidad.SetearDiscriminacionIVA();
                NuevoRemito.Iva_discriminado = NuevoRemito.Entidad.Iva_discriminado;
                if (!Utils.IsNull(NuevoRemito.Entidad.Localidad))
                {
                    cmbLocalidad.Text = NuevoRemito.Entidad.Localidad;
                }else
                {
                    cmbLocalidad.Text = string.Empty;
                }
                if (!Utils.IsNull(NuevoRemito.Entidad.Cod_post))
                {
                    txtCodPost.Text = NuevoRemito.Entidad.Cod_post;
                }else
                {
                    txtCodPost.Text = string.Empty;
                }
                // Province and country are only written when present. When they are null, the
                // previous code text and combo selection stay on screen.
                if (NuevoRemito.Entidad.Provincia != null)
                {
                    txtCodProv.Text = NuevoRemito.Entidad.Provincia.Codigo;
                    cmbProvincia.Sel<int>(NuevoRemito.Entidad.Provincia.Id);
                }
                if (NuevoRemito.Entidad.Pais != null)
                {
                    txtCodPais.Text = NuevoRemito.Entidad.Pais.Codigo;
                    cmbPais.Sel<int>(NuevoRemito.Entidad.Pais.Id);
                }
                if (NuevoRemito.Entidad.Condicion_venta != null)
                {
                    if (NuevoRemito.Entidad.Condicion_venta.Id > 0)
                    {
                        cmbCondicionVenta.Sel<int>(NuevoRemito.Entidad.Condicion_venta.Id);
                    }
                }
                // Once the combo holds a non-empty selection whose id is above zero, its display
                // text is set to the literal "Contado".
                if (!Utils.IsNull(cmbCondicionVenta.Sel<string>()))
                {
                    if (cmbCondicionVenta.Sel<int>() > 0)
                    {
                        cmbCondicionVenta.Text = "Contado";
                    }
                }
            }
            catch
            { }
        }
        
        #endregion Entidad

        #region DetalleFactura

        /// <summary>
        /// The cell's value is unboxed to short, so it must hold a boxed short for the cast to
        /// succeed. It is compared with each item's Id and the first match is returned. If nothing
        /// matches, a new default UnidadMedida is returned instead of null.
        /// </summary>
        private UnidadMedida UnidadSeleccionada(DataGridViewCell celda)
        {
            UnidadMedida um = new UnidadMedida();
            foreach (UnidadMedida u in ((DataGridViewComboBoxCell)celda).Items)
            {
                if ((short)celda.Value == u.Id)
                {
                    um = u;
                    break;
                }
            }
            return um;
        }

        /// <summary>
        /// Enter (char 13) is consumed. With a saved entity it goes straight to item editing, and
        /// otherwise it tabs to the next control.
        /// </summary>
        private void cmbCondicionVenta_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                if (NuevoRemito.Entidad.Id > 0 )
                {
                    editarItems();
                }
                else
                {
                    SendKeys.Send("{TAB}");
                }
            }
        }
        #endregion DetalleFactura
        #region Principal

        private void btnPuntoVenta_Click(object sender, EventArgs e)
        {
            CambiarPuntoVenta();
        }

        /// <summary>
        /// Moves to the next point of sale in list order and wraps around at the end. For example,
        /// with three points, index 2 goes to 0 and index 0 goes to 1. If the current number is not
        /// in the list, FindIndex gives -1, which becomes 0, the first point.
        /// </summary>
        private void CambiarPuntoVenta()
        {
            // With fewer than two points there is nothing to cycle, so it warns and leaves
            // Punto_venta unchanged.
            if (puntos_de_venta.Count < 2)
            {
                MessageBox.Show(@"El punto de venta seleccionado ==> ("
                    + NuevoRemito.Punto_venta.Tipo_emision_desc +
                    ") NO PUEDE SER CAMBIADO por que no tiene los datos correctos (tipo factura por defecto, alguna estï¿½ deshabilitada)", "No se       cambiï¿½ el Punto de Venta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int sig = puntos_de_venta.FindIndex(a => a.Numero == NuevoRemito.Punto_venta.Numero);
            if (sig == puntos_de_venta.Count - 1)
            {
                sig = 0;
            }else
            {
                sig += 1;
            }
            NuevoRemito.Punto_venta = puntos_de_venta[sig];
            actualizarTipoEmision();
        }
        /// <summary>
        /// A nonzero Configuracion.Pais, or fewer than two points of sale, shows a warning and
        /// disposes the form before any control is touched. Otherwise it refreshes the
        /// point-of-sale label, the window title, the buttons and the icon for the current emission
        /// type.
        /// </summary>
        private void actualizarTipoEmision()
        {
            if (Configuracion.Pais != 0)
            {
                var args = new string[4];
                args[0] = "ï¿½Estï¿½ seguro que desea realizar los comprobantes MANUALES?";
                // Configuracion.Pais is used as the index into Paises_Sistema to name the
                // configured country in the message.
                args[1] = Configuracion.Paises_Sistema[Configuracion.Pais];
                args[2] = string.Format("El sistema se configurï¿½ para emitir documentos electrï¿½nicos");
                args[3] = string.Format("No se doy que hoy en dï¿½a un cliente no aceptaria un documento MANUAL");
                var opt = MessageBox.Show(string.Join("\r\n", args), "Atenciï¿½n", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The form is disposed and the method returns so its controls are not touched
                // afterwards.
                this.Dispose();
                return;
            }
            if (puntos_de_venta.Count < 2)
            {
                var opt = MessageBox.Show(@"Debe habilitar mï¿½s de un punto de venta", "Atenciï¿½n", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Dispose();
                return;
            }
            lblPuntoVenta.Text = @"Nï¿½ " + NuevoRemito.Punto_venta.Numero.Fill('0', 4) + " (" + NuevoRemito.Punto_venta.Tipo_emision_desc + ")";
            actualizarTextoVentana();
            // The button only takes focus the first time the group box becomes visible, so later
            // refreshes do not steal focus.
            if (puntos_de_venta.Count > 1)
            {
                if (!gbxPuntoVenta.Visible)
                {
                    gbxPuntoVenta.Visible = true;
                    btnPuntoVenta.Visible = true;
                    btnPuntoVenta.Focus();
                }
            }else if (puntos_de_venta.Count == 1)
            {
                if (puntos_de_venta.Last().Tipo_emision == 5)
                {
                    gbxPuntoVenta.Visible = false;
                    picPuntoVenta.Top = picPuntoVenta.Top + 5;
                    lblPuntoVenta.Top = lblPuntoVenta.Top + 5;
                }
            }
            // A saved remito (Id above zero) hides the point-of-sale controls, so its point cannot
            // be changed after the visibility set above.
            if (NuevoRemito.Id > 0)
            {
                gbxPuntoVenta.Visible = false;
                btnPuntoVenta.Visible = false;
            }
            chkA4Completa.Visible = false;
            // Emission types outside 0 to 3 match no case and keep whatever image was shown
            // before.
            switch (NuevoRemito.Punto_venta.Tipo_emision)
            {
                case 1://ELECTRONICO
                    picPuntoVenta.Image = Properties.Resources.factura_electronica32x32;
                    break;
                case 3://MANUAL
                    picPuntoVenta.Image = Properties.Resources.imprimir32x32;
                    break;
                case 0://FISCAL
                    picPuntoVenta.Image = Properties.Resources.factura_fiscal32x32;
                    break;
                case 2://PREIMPRESO
                    picPuntoVenta.Image = Properties.Resources.factura_preimpresa32x32;
                    break;
            }
        }

        /// <summary>
        /// The title is built from the document type, then the emission description when a point of
        /// sale is set. For AFIP concepts 2, 3 and 4, the service period is added. Exceptions are
        /// swallowed, so the title may stop partway.
        /// </summary>
        private void actualizarTextoVentana()
        {
            try
            {
                this.Text = "&Comprobante Nro. - " + NuevoRemito.Tipo_docum_desc;
                if (NuevoRemito.Punto_venta != null)
                {
                    this.Text = this.Text + @" - " + NuevoRemito.Punto_venta.Tipo_emision_desc;
                }
                switch (NuevoRemito.Concepto_AFIP_FE)
                {
                    case 2:
                    case 3:
                    case 4:
                        // DateTime.MinValue marks that no service period was entered, so the date
                        // range is left out.
                        if (NuevoRemito.Servicio_desde != DateTime.MinValue)
                            this.Text = this.Text + " (Serv. y/o Productos desde " + Utils.DateTime2ArgDate(NuevoRemito.Servicio_desde) + " hasta " + Utils.DateTime2ArgDate(NuevoRemito.Servicio_hasta) + ")";
                        break;
                }
            }
            catch
            { }
        }
        #endregion Principal

        #region EventosEntidad

        /// <summary>
        /// Double-clicking the code box and double-clicking the CUIT box open the same entity
        /// search.
        /// </summary>
        private void txtCodCliente_DoubleClick(object sender, EventArgs e)
        {
            Configuracion.GrabarLogFacturador("Evento txtCodCliente_DoubleClick", false, false);
            BuscarEntidad();
        }

        private void txtCUIT_DoubleClick(object sender, EventArgs e)
        {
            Configuracion.GrabarLogFacturador("Entro evento txtCUIT_DoubleClick", false, false);
            BuscarEntidad();
        }

        /// <summary>
        /// Para buscar una provincia tipeando el cï¿½digo
        /// </summary>
        private void txtCodProv_KeyPress(object sender, KeyPressEventArgs e)
        {
            // On Enter, the typed code is looked up within the country selected in cmbPais. When
            // the result has an Id above zero, the code is uppercased, the matching province is
            // selected and focus tabs on. Otherwise a warning is shown and focus returns to the
            // box.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                Provincia prov = TablasGeneralesNegocio.ObtenerProvincia(new Provincia { Codigo = txtCodProv.Text, Pais = new Pais(cmbPais.Sel<sbyte>()) }, TablasGeneralesNegocio.ObtenerProvinciasPor.Codigo);
                if (prov.Id > 0)
                {
                    txtCodProv.Text = txtCodProv.Text.ToUpper();
                    cmbProvincia.Sel<int>(prov.Id);
                    SendKeys.Send("{TAB}");
                }else
                {
                    DialogResult op = MessageBox.Show("Provincia no encontrada", "Atenciï¿½n", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCodProv.Focus();
                }
            }
        }
        private void txtCodProv_GotFocus(object sender, EventArgs e)
        {
            // Selecting all the text means a new keystroke replaces the old code instead of adding
            // to it.
            txtCodProv.SelectAll();
        }
        private void cmbProvincia_SelectedValueChanged(object sender, EventArgs e)
        {
            SetearCodigoProvincia();
        }
        private void cmbProvincia_KeyPress(object sender, KeyPressEventArgs e)
        {
            SetearCodigoProvincia();
        }
        /// <summary>
        /// Copies the selected province's code into txtCodProv. A null selection, or an item that
        /// is not a Provincia, leaves the text untouched.
        /// </summary>
        private void SetearCodigoProvincia()
        {
            if (cmbProvincia.SelectedItem != null)
            {
                if ((cmbProvincia.SelectedItem as Provincia) != null)
                {
                    txtCodProv.Text = ((Provincia)cmbProvincia.SelectedItem).Codigo;
                }
            }
        }
        #endregion EventosEntidad
        #endregion EventosPropios
    }
}
