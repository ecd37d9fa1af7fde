/*
 * Two static background routines, each guarded by its own static flag so that a call arriving
 * while a run is in progress does nothing; the flag is cleared in finally, and when
 * Configuracion.AbortarThreadsFinalizados is set the current thread is then aborted. The first
 * loads queued concurrent tasks for this machine, cancels those queued an hour or more, and for
 * tasks returned in any other state with a file path in Parametro_1, marks them finished and
 * uploads that file as a weekly report backup through DeltaFE.GuardarRespaldo. The second saves
 * this terminal's record and refreshes the cached USD factor, updating the main form's status when
 * it changed.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.ws_delta_fe;
using DeltaGestion.Objetos;
using DeltaGestion.GUI;

namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        static void revisarRespaldosInformesSemanalAFIPThread()
        {
            // A run starts only while the flag is clear; the finally block clears it again
            // whatever happens inside.
            if (!revisandoRespaldosInformesSemanalAFIP)
            {
                revisandoRespaldosInformesSemanalAFIP = true;

                try
                {
                    // The machine name serves both as the terminal filter and as the machine
                    // argument for both queries.
                    string TERMINAL_DEFECTO = Configuracion.NombreMaquina;

                    Boolean reprocesar = false;

                    List<ThreadConcurrente> result = CargarConcurrentes(
                        CargarConcurrentePor.Maquina,
                        ThreadConcurrente.EstadoTarea.EnCola,
                        TERMINAL_DEFECTO,
                        Configuracion.NombreMaquina);

                    // reprocesar depends only on this first, per-machine query; the MaquinaTodos
                    // results appended next do not affect it.
                    if (result.Count > 0)
                    {
                        reprocesar = true;
                    }

                    result.AddRange(
                        CargarConcurrentes(
                        CargarConcurrentePor.MaquinaTodos,
                        ThreadConcurrente.EstadoTarea.EnCola,
                        TERMINAL_DEFECTO,
                        Configuracion.NombreMaquina));

                    if (result.Count > 0)
                    {
                        foreach (ThreadConcurrente concurrente in result)
                        {
                            // Each returned task's state is checked again here, and only tasks
                            // still EnCola go through the expiry test.
                            if (concurrente.Estado == ThreadConcurrente.EstadoTarea.EnCola)
                            {
                                TimeSpan diferencia = DateTime.Now - concurrente.Fecha;
                                // The cast truncates toward zero: a task dated 59 minutes ago
                                // gives 0.98 hours, becomes 0 and is kept; one dated 75 minutes
                                // ago gives 1.25, becomes 1 and is cancelled.
                                int horas = (int)(diferencia.TotalHours);
                                if (horas >= 1)
                                {
                                    Configuracion.GrabarLogSistema("Programador de tareas - ID: " + concurrente.Id.ToString() + " - Vence tarea", true);
                                    Configuracion.GrabarLogSistema("Programador de tareas - ID: " + concurrente.Id.ToString() + " - Fin controles - Fecha: " + concurrente.Fecha.ToString("yyyyMMdd") + "  Horas: " + horas.ToString(), true);
                                    Configuracion.GrabarLogSistema("Programador de tareas - ID: " + concurrente.Id.ToString() + " - Cambiar estado a vencido", true);
                                    concurrente.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                    GuardarThreadConcurrente(concurrente);
                                }
                            }
                            else
                            {
                                Configuracion.GrabarLogSistema("Programador de tareas - Tarea ya en proceso ", true);
                                Configuracion.GrabarLogSistema("Programador de tareas - ID: " + concurrente.Id.ToString() + " - Estado: " + concurrente.Estado.ToString(), true);
                                Configuracion.GrabarLogSistema("Programador de tareas - ID: " + concurrente.Id.ToString() + " - Secuencia: " + concurrente.Parametro_1, true);
                                // With no file path there is nothing to upload, so the task is
                                // cancelled instead of finished.
                                if (string.IsNullOrEmpty(concurrente.Parametro_1))
                                {
                                    Configuracion.GrabarLogSistema("Programador de tareas - ID: " + concurrente.Id.ToString() + " - Cambiar estado a vencido", true);
                                    concurrente.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                    GuardarThreadConcurrente(concurrente);
                                }
                                else
                                {
                                    Configuracion.GrabarLogSistema("Programador de tareas - ID: " + concurrente.Id.ToString() + " - Cambiar estado a finalizado.", true);
                                    // The task is persisted as Finalizada before the upload, so
                                    // its saved state does not wait on the send outcome.
                                    concurrente.Estado = ThreadConcurrente.EstadoTarea.Finalizada;
                                    GuardarThreadConcurrente(concurrente);

                                    // The backup is built from the file path, tagged with the
                                    // configured CUIT, a fixed product name, the weekly report
                                    // type and Configuracion.FechaActual.
                                    RespaldoDelta respaldo = new RespaldoDelta(concurrente.Parametro_1);
                                    respaldo.Cuit = Configuracion.Parametros.Cuit;
                                    respaldo.Producto = "Delta";
                                    respaldo.Tipo = RespaldoDelta.TipoRespaldo.InformeSemanal;
                                    respaldo.fecha = Configuracion.FechaActual;

                                    Configuracion.GrabarLogSistema("Programador de tareas - ID: " + concurrente.Id.ToString() + " - Enviar respaldo", true);

                                    // If GuardarRespaldo throws, the exception is logged and this
                                    // default-constructed response is the one checked below.
                                    DeltaRespuesta respuesta = new DeltaRespuesta();
                                    try
                                    {
                                        respuesta = DeltaFE.GuardarRespaldo(new ws_delta_fe.DeltaFacturador { cuit = Configuracion.Parametros.Cuit }, respaldo, concurrente.Parametro_1);
                                    }
                                    catch (Exception error)
                                    {
                                        Configuracion.GrabarLogSistema(error.ToString(), true);
                                    }

                                    if (respuesta != null)
                                    {
                                        // A positive response code takes the failure path: the
                                        // task is saved Finalizada again, the local file is
                                        // deleted and the loop moves to the next task, skipping
                                        // the success messages below.
                                        if (respuesta.respuestaCodigo > 0)
                                        {
                                            Configuracion.GrabarLogSistema("Programador de tareas - Error respuesta Delta - Codigo: " + respuesta.respuestaCodigo.ToString(), true);
                                            Configuracion.GrabarLogSistema("Programador de tareas - ID: " + concurrente.Id.ToString() + " - Informe no pudo enviarse " + concurrente.Parametro_1, true);
                                            concurrente.Estado = ThreadConcurrente.EstadoTarea.Finalizada;
                                            GuardarThreadConcurrente(concurrente);
                                            Configuracion.GrabarLogSistema("Programador de tareas - Finalizacion CITI " + concurrente.Parametro_1, true);
                                            // Whether or not the deletion succeeds, only the log
                                            // message differs; both branches continue the loop.
                                            if (Utils.BorrarArchivo(concurrente.Parametro_1))
                                            {
                                                Configuracion.GrabarLogSistema("Programador de tareas - Borrado " + concurrente.Parametro_1 + " con exito", true);
                                                continue;
                                            }
                                            else
                                            {
                                                Configuracion.GrabarLogSistema("Programador de tareas - No se pudo borrar el archivo ", true);
                                                continue;
                                            }
                                        }

                                    }

                                    // Reached when the response is null or its code is zero or
                                    // less; the file is left on disk in this path.
                                    Configuracion.GrabarLogSistema("Programador de tareas - ID: " + concurrente.Id.ToString() + " - Informe envio correctamente " + concurrente.Parametro_1, true);

                                    Configuracion.GrabarLogSistema("Programador de tareas - Finalizacion CITI", true);

                                    concurrente.Estado = ThreadConcurrente.EstadoTarea.Finalizada;
                                    GuardarThreadConcurrente(concurrente);

                                    Configuracion.GrabarLogSistema("Programador de tareas - ", true);
                                }

                            }
                        }
                    }

                    // reprocesar only produces this log entry; nothing else in the method reads
                    // it.
                    if (reprocesar)
                    {
                        Configuracion.GrabarLogSistema("Programador de tareas - Hay tareas para revisar, pasando a modo acelerado.", true);
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Clearing the flag before any abort lets the next call start a new run.
                    revisandoRespaldosInformesSemanalAFIP = false;
                    if (Configuracion.AbortarThreadsFinalizados)
                    {
                        // Runs only when the configuration asks for it, after the flag has been
                        // cleared.
                        Thread.CurrentThread.Abort();
                    }
                }
            }

        }



        static void actualizarEstadoTerminalThread()
        {

            // Same single-entry guard as the backup routine, using its own flag.
            if (!actualizandoEstadoTerminal)
            {
                actualizandoEstadoTerminal = true;
                try
                {
                    // The terminal is keyed by Configuracion.IdentificadorSistema; the user falls
                    // back to id 1 when there is no active user or its id is zero or negative.
                    Terminal terminal = new Terminal(Configuracion.IdentificadorSistema);

                    if ((Configuracion.UsuarioActivo != null) && (Configuracion.UsuarioActivo.Id > 0))
                    {
                        terminal.Id_usuario_sistema = Configuracion.UsuarioActivo.Id;
                    }
                    else
                    {
                        terminal.Id_usuario_sistema = 1;
                    }

                    terminal.Nombre_red = Configuracion.NombreMaquina;

                    // The terminal is saved before the currency check, so an exception here skips
                    // the currency step through the empty catch.
                    TerminalNegocio.GuardarTerminal(terminal);

                    // verficar factor moneda extranjera

                    if (DatosGenerales.monedas != null)
                    {
                        // The stored code is upper-cased before comparing, so "usd" or "Usd" match
                        // as well; only the first match is used.
                        Moneda moneda = DatosGenerales.monedas.Where(m => m.Codigo.ToUpper() == "USD").FirstOrDefault();

                        if (moneda != null)
                        {
                            // A second instance built from the same Id supplies the factor
                            // compared against the cached one.
                            Moneda nueva = new Moneda(moneda.Id);
                            if (!moneda.Factor.Equals(nueva.Factor))
                            {
                                // Only on a change is the cached factor overwritten and the
                                // DolarOfi status refreshed, showing the new factor in the system
                                // numeric format.
                                moneda.Factor = nueva.Factor;

                                DatosGenerales.mainPrincipal.ActualizarEstado(frmMain.EstadoServicio_Nombre.DolarOfi,
                                    frmMain.EstadoServicio_Estado.Desconectado,
                                    moneda.Factor.ToString(Configuracion.FormatoNumericoSistema));
                            }
                        }
                    }

                }
                catch
                {

                }
                finally
                {
                    // Cleared before any abort so the next call can run again.
                    actualizandoEstadoTerminal = false;
                    if (Configuracion.AbortarThreadsFinalizados)
                    {
                        Thread.CurrentThread.Abort();
                    }
                }
            }
        }

    }
}
