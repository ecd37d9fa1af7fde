/*
 * Lists articles in a grid and lets the user edit one price column per row, either the net price
 * or the final price. The other price is recomputed from the row's VAT percentage and internal
 * tax, and the article is saved through ArticuloNegocio.ActualizarCostosPrecios. Two flags tie the
 * handlers together: graba_precio is set when the user confirms an edit, and interrumpir_edicion
 * is set when an edit is cancelled or left. CellEndEdit reads both to decide whether to save or
 * restore the cell, and whether to move on to the next row. A text filter on the grid's DataTable,
 * an optional supplier filter that reloads the data, and a single shared instance through
 * GetInstance complete the form.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Properties;
using DeltaGestion.Objetos;
using Support;


namespace DeltaGestion.GUI
{
    /// <summary>
    /// Price-editing form built on FormEx. Only one column is writable at a time, chosen by the
    /// net/final radio buttons. GetInstance hands out one shared instance, which is cleared again
    /// when the form closes.
    /// </summary>
    public class frmPreciosProveedores : FormEx
    {
        // El precio modificado puede ser el precio neto o el precio final
        enum PrecioModificado
        {
            /// <summary>
            /// Zero is the enum's default, so a new form starts in net-price mode, matching the
            /// initial value of _columna_editable.
            /// </summary>
            PrecioNeto =0,
            PrecioFinal=1
        }

        /// <summary>
        /// Selects the formula used in dgvItems_CellEndEdit and how a rejected edit is restored. It
        /// changes only in rdbPrecioModificado_CheckedChanged, together with _columna_editable.
        /// </summary>
        private PrecioModificado _precioModificado;
        /// <summary>
        /// Set right after InitializeComponent so chkFiltrarPorProveedor_CheckedChanged ignores any
        /// event raised while the designer code is still building the controls.
        /// </summary>
        private bool _componentesInicializados;
        
        /// <summary>
        /// Shared instance returned by GetInstance; frmModificarArticulo_FormClosing sets it back
        /// to null.
        /// </summary>
        private static frmPreciosProveedores _instance;

       
        /// <summary>
        /// Supplier used to restrict the article load. AnalizarFiltrosOpciones replaces it with a
        /// new, empty Proveedor, and CargarArticulos filters by it only when its Id is above zero.
        /// </summary>
        private Proveedor proveedor;
        /// <summary>
        /// Set in ProcessCmdKey when the user confirms an edit in progress. dgvItems_CellEndEdit
        /// saves the typed price only while this is true and then clears it. Otherwise the cell is
        /// put back to its stored value.
        /// </summary>
        private bool graba_precio;
        /// <summary>
        /// Marks an edit that ended by cancelling, by clicking elsewhere or by moving to the
        /// previous row. CellEndEdit then skips the automatic jump to the next row and clears the
        /// flag, and SelectionChanged leaves the current cell alone.
        /// </summary>
        private bool interrumpir_edicion;

        // Columnas del datagridview
        private static string columna_id = "id";
        /// <summary>
        /// Column names must match the column names of the DataTable returned by
        /// ArticuloNegocio.CargarArticulosDT, because cells are looked up by these strings.
        /// </summary>
        private static string columna_codigo = "codigo";
        private static string columna_descripcion = "descripcion";
        private static string columna_rubro = "rubro";
        private static string columna_marca = "marca";
        private static string columna_costo = "costo";
        private static string columna_imp_internos_monto = "imp_internos_monto";
        private static string columna_imp_internos_porcentual = "imp_internos_porcentual";
        private static string columna_precio_venta = "precio_venta";
        /// <summary>
        /// The two *_original columns hold the last saved net and final prices. ParsearArticulo
        /// reads the net one to decide whether a save is needed, and a rejected edit restores from
        /// them.
        /// </summary>
        private static string columna_precio_venta_original = "precio_venta_original";
        private static string columna_precio_con_iva_original = "precio_con_iva_original";
        private static string columna_porcentaje_iva = "porcentaje_iva";
        private static string columna_precio_con_iva = "precio_con_iva";
        private static string columna_ultimo_precio = "ultimo_precio";

        // Columna que se podrá editar: precio neto o precio final
        private string _columna_editable = "precio_venta";
        /// <summary>
        /// Description width set in FormatearGrillaArticulos; comprobarAnchoDescripcionScrollBar
        /// subtracts the scroll bar width from this base value rather than from the current width.
        /// </summary>
        private int ancho_columna_descripcion;

        private System.ComponentModel.IContainer components = null;
        private GroupBox gbxArticulos;
        private DataGridView dgvArticulos;
        private GroupBox groupBox2;
        private RadioButton rdbCodigoEmpieza;
        private RadioButton rdbDescripcionContiene;
        private TextBoxEx txtFiltro;
        private RadioButton rdbCodigoFinaliza;
        private RadioButton rdbCodigoContiene;
        private RadioButton rdbMarcaContiene;
        private RadioButton rdbRubroContiene;
        private Button btnColumnsWidth;
        private GroupBox groupBox3;
        private DateTimePicker dtpFecha;
        private CheckBox chkActualizarFechaCosto;
        private CheckBox chkActualizarFechaSinCambios;
        private Label label3;
        private Button btnBuscarProveedor;
        private TextBoxEx txtProveedor;
        private CheckBoxEx chkFiltrarPorProveedor;
        private Label lblCargandoArticulos;
        private RadioButton rdbPrecioNeto;
        private RadioButton rdbPrecioFinal;


        /// <summary>
        /// Wiring and defaults run in a fixed order: controls are built, the flag is set, grid
        /// options are applied, the saved default filter radio is restored, and only then does
        /// AnalizarFiltrosOpciones load the articles.
        /// </summary>
        public frmPreciosProveedores()
        {
            InitializeComponent();
            _componentesInicializados = true;
            // Attached here rather than in InitializeComponent, so selection changes made while
            // the designer code runs do not reach the handler.
            dgvArticulos.SelectionChanged += DgvItems_SelectionChanged;

            this.dgvArticulos.AllowUserToDeleteRows = false;
            this.dgvArticulos.AllowUserToAddRows = false;
            this.dgvArticulos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

            // Ponerle DoubleBuffered = true a la grilla para eliminar el parpadeo al refrescarla
            try
            {
                // DoubleBuffered is a non-public property of DataGridView, so it is set by
                // reflection. Any failure is swallowed and the grid simply repaints without double
                // buffering.
                typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, dgvArticulos, new object[] { true });
            }
            catch { }

            // Restores the filter radio whose Name was stored by filtro_CheckedChanged. Setting
            // Checked raises filtro_CheckedChanged, which writes the same name back to the
            // configuration and runs filtrarGrilla while the grid still has no data source. A name
            // matching none of the radios leaves the designer default in place.
            if (!string.IsNullOrEmpty(Configuracion.filtroDefectoModificarArticulos))
            {
                if (Configuracion.filtroDefectoModificarArticulos.Equals(rdbCodigoEmpieza.Name))
                {
                    rdbCodigoEmpieza.Checked = true;
                    rdbCodigoContiene.Checked = false;
                    rdbCodigoFinaliza.Checked = false;
                    rdbDescripcionContiene.Checked = false;
                    rdbRubroContiene.Checked = false;
                    rdbMarcaContiene.Checked = false;
                }
                else if (Configuracion.filtroDefectoModificarArticulos.Equals(rdbCodigoContiene.Name))
                {
                    rdbCodigoEmpieza.Checked = false;
                    rdbCodigoContiene.Checked = true;
                    rdbCodigoFinaliza.Checked = false;
                    rdbDescripcionContiene.Checked = false;
                    rdbRubroContiene.Checked = false;
                    rdbMarcaContiene.Checked = false;
                }
                else if (Configuracion.filtroDefectoModificarArticulos.Equals(rdbCodigoFinaliza.Name))
                {
                    rdbCodigoEmpieza.Checked = false;
                    rdbCodigoContiene.Checked = false;
                    rdbCodigoFinaliza.Checked = true;
                    rdbDescripcionContiene.Checked = false;
                    rdbRubroContiene.Checked = false;
                    rdbMarcaContiene.Checked = false;
                }
                else if (Configuracion.filtroDefectoModificarArticulos.Equals(rdbDescripcionContiene.Name))
                {
                    rdbCodigoEmpieza.Checked = false;
                    rdbCodigoContiene.Checked = false;
                    rdbCodigoFinaliza.Checked = false;
                    rdbDescripcionContiene.Checked = true;
                    rdbRubroContiene.Checked = false;
                    rdbMarcaContiene.Checked = false;
                }
                else if (Configuracion.filtroDefectoModificarArticulos.Equals(rdbRubroContiene.Name))
                {
                    rdbCodigoEmpieza.Checked = false;
                    rdbCodigoContiene.Checked = false;
                    rdbCodigoFinaliza.Checked = false;
                    rdbDescripcionContiene.Checked = false;
                    rdbRubroContiene.Checked = true;
                    rdbMarcaContiene.Checked = false;
                }
                else if (Configuracion.filtroDefectoModificarArticulos.Equals(rdbMarcaContiene.Name))
                {
                    rdbCodigoEmpieza.Checked = false;
                    rdbCodigoContiene.Checked = false;
                    rdbCodigoFinaliza.Checked = false;
                    rdbDescripcionContiene.Checked = false;
                    rdbRubroContiene.Checked = false;
                    rdbMarcaContiene.Checked = true;
                }
            }

            // Iniciar los filtros
            AnalizarFiltrosOpciones();
            // At this point no column width has been recorded; the method returns early whenever
            // the grid has fewer than 35 columns.
            comprobarAnchoDescripcionScrollBar();
        }

        /// <summary>
        /// Lazily creates the form. Because FormClosing clears _instance, a call after the form was
        /// closed returns a fresh form instead of a disposed one.
        /// </summary>
        public static frmPreciosProveedores GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmPreciosProveedores();
            }
            return _instance;
        }

        /// <summary>
        /// Keeps the current cell on the editable price column whenever the selected row changes,
        /// so the next BeginEdit or typed key lands on the price. It is skipped while an
        /// interrupted edit is being wound down. Exceptions from setting CurrentCell are ignored.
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
            catch
            {
            }
        }

        /// <summary>
        /// Processes pending window messages once the form is first displayed.
        /// </summary>
        private void frmModificarArticulo_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Resets the supplier and both text boxes, then either opens the supplier search, which
        /// loads articles when a supplier is picked, or loads every article directly. Clearing
        /// txtFiltro raises txtBusqueda_TextChanged before any reload.
        /// </summary>
        private void AnalizarFiltrosOpciones()
        {
            proveedor = new Proveedor();

            txtProveedor.Text = string.Empty;
            txtFiltro.Text = string.Empty;

            if (chkFiltrarPorProveedor.Checked)
            {
                txtProveedor.Enabled = true;
                btnBuscarProveedor.Enabled = true;
                BuscarProveedor();
            }
            else
            {
                txtProveedor.Enabled = false;
                btnBuscarProveedor.Enabled = false;
                CargarArticulos();
            }
        }

        /// <summary>
        /// Intercepts three key values before the grid handles them. Returning true swallows the
        /// key; otherwise the base class processes it. With key value 33 while editing, the edit is
        /// cancelled and flagged as interrupted, so CellEndEdit restores the cell and stays on the
        /// row.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool resultado = true;

            if ((int)keyData == 33)
            {
                if (dgvArticulos.IsCurrentCellInEditMode)
                {
                    interrumpir_edicion = true;
                    dgvArticulos.CancelEdit();
                    dgvArticulos.EndEdit();
                }
                else
                {
                    resultado = false;
                }
            }
            else if ((int)keyData == 65619)
            {
                if (dgvArticulos.IsCurrentCellInEditMode)
                {
                    interrumpir_edicion = true;
                    dgvArticulos.EndEdit();
                }
                if (dgvArticulos.SelectedRows.Count > 0)
                {
                    int c = dgvArticulos.SelectedRows[0].Index - 1;
                    if (c >= 0)
                        editarPrecio(c);
                }
            }
            else if ((int)keyData == 65617)
            {
                // When the grid is focused and not editing, this key starts editing the selected
                // row. During an edit it sets graba_precio and lets the base class commit the
                // edit, which raises CellEndEdit, saves the price and moves to the next row.
                if (dgvArticulos.Focused && dgvArticulos.SelectedRows.Count > 0 && !dgvArticulos.IsCurrentCellInEditMode)
                {
                    editarPrecio(dgvArticulos.SelectedRows[0].Index);
                }
                else
                {
                    if (dgvArticulos.IsCurrentCellInEditMode)
                    {
                        graba_precio = true;
                    }
                    resultado = false;
                }
            }
            else
            {
                resultado = false;
            }

            if (resultado)
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Shows the loading label, with DoEvents so it paints before the blocking load, and hides
        /// the grid. It then binds a fresh DataTable: filtered by supplier when that option is on
        /// and a supplier with a positive Id is set, otherwise with 0 as the supplier id. A load
        /// failure is logged, reported and closes the form.
        /// </summary>
        private void CargarArticulos()
        {
            lblCargandoArticulos.Visible = true;
            Application.DoEvents();
            dgvArticulos.Visible = false;

            try
            {
                if (chkFiltrarPorProveedor.Checked && proveedor.Id > 0)
                {
                    dgvArticulos.DataSource = ArticuloNegocio.CargarArticulosDT(ArticuloNegocio.Cargar.Editar, null, false, false, null, proveedor.Id, true, true);
                }
                else
                {
                    dgvArticulos.DataSource = ArticuloNegocio.CargarArticulosDT(ArticuloNegocio.Cargar.Editar, null, false, false, null, 0, true, true);
                }
            }
            catch (Exception Ex)
            {
                Configuracion.GrabarLogError("Error cargando todos los articulos, " + Ex.Message, false);
                DialogResult result = MessageBox.Show(this, "Error al cargar artículos", "Delta Gestión", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            // Formatting must follow each bind because the new DataTable produces new columns.
            // filtrarGrilla then reapplies the current filter text to the new view.
            FormatearGrillaArticulos();
            filtrarGrilla();

            lblCargandoArticulos.Visible = false;
        }

        /// <summary>
        /// Makes every column read-only and fixed-width except the one named by _columna_editable,
        /// which gets a pale green background, bold font, the company's number format and a header
        /// chosen by mode. Code, description, brand and category get fixed display positions. Other
        /// columns, including the non-editable price column, take increasing positions from
        /// tabIndex.
        /// </summary>
        private void FormatearGrillaArticulos()
        {
            this.dgvArticulos.Visible = true;
            int tabIndex = 0;
            foreach (DataGridViewColumn col in dgvArticulos.Columns)
            {
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                string colName = col.Name;
                switch (colName)
                {
                    case var nombre when nombre == columna_codigo:
                        {
                            col.DisplayIndex = 0;
                            col.HeaderText = "Código";
                            col.Width = IntConstants.Get(262368);
                            break;
                        }

                    case var nombre when nombre == columna_descripcion:
                        {
                            col.DisplayIndex = 1;
                            col.HeaderText = "Descripción";
                            col.Width = IntConstants.Get(262376);
                            ancho_columna_descripcion = col.Width;
                            break;
                        }

                    case var nombre when nombre == columna_rubro:
                        {
                            col.DisplayIndex = 3;
                            col.HeaderText = "Rubro";
                            col.Width = IntConstants.Get(262384);
                            break;
                        }

                    case var nombre when nombre == columna_marca:
                        {
                            col.DisplayIndex = 2;
                            col.HeaderText = "Marca";
                            col.Width = IntConstants.Get(262392);
                            break;
                        }

                    // Both price columns reach this case, but only the one matching
                    // _columna_editable is made writable. In net mode precio_con_iva falls to the
                    // else branch and stays read-only.
                    case var nombre when nombre == columna_precio_venta || nombre == columna_precio_con_iva:
                        {
                            if (colName == _columna_editable)
                            {
                                col.DisplayIndex = IntConstants.Get(262396);
                                col.DefaultCellStyle.BackColor = System.Drawing.Color.PaleGreen;
                                col.ReadOnly = false;
                                if (_columna_editable == columna_precio_venta)
                                {
                                    col.HeaderText = "Precio neto";
                                }
                                else if (_columna_editable == columna_precio_con_iva)
                                {
                                    col.HeaderText = "Precio final";
                                }

                                col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                col.Width = IntConstants.Get(262408);
                                col.DefaultCellStyle.Font = new Font(dgvArticulos.Font.FontFamily, dgvArticulos.Font.Size + 1, FontStyle.Bold);
                            }
                            else
                            {
                                col.DisplayIndex = tabIndex;
                                tabIndex += 1;
                                col.ReadOnly = true;
                            }

                            break;
                        }

                    default:
                        {
                            col.DisplayIndex = tabIndex;
                            tabIndex += 1;
                            col.ReadOnly = true;
                            break;
                        }
                }
            }

            comprobarAnchoDescripcionScrollBar();
            actualizarTotalArticulos();
            deseleccionarRows();
        }

        /// <summary>
        /// Narrows the description column by the vertical scroll bar's width when that bar is
        /// visible or taller than 448. Otherwise it restores the width saved in
        /// FormatearGrillaArticulos. It finds the scroll bar among the grid's child controls. Grids
        /// with fewer than 35 columns are left unchanged, and all exceptions are ignored.
        /// </summary>
        private void comprobarAnchoDescripcionScrollBar()
        {
            try
            {
                if (dgvArticulos.Columns == null || dgvArticulos.Columns.Count < 35)
                {
                    return;
                }

                VScrollBar scrollBar_vertical = dgvArticulos.Controls.OfType<VScrollBar>().FirstOrDefault();

                if (scrollBar_vertical != null)
                {
                    if (scrollBar_vertical.Height > (448) || scrollBar_vertical.Visible)
                    {
                        dgvArticulos.Columns[columna_descripcion].Width = ancho_columna_descripcion - scrollBar_vertical.Width;
                    }
                    else
                        dgvArticulos.Columns[columna_descripcion].Width = ancho_columna_descripcion;
                }
                else
                    dgvArticulos.Columns[columna_descripcion].Width = ancho_columna_descripcion;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects the row, moves the current cell to the editable price and opens the editor with
        /// its text selected (BeginEdit(true)). A negative index does nothing, and an out-of-range
        /// one fails silently inside the catch.
        /// </summary>
        private void editarPrecio(int row)
        {
            try
            {
                if (row >= 0)
                {
                    dgvArticulos.Rows[row].Selected = true;
                    dgvArticulos.CurrentCell = dgvArticulos.Rows[row].Cells[_columna_editable];
                    bool resultado = dgvArticulos.BeginEdit(true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Commits any open edit, which can raise CellEndEdit, then unselects the first selected
        /// row. Errors are ignored.
        /// </summary>
        private void deseleccionarRows()
        {
            try
            {
                bool resultado = dgvArticulos.EndEdit();
                if (dgvArticulos.SelectedRows.Count > 0)
                {
                    dgvArticulos.SelectedRows[0].Selected = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs whenever a cell leaves edit mode. For a row with a positive id it either saves the
        /// typed price or restores the cell. Unless the edit was interrupted, it then opens the
        /// next row's price for editing, so prices can be entered row after row.
        /// </summary>
        private void dgvItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvArticulos.Rows[e.RowIndex].Cells[columna_id].Value != null)
            {
                if (Convert.ToInt32(dgvArticulos.Rows[e.RowIndex].Cells[columna_id].Value) > 0)
                {
                    // Built from the row's current cells, with Precio_venta taken from the saved
                    // net column rather than the edited one, so the comparison further down
                    // detects a real change.
                    Articulo articulo = ParsearArticulo(e.RowIndex);
                    // Starts at -1, and a failed parse is set back to -1, so the check below,
                    // which needs precio_editado_manual >= 0, rejects empty or unreadable text and
                    // negative numbers.
                    decimal precio_editado_manual = decimal.MinusOne;
                    try
                    {
                        bool resultado = decimal.TryParse(Convert.ToString(dgvArticulos.Rows[e.RowIndex].Cells[_columna_editable].Value), out precio_editado_manual);
                        if (!resultado)
                            precio_editado_manual = decimal.MinusOne;
                    }
                    catch
                    {
                    }
                    // Saving needs all three: a confirmed edit, a valid article and a readable
                    // non-negative price. Tax fields that fail to parse stay at zero.
                    if (graba_precio && articulo.Id > 0 && precio_editado_manual >= 0)
                    {
                        decimal precio_neto = precio_editado_manual;
                        decimal imp_internos_monto = decimal.Zero;
                        bool imp_internos_porcentual = false;
                        decimal porcentaje_iva = decimal.Zero;
                        decimal precio_con_iva = decimal.Zero;
                        bool success = decimal.TryParse(Convert.ToString(dgvArticulos.Rows[e.RowIndex].Cells[columna_imp_internos_monto].Value), out imp_internos_monto);
                        success = decimal.TryParse(Convert.ToString(dgvArticulos.Rows[e.RowIndex].Cells[columna_porcentaje_iva].Value), out porcentaje_iva);
                        if (dgvArticulos.Rows[e.RowIndex].Cells[columna_imp_internos_porcentual].Value != null)
                        {
                            imp_internos_porcentual = Convert.ToBoolean(dgvArticulos.Rows[e.RowIndex].Cells[columna_imp_internos_porcentual].Value);
                        }
                        decimal imp_internos = imp_internos_monto;

                        switch (_precioModificado)
                        {
                            // Net mode. Example: net 100, VAT 21, percentual internal tax 5. The
                            // internal tax is 5 × 100 / 100 = 5, the price with VAT is 121 × 100 /
                            // 100 = 121, and the final price is 121 + 5 = 126. With a fixed
                            // internal tax of 3 instead, the final price would be 124. Both
                            // results are rounded to Decimales_n.
                            case PrecioModificado.PrecioNeto:
                                {
                                    if (imp_internos_porcentual)
                                    {
                                        imp_internos = imp_internos_monto * precio_neto / 100;
                                    }
                                    precio_con_iva = Utils.redondear((100 + porcentaje_iva) * precio_neto / 100, Configuracion.Parametros.Decimales_n, IntConstants.Get(262496) != 0);
                                    articulo.Precio_final = Utils.redondear(precio_con_iva + imp_internos, Configuracion.Parametros.Decimales_n, IntConstants.Get(262500) != 0);
                                    break;
                                }

                            // Final mode works backwards and keeps the typed final price as is.
                            // Example: final 126, VAT 21, percentual tax 5. The internal tax is 5
                            // × 126 / (121 + 5) = 5, the price with VAT is 121, and the net price
                            // is 100 × 121 / 121 = 100. Only the net price is rounded.
                            case PrecioModificado.PrecioFinal:
                                {
                                    articulo.Precio_final = precio_editado_manual;
                                    if (imp_internos_porcentual)
                                    {
                                        imp_internos = imp_internos_monto * precio_editado_manual / ((100 + porcentaje_iva) + imp_internos_monto);
                                    }
                                    precio_con_iva = articulo.Precio_final - imp_internos;
                                    precio_neto = Utils.redondear(100 * precio_con_iva / (100 + porcentaje_iva), Configuracion.Parametros.Decimales_n, IntConstants.Get(262516) != 0);
                                    break;
                                }
                        }

                        // Saves only when the net price differs from the saved one, so in final
                        // mode a new final price that rounds to the same net price is not written.
                        // The price date is stamped from dtpFecha only when
                        // chkActualizarFechaCosto is checked.
                        if (articulo.Precio_venta != precio_neto)
                        {
                            articulo.Precio_venta = precio_neto;
                            if (chkActualizarFechaCosto.Checked)
                            {
                                articulo.Ultimo_precio = dtpFecha.Value;
                            }
                            ArticuloNegocio.ActualizarCostosPrecios(articulo);
                            // Reflejar los precios finales y neto de manera monetaria en la grilla
                            ReflejarPreciosArticuloGrilla(articulo, e.RowIndex);
                        }
                        else if (chkActualizarFechaCosto.Checked)
                        {
                            if (chkActualizarFechaSinCambios.Checked)
                            {
                                articulo.Ultimo_precio = dtpFecha.Value;
                                ArticuloNegocio.ActualizarCostosPrecios(articulo);
                            }
                        }
                        graba_precio = false;
                    }
                    else
                    {
                        // Rejected or unconfirmed edit: the cell goes back to the saved value. In
                        // net mode that is the value parsed by ParsearArticulo, which is 0 if the
                        // saved cell was unreadable. In final mode it is the stored final-price
                        // cell copied as is.
                        switch (_precioModificado)
                        {
                            case PrecioModificado.PrecioNeto:
                                {
                                    dgvArticulos.Rows[e.RowIndex].Cells[_columna_editable].Value = articulo.Precio_venta;
                                    break;
                                }

                            case PrecioModificado.PrecioFinal:
                                {
                                    dgvArticulos.Rows[e.RowIndex].Cells[_columna_editable].Value = dgvArticulos.Rows[e.RowIndex].Cells[columna_precio_con_iva_original].Value;
                                    break;
                                }
                        }
                    }
                }
            }


            // An interrupted edit ends here without moving on. Clearing the flag lets the next
            // normal edit advance again.
            if (interrumpir_edicion)
            {
                interrumpir_edicion = false;
                return;
            }

            // Pasar a la fila siguiente
            if (dgvArticulos.SelectedRows.Count > 0)
            {
                // Moves to the row after the first selected one. If that row's price cell is null,
                // the selection is cleared instead. At the last row nothing happens.
                int c = dgvArticulos.SelectedRows[0].Index + 1;
                if (c < dgvArticulos.Rows.Count)
                {
                    if (dgvArticulos.Rows[c].Cells[_columna_editable].Value != null)
                    {
                        editarPrecio(c);
                        return;
                    }
                    deseleccionarRows();
                }
            }
        }

        /// <summary>
        /// Copies the saved prices into the *_original columns so later edits of the same row
        /// compare against, and restore to, what was just stored. Each write has its own try, so a
        /// failure on one column does not skip the other.
        /// </summary>
        private void ReflejarPreciosArticuloGrilla(Articulo articulo, int rowIndex)
        {
            try
            {
                dgvArticulos.Rows[rowIndex].Cells[columna_precio_venta_original].Value = articulo.Precio_venta;
            }
            catch
            {
            }

            try
            {
                dgvArticulos.Rows[rowIndex].Cells[columna_precio_con_iva_original].Value = articulo.Precio_final;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads id, cost, internal tax amount and flag, saved net price and price date from the
        /// row. Any number that fails to parse stays at zero. The date is taken only when the cell
        /// really holds a DateTime, so DBNull leaves DateTime.MinValue. Precio_final is not filled
        /// here. An id that does not parse or is not positive yields a default Articulo.
        /// </summary>
        private Articulo ParsearArticulo(int rowIndex)
        {
            int id_articulo = -1;
            decimal Costo_promedio = decimal.Zero;
            decimal imp_internos_monto = decimal.Zero;
            bool imp_internos_es_porcentual = false;
            decimal precio_venta = decimal.Zero;
            System.DateTime fecha_precio = System.DateTime.MinValue;
            bool success = int.TryParse(Convert.ToString(dgvArticulos.Rows[rowIndex].Cells[columna_id].Value), out id_articulo);
            success = decimal.TryParse(Convert.ToString(dgvArticulos.Rows[rowIndex].Cells[columna_costo].Value), out Costo_promedio);
            success = decimal.TryParse(Convert.ToString(dgvArticulos.Rows[rowIndex].Cells[columna_imp_internos_monto].Value), out imp_internos_monto);
            if (dgvArticulos.Rows[rowIndex].Cells[columna_imp_internos_porcentual].Value != null)
            {
                imp_internos_es_porcentual = Convert.ToBoolean(dgvArticulos.Rows[rowIndex].Cells[columna_imp_internos_porcentual].Value);
            }

            success = decimal.TryParse(Convert.ToString(dgvArticulos.Rows[rowIndex].Cells[columna_precio_venta_original].Value), out precio_venta);
            if (dgvArticulos.Rows[rowIndex].Cells[columna_ultimo_precio].Value is System.DateTime)
            {
                fecha_precio = Convert.ToDateTime(dgvArticulos.Rows[rowIndex].Cells[columna_ultimo_precio].Value);
            }

            if (id_articulo > 0)
            {
                return new Articulo()
                {
                    Id = id_articulo,
                    Costo_promedio = Costo_promedio,
                    Imp_internos_monto = imp_internos_monto,
                    Imp_internos_es_porcentual = imp_internos_es_porcentual,
                    Precio_venta = precio_venta,
                    Ultimo_precio = fecha_precio
                };
            }
            return new Articulo();
        }

        /// <summary>
        /// A click that hits no cell, row or header ends any edit and clears the selection.
        /// </summary>
        private void dgvItems_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvArticulos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows();
            }
        }

        /// <summary>
        /// Clicking the form's own background likewise ends the edit and clears the selection.
        /// </summary>
        private void frmModificarArticulo_Click(object sender, EventArgs e)
        {
            deseleccionarRows();
        }

        /// <summary>
        /// A click on a data row starts editing its price unless an edit is already open. Header
        /// clicks have row index -1 and are ignored.
        /// </summary>
        private void dgvItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!dgvArticulos.IsCurrentCellInEditMode)
                {
                    if (e.RowIndex >= 0)
                    {
                        editarPrecio(e.RowIndex);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// MouseDown fires before the click ends an open edit. Flagging the edit as interrupted
        /// makes CellEndEdit restore the value, since graba_precio is not set, and stay put instead
        /// of jumping to the next row.
        /// </summary>
        private void dgvItems_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (dgvArticulos.IsCurrentCellInEditMode)
                {
                    interrumpir_edicion = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Attaches the numeric key filter to the editing control each time an editor is shown. The
        /// second group of attachments applies only when the column uses the company number format
        /// or the percentage format.
        /// </summary>
        private void dgvItems_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                e.Control.KeyPress += ColumnaNumerica_KeyPress;
                e.Control.TextChanged += dgvTextBox_TextChanged;
                string formato = dgvArticulos.CurrentCell.OwningColumn.DefaultCellStyle.Format;
                if (formato == Configuracion.FormatoNumericoEmpresa || formato == Configuracion.FormatoPorcentual)
                {
                    if (e.Control != null)
                    {
                        if (e.Control as TextBox != null)
                        {
                            e.Control.KeyPress += ColumnaNumerica_KeyPress;
                            e.Control.TextChanged += dgvTextBox_TextChanged;
                            (e.Control as TextBox).KeyPress += ColumnaNumerica_KeyPress;
                            (e.Control as TextBox).TextChanged += dgvTextBox_TextChanged;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void dgvTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Drops any key that is not a digit, a control key, a dot or a comma, and replaces a key
        /// char whose code is 46 with a comma before the text box receives it.
        /// </summary>
        private void ColumnaNumerica_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',')
            {
                e.Handled = true;
                return;
            }

            if (e.KeyChar == 46)
            {
                e.KeyChar = ',';
            }
        }

        /// <summary>
        /// Having a handler attached stops DataGridView from showing its default error dialog; the
        /// empty body discards the error.
        /// </summary>
        private void dgvItems_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Clears the shared instance so GetInstance builds a new form after this one closes.
        /// </summary>
        private void frmModificarArticulo_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        /// <summary>
        /// Refilters on every change of the search text.
        /// </summary>
        private void txtBusqueda_TextChanged(object sender, EventArgs e)
        {
            filtrarGrilla();
            deseleccionarRows();
        }

        /// <summary>
        /// Counts the rows the grid currently shows, so the count follows the filter. Example: 12
        /// visible rows give "Listado de Artículos  - 12 articulo(s)", with two spaces because the
        /// base text ends in one.
        /// </summary>
        private void actualizarTotalArticulos()
        {
            string nuevoTexto = "Listado de Artículos ";
            if (dgvArticulos.Rows != null && dgvArticulos.Rows.Count > 0)
            {
                int cantidad = dgvArticulos.Rows.Count;
                nuevoTexto = nuevoTexto + " - " + cantidad.ToString() + " articulo(s)";
            }
            else
            {
                nuevoTexto = nuevoTexto + " - Ningún artículo encontrado";
            }
            gbxArticulos.Text = nuevoTexto;
        }

        /// <summary>
        /// Builds a DataView RowFilter of the form [field] operator, then a resource string, then a
        /// prefix, the search text and a suffix, using the field and wildcards of the checked
        /// radio. Single quotes in the text are doubled so they stay literal inside the filter
        /// string. Empty text removes the filter. Errors are shown in a message box.
        /// </summary>
        private void filtrarGrilla()
        {
            try
            {
                string operador = ResourceStrings.GetString(246646);
                string campo = string.Empty;
                string opcionCodigo = string.Empty;
                string wildCard = string.Empty;
                if (rdbCodigoEmpieza.Checked)
                {
                    // Empieza
                    opcionCodigo = ResourceStrings.GetString(863);
                    wildCard = ResourceStrings.GetString(246655);
                    campo = "codigo";
                }
                else if (rdbCodigoContiene.Checked)
                {
                    opcionCodigo = ResourceStrings.GetString(246660);
                    wildCard = ResourceStrings.GetString(246655);
                    campo = "codigo";
                }
                else if (rdbCodigoFinaliza.Checked)
                {
                    // Finaliza
                    opcionCodigo = ResourceStrings.GetString(246660);
                    wildCard = ResourceStrings.GetString(863);
                    campo = "codigo";
                }
                else if (rdbDescripcionContiene.Checked)
                {
                    // Contiene
                    opcionCodigo = ResourceStrings.GetString(246660);
                    wildCard = ResourceStrings.GetString(246655);
                    campo = "descripcion";
                }
                else if (rdbRubroContiene.Checked)
                {
                    // Contiene
                    opcionCodigo = ResourceStrings.GetString(246660);
                    wildCard = ResourceStrings.GetString(246655);
                    campo = "rubro";
                }
                else if (rdbMarcaContiene.Checked)
                {
                    // Contiene
                    opcionCodigo = ResourceStrings.GetString(246660);
                    wildCard = ResourceStrings.GetString(246655);
                    campo = "marca";
                }

                if (!string.IsNullOrEmpty(txtFiltro.Text))
                {
                    string[] value = {
                        "[",
                        campo,
                        "]",
                        operador,
                        ResourceStrings.GetString(21653),
                        opcionCodigo,
                        txtFiltro.Text.Replace("'", "''"),
                        wildCard
                    };
                    string filtroBusqueda = string.Concat(value);
                    ((DataTable)dgvArticulos.DataSource).DefaultView.RowFilter = filtroBusqueda;
                }
                else if (dgvArticulos.DataSource != null)
                {
                    ((DataTable)dgvArticulos.DataSource).DefaultView.RowFilter = string.Empty;
                    if (dgvArticulos.SelectedRows.Count > 0)
                    {
                        dgvArticulos.SelectedRows[0].Selected = false;
                    }
                }
                comprobarAnchoDescripcionScrollBar();
                deseleccionarRows();
                actualizarTotalArticulos();
            }
            catch (Exception ex)
            {
                DialogResult result = MessageBox.Show(ex.Message, "Error al filtrar artículos ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both radios of a switch raise this event, so only the newly checked one acts. Its Name
        /// is stored as the default filter, the configuration is saved, and the grid is refiltered.
        /// </summary>
        private void filtro_CheckedChanged(object sender, EventArgs e)
        {
            if (sender as RadioButton != null)
            {
                if (((RadioButton)sender).Checked)
                {
                    Configuracion.filtroDefectoModificarArticulos = ((RadioButton)sender).Name;
                    Configuracion.GuardarConfiguracion(IntConstants.Get(262656), string.Empty);
                    filtrarGrilla();
                }
            }
        }

        /// <summary>
        /// For either of two key codes in the search box, editing starts on the first row, but only
        /// when more than one row is shown.
        /// </summary>
        private void txtBusqueda_KeyUp(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == 13 || (int)e.KeyCode == 115)
            {
                if (dgvArticulos.Rows.Count > 1)
                {
                    editarPrecio(0);
                }
            }
        }

        /// <summary>
        /// Clears any pending interruption when focus leaves the grid, so a later edit is not
        /// mistaken for an interrupted one.
        /// </summary>
        private void dgvArticulos_Leave(object sender, EventArgs e)
        {
            interrumpir_edicion = false;
        }

        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            // Shows the current column widths as computed by Utils.ObtenerMedidasColumnasGrilla.
            DialogResult resultado = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvArticulos.Columns));
        }

        private void btnBuscarProveedor_Click(object sender, EventArgs e)
        {
            BuscarProveedor();
        }

        /// <summary>
        /// Opens the entity search for suppliers as a modal dialog. The result arrives through the
        /// entidadSeleccionada callback, not through the returned DialogResult.
        /// </summary>
        private void BuscarProveedor()
        {
            frmBuscarEntidad buscarEntidad = new frmBuscarEntidad(typeof(Proveedor));
            buscarEntidad.entidadSeleccionada += new frmBuscarEntidad._entidadSeleccionada(cargarProveedorSeleccionado);
            DialogResult resultado = buscarEntidad.ShowDialog(this, true);
        }

        /// <summary>
        /// Accepts only a non-null entity with a positive Id. It then shows the supplier's display
        /// name, reloads articles for that supplier, clears the search text (which refilters) and
        /// focuses it.
        /// </summary>
        private void cargarProveedorSeleccionado(IEntidad entidad)
        {
            if (entidad != null)
            {
                if (entidad.Id > 0)
                {
                    proveedor = ((Proveedor)entidad);
                    txtProveedor.Text = EntidadNegocio.ObtenerMejorNombre(proveedor);
                    CargarArticulos();
                    txtFiltro.Text = string.Empty;
                    txtFiltro.Focus();
                }
            }
        }

        /// <summary>
        /// Only reacts after construction has set _componentesInicializados.
        /// </summary>
        private void chkFiltrarPorProveedor_CheckedChanged(object sender, EventArgs e)
        {
             if (_componentesInicializados)
            {
                AnalizarFiltrosOpciones();
            }
        }

        /// <summary>
        /// Ignores the radio that is being unchecked, so one switch reloads the grid only once. The
        /// selected row and scroll position are saved, the mode and editable column are changed,
        /// and CargarArticulos rebinds and reformats the grid for the new column. The scroll
        /// position is restored when it is still within range.
        /// </summary>
        private void rdbPrecioModificado_CheckedChanged(object sender, EventArgs e)
        {
            if (sender as RadioButton != null)
            {
                if (!((RadioButton)sender).Checked)
                {
                    return;
                }
            }

            // Starts at 0, so when nothing was selected the first row ends up selected after the
            // reload.
            int artCurrentRow = 0;
            int scrollPosicion = dgvArticulos.FirstDisplayedScrollingRowIndex;
            try
            {
                if (dgvArticulos.SelectedRows != null)
                {
                    if (dgvArticulos.SelectedRows.Count > 0)
                    {
                        artCurrentRow = dgvArticulos.SelectedRows[0].Index;
                    }
                }
            }
            catch
            {
            }

            if (rdbPrecioNeto.Checked)
            {
                _precioModificado = PrecioModificado.PrecioNeto;
                _columna_editable = columna_precio_venta;
            }
            else if (rdbPrecioFinal.Checked)
            {
                _precioModificado = PrecioModificado.PrecioFinal;
                _columna_editable = columna_precio_con_iva;
            }

            // Actualizar los precios de la grilla según el tipo de precio que emitió el evento
            Application.DoEvents();
            CargarArticulos();
            if (scrollPosicion >= 0 && scrollPosicion < dgvArticulos.Rows.Count)
            {
                dgvArticulos.FirstDisplayedScrollingRowIndex = scrollPosicion;
            }

            // Volver a seleccionar la fila en la que estaba
            if (artCurrentRow >= 0)
            {
                try
                {
                    dgvArticulos.Rows[artCurrentRow].Selected = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Disposes the designer container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. Sizes, positions and flags come from IntConstants, and names and texts
        /// from ResourceStrings. It also attaches every event handler the form uses except
        /// SelectionChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreciosProveedores));
            this.gbxArticulos = new GroupBox();
            this.rdbPrecioFinal = new RadioButton();
            this.rdbPrecioNeto = new RadioButton();
            this.lblCargandoArticulos = new Label();
            this.dgvArticulos = new DataGridView();
            this.groupBox2 = new GroupBox();
            this.chkFiltrarPorProveedor = new CheckBoxEx();
            this.btnBuscarProveedor = new Button();
            this.txtProveedor = new TextBoxEx();
            this.label3 = new Label();
            this.chkActualizarFechaCosto = new CheckBox();
            this.groupBox3 = new GroupBox();
            this.chkActualizarFechaSinCambios = new CheckBox();
            this.dtpFecha = new DateTimePicker();
            this.btnColumnsWidth = new Button();
            this.rdbMarcaContiene = new RadioButton();
            this.rdbRubroContiene = new RadioButton();
            this.rdbCodigoFinaliza = new RadioButton();
            this.rdbCodigoContiene = new RadioButton();
            this.rdbCodigoEmpieza = new RadioButton();
            this.rdbDescripcionContiene = new RadioButton();
            this.txtFiltro = new TextBoxEx();
            this.gbxArticulos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxArticulos
            // 
            this.gbxArticulos.Controls.Add(this.rdbPrecioFinal);
            this.gbxArticulos.Controls.Add(this.rdbPrecioNeto);
            this.gbxArticulos.Controls.Add(this.lblCargandoArticulos);
            this.gbxArticulos.Controls.Add(this.dgvArticulos);
            this.gbxArticulos.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(262716));
            this.gbxArticulos.Location = new Point(IntConstants.Get(262720), IntConstants.Get(262724));
            this.gbxArticulos.Name = ResourceStrings.GetString(246780);
            this.gbxArticulos.Size = new Size(IntConstants.Get(262728), IntConstants.Get(262732));
            this.gbxArticulos.TabIndex = IntConstants.Get(262736);
            this.gbxArticulos.TabStop = IntConstants.Get(262740) != 0;
            this.gbxArticulos.Text = "Listado de Artículos ";
            // 
            // rdbPrecioFinal
            // 
            this.rdbPrecioFinal.AutoSize = IntConstants.Get(262744) != 0;
            this.rdbPrecioFinal.Location = new Point(IntConstants.Get(262748), IntConstants.Get(262752));
            this.rdbPrecioFinal.Name = ResourceStrings.GetString(432517);
            this.rdbPrecioFinal.Size = new Size(IntConstants.Get(262756), IntConstants.Get(262760));
            this.rdbPrecioFinal.TabIndex = IntConstants.Get(262764);
            this.rdbPrecioFinal.Text = ResourceStrings.GetString(432546);
            this.rdbPrecioFinal.UseVisualStyleBackColor = IntConstants.Get(262768) != 0;
            this.rdbPrecioFinal.CheckedChanged += new EventHandler(this.rdbPrecioModificado_CheckedChanged);
            // 
            // rdbPrecioNeto
            // 
            this.rdbPrecioNeto.AutoSize = IntConstants.Get(262772) != 0;
            this.rdbPrecioNeto.Checked = IntConstants.Get(262776) != 0;
            this.rdbPrecioNeto.Location = new Point(IntConstants.Get(262780), IntConstants.Get(262784));
            this.rdbPrecioNeto.Name = ResourceStrings.GetString(432603);
            this.rdbPrecioNeto.Size = new Size(IntConstants.Get(262788), IntConstants.Get(262792));
            this.rdbPrecioNeto.TabIndex = IntConstants.Get(262796);
            this.rdbPrecioNeto.TabStop = IntConstants.Get(262800) != 0;
            this.rdbPrecioNeto.Text = ResourceStrings.GetString(432630);
            this.rdbPrecioNeto.UseVisualStyleBackColor = IntConstants.Get(262804) != 0;
            this.rdbPrecioNeto.CheckedChanged += new EventHandler(this.rdbPrecioModificado_CheckedChanged);
            // 
            // lblCargandoArticulos
            // 
            this.lblCargandoArticulos.Location = new Point(IntConstants.Get(262808), IntConstants.Get(262812));
            this.lblCargandoArticulos.Name = ResourceStrings.GetString(276536);
            this.lblCargandoArticulos.Size = new Size(IntConstants.Get(262816), IntConstants.Get(262820));
            this.lblCargandoArticulos.TabIndex = IntConstants.Get(262824);
            this.lblCargandoArticulos.Text = ResourceStrings.GetString(276421);
            this.lblCargandoArticulos.TextAlign = (ContentAlignment)IntConstants.Get(262828);
            this.lblCargandoArticulos.Visible = IntConstants.Get(262832) != 0;
            // 
            // dgvArticulos
            // 
            this.dgvArticulos.AllowUserToAddRows = IntConstants.Get(262836) != 0;
            this.dgvArticulos.AllowUserToDeleteRows = IntConstants.Get(262840) != 0;
            this.dgvArticulos.AllowUserToResizeColumns = IntConstants.Get(262844) != 0;
            this.dgvArticulos.AllowUserToResizeRows = IntConstants.Get(262848) != 0;
            this.dgvArticulos.AutoSizeColumnsMode = (DataGridViewAutoSizeColumnsMode)IntConstants.Get(262852);
            this.dgvArticulos.ColumnHeadersHeightSizeMode = (DataGridViewColumnHeadersHeightSizeMode)IntConstants.Get(262856);
            this.dgvArticulos.Location = new Point(IntConstants.Get(262860), IntConstants.Get(262864));
            this.dgvArticulos.MultiSelect = IntConstants.Get(262868) != 0;
            this.dgvArticulos.Name = ResourceStrings.GetString(246908);
            this.dgvArticulos.ReadOnly = IntConstants.Get(262872) != 0;
            this.dgvArticulos.ScrollBars = (ScrollBars)IntConstants.Get(262876);
            this.dgvArticulos.SelectionMode = (DataGridViewSelectionMode)IntConstants.Get(262880);
            this.dgvArticulos.Size = new Size(IntConstants.Get(262884), IntConstants.Get(262888));
            this.dgvArticulos.TabIndex = IntConstants.Get(262892);
            this.dgvArticulos.CellClick += new DataGridViewCellEventHandler(this.dgvItems_CellClick);
            this.dgvArticulos.CellEndEdit += new DataGridViewCellEventHandler(this.dgvItems_CellEndEdit);
            this.dgvArticulos.DataError += new DataGridViewDataErrorEventHandler(this.dgvItems_DataError);
            this.dgvArticulos.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgvItems_EditingControlShowing);
            this.dgvArticulos.Leave += new EventHandler(this.dgvArticulos_Leave);
            this.dgvArticulos.MouseClick += new MouseEventHandler(this.dgvItems_MouseClick);
            this.dgvArticulos.MouseDown += new MouseEventHandler(this.dgvItems_MouseDown);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkFiltrarPorProveedor);
            this.groupBox2.Controls.Add(this.btnBuscarProveedor);
            this.groupBox2.Controls.Add(this.txtProveedor);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.chkActualizarFechaCosto);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.rdbMarcaContiene);
            this.groupBox2.Controls.Add(this.rdbRubroContiene);
            this.groupBox2.Controls.Add(this.rdbCodigoFinaliza);
            this.groupBox2.Controls.Add(this.rdbCodigoContiene);
            this.groupBox2.Controls.Add(this.rdbCodigoEmpieza);
            this.groupBox2.Controls.Add(this.rdbDescripcionContiene);
            this.groupBox2.Controls.Add(this.txtFiltro);
            this.groupBox2.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(262896), (FontStyle)IntConstants.Get(262900), (GraphicsUnit)IntConstants.Get(262904), (byte)IntConstants.Get(262908));
            this.groupBox2.Location = new Point(IntConstants.Get(262912), IntConstants.Get(262916));
            this.groupBox2.Name = ResourceStrings.GetString(169970);
            this.groupBox2.Size = new Size(IntConstants.Get(262920), IntConstants.Get(262924));
            this.groupBox2.TabIndex = IntConstants.Get(262928);
            this.groupBox2.TabStop = IntConstants.Get(262932) != 0;
            // 
            // chkFiltrarPorProveedor
            // 
            this.chkFiltrarPorProveedor.AutoSize = IntConstants.Get(262936) != 0;
            this.chkFiltrarPorProveedor.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(262940), (FontStyle)IntConstants.Get(262944), (GraphicsUnit)IntConstants.Get(262948));
            this.chkFiltrarPorProveedor.Location = new Point(IntConstants.Get(262952), IntConstants.Get(262956));
            this.chkFiltrarPorProveedor.Name = ResourceStrings.GetString(277094);
            this.chkFiltrarPorProveedor.Size = new Size(IntConstants.Get(262960), IntConstants.Get(262964));
            this.chkFiltrarPorProveedor.TabIndex = IntConstants.Get(262968);
            this.chkFiltrarPorProveedor.Text = ResourceStrings.GetString(277139);
            this.chkFiltrarPorProveedor.UseVisualStyleBackColor = IntConstants.Get(262972) != 0;
            this.chkFiltrarPorProveedor.CheckedChanged += new EventHandler(this.chkFiltrarPorProveedor_CheckedChanged);
            // 
            // btnBuscarProveedor
            // 
            this.btnBuscarProveedor.Image = Resources.buscar16x16;
            this.btnBuscarProveedor.ImageAlign = (ContentAlignment)IntConstants.Get(262976);
            this.btnBuscarProveedor.Location = new Point(IntConstants.Get(262980), IntConstants.Get(262984));
            this.btnBuscarProveedor.Margin = new Padding(IntConstants.Get(262988));
            this.btnBuscarProveedor.Name = ResourceStrings.GetString(171042);
            this.btnBuscarProveedor.Size = new Size(IntConstants.Get(262992), IntConstants.Get(262996));
            this.btnBuscarProveedor.TabIndex = IntConstants.Get(263000);
            this.btnBuscarProveedor.Text = ResourceStrings.GetString(277182);
            this.btnBuscarProveedor.TextAlign = (ContentAlignment)IntConstants.Get(263004);
            this.btnBuscarProveedor.UseVisualStyleBackColor = IntConstants.Get(263008) != 0;
            this.btnBuscarProveedor.Click += new EventHandler(this.btnBuscarProveedor_Click);
            // 
            // txtProveedor
            // 
            this.txtProveedor.Location = new Point(IntConstants.Get(263012), IntConstants.Get(263016));
            this.txtProveedor.Name = ResourceStrings.GetString(199164);
            this.txtProveedor.ReadOnly = IntConstants.Get(263020) != 0;
            this.txtProveedor.Size = new Size(IntConstants.Get(263024), IntConstants.Get(263028));
            this.txtProveedor.TabIndex = IntConstants.Get(263032);
            // 
            // label3
            // 
            this.label3.AutoSize = IntConstants.Get(263036) != 0;
            this.label3.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(263040), (FontStyle)IntConstants.Get(263044), (GraphicsUnit)IntConstants.Get(263048), (byte)IntConstants.Get(263052));
            this.label3.Location = new Point(IntConstants.Get(263056), IntConstants.Get(263060));
            this.label3.Name = ResourceStrings.GetString(169910);
            this.label3.Size = new Size(IntConstants.Get(263064), IntConstants.Get(263068));
            this.label3.TabIndex = IntConstants.Get(263072);
            this.label3.Text = ResourceStrings.GetString(277207);
            // 
            // chkActualizarFechaCosto
            // 
            this.chkActualizarFechaCosto.AutoSize = IntConstants.Get(263076) != 0;
            this.chkActualizarFechaCosto.Checked = IntConstants.Get(263080) != 0;
            this.chkActualizarFechaCosto.CheckState = (CheckState)IntConstants.Get(263084);
            this.chkActualizarFechaCosto.Location = new Point(IntConstants.Get(263088), IntConstants.Get(263092));
            this.chkActualizarFechaCosto.Name = ResourceStrings.GetString(277240);
            this.chkActualizarFechaCosto.Size = new Size(IntConstants.Get(263096), IntConstants.Get(263100));
            this.chkActualizarFechaCosto.TabIndex = IntConstants.Get(263104);
            this.chkActualizarFechaCosto.Text = ResourceStrings.GetString(277287);
            this.chkActualizarFechaCosto.UseVisualStyleBackColor = IntConstants.Get(263108) != 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkActualizarFechaSinCambios);
            this.groupBox3.Controls.Add(this.dtpFecha);
            this.groupBox3.Controls.Add(this.btnColumnsWidth);
            this.groupBox3.Location = new Point(IntConstants.Get(263112), IntConstants.Get(263116));
            this.groupBox3.Name = ResourceStrings.GetString(170122);
            this.groupBox3.Size = new Size(IntConstants.Get(263120), IntConstants.Get(263124));
            this.groupBox3.TabIndex = IntConstants.Get(263128);
            this.groupBox3.TabStop = IntConstants.Get(263132) != 0;
            // 
            // chkActualizarFechaSinCambios
            // 
            this.chkActualizarFechaSinCambios.Checked = IntConstants.Get(263136) != 0;
            this.chkActualizarFechaSinCambios.CheckState = (CheckState)IntConstants.Get(263140);
            this.chkActualizarFechaSinCambios.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(263144), (FontStyle)IntConstants.Get(263148), (GraphicsUnit)IntConstants.Get(263152), (byte)IntConstants.Get(263156));
            this.chkActualizarFechaSinCambios.Location = new Point(IntConstants.Get(263160), IntConstants.Get(263164));
            this.chkActualizarFechaSinCambios.Name = ResourceStrings.GetString(277332);
            this.chkActualizarFechaSinCambios.Size = new Size(IntConstants.Get(263168), IntConstants.Get(263172));
            this.chkActualizarFechaSinCambios.TabIndex = IntConstants.Get(263176);
            this.chkActualizarFechaSinCambios.Text = ResourceStrings.GetString(277389);
            this.chkActualizarFechaSinCambios.UseVisualStyleBackColor = IntConstants.Get(263180) != 0;
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = (DateTimePickerFormat)IntConstants.Get(263184);
            this.dtpFecha.Location = new Point(IntConstants.Get(263188), IntConstants.Get(263192));
            this.dtpFecha.Name = ResourceStrings.GetString(202426);
            this.dtpFecha.Size = new Size(IntConstants.Get(263196), IntConstants.Get(263200));
            this.dtpFecha.TabIndex = IntConstants.Get(263204);
            this.dtpFecha.Tag = ResourceStrings.GetString(53806);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new Point(IntConstants.Get(263208), IntConstants.Get(263212));
            this.btnColumnsWidth.Name = ResourceStrings.GetString(185508);
            this.btnColumnsWidth.Size = new Size(IntConstants.Get(263216), IntConstants.Get(263220));
            this.btnColumnsWidth.TabIndex = IntConstants.Get(263224);
            this.btnColumnsWidth.TabStop = IntConstants.Get(263228) != 0;
            this.btnColumnsWidth.Text = ResourceStrings.GetString(217165);
            this.btnColumnsWidth.UseVisualStyleBackColor = IntConstants.Get(263232) != 0;
            this.btnColumnsWidth.Visible = IntConstants.Get(263236) != 0;
            this.btnColumnsWidth.Click += new EventHandler(this.btnColumnsWidth_Click);
            // 
            // rdbMarcaContiene
            // 
            this.rdbMarcaContiene.AutoSize = IntConstants.Get(263240) != 0;
            this.rdbMarcaContiene.Location = new Point(IntConstants.Get(263244), IntConstants.Get(263248));
            this.rdbMarcaContiene.Name = ResourceStrings.GetString(277547);
            this.rdbMarcaContiene.Size = new Size(IntConstants.Get(263252), IntConstants.Get(263256));
            this.rdbMarcaContiene.TabIndex = IntConstants.Get(263260);
            this.rdbMarcaContiene.Text = ResourceStrings.GetString(277580);
            this.rdbMarcaContiene.UseVisualStyleBackColor = IntConstants.Get(263264) != 0;
            this.rdbMarcaContiene.CheckedChanged += new EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbRubroContiene
            // 
            this.rdbRubroContiene.AutoSize = IntConstants.Get(263268) != 0;
            this.rdbRubroContiene.Location = new Point(IntConstants.Get(263272), IntConstants.Get(263276));
            this.rdbRubroContiene.Name = ResourceStrings.GetString(277615);
            this.rdbRubroContiene.Size = new Size(IntConstants.Get(263280), IntConstants.Get(263284));
            this.rdbRubroContiene.TabIndex = IntConstants.Get(263288);
            this.rdbRubroContiene.Text = ResourceStrings.GetString(277648);
            this.rdbRubroContiene.UseVisualStyleBackColor = IntConstants.Get(263292) != 0;
            this.rdbRubroContiene.CheckedChanged += new EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbCodigoFinaliza
            // 
            this.rdbCodigoFinaliza.AutoSize = IntConstants.Get(263296) != 0;
            this.rdbCodigoFinaliza.Location = new Point(IntConstants.Get(263300), IntConstants.Get(263304));
            this.rdbCodigoFinaliza.Name = ResourceStrings.GetString(277683);
            this.rdbCodigoFinaliza.Size = new Size(IntConstants.Get(263308), IntConstants.Get(263312));
            this.rdbCodigoFinaliza.TabIndex = IntConstants.Get(263316);
            this.rdbCodigoFinaliza.Text = ResourceStrings.GetString(277718);
            this.rdbCodigoFinaliza.UseVisualStyleBackColor = IntConstants.Get(263320) != 0;
            this.rdbCodigoFinaliza.CheckedChanged += new EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbCodigoContiene
            // 
            this.rdbCodigoContiene.AutoSize = IntConstants.Get(263324) != 0;
            this.rdbCodigoContiene.Location = new Point(IntConstants.Get(263328), IntConstants.Get(263332));
            this.rdbCodigoContiene.Name = ResourceStrings.GetString(277763);
            this.rdbCodigoContiene.Size = new Size(IntConstants.Get(263336), IntConstants.Get(263340));
            this.rdbCodigoContiene.TabIndex = IntConstants.Get(263344);
            this.rdbCodigoContiene.Text = ResourceStrings.GetString(277798);
            this.rdbCodigoContiene.UseVisualStyleBackColor = IntConstants.Get(263348) != 0;
            this.rdbCodigoContiene.CheckedChanged += new EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbCodigoEmpieza
            // 
            this.rdbCodigoEmpieza.AutoSize = IntConstants.Get(263352) != 0;
            this.rdbCodigoEmpieza.Checked = IntConstants.Get(263356) != 0;
            this.rdbCodigoEmpieza.Location = new Point(IntConstants.Get(263360), IntConstants.Get(263364));
            this.rdbCodigoEmpieza.Name = ResourceStrings.GetString(277835);
            this.rdbCodigoEmpieza.Size = new Size(IntConstants.Get(263368), IntConstants.Get(263372));
            this.rdbCodigoEmpieza.TabIndex = IntConstants.Get(263376);
            this.rdbCodigoEmpieza.TabStop = IntConstants.Get(263380) != 0;
            this.rdbCodigoEmpieza.Text = ResourceStrings.GetString(277868);
            this.rdbCodigoEmpieza.UseVisualStyleBackColor = IntConstants.Get(263384) != 0;
            this.rdbCodigoEmpieza.CheckedChanged += new EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbDescripcionContiene
            // 
            this.rdbDescripcionContiene.AutoSize = IntConstants.Get(263388) != 0;
            this.rdbDescripcionContiene.Location = new Point(IntConstants.Get(263392), IntConstants.Get(263396));
            this.rdbDescripcionContiene.Name = ResourceStrings.GetString(246985);
            this.rdbDescripcionContiene.Size = new Size(IntConstants.Get(263400), IntConstants.Get(263404));
            this.rdbDescripcionContiene.TabIndex = IntConstants.Get(263408);
            this.rdbDescripcionContiene.Text = ResourceStrings.GetString(277913);
            this.rdbDescripcionContiene.UseVisualStyleBackColor = IntConstants.Get(263412) != 0;
            this.rdbDescripcionContiene.CheckedChanged += new EventHandler(this.filtro_CheckedChanged);
            // 
            // txtFiltro
            // 
            this.txtFiltro.LastControlForm = IntConstants.Get(263416) != 0;
            this.txtFiltro.Location = new Point(IntConstants.Get(263420), IntConstants.Get(263424));
            this.txtFiltro.Name = ResourceStrings.GetString(277960);
            this.txtFiltro.Size = new Size(IntConstants.Get(263428), IntConstants.Get(263432));
            this.txtFiltro.TabIndex = IntConstants.Get(263436);
            this.txtFiltro.TextChanged += new EventHandler(this.txtBusqueda_TextChanged);
            this.txtFiltro.KeyUp += new KeyEventHandler(this.txtBusqueda_KeyUp);
            // 
            // frmPreciosProveedores
            // 
            this.AutoScaleDimensions = new SizeF(IntConstants.FontFamilyName(263440), IntConstants.FontFamilyName(263444));
            this.AutoScaleMode = (AutoScaleMode)IntConstants.Get(263448);
            this.AutoSize = IntConstants.Get(263452) != 0;
            this.ClientSize = new Size(IntConstants.Get(263456), IntConstants.Get(263460));
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbxArticulos);
            this.FormBorderStyle = (FormBorderStyle)IntConstants.Get(263464);
            this.Icon = (Icon)resources.GetObject(ResourceStrings.GetString(173142));
            this.MaximizeBox = IntConstants.Get(263468) != 0;
            this.MinimizeBox = IntConstants.Get(263472) != 0;
            this.Name = ResourceStrings.GetString(432691);
            this.StartPosition = (FormStartPosition)IntConstants.Get(263476);
            this.Text = ResourceStrings.GetString(349951);
            this.FormClosing += new FormClosingEventHandler(this.frmModificarArticulo_FormClosing);
            this.Shown += new EventHandler(this.frmModificarArticulo_Shown);
            this.Click += new EventHandler(this.frmModificarArticulo_Click);
            this.gbxArticulos.ResumeLayout(IntConstants.Get(263480) != 0);
            this.gbxArticulos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).EndInit();
            this.groupBox2.ResumeLayout(IntConstants.Get(263484) != 0);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(IntConstants.Get(263488) != 0);
            this.ResumeLayout(IntConstants.Get(263492) != 0);
        }
    }
}
