/*
 * Holds the fixed texts the documents listing uses: the action button's caption, the report title
 * with its product and service filter words, the two report definition file names, and the names
 * of the date-range and customer parameters it passes to the report.
 */
namespace DeltaGestion.GUI
{
    public partial class frmListarDocumentos : FormEx
    {
        /// <summary>Texts of the listing: the action button and the report title with its filters.</summary>
        private static class Textos
        {
            public const string texto_para_btnAccion_CrearNuevaFacturaDesdeRemitoSeleccionado = "Crear factura desde el remito";
            public const string titulo_reporte_listar_documentos = "Listado de documentos generados";
            public const string titulo_reporte_listar_documentos_filtro_productos = "Productos";
            public const string titulo_reporte_listar_documentos_filtro_servicios = "Servicios";
        }

        /// <summary>Report definitions and parameter names of the documents listing.</summary>
        private static class cRptListadoDocumentos
        {
            /// <summary>
            /// Both file names point to layouts of the same listing, and which one is used is
            /// decided elsewhere in the form.
            /// </summary>
            public const string FILENAME_RDLC_3 = "ListadoDocumentosGenerados_Comandera.rdlc";
            public const string FILENAME_RDLC_4 = "ListadoDocumentosGenerados.rdlc";
            public const string TITULO_REPORTE = "Listado de documentos generados";
            /// <summary>
            /// These are parameter names, not captions, so the report definitions that read them
            /// must use the same spelling.
            /// </summary>
            public const string fecha_desde = "fecha_desde";
            public const string fecha_hasta = "fecha_hasta";
            public const string nombre_razon_social = "nombre_razon_social";
            public const string fantasia = "fantasia";
        }
    }
}
