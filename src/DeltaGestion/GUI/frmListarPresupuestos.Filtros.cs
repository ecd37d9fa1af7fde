/*
 * Filters report rows against the state and sale-condition combo boxes, and sets up the print
 * button's text, padding and enabled state from form settings.
 */
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Mostrará los presupuestos realizados desde una fecha hasta otra.
    /// </summary>
    public partial class frmListarPresupuestos : FormEx
    {
        public delegate void DelegadoNuevoEstado(string estado);
        public delegate void DelegadoTareaFinalizada(object sender);

        /// <summary>
        /// The match is plain, case-sensitive string equality, and FirstUpper is applied only to
        /// the combo text, not to the row value.
        /// </summary>
        private bool MatchesEstado(DeltaGestion.Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila p)
        {
            return p.Estado.ToString() == cmbEstado.Text.FirstUpper();
        }

        private bool MatchesCondicionVenta(DeltaGestion.Objetos.ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila p)
        {
            return p.Condicion_Venta.ToString() == cmbCondicionVenta.Text.FirstUpper();
        }

        private void ConfigureButton()
        {
            btnImprimirListadoDocumentos.Text = txtImprimirDocumentos;
            // Only the right padding varies; the other three sides stay at 3.
            btnImprimirListadoDocumentos.Padding = new System.Windows.Forms.Padding(3, 3, paddingImprimirDocumentos, 3);
            // The button is disabled whenever exp_solo_lectura is true.
            btnImprimirListadoDocumentos.Enabled = ajustesExpOcultas.exp_solo_lectura == false;
            btnImprimirListadoDocumentos.Focus();
        }
    }
}
