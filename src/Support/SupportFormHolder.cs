/*
 * Keeps one static frmSoporte reference shared app-wide, null until assigned.
 */
namespace Support
{
    using DeltaGestion.GUI;

    internal sealed class SupportFormHolder
    {
        internal static frmSoporte SupportForm;
    }
}
