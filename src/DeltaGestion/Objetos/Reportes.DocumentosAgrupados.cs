/*
 * Builds a grouped sales summary report in one static method. It loads documents from one of two
 * DocumentoNegocio queries and skips those not yet authorized. It then adds signed net amounts and
 * quantities into rows grouped by date, by article code or description, or by province. Each row
 * keeps its running totals as text in Columna_3 and Columna_4, which are parsed, increased and
 * written back for every contribution, then rounded in a second pass after all documents are read.
 * The province grouping also derives each row's tax in that pass, and totals, count and title go
 * into a single data object.
 */
using DeltaGestion.Negocio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.Objetos
{
    public partial class Reportes
    {
        /// <summary>
        /// agrupado_por picks the grouping, the headers and the final pass. FDesde and FHasta must
        /// both be set unless agrupacionAlternativa is true. The date grouping produces rows only
        /// when articulo is given. columna_orden and orden_descendente affect only the date and
        /// article groupings.
        /// </summary>
        public static ReporteDocumentosGeneradosAgrupados ReporteDocumentosGeneradosAgrupados(ReporteDocumentosGeneradosAgrupados.AgrupadoPor agrupado_por, List<Documento.TipoDocum> tipos_documentos = null, DateTime? FDesde = null, DateTime? FHasta = null, bool omitir_anulados = false, string letra_buscada = null, short id_punto_venta = 0, bool solo_autorizados = true, Articulo articulo = null, string columna_orden = null, bool orden_descendente = true, bool agrupacionAlternativa = false)
        {
            ReporteDocumentosGeneradosAgrupados reporte = new ReporteDocumentosGeneradosAgrupados();

            // ==========================================
            // ======= CARGAMOS LOS DATOS DEL RERPTE ======
            // ==========================================

            var FilasReporte = new List<ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila>();
            var DatosReporte = new ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Datos();

            decimal
                total_documentos = 0m,
                total_impuestos = 0m;

            // CargarReporteDocumentos takes the types to leave out, so the accepted list is turned
            // into the list of omitted types. That list is used only on the agrupacionAlternativa
            // path and stays null when no types are given.
            List<Documento.TipoDocum> tipos_documentos_omitidos = null;
            if (tipos_documentos != null)
            {
                tipos_documentos_omitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipos_documentos);
            }

            // Only the province grouping sets a fifth header, matching the Columna_5 it fills with
            // the tax.
            switch (agrupado_por)
            {
                case DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.AgrupadoPor.FechasArticulo:
                    reporte.Header_Columna_1 = "Fechas";
                    reporte.Header_Columna_2 = "Artículo";
                    reporte.Header_Columna_3 = "Cantidad";
                    reporte.Header_Columna_4 = "Total Neto";
                    break;
                case DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.AgrupadoPor.Articulos:
                    reporte.Header_Columna_1 = "Código";
                    reporte.Header_Columna_2 = "Artículo";
                    reporte.Header_Columna_3 = "Cantidad";
                    reporte.Header_Columna_4 = "Total Neto";
                    // The fourth header changes only when the list holds exactly one type and that
                    // type is Factura.
                    if (tipos_documentos != null && tipos_documentos.Count == 1 && tipos_documentos[0] == Documento.TipoDocum.Factura) reporte.Header_Columna_4 = "Total Neto + RT";
                    break;
                case DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.AgrupadoPor.Provincias:
                    reporte.Header_Columna_1 = "Código";
                    reporte.Header_Columna_2 = "Provincia";
                    reporte.Header_Columna_3 = "Total Neto";
                    reporte.Header_Columna_4 = "%";
                    reporte.Header_Columna_5 = "Impuesto";
                    break;
            }

            int cantidad_comprobantes = 0;

            // Sums signed quantities over all documents into total_cantidad. The province grouping
            // never adds to it, so it stays 0 for that grouping.
            decimal total_cantidad_articulos_por_documentos_punto_de_venta = 0;

            List<Documento> documentos = new List<Documento>(); 
            // The alternative path passes every filter to the query. The default path asks for the
            // sales VAT book documents by date range and point of sale only.
            if(agrupacionAlternativa)
            {
                documentos = DocumentoNegocio.CargarReporteDocumentos(id_entidad: 0, FDesde: FDesde, FHasta: FHasta, omitidos: tipos_documentos_omitidos, omitir_anulados: omitir_anulados,
                    letra_buscada: letra_buscada, id_punto_venta: id_punto_venta, solo_autorizados: solo_autorizados);

            }
            else { 

                // FDesde.Value and FHasta.Value are read directly here, so both dates are required
                // on this path. The letter is fixed to Todas, and omitir_anulados, letra_buscada
                // and the type list are not applied. solo_autorizados is still enforced by the
                // check inside the loop.
                documentos = DocumentoNegocio.CargarDocumentosLibroIVA_Venta(FDesde.Value, FHasta.Value, Reportes.ReporteLetra.Todas, id_punto_venta);
            }

            foreach (Documento documento in documentos)
            {

                ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila datosFila = null;

                // Impreso is compared as an ordered enum. A document below IMPRIMIO_CAE is skipped
                // before it is counted, so it adds nothing to any total or to cantidad_documentos.
                if (solo_autorizados && documento.Impreso < Documento.TipoImpresion.IMPRIMIO_CAE) continue;
                bool es_factura = false;
                // Only invoices add positively; every other type is subtracted
                // further down.
                switch (documento.Tipo_docum)
                {
                    case (short)Documento.TipoDocum.Factura:
                        es_factura = true; break;
                }
                // This counter holds the number of documents that passed the authorization
                // filter, and it becomes cantidad_documentos.
                cantidad_comprobantes++;

                // The day, formatted as text, is the row key for the date grouping. Documents from
                // the same calendar day share a row whatever their time.
                var fecha_documento = documento.Fecha.ToString("dd/MM/yyyy");

                // Runs before Subtotal_neto is read, so both the local rounding below and the
                // province grouping see the value it leaves on the document.
                DocumentoNegocio.RedondearSubtotalNeto(documento);

                var subtotal_neto = Utils.redondear(documento.Subtotal_neto, 2, false);
                var iva = Utils.redondear(documento.Iva, 2, false);
                var percepciones = Utils.redondear(documento.Percepciones, 2, false);
                var impuestos_internos = Utils.redondear(documento.Impuestos_internos, 2, false);
                // The four parts are rounded to two decimals before they are added, e.g. 100.00 +
                // 21.00 + 3.00 + 0.00 = 124.00. These locals are used only as the input to
                // RedondearIVA.
                var total_impuesto = subtotal_neto + iva + percepciones + impuestos_internos;

                DocumentoNegocio.RedondearIVA(documento, total_impuesto);

                switch (agrupado_por)
                {
                    case DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.AgrupadoPor.FechasArticulo:

                        #region Agrupado por Fechas/Articulos

                        // Per-document sum for this grouping. It is added to total_documentos
                        // once, after the item loop.
                        decimal total_articulos_factura = 0;

                        List<DocumentoItem> items_documento = new List<DocumentoItem>();
                        // Without an articulo the item list stays empty, so the document adds no
                        // row or amount here, yet it has already been counted.
                        if (articulo != null)
                        {
                            items_documento = DocumentoNegocio.CargarItems(documento);
                            DocumentoNegocio.CalcularGravadoNetoItems(ref items_documento, documento.Iva_discriminado, documento.Descuento, documento.Recargo, documento.Subtotal, documento.Subtotal_neto);
                        }

                        foreach (DocumentoItem item in items_documento)
                        {
                            // Skips items with neither an article id nor a code. It also skips
                            // items whose id differs from articulo's when both ids are positive,
                            // and items whose code is missing or differs when articulo has a code.
                            if ((item.Id_articulo == 0 && string.IsNullOrEmpty(item.Codigo))
                                || (item.Id_articulo > 0 && articulo.Id > 0 && item.Id_articulo != articulo.Id)
                                || (!string.IsNullOrEmpty(articulo.Codigo) && (string.IsNullOrEmpty(item.Codigo) || item.Codigo != articulo.Codigo))
                                )
                                continue;

                            if (item.Cantidad == 0 && item.Total == 0)
                                continue;

                            var descripcion_item = Utils.primerasMayus(item.Descripcion);

                            ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila fila_reporte;
                            // The lookup uses the date alone. The first matching item of a day
                            // sets Columna_2, and later items that day add into that row even if
                            // their description differs.
                            fila_reporte = FilasReporte.Where(x => x.Columna_1 == fecha_documento).FirstOrDefault();
                            decimal total_item_actual = item.Total_gravado_neto;
                            decimal total_cantidad = item.Cantidad;
                            // Quantities are scaled by the unit factor when it is non-zero, e.g. 3
                            // units with factor 12 count as 36. A zero factor leaves the raw
                            // quantity.
                            if (item.Unidad_medida_factor != 0)
                                total_cantidad = total_cantidad * item.Unidad_medida_factor;
                            // Applies the sign rule from the comment above to each item, e.g. a
                            // credit note line of 500 with quantity 2 adds -500 and -2.
                            if (!es_factura)
                            {
                                total_item_actual = 0 - total_item_actual;
                                total_cantidad = 0 - total_cantidad;
                            }
                            total_cantidad_articulos_por_documentos_punto_de_venta += total_cantidad;
                            total_articulos_factura += total_item_actual;
                            if (fila_reporte == null)
                            {
                                FilasReporte.Add(new ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila()
                                {
                                    Columna_1 = fecha_documento,
                                    Columna_2 = descripcion_item,
                                    Columna_3 = "",
                                    Columna_4 = ""
                                });
                                // The row is looked up again right after Add, so fila_reporte
                                // always points at the row that was just created.
                                fila_reporte = FilasReporte.Where(x
                                    => x.Columna_1 == fecha_documento).FirstOrDefault();
                            }
                            decimal total_neto_fila = 0;
                            // A new row holds an empty string, which fails to parse and leaves 0,
                            // so its first contribution starts from zero. ToString and TryParse
                            // both use the current culture, so the stored text reads back as the
                            // same number.
                            Decimal.TryParse(fila_reporte.Columna_4, out total_neto_fila);
                            decimal cantidad_fila = 0;
                            Decimal.TryParse(fila_reporte.Columna_3, out cantidad_fila);
                            total_neto_fila = total_neto_fila + total_item_actual;
                            fila_reporte.Columna_4 = total_neto_fila.ToString();
                            cantidad_fila = cantidad_fila + total_cantidad;
                            fila_reporte.Columna_3 = cantidad_fila.ToString();
                        }
                        total_documentos += total_articulos_factura;
                        break;

                    #endregion


                    case DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.AgrupadoPor.Articulos:

                        #region Agrupado por Articulos

                        // Items are loaded for every document in this grouping; articulo plays no
                        // part here. Net amounts per item are computed from the document's
                        // discount, surcharge and subtotals before they are summed.
                        List<DocumentoItem> items_documento2 = DocumentoNegocio.CargarItems(documento);
                        DocumentoNegocio.CalcularGravadoNetoItems(ref items_documento2, documento.Iva_discriminado, documento.Descuento, documento.Recargo, documento.Subtotal, documento.Subtotal_neto);

                        foreach (DocumentoItem item in items_documento2)
                        {
                            ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila fila_reporte;

                            if (item.Cantidad == 0 && item.Total == 0)
                                continue;

                            const string art_codigo_def = "-";

                            var codigo_item = art_codigo_def;
                            // Substring(0, Length) yields the whole code, so codigo_item is simply
                            // the item's code when it has one.
                            if (!string.IsNullOrEmpty(item.Codigo))
                                codigo_item = item.Codigo.Substring(0, item.Codigo.Length);
                            var descripcion_item = Utils.primerasMayus(item.Descripcion);


                            // Items without a code are matched by description in Columna_2; coded
                            // items are matched by code in Columna_1. Two uncoded "Flete" lines
                            // share one row. An uncoded item can also join a coded row that
                            // carries the same description.
                            if (codigo_item == art_codigo_def)
                            {
                                fila_reporte = FilasReporte.Where(x => x.Columna_2 == descripcion_item).FirstOrDefault();
                            }
                            else
                            {
                                fila_reporte = FilasReporte.Where(x => x.Columna_1 == codigo_item).FirstOrDefault();
                            }

                            decimal total_item_actual = item.Total_gravado_neto;
                            decimal total_cantidad = item.Cantidad;

                            if (item.Unidad_medida_factor != 0)
                                total_cantidad = total_cantidad * item.Unidad_medida_factor;

                            if (!es_factura)
                            {
                                total_item_actual = 0 - total_item_actual;
                                total_cantidad = 0 - total_cantidad;
                            }

                            total_cantidad_articulos_por_documentos_punto_de_venta += total_cantidad;
                            // Unlike the date grouping, the document total grows item by item
                            // here.
                            total_documentos += total_item_actual;

                            if (fila_reporte == null)
                            {
                                var codigo_fila = codigo_item;
                                // An uncoded row shows an empty code rather than "-". Later
                                // uncoded items still find it because they search by description.
                                if (codigo_item == art_codigo_def)
                                    codigo_fila = string.Empty;
                                FilasReporte.Add(new ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila()
                                {
                                    Columna_1 = codigo_fila,
                                    Columna_2 = descripcion_item,
                                    Columna_3 = "",
                                    Columna_4 = ""
                                });

                                if (codigo_item == art_codigo_def)
                                    fila_reporte = FilasReporte.Where(x => x.Columna_2 == descripcion_item).FirstOrDefault();
                                else
                                    fila_reporte = FilasReporte.Where(x => x.Columna_1 == codigo_item).FirstOrDefault();
                            }

                            decimal total_neto_fila = 0;
                            Decimal.TryParse(fila_reporte.Columna_4, out total_neto_fila);
                            decimal cantidad_fila = 0;
                            Decimal.TryParse(fila_reporte.Columna_3, out cantidad_fila);

                            total_neto_fila = total_neto_fila + total_item_actual;
                            fila_reporte.Columna_4 = total_neto_fila.ToString();

                            cantidad_fila = cantidad_fila + total_cantidad;
                            fila_reporte.Columna_3 = cantidad_fila.ToString();
                        }
                        break;

                    #endregion


                    case DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.AgrupadoPor.Provincias:

                        #region Agrupado por Provincias

                        Provincia jurisdiccion_factura = null;
                        // The province is chosen in this order: the entity's own province; the
                        // province parsed out of the address; the whole address read as a province
                        // name; then, for the Configuracion.InscripcionTributaria_AR[(sbyte)Configuracion._InscripcionTributariaID_AR.Consumidor_Final] tax
                        // status, the configured province.
                        if (documento.Entidad != null && documento.Entidad.Id > 0 && documento.Entidad.Provincia != null)
                        {
                            jurisdiccion_factura = documento.Entidad.Provincia;
                        }
                        else
                        {
                            // A Provincia built from a name or address counts as found only when
                            // its Id is positive. Otherwise the next source in the order above is
                            // tried.
                            var calle_altura_localidad_provincia = Utils.DesconcatenarDomicilio(documento.Entidad_domicilio);
                            if (!string.IsNullOrEmpty(calle_altura_localidad_provincia["provincia"]))
                            {
                                var provincia = new Provincia(calle_altura_localidad_provincia["provincia"]);
                                if (provincia.Id > 0)
                                {
                                    jurisdiccion_factura = provincia;
                                }
                            }
                            else
                            {
                                var provincia = new Provincia(documento.Entidad_domicilio);
                                if (provincia.Id > 0)
                                {
                                    jurisdiccion_factura = provincia;
                                }
                                else if (documento.Entidad_iva == Configuracion.InscripcionTributaria_AR[(sbyte)Configuracion._InscripcionTributariaID_AR.Consumidor_Final])
                                {
                                    provincia = new Provincia(Configuracion.Parametros.Provincia);
                                    if (provincia.Id > 0)
                                    {
                                        jurisdiccion_factura = provincia;
                                    }
                                }
                            }
                        }
                        // Documents with no resolvable province share a "Sin Provincia" row with
                        // jurisdiction CM and a 0 rate, so their tax is always 0.
                        if (jurisdiccion_factura == null) jurisdiccion_factura = new Provincia() { Nombre = "Sin Provincia", Jurisdiccion = "CM", Porcentaje_iibb = 0 };

                        // A province row is keyed by both jurisdiction and name, so two provinces
                        // with the same jurisdiction code stay separate.
                        datosFila = FilasReporte.Where(temp => temp.Columna_1 == jurisdiccion_factura.Jurisdiccion && temp.Columna_2 == jurisdiccion_factura.Nombre).FirstOrDefault();
                        if (datosFila == null)
                        {
                            // The rate is stored as text such as "3.5 %" in Columna_4. The final
                            // pass strips the "%" and parses it back to compute the tax.
                            FilasReporte.Add(new ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila()
                            {
                                Columna_1 = jurisdiccion_factura.Jurisdiccion,
                                Columna_2 = jurisdiccion_factura.Nombre,
                                Columna_3 = "",
                                Columna_4 = string.Concat(jurisdiccion_factura.Porcentaje_iibb, " %"),
                                Columna_5 = ""
                            });
                            datosFila = FilasReporte.Where(temp => temp.Columna_1 == jurisdiccion_factura.Jurisdiccion && temp.Columna_2 == jurisdiccion_factura.Nombre).FirstOrDefault();
                        }

                        decimal total_neto_provincia = 0;
                        Decimal.TryParse(datosFila.Columna_3, out total_neto_provincia);
                        // Takes the document's whole Subtotal_neto, as left by
                        // RedondearSubtotalNeto, rather than item totals or the two-decimal local
                        // value.
                        decimal total_actual = documento.Subtotal_neto;
                        if (!es_factura)
                        {
                            total_actual = 0 - total_actual;
                        }

                        total_neto_provincia = total_neto_provincia + total_actual;
                        total_documentos += total_actual;
                        datosFila.Columna_3 = total_neto_provincia.ToString();

                        break;

                        #endregion
                }

            }
            // Rounding happens once per row on the accumulated sums, so individual contributions
            // are not rounded to Decimales_n.
            switch (agrupado_por)
            {
                case DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.AgrupadoPor.FechasArticulo:
                case DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.AgrupadoPor.Articulos:

                    foreach (ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila fila in FilasReporte)
                    {
                        decimal total_neto_fila = 0, cantidad_fila = 0;
                        if (decimal.TryParse(fila.Columna_4, out total_neto_fila))
                        {
                            // Only cells that parse are rewritten. A row whose cell is still empty
                            // keeps the empty text.
                            total_neto_fila = Utils.redondear(total_neto_fila, Configuracion.Parametros.Decimales_n);
                            fila.Columna_4 = total_neto_fila.ToString();
                        }
                        if (decimal.TryParse(fila.Columna_3, out cantidad_fila))
                        {
                            cantidad_fila = Utils.redondear(cantidad_fila, Configuracion.Parametros.Decimales_n);
                            fila.Columna_3 = cantidad_fila.ToString();
                        }
                    }
                    break;
                case DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.AgrupadoPor.Provincias:
                    foreach (ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila fila in FilasReporte)
                    {
                        decimal Total_neto = 0, Alicuota = 0, Total_impuesto = 0;

                        if (decimal.TryParse(fila.Columna_3, out Total_neto))
                        {
                            Total_neto = Utils.redondear(Total_neto, Configuracion.Parametros.Decimales_n);
                            fila.Columna_3 = Total_neto.ToString();
                        }
                        // Example: "3.5 %" parses to 3.5, and a net of 1000 gives a tax of 35
                        // after rounding. If the rate does not parse, Alicuota stays 0 and so does
                        // the tax.
                        decimal.TryParse(fila.Columna_4.Replace("%", string.Empty).Trim(), out Alicuota);
                        Total_impuesto = Utils.redondear(Alicuota * Total_neto / 100, Configuracion.Parametros.Decimales_n);
                        // The report's tax total is the sum of the already rounded row taxes.
                        total_impuestos = total_impuestos + Total_impuesto;
                        fila.Columna_5 = Total_impuesto.ToString();
                    }
                    break;
            }

            string letra_comprobante = "IVA RESUMEN DE COMPROBANTES";
            // The period text shows Configuracion.FechaActual, not FDesde or FHasta.
            string encabezado_compobante = string.Concat("Período: ", Configuracion.FechaActual.ToString("dd/MM/yyyy"));
            string copia_compobante = "";

            // A temporary Documento of the single requested type supplies the title's type
            // description and its gender. A Masculino type adds "ORIGINAL" to the title.
            if (tipos_documentos != null && tipos_documentos.Count == 1)
            {
                var tipo_docum = new Documento(tipos_documentos[0], true);
                letra_comprobante = tipo_docum.Tipo_docum_desc;
                if (tipo_docum.Sexo_documento == Documento.SexoDocumento.Masculino)
                    copia_compobante = "ORIGINAL";
            }

            DatosReporte.total_documentos = total_documentos;
            DatosReporte.total_impuestos = total_impuestos;
            DatosReporte.cantidad_documentos = cantidad_comprobantes;
            DatosReporte.total_cantidad = total_cantidad_articulos_por_documentos_punto_de_venta;

            // With no single type, the title reads "IVA RESUMEN DE COMPROBANTES -  - Período: "
            // followed by the date, with an empty middle part between the separators.
            DatosReporte.titulo = String.Concat(letra_comprobante, " - ", copia_compobante, " - ", encabezado_compobante);

            // Province rows are not sorted and keep the order in which their provinces first
            // appeared.
            if (agrupado_por == DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.AgrupadoPor.FechasArticulo || agrupado_por == DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.AgrupadoPor.Articulos)
            {
                try
                {
                    if (string.IsNullOrEmpty(columna_orden))
                    {
                        // SortColumn and SortOrder are static members of the row type. They are
                        // set just before Sort and stay set for any later use of that type.
                        DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila.SortColumn = "Columna_2";
                    }
                    else
                    {
                        DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila.SortColumn = columna_orden;
                    }

                    if (orden_descendente)
                    {
                        DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila.SortOrder = SortOrder.Descending;
                    }
                    else
                    {
                        DeltaGestion.Objetos.ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila.SortOrder = SortOrder.Ascending;
                    }

                    // Any exception from the sort is caught, and the report is still returned with
                    // the rows in whatever order the list holds.
                    FilasReporte.Sort();
                }
                catch
                {

                }
            }


            reporte.FilasReporte = FilasReporte;
            // The single data object is returned inside a one-element list.
            reporte.DatosReporte = new List<ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Datos>() { DatosReporte };

            return reporte;
        }
    }
}
