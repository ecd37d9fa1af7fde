using System.Windows.Forms;
using DeltaGestion.DAO;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmActualizarPrecios : FormEx
    {
        #region Delegados y eventos

        /// <summary>
        /// Signature for the callback raised when the background price update finishes; sender
        /// identifies the source of the notification.
        /// </summary>
        public delegate void DelegadoTareaFinalizada(object sender);

        /// <summary>
        /// Signature for progress reports during the price update, carrying the status text to
        /// show.
        /// </summary>
        public delegate void DelegadoNuevoEstado(string estado);

        #endregion

    private void CargarRubros(){
cmbRubros.Text = this.formatearNombreConSubrubros(cmbRubros.SelectedIndex);
}
    }
}
