/*
 * Keeps one frmComportamientoPR reference in a static field, which is null until assigned.
 */
using DeltaGestion.GUI;
namespace Support
{
    internal sealed class PriceBehaviorHolder
    {
        internal static frmComportamientoPR PriceBehaviorForm;
    }
}
