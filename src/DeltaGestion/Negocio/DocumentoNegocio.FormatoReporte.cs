/*
 * Rewrites a report definition held in an XDocument so its layout fits one document. Columns the
 * document does not need are removed, and the freed width is given to other columns. The footer is
 * shortened by removing unused rows. A height reduction in centimetres is built from which totals
 * the document carries, corrected by how many footer rows were actually removed, and then
 * subtracted from the footer table height and from the Top of four footer items. Most steps sit in
 * try blocks that swallow or log exceptions, so a missing element skips only that step; the final
 * footer move is not guarded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        public sealed partial class ReportesImpresion
        {

            /// <summary>
            /// ramaHeader, ramaBody and ramaFooter are prefixed XPath paths resolved through xmlns,
            /// while RamaPrincipal is put before element names for the LINQ to XML lookups at the
            /// end. The row removal must run before the height and Top adjustments, because it
            /// corrects cantidadColumnas, which both of them use.
            /// </summary>
            static void formatearReporte(ref Objetos.Documento docu, ref XDocument xdoc, ref XmlNamespaceManager xmlns, string RamaPrincipal, string ramaHeader, string ramaBody, string ramaFooter, int ncopia = 1)
            {
                // Set when the point of sale does not print units or the document type is 136;
                // either reason is enough.
                bool ocultarUnidad = false;

                // The discount column is hidden only when the point of sale asks for it and no
                // item has a discount; a null item list counts as no discounts.
                bool ocultarDescuento = false;
                if (docu.Punto_venta != null && docu.Punto_venta.Oculta_descuento_item)
                {
                    ocultarDescuento = true;
                    if (docu.Items != null)
                    {
                        foreach (var item in docu.Items)
                        {
                            // One discounted item is enough to keep the column, so the scan stops
                            // at the first nonzero Descuento.
                            if (item.Descuento != 0)
                            {
                                ocultarDescuento = false;
                                break;
                            }
                        }
                    }
                }

                if (docu.Punto_venta != null)
                {
                    if (!docu.Punto_venta.Imprime_unidad)
                    {
                        ocultarUnidad = true;
                    }
                }
                if (docu.Tipo_docum == 136)
                {
                    ocultarUnidad = true;
                }

                // A height reduction in cm, not a count: it grows by 0.5 for each group of total
                // lines the document shows.
                double cantidadColumnas = 0;

                double anchuraHidden = 0.5;
                // filaFin starts at 20 and loses the rows each shown total group occupies.
                // Example: IVA discriminated, with only Gravado and Iva nonzero, gives
                // cantidadColumnas 1.0 and filaFin 20 - 4 - 5 = 11.
                short filaInicio = 20;
                short filaFin = 20;

                // With IVA discriminated, the taxable and non-taxable lines count only when
                // nonzero. Without it, one group always counts, and the subtotal adds another when
                // nonzero.
                if (docu.Iva_discriminado)
                {
                    if (docu.Gravado != 0)
                    {
                        cantidadColumnas += anchuraHidden;
                        filaFin -= 4;
                    }

                    if (docu.No_gravado != 0)
                    {
                        cantidadColumnas += anchuraHidden;
                        filaFin -= 4;
                    }
                }
                else
                {
                    cantidadColumnas += anchuraHidden;
                    filaFin -= 5;
                    if (docu.Subtotal != 0)
                    {
                        cantidadColumnas += anchuraHidden;
                        filaFin -= 1;
                    }
                }

                // Discount and surcharge count as one group, and only when both are nonzero.
                if (docu.Descuento != 0)
                {
                    if (docu.Recargo != 0)
                    {
                        cantidadColumnas += anchuraHidden;
                        filaFin -= 2;
                    }
                }

                if (docu.Iva != 0)
                {
                    cantidadColumnas += anchuraHidden;
                    filaFin -= 5;
                }

                // Under discriminated IVA, perceptions and internal taxes count only when both are
                // nonzero. Otherwise this group always counts, so a non-discriminated document
                // starts with at least 1.0 cm and filaFin at most 13.
                if (docu.Iva_discriminado)
                {
                    if (docu.Percepciones != 0)
                    {
                        if (docu.Impuestos_internos != 0)
                        {
                            cantidadColumnas += anchuraHidden;
                            filaFin -= 2;
                        }
                    }
                }
                else
                {
                    cantidadColumnas += anchuraHidden;
                    filaFin -= 2;
                }

                // The first copy uses element names as written. Later copies append the copy
                // number: ncopia 2 turns row "20" into "202" and "Tablix" into "Tablix2".
                string copia = string.Empty;

                if (ncopia > 1)
                {
                    copia = ncopia.ToString();
                }

                int lineasVacias = 0;
                // filaInicio - filaFin equals the rows subtracted above, so the loop visits
                // exactly filaFin rows counting down from 20. With filaFin 11 it runs fila 20 down
                // to 10.
                for (int fila = filaInicio; filaInicio - filaFin < fila; fila--)
                {
                    // Any exception during a lookup is swallowed, and that row does not count as
                    // removed.
                    try
                    {
                        string expresionPrincipal = ramaFooter + "//" + "ReportItems" + "//" + "Tablix1" + "//" + fila + copia + "//";
                        string expresionCopia = ramaFooter + "//" + "ReportItems" + "//" + "Tablix9" + "//" + fila + copia + "//";

                        // A row may exist in the main footer table Tablix1 and in Tablix9; it
                        // counts once even when found in both.
                        XElement filaPrincipal = xdoc.Root.XPathSelectElement(expresionPrincipal, xmlns);
                        XElement filaCopia = xdoc.Root.XPathSelectElement(expresionCopia, xmlns);

                        if (filaPrincipal != null || filaCopia != null)
                        {
                            filaPrincipal?.Remove();
                            filaCopia?.Remove();
                            lineasVacias = lineasVacias + 1;
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }

                // Each expected row that was not removed cancels 0.5 cm of the reduction. Example:
                // filaFin 11 with 9 rows removed gives diferencia 2, and 1.0 - 1.0 = 0. If no row
                // was removed the value goes negative, and the subtractions below then add height.
                if (lineasVacias < filaFin)
                {
                    int diferencia = filaFin - lineasVacias;
                    cantidadColumnas = cantidadColumnas - (anchuraHidden * diferencia);
                }

                // Reducir Altura 

                try
                {
                    // Only the main table's height is read, and that same value is written to both
                    // tables.
                    string expresion = ramaFooter + "//" + "ReportItems" + "//" + "Tablix" + copia + "//" + "Height";
                    string expresionCopia = ramaFooter + "//" + "ReportItems" + "//" + "Tablix9" + copia + "//" + "Height";

                    string altura = xdoc.Root.XPathSelectElement(expresion, xmlns).Value;

                    // Heights are text such as "12.5cm". The unit is stripped and the rest parsed
                    // with the invariant culture, so the decimal point is read the same on any
                    // locale. With cantidadColumnas 1.0, "12.5cm" becomes "11.5cm".
                    double medida = Convert.ToDouble(altura.Replace("cm", string.Empty), CultureInfo.InvariantCulture);

                    medida = medida - cantidadColumnas;

                    altura = medida.ToString(CultureInfo.InvariantCulture) + "cm";

                    // Tablix9 is written first. If it is missing, the resulting exception also
                    // skips the main table, and the catch swallows it.
                    xdoc.Root.XPathSelectElement(expresionCopia, xmlns).Value = altura;
                    xdoc.Root.XPathSelectElement(expresion, xmlns).Value = altura;
                }
                catch (Exception eef)
                {

                }

                //FormatoNumerico 

                try
                {
                    // The two subtotal fields of the totals table get the company numeric format
                    // through formatearCeldasColumnaTablix; any failure is ignored.
                    List<string> camposFormatoNumerico = new List<string>();

                    camposFormatoNumerico.Add("Txt_funcion_fiscal_subtotal"); // Total Neto
                    camposFormatoNumerico.Add("ValorExs3"); // Total Neto

                    List<string> campos = camposFormatoNumerico;

                    formatearCeldasColumnaTablix(ref xdoc, ref xmlns, ramaBody, "tablaTotales", campos, Configuracion.FormatoNumericoEmpresa);
                }
                catch (Exception aeg)
                {

                }

                // ocultarIvaDiscriminado collects three reasons to drop the IVA column, checked in
                // order. ocultarDiscriminacionIvaPVenta marks that the point of sale was the
                // reason, which leaves the header value below untouched.
                bool ocultarIvaDiscriminado = false;
                bool ocultarDiscriminacionIvaPVenta = false;

                // Document type 121 with discriminated IVA and a nonzero IVA amount hides the
                // column.
                if (docu.Tipo_docum == 121)
                {
                    if (docu.Iva_discriminado == true)
                    {
                        if (docu.Iva != 0)
                        {
                            ocultarIvaDiscriminado = true;
                        }
                    }
                }

                if (ocultarIvaDiscriminado == false)
                {
                    // Otherwise the column is hidden when puedoDiscriminarIVA(false, "E") returns
                    // false.
                    if (DocumentoNegocio.puedoDiscriminarIVA(false, "E") == false)
                    {
                        ocultarIvaDiscriminado = true;
                    }
                }

                if (ocultarIvaDiscriminado == false)
                {
                    if (docu.Iva_discriminado == false)
                    {
                        if (docu.Punto_venta != null)
                        {
                            if (docu.Punto_venta.Oculta_iva_item == true)
                            {
                                ocultarIvaDiscriminado = true;
                                ocultarDiscriminacionIvaPVenta = true;
                            }
                        }
                    }
                }

                // Sum of the widths returned by quitarColumnaTablix for the removed columns, later
                // handed to other columns; decimal keeps the 3.56 comparison exact.
                Decimal medidaColumnaOculta = 0;
                Decimal TamañoTransportista = 0;

                try
                {
                    if (ocultarIvaDiscriminado == true)
                    {
                        try
                        {
                            medidaColumnaOculta = medidaColumnaOculta + quitarColumnaTablix(ref xdoc, ref xmlns, ramaBody, "tablaTotales", "Txt_funcion_fiscal_iva", "Etiqueta10", false);

                            if (ocultarDiscriminacionIvaPVenta == false)
                            {
                                string identificador = "valor";
                                // Clears child valor52 of the first header "valor" item, but only
                                // when there are two or more such items. A missing valor52 throws,
                                // and the inner catch logs it.
                                List<XElement> elementosValor = xdoc.Root.XPathSelectElements(ramaHeader + "//" + "ReportItems" + "//" + identificador, xmlns).ToList();

                                if (elementosValor != null)
                                {
                                    if (elementosValor.Count > 1)
                                    {
                                        elementosValor[0].XPathSelectElement("valor52", xmlns).Value = string.Empty;
                                    }
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            Configuracion.GrabarLogError("Medida Eliminar Columna Exenta: " + ex, true);
                        }
                    }
                    //Ocultar Columna descrip.
                    if (ocultarDescuento == true)
                    {
                        try
                        {
                            // Removes the descrip column together with Etiqueta16 and adds its
                            // width to the total.
                            medidaColumnaOculta = medidaColumnaOculta + quitarColumnaTablix(ref xdoc, ref xmlns, ramaBody, "tablaTotales", "Txt_funcion_fiscal_descrip", "Etiqueta16", false);
                        }
                        catch (Exception ex)
                        {
                            Configuracion.GrabarLogError("Medida Eliminar Columna Descripción: " + ex, true);
                        }
                    }
                }
                catch (Exception tgh)
                {

                }

                // Oculto Columna unidad
                if (ocultarUnidad == true)
                {
                    try
                    {
                        // Removes the unit column together with ExtendedPUNIT. Its own catch logs
                        // a failure, so the earlier removals keep their widths.
                        medidaColumnaOculta = medidaColumnaOculta + quitarColumnaTablix(ref xdoc, ref xmlns, ramaBody, "tablaTotales", "ExtendedUnidad", "ExtendedPUNIT", false);
                    }
                    catch (Exception ex)
                    {
                        Configuracion.GrabarLogError("Medida Eliminar Columna ExtendedUnidad: " + ex, true);
                    }
                }

                //Compactar Columnas
                if (medidaColumnaOculta != 0)
                {
                    // All freed width normally goes to the unidad column. When the discount column
                    // was hidden and the total is not exactly 3.56, 3.56 goes to the descrip
                    // column and the rest to unidad. Example: 5.06 freed gives unidad +1.50 and
                    // descrip +3.56; exactly 3.56 all goes to unidad.
                    Decimal cuantoAgrandarColumnaDescripcion = medidaColumnaOculta;
                    TamañoTransportista = 0;

                    if (ocultarDescuento == true)
                    {
                        if (cuantoAgrandarColumnaDescripcion != 3.56m)
                        {
                            cuantoAgrandarColumnaDescripcion = cuantoAgrandarColumnaDescripcion - 3.56m;
                            TamañoTransportista = 3.56m;
                        }
                    }

                    agrandarColumnaTablix(ref xdoc, ref xmlns, ramaBody, "tablaTotales", "Txt_funcion_fiscal_unidad", cuantoAgrandarColumnaDescripcion);

                    if (TamañoTransportista != 0)
                    {
                        agrandarColumnaTablix(ref xdoc, ref xmlns, ramaBody, "tablaTotales", "Txt_funcion_fiscal_descrip", TamañoTransportista);
                    }
                }

                // The four footer items are found by Name under
                // Report/ReportSections/ReportSection/Page/PageFooter/ReportItems. This block has
                // no try, so a missing element or Name attribute throws to the caller.
                string valorTextbox195 = xdoc.Element(RamaPrincipal + "Report").Element(RamaPrincipal + "ReportSections").Element(RamaPrincipal + "ReportSection").Element(RamaPrincipal + "Page").Element(RamaPrincipal + "PageFooter").Element(RamaPrincipal + "ReportItems").Elements(RamaPrincipal + "Textbox").Where(it => it.Attribute("Name").Value == "Textbox195").Elements(RamaPrincipal + "Top").First().Value;
                string valorTextbox191 = xdoc.Element(RamaPrincipal + "Report").Element(RamaPrincipal + "ReportSections").Element(RamaPrincipal + "ReportSection").Element(RamaPrincipal + "Page").Element(RamaPrincipal + "PageFooter").Element(RamaPrincipal + "ReportItems").Elements(RamaPrincipal + "Textbox").Where(it => it.Attribute("Name").Value == "Textbox191").Elements(RamaPrincipal + "Top").First().Value;
                string valorLine129 = xdoc.Element(RamaPrincipal + "Report").Element(RamaPrincipal + "ReportSections").Element(RamaPrincipal + "ReportSection").Element(RamaPrincipal + "Page").Element(RamaPrincipal + "PageFooter").Element(RamaPrincipal + "ReportItems").Elements(RamaPrincipal + "Line").Where(it => it.Attribute("Name").Value == "Line129").Elements(RamaPrincipal + "Top").First().Value;
                string valorTextbox192 = xdoc.Element(RamaPrincipal + "Report").Element(RamaPrincipal + "ReportSections").Element(RamaPrincipal + "ReportSection").Element(RamaPrincipal + "Page").Element(RamaPrincipal + "PageFooter").Element(RamaPrincipal + "ReportItems").Elements(RamaPrincipal + "Textbox").Where(it => it.Attribute("Name").Value == "Textbox192").Elements(RamaPrincipal + "Top").First().Value;

                double topTextbox195 = Convert.ToDouble(valorTextbox195.Replace("cm", string.Empty), CultureInfo.InvariantCulture);
                double topTextbox191 = Convert.ToDouble(valorTextbox191.Replace("cm", string.Empty), CultureInfo.InvariantCulture);
                double topLine129 = Convert.ToDouble(valorLine129.Replace("cm", string.Empty), CultureInfo.InvariantCulture);
                double topTextbox192 = Convert.ToDouble(valorTextbox192.Replace("cm", string.Empty), CultureInfo.InvariantCulture);

                // Each item moves up by the same net reduction applied to the footer table height;
                // a negative reduction moves it down.
                topTextbox195 -= cantidadColumnas;
                topTextbox191 -= cantidadColumnas;
                topLine129 -= cantidadColumnas;
                topTextbox192 -= cantidadColumnas;

                valorTextbox195 = topTextbox195.ToString(CultureInfo.InvariantCulture) + "cm";
                valorTextbox191 = topTextbox191.ToString(CultureInfo.InvariantCulture) + "cm";
                valorLine129 = topLine129.ToString(CultureInfo.InvariantCulture) + "cm";
                valorTextbox192 = topTextbox192.ToString(CultureInfo.InvariantCulture) + "cm";

                // Values are written back along the same lookup path, in the same invariant "cm"
                // text format they were read in.
                xdoc.Element(RamaPrincipal + "Report").Element(RamaPrincipal + "ReportSections").Element(RamaPrincipal + "ReportSection").Element(RamaPrincipal + "Page").Element(RamaPrincipal + "PageFooter").Element(RamaPrincipal + "ReportItems").Elements(RamaPrincipal + "Textbox").Where(it => it.Attribute("Name").Value == "Textbox195").Elements(RamaPrincipal + "Top").First().Value = valorTextbox195;
                xdoc.Element(RamaPrincipal + "Report").Element(RamaPrincipal + "ReportSections").Element(RamaPrincipal + "ReportSection").Element(RamaPrincipal + "Page").Element(RamaPrincipal + "PageFooter").Element(RamaPrincipal + "ReportItems").Elements(RamaPrincipal + "Textbox").Where(it => it.Attribute("Name").Value == "Textbox191").Elements(RamaPrincipal + "Top").First().Value = valorTextbox191;
                xdoc.Element(RamaPrincipal + "Report").Element(RamaPrincipal + "ReportSections").Element(RamaPrincipal + "ReportSection").Element(RamaPrincipal + "Page").Element(RamaPrincipal + "PageFooter").Element(RamaPrincipal + "ReportItems").Elements(RamaPrincipal + "Line").Where(it => it.Attribute("Name").Value == "Line129").Elements(RamaPrincipal + "Top").First().Value = valorLine129;
                xdoc.Element(RamaPrincipal + "Report").Element(RamaPrincipal + "ReportSections").Element(RamaPrincipal + "ReportSection").Element(RamaPrincipal + "Page").Element(RamaPrincipal + "PageFooter").Element(RamaPrincipal + "ReportItems").Elements(RamaPrincipal + "Textbox").Where(it => it.Attribute("Name").Value == "Textbox192").Elements(RamaPrincipal + "Top").First().Value = valorTextbox192;
            }

        }

    }
}
