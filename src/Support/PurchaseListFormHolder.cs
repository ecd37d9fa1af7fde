/*
 * Keeps one static frmListarCompras reference shared app-wide, null until assigned.
 */
namespace Support
{
    using DeltaGestion.GUI;

    internal sealed class PurchaseListFormHolder
    {
        internal static frmListarCompras PurchaseListForm;
    }
}
