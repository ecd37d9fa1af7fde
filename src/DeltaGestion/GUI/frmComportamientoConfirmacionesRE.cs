using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Confirmaciones al emitir remitos. El único ajuste que lee la emisión de remitos es la
    /// confirmación de impresión (Configuracion.FacturadorArticulos_ConfirmarImpresion), que es
    /// común a los documentos que se imprimen en puntos de venta de tickets.
    /// </summary>
    public class frmComportamientoConfirmacionesRE : FormEx
    {
        private CheckBox chkConfirmarImpresion;
        private Button btnAceptar;

        public frmComportamientoConfirmacionesRE()
        {
            InitializeComponent();
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            chkConfirmarImpresion.Checked = Configuracion.FacturadorArticulos_ConfirmarImpresion;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Configuracion.FacturadorArticulos_ConfirmarImpresion = chkConfirmarImpresion.Checked;
            Configuracion.GuardarConfiguracion();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            chkConfirmarImpresion = new CheckBox { Text = "Confirmar la impresión", AutoSize = true, Location = new Point(15, 15) };
            btnAceptar = new Button();
            SuspendLayout();

            btnAceptar.Text = "Aceptar";
            btnAceptar.Location = new Point(175, 50);
            btnAceptar.Size = new Size(85, 30);
            btnAceptar.Click += btnAceptar_Click;

            ClientSize = new Size(274, 92);
            Controls.Add(chkConfirmarImpresion);
            Controls.Add(btnAceptar);
            AcceptButton = btnAceptar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmComportamientoConfirmacionesRE";
            Text = "Confirmaciones de remitos";
            ResumeLayout(false);
        }
    }
}
