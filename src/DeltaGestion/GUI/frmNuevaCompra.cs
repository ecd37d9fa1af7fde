/*
 * Builds and configures a form for entering a document whose window title starts with "Compras".
 * The constructor creates an empty Documento, gives it the requested type, and tunes the form to
 * that type before it may load an existing document. Setup runs in a fixed order: flags read from
 * IntConstants, InitializeComponent, date-picker event wiring, colours, grid sizing, sale-point
 * and tax lists, per-type switches, titles, prepararFormulario, and last CargarDocumento. Per-form
 * state lives in instance fields such as NuevoDocumento, the discount and surcharge amounts and
 * precios_items, while the column-name strings are static. Subscribers learn of edits through the
 * DocumentoEditado event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Reflection;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        /// <summary>
        /// Backing delegate for the DocumentoEditado event; it is null until a handler is added
        /// through the event's add accessor.
        /// </summary>
        private _DocumentoEditado documentoEditadoDelegate;
        private string _nombreModulo;
        private bool editando;
        private bool tipo_documento_acepta_recibo;
        private bool documento_incluye_impuestos;
        private bool modo_barcode;
        private bool puede_afectar_stock;
        private long _ultimoCUITConsultado;
        /// <summary>
        /// These strings are static, so one value is shared by every open instance of this form
        /// rather than kept per window.
        /// </summary>
        private static string emision_t;
        private static string columna_id_articulo;
        private static string columna_stock_afectado;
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
        private static string columna_item_pedido_asociado;
        private static string columna_promo_recargo;
        private static string columna_moneda_factor;
        /// <summary>
        /// Caption and padding of btnDescuento, captured after the designer has built the button,
        /// so its original look can be put back later.
        /// </summary>
        private string _btnDescuentoText;
        private Padding _btnDescuentoPadding;
        /// <summary>
        /// Starts as a copy made by ToList of the configured list, so the RemoveAt in the
        /// constructor changes only this form's copy and not Configuracion.
        /// </summary>
        private List<KeyValuePair<sbyte, string>> InscripcionesTributarias;
        private decimal descuento_porcentual;
        private decimal descuento_fijo;
        private decimal recargo_porcentual;
        private decimal recargo_fijo;
        private bool omitir_individuales;
        private bool cerrar_confirmado;
        private bool _calculoEnCurso;
        private bool _cancelar_alertas;
        public bool Imputar_con_nuevos_precios;
        /// <summary>
        /// Once the constructor finishes without an exception, this holds just one entry,
        /// DatosGenerales.punto_venta_blanco.
        /// </summary>
        private List<PuntoVenta> puntos_de_venta;
        private decimal saldo_pendiente_imputados;
        public bool genero_documento;
        public ModoDescuentoRecargo modoDescuentoRecargo;
        public frmDescuentoDocumento.TipoDescuento tipoDescuento;
        public frmRecargoDocumento.TipoRecargo tipoRecargo;
        /// <summary>
        /// Created with a type taken from IntConstants, but its Tipo_docum is overwritten with the
        /// constructor's tipoDocum before any per-type setup runs.
        /// </summary>
        private Documento NuevoDocumento;
        private string _codigoPrimerArticulo;
        /// <summary>
        /// Int-keyed decimal map, starting empty for every new form.
        /// </summary>
        private Dictionary<int, decimal> precios_items;

        private System.ComponentModel.IContainer components;
        private DataGridView dgvDocumento;
        private GroupBox gbxDetalles;
        private TextBoxEx txtCUIT;
        private Button btnCancelar;
        private GroupBox gbxProveedor;
        private Label label5;
        private ComboBoxEx cmbCondicionVenta;
        private Label label2;
        private Label label1;
        private GroupBox gbxTotales;
        private Button btnDescuento;
        private TextBoxEx txtTotal;
        private Label label12;
        private Label lblDescuento;
        private TextBoxEx txtIVA;
        private Label label10;
        private TextBoxEx txtSubtotal;
        private Label lblPercepciones;
        private TextBoxEx txtDescuento;
        private Button btnGrabarDocumento;
        private TextBoxEx txtPercepciones;
        private Label label13;
        private Label label15;
        private TextBoxEx txtGravado;
        private Label label14;
        private TextBoxEx txtNoGravado;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuBuscarToolStripMenuItem;
        private Label lblTotalUnidades;
        private ToolStripMenuItem ordenDeCompraToolStripMenuItem;
        private TextBoxEx txtCodProvedoor;
        private TextBoxEx txtRSocial;
        private Label label3;
        private DateTimePicker dtpFechaImputacion;
        private TextBoxEx txtPVenta;
        private TextBoxEx txtNComprobante;
        private Label label6;
        private Button btnImputacionContable;
        private Label label8;
        private DateTimePicker dtpFechaComprobante;
        private Label label7;
        private DateTimePicker dtpFechaVencimiento;
        private Button btnPercepciones;
        private Button btnLecturaQR;
        private Button btnAdjuntar;
        private CheckBoxEx chkAfectaStock;
        private CheckBox chkPreciosIVAIncluido;
        private GroupBox gbxTipoProducto;
        private RadioButton rdbProductoServicio;
        private RadioButton rdbServicio;
        private RadioButton rdbProducto;
        private CheckBoxEx chkAfectaCosto;
        private Label lblTotalPagos;
        private Button btnPago;

        /// <summary>
        /// imputar_nuevos_precios, esEdicion and nulleaDetalleCero only matter when
        /// documentoImputado is given. codigo_primer_articulo may be null and is stored as is,
        /// after any document has been loaded.
        /// </summary>
        public frmNuevaCompra(Documento.TipoDocum tipoDocum, Objetos.Documento documentoImputado = null, bool esEdicion = false, string codigo_primer_articulo = null, bool imputar_nuevos_precios = false, bool nulleaDetalleCero = true)
        {
            _nombreModulo = "Modulo de compras";
            // These flags and the scripting setting are read before InitializeComponent, so they
            // already hold their values when the designer code and the later setup run.
            tipo_documento_acepta_recibo = IntConstants.Get(215000) != 0;
            documento_incluye_impuestos = IntConstants.Get(215004) != 0;
            _btnDescuentoText = string.Empty;

            InscripcionesTributarias = Configuracion.InscripcionTributaria_AR.ToList();
            puntos_de_venta = new List<PuntoVenta>();
            NuevoDocumento = new Documento((Objetos.Documento.TipoDocum)IntConstants.Get(215008), IntConstants.Get(215012) != 0);
            _codigoPrimerArticulo = string.Empty;
            precios_items = new Dictionary<int, decimal>();
            DeltaGestion.Scripting.Funciones.SetFacturadorStockNegativoMod(IntConstants.Get(215016) != 0);
            InitializeComponent();
            // Each of the three date pickers gets the same trio of handlers: ValueChanged,
            // KeyPress and Leave.
            dtpFechaComprobante.ValueChanged += new EventHandler(DtpFechaComprobante_ValueChanged);
            dtpFechaComprobante.KeyPress += new KeyPressEventHandler(DtpFechaComprobante_KeyPress);
            dtpFechaComprobante.Leave += new EventHandler(DtpFechaComprobante_Leave);

            dtpFechaImputacion.ValueChanged += new EventHandler(DtpFechaImputacion_ValueChanged);
            dtpFechaImputacion.KeyPress += new KeyPressEventHandler(DtpFechaImputacion_KeyPress);
            dtpFechaImputacion.Leave += new EventHandler(DtpFechaImputacion_Leave);

            dtpFechaVencimiento.ValueChanged += new EventHandler(DtpFechaVencimiento_ValueChanged);
            dtpFechaVencimiento.KeyPress += new KeyPressEventHandler(DtpFechaVencimiento_KeyPress);
            dtpFechaVencimiento.Leave += new EventHandler(DtpFechaVencimiento_Leave);

            // Custom colours apply only when the defaults are turned off, and the bold menu font
            // is applied only inside that branch. With default colours, the menu keeps its
            // designer font even if MenuesNegrita is set.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                menuStrip1.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnImputacionContable.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnPercepciones.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAdjuntar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnLecturaQR.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnDescuento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnPago.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnGrabarDocumento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtGravado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtNoGravado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtSubtotal.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtDescuento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtIVA.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtPercepciones.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotal.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvDocumento.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                gbxTipoProducto.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                chkPreciosIVAIncluido.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                if (Configuracion.Textos.MenuesNegrita)
                {
                    // Builds a new Font from the family, size and unit of the current menu font,
                    // changing only the style to bold.
                    Font fuente = new Font(menuStrip1.Font.FontFamily, menuStrip1.Font.Size, FontStyle.Bold, menuStrip1.Font.Unit);
                    menuStrip1.Font = fuente;
                }
            }

            try
            {
                // Invokes a member named PutDataGridViewSettings on the grid through reflection,
                // passing true. The binding flags come from IntConstants, and any exception is
                // swallowed, so the form still opens if the call fails.
                var tipoGrilla = typeof(DataGridView);
                var parameters = new object[] { true };
                var result = tipoGrilla.InvokeMember("PutDataGridViewSettings", (BindingFlags)IntConstants.Get(215024), null, dgvDocumento, parameters);
            }
            catch { }

            KeyPreview = IntConstants.Get(215040) != 0;
            // A positive res is the number of pixels to remove. For example, res = 40 makes the
            // grid, the details group and the form each 40 px shorter, and the listed controls are
            // moved by IntConstants.Get(215056) - 40.
            var res = Utils.AjustarMDIChildMDIParent(Configuracion.MainHeight, this.Height, IntConstants.Get(215044));
            if (res > 0)
            {
                dgvDocumento.Height = dgvDocumento.Height - res;
                gbxDetalles.Height = gbxDetalles.Height - res;
                List<Control> controls = new List<Control>();
                controls.Add(gbxTotales);
                controls.Add(gbxTipoProducto);
                controls.Add(btnCancelar);
                controls.Add(btnDescuento);
                controls.Add(btnGrabarDocumento);
                controls.Add(chkAfectaStock);
                Utils.MoverControles(controls, 0, IntConstants.Get(215056) - res);
                Height = this.Height - res;
            }
            // When DatosGenerales has no sale points, the empty list created earlier is kept,
            // which avoids a null reference below.
            if (DatosGenerales.puntos_venta != null)
            {
                if (DatosGenerales.puntos_venta.Count > 0)
                {
                    puntos_de_venta = DatosGenerales.puntos_venta.ToList(); //hago una nueva instancia de la lista, para q no me cambie los datos anteriores cuando cargo uno nuevo.
                }
            }
            // Removes one entry, at an index read from IntConstants, from this form's copy of the
            // tax-registration list.
            InscripcionesTributarias.RemoveAt(IntConstants.Get(215064));
            // Subscribes this form to Configuracion.parametrosCargados, so
            // Configuracion_parametrosCargados runs whenever that event is raised.
            Configuracion.parametrosCargados += new Configuracion._parametrosCargados(Configuracion_parametrosCargados);
            // Must come before the log line and the switch below, because both read the document
            // type set here.
            NuevoDocumento.Tipo_docum = (short)tipoDocum;
            menuBuscarToolStripMenuItem.Checked = IntConstants.Get(215068) != 0;
            Configuracion.GrabarLogFacturador(string.Format("-- Entrando al formulario {0}--", NuevoDocumento.Tipo_docum_desc), IntConstants.Get(215072) != 0, true);
            // The list is emptied and refilled with the single blank sale point, and the document
            // gets a new PuntoVenta built from that point's Id. If anything here throws, the
            // exception is ignored and Punto_venta keeps whatever the Documento constructor gave
            // it.
            try
            {
                if (puntos_de_venta != null)
                {
                    if (puntos_de_venta.Count > 0)
                    {
                        puntos_de_venta.Clear();
                    }
                }
                puntos_de_venta.Add(DatosGenerales.punto_venta_blanco);
                NuevoDocumento.Punto_venta = new PuntoVenta(DatosGenerales.punto_venta_blanco.Id);
            }
            catch { }
            chkAfectaStock.Visible = IntConstants.Get(215084) != 0;
            chkAfectaStock.Checked = IntConstants.Get(215088) != 0;
            // The case labels are offsets from a base type read from IntConstants. Types that
            // match no case keep the defaults already set above.
            switch (NuevoDocumento.Tipo_docum - IntConstants.Get(215092))
            {
                case 0:
                    {
                        menuBuscarToolStripMenuItem.Checked = IntConstants.Get(215096) != 0;
                        lblTotalUnidades.Visible = IntConstants.Get(215100) != 0;
                        chkAfectaStock.Checked = IntConstants.Get(215104) != 0;
                        puede_afectar_stock = IntConstants.Get(215108) != 0;
                        break;
                    }
                case 1:
                    {
                        menuBuscarToolStripMenuItem.Checked = IntConstants.Get(215112) != 0;
                        lblTotalUnidades.Visible = IntConstants.Get(215116) != 0;
                        chkAfectaStock.Checked = IntConstants.Get(215120) != 0;
                        puede_afectar_stock = IntConstants.Get(215124) != 0;
                        // For offsets 1 and 5, deshabilitarRecibo runs after the other settings of
                        // that case.
                        deshabilitarRecibo();
                        break;
                    }
                case 5:
                    {
                        lblTotalUnidades.Visible = IntConstants.Get(215128) != 0;
                        deshabilitarRecibo();
                        break;
                    }
                case 2:
                    {
                        menuStrip1.Visible = IntConstants.Get(215132) != 0;
                        break;
                    }
            }
            chkAfectaStock.Visible = puede_afectar_stock;

            // Window and group titles use the type description, so they match the type set from
            // tipoDocum.
            Text = string.Format("Compras - {0}", NuevoDocumento.Tipo_docum_desc);
            gbxDetalles.Text = string.Format("Detalle de {0}", NuevoDocumento.Tipo_docum_desc);
            // Saved after InitializeComponent, so these are the designer values of btnDescuento.
            _btnDescuentoText = btnDescuento.Text;
            _btnDescuentoPadding = btnDescuento.Padding;
            // prepararFormulario runs before any CargarDocumento call below, and
            // Imputar_con_nuevos_precios is assigned before that load as well.
            prepararFormulario();
            Imputar_con_nuevos_precios = imputar_nuevos_precios;
            short tipoDocumento = NuevoDocumento.Tipo_docum;
            int primerTipoImputable = IntConstants.Get(215136);
            // The range is inclusive at both ends. For example, with a first type of 10 and a span
            // of 2, types 10, 11 and 12 load documentoImputado with true and the caller's
            // nulleaDetalleCero.
            if (tipoDocumento >= primerTipoImputable && tipoDocumento <= primerTipoImputable + IntConstants.Get(215140))
            {
                if (documentoImputado != null)
                {
                    CargarDocumento(documentoImputado, true, nulleaDetalleCero);
                }
            }
            else if (tipoDocumento == IntConstants.Get(215144))
            {
                if (esEdicion)
                {
                    if (documentoImputado != null)
                    {
                        CargarDocumento(documentoImputado, false, false);
                    }
                }
            }
            // Assigned last, after any document load. A null argument replaces the string.Empty
            // set at the start of the constructor.
            _codigoPrimerArticulo = codigo_primer_articulo;
        }

        #region "Propiedades"
        /// <summary>
        /// Each of the three date pickers has its own previous value, selected-part flag and
        /// DatePart, kept in the three groups below.
        /// </summary>
        private System.DateTime DTPFechaCompPrevious { get; set; }
        private bool checkDtpFechaCompSelectedPart { get; set; }
        public DatePart DTPFechaCompPart { get; set; }
        private System.DateTime DTPFechaImpuPrevious { get; set; }
        private bool checkDtpFechaImpuSelectedPart { get; set; }
        public DatePart DTPFechaImpuPart { get; set; }
        private System.DateTime DTPFechaVencPrevious { get; set; }
        private bool checkDtpFechaVencSelectedPart { get; set; }
        public DatePart DTPFechaVencPart { get; set; }
        #endregion

        /// <summary>
        /// Explicit accessors add and remove handlers on documentoEditadoDelegate. Removing a
        /// handler that was never added leaves the delegate unchanged.
        /// </summary>
        public event _DocumentoEditado DocumentoEditado
        {
            add { documentoEditadoDelegate += value; }
            remove { documentoEditadoDelegate -= value; }
        }
    }
}
