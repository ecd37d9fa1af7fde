using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmAgregarEditarServicioRecurrente2 : FormEx
    {
        private static class Hotkeys
        {
            // Lets pending window messages run before the form takes the focus, as the other
            // document forms do before they are shown.
            public static void doBeforeShown()
            {
                Application.DoEvents();
            }
        }

        private static class Excepcion
        {
            // Warning shown when the grid is clicked outside the items while one is being edited.
            public static void productoNoSeleccionado()
            {
                MessageBox.Show("No hay ningún producto seleccionado.", "Servicio recurrente", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
