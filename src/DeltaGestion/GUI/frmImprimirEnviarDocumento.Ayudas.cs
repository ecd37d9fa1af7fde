using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmImprimirEnviarDocumento
    {
        /// <summary>
        /// With dark mode on, the control and all its children get a dark background and light
        /// text; with it off, the designer colours stay.
        /// </summary>
        private void drkModeSet(Control control, bool activo)
        {
            if (!activo)
                return;
            control.BackColor = Color.FromArgb(45, 45, 48);
            control.ForeColor = Color.Gainsboro;
            foreach (Control hijo in control.Controls)
                drkModeSet(hijo, activo);
        }

        /// <summary>
        /// Traceability alerts: their recalculation is paused while a batch of documents is
        /// authorized, and resumed afterwards.
        /// </summary>
        private static class Trasabilidad
        {
            public static bool RecalculoAlertasPausado { get; private set; }

            public static void PausarRecalculoAlertas(bool pausar)
            {
                RecalculoAlertasPausado = pausar;
            }
        }
    }
}
