/*
 * Implements a WinForms editing form for articles (prices, suppliers, stock, photos and barcodes
 * across several tabs), derived from FormEx. The constructor creates the supplier list and
 * subscribes to static events on Configuracion and ArticuloNegocio. It then builds the controls,
 * turns on double buffering for the four grids, sets the margin spinner's range, keeps the
 * designer captions, applies configured colours and calls EstadoABM(true). When the form is first
 * shown, CargarUltimoArticulo either loads the current article into the controls or, if no
 * articles exist, blanks the selectors and disables editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos : FormEx
    {
        /// <summary>
        /// Keeps the designer caption of btnNuevo, read in the constructor before EstadoABM(true)
        /// runs.
        /// </summary>
        private string _txtNuevo;
        /// <summary>
        /// Keeps the designer caption of btnCancelar, captured at the same point as _txtNuevo.
        /// </summary>
        private string _txtCancelar;
        /// <summary>
        /// Keeps the form's designer title, captured at the same point as the two button captions.
        /// </summary>
        private string _thisTXT;

        /// <summary>
        /// One flag per grid (prices, suppliers, stock movements); the constructor sets all three
        /// to false in a single chained assignment before InitializeComponent runs.
        /// </summary>
        private Boolean _dgvPreciosSinRefrescar, _dgvProveedoresSinRefrescar, _dgvMovStock_sinRefrescar;
        private Boolean _CalculandoValores;
        private Boolean _cargandoArticulo;

        private Boolean _cancelarSelectedIndexChanged;
        private Boolean _armandoListas;
        private TabPage ultimo_tab;

        private int id_actual;

        private Decimal costo_inicial, precio_inicial;
        private Articulo ArticuloActual;
        private Proveedor ProveedorSeleccionado;
        /// <summary>
        /// Starts as null and is not filled anywhere in the constructor or in CargarUltimoArticulo.
        /// </summary>
        private List<RubroArticulo> RubrosComboBox = null;
        private List<MarcaArticulo> MarcasComboBox = null;
        /// <summary>
        /// Created in the constructor before InitializeComponent, so it already exists when the
        /// designer code runs.
        /// </summary>
        private BindingList<ProveedorArticulo> ProveedoresArticulos;
        private int _indexFotoActual;
        private String txtImprimirMovStock;
        private int paddingImprimirMovStock;

        private IContainer components;
        private Button btnModificar;
        private Button btnCancelar;
        private TabControl tabControl1;
        private TabPage tabGeneral;
        private GroupBox gbxCDC;
        private GroupBox groupBox3;
        private TextBoxEx txtCodigo;
        private TextBoxEx txtDescripcion;
        private Button btnEliminar;
        private Button btnNuevo;
        private Button btnBuscar;
        private GroupBox groupBox1;
        private TextBoxEx txtPrecioVenta;
        private GroupBox groupBox2;
        private ComboBoxEx cmbIVA;
        private GroupBox groupBox4;
        private TextBoxEx txtCostoNeto;
        private GroupBox groupBox6;
        private ComboBoxEx cmbMoneda;
        private GroupBox groupBox5;
        private TextBoxEx txtUtilidad;
        private Label label1;
        private NumericUpDownEx numUtilidad;
        private GroupBox groupBox7;
        private DataGridView dgvUnidadesMedida;
        private Button btnAsociarMedida;
        private Button btnRemoverMedida;
        private GroupBox gbxControladoPorStock;
        private TextBoxEx txtStockDisponible;
        private Label lblStockDisponible;
        private TextBoxEx txtStockMinimo;
        private TextBoxEx txtStockPrometido;
        private TextBoxEx txtStockActual;
        private Label lblStockMinimo;
        private Label lblStockPrometido;
        private Label lblStockActual;
        private TextBoxEx txtStockReposicion;
        private Label lblStockReposicion;
        private TabPage tabPrecios;
        private GroupBox groupBox9;
        private DataGridView dgvPreciosVenta;
        private GroupBox groupBox10;
        private TextBoxEx txtPrecioVentaIVA;
        private GroupBox groupBox11;
        private ComboBoxEx cmbRubro;
        private Button btnSiguiente;
        private Button btnAnterior;
        private Button btnPrimero;
        private Button btnUltimo;
        private Button btnAgregarPrecio;
        private Button btnEditarPrecio;
        private Button btnEliminarPrecio;
        private GroupBox groupBox13;
        private ComboBoxEx cmbMarca;
        private TabPage tabProveedores;
        private GroupBox groupBox14;
        private DataGridView dgvProveedoresAsociados;
        private GroupBox groupBox15;
        private GroupBox groupBox16;
        private Button btnBuscarProveedor;
        private TextBoxEx txtProveedorAsociado;
        private GroupBox groupBox17;
        private TextBoxEx txtPrecioProveedor;
        private Button btnAsociarProveedor;
        private Button btnDesasociarProveedor;
        private GroupBox groupBox18;
        private TextBoxEx txtCodigoProveedor;
        private Button btnModificarDatosProveedor;
        private Label lblPrecioPromedioValor;
        private Label lblPrecioPromedioTexto;
        private Label lblCaroValor;
        private Label lblCaroTexto;
        private Label lblBaratoValor;
        private Label lblBaratoTexto;
        private GroupBox groupBox19;
        private Label label9;
        private TextBoxEx txtBonificacionProvedor;
        private TabPage tabDatos;
        private GroupBox gbxFotografia;
        private Button btnEliminarFoto;
        private Button btnAgregarFoto;
        private Button btnFotoSiguiente;
        private Button btnFotoAnterior;
        private PictureBox picFotografia;
        private Label lblEstadoFotografia;
        private GroupBox gbxCodigosBarra;
        private Button btnEliminarCodigoBarra;
        private Button btnAgregarCodigoBarra;
        private ListBoxEx lstCodigosBarra;
        private Button btnGenerarBarrasAutomatico;
        private CheckBoxEx chkControladoPorStock;
        private Label lblControladoPorStock;
        private Label label3;
        private TextBoxEx txtImpInternosMonto;
        private Label label2;
        private GroupBox groupBox8;
        private TextBoxEx txtPrecioFinal;
        private GroupBox groupBox12;
        private Label lblFechaPrecioProveedores;
        private GroupBox groupBox20;
        private Label lblFechaPrecioPrecios;
        private RadioButton rdbImpInternosPorcentual;
        private RadioButton rdbImpInternosFijo;
        private TabPage tabStock;
        private GroupBox groupBox21;
        private DataGridView dgvMovStock;
        private Label lblArticuloSinMovStock;
        private Button btnColStockWidth;
        private GroupBox groupBox22;
        private TextBoxEx txtPesoUnit;
        private GroupBox gbxPLU;
        private CheckBoxEx chkEsPesable;
        private TextBoxEx txtCodigoPLU;
        private GroupBox gbxReferenciaDeposito;
        private TextBoxEx txtReferenciaDeposito;
        private Button btnImprimirMovStock;
        private GroupBox gbxObservaciones;
        private TextBoxEx txtObservaciones;

        /// <summary>
        /// Order matters here: event subscriptions, then control creation, then settings that touch
        /// controls, then colours, then EstadoABM, then tab handlers.
        /// </summary>
        public frmABMArticulos()
        {
            // Chained assignment: each of the three flags receives the value false.
            _dgvPreciosSinRefrescar =
            _dgvProveedoresSinRefrescar =
            _dgvMovStock_sinRefrescar = false;

            ProveedoresArticulos = new BindingList<ProveedorArticulo>();

            // Attaches Configuracion_parametrosCargados to Configuracion's static
            // parametrosCargados event; the handler stays attached to this instance until it is
            // removed.
            Configuracion.parametrosCargados += new Configuracion._parametrosCargados(Configuracion_parametrosCargados);

            // Creates every designer control; every line below that touches a control has to
            // follow this call.
            InitializeComponent();

            // DoubleBuffered is a protected property of Control, so reflection is needed to set it
            // on a grid. The lookup uses the form's type; the PropertyInfo it returns belongs to
            // Control, so it can be applied to a DataGridView instance.
            try
            {
                this.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(this.dgvUnidadesMedida, true, null);
            }
            catch { }
            // Same reflection step for the sales-price grid.
            try
            {
                this.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(this.dgvPreciosVenta, true, null);
            }
            catch { }
            // Same reflection step for the associated-suppliers grid.
            try
            {
                this.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(this.dgvProveedoresAsociados, true, null);
            }
            catch { }
            // Same reflection step for the stock-movements grid.
            try
            {
                this.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(this.dgvMovStock, true, null);
            }
            catch { }

            // Capturado is inherited from FormEx and is set to false here.
            this.Capturado = false;
            // The margin spinner accepts -100 through 100. With two decimal places it displays
            // values such as -12.50 or 33.33.
            this.numUtilidad.Minimum = -100;
            this.numUtilidad.Maximum = 100;
            this.numUtilidad.DecimalPlaces = 2;
            this.txtUtilidad.Text = "0";
            this.txtUtilidad.MinLength = 1;
            // These captures run before EstadoABM(true) below, so they keep the designer's text
            // whatever EstadoABM later puts on the buttons.
            this._txtNuevo = btnNuevo.Text;
            this._txtCancelar = btnCancelar.Text;
            this._thisTXT = this.Text;

            // Custom colours are applied only when the configuration does not use the default
            // colours; otherwise the designer colours stay.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                tabGeneral.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                tabPrecios.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                tabProveedores.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                tabStock.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                tabDatos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                
                btnAsociarMedida.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnRemoverMedida.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                btnAgregarPrecio.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEditarPrecio.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEliminarPrecio.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnModificarDatosProveedor.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnDesasociarProveedor.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnBuscarProveedor.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAsociarProveedor.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                btnAgregarFoto.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEliminarFoto.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnFotoAnterior.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnFotoSiguiente.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                btnGenerarBarrasAutomatico.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAgregarCodigoBarra.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEliminarCodigoBarra.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnImprimirMovStock.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                // Header visual styles must be turned off for
                // ColumnHeadersDefaultCellStyle.BackColor to take effect. The same pair of
                // settings is repeated for each grid.
                dgvUnidadesMedida.EnableHeadersVisualStyles = false;
                dgvUnidadesMedida.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvUnidadesMedida.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;

                dgvPreciosVenta.EnableHeadersVisualStyles = false;
                dgvPreciosVenta.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvPreciosVenta.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;

                dgvProveedoresAsociados.EnableHeadersVisualStyles = false;
                dgvProveedoresAsociados.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvProveedoresAsociados.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;

                dgvMovStock.EnableHeadersVisualStyles = false;
                dgvMovStock.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvMovStock.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;

                // The "no stock movements" label gets the general grid background.
                lblArticuloSinMovStock.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;

                // The navigation and main action buttons get the same control colour as the other
                // buttons.
                btnPrimero.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAnterior.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnSiguiente.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnUltimo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnNuevo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnModificar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnBuscar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEliminar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // Called only after colours and captions are set, with true as its argument.
            EstadoABM(true);

            #region evento enter para todas las pestañas
            // Every tab page shares the single FrmABMArticulos_Enter handler, so that handler runs
            // whenever focus enters any tab.
            foreach (TabPage t in tabControl1.TabPages)
                t.Enter += new EventHandler(FrmABMArticulos_Enter);
            #endregion

            // Attaches ArticuloNegocio_ArticuloProcesado to ArticuloNegocio's static
            // ArticuloProcesado event, made as the constructor's last step.
            DeltaGestion.Negocio.ArticuloNegocio.ArticuloProcesado += new DeltaGestion.Negocio.ArticuloNegocio.DelegadoArticuloProcesado(ArticuloNegocio_ArticuloProcesado);
        }

        /// <summary>
        /// Loading is deferred to Shown, so the query runs after the form is first displayed rather
        /// than during construction.
        /// </summary>
        private void ABMArticulos_Shown(object sender, EventArgs e)
        {
            CargarUltimoArticulo();
        }

        /// <summary>
        /// Fills the form on first display. If at least one article exists, it loads the current
        /// article and shows its data. If none exist, it blanks the selectors and disables the
        /// stock controls.
        /// </summary>
        private void CargarUltimoArticulo()
        {
            // Paired with EnEspera(false) at the end of the method; both branches run between the
            // two calls.
            EnEspera(true);

            // A count of zero selects the empty branch. Any positive count, for example 1, loads
            // an article.
            if (ArticuloNegocio.ContarArticulos() > 0)
            {
                // Edit and search buttons are enabled before the article is loaded.
                botonesEdicionBusqueda(true);
                // Calls CargarArticulos with a new Articulo, Cargar.Actual, null and the flags
                // true, false, false. The returned article replaces ArticuloActual before
                // LeerDatosArticulo runs on the next line.
                this.ArticuloActual = DeltaGestion.Negocio.ArticuloNegocio.CargarArticulos(new Articulo(), ArticuloNegocio.Cargar.Actual, null, true, false, false);
                LeerDatosArticulo();
            }
            else
            {
                // With no articles to show, each combo box is set to no selection, so no rubro,
                // IVA, currency or brand is preselected.
                this.cmbRubro.SelectedItem = null;
                this.cmbIVA.SelectedItem = null;
                this.cmbMoneda.SelectedItem = null;
                this.cmbMarca.SelectedItem = null;
                // Both internal-tax radio buttons are unchecked, so neither fixed nor percentage
                // mode is selected.
                this.rdbImpInternosFijo.Checked = false;
                this.rdbImpInternosPorcentual.Checked = false;
                // The edit/search buttons and the stock controls are both switched off, because
                // there is no article to act on.
                botonesEdicionBusqueda(false);
                this.EstadoControlesStock(false);
            }

            EnEspera(false);
        }
        
    }
}
