/*
 * Defines a public nested enum with three values: YEAR, MONTH and DAY.
 */
#region

using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.DAO;

#endregion

namespace DeltaGestion.GUI
{
	public partial class frmIngresarCompra : FormEx
	{
		public enum DatePart
		{
			YEAR,
			MONTH,
			DAY
		}
	}
}
