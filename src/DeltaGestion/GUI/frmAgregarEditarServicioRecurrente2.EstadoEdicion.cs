/*
 * Returns the form to a non-editing state by cancelling any edit in progress, removing the last
 * blank item and clearing the selection.
 */
using DeltaGestion.Objetos;
using ExcelDataReader;
using ExcelLibrary.SpreadSheet;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace DeltaGestion.GUI
{
    public partial class frmAgregarEditarServicioRecurrente2 : FormEx
    {

        private void ResetEditingState()
        {
            // The edit is cancelled only while the editando flag is set, and before the blank-item
            // and selection steps.
            if (editando) { cancelarEdicion(); }
            RemoverUltimoEnBlanco();
            deseleccionarItems();
        }
    }
}
