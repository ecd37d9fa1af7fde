using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Confirmaciones que se omiten al emitir presupuestos (Configuracion.PresupuestosNoConfirmar*).
    /// </summary>
    public class frmComportamientoConfirmacionesPr : FormEx
    {
        private CheckBox chkNoConfirmarFechaVencimiento;
        private CheckBox chkNoConfirmarImpresion;
        private CheckBox chkNoConfirmarEnvioEmail;
        private Button btnAceptar;

        public frmComportamientoConfirmacionesPr()
        {
            InitializeComponent();
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            chkNoConfirmarFechaVencimiento.Checked = Configuracion.PresupuestosNoConfirmarFechaVencimiento;
            chkNoConfirmarImpresion.Checked = Configuracion.PresupuestosNoConfirmarImpresion;
            chkNoConfirmarEnvioEmail.Checked = Configuracion.PresupuestosNoConfirmarEnvioEmail;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Configuracion.PresupuestosNoConfirmarFechaVencimiento = chkNoConfirmarFechaVencimiento.Checked;
            Configuracion.PresupuestosNoConfirmarImpresion = chkNoConfirmarImpresion.Checked;
            Configuracion.PresupuestosNoConfirmarEnvioEmail = chkNoConfirmarEnvioEmail.Checked;
            Configuracion.GuardarConfiguracion();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            chkNoConfirmarFechaVencimiento = new CheckBox { Text = "No confirmar la fecha de vencimiento" };
            chkNoConfirmarImpresion = new CheckBox { Text = "No confirmar la impresión" };
            chkNoConfirmarEnvioEmail = new CheckBox { Text = "No confirmar el envío por e-mail" };
            btnAceptar = new Button();
            SuspendLayout();

            CheckBox[] opciones = { chkNoConfirmarFechaVencimiento, chkNoConfirmarImpresion, chkNoConfirmarEnvioEmail };
            for (int i = 0; i < opciones.Length; i++)
            {
                opciones[i].AutoSize = true;
                opciones[i].Location = new Point(15, 15 + i * 28);
                Controls.Add(opciones[i]);
            }

            btnAceptar.Text = "Aceptar";
            btnAceptar.Location = new Point(235, 15 + opciones.Length * 28);
            btnAceptar.Size = new Size(85, 30);
            btnAceptar.Click += btnAceptar_Click;

            ClientSize = new Size(334, 60 + opciones.Length * 28);
            Controls.Add(btnAceptar);
            AcceptButton = btnAceptar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmComportamientoConfirmacionesPr";
            Text = "Confirmaciones de presupuestos";
            ResumeLayout(false);
        }
    }
}
