/*
 * Builds the order entry form's starting state and reacts to its first display and to later data
 * changes. The constructor applies configured colours, sizes the grid to the parent window, picks
 * the order's point of sale, hooks the static configuration and data events, and may load a passed
 * document into the form. When the form is shown it refreshes the emission type for unsaved
 * orders, starts background padron checks for some document types, and may switch an existing
 * order into edit mode or inject a first article code. A SIRCAR padron update later re-runs the
 * province lookup and the rate review.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using Newtonsoft.Json;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoPedido : FormEx
    {
        #region Eventos
        /// <summary>
        /// Backing delegate for the PedidoEditado event; the add and remove accessors combine into
        /// and remove from it.
        /// </summary>
        private _PedidoEditado pedidoEditadoHandlers;
        public event _PedidoEditado PedidoEditado
        {
            add { pedidoEditadoHandlers += value; }
            remove { pedidoEditadoHandlers -= value; }
        }
        #endregion

        #region Variables y Constructores
        private string _nombreModulo = Constantes.Modulos.PEDIDOS;

        private bool editando = false;
        public Boolean Imputar_con_nuevos_precios = false;
        private Boolean documento_incluye_impuestos = true;

        public Boolean genero_documento = false;
        private Boolean modo_barcode = false;
        public ModoDescuentoRecargo modoDescuentoRecargo = ModoDescuentoRecargo.A;
        public frmDescuentoDocumento.TipoDescuento tipoDescuento = frmDescuentoDocumento.TipoDescuento.Pesos;
        public frmRecargoDocumento.TipoRecargo tipoRecargo = frmRecargoDocumento.TipoRecargo.Pesos;

        private Int64 _ultimoCUITConsultado = 0;

        private Pedido NuevoPedido = new Pedido();

        /// <summary>
        /// The column-name fields are static, so every frmNuevoPedido instance shares one set of
        /// values.
        /// </summary>
        private static string columna_id_articulo;
        private static string columna_codigo;
        private static string columna_descripcion;
        private static string columna_cantidad;
        private static string columna_unidad_medida;
        private static string columna_precio;
        private static string columna_descuento;
        private static string columna_iva;
        private static string columna_imp_internos_porcentual;
        private static string columna_imp_internos_monto;
        private static string columna_imp_internos_valor_neto;
        private static string columna_total;
        private static string columna_moneda_factor;

        private string _btnDescuentoText = string.Empty;
        private Padding _btnDescuentoPadding = new Padding();
        //En esta lista se guardan las condiciones fiscales cargadas 
        //en el objeto Configuracion para evitar demoras en la apertura del formulario
        private List<KeyValuePair<SByte, string>> InscripcionesTributarias = Configuracion.InscripcionTributaria_AR.ToList();

        private decimal descuento_porcentual = 0;
        private decimal descuento_fijo = 0;
        private decimal recargo_porcentual = 0;
        private decimal recargo_fijo = 0;

        private decimal alicuota_percepcion_iibb = 0;

        private List<Provincia> provincias_agentes = new List<Provincia>();

        private string _codigoPrimerArticulo = string.Empty;

        private bool omitir_individuales = false;

        private bool cerrar_confirmado = false;

        private bool _calculoEnCurso = false;

        private Dictionary<Int32, decimal> precios_items = new Dictionary<Int32, decimal>();
        private Dictionary<Int64, Int32> cuits_entrega_provincia = new Dictionary<Int64, Int32>();

        private bool _omitir_revision_alicuota = false;

        private Int64 ultima_cuit_alicuota = 0;

        #region Puntos de venta
        //Si no pueden emitir por el punto de venta por defecto del módulo, 
        //se busca algún punto de venta para Blanco en la lista de puntos del usuario 
        //que pueda emitir para blanco
        private List<PuntoVenta> puntos_de_venta = new List<PuntoVenta>();
        #endregion

        /// <summary>
        /// Every parameter is optional. A document passed in is loaded after prepararFormulario, so
        /// the loaded data lands on an already prepared form.
        /// </summary>
        public frmNuevoPedido(Documento documentoImputado = null, bool esEdicion = false, string codigo_primer_articulo = null, bool imputar_nuevos_precios = false, bool nulleaDetalleCero = true)
        {
            InitializeComponent();

            #region Colores

            // Custom colours are applied only when the default palette is turned off. The bold
            // menu font depends on that same setting.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                menuStrip1.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnDescuento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnGenerarPedido.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtGravado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtNoGravado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtSubtotal.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtDescuento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtIVA.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtPercepciones.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotal.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                cmbEntregaRetira.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                chkPreciosIVAIncluido.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                chkA4Completa.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                dgvDocumento.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;

                if (Configuracion.Textos.MenuesNegrita)
                {
                    Font fuente = new Font(menuStrip1.Font.FontFamily, menuStrip1.Font.Size, FontStyle.Bold, menuStrip1.Font.Unit);
                    menuStrip1.Font = fuente;
                }
            }
            #endregion

            // DoubleBuffered is protected on DataGridView, so it is set through reflection to
            // reduce grid flicker. Any failure is swallowed and the grid simply stays unbuffered.
            try
            {
                Type TipoDataGridView = typeof(DataGridView);
                TipoDataGridView.InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, dgvDocumento, new object[] { true });
            }
            catch
            { }

            this.DoubleBuffered = true;


            #region Ajuste del tamaño de las grillas al máximo para notebooks
            // A positive offset shrinks the grid and its group box by the same amount, moves the
            // totals box and buttons up by it, and reduces the form height. For example, an offset
            // of 40 makes the grid 40 pixels shorter and lifts the buttons 40 pixels.
            int desfase = Utils.AjustarMDIChildMDIParent(Configuracion.MainHeight, this.Height);
            if (desfase > 0)
            {
                this.dgvDocumento.Height = this.dgvDocumento.Height - desfase;
                this.gbxDetalles.Height = this.gbxDetalles.Height - desfase;
                List<Control> controles = new List<Control>();
                controles.Add(this.gbxTotales);
                controles.Add(this.btnCancelar);
                controles.Add(this.btnDescuento);
                controles.Add(this.btnGenerarPedido);
                Utils.MoverControles(controles, 0, 0 - desfase);
                this.Height -= desfase;
            }
            #endregion

            // The list is a ToList copy of the configured entries, so removing its first entry
            // leaves the Configuracion collection unchanged.
            InscripcionesTributarias.RemoveAt(0);

            if (DatosGenerales.puntos_venta != null)
            {
                if (DatosGenerales.puntos_venta.Count() > 0)
                {
                    // Every Blanco point of sale is dropped here. A non-empty DatosGenerales list
                    // replaces the initially empty list.
                    puntos_de_venta = DatosGenerales.puntos_venta.Where(p => p.Tipo_emision != DatosGenerales.TiposPuntoVenta.Blanco).ToList();
                }
            }

            // An electronic point is preferred. Without one, the general blanco point is appended,
            // and the Blanco lookup can then only find that added entry, because every other
            // Blanco entry was filtered out above.
            PuntoVenta punto_venta_fiscal = puntos_de_venta.Where(p => p.Tipo_emision == DatosGenerales.TiposPuntoVenta.Electronica).FirstOrDefault();
            if (punto_venta_fiscal == null)
            {
                puntos_de_venta.Add(DatosGenerales.punto_venta_blanco);
                punto_venta_fiscal = puntos_de_venta.Where(p => p.Tipo_emision == DatosGenerales.TiposPuntoVenta.Blanco).FirstOrDefault();
            }
            // The order gets a new PuntoVenta built from the chosen Id rather than the list entry
            // itself.
            NuevoPedido.Punto_venta = new PuntoVenta(punto_venta_fiscal.Id);

            // The handlers are attached to static events, so they keep firing for this form
            // instance while it stays subscribed.
            Configuracion.parametrosCargados += new Configuracion._parametrosCargados(Configuracion_parametrosCargados);
            DatosGenerales.datosModificados += new DatosGenerales._datosModificados(DatosGenerales_datosModificados);

            txtCodProv.GotFocus += new EventHandler(txtCodProv_GotFocus);
            txtCodPais.GotFocus += new EventHandler(txtCodPais_GotFocus);

            // When IVA can be discriminated for this module, the document is marked as not
            // including taxes.
            if (DocumentoNegocio.puedoDiscriminarIVA(discrimina_iva, _nombreModulo))
            {
                documento_incluye_impuestos = false;
            }

            // modo_barcode is still false at this point, so both flag arguments are false.
            Configuracion.GrabarLogFacturador(@"Iniciando nuevo documento (" + NuevoPedido.Tipo_docum_desc + ")", this.modo_barcode, this.modo_barcode);
            // These are captured before prepararFormulario runs, so they hold the button's
            // designer text and padding.
            _btnDescuentoText = btnDescuento.Text;
            _btnDescuentoPadding = btnDescuento.Padding;
            prepararFormulario();

            // The flag is set before CargarDocumento, so it is already in place while the imputed
            // document loads.
            Imputar_con_nuevos_precios = imputar_nuevos_precios;
            if (documentoImputado != null)
            {
                // Editing always passes true as the third argument. A non-edit load passes the
                // caller's nulleaDetalleCero value, which defaults to true.
                if (esEdicion)
                    CargarDocumento(documentoImputado, true, true);
                else
                    CargarDocumento(documentoImputado, true, nulleaDetalleCero);
            }

            // Stored only here and consumed in frmNuevoPedido_Shown.
            _codigoPrimerArticulo = codigo_primer_articulo;
        }
        #endregion

        #region Eventos de Form

        private void frmNuevoPedido_Shown(object sender, EventArgs e)
        {
            // Lets pending window messages, such as painting, run before the heavier work below.
            Application.DoEvents();
            // Only an order whose Id is still 0 gets its emission type updated.
            if (NuevoPedido.Id == 0)
                actualizarTipoEmision();

            if (NuevoPedido.Documentos_imputados != null)
            {
                if (NuevoPedido.Documentos_imputados.Count > 1) //Si solo hay uno, permito que se genren cero pesos con recibos
                {
                    // For example, two imputed documents that total zero clear the grid selection
                    // and send focus straight to the generate button.
                    if (NuevoPedido.Total == decimal.Zero)
                    {
                        deseleccionarItems();
                        btnGenerarPedido.Focus();
                    }
                }
            }
            #region impuestos
            // Only NCA, NCB, FB and FA look up agent provinces with the padron check. Every other
            // type skips it.
            switch (NuevoPedido.Tipo_docum)
            {
                case Constantes.TiposDocumento.NCA:
                case Constantes.TiposDocumento.NCB:
                case Constantes.TiposDocumento.FB:
                case Constantes.TiposDocumento.FA:
                    ObtenerProvinciasAgentes(true);
                    break;
            }
            #endregion impuestos
            // An order with a positive Id hides the first grid column and starts editing, but only
            // when the grid already has columns.
            if (NuevoPedido.Id > 0)
            {
                if (dgvDocumento.Columns != null)
                {
                    if (dgvDocumento.Columns.Count > 0)
                    {
                        dgvDocumento.Columns[0].Visible = false;
                        comenzarEdicion(false);
                    }
                }
            }
            if (!string.IsNullOrEmpty(_codigoPrimerArticulo))
            {
                // editarItems runs before the code is written. The simulated ENTER goes to
                // whichever control has focus, as with any SendKeys call.
                editarItems();
                dgvDocumento[columna_codigo, 0].Value = _codigoPrimerArticulo;
                SendKeys.Send("{ENTER}");
            }
        }

        /// <summary>
        /// When the province list is null or empty, provincias_agentes keeps its previous contents.
        /// </summary>
        private void ObtenerProvinciasAgentes(bool verificar_padron = false)
        {
            if (DatosGenerales.provincias != null)
            {
                if (DatosGenerales.provincias.Count > 0)
                {
                    provincias_agentes = DatosGenerales.provincias.Where(p => p.Es_agente).ToList();
                }
            }

            // The padron check starts only when there is at least one agent province and one point
            // of sale. It runs on a new thread, not on the UI thread, and this method does not
            // wait for it.
            if (verificar_padron)
            {
                if (provincias_agentes != null)
                {
                    if (provincias_agentes.Count > 0)
                    {
                        if (puntos_de_venta != null)
                        {
                            if (puntos_de_venta.Count > 0)
                            {
                                new Thread(new ThreadStart(VerificarPadronesProvincias)).Start();
                            }
                        }
                    }
                }
            }
        }

        private void DatosGenerales_datosModificados(DatosGenerales.TipoDeDato dato)
        {
            // Only a SIRCAR padron update reacts here. It refreshes the agent provinces, starts
            // another padron check and then reviews the rate, without waiting for that check to
            // finish.
            if (dato == DatosGenerales.TipoDeDato.PadronAgenteSIRCAR) //Actualización de padrones
            {
                ObtenerProvinciasAgentes(true);

                RevisarAlicuota();
            }
        }

        /// <summary>
        /// Restores the colour that matches the active palette and resets the text colour after the
        /// highlight set in btnGrabarDocumento_GotFocus.
        /// </summary>
        private void btnGrabarDocumento_LostFocus(object sender, EventArgs e)
        {
            if (!Configuracion.UsaColoresDefecto)
            {
                btnGenerarPedido.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            else
            {
                btnGenerarPedido.BackColor = SystemColors.Control;
            }
            btnGenerarPedido.ForeColor = SystemColors.ControlText;
        }

        private void btnGrabarDocumento_GotFocus(object sender, EventArgs e)
        {
            // Only the back colour changes on focus. The fore colour is reset in
            // btnGrabarDocumento_LostFocus.
            btnGenerarPedido.BackColor = SystemColors.Highlight;
        }

        private void frmNuevoPedido_Load(object sender, EventArgs e)
        {
            // When the form is hosted by the designer, closing is marked as already confirmed.
            if (this.DesignMode)
                cerrar_confirmado = true;
        }
        #endregion

        #region Controles
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnDescuento;
        private System.Windows.Forms.Button btnGenerarPedido;
        #endregion
    }
}
