using System;
using System.Windows.Forms;
using ExcelDataReader;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
	public partial class frmNuevoDocumento : FormEx
	{
		#region BuscarArticulo |para llenar el dataGrid o traerme de la BD|
		private void BuscarArticulo(int RowIndex)
		{
			Articulo articulo_buscado = null;																																								// Guardo el Articulo Buscado
			frmBuscarArticulo fba = new frmBuscarArticulo(NuevoDocumento.Entidad.Lista_precio, Configuracion.FacturadorClipAbularse, Configuracion.FacturadorMostrarImagen); // Cambie Clip x Imagen 23/08/18
			// The handler fires while the modal dialog is open. If the dialog closes without a
			// selection, articulo_buscado stays null and the else branch runs.
			fba.articuloSeleccionado += delegate(Articulo articuloBuscado)
			{
				articulo_buscado = articuloBuscado;
			};
			DialogResult d = fba.ShowDialog(this, false);    // Detiene el Barcode Scanner
			if (articulo_buscado != null)
			{
				Cursor = Cursors.WaitCursor;
				bool enterPresionado = CompletarDatosArticulo(RowIndex, articulo_buscado, null, false, Configuracion.Barcode_NoConfirmar_Cantidad, Configuracion.Barcode_NoConfirmar_Precio, Configuracion.Barcode_NoConfirmar_UnidadMedida, 0);
				// The scanner mode is taken from the dialog only when an item was chosen; the
				// dialog has no scale mode, so the scale flag is cleared. Otherwise both barcode
				// flags fall back to the configuration defaults.
				modo_barcode = fba.modo_barcode;
				modo_barcode_balanza = false;
			}
			else
			{
				modo_barcode = Configuracion.Barcode;			// Lleno el valor del Barcode con el * Modo de la Configuracion
				modo_barcode_balanza = Configuracion.Balanza;	//														 * No cambio (No entro al articuloSeleccionado)
			}

			// Cambie lo siguiente 29/12/10 x que entraba otra vez al CellView
			dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells[DeltaHelper.GetParametro("_DOCFACTU_CFG4", 26) + ""];	// Descripcion
			PosicionarCursorCelda();

			// Order matters: the barcode pass may clear modo_barcode when the current column is
			// the one named by parameter 47, and only then does the keyboard pass run on the same
			// cell.
			AnalizarComportamientoBarcode();
			AnalizarComportamientoTeclado();
		}
		private void AnalizarComportamientoBarcode()
		{
			if (modo_barcode)																																// Barcode Scanner
			{
				// Any exception ends the analysis without confirming. This includes a null
				// CurrentCell, or a non-numeric description hitting Convert.ToInt32 in scale mode.
				try
				{
					// Aborto si el SIGUIENTE es confirmar/modificar Cantidad/Precio/UM
					string clave = dgvDocumento.Columns[dgvDocumento.CurrentCell.ColumnIndex].Name;
					if (!clave.Equals(DeltaHelper.GetParametro("_DOCFACV2_CFG4", 47) + ""))
					{
						if (clave.Equals(DeltaHelper.GetParametro("_DOCFACTU_CFG4", 26) + ""))						// Descripcion
						{
							// Si solo hay 1 articulo con ese cod barra, agrego luego de la busqueda que entre sol 1 linea
							// Si hay mas entra al busqueda y que el espere que apriete F6 para agregar articulo
							if (Configuracion.Barcode_NoConfirmar_Descripcion || (modo_barcode_balanza && dgvDocumento.CurrentCell.Value != null && Convert.ToInt32(Convert.ToString(dgvDocumento.CurrentCell.Value)) > Configuracion.CantidadItemsDGV))
							{
								// In scale mode this confirms only when the description cell holds
								// an integer larger than CantidadItemsDGV. A null or smaller value
								// waits for the user.
								aceptarDato(false, true, false);
							}
						}
						else if (clave.Equals(DeltaHelper.GetParametro("_DOCFACTU_CFG4", 44) + ""))						// Cantidad
						{
							if (Configuracion.Barcode_NoConfirmar_Cantidad || modo_barcode_balanza)
							{
								if (!modo_barcode_balanza)
								{
									// The quantity cell is overwritten with the parameter 44 value
									// before it is confirmed, so any typed quantity is lost.
									dgvDocumento.Rows[dgvDocumento.CurrentCell.RowIndex].Cells[dgvDocumento.CurrentCell.ColumnIndex].Value = DeltaHelper.GetParametro("_DOCFACTU_CFG4", 44);
									aceptarDato(false, true, false);
								}
								else // Balanza
								{
									// Obtengo el valor leido de la balanza
									decimal valor = 0;

									// A null or unparsable weight leaves valor at 0, so nothing is
									// confirmed and the user must enter the quantity by hand.
									if (dgvDocumento.CurrentCell.Value != null)             // Obtiene el valor que TIENE en la grilla
										decimal.TryParse(Convert.ToString(dgvDocumento.CurrentCell.Value), out valor);

									if (valor != 0)
									{
										aceptarDato(false, true, false);
									}
								}
							}
						}
						else if (clave.Equals(DeltaHelper.GetParametro("_DOCFACTU_CFG4", 29) + ""))						// Precio
						{
							if (Configuracion.Barcode_NoConfirmar_Precio || modo_barcode_balanza)
							{
								decimal precio = 0;
								decimal.TryParse(Convert.ToString(dgvDocumento.Rows[dgvDocumento.CurrentCell.RowIndex].Cells[dgvDocumento.CurrentCell.ColumnIndex].Value), out precio);
								// If TryParse fails, precio keeps 0, so a blank, non-numeric or
								// non-positive price is never confirmed automatically.
								if (precio > 0)
								{
									aceptarDato(false, true, false);
								}
							}
						}
						else if (clave.Equals(DeltaHelper.GetParametro("_DOCFACTU_CFG4", 55) + ""))						// Unidad Medida (Actual)
						{
							// Unlike quantity, price and discount, the scale mode does not force
							// confirmation here; only the configuration flag does.
							if (Configuracion.Barcode_NoConfirmar_UnidadMedida)
							{
								aceptarDato(false, true, false);
							}
						}
						else if (clave.Equals(DeltaHelper.GetParametro("_DOCFACTU_CFG4", 35) + ""))					// Descuento Unitario
						{
							if (Configuracion.Barcode_NoConfirmar_DescuentoUnitario || modo_barcode_balanza)
							{
								aceptarDato(false, true, false);
							}
						}
					}
					else
					{
						// Leaving barcode mode here is what lets AnalizarComportamientoTeclado act
						// on this cell right after.
						modo_barcode = false;
					}
				}
				catch { }
			}
		}
		private void AnalizarComportamientoTeclado()
		{
			if (!modo_barcode)																																// No es Barcode
			{
				try
				{
					string clave = dgvDocumento.Columns[dgvDocumento.CurrentCell.ColumnIndex].Name;
					if (!clave.Equals(DeltaHelper.GetParametro("_DOCFACV2_CFG4", 47) + ""))
					{
						if (clave.Equals(DeltaHelper.GetParametro("_DOCFACTU_CFG4", 26) + ""))							// Descripción
						{
							// An empty or null description is never confirmed, even when the flag
							// is set.
							if (Configuracion.FacturadorTeclado_NoConfirmar_Descripcion && dgvDocumento.CurrentCell.Value != null && !String.IsNullOrEmpty(Convert.ToString(dgvDocumento.CurrentCell.Value)))
							{
								aceptarDato(false, true, false);
							}
						}
						else if (clave.Equals(DeltaHelper.GetParametro("_DOCFACTU_CFG4", 44) + ""))						// Cantidad
						{
							if (Configuracion.FacturadorTeclado_NoConfirmar_Cantidad)
							{
								// As in barcode mode, the cell value is replaced by the parameter
								// 44 value before confirming.
								dgvDocumento.Rows[dgvDocumento.CurrentCell.RowIndex].Cells[dgvDocumento.CurrentCell.ColumnIndex].Value = DeltaHelper.GetParametro("_DOCFACTU_CFG4", 44);
								aceptarDato(false, true, false);
							}
						}
						else if (clave.Equals(DeltaHelper.GetParametro("_DOCFACTU_CFG4", 29) + ""))						// Precio
						{
							if (Configuracion.FacturadorTeclado_NoConfirmar_Precio)
							{
								decimal precio = 0;
								// If CurrentCell or its value is null, precio stays 0 and the
								// price waits for manual confirmation.
								if (dgvDocumento.CurrentCell != null && dgvDocumento.Rows[dgvDocumento.CurrentCell.RowIndex].Cells[dgvDocumento.CurrentCell.ColumnIndex] != null)
								{
									if (dgvDocumento.Rows[dgvDocumento.CurrentCell.RowIndex].Cells[dgvDocumento.CurrentCell.ColumnIndex].Value != null)
									{
										decimal.TryParse(Convert.ToString(dgvDocumento.Rows[dgvDocumento.CurrentCell.RowIndex].Cells[dgvDocumento.CurrentCell.ColumnIndex].Value), out precio);
									}
								}
								if (precio > 0)
								{
									aceptarDato(false, true, false);
								}
							}
						}
						else if (clave.Equals(DeltaHelper.GetParametro("_DOCFACTU_CFG4", 55) + ""))						// Unidad Medida (Actual)
						{
							if (Configuracion.FacturadorTeclado_NoConfirmar_UnidadMedida)
							{
								aceptarDato(false, true, false);
							}
						}
						else if (clave.Equals(DeltaHelper.GetParametro("_DOCFACTU_CFG4", 35) + ""))						// Descuento Unitario
						{
							if (Configuracion.FacturadorTeclado_NoConfirmar_DescuentoUnitario)
							{
								aceptarDato(false, true, false);
							}
						}
					}
				}
				catch { }
			}
		}
		#endregion
	}
}
