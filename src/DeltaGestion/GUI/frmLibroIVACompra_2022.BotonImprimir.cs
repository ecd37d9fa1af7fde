/*
 * Restores the print-list button's caption, right padding and enabled state, then gives it
 * keyboard focus.
 */
using System;
using System.Windows.Forms;



namespace DeltaGestion.GUI
{
    public partial class frmLibroIVACompra_2022 : FormEx
    {
        private void ApplyPrintButtonLayout()
        {
            btnImprimirListado.Text = txtImprimirListado;
            btnImprimirListado.Padding = new System.Windows.Forms.Padding(0, 0, paddingImprimirListado, 0);
            // Enabling must come before Focus, because a disabled WinForms control cannot receive
            // focus.
            btnImprimirListado.Enabled = true;
            bool focused = btnImprimirListado.Focus();
        }


    }
}
