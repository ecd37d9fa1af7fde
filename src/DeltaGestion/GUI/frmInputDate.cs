using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Asks for one date. fecha starts with the proposed date and takes the chosen one on
    /// Aceptar, so closing the dialog leaves the proposed date.
    /// </summary>
    public class frmInputDate : FormEx
    {
        public DateTime fecha;

        private readonly DateTimePicker dtpFecha = new DateTimePicker();

        /// <summary>
        /// Takes titulo before etiqueta, the reverse of the full constructor's order, and always
        /// offers Cancelar.
        /// </summary>
        public frmInputDate(string titulo, string etiqueta, DateTime valor)
            : this(true, etiqueta, titulo, valor)
        {
        }

        /// <param name="permite_cancelar">False shows only Aceptar, for a date that must be
        /// given.</param>
        public frmInputDate(bool permite_cancelar, string etiqueta, string titulo, DateTime valor)
        {
            fecha = valor;

            Text = titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            Label lblEtiqueta = new Label { Text = etiqueta, Location = new Point(12, 12), AutoSize = true };
            dtpFecha.Format = DateTimePickerFormat.Short;
            dtpFecha.SetBounds(12, 34, 140, 23);
            // Both bounds are strict, and setting Value out of range throws. A date equal to or
            // beyond MinDate or MaxDate is therefore not shown: the picker keeps its default, and
            // Aceptar then returns that date instead of valor.
            if (valor > dtpFecha.MinDate && valor < dtpFecha.MaxDate)
                dtpFecha.Value = valor;

            Button btnAceptar = new Button { Text = "Aceptar" };
            // Without Cancelar, Aceptar moves to x = 193, the place Cancelar takes otherwise.
            btnAceptar.SetBounds(permite_cancelar ? 112 : 193, 70, 75, 27);
            btnAceptar.Click += btnAceptar_Click;
            Controls.AddRange(new Control[] { lblEtiqueta, dtpFecha, btnAceptar });
            AcceptButton = btnAceptar;
            if (permite_cancelar)
            {
                Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
                btnCancelar.SetBounds(193, 70, 75, 27);
                Controls.Add(btnCancelar);
                CancelButton = btnCancelar;
            }
            ClientSize = new Size(280, 109);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Drops the time of day, so an accepted date is at midnight, while a cancelled dialog
            // keeps valor with its time.
            fecha = dtpFecha.Value.Date;
            DialogResult = DialogResult.OK;
        }
    }
}
