/*
 * Builds one summary string for a list of documents, either as HTML table rows or as tab-separated
 * plain text, chosen by the formatoHtml flag. A single loop walks the list in order, adds each
 * document's Total to a running sum and appends that document's text. That text is then run
 * through String.Format to insert the document's values. When the loop reaches the last document,
 * a footer with the description, count and sum is appended once, after all rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DeltaGestion.Objetos;
using System.Data.Odbc;

namespace DeltaGestion.Negocio
{
    sealed partial class DocumentoNegocio
    {
        public static String ObtenerResumenDocumentos(List<Documento> documentos, String descripcion_documento = null, Boolean formatoHtml = true)
        {
            // A null or empty description falls back to a default, so the footer always has a
            // label.
            if (String.IsNullOrEmpty(descripcion_documento))
            {
                descripcion_documento = "Factura NÂº";
            }

            String resumen = string.Empty;
            // A null or empty list returns a message before the loop runs, so the count and total
            // are only computed for non-empty input.
            if (documentos == null || documentos.Count() < 1)
            {
                return String.Concat("No se seleccionaron {0}s para facturar.", descripcion_documento);
            }
            // The footer check compares this count with lim, the 1-based position of the current
            // document. For three documents, the footer is written when lim reaches 3.
            int total_documentos = documentos.Count();
            int lim = 0;
            decimal total = (decimal)0.00;

            foreach (Documento documento in documentos)
            {
                lim++;
                total += documento.Total;
                if (formatoHtml)
                {
                    // inicio marks where this document's text starts, so the Format call below
                    // works only on the new row. Earlier rows, already formatted, are not read as
                    // a format string again.
                    int inicio = resumen.Length;
                    resumen += String.Format("<tr>");
                    if (documento.Servicio_recurrente != null)
                    {
                        if (!String.IsNullOrEmpty(documento.Servicio_recurrente.Nombre))
                        {
                            // Braces in the HTML-encoded name are doubled so that the row's Format
                            // call turns them back into literal braces instead of reading them as
                            // placeholders. A name like "A{1}" therefore comes out unchanged.
                            resumen = String.Format("{0}<td class='vmiddle' rowspan='2'>{1}</td>", resumen, HttpUtility.HtmlEncode(documento.Servicio_recurrente.Nombre).Replace("{", "{{").Replace("}", "}}"), "");
                        }
                    }
                    resumen += String.Format("<td class='vmiddle' colspan='4'>{0} de {1} Nº {2}</td>", "", "", "");
                    // The date cell is added only when both service dates are at or below
                    // DateTime.MinValue.
                    if (documento.Servicio_desde <= DateTime.MinValue)
                    {
                        if (documento.Servicio_hasta <= DateTime.MinValue)
                        {
                            resumen += String.Format("<td class='center' rowspan='2'>{0}</td>", "");
                        }
                    }
                    resumen += String.Format("<td rowspan='2' class='vmiddle right'>{0}</td>", "");

                    string resumen_temp = resumen.Substring(inicio);
                    // This document's part of the text is passed as the format string. Indexes 0 to 4
                    // map to the formatted company name, letter plus printed number, service
                    // start, service end and total, in that order.
                    resumen = resumen.Substring(0, inicio) + String.Format(resumen_temp,
                        Utils.FormatearRSocial(documento.Entidad_rsocial),
                        String.Concat(documento.Letra, "", documento.Impreso_formateado),
                        documento.Servicio_desde.ToString(""),
                        documento.Servicio_hasta.ToString(""),
                        documento.Total.ToString(""));

                    // The footer is written only on the last iteration, after the running total
                    // includes every document.
                    if (total_documentos == lim) //Si es la ultima comprobacion, hacer footer
                    {
                        resumen = String.Concat(resumen, "<tfoot><td colspan=6 class='apellidos left'>", descripcion_documento, "</td><td class='right'>");
                        resumen = String.Concat(resumen, total_documentos.ToString(""), total.ToString(""));
                    }
                }
                else
                {
                    resumen = String.Concat(new String[] { 
                        resumen, 
                        "		Letra:		", 
                        Environment.NewLine,  
                        "	Total:		", 
                        Environment.NewLine, 
                        "	Anio:		"
                    });

                    if (documento.Servicio_desde <= DateTime.MinValue)
                    {
                        if (documento.Servicio_hasta <= DateTime.MinValue)
                        {
                            resumen = String.Concat(resumen, "	Servicio:	", Environment.NewLine, "");
                        }
                    }

                    resumen = String.Concat(new String[]{ 
                        resumen,
                        "	#spooler:",
                        Environment.NewLine,
                        Environment.NewLine,
                        "	Anio:		"
                    });

                    // In this branch the whole accumulated text, not only the current document's
                    // part, is passed as the format string.
                    String resumen_temp = resumen;
                    resumen = String.Format(resumen_temp,
                        Utils.FormatearRSocial(documento.Entidad_rsocial), 
                        String.Concat(documento.Letra, "", documento.Impreso_formateado), 
                        documento.Servicio_desde.ToString(""), 
                        documento.Servicio_hasta.ToString(""), 
                        documento.Total.ToString("")
                    );
                    // The footer is appended once, after the last document's block, with the same
                    // count and sum as the HTML footer.
                    if (total_documentos == lim) //Si es la ultima comprobacion, hacer footer
                    {
                        resumen = String.Concat(new String[] {
                            resumen,
                            " Seleccionados:	",
                            descripcion_documento,
                            "	",
                            Environment.NewLine,
                            ""
                        });
                        resumen = String.Concat(resumen, total_documentos.ToString(""), total.ToString(""));
                    }
                }
            }
            // For a non-empty list, the result holds one block per document in list order,
            // followed by the footer.
            return resumen;
        }
    }
}
