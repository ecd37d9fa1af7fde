/*
 * Turns data tables into lists of document items and tax lines, deletes tax rows, lists past
 * sale-condition legends, and sends documents for electronic authorization. SolicitarCAE groups
 * documents by point of sale, type, letter and regime, and hands each group to an AFIP object.
 * That object raises DocumentoProcesado for each result, which calls GuardarDocumentoProcesado.
 * That handler uses the emission type to decide whether a document counts as authorized. If it
 * does, ActualizarAutorizado stores the printed number and saves the document. Then
 * documentoProcesadoCallback runs whenever it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;
using DeltaGestion.DAO;
using System.Windows.Forms;
namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Each row becomes a DocumentoItem filled by CompletarDatosItem, in table order.
        /// </summary>
        public static List<DocumentoItem> CargarItems(Documento documento)
        {
            List<DocumentoItem> items = new List<DocumentoItem>();
            DataTable tabla_items=DocumentoDAO.CargarItemsDocumento(documento);
            if (tabla_items.Rows.Count>0)
            {
                foreach (DataRow fila in tabla_items.Rows)
                {
                    DocumentoItem item = new DocumentoItem();
                    CompletarDatosItem(fila, item);
                    items.Add(item);
                }
            }
            // Assigned even when there are no rows, so the document's earlier items are replaced
            // by an empty list.
            documento.Items = items;
            return items;
        }
        /// <summary>
        /// A null table or one with no rows gives an empty list, which is still stored in
        /// documento.Tributos.
        /// </summary>
        public static List<DocumentoTributo> CargarTributos(Documento documento)
        {
            List<DocumentoTributo> tributos = new List<DocumentoTributo>();
            DataTable tributos_tabla = DocumentoDAO.CargarTributosDocumento(documento);
            if (tributos_tabla != null)
            {
                if (tributos_tabla.Rows.Count > 0)
                {
                    foreach (DataRow fila in tributos_tabla.Rows)
                    {
                        DocumentoTributo tributo = new DocumentoTributo();
                        CompletarDatosTributo(fila, tributo);
                        tributos.Add(tributo);
                    }
                }
            }
            documento.Tributos = tributos;
            return tributos;
        }
        /// <summary>
        /// Unlike the overload above, it reads by tax type and attaches the result to no document.
        /// </summary>
        public static List<DocumentoTributo> CargarTributos(short tipo_tributo)
        {
            List<DocumentoTributo> tributos = new List<DocumentoTributo>();
            DataTable tributos_tabla = DocumentoDAO.CargarTributosPorTipo(tipo_tributo);
            if (tributos_tabla != null)
            {
                if (tributos_tabla.Rows.Count > 0)
                {
                    foreach (DataRow fila in tributos_tabla.Rows)
                    {
                        DocumentoTributo tributo = new DocumentoTributo();
                        CompletarDatosTributo(fila, tributo);
                        tributos.Add(tributo);
                    }
                }
            }
            return tributos;
        }
        /// <summary>
        /// Ids of zero or below skip the DAO call, and the returned table is not read.
        /// </summary>
        public static void EliminarTributoPorIDTributo(int id_tributo)
        {
            if (id_tributo > 0)
            {
                DataTable eliminacion = DocumentoDAO.EliminarTributoPorID(id_tributo);
            }
        }
        /// <summary>
        /// The DAO call sits outside the try, so its errors reach the caller. A failure while
        /// reading rows is swallowed instead, and the legends read before the failing row are
        /// returned.
        /// </summary>
        public static List<string> ObtenerFiltroCondicionesVentaHistoricas(int tipo_docum = 0)
        {
            List<string> leyendas = new List<string>();
            DataTable tabla_leyendas = DocumentoDAO.ObtenerFiltroCondicionesVentaHistoricas(tipo_docum);
            try
            {
                if (tabla_leyendas != null)
                    foreach (DataRow fila in tabla_leyendas.Rows)
                        leyendas.Add(Convert.ToString(fila["leyenda"]));
            }
            catch
            {
            }
            return leyendas;
        }
        /// <summary>
        /// Both flags go unchanged to every AutorizarDocumentos call. Groups are sent in order of
        /// first appearance of each point of sale, type, letter and regime.
        /// </summary>
        public static void SolicitarCAE(List<Documento> documentos, bool lanzarExcepcionRechazo, bool notificaCAE=true)
        {
            List<PuntoVenta> puntos_venta = new List<PuntoVenta> { };
            // Only the id of each distinct point of sale is kept, so a new PuntoVenta is built
            // from it rather than reusing the document's instance.
            foreach (Int16 punto in documentos.Select(d => d.Punto_venta.Id).ToList().Distinct().ToList())
                puntos_venta.Add(new PuntoVenta(punto));
            foreach (PuntoVenta punto_venta in puntos_venta)
            {
                PuntoVenta puntoVenta = punto_venta;
                // One AFIP instance serves all documents of this point of sale. Emitir_NuevoEstado
                // is removed from NuevoEstado once the point of sale is finished.
                AFIP afip = new AFIP(puntoVenta, Emitir_NuevoEstado);

                List<Documento.TipoDocum> tiposDoc = new List<Documento.TipoDocum>();
                // Letters and types come from the whole list, not only this point of sale, so
                // numbers are refreshed for every letter seen in any document.
                List<string> letras = documentos.Select(d => d.Letra).ToList().Distinct().ToList() ;
                foreach (Int16 tipo_doc in documentos.Select(d => d.Tipo_docum).ToList().Distinct().ToList())
                    tiposDoc.Add(((Documento.TipoDocum)Enum.Parse(typeof(Documento.TipoDocum), tipo_doc.ToString())));

                foreach (Documento.TipoDocum tipoDocum in tiposDoc)
                {
                    if (tipoDocum == Documento.TipoDocum.COMPROBANTE_X ||
                        tipoDocum == Documento.TipoDocum.OrdenCompra ||
                        tipoDocum == Documento.TipoDocum.Pedido)
                    {
                        foreach (string letra in letras)
                        {
                            // Parses the string "0", so the regime sent is the member whose value
                            // is 0.
                            Documento.RegimenDocumento regimen = (Documento.RegimenDocumento)Enum.Parse(typeof(Documento.RegimenDocumento), 0.ToString());
                            // For these three types the last number reported by AFIP is written
                            // back as the point of sale's printed counter.
                            PuntoVentaNegocio.ActualizarNdeImpreso(puntoVenta,
                                tipoDocum,
                                 letra,
                                 afip.obtenerUltimoImpreso(puntoVenta, tipoDocum, letra, regimen));
                        }
                    }
                }

                List<Documento> documentosPuntoVenta = documentos.Where(d => d.Punto_venta.Id == puntoVenta.Id).ToList();

                List<Int16> tiposDocs = documentosPuntoVenta.Select(d => d.Tipo_docum).ToList().Distinct().ToList();
                foreach (Int16 tipoDoc in tiposDocs)
                {
                    List<Documento> docsPorTipo = documentosPuntoVenta.Where(d => d.Tipo_docum == tipoDoc).ToList();

                    List<string> letrasPorTipo = docsPorTipo.Select(d => d.Letra).ToList().Distinct().ToList();
                    foreach (string letra in letrasPorTipo)
                    {
                        List<Documento> docs = docsPorTipo.Where(d => d.Letra == letra).ToList();
                        // Runs before Regimen is read, so the grouping uses regimes as they stand
                        // after verification.
                        VerificarRegimenDocumento(docs, puntoVenta);

                        List<Documento.RegimenDocumento> regimenes = docs.Select(d => d.Regimen).ToList().Distinct().ToList();
                        // Each distinct regime sends only the documents of that regime.
                        foreach (Documento.RegimenDocumento regimen in regimenes)
                        {
                            // The handler is attached just around each call, so it never piles up
                            // and each result is saved once.
                            afip.DocumentoProcesado += new AFIP.DelegadoDocumento(GuardarDocumentoProcesado);
                            afip.AutorizarDocumentos(docs.Where(d => d.Regimen == regimen).ToList(), lanzarExcepcionRechazo, notificaCAE);
                            afip.DocumentoProcesado -= new AFIP.DelegadoDocumento(GuardarDocumentoProcesado);
                        }
                    }
                }

                afip.NuevoEstado -= new AFIP.DelegadoNuevoEstado(Emitir_NuevoEstado);
            }
        }
        private static void GuardarDocumentoProcesado(Documento documento)
        {
            // Emission types not listed save nothing, but the callback below still runs.
            switch (documento.Punto_venta.Tipo_emision)
            {
                case (short)DataConfig.Preferencias.Emision.WebService:
                    // Through the web service, purchase orders count as authorized once they have
                    // a printed number. Every other type needs a positive CAE.
                    if (documento.Tipo_docum == (short)Documento.TipoDocum.OrdenCompra)
                    {
                        if (documento.Impreso > 0)
                            ActualizarAutorizado(documento);
                    }
                    else if (documento.Cae > 0)
                        ActualizarAutorizado(documento);
                    break;
                case (short)DataConfig.Preferencias.Emision.FiscalHasar:
                    if (documento.Impreso > 0)
                        ActualizarAutorizado(documento);
                    break;
                case (short)DataConfig.Preferencias.Emision.GenericaUSB:
                    // On this printer only invoices are saved.
                    if (documento.Tipo_docum == (short)Documento.TipoDocum.Factura)
                    {
                        if (documento.Impreso > 0)
                            ActualizarAutorizado(documento);
                    }
                    break;
            }
            // Fires for every processed document, whether or not it was saved.
            if (documentoProcesadoCallback != null)
                documentoProcesadoCallback(documento);
        }
        private static void ActualizarAutorizado(Documento documento)
        {
            // The counter is updated before saving. The document inherits the point of sale's test
            // mode, and the second argument is true when Mantener_ventana_nota_credito is nonzero.
            PuntoVentaNegocio.ActualizarNdeImpreso(documento.Punto_venta, (Documento.TipoDocum)documento.Tipo_docum, documento.Letra, documento.Impreso);
            documento.Es_prueba = documento.Punto_venta.Modo_prueba;
            int id_doc = GuardarDocumento(documento, documento.Punto_venta.Mantener_ventana_nota_credito != 0);
        }
    }
}
