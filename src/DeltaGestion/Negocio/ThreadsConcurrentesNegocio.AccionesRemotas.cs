/*
 * Runs the periodic checks for remote actions, coordinating workstations through ThreadConcurrente
 * records that all of them load and save. In single-workstation mode, a machine claims the message
 * task by saving a queued record and waiting a random delay. It then runs RevisarTareas only if
 * its record is still the sole queued one. When a record already exists, it instead cancels
 * records older than 15 minutes. The multi-workstation check runs RevisarTareas(true) directly
 * without any record. Each routine uses a static flag, reset in finally, to skip calls that arrive
 * while a run is still going.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using DeltaGestion.Misc;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        private static void verificarAccionesMonoPuestoThread()
        {
            // The flag is cleared in finally, so a failed or aborted run does not block later
            // calls.
            if (!verificandoAccionesMonopuesto)
            {
                verificandoAccionesMonopuesto = true;
                try
                {
                    // Age limit in minutes: in-process or queued records older than this are
                    // treated as hung and cancelled.
                    int miny = 15;
                    string tarea = AccionesRemotasNegocio.TipoMapa.mensaje.ToString();
                    // Se aborta por el lado del puesto 0. Si un thread se estuvo guardando mucho es porque hubo un corte de luz o algo y quedó colgado.
                    List<ThreadConcurrente> listaThreadConsTarea = CargarConcurrentes(CargarConcurrentePor.TAREA, ThreadConcurrente.EstadoTarea.EnProceso, tarea, string.Empty);
                    // In-process and queued records are merged, so either kind counts as another
                    // workstation holding or claiming the task.
                    listaThreadConsTarea.AddRange(CargarConcurrentes(CargarConcurrentePor.TAREA, ThreadConcurrente.EstadoTarea.EnCola, tarea, string.Empty));

                    // With no live record, this workstation tries to claim the task by saving its
                    // own queued record.
                    if (listaThreadConsTarea.Count == 0)
                    {
                        ThreadConcurrente thrd = new ThreadConcurrente(ThreadConcurrente.EstadoTarea.EnCola);
                        thrd.Fecha = DateTime.Now;
                        thrd.Tarea = tarea;
                        thrd.Iniciador = Configuracion.NombreMaquina;

                        // ACA DE VERDAD CREA EL THREAD CON LA TAREA. SE SUPONE QUE ESTO HACEN SOLO LAS PCS CLIENTES DE UN SISTEMA MONOPUESTO.
                        if (GuardarThreadConcurrente(thrd) > 0)
                        {
                            // The random wait spreads out workstations that claim at about the
                            // same moment, so the recount after the wait can see a rival's record.
                            Random rand = new Random();
                            int segundos = rand.Next(1, 5);
                            int milisegundos = rand.Next(100, 999);
                            // Next excludes its upper bound, so seconds are 1 to 4 and
                            // milliseconds 100 to 998; for example, 3 and 250 give 3250 ms.
                            int tiempoEspera = 1000 * segundos + milisegundos;
                            no_interrumpir_inclusive_en_modo_sleep = true; Thread.Sleep(tiempoEspera);
                            // If threads were switched off during the wait, the record is left as
                            // EnProceso and the thread ends. Other machines then see it as in
                            // progress until it is older than 15 minutes and the stale sweep
                            // cancels it.
                            if (!threadsActivos)
                            {
                                Configuracion.GrabarLogSistema("Entra a control MONO: ", false);
                                thrd.Estado = ThreadConcurrente.EstadoTarea.EnProceso;
                                GuardarThreadConcurrente(thrd);
                                no_interrumpir_inclusive_en_modo_sleep = false;
                                // Abort raises ThreadAbortException; the finally block still runs
                                // and resets the guard flag.
                                Thread.CurrentThread.Abort();
                                return;
                            }
                            else
                            {
                                no_interrumpir_inclusive_en_modo_sleep = true; // para que no se corte y no llegue a resetear el estado a EJECUCION.
                                {
                                    // Only EnCola entries are counted, this one's own included, so
                                    // if another workstation also saved a pending entry during the
                                    // wait, this one is closed as cancelled instead of running the
                                    // tasks.
                                    if (CargarConcurrentes(CargarConcurrentePor.TAREA, ThreadConcurrente.EstadoTarea.EnCola, tarea, string.Empty).Count > 1)
                                    {
                                        Configuracion.GrabarLogSistema("Ya hay un control mono en ejecución, corta, " + " id=" + thrd.Id, true);
                                        thrd.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                        GuardarThreadConcurrente(thrd);
                                        Configuracion.GrabarLogSistema("Se guardó el thread concurrente: " + " id=" + thrd.Id + " estado=Finalizado por cancelación post tarea.", true);
                                    }
                                    else
                                    {
                                        // Finalizada is saved before RevisarTareas and again
                                        // after it.
                                        thrd.Estado = ThreadConcurrente.EstadoTarea.Finalizada;
                                        GuardarThreadConcurrente(thrd);
                                        DeltaAccionesRemotas deltaAccionesRemotas = new DeltaAccionesRemotas();
                                        // Exceptions from RevisarTareas are swallowed so the
                                        // record still reaches its final save.
                                        try { deltaAccionesRemotas.RevisarTareas(false); }
                                        catch { }
                                        thrd.Estado = ThreadConcurrente.EstadoTarea.Finalizada;
                                        GuardarThreadConcurrente(thrd);
                                    }
                                }
                            }
                        }
                        else
                            Configuracion.GrabarLogSistema("Hubo un error al guardar el thread.", false);
                    }
                    else
                    {
                        foreach (var thrd in listaThreadConsTarea)
                        {
                            // Example: a record dated 10:00 that is checked at 10:16 is 16 minutes
                            // old, which is at least 15, so it is cancelled. The int cast
                            // truncates, so 14.9 minutes counts as 14 and the record is kept.
                            DateTime ahora = DateTime.Now;
                            TimeSpan tiempoTranscurrido = ahora - thrd.Fecha;
                            if ((int)tiempoTranscurrido.TotalMinutes >= miny)
                            {
                                Configuracion.GrabarLogSistema("Se abortó el acceso concurrente demasiado prolongado " + " id=" + thrd.Id + "(Puesto 0, se abortó por ser muy lento).", true);
                                thrd.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                GuardarThreadConcurrente(thrd);
                                Configuracion.GrabarLogSistema("Se guardó el thread concurrente: " + " id=" + thrd.Id + " estado=" + " ABORTADO_LENTO" + ".", true);
                            }
                        }
                    }
                    // Pauses for 15 milliseconds, not minutes, before returning.
                    Thread.Sleep(miny);
                    return;
                }
                catch
                { return; }
                finally
                { verificandoAccionesMonopuesto = false; }
            }
        }

        /// <summary>
        /// Every workstation runs the actions itself here; no ThreadConcurrente record is created
        /// or checked.
        /// </summary>
        private static void verificarAccionesMultipuestoThread()
        {
            if (!verificandoAccionesMultipuesto)
            {
                verificandoAccionesMultipuesto = true;
                try
                {
                    int minuto = 0;
                    DeltaAccionesRemotas deltaAccionesRemotas = new DeltaAccionesRemotas();
                    try { deltaAccionesRemotas.RevisarTareas(true); }
                    catch { }  // por ejemplo si no puede abrir el pdf porque lo está rellenando.
                    // Sleeping 0 ms only yields the rest of the thread's time slice.
                    Thread.Sleep(minuto);
                    return;
                }
                catch
                { return; }
                finally
                { 
                    verificandoAccionesMultipuesto = false;
                    // When configured, the thread is ended after the guard flag is reset, so the
                    // next scheduled call can start a new run.
                    if (Configuracion.AbortarThreadsFinalizados)
                    {
                        Thread.CurrentThread.Abort();
                    }
                }
            }
        }
    }
}
