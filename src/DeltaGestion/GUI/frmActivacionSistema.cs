using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Manual activation: shows this installation's label and takes the activation code given for
    /// it. A code counts only when Utils.vinst accepts it for this machine and company; it is then
    /// stored as the company's key.
    /// </summary>
    public class frmActivacionSistema : FormEx
    {
        /// <summary>
        /// Holds the single open window. FormClosed sets it back to null, so the next GetInstance
        /// builds a fresh form instead of returning a disposed one.
        /// </summary>
        private static frmActivacionSistema _instance;
        public delegate void DelegadoResultadoActivacion(bool activado);
        public event DelegadoResultadoActivacion ResultadoActivacion;

        private TextBox txtEtiqueta = new TextBox();
        private TextBox txtCodigo = new TextBox();
        private Button btnActivar = new Button();
        private Button btnCancelar = new Button();
        /// <summary>
        /// Becomes true only after the key has been stored and saved. Closing by Cancel, Esc or the
        /// window's close box therefore reports false.
        /// </summary>
        private bool activado = false;

        /// <summary>
        /// The same window until it is closed.
        /// </summary>
        public static frmActivacionSistema GetInstance()
        {
            // A closed form is never handed out again, because its FormClosed handler clears this
            // field first.
            if (_instance == null)
                _instance = new frmActivacionSistema();
            return _instance;
        }

        private frmActivacionSistema()
        {
            Text = "Activación del sistema";
            ClientSize = new Size(460, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;

            Label lblEtiqueta = new Label { Text = "Etiqueta de esta instalación:", Location = new Point(12, 15), AutoSize = true };
            txtEtiqueta.SetBounds(12, 35, 436, 24);
            txtEtiqueta.ReadOnly = true;
            Label lblCodigo = new Label { Text = "Código de activación:", Location = new Point(12, 70), AutoSize = true };
            txtCodigo.SetBounds(12, 90, 436, 24);
            btnActivar.Text = "Activar";
            btnActivar.SetBounds(262, 140, 90, 32);
            btnActivar.Click += btnActivar_Click;
            btnCancelar.Text = "Cancelar";
            btnCancelar.SetBounds(358, 140, 90, 32);
            btnCancelar.Click += (sender, e) => Close();
            // Enter runs the activation and Esc closes the window without activating.
            AcceptButton = btnActivar;
            CancelButton = btnCancelar;
            Controls.AddRange(new Control[] { lblEtiqueta, txtEtiqueta, lblCodigo, txtCodigo, btnActivar, btnCancelar });
            FormClosed += frmActivacionSistema_FormClosed;

            // The label is the one the online activation asks for; without hardware data there is
            // none to show.
            try
            {
                txtEtiqueta.Text = Utils.ConvertHexToChunks(Utils.get_ci(Utils.GetSerialNumberList(), Configuracion.Parametros.Cuit));
            }
            catch { }
        }

        private void btnActivar_Click(object sender, EventArgs e)
        {
            // Surrounding spaces are dropped before checking. An empty code never reaches vinst
            // and counts as invalid.
            string et = txtCodigo.Text.Trim();
            bool valido = false;
            // Any exception while reading the hardware data or checking the code leaves valido
            // false, so the code is reported as invalid.
            try
            {
                if (et.Length > 0)
                    valido = Utils.vinst(Utils.get_ci(Utils.GetSerialNumberList(), Configuracion.Parametros.Cuit), et);
            }
            catch { }

            if (!valido)
            {
                MessageBox.Show(this, "El código de activación no es válido para esta instalación.", "Activación del sistema", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCodigo.Focus();
                return;
            }

            // The key is stored under the company's Id, passed through Utils.eText rather than as
            // typed, and only then saved to the configuration.
            Configuracion.KeysSistema[(short)Configuracion.Parametros.Id_empresa] = Utils.eText(et);
            Configuracion.GuardarConfiguracion();
            // Set after GuardarConfiguracion returns, so the event reports true only for a code
            // that has been saved.
            activado = true;
            Close();
        }

        private void frmActivacionSistema_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cleared before the event is raised, so a handler that calls GetInstance gets a new
            // window.
            _instance = null;
            if (ResultadoActivacion != null)
                ResultadoActivacion(activado);
        }
    }
}
