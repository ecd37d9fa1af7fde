using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Lists the terminals still connected before an update. OK means update anyway; Cancel
    /// leaves the update for later.
    /// </summary>
    public class frmActualizacionTerminales : FormEx
    {
        /// <summary>
        /// terminales_activas must not be null; an empty list shows the message with an empty list
        /// box.
        /// </summary>
        public frmActualizacionTerminales(List<Terminal> terminales_activas)
        {
            Text = "Actualización del sistema";
            ClientSize = new Size(460, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // Centered on the owner form when it is shown with one.
            StartPosition = FormStartPosition.CenterParent;

            Label lblMensaje = new Label
            {
                Text = "Hay terminales conectadas al sistema. Para actualizar, ciérrelo en ellas o continúe igualmente.",
                Location = new Point(12, 12),
                Size = new Size(436, 36)
            };
            ListBox lstTerminales = new ListBox();
            lstTerminales.SetBounds(12, 52, 436, 190);
            foreach (Terminal terminal in terminales_activas)
                lstTerminales.Items.Add(terminal.Nombre_red + " - " + terminal.Usuario_windows + " - " + terminal.ultima_vez);

            // The DialogResult on each button closes the modal dialog with that result, so no
            // click handlers are needed.
            Button btnActualizar = new Button { Text = "Actualizar", DialogResult = DialogResult.OK };
            btnActualizar.SetBounds(262, 256, 90, 32);
            Button btnOmitir = new Button { Text = "Omitir", DialogResult = DialogResult.Cancel };
            btnOmitir.SetBounds(358, 256, 90, 32);
            // Esc gives Cancel, which leaves the update for later.
            CancelButton = btnOmitir;
            Controls.AddRange(new Control[] { lblMensaje, lstTerminales, btnActualizar, btnOmitir });
        }
    }
}
