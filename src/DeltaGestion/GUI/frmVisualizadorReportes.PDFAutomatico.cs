using System.IO;

namespace DeltaGestion.GUI
{
    public partial class frmVisualizadorReportes
    {
        /// <summary>
        /// Renders the report as PDF without showing it; with no path the file goes to the temp
        /// folder under the report name.
        /// </summary>
        public static void generarPDFautomatico(string archivoreporte, string ruta_pdf)
        {
            if (string.IsNullOrEmpty(ruta_pdf))
                ruta_pdf = Path.Combine(Path.GetTempPath(), archivoreporte + ".pdf");
            using (frmVisualizadorReportes visualizador = new frmVisualizadorReportes(archivoreporte))
            {
                visualizador.CargarReporte();
                visualizador.GenerarPDF(ruta_pdf);
            }
        }
    }
}
