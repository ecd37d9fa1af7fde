using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Edita las plantillas de e-mail de la empresa activa (factura, factura de servicios, nota de
    /// crédito y recibo) que usa el envío de documentos por e-mail.
    /// </summary>
    public class frmPlantillaEmails : FormEx
    {
        private static frmPlantillaEmails _instance;

        private ComboBox cmbPlantilla;
        private TextBox txtPlantilla;
        private Button btnGuardar;
        private readonly string[] _plantillas = new string[4];
        private int _indice = -1;

        public frmPlantillaEmails()
        {
            InitializeComponent();
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            _plantillas[0] = Configuracion.Parametros.Template_email_factura;
            _plantillas[1] = Configuracion.Parametros.Template_email_factura_servicio;
            _plantillas[2] = Configuracion.Parametros.Template_email_notacredito;
            _plantillas[3] = Configuracion.Parametros.Template_email_recibo;
            cmbPlantilla.SelectedIndex = 0;
        }

        public static frmPlantillaEmails GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmPlantillaEmails();
            }
            return _instance;
        }

        private void cmbPlantilla_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_indice >= 0)
            {
                _plantillas[_indice] = txtPlantilla.Text;
            }
            _indice = cmbPlantilla.SelectedIndex;
            txtPlantilla.Text = _plantillas[_indice];
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            _plantillas[_indice] = txtPlantilla.Text;
            Configuracion.Parametros.Template_email_factura = _plantillas[0];
            Configuracion.Parametros.Template_email_factura_servicio = _plantillas[1];
            Configuracion.Parametros.Template_email_notacredito = _plantillas[2];
            Configuracion.Parametros.Template_email_recibo = _plantillas[3];
            ParametrosEmpresaNegocio.GuardarParametros(Configuracion.Parametros);
            MessageBox.Show("Las plantillas se guardaron correctamente.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void frmPlantillaEmails_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void InitializeComponent()
        {
            cmbPlantilla = new ComboBox();
            txtPlantilla = new TextBox();
            btnGuardar = new Button();
            SuspendLayout();

            cmbPlantilla.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPlantilla.Items.AddRange(new object[] { "Factura (productos)", "Factura (servicios)", "Nota de crédito", "Recibo" });
            cmbPlantilla.Location = new Point(12, 12);
            cmbPlantilla.Size = new Size(250, 23);
            cmbPlantilla.SelectedIndexChanged += cmbPlantilla_SelectedIndexChanged;

            txtPlantilla.Multiline = true;
            txtPlantilla.ScrollBars = ScrollBars.Vertical;
            txtPlantilla.AcceptsReturn = true;
            txtPlantilla.Location = new Point(12, 44);
            txtPlantilla.Size = new Size(560, 300);

            btnGuardar.Text = "Guardar";
            btnGuardar.Location = new Point(477, 352);
            btnGuardar.Size = new Size(95, 30);
            btnGuardar.Click += btnGuardar_Click;

            ClientSize = new Size(584, 394);
            Controls.AddRange(new Control[] { cmbPlantilla, txtPlantilla, btnGuardar });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmPlantillaEmails";
            Text = "Plantillas de e-mails";
            FormClosing += frmPlantillaEmails_FormClosing;
            ResumeLayout(false);
        }
    }
}
