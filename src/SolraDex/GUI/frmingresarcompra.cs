#region

using System.Windows.Forms;
using SolraDex.BLL;
using SolraDex.Factura;
using SolraDex.Global;
using SolraDex.Mensaje;
using SolraDex.Objetos;
using SolraDex.Utiles;
using SolraDex.GUI.Funciones;
using SolraDex.Impresion.Fiscal;
using SolraDex.Objetos.Facturacion;
using SolraDex.DAO;

#endregion

namespace SolraDex.GUI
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
