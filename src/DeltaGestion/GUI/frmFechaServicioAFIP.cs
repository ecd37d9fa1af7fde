using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Asks the service period (desde, hasta) and the payment due date that an electronic
    /// invoice of services carries, and writes them to the document on Aceptar. Without dates
    /// already on the document it proposes the current month and a due date plazo_defecto days
    /// from today.
    /// </summary>
    public class frmFechaServicioAFIP : FormEx
    {
        private readonly Documento documento;
        private readonly DateTimePicker dtpDesde = new DateTimePicker();
        private readonly DateTimePicker dtpHasta = new DateTimePicker();
        private readonly DateTimePicker dtpVencimiento = new DateTimePicker();

        public frmFechaServicioAFIP(Documento documento, int plazo_defecto)
        {
            this.documento = documento;

            Text = "Fechas del servicio";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            DateTime hoy = Configuracion.FechaActual.Date;
            DateTime desde = new DateTime(hoy.Year, hoy.Month, 1);
            Agregar("Servicio desde:", dtpDesde, 12, documento.Servicio_desde != DateTime.MinValue ? documento.Servicio_desde : desde);
            Agregar("Servicio hasta:", dtpHasta, 44, documento.Servicio_hasta != DateTime.MinValue ? documento.Servicio_hasta : desde.AddMonths(1).AddDays(-1));
            Agregar("Vencimiento del pago:", dtpVencimiento, 76, documento.Servicio_vto != DateTime.MinValue ? documento.Servicio_vto : hoy.AddDays(plazo_defecto));

            Button btnAceptar = new Button { Text = "Aceptar" };
            btnAceptar.SetBounds(132, 116, 75, 27);
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
            btnCancelar.SetBounds(213, 116, 75, 27);
            Controls.AddRange(new Control[] { btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new Size(300, 155);
        }

        private void Agregar(string etiqueta, DateTimePicker dtp, int y, DateTime valor)
        {
            Controls.Add(new Label { Text = etiqueta, Location = new Point(12, y + 4), AutoSize = true });
            dtp.Format = DateTimePickerFormat.Short;
            dtp.SetBounds(160, y, 128, 23);
            dtp.Value = valor;
            Controls.Add(dtp);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (dtpHasta.Value.Date < dtpDesde.Value.Date)
            {
                MessageBox.Show(this, "La fecha hasta no puede ser anterior a la fecha desde.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            documento.Servicio_desde = dtpDesde.Value.Date;
            documento.Servicio_hasta = dtpHasta.Value.Date;
            documento.Servicio_vto = dtpVencimiento.Value.Date;
            DialogResult = DialogResult.OK;
        }
    }
}
