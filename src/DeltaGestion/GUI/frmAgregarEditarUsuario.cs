/*
 * Dialog that edits a UsuarioSistema in place. The constructor fills the level combo with every
 * NivelUsuario value and shows the user's current data. Aceptar checks the required fields before
 * writing them back. A typed password is written as the result of Utils.HashSha256, not as the
 * typed text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Edita los datos de un usuario en el objeto recibido. Devuelve OK cuando los datos fueron
    /// aceptados; quien lo llama guarda el usuario.
    /// </summary>
    public class frmAgregarEditarUsuario : FormEx
    {
        private readonly UsuarioSistema _usuario;

        private TextBox txtUsuario;
        private TextBox txtNombre;
        private TextBox txtApellido;
        private TextBox txtPassword;
        private ComboBox cmbNivel;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmAgregarEditarUsuario(UsuarioSistema usuario)
        {
            _usuario = usuario;
            InitializeComponent();
            foreach (UsuarioSistema.NivelUsuario nivel in Enum.GetValues(typeof(UsuarioSistema.NivelUsuario)))
            {
                cmbNivel.Items.Add(nivel);
            }
            txtUsuario.Text = usuario.Usuario;
            txtNombre.Text = usuario.Nombre;
            txtApellido.Text = usuario.Apellido;
            // Selecting by enum value works because the loop above adds NivelUsuario values
            // themselves rather than their names, so the stored short is cast to the same type
            // before the lookup.
            cmbNivel.SelectedItem = (UsuarioSistema.NivelUsuario)usuario.Nivel;
            // An Id greater than zero marks a stored user, the same test the password check in
            // btnAceptar_Click uses.
            Text = usuario.Id > 0 ? "Editar usuario" : "Agregar usuario";
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtUsuario.Text))
            {
                MessageBox.Show("Debe ingresar el usuario.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A new user needs a password; on an existing one an empty box keeps the stored hash.
            if (_usuario.Id <= 0 && String.IsNullOrEmpty(txtPassword.Text))
            {
                MessageBox.Show("Debe ingresar la contraseña.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _usuario.Usuario = txtUsuario.Text.Trim();
            _usuario.Nombre = txtNombre.Text.Trim();
            _usuario.Apellido = txtApellido.Text.Trim();
            // The double cast unboxes the selected item as NivelUsuario and stores its numeric
            // value in the short Nivel field.
            _usuario.Nivel = (short)(UsuarioSistema.NivelUsuario)cmbNivel.SelectedItem;
            if (!String.IsNullOrEmpty(txtPassword.Text))
            {
                _usuario.Password = Utils.HashSha256(txtPassword.Text);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            txtUsuario = new TextBox();
            txtNombre = new TextBox();
            txtApellido = new TextBox();
            txtPassword = new TextBox();
            cmbNivel = new ComboBox();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();

            string[] etiquetas = { "Usuario", "Nombre", "Apellido", "Contraseña", "Nivel" };
            Control[] campos = { txtUsuario, txtNombre, txtApellido, txtPassword, cmbNivel };
            for (int i = 0; i < campos.Length; i++)
            {
                Controls.Add(new Label { Text = etiquetas[i], Location = new Point(12, 15 + i * 32), AutoSize = true });
                campos[i].Location = new Point(110, 12 + i * 32);
                campos[i].Size = new Size(220, 23);
                Controls.Add(campos[i]);
            }
            txtUsuario.MaxLength = 50;
            txtPassword.UseSystemPasswordChar = true;
            cmbNivel.DropDownStyle = ComboBoxStyle.DropDownList;

            btnAceptar.Text = "Aceptar";
            btnAceptar.Location = new Point(154, 180);
            btnAceptar.Size = new Size(85, 30);
            btnAceptar.Click += btnAceptar_Click;

            btnCancelar.Text = "Cancelar";
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(245, 180);
            btnCancelar.Size = new Size(85, 30);

            ClientSize = new Size(344, 222);
            Controls.Add(btnAceptar);
            Controls.Add(btnCancelar);
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAgregarEditarUsuario";
            ResumeLayout(false);
        }
    }
}
