using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Lista los usuarios de la empresa activa y permite agregarlos, editarlos y eliminarlos
    /// (Empresa > Usuarios > Administrar usuarios).
    /// </summary>
    public class frmAdministrarUsuarios : FormEx
    {
        /// <summary>
        /// There is one open window at a time. FormClosing clears it so the next GetInstance builds
        /// a new form instead of returning a closed one.
        /// </summary>
        private static frmAdministrarUsuarios _instance;

        private DataGridView dgvUsuarios;
        private Button btnAgregar;
        private Button btnEditar;
        private Button btnEliminar;

        public frmAdministrarUsuarios()
        {
            InitializeComponent();
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvUsuarios.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
            }
            CargarUsuarios();
        }

        public static frmAdministrarUsuarios GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmAdministrarUsuarios();
            }
            return _instance;
        }

        private void CargarUsuarios()
        {
            dgvUsuarios.Rows.Clear();
            foreach (UsuarioSistema u in UsuarioNegocio.CargarUsuarios(UsuarioNegocio.Cargar.Por_EmpresaID))
            {
                // Underscores in the level's enum name are shown as spaces.
                dgvUsuarios.Rows.Add(u.Id, u.Usuario, u.Nombre, u.Apellido, ((UsuarioSistema.NivelUsuario)u.Nivel).ToString().Replace('_', ' '));
            }
        }

        private UsuarioSistema UsuarioSeleccionado()
        {
            // MultiSelect is off, so at most one row can be selected.
            if (dgvUsuarios.SelectedRows.Count < 1)
            {
                MessageBox.Show("Debe seleccionar un usuario.", "Usuarios", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            // The user is rebuilt from the hidden "id" column rather than the visible cells.
            // Convert.ToInt16 throws if the id is above 32767.
            return new UsuarioSistema(Convert.ToInt16(dgvUsuarios.SelectedRows[0].Cells["id"].Value));
        }

        private void Editar(UsuarioSistema usuario)
        {
            frmAgregarEditarUsuario frm = new frmAgregarEditarUsuario(usuario);
            // The user is saved only when the dialog returns OK. A cancelled edit writes nothing,
            // and the grid is reloaded so it shows the stored data.
            if (frm.ShowDialog(this, true) == DialogResult.OK)
            {
                UsuarioNegocio.GuardarUsuario(usuario);
                CargarUsuarios();
            }
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            Editar(new UsuarioSistema());
        }

        private void btnEditar_Click(object sender, EventArgs e)
        {
            UsuarioSistema usuario = UsuarioSeleccionado();
            if (usuario != null)
            {
                Editar(usuario);
            }
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            UsuarioSistema usuario = UsuarioSeleccionado();
            if (usuario == null)
            {
                return;
            }
            if (MessageBox.Show("¿Eliminar el usuario " + usuario.Usuario + "?", "Usuarios", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                UsuarioNegocio.EliminarUsuario(usuario);
                CargarUsuarios();
            }
        }

        private void frmAdministrarUsuarios_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After this the form is no longer handed out, and GetInstance creates a new one.
            _instance = null;
        }

        private void InitializeComponent()
        {
            dgvUsuarios = new DataGridView();
            btnAgregar = new Button();
            btnEditar = new Button();
            btnEliminar = new Button();
            SuspendLayout();

            dgvUsuarios.Location = new Point(12, 12);
            dgvUsuarios.Size = new Size(560, 300);
            dgvUsuarios.AllowUserToAddRows = false;
            dgvUsuarios.AllowUserToDeleteRows = false;
            dgvUsuarios.ReadOnly = true;
            dgvUsuarios.MultiSelect = false;
            dgvUsuarios.RowHeadersVisible = false;
            dgvUsuarios.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvUsuarios.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvUsuarios.Columns.Add("id", "Id");
            dgvUsuarios.Columns.Add("usuario", "Usuario");
            dgvUsuarios.Columns.Add("nombre", "Nombre");
            dgvUsuarios.Columns.Add("apellido", "Apellido");
            dgvUsuarios.Columns.Add("nivel", "Nivel");
            dgvUsuarios.Columns["id"].Visible = false;
            dgvUsuarios.CellDoubleClick += btnEditar_Click;

            btnAgregar.Text = "Agregar";
            btnAgregar.Location = new Point(272, 322);
            btnAgregar.Size = new Size(95, 30);
            btnAgregar.Click += btnAgregar_Click;

            btnEditar.Text = "Editar";
            btnEditar.Location = new Point(374, 322);
            btnEditar.Size = new Size(95, 30);
            btnEditar.Click += btnEditar_Click;

            btnEliminar.Text = "Eliminar";
            btnEliminar.Location = new Point(476, 322);
            btnEliminar.Size = new Size(95, 30);
            btnEliminar.Click += btnEliminar_Click;

            ClientSize = new Size(584, 364);
            Controls.AddRange(new Control[] { dgvUsuarios, btnAgregar, btnEditar, btnEliminar });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmAdministrarUsuarios";
            Text = "Administrar usuarios";
            FormClosing += frmAdministrarUsuarios_FormClosing;
            ResumeLayout(false);
        }
    }
}
