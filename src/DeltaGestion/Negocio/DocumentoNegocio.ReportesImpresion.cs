/*
 * Builds the small XML fragment that ticket and document printing uses for the "not valid as an
 * invoice" legend, and for sales documents it also rewrites the Documento's totals, items and
 * footer lines before printing. Every method returns the same shape: an XML 1.0 UTF-8 standalone
 * declaration and a root "documento" element holding one "leyenda_no_valido_como_factura" child.
 * The legend text always comes from MensajesNegocio.Texto by message number, chosen from the
 * document type, the print size, whether VAT is discriminated, and for payment orders the linked
 * account. Callers should expect ObtenerTicketFND and ObtenerTicketElectronicoFNDPR to change the
 * Documento passed in, including its Punto_venta, so any printing that reads the document
 * afterwards sees the rewritten values.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using System.Xml.Linq;

using System.Windows.Forms;
using System.Data;

using System.Linq;

using DeltaGestion.Objetos;


namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        public sealed partial class ReportesImpresion
        {
                /// <summary>
                /// ObtenerTicketFND
                /// </summary>
                /// <param name="docu"></param>
                /// <returns></returns>
            public static XDocument ObtenerTicketFND(Documento docu)
            {
                // Message 594 is the default legend, and it is kept only when VAT is not
                // discriminated.
                string leyenda = DeltaGestion.Negocio.MensajesNegocio.Texto(594); // "Documento no válido como factura";

                // With discriminated VAT the legend becomes message 527, and the document's totals
                // are left untouched.
                if (docu.Iva_discriminado)
                {
                    leyenda = DeltaGestion.Negocio.MensajesNegocio.Texto(527); // "";
                }
                else
                {
                    // Without discriminated VAT, the subtotal is rebuilt as the plain sum of item
                    // totals and VAT is zeroed. A null Items list gives a subtotal of 0.
                    decimal tot_sin_imp = 0;

                    if (docu.Items != null)
                    {
                        foreach (DocumentoItem d in docu.Items)
                        {
                            tot_sin_imp += d.Total;
                        }
                    }

                    docu.Subtotal = tot_sin_imp;
                    docu.Iva = 0;

                    // Discount and surcharge are each checked on their own, so a document with
                    // both gets both set to the same Total minus Subtotal. For example, items of
                    // 50 and 30 give Subtotal 80, and with Total 72 a nonzero discount becomes 72
                    // - 80 = -8.
                    if (docu.Descuento != 0)
                    {
                        docu.Descuento = docu.Total - docu.Subtotal;
                    }

                    if (docu.Recargo != 0)
                    {
                        docu.Recargo = docu.Total - docu.Subtotal;
                    }
                }

                // Document type 10 overwrites the footer lines on the point of sale object reached
                // through the document, not on a copy held here.
                if (docu.Tipo_docum == 10)
                {
                    docu.Punto_venta.Linea_cola1 = DeltaGestion.Negocio.MensajesNegocio.Texto(594); // "Documento no válido como factura";
                    docu.Punto_venta.Linea_cola2 = string.Empty;
                }

                XDocument documento = null;

                // The legend chosen above is the only content of the returned XML; all other
                // changes stay on docu.
                documento = new XDocument(
                                new XDeclaration("1.0", "utf-8", "yes"),

                                new XElement("documento",
                                    new XElement("leyenda_no_valido_como_factura", leyenda)
                                    )
                             );

                return documento;
            } // ObtenerTicketFND

            /// <summary>
            /// ObtenerTicketElectronicoFNDPR
            /// </summary>
            /// <param name="docu"></param>
            /// <returns></returns>
            public static XDocument ObtenerTicketElectronicoFNDPR(Documento docu, Objetos.PuntoVenta.TamanosImpresionElectronica tamano_impresion)
            {
                // The legend stays an empty string for any print size other than Comandera80 and
                // A4, because neither switch has a default branch.
                string text_leyenda_no_valido_como_factura = string.Empty;
                
                if (docu.Tipo_docum == 10)
                {
                    switch (tamano_impresion)
                    {
                        case Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera80:
                            if (docu.Iva_discriminado)
                            {
                                // On the 80 mm printer, type 10 gets message 595 only when VAT is
                                // discriminated and nonzero; every other case gets message 527.
                                if (docu.Iva != 0)
                                {
                                    text_leyenda_no_valido_como_factura = DeltaGestion.Negocio.MensajesNegocio.Texto(595); // "Documento no válido como factura a consumidor final";
                                }
                                else
                                {
                                    text_leyenda_no_valido_como_factura = DeltaGestion.Negocio.MensajesNegocio.Texto(527); // "";
                                }
                            }
                            else
                            {
                                text_leyenda_no_valido_como_factura = DeltaGestion.Negocio.MensajesNegocio.Texto(527); // "";
                            }

                            break;
                        case Objetos.PuntoVenta.TamanosImpresionElectronica.A4:
                            if (docu.Iva_discriminado)
                            {
                                // On A4, message 681 applies only when VAT is discriminated and
                                // nonzero; discriminated zero VAT and non-discriminated VAT both
                                // fall to message 682.
                                if (docu.Iva != 0)
                                {
                                    text_leyenda_no_valido_como_factura = DeltaGestion.Negocio.MensajesNegocio.Texto(681); // "Documento no válido como factura a otro responsable IVA";
                                }
                                else
                                {
                                    text_leyenda_no_valido_como_factura = DeltaGestion.Negocio.MensajesNegocio.Texto(682); // "Documento no válido como factura a consumidor final";
                                }
                            }
                            else
                            {
                                text_leyenda_no_valido_como_factura = DeltaGestion.Negocio.MensajesNegocio.Texto(682); // "Documento no válido como factura a consumidor final";
                            }

                            break;
                    }

                    docu.Punto_venta.Linea_cola1 = DeltaGestion.Negocio.MensajesNegocio.Texto(594); // "Documento no válido como factura";
                    docu.Punto_venta.Linea_cola2 = string.Empty;

                    if (Configuracion.Parametros.PresupuestosImprimirVencimiento)
                    {
                        // DateTime.MinValue is treated as "no expiry date". The date is printed in
                        // the current culture's short date format.
                        if (docu.Vencimiento != DateTime.MinValue)
                        {
                            docu.Punto_venta.Linea_cola2 = DeltaGestion.Negocio.MensajesNegocio.Texto(592) // "Fecha de vencimiento: "
                                + docu.Vencimiento.ToShortDateString();
                        }
                    }
                }
                else // Presupuestos y otros documentos
                {
                    // For other document types the legend depends only on Iva_discriminado, and
                    // both sizes use the same two messages.
                    switch (tamano_impresion)
                    {
                        case Objetos.PuntoVenta.TamanosImpresionElectronica.Comandera80:
                            if (docu.Iva_discriminado)
                            {
                                text_leyenda_no_valido_como_factura = DeltaGestion.Negocio.MensajesNegocio.Texto(596); // PRESUPÚESTO - DOCUMENTO SIN VALIDEZ FISCAL
                            }
                            else
                            {
                                text_leyenda_no_valido_como_factura = DeltaGestion.Negocio.MensajesNegocio.Texto(597); // PRESUPÚESTO - DOCUMENTO NO VALIDO COMO FACTURA
                            }

                            break;
                        case Objetos.PuntoVenta.TamanosImpresionElectronica.A4:
                            if (docu.Iva_discriminado)
                            {
                                text_leyenda_no_valido_como_factura = DeltaGestion.Negocio.MensajesNegocio.Texto(596); // PRESUPÚESTO - DOCUMENTO SIN VALIDEZ FISCAL
                            }
                            else
                            {
                                text_leyenda_no_valido_como_factura = DeltaGestion.Negocio.MensajesNegocio.Texto(597); // PRESUPÚESTO - DOCUMENTO NO VALIDO COMO FACTURA
                            }

                            break;
                    }
                }

                // The item list is rebuilt only when it has entries; an empty list is kept as it
                // is, and null stays null.
                if (docu.Items != null)
                {
                    if (docu.Items.Count > 0)
                    {
                        // Agrego descuentos en línea
                        List<DocumentoItem> items = new List<DocumentoItem>();

                        foreach (DocumentoItem item in docu.Items)
                        {
                            // Unidad_medida is cleared on the original item object, so the blank
                            // unit also reaches items that are reused below without copying.
                            if (docu.Punto_venta.Imprime_unidad == false)
                            {
                                item.Unidad_medida = string.Empty;
                            }

                            // A discounted item is split into a gross line and a negative bonus
                            // line whose sum equals the original total. For example, 3 × 10 with
                            // Total 27 gives descuento_porcentual 3, then a line of 30 and a line
                            // of -3.
                            if (item.Descuento != 0)
                            {
                                // Descontamos el descuento porcentual
                                decimal descuento_porcentual = item.Cantidad * item.Precio_unitario - item.Total;
                                items.Add(
                                     new DocumentoItem
                                     {
                                            
                                         Codigo = item.Codigo,
                                         Descripcion = item.Descripcion,
                                         Cantidad = item.Cantidad,
                                         Unidad_medida = item.Unidad_medida,
                                         Precio_unitario = item.Precio_unitario,
                                         
                                         Descuento = 0,
                                         
                                         IVA = item.IVA,
                                         Total = item.Total + descuento_porcentual
                                     }
                                     );

                                items.Add(
                                     new DocumentoItem
                                     {
                                         Descripcion = item.Descripcion,
                                         IVA = item.IVA,
                                         Total = 0 - descuento_porcentual, // Él es negativo
                                         Titulo_descuento = DeltaGestion.Negocio.MensajesNegocio.Texto(598) // Bonificación
                                     }
                                     );
                            }
                            else
                            {
                                // Items without a line discount are added by reference, not
                                // copied.
                                items.Add(item);
                            }
                        }

                        // A document-level discount is spread over the original items by VAT rate,
                        // and one negative bonus line is appended per rate.
                        if (docu.Descuento != 0)
                        {
                            decimal total = 0;
                            decimal bonificacion = 0;
                            Dictionary<double, double> diccionario_tasas_iva = new Dictionary<double, double>();

                            foreach (DocumentoItem item in docu.Items)
                            {
                                total = 0;

                                if (item.Descuento != 0)
                                {
                                    // The item's own line discount amount is its percentage
                                    // applied to quantity × price, rounded to Decimales_n.
                                    total = Utils.redondear(item.Descuento * (item.Cantidad * item.Precio_unitario) / 100, Configuracion.Parametros.Decimales_n);
                                }

                                // The document discount is turned into a percentage of Subtotal
                                // (rounded to Decimales_p) and applied to the item's net amount.
                                // For example, Subtotal 200 with Descuento 20 gives 10%, and a net
                                // of 30 - 3 = 27 gives 2.7. Subtotal must be nonzero here, because
                                // decimal division by zero throws.
                                bonificacion = Utils.redondear(Utils.redondear(docu.Descuento * 100 / docu.Subtotal, Configuracion.Parametros.Decimales_p) * ((item.Cantidad * item.Precio_unitario) - total) / 100, Configuracion.Parametros.Decimales_n);

                                // Rates are grouped by their value converted to double, so items
                                // with equal decimal rates add into the same entry.
                                if (!diccionario_tasas_iva.ContainsKey(
                                    (Double)item.IVA))
                                {
                                    diccionario_tasas_iva.Add(
                                        (Double)item.IVA,
                                        0
                                        );
                                }

                                diccionario_tasas_iva[
                                    (Double)item.IVA] = diccionario_tasas_iva[
                                        (Double)item.IVA] + (Double)bonificacion;
                            } // foreach (DocumentoItem item in docu.Items)

                            DocumentoItem ultimo_item;

                            {
                                ultimo_item = null;
                            }

                            String tit_bon = "Bonif.";
                            // The heading is message 162 with "!" appended. The same string is
                            // used both to label the first bonus line and to find it again.
                            tit_bon = DeltaGestion.Negocio.MensajesNegocio.Texto(162) // "Bonificación"
                                + "!";

                            String princ_txt = "";
                            // Right-aligns the heading in a field of Ticket_pie_caracts_t minus
                            // Ticket_pie_caracts_n characters. For example, 40 - 13 - 12 gives 15
                            // leading spaces. A negative width makes the String constructor throw.
                            princ_txt = new String(' ', Configuracion.Parametros.Ticket_pie_caracts_t - tit_bon.Length - Configuracion.Parametros.Ticket_pie_caracts_n) + tit_bon;

                            foreach (var key in diccionario_tasas_iva.Keys)
                            {
                                Double value = diccionario_tasas_iva[key];

                                DocumentoItem item_bonificacion = new DocumentoItem
                                {
                                    IVA = (Decimal)key,
                                    Total = 0 - (Decimal)value,

                                    Titulo_descuento = "Bonif."
                                };

                                // Searches the list being built, which includes bonus lines added
                                // in earlier passes of this loop.
                                ultimo_item = items.Where(x => x.Titulo_descuento == tit_bon).FirstOrDefault();

                                // Only while no line with the heading exists yet does the new line
                                // get the padded description and heading; later rate lines keep
                                // the "Bonif." title and have no description.
                                if (ultimo_item == null)
                                {
                                    item_bonificacion.Descripcion = princ_txt;
                                    item_bonificacion.Titulo_descuento = tit_bon;
                                }

                                items.Add(item_bonificacion);
                            }
                        }

                        // The document now holds the expanded list in place of the one it had
                        // before.
                        docu.Items = items;
                    }
                }

                // Without discriminated VAT, the subtotal is summed again over the rewritten
                // items, so the negative line and bonus lines are already taken out of it.
                if (!docu.Iva_discriminado)
                {
                    decimal tot_sin_imp = 0;

                    if (docu.Items != null)
                    {
                        foreach (DocumentoItem d in docu.Items)
                        {
                            tot_sin_imp += d.Total;
                        }
                    }

                    docu.Subtotal = tot_sin_imp;
                    docu.Iva = 0;

                    // Unlike ObtenerTicketFND, the surcharge is recalculated only when the
                    // discount is zero.
                    if (docu.Descuento != 0)
                    {
                        docu.Descuento = docu.Total - docu.Subtotal;
                    }
                    else if (docu.Recargo != 0)
                    {
                        docu.Recargo = docu.Total - docu.Subtotal;
                    }
                }

                XDocument documento = null;

                // Returns the same XML shape as the other methods, holding the legend chosen by
                // type and size.
                documento = new XDocument(
                                new XDeclaration("1.0", "utf-8", "yes"),

                                new XElement("documento",
                                    new XElement("leyenda_no_valido_como_factura", text_leyenda_no_valido_como_factura)
                                    )
                             );

                return documento;
            } // ObtenerTicketElectronicoFNDPR

            /// <summary>
            /// ObtenerDocumentoRecibo
            /// </summary>
            /// <param name="docu"></param>
            /// <param name="tamano_impresion"></param>
            /// <returns></returns>
            public static XDocument ObtenerDocumentoRecibo(Documento docu, Objetos.PuntoVenta.TamanosImpresionElectronica tamano_impresion)
            {
                // The document and print size are not read; a receipt always gets message 527.
                String leyenda = DeltaGestion.Negocio.MensajesNegocio.Texto(527); // "";
                XDocument documento = new XDocument(
                                new XDeclaration("1.0", "utf-8", "yes"),

                                new XElement("documento",
                                    new XElement("leyenda_no_valido_como_factura", leyenda)
                                    )
                             );

                return documento;
            }

            /// <summary>
            /// ObtenerDocumentoOrdenPago
            /// </summary>
            /// <param name="docu"></param>
            /// <param name="tamano_impresion"></param>
            /// <param name="pago"></param>
            /// <returns></returns>
            public static XDocument ObtenerDocumentoOrdenPago(Documento docu, Objetos.PuntoVenta.TamanosImpresionElectronica tamano_impresion, DocumentoPago pago)
            {
                String leyenda = DeltaGestion.Negocio.MensajesNegocio.Texto(527); // "";
                // The null checks short-circuit, so a missing payment or payment method, or a
                // relation id of 0 or less, keeps the default legend without looking up an
                // account.
                if (pago != null && pago.Mediopago != null && pago.Mediopago.Id_relacion > 0)
                {

                    Cuenta negocio_cuenta = new Cuenta();

                    // Looks up the account by the payment method's relation id, passing a new
                    // Cuenta object, and then reads Tipo_composicion from that same object.
                    CuentasNegocio.ObtenerCuenta(negocio_cuenta, CuentasNegocio.ObtenerCuentaPor.Id_relacion_pago, pago.Mediopago.Id_relacion);
                    // Composition type 1 switches the legend to message 599; any other value keeps
                    // message 527.
                    if (negocio_cuenta.Tipo_composicion == 1)
                    {
                        leyenda = DeltaGestion.Negocio.MensajesNegocio.Texto(599); // "ORDEN DE COBRO (NO VALIDA COMO RECIBO OFICIAL)";
                    }
                }

                XDocument documento = new XDocument(
                                new XDeclaration("1.0", "utf-8", "yes"),

                                new XElement("documento",
                                    new XElement("leyenda_no_valido_como_factura", leyenda)
                                    )
                             );

                return documento;
            }
        } // ReportesImpresion
    } // DocumentoNegocio
} // namespace
