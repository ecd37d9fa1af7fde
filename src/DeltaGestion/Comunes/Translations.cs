namespace DeltaGestion
{
    /// <summary>
    /// Nombres (y títulos) de las columnas de la tabla de comprobantes de compra importados; son
    /// los mismos nombres con que la importación llena esas columnas desde la planilla.
    /// </summary>
    public static class Translations
    {
        public const string PuntoVenta = "Punto de venta";
        public const string Numero = "Número";
        public const string Tipo = "Tipo";
        public const string Letra = "Letra";
        public const string Total = "Total";
        public const string Descuento = "Descuento";
        public const string Cancelado = "Cancelado";
    }
}
