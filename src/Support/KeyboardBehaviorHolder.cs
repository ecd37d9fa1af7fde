/*
 * Keeps one frmComportamientoTeclado reference in a static field, which is null until assigned.
 */
using DeltaGestion.GUI;
namespace Support
{
    internal sealed class KeyboardBehaviorHolder
    {
        internal static frmComportamientoTeclado KeyboardBehaviorForm;
    }
}
