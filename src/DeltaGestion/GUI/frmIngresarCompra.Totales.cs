/*
 * Builds up a document's totals from amounts typed one at a time and confirms the document before
 * it is entered. agregarTotal runs from the Add button or from Enter in the amount box. It checks
 * the amount, creates NuevoDocumento on first use, adds the amount to the gravado, no gravado or
 * IVA totals and to the per-rate iva_imponible dictionary, then calls calcularTotales.
 * restablecerTotales replaces the document through CrearNuevoDocumento, keeps selected header
 * data, and disables the reset button until agregarTotal enables it again. ConfirmarDocumento
 * shows a chain of dialogs, and declining any of them cancels the entry.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmIngresarCompra : FormEx
    {
        /// <summary>
        /// Shows the dialogs in a fixed order: document, number, date, then the CAE/CAI expiry and
        /// code for emission type 'E'. Returns true only if every dialog shown is accepted. On the
        /// first refusal it calls AlertarAltaCancelada with the control for that step and returns
        /// false, so the later dialogs are not shown.
        /// </summary>
        private bool ConfirmarDocumento(string letra, string comprobante)
        {
            if (MessageBox.Show("Tipo de Documento: " + NuevoDocumento.Tipo_docum_desc + "\nComprobante: " + comprobante + "\nFecha: " + dtpFecha.Value.ToString("dd/MM/yyy") + "\n\n¿Ingresar Factura?", "Confirmación", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
            {
                AlertarAltaCancelada(this.cmbTipoDocumento);
                return false;
            }
            if (MessageBox.Show("Letra: " + letra + "\nNúmero de Comprobante: " + NuevoDocumento.Impreso_formateado + "\n\n¿Número de Comprobante Correcto?", "Confirmación de Número", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) != System.Windows.Forms.DialogResult.OK)
            {
                AlertarAltaCancelada(this.txtImpreso);
                return false;
            }

            
            string error_msg = "La fecha " + this.dtpFecha.Value.ToString("dd/MM/yyy") + " no pertenece al período fiscal.\nSin este paso no será posible ingresar la factura. De todas formas esta selección no será modificada y deberá modificarla desde la opción de \"Afectar al Stock\" del ingreso.\n¿Continuamos?";
            if (MessageBox.Show(error_msg, "Confirmación de Fecha", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) != System.Windows.Forms.DialogResult.Yes)
            {
                AlertarAltaCancelada(this.dtpFecha);
                return false;
            }
            if (pventa.Tipo_emision == 'E')
            {
                string error_msg_vencimiento = "La fecha " + this.dtpVencimientoCAECAI.Value.ToString("dd/MM/yyy") + " no pertenece al período fiscal.\nSin corregir lo anterior no será posible ingresar la factura. De todas formas esta selección no será modificada y aparecerá como incorrecta cuando se necesite.\n¿Continuamos?";
                if (MessageBox.Show(error_msg_vencimiento, "Confirmación de Fecha de Vencimiento CAE/CAI", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) != System.Windows.Forms.DialogResult.Yes)
                {
                    AlertarAltaCancelada(this.dtpVencimientoCAECAI);
                    return false;
                }
                else
                {
                    // Only reached after the expiry dialog was answered Yes, so the code is
                    // confirmed last.
                    if (MessageBox.Show("CAE/CAI: " + this.txtCAECAI.Text + "\nCorrecto?", "Confirmacion CAE/CAI", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    {
                        AlertarAltaCancelada(this.txtCAECAI);
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Tells the user the entry was cancelled, then moves focus to the given control if there
        /// is one so the value can be corrected.
        /// </summary>
        private void AlertarAltaCancelada(Control control = null)
        {
            DialogResult respuesta = MessageBox.Show("Alta cancelada", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            if(control != null) control.Focus();
        }
        private bool AltaDisponible() {
            return true;
        }
        /// <summary>
        /// If the text is not an integer, TryParse leaves impreso at 0, so callers get 0 for empty
        /// or non-numeric input.
        /// </summary>
        private int parsearImpreso()
        {
            int impreso = 0;
            bool isNumeric = int.TryParse(txtImpreso.Text,out impreso);
            return (impreso);
        }
        private void rdbDocumento_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each group box gets both Enabled and Visible set from the one flag, so false hides and
        /// disables all three at once along with the detail button.
        /// </summary>
        private void estadoControlesTipoDocumento(bool estado)
        {
            this.gbxEntidadAsociada.Enabled = estado;
            this.gbxTotalesDocumento.Enabled = estado;
            this.gbxInformacionAdicional.Enabled = estado;
            this.gbxEntidadAsociada.Visible = estado;
            this.gbxTotalesDocumento.Visible = estado;
            this.gbxInformacionAdicional.Visible = estado;
            this.btnDetalle.Visible = estado;
        }
        /// <summary>
        /// Replaces the document's entity with a new Entidad and clears the customer fields. It
        /// then enables the customer controls again through estadoControlesCliente(true).
        /// </summary>
        private void deshabilitarDatosCliente() {
            if (NuevoDocumento != null) {
                NuevoDocumento.Entidad = new Entidad();
            }
            this.txtCodCliente.Text = string.Empty;
            this.txtCUIT.Text = string.Empty;
            this.txtRSocial.Text = string.Empty;
            // Any condition index above 1 is reset to 1, while indexes 0 and 1 stay as they are.
            if (this.cmbCondicionVenta.SelectedIndex > 1) {
                this.cmbCondicionVenta.SelectedIndex = 1;
            }
            estadoControlesCliente(true);
        }
        private void estadoControlesCliente(bool estado) {
            this.txtCodCliente.Enabled = estado;
            this.txtCUIT.Enabled = estado;
            this.txtRSocial.Enabled = estado;
            this.btnBuscarCliente.Enabled = estado;
        }
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            agregarTotal();
        }

        private void txtMontoGravado_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) is marked handled so the text box doesn't process it as well,
            // then the amount is added.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                agregarTotal();
            }
        }

        private void btnRestablecerTotales_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Los datos de los totales serán eliminados.\n¿Continuamos?", "Restablecer", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            restablecerTotales();
        }
        /// <summary>
        /// Adds the typed amount to the document totals. An empty box and a zero amount are
        /// rejected before anything changes.
        /// </summary>
        private void agregarTotal()
        {
            if (string.IsNullOrWhiteSpace(txtMontoGravado.Text)) {
                DialogResult respuesta = MessageBox.Show("Debe ingresar un monto", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtMontoGravado.Focus();
                return;
            }

            // A failed TryParse leaves monto at 0, so non-numeric text is rejected by the same
            // zero check.
            decimal monto = 0;
            decimal.TryParse(txtMontoGravado.Text, out monto);
            if (monto == 0)
            {
                DialogResult respuesta = MessageBox.Show("El monto debe ser mayor a cero", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtMontoGravado.Focus();
                return;
            }

            // The document is created lazily on the first added amount, which also starts a fresh
            // iva_imponible.
            if (NuevoDocumento == null) CrearNuevoDocumento();

            if (!this.btnRestablecerTotales.Enabled) this.btnRestablecerTotales.Enabled = true;

            // Example at 21% with IVA not included and monto 100: iva_monto is Utils.redondear(21
            // * 100 / 100, 2, false) from 21, Gravado and iva_imponible[21] grow by 100, and Iva
            // grows by the rounded amount.
            if (DocumentoNegocio.puedoDiscriminarIVA(EmisorDiscriminaIVA, (string)this.cmbTipoDocumento.Text))
            {
                IVA iva = ((IVA)this.cmbIVA.SelectedItem);
                // When the typed price includes IVA, the amount is first passed through
                // DiscriminarIVA and the result is used for both the base and the tax.
                if (chkPreciosIVAIncluido.Checked) monto = DiscriminarIVA(monto, iva.Porcentaje);
                decimal iva_monto = Utils.redondear(iva.Porcentaje * monto / 100, 2, false);

                // A 0% rate counts as no gravado, so it adds nothing to Iva or iva_imponible.
                if (iva.Porcentaje != 0)
                {
                    this.NuevoDocumento.Gravado += monto;
                    this.NuevoDocumento.Iva += iva_monto;

                    // The first amount at a rate adds a 0 entry, so later amounts at that rate add
                    // to it.
                    if (!iva_imponible.ContainsKey(iva.Porcentaje))
                    {
                        iva_imponible.Add(iva.Porcentaje, 0);
                    }
                    iva_imponible[iva.Porcentaje] += monto;
                }
                else
                {
                    NuevoDocumento.No_gravado += monto;
                }
            }
            else
            {
                // If IVA can't be broken out, the whole amount counts as gravado and no tax is
                // added.
                NuevoDocumento.Gravado += monto;
            }
            // Subtotal grows by monto in every branch, including 0% amounts.
            NuevoDocumento.Subtotal += monto;

            calcularTotales();
            this.txtMontoGravado.Text = string.Empty;
            this.txtMontoGravado.Focus();
        }
        /// <summary>
        /// The entity is kept only if its Id is above 0, and items are kept only if the list is
        /// non-empty. The kept items are a ToList copy, so the new document doesn't share the old
        /// list. With conserva_datos_factura false neither is kept, but the service dates still
        /// are.
        /// </summary>
        private void restablecerTotales(bool conserva_datos_factura = true) {
            if (NuevoDocumento == null) return;
            //Entidad asociada a la factura.
            Entidad entidad = null;
            List<DocumentoItem> items = null;
            DateTime? desde = null;
            DateTime? hasta = null;
            DateTime? vto_serv = null;
            //Datos Factura
            if (conserva_datos_factura) {
                if (NuevoDocumento.Entidad != null) {
                    if (NuevoDocumento.Entidad.Id > 0) {
                        entidad = NuevoDocumento.Entidad;
                    }
                }
                if (NuevoDocumento.Items != null) {
                    if (NuevoDocumento.Items.Count > 0) {
                        items = NuevoDocumento.Items.ToList();
                    }
                }
            }
            // Service dates are saved only for emission type 'E' when Concepto_AFIP_FE is not 1.
            if (pventa.Tipo_emision == 'E') {
                if (NuevoDocumento.Concepto_AFIP_FE != 1) {
                    desde = NuevoDocumento.Servicio_desde;
                    hasta = NuevoDocumento.Servicio_hasta;
                    vto_serv = NuevoDocumento.Servicio_vto;
                }
            }
            // The new document is created and its totals computed before the saved data is put
            // back, so calcularTotales sees empty totals.
            CrearNuevoDocumento();
            calcularTotales();
            if (entidad != null) { NuevoDocumento.Entidad = entidad; }
            if (items != null) { NuevoDocumento.Items = items; }
            // The service dates are restored only when all three have values, so they are never
            // restored partly.
            if (desde.HasValue) { if (hasta.HasValue) { if (vto_serv.HasValue) {
                    NuevoDocumento.Servicio_desde = desde.Value;
                    NuevoDocumento.Servicio_hasta = hasta.Value;
                    NuevoDocumento.Servicio_vto = vto_serv.Value;
                }}}
            this.btnRestablecerTotales.Enabled = false;
            this.txtMontoGravado.Text = string.Empty;
            this.txtMontoGravado.Focus();
        }
        /// <summary>
        /// Resets iva_imponible together with the document so the per-rate bases always match the
        /// current document's totals.
        /// </summary>
        private void CrearNuevoDocumento()
        {
            NuevoDocumento = new Documento((Documento.TipoDocum)this.cmbTipoDocumento.SelectedItem, true);
            NuevoDocumento.Punto_venta = pventa;
            iva_imponible = new Dictionary<decimal, decimal>();
        }
    }
}
