namespace DeltaGestion.GUI
{
    // Read unqualified by frmActualizarPrecios (namespace DeltaGestion.GUI, no using Support).
    /// <summary>Texts of the price-update window (frmActualizarPrecios).</summary>
    internal static class TachesAndMessages
    {
        internal const string TITULO_BASE = "Actualización de precios";
        internal const string LA_TAREA_SE_HA_COMPLETADO_CORRECTAMENTE = "La tarea se ha completado correctamente.";
        internal const string HA_OCURRIDO_UN_ERROR = "Ha ocurrido un error.";
        internal const string TODOS_LOS_PROVEEDORES = "Todos los proveedores";
    }
}
