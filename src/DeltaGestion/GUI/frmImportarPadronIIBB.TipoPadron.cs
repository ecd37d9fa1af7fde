/*
 * Nests in the import form a sender-only callback delegate type and a four-value enum of padron
 * kinds.
 */
#define TRACE

using System.Windows.Forms;
using DeltaGestion.Objetos;
namespace DeltaGestion.GUI
{
	public partial class frmImportarPadronIIBB : FormEx
	{
		public delegate void DelegadoTareaFinalizada(object sender);
		public enum TipoPadron
		{
			Percepcion,
			Retencion,
			SIRCAR_PBA,
			SIRCAR_EXCLUSIONES
		}
	}
}
