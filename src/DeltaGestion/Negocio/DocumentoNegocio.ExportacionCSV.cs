/*
 * Produces delimited text lines describing the documents of the accepted types dated within a
 * range, returned as a list of strings and optionally preceded by a header line. For each loaded
 * document it fetches the documents that affected its balance, then builds one candidate row per
 * discriminated field, holding one cell per document field in the order of campos_documento. Each
 * cell's content is chosen by matching the trimmed field name, the discriminated field and the
 * document's type against resource strings and configured constants. A per-document last-added id
 * lets later rows for the same document leave the type and number cells blank in some cases, and a
 * row is kept only while its agregar flag survives every cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using DeltaGestion.Objetos;
using Support;
#pragma warning disable 618
namespace DeltaGestion.Negocio
{
    sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Returns the lines without writing them anywhere; every cell, header cells included, is
        /// followed by separador, so each line ends with the separator and all data rows carry one
        /// separator per entry in campos_documento.
        /// </summary>
        public static List<string> ExportarCSV(List<Documento.TipoDocum> tipos_documentos,
            DateTime fecha_Desde, DateTime fecha_hasta, List<string> campos_discriminados,
            List<string> campos_documento, bool agrega_columnas = true, List<string> nombre_columnas = null,
            char separador = ';')
        {
            List<string> lines = new List<string>();
            // When agrega_columnas is false no header is built and the first list entry, if any,
            // is a data row.
            if (agrega_columnas)
            {
                string head = string.Empty;
                // Custom names are used only when the list is non-null and its count exceeds the
                // configured constant; otherwise the header repeats the field names, so a
                // nombre_columnas of a different length gives a header whose cell count differs
                // from the data rows.
                if (nombre_columnas != null && nombre_columnas.Count > IntConstants.Get(39420))
                {
                    foreach (string nc in nombre_columnas)
                    {
                        head = string.Concat(head, nc, separador);
                    }
                }
                else
                {
                    foreach (string campo in campos_documento)
                    {
                        head = string.Concat(head, campo, separador);
                    }
                }
                lines.Add(head);
            }

            // Documents come from CargarDocumentos with the date range, the types to omit derived
            // from the accepted types, a zero decimal and a fixed set of configured flags and
            // codes; rows follow the order that method returns.
            foreach (Documento d in CargarDocumentos((Cargar)IntConstants.Get(39424), IntConstants.Get(39428),
                fecha_Desde, fecha_hasta, ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipos_documentos),
                decimal.Zero, IntConstants.Get(39432) != 0, (short)IntConstants.Get(39436),
                (PuntoVenta.TipoEmision)IntConstants.Get(39440), IntConstants.Get(39444) != 0,
                IntConstants.Get(39448) != 0, IntConstants.Get(39452) != 0, IntConstants.Get(39456) != 0,
                null, IntConstants.Get(39460) != 0, (Documento.RegimenDocumento)IntConstants.Get(39464),
                IntConstants.Get(39468) != 0, (short)IntConstants.Get(39472), string.Empty))
            {
                // Fetched once per document; only the branch for the single payment-related type
                // under the second amount field reads it, summing the payments and taking the date
                // of the last one.
                List<Documento> pagos = ObtenerDocumentosQueAfectaronSaldoDelDocumento(d);
                // Starts from a configured value and is set to this document's id once a row is
                // kept; comparing it with d.Id tells whether this document already has a row in
                // the output.
                int doc_ultimo_agregado = IntConstants.Get(39476);
                // With an empty campos_discriminados the document yields no rows at all.
                foreach (string campo_discriminado in campos_discriminados)
                {
                    // Gates both the appending of values and, at the end, whether the row is kept;
                    // once cleared, the remaining cells stay empty but their separators are still
                    // added.
                    bool agregar = IntConstants.Get(39480) != 0;
                    string renglon = string.Empty;
                    foreach (string campo_documento in campos_documento)
                    {
                        if (agregar)
                        {
                            // Field names are trimmed and then compared exactly with resource
                            // strings; a name that matches no branch leaves its cell empty.
                            string campo_documento_tratado = campo_documento.Trim();
                            if (campo_documento_tratado == ResourceStrings.GetString(98346))
                            {
                                renglon = renglon + Utils.DateTime2ArgDate(d.Fecha);
                            }
                            else if (campo_documento_tratado == ResourceStrings.GetString(63735))
                            {
                                renglon = renglon + Utils.FormatearRSocial(d.Entidad_rsocial, null, IntConstants.Get(39528));
                            }
                            else if (campo_documento_tratado == ResourceStrings.GetString(109729))
                            {
                                // For this discriminated field the cell gets a fixed resource text
                                // instead of the document's type.
                                if (campo_discriminado == ResourceStrings.GetString(109835))
                                {
                                    renglon += ResourceStrings.GetString(21814);
                                }
                                else
                                {
                                    // Takes the type description, removes two resource substrings,
                                    // trims it, then joins it to the document letter with a
                                    // resource separator.
                                    string tipo_y_letra_Documento = string.Concat(
                                        d.Tipo_docum_desc.Replace(ResourceStrings.GetString(109864), "")
                                            .Replace(ResourceStrings.GetString(64181), "").Trim(),
                                        ResourceStrings.GetString(21653), d.Letra);
                                    short tipo = d.Tipo_docum;
                                    // Written when the type lies in the inclusive range from the
                                    // base constant to base plus width (tipo minus base between
                                    // zero and width), or when no row for this document has been
                                    // kept yet; otherwise later rows for the same document leave
                                    // the cell blank.
                                    if ((tipo >= IntConstants.Get(39532) && tipo - IntConstants.Get(39532) <= IntConstants.Get(39536))
                                        || doc_ultimo_agregado != d.Id)
                                    {
                                        renglon += tipo_y_letra_Documento;
                                    }
                                }
                            }
                            else if (campo_documento_tratado == ResourceStrings.GetString(67171))
                            {
                                short tipo = d.Tipo_docum;
                                // Same inclusive range test on other constants: inside the range
                                // the printed number goes on every row except the one for the
                                // listed discriminated field, outside it only on the document's
                                // first kept row.
                                if (tipo >= IntConstants.Get(39540) && tipo - IntConstants.Get(39540) <= IntConstants.Get(39544))
                                {
                                    if (campo_discriminado == ResourceStrings.GetString(109835)) { renglon += ""; }
                                    else renglon = renglon + d.Impreso_formateado;
                                }
                                else if (doc_ultimo_agregado != d.Id)
                                {
                                    renglon = renglon + d.Impreso_formateado;
                                }
                            }
                            else if (campo_documento_tratado == ResourceStrings.GetString(109760))
                            {
                                // The concept text depends on the discriminated field; for the
                                // first two fields it also depends on the type's offset from a
                                // base constant.
                                if (campo_discriminado == ResourceStrings.GetString(98076))
                                {
                                    short tipo = d.Tipo_docum;
                                    // Offsets 0 and 2 from the first base give one text and 1
                                    // gives another; any other type falls to a second base where
                                    // the mapping swaps, 1 giving the first text, 0 and 2 the
                                    // second, and everything else a default text.
                                    switch (tipo - IntConstants.Get(39596))
                                    {
                                        case 0:
                                        case 2:
                                            renglon += ResourceStrings.GetString(109989); break;
                                        case 1:
                                            renglon += ResourceStrings.GetString(109966); break;
                                        default:
                                            switch (tipo - IntConstants.Get(39600))
                                            {
                                                case 1:
                                                    renglon += ResourceStrings.GetString(109989); break;
                                                case 0:
                                                case 2:
                                                    renglon += ResourceStrings.GetString(109966); break;
                                                default:
                                                    renglon += ResourceStrings.GetString(69301); break;
                                            }
                                            break;
                                    }
                                }
                                else if (campo_discriminado == ResourceStrings.GetString(99000))
                                {
                                    // Same offset pattern against its own base, with a default
                                    // text for types outside offsets 0 to 2.
                                    switch (d.Tipo_docum - IntConstants.Get(39604))
                                    {
                                        case 0:
                                        case 2:
                                            renglon += ResourceStrings.GetString(110010); break;
                                        case 1:
                                            renglon += ResourceStrings.GetString(110031); break;
                                        default:
                                            renglon += ResourceStrings.GetString(68456); break;
                                    }
                                }
                                else if (campo_discriminado == ResourceStrings.GetString(109877)) { renglon += ResourceStrings.GetString(69476); }
                                else if (campo_discriminado == ResourceStrings.GetString(109908)) { renglon += ResourceStrings.GetString(69497); }
                                else if (campo_discriminado == ResourceStrings.GetString(109937)) { renglon += ResourceStrings.GetString(110054); }
                                else if (campo_discriminado == ResourceStrings.GetString(98912)) { renglon += ResourceStrings.GetString(110085); }
                                else if (campo_discriminado == ResourceStrings.GetString(109835)) { renglon += ResourceStrings.GetString(110110); }
                            }
                            else if (campo_documento_tratado == ResourceStrings.GetString(109803))
                            {
                                short tipo = d.Tipo_docum;
                                // Two specific types get a text picked by the discriminated field
                                // with a fallback; all other types share one text for two
                                // discriminated fields and the same fallback otherwise.
                                if (tipo == IntConstants.Get(39608) || tipo == IntConstants.Get(39612))
                                {
                                    if (campo_discriminado == ResourceStrings.GetString(98076) || campo_discriminado == ResourceStrings.GetString(109877))
                                        renglon += ResourceStrings.GetString(110149);
                                    else if (campo_discriminado == ResourceStrings.GetString(98912))
                                        renglon += ResourceStrings.GetString(110178);
                                    else if (campo_discriminado == ResourceStrings.GetString(109835))
                                        renglon += ResourceStrings.GetString(110229);
                                    else
                                        renglon += ResourceStrings.GetString(110328);
                                }
                                else if (campo_discriminado == ResourceStrings.GetString(98076) || campo_discriminado == ResourceStrings.GetString(99000))
                                {
                                    renglon += ResourceStrings.GetString(110359);
                                }
                                else
                                {
                                    renglon += ResourceStrings.GetString(110328);
                                }
                            }
                            else if (campo_documento_tratado == ResourceStrings.GetString(109826))
                            {
                                short tipo = d.Tipo_docum;
                                // For these three types the first amount field writes IVA, a
                                // rounded figure from the net subtotal, or perceptions, depending
                                // on the discriminated field.
                                if (tipo == IntConstants.Get(39620) || tipo == IntConstants.Get(39624) || tipo == IntConstants.Get(39632))
                                {
                                    if (campo_discriminado == ResourceStrings.GetString(98076))
                                    {
                                        // A zero IVA reassigns agregar from a configured flag; the
                                        // amount is still appended, but if the flag clears agregar
                                        // the rest of the row stays empty and the row is dropped.
                                        if (d.Iva == decimal.Zero) { agregar = IntConstants.Get(39636) != 0; }
                                        renglon = renglon + d.Iva.ToString(ResourceStrings.GetString(21508));
                                    }
                                    else if (campo_discriminado == ResourceStrings.GetString(99000))
                                    {
                                        // Computes (constant + Subtotal_neto) × constant, rounded
                                        // by Utils.redondear with a configured digit count and
                                        // flag; it is written with the default ToString, while IVA
                                        // uses a resource format string.
                                        decimal importe = Utils.redondear(
                                            (new decimal(IntConstants.Get(39640)) + d.Subtotal_neto) *
                                            new decimal(IntConstants.Get(39644)),
                                            (short)IntConstants.Get(39648), IntConstants.Get(39652) != 0);
                                        renglon = renglon + importe.ToString();
                                    }
                                    else if (campo_discriminado == ResourceStrings.GetString(109877))
                                    {
                                        // Same zero check as IVA, applied to perceptions.
                                        if (d.Percepciones == decimal.Zero) { agregar = IntConstants.Get(39656) != 0; }
                                        renglon = renglon + d.Percepciones.ToString();
                                    }
                                    else if (campo_discriminado == ResourceStrings.GetString(109908) || campo_discriminado == ResourceStrings.GetString(109937))
                                    {
                                        // Appends nothing, so the cell is empty but the row is
                                        // still kept.
                                        renglon += "";
                                    }
                                }
                                else if (tipo == IntConstants.Get(39628))
                                {
                                    if (campo_discriminado == ResourceStrings.GetString(98912))
                                    {
                                        // Appends the payments total, then replaces every
                                        // occurrence of the document's date text already in the
                                        // row with the last payment's date, so a date cell changes
                                        // only when it precedes this cell in campos_documento.
                                        renglon = renglon + ObtenerTotalPagosQueCancelanDocumento(pagos).ToString(ResourceStrings.GetString(21508));
                                        renglon = renglon.Replace(Utils.DateTime2ArgDate(d.Fecha),
                                            Utils.DateTime2ArgDate(ObtenerFechaUltimoPagosQueCancelaDocumento(pagos)));
                                    }
                                    else if (campo_discriminado == ResourceStrings.GetString(109835))
                                    {
                                        // Stays zero, leaving the cell empty, when the payments
                                        // total is zero.
                                        decimal descuento = decimal.Zero;
                                        decimal total_pagos = ObtenerTotalPagosQueCancelanDocumento(pagos);
                                        if (total_pagos != decimal.Zero)
                                        {
                                            // The first addend comes from the five-part decimal
                                            // constructor (low, middle and high 32-bit words, sign
                                            // flag, scale) fed by configured values; it is added
                                            // to the payments total, multiplied and rounded, and
                                            // the row's date is then swapped as above.
                                            descuento = Utils.redondear(
                                                (new decimal(IntConstants.Get(39660), IntConstants.Get(39664),
                                                    IntConstants.Get(39668), IntConstants.Get(39672) != 0, (byte)IntConstants.Get(39676)) + total_pagos) *
                                                new decimal(IntConstants.Get(39680)),
                                                (short)IntConstants.Get(39684), IntConstants.Get(39688) != 0);
                                            renglon = renglon + descuento.ToString();
                                            renglon = renglon.Replace(Utils.DateTime2ArgDate(d.Fecha),
                                                Utils.DateTime2ArgDate(ObtenerFechaUltimoPagosQueCancelaDocumento(pagos)));
                                        }
                                        else
                                            renglon = renglon + "";
                                    }
                                }
                            }
                            else if (campo_documento_tratado == ResourceStrings.GetString(109718))
                            {
                                short tipo = d.Tipo_docum;
                                // The second amount field repeats the IVA, net and perception
                                // logic for its own set of three types; other types leave the cell
                                // empty here.
                                if (tipo == IntConstants.Get(39692) || tipo == IntConstants.Get(39696) || tipo == IntConstants.Get(39700))
                                {
                                    if (campo_discriminado == ResourceStrings.GetString(98076))
                                    {
                                        if (d.Iva == decimal.Zero) { agregar = IntConstants.Get(39704) != 0; }
                                        renglon = renglon + d.Iva.ToString(ResourceStrings.GetString(21508));
                                    }
                                    else if (campo_discriminado == ResourceStrings.GetString(99000))
                                    {
                                        decimal importe = Utils.redondear(
                                            (new decimal(IntConstants.Get(39708)) + d.Subtotal_neto) *
                                            new decimal(IntConstants.Get(39712)),
                                            (short)IntConstants.Get(39716), IntConstants.Get(39720) != 0);
                                        renglon = renglon + importe.ToString();
                                    }
                                    else if (campo_discriminado == ResourceStrings.GetString(109877))
                                    {
                                        if (d.Percepciones == decimal.Zero) { agregar = IntConstants.Get(39724) != 0; }
                                        renglon = renglon + d.Percepciones.ToString();
                                    }
                                    else if (campo_discriminado == ResourceStrings.GetString(109908) || campo_discriminado == ResourceStrings.GetString(109937))
                                    {
                                        renglon += "";
                                    }
                                }
                            }
                        }

                        // Added after every cell, even when agregar is cleared or the field
                        // matched nothing, so column positions stay aligned across rows.
                        renglon = string.Concat(renglon, separador);
                    }
                    // Only a row whose flag survived every cell is kept; keeping it records the
                    // document id so later rows for the same document can omit repeated cells.
                    if (agregar)
                    {
                        doc_ultimo_agregado = d.Id;
                        lines.Add(renglon);
                    }
                }

            }

            // Holds the header, if requested, followed by the kept rows; with no matching
            // documents it is just the header or an empty list.
            return lines;
        }
    }
}
