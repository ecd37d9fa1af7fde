/*
 * Builds the two fixed-width text files of the AFIP sales export for a date range: one record per
 * document in the ventas file and one per IVA rate in the alícuotas file. ExportarVentas loads the
 * period's documents and drops those with letter X. For each remaining, non-voided document it
 * works out the buyer's tax status, document type, operation code and perceptions, and adds a
 * SIAPVenta plus one SIAPAlicuota per IVA entry. Only after every document succeeds are the
 * records concatenated into lines and written, ventas first and then alícuotas.
 */
using DeltaGestion.Negocio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DeltaGestion.Objetos.AFIP
{
    sealed class SIAP
    {
        /// <summary>
        /// Throws a warning-tagged exception when the period has no documents, and a plain
        /// exception on the first IVA percentage with no AFIP code; in both cases no file is
        /// written, because writing happens only after all documents are processed.
        /// </summary>
        public static void ExportarVentas(DateTime desde, DateTime hasta, string ruta_ventas, string ruta_alicuotas)
        {
            // The accepted types are listed here and passed to
            // ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados, whose result goes to
            // CargarDocumentos together with desde and hasta.
            List<Documento.TipoDocum> tipos = new List<Documento.TipoDocum>();
            tipos.Add(Documento.TipoDocum.Recibo);
            tipos.Add(Documento.TipoDocum.Pagares);
            tipos.Add(Documento.TipoDocum.OrdenPago);

            tipos.Add(Documento.TipoDocum.Factura);
            tipos.Add(Documento.TipoDocum.NotaCredito);
            tipos.Add(Documento.TipoDocum.NotaDebito);
            tipos.Add(Documento.TipoDocum.NotaCredito);
            tipos.Add(Documento.TipoDocum.NotaDebito);
            tipos.Add(Documento.TipoDocum.NotaCredito);
            tipos.Add(Documento.TipoDocum.NotaDebito);
            tipos.Add(Documento.TipoDocum.NotaCredito);
            tipos.Add(Documento.TipoDocum.NotaDebito);
            tipos.Add(Documento.TipoDocum.NotaCredito);


            List<SIAPVenta> lineas_ventas = new List<SIAPVenta>();
            List<SIAPAlicuota> lineas_alicuotas = new List<SIAPAlicuota>();

            List<Documento> docus = DocumentoNegocio.CargarDocumentos(
                DocumentoNegocio.Cargar.Cabecera, 0, desde, hasta, DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipos), 0, false, 0,
                0, false, false, false, false, null, false, 0, false, 0, "");


            Predicate<Documento> recibos_pagares_ordenes_pago = new Predicate<Documento>(
                d => d.Letra == "X");

            // Documents with letter X are removed before the empty check, so a period holding only
            // such documents also ends in the no-documents warning.
            int count_fac = docus.RemoveAll(recibos_pagares_ordenes_pago);

            if (docus == null || docus.Count == 0)
            {
                var ex = new Exception("No se encuentran los documentos del período seleccionado");
                // The mySeverity entry in Data marks the exception as a warning, as the file-write
                // failures below also do.
                ex.Data.Add("mySeverity", "warning");
                throw ex;
            }
            else
            {

                foreach (Documento documum in docus)
                {
                    // Voided documents produce no venta line and no alícuota lines.
                    if (documum.Anulado) continue;

                    sbyte tipo_iva = 0;
                    try
                    {
                        // If no entry's Value matches the document's Entidad_iva, or the lookup
                        // throws, tipo_iva stays 0 and the fallbacks below apply.
                        var inscripcion = Configuracion.InscripcionTributaria_AR.FirstOrDefault(d => d.Value == documum.Entidad_iva);
                        tipo_iva = inscripcion.Key;
                    }
                    catch { }

                    // The entity's own Tipo_inscripcion is used only for an entity with a positive
                    // Id.
                    if (tipo_iva == 0)
                        if (documum.Entidad.Id > 0)
                            tipo_iva = documum.Entidad.Tipo_inscripcion;

                    // When nothing gives a status of 1 or more, letter A documents get 99 and
                    // every other letter gets 5.
                    if (tipo_iva < 1)
                    {
                        if (documum.Letra == "A") tipo_iva = 99;
                        else tipo_iva = 5;
                    }

                    int tipo_doc = 99; // otros
                    // Only statuses 6 and 13 look at the CUIT: a CUIT above 99 gives document type
                    // 80, and anything else gives 96. Every other status keeps 99.
                    if (tipo_iva == 6 || tipo_iva == 13)
                    {
                        if (documum.Entidad.Cuit > 99)
                            tipo_doc = 80;
                        else
                            tipo_doc = 96;
                    }
                    else
                        tipo_doc = 99;

                    string rsocial = Utils.FormatearRSocial(documum.Entidad_rsocial, "", 30);

                    // N is the default. It becomes E when IVA, gravado and no gravado are all
                    // zero, or for a letter B document with no CUIT, no entity or one at or below
                    // IdConsumidorFinal, and all amounts zero.
                    string operac = "N";

                    if (documum.Iva == 0 && documum.Gravado == 0 && documum.No_gravado == 0)
                        operac = "E";
                    {
                        if (documum.Letra == "B" && documum.Entidad_cuit == 0
                            && (documum.Entidad == null || documum.Entidad.Id <= Entidad.IdConsumidorFinal)
                            && (documum.Total == 0 && documum.Gravado == 0 && documum.No_gravado == 0 &&
                               documum.Subtotal == 0 && documum.Descuento == 0 && documum.Percepciones == 0))
                                operac = "E";
                    }
                    // Guarantees at least one IVA entry, so alicuotas_iva is at least 1 and the
                    // document still goes through the rate lookup below with a 0 percentage.
                    if (documum.Ivas == null || documum.Ivas.Count == 0)
                    {
                        documum.Ivas = new List<IVA>();
                        documum.Ivas.Add(new IVA() { Base = 0, Porcentaje = 0, Valor = 0 });
                    }
                    decimal no_grav = documum.No_gravado;
                    // With a discount, the no-gravado amount comes from CalcularNoGravadoNeto
                    // instead of the raw No_gravado field.
                    if (documum.Descuento != 0) no_grav = DocumentoNegocio.CalcularNoGravadoNeto(documum);

                    string percep_imps = "0.00";
                    string percep_iibb = "0.00";
                    string percep_muni = "0.00";

                    if (documum.Percepciones != 0)
                    {
                        // With more than one tributo, perceptions are summed by Tipo_tributo: type
                        // 1 goes to national taxes and types 3 and 4 go to IIBB. Any other type is
                        // not counted. With one tributo or none, the whole Percepciones total goes
                        // to IIBB.
                        if (documum.Tributos != null && documum.Tributos.Count > 1)
                        {
                            decimal percepciones_imps = 0;
                            decimal percepciones_iibb = 0;
                            decimal percepciones_muni = 0;
                            foreach (DocumentoTributo t in documum.Tributos)
                            {
                                switch (t.Tipo_tributo)
                                {
                                    case 1: percepciones_imps += t.Valor; break;
                                    case 3:
                                    case 4: percepciones_iibb += t.Valor; break;
                                }
                            }
                            // Amounts are formatted with two decimals in en-US, the separators are
                            // stripped and the result is zero-padded to 15 digits. Example: 1234.5
                            // gives "1234.50", then "123450", then "000000000123450".
                            percep_imps = (percepciones_imps).ToString("0.00", new System.Globalization.CultureInfo("en-US")).Replace(".", "").Replace(",", "").PadLeft(15, '0');
                            percep_iibb = (percepciones_iibb).ToString("0.00", new System.Globalization.CultureInfo("en-US")).Replace(".", "").Replace(",", "").PadLeft(15, '0');
                            percep_muni = (percepciones_muni).ToString("0.00", new System.Globalization.CultureInfo("en-US")).Replace(".", "").Replace(",", "").PadLeft(15, '0');
                        }
                        else
                        {
                            decimal percep = documum.Percepciones;
                            percep_iibb = (percep).ToString("0.00", new System.Globalization.CultureInfo("en-US")).Replace(".", "").Replace(",", "").PadLeft(15, '0');
                        }
                    }

                    // Each field has a fixed width because the record fields are later joined with
                    // no separators. Date 8, type 3, point of sale 5, number 8 (both desde and
                    // hasta are Impreso), document type 2, CUIT 11, name 30 and amounts 15.
                    lineas_ventas.Add(new SIAPVenta()
                    {

                        fecha_comprobante = documum.Fecha.ToString("yyyyMMdd"),
                        tipo_comprobante = documum.Codigo_Comprobante_AFIP.ToString("000"),
                        punto_venta = documum.Punto_venta_numero.ToString("00000"),
                        comprobante_desde = documum.Impreso.ToString("00000000"),
                        comprobante_hasta = documum.Impreso.ToString("00000000"),
                        comprador_tipo_doc = tipo_doc.ToString("00"),
                        comprador_numero_doc = documum.Entidad_cuit.ToString("00000000000"),
                        rsocial = rsocial.PadRight(30, ' '),
                        importe_total = (documum.Total).ToString("0000000000.00", new System.Globalization.CultureInfo("en-US")).Replace(".", "").Replace(",", "").PadLeft(15, '0'),
                        no_gravado = (no_grav).ToString("0000000000.00", new System.Globalization.CultureInfo("en-US")).Replace(".", "").Replace(",", "").PadLeft(15, '0'),  // el importe que no integra el precio neto gravado
                        percepcion_no_cat = "0.00",
                        exento = "0.00",
                        percepcion_impuestos_nac = percep_imps,
                        percepcion_iibb = percep_iibb,
                        percepcion_municipal = percep_muni,
                        impuestos_internos = (documum.Impuestos_internos).ToString("0.00", new System.Globalization.CultureInfo("en-US")).Replace(".", "").Replace(",", "").PadLeft(15, '0'), // estan ademas del iva, segun clase de producto
                        moneda = "PES",
                        tipo_de_cambio = "0001", // si es en ars entonces es 0001 siempre
                        alicuotas_iva = documum.Ivas.Count.ToString(),
                        cod_operacion = operac,
                        otros_tributos = "0.00",
                        fecha_venc = "00000000",
                    });

                    // Each IVA entry becomes one alícuota record carrying the same type, point of
                    // sale and number as the venta record, which ties the two files together.
                    foreach (IVA iva in documum.Ivas)
                    {
                        int alicuota_iva = 0;
                        try
                        {
                            // The percentage must match a key exactly. A missing key, or a failed
                            // lookup or cast, leaves the code at 0.
                            if (Documento.PorcentajeIVA_CodigoIVA_AFIP.ContainsKey(iva.Porcentaje))
                                alicuota_iva = (int)Documento.PorcentajeIVA_CodigoIVA_AFIP[iva.Porcentaje];
                        }
                        catch { }

                        // A 0 code aborts the whole export. The message names the document
                        // description, letter and printed number so the document can be found.
                        if (alicuota_iva == 0)
                        {
                            string[] partes_mensaje = new string[6];
                            partes_mensaje[0] = "No existe tasa de IVA:";
                            partes_mensaje[1] = documum.Tipo_docum_desc;
                            partes_mensaje[2] = ",";
                            partes_mensaje[3] = documum.Letra;
                            partes_mensaje[4] = ",";
                            partes_mensaje[5] = documum.Impreso.ToString();
                            throw new Exception(String.Concat(partes_mensaje));
                        }
                        lineas_alicuotas.Add(new SIAPAlicuota()
                        {
                            tipo_comprobante = documum.Codigo_Comprobante_AFIP.ToString("000"),
                            punto_venta = documum.Punto_venta_numero.ToString("00000"),
                            n_comprobante = documum.Impreso.ToString("00000000"),
                            gravado = (iva.Base).ToString("0000000000.00", new System.Globalization.CultureInfo("en-US")).Replace(".", "").Replace(",", "").PadLeft(15, '0'),
                            alicuota_iva = alicuota_iva.ToString("0000"),
                            impuesto_liquidado = (iva.Valor).ToString("0000000000.00", new System.Globalization.CultureInfo("en-US")).Replace(".", "").Replace(",", "").PadLeft(15, '0')
                        });
                    }
                }
            }

            // Each record becomes one line by plain concatenation, so a field's position depends
            // entirely on the widths set above.
            List<string> lineas_ventas_strs = new List<string>();
            List<string> lineas_alicuotas_strs = new List<string>();

            foreach (SIAPVenta venta in lineas_ventas)
            {
                lineas_ventas_strs.Add(String.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}{13}{14}{15}{16}{17}{18}{19}{20}{21}",
                    venta.fecha_comprobante,
                    venta.tipo_comprobante,
                    venta.punto_venta,
                    venta.comprobante_desde,
                    venta.comprobante_hasta,
                    venta.comprador_tipo_doc,
                    venta.comprador_numero_doc,
                    venta.rsocial,
                    venta.importe_total,
                    venta.no_gravado,
                    venta.percepcion_no_cat,
                    venta.exento,
                    venta.percepcion_impuestos_nac,
                    venta.percepcion_iibb,
                    venta.percepcion_municipal,
                    venta.impuestos_internos,
                    venta.moneda,
                    venta.tipo_de_cambio,
                    venta.alicuotas_iva,
                    venta.cod_operacion,
                    venta.otros_tributos,
                    venta.fecha_venc
                    ));
            }

            foreach (SIAPAlicuota alicuota in lineas_alicuotas)
            {
                lineas_alicuotas_strs.Add(String.Format("{0}{1}{2}{3}{4}{5}",
                    alicuota.tipo_comprobante,
                    alicuota.punto_venta,
                    alicuota.n_comprobante,
                    alicuota.gravado,
                    alicuota.alicuota_iva,
                    alicuota.impuesto_liquidado
                    ));
            }

            // Any failure while writing is replaced by a warning exception and the original error
            // is dropped. If the ventas write fails, the alícuotas file is not attempted. If the
            // ventas write succeeds, that file stays on disk even when the alícuotas write then
            // fails.
            try
            {
                Utils.ExportarTexto(ruta_ventas, lineas_ventas_strs, Encoding.UTF8);
            }
            catch { var ex = new Exception("Error al guardar el archivo, Verifique que no tenga abierto el anterior"); ex.Data.Add("mySeverity", "warning"); throw ex; }
            try
            {
                Utils.ExportarTexto(ruta_alicuotas, lineas_alicuotas_strs, Encoding.UTF8);
            }
            catch { var ex = new Exception("Error al guardar el archivo, Verifique que no tenga abierto el anterior"); ex.Data.Add("mySeverity", "warning"); throw ex; }
        }
    }
}
