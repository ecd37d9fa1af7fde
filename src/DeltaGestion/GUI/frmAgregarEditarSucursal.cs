/*
 * Dialog that fills a Sucursal passed in by the caller. The constructor either shows the branch's
 * stored values or proposes the next number. Aceptar checks the name, then writes the fields back
 * and returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Carga número y nombre de una sucursal de la empresa activa en el objeto recibido. Al
    /// aceptar le asigna el CUIT de la empresa; si se cancela una sucursal nueva su CUIT queda en 0.
    /// </summary>
    public class frmAgregarEditarSucursal : FormEx
    {
        private readonly Sucursal _sucursal;

        private NumericUpDown nudNumero;
        private TextBox txtNombre;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmAgregarEditarSucursal(Sucursal sucursal)
        {
            _sucursal = sucursal;
            InitializeComponent();
            if (sucursal.Id > 0)
            {
                nudNumero.Value = sucursal.Numero;
                txtNombre.Text = sucursal.Nombre;
                Text = "Editar sucursal";
            }
            else
            {
                // For a new branch the number offered is the last one plus one (a last number of 4
                // gives 5), and the user may still change it.
                nudNumero.Value = SucursalNegocio.ObtenerUltimoNumeroSucursal() + 1;
                Text = "Agregar sucursal";
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtNombre.Text))
            {
                MessageBox.Show("Debe ingresar el nombre de la sucursal.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _sucursal.Cuit = Configuracion.Parametros.Cuit;
            // The cast keeps every digit because the spinner's maximum is short.MaxValue and its
            // minimum stays at the default 0.
            _sucursal.Numero = (short)nudNumero.Value;
            _sucursal.Nombre = txtNombre.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            nudNumero = new NumericUpDown();
            txtNombre = new TextBox();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();

            Controls.Add(new Label { Text = "Número", Location = new Point(12, 15), AutoSize = true });
            nudNumero.Location = new Point(100, 12);
            nudNumero.Size = new Size(80, 23);
            nudNumero.Maximum = short.MaxValue;

            Controls.Add(new Label { Text = "Nombre", Location = new Point(12, 47), AutoSize = true });
            txtNombre.Location = new Point(100, 44);
            txtNombre.Size = new Size(250, 23);
            txtNombre.MaxLength = 100;

            btnAceptar.Text = "Aceptar";
            btnAceptar.Location = new Point(174, 82);
            btnAceptar.Size = new Size(85, 30);
            btnAceptar.Click += btnAceptar_Click;

            btnCancelar.Text = "Cancelar";
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(265, 82);
            btnCancelar.Size = new Size(85, 30);

            ClientSize = new Size(364, 124);
            Controls.AddRange(new Control[] { nudNumero, txtNombre, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAgregarEditarSucursal";
            ResumeLayout(false);
        }
    }
}
