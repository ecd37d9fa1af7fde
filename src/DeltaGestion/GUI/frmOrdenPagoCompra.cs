/*
 * Builds, in code, a dialog that edits the given document's Pagos list in place. The grid is bound
 * straight to that list, so adding or removing a DocumentoPago shows in the grid without a manual
 * refresh. The constructor makes sure the list exists, lays out the controls and reruns Acomodar
 * on every resize. Only payment methods whose Puede_pagar is true are offered. Aceptar closes the
 * dialog through its DialogResult and writes nothing else to the document.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Payments made at the time of a purchase: lists the document's Pagos and lets the user add
    /// (payment method and amount) or remove them. The caller sums Pagos after the dialog closes.
    /// </summary>
    public class frmOrdenPagoCompra : FormEx
    {
        private readonly Documento documento;
        private ComboBox cmbMedioPago;
        private TextBox txtMonto;
        private Button btnAgregar;
        private Button btnQuitar;
        private Button btnAceptar;
        private DataGridView dgvPagos;

        public frmOrdenPagoCompra(Documento documento)
        {
            this.documento = documento;
            // A null list is replaced and stored on the document itself, so the grid binding and
            // Add/Remove have a list and the caller later sees the same payments.
            if (documento.Pagos == null) { documento.Pagos = new BindingList<DocumentoPago>(); }

            Text = "Pagos";
            StartPosition = FormStartPosition.Manual;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            cmbMedioPago = new ComboBox { Left = 8, Top = 8, Width = 160, DropDownStyle = ComboBoxStyle.DropDownList };
            // ToList takes the filtered methods once, at construction; methods added to
            // DatosGenerales.mediospago later are not offered by this dialog.
            cmbMedioPago.DataSource = DatosGenerales.mediospago.Where(m => m.Puede_pagar).ToList();
            cmbMedioPago.DisplayMember = "Nombre";
            txtMonto = new TextBox { Left = 176, Top = 8, Width = 90, TextAlign = HorizontalAlignment.Right };
            btnAgregar = new Button { Left = 272, Top = 7, Width = 70, Text = "Agregar" };
            btnAgregar.Click += btnAgregar_Click;
            dgvPagos = new DataGridView
            {
                Left = 8, Top = 36, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AutoGenerateColumns = false, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgvPagos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Medio de pago", DataPropertyName = "Mediopago_nombre" });
            dgvPagos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Monto", DataPropertyName = "Monto", DefaultCellStyle = { Format = Configuracion.FormatoNumericoSistema, Alignment = DataGridViewContentAlignment.MiddleRight } });
            // Binding to the BindingList makes list changes raise the events that redraw the grid,
            // which is why the click handlers only touch documento.Pagos.
            dgvPagos.DataSource = documento.Pagos;
            btnQuitar = new Button { Width = 70, Text = "Quitar", Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btnQuitar.Click += btnQuitar_Click;
            // With DialogResult set, clicking the button closes the dialog when it is shown
            // modally, with no Click handler.
            btnAceptar = new Button { Width = 70, Text = "Aceptar", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.OK };
            AcceptButton = btnAceptar;

            Controls.AddRange(new Control[] { cmbMedioPago, txtMonto, btnAgregar, dgvPagos, btnQuitar, btnAceptar });
            Resize += (s, e) => Acomodar();
            Acomodar();
        }

        /// <summary>
        /// The grid starts 36 pixels down and leaves a 36-pixel button row at the bottom, with an
        /// 8-pixel margin on each side and a height of at least 20. For a 400x300 client area the
        /// grid is 384x228 and both buttons sit at y=270.
        /// </summary>
        private void Acomodar()
        {
            dgvPagos.Width = ClientSize.Width - 16;
            dgvPagos.Height = Math.Max(20, ClientSize.Height - 36 - 36);
            btnQuitar.Location = new System.Drawing.Point(8, ClientSize.Height - 30);
            btnAceptar.Location = new System.Drawing.Point(ClientSize.Width - btnAceptar.Width - 8, ClientSize.Height - 30);
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            decimal monto;
            MedioPago medio = cmbMedioPago.SelectedItem as MedioPago;
            // Rejects no selected method, text that does not parse in the current culture, and
            // zero or negative amounts.
            if (medio == null || !decimal.TryParse(txtMonto.Text, out monto) || monto <= 0)
            {
                MessageBox.Show(this, "Seleccione un medio de pago e ingrese un monto mayor a cero.", "Pagos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            documento.Pagos.Add(new DocumentoPago(medio, monto));
            txtMonto.Clear();
            // The box is cleared and refocused so the next amount can be typed straight away.
            txtMonto.Focus();
        }

        private void btnQuitar_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty; the type check guards the cast.
            if (dgvPagos.CurrentRow != null && dgvPagos.CurrentRow.DataBoundItem is DocumentoPago)
            {
                documento.Pagos.Remove((DocumentoPago)dgvPagos.CurrentRow.DataBoundItem);
            }
        }
    }
}
