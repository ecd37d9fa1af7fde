/*
 * Sets up a Windows Forms window for importing purchase documents from a spreadsheet. One instance
 * is shared through GetInstance. Two events are stored in private delegate fields. The constructor
 * reads configuration in a fixed order: the two column and preview flags, then the three accepted
 * document types, then the designer controls, and last the optional colors and menu font.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ExcelDataReader;
using DeltaGestion.Objetos;
using static DeltaGestion.Objetos.Documento;
using System.Security.Cryptography;
using DeltaGestion.GUI;

namespace DeltaGestion.GUI
{
    public partial class frmImportarComprobantesCompra : FormEx
    {
        #region Singleton
        /// <summary>
        /// Set in the constructor: true when the configured property is any nonzero value, with the
        /// same rule for the preview flag below.
        /// </summary>
        private bool _guarda_config_columnas;
        private bool _previsualiza_datos ;


        private static frmImportarComprobantesCompra _instance;
        /// <summary>
        /// The first call creates the form and every later call returns that same object, so any
        /// state it holds carries over between uses.
        /// </summary>
        public static frmImportarComprobantesCompra GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmImportarComprobantesCompra();
            }
            return _instance;
        }
        #endregion
        #region Delegados
        private DelegadoNuevoEstado nuevoEstadoHandler;
        /// <summary>
        /// Custom add/remove accessors store subscribers in the private field, which stays null
        /// while nobody is subscribed, so code raising it through the field must allow for that.
        /// </summary>
        public event DelegadoNuevoEstado NuevoEstado
        {
            add { nuevoEstadoHandler += value; }
            remove { nuevoEstadoHandler -= value; }
        }
        private DelegadoTareaFinalizada tareaFinalizadaHandler;
        public event DelegadoTareaFinalizada TareaFinalizada
        {
            add { tareaFinalizadaHandler += value; }
            remove { tareaFinalizadaHandler -= value; }
        }
        #endregion
        #region Atributos

        private string ruta_excel;
        private System.Data.DataTable tablaComprobantesImportados;
        private System.Data.DataSet exDS;
        private Dictionary<string, TipoDocum> Tipos_documento_asociados = new Dictionary<string, TipoDocum>();
        private Dictionary<string, CondicionVenta> Condiciones_asociadas = new Dictionary<string, CondicionVenta>();
        private List<TipoDocum> tipos_documento_aceptados;
        private int NoAplicaIndex = 0;
        private bool EmisorDiscriminaIVA;

        #endregion
        #region Controles
        #endregion
        #region Constructor
        public frmImportarComprobantesCompra()
        {
            _guarda_config_columnas = Configuracion.GetValorPropiedad(NombresPropiedades.GUARDAR_COLUMNAS_IMPORTAR_COMPROBATES) != 0;
            _previsualiza_datos = Configuracion.GetValorPropiedad(NombresPropiedades.PREVISUALIZAR_DATOS_IMPORTAR_COMPROBATES) != 0;
            // Three configured ids are cast to TipoDocum and added in a fixed order. Nothing here
            // removes duplicates, so if two properties share a value the list holds it twice.
            tipos_documento_aceptados = new List<TipoDocum>();
            tipos_documento_aceptados.Add(
                    (TipoDocum)Configuracion.GetValorPropiedad(NombresPropiedades.ID_TIPO_DOCUM_FACT)
                    );
            tipos_documento_aceptados.Add(
                    (TipoDocum)Configuracion.GetValorPropiedad(NombresPropiedades.ID_TIPO_DOCUM_NOTA_CREDITO)
                    );
            tipos_documento_aceptados.Add(
                    (TipoDocum)Configuracion.GetValorPropiedad(NombresPropiedades.ID_TIPO_DOCUM_NOTA_DEBITO)
                    );

            // Controls exist only after this call, so the checkbox assignment below must come
            // after it.
            InitializeComponent();
            this.chkComprobantesSinDeuda.Checked = Configuracion.GetValorPropiedad(NombresPropiedades.PREDETERMINADO_COMPRA_CHEQUEADO) != 0;
            #region Colorear Controles
            // When default colors are in use, this return also skips the bold menu option further
            // down, so bold menus apply only with custom colors.
            if (Configuracion.UsaColoresDefecto)
            {
                return;
            }

            this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            menuStrip1.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            gbxRutaArchivo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            tabExcel.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            btnBuscar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            btnImportar.BackColor = Configuracion.Colores.BackColorPrincipalControles;            
            cmbTipoDefecto.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            cmbLetraDefecto.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            cmbCondicionVentaDefecto.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            chkIVAIncluido.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            chkComprobantesSinDeuda.BackColor = Configuracion.Colores.BackColorPrincipalControles;

            // The preview grid takes its background from the grid color setting, not the general
            // control color.
            this.dgvPrevisualizacion.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;

            //Opción negritas en los menús
            if (Configuracion.Textos.MenuesNegrita)
            {
                // Family, size and unit are copied from the current menu font, so only the style
                // changes to bold.
                Font fuente = new Font(menuStrip1.Font.FontFamily, menuStrip1.Font.Size, FontStyle.Bold, menuStrip1.Font.Unit);
                menuStrip1.Font = fuente;
            }

            #endregion
        }

        #endregion
    }
}
