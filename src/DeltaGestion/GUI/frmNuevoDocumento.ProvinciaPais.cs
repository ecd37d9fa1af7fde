/*
 * Drives part of the new-document form: it keeps the window title in step with the document's
 * type, point of sale and service period, and keeps the province and country code boxes and their
 * combo boxes in sync in both directions. It also opens the payment dialog and shows the payment
 * total, asks for service dates when a service concept is chosen, and chains the order search
 * dialog into the order delivery dialog. These handlers share NuevoDocumento and the flags
 * se_genero_pago_automatico, _anteriorTipoFacturaEraServicio, _facturaServicioTriggered and
 * _omitir_solicitud_fechas, which decide whether the service-date dialog opens.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Collections.Generic;
using static Utils;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        /// <summary>
        /// Builds the title from scratch on each call, so repeated calls do not stack suffixes; any
        /// exception is swallowed and leaves the title as far as it got.
        /// </summary>
        void actualizarTextoVentana()
        {
            try
            {
                this.Text = "Nuevo " + NuevoDocumento.Tipo_docum_desc;
                if (NuevoDocumento.Punto_venta != null)
                    this.Text = this.Text + " - " + NuevoDocumento.Punto_venta.Tipo_emision_desc;
                // The date range is appended only for concept codes 2 through 4, and only once
                // Servicio_desde has moved past DateTime.MinValue, giving "... del <desde> al
                // <hasta>".
                if (NuevoDocumento.Concepto_AFIP_FE >= 2 && NuevoDocumento.Concepto_AFIP_FE <= 4)
                    if (NuevoDocumento.Servicio_desde > DateTime.MinValue)
                        this.Text = String.Format("{0} del {1} al {2}", this.Text, Utils.DateTime2ArgDate(NuevoDocumento.Servicio_desde), Utils.DateTime2ArgDate(NuevoDocumento.Servicio_hasta));
            }
            catch { };
            
        }

        private void LanzarDocumentoGrabado()
        {
            // Raises documentoGrabado with the current document only when something has
            // subscribed.
            if (documentoGrabado != null)
                documentoGrabado(this.NuevoDocumento);
        }

        private void txtCodCliente_DoubleClick(object sender, EventArgs e)
        {
            Configuracion.GrabarLogFacturador("Doble click en Código de Cliente", false, false);
            BuscarEntidad();
        }

        private void txtCUIT_DoubleClick(object sender, EventArgs e)
        {
            Configuracion.GrabarLogFacturador("Doble click en CUIT", false, false);
            BuscarEntidad();
        }

        private void txtCodProv_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                // Looks the typed code up within the country whose id dePaises resolves from the
                // country combo's text.
                Provincia prov = TablasGeneralesNegocio.ObtenerProvincia(new Provincia() { Codigo = txtCodProv.Text, Pais = new Pais(dePaises.Id_registro(cmbPais.Text)) }, TablasGeneralesNegocio.ObtenerProvinciasPor.Codigo);
                if (prov.Id > 0)
                {
                    txtCodProv.Text = dePaises.Mostrar_codigo(txtCodProv.Text);
                    // Setting SelectedValue raises cmbProvincia_SelectedValueChanged, which
                    // rewrites the code box and runs RevisarAlicuota.
                    cmbProvincia.SelectedValue = prov.Id;
                }
                else
                {
                    // Whatever the answer, focus returns to the code box and the combo selection
                    // stays as it was.
                    DialogResult dr = MessageBox.Show("La provincia no esta cargado en la base. El Cliente no sera guardado con esta provincia. Continuar?", "Comprar a trav医", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    txtCodProv.Focus();
                }
            }
        }

        private void txtCodProv_GotFocus(object sender, EventArgs e)
        {
            // Selecting everything lets a new code replace the old one as it is typed.
            txtCodProv.SelectAll();
        }

        private void cmbProvincia_SelectedValueChanged(object sender, EventArgs e)
        {
            SetearCodigoProvincia();
            RevisarAlicuota();
        }

        private void cmbProvincia_KeyPress(object sender, KeyPressEventArgs e)
        {
            SetearCodigoProvincia();
        }

        private void SetearCodigoProvincia()
        {
            if (cmbProvincia.SelectedItem != null)
            {

                // Only a Provincia item writes its code, so any other kind of item leaves the text
                // box unchanged.
                if ((cmbProvincia.SelectedItem as Provincia) != null)
                    txtCodProv.Text = ((Provincia)cmbProvincia.SelectedItem).Codigo;
            }
        }

        private void txtCodPais_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                Pais pais = TablasGeneralesNegocio.ObtenerPais(new Pais() { Codigo = txtCodPais.Text }, TablasGeneralesNegocio.ObtenerPaisesPor.Codigo);
                if (pais.Id > 0)
                {
                    txtCodPais.Text = dePaises.Mostrar_codigo(txtCodPais.Text);
                    // As with provinces, this raises cmbPais_SelectedValueChanged, which writes
                    // the country's own code back into the box.
                    cmbPais.SelectedValue = pais.Id;
                }
                else
                {
                    // The answer is not acted on, and focus goes back to the country code box.
                    DialogResult dr = MessageBox.Show("El Pais indicado no figura en nuestra base de datos.\n\n¿Desea indicar uno nuevo?", "Atencion", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    txtCodPais.Focus();
                    
                }
            }
        }

        private void txtCodPais_GotFocus(object sender, EventArgs e)
        {
            txtCodPais.SelectAll();
        }

        private void cmbPais_SelectedValueChanged(object sender, EventArgs e)
        {
            SetearCodigoPais();
        }

        private void SetearCodigoPais()
        {
            if (cmbPais.SelectedItem != null)
            {
                if ((cmbPais.SelectedItem as Pais) != null)
                    txtCodPais.Text = ((Pais)cmbPais.SelectedItem).Codigo;
            }
        }

        private void btnRecibo_Click(object sender, EventArgs e)
        {
            btnGrabarDocumento.Focus();
            FormularioPago();
        }

        private void FormularioPago()
        {
            // Document types that take no receipt return here without opening the dialog.
            if (!tipo_documento_acepta_recibo) return;
            
            // An automatic payment is replaced by an empty list so the dialog starts blank, and
            // clearing the flag keeps payments the user enters on later openings.
            if (se_genero_pago_automatico) // Se resetean los pagos de la ventana en caso de que se haya generado uno automatico
            {
                NuevoDocumento.Pagos = new System.ComponentModel.BindingList<DocumentoPago>();
                se_genero_pago_automatico = false;
            }

            frmPagoDocumento frm = new frmPagoDocumento(NuevoDocumento);
            // Places the dialog around a third of the form's width and a quarter of its height:
            // form Left 100, Width 900 and dialog Width 400 give Left 300 - 200 + 100 = 200.
            frm.Left = (this.Width / 3 - frm.Width / 2 + this.Left);
            frm.Top = (this.Height / 4 - frm.Height / 2 + this.Top);
            DialogResult dr = frm.ShowDialog(null, true);

            // The total is computed whatever the dialog returns; payments of 100.50 and 49.50 show
            // "Total Pagos: 150.00" in the system number format.
            decimal _Total_Pagos = 0;
            
            if (NuevoDocumento.Pagos != null)
                if (NuevoDocumento.Pagos.Count > 0)
                {
                    _Total_Pagos = 0;
                    foreach (DocumentoPago pg in NuevoDocumento.Pagos)
                    {
                        _Total_Pagos = _Total_Pagos + pg.Monto;
                    }

                    lblTotalPagos.Text = "Total Pagos: " + _Total_Pagos.ToString(Configuracion.FormatoNumericoSistema);
                    lblTotalPagos.Visible = true;
                    return;
                }

            // Reached when the list is null or empty, so the label is reset.
            restablecerLabelTotalPagos();
        }



        private void rdbServiciosChecked(Object sender, EventArgs e)
        {
            // A set _omitir_solicitud_fechas flag is consumed once and suppresses the dialog for
            // that change.
            if (_omitir_solicitud_fechas)
            { _omitir_solicitud_fechas = false; return; }
            if (!_anteriorTipoFacturaEraServicio)
                mostrarFechaServicio();
            else
                _anteriorTipoFacturaEraServicio = false;
        }

        private void mostrarFechaServicio()
        {
            // Both flags are cleared before asking, so a later click on the service option does
            // not reopen the dialog twice.
            _anteriorTipoFacturaEraServicio = false;
            _facturaServicioTriggered = false;
            if (rdbServicio.Checked || rdbProductoServicio.Checked)
            {
                // The default term is the selected sale condition's Dias, or 0 when none is
                // selected or the item is not a CondicionVenta.
                int plazoDefecto = 0;
                try
                {
                    if (cmbCondicionVenta.SelectedItem != null)
                        plazoDefecto = ((CondicionVenta)cmbCondicionVenta.SelectedItem).Dias;
                }catch{}
                frmFechaServicioAFIP fsafip = new frmFechaServicioAFIP(NuevoDocumento, plazoDefecto);
                DialogResult dr = fsafip.ShowDialog(this, true);
                // The concept is set after the dialog closes, whatever it returned, and only for
                // the option that is checked.
                if (rdbServicio.Checked)
                    NuevoDocumento.Concepto_AFIP_FE = (short)Documento.ConceptoAFIP.Servicios;
                if (rdbProductoServicio.Checked)
                    NuevoDocumento.Concepto_AFIP_FE = (short)Documento.ConceptoAFIP.ProductosYServicios;
                actualizarTextoVentana();
            }
        }

        private void rdbServicio_Click(Object sender, EventArgs e)
        {
            // When the previous type was already a service one, a click consumes a pending
            // _facturaServicioTriggered flag or otherwise opens the date dialog again.
            if(_anteriorTipoFacturaEraServicio){
                if (_facturaServicioTriggered)
                {
                    _facturaServicioTriggered = false;
                }
                else
                {
                    mostrarFechaServicio();
                }
            }
        }

        /// <summary>
        /// An empty DataError handler stops the grid from showing its default error dialog.
        /// </summary>
        private void dgvDocumento_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void pedidoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuscarPedido();
        }

        private void BuscarPedido()
        {
            frmBuscarPedido frmBuscar = new frmBuscarPedido();
            // The callback is attached before the modal search opens, so
            // FrmBuscar_pedidoSeleccionado runs while the search dialog is still showing.
            frmBuscar.pedidoSeleccionado += new frmBuscarPedido._pedidoSeleccionado(FrmBuscar_pedidoSeleccionado);
            DialogResult dr = frmBuscar.ShowDialog(null, true);

        }

        private void FrmBuscar_pedidoSeleccionado(Pedido pedido)
        {
            // Only an order with a positive Id opens the delivery form, which gets
            // CantidadMaximaItems() as its item limit and reports back through EntregarPedido.
            if (pedido.Id > 0)
            { 
                frmEntregarPedido formEntrega = new frmEntregarPedido(pedido, CantidadMaximaItems());
                formEntrega.pedidoEntregado += new frmEntregarPedido._pedidoEntregado(EntregarPedido);
                DialogResult dr = formEntrega.ShowDialog(null, true);
            }
        }
    }//Class
}//Namespace
