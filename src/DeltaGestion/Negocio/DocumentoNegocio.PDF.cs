/*
 * Renders a stored document to a PDF file through the report viewer form, and serializes a
 * document's items to JSON. GenerarPDF reloads the document by Id and picks a rule by the point of
 * sale's emission type. It checks that the document is printed, and for some types authorized,
 * before writing. It then handles an existing file and builds the report for receipts, payment
 * orders or other documents. SerializarItemsJSON is independent and only reads the passed
 * document.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using DeltaGestion.GUI;

namespace DeltaGestion.Negocio
{
	internal sealed partial class DocumentoNegocio
	{
		public static string GenerarPDF(Objetos.Documento documento_pdf, bool sobre_escribir = false, string ruta_pdf = null, Objetos.DocumentoPago pago = null)
		{
			// Only the Id of the argument is used; all later checks read this freshly loaded copy,
			// so unsaved changes on documento_pdf are ignored.
			Objetos.Documento documento = new Objetos.Documento(documento_pdf.Id, true, true, true, true, true);
			Configuracion.GrabarLogSistema("Se generara PDF para: " + documento.Descripcion_completa_corta, true);
			
			// Without a point of sale nothing is written and the caller's path comes back as
			// given, null if none was passed.
			if (documento.Punto_venta == null) return ruta_pdf;
			bool generar_pdf = false;
			short tipo_emision = documento.Punto_venta.Tipo_emision;
			if (tipo_emision == GlobalUnitario.TipoEmisionDocumento.ResolucionAFIP_EDI25_4004 ||
				 tipo_emision == GlobalUnitario.TipoEmisionDocumento.ResolucionAFIP_EDI30_4004) {

				Configuracion.GrabarLogSistema("PDF a generar por Tipo_Docum (TipoDocum: " + documento.Tipo_docum_desc + "), Tipo_emision: " + documento.Punto_venta.Tipo_emision_desc);
				// A caller-supplied path is kept; only a null one is derived from the document.
				if (ruta_pdf == null) ruta_pdf = ObtenerRutaPDF(documento);
				// Remitos, exchange tickets and any type whose value falls between Ticket and
				// TicketEventoPendiente need only a print number; every other type must also carry
				// a CAE greater than zero.
				if (documento.Tipo_docum == TiposDocumentos.Remito || documento.Tipo_docum == TiposDocumentos.TicketCambio || ((GlobalUnitario.TiposTicket)documento.Tipo_docum >= GlobalUnitario.TiposTicket.Ticket && (GlobalUnitario.TiposTicket)documento.Tipo_docum <= GlobalUnitario.TiposTicket.TicketEventoPendiente))
				{
					if (documento.Impreso > 0)
						generar_pdf = true;
				}
				else
				{
					if (documento.Cae > 0)
						if (documento.Impreso > 0)
							generar_pdf = true;
				}
				if (generar_pdf)
				{
					string nombre_reporte = documento.Tipo_docum_desc + " " + documento.Letra + documento.Impreso_formateado;
					// An existing file is replaced only when sobre_escribir is true; otherwise it
					// is left as is and nothing is rendered.
					if (File.Exists(ruta_pdf))
					{
						Configuracion.GrabarLogSistema("El archivo PDF ya existe", true);
						if (sobre_escribir)
						{
							Configuracion.GrabarLogSistema("Se eliminara el PDF", true);
							try
							{
								File.Delete(ruta_pdf);
							}
							catch
							{
								// A failed delete is swallowed: no new PDF is made, no error is
								// raised, and the returned path points at the old file.
								generar_pdf = false;
							}
						}
						else
							generar_pdf = false;
					}
					else
						Configuracion.GrabarLogSistema("El archivo PDF NO existe, se generara uno nuevo", true);
					if (generar_pdf)
					{
						try
						{
							Configuracion.GrabarLogSistema("Creando PDF");
							// This creates the configured PDF folder, which need not be the folder
							// of ruta_pdf when the caller passed its own path.
							if (!Directory.Exists(Configuracion.CarpetaPDF))
								Directory.CreateDirectory(Configuracion.CarpetaPDF);

							DateTime fecha_inicio = DateTime.Now;
							frmVisualizadorReportes visualizador = null;
							switch (documento.Tipo_docum)
							{
								case TiposDocumentos.Recibo:
									// The prepared document replaces the local one, so the report
									// and viewer both use the prepared version.
									documento = DocumentoNegocio.PrepararReciboParaImprimir(documento);
									visualizador = new frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoRecibo(documento, Objetos.PuntoVenta.TamanosImpresionElectronica.A4),documento);
									break;
								case TiposDocumentos.OrdenPago:
									documento = DocumentoNegocio.PrepararOrdenPagoParaImprimir(documento);
									// The optional pago is used only for payment orders.
									visualizador = new frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoOrdenPago(documento, Objetos.PuntoVenta.TamanosImpresionElectronica.A4,pago),documento);
									break;
								default:
									visualizador = new frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoFNDPR(documento, false, string.Empty),documento);
									break;
							}
							visualizador.NombreReporte = nombre_reporte;
							// The report must be loaded before GenerarPDF can export it.
							visualizador.CargarReporte();
							visualizador.GenerarPDF(ruta_pdf);
							// Seconds is only the seconds component of the span, so a 70-second
							// run logs 10.
							TimeSpan tiempo_transcurrido = DateTime.Now.Subtract(fecha_inicio);
							Configuracion.GrabarLogSistema("PDF Generado " + ruta_pdf + " En " + tiempo_transcurrido.Seconds.ToString() + " segundos");
						}
						catch (Exception ex)
						{
							Configuracion.GrabarLogSistema("Error al crear PDF: " + ex.ToStringIntentandoSiempreDevolverUnResultado(), true);
							// The new exception keeps only the original's text; the original is
							// not attached as its inner exception.
							throw new Exception("No se pudo crear el archivo PDF" + Environment.NewLine + Environment.NewLine + ex.ToStringIntentandoSiempreDevolverUnResultado());
						}
					}
				}
				else
					Configuracion.GrabarLogSistema("Esta función requiere que el documento seleccionado esté registrado", true);
			}
			else if (tipo_emision == GlobalUnitario.TipoEmisionDocumento.ResolucionAFIP_4004)
			{
				// Under this emission type any document qualifies once it has a print number; no
				// CAE is checked.
				Configuracion.GrabarLogSistema("PDF a generar por Ticket", true);
				if (documento.Impreso > 0)
				{
					string nombre_reporte = documento.Tipo_docum_desc + " " + documento.Letra + documento.Impreso_formateado;
					if (ruta_pdf == null) ruta_pdf = ObtenerRutaPDF(documento);
					generar_pdf = true;
					if (File.Exists(ruta_pdf))
					{
						Configuracion.GrabarLogSistema("El archivo PDF ya existe", true);
						if (sobre_escribir)
						{
							Configuracion.GrabarLogSistema("Se eliminara el PDF", true);
							try
							{
								File.Delete(ruta_pdf);
							}
							catch
							{
								generar_pdf = false;
							}
						}
						else
							generar_pdf = false;
					}
					else
						Configuracion.GrabarLogSistema("El archivo PDF NO existe, se generara uno nuevo", true);
					if (generar_pdf)
					{
						try
						{
							Configuracion.GrabarLogSistema("Creando PDF");
							if (!Directory.Exists(Configuracion.CarpetaPDF))
								Directory.CreateDirectory(Configuracion.CarpetaPDF);

							DateTime fecha_inicio = DateTime.Now;
							frmVisualizadorReportes visualizador = null;
							switch (documento.Tipo_docum)
							{
								case TiposDocumentos.Recibo:
									documento = DocumentoNegocio.PrepararReciboParaImprimir(documento);
									visualizador = new frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoRecibo(documento, Objetos.PuntoVenta.TamanosImpresionElectronica.A4),documento);
									break;
								case TiposDocumentos.OrdenPago:
									documento = DocumentoNegocio.PrepararOrdenPagoParaImprimir(documento);
									visualizador = new frmVisualizadorReportes(ReportesImpresion.ObtenerDocumentoOrdenPago(documento, Objetos.PuntoVenta.TamanosImpresionElectronica.A4,pago),documento);
									break;
								default:
									// Non-receipt, non-order documents use the ticket layout here
									// instead of the FNDPR layout used by the other branch.
									visualizador = new frmVisualizadorReportes(ReportesImpresion.ObtenerTicketFND(documento),documento);
									break;
							}
							visualizador.NombreReporte = nombre_reporte;
							visualizador.CargarReporte();
							visualizador.GenerarPDF(ruta_pdf);
							TimeSpan tiempo_transcurrido = DateTime.Now.Subtract(fecha_inicio);
							Configuracion.GrabarLogSistema("PDF Generado " + ruta_pdf + " En " + tiempo_transcurrido.Seconds.ToString() + " segundos");
						}
						catch (Exception ex)
						{
							Configuracion.GrabarLogSistema("Error al crear PDF: " + ex.ToStringIntentandoSiempreDevolverUnResultado(), true);
							throw new Exception("No se pudo crear el archivo PDF del ticket" + Environment.NewLine + Environment.NewLine + ex.ToStringIntentandoSiempreDevolverUnResultado());
						}
					}
				}
				else
					Configuracion.GrabarLogSistema("Esta función requiere que el documento seleccionado esté impreso", true);
			}
			// The same path is returned whether a file was written, skipped or left unchanged, and
			// for other emission types it may still be null.
			return ruta_pdf;
		}

		/// <summary>
		/// Produces JSON of the shape {"cod_cliente": issuer CUIT as text, "items": [{"Codigo",
		/// "Cantidad", "Descripcion"}]}, with property names taken from the anonymous members.
		/// </summary>
		public static string SerializarItemsJSON(Objetos.Documento documento)
		{
			string cod_cliente = documento.Cuit_emisor.ToString();
			// Each description is passed through SubstringPHP(0, 50) before serialization.
			var itemDocumento = documento.Items.ConvertAll(
				item => new { item.Codigo, item.Cantidad, Descripcion = item.Descripcion.SubstringPHP(0, 50) }
			);
			return JsonConvert.SerializeObject(new { cod_cliente, items = itemDocumento });
		}
	}
}
