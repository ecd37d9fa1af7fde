/*
 * Keeps one frmConfigurarBalanzas reference in a static field, which is null until assigned.
 */
using DeltaGestion.GUI;
namespace Support
{
    internal sealed class BalanceConfigHolder
    {
        internal static frmConfigurarBalanzas BalanceConfigForm;
    }
}
