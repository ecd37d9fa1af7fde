/*
 * Lets the purchase form hold both a document discount and a surcharge while one shared button
 * shows and edits only one of them, and handles entry of the supplier code and CUIT. The toggle
 * flips modoDescuentoRecargo and rebuilds the label, the button text and the padding from the
 * stored percentages. The shared button opens the modal dialog for the current mode, and that
 * dialog's change event feeds actualizarDescuento or actualizarRecargo. These store the values,
 * refresh the button when their mode is active and recalculate totals. The supplier Leave handler
 * builds an Entidad from the typed code and may swap it into NuevoDocumento.
 */
using System;
using System.ComponentModel;
using DeltaGestion.Objetos;
using System.Windows.Forms;

namespace DeltaGestion.GUI {
    public partial class frmNuevaCompra : FormEx {
        /// <summary>
        /// Selects which of the two stored adjustments the shared button shows and edits; both
        /// adjustments are kept whatever the mode.
        /// </summary>
        public enum ModoDescuentoRecargo {
            Descuento,
            Recargo
        };

        /// <summary>
        /// Flips the mode and rebuilds the caption from the stored percentage of the new mode, so a
        /// value set earlier reappears. For example, a surcharge of 12.5 shows "RECARGO 12.5%" and
        /// one of 10 shows "RECARGO 10%", since "0.##" drops trailing zeros. A zero percentage
        /// leaves the bare word even when a fixed amount is set.
        /// </summary>
        private void btnDsctoRecargo_Click(object sender, EventArgs e) {
            switch(modoDescuentoRecargo) {
                case ModoDescuentoRecargo.Descuento:
                    modoDescuentoRecargo = ModoDescuentoRecargo.Recargo;
                    lblDescuento.Text = "RECARGO";
                    btnDescuento.Text = "RECARGO";
                    if(recargo_porcentual != decimal.Zero) {
                        btnDescuento.Text = "RECARGO ".ConcatenarCon(recargo_porcentual.ToString("0.##")).ConcatenarCon("%");
                    }
                    break;
                case ModoDescuentoRecargo.Recargo:
                    modoDescuentoRecargo = ModoDescuentoRecargo.Descuento;
                    lblDescuento.Text = "DESCUENTO";
                    btnDescuento.Text = "DESCUENTO";
                    if(descuento_porcentual != decimal.Zero) {
                        btnDescuento.Text = _btnDescuentoText.ConcatenarCon(" ").ConcatenarCon(descuento_porcentual.ToString("0.##")).ConcatenarCon("%");
                    }
                    break;
            }

            // Padding and totals are refreshed after the caption because both depend on the mode
            // just chosen.
            VerificarPaddingBtnDescuento();

            calcularTotales();
        }


        /// <summary>
        /// Restores the stored default padding, then switches to 5 pixels on every side only when
        /// the active mode has a nonzero percentage, that is, when the caption carries a figure.
        /// </summary>
        private void VerificarPaddingBtnDescuento() {
            btnDescuento.Padding = _btnDescuentoPadding;

            switch(modoDescuentoRecargo) {
                case ModoDescuentoRecargo.Descuento:
                    if(descuento_porcentual != decimal.Zero) {
                        btnDescuento.Padding = new Padding(5);
                    }
                    break;
                case ModoDescuentoRecargo.Recargo:
                    if(recargo_porcentual != decimal.Zero) {
                        btnDescuento.Padding = new Padding(5);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the dialog for the current mode. After it closes, focus goes to the payment button
        /// when CondicionVentaRequierePagoContado returns true, and otherwise to the save button.
        /// </summary>
        private void btnDescuento_Click(object sender, EventArgs e) {

            switch(modoDescuentoRecargo) {
                case ModoDescuentoRecargo.Descuento:
                    mostrarDescuento();
                    break;
                case ModoDescuentoRecargo.Recargo:
                    mostrarRecargo();
                    break;
            }

            if(CondicionVentaRequierePagoContado()) {
                btnPago.Focus();
            }
            else {
                btnGrabarDocumento.Focus();
            }
        }

        private void mostrarDescuento() {
            frmDescuentoDocumento frm_DescuentoDocumento = new frmDescuentoDocumento(tipoDescuento, descuento_porcentual, descuento_fijo, omitir_individuales, false);
            // The handler is attached only while the modal dialog is open, so changes reach
            // actualizarDescuento during that time. Removing it with a new delegate works because
            // delegates compare equal by target and method.
            frm_DescuentoDocumento.DescuentoCambiado += new frmDescuentoDocumento.DescuentoCambiadoEventHandler(actualizarDescuento);
            var R = frm_DescuentoDocumento.ShowDialog(this);
            frm_DescuentoDocumento.DescuentoCambiado -= new frmDescuentoDocumento.DescuentoCambiadoEventHandler(actualizarDescuento);
        }

        private void mostrarRecargo() {
            // Mirrors mostrarDescuento, but the dialog takes no flag for omitting per-item
            // discounts.
            frmRecargoDocumento frm_RecargoDocumento = new frmRecargoDocumento(tipoRecargo, recargo_porcentual, recargo_fijo, false);
            frm_RecargoDocumento.RecargoCambiado += new frmRecargoDocumento.RecargoCambiadoEventHandler(actualizarRecargo);
            var r = frm_RecargoDocumento.ShowDialog(this);
            frm_RecargoDocumento.RecargoCambiado -= new frmRecargoDocumento.RecargoCambiadoEventHandler(actualizarRecargo);
        }

        /// <summary>
        /// Stores all four discount values whatever the mode. The caption changes only in Descuento
        /// mode; in the other mode the next toggle rebuilds it from these fields. Passing
        /// recalcularTotal as false updates the state and the button without running
        /// calcularTotales.
        /// </summary>
        private void actualizarDescuento(frmDescuentoDocumento.TipoDescuento tipoDescuento, decimal valorDescuentoPorcentual, decimal valorFijo, bool omitir_individuales, bool recalcularTotal = true) {
            this.tipoDescuento = tipoDescuento;
            descuento_porcentual = valorDescuentoPorcentual;
            descuento_fijo = valorFijo;
            this.omitir_individuales = omitir_individuales;

            if(modoDescuentoRecargo == ModoDescuentoRecargo.Descuento) {
                if(descuento_porcentual != decimal.Zero) {
                    btnDescuento.Text = _btnDescuentoText.ConcatenarCon(" ").ConcatenarCon(descuento_porcentual.ToString("0.##")).ConcatenarCon("%");
                }
                else {
                    btnDescuento.Text = _btnDescuentoText;
                }
            }

            VerificarPaddingBtnDescuento();

            if(recalcularTotal) {
                calcularTotales();
            }
        }

        /// <summary>
        /// Follows the same pattern as actualizarDescuento for the surcharge: the values are always
        /// stored, the caption changes only in Recargo mode, and a zero percentage restores the
        /// plain "RECARGO".
        /// </summary>
        private void actualizarRecargo(frmRecargoDocumento.TipoRecargo tipoRecargo, decimal valor_porcentual, decimal valor_fijo, bool recalcularTotal = true) {
            this.tipoRecargo = tipoRecargo;
            recargo_porcentual = valor_porcentual;
            recargo_fijo = valor_fijo;
            if(modoDescuentoRecargo == ModoDescuentoRecargo.Recargo) {
                if(recargo_porcentual != decimal.Zero) {
                    btnDescuento.Text = "RECARGO ".ConcatenarCon(recargo_porcentual.ToString("0.##")).ConcatenarCon("%");
                }
                else {
                    btnDescuento.Text = "RECARGO";
                }
            }

            VerificarPaddingBtnDescuento();

            if(recalcularTotal) {
                calcularTotales();
            }
        }

        private void dgDocumento_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            // For these two columns, read-only and editable cells both show their raw text.
            if(dgvDocumento.Columns[e.ColumnIndex].Name == "CodigoArt" || dgvDocumento.Columns[e.ColumnIndex].Name == "CodigoBarras") {
                DataGridViewCell C = dgvDocumento[e.ColumnIndex, e.RowIndex];
                // Cells with a null value are left to default formatting. Setting
                // FormattingApplied stops the grid from applying its own format to the string.
                if(C.Value != null) {
                    if(C.ReadOnly) {
                        e.Value = e.Value.ToString();
                    }
                    else {
                        e.Value = C.Value.ToString();
                    }
                    e.FormattingApplied = true;
                }
            }
        }

        private void txtCodProveedor_KeyPress(object sender, KeyPressEventArgs e) {
            // Character 13 is Enter. TextBoxEx already moves focus on, so the supplier is looked
            // up on leave.
            if(((int)e.KeyChar) == 13) {
                Configuracion.GrabarLogFacturador("frmNuevaCompra.txtCodProveedor.KeyPress[Enter]", false, false);
            }
        }

        private void txtCodProveedor_Leave(object sender, EventArgs e) {
            if(!String.IsNullOrEmpty(txtCodProvedoor.Text)) {
                Configuracion.GrabarLogFacturador("frmNuevaCompra.txtCodProvedoor.Leave[Enter]", false, false);
                // Skips the lookup when the same code is already loaded, so leaving the box again
                // does not reload the supplier.
                if(NuevoDocumento.Entidad == null || (NuevoDocumento.Entidad.Codigo != txtCodProvedoor.Text)) {
                    Configuracion.GrabarLogFacturador("frmNuevaCompra.txtCodProvedoor.Leave[EntidadOriginal].", false, false);
                    var proveedor = new Entidad(txtCodProvedoor.Text);

                    // The registration type and province of the current entity are saved before
                    // any replacement. They default to 0 and null when no entity is loaded.
                    var old_tipo_inscripcion = NuevoDocumento.Entidad != null ? NuevoDocumento.Entidad.Tipo_inscripcion : default(sbyte);
                    var old_provincia = NuevoDocumento.Entidad != null ? NuevoDocumento.Entidad.Provincia : null;

                    // When the typed code yields an Entidad with Id 0, the swap happens only if an
                    // entity with Id above 0 is loaded. LeerDatosEntidad then fills the form from
                    // the new entity, and the old registration type and province are written back
                    // afterwards so they carry over. With no such prior entity nothing changes and
                    // focus stays where it is.
                    if((proveedor.Id == 0)) {

                        Configuracion.GrabarLogFacturador("frmNuevaCompra.txtCodProvedoor.Leave[EntidadOriginal]. e1.Id == 0. TypeDetectCuit: ".ConcatenarCon(txtCodProvedoor.Text), false, false);

                        if(NuevoDocumento.Entidad != null && NuevoDocumento.Entidad.Id > 0) {
                            NuevoDocumento.Entidad = proveedor;
                            LeerDatosEntidad();

                            NuevoDocumento.Entidad.Tipo_inscripcion = old_tipo_inscripcion;
                            NuevoDocumento.Entidad.Provincia = old_provincia;
                        }
                    }
                    else {
                        Configuracion.GrabarLogFacturador(String.Concat(new String[] {
                                                                "frmNuevaCompra.txtCodProvedoor.Leave[EntidadOriginal]. e1.Id > 0. id:",
                                                                (NuevoDocumento.Entidad != null ? NuevoDocumento.Entidad.Id : 0).ToString(),
                                                                " código:", txtCodProvedoor.Text,
                                                                "."
                                                            }), false, false);

                        // An Entidad with a nonzero Id replaces the current one outright. Its data
                        // is read into the form and focus moves on to the receipt date.
                        NuevoDocumento.Entidad = proveedor;

                        LeerDatosEntidad();

                        dtpFechaComprobante.Focus();
                    }
                }
            }
            else {
                Configuracion.GrabarLogFacturador("frmNuevaCompra.txtCodProvedoor.Leave[No Entidad].", false, false);
            }
        }

        private void txtCUIT_KeyPress(object sender, KeyPressEventArgs e) {
            if(((int)e.KeyChar) == 13) {
                // Setting Handled stops the text box from processing the Enter key further.
                e.Handled = true;

                Configuracion.GrabarLogFacturador("frmNuevaCompra.txtCUIT.txtCUIT[Enter]", false, false);

                // BuscarEntidad runs only when the CUIT box is empty; in either case focus then
                // moves to the sale condition.
                if(String.IsNullOrEmpty(txtCUIT.Text)) {
                    BuscarEntidad();
                }

                cmbCondicionVenta.Focus();
            }
        }
    }
}
