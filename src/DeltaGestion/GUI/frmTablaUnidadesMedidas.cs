/*
 * Shows the units of measure from TablasGeneralesNegocio in a grid where only Nombre and Factor
 * are visible, and lets the user add, delete or edit a unit in place. Adding reads the two text
 * boxes, and deleting asks for confirmation first. After each insert or delete,
 * DatosGenerales.CargarUnidadesMedida reloads the shared data before the grid is rebound, while
 * cell edits are saved row by row when editing ends. GetInstance hands out a single form that
 * FormClosing clears, so the next call builds a new one. Moving the window keeps it inside its MDI
 * parent, so MdiParent must be set before the form moves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public class frmTablaUnidadesMedidas : FormEx
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private TextBoxEx txtFactor;
        private System.Windows.Forms.GroupBox gbxCDC;
        private TextBoxEx txtNombre;
        private System.Windows.Forms.DataGridView dgvUnidadesMedidas;

        /////////////
        // Formulario
        /////////////

        public frmTablaUnidadesMedidas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The shared form returned by GetInstance; set back to null on closing so a closed,
        /// disposed form is never handed out again.
        /// </summary>
        static frmTablaUnidadesMedidas _instance;
        public static frmTablaUnidadesMedidas GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmTablaUnidadesMedidas();
            }
            return _instance;
        }

        private void frmTablaUnidadesMedidas_Move(object sender, EventArgs e)
        {
            VerificarPosicion();
        }

        /// <summary>
        /// Clamps the form inside the MDI parent with a small margin. For example, with a parent
        /// 800 wide, a form 434 wide and X at 400, 400+434-20 = 814 &gt; 800, so X becomes
        /// 800-434-25 = 341. The right-edge check runs before the left-edge check, so a form wider
        /// than its parent ends up at X = 0.
        /// </summary>
        private void VerificarPosicion()
        {
            if (Location.X + Size.Width - 20 > MdiParent.Width)
            {
                int ancho = MdiParent.Width - Width - 25;
                Location = new Point(ancho, Location.Y);
            }

            if (Location.X < 0)
            {
                int ancho = 0;
                Location = new Point(ancho, Location.Y);
            }

            if (Location.Y + Size.Height - 70 > MdiParent.Height)
            {
                Location = new Point(Location.X, MdiParent.Height - Height - 75);
            }

            if (Location.Y < 0)
            {
                Location = new Point(Location.X, 0);
            }
        }

        private void frmTablaUnidadesMedidas_Shown(object sender, EventArgs e)
        {
            // Processes pending window messages so the form finishes painting before the data load
            // runs.
            Application.DoEvents();

            CargarUnidadesMedidas();

            this.Focus();
            txtNombre.Focus();
        }

        private void CargarUnidadesMedidas()
        {
            dgvUnidadesMedidas.AllowUserToAddRows = false;
            dgvUnidadesMedidas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvUnidadesMedidas.AllowUserToResizeColumns = false;
            // Binding generates the columns from the data source, so the loop below has to style
            // them again after every reload.
            dgvUnidadesMedidas.DataSource = TablasGeneralesNegocio.ObtenerTablaUnidadesMedidas();
            foreach (DataGridViewColumn col in dgvUnidadesMedidas.Columns)
            {
                string nombreColumna = col.Name;
                if (nombreColumna.Equals("Nombre"))
                {
                    col.HeaderText = "Descripción";
                    col.Width = 200;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                else if (nombreColumna.Equals("Factor"))
                {
                    col.HeaderText = "Factor";
                    col.Width = 100;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // The format is the company's numeric format; EditingControlShowing only
                    // attaches the key filter when this format is N2 or N4.
                    col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                }
                else
                {
                    // Every column other than Nombre and Factor is hidden, including Id, which
                    // eliminar and CellEndEdit still read from the row.
                    col.Visible = false;
                }
            }

            // Clears the row that binding selects by default, so nothing counts as selected until
            // the user picks a row.
            foreach (DataGridViewRow row in dgvUnidadesMedidas.Rows)
            {
                row.Selected = false;
            }
        }

        /// <summary>
        /// Tab moves the selection down and wraps to the top; Enter moves it up and wraps to the
        /// bottom. With no rows nothing happens.
        /// </summary>
        private void dgvUnidadesMedidas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                e.SuppressKeyPress = true;
                if (dgvUnidadesMedidas.Rows.Count == 0)
                    return;
                if (dgvUnidadesMedidas.SelectedRows.Count == 0)
                {
                    dgvUnidadesMedidas.Rows[0].Selected = true;
                }
                else
                {
                    // SelectedRows[0] is treated as the current row; being on the last index wraps
                    // to row 0.
                    if (dgvUnidadesMedidas.SelectedRows[0].Index + 1 == dgvUnidadesMedidas.Rows.Count)
                    {
                        dgvUnidadesMedidas.Rows[0].Selected = true;
                    }
                    else
                    {
                        dgvUnidadesMedidas.Rows[dgvUnidadesMedidas.SelectedRows[0].Index + 1].Selected = true;
                    }
                }
            }
            else if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                if (dgvUnidadesMedidas.Rows.Count == 0)
                    return;
                if (dgvUnidadesMedidas.SelectedRows.Count == 0)
                {
                    dgvUnidadesMedidas.Rows[dgvUnidadesMedidas.Rows.Count - 1].Selected = true;
                }
                else
                {
                    if (dgvUnidadesMedidas.SelectedRows[0].Index == 0)
                    {
                        dgvUnidadesMedidas.Rows[dgvUnidadesMedidas.Rows.Count - 1].Selected = true;
                    }
                    else
                    {
                        dgvUnidadesMedidas.Rows[dgvUnidadesMedidas.SelectedRows[0].Index - 1].Selected = true;
                    }
                }
            }
        }

        private void frmTablaUnidadesMedidas_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void dgvUnidadesMedidas_MouseClick(object sender, MouseEventArgs e)
        {
            // si no se hizo clic sobre alguna celda deseleccionar todas las filas
            if (dgvUnidadesMedidas.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                foreach (DataGridViewRow row in dgvUnidadesMedidas.Rows)
                    row.Selected = false;
            }
        }

        /// <summary>
        /// Método para agregar una nueva URE en la tabla.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            agregar();
        }

        private void agregar()
        {
            UnidadMedida unidadMedida = new UnidadMedida();
            decimal factor;
            // Factor is only set when the text parses under the current culture and is not zero.
            // For "0" or "abc", the UnidadMedida keeps its default Factor.
            if (Decimal.TryParse(txtFactor.Text, out factor) && factor != 0)
                unidadMedida.Factor = factor;

            // Only a null or empty name is rejected; whitespace such as "  " still passes and is
            // inserted.
            if (!String.IsNullOrEmpty(txtNombre.Text))
                unidadMedida.Nombre = txtNombre.Text;

            if (!String.IsNullOrEmpty(unidadMedida.Nombre))
            {
                // Order matters: insert, clear the inputs, reload the shared units so other
                // screens see the change, then rebind this grid.
                TablasGeneralesNegocio.InsertarUnidadMedida(unidadMedida);
                txtNombre.Text = String.Empty;
                txtFactor.Text = String.Empty;
                DatosGenerales.CargarUnidadesMedida();
                CargarUnidadesMedidas();
            }
            else
            {
                MessageBox.Show("Ingrese algún valor en la nueva URE", "Nueva URE", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Focus returns to the name box on both success and warning, ready for the next entry.
            txtNombre.Focus();
        }

        /// <summary>
        /// Método para eliminar la URE seleccionada.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            eliminar();
        }

        private void eliminar()
        {
            if (dgvUnidadesMedidas.SelectedRows.Count > 0)
            {
                string names = String.Empty;
                // When the row has a name, the confirmation text gains a note and that name;
                // otherwise the plain question is shown.
                if (dgvUnidadesMedidas.SelectedRows[0].Cells["Nombre"].Value != null)
                {
                    if (!String.IsNullOrEmpty(dgvUnidadesMedidas.SelectedRows[0].Cells["Nombre"].Value.ToString()))
                        names = String.Format("\n(No se puede eliminar una unidad de medida que utilice un comprobante eliminado)\n{0}", dgvUnidadesMedidas.SelectedRows[0].Cells["Nombre"].Value.ToString());
                }

                if (MessageBox.Show("¿Desea eliminar la/s Unidad/es de Medida seleccionada/s?" + names, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Only SelectedRows[0] is deleted. The hidden Id cell is unboxed as short, so
                    // the bound value must be a short or the cast throws.
                    TablasGeneralesNegocio.EliminarUnidadMedida(new UnidadMedida() { Id = (short)dgvUnidadesMedidas.SelectedRows[0].Cells["Id"].Value });
                    DatosGenerales.CargarUnidadesMedida();
                    CargarUnidadesMedidas();
                }
            }
            else
            {
                MessageBox.Show("Debe seleccionar al menos una fila o registro", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dgvUnidadesMedidas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The grid's EditMode is EditProgrammatically, so a double click is the only way into
            // editing; passing false leaves the cell text unselected.
            dgvUnidadesMedidas.BeginEdit(false);
        }

        /// <summary>
        /// Permite ingresar lo estipulado a la columna numérica.
        /// </summary>
        private void dgvUnidadesMedidas_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // referenciar al control de edición en la columna de GRilla
            e.Control.KeyPress -= new KeyPressEventHandler(ColumnaNumerica_KeyPress);
            // The handler is removed first because the grid reuses its editing control, and adding
            // it again would stack duplicates. The Nombre column has no format set, so its editor
            // never gets the filter.
            string formato = dgvUnidadesMedidas.Columns[dgvUnidadesMedidas.CurrentCell.ColumnIndex].DefaultCellStyle.Format;
            if (String.Equals(formato, "N2") || String.Equals(formato, "N4"))
            {
                if (e.Control != null)
                    e.Control.KeyPress += new KeyPressEventHandler(ColumnaNumerica_KeyPress);
            }
        }

        /// <summary>
        /// Solamente admitir ingreso números, comas y backspace.
        /// </summary>
        private void ColumnaNumerica_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, control keys such as backspace, and character codes 46 and 44
            // (period and comma); any other key is swallowed.
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != (char)46 && e.KeyChar != (char)44)
            {
                e.Handled = true;
            }
            else
            {
                // Si se le manda Punto a la columna numérica lo transforma en coma
                if (e.KeyChar == (char)46)
                    e.KeyChar = (char)44;
            }
        }

        private void dgvUnidadesMedidas_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Decimal factor = 0;
            if (dgvUnidadesMedidas["Factor", e.RowIndex].Value != null)
            {
                // A null cell or text that fails to parse leaves factor at 0, and that 0 is saved.
                Decimal.TryParse(dgvUnidadesMedidas["Factor", e.RowIndex].Value.ToString(), out factor);
            }

            // Runs after any cell edit, not only Factor, and saves the whole row (Id, Nombre and
            // Factor) read back from the grid.
            TablasGeneralesNegocio.ActualizarUnidadMedida(new UnidadMedida()
            {
                Id = (short)dgvUnidadesMedidas["Id", e.RowIndex].Value,
                Nombre = (string)dgvUnidadesMedidas["Nombre", e.RowIndex].Value,
                Factor = factor
            });
        }

        private void txtFactor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter. Marking it handled stops further processing, so Enter in the
            // factor box behaves like pressing Agregar.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                agregar();
            }
        }

        /// <summary>
        /// Releases the designer components container before the base form disposes its controls.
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
        /// Designer layout. The grid's edit behaviour depends on these settings: editing only when
        /// started from code, single full-row selection, and no adding or deleting rows by the
        /// user. Edit, button, key and form events are wired here: CellDoubleClick, CellEndEdit,
        /// EditingControlShowing, txtFactor KeyPress, both buttons, and the form's FormClosing,
        /// Shown and Move.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTablaUnidadesMedidas));
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvUnidadesMedidas = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtFactor = new TextBoxEx();
            this.gbxCDC = new System.Windows.Forms.GroupBox();
            this.txtNombre = new TextBoxEx();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUnidadesMedidas)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbxCDC.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEliminar
            // 
            this.btnEliminar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEliminar.Image = global::DeltaGestion.Properties.Resources.eliminar32x32;
            this.btnEliminar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEliminar.Location = new System.Drawing.Point(302, 414);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnEliminar.Size = new System.Drawing.Size(120, 40);
            this.btnEliminar.TabIndex = 1;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnAgregar
            // 
            this.btnAgregar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgregar.Image = global::DeltaGestion.Properties.Resources.agregar16x16;
            this.btnAgregar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAgregar.Location = new System.Drawing.Point(318, 25);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(86, 40);
            this.btnAgregar.TabIndex = 2;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvUnidadesMedidas);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 300);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // dgvUnidadesMedidas
            // 
            this.dgvUnidadesMedidas.AllowUserToAddRows = false;
            this.dgvUnidadesMedidas.AllowUserToDeleteRows = false;
            this.dgvUnidadesMedidas.AllowUserToResizeColumns = false;
            this.dgvUnidadesMedidas.AllowUserToResizeRows = false;
            this.dgvUnidadesMedidas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUnidadesMedidas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvUnidadesMedidas.Location = new System.Drawing.Point(6, 19);
            this.dgvUnidadesMedidas.MultiSelect = false;
            this.dgvUnidadesMedidas.Name = "dgvUnidadesMedidas";
            this.dgvUnidadesMedidas.RowHeadersVisible = false;
            this.dgvUnidadesMedidas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvUnidadesMedidas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUnidadesMedidas.Size = new System.Drawing.Size(398, 275);
            this.dgvUnidadesMedidas.TabIndex = 0;
            this.dgvUnidadesMedidas.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUnidadesMedidas_CellDoubleClick);
            this.dgvUnidadesMedidas.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUnidadesMedidas_CellEndEdit);
            this.dgvUnidadesMedidas.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvUnidadesMedidas_EditingControlShowing);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.gbxCDC);
            this.groupBox3.Controls.Add(this.btnAgregar);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox3.Location = new System.Drawing.Point(12, 318);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(410, 90);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Nueva URE";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtFactor);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox2.Location = new System.Drawing.Point(212, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(100, 48);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Factor";
            // 
            // txtFactor
            // 
            this.txtFactor.IsDecimalNumeric = true;
            this.txtFactor.LastControlForm = true;
            this.txtFactor.Location = new System.Drawing.Point(6, 19);
            this.txtFactor.Multiline = false;
            this.txtFactor.Name = "txtFactor";
            this.txtFactor.Size = new System.Drawing.Size(88, 21);
            this.txtFactor.TabIndex = 0;
            this.txtFactor.Tag = "";
            this.txtFactor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFactor_KeyPress);
            // 
            // gbxCDC
            // 
            this.gbxCDC.Controls.Add(this.txtNombre);
            this.gbxCDC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.gbxCDC.Location = new System.Drawing.Point(6, 19);
            this.gbxCDC.Name = "gbxCDC";
            this.gbxCDC.Size = new System.Drawing.Size(200, 48);
            this.gbxCDC.TabIndex = 0;
            this.gbxCDC.TabStop = false;
            this.gbxCDC.Text = "Nombre";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new System.Drawing.Point(6, 19);
            this.txtNombre.Multiline = false;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(188, 21);
            this.txtNombre.TabIndex = 0;
            this.txtNombre.Tag = "";
            // 
            // frmTablaUnidadesMedidas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(434, 461);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTablaUnidadesMedidas";
            this.Text = "Tabla de Unidades de Medida";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTablaUnidadesMedidas_FormClosing);
            this.Shown += new System.EventHandler(this.frmTablaUnidadesMedidas_Shown);
            this.Move += new System.EventHandler(this.frmTablaUnidadesMedidas_Move);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUnidadesMedidas)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbxCDC.ResumeLayout(false);
            this.gbxCDC.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
