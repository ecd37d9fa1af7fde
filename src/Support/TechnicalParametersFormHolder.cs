/*
 * Keeps one static frmParametrosTecnicos reference shared app-wide, initially null.
 */
namespace Support
{
    using DeltaGestion.GUI;

    internal sealed class TechnicalParametersFormHolder
    {
        internal static frmParametrosTecnicos TechnicalParametersForm;
    }
}
