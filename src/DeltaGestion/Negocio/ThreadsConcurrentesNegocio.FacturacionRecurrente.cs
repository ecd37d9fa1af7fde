/*
 * Coordinates a recurring-invoicing run among instances that share the stored ThreadConcurrente
 * records for the task "Facturación programada", so that one of them invoices. Each pass reads the
 * in-progress and finished records for that task. When there are none, it stores its own record,
 * waits a random one to five minutes, then counts the in-progress records again to decide whether
 * it alone goes on. That instance invoices the recurring services, silently authorizes those and
 * older automatic documents pending authorization when there is internet, and marks its record
 * finished. Static flags block re-entry and mark stretches where the thread should not be
 * interrupted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Data;

namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        /// <summary>
        /// Each call runs one pass and then blocks for tiempoEspera before it returns. Every
        /// exception is swallowed by the outer catch.
        /// </summary>
        static private void verificarFacturacionRecurrenteThread()
        {
            // Re-entry guard: a call made while a pass is running returns at once and does
            // nothing. The flag is reset in the finally block.
            if (!verificandoFacturacionRecurrente)
            {
                verificandoFacturacionRecurrente = true;
                try
                {
                    Configuracion.GrabarLogSistema("Obtengo parámetros para la facturación recurrente", true);
                    // 3600000 ms is one hour, the default wait after a pass.
                    int tiempoEspera = 3600000;
                    string tarea = "Facturación programada";
                    Configuracion.GrabarLogSistema("Obtengo últimos 5 hilos creados", true);
                    // Both in-progress and finished records are counted. Any such record for the
                    // task sends this pass to the evaluation branch instead of starting a new run.
                    List<ThreadConcurrente> ltcs = CargarConcurrentes(CargarConcurrentePor.TareaEstado, ThreadConcurrente.EstadoTarea.EnProceso, tarea, "");
                    ltcs.AddRange(CargarConcurrentes(CargarConcurrentePor.TareaEstado, ThreadConcurrente.EstadoTarea.Finalizada, tarea, ""));
                    if (ltcs.Count == 0)
                    {
                        Configuracion.GrabarLogSistema("Hilo nuevo porque no hay", true);
                        ThreadConcurrente tc = new ThreadConcurrente(ThreadConcurrente.EstadoTarea.EnProceso);
                        tc.Fecha = DateTime.Now;
                        tc.Tarea = tarea;
                        tc.Iniciador = Configuracion.NombreMaquina;
                        Configuracion.GrabarLogSistema("Guardar thread", true);
                        // The pass goes on only when the save returns a positive value. Otherwise
                        // it logs and falls through to the one-hour wait.
                        if (GuardarThreadConcurrente(tc) > 0)
                        {
                            Configuracion.GrabarLogSistema("Hilo "+tc.Id+" guardado, sesión múltiple. Espero para ejecucion último hilo", true);
                            Configuracion.GrabarLogSistema("Sleep hilo", true);
                            Random random = new Random();
                            // The upper bounds of Random.Next are exclusive, so sleepMin is 1 to 4
                            // and sleepSeg is 0 to 59999 ms. For example, 3 and 30000 give 210000
                            // ms, which is 3.5 minutes. The total always lies between 60000 and
                            // 299999 ms.
                            int sleepMin = random.Next(1, 5); 
                            int sleepSeg = random.Next(0, 60000);
                            int sleepTime = sleepMin * 60000 + sleepSeg;
                            Configuracion.GrabarLogSistema("Sleep de: "+Math.Round((Decimal)sleepTime/(Decimal)60000,2)+" minutos", true);
                            // Raised for the length of the sleep and lowered on both paths below.
                            no_interrumpir_inclusive_en_modo_sleep = true;
                            Thread.Sleep(sleepTime);
                            // If threads were switched off during the wait, the record moves to
                            // EnCola so it no longer counts as in progress, and the thread aborts.
                            // The outer finally still runs and clears the re-entry guard.
                            if (!threadsActivos)
                            {
                                Configuracion.GrabarLogSistema("Fin simulación múltiple", true);
                                tc.Estado = ThreadConcurrente.EstadoTarea.EnCola;
                                int r = GuardarThreadConcurrente(tc);
                                no_interrumpir_inclusive_en_modo_sleep = false;
                                Thread.CurrentThread.Abort();
                                return;
                            }
                            no_interrumpir_inclusive_en_modo_sleep = false;

                            Configuracion.GrabarLogSistema("Pre Check facturación", true);
                            // After the wait, more than one in-progress record means another
                            // instance stored its own record meanwhile. This instance then moves
                            // its record to EnCola and does not invoice.
                            if (CargarConcurrentes(CargarConcurrentePor.TareaEstado, ThreadConcurrente.EstadoTarea.EnProceso, tarea, "").Count > 1)
                            {
                                Configuracion.GrabarLogSistema("Es múltiple el hilo: " + tc.Id, true);
                                tc.Estado = ThreadConcurrente.EstadoTarea.EnCola;
                                int r = GuardarThreadConcurrente(tc);
                                Configuracion.GrabarLogSistema("Hilo "+tc.Id+" guardado como INICIALIZADO, termino proceso", true);
                            }
                            else
                            {
                                Configuracion.GrabarLogSistema("Es único, cambio estado", true);
                                tc.Estado = ThreadConcurrente.EstadoTarea.EnProceso;
                                string[] regParams = {"ENTRA CREATE ", tc.Id.ToString(), " Anterior: ", ThreadConcurrente.EstadoTarea.Finalizada.ToString(), " Nuevo: ", tc.Estado.ToString(), ""};
                                Configuracion.GrabarLogSistema(string.Concat(regParams), true);
                                int rThread = GuardarThreadConcurrente(tc);
                                Configuracion.GrabarLogSistema("Hilo "+tc.Id+" guardado, registro actividad", true);
                                Configuracion.GrabarLogSistema("Inicio facturación", true);
                                DeltaWebService.RegistrarActividad("Facturación recurrente", "Iniciando ...", null, false, 0, "");
                                // The returned invoices are used below both to skip duplicates and
                                // as part of the authorization batch.
                                List<Documento> facturas_masivas = ServicioRecurrenteNegocio.FacturarServiciosRecurrentes(false, null, null, 0);
                                if (Configuracion.tengoInternet)
                                {
                                    //Auto autorizar
                                    List<Documento> facturas_no_auto = new List<Documento>();
                                    // Loads electronic documents whose authorization is pending.
                                    foreach (Documento fac_no_aut in DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Por_Autorizacion_Pendiente, 0, null, null, null, 0, false, DocumentoVenta.x_corresponder_tipo_cbte, PuntoVenta.TipoEmision.Electronica, false, false, false, false, null, false, Documento.RegimenDocumento.Todos, false, 0, ""))
                                    {
                                        if (fac_no_aut.Carga_automatica)
                                        {
                                            // Documents already in facturas_masivas are skipped
                                            // here because that whole list is appended next, so
                                            // each id is added once.
                                            if(facturas_masivas.Where(x => x.Id == fac_no_aut.Id).FirstOrDefault() == null)
                                                facturas_no_auto.Add(new Documento(fac_no_aut.Id, false, false, false, false, false));
                                        }
                                    }
                                    facturas_no_auto.AddRange(facturas_masivas);
                                    if (facturas_no_auto.Count > 0)
                                    {
                                        // Raised only while authorization runs. Errors from it are
                                        // discarded and the finally lowers the flag, so the record
                                        // still reaches Finalizada below.
                                        no_interrumpir_inclusive_en_modo_sleep = true;
                                        try
                                        {
                                            DocumentoNegocio.AutorizarDocumentos_Silenciosamente(facturas_no_auto, PuntoVenta.TipoEmision.Electronica, true);
                                        }
                                        catch { }
                                        finally { no_interrumpir_inclusive_en_modo_sleep = false; }
                                    }
                                }
                                Configuracion.GrabarLogSistema("FIN facturación", true);
                                Configuracion.GrabarLogSistema("Fin proceso", true);
                                // A Finalizada record keeps later passes in the evaluation branch
                                // until it is 60 minutes old.
                                tc.Estado = ThreadConcurrente.EstadoTarea.Finalizada;
                                int rr = GuardarThreadConcurrente(tc);
                            }
                        }else{
                            Configuracion.GrabarLogSistema("Hilo mas reciente se detecta multiple y se le cancela el hilo y se aborta", true);
                        }
                    }
                    else
                    {
                        Configuracion.GrabarLogSistema("Hilo pendiente, Cantidad de Threads: "+ltcs.Count+".", true);
                        foreach (ThreadConcurrente t_c in ltcs)
                        {
                            Configuracion.GrabarLogSistema("Evaluando el hilo: " + t_c.Id, true);
                            int minutosUltimoThread;

                            // The age is rounded to whole minutes, so a record 59.6 minutes old
                            // counts as 60 and is cancelled.
                            minutosUltimoThread = (int)Math.Round((DateTime.Now - t_c.Fecha).TotalMinutes, 0);
                            string[] regParams = {"Antiguedad: ", t_c.Id.ToString(), " esta hace ", minutosUltimoThread.ToString(), " minutos"};
                            Configuracion.GrabarLogSistema(string.Concat(regParams), true);
                            // A record an hour or more old is marked ABORTADO; a younger one may
                            // still be in its random wait of up to five minutes or invoicing.
                            // Setting tiempoEspera to 0 makes the next check run immediately
                            // instead of after an hour, so a fresh record can be created then.
                            if (minutosUltimoThread >= 60)
                            {
                                Configuracion.GrabarLogSistema("El hilo "+ t_c.Id+ " es muy antiguo", true);
                                t_c.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                int rThread = GuardarThreadConcurrente(t_c);
                                Configuracion.GrabarLogSistema("Hilo "+t_c.Id+" Terminado forzadamente debido a su antigüedad", true);
                                // Once any record in the list is old enough to cancel,
                                // tiempoEspera stays 0 for the rest of the loop.
                                tiempoEspera = 0;
                            }
                            else
                            {
                                // A younger record is only logged and left unchanged. If no record
                                // was cancelled, the pass then waits the full hour.
                                string[] regParams2 = {"Posiblemente colgado: ", t_c.Id.ToString(), " Estado: ", t_c.Estado.ToString(), ""};
                                Configuracion.GrabarLogSistema(string.Concat(regParams2), true);
                            }
                        }
                    }
                    // The log uses only the Minutes and Seconds parts of the TimeSpan, so whole
                    // hours do not appear in it.
                    TimeSpan sleep = TimeSpan.FromMilliseconds(tiempoEspera);
                    String log = sleep.Minutes.ToString() + " minutos " + sleep.Seconds.ToString() + " segundos";
                    Configuracion.GrabarLogSistema("Próxima verificación en: " + log, true);
                    Thread.Sleep(tiempoEspera);
                }
                catch { }
                finally {
                    // Cleared on every exit, including swallowed exceptions and aborts, so the
                    // next call can run.
                    verificandoFacturacionRecurrente = false;
                    if (Configuracion.AbortarThreadsFinalizados)
                    {
                        // When this setting is on, the thread ends itself after each pass instead
                        // of returning to its caller.
                        Thread.CurrentThread.Abort();
                    }
                }
            }
        }
        
    }
}
