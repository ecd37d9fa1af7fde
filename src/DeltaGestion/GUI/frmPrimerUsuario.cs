using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Shown when the company has no users yet: creates the first one, the system administrator,
    /// and signs in with it.
    /// </summary>
    public class frmPrimerUsuario : FormEx
    {
        public delegate void DelegadoResultadoUsuario(bool resultado, UsuarioSistema usuario);
        public event DelegadoResultadoUsuario ResultadoUsuario;

        private TextBox txtUsuario = new TextBox();
        private TextBox txtNombre = new TextBox();
        private TextBox txtApellido = new TextBox();
        private TextBox txtPassword = new TextBox();
        private TextBox txtRepetir = new TextBox();
        private Button btnAceptar = new Button();
        private Button btnSalir = new Button();

        public frmPrimerUsuario()
        {
            Text = "Primer usuario del sistema";
            ClientSize = new Size(380, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ControlBox = false;

            string[] titulos = { "Usuario:", "Nombre:", "Apellido:", "Contraseña:", "Repetir contraseña:" };
            TextBox[] campos = { txtUsuario, txtNombre, txtApellido, txtPassword, txtRepetir };
            for (int i = 0; i < campos.Length; i++)
            {
                Controls.Add(new Label { Text = titulos[i], Location = new Point(12, 18 + i * 36), AutoSize = true });
                campos[i].SetBounds(150, 15 + i * 36, 215, 24);
                Controls.Add(campos[i]);
            }
            txtPassword.UseSystemPasswordChar = true;
            txtRepetir.UseSystemPasswordChar = true;

            btnAceptar.Text = "Aceptar";
            btnAceptar.SetBounds(179, 210, 90, 32);
            btnAceptar.Click += btnAceptar_Click;
            btnSalir.Text = "Salir";
            btnSalir.SetBounds(275, 210, 90, 32);
            btnSalir.Click += btnSalir_Click;
            AcceptButton = btnAceptar;
            Controls.Add(btnAceptar);
            Controls.Add(btnSalir);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtUsuario.Text) || string.IsNullOrWhiteSpace(txtPassword.Text))
            {
                MessageBox.Show(this, "Debe ingresar el usuario y la contraseña.", "Control de datos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txtPassword.Text != txtRepetir.Text)
            {
                MessageBox.Show(this, "Las contraseñas no coinciden.", "Control de datos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRepetir.Focus();
                return;
            }

            UsuarioSistema usuario = new UsuarioSistema
            {
                Usuario = txtUsuario.Text.Trim(),
                Nombre = txtNombre.Text.Trim(),
                Apellido = txtApellido.Text.Trim(),
                Password = Utils.HashSha256(txtPassword.Text),
                Nivel = (short)UsuarioSistema.NivelUsuario.Administrador,
                Es_supervisor = true
            };
            UsuarioNegocio.GuardarUsuario(usuario);
            if (usuario.Id <= 0)
            {
                MessageBox.Show(this, "No se pudo guardar el usuario.", "Primer usuario del sistema", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Close();
            if (ResultadoUsuario != null)
                ResultadoUsuario(true, usuario);
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
            if (ResultadoUsuario != null)
                ResultadoUsuario(false, null);
        }
    }
}
