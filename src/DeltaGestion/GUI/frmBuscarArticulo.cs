/*
 * Shows the article catalog in a grid so the user can pick one article, narrow the list by code,
 * description prefix, description substring or barcode, and receive a fully built Articulo through
 * articuloSeleccionado before the form closes. The constructors record the price list, currency
 * conversion and extra data each Articulo should carry. The Shown event runs CargarArticulos,
 * which binds the table and then calls FormatearGrillaBusqueda. Typing re-filters the bound
 * DataTable's DefaultView. Choosing barcode search reloads the table ungrouped and widens the form
 * by 65 pixels, and choosing any other filter reverses both. The chosen filter is saved to
 * Configuracion so the next instance opens with it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public class frmBuscarArticulo: FormEx
    {
        /// <summary>Names of the voucher types passed as sender to the VAT checks.</summary>
        private static class Comprobante
        {
            public static class Tipos
            {
                public const string PRESUPUESTO = "Presupuesto";
            }
        }

        /// <summary>
        /// Kept false while CargarArticulos rebinds the grid, so the many selection changes fired
        /// by binding do not each call VerificarSeleccion; it is called once at the end of the load
        /// instead.
        /// </summary>
        private bool cargaCompleta;
        /// <summary>
        /// Passed both to the catalog load and to every Articulo built in seleccionar; stays null
        /// when the form is built with the stock and supplier constructor.
        /// </summary>
        private ListaPrecio _lista;
        private bool _convertirMoneda;
        private bool _cargaProveedores;
        private bool _cargaPreciosEspeciales;
        private bool _soloConManejoDeStock;
        /// <summary>
        /// Set true when the form widens for barcode search and cleared when another filter is
        /// chosen, or when the picked article matches the barcode typed in the box.
        /// </summary>
        public bool modo_barcode = false;
        /// <summary>
        /// Passed to CargarArticulosDT; true for every filter except barcode search, and
        /// filtro_CheckedChanged reloads the table only when this value flips.
        /// </summary>
        private bool _agruparArticulosMultiplesBarcodes;
        /// <summary>
        /// Captured right after InitializeComponent as the narrow width; Width equal to it means
        /// the barcode column is hidden, and Width greater than it means the form is widened.
        /// </summary>
        private int _ancho_formulario;
        /// <summary>
        /// Baseline width of the Cotización column, recorded after formatting, from which
        /// RevisarScrollBars subtracts the vertical scrollbar width.
        /// </summary>
        private int _ancho_columna;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbxArticulos;
        private System.Windows.Forms.DataGridView dgvArticulos;
        private System.Windows.Forms.Button btnSeleccionar;
        private System.Windows.Forms.GroupBox gbxBuscar;
        private TextBoxEx txtBusqueda;
        private System.Windows.Forms.RadioButton rdbDescripcion;
        private System.Windows.Forms.RadioButton rdbCodigo;
        private System.Windows.Forms.RadioButton rdbDescripcionContiene;
        private System.Windows.Forms.RadioButton rdbCodigoBarras;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.Label lblCargando;

        public delegate void _articuloSeleccionado(Articulo articulo);
        /// <summary>
        /// Raised only from seleccionar, and only when the selected row holds a positive Id.
        /// </summary>
        public event _articuloSeleccionado articuloSeleccionado;

        public frmBuscarArticulo()
        {
            InitializeComponent();

            this.KeyPreview = true;

            // Removed again in both DoExit and Dispose, so a closed form is no longer called when
            // the session state changes.
            DatosGenerales.mainPrincipal.estadoSesionUsuario += new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);
            _ancho_formulario = Width;

            dgvArticulos.AutoGenerateColumns = true;
            dgvArticulos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            try
            {
                // DoubleBuffered is a non-public property of DataGridView, so it can only be set
                // through reflection; any failure is ignored and the grid still works without it.
                typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, this.dgvArticulos, new object[] { true });
            }
            catch
            {
            }

            if (!Configuracion.UsaColoresDefecto)
            {
                //PANTALLA
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvArticulos.EnableHeadersVisualStyles = false;
                dgvArticulos.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvArticulos.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnSeleccionar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
            }

            // Restores the filter saved by filtro_CheckedChanged; the stored value is a radio
            // button name, and an unknown value leaves the designer default of Descripcion.
            if (!String.IsNullOrWhiteSpace(Configuracion.filtroDefectoBusquedaArticulos))
            {
                switch (Configuracion.filtroDefectoBusquedaArticulos)
                {
                    case "rdbCodigo":
                        this.rdbCodigo.Checked = true;
                        this.rdbDescripcion.Checked = false;
                        this.rdbDescripcionContiene.Checked = false;
                        this.rdbCodigoBarras.Checked = false;
                        _agruparArticulosMultiplesBarcodes = true;
                        break;
                    case "rdbDescripcion":
                        this.rdbCodigo.Checked = false;
                        this.rdbDescripcion.Checked = true;
                        this.rdbDescripcionContiene.Checked = false;
                        this.rdbCodigoBarras.Checked = false;
                        _agruparArticulosMultiplesBarcodes = true;
                        break;
                    case "rdbDescripcionContiene":
                        this.rdbCodigo.Checked = false;
                        this.rdbDescripcion.Checked = false;
                        this.rdbDescripcionContiene.Checked = true;
                        this.rdbCodigoBarras.Checked = false;
                        _agruparArticulosMultiplesBarcodes = true;
                        break;
                    // Setting Checked here already raises filtro_CheckedChanged, so a saved
                    // barcode filter widens the form during construction; the grouping flag is
                    // assigned only after the Checked assignments.
                    case "rdbCodigoBarras":
                        this.rdbCodigo.Checked = false;
                        this.rdbDescripcion.Checked = false;
                        this.rdbDescripcionContiene.Checked = false;
                        this.rdbCodigoBarras.Checked = true;
                        _agruparArticulosMultiplesBarcodes = false;
                        break;
                }
            }
        }

        /// <summary>
        /// The price list stays null with this constructor, and only stock-managed articles are
        /// loaded when solo_con_manejo_de_stock is true.
        /// </summary>
        public frmBuscarArticulo(bool cargaProveedores, bool cargaPreciosEspeciales, bool solo_con_manejo_de_stock = false)
            : this()
        {
            this._cargaProveedores = cargaProveedores;
            this._cargaPreciosEspeciales = cargaPreciosEspeciales;
            this._soloConManejoDeStock = solo_con_manejo_de_stock;
        }

        public frmBuscarArticulo(ListaPrecio lista, bool convertirMoneda = false, bool cargarPreciosEspeciales = false)
            : this()
        {
            _lista = lista;
            _convertirMoneda = convertirMoneda;
            _cargaPreciosEspeciales = cargarPreciosEspeciales;
        }

        /// <summary>
        /// Closes the form as soon as the session is reported closed.
        /// </summary>
        void MainPrincipal_estadoSesionUsuario(bool sesion_abierta)
        {
            if (!sesion_abierta)
            {
                DisposeAndClose();
            }
        }

        private void frmBuscarArticulo_Shown(object sender, EventArgs e)
        {
            // Lets pending paint messages run so the form and lblCargando are drawn before the
            // load blocks the UI thread.
            Application.DoEvents();

            CargarArticulos();

            Focus();
        }

        /// <summary>
        /// Rebinds the grid from scratch, so it runs both on first show and whenever the grouping
        /// flag changes.
        /// </summary>
        private void CargarArticulos()
        {
            cargaCompleta = false;
            List<string> columnas = new List<string>();
            columnas.Add("ColumnButtonEliminar"); columnas.Add("Codigo"); columnas.Add("Descripcion"); columnas.Add("Eliminado"); columnas.Add("Precio IVA");

            // The column names, the 1 and the result of puedoDiscriminarIVA for a Presupuesto are
            // passed to the load unchanged.
            dgvArticulos.DataSource = ArticuloNegocio.CargarArticulosDT(ArticuloNegocio.Cargar.TODOS, _lista, _convertirMoneda, _soloConManejoDeStock, columnas, 1, _agruparArticulosMultiplesBarcodes, DocumentoNegocio.puedoDiscriminarIVA(true, Comprobante.Tipos.PRESUPUESTO));
            dgvArticulos.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            FormatearGrillaBusqueda(5);

            cargaCompleta = true;

            VerificarSeleccion();
        }

        /// <summary>
        /// Walks every bound column by name. Known columns get a header, a fixed width and a
        /// display position from 0 to 5. Any other column is hidden and numbered from dindex
        /// upward; with dindex 5, the first two unknown columns get 5 and 6. Id is one of the
        /// hidden columns, but seleccionar still reads it.
        /// </summary>
        private void FormatearGrillaBusqueda(int dindex = 5) //index inicial para agregar columnas
        {
            foreach (DataGridViewColumn col in dgvArticulos.Columns)
            {
                // The designer sets the grid to Fill mode, so each column's own sizing is switched
                // off for the fixed widths below to apply.
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                string header = col.Name;
                switch (header)
                {
                    case "Codigo":
                        col.HeaderText = "Código";
                        col.Width = 69;
                        col.DisplayIndex = 0;
                        break;
                    case "CodigoBarras":
                        // The barcode column is visible only while the form is widened.
                        if (Width == _ancho_formulario)
                        {
                            col.Visible = false;
                        }
                        else
                        {
                            col.HeaderText = "Código Barras";
                            col.Width = 100;
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            col.Visible = true;
                        }
                        col.DisplayIndex = 1;
                        break;
                    case "Descripcion":
                        col.HeaderText = "Descripción";
                        // In the widened form, the 65 extra pixels plus the 35 taken from
                        // Descripcion (246 minus 211) give the 100-pixel barcode column.
                        if (Width == _ancho_formulario)
                        {
                            col.Width = 246;
                        }
                        else
                        {
                            col.Width = 211;
                        }
                        col.DisplayIndex = 2;
                        break;
                    case "IVA":
                        col.HeaderText = "IVA";
                        col.Width = 69;
                        col.DisplayIndex = 3;
                        break;
                    case "Precio IVA":
                        col.HeaderText = "Precio IVA";
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.Width = 69;
                        col.DisplayIndex = 4;
                        break;
                    case "Cotización":
                        col.HeaderText = "Cotización";
                        col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.Width = 69;
                        col.DisplayIndex = 5;
                        break;
                    default:
                        col.DisplayIndex = dindex;
                        dindex += 1;
                        col.Visible = false;
                        break;
                }
            }

            if (dgvArticulos.DataSource != null && dgvArticulos.Columns != null)
            {
                // Stores the width just set, 69, as the baseline, so later scrollbar checks always
                // start from the full width rather than from a value already reduced.
                _ancho_columna = Convert.ToInt32(dgvArticulos.Columns["Cotización"].Width);
                RevisarScrollBars();

                // Binding selects the first row by default; clearing it makes the user choose a
                // row, and VerificarSeleccion then keeps Seleccionar disabled.
                if (dgvArticulos.SelectedRows.Count > 0) 
                {
                    dgvArticulos.SelectedRows[0].Selected = false;
                } 
            }
            lblCargando.Visible = false;
        }

        /// <summary>
        /// Finds the grid's internal vertical scrollbar. When it is showing, Cotización is narrowed
        /// by the scrollbar's width so the fixed columns still fit; with a 17-pixel scrollbar it
        /// goes from 69 to 52. It runs after every filter because the row count decides whether the
        /// scrollbar appears.
        /// </summary>
        private void RevisarScrollBars()
        {
            if (dgvArticulos.DataSource != null && dgvArticulos.Columns != null)
            {
                VScrollBar vs = dgvArticulos.Controls.OfType<VScrollBar>().FirstOrDefault();
                if (vs != null && vs.Visible)
                {
                    dgvArticulos.Columns["Cotización"].Width = _ancho_columna - vs.Width;
                }
                else
                {
                    dgvArticulos.Columns["Cotización"].Width = _ancho_columna;
                }
            }
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            seleccionar();
        }

        private void dgvArticulos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            seleccionar();
        }

        /// <summary>
        /// Handles Escape before any child control sees it, so the form closes whichever control
        /// has focus; returning true stops further processing of the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Reads Id from the hidden column of the selected row. A missing or non-numeric value
        /// leaves id at 0, which is handled like having no selection.
        /// </summary>
        private void seleccionar()
        {
            int id = 0;

            if (dgvArticulos.SelectedRows.Count > 0)
            {
                bool cancelado = !Int32.TryParse(Convert.ToString(dgvArticulos.SelectedRows[0].Cells["Id"].Value), out id);
            }
            if (id > 0)
            {
                Objetos.Articulo art = new DeltaGestion.Objetos.Articulo(id, _lista, _convertirMoneda, _cargaProveedores, _cargaPreciosEspeciales);
                // In barcode mode, the mode is cleared only when the typed text resolves to a
                // barcode whose associated article is the one chosen.
                if (modo_barcode)
                {
                    bool resetear_modo_barcode = false;
                    if (!String.IsNullOrWhiteSpace(txtBusqueda.Text))
                    {
                        CodigoBarrasArticulo cba = new CodigoBarrasArticulo(txtBusqueda.Text, true);
                        if (cba.Id > 0 && cba.Articulo_asociado != null)
                        {
                            if (cba.Articulo_asociado.Id == art.Id)
                            {
                                resetear_modo_barcode = true;
                            }
                        }
                    }
                    if (resetear_modo_barcode) { modo_barcode = false; }
                }
                // Articulo is still built and the form still closes when nobody has subscribed.
                if (articuloSeleccionado != null)
                {
                    articuloSeleccionado(art);
                }
                this.Close();
            }
            else if (rdbCodigoBarras.Checked)
            {
                txtBusqueda.SelectAll();
                txtBusqueda.Focus();
            }
            else
            {
                DialogResult result = MessageBox.Show("Seleccione un Artículo de la Grilla.", "Seleccionar Artículo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Handles Enter, Down and Up itself and sets Handled so the grid's own navigation does not
        /// also move the selection. Down wraps from the last row to the first; with 3 rows and
        /// index 2 selected, Down selects index 0. Up on the first row clears the selection and
        /// returns focus to the search box. Because MultiSelect is off, selecting a row deselects
        /// the previous one.
        /// </summary>
        private void dgvArticulos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                seleccionar();
                return;
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.Handled = true;
                if (dgvArticulos.SelectedRows.Count == 0)
                {
                    if (dgvArticulos.Rows.Count > 0)
                    {
                        dgvArticulos.Rows[0].Selected = true;
                    }
                }
                else if (dgvArticulos.SelectedRows[0].Index + 1 == dgvArticulos.Rows.Count)
                {
                    dgvArticulos.Rows[0].Selected = true;
                }
                else
                {
                    dgvArticulos.Rows[(dgvArticulos.SelectedRows[0].Index + 1)].Selected = true;
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.Handled = true;
                if (dgvArticulos.SelectedRows.Count == 0)
                {
                    if (dgvArticulos.Rows.Count > 0)
                    {
                        dgvArticulos.Rows[(dgvArticulos.Rows.Count - 1)].Selected = true;
                    }
                }
                else if (dgvArticulos.SelectedRows[0].Index == 0)
                {
                    txtBusqueda.Focus();
                    dgvArticulos.SelectedRows[0].Selected = false;
                }
                else
                {
                    dgvArticulos.Rows[(dgvArticulos.SelectedRows[0].Index - 1)].Selected = true;
                }
            }
            // Scrolls the newly selected row into view after any of the moves above.
            if (dgvArticulos.SelectedRows.Count > 0)
            {
                Utils.AsegurarVisibilidadDataGridViewRow(dgvArticulos, dgvArticulos.SelectedRows[0].Index);
            }
        }

        /// <summary>
        /// A click on empty grid area clears the selection, which disables Seleccionar through
        /// RowStateChanged.
        /// </summary>
        private void dgvArticulos_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo info = dgvArticulos.HitTest(e.X, e.Y);
            if (info.Type == DataGridViewHitTestType.None)
            {
                if (dgvArticulos.SelectedRows.Count > 0)
                {
                    dgvArticulos.SelectedRows[0].Selected = false;
                }
            }
        }

        private void dgvArticulos_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Reacts only to changes of the Selected state, and only after a load has finished.
            if (e.StateChanged == DataGridViewElementStates.Selected)
            {
                if (cargaCompleta)
                {
                    VerificarSeleccion();
                }
            }
        }
        private void VerificarSeleccion()
        {
            if (dgvArticulos.SelectedRows.Count > 0)
            {
                btnSeleccionar.Enabled = true;
            }
            else
            {
                btnSeleccionar.Enabled = false;
            }
        }

        private void txtBusqueda_TextChanged(object sender, EventArgs e)
        {
            filtrarGrilla();
        }

        /// <summary>
        /// Builds a DataView RowFilter such as "[Codigo] LIKE 'AB%'". Descripcion Contiene adds a
        /// leading wildcard. For example, O'Neil gives "[Descripcion] LIKE '%O''Neil%'", with the
        /// quote doubled so it stays inside the literal. Any exception raised while filtering is
        /// shown in a message box rather than passed on.
        /// </summary>
        private void filtrarGrilla()
        {
            try
            {
                string field = String.Empty;
                string relation = "LIKE";
                string prefix = "'";
                string suffix = "%'";

                // The four radios share one group box, so at most one of them is checked.
                if (rdbCodigo.Checked) { field = "Codigo"; }
                else if (rdbDescripcion.Checked) { field = "Descripcion"; }
                else if (rdbCodigoBarras.Checked) { field = "CodigoBarras"; }
                else if (rdbDescripcionContiene.Checked) { prefix = "'%"; field = "Descripcion"; }
                if (!String.IsNullOrWhiteSpace(txtBusqueda.Text))
                {
                    string filter = "[" + field + "] " + relation + " " + prefix + txtBusqueda.Text.Replace("'", "''") + suffix;
                    (dgvArticulos.DataSource as DataTable).DefaultView.RowFilter = filter;
                }
                else if (dgvArticulos.DataSource != null)
                {
                    (dgvArticulos.DataSource as DataTable).DefaultView.RowFilter = String.Empty;
                    // Clearing the filter can leave a row selected, so the selection is dropped
                    // here to match the state after a fresh load.
                    if (dgvArticulos.SelectedRows.Count > 0)
                    {
                        dgvArticulos.SelectedRows[0].Selected = false;
                    }
                }

                // The filter changes the row count, so the scrollbar may have appeared or
                // disappeared.
                RevisarScrollBars();
            }
            catch (Exception exc)
            {
                DialogResult result = MessageBox.Show(exc.Message, "Seleccionar Artículo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shared by all four radios. It runs for the radio being unchecked as well, and only the
        /// newly checked one acts.
        /// </summary>
        private void filtro_CheckedChanged(object sender, EventArgs e)
        {
            if (sender != null && sender is RadioButton)
            {
                if (((RadioButton)sender).Checked)
                {
                    int expand = 65;
                    string filtro_seleccionado = Convert.ToString(((RadioButton)sender).Name);
                    if (filtro_seleccionado == "rdbCodigoBarras")
                    {
                        // Reloads only when the grouping flag actually changes, so switching
                        // between the three non-barcode filters keeps the loaded table.
                        if (_agruparArticulosMultiplesBarcodes)
                        {
                            _agruparArticulosMultiplesBarcodes = false;
                            CargarArticulos();
                        }
                        // The width check makes widening happen once; choosing barcode again while
                        // already wide does not widen further.
                        if (Width == _ancho_formulario)
                        {
                            Width = Width + expand;
                            this.gbxBuscar.Width = this.gbxBuscar.Width + expand;
                            this.gbxArticulos.Width = this.gbxArticulos.Width + expand;
                            this.dgvArticulos.Width = this.dgvArticulos.Width + expand;
                            // Reformats with hidden columns numbered from 6 because the barcode
                            // column now takes a visible position.
                            FormatearGrillaBusqueda(6);
                            modo_barcode = true;
                            this.Center();
                            txtBusqueda.SelectAll();
                        }
                    }
                    else
                    {
                        modo_barcode = false;
                        if (!_agruparArticulosMultiplesBarcodes)
                        {
                            _agruparArticulosMultiplesBarcodes = true;
                            CargarArticulos();
                        }
                        // Undoes the 65-pixel widening only if the form was widened.
                        if (Width > _ancho_formulario)
                        {
                            this.gbxBuscar.Width = this.gbxBuscar.Width - expand;
                            this.gbxArticulos.Width = this.gbxArticulos.Width - expand;
                            this.dgvArticulos.Width = this.dgvArticulos.Width - expand;
                            this.Width = Width - expand;
                            FormatearGrillaBusqueda(5);
                            this.Center();
                        }
                    }
                    // Saved immediately so the constructor restores this filter the next time the
                    // form opens.
                    Configuracion.filtroDefectoBusquedaArticulos = filtro_seleccionado;
                    Configuracion.GuardarConfiguracion();
                    txtBusqueda.Focus();
                    // Re-applies the current search text to the newly chosen field.
                    filtrarGrilla();
                }
            }
        }

        private void txtBusqueda_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter typed in the search box selects, just as Enter does in the grid; Handled stops
            // the box from processing the character.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                seleccionar();
            }
        }

        /// <summary>
        /// Down in the search box selects the first row and moves focus to the grid, where
        /// dgvArticulos_KeyDown takes over navigation.
        /// </summary>
        private void txtBusqueda_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                if (dgvArticulos.Rows.Count > 0)
                {
                    if (dgvArticulos.Rows.Count > 1)
                    {
                        dgvArticulos.Rows[0].Selected = true;
                    }
                    else if (dgvArticulos.Rows.Count == 1)
                    {
                        dgvArticulos.Rows[0].Selected = true;
                    }
                    dgvArticulos.Focus();
                }
            }
        }

        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            // The designer hides this button. Clicking it turns on column and row resizing and
            // shows the current column widths.
            dgvArticulos.AllowUserToResizeColumns = true;
            dgvArticulos.AllowUserToResizeRows = true;
            DialogResult respuesta = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvArticulos.Columns));
        }

        #region Dispose and Designer

        /// <summary>
        /// Callers close this dialog without disposing it, so the session handler is removed on close.
        /// </summary>
        public override void DoExit()
        {
            // Removing through a new delegate works because delegates compare equal when they have
            // the same target and method.
            DatosGenerales.mainPrincipal.estadoSesionUsuario -= new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing){
                // Removing a handler that is not subscribed has no effect, so running both DoExit
                // and Dispose causes no error.
                DatosGenerales.mainPrincipal.estadoSesionUsuario -= new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmBuscarArticulo));
            this.btnSeleccionar = new System.Windows.Forms.Button();
            this.gbxArticulos = new System.Windows.Forms.GroupBox();
            this.lblCargando = new System.Windows.Forms.Label();
            this.dgvArticulos = new System.Windows.Forms.DataGridView();
            this.gbxBuscar = new System.Windows.Forms.GroupBox();
            this.rdbCodigoBarras = new System.Windows.Forms.RadioButton();
            this.rdbDescripcionContiene = new System.Windows.Forms.RadioButton();
            this.rdbCodigo = new System.Windows.Forms.RadioButton();
            this.rdbDescripcion = new System.Windows.Forms.RadioButton();
            this.txtBusqueda = new TextBoxEx();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.gbxArticulos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).BeginInit();
            this.gbxBuscar.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Enabled = false;
            this.btnSeleccionar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeleccionar.Image = global::DeltaGestion.Properties.Resources.click_izquierdo32x32;
            this.btnSeleccionar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSeleccionar.Location = new System.Drawing.Point(6, 16);
            this.btnSeleccionar.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(190, 47);
            this.btnSeleccionar.TabIndex = 0;
            this.btnSeleccionar.Text = "Seleccionar";
            this.btnSeleccionar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSeleccionar.UseVisualStyleBackColor = true;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // gbxArticulos
            // 
            this.gbxArticulos.Controls.Add(this.lblCargando);
            this.gbxArticulos.Controls.Add(this.dgvArticulos);
            this.gbxArticulos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxArticulos.Location = new System.Drawing.Point(17, 128);
            this.gbxArticulos.Name = "gbxArticulos";
            this.gbxArticulos.Size = new System.Drawing.Size(540, 470);
            this.gbxArticulos.TabIndex = 2;
            this.gbxArticulos.TabStop = false;
            this.gbxArticulos.Text = "Artículos";
            // 
            // lblCargando
            // 
            this.lblCargando.BackColor = System.Drawing.Color.Transparent;
            this.lblCargando.Location = new System.Drawing.Point(93, 36);
            this.lblCargando.Name = "lblCargando";
            this.lblCargando.Size = new System.Drawing.Size(365, 13);
            this.lblCargando.TabIndex = 8;
            this.lblCargando.Text = "Cargando. Este proceso puede tardar unos minutos, por favor espera...";
            this.lblCargando.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvArticulos
            // 
            this.dgvArticulos.AllowUserToAddRows = false;
            this.dgvArticulos.AllowUserToDeleteRows = false;
            this.dgvArticulos.AllowUserToResizeColumns = false;
            this.dgvArticulos.AllowUserToResizeRows = false;
            this.dgvArticulos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvArticulos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvArticulos.Location = new System.Drawing.Point(6, 19);
            this.dgvArticulos.MultiSelect = false;
            this.dgvArticulos.Name = "dgvArticulos";
            this.dgvArticulos.ReadOnly = true;
            this.dgvArticulos.RowHeadersVisible = false;
            this.dgvArticulos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvArticulos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvArticulos.Size = new System.Drawing.Size(528, 381);
            this.dgvArticulos.TabIndex = 1;
            this.dgvArticulos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvArticulos_CellDoubleClick);
            this.dgvArticulos.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvArticulos_RowStateChanged);
            this.dgvArticulos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvArticulos_KeyDown);
            this.dgvArticulos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvArticulos_MouseClick);
            // 
            // gbxBuscar
            // 
            this.gbxBuscar.Controls.Add(this.rdbCodigoBarras);
            this.gbxBuscar.Controls.Add(this.rdbDescripcionContiene);
            this.gbxBuscar.Controls.Add(this.rdbCodigo);
            this.gbxBuscar.Controls.Add(this.rdbDescripcion);
            this.gbxBuscar.Controls.Add(this.txtBusqueda);
            this.gbxBuscar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxBuscar.Location = new System.Drawing.Point(17, 77);
            this.gbxBuscar.Name = "gbxBuscar";
            this.gbxBuscar.Size = new System.Drawing.Size(540, 45);
            this.gbxBuscar.TabIndex = 1;
            this.gbxBuscar.TabStop = false;
            this.gbxBuscar.Text = "Buscar Por";
            // 
            // rdbCodigoBarras
            // 
            this.rdbCodigoBarras.AutoSize = true;
            this.rdbCodigoBarras.Location = new System.Drawing.Point(328, 18);
            this.rdbCodigoBarras.Name = "rdbCodigoBarras";
            this.rdbCodigoBarras.Size = new System.Drawing.Size(94, 17);
            this.rdbCodigoBarras.TabIndex = 5;
            this.rdbCodigoBarras.Text = "Código Barras";
            this.rdbCodigoBarras.UseVisualStyleBackColor = true;
            this.rdbCodigoBarras.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbDescripcionContiene
            // 
            this.rdbDescripcionContiene.AutoSize = true;
            this.rdbDescripcionContiene.Location = new System.Drawing.Point(181, 18);
            this.rdbDescripcionContiene.Name = "rdbDescripcionContiene";
            this.rdbDescripcionContiene.Size = new System.Drawing.Size(141, 17);
            this.rdbDescripcionContiene.TabIndex = 4;
            this.rdbDescripcionContiene.Text = "Descripción Contiene";
            this.rdbDescripcionContiene.UseVisualStyleBackColor = true;
            this.rdbDescripcionContiene.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbCodigo
            // 
            this.rdbCodigo.AutoSize = true;
            this.rdbCodigo.Location = new System.Drawing.Point(17, 18);
            this.rdbCodigo.Name = "rdbCodigo";
            this.rdbCodigo.Size = new System.Drawing.Size(58, 17);
            this.rdbCodigo.TabIndex = 2;
            this.rdbCodigo.Text = "Código";
            this.rdbCodigo.UseVisualStyleBackColor = true;
            this.rdbCodigo.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbDescripcion
            // 
            this.rdbDescripcion.AutoSize = true;
            this.rdbDescripcion.Checked = true;
            this.rdbDescripcion.Location = new System.Drawing.Point(81, 18);
            this.rdbDescripcion.Name = "rdbDescripcion";
            this.rdbDescripcion.Size = new System.Drawing.Size(84, 17);
            this.rdbDescripcion.TabIndex = 3;
            this.rdbDescripcion.TabStop = true;
            this.rdbDescripcion.Text = "Descripción";
            this.rdbDescripcion.UseVisualStyleBackColor = true;
            this.rdbDescripcion.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // txtBusqueda
            // 
            this.txtBusqueda.Location = new System.Drawing.Point(17, 35);
            this.txtBusqueda.Name = "txtBusqueda";
            this.txtBusqueda.Size = new System.Drawing.Size(505, 20);
            this.txtBusqueda.TabIndex = 1;
            this.txtBusqueda.LastControlForm = true;
            this.txtBusqueda.TextChanged += new System.EventHandler(this.txtBusqueda_TextChanged);
            this.txtBusqueda.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBusqueda_KeyPress);
            this.txtBusqueda.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBusqueda_KeyUp);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(16, 610);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(100, 23);
            this.btnColumnsWidth.TabIndex = 4;
            this.btnColumnsWidth.Text = "Cambiar Ancho";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // frmBuscarArticulo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(571, 650);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.gbxBuscar);
            this.Controls.Add(this.btnSeleccionar);
            this.Controls.Add(this.gbxArticulos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBuscarArticulo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seleccionar Artículo";
            this.Shown += new System.EventHandler(this.frmBuscarArticulo_Shown);
            this.gbxArticulos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).EndInit();
            this.gbxBuscar.ResumeLayout(false);
            this.gbxBuscar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
