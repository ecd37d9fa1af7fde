using System.IO;
using DeltaGestion.DAO;
using DeltaGestion.GUI;
using DeltaGestion.Objetos;
using Microsoft.Reporting.WinForms;
using static DeltaGestion.Objetos.PuntoVenta;
using static DeltaGestion.Objetos.Reportes;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Document types the forms compare Tipo_docum with.
        /// </summary>
        public enum _tipo_documento : short
        {
            PRESUPUESTO = (short)Documento.TipoDocum.Presupuesto
        }

        /// <summary>
        /// Tipo_docum codes ImprimirDocumento and ImprimirDocumentoEnPantalla compare with.
        /// </summary>
        private static class TiposDocumentos
        {
            public const short Recibo = (short)Documento.TipoDocum.Recibo;
            public const short Remito = (short)Documento.TipoDocum.Remito;
            public const short Presupuesto = (short)Documento.TipoDocum.Presupuesto;
            public const short Pedido = (short)Documento.TipoDocum.Pedido;
            public const short OrdenPago = (short)Documento.TipoDocum.OrdenPago;
            public const short NotaCreditoElectronica = (short)Documento.TipoDocum.NotaCredito;
            // No Documento.TipoDocum value means an exchange ticket; numbered after the last one.
            public const short TicketCambio = (short)Documento.TipoDocum.td_RECIBO_DEBITO + 5;
        }

        /// <summary>
        /// Prints a payment order prepared with PrepararOrdenPagoParaImprimir, in the same way
        /// ImprimirDocumento prints one: one copy plus copias_extras, on the given printer and size.
        /// </summary>
        public static void ImprimirOrdenDePagoElectronica(Documento orden_pago, string impresora, TamanosImpresionElectronica tamano_impresion, short copias_extras = 0, bool horizontal = true)
        {
            frmVisualizadorReportes visualizador = new frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoOrdenPago(orden_pago, tamano_impresion, null), orden_pago);
            visualizador.NombreReporte = string.Format("{0}{1}{2}{3}", orden_pago.Tipo_docum_desc, "_", orden_pago.Letra, orden_pago.Impreso_formateado);
            visualizador.CargarReporte(TipoReporte.SinEspecificar);
            visualizador.ImprimirReporte(tamano_impresion, impresora, 1 + copias_extras, horizontal);
        }

        /// <summary>
        /// The payment order rendered as a report, laid out as GenerarPDF lays it out.
        /// </summary>
        public static LocalReport ObtenerOrdenPagoFormateadaRDLC(Documento orden_pago)
        {
            Documento documento = PrepararOrdenPagoParaImprimir(orden_pago);
            frmVisualizadorReportes visualizador = new frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoOrdenPago(documento, TamanosImpresionElectronica.A4, null), documento);
            visualizador.NombreReporte = documento.Tipo_docum_desc + " " + documento.Letra + documento.Impreso_formateado;
            visualizador.CargarReporte();
            return visualizador.ImpresionReporte;
        }

        /// <summary>
        /// Writes the report as a PDF file at ruta_pdf, replacing any file there.
        /// </summary>
        public static void ExportarReportePDFLocal(LocalReport reporte, string ruta_pdf)
        {
            File.WriteAllBytes(ruta_pdf, reporte.Render("PDF"));
        }

        /// <summary>
        /// Links the document to its entity: the loaded one, or else the one with the document's
        /// CUIT. A document whose entity is not found is left as it is.
        /// </summary>
        public static void AsociarEntidad(Documento documento)
        {
            Entidad entidad = documento.Entidad;
            if ((entidad == null || entidad.Id < 1) && documento.Entidad_cuit > 0)
                entidad = new Entidad(documento.Entidad_cuit);
            if (entidad != null && entidad.Id > 0)
            {
                DocumentoDAO.AsociarConEntidad(documento, entidad.Id);
                documento.Entidad = entidad;
            }
        }
    }
}
