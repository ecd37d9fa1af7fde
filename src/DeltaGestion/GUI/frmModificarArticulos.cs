/*
 * Shows the list-price items in a grid so their sale price can be edited row after row and saved
 * one at a time. On first show, CargarArticulos binds a DataTable from ArticuloNegocio, fixes the
 * visible columns, and hides the rest. The search box and radio buttons narrow the rows through
 * the table's DefaultView.RowFilter, and the chosen radio is saved as the default for next time.
 * Two flags link the key and mouse handlers to CellEndEdit: graba_precio lets Enter save the
 * price, and interrumpir_edicion stops the jump to the next row. A single instance is kept through
 * GetInstance and cleared when the form closes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DeltaGestion.Negocio;
using DeltaGestion.Objetos;


namespace DeltaGestion.GUI
{
    public class frmModificarArticulos : FormEx
    {
        /// <summary>Kinds of item of the price list load.</summary>
        private enum TipoArticulo
        {
            Articulo
        }

        /// <summary>
        /// Single instance handed out by GetInstance; FormClosing sets it back to null.
        /// </summary>
        private static frmModificarArticulos _instance;
        /// <summary>
        /// Set by ProcessCmdKey when Enter is pressed while a price is being edited, and cleared by
        /// CellEndEdit once read; any other way of ending the edit leaves it false, so the price is
        /// not saved.
        /// </summary>
        private bool graba_precio;
        /// <summary>
        /// Set by Escape, Up or a mouse press during an edit; while true, SelectionChanged does not
        /// move the current cell, and CellEndEdit does not move on to the next row. It is cleared
        /// in CellEndEdit or when the grid loses focus.
        /// </summary>
        private bool interrumpir_edicion;


        //Nombre de las columnas
        private static string columna_id;
        private static string columna_codigo;
        private static string columna_descripcion;
        private static string columna_rubro;
        private static string columna_marca;
        private static string columna_precio;
        /// <summary>
        /// Width given to Descripcion in CargarArticulos, kept so
        /// comprobarAnchoDescripcionScrollBar can reduce it from this base rather than from an
        /// already reduced value.
        /// </summary>
        private int ancho_columna_descripcion;

        public frmModificarArticulos()
        {
            InitializeComponent();

            dgvArticulos.SelectionChanged += new EventHandler(DgvItems_SelectionChanged);
            dgvArticulos.AllowDrop = false;
            dgvArticulos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            try
            {
                // DoubleBuffered is not public on DataGridView, so it is set through reflection;
                // any failure is ignored and the grid simply draws without it.
                Type dgvType = typeof(DataGridView);
                dgvType.InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, this.dgvArticulos, new object[] { true });
            }
            catch {}

            //Seteo el último filtro usado como el filtro por defecto
            if (!string.IsNullOrEmpty(Configuracion.filtroDefectoModificarArticulos))
            {
                // Checks the radio whose Name matches the saved default. Setting Checked here
                // raises filtro_CheckedChanged, which saves the same name again and runs
                // filtrarGrilla while the grid has no data yet.
                if (Configuracion.filtroDefectoModificarArticulos.Equals(rdbCodigoEmpieza.Name))
                {
                    this.rdbCodigoEmpieza.Checked = true;
                    this.rdbCodigoContiene.Checked = false;
                    this.rdbCodigoFinaliza.Checked = false;
                    this.rdbDescripcionContiene.Checked = false;
                    this.rdbRubroContiene.Checked = false;
                    this.rdbMarcaContiene.Checked = false;
                }
                else
                    if (Configuracion.filtroDefectoModificarArticulos.Equals(rdbCodigoContiene.Name))
                    {
                        this.rdbCodigoEmpieza.Checked = false;
                        this.rdbCodigoContiene.Checked = true;
                        this.rdbCodigoFinaliza.Checked = false;
                        this.rdbDescripcionContiene.Checked = false;
                        this.rdbRubroContiene.Checked = false;
                        this.rdbMarcaContiene.Checked = false;
                    }
                    else
                        if (Configuracion.filtroDefectoModificarArticulos.Equals(rdbCodigoFinaliza.Name))
                        {
                            this.rdbCodigoEmpieza.Checked = false;
                            this.rdbCodigoContiene.Checked = false;
                            this.rdbCodigoFinaliza.Checked = true;
                            this.rdbDescripcionContiene.Checked = false;
                            this.rdbRubroContiene.Checked = false;
                            this.rdbMarcaContiene.Checked = false;
                        }
                        else
                            if (Configuracion.filtroDefectoModificarArticulos.Equals(rdbDescripcionContiene.Name))
                            {
                                this.rdbCodigoEmpieza.Checked = false;
                                this.rdbCodigoContiene.Checked = false;
                                this.rdbCodigoFinaliza.Checked = false;
                                this.rdbDescripcionContiene.Checked = true;
                                this.rdbRubroContiene.Checked = false;
                                this.rdbMarcaContiene.Checked = false;
                            }
                            else
                                if (Configuracion.filtroDefectoModificarArticulos.Equals(rdbRubroContiene.Name))
                                {
                                    this.rdbCodigoEmpieza.Checked = false;
                                    this.rdbCodigoContiene.Checked = false;
                                    this.rdbCodigoFinaliza.Checked = false;
                                    this.rdbDescripcionContiene.Checked = false;
                                    this.rdbRubroContiene.Checked = true;
                                    this.rdbMarcaContiene.Checked = false;
                                }
                                else
                                    if (Configuracion.filtroDefectoModificarArticulos.Equals(rdbMarcaContiene.Name))
                                    {
                                        this.rdbCodigoEmpieza.Checked = false;
                                        this.rdbCodigoContiene.Checked = false;
                                        this.rdbCodigoFinaliza.Checked = false;
                                        this.rdbDescripcionContiene.Checked = false;
                                        this.rdbRubroContiene.Checked = false;
                                        this.rdbMarcaContiene.Checked = true;
                                    }
            }
        }

        /// <summary>
        /// Creates the form on the first call and returns the same object until FormClosing clears
        /// _instance.
        /// </summary>
        public static frmModificarArticulos GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmModificarArticulos();
            }
            return _instance;
        }

        /// <summary>
        /// Keeps the current cell on the Precio column whenever the row changes, so moving between
        /// rows by keyboard always lands on the editable price. It is skipped while an edit is
        /// being interrupted.
        /// </summary>
        void DgvItems_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvArticulos.CurrentRow != null)
            {
                if (!interrumpir_edicion)
                    dgvArticulos.CurrentCell = dgvArticulos.CurrentRow.Cells["Precio"];
            }
        }

        private void frmModificarArticulo_Shown(object sender, EventArgs e)
        {
            // Processes pending messages so the form paints before the possibly slow load runs.
            Application.DoEvents();
            CargarArticulos();
            txtBusqueda.Focus();
        }

        /// <summary>
        /// Returns true for keys it consumes, and otherwise lets the base class process them.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool retorna = true;

            if (keyData == Keys.Escape) //Escape
            {
                // Escape during an edit ends it without setting graba_precio, so CellEndEdit puts
                // back the stored price, and the interrupt flag stops the move to the next row.
                // Outside an edit, Escape goes to the base class.
                if (this.dgvArticulos.IsCurrentCellInEditMode)
                {
                    this.interrumpir_edicion = true;
                    bool rc = this.dgvArticulos.EndEdit();
                    this.dgvArticulos.Focus();
                }
                else
                    retorna = false;
            }
            else
                if (keyData == Keys.Up) //Flecha arriba
                {
                    // Up always counts as handled. If the grid is editing, the interrupt flag
                    // keeps CellEndEdit from moving down, and editing then starts on the row
                    // above. On the first row, nothing moves.
                    if (this.dgvArticulos.IsCurrentCellInEditMode)
                    {
                        this.interrumpir_edicion = true;
                        this.dgvArticulos.Focus();
                    }

                    if (this.dgvArticulos.SelectedRows.Count > 0)
                    {
                        int filaAnterior = this.dgvArticulos.SelectedRows[0].Index - 1;
                        if (filaAnterior >= 0)
                        {
                            this.editarPrecio(filaAnterior);
                        }
                    }
                }
                else
                    if (keyData == Keys.Enter)  //Enter
                    {
                        // Enter on a focused grid that is not editing starts editing the selected
                        // row. Enter during an edit sets graba_precio and goes on to the base
                        // class, which commits the cell so that CellEndEdit saves the price and
                        // moves on.
                        bool editar = false;
                        if (this.dgvArticulos.Focused)
                        {
                            if (this.dgvArticulos.SelectedRows.Count > 0)
                            {
                                if (!this.dgvArticulos.IsCurrentCellInEditMode)
                                {
                                    editar = true;
                                }
                            }
                        }

                        if (editar)
                        {
                            this.editarPrecio(this.dgvArticulos.SelectedRows[0].Index);
                        }
                        else
                        {
                            if (this.dgvArticulos.IsCurrentCellInEditMode)
                            {
                                this.graba_precio = true;
                            }
                            retorna = false;
                        }
                    }
                    else
                        retorna = false;

            if (retorna)
                return true;

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void CargarArticulos()
        {
            // The grid stays disabled while the table loads. If the load fails, the error is
            // logged, a message is shown, and the form closes whichever button is pressed.
            this.dgvArticulos.Enabled = false;
            try
            {
                // The (int) cast of TipoArticulo.Articulo passes 0 to the loader.
                this.dgvArticulos.DataSource = ArticuloNegocio.CargarArticulosDT(ArticuloNegocio.Cargar.PrecioLista, null, true, true, null, (int)TipoArticulo.Articulo, false, false);
            }
            catch (Exception ex)
            {
                Configuracion.GrabarLogError("Error al cargar artículos: " + ex.Message, false);
                var result = MessageBox.Show(this,"Error al cargar los artículos.","Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                this.Close();

                return;
            }
            this.dgvArticulos.Enabled = true;

            // Hidden columns get display positions from 5 upward, in the order they are met, so
            // the five shown columns keep positions 0 to 4. For example, the first two unknown
            // columns, such as Id_articulo, get 5 and 6.
            int dplay_index = 5;
            foreach (DataGridViewColumn c in this.dgvArticulos.Columns)
            {
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                string column_name = c.Name;
                switch (column_name)
                {
                    case "Codigo":
                        c.DisplayIndex = 0;
                        c.HeaderText = "Código";
                        c.Width = 100;
                        break;


                    case "Descripcion":
                        c.DisplayIndex = 1;
                        c.HeaderText = "Descripción";
                        c.Width = 400;
                        this.ancho_columna_descripcion = c.Width;
                        break;


                    case "Rubro":
                        c.DisplayIndex = 2;
                        c.HeaderText = "Rubro";
                        c.Width = 220;
                        break;


                    case "Marca":
                        c.DisplayIndex = 3;
                        c.HeaderText = "Marca";
                        c.Width = 220;
                        break;

                    // The price header takes the master price list name from configuration, and
                    // the column uses the company's numeric format. Its light yellow background
                    // marks it as the one editable column.
                    case "Precio":
                        c.DisplayIndex = 4;
                        c.HeaderText = Configuracion.ListaPrecioMaestraNombre;
                        c.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                        c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        c.Width = 80;
                        c.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
                        break;

                    default:
                        //Ocultar
                        c.DisplayIndex = dplay_index;
                        dplay_index += 1;
                        c.Visible = false;
                        break;

                }
            }
            // Runs after the widths are set, so the scroll bar correction starts from the 400
            // stored for Descripcion. It then clears the selection that binding leaves on the
            // first row.
            this.comprobarAnchoDescripcionScrollBar();
            this.deseleccionarRows();
        }

        /// <summary>
        /// Shrinks Descripcion by the width of the grid's vertical scroll bar while that bar is
        /// showing, and restores the full width when it is not. For example, a 17-pixel bar turns
        /// 400 into 383. It is called again after each filter, because the number of rows decides
        /// whether the bar appears.
        /// </summary>
        private void comprobarAnchoDescripcionScrollBar()
        {
            if (this.dgvArticulos.Columns == null || this.dgvArticulos.Columns.Count < 1)
                return;
            // The vertical scroll bar is a child control of the DataGridView, so it is found in
            // its Controls collection.
            VScrollBar scroll_bar =this.dgvArticulos.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (scroll_bar != null)
            {
                if (scroll_bar.Visible)
                {
                    this.dgvArticulos.Columns["Descripcion"].Width = (this.ancho_columna_descripcion - scroll_bar.Width);
                    return;
                }
            }
            this.dgvArticulos.Columns["Descripcion"].Width = this.ancho_columna_descripcion;
        }

        /// <summary>
        /// Selects the row, moves to its Precio cell and opens the editor. Passing true to
        /// BeginEdit selects the existing text, so typing replaces it.
        /// </summary>
        private void editarPrecio(int row)
        {
            this.dgvArticulos.Rows[row].Selected = true;
            this.dgvArticulos.CurrentCell = dgvArticulos.Rows[row].Cells["Precio"];
            bool rc = this.dgvArticulos.BeginEdit(true);
        }

        /// <summary>
        /// Focuses the grid, then unselects its selected row. MultiSelect is false, so at most one
        /// row is selected.
        /// </summary>
        private void deseleccionarRows()
        {
            this.dgvArticulos.Focus();
            if (dgvArticulos.SelectedRows.Count > 0)
            {
                this.dgvArticulos.SelectedRows[0].Selected = false;
            }
        }

        /// <summary>
        /// The casts assume the table holds Id_articulo as int and Precio as decimal. The item is
        /// read again by id, so the comparison and any reset use the stored price, not the grid's.
        /// </summary>
        private void dgvItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvArticulos["Id_articulo", e.RowIndex].Value != null)
            {
                if ((int)dgvArticulos["Id_articulo", e.RowIndex].Value > 0)
                {
                    Articulo a = new Articulo((int)dgvArticulos["Id_articulo", e.RowIndex].Value, (ListaPrecio)null, false, false, false);
                    bool grabado = false;
                    // The price is saved only after Enter and only when it is above zero and
                    // differs from the stored one; the last price date is set from dtpFecha when
                    // the check box is ticked. An unchanged price still counts as handled.
                    if (this.graba_precio)
                    {
                        this.graba_precio = false;
                        if (dgvArticulos["Precio", e.RowIndex].Value != null)
                        {
                            if ((decimal)dgvArticulos["Precio", e.RowIndex].Value > decimal.Zero)
                            {
                                if (a.Precio_venta != (decimal)dgvArticulos["Precio", e.RowIndex].Value)
                                {
                                    a.Precio_venta = (decimal)dgvArticulos["Precio", e.RowIndex].Value;
                                    if (chkActualizarFechaPrecio.Checked)
                                    {
                                        a.Ultimo_precio = dtpFecha.Value;
                                    }
                                    ArticuloNegocio.GuardarArticulo(a);
                                }
                                // Already cleared above, so an empty or zero price does not
                                // carry it over to a later edit.
                                this.graba_precio = false;
                                grabado = true;
                            }
                        }
                    }

                    // After Escape, a mouse interruption, or an empty or zero price, the cell is
                    // given back the stored price, so the grid never shows a value that was not
                    // saved.
                    if (!grabado)
                        dgvArticulos["Precio", e.RowIndex].Value = a.Precio_venta;
                }
            }

            if (this.interrumpir_edicion)
            {
                this.interrumpir_edicion = false;
                return;
            }
            // Enter moves editing on to the next row when its price is not null. For example,
            // finishing row 3 opens row 4's price. After the last row, or at a null price, the
            // selection is cleared instead.
            if (this.dgvArticulos.SelectedRows.Count > 0)
            {
                int filaSiguiente = this.dgvArticulos.SelectedRows[0].Index + 1;
                if (filaSiguiente < this.dgvArticulos.Rows.Count)
                {
                    if (dgvArticulos["Precio", filaSiguiente].Value != null)
                    {
                        editarPrecio(filaSiguiente);
                        return;
                    }

                    this.deseleccionarRows();
                }
            }
        }

        private void dgvItems_MouseClick(object sender, MouseEventArgs e)
        {
            // A click that hits no cell or header clears the selection.
            if (this.dgvArticulos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
                this.deseleccionarRows();
        }

        private void dgvItems_Leave(object sender, EventArgs e)
        {
            this.deseleccionarRows();
        }

        private void frmModificarArticulo_Click(object sender, EventArgs e)
        {
            this.deseleccionarRows();
        }

        /// <summary>
        /// A click on any data row starts editing its price. Header clicks (RowIndex -1) and clicks
        /// made during an edit are ignored.
        /// </summary>
        private void dgvItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && !this.dgvArticulos.IsCurrentCellInEditMode)
                this.editarPrecio(e.RowIndex);
        }

        /// <summary>
        /// Clicking during an edit sets the flag so the edit ends without moving to the next row.
        /// graba_precio stays false, so CellEndEdit restores the stored price.
        /// </summary>
        private void dgvItems_MouseDown(object sender, MouseEventArgs e)
        {
            if (dgvArticulos.IsCurrentCellInEditMode)
            {
                this.interrumpir_edicion = true;
            }
        }

        /// <summary>
        /// The grid reuses its editing control, so each handler is removed before it is added. This
        /// keeps one subscription per handler however many times editing starts. The block below,
        /// for numeric or percent columns, repeats the same remove-then-add and still ends with one
        /// subscription each.
        /// </summary>
        private void dgvItems_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
            e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);
            e.Control.KeyPress += new KeyPressEventHandler(ColumnaNumerica_KeyPress);
            e.Control.TextChanged += new EventHandler(dgvTextBox_TextChanged);

            if ((this.dgvArticulos.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoNumericoEmpresa)
                || (this.dgvArticulos.CurrentCell.OwningColumn.DefaultCellStyle.Format == Configuracion.FormatoPorcentual)
                )
            {
                if (e.Control != null)
                {
                    if (e.Control as TextBox != null)
                    {
                        e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                        e.Control.TextChanged -= new EventHandler(dgvTextBox_TextChanged);

                        e.Control.KeyPress += new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                        e.Control.TextChanged += new EventHandler(dgvTextBox_TextChanged);
                    }
                }
            }
        }

        private void dgvTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only digits, Backspace and Enter pass; any other character, including a decimal
        /// separator or minus sign, is discarded by marking it handled.
        /// </summary>
        private void ColumnaNumerica_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsNumber(e.KeyChar)) && (!(char.IsDigit(e.KeyChar))) && (e.KeyChar != (char)Keys.Back)
                && (e.KeyChar != (char)Keys.Enter)
                )
            {
                e.Handled = true;
                return;
            }

            if (e.KeyChar == (char)Keys.Enter)
            {
                // Enter reaches the editing text box as an Escape character instead.
                e.KeyChar = (char)Keys.Escape;
            }
        }

        /// <summary>
        /// Handling this event at all keeps the grid from showing its default error dialog when a
        /// typed value cannot be converted.
        /// </summary>
        private void dgvItems_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void frmModificarArticulo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the instance makes the next GetInstance call build a new form instead of
            // returning the closed one.
            _instance = null;
        }

        private void txtBusqueda_TextChanged(object sender, EventArgs e)
        {
            // Refilters on every keystroke and then clears the selection.
            filtrarGrilla();
            deseleccionarRows();
        }

        private void filtrarGrilla()
        {
            try
            {
                // Convert turns the field into a string so LIKE also works when the column is not
                // text.
                string tipo_campo = "System.String";
                string exp_campo = string.Empty, exp_inicio = string.Empty, exp_fin = string.Empty;

                // The radio buttons choose the field and where the % wildcards go. For example,
                // "starts with" and AB'C give Convert(Codigo, 'System.String') LIKE 'AB''C%'.
                // Single quotes in the text are doubled so they stay inside the literal.
                if (rdbCodigoEmpieza.Checked)
                {
                    exp_inicio = "'";
                    exp_fin = "%'";
                    exp_campo = "Codigo";
                }
                else if (rdbCodigoContiene.Checked)
                {
                    exp_inicio = "'%";
                    exp_fin = "%'";
                    exp_campo = "Codigo";
                }
                else if (rdbCodigoFinaliza.Checked)
                {
                    exp_inicio = "'%";
                    exp_fin = "'";
                    exp_campo = "Codigo";
                }
                else if (rdbDescripcionContiene.Checked)
                {
                    exp_inicio = "'%";
                    exp_fin = "%'";
                    exp_campo = "Descripcion";
                }
                else if (rdbRubroContiene.Checked)
                {
                    exp_inicio = "'%";
                    exp_fin = "%'";
                    exp_campo = "Rubro";
                }
                else if (rdbMarcaContiene.Checked)
                {
                    exp_inicio = "'%";
                    exp_fin = "%'";
                    exp_campo = "Marca";
                }
                // Empty text removes the filter and unselects any row. Errors from building or
                // applying the filter are shown in a message box instead of being thrown.
                if (!string.IsNullOrEmpty(txtBusqueda.Text))
                {
                    string filtro = string.Concat(new string[] { "Convert(", exp_campo, ", '", tipo_campo, "') LIKE ", exp_inicio, txtBusqueda.Text.Replace("'", "''"), exp_fin });
                    (this.dgvArticulos.DataSource as DataTable).DefaultView.RowFilter = filtro;
                }
                else if (this.dgvArticulos.DataSource != null)
                {
                    (this.dgvArticulos.DataSource as DataTable).DefaultView.RowFilter = string.Empty;
                    if (this.dgvArticulos.SelectedRows.Count > 0)
                    {
                        this.dgvArticulos.SelectedRows[0].Selected = false;
                    }
                }

                // A filter changes the row count and so whether the vertical bar shows; the
                // description width is checked again.
                comprobarAnchoDescripcionScrollBar();
            }
            catch (Exception ex)
            {
                var result = MessageBox.Show(ex.Message, "Delta Gestion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both the radio being unchecked and the one being checked raise this event, and only the
        /// checked one acts. Its Name is stored as the default that the constructor reads back,
        /// configuration is saved, and the grid is refiltered.
        /// </summary>
        private void filtro_CheckedChanged(object sender, EventArgs e)
        {
            if (sender as RadioButton != null)
            {
                RadioButton rb = (RadioButton)sender;
                if (rb.Checked == true)
                {
                    Configuracion.filtroDefectoModificarArticulos = rb.Name;
                    Configuracion.GuardarConfiguracion(0, string.Empty);
                    filtrarGrilla();
                }
            }
        }

        /// <summary>
        /// Up or Down in the search box starts editing the price of the first visible row, if any
        /// rows remain after filtering.
        /// </summary>
        private void txtBusqueda_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (this.dgvArticulos.Rows.Count > 0)
                {
                    this.editarPrecio(0);
                }
            }
        }

        private void dgvArticulos_Leave(object sender, EventArgs e)
        {
            // Clears a leftover interrupt flag when focus leaves the grid, so the next edit that
            // ends with Enter still moves to the following row.
            this.interrumpir_edicion = false;
        }

        /// <summary>
        /// The button is hidden in the designer; when shown, it displays the text that
        /// Utils.ObtenerMedidasColumnasGrilla builds from the grid's columns.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(this.dgvArticulos.Columns));
        }

        /// <summary>
        /// Disposes the designer's component container when it exists, then lets the base form
        /// release the rest.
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

        #region Codigo generado por el Diseñador de Windows Forms

        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModificarArticulos));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvArticulos = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkActualizarFechaPrecio = new System.Windows.Forms.CheckBox();
            this.dtpFecha = new System.Windows.Forms.DateTimePicker();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.rdbMarcaContiene = new System.Windows.Forms.RadioButton();
            this.rdbRubroContiene = new System.Windows.Forms.RadioButton();
            this.rdbCodigoFinaliza = new System.Windows.Forms.RadioButton();
            this.rdbCodigoContiene = new System.Windows.Forms.RadioButton();
            this.rdbCodigoEmpieza = new System.Windows.Forms.RadioButton();
            this.rdbDescripcionContiene = new System.Windows.Forms.RadioButton();
            this.txtBusqueda = new DeltaGestion.TextBoxEx();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvArticulos);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 12F);
            this.groupBox1.Location = new System.Drawing.Point(4, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(969, 764);
            this.groupBox1.TabIndex = 66;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Artículos";
            // 
            // dgvArticulos
            // 
            this.dgvArticulos.AllowUserToAddRows = false;
            this.dgvArticulos.AllowUserToDeleteRows = false;
            this.dgvArticulos.AllowUserToResizeColumns = false;
            this.dgvArticulos.AllowUserToResizeRows = false;
            this.dgvArticulos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dgvArticulos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvArticulos.Location = new System.Drawing.Point(8, 15);
            this.dgvArticulos.MultiSelect = false;
            this.dgvArticulos.Name = "dgvArticulos";
            this.dgvArticulos.RowHeadersVisible = false;
            this.dgvArticulos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvArticulos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvArticulos.Size = new System.Drawing.Size(954, 739);
            this.dgvArticulos.TabIndex = 65;
            this.dgvArticulos.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItems_CellClick);
            this.dgvArticulos.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItems_CellEndEdit);
            this.dgvArticulos.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvItems_DataError);
            this.dgvArticulos.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvItems_EditingControlShowing);
            this.dgvArticulos.Leave += new System.EventHandler(this.dgvArticulos_Leave);
            this.dgvArticulos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvItems_MouseClick);
            this.dgvArticulos.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvItems_MouseDown);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.btnColumnsWidth);
            this.groupBox2.Controls.Add(this.rdbMarcaContiene);
            this.groupBox2.Controls.Add(this.rdbRubroContiene);
            this.groupBox2.Controls.Add(this.rdbCodigoFinaliza);
            this.groupBox2.Controls.Add(this.rdbCodigoContiene);
            this.groupBox2.Controls.Add(this.rdbCodigoEmpieza);
            this.groupBox2.Controls.Add(this.rdbDescripcionContiene);
            this.groupBox2.Controls.Add(this.txtBusqueda);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(4, 764);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(969, 114);
            this.groupBox2.TabIndex = 69;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Búsqueda (* Búsqueda rápida por F5 )";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkActualizarFechaPrecio);
            this.groupBox3.Controls.Add(this.dtpFecha);
            this.groupBox3.Location = new System.Drawing.Point(502, 79);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(456, 32);
            this.groupBox3.TabIndex = 69;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Fecha actialización precios";
            // 
            // chkActualizarFechaPrecio
            // 
            this.chkActualizarFechaPrecio.AutoSize = true;
            this.chkActualizarFechaPrecio.Checked = true;
            this.chkActualizarFechaPrecio.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActualizarFechaPrecio.Location = new System.Drawing.Point(9, 11);
            this.chkActualizarFechaPrecio.Name = "chkActualizarFechaPrecio";
            this.chkActualizarFechaPrecio.Size = new System.Drawing.Size(184, 18);
            this.chkActualizarFechaPrecio.TabIndex = 65;
            this.chkActualizarFechaPrecio.Text = "Actualizar al grabar precios";
            this.chkActualizarFechaPrecio.UseVisualStyleBackColor = true;
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFecha.Location = new System.Drawing.Point(199, 9);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new System.Drawing.Size(247, 21);
            this.dtpFecha.TabIndex = 64;
            this.dtpFecha.Tag = "Fecha";
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(862, 15);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(96, 59);
            this.btnColumnsWidth.TabIndex = 68;
            this.btnColumnsWidth.TabStop = false;
            this.btnColumnsWidth.Text = "Color grilla";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // rdbMarcaContiene
            // 
            this.rdbMarcaContiene.AutoSize = true;
            this.rdbMarcaContiene.Location = new System.Drawing.Point(502, 16);
            this.rdbMarcaContiene.Name = "rdbMarcaContiene";
            this.rdbMarcaContiene.Size = new System.Drawing.Size(175, 24);
            this.rdbMarcaContiene.TabIndex = 6;
            this.rdbMarcaContiene.Text = "En marca contiene";
            this.rdbMarcaContiene.UseVisualStyleBackColor = true;
            this.rdbMarcaContiene.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbRubroContiene
            // 
            this.rdbRubroContiene.AutoSize = true;
            this.rdbRubroContiene.Location = new System.Drawing.Point(502, 41);
            this.rdbRubroContiene.Name = "rdbRubroContiene";
            this.rdbRubroContiene.Size = new System.Drawing.Size(189, 24);
            this.rdbRubroContiene.TabIndex = 5;
            this.rdbRubroContiene.Text = "En rubro contiene";
            this.rdbRubroContiene.UseVisualStyleBackColor = true;
            this.rdbRubroContiene.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbCodigoFinaliza
            // 
            this.rdbCodigoFinaliza.AutoSize = true;
            this.rdbCodigoFinaliza.Location = new System.Drawing.Point(291, 66);
            this.rdbCodigoFinaliza.Name = "rdbCodigoFinaliza";
            this.rdbCodigoFinaliza.Size = new System.Drawing.Size(205, 24);
            this.rdbCodigoFinaliza.TabIndex = 3;
            this.rdbCodigoFinaliza.Text = "En código/cod.barra finaliza";
            this.rdbCodigoFinaliza.UseVisualStyleBackColor = true;
            this.rdbCodigoFinaliza.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbCodigoContiene
            // 
            this.rdbCodigoContiene.AutoSize = true;
            this.rdbCodigoContiene.Location = new System.Drawing.Point(291, 41);
            this.rdbCodigoContiene.Name = "rdbCodigoContiene";
            this.rdbCodigoContiene.Size = new System.Drawing.Size(217, 24);
            this.rdbCodigoContiene.TabIndex = 1;
            this.rdbCodigoContiene.Text = "En código/cod.barra contiene";
            this.rdbCodigoContiene.UseVisualStyleBackColor = true;
            this.rdbCodigoContiene.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbCodigoEmpieza
            // 
            this.rdbCodigoEmpieza.AutoSize = true;
            this.rdbCodigoEmpieza.Checked = true;
            this.rdbCodigoEmpieza.Location = new System.Drawing.Point(291, 16);
            this.rdbCodigoEmpieza.Name = "rdbCodigoEmpieza";
            this.rdbCodigoEmpieza.Size = new System.Drawing.Size(201, 24);
            this.rdbCodigoEmpieza.TabIndex = 0;
            this.rdbCodigoEmpieza.TabStop = true;
            this.rdbCodigoEmpieza.Text = "En código/cod.barra inicia";
            this.rdbCodigoEmpieza.UseVisualStyleBackColor = true;
            this.rdbCodigoEmpieza.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbDescripcionContiene
            // 
            this.rdbDescripcionContiene.AutoSize = true;
            this.rdbDescripcionContiene.Location = new System.Drawing.Point(291, 91);
            this.rdbDescripcionContiene.Name = "rdbDescripcionContiene";
            this.rdbDescripcionContiene.Size = new System.Drawing.Size(217, 24);
            this.rdbDescripcionContiene.TabIndex = 4;
            this.rdbDescripcionContiene.Text = "En descripción contiene";
            this.rdbDescripcionContiene.UseVisualStyleBackColor = true;
            this.rdbDescripcionContiene.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // txtBusqueda
            // 
            this.txtBusqueda.LastControlForm = false;
            this.txtBusqueda.Location = new System.Drawing.Point(8, 16);
            this.txtBusqueda.Name = "txtBusqueda";
            this.txtBusqueda.Size = new System.Drawing.Size(256, 29);
            this.txtBusqueda.TabIndex = 2;
            this.txtBusqueda.TextChanged += new System.EventHandler(this.txtBusqueda_TextChanged);
            this.txtBusqueda.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBusqueda_KeyUp);
            // 
            // frmModificarArticulo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(974, 877);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModificarArticulo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MODIFICACIÓN DE ARTICULOS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmModificarArticulo_FormClosing);
            this.Shown += new System.EventHandler(this.frmModificarArticulo_Shown);
            this.Click += new System.EventHandler(this.frmModificarArticulo_Click);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        

        private DataGridView dgvArticulos;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdbCodigoEmpieza;
        private System.Windows.Forms.RadioButton rdbDescripcionContiene;
        private TextBoxEx txtBusqueda;
        private System.Windows.Forms.RadioButton rdbCodigoFinaliza;
        private System.Windows.Forms.RadioButton rdbCodigoContiene;
        private System.Windows.Forms.RadioButton rdbMarcaContiene;
        private System.Windows.Forms.RadioButton rdbRubroContiene;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkActualizarFechaPrecio;
        private System.Windows.Forms.DateTimePicker dtpFecha;
    }
}
