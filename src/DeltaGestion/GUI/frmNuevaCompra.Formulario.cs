/*
 * Runs the purchase-document entry form: it resets the form for a new document, keeps the
 * document's VAT-discrimination flag in line with its entity and the module's rules, ties the
 * stock checkbox to the product/service choice, and asks before closing. prepararFormulario
 * replaces NuevoDocumento with a fresh instance and carries over only the sales point and, in some
 * cases, the service dates. It then runs ComprobarIVADiscriminado, resets the controls and
 * recalculates. CerrarFormulario and frmNuevaCompra_FormClosing share the cerrar_confirmado flag,
 * so a close the user has confirmed is not asked about again. The editing helpers toggle the
 * editando flag and the grid's edit mode, ignoring any exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        #region Configuracion

        /// <summary>
        /// Runs when Configuracion.parametrosCargados fires; ParametrosEmpresa_FormClosed
        /// unsubscribes it. Reloaded parameters can change whether VAT may be discriminated, so the
        /// check runs again. The cierraSesion argument is not used.
        /// </summary>
        void Configuracion_parametrosCargados(bool cierraSesion = false)
        {
            ComprobarIVADiscriminado();
        }

        /// <summary>
        /// Does nothing when NuevoDocumento is null. If discrimination is allowed for the module,
        /// the document's flag follows the entity's; otherwise it is forced to false. For example,
        /// an entity that discriminates with a document that does not sets the document to true and
        /// recomputes; if both are already true, nothing happens.
        /// </summary>
        void ComprobarIVADiscriminado()
        {
            if (NuevoDocumento != null)
            {
                Configuracion.GrabarLogFacturador("ComprobarIVADiscriminado - Comprueba si los precios ingresados incluyen o no IVA", false, false);
                // Whether discrimination is allowed depends on the custom tributes setting and on
                // _nombreModulo.
                if (DocumentoNegocio.puedoDiscriminarIVA(DatosGenerales.tributosPersonalizados, _nombreModulo))
                {
                    Configuracion.GrabarLogFacturador("ComprobarIVADiscriminado - Comprueba si el documento tiene el IVA discriminado", false, false);
                    // Each branch sets the document's Iva_discriminado to match the entity's.
                    // RecomponerIVAyTributos runs only when the flag
                    // actually changes.
                    if (NuevoDocumento.Entidad.Iva_discriminado)
                    {
                        if (!NuevoDocumento.Iva_discriminado)
                        {
                            Configuracion.GrabarLogFacturador("ComprobarIVADiscriminado - El documento es compatible con discriminar el IVA, es discriminado por la entidad", false, false);
                            Configuracion.GrabarLogFacturador("ComprobarIVADiscriminado - El documento deberia discriminar el IVA, pero no puede porque la percepcion de IIBB del cliente es valor fijo (no por porcentaje al total)", false, false);
                            NuevoDocumento.Iva_discriminado = true;
                            RecomponerIVAyTributos();
                        }
                    }

                    if (!NuevoDocumento.Entidad.Iva_discriminado)
                    {
                        if (NuevoDocumento.Iva_discriminado)
                        {
                            Configuracion.GrabarLogFacturador("ComprobarIVADiscriminado - El documento es compatible con discriminar el IVA, pero es discriminado", false, false);
                            Configuracion.GrabarLogFacturador("ComprobarIVADiscriminado - El documento tiene la percepcion de IIBB seleccionada como porcentaje al total y no discrimina el IVA, entonces indica en el documento que no va discriminado", false, false);
                            NuevoDocumento.Iva_discriminado = false;
                            RecomponerIVAyTributos();
                        }
                    }

                    // This return keeps the fallback below, which forces the flag off, from
                    // running when discrimination is allowed.
                    return;
                }

                // Discrimination is not allowed here. Only a document currently marked as
                // discriminated is changed and recomputed; one already false is left as it is.
                Configuracion.GrabarLogFacturador("ComprobarIVADiscriminado - No es compatible con discriminar el IVA", false, false);
                if (NuevoDocumento.Iva_discriminado)
                {
                    Configuracion.GrabarLogFacturador("ComprobarIVADiscriminado - El documento es discriminado, pero no es compatible con discriminar IVA", false, false);
                    Configuracion.GrabarLogFacturador("ComprobarIVADiscriminado - El documento tiene la percepcion de IIBB seleccionada como porcentaje al total y no discrimina el IVA, entonces indica en el documento que no va discriminado", false, false);
                    NuevoDocumento.Iva_discriminado = false;
                    RecomponerIVAyTributos();
                    return;
                }
            }
            return;
        }

        #endregion

        #region Formulario

        void prepararFormulario()
        {
            Configuracion.GrabarLogFacturador("prepararFormulario", false, false);

            // The focus handlers are detached while the form is rebuilt and reattached near the
            // end, so they do not run while the controls are being reset.
            btnGrabarDocumento.GotFocus -= btnGrabarDocumento_GotFocus;
            btnGrabarDocumento.LostFocus -= btnGrabarDocumento_LostFocus;

            Configuracion.GrabarLogFacturador("prepararFormulario", false, false);

            // chkPreciosIVAIncluido's handler is detached only under this condition and reattached
            // under the same one further down, so setting Checked below does not run it.
            if (DeltaGestion.Negocio.DocumentoNegocio.puedoDiscriminarIVA(DatosGenerales.tributosPersonalizados, _nombreModulo))
            {
                chkPreciosIVAIncluido.CheckedChanged -= chkPreciosIVAIncluido_CheckedChanged;
            }

            chkAfectaStock.CheckedChanged -= ChkAfectaStock_CheckedChanged;

            rdbProducto.Checked = true;
            rdbProductoServicio.Checked = false;
            rdbServicio.Checked = false;

            rdbProducto.CheckedChanged += rdbProductoServicio_CheckedChanged;
            rdbServicio.CheckedChanged += rdbProductoServicio_CheckedChanged;
            rdbProductoServicio.CheckedChanged += rdbProductoServicio_CheckedChanged;

            // The service dates are captured before NuevoDocumento is replaced, because the new
            // instance is built without them.
            DateTime? servicio_desde = null;
            DateTime? servicio_hasta = null;
            DateTime? servicio_vto = null;

            if (NuevoDocumento != null)
            {
                if (NuevoDocumento.Id > 0)
                {
                    if (NuevoDocumento.Punto_venta != null)
                    {
                        if (NuevoDocumento.Punto_venta.Tipo_emision == 1)
                        {
                            // Only a saved document (Id > 0) whose sales point has emission type 1
                            // and whose concept is not products keeps its service period.
                            if (NuevoDocumento.Concepto_AFIP_FE != (short)Documento.ConceptoAFIP.Productos)
                            {
                                servicio_desde = NuevoDocumento.Servicio_desde;
                                servicio_hasta = NuevoDocumento.Servicio_hasta;
                                servicio_vto = NuevoDocumento.Servicio_vto;
                            }
                        }
                    }
                }
            }

            // The sales point comes from the current document if it has one, otherwise from the
            // first entry of puntos_de_venta rebuilt by its Id, otherwise an empty PuntoVenta.
            PuntoVenta ptoVta = new PuntoVenta();
            if (NuevoDocumento.Punto_venta != null)
            {
                ptoVta = NuevoDocumento.Punto_venta;
            }
            else
            {
                if (puntos_de_venta.Count > 0)
                {
                    ptoVta = new PuntoVenta(puntos_de_venta.ElementAt(0).Id);
                }
            }

            // The new document keeps only its type and Afecta_stock from the old one; its tributes
            // are then reloaded from DatosGenerales.
            NuevoDocumento = new Documento((Documento.TipoDocum)NuevoDocumento.Tipo_docum, NuevoDocumento.Afecta_stock);
            NuevoDocumento.Punto_venta = ptoVta;

            NuevoDocumento.Tributos = DatosGenerales.Tributos();

            // The dates are restored only when all three were captured; if any one is null, none
            // are set.
            if (servicio_desde != null)
            {
                if (servicio_hasta != null)
                {
                    if (servicio_vto != null)
                    {
                        NuevoDocumento.Servicio_desde = servicio_desde.Value;
                        NuevoDocumento.Servicio_hasta = servicio_hasta.Value;
                        NuevoDocumento.Servicio_vto = servicio_vto.Value;
                    }
                }
            }


            // The entity's discrimination is set from documento_incluye_impuestos first, so that
            // ComprobarIVADiscriminado then copies it onto the document.
            NuevoDocumento.Entidad.SetearDiscriminacionIVA(documento_incluye_impuestos, true);

            ComprobarIVADiscriminado();



            CleanForm(this, false);

            // The discount and surcharge are reset to a zero percentage, and the cached item
            // prices are cleared below.
            actualizarDescuento(frmDescuentoDocumento.TipoDescuento.porcentual, 0, 0, true, true);
            actualizarRecargo(frmRecargoDocumento.TipoRecargo.porcentual, 0, 0, true);

            precios_items = new Dictionary<int, decimal>();

            // Purchase credit and debit notes with letter A, B, C or M start with an empty list of
            // imputed documents and a zero pending balance.
            if ((NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.NotaCreditoCompra && NuevoDocumento.Letra == "A") || (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.NotaCreditoCompra && NuevoDocumento.Letra == "B") || (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.NotaCreditoCompra && NuevoDocumento.Letra == "C") || (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.NotaCreditoCompra && NuevoDocumento.Letra == "M") || (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.NotaDebitoCompra && NuevoDocumento.Letra == "A") || (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.NotaDebitoCompra && NuevoDocumento.Letra == "B") || (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.NotaDebitoCompra && NuevoDocumento.Letra == "C") || (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.NotaDebitoCompra && NuevoDocumento.Letra == "M"))
            {
                NuevoDocumento.Documentos_imputados = new List<Objetos.Documento>();
                saldo_pendiente_imputados = 0;
            }

            // The switch has only a default branch, so every document type gets the configured
            // default. When discrimination is not allowed, prices are forced to include VAT and
            // the checkbox is locked.
            if (DocumentoNegocio.puedoDiscriminarIVA(DatosGenerales.tributosPersonalizados, _nombreModulo))
            {
                switch (NuevoDocumento.Tipo_docum)
                {
                    default:
                        chkPreciosIVAIncluido.Checked = Configuracion.IngresoComprasPreciosManualIncluyenIVA;
                        break;
                }
            }
            else
            {
                chkPreciosIVAIncluido.Checked = true;
                chkPreciosIVAIncluido.Enabled = false;
            }

            switch (NuevoDocumento.Tipo_docum)
            {
                default:
                    chkAfectaStock.Checked = Configuracion.IngresoComprasAfectaStock;
                    break;
            }

            // Called directly with a null sender to apply the currently selected fiscal condition.
            cmbCondicionFiscal_SelectedValueChanged(null, EventArgs.Empty);
            cmbCondicionVenta.DataSource = DatosGenerales.condiciones_venta;
            cmbCondicionVenta.DisplayMember = "Nombre";
            cmbCondicionVenta.ValueMember = "Id";

            btnGrabarDocumento.GotFocus += btnGrabarDocumento_GotFocus;
            btnGrabarDocumento.LostFocus += btnGrabarDocumento_LostFocus;

            Configuracion.GrabarLogFacturador("prepararFormulario", false, false);

            if (DeltaGestion.Negocio.DocumentoNegocio.puedoDiscriminarIVA(DatosGenerales.tributosPersonalizados, _nombreModulo))
            {
                chkPreciosIVAIncluido.CheckedChanged += chkPreciosIVAIncluido_CheckedChanged;
            }

            chkAfectaStock.CheckedChanged += ChkAfectaStock_CheckedChanged;

            RestablecerLabelPercepciones();

            restablecerLabelTotalPagos();

            // The grid is rebuilt before the totals are calculated. Focus then goes to the
            // supplier code field to start data entry.
            prepararGrillaDetalles();
            calcularTotales();

            txtCodProvedoor.Focus();
        }

        #endregion

        #region Distribucion

        /// <summary>
        /// When puede_afectar_stock is false, the stock checkbox is left untouched. Otherwise it is
        /// disabled only for a pure service, and enabled for product or product-and-service.
        /// </summary>
        void rdbProductoServicio_CheckedChanged(object sender, EventArgs e)
        {
            if (!puede_afectar_stock)
            {
                return;
            }

            if (rdbServicio.Checked)
            {
                chkAfectaStock.Enabled = false;
                return;
            }

            chkAfectaStock.Enabled = true;

            return;
        }

        #endregion


        #region Cerrar y Cambiar Cliente

        /// <summary>
        /// Goes through CerrarFormulario with reset allowed, so confirming on a new document that
        /// has rows clears the form instead of closing it.
        /// </summary>
        void btnCancelar_Click(object sender, EventArgs e)
        {

            CerrarFormulario(false, false);
        }

        /// <summary>
        /// With an empty grid and no forced question, the form closes without asking. Otherwise, a
        /// Yes closes the form when sinReset or preguntarSiempre is set, resets a new document (Id
        /// 0) and stays open, or closes a saved one with DialogResult.Abort.
        /// </summary>
        void CerrarFormulario(bool sinReset = false, bool preguntarSiempre = false)
        {
            Configuracion.GrabarLogFacturador("CerrarFormulario - Se confirma el cierre del formulario", false, false);

            // Cleared first, so if the user answers No the flag stays false and FormClosing keeps
            // intercepting later close attempts.
            cerrar_confirmado = false;

            if (dgvDocumento.Rows.Count > 0 || preguntarSiempre)
            {
                if (MessageBox.Show("¿Seguro que quiere salir?", "Atención - Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Set before Close so that FormClosing lets this close through instead of
                    // routing it back here.
                    cerrar_confirmado = true;
                    if (sinReset)
                    {

                        Close();
                        return;
                    }

                    if (preguntarSiempre)
                    {

                        Close();
                        return;
                    }

                    if (this.NuevoDocumento.Id == 0)
                    {
                        prepararFormulario();
                        return;
                    }

                    Close(DialogResult.Abort);
                    return;
                }

                // When the user answers No, the form stays open.
                return;
            }

            cerrar_confirmado = true;
            Close();
        }

        void frmNuevaCompra_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A visible form that gets an unconfirmed close has that close cancelled and goes
            // through CerrarFormulario without reset, so the confirmation question appears and a
            // confirmed close goes through.
            if (Visible)
            {
                if (!cerrar_confirmado)
                {
                    e.Cancel = true;
                    CerrarFormulario(true);
                }
            }
            else
            {
                // A hidden form intercepts only closes started by the user; closes from code or
                // the system go ahead without a question.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    if (!cerrar_confirmado)
                    {
                        e.Cancel = true;
                        CerrarFormulario(false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Unsubscribing stops the global parametrosCargados event from keeping a reference to this
        /// form. Alerts are re-enabled by clearing _cancelar_alertas.
        /// </summary>
        void ParametrosEmpresa_FormClosed(object sender, FormClosedEventArgs e)
        {
            Configuracion.parametrosCargados -= Configuracion_parametrosCargados;
            _cancelar_alertas = false;
        }

        #endregion

        #region Botones

        /// <summary>
        /// When editing starts from the price, the current cell is first moved to the Precio column
        /// of the first selected row. editando is set before BeginEdit, so it stays true even if
        /// BeginEdit throws, since every exception is ignored.
        /// </summary>
        void comenzarEdicion(bool comienza_edicion_desde_precio = false)
        {
            if (comienza_edicion_desde_precio)
            {
                if (dgvDocumento.SelectedRows != null)
                {
                    if (dgvDocumento.SelectedRows.Count > 0)
                    {
                        try
                        {
                            dgvDocumento.CurrentCell = dgvDocumento["Precio", dgvDocumento.SelectedRows[0].Index];
                        }
                        catch { }
                    }
                }
            }

            try
            {
                editando = true;

                dgvDocumento.BeginEdit(true);

                coloresEdicion(true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears editando and discards any pending cell edit; exceptions are ignored, as in
        /// comenzarEdicion.
        /// </summary>
        void cancelarEdicion()
        {
            try
            {
                editando = false;

                dgvDocumento.CancelEdit();

                coloresEdicion(true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deselects at most two rows: row 0, then whichever row is first in SelectedRows after
        /// that. Any exception is ignored.
        /// </summary>
        void deseleccionarItems()
        {
            try
            {
                if (dgvDocumento.Rows != null)
                {
                    if (dgvDocumento.Rows.Count > 0)
                    {
                        dgvDocumento.Rows[0].Selected = false;
                    }
                }

                if (dgvDocumento.SelectedRows != null)
                {
                    if (dgvDocumento.SelectedRows.Count > 0)
                    {
                        dgvDocumento.SelectedRows[0].Selected = false;
                    }
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
