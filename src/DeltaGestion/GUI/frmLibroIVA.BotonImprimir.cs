/*
 * Configures the print-listing button with its caption, padding and visibility, then gives it
 * focus.
 */
using System.Windows.Forms;
using DeltaGestion.Objetos;
using static DeltaGestion.Objetos.PuntoVenta;


namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA : DeltaGestion.FormEx
    {
        private void ConfigurePrintButton()
        {
            btnImprimirListado.Text = txtImprimirListado;
            // Padding takes left, top, right and bottom in that order, so only the right side
            // comes from the form's paddingImprimirListado field.
            btnImprimirListado.Padding = new Padding(Support.IntConstants.Get(179584), Support.IntConstants.Get(179588), paddingImprimirListado, Support.IntConstants.Get(179592));
            // The button shows only when the looked-up constant is nonzero.
            btnImprimirListado.Visible = Support.IntConstants.Get(179596) != 0;
            btnImprimirListado.Focus();
        }

        private static class Delta
        {
            /// <summary>Rows above which printing asks first: no limit configured, so it never asks.</summary>
            public const int MaxCantidadFilasImpresion = int.MaxValue - 1;
        }

    }
}
