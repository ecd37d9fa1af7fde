/*
 * Resets the order-entry form to a fresh order, keeps the order's VAT-discrimination mode in line
 * with the customer and the module's permission, handles closing with confirmation, and switches
 * the detail grid in and out of edit mode. prepararFormulario detaches change handlers, builds a
 * new Pedido on the same point of sale, syncs VAT through ComprobarIVADiscriminado, rebinds the
 * combos and then reattaches the handlers before recalculating totals. CerrarFormulario and
 * frmNuevoPedido_FormClosing share the cerrar_confirmado flag: a user close is cancelled and
 * routed through the confirmation dialog until that flag is set. comenzarEdicion and
 * cancelarEdicion keep the editando flag, the grid's edit state and the edit colours together.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using Microsoft.Reporting.WinForms;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;


namespace DeltaGestion.GUI
{
    public partial class frmNuevoPedido : FormEx
    {
        /// <summary>
        /// Aligns NuevoPedido.Iva_discriminado with the customer's flag when the module may
        /// discriminate VAT, and forces it off when it may not. RecomponerIVAyTributos runs only
        /// when the flag actually changes, so a call on an order that already matches only writes
        /// log lines. Does nothing while NuevoPedido is null.
        /// </summary>
        private void ComprobarIVADiscriminado()
        {
            if ((NuevoPedido != null))
            {
                Configuracion.GrabarLogFacturador(
                    "[ComprobarIVADiscriminado] Configuracion.FacturadorPedidoDiscriminarIVA: ");
                // When discrimination is permitted, the customer's Iva_discriminado decides the
                // order's mode; the two following checks test opposite values of that flag.
                if (DocumentoNegocio.puedoDiscriminarIVA(true, this._nombreModulo))
                {
                    Configuracion.GrabarLogFacturador(
                        "[ComprobarIVADiscriminado] DocumentoNegocio.puedoDiscriminarIVA(Conversors.ToInt(NuevoPedido.Tipo_docum), _nombreModulo): ");
                    if ((NuevoPedido.Entidad.Iva_discriminado))
                    {
                        if ((!NuevoPedido.Iva_discriminado))
                        {
                            Configuracion.GrabarLogFacturador(
                                "[ComprobarIVADiscriminado] NuevoPedido.Iva_discriminado = true");
                            Configuracion.GrabarLogFacturador("[ComprobarIVADiscriminado] RecomponerIVAyTributos();");
                            NuevoPedido.Iva_discriminado = true;
                            RecomponerIVAyTributos();
                        }
                    }

                    if ((!NuevoPedido.Entidad.Iva_discriminado))
                    {
                        if ((NuevoPedido.Iva_discriminado))
                        {
                            Configuracion.GrabarLogFacturador(
                                "[ComprobarIVADiscriminado] NuevoPedido.Iva_discriminado = false");
                            Configuracion.GrabarLogFacturador("[ComprobarIVADiscriminado] RecomponerIVAyTributos();");
                            NuevoPedido.Iva_discriminado = false;
                            RecomponerIVAyTributos();
                        }
                    }
                }
                else
                {
                    Configuracion.GrabarLogFacturador(
                        "[ComprobarIVADiscriminado] DocumentoNegocio.puedoDiscriminarIVA(Conversors.ToInt(NuevoPedido.Tipo_docum), _nombreModulo): ");
                    if ((NuevoPedido.Iva_discriminado))
                    {
                        Configuracion.GrabarLogFacturador(
                            "[ComprobarIVADiscriminado] NuevoPedido.Iva_discriminado = false");
                        Configuracion.GrabarLogFacturador("[ComprobarIVADiscriminado] RecomponerIVAyTributos();");
                        NuevoPedido.Iva_discriminado = false;
                        RecomponerIVAyTributos();
                    }
                }
            }
        }

        /// <summary>
        /// Each call discards the current order and starts a blank one, so it serves both for first
        /// load and for reuse after cancelling a new order.
        /// </summary>
        private void prepararFormulario()
        {
            Configuracion.GrabarLogFacturador("[prepararFormulario]");
            cmbCondicionFiscal.SelectedValueChanged -= cmbCondicionFiscal_SelectedValueChanged;
            cmbListaPrecio.SelectedValueChanged -= cmbListaPrecio_SelectedValueChanged;
            btnGenerarPedido.GotFocus -= btnGrabarDocumento_GotFocus;
            btnGenerarPedido.LostFocus -= btnGrabarDocumento_LostFocus;
            Configuracion.GrabarLogFacturador("[prepararFormulario] puedoDiscriminarIVA");
            if (DocumentoNegocio.puedoDiscriminarIVA(true, this._nombreModulo))
            {
                chkPreciosIVAIncluido.CheckedChanged -= chkPreciosIVAIncluido_CheckedChanged;
            }

            chkA4Completa.CheckedChanged -= chkA4Completa_CheckedChanged;
            // The new order takes the previous order's Punto_venta, so NuevoPedido must already be
            // set before the first call.
            NuevoPedido = new Pedido(this.NuevoPedido.Punto_venta);
            Parametros.obtenerAlicIIBB(ref alicuota_percepcion_iibb);
            // The customer's discrimination is set from documento_incluye_impuestos first, and
            // ComprobarIVADiscriminado then brings the order into line with it.
            NuevoPedido.Entidad.SetearDiscriminacionIVA(documento_incluye_impuestos, true);
            ComprobarIVADiscriminado();
            CleanForm(this, false);
            // Discount and surcharge are both reset to a zero percentage, clearing any amount left
            // from the previous order.
            actualizarDescuento(frmDescuentoDocumento.TipoDescuento.Porcentaje,
                decimal.Zero, decimal.Zero, false, false);
            actualizarRecargo(frmRecargoDocumento.TipoRecargo.Porcentaje,
                decimal.Zero, decimal.Zero, false);
            precios_items = BuscarPrecios();
            NuevoPedido.Documentos_imputados = BuscarDocumentosImputados();
            if (DocumentoNegocio.puedoDiscriminarIVA(true, this._nombreModulo))
            {
                // Orders of type Pedido read their own setting for whether manually typed prices
                // include VAT; other document types use the general facturador setting.
                if ((NuevoPedido.Tipo_docum == (short)Documento.TipoDocum.Pedido))
                {
                    chkPreciosIVAIncluido.Checked = Configuracion.FacturadorPedidoPreciosManualIncluyenIVA;
                }
                else
                {
                    chkPreciosIVAIncluido.Checked = Configuracion.FacturadorPreciosManualIncluyenIVA;
                }
            }
            else
            {
                // Without VAT discrimination the option does not apply, so it is unchecked and
                // hidden.
                chkPreciosIVAIncluido.Checked = false;
                chkPreciosIVAIncluido.Visible = false;
            }

            chkA4Completa.Checked = Configuracion.FacturadorPedidoA4Completa;
            // HabilitarComboCondicionFiscal selects a default inscription, which the next line
            // replaces with the customer's Tipo_inscripcion.
            HabilitarComboCondicionFiscal();
            cmbCondicionFiscal.SelectedValue = NuevoPedido.Entidad.Tipo_inscripcion;
            this.cmbCondicionVenta.DataSource = DatosGenerales.condiciones_venta;
            this.cmbCondicionVenta.DisplayMember = "Descripcion";
            this.cmbCondicionVenta.ValueMember = "Codigo";
            this.cmbProvincia.DataSource = DatosGenerales.provincias;
            this.cmbProvincia.DisplayMember = "Descripcion";
            this.cmbProvincia.ValueMember = "Codigo";
            this.txtCodProv.Text = ((Provincia)this.cmbProvincia.SelectedItem).Codigo;
            this.cmbPais.DataSource = DatosGenerales.paises;
            this.cmbPais.DisplayMember = "Descripcion";
            this.cmbPais.ValueMember = "Codigo";
            this.txtCodPais.Text = ((Pais)this.cmbPais.SelectedItem).Codigo;
            this.cmbListaPrecio.DataSource = DatosGenerales.listas_precio;
            this.cmbListaPrecio.DisplayMember = "Nombre";
            this.cmbListaPrecio.ValueMember = "Id";
            cmbCondicionFiscal.SelectedValueChanged += cmbCondicionFiscal_SelectedValueChanged;
            cmbListaPrecio.SelectedValueChanged += cmbListaPrecio_SelectedValueChanged;
            btnGenerarPedido.GotFocus += btnGrabarDocumento_GotFocus;
            btnGenerarPedido.LostFocus += btnGrabarDocumento_LostFocus;
            Configuracion.GrabarLogFacturador("[prepararFormulario] puedoDiscriminarIVA");
            if (DocumentoNegocio.puedoDiscriminarIVA(true, this._nombreModulo))
            {
                chkPreciosIVAIncluido.CheckedChanged += chkPreciosIVAIncluido_CheckedChanged;
            }

            chkA4Completa.CheckedChanged += chkA4Completa_CheckedChanged;
            this.cmbListaPrecio.Font = this.cmbCondicionFiscal.Font;
            RestablecerLabelPercepciones();
            prepararGrillaDetalles();
            // Totals are calculated only after the grid is rebuilt, so they reflect the emptied
            // detail.
            calcularTotales();
            this.txtCodCliente.Focus();
        }

        /// <summary>
        /// Binds the complete inscription list with an editable DropDown style. The cast to sbyte
        /// is needed because the keys are sbyte: a boxed int 5 would not equal a boxed sbyte 5, so
        /// nothing would be selected.
        /// </summary>
        private void HabilitarComboCondicionFiscal()
        {
            cmbCondicionFiscal.DataSource = InscripcionesTributarias;
            cmbCondicionFiscal.DisplayMember = "Value";
            cmbCondicionFiscal.ValueMember = "Key";
            cmbCondicionFiscal.DropDownStyle = ComboBoxStyle.DropDown;
            cmbCondicionFiscal.SelectedValue = (sbyte)5;
        }

        /// <summary>
        /// Locks the combo to a single inscription by binding a one-entry list in Simple style. If
        /// no key matches tipo_inscripcion, the list is empty and setting SelectedIndex to 0 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void DeshabilitarComboCondicionFiscal(sbyte tipo_inscripcion)
        {
            cmbCondicionFiscal.DropDownStyle = ComboBoxStyle.Simple;
            cmbCondicionFiscal.DataSource = (from inscr in InscripcionesTributarias
                where inscr.Key == tipo_inscripcion
                select inscr).ToList<KeyValuePair<sbyte, string>>();
            cmbCondicionFiscal.SelectedIndex = 0;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // sinReset is true here, so a confirmed cancel closes the form instead of preparing
            // another order.
            CerrarFormulario(true, false);
        }

        /// <summary>
        /// With detail rows present or preguntarSiempre set, the user is asked to confirm. On Yes,
        /// the form closes if either flag is set; otherwise an unsaved order (Id 0) is reset for a
        /// new one, and a saved order returns DialogResult.Cancel. On No, DialogResult.None keeps
        /// the form open. An empty grid closes without asking.
        /// </summary>
        private void CerrarFormulario(bool sinReset = false, bool preguntarSiempre = false)
        {
            Configuracion.GrabarLogFacturador("[CerrarFormulario]");
            this.cerrar_confirmado = false;
            if ((this.dgvDocumento.Rows.Count > 0) | preguntarSiempre)
            {
                if (MessageBox.Show(@"¿Está seguro que quiere cancelar la generación del documento?",
                   @"¿Cancelar documento?", MessageBoxButtons.YesNo,
                   MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.cerrar_confirmado = true;
                    if ((sinReset))
                    {
                        base.Close();
                    }
                    else
                    {
                        if ((preguntarSiempre))
                        {
                            base.Close();
                        }
                        else
                        {
                            if ((NuevoPedido.Id == 0))
                            {
                                prepararFormulario();
                            }
                            else
                            {
                                DialogResult = DialogResult.Cancel;
                            }
                        }
                    }
                }
                else
                {
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                this.cerrar_confirmado = true;
                base.Close();
            }
        }

        /// <summary>
        /// When cerrar_confirmado is still false, a user close, such as the title-bar button, is
        /// cancelled and sent through CerrarFormulario(false, false). A confirmed Yes on a new
        /// order then resets the form instead of closing it. In design mode, a close is cancelled
        /// once and the flag is set so the next close goes through.
        /// </summary>
        private void frmNuevoPedido_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (base.DesignMode)
            {
                if ((this.cerrar_confirmado == false))
                {
                    e.Cancel = true;
                    this.cerrar_confirmado = true;
                    return;
                }
            }
            else
            {
                if ((e.CloseReason == CloseReason.UserClosing) &&
                    (this.cerrar_confirmado == false))
                {
                    e.Cancel = true;
                    CerrarFormulario(false, false);
                }
            }
        }

        /// <summary>
        /// Configuracion and DatosGenerales are referenced by type name, so their events are static
        /// and would keep this form alive and receiving callbacks after closing unless the handlers
        /// are removed here.
        /// </summary>
        private void ParametrosEmpresa_FormClosed(object sender, FormClosedEventArgs e)
        {
            Configuracion.parametrosCargados -=
                new Configuracion._parametrosCargados((Configuracion_parametrosCargados));
            DatosGenerales.datosModificados -=
                new DatosGenerales._datosModificados((DatosGenerales_datosModificados));
            this.txtCodProv.GotFocus -= txtCodProv_GotFocus;
            this.txtCodPais.GotFocus -= txtCodPais_GotFocus;
        }

        /// <summary>
        /// When editing starts from the price, the current cell first moves to the pu_sin_iva
        /// column of the first selected row, so BeginEdit opens that cell. editando is set before
        /// BeginEdit, so it is already true when the edit begins.
        /// </summary>
        private void comenzarEdicion(bool comienza_edicion_desde_precio = false)
        {
            if ((comienza_edicion_desde_precio))
            {
                if ((this.dgvDocumento.SelectedRows != null))
                {
                    if ((this.dgvDocumento.SelectedRows.Count > 0))
                    {
                        try
                        {
                            this.dgvDocumento.CurrentCell =
                                this.dgvDocumento["pu_sin_iva", this.dgvDocumento.SelectedRows[0].Index];
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }

            try
            {
                editando = true;
                this.dgvDocumento.BeginEdit(true);
                coloresEdicion(true);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reverses comenzarEdicion: clears editando, discards the cell's pending edit and restores
        /// the normal colours.
        /// </summary>
        private void cancelarEdicion()
        {
            try
            {
                editando = false;
                this.dgvDocumento.CancelEdit();
                coloresEdicion(false);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Deselects row 0 first, then whichever row is then first in SelectedRows, so at most two
        /// rows are cleared per call.
        /// </summary>
        private void deseleccionarItems()
        {
            try
            {
                if ((this.dgvDocumento.Rows != null))
                {
                    if ((this.dgvDocumento.Rows.Count > 0))
                    {
                        this.dgvDocumento.Rows[0].Selected = false;
                    }
                }

                if ((this.dgvDocumento.SelectedRows != null))
                {
                    if ((this.dgvDocumento.SelectedRows.Count > 0))
                    {
                        this.dgvDocumento.SelectedRows[0].Selected = false;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
