/*
 * Builds and prepares the main MDI window. The constructor optionally overrides the configured
 * database name and records a login CUIT. It styles the main menu from configuration, gives
 * selected separators a shared paint handler, and shows a borderless background child form that
 * fills the client area. Last, it subscribes to static database connection and error events and
 * starts a thread for internet checks. The fields below hold session, connection-display and timer
 * state, followed by the designer-declared menus and items that the constructor configures.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Net;
using System.Net.Security;
using System.Threading;
using System.Timers;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.XPath;
using BarcodeLib;
using DeltaGestion.ws.pribetia.com.ar;
using DeltaGestion.DAO;
using Microsoft.Reporting.WinForms;
using MySql.Data.MySqlClient;

namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
    {
        /// <summary>
        /// Both parameters are optional. A CUIT of 0 is stored as is, and a null or empty database
        /// name leaves Configuracion.DB_Base untouched.
        /// </summary>
        public frmMain(Int64 cuit_ingreso = 0, string nombre_base = null)
        {
            // Must run first, because every later step reads or changes designer-created controls
            // such as menuGeneral, menuActualizacion and the separators.
            InitializeComponent();

            // The form has to be an MDI container before background.MdiParent is set further down.
            // WinForms throws ArgumentException when MdiParent points at a form that is not one.
            this.IsMdiContainer = true;

            // Only a non-empty name overrides the configured database, and the flag records that
            // this value came from the caller rather than from stored configuration.
            if (!String.IsNullOrEmpty(nombre_base))
            {
                Configuracion.DB_Base = nombre_base;
                Configuracion.DB_Base_por_argumento = true;
            }

            // The update menu and the status bar start hidden. The constructor does not show them
            // again.
            menuActualizacion.Visible = false;
            barraEstado.Visible = false;

            // Only attaches the handler. System.Timers.Timer raises Elapsed on a thread-pool
            // thread, not the UI thread, and only after the timer is started, which does not
            // happen here.
            timer_anuncio.Elapsed += new ElapsedEventHandler(Timer_anuncio_Elapsed);

            // Falls back to the namespace of Program only when no namespace is configured yet, so
            // an existing value is kept.
            if (String.IsNullOrEmpty(Configuracion.NameSpace))
            {
                Configuracion.NameSpace = typeof(Program).Namespace;
            }

            this.cuit_ingreso = cuit_ingreso;

            menuGeneral.Parent = this;

            // Every item drawn by this renderer takes its colors from TestColorTable rather than
            // the system defaults.
            menuGeneral.Renderer = new ToolStripProfessionalRenderer(new TestColorTable());

            // With default colors only the text color is forced, and the background keeps the
            // designer value. Otherwise both colors come from Configuracion.Colores, and
            // txtMenuAltura gets the same background so it blends into the menu bar.
            if (Configuracion.UsaColoresDefecto == true)
            {
                menuGeneral.ForeColor = SystemColors.MenuText;
            }
            else
            {
                menuGeneral.BackColor = Configuracion.Colores.BackColorPrincipalMenues;
                menuGeneral.ForeColor = Configuracion.Colores.ForeColorPrincipalMenues;
                txtMenuAltura.BackColor = Configuracion.Colores.BackColorPrincipalMenues;
            }

            // Gets whatever colors the branch above left on menuGeneral, so one call serves both
            // the default and the configured case.
            Colorear(menuGeneral, menuGeneral.BackColor, menuGeneral.ForeColor);

            // The same handler paints each listed separator. Separators not listed here keep
            // standard drawing, for example toolStripMenuItem2 through toolStripMenuItem10, so a
            // newly added separator needs its own line to match.
            lineaSeparadoraConfiguracionTablas.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraPadrones.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraEmpresaCuentasEmpresa.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraCerrarSesion.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraCuentasCorrientesDeudaPendiente.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraArticulosArticulos.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraArticulosPrecios.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraArticulosStock.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraPreciosListasManuales.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraListasImprimir.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraArticulosRubros.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraVentasFacturacion.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraFacturacionRemito.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraRemitosTransportes.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraFacturacionBuscarDocumento.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraPurgarPresupuestos.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraVentasImportacion.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);
            lineaSeparadoraSoporteIngresar.Paint += new PaintEventHandler(menuToolStripSeparator_Custom_Paint);

            // The update menu has its own renderer, independent of the TestColorTable styling on
            // the main menu.
            menuActualizacion.Renderer = new render_menu_actualizacion();

            // The background form becomes an MDI child with no border, control box or taskbar
            // entry, docked to fill the client area, so it acts as the backdrop behind other child
            // windows. The company name starts empty.
            background.MdiParent = this;
            background.ShowInTaskbar = false;
            background.ControlBox = false;
            background.FormBorderStyle = FormBorderStyle.None;
            background.Dock = DockStyle.Fill;
            background.NombreEmpresa = String.Empty;

            // Captured here, after InitializeComponent, so it holds the title set in the designer.
            titulo_org = this.Text;

            background.Show();

            // Runs after the background child is shown, so the child is already part of the MDI
            // client when layout is adjusted.
            AjustarGUI();

            ocultarOpcionesPrincipalesMenu(true);

            // The callback is process-wide, so it governs every HTTPS request in the process,
            // including web service calls. A certificate is accepted only when there are no SSL
            // policy errors. Using += means each new frmMain adds another handler to the static
            // delegate.
            ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

            // These are static events, so DAODB keeps a reference to this form for as long as the
            // handlers stay subscribed.
            DAODB.estadoConexionChanged += new DAODB._estadoConexionBaseDeDatos(DAODB_estadoConexionChanged);
            DAODB.errorBaseDeDatos += new DAODB._errorBaseDeDatos(DAODB_errorBaseDeDatos);

            // A Thread created this way is a foreground thread, because IsBackground defaults to
            // false. If CheckInternetThread does not return, it keeps the process alive after the
            // window closes.
            new Thread(new ThreadStart(CallbackCache.Instance.CheckInternetThread)).Start();
        }

        /// <summary>
        /// Static, so the value is shared by every frmMain instance. It starts at 2.
        /// </summary>
        public static int espacioVertical = 2;
        private frmMain._estadoSesionUsuario handlerEstadoSesion;
        private bool MenuOculto = false;
        /// <summary>
        /// Holds DateTime.MinValue until it is assigned.
        /// </summary>
        private System.DateTime fecha_hora_ultimo_token;

        /// <summary>
        /// Both flags start false. The constructor does not change them.
        /// </summary>
        private bool DinamicoAFIP = false;
        private bool DinamicoBNA = false;

        /// <summary>
        /// Both flags start false. The constructor does not set them.
        /// </summary>
        private bool AnunciandoEstadoConexion = false;
        private bool CerrandoSistema = false;
        /// <summary>
        /// Both stay null until assigned. The constructor does not set them, so code using them
        /// must handle null.
        /// </summary>
        private DeltaGestion.ws.pribetia.com.ar.TokenData token;
        private DeltaGestion.ws.pribetia.com.ar.ClienteDelta cliente;
        /// <summary>
        /// Field initializers run before the constructor body, so this form exists, created with
        /// false, before InitializeComponent is called.
        /// </summary>
        private frmPostIT frmPostIT = new frmPostIT(false);
        /// <summary>
        /// Public flag that starts false. The constructor does not read it.
        /// </summary>
        public bool MuestraEstadoAFIP = false;
        private frmTrabajando frmConectando;
        /// <summary>
        /// Created during field initialization, which is why the constructor can configure and show
        /// it right after InitializeComponent.
        /// </summary>
        private frmMainBackground background = new frmMainBackground();
        private frmCargando frmCargando;
        /// <summary>
        /// Starts null. The constructor does not create a login form.
        /// </summary>
        private frmLogin login = null;
        /// <summary>
        /// The empty initial value is replaced in the constructor by the designer's title.
        /// </summary>
        private string titulo_org = String.Empty;
        /// <summary>
        /// The interval is 30000 ms, that is 30 seconds. A new System.Timers.Timer is not enabled
        /// until it is started, and AutoReset defaults to true, so once started it fires every 30
        /// seconds.
        /// </summary>
        private System.Timers.Timer timer_anuncio = new System.Timers.Timer(30000);
        /// <summary>
        /// Set from the constructor argument, which is 0 when the caller passes none.
        /// </summary>
        private Int64 cuit_ingreso;

        /// <summary>
        /// Designer-managed container for components that need disposal alongside the form.
        /// </summary>
        private IContainer components;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem empresaToolStripMenuItem;
        private ToolStripMenuItem parametrosDeLaEmpresaToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraEmpresaCuentasEmpresa;
        private ToolStripMenuItem administrarEmpresasToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraConfiguracionTablas;
        private ToolStripMenuItem ParametrosTecnicosToolStripMenuItem;
        private ToolStripMenuItem salirToolStripMenuItem;
        /// <summary>
        /// Main menu bar. The constructor sets its parent, renderer and colors and passes it to
        /// Colorear.
        /// </summary>
        private MenuStrip menuGeneral;
        private ToolStripMenuItem ventasToolStripMenuItem;
        private ToolStripMenuItem pedidosToolStripMenuItem;
        private ToolStripMenuItem nuevoPedidoToolStripMenuItem;
        private ToolStripMenuItem buscarPedidoToolStripMenuItem;
        private ToolStripMenuItem facturaciónToolStripMenuItem;
        private ToolStripMenuItem nuevaFacturaToolStripMenuItem;
        private ToolStripMenuItem tablasToolStripMenuItem;
        private ToolStripMenuItem paísesToolStripMenuItem;
        private ToolStripMenuItem provinciasToolStripMenuItem;
        private ToolStripMenuItem cuentasCorrientesToolStripMenuItem;
        private ToolStripMenuItem entidadesToolStripMenuItem;
        private ToolStripMenuItem iVAToolStripMenuItem;
        private ToolStripMenuItem condicionesDeVentaToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraPadrones;
        private ToolStripMenuItem localidadesToolStripMenuItem;
        private ToolStripMenuItem unidadesDeMedidaToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraCuentasCorrientesDeudaPendiente;
        private ToolStripMenuItem nuevaNotaCréditoToolStripMenuItem;
        private ToolStripMenuItem nuevaNotaDébitoToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraFacturacionRemito;
        private ToolStripMenuItem puntosDeVentaToolStripMenuItem;
        private ToolStripMenuItem cuentasDeLaEmpresaToolStripMenuItem;
        private ToolStripMenuItem artículosToolStripMenuItem1;
        private ToolStripMenuItem altaBajaModificaciónToolStripMenuItem;
        private ToolStripMenuItem informesToolStripMenuItem1;
        private ToolStripMenuItem rubrosToolStripMenuItem;
        private ToolStripMenuItem preciosToolStripMenuItem;
        private ToolStripMenuItem listasDePrecioToolStripMenuItem;
        private ToolStripMenuItem actualizarPreciosToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraArticulosArticulos;
        private ToolStripMenuItem importarToolStripMenuItem;
        private ToolStripMenuItem importarPedidosToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraVentasFacturacion;
        private ToolStripMenuItem exportaciónToolStripMenuItem;
        private ToolStripMenuItem aFIPSIAPVentasToolStripMenuItem;
        private ToolStripMenuItem cerrarSesiónToolStripMenuItem;
        private ToolStripMenuItem usuariosToolStripMenuItem;
        private ToolStripMenuItem administrarUsuariosToolStripMenuItem;
        private ToolStripMenuItem facturarLoteDePedidosToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraPreciosListasManuales;
        private ToolStripMenuItem marcasToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraArticulosRubros;
        private ToolStripSeparator lineaSeparadoraArticulosPrecios;
        private ToolStripMenuItem artículosToolStripMenuItem;
        private ToolStripMenuItem marcasToolStripMenuItem1;
        private ToolStripMenuItem rubrosToolStripMenuItem1;
        private ToolStripMenuItem importarToolStripMenuItem1;
        private ToolStripMenuItem importaciónToolStripMenuItem;
        private ToolStripMenuItem importarRepresentantesToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraVentasImportacion;
        private ToolStripMenuItem representantesToolStripMenuItem;
        private ToolStripMenuItem modificarPreciosToolStripMenuItem;
        private ToolStripMenuItem soporteToolStripMenuItem;
        private ToolStripMenuItem soporteIngresarToolStripMenuItem;
        private ToolStripMenuItem barcode128ToolStripMenuItem;
        private ToolStripMenuItem respaldosToolStripMenuItem;
        private ToolStripMenuItem respaldoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem restaurarRespaldoToolStripMenuItem;
        private ToolStripMenuItem configurarAutomatizaciónToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraSoporteIngresar;
        private ToolStripMenuItem configurarProxyToolStripMenuItem;
        private ToolStripMenuItem servidorToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraCerrarSesion;
        private ToolStripMenuItem pruebasToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraFacturacionBuscarDocumento;
        private ToolStripMenuItem buscarDocumentoToolStripMenuItem;
        private ToolStripMenuItem mostrarFechaSistemaToolStripMenuItem;
        private ToolStripMenuItem mostrarEtiquetaInstalaciónToolStripMenuItem;
        /// <summary>
        /// Separate menu strip with its own renderer. It is hidden at startup.
        /// </summary>
        private MenuStrip menuActualizacion;
        private ToolStripMenuItem avisoActualizaciónToolStripMenuItem;
        private ToolStripMenuItem nuevoReciboToolStripMenuItem1;
        private ToolStripMenuItem presupuestosToolStripMenuItem;
        private ToolStripMenuItem nuevoPresupuestoToolStripMenuItem;
        private ToolStripMenuItem buscarPresupuestoToolStripMenuItem;
        private ToolStripMenuItem presupuestosToolStripMenuItem1;
        private ToolStripMenuItem listarDeudaPendienteToolStripMenuItem;
        private ToolStripMenuItem listadoDeSaldosToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraPurgarPresupuestos;
        private ToolStripMenuItem purgarPresupuestosToolStripMenuItem;
        private ToolStripMenuItem versiónMesAnoToolStripMenuItem;
        private ToolStripMenuItem remitosYEnviosToolStripMenuItem;
        private ToolStripMenuItem nuevoRemitoToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraRemitosTransportes;
        private ToolStripMenuItem transportesToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraListasImprimir;
        private ToolStripMenuItem imprimirOEnviarListaDePrecioToolStripMenuItem;
        private ToolStripMenuItem listarPedidosToolStripMenuItem;
        private ToolStripMenuItem padronesIIBB_Argentina_ToolStripMenuItem;
        private ToolStripMenuItem percepcionesARBAToolStripMenuItem;
        private ToolStripMenuItem exportarToolStripMenuItem;
        private ToolStripMenuItem listaDeArtículosToolStripMenuItem;
        private ToolStripMenuItem codificaciónToolStripMenuItem;
        private ToolStripMenuItem stockToolStripMenuItem;
        private ToolStripMenuItem ingresarMercaderíaToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraArticulosStock;
        private ToolStripMenuItem comprasToolStripMenuItem;
        private ToolStripMenuItem ingresarComprobanteToolStripMenuItem;
        private ToolStripMenuItem emitirOrdenDePagoToolStripMenuItem;
        private ToolStripMenuItem egresosToolStripMenuItem;
        /// <summary>
        /// Text boxes hosted inside the menu. Only txtMenuAltura is touched by the constructor,
        /// which gives it the menu background when configured colors are used.
        /// </summary>
        private ToolStripTextBox txtEstadoAFIP;
        private ToolStripTextBox txtDolarBNA;
        private ToolStripTextBox txtMenuAltura;
        private ToolStripMenuItem actualizarImpuestosInternosToolStripMenuItem;
        private ToolStripMenuItem pruebaQRToolStripMenuItem;
        private ToolStripMenuItem monedasToolStripMenuItem;
        /// <summary>
        /// Text box hosted as a tool strip item. The constructor does not set it.
        /// </summary>
        private ToolStripTextBox lblValorDolar;
        private ToolStripMenuItem preciosDeVentaToolStripMenuItem;
        private ToolStripMenuItem preciosDeCostoToolStripMenuItem;
        private ToolStripMenuItem plantillasEmailsToolStripMenuItem;
        private ToolStripMenuItem listarRemitosToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem mantenimientoToolStripMenuItem;
        private ToolStripMenuItem borradoMasivoToolStripMenuItem;
        private ToolStripMenuItem promocionesYRecargosToolStripMenuItem;
        private ToolStripMenuItem listasDePrecioManualesToolStripMenuItem;
        private ToolStripMenuItem remitoDeInventarioToolStripMenuItem;
        private ToolStripMenuItem facturaToolStripMenuItem;
        private ToolStripMenuItem notaCréditoToolStripMenuItem;
        private ToolStripMenuItem notaDébitoToolStripMenuItem;
        private ToolStripMenuItem misComprobantesEmitidosAFIPToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem exportaciónToolStripMenuItem1;
        private ToolStripMenuItem aFIPMisComprobantesRecibidosToolStripMenuItem;
        private ToolStripMenuItem configuraciónBalanzasToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem listadoDeStockToolStripMenuItem;
        private ToolStripMenuItem pruebasVariasToolStripMenuItem;
        private ToolStripMenuItem importaciónToolStripMenuItem1;
        private ToolStripMenuItem importarComprobantesToolStripMenuItem;
        private ToolStripMenuItem ventasToolStripMenuItem1;
        private ToolStripMenuItem libroDeIVAVentasToolStripMenuItem;
        private ToolStripMenuItem facturacionToolStripMenuItem;
        private ToolStripMenuItem porFechaToolStripMenuItem;
        private ToolStripMenuItem porProvinciaToolStripMenuItem;
        private ToolStripMenuItem porArtículoToolStripMenuItem;
        private ToolStripMenuItem cobranzaToolStripMenuItem;
        private ToolStripMenuItem porFechaToolStripMenuItem1;
        private ToolStripMenuItem retencionesRecibidasToolStripMenuItem;
        private ToolStripMenuItem comprasToolStripMenuItem1;
        private ToolStripMenuItem libroDeIVAComprasToolStripMenuItem;
        private ToolStripMenuItem facturasToolStripMenuItem;
        private ToolStripMenuItem porFechaToolStripMenuItem2;
        private ToolStripMenuItem pagosToolStripMenuItem;
        private ToolStripMenuItem porFechaToolStripMenuItem3;
        private ToolStripMenuItem retencionesEmitidasToolStripMenuItem;
        private ToolStripMenuItem todosLosArtículosToolStripMenuItem;
        private ToolStripMenuItem artículoPorDíaToolStripMenuItem;
        private ToolStripMenuItem códigosDeBarraToolStripMenuItem;
        private ToolStripMenuItem generarFaltantesToolStripMenuItem;
        private ToolStripMenuItem borrarTodosToolStripMenuItem;
        private ToolStripMenuItem recodificaciónParaConciliaciónDeEstadísticasToolStripMenuItem1;
        private ToolStripMenuItem percepcionesNacionalesToolStripMenuItem;
        private ToolStripMenuItem percepciónIVAToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem facturarServiciosRecurrentesToolStripMenuItem;
        private ToolStripMenuItem saldosPorVentaToolStripMenuItem;
        private ToolStripMenuItem saldosPorCompraToolStripMenuItem;
        private ToolStripMenuItem todosLosSaldosToolStripMenuItem;
        private ToolStripMenuItem porFechaToolStripMenuItem4;
        private ToolStripMenuItem porArtículoToolStripMenuItem1;
        private ToolStripMenuItem impuestosInternosToolStripMenuItem;
        private ToolStripMenuItem retencionesARBAToolStripMenuItem;
        private ToolStripMenuItem otrosFormatosToolStripMenuItem;
        private ToolStripMenuItem comprasCSVDiscriminadoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem otrosFormatosToolStripMenuItem1;
        private ToolStripMenuItem ventasCSVDiscriminadoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem exportaciónToolStripMenuItem2;
        private ToolStripMenuItem cobranzaCSVDiscriminadoToolStripMenuItem;
        private ToolStripMenuItem reportesToolStripMenuItem;
        private ToolStripMenuItem resumenDelMesCSVToolStripMenuItem;
        /// <summary>
        /// Status bar hidden by the constructor. lblSucursal on the next line is a label inside
        /// this strip.
        /// </summary>
        private StatusStrip barraEstado;
        private ToolStripStatusLabel lblSucursal;
        /// <summary>
        /// Designer-declared item. The constructor does not configure it or attach handlers.
        /// </summary>
        private ToolStripMenuItem sucursalesToolStripMenuItem;
        private ToolStripMenuItem abmListasManualesToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem10;
        /// <summary>
        /// Last designer-declared item. Like most items in this list, it gets no handler or styling
        /// from the constructor beyond Colorear on the main menu.
        /// </summary>
        private ToolStripMenuItem actualizarPreciosManualesToolStripMenuItem;
    }
}
