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
    }
}
