namespace DeltaGestion
{
    /// <summary>
    /// Nombres (y títulos) de las columnas de la tabla de comprobantes de compra importados; son
    /// los mismos nombres con que la importación llena esas columnas desde la planilla.
    /// </summary>
    public static class Translations
    {
        public const string PuntoVenta = "Punto de venta";
        public const string number = "Número";
        public const string Type = "Tipo";
        public const string Letter = "Letra";
        public const string ImporteTotalDedebe = "Total";
        public const string PorcentajeDesdecuentoComprobanteOrigen = "Descuento";
        public const string CancelorDesde = "Cancelado";
    }
}
