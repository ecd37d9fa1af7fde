using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Edita código y nombre de un rubro o subrubro y lo guarda; hubo_cambios indica si se guardó.
    /// </summary>
    public class frmEditarRubro : FormEx
    {
        private readonly RubroArticulo _rubro;
        public bool hubo_cambios;

        private TextBox txtCodigo;
        private TextBox txtNombre;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmEditarRubro(RubroArticulo rubro)
        {
            _rubro = rubro;
            InitializeComponent();
            txtCodigo.Text = rubro.Codigo;
            txtNombre.Text = rubro.Nombre;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtNombre.Text))
            {
                MessageBox.Show("Debe ingresar el nombre del rubro.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _rubro.Codigo = txtCodigo.Text.Trim();
            _rubro.Nombre = txtNombre.Text.Trim();
            RubroArticuloNegocio.GuardarRubroArticulo(_rubro);
            hubo_cambios = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            txtCodigo = new TextBox();
            txtNombre = new TextBox();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();

            Controls.Add(new Label { Text = "Código", Location = new Point(12, 15), AutoSize = true });
            txtCodigo.Location = new Point(100, 12);
            txtCodigo.Size = new Size(120, 23);

            Controls.Add(new Label { Text = "Nombre", Location = new Point(12, 47), AutoSize = true });
            txtNombre.Location = new Point(100, 44);
            txtNombre.Size = new Size(250, 23);

            btnAceptar.Text = "Aceptar";
            btnAceptar.Location = new Point(174, 82);
            btnAceptar.Size = new Size(85, 30);
            btnAceptar.Click += btnAceptar_Click;

            btnCancelar.Text = "Cancelar";
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(265, 82);
            btnCancelar.Size = new Size(85, 30);

            ClientSize = new Size(364, 124);
            Controls.AddRange(new Control[] { txtCodigo, txtNombre, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmEditarRubro";
            Text = "Editar rubro";
            ResumeLayout(false);
        }
    }
}
