namespace DeltaGestion
{
    /// <summary>
    /// Textos, formatos y nombres de columna del listado de comprobantes de compra. Las columnas
    /// son las propiedades de Reportes.ReporteDocumentosGenerados_Fila con que se llena la grilla.
    /// </summary>
    public static class Constant_GUI
    {
        public const string GRILLA_COLUMN_NRO_DOCUMENTO = "Id";
        public const string GRILLA_COLUMN_FECHA_EMISION = "Fecha";
        public const string GRILLA_COLUMN_TIPO_DOCUMENTO = "Documento";
        public const string GRILLA_COLUMN_LETRA = "Letra";
        public const string GRILLA_COLUMN_NUMERO_COMPROBANTE = "Impreso";
        public const string GRILLA_COLUMN_TOTAL = "Total";
        /// <summary>Nombre de la columna de punto de venta de las grillas; las filas del listado no la traen.</summary>
        public const string GRILLA_COLUMN_PUNTO_VENTA = "PuntoVenta";

        /// <summary>Punto de venta del listado de compras: 0, todos.</summary>
        public const short PUNTO_VENTA_TODOS = 0;

        // Parámetros y definiciones del reporte del listado de documentos (los mismos que usa frmListarDocumentos).
        public const string TITULO_FILTRO_DESDE = "fecha_desde";
        public const string TITULO_FILTRO_HASTA = "fecha_hasta";
        public const string TITULO_FILTRO_FANTASIA = "fantasia";
        public const string TITULO_FILTRO_NOMBRE = "nombre_razon_social";
        public const string TITULO_LISTADO_DOCUMENTOS_BUSCAR = "ListadoDocumentosGenerados_Comandera.rdlc";
        public const string TITULO_LISTADO_DOCUMENTOS_LISTA = "ListadoDocumentosGenerados.rdlc";

        public const string TITULO_LETRA_TODOS = "TODAS";
        public const string ITEM_LETRA_A = "A";
        public const string ITEM_LETRA_B = "B";
        public const string ITEM_LETRA_R = "R";
        public const string ITEM_LETRA_X = "X";

        public const string FORMATO_FECHA = "dd/MM/yyyy";
        public const string FORMATO_CANTIDAD_DOCUMENTOS = "#,##0";

        public const string TITULO_LISTADO_COMPRAS = "Listado de compras";
        public const string TITULO_ENCABEZADO_DOCUMENTOS_GENERADOS = " - Documentos generados: ";
        public const string TITULO_FORM_VISTA_PREVIA_LISTADO_DOCUMENTOS = "Vista previa del listado de documentos";
        public const string TITULO_LABEL_IMPRIMIR_SPOOL = "Enviando a la impresora...";

        public const string TITULO_VALIDACION_FECHAS_ERRONEAS = "Fechas erróneas";
        public const string VALIDACION_FECHAS_ERRONEAS = "La fecha hasta no puede ser anterior a la fecha desde.";
        public const string TITULO_VALIDACION_IMPRESION_SIN_DOCUMENTOS = "Impresión sin documentos";
        public const string VALIDACION_IMPRESION_SIN_DOCUMENTOS = "No hay documentos para imprimir.";

        public const string EXCEPCION_AL_ABRIR_DOCUMENTO = "Error al abrir el documento con Id ";
        public const string EXCEPCION_AL_ABRIR_DOCUMENTO_CONTINUACION = ": ";
        public const string MENSAJE_NOTIFICACION_ERROR_INESPERADO = "Ocurrió un error inesperado.";
        public const string MENSAJE_ERROR_ACCION_INEXISTENTE = "No hay ninguna acción disponible para {0}.";
        public const string TITULO_LABEL_ERROR = "Error";
        public const string TITULO_MENSAJE_ADVERTENCIA = "Advertencia";
    }
}
