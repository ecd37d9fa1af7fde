/*
 * Waits a fixed pause, runs the import, then optionally aborts the current thread; also clears the
 * file path and preview grid, and declares delegates for status-text and completion callbacks.
 */
namespace DeltaGestion.GUI
{
    using DeltaGestion;
    using DeltaGestion.Objetos;
    using Support;
    using System.Threading;
    using System.Windows.Forms;

    public partial class frmImportarEntidades : FormEx
    {
        private void StartImport()
        {
            Thread.Sleep(IntConstants.Get(155344));
            Importar();
            // Abort happens only after Importar returns, so this check never interrupts the import
            // itself.
            if (Configuracion.AbortarThreadsFinalizados)
            {
                Thread.CurrentThread.Abort();
            }
        }

        private void ResetPreview()
        {
            cmbRutaArchivo.Text = string.Empty;
            dgvPrevisualizacion.DataSource = ObjectHolder.Empty2;
        }

        public delegate void DelegadoNuevoEstado(string estado);

        public delegate void DelegadoTareaFinalizada(object sender);
    }
}
