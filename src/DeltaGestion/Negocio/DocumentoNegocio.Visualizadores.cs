using System;
using System.Xml.Linq;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Estado del hilo que arma el reporte de un documento mientras se muestra frmCargando:
        /// el reporte se arma en el hilo, y la ventana de carga se cierra y el reporte se muestra
        /// sobre parent en el hilo de las ventanas.
        /// </summary>
        private class DocumentVisualizerState
        {
            public Documento docu;
            public FormEx parent;
            public GUI.frmCargando frmCargando;

            public void ImprimirDocumento2()
            {
                Mostrar(() => ReportesImpresion.ObtenerDocumentoFNDPR(docu, false, string.Empty));
            }

            protected void Mostrar(Func<XDocument> armar_reporte)
            {
                XDocument reporte;
                try
                {
                    reporte = armar_reporte();
                }
                finally
                {
                    frmCargando.Invoke(new Action(frmCargando.Cerrar));
                }
                parent.Invoke(new Action(() =>
                {
                    GUI.frmVisualizadorReportes visualizador = new GUI.frmVisualizadorReportes(reporte, docu);
                    visualizador.NombreReporte = docu.Tipo_docum_desc + " " + docu.Letra + docu.Impreso_formateado;
                    visualizador.CargarReporte();
                    visualizador.ShowDialog(parent);
                }));
            }
        }

        /// <summary>Lo mismo para el ticket de un documento no fiscal.</summary>
        private sealed class ImpresorTicket : DocumentVisualizerState
        {
            public void ImprimirTicket()
            {
                Mostrar(() => ReportesImpresion.ObtenerTicketFND(docu));
            }
        }
    }
}
