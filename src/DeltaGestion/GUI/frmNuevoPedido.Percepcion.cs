using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    // Names the order's perception, VAT and key pieces use.
    public partial class frmNuevoPedido
    {
        // Type of the IIBB perception list, as the first field of each list record holds it.
        private const string tipo_padron_percepcion = "P";

        // VAT discrimination of the order's documents: a setting never stored, so off.
        private static bool discrimina_iva { get { return false; } }

        // Quick exchange of the code column (F3): no action is attached to it.
        private readonly ToolStripMenuItem toolCanjeRapido = new ToolStripMenuItem();

        // IIBB perception rate of the company parameters: none stored, so 0.
        private static class Parametros
        {
            public static void obtenerAlicIIBB(ref decimal alicuota) { alicuota = 0m; }
        }
    }
}
