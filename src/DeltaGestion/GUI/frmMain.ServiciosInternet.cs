using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmMain
    {
        /// <summary>Internet services button; the print setup disables it for ticket sizes.</summary>
        internal Button btnServiciosInternet = new Button();
    }
}
