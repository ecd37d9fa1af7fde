using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRecibo : FormEx
    {
        /// <summary>
        /// Members are implicitly numbered 0, 1, 2; reordering changes stored values.
        /// </summary>
        public enum DatePart
        {
            Year,
            Month,
            Day
        }
    }
}
