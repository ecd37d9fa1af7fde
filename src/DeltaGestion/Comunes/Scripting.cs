namespace DeltaGestion.Scripting
{
    /// <summary>Process-wide settings of the invoicing screens.</summary>
    public static class Funciones
    {
        /// <summary>Whether the invoicing screens let stock go negative.</summary>
        public static bool FacturadorStockNegativo { get; private set; }

        public static void SetFacturadorStockNegativoMod(bool permitir)
        {
            FacturadorStockNegativo = permitir;
        }
    }
}
