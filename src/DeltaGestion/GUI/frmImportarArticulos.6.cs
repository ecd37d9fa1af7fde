using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
	public partial class frmImportarArticulos : FormEx
	{
		#region Eventos

		/// <summary>
		/// Runs on a worker thread: pauses, imports, then may abort itself when configuration asks
		/// that finished threads be ended.
		/// </summary>
		private void RunImport()
		{
			Thread.Sleep(IntConstants.Get(148128));

			Importar();

			// Abort throws ThreadAbortException here, so nothing may follow this line in the
			// method.
			if (Configuracion.AbortarThreadsFinalizados) { Thread.CurrentThread.Abort(); }
		}

		private void ResetPreview()
		{
			cmbRutaArchivo.Text = string.Empty;
			dgvPrevisualizacion.DataSource = ObjectHolder.Empty2;
		}
		#endregion

		#region Delegados
		public delegate void DelegadoNuevoEstado(string estado);

		public delegate void DelegadoTareaFinalizada(object sender);
		#endregion
	}
}
