using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Small "loading" window shown while a report or a listing is prepared on another thread.
    /// The worker closes it through Invoke with Cerrar.
    /// </summary>
    public class frmCargando : FormEx
    {
        public frmCargando()
        {
            Text = "Cargando";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(300, 80);

            Label lblCargando = new Label
            {
                Text = "Cargando, por favor espere...",
                Location = new Point(12, 12),
                AutoSize = true
            };
            ProgressBar barra = new ProgressBar
            {
                Style = ProgressBarStyle.Marquee,
                MarqueeAnimationSpeed = 30
            };
            barra.SetBounds(12, 40, 276, 20);
            Controls.AddRange(new Control[] { lblCargando, barra });
        }

        /// <summary>
        /// Shows the window while the report is being prepared.
        /// </summary>
        public void MostrarReporte()
        {
            Show();
        }

        /// <summary>
        /// Closes the window; it must run on the window's thread (callers use Invoke).
        /// </summary>
        public void Cerrar()
        {
            Close();
        }
    }
}
