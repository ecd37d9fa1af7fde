using System.Threading;

namespace DeltaGestion.GUI
{
    public partial class frmRestaurarRespaldo
    {
        // Names the worker thread after the task it runs, so traces and logs show it.
        private static class Comun
        {
            public static void NombrarHilo(string nombre)
            {
                if (Thread.CurrentThread.Name == null)
                    Thread.CurrentThread.Name = nombre;
            }
        }
    }
}
