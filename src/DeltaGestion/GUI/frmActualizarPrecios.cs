/*
 * A form for bulk price updates. The shown code fills the category (rubro) and brand (marca)
 * combos and keeps the "with/without subcategories" radio buttons in step with the chosen
 * category. The constructor reads configuration and applies colours, and the Shown handler loads
 * the combo data. The category combo lists a flattened, indented tree while it is open and the
 * full parent path once it closes. A single instance is cached in a static field until the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using Microsoft.Reporting.WinForms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Permite actualizar los precios de los artículos en bloque con o sin aumento por porcentaje o monto fijo de 
    /// a todos los artículos de un solo rubro o tambien de los subrubos de ese rubro.
    /// </summary>
    /// 
    public partial class frmActualizarPrecios : FormEx
    {
        /// <summary>
        /// Flag para que la actualización por proveedor no pregunte los rubros a actualizar
        /// </summary>
        bool PorProveedor = false;

        Entidad proveedor;

        /// <summary>
        /// Default for including subcategories, taken from configuration; it decides which radio
        /// button gets checked when a specific category is chosen.
        /// </summary>
        bool actualizarSubRubros;
        bool ignorarCambioBomboActualizacionSubRubros;
        /// <summary>
        /// Holds the button's designer caption, captured in the constructor.
        /// </summary>
        string btnActualizarTxt;
        ArticuloNegocio.TipoActualizacionPrecio TipoActualizacionSeleccionada;

        private IContainer components;
        private GroupBox gbxRubroArticulosAfectados;
        private GroupBox gbxAccionPrecio;
        private Label label2;
        private NumericUpDownEx numVariacionVenta;
        private RadioButton rdbActualizarRubroSinSubRubro;
        private RadioButton rdbActualizarRubroConSubRubro;
        private ComboBoxEx cmbRubros;
        private RadioButton rdbActualizarVenta;
        private Label lblEjemploUtilidad;
        private Label lblEjemploVenta;
        private RadioButton rdbActualizarUtilidad;
        private Label label3;
        private NumericUpDownEx numVariacionUtilidad;
        private RadioButton rdbActualizarCosto;
        private Label label7;
        private NumericUpDownEx numVariacionCosto;
        private Label lblEjemploCosto;
        private Button btnActualizar;
        private GroupBox gbxProveedor;
        private Button btnBuscarProveedor;
        private TextBoxEx txtProveedor;
        private Label label1;
        private RadioButton rdbPrecioVentaFijo;
        private Label label4;
        private TextBoxEx txtPrecioVenta;
        private GroupBox groupBox3;
        private CheckBox chkActualizarFecha;
        private DateTimePicker dtpFecha;
        private CheckBoxEx chkProveedorEspecifico;
        private GroupBox gbxMarca;
        private ComboBoxEx cmbMarca;

        #region Singleton
        private static frmActualizarPrecios _instance;
        public frmActualizarPrecios()
        {
            // Any nonzero value of the parameter turns subcategory updating on by default.
            actualizarSubRubros = Configuracion.Parametros.actualizar_precios_potenciado != 0;
            Globales.Principal.FechaHoraInicioActualizacion = DateTime.Now;
            InitializeComponent();
            // The fixed-sale-price option is shown only when the version comparison against "16.4"
            // returns true.
            this.rdbPrecioVentaFijo.Visible = (Configuracion.CompararVersion("16.4"));
            if (Configuracion.UsaColoresDefecto == false)
            {
                Funciones.ControlesABM.AsignarColorFondoControlesADM(this, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(btnBuscarProveedor, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(btnActualizar, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(numVariacionCosto, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(numVariacionVenta, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(numVariacionUtilidad, Configuracion.Colores.BackColorPrincipalControles);
                Funciones.ControlesABM.AsignarColorFondoControlesADM(txtPrecioVenta, Configuracion.Colores.BackColorPrincipalControles);
            }

            // Must run after InitializeComponent, because the button and its designer text exist
            // only from then on.
            this.btnActualizarTxt = this.btnActualizar.Text;

            SetearTodosLosProveedores();
        }
        /// <summary>
        /// Creates the form lazily and returns the same object on later calls. FormClosing clears
        /// _instance, so the next call after a close builds a fresh form.
        /// </summary>
        public static frmActualizarPrecios GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmActualizarPrecios();
            }
            return _instance;
        }
        public event DelegadoNuevoEstado NuevoEstado;
        public event DelegadoTareaFinalizada TareaFinalizada;
        #endregion
        /// <summary>
        /// Rebuilt on every load: an Id 0 "all" entry first, then the loaded items.
        /// </summary>
        List<RubroArticulo> RubrosComboBox;
        List<MarcaArticulo> MarcasComboBox;
        private void frmActualizarPrecios_Shown(object sender, EventArgs e)
        {
            // With no articles, the user is asked and the form is closed.
            if (ArticuloNegocio.ContarArticulos() < 1)
            {
                var ret = MessageBox.Show("Todavía no ha creado algún producto. ¿Cerrar ahora?", "Actualización de precios en bloque", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                Close();
            }
            cargarRubros(true);
            cargarMarcas();
            // Convert.ToBoolean on the decimal value gives true for any nonzero amount.
            SetStateNumVarCosto(Convert.ToBoolean(this.numVariacionCosto.Value));
            // Only the first character of the stored percentage symbol is passed to the control.
            this.numVariacionCosto.SetSignoPorcentaje(Configuracion.GetRegistro("simbolo_porcentaje_moneda_preferida").text.ToString().ElementAt(0));
        }

        /// <summary>
        /// Reloads the shared category cache when forzarRecarga is set or the cache is empty, then
        /// rebuilds the combo list. rubroSeleccionado is assigned as SelectedItem, so it should be
        /// one of the objects in the rebuilt list.
        /// </summary>
        private void cargarRubros(bool forzarRecarga = false, object rubroSeleccionado = null)
        {

            if (forzarRecarga || DatosGenerales.rubros_articulos.Count == 0)
            {
                DatosGenerales.CargarRubrosArticulos();
            }
            this.RubrosComboBox = new List<RubroArticulo>();
            // Id 0 is the "all categories" sentinel; the selection handler relies on this value to
            // disable the subcategory choice.
            RubrosComboBox.Add(new RubroArticulo() { Id = 0, Nombre = "Todos los Rubros", _nombreListado = "Todos los Rubros" });
            armarOpcionesCombo(0, DatosGenerales.rubros_articulos);
            cmbRubros.DataSource = RubrosComboBox;
            cmbRubros.ValueMember = "Id";
            cmbRubros.DisplayMember = "_nombreListado";

            if (rubroSeleccionado != null)
            {

                cmbRubros.SelectedItem = rubroSeleccionado;
            }
        }

        /// <summary>
        /// Obtiene las marcas del proveedor seleccionado si corresponde
        /// </summary>
        private void cargarMarcas(List<MarcaArticulo> marcas_proveedor = null, object marcaSeleccionada = null)
        {
            // The brand cache is loaded only when it is empty, never forced. The combo gets an Id
            // 0 "all brands" entry, then either the given brands or the whole cache, sorted by
            // Nombre.
            if (DatosGenerales.marcas.Count == 0)
            {
                DatosGenerales.CargarMarcas();
            }
            this.MarcasComboBox = new List<MarcaArticulo>();
            MarcasComboBox.Add(new MarcaArticulo() { Id = 0, Nombre = "Todas las Marcas" });
            if (marcas_proveedor == null)
            {
                MarcasComboBox.AddRange(DatosGenerales.marcas.OrderBy(o => o.Nombre).ToList());
            }
            else
            {
                MarcasComboBox.AddRange(marcas_proveedor.OrderBy(o => o.Nombre).ToList());
            }
            cmbMarca.DataSource = MarcasComboBox;
            cmbMarca.DisplayMember = "Nombre";
            cmbMarca.ValueMember = "Id";

            if (marcaSeleccionada != null)
            {
                try
                {
                    // marcaSeleccionada is unboxed as int?; a value of another type throws, and
                    // the empty catch leaves the combo's default selection in place.
                    var m = MarcasComboBox.Where(marca => (marca.Id == (int?)marcaSeleccionada)).FirstOrDefault();
                    if (m != null)
                    {
                        cmbMarca.SelectedItem = m;
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Flattens the category tree depth-first into RubrosComboBox, adding children right after
        /// their parent. nivel grows by 2 per depth, and the loop adds two spaces per step. For
        /// example, nivel 4 runs i = 0 and 2, giving four spaces plus "|_", so the entry reads "
        /// |_Nombre". Top-level entries get neither indent nor tag. Entries with Id 0 are skipped
        /// together with their children.
        /// </summary>
        private void armarOpcionesCombo(int nivel, List<RubroArticulo> rubros_articulos)
        {
            string sub = string.Empty;
            for (int i = 0; i < nivel; i += 2)
            {
                sub = sub + "  ";
            }
            foreach (var r in rubros_articulos)
            {
                if (r.Id != 0)
                {
                    var tag = "|_";
                    if (sub == string.Empty)
                    {
                        tag = string.Empty;
                    }
                    r._nombreListado = sub + tag + r.Nombre;
                    RubrosComboBox.Add(r);
                    armarOpcionesCombo(nivel + 2, r.Rubros_Hijos);
                }
            }
        }

        /// <summary>
        /// For real categories (index above the "all" entry), the combo text is replaced with the
        /// full parent path. BeginInvoke posts this so it runs after the current selection event
        /// has finished.
        /// </summary>
        private void cmbRubros_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbRubros.SelectedIndex > 0)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    cmbRubros.Text = formatearNombreConSubrubros(cmbRubros.SelectedItem);
                });
            }

            if (cmbRubros.SelectedItem as RubroArticulo != null)
            {
                // "All categories" forces the with-subcategories option and disables both radio
                // buttons, so the user cannot choose otherwise.
                if (((RubroArticulo)cmbRubros.SelectedItem).Id == 0)
                {
                    // The flag is set to true before each programmatic change to Checked.
                    this.ignorarCambioBomboActualizacionSubRubros = true;
                    this.rdbActualizarRubroConSubRubro.Checked = true;
                    this.ignorarCambioBomboActualizacionSubRubros = true;
                    this.rdbActualizarRubroSinSubRubro.Checked = false;


                    this.rdbActualizarRubroConSubRubro.Enabled = false;
                    this.rdbActualizarRubroSinSubRubro.Enabled = false;
                }
                else
                {
                    // A specific category re-enables both choices and checks the one given by the
                    // configured default.
                    this.rdbActualizarRubroConSubRubro.Enabled = true;
                    this.rdbActualizarRubroSinSubRubro.Enabled = true;
                    this.ignorarCambioBomboActualizacionSubRubros = true;
                    if(this.actualizarSubRubros)
                        this.rdbActualizarRubroConSubRubro.Checked = true;
                    else
                        this.rdbActualizarRubroSinSubRubro.Checked = true;
                }
            }
        }

        /// <summary>
        /// While the list is open, the text shows the indented listing name that matches the
        /// dropdown entries.
        /// </summary>
        private void cmbRubros_DropDown(object sender, EventArgs e)
        {
            if (cmbRubros.SelectedItem != null)
            {
                cmbRubros.Text = ((RubroArticulo)cmbRubros.SelectedItem)._nombreListado;
            }
        }

        /// <summary>
        /// Once the list closes, the text switches back to the full path.
        /// </summary>
        private void cmbRubros_DropDownClosed(object sender, EventArgs e)
        {
            if (cmbRubros.SelectedItem != null)
            {
                cmbRubros.Text = formatearNombreConSubrubros(cmbRubros.SelectedItem);
            }
        }

        /// <summary>
        /// Releases the cached instance so GetInstance builds a new form next time.
        /// </summary>
        private void frmActualizarPrecios_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        /// <summary>
        /// Produces "Abuelo | Padre | Hijo" style text. For Hijo, whose parent Padre (Id 5) has
        /// parent Abuelo (Id 2) with no parent of its own, obtenerNombreRubroPadre returns "Abuelo
        /// | Padre", and then " | Hijo" is appended. The walk up stops at any parent that is null,
        /// has a null Nombre, or has Id ≤ 0.
        /// </summary>
        private string formatearNombreConSubrubros(object selectedValue)
        {
            RubroArticulo rubro_seleccionado = (RubroArticulo)selectedValue;

            string nombreCompletito = string.Empty;
            if (rubro_seleccionado.Rubro_Padre != null)
            {
                if (rubro_seleccionado.Rubro_Padre.Nombre != null)
                {
                    if (rubro_seleccionado.Rubro_Padre.Id > 0)
                    {
                        nombreCompletito = nombreCompletito + obtenerNombreRubroPadre(nombreCompletito, rubro_seleccionado.Rubro_Padre);
                    }
                }
            }

            if (string.IsNullOrEmpty(nombreCompletito)) {
                nombreCompletito = nombreCompletito + rubro_seleccionado.Nombre;
            }
            else
            {
                nombreCompletito = nombreCompletito + " | " + rubro_seleccionado.Nombre;
            }
            return nombreCompletito;
        }

        /// <summary>
        /// Recurses to the topmost valid ancestor first, then appends each name on the way back
        /// down, separated by " | ". The shown callers always pass an empty string for nombre.
        /// </summary>
        private string obtenerNombreRubroPadre(string nombre, RubroArticulo rubro_Padre)
        {
            if (rubro_Padre.Rubro_Padre != null)
            {
                if (rubro_Padre.Rubro_Padre.Nombre != null)
                {
                    if (rubro_Padre.Rubro_Padre.Id > 0)
                    {
                        nombre = nombre + obtenerNombreRubroPadre(nombre, rubro_Padre.Rubro_Padre);
                    }
                }
            }
            if (string.IsNullOrEmpty(nombre)) {
                nombre = nombre + rubro_Padre.Nombre;
            }
            else
            {
                nombre = nombre + " | " + rubro_Padre.Nombre;
            }
            return nombre;
        }
    }


}
