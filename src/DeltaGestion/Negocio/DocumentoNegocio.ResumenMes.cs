/*
 * Builds a month summary as a list of text lines by running three ';'-separated exports over the
 * calendar month that holds a given date, then joining them in a fixed order: sales documents,
 * sales receipts, then receipts with a starting balance. That balance comes from a fixed table
 * looked up by the formatted first day of the month, with a default when the month is not listed.
 * Two helpers reduce a list of parent documents that affected a document's balance to the sum of
 * their totals and to the date of the last one in the list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DeltaGestion.Objetos;
using System.Data;
using Support;

namespace DeltaGestion.Negocio
{

    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Only the year and month of fecha_mes matter; the day and time are dropped.
        /// agrega_columnas reaches only the sales export, while the other two exports get flags
        /// read from constants.
        /// </summary>
        public static List<string> ObtenerResumenDelMes(DateTime fecha_mes, bool agrega_columnas = true)
        {

            List<string> exports = new List<string>();
            // Per-month balance table. A key matches only if it equals the first day of the month
            // formatted with the same resource format used in the lookup below, so keys and format
            // must agree.
            Dictionary<string, decimal> valores_usdeur = new Dictionary<string, decimal>
            {
                { ResourceStrings.GetString(111003), new decimal(IntConstants.Get(39972), IntConstants.Get(39976), IntConstants.Get(39980), IntConstants.Get(39984) != 0, (byte)IntConstants.Get(39988)) },
                { ResourceStrings.GetString(111016), new decimal(IntConstants.Get(39992), IntConstants.Get(39996), IntConstants.Get(40000), IntConstants.Get(40004) != 0, (byte)IntConstants.Get(40008)) },
                { ResourceStrings.GetString(111029), new decimal(IntConstants.Get(40012), IntConstants.Get(40016), IntConstants.Get(40020), IntConstants.Get(40024) != 0, (byte)IntConstants.Get(40028)) },
                { ResourceStrings.GetString(111042), new decimal(IntConstants.Get(40032), IntConstants.Get(40036), IntConstants.Get(40040), IntConstants.Get(40044) != 0, (byte)IntConstants.Get(40048)) },
                { ResourceStrings.GetString(111055), new decimal(IntConstants.Get(40052), IntConstants.Get(40056), IntConstants.Get(40060), IntConstants.Get(40064) != 0, (byte)IntConstants.Get(40068)) },
                { ResourceStrings.GetString(111068), new decimal(IntConstants.Get(40072), IntConstants.Get(40076), IntConstants.Get(40080), IntConstants.Get(40084) != 0, (byte)IntConstants.Get(40088)) },
                { ResourceStrings.GetString(111081), new decimal(IntConstants.Get(40092), IntConstants.Get(40096), IntConstants.Get(40100), IntConstants.Get(40104) != 0, (byte)IntConstants.Get(40108)) },
                { ResourceStrings.GetString(111094), new decimal(IntConstants.Get(40112)) },
                { ResourceStrings.GetString(111107), new decimal(IntConstants.Get(40116), IntConstants.Get(40120), IntConstants.Get(40124), IntConstants.Get(40128) != 0, (byte)IntConstants.Get(40132)) }
            };
            // Normalises to day 1 at midnight, e.g. a date on day 17 of a month becomes day 1 of
            // that month.
            DateTime fecha_mes_1 = new DateTime(fecha_mes.Year, fecha_mes.Month, 1);
            // DaysInMonth picks the real last day, so February ends on day 29 in a leap year. Both
            // bounds are at midnight, since they are built from year, month and day only.
            DateTime fecha_mes_last = new DateTime(fecha_mes_1.Year, fecha_mes_1.Month, DateTime.DaysInMonth(fecha_mes_1.Year, fecha_mes_1.Month));
            // Used as the starting balance for the receipts export when the month has no entry in
            // the table.
            decimal saldo_final_del_mes = new decimal(IntConstants.Get(40140), IntConstants.Get(40144), IntConstants.Get(40148), IntConstants.Get(40152) != 0, (byte)IntConstants.Get(40156)); //valor inicial
            // Checking ContainsKey before indexing avoids a KeyNotFoundException for months
            // missing from the table.
            if (valores_usdeur.ContainsKey(fecha_mes_1.ToString(ResourceStrings.GetString(111120)))) 
            { 
                saldo_final_del_mes = valores_usdeur[fecha_mes_1.ToString(ResourceStrings.GetString(111120))]; 
            }

            // Document types for the first export. Receipts go to a separate list so they get
            // their own headers and section.
            List<Objetos.Documento.TipoDocum> docs_venta = new List<Objetos.Documento.TipoDocum>();
            docs_venta.Add(Objetos.Documento.TipoDocum.Factura);
            docs_venta.Add(Objetos.Documento.TipoDocum.Factura);
            docs_venta.Add(Objetos.Documento.TipoDocum.NotaCredito);
            List<Objetos.Documento.TipoDocum> docs_venta_recibos = new List<Objetos.Documento.TipoDocum>();
            docs_venta_recibos.Add(Objetos.Documento.TipoDocum.Recibo);

            // Header rows for each section. compracabeceras is passed to both ExportarCSV calls,
            // and headers_recibos_venta shares its first entry with headers.
            List<string> headers = new List<string>();
            headers.Add(ResourceStrings.GetString(98076));
            headers.Add(ResourceStrings.GetString(109877));
            headers.Add(ResourceStrings.GetString(98912));
            headers.Add(ResourceStrings.GetString(109835));
            List<string> headers_recibos_venta = new List<string>();
            headers_recibos_venta.Add(ResourceStrings.GetString(98076));
            headers_recibos_venta.Add(ResourceStrings.GetString(99000));
            List<string> compracabeceras = new List<string>();
            compracabeceras.Add(ResourceStrings.GetString(98346));
            compracabeceras.Add(ResourceStrings.GetString(63735));
            compracabeceras.Add(ResourceStrings.GetString(109729));
            compracabeceras.Add(ResourceStrings.GetString(67171));
            compracabeceras.Add(ResourceStrings.GetString(109760));
            compracabeceras.Add(ResourceStrings.GetString(109803));
            compracabeceras.Add(ResourceStrings.GetString(109826));
            compracabeceras.Add(ResourceStrings.GetString(109718));
            List<string> headers_recibos = new List<string>();
            headers_recibos.Add(ResourceStrings.GetString(110503));
            headers_recibos.Add(ResourceStrings.GetString(98912));
            headers_recibos.Add(ResourceStrings.GetString(110541));
            headers_recibos.Add(ResourceStrings.GetString(109835));
            headers_recibos.Add(ResourceStrings.GetString(110556));
            // Column names are used only by the sales export. The sales receipts export gets null
            // instead.
            List<string> nombre_columnas = new List<string>();
            nombre_columnas.Add(ResourceStrings.GetString(68321));
            nombre_columnas.Add(ResourceStrings.GetString(110428));
            nombre_columnas.Add(ResourceStrings.GetString(110443));
            nombre_columnas.Add(ResourceStrings.GetString(69271));
            nombre_columnas.Add(ResourceStrings.GetString(110466));
            nombre_columnas.Add("");
            nombre_columnas.Add(ResourceStrings.GetString(110483));
            nombre_columnas.Add(ResourceStrings.GetString(110492));
            // All three exports share the same date range and ';' separator, so their sections
            // stay consistent when concatenated.
            List<string> export_ventas = ExportarCSV(docs_venta, fecha_mes_1, fecha_mes_last, headers, compracabeceras, agrega_columnas, nombre_columnas, ';');
            List<string> export_recibos_venta = ExportarCSV(docs_venta_recibos, fecha_mes_1, fecha_mes_last, headers_recibos_venta, compracabeceras, IntConstants.Get(40188) != 0, null, ';');
            List<string> export_recibos = ExportarRecibosCSV(fecha_mes_1, fecha_mes_last, headers_recibos, saldo_final_del_mes, IntConstants.Get(40196) != 0, ';');
            // The order of these AddRange calls fixes the order of the sections in the returned
            // list.
            exports.AddRange(export_ventas);
            exports.AddRange(export_recibos_venta);
            exports.AddRange(export_recibos);
            return exports;
        }


        /// <summary>
        /// Returns the sum of Total over the given documents, e.g. totals 100 and 50.25 give
        /// 150.25. A null or empty list returns 0.
        /// </summary>
        public static decimal ObtenerTotalPagosQueCancelanDocumento(List<Objetos.Documento> documentos_padres_que_afectaron_mi_saldo = null)
        {
            decimal cobrado = 0;
            if (documentos_padres_que_afectaron_mi_saldo != null)
            {
                if (documentos_padres_que_afectaron_mi_saldo.Count > 0)
                {
                    foreach (Objetos.Documento doc in documentos_padres_que_afectaron_mi_saldo)
                    {
                        cobrado = cobrado + doc.Total;
                    }
                }
            }
            return cobrado;
        }

        /// <summary>
        /// Returns the Fecha of the last item by list position, not the latest date found. It is
        /// the newest payment only if the caller's list is ordered by date. A null or empty list
        /// returns DateTime.MinValue, which callers can test for as "no payment".
        /// </summary>
        public static DateTime ObtenerFechaUltimoPagosQueCancelaDocumento(List<Objetos.Documento> documentos_padres_que_afectaron_mi_saldo = null)
        {
            DateTime fecha_ultimo_pago = DateTime.MinValue;
            if (documentos_padres_que_afectaron_mi_saldo != null)
            {
                if (documentos_padres_que_afectaron_mi_saldo.Count > 0)
                {
                    fecha_ultimo_pago = documentos_padres_que_afectaron_mi_saldo[documentos_padres_que_afectaron_mi_saldo.Count - 1].Fecha;
                }
            }
            return fecha_ultimo_pago;
        }
    }
}
