using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    internal static class ReportesNegocio
    {
        /// <summary>
        /// Rows of the generated documents report (Reportes.ReporteDocumentosGenerados) for the given types and dates;
        /// a non-empty estado keeps only the rows in that state.
        /// </summary>
        public static BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> Reporte_Documentos_Generados_V1(
            List<Documento.TipoDocum> documentos_a_mostrar, DateTime desde, DateTime hasta, string estado = null)
        {
            ReporteDocumentosGenerados reporte = Reportes.ReporteDocumentosGenerados(null, documentos_a_mostrar, desde, hasta);
            IEnumerable<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> filas =
                (reporte == null || reporte.FilasReporte == null) ? Enumerable.Empty<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>() : reporte.FilasReporte;
            if (!string.IsNullOrEmpty(estado)) filas = filas.Where(f => f.Estado == estado);
            return new BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(filas.ToList());
        }
    }
}
