namespace DeltaGestion
{
    /// <summary>Textos de los mensajes y botones de los formularios de compras y del libro de IVA.</summary>
    public static class Texto
    {
        public const string ERROR = "Error";
        public const string Error = "Error";
        public const string Advertencia = "Advertencia";
        public const string DosPuntos = ":";
        public const string FormatoFechaCorta = "dd/MM/yyyy";

        public const string PUNTO_VENTA = "Punto de venta";
        public const string ERROR_NO_HAY_PUNTO_VENTA = "No hay un punto de venta configurado.";
        public const string ERROR_NO_HAY_IVA_SELECCIONADOS = "No hay alícuotas de IVA cargadas.";
        public const string PAR_OBLIG_INCOMPLETOS = "Parámetros obligatorios incompletos";
        public const string FALTA_CAMPO_IMPRESO = "Falta el número de comprobante.";

        public const string MensajeImprimirExcesoFilas = "El listado tiene muchas filas y su impresión puede demorar. ¿Desea imprimirlo igualmente?";
        public const string ProgresoImpresion = "Imprimiendo...";
        public const string NoSePuedeImprimirReporteVacio = "No se puede imprimir un reporte vacío.";
        /// <summary>Texto del botón de imprimir una vez terminada la impresión.</summary>
        public const string Imprimir = "Imprimir";

        // Libro de IVA: definición y título del reporte, y nombres de sus parámetros.
        public const string CondicionImpositivaIVA = "Libro IVA Ventas";
        public const string LibroIVA = "Libro IVA Ventas";
        public const string Empresa = "Empresa";
        public const string Desde = "desde";
        public const string Hasta = "hasta";
        public const string TotalIva = "total_iva";
        public const string Columna_No_gravado = "Columna_No_gravado";
        public const string Columna_Gravado_1 = "Columna_Gravado_1";
        public const string Columna_Gravado_2 = "Columna_Gravado_2";
        public const string Columna_Percepciones = "Columna_Percepciones";
    }
}
