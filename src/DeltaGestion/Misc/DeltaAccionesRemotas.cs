using System.Windows.Forms;

using DeltaGestion.Objetos;

namespace DeltaGestion.Misc
{
    public class DeltaAccionesRemotas
    {
        public DeltaAccionesRemotas()
        {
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
    }
}
