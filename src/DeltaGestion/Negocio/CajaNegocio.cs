using System.Windows.Forms;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Cash entries for documents. No cash register is configured in this installation, so
    /// the entry for an invoice cannot be created; the user is told so.
    /// </summary>
    internal static class CajaNegocio
    {
        public static void CrearDocCajaPorFactura(IWin32Window owner)
        {
            MessageBox.Show(owner, "No hay ninguna caja configurada. No se generó el movimiento de caja.", "Delta",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
