namespace DeltaGestion.GUI
{
    using System.Drawing;
    using System.Windows.Forms;

    partial class frmDatosRetencionIIBB
    {
        // Font family the designer builds its fonts on.
        private sealed class MDI_Base
        {
            public static readonly MDI_Base Instancia = new MDI_Base();
            public FontFamily FuenteBase { get { return Control.DefaultFont.FontFamily; } }
        }

        // Inverted grid colours: a setting never stored, so off.
        private static bool Grilla_Invertida { get { return false; } }

        // Swaps back and fore colours of the grids under the control when asked.
        private static void InvertirColoresGrilla(Control control, bool invertir)
        {
            if (!invertir) return;
            foreach (Control hijo in control.Controls)
            {
                DataGridView dgv = hijo as DataGridView;
                if (dgv != null)
                {
                    Color fondo = dgv.DefaultCellStyle.BackColor;
                    dgv.DefaultCellStyle.BackColor = dgv.DefaultCellStyle.ForeColor;
                    dgv.DefaultCellStyle.ForeColor = fondo;
                }
                InvertirColoresGrilla(hijo, invertir);
            }
        }
    }
}
