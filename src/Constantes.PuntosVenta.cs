using DeltaGestion.Objetos;

public static partial class Constantes
{
    /// <summary>Values of a point of sale compared with its Tipo_emision and Id_impresora_fiscal.</summary>
    public static class PuntosVenta
    {
        public static class Emision
        {
            /// <summary>Fiscal printer (AFIP controller) tickets.</summary>
            public const short FISCAL = (short)PuntoVenta.TipoEmision.Fiscal;
            /// <summary>Electronic vouchers.</summary>
            public const short ELECTRONICA = (short)PuntoVenta.TipoEmision.Electronica;
        }

        /// <summary>Fiscal printer models not in Configuracion._ImpresorasFiscales_AR, numbered after it.</summary>
        public static class Impr_Fiscal
        {
            public const short BixolonSLP_TX400 = 4;
            public const short LaserHasar720 = 5;
            public const short StarTSP100F_AR = 6;
        }
    }
}
