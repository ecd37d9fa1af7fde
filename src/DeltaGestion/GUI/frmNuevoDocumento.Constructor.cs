/*
 * Sets up the entry form for one kind of document (Factura, NotaCredito, NotaDebito, Presupuesto,
 * and others without their own branch). The constructor first creates the form's working
 * collections and copies the configuration lists, then builds the controls. It then applies the
 * configured colours and grid double buffering, and shrinks the layout to fit the parent window.
 * Each document type gets its own set of menu items, and Presupuesto also gets stock, tax and
 * point-of-sale rules. After prepararFormulario, a prior document may be loaded and its sales
 * condition selected in the combo. The first article code is stored last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    // ReSharper disable LocalizableElement
    // ReSharper disable once InconsistentNaming
    public partial class frmNuevoDocumento : FormEx
    {
        /// <summary>
        /// Builds the entry screen for one document type. documentoImputado is a prior document to
        /// load from and take the sales condition from; for Factura it is loaded only when
        /// esEdicion is true. codigo_primer_articulo is stored only at the very end, after any
        /// loading.
        /// </summary>
        public frmNuevoDocumento(
            Documento.TipoDocum tipoDocum,
            Documento documentoImputado = null,
            bool esEdicion = false,
            string codigo_primer_articulo = null,
            bool imputar_nuevos_precios = false, bool nulleaDetalleCero = true)
        {
            // These fields are assigned before InitializeComponent, so they already exist if
            // designer-generated control events fire during construction. Every dictionary and
            // list starts empty here and is filled later.
            this._nombreModulo = Mensajes.facturador_clave;
            tipo_documento_acepta_recibo = Configuracion.Facturador_muestra_recibo_en_nuevo;
            documento_incluye_impuestos = true;
            _btnDescuentoText = string.Empty;
            // ToList makes a private copy, so the RemoveAt(0) further down drops the first entry
            // only from this form's list, not from the configuration. That call needs the
            // configured list to have at least one entry.
            InscripcionesTributarias =
                    Configuracion.InscripcionTributaria_AR.ToList();
            this.total_percepciones_iva = new Dictionary<decimal, decimal>();
            this.calculo_gravado_percep_iva_siempre_discriminado = new Dictionary<decimal, decimal>();
            pesos_items_abm = new Dictionary<int, decimal>();
            provincias_agentes = new List<Provincia>();
            puntos_de_venta = new List<PuntoVenta>();
            // The parameter is kept in a local that the sales-condition lambdas below capture.
            var doc_imputado = documentoImputado;
            NuevoDocumento = new Documento();
            this._codigoPrimerArticulo = string.Empty;
            precios_items = new Dictionary<int, decimal>();
            totales_items = new Dictionary<int, decimal>();
            cuits_entrega_provincia = new Dictionary<long, int>();
            ivas_sistema = DatosGenerales.ivas.ToList();

            // This is a static Control property, so it turns off the cross-thread access check for
            // every control in the process, not only for this form.
            CheckForIllegalCrossThreadCalls = false;

            // All control references below need the designer-created controls, so nothing that
            // touches a control may move above this call.
            InitializeComponent();

            // With default colours, none of the background or menu-font changes in this block
            // apply.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.menuStrip1.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.gbxPuntoVenta.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.gbxTipoProducto.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnPuntoVenta.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnDescuento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnDsctoRecargo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnRecibo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnGrabarDocumento.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.txtGravado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtNoGravado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtSubtotal.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtDescuento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtIVA.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtPercepciones.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtTotal.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.cmbEntregaRetira.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.chkPresupuestoIncluyeImpuestos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                chkPreciosIVAIncluido.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.chkA4Completa.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.dgvDocumento.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                // cmbEntregaRetira was already given the principal control colour a few lines up.
                // This later assignment is the one that stays, so it ends up with the grid colour.
                this.cmbEntregaRetira.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                if (Configuracion.Textos.MenuesNegrita)
                {
                    // The bold menu font keeps the family, size and unit of the current menu font
                    // and changes only the style.
                    Font f = new Font(menuStrip1.Font.FontFamily, menuStrip1.Font.Size,
                              FontStyle.Bold, menuStrip1.Font.Unit);
                    menuStrip1.Font = f;
                }
            }

            try
            {
                // DoubleBuffered is not public, so it is set through reflection. Each attempt sits
                // in its own empty catch, so if one fails the other still runs and construction
                // goes on without double buffering.
                typeof(DataGridView).InvokeMember
                 ("DoubleBuffered",
                   System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty,
                   null,
                   dgvDocumento,
                   new object[] { true });
            }
            catch { }

            try
            {
                typeof(DataGridViewExt).InvokeMember
                 ("DoubleBuffered",
                   System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty,
                   null,
                   dgvDocumento,
                   new object[] { true });
            }
            catch { }
            
            // With KeyPreview on, the form receives key presses before the focused control does.
            this.KeyPreview = true;

            // The returned height decides whether the layout shrinks. A value of zero or less
            // leaves every size and position unchanged.
            int alto_barras_inferiores = Utils.AjustarMDIChildMDIParent(
                 Configuracion.MainHeight,
                 this.Height,
                 gbxDetalles.Location.Y
                 );

            // Worked case: if the call returns 40, the grid and gbxDetalles each lose 40 pixels of
            // height. The listed bottom controls are moved using gbxTotales' X and its Y minus 40,
            // and the form itself becomes 40 pixels shorter.
            if (alto_barras_inferiores > 0)
            {
                dgvDocumento.Height -= alto_barras_inferiores;
                 gbxDetalles.Height -= alto_barras_inferiores;
                var controles_mover = new List<Control>();
                controles_mover.Add(gbxTotales);
                controles_mover.Add(btnCancelar);
                controles_mover.Add(gbxPuntoVenta);
                controles_mover.Add(btnPuntoVenta);
                controles_mover.Add(lblF6);
                controles_mover.Add(gbxTipoProducto);
                controles_mover.Add(btnDescuento);
                controles_mover.Add(lblF7);
                controles_mover.Add(btnRecibo);
                controles_mover.Add(lblF8);
                controles_mover.Add(lblTotalPagos);
                controles_mover.Add(btnGrabarDocumento);
                controles_mover.Add(lblF9);
                Utils.MoverControles(
                    controles_mover,
                    gbxTotales.Location.X,
                    gbxTotales.Location.Y - alto_barras_inferiores);
                this.Height -= alto_barras_inferiores;
            }

            // The system points of sale are copied only when there are at least two. With zero or
            // one, puntos_de_venta stays as the empty list created above.
            if (DatosGenerales.puntos_venta != null)
            {
                if (DatosGenerales.puntos_venta.Count > 1)
                    puntos_de_venta = DatosGenerales.puntos_venta.ToList();
            }
            InscripcionesTributarias.RemoveAt(0);
            // These subscribe to static events, so the form's handlers run whenever the
            // configuration or general data raise them.
            Configuracion.parametrosCargados += Configuracion_parametrosCargados;
            DatosGenerales.datosModificados += DatosGenerales_datosModificados;
            this.txtCodProv.GotFocus += txtCodProv_GotFocus;
            this.txtCodPais.GotFocus += txtCodPais_GotFocus;
            // Tipo_docum must be set before the log line and the switch, because both read it (the
            // log through Tipo_docum_desc).
            NuevoDocumento.Tipo_docum = (short)tipoDocum;
            // Every optional menu item is hidden first, and each case turns back on only its own
            // set. Remito, Pedido and any other type without a case keep all of these hidden.
            // buscarRemitoToolStripMenuItem is not hidden here, so it keeps its designer
            // visibility unless Factura sets it.
            menuBuscarToolStripMenuItem.Visible = false;
            pedidoToolStripMenuItem.Visible = false;
            buscarFacturaToolStripMenuItem.Visible = false;
            buscarPresupuestoToolStripMenuItem.Visible = false;
            remitosAsociadosToolStripMenuItem.Visible = false;
            vencimientoToolStripMenuItem.Visible = false;
            cBUEmisorToolStripMenuItem.Visible = false;
            masOpcionesToolStripMenuItem.Visible = false;
            Configuracion.GrabarLogFacturador(
                "Se selecciona " + NuevoDocumento.Tipo_docum_desc,
                false,
                false);
            switch (NuevoDocumento.Tipo_docum)
            {
                case (short)Documento.TipoDocum.Factura:
                    menuBuscarToolStripMenuItem.Visible = true;
                    pedidoToolStripMenuItem.Visible = true;
                    buscarPresupuestoToolStripMenuItem.Visible = true;
                    buscarRemitoToolStripMenuItem.Visible = true;
                    remitosAsociadosToolStripMenuItem.Visible = true;
                    cBUEmisorToolStripMenuItem.Visible = true;
                    masOpcionesToolStripMenuItem.Visible = true;
                    comportamientoFacturaConfirmacionesToolStripMenuItem.Text = Mensajes.confirmaciones;
                    comportamientoFacturaConfirmacionesToolStripMenuItem.Visible = true;
                    lblTotalUnidades.Visible = true;
                    // The flag is cleared only when the parameter asks for it. Otherwise it keeps
                    // the value it already had.
                    if (Configuracion.Parametros.No_seleccionar_cond_venta_factura)
                    {
                        this._elegir_cond_venta_manualmente = false;
                    }
                    ArmarMenuPromosDescuentos();
                    break;
                // NotaCredito and NotaDebito get identical setups, with the receipt disabled and
                // external-document imputation offered.
                case (short)Documento.TipoDocum.NotaCredito:
                    menuBuscarToolStripMenuItem.Visible = true;
                    buscarFacturaToolStripMenuItem.Visible = true;
                    masOpcionesToolStripMenuItem.Visible = true;
                    comportamientoFacturaConfirmacionesToolStripMenuItem.Text = Mensajes.confirmaciones;
                    comportamientoFacturaConfirmacionesToolStripMenuItem.Visible = true;
                    deshabilitarRecibo();
                    lblTotalUnidades.Visible = true;
                    lineaSeparadoraDatosAdicionales1.Visible = true;
                    imputarComprobanteExternoToolStripMenuItem.Visible = true;
                    ArmarMenuPromosDescuentos();
                    break;
                case (short)Documento.TipoDocum.NotaDebito:
                    menuBuscarToolStripMenuItem.Visible = true;
                    buscarFacturaToolStripMenuItem.Visible = true;
                    masOpcionesToolStripMenuItem.Visible = true;
                    comportamientoFacturaConfirmacionesToolStripMenuItem.Text = Mensajes.confirmaciones;
                    comportamientoFacturaConfirmacionesToolStripMenuItem.Visible = true;
                    deshabilitarRecibo();
                    lblTotalUnidades.Visible = true;
                    lineaSeparadoraDatosAdicionales1.Visible = true;
                    imputarComprobanteExternoToolStripMenuItem.Visible = true;
                    ArmarMenuPromosDescuentos();
                    break;
                case (short)Documento.TipoDocum.Presupuesto:
                    // A Presupuesto never affects stock and has no receipt.
                    NuevoDocumento.Afecta_stock = false;
                    deshabilitarRecibo();
                    this.btnGrabarDocumento.Text = Mensajes.btnGrabarPresupuesto_text;
                    vencimientoToolStripMenuItem.Visible = true;

                    // The menu text from the designer serves as a format string and is filled with
                    // the document type's description.
                    vencimientoToolStripMenuItem.Text = String.Format(vencimientoToolStripMenuItem.Text, NuevoDocumento.Tipo_docum_desc);
                    masOpcionesToolStripMenuItem.Visible = true;
                    comportamientoPresupuestoConfirmacionesToolStripMenuItem.Text = Mensajes.confirmaciones;
                    comportamientoPresupuestoConfirmacionesToolStripMenuItem.Visible = true;
                    comportamientoPresupuestoToolStripMenuItem.Visible = true;
                    if (Configuracion.Parametros.No_seleccionar_cond_venta_presupuesto)
                    {
                        this._elegir_cond_venta_manualmente = false;
                    }
                    ArmarMenuPromosDescuentos();
                    configuraciónDuplicadosPToolStripMenuItem.Text = Mensajes.facturador_configuración_duplicados;
                    configuraciónDuplicadosPToolStripMenuItem.Visible = true;
                    toolStripLineaMasOpciones2.Visible = true;
                    lblTotalUnidades.Visible = true;
                    // If IVA cannot be discriminated, the checkbox stays hidden and
                    // documento_incluye_impuestos keeps the true set at the start.
                    if (DocumentoNegocio.puedoDiscriminarIVA(true, _nombreModulo))
                    {
                        chkPresupuestoIncluyeImpuestos.Visible = true;
                        chkPresupuestoIncluyeImpuestos.Checked = Configuracion.FacturadorPresupuestoIncluyeImpuestos;
                        documento_incluye_impuestos = chkPresupuestoIncluyeImpuestos.Checked;
                    }
                    vencimientoToolStripMenuItem.Visible = true;
                    // When no point of sale is of type NotaPedidoACliente, the blank point of sale
                    // is added to the list and the document gets a new PuntoVenta built from its
                    // Id. With zero or one system point of sale the list is empty here, so this
                    // branch always runs.
                    if (puntos_de_venta.Where(p => p.Tipo_emision == (short)Documento.TipoDocum.NotaPedidoACliente)
                        .FirstOrDefault() == null)
                    {
                        puntos_de_venta.Add(DatosGenerales.punto_venta_blanco);
                        NuevoDocumento.Punto_venta = new PuntoVenta(DatosGenerales.punto_venta_blanco.Id);
                    }
                    break;
            }
            if (!this.chkPresupuestoIncluyeImpuestos.Visible)
            {
                // The combo takes over the checkbox's width. For example, a 200-pixel combo next
                // to a 120-pixel checkbox becomes 320 pixels wide.
                this.cmbEntregaRetira.Width = this.cmbEntregaRetira.Width + this.chkPresupuestoIncluyeImpuestos.Width;
            }
            // The window title and the details group caption are both format strings filled with
            // the document type's description.
            this.Text = String.Format(Mensajes.btnGrabarDocumento_text, NuevoDocumento.Tipo_docum_desc);
            this.gbxDetalles.Text = String.Format(Mensajes.gbxDetalles_text, NuevoDocumento.Tipo_docum_desc);

            // These are read after InitializeComponent, so they hold the button's designer text
            // and margin.
            _btnDescuentoText = btnDescuento.Text;
            _btnDescuentoPadding = btnDescuento.Margin;

            // The point-of-sale group, its button and the F6 label are hidden for every document
            // type.
            gbxPuntoVenta.Visible = false;
            btnPuntoVenta.Visible = false;
            lblF6.Visible = false;
            gbxTipoProducto.Visible = true;
            // The count is 1 only when the list was empty and the Presupuesto branch added the
            // blank point of sale. In that case the product-type group moves into the place of the
            // hidden point-of-sale group.
            if (puntos_de_venta.Count == 1)
            {
                gbxTipoProducto.Location = gbxPuntoVenta.Location;
            }
            prepararFormulario();
            // This is set after prepararFormulario and before any loading, so CargarDocumento runs
            // with the caller's choice already in place.
            this.Imputar_con_nuevos_precios = imputar_nuevos_precios;
            // Loading runs after prepararFormulario so that it fills controls that are already set
            // up. Only Factura ignores nulleaDetalleCero and always passes true.
            switch (NuevoDocumento.Tipo_docum)
            {
                // Remito, Pedido and Presupuesto load the prior document whenever one is given and
                // pass the caller's nulleaDetalleCero. NotaCredito and NotaDebito never load it
                // here.
                case (short)Documento.TipoDocum.Remito:
                case (short)Documento.TipoDocum.Pedido:
                case (short)Documento.TipoDocum.Presupuesto:
                    if (doc_imputado != null)
                        CargarDocumento(
                            doc_imputado,
                            true,
                            nulleaDetalleCero);
                    break;
                case (short)Documento.TipoDocum.Factura:
                    if (esEdicion && doc_imputado != null)
                        CargarDocumento(
                            doc_imputado,
                            true,
                            true);
                    break;
            }
            // The sales condition is matched by name (the document stores the condition's name),
            // not by Id.
            if (doc_imputado != null)
                if (doc_imputado.Condicion_venta != null)
                {
                    try
                    {
                        // If several conditions share the name, the first one in
                        // DatosGenerales.condiciones_venta is used. A name with no match, or a
                        // condition whose Id is zero or less, leaves the combo untouched.
                        var cond_doc_imputado =
                             DatosGenerales.condiciones_venta.Where(
                                  x =>
                                  x.Nombre ==
                                  doc_imputado.Condicion_venta).FirstOrDefault();
                        if (cond_doc_imputado != null)
                            if (cond_doc_imputado.Id > 0)
                            {
                                if (cmbCondicionVenta.Items != null)
                                {
                                    if (cmbCondicionVenta.Items.Count > 0)
                                    {
                                        // The combo's DataSource is cast to List<CondicionVenta>.
                                        // Any exception in this block, including that cast, is
                                        // swallowed by the empty catch, and the combo keeps its
                                        // current selection.
                                        var new_cmbCondicionVenta_SelectedItem =
                                             ((List<CondicionVenta>)cmbCondicionVenta.DataSource).Where(
                                                  x =>
                                                  x.Nombre ==
                                                  cond_doc_imputado.Nombre).FirstOrDefault();
                                        if (new_cmbCondicionVenta_SelectedItem != null)
                                        {
                                            // SelectedItem is set to the object from the combo's
                                            // own data source, and the displayed text is then set
                                            // to its name.
                                            cmbCondicionVenta.SelectedItem = new_cmbCondicionVenta_SelectedItem;
                                            cmbCondicionVenta.Text = new_cmbCondicionVenta_SelectedItem.Nombre;
                                        }
                                    }
                                }
                            }
                    }
                    catch
                    {
                    }
                }
            // This runs after loading and condition selection, so the field stays empty during
            // CargarDocumento and gets the caller's code (possibly null) only at the very end.
            _codigoPrimerArticulo = codigo_primer_articulo;
        }
    }
}
