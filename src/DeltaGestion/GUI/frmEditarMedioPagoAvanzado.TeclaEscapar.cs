using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmEditarMedioPagoAvanzado
    {
        /// <summary>
        /// When set, the Escape key closes the window.
        /// </summary>
        public bool UsarTeclaEscapar { get; set; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (UsarTeclaEscapar && keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
