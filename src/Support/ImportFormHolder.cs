/*
 * Keeps one static frmImportarComprobantesCompra reference shared app-wide, initially null.
 */
namespace Support
{
    using DeltaGestion.GUI;

    internal sealed class ImportFormHolder
    {
        internal static frmImportarComprobantesCompra ImportPurchaseVouchersForm;
    }
}
