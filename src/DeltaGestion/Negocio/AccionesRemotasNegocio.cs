namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Remote actions received by this installation.
    /// </summary>
    internal static class AccionesRemotasNegocio
    {
        /// <summary>
        /// Kinds of remote action; the name is the task under which the action's thread is stored.
        /// </summary>
        public enum TipoMapa
        {
            mensaje
        }
    }
}
