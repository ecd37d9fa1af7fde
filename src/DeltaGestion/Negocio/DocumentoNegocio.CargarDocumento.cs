/*
 * Loads and counts documents for the business layer by choosing a DocumentoDAO query and copying
 * the first returned row onto a caller-supplied Documento through CompletarDatosDocumento. Receipt
 * imputations are gathered by merging repeated rows per document id and adding the receipt's
 * parent. Missing electronic documents are collected by scanning every electronic point of sale
 * across fixed type and code pairs. Two static events are exposed through backing delegate fields
 * that are shared by the whole class, not by each instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DeltaGestion.DAO;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Backing delegate for the DocumentoProcesado event; because it is static, a handler added
        /// here stays attached for every DocumentoNegocio until it is removed.
        /// </summary>
        private static DelegadoDocumento documentoProcesadoCallback;
        private static DelegadoNuevoEstado nuevoEstadoHandler;
        public static string RSocialDocumentoAnulado;
        /// <summary>
        /// Lookup from a two-digit code string to its label, filled once by the static constructor
        /// before any member of the class is first used.
        /// </summary>
        private static Dictionary<string, string> GS1_AIS;

        static DocumentoNegocio()
        {
            Dictionary<string, string> etiquetas = new Dictionary<string, string>();
            etiquetas.Add("00", "Número de soldado");
            etiquetas.Add("01", "Número de la unidad comercial");
            etiquetas.Add("10", "Número de lote");
            etiquetas.Add("11", "Fecha de producción (AAAAMMDD)");
            etiquetas.Add("15", "Fecha durabilidad mínima (AAAAMMDD)");
            etiquetas.Add("17", "Fecha de caducidad (AAAAMMDD)");
            GS1_AIS = etiquetas;
        }

        public DocumentoNegocio()
        {
        }

        /// <summary>
        /// Custom accessors combine and remove handlers on the static field, so subscribing through
        /// any code path affects all callers of the class.
        /// </summary>
        public static event DelegadoDocumento DocumentoProcesado
        {
            add { documentoProcesadoCallback += value; }
            remove { documentoProcesadoCallback -= value; }
        }

        public static event DelegadoNuevoEstado NuevoEstado
        {
            add { nuevoEstadoHandler += value; }
            remove { nuevoEstadoHandler -= value; }
        }

        /// <summary>
        /// Counts all documents when tipo is null, or only that type otherwise. 99999 is returned
        /// both when the query yields no rows and when it throws, so callers cannot tell a real
        /// count from a failure. For example, an empty table returns 99999.
        /// </summary>
        public static int ContarDocumentos(Documento.TipoDocum? tipo = null)
        {
            int cantidad = 99999;

            if (tipo == null)
            {
                try
                {
                    DataTable dataTable = DocumentoDAO.Contar();
                    if (dataTable.Rows.Count > 0)
                    {
                        // Only the first cell of the first row is read; the query is expected to
                        // return a single scalar count.
                        cantidad = Convert.ToInt32(dataTable.Rows[0][0]);
                    }
                    return cantidad;
                }
                catch
                {
                    return cantidad;
                }
            }
            try
            {
                DataTable dataTablePorTipoDocum = DocumentoDAO.ContarPorTipoDocum(tipo.Value);
                if (dataTablePorTipoDocum.Rows.Count > 0)
                {
                    cantidad = Convert.ToInt32(dataTablePorTipoDocum.Rows[0][0]);
                }
            }
            catch
            {
            }
            return cantidad;
        }

        /// <summary>
        /// Fills the given documento in place and returns the same instance. The lookup fields read
        /// from documento depend on por; PorPventaTipoDocLetraImpreso dereferences
        /// documento.Punto_venta, so it must be set. TipoDocum, PuntoVentaNumero, Letra and
        /// Omitidos are only used by the last-by-point-of-sale modes.
        /// </summary>
        public static Documento CargarDocumento(Documento documento, Cargar por, short TipoDocum = 0, short PuntoVentaNumero = 0, string Letra = null, bool CargarPuntoVenta = true, bool CargarEntidad = true, bool CargarIvas = true, bool CargarItems = true, List<Documento.TipoDocum> Omitidos = null, bool CargarPagosRecibo = false, bool CargarTributos = true)
        {
            DataTable dataTable;
            switch (por)
            {
                case Cargar.PorEntidadCUITPVentaImpreso:
                    {
                        dataTable = DocumentoDAO.CargarPorEntidadCUITPVentaImpreso(documento.Entidad_cuit, documento.Tipo_docum, documento.Punto_venta_numero, documento.Impreso);
                        break;
                    }
                case Cargar.PorCAE:
                    {
                        dataTable = DocumentoDAO.CargarPorCAE(documento.Cae);
                        break;
                    }
                case Cargar.PorId:
                    {
                        dataTable = DocumentoDAO.CargarPorID(documento.Id);
                        break;
                    }
                case Cargar.PorPventaTipoDocLetraImpreso:
                    dataTable = DocumentoDAO.CargarPorPventaTipoDocLetraImpreso(documento.Tipo_docum, documento.Punto_venta.Numero, documento.Letra, documento.Impreso, documento.Regimen);
                    break;
                case Cargar.PrimeroInsertado:
                    {
                        dataTable = DocumentoDAO.CargarPrimeroInsertado();
                        break;
                    }
                case Cargar.UltimoInsertado:
                    {
                        dataTable = DocumentoDAO.CargarUltimoInsertado();
                        break;
                    }
                case Cargar.ultimo_procesado_por_pvta:
                    {
                        dataTable = DocumentoDAO.CargarUltimoPorPuntoVenta(TipoDocum, PuntoVentaNumero, Letra, Omitidos);
                        break;
                    }
                case Cargar.Sin_Detalle:
                case Cargar.Sin_Detalle_y_Omitidos:
                    // Header only: the last document of the point of sale, without items, VAT
                    // lines or taxes; only the _y_Omitidos load applies the omitted types.
                    dataTable = DocumentoDAO.CargarUltimoPorPuntoVenta(TipoDocum, PuntoVentaNumero, Letra, por == Cargar.Sin_Detalle_y_Omitidos ? Omitidos : null);
                    // Overrides whatever the caller passed, so these two modes never load detail
                    // even if the flags were true.
                    CargarIvas = CargarItems = CargarTributos = false;
                    break;
                default:
                    // An unknown mode runs no query and leaves documento untouched, except for the
                    // payments step below.
                    dataTable = null;
                    break;
            }
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // Only the first row is used when the query matches several documents.
                DocumentoNegocio.CompletarDatosDocumento(dataTable.Rows[0], documento, CargarPuntoVenta, CargarEntidad, CargarIvas, CargarItems, CargarTributos);
            }
            else if (por == Cargar.PorId)
            {
                // A failed lookup by id clears Id to 0, which is how callers can detect that
                // nothing was found; other modes leave the input fields as they were.
                documento.Id = 0;
            }
            // The type is checked after loading, so for lookups by id or CAE it reflects the
            // stored document rather than the caller's value. Payments are loaded only for credit
            // notes and receipts, and only when CargarPagosRecibo is true.
            if (documento.Tipo_docum == (short)Documento.TipoDocum.NotaCredito || documento.Tipo_docum == (short)Documento.TipoDocum.Recibo)
            {
                if (CargarPagosRecibo)
                {
                    DocumentoNegocio.CargarPagosAsociados(documento);
                }
            }
            return documento;
        }

        /// <summary>
        /// Returns one entry per document imputed by the receipt, plus its parent. Repeated rows
        /// for the same id are merged by summing their imputed amounts. For example, two rows for
        /// id 7 with 100 and 50 yield a single entry with 150.
        /// </summary>
        public static List<Documento> CargarDocumentosImputadosPorRecibo(Documento ReciboConsultado)
        {
            List<Documento> documentos = new List<Documento>();

            foreach (Documento documento in DocumentoNegocio.CargarDocumentos(Cargar.PorIdReciboNoAnulado, ReciboConsultado.Id, null, null, null, new decimal(), false, (short)0, PuntoVenta.TipoEmision.Todos, false, false, false, false, null, false, Documento.RegimenDocumento.reacajfa, false, (short)0, string.Empty))
            {
                // Each row is compared against the list built so far, so the cost grows with the
                // square of the number of rows.
                Documento documentoExistente = documentos.Where((Documento d) => d.Id == documento.Id).FirstOrDefault();
                if (documentoExistente == null)
                {
                    documentos.Add(documento);
                }
                else
                {
                    documentoExistente.Monto_imputado_por_padre += documento.Monto_imputado_por_padre;
                }
            }
            // The parent is added only when the receipt has one and it is not already in the list;
            // its imputed amount is the receipt's full Total.
            if (ReciboConsultado.Id_documento_padre > 0)
            {
                if (documentos.Find((Documento d) => d.Id == ReciboConsultado.Id_documento_padre) == null)
                {
                    // Built from the parent id with all five flags false, unlike the merged rows,
                    // which come from CargarDocumentos.
                    Documento documentoPadre = new Documento(ReciboConsultado.Id_documento_padre, false, false, false, false, false);
                    documentoPadre.Monto_imputado_por_padre = ReciboConsultado.Total;
                    documentos.Add(documentoPadre);
                }
            }
            return documentos;
        }

        /// <summary>
        /// Gathers the results of ObtenerDocumentosFaltantes for each electronic point of sale into
        /// one list, without removing duplicates. When desde is null, a fixed start date is used.
        /// </summary>
        public static List<Documento> ObtenerDocumentosElectronicosFaltantes(DateTime? desde = null)
        {
            List<Documento> documentos = new List<Documento>();
            if (desde == null)
            {
                desde = new DateTime?(new DateTime(2019, 11, 1));
            }
            // Only electronic points of sale are checked. Others are skipped.
            List<PuntoVenta> puntosVentaElectronicos = (from p in DatosGenerales.puntos_venta
                                     where p.Tipo_emision == (short)PuntoVenta.TipoEmision.Electronica
                                     select p).ToList<PuntoVenta>();
            if (puntosVentaElectronicos != null)
            {
                if (puntosVentaElectronicos.Count > 0)
                {
                    foreach (PuntoVenta puntoVenta in puntosVentaElectronicos)
                    {
                        // Each point of sale is checked for every type and letter-code pair
                        // below. Letter B is checked twice, once with "1" and once with "4".
                        documentos.AddRange(DocumentoNegocio.ObtenerDocumentosFaltantes(puntoVenta, Documento.TipoDocum.Factura, "0", desde.Value));
                        documentos.AddRange(DocumentoNegocio.ObtenerDocumentosFaltantes(puntoVenta, Documento.TipoDocum.NotaCredito, "0", desde.Value));
                        documentos.AddRange(DocumentoNegocio.ObtenerDocumentosFaltantes(puntoVenta, Documento.TipoDocum.NotaDebito, "0", desde.Value));
                        documentos.AddRange(DocumentoNegocio.ObtenerDocumentosFaltantes(puntoVenta, Documento.TipoDocum.Factura, "1", desde.Value));
                        documentos.AddRange(DocumentoNegocio.ObtenerDocumentosFaltantes(puntoVenta, Documento.TipoDocum.NotaCredito, "1", desde.Value));
                        documentos.AddRange(DocumentoNegocio.ObtenerDocumentosFaltantes(puntoVenta, Documento.TipoDocum.NotaDebito, "1", desde.Value));
                        documentos.AddRange(DocumentoNegocio.ObtenerDocumentosFaltantes(puntoVenta, Documento.TipoDocum.Factura, "4", desde.Value));
                        documentos.AddRange(DocumentoNegocio.ObtenerDocumentosFaltantes(puntoVenta, Documento.TipoDocum.NotaCredito, "4", desde.Value));
                        documentos.AddRange(DocumentoNegocio.ObtenerDocumentosFaltantes(puntoVenta, Documento.TipoDocum.NotaDebito, "4", desde.Value));
                        documentos.AddRange(DocumentoNegocio.ObtenerDocumentosFaltantes(puntoVenta, Documento.TipoDocum.Factura, "2", desde.Value));
                        documentos.AddRange(DocumentoNegocio.ObtenerDocumentosFaltantes(puntoVenta, Documento.TipoDocum.NotaCredito, "2", desde.Value));
                        documentos.AddRange(DocumentoNegocio.ObtenerDocumentosFaltantes(puntoVenta, Documento.TipoDocum.NotaDebito, "2", desde.Value));
                    }
                }
            }
            return documentos;
        }
    }
}
