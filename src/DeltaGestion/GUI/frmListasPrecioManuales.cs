/*
 * A window that lists only the price lists whose Es_manual flag is set, and lets the user add,
 * edit or delete them. One instance is shared through a static field, which is cleared when the
 * form closes. The grid is filled when the form is first shown. Each action opens a modal dialog
 * or a confirmation, then calls DatosGenerales.CargarListasPrecio before CargarListas, so the
 * shared price-list data and the grid are both reloaded. Custom colors from Configuracion are
 * applied in the constructor unless default colors are in use.
 */
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public class frmListasPrecioManuales : Form
    {
        /// <summary>
        /// Holds the form that GetInstance hands out; FormClosing sets it back to null so the next
        /// call builds a new form instead of returning a closed one.
        /// </summary>
        private static frmListasPrecioManuales _instance;
        private IContainer components;
        private GroupBox groupBox7;
        private DataGridView dgvListasPrecio;
        private Button btnAgregar;
        private Button btnEliminar;
        private Button btnEditar;

        public frmListasPrecioManuales()
        {
            InitializeComponent();
            // When default colors are in use, the designer colors set in InitializeComponent stay
            // unchanged.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvListasPrecio.EnableHeadersVisualStyles = false;
                dgvListasPrecio.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvListasPrecio.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnAgregar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnEditar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnEliminar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
            }
        }

        /// <summary>
        /// Creates the form on the first call, or after the previous one closed, and returns the
        /// same object on every later call.
        /// </summary>
        public static frmListasPrecioManuales GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmListasPrecioManuales();
            }
            return _instance;
        }

        private void frmListasPrecioManuales_Shown(object sender, EventArgs e)
        {
            // Processes pending window messages so the form can paint before the price lists are
            // loaded.
            Application.DoEvents();
            CargarListas();
        }

        /// <summary>
        /// Rebinding DataSource regenerates the grid columns from the bound objects' properties, so
        /// the column setup below is repeated on every reload.
        /// </summary>
        private void CargarListas()
        {
            dgvListasPrecio.RowHeadersVisible = false;
            dgvListasPrecio.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvListasPrecio.AllowUserToResizeColumns = false;
            // ToList hands the grid a concrete list, because a DataGridView cannot bind to a plain
            // IEnumerable.
            dgvListasPrecio.DataSource = TablasGeneralesNegocio.ObtenerListasPrecios(false, false).Where(l => l.Es_manual).ToList();
            foreach (DataGridViewColumn columna in dgvListasPrecio.Columns)
            {
                // Every column except "Id" is hidden, yet editing and deleting read the
                // list id from this column, so renaming or dropping it breaks both.
                if (columna.Name == "Id")
                {
                    columna.Width = 50;
                    columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                else
                {
                    columna.Visible = false;
                }
            }
            // Leaves no row selected after a reload, so Editar and Eliminar show their warnings
            // until the user picks a row.
            foreach (DataGridViewRow fila in dgvListasPrecio.Rows)
            {
                fila.Selected = false;
            }
        }

        private void frmListasPrecioManuales_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            Agregar();
        }

        /// <summary>
        /// Double-clicking a header cell calls editar too; it acts on whatever row is selected, or
        /// does nothing if no row is selected.
        /// </summary>
        private void dgvListasPrecio_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            editar();
        }

        private void btnEditar_Click(object sender, EventArgs e)
        {
            // editar also checks the selection but returns silently, so this warning appears only
            // when the Editar button is used.
            if (dgvListasPrecio.SelectedRows.Count < 1)
            {
                var res = MessageBox.Show(this, "Debe seleccionar 1 fila.\nAtención", "Debe seleccionar 1 lista de precios.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                editar();
            }
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            eliminar();
        }


        #region funciones
        private void Agregar()
        {
            // Passes null where editar passes a ListaPrecio. The dialog result is ignored: the
            // data is reloaded whether the dialog was confirmed or cancelled.
            frmAgregarListasPrecioManual frm_alp = new frmAgregarListasPrecioManual(null);
            var result = frm_alp.ShowDialog(null, true);
            DatosGenerales.CargarListasPrecio(false, false);
            CargarListas();
        }
        private void editar()
        {
            if (dgvListasPrecio.Rows != null)
            {
                if (dgvListasPrecio.SelectedRows.Count > 0)
                {
                    // Reads the "Id" cell by name and passes that value as the first
                    // constructor argument of the ListaPrecio handed to the edit dialog.
                    frmAgregarListasPrecioManual frm_alp = new frmAgregarListasPrecioManual(new ListaPrecio(Convert.ToInt32(dgvListasPrecio.Rows[dgvListasPrecio.SelectedRows[0].Index].Cells["Id"].Value), 0, 0));
                    var result = frm_alp.ShowDialog(null, true);
                    DatosGenerales.CargarListasPrecio(false, false);
                    CargarListas();
                }
            }
        }
        /// <summary>
        /// MultiSelect is off and selection is by full row, so SelectedRows holds at most one row
        /// and index 0 is that row.
        /// </summary>
        private void eliminar()
        {
            if (dgvListasPrecio.SelectedRows.Count > 0)
            {
                string usos = string.Empty;
                // ListaPrecio has no "Usos" member, so the bound grid has no such column; a missing
                // column or a null or empty value simply omits the in-use line from the warning.
                if (dgvListasPrecio.Columns.Contains("Usos") && dgvListasPrecio.SelectedRows[0].Cells["Usos"].Value != null)
                {
                    if (!string.IsNullOrEmpty(dgvListasPrecio.SelectedRows[0].Cells["Usos"].Value.ToString()))
                    {
                        usos = string.Format("\nLa lista de precio esta en uso: {0}", dgvListasPrecio.SelectedRows[0].Cells["Usos"].Value.ToString());
                    }
                }
                if (MessageBox.Show("Esta seguro que desea eliminar la lista de precio seleccionado? " + usos + "\n", "ATENCION", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Only Id is set on the ListaPrecio sent for deletion, taken from the
                    // "Id" cell of the selected row.
                    TablasGeneralesNegocio.EliminarListaPrecio(new ListaPrecio() { Id = Convert.ToInt32(dgvListasPrecio.Rows[dgvListasPrecio.SelectedRows[0].Index].Cells["Id"].Value) }, 0);
                    // The shared data is reloaded first, then the grid, matching the order used by
                    // Agregar and editar.
                    DatosGenerales.CargarListasPrecio(false, false);
                    CargarListas();
                }
            }
            else
            {
                var res = MessageBox.Show("Seleccione la lista de precio a eliminar.\nAtención", "ATENCION", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid is read-only and allows a single full-row selection, which
        /// the SelectedRows[0] lookups rely on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmListasPrecioManuales));
            this.groupBox7 = new GroupBox();
            this.dgvListasPrecio = new DataGridView();
            this.btnEditar = new Button();
            this.btnEliminar = new Button();
            this.btnAgregar = new Button();
            this.groupBox7.SuspendLayout();
            ((ISupportInitialize)(this.dgvListasPrecio)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.dgvListasPrecio);
            this.groupBox7.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.Location = new Point(12, 12);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new Size(410, 290);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Listas de precio";
            // 
            // dgvListasPrecio
            // 
            this.dgvListasPrecio.AllowUserToAddRows = false;
            this.dgvListasPrecio.AllowUserToDeleteRows = false;
            this.dgvListasPrecio.AllowUserToResizeColumns = false;
            this.dgvListasPrecio.AllowUserToResizeRows = false;
            this.dgvListasPrecio.BackgroundColor = SystemColors.Control;
            this.dgvListasPrecio.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListasPrecio.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvListasPrecio.Location = new Point(6, 21);
            this.dgvListasPrecio.MultiSelect = false;
            this.dgvListasPrecio.Name = "dgvListasPrecio";
            this.dgvListasPrecio.ReadOnly = true;
            this.dgvListasPrecio.ScrollBars = ScrollBars.Vertical;
            this.dgvListasPrecio.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvListasPrecio.Size = new Size(398, 263);
            this.dgvListasPrecio.TabIndex = 0;
            this.dgvListasPrecio.Tag = "ListasPrecio";
            this.dgvListasPrecio.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvListasPrecio_CellDoubleClick);
            // 
            // btnEditar
            // 
            this.btnEditar.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point);
            this.btnEditar.Image = DeltaGestion.Properties.Resources.editar32x32;
            this.btnEditar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnEditar.Location = new Point(118, 308);
            this.btnEditar.Name = "btnEditar";
            this.btnEditar.Size = new Size(100, 41);
            this.btnEditar.TabIndex = 2;
            this.btnEditar.Text = "Editar";
            this.btnEditar.TextAlign = ContentAlignment.MiddleRight;
            this.btnEditar.UseVisualStyleBackColor = true;
            this.btnEditar.Click += new EventHandler(this.btnEditar_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point);
            this.btnEliminar.Image = DeltaGestion.Properties.Resources.eliminar32x32;
            this.btnEliminar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnEliminar.Location = new Point(322, 308);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new Size(100, 41);
            this.btnEliminar.TabIndex = 3;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.TextAlign = ContentAlignment.MiddleRight;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new EventHandler(this.btnEliminar_Click);
            // 
            // btnAgregar
            // 
            this.btnAgregar.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point);
            this.btnAgregar.Image = DeltaGestion.Properties.Resources.agregar32x32;
            this.btnAgregar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAgregar.Location = new Point(12, 308);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new Size(100, 41);
            this.btnAgregar.TabIndex = 1;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.TextAlign = ContentAlignment.MiddleRight;
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new EventHandler(this.btnAgregar_Click);
            // 
            // frmListasPrecioManuales
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(434, 361);
            this.Controls.Add(this.btnEditar);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnAgregar);
            this.Controls.Add(this.groupBox7);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmListasPrecioManuales";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Listas de precio manuales";
            this.FormClosing += new FormClosingEventHandler(this.frmListasPrecioManuales_FormClosing);
            this.Shown += new EventHandler(this.frmListasPrecioManuales_Shown);
            this.groupBox7.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvListasPrecio)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
