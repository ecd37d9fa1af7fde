/*
 * Keeps one frmImportarMarcas reference in a static field, which is null until assigned.
 */
using DeltaGestion.GUI;
namespace Support
{
    internal sealed class BrandImportHolder
    {
        internal static frmImportarMarcas BrandImportForm;
    }
}
