using System.IO;
using System.Xml.Linq;

namespace DeltaGestion.GUI
{
    public partial class frmVisualizadorReportes : FormEx
    {
        private static class DGUtiles
        {
            /// <summary>
            /// The report definition (.rdlc) of that name in the reports folder, or null when the
            /// folder holds none, so the viewer still shows the data without a layout.
            /// </summary>
            public static XDocument CargarXMLReporte(string archivoreporte)
            {
                string ruta = Path.Combine(Configuracion.RutaReportes, archivoreporte);
                return File.Exists(ruta) ? XDocument.Load(ruta) : null;
            }
        }
    }
}
