/*
 * Handles keyboard-driven line entry in the document grid. ProcessCmdKey intercepts keys while the
 * grid or its text editor has focus, and it uses the shared editando flag to choose between
 * committing a cell, adding a row, removing an empty row or letting the key through. Enter while
 * editing goes through aceptarDato to procesarCelda, which moves the current cell by column name
 * from codigo to cant1, then to unidad when that combo has items, and then on to the next row.
 * procesarCelda always reopens editing when it finishes.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
	public partial class frmRemitoInventario : FormEx
	{

		/// <summary>
		/// Sets editando before BeginEdit so that key handling treats the following keys as in-cell
		/// edits; any exception is swallowed.
		/// </summary>
		private void comenzarEdicion()
		{
			try
			{
				editando = true;
				dgvDocumento.BeginEdit(true);
				coloresEdicion(true);
			}
			catch{}

		}

		/// <summary>
		/// Clears editando before EndEdit, so a failure in EndEdit still leaves key handling in
		/// non-editing mode.
		/// </summary>
		private void cancelarEdicion()
		{
			try
			{
				editando = false;
				dgvDocumento.EndEdit();
				coloresEdicion(false);
			}
			catch{}
		}

		/// <summary>
		/// Clears only the first selected row, which matches a grid where one row is selected at a
		/// time.
		/// </summary>
		private void deseleccionarItems()
		{
			try
			{
				if(dgvDocumento.SelectedRows.Count > 0)
				{
					dgvDocumento.SelectedRows[0].Selected = false;
				}
			}
			catch{}
		}


		/// <summary>
		/// Returning true consumes the key; procesarBarcode serves as the "swallow this key" flag
		/// for the rest of the method.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{

			if(this.ActiveControl is DataGridView || this.ActiveControl is DataGridViewTextBoxEditingControl)
			{
				bool procesarBarcode = false;

				// A line feed is treated exactly like Enter by every branch below.
				if(keyData == Keys.LineFeed)
					keyData = Keys.Return;

                switch (keyData)
                {
                    case Keys.Tab:
                        // SendKeys queues an Enter that is handled later, which commits the cell,
                        // while the Tab itself is swallowed.
                        if(editando) SendKeys.Send("{ENTER}");

                        procesarBarcode = true;

                        break;
                    // If editing is off and the current row is not the last selected one, Enter
                    // falls through to the grid's default handling.
                    case Keys.Return:
                        if(editando)
                        {
                            procesarBarcode = false;
                            this.aceptarDato(false);
                        }
                        else if(dgvDocumento.SelectedRows.Count > 0 && ultimaFila())
                        {
                            procesarBarcode = true;
                            agregarFila();
                            comenzarEdicion();
                        }

                        break;
                    case Keys.Escape:
                        procesarBarcode = false;

                        if(editando)
                        {
                            // An empty row is removed only when more than one row exists, so the
                            // grid keeps at least one row; a single empty row stays in editing
                            // mode. Editing is ended before RemoveAt so the row isn't removed
                            // while its cell is still being edited.
                            if(filaSinDatos(dgvDocumento.CurrentCell.RowIndex))
                            {
                                if(dgvDocumento.Rows != null && dgvDocumento.Rows.Count > 1)
                                {
                                    cancelarEdicion();
                                    dgvDocumento.Rows.RemoveAt(dgvDocumento.CurrentCell.RowIndex);
                                }
                            }
                            else cancelarEdicion();


                            deseleccionarItems();

                            if(dgvDocumento.Rows.Count > 0) btnGrabarDocumento.Focus();
                        }

                        break;
                    case Keys.Right:
                        // In the unidad column, Right commits the selection through a queued Enter
                        // instead of moving the caret.
                        if(editando && dgvDocumento.CurrentCell != null && dgvDocumento.CurrentCell.OwningColumn.Name == "unidad")
                        {
                            SendKeys.Send("{ENTER}");
                            procesarBarcode = true;
                        }

                        break;
                    case Keys.Down:
                        if(editando && dgvDocumento.CurrentCell != null && dgvDocumento.CurrentCell.OwningColumn.Name == "unidad")
                        {
                            SendKeys.Send("{ENTER}");
                            procesarBarcode = true;
                        }

                        break;
                    case Keys.Delete:
                        // Outside editing, Delete works on the selected row; while editing, it
                        // only removes an empty row, and only if others remain.
                        if(!editando)
                        {
                            procesarBarcode = false;

                            if(dgvDocumento.SelectedRows.Count > 0)
                                confirmar_y_borrar(0);
                        }
                        else if(filaSinDatos(dgvDocumento.CurrentCell.RowIndex) && dgvDocumento.Rows.Count > 1)
                        {
                            procesarBarcode = false;
                            cancelarEdicion();
                            dgvDocumento.Rows.RemoveAt(dgvDocumento.CurrentCell.RowIndex);
                        }

                        break;
                }

				if(dgvDocumento.CurrentCell != null)
				{
					// This overrides the switch: in the unidad column every key except Delete and
					// Left/Right/Down is swallowed, including Up, Escape and Tab. Up is not
					// excluded here, so it is swallowed as well.
					if(dgvDocumento.Columns[dgvDocumento.CurrentCell.ColumnIndex].Name == "unidad" &&
						keyData != Keys.Delete && keyData != Keys.Up && keyData != Keys.Down && keyData != Keys.Left && keyData != Keys.Right)
						procesarBarcode = true;
				}

				if(procesarBarcode)
					return true;

				return base.ProcessCmdKey(ref msg, keyData);

			}
			return base.ProcessCmdKey(ref msg, keyData);

			
		}

		/// <summary>
		/// EndEdit commits the typed value before procesarCelda reads it. With edicionInterna, the
		/// cell is reopened right away. The barcode analysis runs after the cursor has moved.
		/// </summary>
		private void aceptarDato(bool edicionInterna = false, bool analizar_comportamiento_barcode = true)
		{

			dgvDocumento.EndEdit();
			if (edicionInterna) dgvDocumento.BeginEdit(true);
			procesarCelda(dgvDocumento.CurrentCell.ColumnIndex, dgvDocumento.CurrentCell.RowIndex);
			if (analizar_comportamiento_barcode) AnalizarComportamientoBarcode();
		}

		/// <summary>
		/// The finally block reopens editing even after an error message or an early return.
		/// </summary>
		private void procesarCelda(int ColumnIndex, int RowIndex)
		{
			try
			{

				string columna = dgvDocumento.Columns[ColumnIndex].Name;

				if (columna == "codigo")
				{

					if (dgvDocumento.CurrentCell.Value == null || string.IsNullOrEmpty(dgvDocumento.CurrentCell.Value.ToString()))
					{
						// An empty code opens the article search for this row.
						BuscarArticulo(RowIndex);
					}
					else
					{
						// Typed codes are resolved only while the document is new (Id 0);
						// otherwise nothing happens.
						if (NuevoDocumento.Id == 0)
						{
							dgvDocumento.Rows[RowIndex].Cells["id"].Value = 0;
							modo_barcode = false;
							string codigo = (string)dgvDocumento.CurrentCell.Value;

							Articulo articulo = new Articulo(codigo, NuevoDocumento.Entidad.Lista_precio, false, true);
							// The lookup by code comes first. The barcode lookup runs only if that
							// finds nothing, and modo_barcode is true only when that fallback
							// succeeds.
							if (articulo.Id <= 0)
							{
								Articulo articuloEncontrado = ArticuloNegocio.CargarArticulos(new Articulo(), ArticuloNegocio.Cargar.CODIGOBARRA, NuevoDocumento.Entidad.Lista_precio, false, true, false, codigo);
								if (articuloEncontrado.Id > 0)
								{
									articulo = articuloEncontrado;
									modo_barcode = true;
								}
							}

							if (articulo.Id > 0)
							{
								// Articles that don't control stock are rejected, and the row
								// stays as it is.
								if (articulo.Controla_stock)
								{
									CompletarDatosArticulo(RowIndex, articulo);
									dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["cant1"];
									PosicionarCursorCelda();

								}
								else
								{
									DialogResult errorControlStock = MessageBox.Show(this, "No es posible agregar artículos que NO CONTROLAN STOCK.", "Agregar artículos", MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
							}
							else
							{
								DialogResult noexiste = MessageBox.Show(this, "El código ingresado NO existe o no se encuentra en la lista seleccionada o no es comercializable.", "Agregar artículos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
					}
				}
				else if (columna == "descripcion")
				{
					dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["cant1"];
				}
				else if (columna == "cant1")
				{
					// An empty quantity warns and stops; the finally block still restarts editing
					// on this cell.
					if (dgvDocumento.CurrentCell.Value == null || string.IsNullOrEmpty(dgvDocumento.CurrentCell.Value.ToString()))
					{
						DialogResult noBarcodeDalgo = MessageBox.Show(this, "Debe ingresar un código antes de continuar.", "Agregar artículos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					// The unit combo gets focus only when it has options; otherwise the row is
					// finished.
					if (dgvDocumento.Rows[RowIndex].Cells["unidad"] as DataGridViewComboBoxCell != null && ((DataGridViewComboBoxCell)dgvDocumento.Rows[RowIndex].Cells["unidad"]).Items.Count > 0)
					{
						dgvDocumento.CurrentCell = dgvDocumento.Rows[RowIndex].Cells["unidad"];
						return;
					}
					avanzarFila();
				}
				else if (columna == "unidad")
				{
					avanzarFila();
				}

			}
			catch(System.Exception ex)
			{ 
				DialogResult aceptar = MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); 
			}
			finally
			{
				dgvDocumento.BeginEdit(true);
			}
		}

		/// <summary>
		/// Moves the caret to the end of the text. The cast fails for a non-TextBox editor, and
		/// that failure is ignored.
		/// </summary>
		private void PosicionarCursorCelda()
		{
			try
			{
				((TextBox)dgvDocumento.EditingControl).SelectionStart = ((TextBox)dgvDocumento.EditingControl).TextLength;
			}
			catch { }
		}


    }
}
