/*
 * Edits a payment document in place: the constructor copies its Entidad and Rsocial and a given
 * date into the controls, and Aceptar writes them back to the same object and closes, whether
 * called from the button or from Enter in txtRegimen.
 */
using System;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
	/// <summary>
	/// Carga los datos de la retencion
	/// </summary>
	public partial class frmDatosRetencion : FormEx
	{
		public DeltaGestion.Objetos.DocumentoPago retencion;

		public frmDatosRetencion(DeltaGestion.Objetos.DocumentoPago retencion, DateTime fecha)
		{
			InitializeComponent();
			this.retencion = retencion;
			dtpEmision.Value = fecha;
			txtImpuesto.Text = retencion.Entidad;
			txtRegimen.Text = retencion.Rsocial;
		}

		#region Eventos de la ventana
		private void frmDatosRetencion_Shown(object sender, EventArgs e)
		{
			// Lets pending window messages run before moving focus to txtRegimen.
			Application.DoEvents();
			txtRegimen.SelectAll();
			txtRegimen.Focus();
		}

		private void btnAceptar_Click(object sender, EventArgs e)
		{
			Aceptar();
		}

		private void txtRegimen_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Character 13 is Enter; marking it handled keeps the text box from processing it.
			if (e.KeyChar == (Char)13)
			{
				e.Handled = true;
				Aceptar();
			}
		}
		#endregion

		#region Metodos de la ventana
		/// <summary>
		/// Closing the window any other way leaves retencion unchanged.
		/// </summary>
		private void Aceptar()
		{
			retencion.Emision = dtpEmision.Value;
			retencion.Entidad = txtImpuesto.Text;
			retencion.Rsocial = txtRegimen.Text;
			Close();
		}
		#endregion
	}
}
