/*
 * Resets the form's editing state, cancelling an edit only while one is active, then running two
 * cleanup calls unconditionally.
 */
using DeltaGestion.Objetos;
using System.Windows.Forms;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmRemitoInventario
    {
        private void ClearEditingState()
        {
            if (editando)
            {
                cancelarEdicion();
            }
            RemoverUltimoEnBlanco();
            deseleccionarItems();
        }



    }
}
