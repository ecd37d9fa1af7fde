/*
 * Dialog for picking the certificate file and the key file. The Aceptar button and the Enter key
 * both lead to Aceptar, and Cancelar closes the form only after the user confirms.
 */
using System;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmRutaCertificadoAFIP : FormEx
    {
        private String _crt_txt;
        private String _key_txt;
        private Objetos.PuntoVenta pventa;

        /// <summary>
        /// Starts false; the CheckedChanged handler does nothing while it stays false.
        /// </summary>
        private bool chkCertificadoPropio_changed_por_usuario = false;
        
        private void frmRutaCertificadoAFIP_Shown(object sender, EventArgs e)
        {
            // Processes pending window messages so the form finishes painting once it is shown.
            Application.DoEvents();
        }

        private void txtNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Marking the key handled stops any further default handling of Enter.
                e.Handled = (true);
                Aceptar();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void chkCertificadoPropio_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCertificadoPropio_changed_por_usuario)
            {
                bool propio = chkCertificadoPropio.Checked;
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Only a Yes answer closes the form; No leaves it open with its fields unchanged.
            if (MostrarMensaje("Está seguro de cancelar sin guardar el certificado?", "    Cancelar", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                CerrarFormulario(this);
            }
        }
    }
}
