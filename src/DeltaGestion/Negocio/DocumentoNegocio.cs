/*
 * Fills a document's descriptions, letter, grammatical gender and stock behaviour from its type
 * and regime. It also recovers missing documents by querying AFIP once per point of sale and
 * saving those that come back with a CAE, a total and a date. Finally, it rounds each IVA entry to
 * two decimals while keeping the net subtotal in step with the rounded bases.
 * ObtenerDocumentosDesdeAFIP hands each accepted document to GuardarDocumento and, on request, to
 * GenerarPDF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web.Services;
using System.Net.Mail;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using System.Data.Common;
using System.Net.Mime;
using System.Windows.Forms;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Works only on Tipo_docum: each known type sets a long and a short description, a
        /// Sexo_documento and a Relacion_stock. Some types also force Letra to "X". An unmatched
        /// type leaves all these fields unchanged, but the listing title below is still copied from
        /// whatever Tipo_docum_desc already held.
        /// </summary>
        public static void ObtenerDescripcionDocumento(Documento documento)
        {
            switch (documento.Tipo_docum)
            {
                case (short)EnumGrupo_ventas.FACTURAS:
                    // For invoices, credit notes and order notes, the descriptions depend on
                    // Regimen. A regime other than Factura_AC or Forma_libre keeps the previous
                    // descriptions, while gender and stock relation are still assigned.
                    if (documento.Regimen == Documento.RegimenDocumento.Factura_AC)
                    {
                        documento.Tipo_docum_desc = "Factura Cobro";
                        documento.Tipo_docum_desc_corto = "Fact C";
                    }
                    else if (documento.Regimen == Documento.RegimenDocumento.Forma_libre)
                    {
                        documento.Tipo_docum_desc = "Factura Libre";
                        documento.Tipo_docum_desc_corto = "Fact L";
                    }
                    documento.Sexo_documento = Documento.SexoDocumento.Masculino;
                    documento.Relacion_stock = DocumentoItem.RelacionStock.Decrementa;
                    break;
                case (short)EnumGrupo_ventas.NOTAS_CREDITO:
                    if (documento.Regimen == Documento.RegimenDocumento.Factura_AC)
                    {
                        documento.Tipo_docum_desc = "Nota de crédito C";
                        documento.Tipo_docum_desc_corto = "NC C";
                    }
                    else if (documento.Regimen == Documento.RegimenDocumento.Forma_libre)
                    {
                        documento.Tipo_docum_desc = "Nota de crédito";
                        documento.Tipo_docum_desc_corto = "NC";
                    }
                    documento.Sexo_documento = Documento.SexoDocumento.Femenino;
                    documento.Relacion_stock = DocumentoItem.RelacionStock.Incrementa;
                    break;
                case (short)EnumGrupo_ventas.NOTAS_PEDIDO:
                    if (documento.Regimen == Documento.RegimenDocumento.Factura_AC)
                    {
                        documento.Tipo_docum_desc = "Nota de pedido A";
                        documento.Tipo_docum_desc_corto = "NP C";
                    }
                    else if (documento.Regimen == Documento.RegimenDocumento.Forma_libre)
                    {
                        documento.Tipo_docum_desc = "Presupuesto";
                        documento.Tipo_docum_desc_corto = "Pres";
                    }
                    documento.Sexo_documento = Documento.SexoDocumento.Masculino;
                    documento.Relacion_stock = DocumentoItem.RelacionStock.Reserva;
                    break;
                case (short)EnumGrupo_ventas.RECIBOS:
                    documento.Tipo_docum_desc = "Recibo";
                    documento.Tipo_docum_desc_corto = "Rc.";
                    documento.Letra = "X";
                    documento.Sexo_documento = Documento.SexoDocumento.Masculino;
                    documento.Relacion_stock = DocumentoItem.RelacionStock.NoAfecta;
                    break;
                case (short)EnumGrupo_ventas.NOTAS_DEBITO:
                    documento.Tipo_docum_desc = "Nota de débito";
                    documento.Tipo_docum_desc_corto = "ND";
                    documento.Sexo_documento = Documento.SexoDocumento.Femenino;
                    documento.Relacion_stock = DocumentoItem.RelacionStock.Incrementa;
                    break;
                case (short)EnumGrupo_ventas.DEVOLUCION:
                    documento.Tipo_docum_desc = "Remito";
                    documento.Tipo_docum_desc_corto = "R/D";
                    documento.Letra = "X";
                    documento.Sexo_documento = Documento.SexoDocumento.Masculino;
                    documento.Relacion_stock = DocumentoItem.RelacionStock.IngresaPlanilla;
                    break;
                case (short)EnumGrupo_ventas.PREPARACION:
                    documento.Tipo_docum_desc = "Remito Rec/inter";
                    documento.Tipo_docum_desc_corto = "RE";
                    // Unlike the other remito types, which overwrite the letter, this one keeps an
                    // existing letter and defaults to "X" only when Letra is null or empty.
                    if (String.IsNullOrEmpty(documento.Letra))
                        documento.Letra = "X";
                    documento.Sexo_documento = Documento.SexoDocumento.Masculino;
                    documento.Relacion_stock = DocumentoItem.RelacionStock.IngresaPlanilla;
                    break;
                case (short)EnumGrupo_ventas.REMITOS:
                    documento.Tipo_docum_desc = "Remito";
                    documento.Tipo_docum_desc_corto = "Rems.";
                    documento.Letra = "X";
                    documento.Sexo_documento = Documento.SexoDocumento.Masculino;
                    documento.Relacion_stock = DocumentoItem.RelacionStock.IngresaPlanilla;
                    break;
                case (short)EnumGrupo_ventas.PEDIDO:
                    documento.Tipo_docum_desc = "Pedido";
                    documento.Tipo_docum_desc_corto = "Ped.";
                    documento.Letra = "X";
                    documento.Sexo_documento = Documento.SexoDocumento.Masculino;
                    documento.Relacion_stock = DocumentoItem.RelacionStock.Reserva;
                    break;
                case (short)EnumGrupo_ventas.PRESUPUESTO:
                    documento.Tipo_docum_desc = "Presupuesto";
                    documento.Tipo_docum_desc_corto = "Pres.";
                    documento.Letra = "X";
                    documento.Sexo_documento = Documento.SexoDocumento.Masculino;
                    documento.Relacion_stock = DocumentoItem.RelacionStock.NoAfecta;
                    break;
                // The standard and VELVOMEX purchase credit notes share one set of values, and the
                // debit notes below do the same.
                case (short)EnumGrupo_ventas.NOTA_CREDITO_COMPRA :
                    documento.Tipo_docum_desc = "Nota de crédito";
                    documento.Tipo_docum_desc_corto = "Nota Crédito";
                    documento.Letra = "X";
                    documento.Sexo_documento = Documento.SexoDocumento.Femenino;
                    documento.Relacion_stock = DocumentoItem.RelacionStock.Decrementa;
                    break;
                case (short)EnumGrupo_ventas.NOTA_DEBITO_COMPRA:
                    documento.Tipo_docum_desc = "Nota de débito";
                    documento.Tipo_docum_desc_corto = "Nota Débito";
                    documento.Letra = "X";
                    documento.Sexo_documento = Documento.SexoDocumento.Femenino;
                    documento.Relacion_stock = DocumentoItem.RelacionStock.Incrementa;
                    break;
                // Purchase orders leave Letra as it was.
                case (short)EnumGrupo_ventas.ORDEN_DE_COMPRA:
                    documento.Tipo_docum_desc = "Orden de compra";
                    documento.Tipo_docum_desc_corto = "O/C";
                    documento.Relacion_stock = DocumentoItem.RelacionStock.NoAfecta;
                    documento.Sexo_documento = Documento.SexoDocumento.Femenino;
                    break;
            }

            // Runs after the switch so the title reflects the description just set. For example, a
            // receipt on a point of sale with Tipo_emision 'L' gets the title "Lib. Recibo".
            documento.Tipo_docum_desc_titulo_listados = documento.Tipo_docum_desc;
            // Without a point of sale the title stays equal to the description, and no emission
            // description is computed.
            if (documento.Punto_venta != null)
            {
                if (documento.Punto_venta.Tipo_emision == 'L')
                {
                    documento.Tipo_docum_desc_titulo_listados = String.Concat("Lib. ", documento.Tipo_docum_desc);
                }

                // Passes the Sexo_documento chosen above, so the switch must run first.
                documento.Punto_venta.Tipo_emision_desc = PuntoVentaNegocio.ObtenerDescripcionTipoEmisionID(documento.Punto_venta.Tipo_emision, documento.Sexo_documento);
            }
        }

        /// <summary>
        /// Returns the sum of GuardarDocumento's return values for the documents it saved, not
        /// simply how many were queried. When omite_pruebas is true, documents on points of sale in
        /// test mode are skipped. A failure on one document is swallowed and the loop moves on. A
        /// failure outside that loop is also swallowed, and the count reached so far is returned.
        /// Every document must carry a Punto_venta, since its Id is read for grouping.
        /// </summary>
        public static int ObtenerDocumentosDesdeAFIP(List<Documento> documentos_faltantes,
                                                     bool genera_pdf = false,
                                                     bool omite_pruebas = true)
        {
            int contador = 0;

            try
            {
                // Búsqueda ordenada por punto de venta para minimizar instanciaciones
                foreach (short pventa_id in documentos_faltantes.Select(doc => doc.Punto_venta.Id).Distinct().ToList())
                {
                    // A PuntoVenta is built from the id alone, so Modo_prueba comes from that
                    // object and not from the document's own Punto_venta.
                    PuntoVenta pventa = new PuntoVenta(pventa_id);

                    if (pventa.Modo_prueba && omite_pruebas)
                        continue;

                    // One AFIP instance is created per point of sale and reused for all of that
                    // point's documents.
                    AFIP afip = new AFIP(pventa);

                    foreach (Documento docu in documentos_faltantes.Where(doc => doc.Punto_venta.Id == pventa_id).ToList())
                        try
                        {
                            // The checks below read the document's Cae, Total and Fecha after this
                            // query.
                            afip.consultarDocumento(docu, genera_pdf);

                            // A document is saved only when it has a positive CAE, a nonzero total
                            // and a date other than DateTime.MinValue. Otherwise it is skipped
                            // without affecting the count.
                            if(docu.Cae > 0L)
                                if(docu.Total != 0)
                                    if(docu.Fecha != DateTime.MinValue)
                                    {
                                        // Marked as loaded automatically before it is saved.
                                        docu.Carga_automatica = true;

                                        int retval = GuardarDocumento(docu);

                                        contador += retval;

                                        // A PDF is generated only when saving left the document
                                        // with a positive Id.
                                        if (docu.Id > 0 && genera_pdf)
                                            GenerarPDF(docu, true);
                                    }
                        }
                        catch
                        { }
                }
            }
            catch
            {

            }

            return contador;
        }

        /// <summary>
        /// For each IVA entry, the unrounded base is removed from Subtotal_neto, the base and value
        /// are rounded to two decimals, and the rounded base is added back, so the subtotal absorbs
        /// each rounding difference. Example: with a single entry whose base is 100.004 and a
        /// subtotal of 100.004, the subtotal drops to 0, the base becomes 100.00, and the subtotal
        /// ends at 100.00 if redondear rounds 100.004 down. A null or empty list leaves
        /// Subtotal_neto and Iva untouched.
        /// </summary>
        public static void RedondearSubtotalNeto(Documento docu)
        {
            decimal total_iva = 0;

            if (docu.Ivas != null && docu.Ivas.Count > 0)
            {
                foreach(IVA iva in docu.Ivas)
                {
                    docu.Subtotal_neto -= iva.Base;

                    iva.Base = Utils.redondear(iva.Base, 2, true);
                    iva.Valor = Utils.redondear(iva.Valor, 2, true);

                    docu.Subtotal_neto += iva.Base;

                    total_iva += iva.Valor;
                }

                // Iva is replaced by the sum of the rounded values rather than added to, so any
                // earlier total is discarded.
                docu.Iva = total_iva;
            }
        }
    }
}
