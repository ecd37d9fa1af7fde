namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        /// <summary>
        /// Point of sale filter of the pending-authorization load: 0, every point of sale.
        /// </summary>
        private static class DocumentoVenta
        {
            public const short x_corresponder_tipo_cbte = 0;
        }
    }
}
