using Support;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmImportarComprobantesCompra : FormEx
    {
        public delegate void DelegadoNuevoEstado(string estado);
        public delegate void DelegadoTareaFinalizada(object sender);

        void RunImport()
        {
            ThreadSleeper.Sleep(IntConstants.Get(151784));
            Importar();
            // The import finishes before the thread is ended, so aborting it here cannot cut the
            // import short; abort happens only when the setting asks for it.
            if (Configuracion.AbortarThreadsFinalizados) Holder81.Abort(CurrentThreadProvider.GetCurrent());
        }

        void ResetPreview()
        {
            // The file path is cleared together with the grid.
            SingletonHolder41.SetText(cmbRutaArchivo, string.Empty);
            ValueHolder124.BindDataSource(dgvPrevisualizacion, ObjectHolder.Empty2);
        }
	}
}
