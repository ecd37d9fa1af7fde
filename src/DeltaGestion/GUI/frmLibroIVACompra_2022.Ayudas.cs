using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVACompra_2022 : FormEx
    {
        /// <summary>Limits of the report buttons.</summary>
        private static class limObjeto
        {
            /// <summary>Below this many rows the user confirms before printing or opening (as the sales book: 2).</summary>
            public const int reporte_iva_preparar_listado = 2;
            public const int reporte_iva_abrir = 2;
            /// <summary>Padding of the print button while printing (as the sales book: 2 more).</summary>
            public const int reporte_impresion_padding_panel_de_control = 2;
        }

        private static class mensajesPregunta
        {
            public const string pregunta = "Pregunta";
            public const string pregunta_abrir_reporte = "La búsqueda trajo menos de 2 comprobantes. ¿Desea abrir el reporte igualmente?";
        }

        /// <summary>Title of the purchase VAT book; also the name of its report definition.</summary>
        private static class nombresReportesErp
        {
            public const string compra_detallado = "Libro IVA Compras";
        }

        private static class textosBotones
        {
            public const string libro_iva_compra = nombresReportesErp.compra_detallado;
        }

        /// <summary>Printing of the book on its own thread, with the printer chosen in frmImpresora.</summary>
        private sealed class PrintIvaReportState
        {
            public frmLibroIVACompra_2022 Owner;
            public frmSeleccionarImpresora frmImpresora;
            public DateTime desde;
            public DateTime hasta;
            public string letra;
            public short id_punto_venta;

            internal void PrintReport()
            {
                frmVisualizadorReportes visor = Owner.PrepararReporteIVA(desde, hasta, letra, id_punto_venta);

                // Attached before printing, so the button is restored when printing ends.
                visor.reporteImpreso += new frmVisualizadorReportes._reporteImpreso(Owner.frmListado_reporteImpreso);

                visor.ImprimirReporte(PuntoVenta.TamanosImpresionElectronica.A4, frmImpresora.impresora_seleccionada, frmImpresora.copias);
            }
        }

        /// <summary>Opening of the book on its own thread; the loading form closes when the report is ready.</summary>
        private sealed class IvaReportDisplayState
        {
            public frmLibroIVACompra_2022 Owner;
            public frmCargando frmCargando;
            public DateTime desde;
            public DateTime hasta;
            public string letra;
            public short id_punto_venta;

            internal void ShowReportDialog()
            {
                frmVisualizadorReportes visor = Owner.PrepararReporteIVA(desde, hasta, letra, id_punto_venta);

                frmCargando.Invoke(new MethodInvoker(frmCargando.Cerrar));

                visor.ShowDialog();
            }
        }
    }
}

namespace DeltaGestion.GUI
{
    /// <summary>DoubleBuffered(bool) on a grid: the protected property set through reflection.</summary>
    internal static class GrillaDobleBuffer
    {
        public static void DoubleBuffered(this DataGridView grilla, bool valor)
        {
            typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, grilla, new object[] { valor });
        }
    }
}
