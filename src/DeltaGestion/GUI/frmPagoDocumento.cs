/*
 * Builds, in code, a fixed-size dialog over the document's Pagos. It lists each payment in a
 * ListBox that MostrarPagos rebuilds after every change, together with the remaining balance.
 * Saldo is Total less the sum of the payment amounts and is recomputed whenever it is asked for.
 * The amount box is prefilled with a positive balance, and Enter triggers Agregar, so a single
 * Enter adds a payment that covers the rest. Aceptar writes Saldo to Pendiente and closes with OK;
 * Cancelar leaves Pendiente untouched, but payments already added stay in the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Payments of the document being issued (F2 / Recibo): each payment is a payment method and
    /// an amount, kept in the document's Pagos. Aceptar also leaves the document's pending
    /// balance as its total less the payments.
    /// </summary>
    public class frmPagoDocumento : FormEx
    {
        private readonly Documento documento;
        private readonly ComboBox cmbMedioPago = new ComboBox();
        private readonly TextBox txtMonto = new TextBox();
        private readonly ListBox lstPagos = new ListBox();
        private readonly Label lblSaldo = new Label();

        public frmPagoDocumento(Documento documento)
        {
            this.documento = documento;
            // Stored on the document so the payments outlive the dialog.
            if (documento.Pagos == null)
                documento.Pagos = new BindingList<DocumentoPago>();

            Text = "Pagos - " + documento.Tipo_docum_desc;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            // The total is written once here, as the dialog does not change it.
            Controls.Add(new Label { Text = "Total: " + documento.Total.ToString(Configuracion.FormatoNumericoSistema), Location = new Point(12, 12), AutoSize = true });
            Controls.Add(new Label { Text = "Medio de pago:", Location = new Point(12, 40), AutoSize = true });
            cmbMedioPago.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMedioPago.SetBounds(12, 58, 200, 23);
            // Every payment method is offered here, with no Puede_pagar filter.
            cmbMedioPago.DataSource = DatosGenerales.mediospago;
            cmbMedioPago.DisplayMember = "Nombre";
            Controls.Add(new Label { Text = "Monto:", Location = new Point(220, 40), AutoSize = true });
            txtMonto.SetBounds(220, 58, 100, 23);
            txtMonto.TextAlign = HorizontalAlignment.Right;
            Button btnAgregar = new Button { Text = "Agregar" };
            btnAgregar.SetBounds(326, 56, 75, 27);
            btnAgregar.Click += btnAgregar_Click;

            lstPagos.SetBounds(12, 92, 308, 120);
            Button btnQuitar = new Button { Text = "Quitar" };
            btnQuitar.SetBounds(326, 92, 75, 27);
            btnQuitar.Click += btnQuitar_Click;
            lblSaldo.SetBounds(12, 220, 308, 20);

            Button btnAceptar = new Button { Text = "Aceptar" };
            btnAceptar.SetBounds(245, 248, 75, 27);
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
            btnCancelar.SetBounds(326, 248, 75, 27);
            Controls.AddRange(new Control[] { cmbMedioPago, txtMonto, btnAgregar, lstPagos, btnQuitar, lblSaldo, btnAceptar, btnCancelar });
            // Enter adds a payment rather than accepting; only the button click runs
            // btnAceptar_Click.
            AcceptButton = btnAgregar;
            CancelButton = btnCancelar;
            ClientSize = new Size(413, 287);
            MostrarPagos();
        }

        private decimal Saldo()
        {
            // Sum over an empty list is 0, so with no payments the balance is the whole total. For
            // a total of 1000 with payments of 600 and 300 the balance is 100.
            return documento.Total - documento.Pagos.Sum(p => p.Monto);
        }

        private void MostrarPagos()
        {
            // Rebuilding from scratch keeps each ListBox index equal to the index of its payment
            // in Pagos, which btnQuitar_Click depends on.
            lstPagos.Items.Clear();
            foreach (DocumentoPago pago in documento.Pagos)
                lstPagos.Items.Add((pago.Mediopago != null ? pago.Mediopago.Nombre : string.Empty) + " - " + pago.Monto.ToString(Configuracion.FormatoNumericoSistema));
            decimal saldo = Saldo();
            lblSaldo.Text = "Saldo: " + saldo.ToString(Configuracion.FormatoNumericoSistema);
            // Written without the display format so decimal.TryParse in btnAgregar_Click can read
            // it back. At zero or below, for example a total of 1000 fully paid, the box is left
            // empty.
            txtMonto.Text = saldo > 0 ? saldo.ToString() : string.Empty;
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            decimal monto;
            // Only zero is refused, and silently. A negative amount is added and raises the
            // balance.
            if (!(cmbMedioPago.SelectedItem is MedioPago) || !decimal.TryParse(txtMonto.Text, out monto) || monto == 0)
                return;
            documento.Pagos.Add(new DocumentoPago() { Mediopago = (MedioPago)cmbMedioPago.SelectedItem, Monto = monto });
            MostrarPagos();
        }

        private void btnQuitar_Click(object sender, EventArgs e)
        {
            if (lstPagos.SelectedIndex < 0)
                return;
            // Removes by position, relying on the matching indices that MostrarPagos keeps.
            documento.Pagos.RemoveAt(lstPagos.SelectedIndex);
            MostrarPagos();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Pendiente can go negative when payments exceed the total: a total of 500 paid with
            // 600 leaves -100.
            documento.Pendiente = Saldo();
            // Setting DialogResult closes a modal dialog with that result.
            DialogResult = DialogResult.OK;
        }
    }
}
