/*
 * Builds the document lists behind the purchase and sales VAT books and a general document report,
 * loads documents by id, and reloads receipts and payment orders for printing. The two VAT book
 * methods build the same list of excluded document types and turn the report letter into a letter
 * string. They then call the shared CargarDocumentos, differing only in the Cargar mode,
 * Proveedores or Clientes. The printing helpers reload a document by id and, for blank-paper
 * emission, put DatosGenerales.punto_venta_blanco in its place, overwritten with the queried
 * document's point-of-sale data. CargarDocumentosPorIDs turns each DAO row into a Documento
 * through CompletarDatosDocumento.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using DeltaGestion.DAO;
using DeltaGestion.Objetos;
using ExcelDataReader;
using DeltaGestion.Negocio;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        #region LIBRO IVA_COMPRA
        /// <summary>
        /// Loads supplier-side documents between FDesde and FHasta for the purchase VAT book,
        /// filtered by letter and point of sale, by delegating to CargarDocumentos with the
        /// Proveedores mode.
        /// </summary>
        public static List<Documento> CargarDocumentosLibroIVA_Compra(DateTime FDesde, DateTime FHasta, Reportes.ReporteLetra LetraReporte = Reportes.ReporteLetra.Todas, short id_punto_venta = 0)
        {
            // Document types handed to CargarDocumentos as exclusions; the list is built anew on
            // each call, so callers cannot alter it.
            List<Documento.TipoDocum> omitidos = new List<Documento.TipoDocum>();

            omitidos.Add(Documento.TipoDocum.Remito);
            omitidos.Add(Documento.TipoDocum.PresupuestoCompra);
            omitidos.Add(Documento.TipoDocum.OrdenPago);
            omitidos.Add(Documento.TipoDocum.Recibo);
            omitidos.Add(Documento.TipoDocum.Remito);
            omitidos.Add(Documento.TipoDocum.Pedido);
            omitidos.Add(Documento.TipoDocum.DevolucionMercaderia);
            omitidos.Add(Documento.TipoDocum.Presupuesto);
            omitidos.Add(Documento.TipoDocum.Saldo);
            omitidos.Add(Documento.TipoDocum.Produccion);
            omitidos.Add(Documento.TipoDocum.Caja);
            omitidos.Add(Documento.TipoDocum.OrdenCompra);
            omitidos.Add(Documento.TipoDocum.ListaPrecio);
            omitidos.Add(Documento.TipoDocum.Presupuesto);

            string letra_buscada = string.Empty;
            // Only A, B and R map to a letter. Any other value, including the default Todas,
            // leaves letra_buscada as string.Empty.
            switch (LetraReporte)
            {
                case Reportes.ReporteLetra.A:
                    letra_buscada = "A";
                    break;
                case Reportes.ReporteLetra.B:
                    letra_buscada = "B";
                    break;
                case Reportes.ReporteLetra.R:
                    letra_buscada = "R";
                    break;
            }

            // Arguments are positional and many are bare booleans, so their order must match
            // CargarDocumentos exactly: entity 0, dates, exclusions, 0, false, the point of sale,
            // SinEspecificar emission, four false flags, the letter, false and the Normal regime.
            return CargarDocumentos(Cargar.Proveedores, 0,
                    FDesde,
                    FHasta,
                    omitidos,
                    0,
                    false,
                    id_punto_venta,
                    PuntoVenta.TipoEmision.SinEspecificar,
                    false,
                    false,
                    false,
                    false,
                    letra_buscada,
                    false,
                    Documento.RegimenDocumento.Normal
                    );
        }
        #endregion

        #region LIBRO IVA VENTAS
        /// <summary>
        /// Same as the purchase book except that it loads client-side documents through the
        /// Clientes mode; any change to the exclusion list or letter mapping here has to be
        /// mirrored there to keep both books consistent.
        /// </summary>
        public static List<Documento> CargarDocumentosLibroIVA_Venta(DateTime FDesde, DateTime FHasta, Reportes.ReporteLetra LetraReporte = Reportes.ReporteLetra.Todas, short id_punto_venta = 0)
        {
            List<Documento.TipoDocum> omitidos = new List<Documento.TipoDocum>();

            omitidos.Add(Documento.TipoDocum.Remito);
            omitidos.Add(Documento.TipoDocum.PresupuestoCompra);
            omitidos.Add(Documento.TipoDocum.OrdenPago);
            omitidos.Add(Documento.TipoDocum.Recibo);
            omitidos.Add(Documento.TipoDocum.Remito);
            omitidos.Add(Documento.TipoDocum.Pedido);
            omitidos.Add(Documento.TipoDocum.DevolucionMercaderia);
            omitidos.Add(Documento.TipoDocum.Presupuesto);
            omitidos.Add(Documento.TipoDocum.Saldo);
            omitidos.Add(Documento.TipoDocum.Produccion);
            omitidos.Add(Documento.TipoDocum.Caja);
            omitidos.Add(Documento.TipoDocum.OrdenCompra);
            omitidos.Add(Documento.TipoDocum.ListaPrecio);
            omitidos.Add(Documento.TipoDocum.Presupuesto);

            string letra_buscada = string.Empty;
            // Only A, B and R map to a letter. Any other value, including the default Todas,
            // leaves letra_buscada as string.Empty.
            switch (LetraReporte)
            {
                case Reportes.ReporteLetra.A:
                    letra_buscada = "A";
                    break;
                case Reportes.ReporteLetra.B:
                    letra_buscada = "B";
                    break;
                case Reportes.ReporteLetra.R:
                    letra_buscada = "R";
                    break;
            }

            // Identical argument list to the purchase book call, apart from Cargar.Clientes in
            // first position.
            return CargarDocumentos(Cargar.Clientes, 0,
                    FDesde,
                    FHasta,
                    omitidos,
                    0,
                    false,
                    id_punto_venta,
                    PuntoVenta.TipoEmision.SinEspecificar,
                    false,
                    false,
                    false,
                    false,
                    letra_buscada,
                    false,
                    Documento.RegimenDocumento.Normal
                    );
        }
        #endregion

        /// <summary>
        /// Reloads the receipt from storage by its Id, so the returned object is new and not
        /// ReciboConsultado itself; the argument only supplies point-of-sale data when emission is
        /// on blank paper.
        /// </summary>
        public static Documento PrepararReciboParaImprimir(Documento ReciboConsultado)
        {
            Documento documento = new Documento(ReciboConsultado.Id, false, false, false, false, false);
            List<DocumentoPago> lista_docs_pagos = DocumentoNegocio.CargarPagosAsociados(documento, false, false);

            // Tipo_emision is a short, so the enum is cast before comparing; any other emission
            // type returns the reloaded document unchanged.
            if (documento.Punto_venta.Tipo_emision == (short)DeltaGestion.Objetos.PuntoVenta.TipoEmision.PapelBlanco)
            {
                // After this swap the next four assignments write the queried receipt's Id,
                // Numero, Tipo_emision and TamanoImpresion onto the point of sale just assigned,
                // so the printed receipt carries the original point-of-sale identity.
                documento.Punto_venta = DatosGenerales.punto_venta_blanco;
                documento.Punto_venta.Id = ReciboConsultado.Punto_venta.Id;
                documento.Punto_venta.Numero = ReciboConsultado.Punto_venta.Numero;
                documento.Punto_venta.Tipo_emision = ReciboConsultado.Punto_venta.Tipo_emision;
                documento.Punto_venta.TamanoImpresion = ReciboConsultado.Punto_venta.TamanoImpresion;
                // The number is passed through SetPunto_venta_numero_fixed as a short; a value
                // such as 1234 passes unchanged, while a value above 32767 would wrap under the
                // default unchecked conversion.
                int num_rec = ReciboConsultado.Punto_venta_numero;
                documento.SetPunto_venta_numero_fixed((short)num_rec);
            }
            return documento;
        }

        /// <summary>
        /// Same reload-and-swap flow as the receipt helper, applied to a payment order; both must
        /// stay in step if the point-of-sale fields copied for blank paper change.
        /// </summary>
        public static Documento PrepararOrdenPagoParaImprimir(Documento orden_pago_consultada)
        {
            Documento documento = new Documento(orden_pago_consultada.Id, false, false, false, false, false);
            List<DocumentoPago> lista_docs_pagos = DocumentoNegocio.CargarPagosAsociados(documento, false, false);

            if (documento.Punto_venta.Tipo_emision == (short)DeltaGestion.Objetos.PuntoVenta.TipoEmision.PapelBlanco)
            {
                // Fields assigned below come from orden_pago_consultada, not from the reloaded
                // document, which keeps the queried order's point of sale on the printout.
                documento.Punto_venta = DatosGenerales.punto_venta_blanco;
                documento.Punto_venta.Id = orden_pago_consultada.Punto_venta.Id;
                documento.Punto_venta.Numero = orden_pago_consultada.Punto_venta.Numero;
                documento.Punto_venta.Tipo_emision = orden_pago_consultada.Punto_venta.Tipo_emision;
                documento.Punto_venta.TamanoImpresion = orden_pago_consultada.Punto_venta.TamanoImpresion;
                int num_rec = orden_pago_consultada.Punto_venta_numero;
                documento.SetPunto_venta_numero_fixed((short)num_rec);
            }
            return documento;
        }

        /// <summary>
        /// Generic report query over CargarDocumentos in the Reportes mode; null dates, exclusion
        /// list, letter and sale condition are passed through unchanged, and the result depends on
        /// how CargarDocumentos reads them.
        /// </summary>
        public static List<Documento> CargarReporteDocumentos(int id_entidad, 
                                                                DateTime? FDesde = null, 
                                                                DateTime? FHasta = null, 
                                                                List<Documento.TipoDocum> omitidos = null, 
                                                                bool omitir_anulados = false, 
                                                                string letra_buscada = null, 
                                                                short id_punto_venta = 0, 
                                                                string cond_venta = null, 
                                                                bool solo_autorizados = false)
        {
            
            // solo_autorizados fills the seventh position and omitir_anulados comes after the
            // letter; after the Normal regime, false and 0 precede cond_venta, so inserting a
            // parameter shifts every later meaning.
            return CargarDocumentos(Cargar.Reportes, id_entidad, 
                                    FDesde, 
                                    FHasta, 
                                    omitidos, 
                                    0, 
                                    solo_autorizados, 
                                    id_punto_venta,
                                    PuntoVenta.TipoEmision.SinEspecificar,
                                    false,
                                    false,
                                    false,
                                    false,
                                    letra_buscada,
                                    omitir_anulados,
                                    Documento.RegimenDocumento.Normal,
                                    false,
                                    0,
                                    cond_venta);

        }

        /// <summary>
        /// Returns an empty list, without calling the DAO, when ids_documentos is empty; a null
        /// list throws at the Count check.
        /// </summary>
        public static List<Documento> CargarDocumentosPorIDs(List<int> ids_documentos)
        {

            DataTable tabla = null;
            List<Documento> lista = new List<Documento>();

            if (ids_documentos.Count > 0) {
                tabla = DocumentoDAO.CargarPorIDs(ids_documentos);
            }

            // A null table or one with no rows also yields the empty list, never null.
            if (tabla != null) {
                if (tabla.Rows.Count > 0) {
                    foreach (DataRow r in tabla.Rows)
                    {
                        Documento documento = new Documento();
                        // Each row fills a fresh Documento with all five loading flags false, so
                        // the objects carry only what CompletarDatosDocumento reads from the row
                        // itself.
                        CompletarDatosDocumento(r, documento, false, false, false, false, false);
                        lista.Add(documento);
                    }
                }
            }
            return lista;
        }
    }

}
