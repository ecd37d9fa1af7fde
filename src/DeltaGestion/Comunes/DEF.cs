namespace DeltaGestion
{
    /// <summary>
    /// Ids con nombre de los modelos de impresora fiscal (Configuracion._ImpresorasFiscales_AR)
    /// y del tipo de emisión de los puntos de venta que imprimen con ellas.
    /// </summary>
    public static class DEF
    {
        public static class Impresoras_Fiscales
        {
            /// <summary>HASAR nueva tecnología (HasarNT).</summary>
            public static class ControladoraFiscalHasar
            {
                public const short Id = (short)Configuracion._ImpresorasFiscales_AR.Hasar_NuevaTecnologia;
            }

            /// <summary>HASAR vieja tecnología (HasarVT).</summary>
            public static class ImpresoraFiscalHasar
            {
                public const short Id = (short)Configuracion._ImpresorasFiscales_AR.Hasar_ViejaTecnologia;
            }

            /// <summary>EPSON nueva tecnología (EpsonNT).</summary>
            public static class ImpresoraFiscalEpson
            {
                public const short Id = (short)Configuracion._ImpresorasFiscales_AR.Epson_NuevaTecnologia;
            }
        }

        public static class Impresiones_Fiscales
        {
            /// <summary>Puntos de venta de emisión fiscal (impresora fiscal homologada por AFIP).</summary>
            public static class Tipo_AFIP
            {
                public const short Id = (short)DeltaGestion.Objetos.PuntoVenta.TipoEmision.Fiscal;
            }
        }
    }
}
