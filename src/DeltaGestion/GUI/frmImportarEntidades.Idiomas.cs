using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmImportarEntidades : FormEx
    {
        /// <summary>
        /// Translates the captions of the form, its controls and its menu to the configured
        /// language.
        /// </summary>
        private void aplicarIdiomas()
        {
            Text = Configuracion.idioma.Traducir(Text);
            TraducirControles(this);
        }

        /// <summary>
        /// This recurses into every child, so controls inside group boxes and tab pages are
        /// translated too. Combo boxes and text boxes keep their text.
        /// </summary>
        private void TraducirControles(Control contenedor)
        {
            foreach (Control control in contenedor.Controls)
            {
                if (control is GroupBox || control is Label || control is Button || control is TabPage || control is CheckBox)
                    control.Text = Configuracion.idioma.Traducir(control.Text);
                // Menu items are not in Controls, so the strip's Items are walked separately.
                if (control is MenuStrip)
                    foreach (ToolStripItem item in ((MenuStrip)control).Items)
                        TraducirMenu(item);
                TraducirControles(control);
            }
        }

        private void TraducirMenu(ToolStripItem item)
        {
            item.Text = Configuracion.idioma.Traducir(item.Text);
            // Sub-items are walked only for ToolStripMenuItem; other item types are translated,
            // but their own sub-items are not.
            if (item is ToolStripMenuItem)
                foreach (ToolStripItem hijo in ((ToolStripMenuItem)item).DropDownItems)
                    TraducirMenu(hijo);
        }
    }
}
