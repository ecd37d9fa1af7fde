using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.Linq;

using System.Xml.Linq;


using Microsoft.Reporting.WinForms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
    {
    public partial class frmVisualizadorReportes : FormEx
        {
        //Para evitar el problema de que el codigo se ejecute antes de terminado de cargar la pagina, que se producia en un equipo en particular, se crea un evento este mismo form el cual se lanza al internal ReportViewControl_load,
        //que es la ultima instruccion que se dispara al cargar el form, de esa manera se asegura que el reporte ya se cargo totalmente, y cualquier codigo puesto en ese evento se disparara cuando el reporte 
        //ya este cargado en pantalla, y de esta manera se evitara el problema ya mencionado
        public delegate void _reporteCargado();
        public delegate void _reporteImpreso();

        //Reportes de listado cuyo nombre de archivo se toma del nombre del valor
        public enum ReportesDefault { ListadoPresupuestos, ListadoPresupuestosComandera80mm, ListadoPresupuestosComandera58mm }

        private _reporteCargado ReporteCargadoHandlers;
        public event _reporteCargado reporteCargado
            {
            // Delegate.Combine keeps every subscriber in order, and adding the same handler twice
            // makes it fire twice; Delegate.Remove takes off only the last matching entry.
            add { ReporteCargadoHandlers = (_reporteCargado)Delegate.Combine(ReporteCargadoHandlers, value); }
            remove { ReporteCargadoHandlers = (_reporteCargado)Delegate.Remove(ReporteCargadoHandlers, value); }
            }

        //Se crea un evento para que se lance en el momento de que se imprime el reporte, este evento lanzaria el archivo correspondiente para que quede constancia de que el reporte se imprimió
        private _reporteImpreso ReporteImpresoHandlers;
        public event _reporteImpreso reporteImpreso
            {
            // Same combine rule as reporteCargado: duplicate subscriptions fire once each, in the
            // order they were added.
            add { ReporteImpresoHandlers = (_reporteImpreso)Delegate.Combine(ReporteImpresoHandlers, value); }
            remove { ReporteImpresoHandlers = (_reporteImpreso)Delegate.Remove(ReporteImpresoHandlers, value); }
            }


        //Variables para inicializar en el constructor
        public string NombreReporte;

        /// <summary>
        /// Stays false until something sets it; nothing in these constructors changes it.
        /// </summary>
        public bool ContieneRegistros = false;

        //Se agrega de esta manera esta variable para setear lo que se imprimira en el titulo duplicado del reporte.
        public string copia_titulo = string.Empty;
        /// <summary>
        /// Both title copies start as empty strings, not null, so string work on them needs no null
        /// check.
        /// </summary>
        public string copia_titulo_duplicado = string.Empty;

        //Se declaran todos en este form:
        private string ArchivoReporte;
        /// <summary>
        /// Set only by the pending-debt constructor, where it is copied even when null.
        /// </summary>
        private string ArchivoSubReporte;
        private XDocument XDocReporte;
        /// <summary>
        /// Public, unlike XDocReporte, so the subreport layout can be set from outside the form.
        /// </summary>
        public XDocument XDocSubReporte;
        private IEnumerable DataSource;
        private IEnumerable DataSource_Datos;
        private Dictionary<string, string> ParametrosReporte;
        private Documento DocumentoVisualizado;

        //Nuevo, 2023/01/27
        //Para los reportes de Orden de carga, es necesario saber si se le han seteado datos al reporte, para que no aparezca el header de cantidad de registros
        private bool tieneHeader = false;

        //Se crea la propiedad publica o se expone el reporte armado para poder acceder a el al guardarlo
        public LocalReport ImpresionReporte = new LocalReport();
        /// <summary>
        /// Actualiza la página actual a ser visualizada
        /// </summary>
        private int m_currentPageIndex;
        /// <summary>
        /// Corresponde a las "runas" del documento, normalmente el detalle, para que luego se carguen a medida que se navega en el dev. grafico, lo que llego sustituir a las paginas del viejo modelo de print. de delta.
        /// </summary>
        private IList<Stream> m_streams;

        //Ancho de diseño del reporte para determinar texto con escala (mas grande o mas chico)
        private int ancho_diseno_reporte_inch_h;

        private System.ComponentModel.IContainer components;
        private ReportViewer reportViewer1;

        //Constructor
        #region "Constructor"
        public frmVisualizadorReportes()
            {
            // The form subscribes to the main window's session event here; DoExit (on close) and
            // Dispose unsubscribe. A viewer only printed or saved as PDF, never shown nor
            // disposed, stays referenced by the main window.
            DatosGenerales.mainPrincipal.estadoSesionUsuario += MainPrincipal_estadoSesionUsuario;

            //Al terminar de cargar el reporte en el Internal Load, se lanza el evento de reporteCargado, que esta suscrito en el form que necesite realizar
            //alguna accion al terminar
            reporteCargado += frmVisualizadorReportes_reporteCargado;
            }
        /// <summary>
        /// En este constructor, se recibe el xml del reporte que se quiere cargar, y el datasource si tiene que utilizar alguno para mostrar en ese caso, para cuando no se tienen datos que mostrar
        /// </summary>
        public frmVisualizadorReportes(string archivoreporte = null, IEnumerable datasource = null, Dictionary<string, string> parametrosReporte = null, Documento docu = null) : this()
            {
            // With a null file name XDocReporte stays null; the viewer then has no layout unless
            // another path supplies one.
            if (archivoreporte != null)
                {
                ArchivoReporte = archivoreporte;
                XDocReporte = DGUtiles.CargarXMLReporte(archivoreporte);
                }

            if (datasource != null)
                {
                DataSource = datasource;
                }

            if (parametrosReporte != null)
                {
                ParametrosReporte = parametrosReporte;
                }

            if (docu != null)
                {
                DocumentoVisualizado = docu;
                }

            // All fields are filled before InitializeComponent, so anything the designer code
            // hooks up already sees the report, data and parameters.
            InitializeComponent();

            // Only the file-based general constructor maximizes the window; the XDocument and
            // typed-report constructors keep the designer's window state.
            this.WindowState = FormWindowState.Maximized;

            }


        /// <summary>
        /// En este constructor, se recibe el xml del reporte, que se cargará en lugar de llamar al arhivo .xml, esto se podria utilizar en caso de que el xml viniera de un server.
        /// </summary>
        public frmVisualizadorReportes(XDocument xdoc = null, Documento docu = null, IEnumerable datasource = null, Dictionary<string, string> parametrosReporte = null) : this()
            {
            if (xdoc != null)
                {
                XDocReporte = xdoc;
                // An empty ArchivoReporte, rather than null, marks a report that came in as an
                // XDocument instead of being loaded from a file.
                ArchivoReporte = "";
                }

            if (datasource != null)
                {
                DataSource = datasource;
                }

            if (parametrosReporte != null)
                {
                ParametrosReporte = parametrosReporte;
                }

            if (docu != null)
                {
                DocumentoVisualizado = docu;
                }

            InitializeComponent();


            }

        /// <summary>
         /// En este contructor se recibe el reporte de IVA, que tiene un xml para poder cargar los reportes, sin embargo estos llevan parametros que cambian si es del periodo viejo o nuevo
         /// </summary>
        public frmVisualizadorReportes(string archivoreporte, ReporteIVA reporte, IEnumerable datasource = null, Dictionary<string, string> parametrosReporte = null) : this()
            {
            // The datasource argument of this constructor is never used; rows and summary data
            // come only from the report object.
            CargarArchivosyParametros<ReporteIVA>(archivoreporte, reporte, parametrosReporte);
            InitializeComponent();
            }

        /// <summary>
        /// En este contructor se recibe el reporte de ImpInternos, que tiene un xml para poder cargar los reportes, sin embargo estos llevan parametros que cambian si es del periodo viejo o nuevo
        /// </summary>
        public frmVisualizadorReportes(string archivoreporte, ReporteImpuestosInternos reporte, IEnumerable datasource = null, Dictionary<string, string> parametrosReporte = null) : this()
            {
            // As with the IVA constructor, the datasource argument is ignored and the report
            // object supplies both row sets.
            CargarArchivosyParametros<ReporteImpuestosInternos>(archivoreporte, reporte, parametrosReporte);
            InitializeComponent();
            }

        /// <summary>
        /// En este contructor se recibe el reporte de IVA 2021, que tiene un xml para poder cargar los reportes, sin embargo estos llevan parametros que cambian si es del periodo viejo o nuevo
        /// </summary>
        public frmVisualizadorReportes(string archivoreporte, ReporteIVA2021 reporte, IEnumerable datasource = null, Dictionary<string, string> parametrosReporte = null) : this()
            {
            if (archivoreporte != null)
                {
                ArchivoReporte = archivoreporte;
                XDocReporte = DGUtiles.CargarXMLReporte(archivoreporte);
                }

            if (reporte != null)
                {
                // Here the report's rows always replace the datasource argument, which this
                // constructor ignores.
                DataSource = reporte.FilasReporte;
                DataSource_Datos = reporte.DatosReporte;
                }


            if (parametrosReporte != null)
                {
                ParametrosReporte = parametrosReporte;
                }

            InitializeComponent();

            }

        /// <summary>
         /// En este contructor se recibe el reporte de recibos, que tiene un xml para poder cargar el reporte (con sus dos subreportes), sin embargo el reporte lleva parametros
         /// </summary>
        public frmVisualizadorReportes(string archivoreporte, ReporteRecibos reporte, IEnumerable datasource = null, Dictionary<string, string> parametrosReporte = null) : this()
            {
            if (archivoreporte != null)
                {
                ArchivoReporte = archivoreporte;
                XDocReporte = DGUtiles.CargarXMLReporte(archivoreporte);
                }

            if (datasource != null)
                {
                DataSource = datasource;
                }

            if (reporte != null)
                {
                // A datasource passed explicitly wins over the report's own rows; the report's
                // DatosReporte is still always taken, even when the explicit datasource was used.
                if (DataSource == null) DataSource = reporte.FilasReporte;
                DataSource_Datos = reporte.DatosReporte;
                }

            if (parametrosReporte != null)
                {
                ParametrosReporte = parametrosReporte;
                }

            InitializeComponent();

            }

        /// <summary>
        /// En este contructor se recibe el reporte de cuenta corriente, que tiene un xml para poder cargar el reporte (Con sus dos subreportes), sin embargo el reporte lleva parametros
        /// </summary>
        public frmVisualizadorReportes(string archivoreporte, ReporteCuentaCorriente reporte, IEnumerable datasource = null, Dictionary<string, string> parametrosReporte = null) : this()
            {
            if (archivoreporte != null)
                {
                ArchivoReporte = archivoreporte;
                XDocReporte = DGUtiles.CargarXMLReporte(archivoreporte);
                }

            if (datasource != null)
                {
                DataSource = datasource;
                }

            if (reporte != null)
                {
                if (DataSource == null) DataSource = reporte.FilasReporte;
                DataSource_Datos = reporte.DatosReporte;
                }

            if (parametrosReporte != null)
                {
                ParametrosReporte = parametrosReporte;
                }

            InitializeComponent();

            }

        /// <summary>
        /// En este contructor se recibe el reporte de reporte de documentos generados, que tiene un xml para poder cargar el reporte (Con sus subreportes), sin embargo el reporte contiene los parametros
        /// </summary>
        public frmVisualizadorReportes(string archivoreporte, ReporteDocumentosGenerados reporte, IEnumerable datasource = null, Dictionary<string, string> parametrosReporte = null) : this()
            {
            if (archivoreporte != null)
                {
                ArchivoReporte = archivoreporte;
                XDocReporte = DGUtiles.CargarXMLReporte(archivoreporte);
                }

            if (datasource != null)
                {
                DataSource = datasource;
                }

            if (reporte != null)
                {
                if (DataSource == null) DataSource = reporte.FilasReporte;
                DataSource_Datos = reporte.DatosReporte;
                }

            if (parametrosReporte != null)
                {
                ParametrosReporte = parametrosReporte;
                }

            InitializeComponent();

            }


    /// <summary>
    /// En este contructor se recibe el reporte de reporte de documentos generados agrupados, que tiene un xml para poder cargar el reporte (Con sus subreportes), sin embargo el reporte contiene los parametros
    /// </summary>
    public frmVisualizadorReportes(string archivoreporte, ReporteDocumentosGeneradosAgrupados reporte, IEnumerable datasource = null, Dictionary<string, string> parametrosReporte = null) : this()
            {
            if (archivoreporte != null)
                {
                ArchivoReporte = archivoreporte;
                XDocReporte = DGUtiles.CargarXMLReporte(archivoreporte);
                }

            if (datasource != null)
                {
                DataSource = datasource;
                }

            if (reporte != null)
                {
                if (DataSource == null) DataSource = reporte.FilasReporte;
                DataSource_Datos = reporte.DatosReporte;
                }

            if (parametrosReporte != null)
                {
                ParametrosReporte = parametrosReporte;
                }

            InitializeComponent();

            }


        /// <summary>
        /// En este contructor se recibe el reporte de reporte de deuda pendiente, que tiene un xml para poder cargar el reporte con dos subreportes, sin embargo el reporte contiene los parametros
        /// </summary>
        public frmVisualizadorReportes(string archivoreporte, string archivosubreporte, ReporteDeudaPendiente reporte, Dictionary<string, string> parametrosReporte = null) : this()
            {
            if (archivoreporte != null)
                {
                ArchivoReporte = archivoreporte;
                // This constructor appends ".rdlc" to the name before loading, while every other
                // constructor passes the file name unchanged, so callers here must pass the name
                // without extension, while ArchivoReporte keeps the bare name.
                XDocReporte = DGUtiles.CargarXMLReporte(archivoreporte + ".rdlc");
                }

            ArchivoSubReporte = archivosubreporte;

            if (reporte != null)
                {
                // Unlike the other typed constructors, this one takes no separate datasource
                // argument, so the rows always come from the report object.
                DataSource = reporte.FilasReporte;
                }

            if (parametrosReporte != null)
                {
                // An empty dictionary is treated like null: ParametrosReporte stays null rather
                // than holding zero entries.
                if (parametrosReporte.Count > 0) ParametrosReporte = parametrosReporte;
                }

            if (reporte != null && reporte.DatosReporte != null)
                {
                // DataSource_Datos is set only when DatosReporte has at least one item; with zero
                // items it stays null. Count() enumerates the sequence once here, and it is
                // enumerated again wherever it is bound.
                if (reporte.DatosReporte.Count() > 0) DataSource_Datos = reporte.DatosReporte;
                }

            InitializeComponent();

            }

        /// <summary>
        /// En este contructor se recibe el reporte de lista de precios, que tiene un xml para poder cargar el reporte, sin embargo el reporte lleva parametros
        /// </summary>
        public frmVisualizadorReportes(string archivoreporte, ReporteListaPrecios reporte, Dictionary<string, string> parametrosReporte = null) : this()
            {
            if (archivoreporte != null)
                {
                ArchivoReporte = archivoreporte;
                XDocReporte = DGUtiles.CargarXMLReporte(archivoreporte);
                }

            if (reporte != null)
                {
                // DataSource is never set before this point in this constructor, so the null check
                // always passes and the rows always come from the report.
                if (DataSource == null) DataSource = reporte.FilasReporte;
                DataSource_Datos = reporte.DatosReporte;
                }

            if (parametrosReporte != null)
                {
                ParametrosReporte = parametrosReporte;
                }

            InitializeComponent();

            }

        /// <summary>
        /// En este contructor se recibe el reporte de lista de articulos, que tiene un xml para poder cargar el reporte, sin embargo el reporte lleva parametros
        /// </summary>
        public frmVisualizadorReportes(string archivoreporte, ReporteListaArticulos reporte, Dictionary<string, string> parametrosReporte = null) : this()
            {
            if (archivoreporte != null)
                {
                ArchivoReporte = archivoreporte;
                XDocReporte = DGUtiles.CargarXMLReporte(archivoreporte);
                }

            if (reporte != null)
                {
                if (DataSource == null) DataSource = reporte.FilasReporte;
                DataSource_Datos = reporte.DatosReporte;
                }

            if (parametrosReporte != null)
                {
                ParametrosReporte = parametrosReporte;
                }

            InitializeComponent();

            }

        /// <summary>
        /// En este contructor se recibe el reporte de lista de stock, que tiene un xml para poder cargar el reporte, sin embargo el reporte lleva parametros
        /// </summary>
        public frmVisualizadorReportes(string archivoreporte, ReporteListadoStock reporte, Dictionary<string, string> parametrosReporte = null) : this()
            {
            if (archivoreporte != null)
                {
                ArchivoReporte = archivoreporte;
                XDocReporte = DGUtiles.CargarXMLReporte(archivoreporte);
                }

            if (reporte != null)
                {
                if (DataSource == null) DataSource = reporte.FilasReporte;
                DataSource_Datos = reporte.DatosReporte;
                }

            if (parametrosReporte != null)
                {
                ParametrosReporte = parametrosReporte;
                }

            InitializeComponent();

            }

        /// <summary>
        /// En este contructor se recibe el reporte de movimiento stock de articulo, que tiene un xml para poder cargar el reporte, sin embargo el reporte lleva parametros
        /// </summary>
        public frmVisualizadorReportes(string archivoreporte, ReporteMovimientoStockArticulo reporte, Dictionary<string, string> parametrosReporte = null) : this()
            {
            if (archivoreporte != null)
                {
                ArchivoReporte = archivoreporte;
                XDocReporte = DGUtiles.CargarXMLReporte(archivoreporte);
                }

            if (reporte != null)
                {
                if (DataSource == null) DataSource = reporte.FilasReporte;
                DataSource_Datos = reporte.DatosReporte;
                }

            if (parametrosReporte != null)
                {
                ParametrosReporte = parametrosReporte;
                }

            InitializeComponent();

            }

        /// <summary>
        /// En este contructor se recibe el reporte de PedidosGenerados, que tiene un xml para poder cargar el reporte, sin embargo el reporte lleva parametros
        /// </summary>
        public frmVisualizadorReportes(string archivoreporte, ReportePedidosGenerados reporte, Dictionary<string, string> parametrosReporte = null) : this()
            {
            if (archivoreporte != null)
                {
                ArchivoReporte = archivoreporte;
                XDocReporte = DGUtiles.CargarXMLReporte(archivoreporte);
                }

            if (reporte != null)
                {
                if (DataSource == null) DataSource = reporte.FilasReporte;
                DataSource_Datos = reporte.DatosReporte;
                }

            if (parametrosReporte != null)
                {
                ParametrosReporte = parametrosReporte;
                }

            InitializeComponent();

            }

        #endregion

        //Metodos
        #region "Metodos"

        //Al terminar de cargar el reporte queda registrado si tiene filas para mostrar
        private void frmVisualizadorReportes_reporteCargado()
            {
            ContieneRegistros = DataSource != null && DataSource.GetEnumerator().MoveNext();
            }

        private void MainPrincipal_estadoSesionUsuario(bool sesion_abierta)
            {
            // Only a session that has just closed tears the viewer down; a session-open
            // notification leaves it running.
            if (!sesion_abierta)
                {
                DisposeAndClose();
                }

            }

        /// <summary>
        /// En este método se pasan todos los datos comunes a los reportes de impuestos, es una funcion generica, para que detecte los dos tipos de reportes que utilizan este sistema.
        /// </summary>
        private void CargarArchivosyParametros<T>(string archivoreporte, T reporte, Dictionary<string, string> parametrosReporte)
            {
            if (archivoreporte != null)
                {
                ArchivoReporte = archivoreporte;
                XDocReporte = DGUtiles.CargarXMLReporte(archivoreporte);
                }

            if (reporte != null)
                {
                // T is unconstrained, so the type is resolved at run time with "as": ReporteIVA is
                // tried first, then ReporteImpuestosInternos. Any other type leaves DataSource and
                // DataSource_Datos untouched without raising an error.
                ReporteIVA reporteiva = reporte as ReporteIVA;
                ReporteImpuestosInternos reporteii;

                if (reporteiva != null)
                    {
                    DataSource = reporteiva.FilasReporte;
                    DataSource_Datos = reporteiva.DatosReporte;
                    }
                else
                    {
                    reporteii = reporte as ReporteImpuestosInternos;
                    if (reporteii != null)
                        {
                        DataSource = reporteii.FilasReporte;
                        DataSource_Datos = reporteii.DatosReporte;
                        }
                    }

                }
            if (parametrosReporte != null)
                {
                ParametrosReporte = parametrosReporte;
                }
            }
        #endregion


        }
    }
