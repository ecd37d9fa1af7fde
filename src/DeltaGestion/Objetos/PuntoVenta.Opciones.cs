namespace DeltaGestion.Objetos
{
    public partial class PuntoVenta
    {
        /// <summary>Lowest number of a printed voucher; a document below it is still waiting to be printed.</summary>
        public const int MinImpreso = 1;

        /// <summary>Keeps the credit note window open after saving; a setting with no column, so unset (0).</summary>
        public short Mantener_ventana_nota_credito { get; set; }
    }
}
