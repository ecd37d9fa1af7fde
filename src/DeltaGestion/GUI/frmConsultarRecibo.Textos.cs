/*
 * Holds the fixed texts the receipt consultation shows in its message boxes, titles and print job,
 * plus a helper that takes the folder part of a file path, as for a saved export.
 */
namespace DeltaGestion.GUI
{
    public partial class frmConsultarRecibo
    {
        // Texts of the receipt consultation messages.
        private static class AppStrings
        {
            public const string SinImpresora = "No se ha seleccionado una impresora. No se imprimirá el recibo.";
            public const string SinSaldoPendiente = "El recibo no tiene saldo pendiente para imputar.";
            public const string ConfirmarDesimputar = "¿Desea desimputar los documentos del recibo?";
            public const string ImputarRecibo = "Imputar recibo";
            public const string SeleccioneDocumentoImputado = "Seleccione el documento imputado.";
            public const string DocumentosDesimputados = "Los documentos fueron desimputados.";
            public const string Imprimiendo = "Imprimiendo...";
            public const string ExportandoPdf = "Exportando a PDF...";
            public const string ExportarReciboPdf = "Exportar recibo a PDF";
            public const string ReciboNoExportado = "No se exportó el recibo.";
            public const string ExportarPdf = "Exportar PDF";
            public const string ReciboExportado = "El recibo se exportó correctamente.";
            public const string msgbox_seleccionar_fila = "Seleccionar fila";
            public const string DatosDePago = "Datos de pago";
            public const string DocumentoDesImputado = "Documento desimputado";
            public const string FormPadre_DeseaBorrarLaEntidad = "Anular recibo";
            /// <summary>
            /// This text ends in a space and the next one is only a question mark, so neither is a
            /// full question alone; the full question needs both with something between them.
            /// </summary>
            public const string FormPadre_DeseaBorrarLaEntidad_ = "¿Desea anular el recibo ";
            public const string DeseaBorrarLaEntidad_ = "?";
            public const string FormPadre_EntidadBorrada = "El recibo fue anulado.";
            /// <summary>
            /// Same title text as FormPadre_DeseaBorrarLaEntidad, kept as a separate constant.
            /// </summary>
            public const string FormPadre_EntidadBorrada2 = "Anular recibo";
            public const string FormRecibo_PtoVenta = "El recibo no tiene punto de venta asignado.";
            public const string FormRecibo_IMportanteCompletar = "Importante";
            public const string PrintJob = "Imprimir";
            /// <summary>
            /// Ends with a colon, so it reads as a lead-in to whatever follows it.
            /// </summary>
            public const string ReciboExportadoEn = "El recibo se exportó a:";
            public const string Se_recomienda_cerrar_el_archivo_antes_de_exportarlo_nuevamente = "Se recomienda cerrar el archivo antes de exportarlo nuevamente.";
            public const string Exito = "Éxito";
        }

        private static class Directorios
        {
            /// <summary>
            /// Returns the directory part of the path: for C:\Recibos\r.pdf it gives C:\Recibos, a
            /// bare file name gives an empty string, and a root path gives null.
            /// </summary>
            public static string ObtenerNombreDirectorioArchivo(string ruta_archivo)
            {
                return System.IO.Path.GetDirectoryName(ruta_archivo);
            }
        }
    }
}
