/*
 * Shows two check boxes holding the Configuracion.Parametros flags for delivery notes, loaded in
 * the constructor. Aceptar writes both back, persists them with GuardarParametros and closes with
 * OK; any other close leaves them unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Datos adicionales que se imprimen en los remitos: código y teléfono del cliente
    /// (Configuracion.Parametros.RemitosImprimirCodigoCliente / RemitosImprimirTelefonoCliente).
    /// </summary>
    public class frmImpresionDatosAdicionalesRM : FormEx
    {
        private CheckBox chkImprimirCodigoCliente;
        private CheckBox chkImprimirTelefonoCliente;
        private Button btnAceptar;

        public frmImpresionDatosAdicionalesRM()
        {
            // Must precede the colour step, which uses btnAceptar.
            InitializeComponent();
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            chkImprimirCodigoCliente.Checked = Configuracion.Parametros.RemitosImprimirCodigoCliente;
            chkImprimirTelefonoCliente.Checked = Configuracion.Parametros.RemitosImprimirTelefonoCliente;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Configuracion.Parametros.RemitosImprimirCodigoCliente = chkImprimirCodigoCliente.Checked;
            Configuracion.Parametros.RemitosImprimirTelefonoCliente = chkImprimirTelefonoCliente.Checked;
            // Runs after both flags are assigned, so one save stores them together.
            Configuracion.GuardarParametros();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            chkImprimirCodigoCliente = new CheckBox { Text = "Imprimir el código del cliente", AutoSize = true, Location = new Point(15, 15) };
            chkImprimirTelefonoCliente = new CheckBox { Text = "Imprimir el teléfono del cliente", AutoSize = true, Location = new Point(15, 40) };
            btnAceptar = new Button();
            SuspendLayout();

            btnAceptar.Text = "Aceptar";
            btnAceptar.Location = new Point(175, 75);
            btnAceptar.Size = new Size(85, 30);
            btnAceptar.Click += btnAceptar_Click;

            ClientSize = new Size(274, 117);
            Controls.Add(chkImprimirCodigoCliente);
            Controls.Add(chkImprimirTelefonoCliente);
            Controls.Add(btnAceptar);
            AcceptButton = btnAceptar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmImpresionDatosAdicionalesRM";
            Text = "Impresión de datos adicionales";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
