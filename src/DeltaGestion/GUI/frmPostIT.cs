using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Small sticky note kept at the top right of the main window; editable tells whether the
    /// user can write in it.
    /// </summary>
    public class frmPostIT : Form
    {
        private TextBox txtNota = new TextBox();

        public frmPostIT(bool editable)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Notas";
            ClientSize = new Size(200, 160);
            BackColor = Color.LightYellow;

            txtNota.Multiline = true;
            txtNota.Dock = DockStyle.Fill;
            txtNota.BorderStyle = BorderStyle.None;
            txtNota.BackColor = Color.LightYellow;
            txtNota.ReadOnly = !editable;
            Controls.Add(txtNota);
        }
    }
}
