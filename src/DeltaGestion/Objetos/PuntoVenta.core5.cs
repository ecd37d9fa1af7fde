namespace DeltaGestion.Objetos
{
    public partial class PuntoVenta
    {
        /// <summary>Lowest number of a printed voucher; a document below it is still waiting to be printed.</summary>
        public const int MinImpreso = 1;
    }
}
