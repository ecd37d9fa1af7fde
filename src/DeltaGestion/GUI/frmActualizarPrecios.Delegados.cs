using System;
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

    /// <summary>
    /// Called when the form is shown, with whether the cost variation already holds a value. The
    /// designer leaves the four inputs visible; this leaves only the checked way's input (cost by
    /// default), as a click on its radio button does.
    /// </summary>
    private void SetStateNumVarCosto(bool conValor)
    {
        rdbActualizar_CheckedChanged(rdbActualizarCosto, EventArgs.Empty);
    }

    private void CargarRubros(){
cmbRubros.Text = this.formatearNombreConSubrubros(cmbRubros.SelectedIndex);
}
    }
}
