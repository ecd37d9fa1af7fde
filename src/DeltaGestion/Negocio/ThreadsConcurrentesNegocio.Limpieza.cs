using System;

namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        /// <summary>
        /// Detailed logging of the background jobs follows the system's debug logging switch.
        /// </summary>
        public static bool Sis_debug
        {
            get { return Configuracion.Logear_todo_debug; }
        }

        /// <summary>
        /// Removes the stored threads from before today; their tasks belonged to earlier sessions.
        /// </summary>
        private static void LimpiarThreadsFinalizados()
        {
            try
            {
                EliminarThreadsAnterioresAFecha(DateTime.Today);
            }
            catch (Exception ex)
            {
                Configuracion.GrabarLogError("Error en LimpiarThreadsFinalizados: " + ex.Message);
            }
        }
    }
}
