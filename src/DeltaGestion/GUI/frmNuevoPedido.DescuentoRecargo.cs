/*
 * Handles the discount-or-surcharge button, the customer fields and the percentage grid columns of
 * the new-order form. One button serves both adjustments: btnDsctoRecargo_Click flips
 * modoDescuentoRecargo, btnDescuento_Click opens the dialog for the active mode, and the dialog's
 * change event feeds actualizarDescuento or actualizarRecargo. Those handlers store the values in
 * the form's fields, relabel the button, reset its padding and recompute totals. Both sets of
 * values are kept whatever the mode, so switching back shows the earlier percentage again. Leaving
 * the customer code box loads the matching record into NuevoPedido.Entidad, and
 * GuardarClienteDesdePedido writes the edited customer fields back before storing it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoPedido : FormEx
    {
        /// <summary>
        /// Returns true only when the customer was stored and got an Id; a false return is also
        /// used when the user declines to continue past an invalid tax ID or a duplicate code.
        /// </summary>
        private bool GuardarClienteDesdePedido(Objetos.Entidad cliente_factura, Objetos.CondicionVenta condicion_venta_cliente_factura)
        {
            // Logs the call together with whether it arrived off the UI thread and whether the
            // form is minimized; the key and leave handlers below log the same way.
            Configuracion.GrabarLogFacturador("frmNuevoFactura desde pedido, GuardarClienteDesdePedido()", InvokeRequired, WindowState ==
                FormWindowState.Minimized);
            // The tax ID check only runs when the CUIT converts to a value above zero, so an empty
            // or zero CUIT is saved without any prompt.
            if (Utils.Int64VB(cliente_factura.Cuit) > 0)
            {
                if (!Utils.CUITValido(cliente_factura.Cuit))
                {
                    DialogResult res_msgbox_zero = MessageBox.Show("El CUIT no corresponde con un CUIT válido\n\n¿Desea continuar?", "CUIT inválido", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No returns false without saving anything; answering Yes continues
                    // with the save.
                    if (res_msgbox_zero != DialogResult.Yes)
                        return false;
                }
            }
            // A typed code is checked against stored customers by building an Entidad from it; an
            // Id above zero means the code already belongs to someone else.
            if (!Utils.StrVacio(txtCodCliente.Text))
            {
                var cliente_actual = new Objetos.Entidad(txtCodCliente.Text);
                if (cliente_actual.Id > 0)
                {
                    var res_msgbox = MessageBox.Show("El código '" + txtCodCliente.Text + "'\n"
                            + "ya pertenece a '" + Negocio.EntidadNegocio.ObtenerMejorNombre(cliente_actual) + "'.\n\n"
                            + "Continuar ignorar código y\n"
                            + "seguir procesando datos?"
                            , "Error datos cliente", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    // As with the tax ID prompt, No returns false without saving, and Yes
                    // continues without the typed code.
                    if (res_msgbox != DialogResult.Yes)
                        return false;
                }
                else
                    cliente_factura.Codigo = txtCodCliente.Text;
            }
            // The company name comes from NuevoPedido rather than from a box on this form, while
            // the address and tax fields below are copied from the form's controls.
            cliente_factura.Rsocial = NuevoPedido.Entidad_rsocial;
            // A null sale condition leaves the customer's existing one in place.
            if (condicion_venta_cliente_factura != null)
                cliente_factura.Condicion_venta = condicion_venta_cliente_factura;
            cliente_factura.Tipo_inscripcion = Utils.SByteVB(cmbCondicionFiscal.SelectedValue);
            cliente_factura.Domicilio = txtDomicilio.Text;
            cliente_factura.Cod_post = txtCodPost.Text;
            cliente_factura.Localidad = cmbLocalidad.Text;
            // Province and country are only overwritten when their combos have a selection;
            // otherwise the object keeps its previous values.
            if (cmbProvincia.SelectedValue != null)
                cliente_factura.Provincia = new Objetos.Provincia(Convert.ToInt16(cmbProvincia.SelectedValue));
            if (cmbPais.SelectedValue != null)
                cliente_factura.Pais = new Objetos.Pais(Convert.ToSByte(cmbPais.SelectedValue));
            // The entry date is set to Configuracion.FechaActual every time this method saves.
            cliente_factura.Fecha_ingreso = Configuracion.FechaActual;
            Negocio.EntidadNegocio.GuardarEntidad(cliente_factura);
            // Success is judged only by the Id after GuardarEntidad returns, and only then does
            // the order take this customer, so a failed save leaves NuevoPedido.Entidad unchanged.
            if (cliente_factura.Id > 0)
            {
                NuevoPedido.Entidad = cliente_factura;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Switches the shared button between discount and surcharge. The text shows the stored
        /// percentage of the newly selected mode when it is non-zero; for example, a surcharge of 5
        /// gives "Recargo", a new line, then "5.00%". Totals are recomputed after every switch.
        /// </summary>
        private void btnDsctoRecargo_Click(object sender, EventArgs e)
        {
            switch (modoDescuentoRecargo)
            {
                case ModoDescuentoRecargo.Descuento:
                    {
                        modoDescuentoRecargo = ModoDescuentoRecargo.Recargo;
                        lblDescuento.Text = "Recargo";
                        btnDescuento.Text = "Recargo";
                        if (!Utils.DecCompare(recargo_porcentual, decimal.Zero))
                        {
                            btnDescuento.Text = "Recargo\n" + recargo_porcentual.ToString("0.00") + "%";
                        }
                        break;
                    }

                case ModoDescuentoRecargo.Recargo:
                    {
                        modoDescuentoRecargo = ModoDescuentoRecargo.Descuento;
                        lblDescuento.Text = "Descuento";
                        btnDescuento.Text = "Descuento";
                        if (!Utils.DecCompare(descuento_porcentual, decimal.Zero))
                        {
                            btnDescuento.Text = _btnDescuentoText + "\n" + descuento_porcentual.ToString("0.00") + "%";
                        }
                        break;
                    }
            }
            // Padding is set after the text because VerificarPaddingBtnDescuento decides it from
            // the same mode and percentage that chose the text.
            VerificarPaddingBtnDescuento();
            calcularTotales();
        }

        /// <summary>
        /// Restores the default padding held in _btnDescuentoPadding, then clears it to zero
        /// whenever the active mode has a non-zero percentage, which is exactly when the button
        /// text has a second line. Fixed amounts alone change neither padding nor text.
        /// </summary>
        private void VerificarPaddingBtnDescuento()
        {
            btnDescuento.Padding = _btnDescuentoPadding;
            switch (modoDescuentoRecargo)
            {
                case ModoDescuentoRecargo.Descuento:
                    {
                        if (!Utils.DecCompare(descuento_porcentual, decimal.Zero))
                        {
                            btnDescuento.Padding = new Padding(0);
                        }
                        break;
                    }

                case ModoDescuentoRecargo.Recargo:
                    {
                        if (!Utils.DecCompare(recargo_porcentual, decimal.Zero))
                            btnDescuento.Padding = new Padding(0);
                        break;
                    }
            }
        }

        /// <summary>
        /// Opens the dialog for the active mode. Values reach the form only through the dialog's
        /// change event, not through its DialogResult, and focus then moves to the generate-order
        /// button.
        /// </summary>
        private void btnDescuento_Click(object sender, EventArgs e)
        {
            switch (modoDescuentoRecargo)
            {
                case ModoDescuentoRecargo.Descuento:
                    {
                        mostrarDescuento();
                        break;
                    }

                case ModoDescuentoRecargo.Recargo:
                    {
                        mostrarRecargo();
                        break;
                    }
            }
            btnGenerarPedido.Focus();
        }

        private void mostrarDescuento()
        {
            var frm = new frmDescuentoDocumento(tipoDescuento, descuento_porcentual, descuento_fijo, omitir_individuales, true);
            // The handler is attached only around the modal ShowDialog call, so each change made
            // inside the dialog is applied at once through actualizarDescuento, and no handler
            // stays attached once the dialog closes.
            frm.DescuentoCambiado += new frmDescuentoDocumento.DescuentoCambiadoEventHandler(actualizarDescuento);
            DialogResult res = frm.ShowDialog(this);
            frm.DescuentoCambiado -= new frmDescuentoDocumento.DescuentoCambiadoEventHandler(actualizarDescuento);
        }

        private void mostrarRecargo()
        {
            var frm = new frmRecargoDocumento(tipoRecargo, recargo_porcentual, recargo_fijo, false);
            // Same pattern as the discount dialog: changes arrive through actualizarRecargo while
            // the dialog is open, and the handler is removed after it closes.
            frm.RecargoCambiado += new frmRecargoDocumento.RecargoCambiadoEventHandler(actualizarRecargo);
            DialogResult res = frm.ShowDialog(this);
            frm.RecargoCambiado -= new frmRecargoDocumento.RecargoCambiadoEventHandler(actualizarRecargo);
        }

        /// <summary>
        /// Stores all four discount values even while the form is in surcharge mode, but only
        /// rewrites the button text in discount mode, so a later toggle picks up the new value. A
        /// zero percentage restores the plain _btnDescuentoText label. recalcularTotal defaults to
        /// true; passing false sets the values without recomputing totals.
        /// </summary>
        private void actualizarDescuento(frmDescuentoDocumento.TipoDescuento tipoDescuento, decimal valorDescuentoPorcentual, decimal valorFijo, bool omitir_individuales, bool recalcularTotal = true)
        {
            this.tipoDescuento = tipoDescuento;
            descuento_porcentual = valorDescuentoPorcentual;
            descuento_fijo = valorFijo;
            this.omitir_individuales = omitir_individuales;
            if (modoDescuentoRecargo == ModoDescuentoRecargo.Descuento)
            {
                if (!Utils.DecCompare(descuento_porcentual, decimal.Zero))
                {
                    btnDescuento.Text = _btnDescuentoText + "\n" + descuento_porcentual.ToString("0.00") + "%";
                }
                else
                {
                    btnDescuento.Text = _btnDescuentoText;
                }
            }
            VerificarPaddingBtnDescuento();
            if (recalcularTotal)
                calcularTotales();
        }

        /// <summary>
        /// Surcharge counterpart of actualizarDescuento: values are stored in any mode, the text
        /// only changes in surcharge mode, and the plain label is the literal "Recargo" rather than
        /// a stored text.
        /// </summary>
        private void actualizarRecargo(frmRecargoDocumento.TipoRecargo tipoRecargo, decimal valor_porcentual, decimal valor_fijo, bool recalcularTotal = true)
        {
            this.tipoRecargo = tipoRecargo;
            recargo_porcentual = valor_porcentual;
            recargo_fijo = valor_fijo;
            if (modoDescuentoRecargo == ModoDescuentoRecargo.Recargo)
            {
                if (!Utils.DecCompare(recargo_porcentual, decimal.Zero))
                {
                    btnDescuento.Text = "Recargo\n" + recargo_porcentual.ToString("0.00") + "%";
                }
                else
                {
                    btnDescuento.Text = "Recargo";
                }
            }
            VerificarPaddingBtnDescuento();
            if (recalcularTotal)
                calcularTotales();
        }

        private void dgDocumento_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the two percentage columns (line discount and VAT) are formatted here; all other cells
            // use the grid's default formatting.
            if (dgvDocumento.Columns[e.ColumnIndex].Name == campoDescuento.Name
                || dgvDocumento.Columns[e.ColumnIndex].Name == campoTasaIVA.Name)
            {
                // Null is tested on the cell's stored value rather than on e.Value; cells whose
                // value is null skip all of this and keep the grid's default formatting.
                DataGridViewCell celda = dgvDocumento.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (celda.Value != null)
                {
                    // Read-only cells are shown as their plain string form, without percentage
                    // formatting.
                    if (celda.ReadOnly)
                    {
                        e.Value = Convert.ToString(e.Value);
                    }
                    else
                    {
                        // Editable cells are converted with Utils.DecimalVB into porcentaje; a
                        // zero result is shown as an empty cell, so 0 displays blank while 21
                        // displays in Configuracion.FormatoPorcentual.
                        decimal porcentaje = decimal.Zero;
                        bool es_porcentual = Utils.DecimalVB(celda.Value, ref porcentaje);
                        if (!Utils.DecCompare(porcentaje, decimal.Zero))
                        {
                            e.Value = porcentaje.ToString(Configuracion.FormatoPorcentual);
                        }
                        else
                        {
                            e.Value = string.Empty;
                        }
                    }
                    // FormattingApplied tells the grid to show e.Value exactly as set here.
                    e.FormattingApplied = true;
                }
            }
        }

        private void txtCodCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the code box is only logged; the customer lookup itself happens in
            // txtCodCliente_Leave when focus leaves the box.
            if (Utils.KeyPress_Enter(e))
            {
                Configuracion.GrabarLogFacturador("txtCodCliente_KeyPress()", InvokeRequired, WindowState ==
                    FormWindowState.Minimized);
            }
        }

        private void txtCodCliente_Leave(object sender, EventArgs e)
        {
            if (!Utils.StrVacio(txtCodCliente.Text))
            {
                Configuracion.GrabarLogFacturador("txtCodCliente_Leave(), buscando entidad: '" + txtCodCliente.Text + "' ", InvokeRequired, WindowState ==
                    FormWindowState.Minimized);
                // A lookup runs only when no customer is loaded or the typed code differs from the
                // loaded one's code, so leaving the box without a change does not reload the form.
                if (NuevoPedido.Entidad == null || !(txtCodCliente.Text == NuevoPedido.Entidad.Codigo))
                {
                    Configuracion.GrabarLogFacturador("txtCodCliente_Leave(), nuevapedido.entidad null o distinta al de codigo: '" + txtCodCliente.Text + "' ", InvokeRequired, WindowState ==
                        FormWindowState.Minimized);
                    var ent = new Objetos.Entidad(txtCodCliente.Text);
                    // The current tax condition and province are kept when a customer is
                    // selected; the condition above allows none to be.
                    sbyte tipo_inscripcion_anterior = NuevoPedido.Entidad != null ? NuevoPedido.Entidad.Tipo_inscripcion : (sbyte)0;
                    var provincia_anterior = NuevoPedido.Entidad != null ? NuevoPedido.Entidad.Provincia : null;
                    // Id 0 means no stored customer has this code. The loaded customer is replaced
                    // by the empty one only when a stored customer (Id above zero) was loaded;
                    // otherwise nothing is reloaded and the typed code stays as it is.
                    if (ent.Id == 0)
                    {
                        Configuracion.GrabarLogFacturador("txtCodCliente_Leave(), entidad nueva encontrada id=0: '" + txtCodCliente.Text + "' ", InvokeRequired, WindowState ==
                            FormWindowState.Minimized);
                        if (NuevoPedido.Entidad != null && NuevoPedido.Entidad.Id > 0)
                        {
                            NuevoPedido.Entidad = ent;
                            LeerDatosEntidad();
                            NuevoPedido.Entidad.Tipo_inscripcion = tipo_inscripcion_anterior;
                            NuevoPedido.Entidad.Provincia = provincia_anterior;
                            // Runs after the earlier tax condition has been put back on the new
                            // customer object.
                            HabilitarComboCondicionFiscal();
                        }
                    }
                    else
                    {
                        Configuracion.GrabarLogFacturador("ent:" + ent.Id + "|nuevopedido.id" + (NuevoPedido.Entidad != null ? (object)NuevoPedido.Entidad.Id : null) + "| vieja:" + txtCodCliente.Text + "|nueva:" + (NuevoPedido.Entidad != null ? NuevoPedido.Entidad.Codigo : "") + "", InvokeRequired, WindowState ==
                            FormWindowState.Minimized);
                        // A found customer replaces the order's customer, LeerDatosEntidad fills
                        // the form from it, and editarItems runs afterwards.
                        NuevoPedido.Entidad = ent;
                        LeerDatosEntidad();
                        editarItems();
                    }
                }
            }
            else
            {
                Configuracion.GrabarLogFacturador("txtCodCliente_Leave(), código vacío'", InvokeRequired, WindowState ==
                    FormWindowState.Minimized);
            }
        }

        private void txtCUIT_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Utils.KeyPress_Enter(e))
            {
                // Enter is marked handled so the key goes no further; with an empty tax ID
                // BuscarEntidad is called, and in either case focus moves on to the address box.
                e.Handled = true;
                Configuracion.GrabarLogFacturador("txtCUIT_KeyPress()", InvokeRequired, WindowState ==
                    FormWindowState.Minimized);
                if (Utils.StrVacio(txtCUIT.Text))
                {
                    BuscarEntidad();
                }
                txtDomicilio.Focus();
            }
        }
    }
}
