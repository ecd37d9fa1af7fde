#region

using System.Windows.Forms;
using DeltaGestion.BLL;
using DeltaGestion.Factura;
using DeltaGestion.Global;
using DeltaGestion.Mensaje;
using DeltaGestion.Objetos;
using DeltaGestion.Utiles;
using DeltaGestion.GUI.Funciones;
using DeltaGestion.Impresion.Fiscal;
using DeltaGestion.Objetos.Facturacion;
using DeltaGestion.DAO;

#endregion

namespace DeltaGestion.GUI
{
	public partial class frmIngresarCompra : FormEx
	{
		/// <summary>
		/// Members get implicit values YEAR=0, MONTH=1, DAY=2, so reordering changes any numeric
		/// value cast from them.
		/// </summary>
		public enum DatePart
		{
			YEAR,
			MONTH,
			DAY
		}
	}
}
