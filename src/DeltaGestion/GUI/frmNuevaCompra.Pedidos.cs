/*
 * Fills and edits a purchase document on the form. EntregarPedido copies an order's entity and
 * items into the dgvDocumento grid, matching rows by the PedidoItem stored in the col_articulo
 * cell Tag. A shared text-input dialog sets the CBU, observations and associated delivery-note
 * text on NuevoDocumento. The document-search menu items open a search dialog and load whatever
 * document it returns. The checkbox handlers store their state in Configuracion and save it
 * straight away.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
	public partial class frmNuevaCompra : FormEx
	{
		/// <summary>
		/// Reloads the entity by id when the order has one, then adds, updates or removes one grid
		/// row per order item. It moves focus only when the order has items.
		/// </summary>
		private void EntregarPedido(Pedido pedido)
		{
			if (pedido.Id_entidad > 0)
			{
				// Replaces any entity already on the order with one loaded from Id_entidad, so the
				// document gets the stored record.
				pedido.Entidad = new Entidad(pedido.Id_entidad, false, false, false, false, false);
			}
			Entidad entidad = pedido.Entidad;
			if (entidad != null && entidad.Id > 0)
			{
				this.NuevoDocumento.Entidad = pedido.Entidad;
				this.LeerDatosEntidad();
			}
			if (pedido.Items.Count > 0)
			{
				using (List<PedidoItem>.Enumerator enumeradorItems = pedido.Items.GetEnumerator())
				{
					while (enumeradorItems.MoveNext())
					{
						OrderItemUnitFilter orderItemUnitFilter = new OrderItemUnitFilter();
						orderItemUnitFilter.item_pedido = enumeradorItems.Current;
						bool chequearID = false;
						Articulo articulo;
						// Items with a positive article id, other than this one fixed id, load a
						// stored article. All other items become a free article built from the
						// item's own text, price and VAT.
						if (orderItemUnitFilter.item_pedido.Id_articulo > 0 && orderItemUnitFilter.item_pedido.Id_articulo != 1000000023)
						{
							// The entity's price list is used only when the document has a saved
							// entity with a list. Otherwise the article loads with no list.
							if (this.NuevoDocumento.Entidad != null && this.NuevoDocumento.Entidad.Id > 0 && this.NuevoDocumento.Entidad.Lista_precio != null)
							{
								articulo = new Articulo(orderItemUnitFilter.item_pedido.Id_articulo, this.NuevoDocumento.Entidad.Lista_precio, false, false, false);
							}
							else
							{
								articulo = new Articulo(orderItemUnitFilter.item_pedido.Id_articulo, null, false, false, false);
							}
							if (articulo.UnidadesMedidas != null)
							{
								if (orderItemUnitFilter.item_pedido.Unidad_medida != null)
								{
									if (orderItemUnitFilter.item_pedido.Unidad_medida.Id > 0)
									{
										// Narrows the article's units to the first one accepted by
										// the filter's HasSameUnitRelation. If none is accepted,
										// the full list stays.
										UnidadMedida unidadMedida = articulo.UnidadesMedidas.Where(new Func<UnidadMedida, bool>(orderItemUnitFilter.HasSameUnitRelation)).FirstOrDefault<UnidadMedida>();
										if (unidadMedida != null)
										{
											List<UnidadMedida> unidadesMedidas = new List<UnidadMedida>();
											unidadesMedidas.Add(unidadMedida);
											articulo.UnidadesMedidas = unidadesMedidas;
										}
									}
								}
							}
							// When the order keeps prices, the item price is converted by its
							// currency factor. For example, a unit price of 10 with factor 2 gives
							// a sale price of 20, set on both the article and its first unit.
							if (pedido.Conserva_precio && orderItemUnitFilter.item_pedido.Precio_unitario != decimal.Zero)
							{
								articulo.Precio_venta = orderItemUnitFilter.item_pedido.Precio_unitario * orderItemUnitFilter.item_pedido.Moneda_factor;
								if (articulo.UnidadesMedidas != null && articulo.UnidadesMedidas.Count > 0)
								{
									articulo.UnidadesMedidas[0].Precio_venta = orderItemUnitFilter.item_pedido.Precio_unitario * orderItemUnitFilter.item_pedido.Moneda_factor;
								}
								// The exchange factor is copied only if the order also keeps it
								// and the article has a currency with a positive id.
								if (pedido.Conserva_factor_cambio && articulo.Moneda != null && articulo.Moneda.Id > 0)
								{
									articulo.Moneda.Factor = orderItemUnitFilter.item_pedido.Moneda_factor;
								}
							}
						}
						else
						{
							chequearID = false;
							Articulo articuloLibre = new Articulo();
							articuloLibre.Descripcion = orderItemUnitFilter.item_pedido.Descripcion;
							// The free article takes Precio_unitario as given, with no currency
							// factor applied. Its VAT record is looked up by the item's
							// percentage.
							articuloLibre.Precio_venta = orderItemUnitFilter.item_pedido.Precio_unitario;
							articuloLibre.Iva = TablasGeneralesNegocio.ObtenerIVA(new Objetos.IVA
							{
								Porcentaje = orderItemUnitFilter.item_pedido.IVA
							}, TablasGeneralesNegocio.ObtenerIVAPor.Porcentaje);
							articulo = articuloLibre;
						}
						// Minus one here means no existing row was found.
						int indiceFila = -1;
						foreach (DataGridViewRow fila in this.dgvDocumento.Rows)
						{
							// A row belongs to this item when its col_articulo Tag is a PedidoItem
							// with the same Id. This stops a repeated delivery from adding a
							// second row.
							PedidoItem pedidoItem = this.dgvDocumento[this.dgvDocumento.Columns["col_articulo"].Index, fila.Index].Tag as PedidoItem;
							if (pedidoItem != null && pedidoItem.Id == orderItemUnitFilter.item_pedido.Id)
							{
								indiceFila = fila.Index;
								break;
							}
						}
						// A zero new delivery removes an existing row for the item.
						if (orderItemUnitFilter.item_pedido.Nueva_entrega != decimal.Zero)
						{
							if (indiceFila < 0)
							{
								indiceFila = this.dgvDocumentoRowsAdd();
							}
							// Fills the row from the article and item first, then overwrites the
							// quantity with Nueva_entrega. The white background marks the row as a
							// plain entry.
							this.CompletarDatosArticulo(indiceFila, articulo, orderItemUnitFilter.item_pedido, chequearID, false, false, false, decimal.Zero, false, decimal.Zero);
							this.dgvDocumento[this.dgvDocumento.Columns["col_cantidad"].Index, indiceFila].Value = orderItemUnitFilter.item_pedido.Nueva_entrega;
							this.dgvDocumento.Rows[indiceFila].DefaultCellStyle.BackColor = Color.White;
						}
						else if (indiceFila >= 0)
						{
							this.dgvDocumento.Rows.RemoveAt(indiceFila);
						}
					}
				}
				// A saved entity lets the form leave edit mode, clear the selection and, if rows
				// exist, send focus to the save button. The early return skips the provider-code
				// focus below.
				if (this.NuevoDocumento.Entidad != null)
				{
					if (this.NuevoDocumento.Entidad.Id > 0)
					{
						if (this.editando)
						{
							this.cancelarEdicion();
						}
						this.deseleccionarItems();
						if (this.dgvDocumento.Rows.Count > 0)
						{
							// BeginInvoke queues the focus call, so it runs after the current
							// message has been handled.
							System.IAsyncResult asyncResult = base.BeginInvoke(new MethodInvoker(delegate
							{
								this.btnGrabarDocumento.Focus();
							}));
						}
						return;
					}
				}
				// Without a saved entity, focus goes to the provider code only when both the code
				// box and the name box are empty.
				if (string.IsNullOrEmpty(this.txtCodProvedoor.Text) && string.IsNullOrEmpty(this.txtRSocial.Text))
				{
					this.txtCodProvedoor.Focus();
				}
			}
		}

		/// <summary>
		/// Pre-fills an empty CBU with the first account whose Cbu is not the empty string. It then
		/// shows the dialog for confirmation or editing.
		/// </summary>
		private void IngresarCBU()
		{
			if (string.IsNullOrEmpty(this.NuevoDocumento.Cbu_informado) && DatosGenerales.cuentas != null && DatosGenerales.cuentas.Count > 0)
			{
				Cuenta cuenta = (from c in DatosGenerales.cuentas
				where c.Cbu != string.Empty
				select c).FirstOrDefault<Cuenta>();
				if (cuenta != null)
				{
					this.NuevoDocumento.Cbu_informado = cuenta.Cbu;
				}
			}
			frmInputText frmInputText = new frmInputText("Ingrese CBU Emisor:", "Ingrese Información de CBU Emisor completa para el pago al Proveedor. En caso de querer eliminar un CBU previamente informado seleccione CANCELAR.", this.NuevoDocumento.Cbu_informado, false, false, false, true);
			DialogResult dialogResult = frmInputText.ShowDialog(this, false);
			// The dialog's dato replaces the CBU whatever the dialog result, so the prompt's
			// cancel option can clear it.
			this.NuevoDocumento.Cbu_informado = frmInputText.dato;
		}

		/// <summary>
		/// Searches invoices and expense distributions with no letter filter and no regime option.
		/// </summary>
		private void facturaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			List<Documento.TipoDocum> tiposDocum = new List<Documento.TipoDocum>();
			tiposDocum.Add(Documento.TipoDocum.Factura);
			tiposDocum.Add(Documento.TipoDocum.Distribucion_gasto);
			this.BuscarDocumentos(tiposDocum, null, false);
		}

		/// <summary>
		/// Searches budgets restricted to letter "X".
		/// </summary>
		private void buscarPresupuestoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			List<Documento.TipoDocum> tiposDocum = new List<Documento.TipoDocum>();
			tiposDocum.Add(Documento.TipoDocum.Presupuesto);
			List<string> letras = new List<string>();
			letras.Add("X");
			this.BuscarDocumentos(tiposDocum, letras, false);
		}

		/// <summary>
		/// The search form takes the omitted document types, so the accepted list is converted
		/// before the call. A document is loaded only when one is returned with a positive Id.
		/// </summary>
		private void BuscarDocumentos(List<Documento.TipoDocum> documentos_buscados, List<string> letras_documentos = null, bool opcionRegimen = true)
		{
			frmBuscarDocumento frmBuscarDocumento = new frmBuscarDocumento(DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(documentos_buscados), false, letras_documentos, opcionRegimen);
			DialogResult dialogResult = frmBuscarDocumento.ShowDialog(null, false);
			if (frmBuscarDocumento.documento_encontrado != null)
			{
				if (frmBuscarDocumento.documento_encontrado.Id > 0)
				{
					this.CargarDocumento(frmBuscarDocumento.documento_encontrado, false, false);
				}
			}
		}

		/// <summary>
		/// Enter in the company-name box saves the document. Handled stops the key from also
		/// reaching the text box, and the save is logged first.
		/// </summary>
		private void txtRSocial_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
				Configuracion.GrabarLogFacturador("frmComprasNuevaFactura - Enter origen txtRSocial - Se ejecuta btnGrabarDocumento", false, false);
				this.btnGrabarDocumento.PerformClick();
			}
		}

		private void dgvDocumento_Leave(object sender, EventArgs e)
		{
			try
			{
				// Queues ResetEntryState to run after the grid has finished losing focus. Any
				// exception from queuing is ignored.
				System.IAsyncResult asyncResult = this.BeginInvoke(new Action(this.ResetEntryState));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Removes the last grid row only if none of its article, code, quantity or observation
		/// cells holds a Tag. Data is tracked in cell Tags, so a row with only typed text still
		/// counts as blank.
		/// </summary>
		private void RemoverUltimoEnBlanco()
		{
			if (this.dgvDocumento.Rows.Count > 0)
			{
				int indiceUltimaFila = this.dgvDocumento.Rows.Count - 1;
				bool enBlanco = true;
				if (enBlanco)
				{
					if (this.dgvDocumento[this.dgvDocumento.Columns["col_articulo"].Index, indiceUltimaFila].Tag != null)
					{
						enBlanco = false;
					}
				}
				if (enBlanco)
				{
					if (this.dgvDocumento[this.dgvDocumento.Columns["col_codigo"].Index, indiceUltimaFila].Tag != null)
					{
						enBlanco = false;
					}
				}
				if (enBlanco)
				{
					if (this.dgvDocumento[this.dgvDocumento.Columns["col_cantidad"].Index, indiceUltimaFila].Tag != null)
					{
						enBlanco = false;
					}
				}
				if (enBlanco)
				{
					if (this.dgvDocumento[this.dgvDocumento.Columns["col_observacion"].Index, indiceUltimaFila].Tag != null)
					{
						enBlanco = false;
					}
				}
				try
				{
					if (enBlanco)
					{
						this.dgvDocumento.Rows.RemoveAt(indiceUltimaFila);
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Stores whether manually entered purchase prices include VAT, then saves the
		/// configuration at once.
		/// </summary>
		private void chkPreciosIVAIncluido_CheckedChanged(object sender, EventArgs e)
		{
			short tipo_docum = this.NuevoDocumento.Tipo_docum;
			Configuracion.IngresoComprasPreciosManualIncluyenIVA = this.chkPreciosIVAIncluido.Checked;
			Configuracion.GuardarConfiguracion(0, string.Empty);
		}

		/// <summary>
		/// Stores whether purchase entry updates stock, then saves the configuration.
		/// </summary>
		private void ChkAfectaStock_CheckedChanged(object sender, EventArgs e)
		{
			short tipo_docum = this.NuevoDocumento.Tipo_docum;
			Configuracion.IngresoComprasAfectaStock = this.chkAfectaStock.Checked;
			Configuracion.GuardarConfiguracion(0, string.Empty);
		}

		/// <summary>
		/// Order matters here. The entity's VAT breakdown is updated before the VAT check and the
		/// totals are recalculated, so the totals use the new setting.
		/// </summary>
		private void chkPresupuestoIncluyeImpuestos_CheckedChanged(object sender, EventArgs e)
		{
			this.NuevoDocumento.Entidad.SetearDiscriminacionIVA(this.documento_incluye_impuestos, false);
			this.ComprobarIVADiscriminado();
			this.calcularTotales();
			Configuracion.GuardarConfiguracion(0, string.Empty);
		}

		private void chkA4Completa_CheckedChanged(object sender, EventArgs e)
		{
			Configuracion.GuardarConfiguracion(0, string.Empty);
		}

		private void vencimientoToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void observacionesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Shows the current observation for editing. Whatever the dialog returns in dato
			// becomes the document's observation.
			frmInputText frmInputText = new frmInputText("Ingrese las Observaciones en " + this.NuevoDocumento.Tipo_docum_desc, "Por favor, indique las observaciones que tendrá el documento, por ejemplo: condiciones de venta", this.NuevoDocumento.Observacion, false, false, false, true);
			DialogResult dialogResult = frmInputText.ShowDialog(this, false);
			this.NuevoDocumento.Observacion = frmInputText.dato;
		}

		private void remitosAsociadosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same flow for the associated delivery-note text, which is stored in Remito.
			frmInputText frmInputText = new frmInputText("Ingrese los datos de Remito Asociado:", "Por favor, indique los datos de remitos que deben tenerse en cuenta, por ejemplo: condiciones de venta", this.NuevoDocumento.Remito, false, false, false, true);
			DialogResult dialogResult = frmInputText.ShowDialog(this, false);
			this.NuevoDocumento.Remito = frmInputText.dato;
		}

		private void cBUEmisorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.IngresarCBU();
		}

		private void comportamientoCódigoDeBarrasToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmComportamientoBarcode frmComportamientoBarcode = new frmComportamientoBarcode();
			DialogResult dialogResult = frmComportamientoBarcode.ShowDialog(this, false);
		}

		private void comportamientoTecladoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmComportamientoTeclado frmComportamientoTeclado = new frmComportamientoTeclado();
			DialogResult dialogResult = frmComportamientoTeclado.ShowDialog(this, false);
		}
	}
}
