/*
 * Keeps one static frmVisualizadorReportes reference shared across the assembly; it stays null
 * until assigned.
 */
using DeltaGestion.GUI;

namespace Support
{
    internal sealed class VisualizadorReportesFormHolder
    {
        // Fields
        internal static frmVisualizadorReportes VisualizadorReportesForm;
    }
}
