/*
 * Edits a report definition held as an XDocument in place, locating a table by name through XPath
 * expressions built from resource strings and the caller's namespace manager. All three helpers
 * find the first row set of that table and scan its elements for a child carrying a given name.
 * Removing a column blanks the values under that child and under a second named cell, and can also
 * read and overwrite the matching column width. Widening a column reuses the same index search and
 * then adds to that width, while formatting writes one format value into the cells of the named
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Support;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /* REPORTES */
        public sealed partial class ReportesImpresion
        {
            // Si recupera_ancho es Verdadero, devuelve el ancho que tenia la columna que quito
            private static Decimal quitarColumnaTablix(ref XDocument xdoc, ref XmlNamespaceManager xmlns, string ramaBody, string nombre_tabla,
                                                       string nombre_columna, string nombre_celda, bool recupera_ancho)
            {
                // Stays 0 unless a width is read, so callers get 0 when the column is missing,
                // when no width is asked for, or when the width text fails to parse.
                Decimal AnchoColumna = 0;
                // The table path is built the same way in all three methods, so the column and row
                // paths below both hang off it.
                string sNombreTablix = ramaBody + ResourceStrings.GetString(516181) + nombre_tabla + ResourceStrings.GetString(515020) + ResourceStrings.GetString(516248);
                string sNombreColumna = sNombreTablix + ResourceStrings.GetString(516277);
                string sNombreFila = sNombreTablix + ResourceStrings.GetString(516312);

                // This is a 1-based position, where 0 means no match, so it can be compared
                // directly with the running counter in the width loop.
                Int32 indiceColumnaEliminada = 0;

                // Only the first node found is used; any later matches are ignored.
                List<XElement> tablixs = xdoc.Root.XPathSelectElements(sNombreFila + ResourceStrings.GetString(516341), xmlns).ToList();
                if (tablixs != null)
                {
                    if (tablixs.Count >= 1)
                    {
                        // primero quita la columna
                        List<XElement> columnas = tablixs[0].XPathSelectElements(ResourceStrings.GetString(516368), xmlns).ToList();
                        // The counter is raised before the test, so the first element gives index
                        // 1.
                        Int32 contador = 0;
                        foreach (XElement elemento in columnas)
                        {
                            contador += 1;
                            XElement hijo = elemento.XPathSelectElement(ResourceStrings.GetString(516425) + nombre_columna + ResourceStrings.GetString(515020), xmlns);
                            if (hijo != null)
                            {
                                // For example, if the column is found in the third element, the
                                // index is 3 and the third width definition is the one changed
                                // below.
                                indiceColumnaEliminada = contador;
                                // The matching content is blanked in place rather than removed, so
                                // the element count and positions stay the same and the width
                                // index still lines up.
                                foreach (XElement subHijo in hijo.XPathSelectElements(ResourceStrings.GetString(516494), xmlns).ToList())
                                    subHijo.XPathSelectElement(ResourceStrings.GetString(515494), xmlns).Value = string.Empty; // lo convierto en vacio
                                break;
                            }
                        }

                        // luego quita la celda
                        foreach (XElement elemento in tablixs[0].XPathSelectElements(ResourceStrings.GetString(516368), xmlns).ToList())
                        {
                            XElement hijo = elemento.XPathSelectElement(ResourceStrings.GetString(516425) + nombre_celda + ResourceStrings.GetString(515020), xmlns);
                            if (hijo != null)
                            {
                                foreach (XElement subHijo in hijo.XPathSelectElements(ResourceStrings.GetString(516494), xmlns).ToList())
                                    subHijo.XPathSelectElement(ResourceStrings.GetString(515494), xmlns).Value = string.Empty; // lo convierto en vacio
                                break;
                            }
                        }
                    }
                }

                // esta ultima parte la hago para recuperar el ancho de la eliminada
                if (indiceColumnaEliminada >= 1 & recupera_ancho)
                {
                    // A failure here is swallowed, so the blanked cells from the first phase are
                    // kept.
                    try // lo hago en proctegido porque si hay algun error recupero igual las celdas
                    {
                        List<XElement> columnasDef = xdoc.Root.XPathSelectElements(sNombreColumna + ResourceStrings.GetString(516593), xmlns).ToList();
                        if (columnasDef != null)
                        {
                            if (columnasDef.Count >= 1)
                            {
                                Int32 contador2 = 0;
                                foreach (XElement elemento in columnasDef)
                                {
                                    contador2 += 1;
                                    // Width definitions are matched to the column only by
                                    // position, not by name.
                                    if (contador2 == indiceColumnaEliminada)
                                    {
                                        // A suffix is stripped before parsing; the same suffix is
                                        // appended again by agrandarColumnaTablix, so the two
                                        // methods read and write widths in the same form.
                                        string ancho = elemento.XPathSelectElement(ResourceStrings.GetString(516626), xmlns).Value.Trim().Replace(ResourceStrings.GetString(426874), string.Empty);
                                        // If parsing fails, TryParse leaves AnchoColumna at 0.
                                        Decimal.TryParse(ancho, NumberStyles.Any, CultureInfo.InvariantCulture, out AnchoColumna);
                                        // The old width is replaced with a fixed value from the
                                        // resources, after it has been read.
                                        elemento.XPathSelectElement(ResourceStrings.GetString(516626), xmlns).Value = ResourceStrings.GetString(516643);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    } // lo interrumpo y sigo
                }

                return AnchoColumna;
            }

            /// <summary>
            /// Adds ancho_adicional to the width of the column found by name, using the same
            /// positional match as quitarColumnaTablix, so the width returned there is in the units
            /// this method adds.
            /// </summary>
            private static void agrandarColumnaTablix(ref XDocument xdoc, ref XmlNamespaceManager xmlns, string ramaBody, string nombre_tabla,
                                                      string nombre_columna, Decimal ancho_adicional)
            {
                Decimal columnaAumentada = 0;
                string recurso = ramaBody + ResourceStrings.GetString(516181) + nombre_tabla + ResourceStrings.GetString(515020) + ResourceStrings.GetString(516248);
                string sNombreColumna = recurso + ResourceStrings.GetString(516277);
                string sNombreFila = recurso + ResourceStrings.GetString(516312);

                Int32 indiceColumnaEsperada = 0;

                List<XElement> lTablixs = xdoc.Root.XPathSelectElements(sNombreFila + ResourceStrings.GetString(516341), xmlns).ToList();
                if (lTablixs != null)
                {
                    if (lTablixs.Count >= 1)
                    {
                        List<XElement> lColumnas = lTablixs[0].XPathSelectElements(ResourceStrings.GetString(516368), xmlns).ToList();
                        Int32 contador = 0;
                        foreach (XElement elemento in lColumnas)
                        {
                            contador += 1;
                            if (elemento.XPathSelectElement(ResourceStrings.GetString(516425) + nombre_columna + ResourceStrings.GetString(515020), xmlns) != null)
                            {
                                indiceColumnaEsperada = contador;
                                break;
                            }
                        }
                    }
                }

                if (indiceColumnaEsperada >= 1)
                {
                    try
                    {
                        List<XElement> lColumnasReport = xdoc.Root.XPathSelectElements(sNombreColumna + ResourceStrings.GetString(516593), xmlns).ToList();
                        if (lColumnasReport != null)
                        {
                            if (lColumnasReport.Count >= 1)
                            {
                                Int32 contador2 = 0;
                                foreach (XElement elemento in lColumnasReport)
                                {
                                    contador2 += 1;
                                    if (contador2 == indiceColumnaEsperada)
                                    {
                                        // This is reset so that a failed parse yields 0, and the
                                        // new width then equals ancho_adicional alone.
                                        columnaAumentada = 0;
                                        string ancho = elemento.XPathSelectElement(ResourceStrings.GetString(516626), xmlns).Value.Trim().Replace(ResourceStrings.GetString(426874), string.Empty);
                                        Decimal.TryParse(ancho, NumberStyles.Any, CultureInfo.InvariantCulture, out columnaAumentada);
                                        // For example, a stored width of 2.5 plus an extra 0.75
                                        // gives 3.25, which is then formatted and has the suffix
                                        // appended.
                                        Decimal newAncho = Decimal.Add(columnaAumentada, ancho_adicional);
                                        elemento.XPathSelectElement(ResourceStrings.GetString(516626), xmlns).Value = newAncho.ToString(ResourceStrings.GetString(24930), CultureInfo.InvariantCulture) + ResourceStrings.GetString(426874);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    } // lo interrumpo y sigo
                }
            }

            /// <summary>
            /// Sets formato on the cells named in celdas across every element of the first row set.
            /// An empty list changes nothing.
            /// </summary>
            private static void formatearCeldasColumnaTablix(ref XDocument xdoc, ref XmlNamespaceManager xmlns, string ramaBody, string nombre_tabla,
                                                             List<string> celdas, string formato)
            {
                string sNombreFila = ramaBody + ResourceStrings.GetString(516181) + nombre_tabla + ResourceStrings.GetString(515020) + ResourceStrings.GetString(516248) + ResourceStrings.GetString(516312);

                List<XElement> lTablixs = xdoc.Root.XPathSelectElements(sNombreFila + ResourceStrings.GetString(516341), xmlns).ToList();
                if (lTablixs != null)
                {
                    if (lTablixs.Count >= 1)
                    {
                        foreach (XElement elemento in lTablixs[0].XPathSelectElements(ResourceStrings.GetString(516368), xmlns).ToList())
                        {
                            // Names are tried in list order, and only the first one found in each
                            // element is formatted.
                            foreach (string p_celdas in celdas)
                            {
                                XElement lcells = elemento.XPathSelectElement(ResourceStrings.GetString(516425) + p_celdas + ResourceStrings.GetString(515020), xmlns);
                                try
                                {
                                    if (lcells != null)
                                    {
                                        foreach (XElement celda in lcells.XPathSelectElements(ResourceStrings.GetString(516654), xmlns).ToList())
                                        {
                                            // Every matching descendant of the cell gets the same
                                            // format string, replacing any value it had.
                                            celda.XPathSelectElement(ResourceStrings.GetString(516771), xmlns).Value = formato;
                                        }
                                        // Leaves only the name loop, so the outer loop still goes
                                        // on to the next element.
                                        break; // solo 1 celda
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
