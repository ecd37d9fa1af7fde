/*
 * Manages the new-document form: resetting it to a blank document, keeping the document's
 * IVA-discriminated flag in step with its entity, and closing it behind a confirmation.
 * prepararFormulario builds a fresh Documento that keeps only the type, point of sale, stock flag
 * and, for saved electronic service documents, the service dates. While it rebinds combos and
 * checkboxes, their change handlers are detached so that setup does not trigger them, and they are
 * reattached at the end. ComprobarIVADiscriminado runs both during that reset and whenever
 * configuration parameters are reloaded. CerrarFormulario and frmNuevoDocumento_FormClosing share
 * the cerrar_confirmado flag, so a close the user has already confirmed is not asked about again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using BarcodeLib;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using Microsoft.Reporting.WinForms;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        #region Variables

        #endregion

        #region Metodos

        /// <summary>
        /// Changes the read-only state of the whole named column of dgvDocumento, for every row.
        /// </summary>
        private void cambiarLecturaColumna(string columna, bool value)
        {
            dgvDocumento.Columns[columna].ReadOnly = value;
        }

        /// <summary>
        /// Runs when Configuracion raises parametrosCargados (it is detached in
        /// ParametrosEmpresa_FormClosed), so reloaded parameters re-check IVA discrimination on the
        /// current document.
        /// </summary>
        private void Configuracion_parametrosCargados(bool cierraSesion = false)
        {
            ComprobarIVADiscriminado();
        }

        /// <summary>
        /// Brings NuevoDocumento.Iva_discriminado in line with the rules and calls
        /// RecomponerIVAyTributos only when the flag actually flips, so an unchanged document is
        /// not recalculated. When discrimination is allowed, the document copies its entity's flag:
        /// an entity true with a document false sets the document true and recomposes. When it is
        /// not allowed, the flag is forced to false. Does nothing while NuevoDocumento is null.
        /// </summary>
        private void ComprobarIVADiscriminado()
        {
            if (NuevoDocumento != null)
            {

                Configuracion.GrabarLogFacturador("Comprobando si IVA DISC =" + NuevoDocumento.Iva_discriminado, false, true);

                if (DocumentoNegocio.puedoDiscriminarIVA(documento_incluye_impuestos, _nombreModulo))
                {

                    Configuracion.GrabarLogFacturador("PUEDO DISCRIMINAR IVA Y IVA disc =" + NuevoDocumento.Iva_discriminado, false, true);


                    // These two checks test opposite values of the entity flag and change only the
                    // document flag, so at most one of them runs per call.
                    if (NuevoDocumento.Entidad.Iva_discriminado)
                    {
                        if (!NuevoDocumento.Iva_discriminado)
                        {
                            Configuracion.GrabarLogFacturador("Doc IVA NO Disc", false, true);
                            Configuracion.GrabarLogFacturador(", No Discrim IVA ,El doc es:  >" + Inspeccionar(NuevoDocumento) + "<  Cont:", false, true);
                            NuevoDocumento.Iva_discriminado = true;
                            RecomponerIVAyTributos();
                        }
                    }

                    if (!NuevoDocumento.Entidad.Iva_discriminado)
                    {
                        if (NuevoDocumento.Iva_discriminado)
                        {
                            Configuracion.GrabarLogFacturador("DOc IVA a DISC", false, true);
                            Configuracion.GrabarLogFacturador(", DIscrim IVA ,El doc es:  >" + Inspeccionar(NuevoDocumento) + "<  Cont:", false, true);
                            NuevoDocumento.Iva_discriminado = false;
                            RecomponerIVAyTributos();
                        }
                    }
                }
                else
                {
                    Configuracion.GrabarLogFacturador("NO Puedo Discriminar IVA. Y IVA ,El doc es:  >" + Inspeccionar(NuevoDocumento) + "<  Cont:" + contador, false, true);
                    // Discrimination is not allowed here, so a document still marked as
                    // discriminated is turned back and its taxes are rebuilt.
                    if (NuevoDocumento.Iva_discriminado)
                    {
                        Configuracion.GrabarLogFacturador("DOc IVA o.k. a DISC", false, true);
                        Configuracion.GrabarLogFacturador(", DIscrim IVA ,El doc es:  >" + Inspeccionar(NuevoDocumento), false, true);
                        NuevoDocumento.Iva_discriminado = false;
                        RecomponerIVAyTributos();
                    }
                }

            }
        }


        /// <summary>
        /// Resets the form to an empty document of the same type and point of sale. It ends by
        /// rebuilding the grid, recalculating totals and focusing the client code box for the next
        /// entry.
        /// </summary>
        private void prepararFormulario()
        {

            Configuracion.GrabarLogFacturador("INICIO  - NUEVODOCISMENTO - Metodo:  prepararFormulario()", false, true);

            // Handlers are detached so that the SelectedValue, Checked and DataSource assignments
            // below do not run them against a half-built document. They are reattached further
            // down in this method.
            cmbCondicionFiscal.SelectedValueChanged -= new EventHandler(cmbCondicionFiscal_SelectedValueChanged);
            cmbListaPrecio.SelectedValueChanged -= new EventHandler(cmbListaPrecio_SelectedValueChanged);

            btnGrabarDocumento.GotFocus -= new EventHandler(btnGrabarDocumento_GotFocus);
            btnGrabarDocumento.LostFocus -= new EventHandler(btnGrabarDocumento_LostFocus);

            Configuracion.GrabarLogFacturador("NUEVODOCISMENTO - Metodo:  prepararFormulario() -  PASO 1", false, true);

            if (DocumentoNegocio.puedoDiscriminarIVA(documento_incluye_impuestos, _nombreModulo))
            {
                chkPreciosIVAIncluido.CheckedChanged -= new EventHandler(chkPreciosIVAIncluido_CheckedChanged);
                chkPresupuestoIncluyeImpuestos.CheckedChanged -= new EventHandler(chkPresupuestoIncluyeImpuestos_CheckedChanged);
            }

            chkA4Completa.CheckedChanged -= new EventHandler(chkA4Completa_CheckedChanged);

            // Service dates survive the reset only for a saved document (Id > 0) on an
            // electronic-emission point of sale whose concept is not Productos.
            Nullable<DateTime> servicio_desde = null, servicio_hasta = null, servicio_vto = null;

            if (NuevoDocumento != null)
            {
                if (NuevoDocumento.Id > 0)
                {
                    if (NuevoDocumento.Punto_venta != null)
                    {
                        if (NuevoDocumento.Punto_venta.Tipo_emision == (short)Configuracion.TipoEmisionFacturacion.ElectronicaAFIP)
                        {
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

            // A point of sale of 0 falls back to the first entry of puntos_de_venta when there is
            // one; otherwise it stays 0.
            short punto_venta = NuevoDocumento.Punto_venta.Id;
            if (punto_venta == 0)
            {
                if (puntos_de_venta.Count > 0)
                {
                    punto_venta = puntos_de_venta[0].Id;
                }
            }
            // Replaces the document. Everything except type, point of sale and Afecta_stock starts
            // from the Documento constructor's defaults.
            NuevoDocumento = new Documento((Documento.TipoDocum)NuevoDocumento.Tipo_docum, new PuntoVenta(punto_venta), NuevoDocumento.Afecta_stock);

            alicuota_percepcion_iibb = 0;
            // The dates are restored only as a set: if any of the three was not captured, none is
            // copied.
            if (servicio_desde != null && servicio_hasta != null && servicio_vto != null)
            {
                NuevoDocumento.Servicio_desde = (DateTime)servicio_desde;
                NuevoDocumento.Servicio_hasta = (DateTime)servicio_hasta;
                NuevoDocumento.Servicio_vto = (DateTime)servicio_vto;
            }

            // The entity's discrimination is set first, so that ComprobarIVADiscriminado compares
            // the new document against it.
            NuevoDocumento.Entidad.SetearDiscriminacionIVA(documento_incluye_impuestos, chkPreciosIVAIncluido.Checked);
            ComprobarIVADiscriminado();
            CleanForm(this, false);

            // Discount and surcharge both go back to percentage mode with zero amounts.
            actualizarDescuento(frmDescuentoDocumento.TipoDescuento.porcentual, 0, 0, false, false);
            actualizarRecargo(frmRecargoDocumento.TipoRecargo.porcentual, 0, 0, false);

            precios_items = new Dictionary<int, decimal>();
            totales_items = new Dictionary<int, decimal>();

            // Only credit and debit notes carry imputed documents; they start with an empty list
            // and no pending balance.
            switch (NuevoDocumento.Tipo_docum)
            {
                case (short)Documento.TipoDocum.NotaCredito:
                case (short)Documento.TipoDocum.NotaDebito:
                    NuevoDocumento.Documentos_imputados = new List<Documento>();
                    saldo_pendiente_imputados = 0;
                    break;
            }

            vencimiento_consultado = false;


            if (DocumentoNegocio.puedoDiscriminarIVA(documento_incluye_impuestos, _nombreModulo))
            {

                // Presupuestos read their own configuration setting for whether manually entered
                // prices include IVA.
                if (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.Presupuesto)
                {
                    chkPreciosIVAIncluido.Checked = Configuracion.FacturadorPresupuestoPreciosManualIncluyenIVA;
                }
                else
                {
                    chkPreciosIVAIncluido.Checked = Configuracion.FacturadorPreciosManualIncluyenIVA;
                }

            }
            else
            {
                // When IVA cannot be discriminated, the option is both cleared and hidden.
                chkPreciosIVAIncluido.Checked = false;
                chkPreciosIVAIncluido.Visible = false;
            }

            chkA4Completa.Checked = Configuracion.FacturadorPresupuestoA4Completa;

            HabilitarComboCondicionFiscal();

            // Overrides the default that HabilitarComboCondicionFiscal just selected with the new
            // entity's inscription type.
            cmbCondicionFiscal.SelectedValue = NuevoDocumento.Entidad.Tipo_inscripcion;

            List<CondicionVenta> condiciones_venta = new List<CondicionVenta>();
            // With manual choice enabled, an extra "Todas" entry with Id 0 is placed before the
            // real conditions.
            if (_elegir_cond_venta_manualmente)
            {
                condiciones_venta.Add(new CondicionVenta() { Id = 0, Nombre = "Todas" });
            }
            condiciones_venta.AddRange(DatosGenerales.condiciones_venta);
            cmbCondicionVenta.DataSource = condiciones_venta;
            cmbCondicionVenta.DisplayMember = "Nombre";
            cmbCondicionVenta.ValueMember = "Id";

            cmbProvincia.DataSource = DatosGenerales.provincias;
            cmbProvincia.DisplayMember = "Nombre";
            cmbProvincia.ValueMember = "Id";
            // Binding selects the first province, so its code fills the box; this expects
            // DatosGenerales.provincias to be non-empty. The country code below works the same way
            // with DatosGenerales.paises.
            txtCodProv.Text = ((Provincia)cmbProvincia.SelectedItem).Codigo;

            cmbPais.DataSource = DatosGenerales.paises;
            cmbPais.DisplayMember = "Nombre";
            cmbPais.ValueMember = "Id";
            txtCodPais.Text = ((Pais)cmbPais.SelectedItem).Codigo;

            cmbListaPrecio.DataSource = DatosGenerales.listas_precio;
            cmbListaPrecio.DisplayMember = "Nombre";
            cmbListaPrecio.ValueMember = "Id";

            //RESTAURO LOS EVENTOS
            cmbCondicionFiscal.SelectedValueChanged += new EventHandler(cmbCondicionFiscal_SelectedValueChanged);
            cmbListaPrecio.SelectedValueChanged += new EventHandler(cmbListaPrecio_SelectedValueChanged);

            btnGrabarDocumento.GotFocus += new EventHandler(btnGrabarDocumento_GotFocus);
            btnGrabarDocumento.LostFocus += new EventHandler(btnGrabarDocumento_LostFocus);

            Configuracion.GrabarLogFacturador("NUEVODOCISMENTO - Metodo:  prepararFormulario() -  PASO 3", false, true);



            // Mirrors the earlier detach: the IVA checkbox handlers are reattached under the same
            // condition under which they were removed.
            if (DocumentoNegocio.puedoDiscriminarIVA(documento_incluye_impuestos, _nombreModulo))
            {
                chkPreciosIVAIncluido.CheckedChanged += new EventHandler(chkPreciosIVAIncluido_CheckedChanged);
                chkPresupuestoIncluyeImpuestos.CheckedChanged += new EventHandler(chkPresupuestoIncluyeImpuestos_CheckedChanged);
            }

            chkA4Completa.CheckedChanged += new EventHandler(chkA4Completa_CheckedChanged);

            cmbListaPrecio.Font = cmbCondicionFiscal.Font;

            // The labels, grid and totals are rebuilt after the document is replaced, so they show
            // the empty document.
            RestablecerLabelPercepciones();
            restablecerLabelTotalPagos();
            prepararGrillaDetalles();
            calcularTotales();

            pesos_items_abm = new Dictionary<int, decimal>();

            txtCodCliente.Focus();


        }
        #endregion

        /// <summary>
        /// Rebinds the full list of tax inscriptions, shown by Value and keyed by Key. The editable
        /// DropDown style lets the user type. Entry 22 is selected only as a default that callers
        /// may replace.
        /// </summary>
        private void HabilitarComboCondicionFiscal()
        {
            cmbCondicionFiscal.DataSource = InscripcionesTributarias;
            cmbCondicionFiscal.DisplayMember = "Value";
            cmbCondicionFiscal.ValueMember = "Key";
            cmbCondicionFiscal.DropDownStyle = ComboBoxStyle.DropDown;
            cmbCondicionFiscal.SelectedValue = (sbyte)22;
        }

        /// <summary>
        /// Locks the combo to a single inscription by binding a one-item list and using
        /// DropDownList, which blocks typing. tipo_inscripcion must exist in
        /// InscripcionesTributarias, or setting SelectedIndex to 0 on the empty list fails.
        /// </summary>
        private void DeshabilitarComboCondicionFiscal(sbyte tipo_inscripcion)
        {
            cmbCondicionFiscal.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCondicionFiscal.DataSource = InscripcionesTributarias.Where(i => i.Key == tipo_inscripcion).ToList();
            cmbCondicionFiscal.SelectedIndex = 0;
        }

        #region Eventos

        /// <summary>
        /// Passes sinReset, so a confirmed cancel closes the form instead of resetting it for a new
        /// document.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            CerrarFormulario(true);
        }

        /// <summary>
        /// cerrar_confirmado is cleared first and set only on a confirmed path, which lets
        /// frmNuevoDocumento_FormClosing tell a confirmed close from one that still needs the
        /// question. If the grid has no rows and preguntarSiempre is false, the form closes without
        /// asking. After confirmation, sinReset or preguntarSiempre closes the form. Otherwise an
        /// unsaved document (Id 0) is reset for another entry, and a saved one ends the dialog with
        /// Cancel.
        /// </summary>
        private void CerrarFormulario(bool sinReset = false, bool preguntarSiempre = false)
        {
            Configuracion.GrabarLogFacturador("INICIO  - NUEVODOCISMENTO - Metodo:  CerrarFormulario()", false, true);

            cerrar_confirmado = false;

            if (dgvDocumento.Rows.Count > 0 || preguntarSiempre)
            {
                if (MessageBox.Show("Perderá todos los datos ingresados hasta el momento.\n\n¿Realmente desea Cerrar?", "Gestion Comercial", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    cerrar_confirmado = true;

                    if (sinReset)
                    {
                        Close();
                    }
                    else if (preguntarSiempre)
                    {
                        Close();
                    }
                    else
                    {
                        if (NuevoDocumento.Id == 0)
                        {
                            prepararFormulario();
                        }
                        else
                        {
                            // On a modal form, setting DialogResult closes it; FormClosing then
                            // sees cerrar_confirmado already true and lets the close go ahead.
                            DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        }
                    }
                }
                else
                {
                    // Declining the question leaves the dialog open.
                    DialogResult = System.Windows.Forms.DialogResult.None;
                }
            }
            else
            {
                // With nothing entered there is nothing to lose, so the close counts as confirmed
                // and FormClosing will not cancel it.
                cerrar_confirmado = true;
                Close();
            }
        }

        /// <summary>
        /// While visible, an unconfirmed close is cancelled and routed to CerrarFormulario so the
        /// confirmation is asked. When hidden, a user close is routed to CerrarFormulario so the
        /// confirmation is asked.
        /// </summary>
        private void frmNuevoDocumento_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The Close calls inside CerrarFormulario re-enter this handler after
            // cerrar_confirmado has been set, so the second pass is not cancelled.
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
                // While hidden, only user-initiated closes are intercepted; other close reasons
                // pass through unchanged.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    if (!cerrar_confirmado)
                    {
                        e.Cancel = true;
                        cerrar_confirmado = true;

                        CerrarFormulario(true);
                    }
                }
            }
        }

        /// <summary>
        /// Detaches this form from the static Configuracion and DatosGenerales events. Static
        /// events keep their subscribers referenced, so a closed form would otherwise keep
        /// receiving them. The province and country GotFocus handlers are removed as well.
        /// </summary>
        private void ParametrosEmpresa_FormClosed(object sender, FormClosedEventArgs e)
        {
            Configuracion.parametrosCargados -= new Configuracion._parametrosCargados(Configuracion_parametrosCargados);
            DatosGenerales.datosModificados -= new DatosGenerales._datosModificados(DatosGenerales_datosModificados);

            txtCodProv.GotFocus -= new EventHandler(txtCodProv_GotFocus);
            txtCodPais.GotFocus -= new EventHandler(txtCodPais_GotFocus);
        }


        #endregion


    }
}
