/*
 * Lists the saved price lists, leaving out the manual ones, and lets the user add, edit or delete
 * them. Adding and editing open frmAgregarListasPrecio as a dialog. Every change then reloads the
 * shared lists in DatosGenerales before reloading the grid. GetInstance keeps one open form, and
 * closing the form clears it so the next call builds a new one.
 */
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// ABM de las listas de precio (las que no son manuales ni promocionales): lista las guardadas
    /// y abre frmAgregarListasPrecio para agregar o editar.
    /// </summary>
    public class frmListasPrecio : Form
    {
        /// <summary>
        /// Set by GetInstance and cleared on FormClosing, so a closed form is never handed out
        /// again.
        /// </summary>
        private static frmListasPrecio _instance;
        private DataGridView dgvListasPrecio;
        private Button btnAgregar;
        private Button btnEditar;
        private Button btnEliminar;

        public frmListasPrecio()
        {
            InitializeComponent();
            // The configured colours are applied only when the default colours are turned off.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvListasPrecio.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnAgregar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnEditar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnEliminar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
            }
        }

        public static frmListasPrecio GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmListasPrecio();
            }
            return _instance;
        }

        private void InitializeComponent()
        {
            dgvListasPrecio = new DataGridView();
            btnAgregar = new Button();
            btnEditar = new Button();
            btnEliminar = new Button();

            dgvListasPrecio.Location = new System.Drawing.Point(10, 10);
            dgvListasPrecio.Size = new System.Drawing.Size(400, 300);
            dgvListasPrecio.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvListasPrecio.ReadOnly = true;
            dgvListasPrecio.MultiSelect = false;
            dgvListasPrecio.AllowUserToAddRows = false;
            dgvListasPrecio.AllowUserToDeleteRows = false;
            dgvListasPrecio.RowHeadersVisible = false;
            dgvListasPrecio.AutoGenerateColumns = false;
            dgvListasPrecio.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvListasPrecio.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvListasPrecio.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Nombre", HeaderText = "Nombre" });
            dgvListasPrecio.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Recargo", HeaderText = "Recargo %" });
            dgvListasPrecio.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Descuento", HeaderText = "Descuento %" });
            dgvListasPrecio.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Tecla", HeaderText = "Tecla" });
            dgvListasPrecio.CellDoubleClick += new DataGridViewCellEventHandler(dgvListasPrecio_CellDoubleClick);

            btnAgregar.Text = "Agregar";
            btnAgregar.Location = new System.Drawing.Point(10, 320);
            btnAgregar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAgregar.Click += new EventHandler(btnAgregar_Click);
            btnEditar.Text = "Editar";
            btnEditar.Location = new System.Drawing.Point(95, 320);
            btnEditar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnEditar.Click += new EventHandler(btnEditar_Click);
            btnEliminar.Text = "Eliminar";
            btnEliminar.Location = new System.Drawing.Point(180, 320);
            btnEliminar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnEliminar.Click += new EventHandler(btnEliminar_Click);

            ClientSize = new System.Drawing.Size(420, 355);
            Controls.Add(dgvListasPrecio);
            Controls.Add(btnAgregar);
            Controls.Add(btnEditar);
            Controls.Add(btnEliminar);
            Text = "Listas de precio";
            Shown += new EventHandler(frmListasPrecio_Shown);
            FormClosing += new FormClosingEventHandler(frmListasPrecio_FormClosing);
        }

        private void frmListasPrecio_Shown(object sender, EventArgs e)
        {
            // Lets the form finish painting before the lists are loaded.
            Application.DoEvents();
            CargarListas();
        }

        private void frmListasPrecio_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void CargarListas()
        {
            // The master list (the article's own price) is not stored, so it is left out; manual
            // lists have their own form.
            dgvListasPrecio.DataSource = TablasGeneralesNegocio.ObtenerListasPrecios(true, false).Where(l => !l.Es_manual).ToList();
        }

        /// <summary>
        /// Returns null when no row is selected, and otherwise the ListaPrecio bound to the first
        /// selected row; with MultiSelect off there is at most one.
        /// </summary>
        private ListaPrecio ListaSeleccionada()
        {
            if (dgvListasPrecio.SelectedRows.Count < 1)
                return null;
            return (ListaPrecio)dgvListasPrecio.SelectedRows[0].DataBoundItem;
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            // The grid is reloaded after the dialog closes, whether or not anything was saved.
            new frmAgregarListasPrecio().ShowDialog(this, true);
            Recargar();
        }

        private void dgvListasPrecio_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the header row come with RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
                Editar();
        }

        private void btnEditar_Click(object sender, EventArgs e)
        {
            if (ListaSeleccionada() == null)
                MessageBox.Show(this, "Seleccione la lista de precio a editar.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                Editar();
        }

        /// <summary>
        /// Double-click and the edit button both lead here, and the null check covers a
        /// double-click with no selected row.
        /// </summary>
        private void Editar()
        {
            ListaPrecio lista = ListaSeleccionada();
            if (lista == null)
                return;
            new frmAgregarListasPrecio(lista).ShowDialog(this, true);
            Recargar();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            ListaPrecio lista = ListaSeleccionada();
            if (lista == null)
            {
                MessageBox.Show(this, "Seleccione la lista de precio a eliminar.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only a Yes answer deletes, and the grid is reloaded only after a deletion.
            if (MessageBox.Show(this, "¿Está seguro que desea eliminar la lista de precio seleccionada?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                TablasGeneralesNegocio.EliminarListaPrecio(lista);
                Recargar();
            }
        }

        /// <summary>
        /// Refreshes the shared copy the other screens read, then the grid.
        /// </summary>
        private void Recargar()
        {
            // The shared lists are reloaded first so other screens see the change even if the grid
            // reload fails.
            DatosGenerales.CargarListasPrecio(false, false);
            CargarListas();
        }
    }
}
