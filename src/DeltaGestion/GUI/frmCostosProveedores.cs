/*
 * Windows Forms screen that lists articles in a grid so their cost column can be edited,
 * optionally limited to one supplier. The constructor builds the controls, picks one of six search
 * radio buttons from the configured default filter, then calls AnalizarFiltrosOpciones, which
 * resets the supplier and filter text and either calls BuscarProveedor or loads all articles
 * through CargarArticulos. CargarArticulos fills the grid from ArticuloNegocio, then formats and
 * filters it. ProcessCmdKey and the SelectionChanged handler share interrumpir_edicion to decide
 * whether a selection change moves the current cell to the editable column. GetInstance creates
 * one form on first call and returns that same object afterwards.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;

using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
 
namespace DeltaGestion.GUI
{
    public partial class frmCostosProveedores : FormEx
    {
        private CostoModificado _costoModificado;
        /// <summary>
        /// Set to true in the constructor only after InitializeComponent has returned.
        /// </summary>
        private bool _componentesInicializados;
        private static frmCostosProveedores _instance; // handle to single instance of frmCostosProveedores class

        /// <summary>
        /// Replaced by an empty Proveedor on every AnalizarFiltrosOpciones call; CargarArticulos
        /// loads by supplier only when this Id is above zero.
        /// </summary>
        private Proveedor proveedor;
        #region SectorVariablesColumnasArtículos
        bool graba_precio = true;
        /// <summary>
        /// Tab sets this to true when cells are selected and Enter sets it back to false; while it
        /// is true, DgvItems_SelectionChanged leaves the current cell where it is.
        /// </summary>
        private bool interrumpir_edicion = false;
        private static string columna_id = "dtc_id";
        private static string columna_id_relacion = "drv_id";
        private static string columna_codigo = "Código";
        private static string columna_descripcion;
        private static string columna_rubro;
        private static string columna_marca;
        private static string columna_costo_promedio = "Costo promedio";
        private static string columna_costo_promedio_original = "Costo Promedio original";
        private static string columna_imp_internos_monto = "Imp. Internos (monto)";
        private static string columna_imp_internos_porcentual = "Imp. Internos (%)";
        /// <summary>
        /// Static initializers run once, when the type is first used, so this header keeps the main
        /// currency name read at that moment.
        /// </summary>
        private static string columna_precio_venta = "Precio Venta (" + GestionMonedas.MonedaPrincipal + ")";
        private static string columna_codigo_proveedor = "Código proveedor";
        private static string columna_precio_proveedor  = "Precio proveedor (" + GestionMonedas.MonedaPrincipal + ")";
        private static string columna_bonificacion = "Bonificacion";
        private static string columna_ultimo_precio = "Último Precio";
        private static string columna_precio_proveedor_original = "Precio proveedor original";
        private static string columna_bonificacion_original = "Bonificacion orig.";
        /// <summary>
        /// Name of the column that DgvItems_SelectionChanged jumps to and that F2 checks before
        /// moving to the next row.
        /// </summary>
        private string _columna_editable;
        #endregion
        
        private int ancho_columna_descripcion = 0;

        private System.Windows.Forms.DataGridView dgvArticulos;
        private System.Windows.Forms.CheckBox chkActualizarFechaCosto;
        private System.Windows.Forms.CheckBox chkActualizarFechaSinCambios;

        public frmCostosProveedores()
        {
               // Resolved before InitializeComponent and before the SelectionChanged handler is
               // attached, so the handler always has a column name to use.
               _columna_editable = GestionArticulos.NombreFisicoAMostrar("COSTO_ARTICULO");
            #region ContainerComponents
            InitializeComponent();
            #endregion

            #region ContainerCode

            _componentesInicializados = true;

            dgvArticulos.SelectionChanged += new EventHandler(DgvItems_SelectionChanged);
            // With one row selectable at a time, CurrentRow is the only row whose editable cell
            // the handler has to target.
            dgvArticulos.MultiSelect = false;
            dgvArticulos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;

            try
            {
                // DoubleBuffered is a protected member of Control, so it is set through reflection
                // with NonPublic; if that fails, the exception is swallowed and the grid simply
                // works without double buffering.
                typeof(Control).InvokeMember("DoubleBuffered",
                                    BindingFlags.SetProperty
                                    | BindingFlags.Instance
                                    | BindingFlags.NonPublic,
                                    null, dgvArticulos, new object[] { true });
            }
            catch { }

            // Only these six exact strings are recognized; any other non-blank value leaves the
            // radio buttons as the designer set them.
            if (!string.IsNullOrWhiteSpace(Configuracion.filtroDefectoModificarArticulos))
            {
                if (Configuracion.filtroDefectoModificarArticulos == "Empieza por código")
                {
                    rdbCodigoEmpieza.Checked = true;
                    rdbCodigoContiene.Checked = false;
                    rdbCodigoFinaliza.Checked = false;
                    rdbDescripcionContiene.Checked = false;
                    rdbRubroContiene.Checked = false;
                    rdbMarcaContiene.Checked = false;
                }
                else if (Configuracion.filtroDefectoModificarArticulos == "Contiene código")
                {
                    rdbCodigoEmpieza.Checked = false;
                    rdbCodigoContiene.Checked = true;
                    rdbCodigoFinaliza.Checked = false;
                    rdbDescripcionContiene.Checked = false;
                    rdbRubroContiene.Checked = false;
                    rdbMarcaContiene.Checked = false;
                }
                else if (Configuracion.filtroDefectoModificarArticulos == "Finaliza en código")
                {
                    rdbCodigoEmpieza.Checked = false;
                    rdbCodigoContiene.Checked = false;
                    rdbCodigoFinaliza.Checked = true;
                    rdbDescripcionContiene.Checked = false;
                    rdbRubroContiene.Checked = false;
                    rdbMarcaContiene.Checked = false;
                }
                else if (Configuracion.filtroDefectoModificarArticulos == "Contiene descripción")
                {
                    rdbCodigoEmpieza.Checked = false;
                    rdbCodigoContiene.Checked = false;
                    rdbCodigoFinaliza.Checked = false;
                    rdbDescripcionContiene.Checked = true;
                    rdbRubroContiene.Checked = false;
                    rdbMarcaContiene.Checked = false;
                }
                else if (Configuracion.filtroDefectoModificarArticulos == "Contiene rubro")
                {
                    rdbCodigoEmpieza.Checked = false;
                    rdbCodigoContiene.Checked = false;
                    rdbCodigoFinaliza.Checked = false;
                    rdbDescripcionContiene.Checked = false;
                    rdbRubroContiene.Checked = true;
                    rdbMarcaContiene.Checked = false;
                }
                else if (Configuracion.filtroDefectoModificarArticulos == "Contiene marca")
                {
                    rdbCodigoEmpieza.Checked = false;
                    rdbCodigoContiene.Checked = false;
                    rdbCodigoFinaliza.Checked = false;
                    rdbDescripcionContiene.Checked = false;
                    rdbRubroContiene.Checked = false;
                    rdbMarcaContiene.Checked = true;
                }
            }

            // Runs at construction, so the first GetInstance call already loads articles or starts
            // the supplier lookup.
            AnalizarFiltrosOpciones();

            #endregion
        }

        public static frmCostosProveedores GetInstance()
        {
            if (_instance == null)
            {
                // Create new instance.
                _instance = new frmCostosProveedores();
            }
            return _instance;
        }

        /// <summary>
        /// When a row becomes current and editing has not been interrupted, moves the current cell
        /// to the editable column of that same row; any exception is swallowed, so a selection
        /// change never throws from here.
        /// </summary>
        private void DgvItems_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvArticulos.CurrentRow != null)
                {
                    if (!interrumpir_edicion)
                    {
                        dgvArticulos.CurrentCell = dgvArticulos.CurrentRow.Cells[_columna_editable];
                    }
                }
            }
            catch { }
        }
        
        /// <summary>
        /// DoEvents lets pending window messages, such as painting, be processed right after the
        /// form is first shown.
        /// </summary>
        private void frmModificarArticulo_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Enables or disables the supplier-related controls to match the checkbox, after clearing
        /// the supplier and filter text.
        /// </summary>
        private void AnalizarFiltrosOpciones()
        {
            proveedor = new Proveedor(); 
            txtProveedor.Text = string.Empty;
            txtFiltro.Text = "";

            if (chkFiltrarPorProveedor.Checked)
            {
                txtProveedor.Enabled = true;
                btnBuscarProveedor.Enabled = true;
                rdbModificarDescuentoLista.Enabled = true;
                rdbModificarCostoLista.Enabled = true;

                BuscarProveedor();
            }
            else
            {
                txtProveedor.Enabled = false;
                btnBuscarProveedor.Enabled = false;
                rdbModificarDescuentoLista.Enabled = false;
                rdbModificarCostoLista.Enabled = false;

                // Without supplier filtering, all articles load at once; with it, loading is left
                // to BuscarProveedor.
                CargarArticulos();
            }
        }

        /// <summary>
        /// Returning true consumes the key before the grid sees it. Enter is consumed only when no
        /// cell is selected; Tab always passes through after calling editarPrecio on the current
        /// row; F2 is always consumed.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool key_manejada = false;
            if (keyData == Keys.Enter)
            {
                if (dgvArticulos.SelectedCells.Count > 0)
                {
                    interrumpir_edicion = false;
                }
                else
                {
                    key_manejada = true;
                }
            }
            else if (keyData == Keys.Tab)
            {
                if (dgvArticulos.SelectedCells.Count > 0)
                {
                    interrumpir_edicion = true;
                }

                // With no current cell the index is -1, so editarPrecio is not called.
                int RowActual = dgvArticulos.CurrentCell != null ? dgvArticulos.CurrentCell.RowIndex : -1;
                if (RowActual >= 0)
                {
                    editarPrecio(RowActual);
                }
            }
            else if (keyData == Keys.F2)
            {
                if (dgvArticulos.CurrentCell != null)
                {
                    if (dgvArticulos.CurrentCell.OwningColumn.Name == _columna_editable)
                    {
                        // Example: with 10 rows and the current cell in row 3, this gives 4, which
                        // is at most 9, so editarPrecio(4) runs; from row 9 it gives 10, which is
                        // more than 9, so nothing is edited.
                        int current_row_index = dgvArticulos.CurrentCell.RowIndex + 1;
                        if (current_row_index <= dgvArticulos.Rows.Count - 1)
                        {
                            if (!dgvArticulos.IsCurrentCellInEditMode)
                            {
                                editarPrecio(dgvArticulos.CurrentCell.RowIndex + 1);
                            }
                        }
                    }
                }
                if (dgvArticulos.IsCurrentCellInEditMode)
                {
                    // Checked after the optional editarPrecio call, so the flag reflects the edit
                    // state that call leaves behind.
                    graba_precio = true;
                }
                key_manejada = true;
            }
            else
            {
                key_manejada = false;
            }
            
            if ( key_manejada )
            {
                return true;
            }
            else
            {
                // Tab, Enter with a selected cell, and every key not listed above continue to the
                // base form's handling.
                return base.ProcessCmdKey(ref msg, keyData);
            }
            
        }
    
        private void CargarArticulos()
        {
            lblCargandoArticulos.Visible = true;
            // Lets the loading label paint before the data query blocks the UI thread.
            Application.DoEvents();

            // The grid is hidden while its data source is replaced, then formatted and filtered,
            // and shown again when loading ends.
            dgvArticulos.Visible = false;

            try
            {
                // If the checkbox is checked but no supplier with a positive Id has been set, all
                // articles are loaded instead.
                if (chkFiltrarPorProveedor.Checked && proveedor.Id > 0)
                {
                    dgvArticulos.DataSource = ArticuloNegocio.CargarArticulosDT(ArticuloNegocio.Cargar.PorProveedor, null, false, false, null, proveedor.Id, false, false);
                }
                else
                {
                    dgvArticulos.DataSource = ArticuloNegocio.CargarArticulosDT(ArticuloNegocio.Cargar.Todos, null, false, false, null, 0, false, false);
                }
            }
            catch (Exception ex)
            {
                // On failure the error is logged, a warning is shown, the label, cursor and grid
                // are restored, and the method returns without formatting or filtering, so the
                // grid keeps whatever data source it had before.
                Configuracion.GrabarLogError("MODIFICAR ARTICULOS: " + ex.Message, false);
                DialogResult res = MessageBox.Show(this, "Se produjo un error al obtener los artículos de la base de datos. Por favor pruebe nuevamente.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Cursor.Current = Cursors.Default;
                lblCargandoArticulos.Visible = false;
                dgvArticulos.Visible = true;
                return;
            }

            // Formatting and filtering run only after a successful load, on the newly assigned
            // data source, and before the grid is made visible again.
            FormatearGrillaArticulos();
            filtrarGrilla();

            lblCargandoArticulos.Visible = false;
            Cursor.Current = Cursors.Default;
            dgvArticulos.Visible = true;
        }
    }
}
