using System;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Linq;

using DeltaGestion.DAO;

namespace DeltaGestion.GUI
{
	public partial class frmNuevaCompra : FormEx
	{

		/// <summary>
		/// Overrides The ProcessCmdKey in order to enable navigation
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Control | Keys.Q))
			{
				mostrarDescuento();
				return true;
			}

			if (keyData == Keys.F7)
			{
				BuscarPedido();
				return true;
			}

			Keys keycode = (keyData & Keys.KeyCode);

			if (keyData == Keys.F3)
			{
				// F3 opens item editing only from the supplier code field; elsewhere it falls
				// through to the grid handling.
				if (this.ActiveControl.Name == txtCodProvedoor.Name)
				{
					editarItems();
					return true;
				}
			}

			if (this.ActiveControl != null | this.ActiveControl != null)
			{
				bool charFlag = true;
				if (keyData == (Keys.Enter | Keys.Control))
				{
					keyData = Keys.Return;
				}
				switch (keyData)
				{
					case Keys.Return:
						if (editando == true & (charFlag == true))
						{
							aceptarDato(false, false, true);
							charFlag = false;
						}
						else
						{
							// Nothing is added while the grid holds only one row; a new line is
							// added only from the last row and only while PuedeAgregarMasItems
							// allows it.
							if (dgvDocumento.Rows.Count > 1)
							{
								if (ultimaFila() && PuedeAgregarMasItems())
								{
									charFlag = false;
									agregarFila();
									comenzarEdicion();
								}
							}
						}
						break;

					case Keys.Tab:
						charFlag = false;
						// An empty row is removed on leaving the grid so it is not kept in the
						// document.
						if (editando == true)
						{
							if (filaSinDatos(dgvDocumento.CurrentCell.RowIndex))
							{
								cancelarEdicion();
								dgvDocumento.Rows.RemoveAt(dgvDocumento.CurrentCell.RowIndex);
							}
							else
							{
								cancelarEdicion();
							}
							deseleccionarItems();
							// The grid keeps a trailing row, so a count above two means at least
							// one real line; focus only then leaves for payment or saving.
							if (dgvDocumento.Rows.Count > 2)
							{
								if (CondicionVentaRequierePagoContado() == true)
								{
									btnPago.Focus();
								}
								else
								{
									btnGrabarDocumento.Focus();
								}
							}

						}

						break;

					// Cancela la ultima Fila, si esta vacia
					case Keys.Escape:
						if (!editando)
						{
							charFlag = false;
							// With at most one row there is no line to delete.
							if (dgvDocumento.Rows.Count <= 1)
							{
								break;
							}
							confirmar_y_borrar(1);
						}
						else
						{
							if (filaSinDatos(dgvDocumento.CurrentCell.RowIndex))
							{
								charFlag = false;
								dgvDocumento.Rows.RemoveAt(dgvDocumento.CurrentCell.RowIndex);
							}
						}
						break;

					case Keys.F6:
						if (editando)
						{
							System.Windows.Forms.SendKeys.Send("{UP}");
						}
						charFlag = false;
						break;

					case Keys.F7:
						if (editando)
						{
							if (dgvDocumento.CurrentCell != null)
							{
								if (dgvDocumento.CurrentCell.OwningColumn.Name == COLUMNA_CODIGO)
								{
									System.Windows.Forms.SendKeys.Send("{UP}");
									charFlag = false;
								}
							}
						}
						break;

				}
				// In the description column every key except the navigation keys goes to the
				// control, so free text can be typed without the shortcuts firing.
				if (dgvDocumento.CurrentCell != null && dgvDocumento.CurrentCell.OwningColumn.Name == clmDescripcion.Name && keyData != Keys.End && keyData != Keys.Home && keyData != Keys.Left && keyData != Keys.Right && keyData != Keys.Up && keyData != Keys.Down)
				{
					charFlag = false;
				}

				// charFlag still true means no case claimed the key, so it is passed on to the
				// grid or the focused control.
				if (charFlag)
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
				else
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
			}
			else
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}


		}





		/// <summary>
		/// Acepta el dato actual de la celda y genera una nueva fila, si el conector AnalizarComportamientoBarcode es True, analiza
		/// el comportamiento de la PDA o Teclado fisico para modificar el campo donde se ingresa los datos.
		/// </summary>
		private void aceptarDato(bool edicionInterna = false, bool analizar_comportamiento_barcode = true, bool avanza = true)
		{
			if (edicionInterna)
			{
				dgvDocumento.BeginEdit(false);
			}
			procesarCelda(dgvDocumento.CurrentCell.ColumnIndex, dgvDocumento.CurrentCell.RowIndex, avanza);

			// Input-device analysis runs only while editing, when the cell advances and analysis
			// is requested.
			if ((editando & avanza) == true & analizar_comportamiento_barcode == true)
			{
				AnalizarComportamientoBarcode();
				AnalizarComportamientoTeclado();
			}




		}

	}
}
