/*
 * Keeps one frmListarRecibos reference in a static field, which is null until assigned.
 */
using DeltaGestion.GUI;
namespace Support
{
    internal sealed class ReceiptListHolder
    {
        internal static frmListarRecibos ReceiptListForm;
    }
}
