using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Carga los datos básicos de una empresa en el objeto recibido. Si se cancela, el CUIT queda
    /// en 0 y quien lo llama no guarda nada.
    /// </summary>
    public class frmAgregarEditarEmpresa : FormEx
    {
        private readonly ParametrosEmpresa _empresa;

        private TextBox txtCuit;
        private TextBox txtRsocial;
        private TextBox txtFantasia;
        private TextBox txtDomicilio;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmAgregarEditarEmpresa(ParametrosEmpresa empresa)
        {
            _empresa = empresa;
            InitializeComponent();
            // A CUIT of 0 means none has been entered, so the box stays empty instead of showing
            // "0".
            if (empresa.Cuit > 0)
            {
                txtCuit.Text = empresa.Cuit.ToString();
            }
            txtRsocial.Text = empresa.Rsocial;
            txtFantasia.Text = empresa.Fantasia;
            txtDomicilio.Text = empresa.Domicilio;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Both checks run before any field is assigned, so a rejected entry leaves _empresa
            // unchanged.
            if (!Utils.CUITValido(txtCuit.Text.Trim()))
            {
                MessageBox.Show("El CUIT ingresado no es válido.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Only the razón social is required. The fantasy name and the address may be left
            // empty.
            if (String.IsNullOrWhiteSpace(txtRsocial.Text))
            {
                MessageBox.Show("Debe ingresar la razón social.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _empresa.Cuit = Convert.ToInt64(txtCuit.Text.Trim());
            _empresa.Rsocial = txtRsocial.Text.Trim();
            _empresa.Fantasia = txtFantasia.Text.Trim();
            _empresa.Domicilio = txtDomicilio.Text.Trim();
            // The Cancel button closes with DialogResult.Cancel without touching _empresa.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            txtCuit = new TextBox();
            txtRsocial = new TextBox();
            txtFantasia = new TextBox();
            txtDomicilio = new TextBox();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();

            string[] etiquetas = { "CUIT", "Razón social", "Nombre de fantasía", "Domicilio" };
            TextBox[] campos = { txtCuit, txtRsocial, txtFantasia, txtDomicilio };
            for (int i = 0; i < campos.Length; i++)
            {
                Controls.Add(new Label { Text = etiquetas[i], Location = new Point(12, 15 + i * 32), AutoSize = true });
                campos[i].Location = new Point(150, 12 + i * 32);
                campos[i].Size = new Size(280, 23);
                Controls.Add(campos[i]);
            }
            txtCuit.MaxLength = 11;

            btnAceptar.Text = "Aceptar";
            btnAceptar.Location = new Point(254, 148);
            btnAceptar.Size = new Size(85, 30);
            btnAceptar.Click += btnAceptar_Click;

            btnCancelar.Text = "Cancelar";
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(345, 148);
            btnCancelar.Size = new Size(85, 30);

            ClientSize = new Size(444, 190);
            Controls.Add(btnAceptar);
            Controls.Add(btnCancelar);
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAgregarEditarEmpresa";
            Text = "Empresa";
            ResumeLayout(false);
        }
    }
}
