namespace DeltaGestion.DAO
{
    static class AdministracionDAO
    {
        /// <summary>
        /// Razon social de los pedidos sin entidad (venta de contado).
        /// </summary>
        public const string LEYENDA_CONTADO = "Contado";
    }
}
