/*
 * Builds the generated-documents report. It loads documents through
 * DocumentoNegocio.CargarReporteDocumentos using the caller's filters and turns each one into a
 * numbered row with a status text, a signed total and optional unit, item and weight figures.
 * Along the way it accumulates report-wide totals and a count of documents per point of sale.
 * After the loop it composes a title from the requested document type and date range, and returns
 * the rows together with one summary record. A second method forwards grouped budget reports to
 * ReporteDocumentosGeneradosAgrupados with a fixed final argument of true.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using WinFormsReportViewer = Microsoft.Reporting.WinForms.ReportViewer;
using System.Drawing.Imaging;
using DeltaGestion.Objetos;
using System.Linq;
using Microsoft.Reporting.WinForms;
using static DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados;
using System.Net.Mail;

namespace DeltaGestion.Objetos
{
    public partial class Reportes
    {
        // Status texts shown in the generated-documents report.
        private const string ANULADO = "ANULADO";
        private const string DOCUMENTACION = "DOCUMENTACION";
        private const string PARCIAL = "PARCIAL";
        private const string CUMPLIDO = "CUMPLIDO";

        /// <summary>
        /// Every filter is optional. A null entidad reaches the loader as entity id 0. When
        /// cargaItems is set, each document's items are reloaded one by one, which adds one extra
        /// load per row.
        /// </summary>
        public static ReporteDocumentosGenerados ReporteDocumentosGenerados(Entidad entidad = null, List<Documento.TipoDocum> tipos_documentos = null, DateTime? FDesde = null, DateTime? FHasta = null, Boolean omitir_anulados = false, String letra_buscada = null, Int16 id_punto_venta = 0, Boolean cargaItems = false, String cond_venta = null)
        {
            ReporteDocumentosGenerados reporte = new ReporteDocumentosGenerados();

            List<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> filas = new List<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>();

            ReporteDocumentosGenerados.ReporteDocumentosGenerados_Datos datos_reporte = new ReporteDocumentosGenerados.ReporteDocumentosGenerados_Datos();

            decimal total_documentos = 0, total_unidades = 0, total_items = 0, total_peso = 0;

            int inicial_id = 0;
            if (entidad != null)
                inicial_id = entidad.Id;



            List<Documento.TipoDocum> tipoDocums;

            // A supplied type list is converted by DocumentoNegocio before it reaches the loader.
            // With no list, Documento.TiposRemitos is passed instead.
            if (tipos_documentos != null)
            {
                tipoDocums = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipos_documentos);
            }
            else
                tipoDocums = Documento.TiposRemitos;

            int registro = 0;
            foreach (Documento doc in DeltaGestion.Negocio.DocumentoNegocio.CargarReporteDocumentos(inicial_id, FDesde, FHasta, tipoDocums, omitir_anulados, letra_buscada, id_punto_venta, cond_venta))
            {
                String estado = string.Empty;

                // signo_positivo decides the sign of the document in the row total and in
                // total_documentos; only a NOTA_C (void or not) or a non-void FACTURA_N clears it.
                bool signo_positivo = true;
                // The status text depends on the document type. A type without a matching case
                // falls to the default branch, which shares the Pedido logic.
                switch (doc.Tipo_docum)
                {
                    case (Int16)Documento.TipoDocum.Presupuesto:
                        // Only the date parts are compared, so a budget that falls due today is
                        // still VIGENTE and turns VENCIDO the day after.
                        if (doc.Anulado)
                            estado = "ANULADO";
                        else if (Configuracion.FechaActual.Date <= doc.Vencimiento.Date)
                            estado = "VIGENTE";
                        else
                            estado = "VENCIDO";
                        break;

                    case (Int16)Documento.TipoDocum.Pedido:
                        if (doc.Anulado)
                            estado = ANULADO;
                        else
                        {
                            // With Total 100: Pendiente 100 gives DOCUMENTACION, 40 gives PARCIAL
                            // and 0 gives CUMPLIDO. A Pendiente above Total matches no branch, and
                            // the status stays empty.
                            if (doc.Pendiente == doc.Total)
                                estado = DOCUMENTACION;
                            else if (doc.Pendiente != 0.00m && doc.Pendiente < doc.Total)
                                estado = PARCIAL;
                            else if (doc.Pendiente == 0)
                                estado = CUMPLIDO;
                            signo_positivo = true;
                        }
                        break;

                    // A credit note, void or not, is subtracted, as its units are negated below.
                    case (Int16)Documento.TipoDocum.NotaCredito:
                        if (doc.Anulado)
                            estado = ANULADO;
                        signo_positivo = false;
                        break;

                    case (Int16)Documento.TipoDocum.NotaDebito:
                        if (doc.Anulado)
                            estado = ANULADO;
                        break;

                    case (Int16)Documento.TipoDocum.AjusteCuentaCredito:
                    case (Int16)Documento.TipoDocum.AjusteCuentaDebito:
                        if (doc.Anulado)
                            estado = ANULADO;
                        else if (doc.Pendiente != 0.00m)
                        {
                            if (doc.Pendiente == doc.Total)
                                estado = DOCUMENTACION;
                            else
                                estado = PARCIAL;
                        }
                        else
                            estado = CUMPLIDO;
                        break;

                    // Receipts get no status text and keep a positive sign.
                    case (Int16)Documento.TipoDocum.Recibo:
                        break;
                    default:
                        if (doc.Anulado)
                            estado = ANULADO;
                        else
                        {
                            // With Total 100, a negative Pendiente such as -10 also counts as
                            // PARCIAL, because it is non-zero and below Total.
                            if (doc.Pendiente == doc.Total)
                                estado = DOCUMENTACION;
                            else if (doc.Pendiente != 0 && doc.Pendiente < doc.Total)
                                estado = PARCIAL;
                            else if (doc.Pendiente == 0)
                                estado = CUMPLIDO;

                            // Only a FACTURA with letter N is made negative here, and only when it
                            // is not void.
                            if (doc.Tipo_docum == (Int16)Documento.TipoDocum.Factura && doc.Letra == "N")
                                signo_positivo = false;
                        }
                        break;
                }


                // These figures stay at zero when the document has no items, for example when
                // cargaItems is false and the loader filled none.
                decimal unidades = 0, items = 0, peso = 0;

                if (cargaItems)
                {
                    doc.Items = DocumentoNegocio.CargarItems(doc);
                }

                if (doc.Items != null)
                {
                    if (doc.Items.Count > 0)
                    {
                        // items counts item lines, while unidades and peso add up each line's
                        // Cantidad and Peso. For example, lines of 3 and 2 units give items 2 and
                        // unidades 5.
                        items = Convert.ToDecimal(doc.Items.Count);
                        foreach (DocumentoItem it in doc.Items)
                        {
                            unidades += it.Cantidad;
                            peso += it.Peso;
                        }
                    }
                }

                // A credit note of 5 units shows -5. A debit note shows 0 units but keeps its item
                // count and weight. Weight is never negated.
                if (unidades != 0)
                {
                    switch (doc.Tipo_docum)
                    {
                        case (Int16)Documento.TipoDocum.NotaCredito:
                            unidades = -1 * unidades;
                            break;
                        case (Int16)Documento.TipoDocum.NotaDebito:
                            {
                                unidades = 0;
                                break;
                            }
                    }
                }

                // The report totals add the adjusted per-row figures, so credit notes reduce
                // total_unidades but still add to total_peso.
                total_unidades = total_unidades + unidades;
                total_items = total_items + items;
                total_peso = total_peso + peso;

                // The row shows the same signed amount that feeds total_documentos. A non-void
                // FACTURA N of 250 appears as -250 and lowers the total by 250.
                Decimal total_neto = doc.Total;

                if (signo_positivo)
                {
                    total_documentos = total_documentos + doc.Total;
                }
                else
                {
                    total_documentos = total_documentos - doc.Total;
                    total_neto = -1 * doc.Total;
                }

                // Rows are numbered from 1 in loader order, so the final registro also equals the
                // number of rows.
                registro = registro + 1;
                filas.Add(new ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila
                {
                    Id = doc.Id,
                    Registro = registro,
                    Fecha = doc.Fecha.Date,
                    Documento = doc.Tipo_docum_desc,
                    Letra = doc.Letra,
                    Impreso = doc.Impreso_formateado,
                    Cliente = Utils.FormatearRSocial(doc.Entidad_rsocial),
                    Usuario = Utils.primerasMayus(doc.Usuario_nombre),
                    Condicion_Venta = doc.Condicion_venta,
                    Vencimiento = doc.Vencimiento,
                    Estado = estado,
                    Unidades = unidades,
                    Items = items,
                    Total = total_neto,
                    Peso = peso,
                    Concepto_Servicio = doc.Concepto_AFIP_FE
                });

                // The count per point-of-sale id goes up by one for each document. Documents
                // without a point of sale are not counted.
                if (doc.Punto_venta != null)
                {
                    if (datos_reporte.puntos_venta_entidad_actual.ContainsKey(doc.Punto_venta.Id))
                    {
                        Int32 valor_actual = datos_reporte.puntos_venta_entidad_actual[doc.Punto_venta.Id];
                        datos_reporte.puntos_venta_entidad_actual[doc.Punto_venta.Id] = valor_actual + 1;
                    }
                    else
                        datos_reporte.puntos_venta_entidad_actual.Add(doc.Punto_venta.Id, 1);
                }
            }
            // Defaults apply when the caller gave no type list or several types and no dates. In
            // that case the subtitle is just the current year.
            String documento_desc = "Todos los documentos", sobrecartel = "Explorando historial";
            String subtitulo_reporte = Configuracion.FechaActual.ToString("yyyy");

            if (tipos_documentos != null)
            {
                // A specific description is used only for a single requested type. It is read from
                // a Documento built from that type, and a feminine document adds "de" to the
                // lead-in text.
                if (tipos_documentos.Count == 1)
                {
                    Documento doc_unico = new Documento((short)tipos_documentos[0], false);
                    documento_desc = doc_unico.Tipo_docum_desc;
                    if (doc_unico.Sexo_documento == Documento.SexoDocumento.Femenino)
                        sobrecartel = "Explorando historial de";
                }
            }

            // Both dates on the same day give a single-day subtitle. Two different days give a
            // range. FDesde alone runs the range up to the current date.
            if (FDesde.HasValue)
            {
                if (FHasta.HasValue)
                {
                    if (FDesde.Value.Date == FHasta.Value.Date)
                    {
                        subtitulo_reporte = $"Generados el día {FDesde.Value.ToString(Utils.FormatoFecha)}";
                    }
                    else
                    {
                        subtitulo_reporte = $"Generados desde el día {FDesde.Value.ToString(Utils.FormatoFecha)} al día {FHasta.Value.ToString(Utils.FormatoFecha)}";
                    }
                }
                else
                {
                    subtitulo_reporte = $"Generados desde el día {FDesde.Value.ToString(Utils.FormatoFecha)} al día {Configuracion.FechaActual.ToString(Utils.FormatoFecha)}";
                }
            }
            else if (FHasta.HasValue)
            {
                // With only FHasta, the range starts at the date of the first row. When nothing
                // was loaded, the current date is shown instead.
                if (filas != null)
                {
                    if (filas.Count > 0)
                    {
                        subtitulo_reporte = $"Generados desde el día {filas[0].Fecha.ToShortDateString()} al día {FHasta.Value.ToString(Utils.FormatoFecha)}";
                    }
                    else
                    {
                        subtitulo_reporte = $"Generados desde el día {Configuracion.FechaActual.ToString(Utils.FormatoFecha)}";
                    }
                }
            }
            datos_reporte.total_documentos = total_documentos;
            datos_reporte.total_unidades = total_unidades;
            datos_reporte.total_items = total_items;
            datos_reporte.total_peso = total_peso;
            datos_reporte.cantidad_documentos = registro;
            datos_reporte.titulo = String.Concat(documento_desc, " ", sobrecartel, " ", subtitulo_reporte);
            reporte.FilasReporte = filas;
            // The summary is wrapped in a one-element list, so the report always carries exactly
            // one DatosReporte entry.
            reporte.DatosReporte = new List<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Datos>() { datos_reporte };
            return reporte;
        }

        /// <summary>
        /// Takes no entity filter. All other arguments pass through unchanged, with true appended
        /// as the last argument of the grouped report call.
        /// </summary>
        public static ReporteDocumentosGeneradosAgrupados ReportePresupuestosGeneradosAgrupados(ReporteDocumentosGeneradosAgrupados.AgrupadoPor agrupado_por, List<Documento.TipoDocum> tipos_documentos = null, DateTime? FDesde = null, DateTime? FHasta = null, Boolean omitir_anulados = false, String letra_buscada = null, Int16 id_punto_venta = 0, Boolean solo_autorizados = true, Articulo articulo = null, String columna_orden = null, Boolean orden_descendente = true)
        {
            return ReporteDocumentosGeneradosAgrupados(agrupado_por, tipos_documentos, FDesde, FHasta, omitir_anulados, letra_buscada, id_punto_venta, solo_autorizados, articulo, columna_orden, orden_descendente, true);
        }

    }
}
