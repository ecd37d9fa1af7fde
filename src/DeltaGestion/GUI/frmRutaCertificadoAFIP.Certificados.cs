/*
 * Lets the user pick the certificate and private-key files for a point of sale, then stores them
 * on it. The two picker buttons share SeleccionarArchivo and keep each chosen path in a field and
 * its text box. Aceptar needs both paths. It reads the file bytes only at that moment, copies them
 * onto the point of sale and saves it through PuntoVentaNegocio.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Members of frmRutaCertificadoAFIP that its designer and handlers call: loading the
    /// certificate (.crt) and private key (.key) files of the point of sale and saving them on it.
    /// </summary>
    public partial class frmRutaCertificadoAFIP
    {
        /// <summary>
        /// The check box starts ticked only when the point of sale already holds both the
        /// certificate and the key. The flag is raised only after that assignment, so it comes
        /// after the Checked change made in code.
        /// </summary>
        public frmRutaCertificadoAFIP(Objetos.PuntoVenta punto_venta)
        {
            InitializeComponent();
            pventa = punto_venta;
            chkCertificadoPropio.Checked = pventa.Certificado_afip_crt != null && pventa.Certificado_afip_key != null;
            chkCertificadoPropio_changed_por_usuario = true;
        }

        /// <summary>
        /// Returns the chosen path, or null when the dialog is not closed with OK. CheckFileExists
        /// makes the dialog accept only files that exist at that moment. The using block disposes
        /// the dialog on both outcomes.
        /// </summary>
        private string SeleccionarArchivo(string filtro)
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = filtro, CheckFileExists = true })
            {
                return ofd.ShowDialog(this) == DialogResult.OK ? ofd.FileName : null;
            }
        }

        private void btnCargarCRT_Click(object sender, EventArgs e)
        {
            string ruta = SeleccionarArchivo("Certificado (*.crt;*.pem)|*.crt;*.pem|Todos los archivos (*.*)|*.*");
            if (ruta != null)
            {
                // Aceptar reads this field, not the text box, so a cancelled pick keeps the path
                // chosen before.
                _crt_txt = ruta;
                txtAFIP_CRT.Text = ruta;
            }
        }

        private void btnCargarKEY_Click(object sender, EventArgs e)
        {
            string ruta = SeleccionarArchivo("Clave privada (*.key;*.pem)|*.key;*.pem|Todos los archivos (*.*)|*.*");
            if (ruta != null)
            {
                _key_txt = ruta;
                txtAFIP_KEY.Text = ruta;
            }
        }

        private void Aceptar()
        {
            // An empty or missing path for either file stops the save before anything is read.
            if (String.IsNullOrEmpty(_crt_txt) || String.IsNullOrEmpty(_key_txt))
            {
                MostrarMensaje("Debe cargar el certificado (.crt) y la clave privada (.key).", "Certificado AFIP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // The bytes are read only now. A file that was moved or locked after it was picked
                // throws, and the catch below reports it.
                pventa.Certificado_afip_crt = File.ReadAllBytes(_crt_txt);
                pventa.Certificado_afip_key = File.ReadAllBytes(_key_txt);
                PuntoVentaNegocio.ActualizarPuntoVenta(pventa);
                // DialogResult is set before closing, so the caller sees OK only after a
                // successful save. On an exception the form stays open.
                DialogResult = DialogResult.OK;
                CerrarFormulario(this);
            }
            catch (Exception ex)
            {
                MostrarMensaje("No se pudo guardar el certificado: " + ex.Message, "Certificado AFIP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private DialogResult MostrarMensaje(string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
        {
            return MessageBox.Show(this, texto, titulo, botones, icono);
        }

        private void CerrarFormulario(Form formulario)
        {
            formulario.Close();
        }
    }
}
