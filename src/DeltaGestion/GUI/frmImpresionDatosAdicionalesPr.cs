/*
 * Shows four check boxes holding the Configuracion.Parametros flags for quotes, loaded in the
 * constructor. Aceptar writes all four back, persists them with GuardarParametros and closes with
 * OK; closing the dialog any other way leaves the parameters as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Datos adicionales que se imprimen en los presupuestos: código y teléfono del cliente,
    /// unidades y vencimiento (Configuracion.Parametros.PresupuestosImprimir*).
    /// </summary>
    public class frmImpresionDatosAdicionalesPr : FormEx
    {
        private CheckBox chkImprimirCodigoCliente;
        private CheckBox chkImprimirTelefonoCliente;
        private CheckBox chkImprimirUnidades;
        private CheckBox chkImprimirVencimiento;
        private Button btnAceptar;

        public frmImpresionDatosAdicionalesPr()
        {
            InitializeComponent();
            // InitializeComponent must run first, because btnAceptar only exists after it.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            chkImprimirCodigoCliente.Checked = Configuracion.Parametros.PresupuestosImprimirCodigoCliente;
            chkImprimirTelefonoCliente.Checked = Configuracion.Parametros.PresupuestosImprimirTelefonoCliente;
            chkImprimirUnidades.Checked = Configuracion.Parametros.PresupuestosImprimirUnidades;
            chkImprimirVencimiento.Checked = Configuracion.Parametros.PresupuestosImprimirVencimiento;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Configuracion.Parametros.PresupuestosImprimirCodigoCliente = chkImprimirCodigoCliente.Checked;
            Configuracion.Parametros.PresupuestosImprimirTelefonoCliente = chkImprimirTelefonoCliente.Checked;
            Configuracion.Parametros.PresupuestosImprimirUnidades = chkImprimirUnidades.Checked;
            Configuracion.Parametros.PresupuestosImprimirVencimiento = chkImprimirVencimiento.Checked;
            // Saved only after all four flags are assigned, so one save stores them together.
            Configuracion.GuardarParametros();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Controls are built in code; SuspendLayout and ResumeLayout batch the layout while they
        /// are added.
        /// </summary>
        private void InitializeComponent()
        {
            chkImprimirCodigoCliente = new CheckBox { Text = "Imprimir el código del cliente", AutoSize = true, Location = new Point(15, 15) };
            chkImprimirTelefonoCliente = new CheckBox { Text = "Imprimir el teléfono del cliente", AutoSize = true, Location = new Point(15, 40) };
            chkImprimirUnidades = new CheckBox { Text = "Imprimir el total de unidades", AutoSize = true, Location = new Point(15, 65) };
            chkImprimirVencimiento = new CheckBox { Text = "Imprimir el vencimiento", AutoSize = true, Location = new Point(15, 90) };
            btnAceptar = new Button();
            SuspendLayout();

            btnAceptar.Text = "Aceptar";
            btnAceptar.Location = new Point(175, 125);
            btnAceptar.Size = new Size(85, 30);
            btnAceptar.Click += btnAceptar_Click;

            ClientSize = new Size(274, 167);
            Controls.Add(chkImprimirCodigoCliente);
            Controls.Add(chkImprimirTelefonoCliente);
            Controls.Add(chkImprimirUnidades);
            Controls.Add(chkImprimirVencimiento);
            Controls.Add(btnAceptar);
            AcceptButton = btnAceptar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmImpresionDatosAdicionalesPr";
            Text = "Impresión de datos adicionales";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
