namespace DeltaGestion.GUI
{
    public partial class frmLibroIVACompra_2022 : FormEx
    {
        // Texts of the messages of the Excel export.
        private const string MENSAJE_EXPORTANDO = "Exportar a Excel";
        private const string MENSAJE_EXPORTACION_CANCELADA = "Se canceló la exportación.";
        private const string FORMATO_NO_BORRAR = "Libro IVA Compras";
        private const string FORMATO_NO_BORRAR_CONTENIDO = "El archivo no pudo ser borrado, parece estar en uso. Ciérrelo y vuelva a exportar.";
        private const string MENSAJE_NO_SE_ENCONTRARON_RESULTADOS = "No existen registros para exportar a Excel.";
        private const string MENSAJE_INFORMACION = "Información";
        private const string MENSAJE_EXPORTACION_CORRECTA = "Se exportaron los datos correctamente.";
        private const string MENSAJE_ERROR_AL_EXPORTAR_EXCEL = "Ocurrió un error al exportar a Excel:";
        private const string MENSAJE_ERROR = "Error";

        /// <summary>Grid column indexes: the grid is bound to ReporteIVA2021_Fila, whose first column is the document Id.</summary>
        private enum Alias { DOCUMENTO = 0 }
    }
}
