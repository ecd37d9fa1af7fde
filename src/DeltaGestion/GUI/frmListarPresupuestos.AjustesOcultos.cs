namespace DeltaGestion.GUI
{
    public partial class frmListarPresupuestos
    {
        /// <summary>Hidden export settings; never stored, so export is not read-only.</summary>
        private static class ajustesExpOcultas
        {
            public static bool exp_solo_lectura = false;
        }
    }
}
