using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaOrdenDePago
    {
        // Type of the IIBB withholding list, as the first field of each list record holds it.
        private static class CalculosComercial
        {
            public const string RetIIBB = "R";
        }

        // Closes the wait windows still open before the list import starts.
        private static void CerrarMensajeEspera()
        {
            foreach (frmCargando espera in Application.OpenForms.OfType<frmCargando>().ToList())
                espera.Close();
        }
    }
}
