/*
 * Modal printer picker. The caller sets the public fields first, because OnLoad reads
 * impresora_propuesta, seleccionar_tamano and tamano_impresion_propuesto when the form is shown.
 * After Aceptar it reads the results back from impresora_seleccionada, copias, tamano_impresion
 * and generaPDF. Cancel closes through the button's DialogResult without writing any result, so
 * impresora_seleccionada stays null.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Printer picker: lists the installed printers, with the proposed one (or else the default
    /// printer) preselected, plus the number of copies, optionally the print size, and the option
    /// of a PDF instead. On Aceptar the choice is left in the public fields; on cancel
    /// impresora_seleccionada stays null.
    /// </summary>
    public class frmSeleccionarImpresora : FormEx
    {
        /// <summary>
        /// Stays null on cancel. Aceptar sets it to an empty string when a PDF is requested and no
        /// printer is selected.
        /// </summary>
        public string impresora_seleccionada = null;
        public string impresora_propuesta = null;
        public int copias = 1;
        public bool seleccionar_tamano = false;
        public PuntoVenta.TamanosImpresionElectronica tamano_impresion_propuesto = PuntoVenta.TamanosImpresionElectronica.SinEspecificar;
        /// <summary>
        /// When no size is offered, Aceptar copies tamano_impresion_propuesto here unchanged.
        /// </summary>
        public PuntoVenta.TamanosImpresionElectronica tamano_impresion = PuntoVenta.TamanosImpresionElectronica.SinEspecificar;
        public bool generaPDF = false;

        private readonly ComboBox cmbImpresora = new ComboBox();
        private readonly NumericUpDown numCopias = new NumericUpDown();
        private readonly Label lblTamano = new Label();
        private readonly ComboBox cmbTamano = new ComboBox();
        private readonly CheckBox chkPDF = new CheckBox();
        private readonly Button btnAceptar = new Button();
        private readonly Button btnCancelar = new Button();

        public frmSeleccionarImpresora()
        {
            Text = "Seleccionar impresora";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 190);

            Label lblImpresora = new Label { Text = "Impresora:", Location = new Point(12, 15), AutoSize = true };
            cmbImpresora.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbImpresora.SetBounds(100, 12, 268, 23);

            Label lblCopias = new Label { Text = "Copias:", Location = new Point(12, 48), AutoSize = true };
            numCopias.SetBounds(100, 45, 60, 23);
            // The number of copies is limited to 1 through 99.
            numCopias.Minimum = 1;
            numCopias.Maximum = 99;
            numCopias.Value = 1;

            lblTamano.Text = "Tamaño:";
            lblTamano.Location = new Point(12, 81);
            lblTamano.AutoSize = true;
            cmbTamano.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTamano.SetBounds(100, 78, 268, 23);

            chkPDF.Text = "Generar PDF";
            chkPDF.Location = new Point(100, 111);
            chkPDF.AutoSize = true;

            btnAceptar.Text = "Aceptar";
            btnAceptar.SetBounds(212, 150, 75, 27);
            btnAceptar.Click += btnAceptar_Click;
            btnCancelar.Text = "Cancelar";
            btnCancelar.SetBounds(293, 150, 75, 27);
            btnCancelar.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { lblImpresora, cmbImpresora, lblCopias, numCopias, lblTamano, cmbTamano, chkPDF, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        /// <summary>
        /// The proposal only takes effect because this assignment runs before OnLoad fills the
        /// list.
        /// </summary>
        public frmSeleccionarImpresora(string impresora_propuesta) : this()
        {
            this.impresora_propuesta = impresora_propuesta;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            foreach (string impresora in PrinterSettings.InstalledPrinters)
            {
                cmbImpresora.Items.Add(impresora);
            }
            // Selection falls back in order: an exact match of the proposed name, then the system
            // default printer, then the first installed printer. If no printer is installed it is
            // -1, so nothing is selected. For example, a proposed "Caja" that is not installed
            // falls to the default printer's entry.
            int indice = String.IsNullOrEmpty(impresora_propuesta) ? -1 : cmbImpresora.FindStringExact(impresora_propuesta);
            if (indice < 0)
            {
                // A new PrinterSettings carries the default printer's name.
                indice = cmbImpresora.FindStringExact(new PrinterSettings().PrinterName);
            }
            if (indice < 0 && cmbImpresora.Items.Count > 0)
            {
                indice = 0;
            }
            cmbImpresora.SelectedIndex = indice;

            // The size is offered only when the caller asks for it.
            lblTamano.Visible = cmbTamano.Visible = seleccionar_tamano;
            if (seleccionar_tamano)
            {
                cmbTamano.DisplayMember = "Value";
                cmbTamano.ValueMember = "Key";
                // The list holds the dictionary's entries: each shows its Value, and SelectedValue
                // returns its Key.
                cmbTamano.DataSource = PuntoVenta.ObtenerTamanosImpresionElectronica.ToList();
                // A proposed size missing from the dictionary leaves the binding's own initial
                // selection.
                if (PuntoVenta.ObtenerTamanosImpresionElectronica.ContainsKey(tamano_impresion_propuesto))
                {
                    cmbTamano.SelectedValue = tamano_impresion_propuesto;
                }
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // A PDF needs no printer: with none installed it is the print's replacement.
            if (cmbImpresora.SelectedIndex < 0 && !chkPDF.Checked)
            {
                MessageBox.Show(this, "No hay ninguna impresora seleccionada.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // An empty string, not null, marks a PDF-only choice, so callers can tell it apart
            // from a cancel.
            impresora_seleccionada = cmbImpresora.SelectedIndex < 0 ? String.Empty : cmbImpresora.SelectedItem.ToString();
            copias = (int)numCopias.Value;
            // The Key of the selected entry is cast back to the enum. It falls back to the
            // proposed size when no size was offered or none is selected.
            tamano_impresion = (seleccionar_tamano && cmbTamano.SelectedValue != null)
                ? (PuntoVenta.TamanosImpresionElectronica)cmbTamano.SelectedValue
                : tamano_impresion_propuesto;
            generaPDF = chkPDF.Checked;
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
