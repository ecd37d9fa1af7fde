/*
 * Keeps one static frmListarDeudaPendiente reference shared across the assembly; it stays null
 * until assigned.
 */
using DeltaGestion.GUI;

namespace Support
{
    internal sealed class ListarDeudaFormHolder
    {
        // Fields
        internal static frmListarDeudaPendiente ListarDeudaForm;
    }
}
