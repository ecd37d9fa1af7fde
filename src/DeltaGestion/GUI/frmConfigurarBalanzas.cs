using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// ABM de balanzas: identificación y máscara del código de barras que emiten (C = código del
    /// artículo, P = peso), como las lee BalanzaNegocio al facturar.
    /// </summary>
    public class frmConfigurarBalanzas : FormEx
    {
        private static frmConfigurarBalanzas _instance;

        private ListBox lstBalanzas;
        private TextBox txtIdentificacion;
        private TextBox txtMascara;
        private CheckBox chkBarcodeGramos;
        private Button btnNueva;
        private Button btnGuardar;
        private Button btnEliminar;
        private Balanza _balanza = new Balanza();

        public frmConfigurarBalanzas()
        {
            InitializeComponent();
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            CargarBalanzas();
        }

        public static frmConfigurarBalanzas GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmConfigurarBalanzas();
            }
            return _instance;
        }

        private void CargarBalanzas()
        {
            lstBalanzas.DataSource = BalanzaNegocio.ObtenerBalanzas(BalanzaNegocio.ObtenerBalanzaPor.Todas);
            lstBalanzas.DisplayMember = "Identificacion";
            lstBalanzas.SelectedIndex = -1;
            MostrarBalanza(new Balanza());
        }

        private void MostrarBalanza(Balanza balanza)
        {
            _balanza = balanza;
            txtIdentificacion.Text = balanza.Identificacion;
            txtMascara.Text = balanza.Mascara_barcode;
            chkBarcodeGramos.Checked = balanza.Barcode_gramos;
            btnEliminar.Enabled = balanza.Id > 0;
        }

        private void lstBalanzas_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstBalanzas.SelectedItem is Balanza balanza)
            {
                MostrarBalanza(balanza);
            }
        }

        private void btnNueva_Click(object sender, EventArgs e)
        {
            lstBalanzas.SelectedIndex = -1;
            MostrarBalanza(new Balanza());
            txtIdentificacion.Focus();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtIdentificacion.Text))
            {
                MessageBox.Show("Debe ingresar la identificación de la balanza.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _balanza.Identificacion = txtIdentificacion.Text.Trim();
            _balanza.Mascara_barcode = txtMascara.Text.Trim().ToUpper();
            _balanza.Barcode_gramos = chkBarcodeGramos.Checked;
            BalanzaNegocio.GuardarBalanza(_balanza);
            CargarBalanzas();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            if (_balanza.Id > 0 && MessageBox.Show("¿Eliminar la balanza " + _balanza.Identificacion + "?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                BalanzaNegocio.EliminarBalanza(_balanza);
                CargarBalanzas();
            }
        }

        private void frmConfigurarBalanzas_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void InitializeComponent()
        {
            lstBalanzas = new ListBox();
            txtIdentificacion = new TextBox();
            txtMascara = new TextBox();
            chkBarcodeGramos = new CheckBox();
            btnNueva = new Button();
            btnGuardar = new Button();
            btnEliminar = new Button();
            SuspendLayout();

            lstBalanzas.Location = new Point(12, 12);
            lstBalanzas.Size = new Size(200, 220);
            lstBalanzas.SelectedIndexChanged += lstBalanzas_SelectedIndexChanged;

            Controls.Add(new Label { Text = "Identificación", Location = new Point(225, 15), AutoSize = true });
            txtIdentificacion.Location = new Point(225, 35);
            txtIdentificacion.Size = new Size(250, 23);
            txtIdentificacion.MaxLength = 100;

            Controls.Add(new Label { Text = "Máscara del código de barras (C = código, P = peso)", Location = new Point(225, 70), AutoSize = true });
            txtMascara.Location = new Point(225, 90);
            txtMascara.Size = new Size(250, 23);
            txtMascara.MaxLength = 100;

            chkBarcodeGramos.Text = "El peso del código está en gramos";
            chkBarcodeGramos.Location = new Point(225, 125);
            chkBarcodeGramos.AutoSize = true;

            btnNueva.Text = "Nueva";
            btnNueva.Location = new Point(225, 202);
            btnNueva.Size = new Size(80, 30);
            btnNueva.Click += btnNueva_Click;

            btnGuardar.Text = "Guardar";
            btnGuardar.Location = new Point(310, 202);
            btnGuardar.Size = new Size(80, 30);
            btnGuardar.Click += btnGuardar_Click;

            btnEliminar.Text = "Eliminar";
            btnEliminar.Location = new Point(395, 202);
            btnEliminar.Size = new Size(80, 30);
            btnEliminar.Click += btnEliminar_Click;

            ClientSize = new Size(490, 244);
            Controls.AddRange(new Control[] { lstBalanzas, txtIdentificacion, txtMascara, chkBarcodeGramos, btnNueva, btnGuardar, btnEliminar });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmConfigurarBalanzas";
            Text = "Configuración de balanzas";
            FormClosing += frmConfigurarBalanzas_FormClosing;
            ResumeLayout(false);
        }
    }
}
