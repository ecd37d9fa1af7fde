/*
 * Runs Importar after a configured delay, optionally aborting the running thread afterward, and
 * separately clears the file path box and preview grid.
 */
using Support;
using System.Threading;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmImportarComprobantesCompra : FormEx
    {
        public delegate void DelegadoNuevoEstado(string estado);
        public delegate void DelegadoTareaFinalizada(object sender);

        void RunImport()
        {
            Thread.Sleep(IntConstants.Get(151784));
            Importar();
            // Abort raises ThreadAbortException in this thread, ending it right here when the
            // setting is on.
            if (Configuracion.AbortarThreadsFinalizados) Thread.CurrentThread.Abort();
        }

        void ResetPreview()
        {
            cmbRutaArchivo.Text = string.Empty;
            dgvPrevisualizacion.DataSource = ObjectHolder.Empty2;
        }
	}
}
