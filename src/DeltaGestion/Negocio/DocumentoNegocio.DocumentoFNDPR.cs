/*
 * Picks an RDLC report template for a document, loads it as XML and has formatearReporte fill it,
 * returning the edited XDocument. When IVA is not discriminated, the document's totals are first
 * recomputed in place. A chain of checks on Rg_5614, the document type and the regime then picks
 * the template, each later match overwriting the earlier path, and a non-blank rdlcForzado
 * overrides them all. An XPath probe on the template chooses between two filling calls or a single
 * one. The document object is changed along the way.
 */
using DeltaGestion.Objetos;
using ExcelDataReader;
using Microsoft.Reporting.WinForms;
using Support;
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace DeltaGestion.Negocio
{
    sealed partial class DocumentoNegocio
    {
        public sealed partial class ReportesImpresion
        {
            /// <summary>
            /// Both optional parameters only affect template choice, and duplicadoEnLaMismaHoja
            /// matters only for presupuestos when the full-A4 option is off.
            /// </summary>
            public static System.Xml.Linq.XDocument ObtenerDocumentoFNDPR(Documento docu, bool duplicadoEnLaMismaHoja = false, string rdlcForzado = null)
            {
                if (!docu.Iva_discriminado)
                {
                    // Subtotal is rebuilt from the item totals and stays 0 when Items is null, so
                    // any stored subtotal is discarded.
                    decimal Subtotal = 0;
                    if (docu.Items != null)
                    {
                        foreach (DocumentoItem item in docu.Items)
                        {
                            Subtotal += item.Total;
                        }
                    }
                    docu.Subtotal = Subtotal;
                    docu.Iva = 0;
                    // Descuento and Recargo are filled only when zero, with the Total minus
                    // Subtotal difference going to Descuento when negative and to Recargo when
                    // positive, so a value already set on the document is never overwritten.
                    if (docu.Descuento == 0 && docu.Total < docu.Subtotal)
                    {
                        docu.Descuento = (docu.Total - docu.Subtotal);
                    }
                    if (docu.Recargo == 0 && docu.Total > docu.Subtotal)
                    {
                        docu.Recargo = (docu.Total - docu.Subtotal);
                    }
                    // Gaps of up to 0.1 in either direction count as rounding: with Subtotal
                    // 100.00 and Total 100.05 the Total becomes 100.00. This runs after the
                    // Descuento and Recargo step, which saw the unadjusted Total.
                    decimal Redondeo = docu.Total - Subtotal;
                    if (Redondeo != 0)
                    {
                        if (Redondeo <= 0.1m && Redondeo >= -0.1m)
                        {
                            docu.Total = Subtotal;
                        }
                    }
                }

                string pathFactura = ResourceStrings.GetString(513460);

                if (docu.Rg_5614)
                {
                    pathFactura = ResourceStrings.GetString(513495);
                }

                // Presupuestos discard the Rg_5614 choice above and also rewrite the point of
                // sale's footer lines.
                if (docu.Tipo_docum == (short)Documento.TipoDocum.Presupuesto)
                {
                    pathFactura = ResourceStrings.GetString(513538);

                    if (!Configuracion.FacturadorPresupuestoA4Completa)
                    {
                        pathFactura = ResourceStrings.GetString(105411);

                        if (duplicadoEnLaMismaHoja)
                        {
                            pathFactura = ResourceStrings.GetString(513571);
                        }
                    }

                    docu.Punto_venta.Linea_cola1 = ResourceStrings.GetString(513632);
                    // Cleared first, so the second footer line stays empty unless the due-date
                    // condition below holds.
                    docu.Punto_venta.Linea_cola2 = string.Empty;

                    // DateTime.MinValue is read as no due date set.
                    if (Configuracion.Parametros.PresupuestosImprimirVencimiento && docu.Vencimiento != DateTime.MinValue)
                    {
                        docu.Punto_venta.Linea_cola2 = (ResourceStrings.GetString(513697) + (docu.Vencimiento.ToString(ResourceStrings.GetString(24906))));
                    }
                }
                else
                {
                    if ((int)docu.Tipo_docum == 67)
                    {
                        if (docu.Punto_venta.Tipo_emision == IntConstants.Get(311040))
                        {
                            pathFactura = ResourceStrings.GetString(513750);
                        }
                        else
                        {
                            pathFactura = ResourceStrings.GetString(513791);
                        }
                    }
                    else
                    {
                        if ((int)docu.Regimen == (int)eTipoRspConRegimen.Monotributistas)
                        {
                            pathFactura = ResourceStrings.GetString(513824);

                            // The title is the upper-cased type description with three fragments
                            // removed and trimmed. An extra suffix is added for electronic credit
                            // notes, and a final suffix is added in every case.
                            docu.Tipo_docum_desc_titulo_listados = (docu.Tipo_docum_desc.ToUpper().Replace(ResourceStrings.GetString(101770), string.Empty).Replace(ResourceStrings.GetString(25035), string.Empty).Replace(ResourceStrings.GetString(21568), string.Empty).Trim());

                            if (docu.Tipo_docum == (short)TiposDocumentos.NotaCreditoElectronica)
                            {
                                docu.Tipo_docum_desc_titulo_listados += ResourceStrings.GetString(513871);
                            }

                            docu.Tipo_docum_desc_titulo_listados += ResourceStrings.GetString(513894);
                        }
                    }
                }

                if (!String.IsNullOrWhiteSpace(rdlcForzado))
                {
                    pathFactura = rdlcForzado;
                }

                // The template path is relative to the application's startup folder, and a missing
                // or malformed file makes XDocument.Load throw out of this method.
                var xdoc = XDocument.Load(Path.Combine(System.Windows.Forms.Application.StartupPath, ResourceStrings.GetString(469131) + pathFactura));

                string tagNameString = ResourceStrings.GetString(513919);

                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xdoc.CreateReader().NameTable);

                // XPath does not match default-namespace elements without a prefix, so a prefix is
                // bound to the root's default namespace for the expressions used below.
                nsmgr.AddNamespace(ResourceStrings.GetString(514071), xdoc.Root.GetDefaultNamespace().NamespaceName);

                string tagNamePrefix = ResourceStrings.GetString(514076);
                string tagNameStringTotalesIzquierda = ResourceStrings.GetString(514161);
                string tagNameFilterOnlyCDATA = tagNamePrefix + ResourceStrings.GetString(514246);
                string tagNameStringIva = tagNamePrefix + ResourceStrings.GetString(514305);

                // Stays true only when the probe expression finds an element; no match or an XPath
                // exception both lead to the single-call path.
                bool useLikeH = true;

                try
                {
                    if (xdoc.Root.XPathSelectElement(tagNameStringIva + ResourceStrings.GetString(514364), nsmgr) == null)
                    {
                        useLikeH = false;
                    }
                }
                catch
                {
                    useLikeH = false;
                }

                if (useLikeH)
                {
                    string ramaCopia0 = ResourceStrings.GetString(514447);

                    string ramaCopia1 = ResourceStrings.GetString(514697);

                    // The two calls fill the two copy branches in order, passing the same branch
                    // expression for all three selector arguments and 0 or 1 as the last argument.
                    formatearReporte(ref docu, ref xdoc, ref nsmgr, tagNameString, ramaCopia0, ramaCopia0, ramaCopia0, 0);
                    formatearReporte(ref docu, ref xdoc, ref nsmgr, tagNameString, ramaCopia1, ramaCopia1, ramaCopia1, 1);
                }
                else
                {
                    // Otherwise a single call uses the separate CDATA, left-totals and IVA
                    // selectors, with 3 as the last argument.
                    formatearReporte(ref docu, ref xdoc, ref nsmgr, tagNameString, tagNameFilterOnlyCDATA, tagNameStringTotalesIzquierda, tagNameStringIva, 3);
                }

                return xdoc;
            }
        }
    }
}
