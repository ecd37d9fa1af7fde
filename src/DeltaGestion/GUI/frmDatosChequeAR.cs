/*
 * Builds a small fixed dialog in code for the number, bank, drawer and two dates of a payment.
 * When shown it fills its controls from the ComposicionCuenta it was given; Aceptar parses and
 * trims the inputs, writes them back into that same object and closes with OK. Cancelar or Esc
 * close with Cancel and write nothing, so the caller should read the object only after an OK
 * result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Asks for the data of a cheque (or card) payment and writes it into the given
    /// ComposicionCuenta; callers read Numero, Banco, Librador and the dates after the dialog.
    /// </summary>
    public class frmDatosChequeAR : FormEx
    {
        /// <summary>
        /// The caller's payment data: read on every Shown and written only by btnAceptar_Click.
        /// </summary>
        private ComposicionCuenta composicion;

        private TextBoxEx txtNumero;
        private TextBoxEx txtBanco;
        private TextBoxEx txtLibrador;
        private DateTimePicker dtpEmision;
        private DateTimePicker dtpPago;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmDatosChequeAR(ComposicionCuenta composicion)
        {
            this.composicion = composicion;

            txtNumero = new TextBoxEx { IsNumeric = true };
            txtBanco = new TextBoxEx();
            txtLibrador = new TextBoxEx();
            dtpEmision = new DateTimePicker { Format = DateTimePickerFormat.Short };
            dtpPago = new DateTimePicker { Format = DateTimePickerFormat.Short };
            // Rows are laid out 28 pixels apart from y = 12, labels 3 pixels lower to line up with
            // the inputs; after the five rows y is 152, so the buttons sit at 156 and the client
            // height is 194.
            int y = 12;
            foreach (var par in new Tuple<string, Control>[] {
                Tuple.Create("Número", (Control)txtNumero), Tuple.Create("Banco", (Control)txtBanco),
                Tuple.Create("Librador", (Control)txtLibrador), Tuple.Create("Fecha de emisión", (Control)dtpEmision),
                Tuple.Create("Fecha de pago", (Control)dtpPago) })
            {
                Controls.Add(new Label { Text = par.Item1, AutoSize = true, Location = new Point(12, y + 3) });
                par.Item2.Location = new Point(120, y);
                par.Item2.Size = new Size(200, 20);
                Controls.Add(par.Item2);
                y += 28;
            }
            btnAceptar = new Button { Text = "Aceptar", Location = new Point(164, y + 4), Size = new Size(75, 27) };
            // Its DialogResult closes the modal dialog on click without any handler.
            btnCancelar = new Button { Text = "Cancelar", Location = new Point(245, y + 4), Size = new Size(75, 27), DialogResult = DialogResult.Cancel };
            btnAceptar.Click += new EventHandler(btnAceptar_Click);
            Controls.Add(btnAceptar);
            Controls.Add(btnCancelar);
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new Size(334, y + 42);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Text = "Datos del cheque";
            Shown += new EventHandler(frmDatosChequeAR_Shown);
        }

        private void frmDatosChequeAR_Shown(object sender, EventArgs e)
        {
            // The dialog may be shown again for the same payment, so it starts from the data
            // already held.
            txtNumero.Text = composicion.Numero != 0 ? composicion.Numero.ToString() : string.Empty;
            txtBanco.Text = composicion.Banco ?? string.Empty;
            txtLibrador.Text = composicion.Librador ?? string.Empty;
            // DateTimePicker rejects values below MinDate, so an unset date, such as
            // DateTime.MinValue, shows today instead.
            dtpEmision.Value = composicion.Fecha_emision > dtpEmision.MinDate ? composicion.Fecha_emision : DateTime.Today;
            dtpPago.Value = composicion.Fecha_pago > dtpPago.MinDate ? composicion.Fecha_pago : DateTime.Today;
            txtNumero.Focus();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            long numero;
            // A blank or unparseable number leaves numero at 0, which is stored and later shown
            // again as an empty box.
            long.TryParse(txtNumero.Text.Trim(), out numero);
            composicion.Numero = numero;
            composicion.Banco = txtBanco.Text.Trim();
            composicion.Librador = txtLibrador.Text.Trim();
            // .Date drops the time of day, so only the calendar day is stored.
            composicion.Fecha_emision = dtpEmision.Value.Date;
            composicion.Fecha_pago = dtpPago.Value.Date;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
