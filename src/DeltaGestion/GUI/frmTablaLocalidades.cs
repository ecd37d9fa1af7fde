/*
 * Shows one window at a time that lists localities (postal code, name and province) in a grid, and
 * lets the user add, delete and edit them in place. When the form is shown, it loads the shared
 * locality and province data through DatosGenerales, then binds the grid from
 * TablasGeneralesNegocio. Each add or delete calls the business layer, reloads the shared
 * localities and then rebinds the grid. A double-click starts an edit, and each finished cell edit
 * saves the whole row. GetInstance and FormClosing share _instance, and each move of the form
 * pulls it back inside margins of the screen's working area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public class frmTablaLocalidades : FormEx
    {
        /// <summary>
        /// Holds the form that GetInstance hands out. It is null before the first call and again
        /// once FormClosing runs, so the next call builds a new form.
        /// </summary>
        private static frmTablaLocalidades _instance;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Button btnAgregar;
        private Button btnEliminar;
        private GroupBox groupBox3;
        private GroupBox groupBox2;
        private TextBoxEx txtLocalidad;
        private GroupBox gbxCDC;
        private DataGridView dgvLocalidades;
        private GroupBox groupBox4;
        private TextBoxEx txtCodPost;
        private ComboBoxEx cmbProvincia;
        public frmTablaLocalidades()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Creates the form on the first call and then returns that same object until FormClosing
        /// clears _instance.
        /// </summary>
        public static frmTablaLocalidades GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmTablaLocalidades();
            }
            return _instance;
        }
        private void frmTablaLocalidades_Move(object sender, EventArgs e)
        {
            VerificarPosicion();
        }
        /// <summary>
        /// Runs four checks in order: right, left, bottom, top. Location is read again before each
        /// check because an earlier one may have moved the form. Each check fires at a 150 pixel
        /// margin but places the form at 155, so a corrected form is 5 pixels clear of the
        /// threshold. Setting Location raises Move, which calls this method again; the second pass
        /// finds nothing to change. The thresholds for the left and top edges are absolute screen
        /// coordinates.
        /// </summary>
        private void VerificarPosicion()
        {
            Point ubicacion = Location;
            int coordenada_X = ubicacion.X;

            Size tamaño = Size;

            Point nuevaPosicion = new Point();
            // The form may overhang the right edge by up to 150 pixels. With width 676 and right
            // edge 1920, X = 1390 gives 1916, which is not moved, while X = 1400 gives 1926, which
            // is moved.
            if (coordenada_X + tamaño.Width - 150 > Screen.FromControl(this).WorkingArea.Right)
            {
                // The right edge is put 155 pixels inside the working area, as the left edge is
                // put at 155. With a working area right edge of 1920 and a width of 676, the new
                // X is 1920 - 676 - 155 = 1089.
                int posicion = Screen.FromControl(this).WorkingArea.Right - Width - 155;
                ubicacion = Location;
                nuevaPosicion = new Point(posicion, ubicacion.Y);
                Location = nuevaPosicion;
            }

            ubicacion = Location;
            Point posi = new Point();
            //Verifico posicion de Inicio Horizontal
            if (ubicacion.X < 150)
            {
                // A left edge below 150, such as X = -40 after dragging, becomes 155. This check
                // runs after the right-edge check, so when the form is too wide for both margins,
                // the left edge wins and stays at 155.
                int posicion = 155;
                ubicacion = Location;
                posi = new Point(posicion, ubicacion.Y);
                Location = posi;
            }

            ubicacion = Location;
            int coordenada_Y = ubicacion.Y;

            // Size is read again so the bottom check uses the current height alongside the Y that
            // may have just changed.
            tamaño = Size;

            //Verifico posicion de Final Vertical
            if (coordenada_Y + tamaño.Height - 150 > Screen.FromControl(this).WorkingArea.Bottom)
            {
                ubicacion = Location;
                // This works the same way as the right-edge case, using Height and the working
                // area bottom.
                int posicion = Screen.FromControl(this).WorkingArea.Bottom - Height - 155;
                nuevaPosicion = new Point(ubicacion.X, posicion);
                Location = nuevaPosicion;
            }

            ubicacion = Location;
            //Verifico posicion de Inicio Vertical
            if (ubicacion.Y < 150)
            {
                ubicacion = Location;
                // As the left edge, the top is put at 155, inside the bottom margin of any working
                // area taller than the form, so the two checks do not move it back and forth.
                int posicion = 155;
                posi = new Point(ubicacion.X, posicion);
                Location = posi;
            }
        }
        /// <summary>
        /// Shown fires once per form object, so the data loads once per instance; reopening after a
        /// close gets a new instance and loads again. The shared data is loaded before the grid is
        /// bound.
        /// </summary>
        private void frmTablaLocalidades_Shown(object sender, EventArgs e)
        {
            DatosGenerales.CargarLocalidades_Y_Provincias();
            CargarLocalidades();
            Focus();
        }
        /// <summary>
        /// Rebinds the grid. Only Cp, Nombre and Provincia stay visible; every other column
        /// is hidden, but it can still be read by name, for example Id and IdProvincia.
        /// </summary>
        private void CargarLocalidades()
        {
            // Replacing DataSource lets the grid generate its columns again, so the header and
            // visibility loop below has to run after every rebind.
            dgvLocalidades.DataSource = TablasGeneralesNegocio.ObtenerLocalidadesTabla();
            foreach (DataGridViewColumn columna in dgvLocalidades.Columns)
            {
                string nombreColumna = columna.Name;
                switch (nombreColumna)
                {
                    case "Cp":
                        columna.HeaderText = "Cód. Postal";
                        columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                        break;
                    case "Nombre":
                        columna.HeaderText = "Localidad";
                        columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                        break;
                    case "Provincia":
                        columna.HeaderText = "Provincia";
                        columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                        break;
                    default:
                        columna.Visible = false;
                        break;
                }
            }

            // Binding can leave the first row selected. Clearing it means Delete shows the "must
            // select" message until the user picks a row.
            foreach (DataGridViewRow fila in dgvLocalidades.Rows)
            {
                fila.Selected = false;
            }
        }
        /// <summary>
        /// Arrow keys move the single selected row and wrap around at both ends. Handled suppresses
        /// the grid's own movement. With zero rows nothing happens.
        /// </summary>
        private void dgvLocalidades_KeyDown(object sender, KeyEventArgs e)
        {
            // With 5 rows and row 4 selected, Down wraps to row 0. With row 0 selected, Up wraps
            // to row 4. With nothing selected, Down picks the first row and Up picks the last.
            if (e.KeyCode == Keys.Down)
            {
                e.Handled = true;
                if (dgvLocalidades.Rows.Count == (0))
                    return;
                if (dgvLocalidades.SelectedRows.Count == (0))
                    dgvLocalidades.Rows[0].Selected = true;
                else if (dgvLocalidades.SelectedRows[0].Index + 1 == dgvLocalidades.Rows.Count)
                    dgvLocalidades.Rows[0].Selected = true;
                else
                    dgvLocalidades.Rows[dgvLocalidades.SelectedRows[0].Index + 1].Selected = true;
            }
            else if (e.KeyCode == Keys.Up)
            {
                e.Handled = true;
                if (dgvLocalidades.Rows.Count == (0))
                    return;
                if (dgvLocalidades.SelectedRows.Count == (0))
                    dgvLocalidades.Rows[dgvLocalidades.Rows.Count - 1].Selected = true;
                else if (dgvLocalidades.SelectedRows[0].Index == (0))
                    dgvLocalidades.Rows[dgvLocalidades.Rows.Count - 1].Selected = true;
                else
                    dgvLocalidades.Rows[dgvLocalidades.SelectedRows[0].Index - 1].Selected = true;
            }
        }
        private void frmTablaLocalidades_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the shared reference makes GetInstance build a fresh form after this one
            // closes.
            _instance = null;
        }
        private void dgvLocalidades_MouseClick(object sender, MouseEventArgs e)
        {
            // A click whose hit test lands on no row (a header or the empty area below the rows)
            // gives RowIndex -1 and clears the selection.
            if (dgvLocalidades.HitTest(e.X, e.Y).RowIndex == -1)
            {
                foreach (DataGridViewRow Fila in dgvLocalidades.SelectedRows)
                    Fila.Selected = false;
            }
        }        
        /// <summary>
        /// Only the name is required; the postal code is taken from its box, and cmbProvincia is
        /// not used here. After inserting, the shared data is reloaded and then the
        /// grid, in that order.
        /// </summary>
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            // Nombre keeps its default when the box is empty, and the check below uses that to
            // decide whether to insert. The postal code is sent as typed, including an empty
            // string.
            Objetos.Localidad localidad = new Objetos.Localidad();
            if (!string.IsNullOrEmpty(txtLocalidad.Text))
                localidad.Nombre = txtLocalidad.Text;
            localidad.Cp = txtCodPost.Text;

            if (!string.IsNullOrEmpty(localidad.Nombre))
            {
                TablasGeneralesNegocio.InsertarLocalidad(localidad);
                txtLocalidad.Text = string.Empty;
                txtCodPost.Text = string.Empty;
                // Only the localities are reloaded here, not the provinces, and the grid is
                // rebound after them so it reads the new list.
                DatosGenerales.CargarLocalidades();
                CargarLocalidades();
            }
            else
            {
                DialogResult MsjInf = MessageBox.Show("Los datos no pueden quedar vacios.", "Delta Gestion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }        
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            eliminar();
        }
        /// <summary>
        /// Deletes the single selected row after confirmation. For a row with name "Centro" and
        /// province "Este", the prompt ends in "¿Centro - Este?". Each part is left out when its
        /// cell is null or empty.
        /// </summary>
        private void eliminar()
        {
            if (dgvLocalidades.SelectedRows.Count > 0)
            {
                string textoNombre=string.Empty;
                string textoProvincia= string.Empty;
                if (dgvLocalidades.SelectedRows[0].Cells["Nombre"].Value != null)
                {
                    if (!string.IsNullOrEmpty(dgvLocalidades.SelectedRows[0].Cells["Nombre"].Value.ToString()))
                    {
                        textoNombre = "¿" + dgvLocalidades.SelectedRows[0].Cells["Nombre"].Value.ToString();
                    }
                }
                if (dgvLocalidades.SelectedRows[0].Cells["Provincia"].Value != null)
                {
                    if (!string.IsNullOrEmpty(dgvLocalidades.SelectedRows[0].Cells["Provincia"].Value.ToString()))
                    {
                        textoProvincia = " - " + dgvLocalidades.SelectedRows[0].Cells["Provincia"].Value.ToString() + "?";
                    }
                }
                DialogResult Resp = MessageBox.Show("¿Esta seguro que desea eliminar el registro Seleccionado? \n" + textoNombre + textoProvincia, "Delta Gestion", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (Resp == DialogResult.OK)
                {
                    // Only Id is sent, so the Id cell must hold a boxed int or the cast throws.
                    // Shared data is reloaded before the grid, as in btnAgregar_Click.
                    TablasGeneralesNegocio.EliminarLocalidad(new Objetos.Localidad
                    {
                        Id = (int)dgvLocalidades.SelectedRows[0].Cells["Id"].Value
                    });
                    DatosGenerales.CargarLocalidades();
                    CargarLocalidades();
                }
            }
            else
            {
                DialogResult MsjInf = MessageBox.Show("¡¡ Debe seleccionar el Registro !!", "Delta Gestion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }        
        
        /// <summary>
        /// Because the grid's EditMode is EditProgrammatically, this double-click is what opens a
        /// cell for editing. BeginEdit(true) selects the cell's whole text.
        /// </summary>
        private void dgvLocalidades_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { dgvLocalidades.BeginEdit(true); }

        /// <summary>
        /// The grid can reuse one editing control across cells, so the filter is removed first.
        /// Without that step, a text column edited after column 2 or 3 would keep the numeric
        /// filter, and the handler would be attached more than once. Columns are chosen by
        /// position, not by name.
        /// </summary>
        private void dgvLocalidades_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
            if (this.dgvLocalidades.CurrentCell.ColumnIndex == 2 || this.dgvLocalidades.CurrentCell.ColumnIndex == 3)
            {
                if (e.Control != null)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(ColumnaNumerica_KeyPress);
                }
            }
        }
        /// <summary>
        /// Digits, control keys such as Backspace, and the comma pass through. A '.' is swapped for
        /// ',' and left unhandled, so typing "12.5" shows "12,5". Every other key is swallowed.
        /// </summary>
        private void ColumnaNumerica_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || (e.KeyChar == ','))
            {
                e.Handled = false;
            }
            else if (e.KeyChar == '.')
            {
                e.KeyChar = ',';
            }
            else
            {
                e.Handled = true;
            }
        }
        private void coloresEdicion(bool estado)
        {
            if (estado)
            {
                this.dgvLocalidades.DefaultCellStyle.SelectionBackColor = Objetos.Parametros.ColorEditarFilaTabla;
                this.dgvLocalidades.DefaultCellStyle.SelectionForeColor = Objetos.Parametros.ColorEditarLetraTabla;
                return;
            }

            this.dgvLocalidades.DefaultCellStyle.SelectionBackColor = Objetos.Parametros.ColorBackSeleccionTabla;
            this.dgvLocalidades.DefaultCellStyle.SelectionForeColor = Objetos.Parametros.ColorLetraSeleccionTabla;
        }

        /// <summary>
        /// Saves the whole row after any cell edit. Id must hold an int; a row with no province or
        /// postal code (DBNull) saves none. A DBNull name makes its string cast throw.
        /// </summary>
        private void dgvLocalidades_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Provincia is set only when IdProvincia holds a boxed short; any other value,
            // including a boxed int, leaves it null. The Provincia object carries only its id. The
            // save runs after every ended edit, even when the value did not change.
            TablasGeneralesNegocio.ActualizarLocalidad(new Objetos.Localidad
            {
                Id = (int)dgvLocalidades.Rows[e.RowIndex].Cells["Id"].Value,
                Provincia = dgvLocalidades.Rows[e.RowIndex].Cells["IdProvincia"].Value is short id_provincia ? new Objetos.Provincia(id_provincia) : null,
                Nombre = (string)dgvLocalidades.Rows[e.RowIndex].Cells["Nombre"].Value,
                Cp = dgvLocalidades.Rows[e.RowIndex].Cells["Cp"].Value as string
            });
        }

        /// <summary>
        /// Releases the designer's component container, if one was created, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with drawing suspended and resumes it at the end. The grid takes no
        /// user-added or user-deleted rows, selects one full row at a time and shows no row
        /// headers. This method also attaches the Shown, Move and FormClosing handlers and the
        /// grid's double-click, edit-end and editing-control handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTablaLocalidades));
            this.btnEliminar = new Button();
            this.btnAgregar = new Button();
            this.groupBox1 = new GroupBox();
            this.dgvLocalidades = new DataGridView();
            this.groupBox3 = new GroupBox();
            this.groupBox4 = new GroupBox();
            this.txtCodPost = new TextBoxEx();
            this.groupBox2 = new GroupBox();
            this.txtLocalidad = new TextBoxEx();
            this.gbxCDC = new GroupBox();
            this.cmbProvincia = new ComboBoxEx();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLocalidades)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbxCDC.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEliminar
            // 
            this.btnEliminar.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnEliminar.Image = Properties.Resources.eliminar32x32;
            this.btnEliminar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnEliminar.Location = new Point(542, 442);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Padding = new Padding(3, 0, 3, 0);
            this.btnEliminar.Size = new Size(106, 50);
            this.btnEliminar.TabIndex = 1;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.TextAlign = ContentAlignment.MiddleRight;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new EventHandler(this.btnEliminar_Click);
            // 
            // btnAgregar
            // 
            this.btnAgregar.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnAgregar.Image = Properties.Resources.agregar32x32;
            this.btnAgregar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAgregar.Location = new Point(524, 24);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Padding = new Padding(3, 0, 3, 0);
            this.btnAgregar.Size = new Size(106, 50);
            this.btnAgregar.TabIndex = 3;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.TextAlign = ContentAlignment.MiddleRight;
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new EventHandler(this.btnAgregar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvLocalidades);
            this.groupBox1.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.groupBox1.Location = new Point(12, 96);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(636, 340);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // dgvLocalidades
            // 
            this.dgvLocalidades.AllowUserToAddRows = false;
            this.dgvLocalidades.AllowUserToDeleteRows = false;
            this.dgvLocalidades.AllowUserToResizeColumns = false;
            this.dgvLocalidades.AllowUserToResizeRows = false;
            this.dgvLocalidades.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLocalidades.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvLocalidades.Location = new Point(6, 19);
            this.dgvLocalidades.MultiSelect = false;
            this.dgvLocalidades.Name = "dgvLocalidades";
            this.dgvLocalidades.RowHeadersVisible = false;
            this.dgvLocalidades.ScrollBars = ScrollBars.Vertical;
            this.dgvLocalidades.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvLocalidades.Size = new Size(624, 315);
            this.dgvLocalidades.TabIndex = 0;
            this.dgvLocalidades.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvLocalidades_CellDoubleClick);
            this.dgvLocalidades.CellEndEdit += new DataGridViewCellEventHandler(this.dgvLocalidades_CellEndEdit);
            this.dgvLocalidades.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dgvLocalidades_EditingControlShowing);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.gbxCDC);
            this.groupBox3.Controls.Add(this.btnAgregar);
            this.groupBox3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new Point(12, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(636, 84);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Nueva Localidad";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtCodPost);
            this.groupBox4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new Point(6, 22);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(110, 52);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Cód. Postal";
            // 
            // txtCodPost
            // 
            this.txtCodPost.IsDecimalNumeric = false;
            this.txtCodPost.Location = new Point(6, 20);
            this.txtCodPost.Multiline = false;
            this.txtCodPost.Name = "txtCodPost";
            this.txtCodPost.Size = new Size(98, 20);
            this.txtCodPost.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtLocalidad);
            this.groupBox2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new Point(122, 22);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(230, 52);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Nombre";
            // 
            // txtLocalidad
            // 
            this.txtLocalidad.IsDecimalNumeric = false;
            this.txtLocalidad.Location = new Point(6, 20);
            this.txtLocalidad.Multiline = false;
            this.txtLocalidad.Name = "txtLocalidad";
            this.txtLocalidad.Size = new Size(218, 20);
            this.txtLocalidad.TabIndex = 0;
            // 
            // gbxCDC
            // 
            this.gbxCDC.Controls.Add(this.cmbProvincia);
            this.gbxCDC.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gbxCDC.Location = new Point(358, 22);
            this.gbxCDC.Name = "gbxCDC";
            this.gbxCDC.Size = new Size(160, 52);
            this.gbxCDC.TabIndex = 2;
            this.gbxCDC.TabStop = false;
            this.gbxCDC.Text = "Provincia";
            // 
            // cmbProvincia
            // 
            this.cmbProvincia.CancelKeys = false;
            this.cmbProvincia.FormattingEnabled = true;
            this.cmbProvincia.Location = new Point(6, 20);
            this.cmbProvincia.Name = "cmbProvincia";
            this.cmbProvincia.Size = new Size(148, 21);
            this.cmbProvincia.TabIndex = 0;
            // 
            // frmTablaLocalidades
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(660, 500);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTablaLocalidades";
            this.Text = "Tabla de Localidades";
            this.FormClosing += new FormClosingEventHandler(this.frmTablaLocalidades_FormClosing);
            this.Shown += new EventHandler(this.frmTablaLocalidades_Shown);
            this.Move += new EventHandler(this.frmTablaLocalidades_Move);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLocalidades)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbxCDC.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
