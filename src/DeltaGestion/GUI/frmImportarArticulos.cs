/*
 * Defines the form that imports articles from an Excel workbook, keeping the chosen file,
 * column-mapping options and lookup caches as instance state. The constructor reads several
 * settings with IntConstants.Get, builds the controls, triggers automatic file opening and then
 * recolours the controls if the configuration asks for custom colours. Two events report progress
 * and completion, and their add/remove accessors update the backing delegates without locks. One
 * shared instance is handed out through GetInstance, which creates it on first use.
 */
namespace DeltaGestion.GUI {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Threading;
    using ExcelDataReader;
    using ExcelLibrary.SpreadSheet;
    using System.Data.OleDb;
    using Microsoft.CSharp;
    using Microsoft.Win32;
    using Support;

    public partial class frmImportarArticulos : FormEx {
        /// <summary>
        /// Backing delegate for the NuevoEstado event; it is replaced as a whole by the event
        /// accessors through Interlocked.CompareExchange, never edited in place.
        /// </summary>
        DelegadoNuevoEstado NuevoEstadoDelegate;
        DelegadoTareaFinalizada TareaFinalizadaDelegate;
        string ruta_excel;
        int NoAplicaIndex;
        /// <summary>
        /// Filled in the constructor from IntConstants.Get before any control exists, so it is
        /// already set when the form is built.
        /// </summary>
        int ColumNumericaValorVacio;
        bool autogenerar_codigo_repetido;
        bool autogenerar_codigo_ausente;
        bool autogenerar_barras_ausente;
        bool solo_actualizar_no_insertar;
        /// <summary>
        /// Set in the constructor from a constant: 0 gives false and any other value, such as 1 or
        /// -1, gives true.
        /// </summary>
        bool _guarda_config_columnas;
        /// <summary>
        /// Follows the same rule as _guarda_config_columnas: it is true for any nonzero constant.
        /// </summary>
        bool _previsualiza_datos;
        DataTable tablaArticulosImportados;
        DataSet exDS;/**< Dataset operador */
        /// <summary>
        /// Diccionario para acceder a los objetos moneda ya resueltos
        /// </summary>
        Dictionary<string, Objetos.Moneda> Monedas_asociadas = new Dictionary<string, Objetos.Moneda>();
        /// <summary>
        /// Diccionario para acceder a los manejos de stock ya resueltos
        /// </summary>
        Dictionary<string, short> Manejos_asociados = new Dictionary<string, short>();
        /// <summary>
        /// Diccionario para acceder a los tiocos de impuestos internos ya resueltos
        /// </summary>
        Dictionary<string, short> Tipos_Imp_Internos_asociados = new Dictionary<string, short>();
        /// <summary>
        /// Diccionario para acceder a los objetos Indi_Pesables ya resueltos
        /// </summary>
        Dictionary<string, short> Indi_Pesables_asociados = new Dictionary<string, short>();

        /// <summary>
        /// Holds the form returned by GetInstance; while it is non-null, every call to GetInstance
        /// returns this same object.
        /// </summary>
        static frmImportarArticulos _instance;/**< Instancia única del formulario */

        /// <summary>
        /// Subscribing and unsubscribing use a compare-and-swap loop instead of a lock, so
        /// concurrent calls from different threads cannot lose each other's handlers.
        /// </summary>
        public event DelegadoNuevoEstado NuevoEstado {
            add {
                DelegadoNuevoEstado actual = NuevoEstadoDelegate;
                DelegadoNuevoEstado previo;
                do {
                    previo = actual;
                    // Delegate.Combine builds a new multicast delegate and leaves previo
                    // untouched; when previo is null the result is just value.
                    DelegadoNuevoEstado nuevo = (DelegadoNuevoEstado)Delegate.Combine(previo, value);
                    // The new delegate is stored only if the field still equals previo. The call
                    // returns what the field actually held, so a mismatch means another thread
                    // changed it in between, and the loop retries with that newer value.
                    actual = Interlocked.CompareExchange(ref NuevoEstadoDelegate, nuevo, previo);
                } while (actual != previo);
            }
            remove {
                DelegadoNuevoEstado actual = NuevoEstadoDelegate;
                DelegadoNuevoEstado previo;
                do {
                    previo = actual;
                    // Delegate.Remove returns previo unchanged if value is not in its list, and
                    // returns null when the last handler is removed.
                    DelegadoNuevoEstado nuevo = (DelegadoNuevoEstado)Delegate.Remove(previo, value);
                    // As in add, the swap succeeds only if no other thread replaced the delegate
                    // since it was read; otherwise the removal is recomputed from the current
                    // value.
                    actual = Interlocked.CompareExchange(ref NuevoEstadoDelegate, nuevo, previo);
                } while (actual != previo);
            }
        }

        /// <summary>
        /// Uses the same lock-free add/remove pattern as NuevoEstado, applied to
        /// TareaFinalizadaDelegate.
        /// </summary>
        public event DelegadoTareaFinalizada TareaFinalizada {
            add {
                DelegadoTareaFinalizada actual = TareaFinalizadaDelegate;
                DelegadoTareaFinalizada previo;
                do {
                    previo = actual;
                    // A null previo gives a delegate holding only value, so the first subscriber
                    // needs no special case.
                    DelegadoTareaFinalizada nuevo = (DelegadoTareaFinalizada)Delegate.Combine(previo, value);
                    actual = Interlocked.CompareExchange(ref TareaFinalizadaDelegate, nuevo, previo);
                } while (actual != previo);
            }
            remove {
                DelegadoTareaFinalizada actual = TareaFinalizadaDelegate;
                DelegadoTareaFinalizada previo;
                do {
                    previo = actual;
                    DelegadoTareaFinalizada nuevo = (DelegadoTareaFinalizada)Delegate.Remove(previo, value);
                    // If a concurrent subscription changed the field, the loop repeats so the
                    // other thread's handler survives this removal.
                    actual = Interlocked.CompareExchange(ref TareaFinalizadaDelegate, nuevo, previo);
                } while (actual != previo);
            }
        }

		private IContainer components;
		private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.DataGridView dgvPrevisualizacion;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabExcel;
        private System.Windows.Forms.GroupBox groupBox10;
        private DeltaGestion.ComboBoxEx cmbColCosto;
        private System.Windows.Forms.GroupBox groupBox8;
        private DeltaGestion.ComboBoxEx cmbColDescripcion;
        private System.Windows.Forms.GroupBox groupBox7;
        private DeltaGestion.ComboBoxEx cmbFilaPrimerItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbxRutaArchivo;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.GroupBox groupBox5;
        private DeltaGestion.ComboBoxEx cmbColNombreRubro;
        private System.Windows.Forms.GroupBox groupBox3;
        private DeltaGestion.ComboBoxEx cmbColPorcentajeIVA;
        private System.Windows.Forms.GroupBox groupBox1;
        private DeltaGestion.ComboBoxEx cmbColPrecioVenta;
        private System.Windows.Forms.GroupBox gbxCodigo;
        private DeltaGestion.ComboBoxEx cmbColCodigo;
        private DeltaGestion.ComboBoxEx cmbRutaArchivo;
        private System.Windows.Forms.GroupBox groupBox2;
        private DeltaGestion.ComboBoxEx cmbMoneda;
        private System.Windows.Forms.GroupBox groupBox4;
        private DeltaGestion.ComboBoxEx cmbIVADefecto;
        private DeltaGestion.CheckBoxEx chkIVAIncluido;
        private System.Windows.Forms.Label lblPrevisualizando;
        private System.Windows.Forms.GroupBox groupBox13;
        private DeltaGestion.ComboBoxEx cmbColNombreUnidadMedida;
        private System.Windows.Forms.GroupBox groupBox12;
        private DeltaGestion.ComboBoxEx cmbColCodigoRubro;
        private System.Windows.Forms.GroupBox groupBox11;
        private DeltaGestion.ComboBoxEx cmbColMarca;
        private System.Windows.Forms.GroupBox groupBox15;
        private DeltaGestion.ComboBoxEx cmbColCodigoMarca;
        private System.Windows.Forms.GroupBox groupBox16;
        private DeltaGestion.ComboBoxEx cmbColCodigoUnidadMedida;
        private System.Windows.Forms.GroupBox groupBox17;
        private DeltaGestion.ComboBoxEx cmbColProvArtCodigo;
        private System.Windows.Forms.GroupBox groupBox18;
        private DeltaGestion.ComboBoxEx cmbColProvCodigo;
        private System.Windows.Forms.GroupBox groupBox20;
        private DeltaGestion.ComboBoxEx cmbColProvCUIT;
        private System.Windows.Forms.GroupBox groupBox22;
        private DeltaGestion.ComboBoxEx cmbColCodBarras;
        private System.Windows.Forms.GroupBox groupBox21;
        private DeltaGestion.ComboBoxEx cmbColStockMinimo;
        private System.Windows.Forms.GroupBox groupBox23;
        private DeltaGestion.ComboBoxEx cmbColStockActual;
        private System.Windows.Forms.ToolStripMenuItem configuraciónAdicionalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parámetrosEspecialesToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.GroupBox groupBox24;
        private DeltaGestion.ComboBoxEx cmbColImpInternos;
        private System.Windows.Forms.ToolStripMenuItem asociarCamposToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox19;
        private DeltaGestion.ComboBoxEx cmbColMoneda;
        private System.Windows.Forms.GroupBox groupBox14;
        private DeltaGestion.ComboBoxEx cmbColPorcentajeGanancia;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem restablecerColumnasToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox25;
        private DeltaGestion.ComboBoxEx cmbColProvBonificacion;
        private System.Windows.Forms.GroupBox groupBox26;
        private DeltaGestion.ComboBoxEx cmbColProvFechaPrecio;
        private System.Windows.Forms.GroupBox groupBox27;
        private DeltaGestion.ComboBoxEx cmbColProvArtPrecio;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.GroupBox groupBox28;
        private DeltaGestion.ComboBoxEx cmbColPrecioListaManual;
        private System.Windows.Forms.GroupBox groupBox29;
        private DeltaGestion.ComboBoxEx cmbColControlaStock;
        private DeltaGestion.CheckBoxEx chkControlaStock;
        private System.Windows.Forms.GroupBox groupBox32;
        private DeltaGestion.ComboBoxEx cmbColPesable;
        private System.Windows.Forms.GroupBox groupBox31;
        private DeltaGestion.ComboBoxEx cmbColCodigoPLU;
        private System.Windows.Forms.GroupBox groupBox30;
        private DeltaGestion.ComboBoxEx cmbColFactorUnidadMedida;
        private System.Windows.Forms.GroupBox groupBox33;
        private DeltaGestion.ComboBoxEx cmbColImpInternosTipo;
        private CheckBoxEx chkEsPesable;
        private CheckBoxEx chkImpInternosPorcentual;
        private System.Windows.Forms.GroupBox groupBox6;
        private ComboBoxEx cmbColPesoUnitario;

        public frmImportarArticulos() {
            // The three settings read here are only stored, so reading them before
            // InitializeComponent does not depend on any control.
            ColumNumericaValorVacio = IntConstants.Get(148132);

            _guarda_config_columnas = IntConstants.Get(148136) != 0;

            _previsualiza_datos = IntConstants.Get(148140) != 0;

            // This creates the controls; every later line in the constructor uses them and would
            // fail on null references if it ran before this call.
            InitializeComponent();
            
            // Called after the controls exist, with a flag that is true when its constant is
            // nonzero.
            AbrirArchivo_automaticamente(IntConstants.Get(148144) != 0);

            #region Inicializar los colores asignados por defecto
            // Custom colours apply only when the configuration turns default colours off;
            // otherwise the colours set when the controls were built remain.
            if (!Configuracion.UsaColoresDefecto) {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                menuStrip1.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxRutaArchivo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                tabExcel.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnBuscar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnImportar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                cmbMoneda.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                cmbIVADefecto.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                chkIVAIncluido.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                chkEsPesable.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                chkControlaStock.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                chkImpInternosPorcentual.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                // The grid takes a separate configured colour and sets BackgroundColor, which
                // paints the grid area not covered by cells, rather than BackColor.
                dgvPrevisualizacion.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                if (Configuracion.Textos.MenuesNegrita) {
                    // Font objects are immutable, so a new Font copies the family, size and unit
                    // with the style set to Bold only; any other style flags of the old font are
                    // dropped.
                    Font f = new Font(menuStrip1.Font.FontFamily, menuStrip1.Font.Size, FontStyle.Bold, menuStrip1.Font.Unit);
                    menuStrip1.Font = f;                
                }
            }
            #endregion
            
        }

        /// <summary>
        /// Lazy creation: the first call runs the constructor, with its constant reads and colour
        /// setup, and later calls return the stored form without running it again.
        /// </summary>
        public static frmImportarArticulos GetInstance() {
            if (_instance == null) {
                // The constructor runs only when _instance is null, so its settings are read at
                // most once for each stored instance.
                _instance = new frmImportarArticulos();
            }
            return _instance;
        }
    }
}
