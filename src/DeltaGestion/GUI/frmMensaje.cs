using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Message window with an icon for its kind (information, warning or error) and the buttons
    /// the caller asks for.
    /// </summary>
    public class frmMensaje : FormEx
    {
        public enum EstiloMensaje
        {
            Informacion,
            Advertencia,
            Error
        }

        /// <param name="boton_aceptar">Shows Aceptar, which closes with OK.</param>
        /// <param name="boton_cancelar">Shows Cancelar, which closes with Cancel.</param>
        public frmMensaje(string titulo, string mensaje, EstiloMensaje estilo, bool boton_aceptar, bool boton_cancelar)
        {
            Text = titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            Icon icono = estilo == EstiloMensaje.Error ? SystemIcons.Error
                : estilo == EstiloMensaje.Advertencia ? SystemIcons.Warning
                : SystemIcons.Information;
            PictureBox picIcono = new PictureBox { Image = icono.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Location = new Point(12, 12) };

            // The text wraps at 380 pixels and the window grows with the number of lines.
            Size tamano = TextRenderer.MeasureText(mensaje ?? string.Empty, Font, new Size(380, 0), TextFormatFlags.WordBreak);
            Label lblMensaje = new Label
            {
                Text = mensaje,
                Location = new Point(60, 12),
                Size = new Size(380, tamano.Height + 4)
            };
            Controls.AddRange(new Control[] { picIcono, lblMensaje });

            int alto = Math.Max(48, lblMensaje.Height) + 24;
            int x = 440;
            if (boton_cancelar)
            {
                Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
                x -= 81;
                btnCancelar.SetBounds(x, alto, 75, 27);
                Controls.Add(btnCancelar);
                CancelButton = btnCancelar;
            }
            if (boton_aceptar)
            {
                Button btnAceptar = new Button { Text = "Aceptar", DialogResult = DialogResult.OK };
                x -= 81;
                btnAceptar.SetBounds(x, alto, 75, 27);
                Controls.Add(btnAceptar);
                AcceptButton = btnAceptar;
                if (!boton_cancelar)
                    CancelButton = btnAceptar;
            }
            ClientSize = new Size(452, alto + 39);
        }
    }
}
