namespace DeltaGestion.GUI
{
    using DeltaGestion;
    using DeltaGestion.Objetos;
    using Support;
    using System.Windows.Forms;

    public partial class frmImportarEntidades : FormEx
    {
        /// <summary>
        /// Runs the import after a fixed pause and then, when configured, aborts the current thread
        /// so a finished worker does not linger.
        /// </summary>
        private void StartImport()
        {
            ThreadSleeper.Sleep(IntConstants.Get(155344));
            Importar();
            if (Configuracion.AbortarThreadsFinalizados)
            {
                Holder81.Abort(CurrentThreadProvider.GetCurrent());
            }
        }

        /// <summary>
        /// Clears the chosen file path and unbinds the preview grid.
        /// </summary>
        private void ResetPreview()
        {
            SingletonHolder41.SetText(cmbRutaArchivo, string.Empty);
            ValueHolder124.BindDataSource(dgvPrevisualizacion, ObjectHolder.Empty2);
        }

        public delegate void DelegadoNuevoEstado(string estado);

        public delegate void DelegadoTareaFinalizada(object sender);
    }
}
