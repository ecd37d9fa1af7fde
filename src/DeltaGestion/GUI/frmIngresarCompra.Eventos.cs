/*
 * Event handlers for a purchase-entry form that keep the in-progress document, NuevoDocumento, in
 * step with the on-screen fields. Most handlers first create that document with
 * CrearNuevoDocumento if it is still null, so any of them can be the first action taken. A
 * supplier chosen in a search dialog is returned through a callback and copied into the supplier
 * fields. The detail dialog edits the first line item. The service options open a service-date
 * dialog on the same document. The IVA combo only changes a caption, while calcularTotales rounds
 * the amounts and writes them back to the text boxes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Collections.Generic;

namespace DeltaGestion.GUI
{
    public partial class frmIngresarCompra : FormEx
    {
        /// <summary>
        /// Rounds each amount before deriving Total, so Total is the sum of the rounded Subtotal
        /// and Iva and matches the two figures shown. Any amount equal to zero is shown as an empty
        /// box rather than a formatted zero.
        /// </summary>
        private void calcularTotales()
        {
            NuevoDocumento.Gravado = Utils.redondear(NuevoDocumento.Gravado);
            NuevoDocumento.No_gravado = Utils.redondear(NuevoDocumento.No_gravado);
            NuevoDocumento.Subtotal = Utils.redondear(NuevoDocumento.Subtotal);
            NuevoDocumento.Iva = Utils.redondear(NuevoDocumento.Iva);
            NuevoDocumento.Total = Utils.redondear(NuevoDocumento.Subtotal + NuevoDocumento.Iva);
            if (NuevoDocumento.Gravado != decimal.Zero)
                txtGravado.Text = NuevoDocumento.Gravado.ToString(Constantes.FORMATO_MONEDA_DECIMALES);
            else
                txtGravado.Text = string.Empty;
            if (NuevoDocumento.No_gravado != decimal.Zero)
                txtNoGravado.Text = NuevoDocumento.No_gravado.ToString(Constantes.FORMATO_MONEDA_DECIMALES);
            else
                txtNoGravado.Text = string.Empty;
            if (NuevoDocumento.Subtotal != decimal.Zero)
                txtSubtotal.Text = NuevoDocumento.Subtotal.ToString(Constantes.FORMATO_MONEDA_DECIMALES);
            else
                txtSubtotal.Text = string.Empty;
            if (NuevoDocumento.Iva != decimal.Zero)
                txtIVA.Text = NuevoDocumento.Iva.ToString(Constantes.FORMATO_MONEDA_DECIMALES);
            else
                txtIVA.Text = string.Empty;
            if (NuevoDocumento.Total != decimal.Zero)
                txtTotal.Text = NuevoDocumento.Total.ToString(Constantes.FORMATO_MONEDA_DECIMALES);
            else
                txtTotal.Text = string.Empty;
        }
        private void btnBuscarCliente_Click(object sender, EventArgs e)
        {
            buscarCliente();
        }
        private void buscarCliente()
        {
            frmBuscarEntidad frmBusqueda = new frmBuscarEntidad();
            // The dialog reports its choice through this event, not through its DialogResult, so
            // cargarClienteSeleccionado does the actual loading.
            frmBusqueda.entidadSeleccionada += new frmBuscarEntidad._entidadSeleccionada(cargarClienteSeleccionado);
            DialogResult r = frmBusqueda.ShowDialog(this, Support.IntConstants.Get(171560) != 0);
        }
        /// <summary>
        /// Assigns the entity only when it is non-null with a positive Id. Any other input leaves
        /// the current supplier as it is but still refreshes the fields from it. The entity must be
        /// a Proveedor, because the cast throws for any other IEntidad.
        /// </summary>
        private void cargarClienteSeleccionado(IEntidad entidad)
        {
            if (entidad != null)
            {
                if (entidad.Id > 0)
                {
                    if (NuevoDocumento == null)
                    {
                        CrearNuevoDocumento();
                    }
                    NuevoDocumento.Entidad = (DeltaGestion.Objetos.Proveedor)entidad;
                }
            }
            if (NuevoDocumento != null)
            {
                if (NuevoDocumento.Entidad != null)
                {
                    // A CUIT of zero or less is treated as absent and leaves the box blank.
                    if (NuevoDocumento.Entidad.Cuit > 0)
                        txtCUIT.Text = NuevoDocumento.Entidad.Cuit.ToString();
                    else
                        txtCUIT.Text = string.Empty;
                    if (!string.IsNullOrEmpty(NuevoDocumento.Entidad.Codigo))
                        txtCodCliente.Text = NuevoDocumento.Entidad.Codigo;
                    else
                        txtCodCliente.Text = string.Empty;
                    txtRSocial.Text = Utils.FormatearRSocial(NuevoDocumento.Entidad.Rsocial, null, Support.IntConstants.Get(171572));
                    cmbCondicionVenta.SelectedValue = NuevoDocumento.Entidad.Condicion_venta.Id;
                }
            }
        }
        /// <summary>
        /// Removes the tax from a tax-inclusive amount. For example, 121 at 21% gives 121*100/121 =
        /// 100. A zero amount or a zero rate skips the division, and the value is only rounded to
        /// Decimales_n places.
        /// </summary>
        private decimal DiscriminarIVA(decimal valor, decimal iva_porcentual)
        {
            if (valor != decimal.Zero)
            {
                if (iva_porcentual != decimal.Zero)
                    valor = (valor * 100) / (100 + iva_porcentual);
            }
            return Utils.redondear(valor, Configuracion.Parametros.Decimales_n);
        }
        private void btnDetalle_Click(object sender, EventArgs e)
        {
            if (NuevoDocumento == null)
                CrearNuevoDocumento();
            if (NuevoDocumento.Items == null)
                NuevoDocumento.Items = new List<DocumentoItem>();
            // Guarantees a first item exists, with quantity 1, because the description below is
            // read from and written to Items[0].
            if (NuevoDocumento.Items.Count < 1)
                NuevoDocumento.Items.Add(new DocumentoItem() { Cantidad = 1m });
            string detalle = string.Empty;
            if (NuevoDocumento.Items[0].Descripcion != "")
                detalle = NuevoDocumento.Items[0].Descripcion;
            frmInputText inputDetalle = new frmInputText("Detalle", "Ingrese una descripción:", detalle, false, true, true, false);
            DialogResult result = inputDetalle.ShowDialog(this, Support.IntConstants.Get(171616) != 0);
            if (inputDetalle.dato_confirmado)
            {
                detalle = inputDetalle.dato;
            }
            // If the dialog is not confirmed, the earlier description is written back unchanged.
            NuevoDocumento.Items[0].Descripcion = detalle;
        }
        /// <summary>
        /// Keeps the three options mutually exclusive by hand. Clicking an option that is already
        /// checked changes nothing, and this option opens no dialog.
        /// </summary>
        private void rdbProducto_Click(object sender, EventArgs e)
        {
            if (rdbProducto.Checked == false)
            {
                rdbProducto.Checked = true;
                rdbServicio.Checked = false;
                rdbProductoServicio.Checked = false;
            }
        }
        private void rdbServicio_Click(object sender, EventArgs e)
        {
            if (rdbServicio.Checked == false)
            {
                rdbServicio.Checked = true;
                rdbProducto.Checked = false;
                rdbProductoServicio.Checked = false;
            }
            // Runs on every click, including on an option that was already checked, so the
            // service-date dialog can be reopened.
            mostrarFechaServicio();
        }
        private void rdbProductoServicio_Click(object sender, EventArgs e)
        {
            if (rdbProductoServicio.Checked == false)
            {
                rdbProductoServicio.Checked = true;
                rdbProducto.Checked = false;
                rdbServicio.Checked = false;
            }
            mostrarFechaServicio();
        }
        private void mostrarFechaServicio()
        {
            if (NuevoDocumento == null)
                CrearNuevoDocumento();
            // Passes the document itself, so any dates the dialog sets land on NuevoDocumento.
            frmFechaServicioAFIP frmFechaSerAfip = new frmFechaServicioAFIP(this.NuevoDocumento, Support.IntConstants.Get(171660));
            DialogResult r = frmFechaSerAfip.ShowDialog(this, Support.IntConstants.Get(171664) != 0);
        }
        private void cmbIVA_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A selection that is not an IVA leaves the caption unchanged. Otherwise a nonzero
            // rate and a zero rate each select a different caption.
            if (cmbIVA.SelectedItem as IVA != null)
            {
                if (((IVA)cmbIVA.SelectedItem).Porcentaje != decimal.Zero)
                {
                    gbxMontoGravado.Text = Support.ResourceStrings.GetString(224887);
                    return;
                }
                gbxMontoGravado.Text = Support.ResourceStrings.GetString(224914);
            }
        }
        /// <summary>
        /// Releases the designer's component container before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
