/*
 * Holds static helpers for document totals and labels. RedondearIVA closes the gap between a
 * document's Total and an expected total by shifting cents into VAT bases, then into non-taxed
 * amounts or perceptions. CalcularGravadoNetoItems derives each item's net taxed amount, applies a
 * prorated general discount or surcharge, and nudges items so their sum matches the document's net
 * subtotal. The last two build a short label for a document and the complement of a list of
 * accepted document types. The methods do not call each other; they read or change their arguments
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Xml.Schema;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        public static void RedondearIVA(Documento docu, decimal total_esperado)
        {
            decimal redondeo = 0;
            bool se_descuenta = false;
            // redondeo holds the absolute gap, and se_descuenta marks that the document total is
            // too high, so later steps subtract instead of add. Equal totals leave redondeo at 0.
            if (total_esperado > docu.Total)
            {
                redondeo = total_esperado - docu.Total;
            }
            else if (docu.Total > total_esperado)
            {
                redondeo = docu.Total - total_esperado;
                se_descuenta = true;
            }

            // Only gaps inside the configured minimum and maximum are corrected; any other gap
            // leaves the document untouched. Example: expected 100.02 against a Total of 100.00
            // gives redondeo 0.02 with se_descuenta false, so two IVA entries with positive bases
            // each gain 0.01, and so do Gravado and Subtotal_neto.
            if (redondeo >= (decimal)Properties.Settings.Default.Redondeos_iva_minimo)
            {
                if (redondeo <= (decimal)Properties.Settings.Default.Redondeos_iva_maximo)
                {
                    decimal redondeo_restante = redondeo;

                    //Se reparte el redondeo entre las IVAs
                    if (docu.Ivas != null)
                    {
                        if (docu.Ivas.Count > 0)
                        {
                            // The while body ends at the break after one foreach pass, so each IVA
                            // with a positive base takes at most one cent. Bases of zero or less
                            // are skipped, and any cents left over fall through to the code below.
                            while (redondeo_restante > 0)
                            {
                                foreach (IVA iva in docu.Ivas)
                                {
                                    if (iva.Base > 0)
                                    {
                                        if (redondeo_restante <= 0)
                                        {
                                            break;
                                        }

                                        if (se_descuenta)
                                        {
                                            iva.Base = iva.Base - 0.01M;
                                            docu.Gravado = docu.Gravado - 0.01M;
                                            docu.Subtotal_neto = docu.Subtotal_neto - 0.01M;
                                        }
                                        else
                                        {
                                            iva.Base = iva.Base + 0.01M;
                                            docu.Gravado = docu.Gravado + 0.01M;
                                            docu.Subtotal_neto = docu.Subtotal_neto + 0.01M;
                                        }

                                        redondeo_restante = redondeo_restante - 0.01M;
                                    }
                                }

                                break;
                            }
                        }
                    }

                    //Si queda redondeo sin repartir entre las IVAs, se ajusta en los no gravados
                    if (redondeo_restante > 0)
                    {
                        // The leftover goes whole to No_gravado when that is positive, otherwise
                        // to Percepciones when that is positive. If neither is positive, the
                        // leftover is not applied.
                        if (docu.No_gravado > 0)
                        {
                            if (se_descuenta)
                            {
                                docu.No_gravado = docu.No_gravado - redondeo_restante;
                            }
                            else
                            {
                                docu.No_gravado = docu.No_gravado + redondeo_restante;
                            }
                        }
                        //Si resulta que hay percepciones
                        else if (docu.Percepciones > 0)
                        {
                            if (se_descuenta)
                            {
                                docu.Percepciones = docu.Percepciones - redondeo_restante;
                            }
                            else
                            {
                                docu.Percepciones = docu.Percepciones + redondeo_restante;
                            }
                        }
                    }
                }
            }
        }

        public static void CalcularGravadoNetoItems(ref List<DocumentoItem> items, bool comprobante_incluye_iva, decimal descuento_general, decimal recargo_general, decimal subtotal_comprobante, decimal subtotal_neto_comprobante)
        {
            // An empty list returns at once, which also keeps the items[0] access at the end from
            // running on an empty list.
            if (items.Count < 1)
            {
                return;
            }

            decimal total = 0;
            decimal descuento_prorrateado = 0;
            decimal recargo_prorrateado = 0;
            decimal subtotal;
            decimal subtotal_neto;

            if (descuento_general > 0)
            {
                // The general discount becomes a percentage of subtotal_comprobante, rounded to
                // Decimales_n. A discount takes precedence, so a surcharge is only used when there
                // is no discount. Example: a discount of 10 on a subtotal of 200 gives 5, meaning
                // 5%.
                descuento_prorrateado = Utils.redondear((descuento_general * 100) / subtotal_comprobante, Configuracion.Parametros.Decimales_n);
            }
            else if (recargo_general > 0)
            {
                recargo_prorrateado = Utils.redondear((recargo_general * 100) / subtotal_comprobante, Configuracion.Parametros.Decimales_n);
            }

            foreach (DocumentoItem item in items)
            {
                item.Total_gravado_neto = item.Total;

                if (comprobante_incluye_iva)
                {
                    // When prices include VAT, the item total is divided by one plus its rate. For
                    // example, 121 at IVA 21 gives 100, and a 5% discount then brings it to 95.
                    item.Total_gravado_neto = Utils.redondear(item.Total / (1 + (item.IVA / 100)), Configuracion.Parametros.Decimales_n);
                }

                //Se descuenta el descuento general
                if (descuento_prorrateado > 0)
                {
                    item.Total_gravado_neto = item.Total_gravado_neto - ((descuento_prorrateado / 100) * item.Total_gravado_neto);
                }
                else if (recargo_prorrateado > 0)
                {
                    item.Total_gravado_neto = item.Total_gravado_neto + ((recargo_prorrateado / 100) * item.Total_gravado_neto);
                }

                item.Total_gravado_neto = Utils.redondear(item.Total_gravado_neto, Configuracion.Parametros.Decimales_n);

                // total adds up the rounded item values, so it can differ from
                // subtotal_neto_comprobante by a few cents of accumulated rounding.
                total = total + item.Total_gravado_neto;
            }

            //Tema redondeos: comparar total contra subtotal_neto del documento, en los gravados
            //Si no son iguales, ajustar algún item hacia arriba o hacia abajo según corresponda
            if (total > subtotal_neto_comprobante)
            {
                subtotal = total - subtotal_neto_comprobante;

                // Unlike RedondearIVA, this while repeats full passes, taking one cent from each
                // item in list order until the excess is used up. For example, an excess of 0.03
                // over two items takes 0.02 from the first and 0.01 from the second.
                while (subtotal > 0)
                {
                    foreach (DocumentoItem item in items)
                    {
                        decimal ajustar = 0.01M;

                        item.Total_gravado_neto = item.Total_gravado_neto - ajustar;
                        total = total - ajustar;

                        subtotal = subtotal - ajustar;

                        if (subtotal <= 0)
                        {
                            break;
                        }
                    }
                }
            }
            else if (subtotal_neto_comprobante > total)
            {
                subtotal_neto = subtotal_neto_comprobante - total;

                // This mirrors the branch above, adding cents in list order until the shortfall is
                // covered.
                while (subtotal_neto > 0)
                {
                    foreach (DocumentoItem item in items)
                    {
                        decimal ajustar = 0.01M;

                        item.Total_gravado_neto = item.Total_gravado_neto + ajustar;
                        total = total + ajustar;

                        subtotal_neto = subtotal_neto - ajustar;

                        if (subtotal_neto <= 0)
                        {
                            break;
                        }
                    }
                }
            }


            //Confirmar el total otra vez, por las dudas el ajuste haya quedado se pase o falte x décimas
            total = 0;

            // Cent steps can overshoot a gap that is not a whole number of cents. The sum is
            // therefore rebuilt, and any residual goes entirely to the first item, so the items
            // add up exactly to subtotal_neto_comprobante.
            foreach (DocumentoItem item in items)
            {
                total = total + item.Total_gravado_neto;
            }

            if (total > subtotal_neto_comprobante)
            {
                subtotal = total - subtotal_neto_comprobante;

                DocumentoItem item = items[0];

                item.Total_gravado_neto = item.Total_gravado_neto - subtotal;
            }
            else if (subtotal_neto_comprobante > total)
            {
                subtotal_neto = subtotal_neto_comprobante - total;

                DocumentoItem item = items[0];

                item.Total_gravado_neto = item.Total_gravado_neto + subtotal_neto;
            }
        }

        public static string ObtenerDescripcionCompletaCorta(Documento documento)
        {
            // The label is built from the short type description, then the letter, the point of
            // sale and the printed number. Example: FC, letter A, point of sale 3 and printed
            // number 1250 give FC A 3-1250; without a point of sale the result is FC A 1250.
            string texto_docum = documento.Tipo_docum_desc_corto;

            if (!string.IsNullOrWhiteSpace(documento.Letra))
            {
                texto_docum = texto_docum + " " + documento.Letra;
            }

            if (documento.Punto_venta_numero > 0)
            {
                texto_docum = texto_docum + " " + documento.Punto_venta_numero.ToString();

                if (documento.Impreso > 0)
                {
                    texto_docum = texto_docum + "-" + documento.Impreso.ToString();
                }
            }
            else if (documento.Impreso > 0)
            {
                texto_docum = texto_docum + " " + documento.Impreso.ToString();
            }

            return texto_docum;
        }

        public static List<Documento.TipoDocum> ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(List<Documento.TipoDocum> aceptados)
        {
            List<Documento.TipoDocum> omitidos = new System.Collections.Generic.List<Objetos.Documento.TipoDocum>();

            // Enum.GetValues yields each declared TipoDocum value, so the result holds every
            // member missing from aceptados, in the enum's value order. Duplicates in aceptados
            // make no difference.
            foreach (Documento.TipoDocum tipo_docum in Enum.GetValues(typeof(Documento.TipoDocum)))
            {
                if (!aceptados.Contains(tipo_docum))
                {
                    omitidos.Add(tipo_docum);
                }
            }

            return omitidos;
        }
    }
}
