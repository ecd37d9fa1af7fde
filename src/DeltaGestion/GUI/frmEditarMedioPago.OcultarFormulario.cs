using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmEditarMedioPago
    {
        /// <summary>
        /// Hides the window; for a dialog shown with ShowDialog this ends the dialog.
        /// </summary>
        private static class FrontForm
        {
            internal static void OcultarFormulario(Form formulario)
            {
                formulario.Hide();
            }
        }
    }
}
