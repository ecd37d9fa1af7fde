/*
 * Thin wrappers over MessageBox.Show that return the button the user pressed. MostrarError and
 * MostrarInformacion fix the buttons to OK and choose the icon, and MostrarError also fixes the
 * caption to "Error".
 */
using System.Windows.Forms;

namespace DeltaGestion
{
    /// <summary>Cuadros de mensaje de la aplicación.</summary>
    public static class Dialogos
    {
        /// <summary>
        /// Shows only the text, with an empty caption and a single OK button.
        /// </summary>
        public static DialogResult MessageBox(string texto)
        {
            return System.Windows.Forms.MessageBox.Show(texto);
        }

        public static DialogResult MessageBox(string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
        {
            return System.Windows.Forms.MessageBox.Show(texto, titulo, botones, icono);
        }

        public static DialogResult MostrarError(string texto)
        {
            return System.Windows.Forms.MessageBox.Show(texto, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult MostrarInformacion(string texto, string titulo)
        {
            return System.Windows.Forms.MessageBox.Show(texto, titulo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
