/*
 * Saves the document held in NuevoDocumento from the rows of dgvDocumento. The flow is: check the
 * fields, ask for confirmation, rebuild the item list from the grid, then persist it through
 * DocumentoNegocio. A new document then goes through authorization, and on success the related
 * orders are updated and the form is reset. An existing document instead raises DocumentoEditado.
 * NuevoDocumento, the enabled state of btnGrabarDocumento and the flags genero_documento and
 * cerrar_confirmado are shared form state that this path reads and sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System.IO.Ports;

using DeltaGestion.GUI;

namespace DeltaGestion.GUI
{
	public partial class frmRemitoInventario: FormEx
	{
		/// <summary>
		/// Passing false for solicita_confirmacion skips the Yes/No prompt and proceeds as if the
		/// user answered Yes.
		/// </summary>
		private void GuardarDocumento(bool solicita_confirmacion = true)
		{
			Utils.SetCursor(Cursors.WaitCursor);
			// When ValidarCampos fails, the method returns without showing a message of its own
			// here.
			if (!ValidarCampos())
			{
				return;
			}
			// An empty grid only shows a warning, and nothing is saved.
			if (dgvDocumento.RowCount <= 0)
			{
				string inicioMensaje = "No se puede guardar el ";
				if (NuevoDocumento.Sexo_documento == Documento.SexoDocumento.Femenino)
				{
					inicioMensaje = "No se puede guardar la ";
				}
				MessageBox.Show(inicioMensaje + "Devolución.\n" + NuevoDocumento.Tipo_docum_desc + "sin artículos.", "No es posible la generación de un(a) " + NuevoDocumento.Tipo_docum_desc, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				// The verb and article come from the Id and the document's gender: for example, Id
				// 5 with Femenino gives "modificar la ", while Id 0 with a masculine document
				// gives "guardar el ".
				string accion = "guardar el ";
				if (NuevoDocumento.Sexo_documento == Documento.SexoDocumento.Femenino)
				{
					accion = "guardar la ";
				}
				if (NuevoDocumento.Id > 0)
				{
					accion = "modificar el ";
					if (NuevoDocumento.Sexo_documento == Documento.SexoDocumento.Femenino)
					{
						accion = "modificar la ";
					}
				}
				DialogResult dialogResult;
				if (solicita_confirmacion)
				{
					if (NuevoDocumento.Id == 0)
					{
						dialogResult = MessageBox.Show(string.Concat(new string[]
						{
							"Está por ",
							accion,
							"Devolución.\n",
							NuevoDocumento.Tipo_docum_desc,
							"?"
						}), "¿" + NuevoDocumento.Tipo_docum_desc + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					}
					else
					{
						dialogResult = MessageBox.Show(string.Concat(new string[]
						{
							"Está por ",
							accion,
							"Devolución.\n",
							NuevoDocumento.Tipo_docum_desc,
							"?"
						}), "¿" + NuevoDocumento.Tipo_docum_desc + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					}
				}
				else
				{
					dialogResult = DialogResult.Yes;
				}
				if (dialogResult == DialogResult.Yes)
				{
					// Items and Ivas are emptied before the totals are recalculated, and Items is
					// later replaced as a whole by the list built from the grid, so the grid is
					// the only source of lines.
					NuevoDocumento.Items.Clear();
					NuevoDocumento.Ivas.Clear();
					this.calcularTotales();
					List<PedidoItem> items_remito_compra = new List<PedidoItem>();
					// The grid is read and anything is saved only when Pais equals 54; for any
					// other value the method ends after the totals.
					if (Configuracion.Pais == 54)
					{
						List<DocumentoItem> itemsDocumento = new List<DocumentoItem>();
						int nroFila = 0;
						// The enumerator is walked by hand inside try/finally so that it is
						// disposed on every exit, including the returns from inside the loop.
						IEnumerator enumeradorFilas = ((IEnumerable)dgvDocumento.Rows).GetEnumerator();
						try
						{
							while (enumeradorFilas.MoveNext())
							{
								DataGridViewRow fila = (DataGridViewRow)enumeradorFilas.Current;
								// nroFila is the 1-based grid row position used in the warnings, and
								// it counts skipped empty rows too, so the third grid row is
								// reported as nro. 3.
								nroFila++;
								// A row is used when its quantity cell is filled; rows with it
								// empty are skipped without a warning.
								if (fila.Cells[columna_cantidad].Value != null)
								{
									DocumentoItem documentoItem = new DocumentoItem();
									int idArticulo = 0;
									decimal cantidad;
									// Quantity defaults to 0 and takes the quantity cell when it
									// parses.
									decimal.TryParse("0", out cantidad);
									string unidad_medida = "";
									if (fila.Cells[columna_id_articulo].Value != null)
									{
										int.TryParse(Conversiones.FXClean(fila.Cells[columna_id_articulo].Value.ToString()), out idArticulo);
									}
									// A missing or unparseable id cell leaves idArticulo at 0, so
									// the row is reported as invalid and the whole save is
									// abandoned with no items kept.
									if (idArticulo < 1)
									{
										MessageBox.Show("Codigo nro. " + nroFila.ToString() + " no válido.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										return;
									}
									if (fila.Cells[columna_cantidad].Value != null)
									{
										decimal.TryParse(fila.Cells[columna_cantidad].Value.ToString(), out cantidad);
									}
									// The article is loaded by its id, and any article that does
									// not control stock aborts the save, naming the row number.
									Articulo articulo = new Articulo(idArticulo, null, false, false, false);
									if (!articulo.Controla_stock)
									{
										MessageBox.Show("Codigo nro. " + nroFila.ToString() + " no controla stock.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										return;
									}
									// The unit cell may hold a short, which is resolved to its
									// name through UnidadMedida, or a string, which is used as is;
									// any other type leaves the unit empty.
									if (fila.Cells[columna_unidad_medida].Value != null)
									{
										if (fila.Cells[columna_unidad_medida].Value.GetType() == typeof(short))
										{
											unidad_medida = new UnidadMedida((short)fila.Cells[columna_unidad_medida].Value).Nombre;
										}
										else if (fila.Cells[columna_unidad_medida].Value.GetType() == typeof(string))
										{
											unidad_medida = (string)fila.Cells[columna_unidad_medida].Value;
										}
									}
									documentoItem.Id_articulo = idArticulo;
									documentoItem.Codigo = articulo.Codigo;
									documentoItem.Descripcion = articulo.Descripcion;
									documentoItem.Cantidad = cantidad;
									documentoItem.Unidad_medida = unidad_medida;
									// Each item is stored with Controla_stock false, whatever the
									// article's own flag is.
									documentoItem.Controla_stock = false;
									itemsDocumento.Add(documentoItem);
								}
							}
						}
						finally
						{
							IDisposable disposable = enumeradorFilas as IDisposable;
							if (disposable != null)
							{
								disposable.Dispose();
							}
						}
						// This fires when every row was skipped because its quantity cell was
						// empty.
						if (itemsDocumento.Count < 1)
						{
							MessageBox.Show("Lo elementos del documento no son correctos.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						else
						{
							NuevoDocumento.Items = itemsDocumento;
							// Impreso_manual is overwritten only when the box has text, so a value
							// already on the document stays if the box is empty.
							if (!string.IsNullOrEmpty(txtImpresoManual.Text))
							{
								NuevoDocumento.Impreso_manual = txtImpresoManual.Text;
							}
							// es_pre is true for an existing document (Id > 0) and is passed to
							// GuardarDocumento; mensaje names the failed operation in the error
							// dialog.
							bool es_pre = false;
							string titulo = "R00";
							string mensaje = "GuardarDocumento";
							if (NuevoDocumento.Id > 0)
							{
								es_pre = true;
								titulo = "R00";
								mensaje = "ActualizarDocumento";
							}
							try
							{
								// The button is disabled before the save so it cannot be clicked
								// again while the call runs.
								btnGrabarDocumento.Enabled = false;
								DocumentoNegocio.GuardarDocumento(NuevoDocumento, es_pre);
							}
							catch (Exception ex)
							{
								// On failure the button is enabled again and the save stops here,
								// so neither the authorization nor the update path runs.
								DeltaWebService.RegistrarActividad("Documento", titulo, ex.Message, true, 100, null);
								DialogResult resultado = MessageBox.Show(string.Concat(new string[]
								{
									"No fue posible ",
									mensaje,
									" en la base de datos.",
									Environment.NewLine,
									Environment.NewLine,
									ex.Message
								}), "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								btnGrabarDocumento.Enabled = true;
								return;
							}
							// The saved document is taken to have an Id of 1 or more; a save
							// that did not assign one stops here.
							if (NuevoDocumento.Id >= 1)
							{
								if (!es_pre)
								{
									// The authorization result carries the text to show, an icon
									// kind and persiste, which decides the branch below.
									DocumentoNegocio.ResultadoAutorizacion resultadoAutorizacion = DocumentoNegocio.AutorizarDocumentoNuevo(NuevoDocumento, this, false);
									MessageBoxIcon icon = MessageBoxIcon.Exclamation;
									// Informacion maps to Asterisk, Error to Hand and Advertencia
									// to Exclamation; any other value keeps the Exclamation
									// default.
									switch (resultadoAutorizacion.icono)
									{
										case DocumentoNegocio.IconoResultadoAutorizacion.Informacion:
											icon = MessageBoxIcon.Asterisk;
											break;
										case DocumentoNegocio.IconoResultadoAutorizacion.Error:
											icon = MessageBoxIcon.Hand;
											break;
										case DocumentoNegocio.IconoResultadoAutorizacion.Advertencia:
											icon = MessageBoxIcon.Exclamation;
											break;
									}
									btnGrabarDocumento.Enabled = true;
									// On a persisted result the form records that a document was
									// generated, updates the related orders, shows the result and
									// resets itself through prepararFormulario.
									if (resultadoAutorizacion.persiste)
									{
										this.genero_documento = true;
										if (items_remito_compra != null && items_remito_compra.Count > 0)
										{
											using (List<PedidoItem>.Enumerator enumeradorItems = items_remito_compra.GetEnumerator())
											{
												while (enumeradorItems.MoveNext())
												{
													PedidoItem pedidoItem = enumeradorItems.Current;
													PedidosNegocio.ActualizarEntrega(pedidoItem);
												}
											}
											// Order ids are made distinct so that each order is
											// associated and rechecked once; for example, items
											// from orders 7, 7 and 9 give 7 and 9.
											List<int> idsPedidos = (from item in items_remito_compra
											select item.Id_pedido).Distinct<int>().ToList<int>();
											using (List<int>.Enumerator enumeradorPedidos = idsPedidos.GetEnumerator())
											{
												while (enumeradorPedidos.MoveNext())
												{
													int idPedido = enumeradorPedidos.Current;
													Pedido pedido = new Pedido(idPedido, true);
													PedidosNegocio.AsociarDocumento(pedido, NuevoDocumento);
													PedidosNegocio.ComprobarEstadoPedido(pedido);
												}
											}
										}
										MessageBox.Show(resultadoAutorizacion.resultado, "" + NuevoDocumento.Tipo_docum_desc + "", MessageBoxButtons.OK, icon);
										this.prepararFormulario();
									}
									else
									{
										// On a non-persisted result a screenshot is reported, the
										// activity is logged and cerrar_confirmado is set, but the
										// form is not reset, so the entered data stays on screen.
										DeltaFE.ReportarScreenShotErrorDocumento(NuevoDocumento, resultadoAutorizacion.resultado);
										DeltaWebService.RegistrarActividad("Documento", " PAO Contingencia", resultadoAutorizacion.resultado, true, 100, null);
										MessageBox.Show(resultadoAutorizacion.resultado, "" + NuevoDocumento.Tipo_docum_desc + "", MessageBoxButtons.OK, icon);
										this.cerrar_confirmado = true;
										btnGrabarDocumento.Focus();
									}
								}
								else
								{
									// On the edit path no authorization runs: the cursor is
									// restored and subscribers to DocumentoEditado receive the
									// updated document.
									Utils.SetCursor(Cursors.Default);
									if (this.DocumentoEditado != null)
									{
										this.DocumentoEditado(NuevoDocumento);
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
