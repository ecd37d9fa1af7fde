namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        /// <summary>Nombre con que la revisión de padrones IIBB se registra como tarea concurrente.</summary>
        private const string antiActividadPadronesIIBB = "Padrones IIBB";

        /// <summary>
        /// Tareas que el ciclo de hilos vuelve a arrancar a pedido.
        /// </summary>
        private static class TareasProgramadasThreadService
        {
            public enum tareas
            {
                verificarPadronesIIBBThread
            }

            /// <summary>
            /// Deja la tarea pendiente para que el próximo paso del ciclo de hilos la arranque de nuevo.
            /// </summary>
            public static void ejecutarHiloManualmente(tareas tarea)
            {
                if (tarea == tareas.verificarPadronesIIBBThread)
                {
                    padrones_revisados = false;
                }
            }
        }
    }
}
