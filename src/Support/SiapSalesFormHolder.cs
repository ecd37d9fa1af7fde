/*
 * Keeps one static frmSIAPVentas reference shared app-wide, null until assigned.
 */
namespace Support
{
    using DeltaGestion.GUI;

    internal sealed class SiapSalesFormHolder
    {
        internal static frmSIAPVentas SiapSalesForm;
    }
}
