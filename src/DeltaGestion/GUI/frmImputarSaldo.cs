using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Asks for the amount to impute on a document. The proposed amount is shown first;
    /// imputacion_confirmada keeps it unless the user accepts another value.
    /// </summary>
    public class frmImputarSaldo : FormEx
    {
        public decimal imputacion_confirmada;
        public bool confirmo_imputacion;

        private Label lblImporte;
        private TextBoxEx txtImporte;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmImputarSaldo(decimal imputacion_propuesta)
        {
            imputacion_confirmada = imputacion_propuesta;

            lblImporte = new Label { Text = "Importe a imputar", AutoSize = true, Location = new Point(12, 15) };
            txtImporte = new TextBoxEx { Location = new Point(130, 12), Size = new Size(140, 20), TextAlign = HorizontalAlignment.Right };
            txtImporte.Text = imputacion_propuesta.ToString(Configuracion.FormatoNumericoEmpresa);
            btnAceptar = new Button { Text = "Aceptar", Location = new Point(114, 45), Size = new Size(75, 27) };
            btnCancelar = new Button { Text = "Cancelar", Location = new Point(195, 45), Size = new Size(75, 27), DialogResult = DialogResult.Cancel };
            btnAceptar.Click += new EventHandler(btnAceptar_Click);

            Controls.AddRange(new Control[] { lblImporte, txtImporte, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new Size(284, 84);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Text = "Imputar saldo";
            Shown += (s, e) => { txtImporte.Focus(); txtImporte.SelectAll(); };
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            decimal importe;
            if (!decimal.TryParse(txtImporte.Text, out importe) || importe < 0)
            {
                MessageBox.Show("Ingrese un importe válido.", "Imputar saldo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtImporte.Focus();
                return;
            }
            imputacion_confirmada = importe;
            confirmo_imputacion = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
