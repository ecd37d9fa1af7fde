/*
 * Helpers for the document-entry form: reading an item row's unit of measure and finding negative
 * quantities in the grid, checking for and saving the invoice's customer, adding an automatic
 * payment for the total, and switching between discount and surcharge. The methods share the
 * form's NuevoDocumento, the dgvDocumento grid and the discount and surcharge fields. The mode in
 * modoDescuentoRecargo decides which dialog btnDescuento opens and how its caption and padding
 * look. The toggle handler updates text and padding before it recalculates totals, and the dialogs
 * report changes through events that are attached only while they are shown.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    { 
        /// <summary>
        /// Resolves the unit in a grid row's unit column, which may hold either a numeric id
        /// (short) or a unit name looked up by name. If nothing matches, a new empty UnidadMedida
        /// is returned instead of null. When an article is given, the unit's Factor is taken from
        /// that article's own unit with the same Id.
        /// </summary>
        private DeltaGestion.Objetos.UnidadMedida ObtenerUnidadMedidaRowItem(int index, DeltaGestion.Objetos.Articulo articulo = null) {
            DeltaGestion.Objetos.UnidadMedida unidad_encontrada = new DeltaGestion.Objetos.UnidadMedida();
            DataGridViewCell cell = dgvDocumento[ConstantesGestionComercial.COLUMNA_UNIDAD_MEDIDA, index];
            if (cell.Value != null) {
                if (cell.ValueType == typeof(short)) {
                    DeltaGestion.Objetos.UnidadMedida unidad_aux = new DeltaGestion.Objetos.UnidadMedida((short)cell.Value);
                    // A unit built from the id counts as found only when its Id is above
                    // INT_SIN_VALOR; otherwise the empty default is kept.
                    if (unidad_aux.Id > ConstantesGESTION.INT_SIN_VALOR) {
                        unidad_encontrada = unidad_aux;
                    }
                } else if (cell.ValueType == typeof(string)) {
                    string nombre_unidad = (string)cell.Value;
                    DeltaGestion.Objetos.UnidadMedida unidad_aux = DeltaGestion.Negocio.TablasGeneralesNegocio.ObtenerUnidadMedida(new DeltaGestion.Objetos.UnidadMedida() { Nombre = nombre_unidad }, DeltaGestion.Negocio.TablasGeneralesNegocio.ObtenerUnidadMedidaPor.Nombre);
                    if (unidad_aux != null) {
                        if (unidad_aux.Id > ConstantesGESTION.INT_SIN_VALOR) {
                            unidad_encontrada = unidad_aux;
                        }
                    }
                }
            }
            if (unidad_encontrada != null) {
                if (unidad_encontrada.Id > ConstantesGESTION.INT_SIN_VALOR && articulo != null) {
                    if (articulo.UnidadesMedidas != null) {
                        // Only the Factor is copied from the article's unit, so the name and Id
                        // still come from the grid cell.
                        DeltaGestion.Objetos.UnidadMedida unidad_articulo = articulo.UnidadesMedidas.Where(um => um.Id == unidad_encontrada.Id).FirstOrDefault();
                        if (unidad_articulo != null) {
                            if (unidad_articulo.Id > ConstantesGESTION.INT_SIN_VALOR) {
                                unidad_encontrada.Factor = unidad_articulo.Factor;
                            }
                        }
                    }
                }
            }
            return unidad_encontrada;
        }

        /// <summary>
        /// Scans rows in grid order and stops at the first negative quantity. An empty cell or text
        /// that does not parse as a decimal counts as 0, so it never makes the result true.
        /// </summary>
        private bool ExisteItemNegativo() {
            decimal valor = 0;
            bool respuesta = false;
            foreach (DataGridViewRow dr in dgvDocumento.Rows) {
                valor = 0;
                if (dgvDocumento[ConstantesGestionComercial.COLUMNA_CANTIDAD, dr.Index].Value != null) {
                    decimal.TryParse(dgvDocumento[ConstantesGestionComercial.COLUMNA_CANTIDAD, dr.Index].Value.ToString(), out valor);
                }
                if (valor < 0) {
                    respuesta = true;
                    break;
                }
            }
            return respuesta;
        }

        private void restablecerLabelTotalPagos() {
            lblTotalPagos.Text = string.Empty;
            lblTotalPagos.Visible = false;
        }

        /// <summary>
        /// A zero CUIT is treated as no customer, and no lookup is done. Otherwise the entity is
        /// loaded by CUIT and counts as existing when its Id is above INT_SIN_VALOR.
        /// </summary>
        private bool ExisteClienteFactura() {
            if (NuevoDocumento.Entidad_cuit == 0) {
                return false;
            }
            Configuracion.GrabarLogFacturador(".entrando a ExisteClienteFactura", false, false);
            return (new DeltaGestion.Objetos.Entidad(NuevoDocumento.Entidad_cuit, false, false, false, false, false).Id > ConstantesGESTION.INT_SIN_VALOR);
        }

        /// <summary>
        /// Fills the given entity from the form's customer fields, saves it and makes it the
        /// document's entity. A save is judged successful by the entity's Id being above
        /// INT_SIN_VALOR afterwards.
        /// </summary>
        private bool GuardarClienteDesdeFactura(DeltaGestion.Objetos.Entidad cliente_factura, DeltaGestion.Objetos.CondicionVenta condicion_venta_cliente_factura) {
            Configuracion.GrabarLogFacturador(".entrando a GuardarClienteDesdeFactura", false, false);
            long cuit = cliente_factura.Cuit;
            // A CUIT of a single digit, such as 0, skips validation. Longer values must pass
            // Utils.CUITValido, or the save is abandoned after the message.
            if (cuit.ToString().Length > 1) {
                if (!Utils.CUITValido(cliente_factura.Cuit)) {
                    MessageBox.Show(ConstantesMensajesGESTION.MENSAJE_CUIT_INCORRECTO, ConstantesMensajesGESTION.NOTIFICACION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    return false;
                }
            }
            // A typed customer code must not belong to an existing entity. If it does, nothing is
            // saved; if it is free, it becomes the new customer's code.
            if (!string.IsNullOrEmpty(txtCodCliente.Text)) {
                DeltaGestion.Objetos.Entidad aux_cliente = new DeltaGestion.Objetos.Entidad(txtCodCliente.Text);
                if (aux_cliente.Id > ConstantesGESTION.INT_SIN_VALOR) {
                    MessageBox.Show(string.Concat(ConstantesMensajesGESTION.MENSAJE_EXISTE_ENTIDAD, Environment.NewLine, DeltaGestion.Negocio.EntidadNegocio.ObtenerMejorNombre(aux_cliente), ConstantesMensajesGESTION.MENSAJE_EXISTE_ENTIDAD_CODIGO), ConstantesMensajesGESTION.NOTIFICACION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    return false;
                }
                cliente_factura.Codigo = txtCodCliente.Text;
            }
            cliente_factura.Rsocial = NuevoDocumento.Entidad_rsocial;
            // Without a sale condition, the entity keeps whatever Condicion_venta it already had.
            if (condicion_venta_cliente_factura != null) {
                cliente_factura.Condicion_venta = condicion_venta_cliente_factura;
            }
            // The cast assumes the combo has a selected value (an sbyte key of
            // InscripcionesTributarias). A null SelectedValue would throw here.
            cliente_factura.Tipo_inscripcion = (sbyte)cmbCondicionFiscal.SelectedValue;
            cliente_factura.Domicilio = txtDomicilio.Text;
            cliente_factura.Cod_post = txtCodPost.Text;
            cliente_factura.Localidad = cmbLocalidad.Text;
            // Province and country are assigned only when the combo's selected item is of the
            // expected type, so an empty selection leaves the entity's current value.
            if ((cmbProvincia.SelectedItem as DeltaGestion.Objetos.Provincia) != null) {
                cliente_factura.Provincia = (DeltaGestion.Objetos.Provincia)cmbProvincia.SelectedItem;
            }
            if ((cmbPais.SelectedItem as DeltaGestion.Objetos.Pais) != null) {
                cliente_factura.Pais = (DeltaGestion.Objetos.Pais)cmbPais.SelectedItem;
            }
            cliente_factura.Fecha_ingreso = Configuracion.FechaActual;
            DeltaGestion.Negocio.EntidadNegocio.GuardarEntidad(cliente_factura);
            if (cliente_factura.Id > ConstantesGESTION.INT_SIN_VALOR) {
                NuevoDocumento.Entidad = cliente_factura;
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Builds one warning from 13 pieces: the missing-data message, a blank line, then the
        /// customer, CUIT and fiscal-condition labels each on its own line, the prompt to complete
        /// them, a blank line and the closing message.
        /// </summary>
        private void lanzarErrorDatosClienteFaltantes() {
            string[] mensaje = new string[13];
            mensaje[0] = ConstantesMensajesGESTION.MENSAJE_DATOS_CLIENTE_FALTANTES;
            mensaje[1] = Environment.NewLine;
            mensaje[2] = Environment.NewLine;
            mensaje[3] = ConstantesEtiquetasGESTION.ETIQUETA_CLIENTE;
            mensaje[4] = Environment.NewLine;
            mensaje[5] = ConstantesEtiquetasGESTION.ETIQUETA_CUIT;
            mensaje[6] = Environment.NewLine;
            mensaje[7] = ConstantesEtiquetasGESTION.ETIQUETA_COND_FISCAL;
            mensaje[8] = Environment.NewLine;
            mensaje[9] = ConstantesMensajesGESTION.MENSAJE_COMPLETE_DATOS_FALTANTES;
            mensaje[10] = Environment.NewLine;
            mensaje[11] = Environment.NewLine;
            mensaje[12] = ConstantesMensajesGESTION.MENSAJE_ERROR_SIGUE_CONFIRMANDO;
            MessageBox.Show(String.Concat(mensaje), ConstantesMensajesGESTION.NOTIFICACION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Adds a single payment with the given method for the whole amount due, then recomputes
        /// the pending balance and sets se_genero_pago_automatico.
        /// </summary>
        private void GenerarPagoAutomatico(DeltaGestion.Objetos.MedioPago medio_pago) {
            Configuracion.GrabarLogFacturador(".entrando a GenerarPagoAutomatico", false, false);
            decimal total_a_pagar = NuevoDocumento.Total;
            decimal netoGravado = 0;
            // txtTotal is consulted only when VAT can be itemized for this module but the document
            // does not itemize it. In every other case the payment equals NuevoDocumento.Total.
            if (DeltaGestion.Negocio.DocumentoNegocio.puedoDiscriminarIVA(true, _nombreModulo)) {
                if (!NuevoDocumento.Iva_discriminado) {
                    netoGravado = 0;
                    // If the text does not parse, netoGravado stays 0 and the document total is
                    // used.
                    decimal.TryParse(txtTotal.Text, out netoGravado);
                    if (netoGravado != 0) {
                        // Only a net amount that differs from the document total by less than 0.1
                        // replaces it. For example, a total of 121.05 and a net of 121.00 gives a
                        // difference of 0.05, so 121.00 is paid. A difference of 0.1 or more in
                        // either direction keeps the document total.
                        if (Math.Abs(NuevoDocumento.Total - netoGravado) < 0.1m) {
                            total_a_pagar = netoGravado;
                        }
                    }
                }
            }
            NuevoDocumento.Pagos.Add(new DeltaGestion.Objetos.DocumentoPago() { Mediopago = medio_pago, Monto = total_a_pagar });
            CalcularSaldoPendiente();
            se_genero_pago_automatico = true;
        }

        /// <summary>
        /// Flips between discount and surcharge mode and sets the label and button caption for the
        /// new mode. When that mode already has a non-zero percentage, the caption shows it.
        /// Surcharge uses PREFIJO_RECARGO as its prefix, and discount uses _btnDescuentoText plus a
        /// space. Padding is then adjusted and totals are recalculated so that the active
        /// adjustment is applied.
        /// </summary>
        private void btnDsctoRecargo_Click(object sender, EventArgs e) {
            switch (modoDescuentoRecargo) {
                case ModoDescuentoRecargo.Descuento:
                    modoDescuentoRecargo = ModoDescuentoRecargo.Recargo;
                    lblDescuento.Text = ConstantesSistema.STRING_RECARGO;
                    btnDescuento.Text = ConstantesSistema.STRING_RECARGO;
                    if (recargo_porcentual != 0) {
                        btnDescuento.Text = string.Concat(ConstantesSistema.PREFIJO_RECARGO, recargo_porcentual.ToString(ConstantesSistema.FORMATO_PORCENTAJE), ConstantesSistema.STRING_PORCENTAJE);
                    }
                    break;
                case ModoDescuentoRecargo.Recargo:
                    modoDescuentoRecargo = ModoDescuentoRecargo.Descuento;
                    lblDescuento.Text = ConstantesSistema.STRING_DESCUENTO;
                    btnDescuento.Text = ConstantesSistema.STRING_DESCUENTO;
                    if (descuento_porcentual != 0) {
                        btnDescuento.Text = string.Concat(_btnDescuentoText, ConstantesSistema.STRING_ESPACIO, descuento_porcentual.ToString(ConstantesSistema.FORMATO_PORCENTAJE), ConstantesSistema.STRING_PORCENTAJE);
                    }
                    break;
            }
            VerificarPaddingBtnDescuento();
            calcularTotales(true);
        }

        /// <summary>
        /// Resets to the stored default padding first, so switching modes never leaves the larger
        /// padding behind. Padding of 15 is used only when the current mode's percentage is
        /// non-zero; fixed amounts do not affect it.
        /// </summary>
        private void VerificarPaddingBtnDescuento() {
            btnDescuento.Padding = _btnDescuentoPadding;
            switch (modoDescuentoRecargo) {
                case ModoDescuentoRecargo.Descuento:
                    if (descuento_porcentual != 0) {
                        btnDescuento.Padding = new Padding(15);
                    }
                    break;
                case ModoDescuentoRecargo.Recargo:
                    if (recargo_porcentual != 0) {
                        btnDescuento.Padding = new Padding(15);
                    }
                    break;
            }
        }

        /// <summary>
        /// Opens the dialog that matches the current mode, then moves focus to the save button.
        /// </summary>
        private void btnDescuento_Click(object sender, EventArgs e) {
            switch (modoDescuentoRecargo) {
                case ModoDescuentoRecargo.Descuento:
                    mostrarDescuento();
                    break;
                case ModoDescuentoRecargo.Recargo:
                    mostrarRecargo();
                    break;
            }
            btnGrabarDocumento.Focus();
        }

        /// <summary>
        /// The dialog starts from the current discount type, percentage, fixed amount and
        /// omitir_individuales. Changes come back through DescuentoCambiado into
        /// actualizarDescuento while the modal dialog is open.
        /// </summary>
        private void mostrarDescuento() {
            FormEx frmDescuento = new frmDescuentoDocumento(tipoDescuento, descuento_porcentual, descuento_fijo, omitir_individuales, false);
            ((frmDescuentoDocumento)frmDescuento).DescuentoCambiado += new frmDescuentoDocumento.DescuentoCambiadoEventHandler(actualizarDescuento);
            frmDescuento.ShowDialog(this);
            ((frmDescuentoDocumento)frmDescuento).DescuentoCambiado -= new frmDescuentoDocumento.DescuentoCambiadoEventHandler(actualizarDescuento);
        }

        /// <summary>
        /// Same pattern as mostrarDescuento, using the surcharge type, percentage and fixed amount,
        /// with changes delivered to actualizarRecargo.
        /// </summary>
        private void mostrarRecargo() {
            FormEx frmRecargo = new frmRecargoDocumento(tipoRecargo, recargo_porcentual, recargo_fijo, true);
            ((frmRecargoDocumento)frmRecargo).RecargoCambiado += new frmRecargoDocumento.RecargoCambiadoEventHandler(actualizarRecargo);
            frmRecargo.ShowDialog(this);
            ((frmRecargoDocumento)frmRecargo).RecargoCambiado -= new frmRecargoDocumento.RecargoCambiadoEventHandler(actualizarRecargo);
        }
    }
}
