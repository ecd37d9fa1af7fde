namespace DeltaGestion.GUI
{
    // Settings the receipt-editing pieces read.
    public partial class frmModificarRecibo
    {
        private enum ConfigNombres { IMPUTACION_AUTOMATICA, Opcion_permitirModificarFilasEnGrillaDePagos }

        // Numeric setting stored under the name of the entry; 0 when it was never stored.
        private static int LeerConfiguracion(int nombre)
        {
            return Configuracion.Valor_Configuracion(((ConfigNombres)nombre).ToString(), 0);
        }

        // Filters of the pending documents load: all documents, every point of sale, no sale condition.
        private static bool ModoDisco { get { return false; } }
        private static short PtoVtaPred { get { return 0; } }
        private static string UsuarioLogueado { get { return null; } }
    }
}
