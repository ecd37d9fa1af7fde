using System.Threading;
using System.Windows.Forms;

using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.Misc
{
    public class DeltaAccionesRemotas
    {
        public DeltaAccionesRemotas()
        {
        }

        /// <summary>
        /// Runs the remote actions pending for this computer. The only kind known here is the
        /// message for the user (AccionesRemotasNegocio.TipoMapa.mensaje); it is shown by the main
        /// window and reported back as done. Other actions are left pending.
        /// </summary>
        public void RevisarTareas(bool multipuesto)
        {
            foreach (PribeTiaAPIv1.APIAccion accion_pendiente in PribeTiaAPIv1.ObtenerAccionesPendientes(multipuesto))
            {
                if (accion_pendiente.Accion == AccionesRemotasNegocio.TipoMapa.mensaje.ToString())
                {
                    DatosGenerales.mainPrincipal.Alertar(accion_pendiente.Parametros, Mensajes.msgTitAviso, MessageBoxIcon.Information);
                    accion_pendiente.Estado = 1;
                    ActualizarAccion(accion_pendiente);
                }
            }
        }

        /// <summary>
        /// Returns true on the first successful status update, false after ten failed attempts.
        /// </summary>
        private bool ActualizarAccion(PribeTiaAPIv1.APIAccion accion_pendiente)
        {
            bool ret = false;
            short actualizations = 0;
            while (!ret)
            {
                ret = PribeTiaAPIv1.ActualizarEstadoAccion(accion_pendiente);
                if (ret)
                {
                    break;
                }
                actualizations += 1;
                // The count is checked before sleeping, so ten failed calls give nine one-second
                // pauses and no pause follows the last failure.
                if (actualizations >= 10)
                {
                    break;
                }
                MiThread.SleepApp(1000);
            }
            return ret;
        }

        private static class MiThread
        {
            public static void SleepApp(int milisegundos)
            {
                Thread.Sleep(milisegundos);
            }
        }
    }
}
