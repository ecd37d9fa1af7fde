/*
 * Computes a document's net non-taxed and taxed amounts after a discount or surcharge, and prints
 * or displays documents. ImprimirDocumento resolves the paper size and, for budgets, the number of
 * print passes. On each pass it builds a report viewer from the document type and the point of
 * sale's emission type, names it and prints it. ImprimirDocumentoEnPantalla either opens a modal
 * consultation dialog or starts a background thread that shows the report. CargarIVAS reloads the
 * document's IVA lines from the database.
 */
using System;
using System.Data;
using DeltaGestion.Objetos;
using static DeltaGestion.Objetos.PuntoVenta;
using static DeltaGestion.Objetos.Reportes;
using Microsoft.Reporting.WinForms;

namespace DeltaGestion.Negocio
{
	sealed partial class DocumentoNegocio
	{
		#region METODOS
		/// <summary>
		/// Returns the non-taxed amount adjusted by the part of a discount or surcharge that the
		/// taxed amount does not absorb.
		/// </summary>
		public static decimal CalcularNoGravadoNeto(Documento documento)
		{
			// With neither a discount nor a surcharge, the stored amount is already net. A zero
			// non-taxed amount stays zero whatever the adjustments.
			if (documento.Descuento == 0 && documento.Recargo == 0) return documento.No_gravado;
			if (documento.No_gravado == 0) return 0;
			if (documento.Descuento > 0)
			{
				// With no taxed part, the whole discount comes off the non-taxed amount:
				// No_gravado 50 and Descuento 8 give 42.
				if (documento.Gravado == 0) return documento.No_gravado - documento.Descuento;
				decimal gravado = documento.Gravado;
				decimal IVAs = 0;
				foreach (IVA iva in documento.Ivas) IVAs += iva.Base;
				// Gravado minus the summed IVA bases is the part outside the bases, and the
				// discount beyond that part comes off No_gravado. For example, Gravado 121, bases
				// 100 and Descuento 30 give 21, then 9, so No_gravado 50 becomes 41.
				decimal imponible = gravado - IVAs;
				decimal descuentoimponible = documento.Descuento - imponible;
				return (documento.No_gravado - descuentoimponible);
			}
			// Reached only when the discount is zero and a surcharge exists. The surcharge branch
			// mirrors the discount branch above, with the sign reversed.
			if (documento.Gravado == 0) return documento.No_gravado + documento.Recargo;
			decimal imponiblegravado = documento.Gravado;
			decimal ivasgravado = 0;
			foreach (IVA iva in documento.Ivas) ivasgravado += iva.Base;
			// Example: Gravado 121, bases 100, Recargo 10 and No_gravado 50 give 21, then 31, so
			// 81 is returned.
			decimal imponiblereal = imponiblegravado - ivasgravado;
			decimal recargoimponible = documento.Recargo + imponiblereal;
			return documento.No_gravado + recargoimponible;
		}
		/// <summary>
		/// Returns Gravado unchanged when there is no adjustment, and 0 when Gravado is 0.
		/// Otherwise the discount and surcharge paths compute the same value: the summed IVA bases.
		/// </summary>
		public static decimal ObtenerGravadoNeto(Documento documento)
		{
			if (documento.Descuento == 0 && documento.Recargo == 0) return documento.Gravado;
			if (documento.Gravado == 0) return 0;
			if (documento.Descuento > 0)
			{
				decimal ivas = 0;
				// With no IVA lines, the value falls back to Subtotal_neto, and to 0 if that is
				// not positive. For example, bases 100 and 50 give 150.
				if ((documento.Ivas != null) && (documento.Ivas.Count > 0)) foreach (IVA iva in documento.Ivas) ivas += iva.Base;
				else if (documento.Subtotal_neto > 0) ivas = documento.Subtotal_neto;
				return ivas;
			}
			decimal imponible = 0;
			if ((documento.Ivas != null) && (documento.Ivas.Count > 0)) foreach (IVA iva in documento.Ivas) imponible += iva.Base;
			else if (documento.Subtotal_neto > 0) imponible = documento.Subtotal_neto;
			return imponible;
		}
		/// <summary>
		/// Requires a point of sale. The caller's impresora and copias go straight to
		/// ImprimirReporte, and pago is used only for payment orders.
		/// </summary>
		public static void ImprimirDocumento(Documento documento, string impresora = null, int copias = 1, TamanosImpresionElectronica tamano_impresion_manual = TamanosImpresionElectronica.SinEspecificar, DocumentoPago pago = null)
		{
			if (documento.Punto_venta == null) throw new System.Exception("Debe tener un punto de venta para imprimir el documento");
			TamanosImpresionElectronica tamanoimpresionelec = documento.Punto_venta.TamanoImpresion;
			// A size passed by the caller overrides the point-of-sale setting. If both are
			// unspecified, budgets and document type 10 use the 80 mm ticket size, and other types
			// stay unspecified.
			if (tamano_impresion_manual != TamanosImpresionElectronica.SinEspecificar) tamanoimpresionelec = tamano_impresion_manual;
			if (tamanoimpresionelec == TamanosImpresionElectronica.SinEspecificar)
				{
				if (documento.Tipo_docum == TiposDocumentos.Presupuesto) tamanoimpresionelec = TamanosImpresionElectronica.Comandera80;
				else if (documento.Tipo_docum == 10) tamanoimpresionelec = TamanosImpresionElectronica.Comandera80;
			}
			DeltaGestion.GUI.frmVisualizadorReportes visualizador = null;
			TipoReporte tiporeporte = TipoReporte.SinEspecificar;
			short numerodecopiaAlIniciar = 1;
			short copiasfinal = 1;
			if (documento.Tipo_docum == TiposDocumentos.Presupuesto)
			{
				// A budget from a point-of-sale emitter on A4 gets its viewer before the loop. It
				// is either one full report, or a copy-format report plus a duplicate subreport,
				// using the half-A4 copy format when that parameter is set.
				if (documento.Punto_venta.Tipo_emision == TiposComprobantes.PuntoVenta && tamanoimpresionelec == TamanosImpresionElectronica.A4)
				{
					if (Configuracion.FacturadorPresupuestoA4Completa) visualizador = new DeltaGestion.GUI.frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoFNDPR(documento, false, string.Empty), documento);
					else
					{
						string formatocopia = Configuracion.CopiaA4;
						if (Configuracion.Parametros.PresupuestosImprimirDuplicadoMitadA4) formatocopia = Configuracion.COPIA_PRESUPUESTO_A4_MITAD;
						visualizador = new DeltaGestion.GUI.frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoFNDPR(documento, false, formatocopia), documento);
						visualizador.XDocSubReporte = ReportesImpresion.ObtenerDocumentoFNDPR(documento, false, Configuracion.COPIA_PRESUPUESTO_A4_DUPLICADO);
					}
				}
				// copiasfinal is the number of loop passes. The duplicate, triplicate and
				// quadruplicate flags add 1, 2 and 3, so duplicate plus triplicate gives 4 passes.
				// Only the duplicate flag changes copias.
				if (Configuracion.Parametros.Imprimir_DuplicadoPR)
				{
					copiasfinal += 1;
					copias = 2;
				}
				if (Configuracion.Parametros.Imprimir_TriplicadoPR) copiasfinal += 2;
				if (Configuracion.Parametros.Imprimir_CuadriplicadoPR) copiasfinal += 3;
			}
			// Each pass chooses the report by document type first (receipt, payment order), then
			// by emission type. An unknown emission type throws.
			for (short i = numerodecopiaAlIniciar; i <= copiasfinal; i++)
			{
				if (documento.Tipo_docum == TiposDocumentos.Recibo) visualizador = new DeltaGestion.GUI.frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoRecibo(documento, tamanoimpresionelec), documento);
				else if (documento.Tipo_docum == TiposDocumentos.OrdenPago) visualizador = new DeltaGestion.GUI.frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoOrdenPago(documento, tamanoimpresionelec, pago), documento);
				else switch (documento.Punto_venta.Tipo_emision)
				{
					case TiposComprobantes.Electronico:
						// Electronic emission prints a full document on A4 and a ticket on the 80
						// or 58 mm sizes. With any other size, visualizador is not reassigned.
						if (tamanoimpresionelec == TamanosImpresionElectronica.A4) visualizador = new DeltaGestion.GUI.frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoFNDPR(documento, false, string.Empty), documento);
						else if (tamanoimpresionelec == TamanosImpresionElectronica.Comandera80 || tamanoimpresionelec == TamanosImpresionElectronica.Comandera58) visualizador = new DeltaGestion.GUI.frmVisualizadorReportes(ReportesImpresion.ObtenerTicketElectronicoFNDPR(documento, tamanoimpresionelec), documento);
						break;
					case TiposComprobantes.PuntoVenta:
						// Point-of-sale emission builds a new full-document viewer on every pass.
						visualizador = new DeltaGestion.GUI.frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoFNDPR(documento, false, string.Empty), documento);
						break;
					case TiposComprobantes.FND:
						visualizador = new DeltaGestion.GUI.frmVisualizadorReportes(ReportesImpresion.ObtenerTicketFND(documento), documento);
						break;
					case TiposComprobantes.Remito:
						if (tamanoimpresionelec == TamanosImpresionElectronica.A4)
						{
							if (documento.Tipo_docum == TiposDocumentos.Presupuesto)
							{
								// In half-A4 duplicate mode, pass 1 sets both the main and the
								// duplicate title, and pass 2 uses continue to jump to the next
								// pass without printing. Pass 3 retitles the viewer for copies 3
								// and 4 when there are exactly three passes, and otherwise builds
								// a new page with a duplicate subreport. Pass 4 is skipped like
								// pass 2.
								if (!Configuracion.FacturadorPresupuestoA4Completa && Configuracion.Parametros.PresupuestosImprimirDuplicadoMitadA4)
								{
									// Exceptions raised while setting titles are swallowed, and
									// the null check after this block builds a viewer if none
									// exists.
									try
									{
										switch (i)
										{
											case 1:
												visualizador.copia_titulo = Configuracion.Parametros.PRNCopia1_Titulo;
												visualizador.copia_titulo_duplicado = Configuracion.Parametros.PRNCopia2_Titulo;
												break;
											case 2:
												continue;
											case 3:
												if (copiasfinal == 3)
												{
													visualizador.copia_titulo = Configuracion.Parametros.PRNCopia3_Titulo;
													visualizador.copia_titulo_duplicado = Configuracion.Parametros.PRNCopia4_Titulo;
												}
												else
												{
													visualizador = new DeltaGestion.GUI.frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoFNDPR(documento, false, Configuracion.CopiaA4), documento);
													visualizador.XDocSubReporte = ReportesImpresion.ObtenerDocumentoFNDPR(documento, false, Configuracion.COPIA_PRESUPUESTO_A4_DUPLICADO);
													visualizador.copia_titulo = Configuracion.Parametros.PRNCopia3_Titulo;
												}
												break;
											case 4:
												continue;
										}
									}
									catch { }
								}
								else
								{
									try
									{
										// Outside half-A4 mode, each pass only retitles the
										// current viewer with the title for its copy number, 1 to
										// 4.
										switch (i)
										{
											case 1:
												visualizador.copia_titulo = Configuracion.Parametros.PRNCopia1_Titulo;
												break;
											case 2:
												visualizador.copia_titulo = Configuracion.Parametros.PRNCopia2_Titulo;
												break;
											case 3:
												visualizador.copia_titulo = Configuracion.Parametros.PRNCopia3_Titulo;
												break;
											case 4:
												visualizador.copia_titulo = Configuracion.Parametros.PRNCopia4_Titulo;
												break;
										}
									}
									catch { }
								}
							}
							// A viewer built before the loop or on an earlier pass is reused, so
							// its titles survive. A plain A4 document is built only when no viewer
							// exists.
							if (visualizador != null) break;
							visualizador = new DeltaGestion.GUI.frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoFNDPR(documento, false, string.Empty), documento);
						}
						else if (tamanoimpresionelec == TamanosImpresionElectronica.Comandera80 || tamanoimpresionelec == TamanosImpresionElectronica.Comandera58)
						{
							visualizador = new DeltaGestion.GUI.frmVisualizadorReportes(ReportesImpresion.ObtenerTicketElectronicoFNDPR(documento, tamanoimpresionelec), documento);
						}
						break;
					default:
						throw new System.Exception("No se puede determinar el tipo de reporte del documento");
				}
				// Joins description, underscore, letter and formatted number: description D,
				// letter B and number N give D_BN.
				visualizador.NombreReporte = string.Format("{0}{1}{2}{3}",
				documento.Tipo_docum_desc, "_", documento.Letra, documento.Impreso_formateado);
				visualizador.CargarReporte(tiporeporte);
				// Printing happens once per loop pass, with the size resolved above.
				visualizador.ImprimirReporte(tamanoimpresionelec, impresora, copias, true);
			}
		}
		public static void PresupuestoDuplicado_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
		{
		}
		/// <summary>
		/// Without formato_especial, each listed type opens its consultation dialog. With it,
		/// budgets, orders, credit and debit notes and delivery notes show the report on a
		/// background thread, while receipts and payment orders show nothing. Returns true only
		/// when a receipt or payment-order dialog reports changes.
		/// </summary>
		public static bool ImprimirDocumentoEnPantalla(FormEx parent, Documento docu, bool formato_especial = false)
		{
			bool hubo_cambios_en_cobros = false;
			switch (docu.Tipo_docum)
			{
				case TiposDocumentos.Presupuesto:
				case TiposDocumentos.Pedido:
				case (Int16)Documento.TipoDocum.NotaCredito:
				case (Int16)Documento.TipoDocum.NotaDebito:
					if (formato_especial == false)
					{
						GUI.frmConsultarDocumento frmConsultarDocumento = null;
						try
						{
							frmConsultarDocumento = new GUI.frmConsultarDocumento(docu);
							// Only budgets subscribe to DocumentoEditado, and the finally block
							// removes that same handler so the static method does not stay
							// attached after the dialog closes.
							if (docu.Tipo_docum == (Int16)TiposDocumentos.Presupuesto) frmConsultarDocumento.DocumentoEditado += new GUI.frmConsultarDocumento._documentoEditado(DocumentoConsultado_Editado);
							System.Windows.Forms.DialogResult dres = frmConsultarDocumento.ShowDialog(parent, false);
							// This break leaves the outer switch, and the catch does the same, so
							// the viewer launch below runs only when formato_especial is true.
							break;
						}
						catch { break; }
						finally { if (docu.Tipo_docum == (Int16)TiposDocumentos.Presupuesto) frmConsultarDocumento.DocumentoEditado -= new GUI.frmConsultarDocumento._documentoEditado(DocumentoConsultado_Editado); }
					}

					// Electronic and delivery-note emitters get the document viewer and FND gets
					// the ticket viewer, each after a loading form is shown. Other emission types
					// show nothing.
					switch (docu.Punto_venta.Tipo_emision)
					{
						case TiposComprobantes.Electronico:
						case TiposComprobantes.Remito:
							GUI.frmCargando frmCargando = new GUI.frmCargando();
							frmCargando.Show();
							lanzarThreadVisualizadorDocumentoFNDPR(parent, frmCargando, docu);
							break;
						case TiposComprobantes.FND:
							frmCargando = new GUI.frmCargando();
							frmCargando.Show();
							lanzarThreadVisualizadorTicketFNDPR(parent, frmCargando, docu);
							break;
					}
					break;
				case TiposDocumentos.Recibo:
					if (formato_especial == false)
					{
						GUI.frmConsultarRecibo frmConsultarRecibo = new GUI.frmConsultarRecibo(docu);
						System.Windows.Forms.DialogResult dres = frmConsultarRecibo.ShowDialog(parent, false);
						// The dialog's hubo_cambios becomes the method's return value.
						hubo_cambios_en_cobros = frmConsultarRecibo.hubo_cambios;
					}
					break;
				case TiposDocumentos.OrdenPago:
					if (formato_especial == false)
					{
						GUI.frmConsultarOrdenPago frmConsultarOrdenPago = new GUI.frmConsultarOrdenPago(docu);
						System.Windows.Forms.DialogResult dres = frmConsultarOrdenPago.ShowDialog(parent, false);
						hubo_cambios_en_cobros = frmConsultarOrdenPago.hubo_cambios;
					}
					break;
				case TiposDocumentos.Remito:
					if (formato_especial == false)
					{
						try
						{
							GUI.frmConsultarRemito frmConsultarRemito = new GUI.frmConsultarRemito(docu);
							System.Windows.Forms.DialogResult dres = frmConsultarRemito.ShowDialog(parent, false);
						}
						catch { }
					}
					else
					{
						switch (docu.Punto_venta.Tipo_emision)
						{
							case TiposComprobantes.Electronico:
							case TiposComprobantes.Remito:
								GUI.frmCargando frmCargando = new GUI.frmCargando();
								frmCargando.Show();
								lanzarThreadVisualizadorDocumentoFNDPR(parent, frmCargando, docu);
								break;
							case TiposComprobantes.FND:
								frmCargando = new GUI.frmCargando();
								frmCargando.Show();
								lanzarThreadVisualizadorTicketFNDPR(parent, frmCargando, docu);
								break;
						}
					}
					break;
			}
			return hubo_cambios_en_cobros;
		}
		/// <summary>
		/// Packs the document, parent and loading form into a state object and runs its ticket
		/// printing on a new MTA thread. The call returns without waiting for that thread.
		/// </summary>
		private static void lanzarThreadVisualizadorTicketFNDPR(FormEx parent, GUI.frmCargando frmCargando, Documento docu)
		{
			ImpresorTicket impresor = new ImpresorTicket();
			impresor.docu = docu;
			impresor.parent = parent;
			impresor.frmCargando = frmCargando;
			var thrActualizarDatos = new System.Threading.Thread(new System.Threading.ThreadStart(impresor.ImprimirTicket));
			thrActualizarDatos.SetApartmentState(System.Threading.ApartmentState.MTA);
			thrActualizarDatos.Start();
		}
		/// <summary>
		/// Same pattern as the ticket launcher, but the thread runs ImprimirDocumento2 of a
		/// DocumentVisualizerState.
		/// </summary>
		private static void lanzarThreadVisualizadorDocumentoFNDPR(FormEx parent, GUI.frmCargando frmCargando, Documento docu)
		{
			DocumentVisualizerState visualizador = new DocumentVisualizerState();
			visualizador.docu = docu;
			visualizador.parent = parent;
			visualizador.frmCargando = frmCargando;
			var thrActualizarDatos = new System.Threading.Thread(new System.Threading.ThreadStart(visualizador.ImprimirDocumento2));
			thrActualizarDatos.SetApartmentState(System.Threading.ApartmentState.MTA);
			thrActualizarDatos.Start();
		}
		/// <summary>
		/// Runs when a budget is edited from the consultation dialog. If a callback is set, it
		/// receives a newly constructed Documento, not the edited one.
		/// </summary>
		private static void DocumentoConsultado_Editado()
		{
			if (documentoProcesadoCallback != null) documentoProcesadoCallback(new Documento());
		}
		/// <summary>
		/// Replaces documento.Ivas with one IVA per row from the DAO query, each filled by
		/// CompletarDatosIVA, and returns that list. With no rows, documento.Ivas becomes an empty
		/// list.
		/// </summary>
		private static System.Collections.Generic.List<IVA> CargarIVAS(Documento documento)
		{
			System.Collections.Generic.List<IVA> ivas = new System.Collections.Generic.List<IVA>();
			DataTable dt = DAO.DocumentoDAO.CargarIVASDocumento(documento);
			if (dt.Rows.Count > 0)
			{
				foreach (DataRow dr in dt.Rows)
				{
					IVA iva = new IVA();
					CompletarDatosIVA(dr, iva);
					ivas.Add(iva);
				}
			}
			documento.Ivas = ivas;
			return ivas;
		}
		#endregion
	}
}
