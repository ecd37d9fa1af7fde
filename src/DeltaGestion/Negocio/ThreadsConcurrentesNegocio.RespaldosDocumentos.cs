/*
 * Uploads documents awaiting backup to a remote service, grouped by issuer tax id, and records
 * each document's backup state. A shared flag prevents overlapping runs. One pass loads a batch of
 * pending documents and fills a single service client with each issuer's cuit and hashed key
 * before that issuer's uploads. Each document is marked Respaldando, then Respaldado_OK or
 * A_Respaldar according to the upload result. Documents still waiting to be printed are set to
 * SinAccion instead. The flag is cleared in finally, so a failed pass does not block later ones.
 */
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        static void revisarRespaldosDocumentosThread()
        {

            // When a run is still in progress, this returns at once without loading anything; the
            // flag is cleared only in the finally block below.
            if (revisandoRespaldosDocumentos)
            {
                return;
            }

            revisandoRespaldosDocumentos = true;

            try
            {


                // One client is reused for every issuer group; its cuit and clave_fe are
                // overwritten before each group's uploads.
                DeltaGestion.ws_delta_fe.DeltaFacturador delta_fe = new DeltaGestion.ws_delta_fe.DeltaFacturador();

                // Passed to CargarDocumentos as the batch size argument, together with the
                // SinAccion filter value below.
                const int max_documentos = 5;
                int si_no_respaldada = (int)Documento.EstadoRespaldo.SinAccion;
                DateTime? fecha_desde = null;
                DateTime? fecha_hasta = null;
                List<Documento> listado_documentos = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Por_Respaldo_Pendiente, si_no_respaldada
                   , fecha_desde, fecha_hasta, null, 0, true, 0
                   , PuntoVenta.TipoEmision.Todos, false, true
                   , false, false, null
                   , true, Documento.RegimenDocumento.Todos, false
                   , max_documentos, string.Empty
                   );

                //agrupar por cuits
                List<long> lista_cuits = listado_documentos.Select(d => d.Cuit_emisor).Distinct().ToList();

                foreach (long cuit in lista_cuits)
                {
                    // Each cuit comes from this same list, so every group holds at least one
                    // document and index 0 is valid.
                    List<Documento> documentos_local = listado_documentos.Where(d => d.Cuit_emisor == cuit).ToList();

                    delta_fe.cuit = documentos_local[0].Cuit_emisor;
                    // The electronic key of the first document's point of sale is converted to
                    // text and MD5-hashed, so every document of this issuer is sent with that one
                    // key.
                    delta_fe.clave_fe = Utils.HashMD5(Utils.dText(documentos_local[0].Punto_venta.Clave_electronica));

                    foreach (Documento documento in documentos_local)
                    {
                        // Documents still queued for printing are not sent. They are marked
                        // SinAccion so they can be told apart from failed uploads, which stay
                        // A_Respaldar.
                        if (documento.Impreso < PuntoVenta.MinImpreso)
                        {
                            Configuracion.GrabarLogSistema($"No se procesa el documento: {documento.Descripcion_completa_corta}, se encuentra en la impresora por imprimir.");
                            DocumentoNegocio.SetearEstadoRespaldo(documento, Documento.EstadoRespaldo.SinAccion);
                            continue;
                        }

                        Configuracion.GrabarLogSistema($"Procesando el documento: {documento.Descripcion_completa_corta}");

                        // Set before the upload so the stored state shows work in progress; the
                        // branch after the try replaces it.
                        DocumentoNegocio.SetearEstadoRespaldo(documento, Documento.EstadoRespaldo.Respaldando);


                        bool resp_ok = false;
                        try
                        {

                            Configuracion.GrabarLogSistema($"Generando PDF del documento..");
                            // The PDF is generated inline and passed with the configured client;
                            // an exception from generation or from the upload goes to the catch
                            // below and leaves resp_ok false.
                            DeltaGestion.ws_delta_fe.DeltaRespuesta respuesta = Objetos.DeltaFE.RespaldarDocumento(delta_fe, documento, DocumentoNegocio.GenerarPDF(documento, false, null, default));

                            string[] log_datos = { "Documento guardado en el respaldo. ", respuesta.respuestaTexto, "Código=", respuesta.respuestaCodigo.ToString(), "." };
                            Configuracion.GrabarLogSistema(String.Concat(log_datos));

                            // Only a positive response code counts as a successful backup. Zero, a
                            // negative code or an exception leaves the document as A_Respaldar.
                            if (respuesta.respuestaCodigo > 0)
                            {
                                resp_ok = true;
                                Configuracion.GrabarLogSistema("Documento respaldado con éxito. Código= " + respuesta.respuestaCodigo);
                            }
                            else
                            {
                                Configuracion.GrabarLogSistema("No se pudo guardar el documento en el servidor.");
                            }

                        }catch(Exception ex)
                        {
                            Configuracion.GrabarLogSistema("Error al respaldar el documento.\n" + ex.Message);
                        }


                        if (resp_ok)
                        {
                            DocumentoNegocio.SetearEstadoRespaldo(documento, Documento.EstadoRespaldo.Respaldado_OK);
                        }
                        else
                        {
                            // Reached on a zero or negative code or on any exception, so the
                            // document never stays in Respaldando after this point.
                            DocumentoNegocio.SetearEstadoRespaldo(documento, Documento.EstadoRespaldo.A_Respaldar);
                        }

                    }

                }

            }
            catch
            {
            }
            finally
            {
                // Cleared even when the outer catch has discarded an exception from loading or
                // from a state update, so the next call can run.
                revisandoRespaldosDocumentos = false;

                // When this setting is on, the worker thread ends itself after each pass instead
                // of returning.
                if (Configuracion.AbortarThreadsFinalizados)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

    }
}
