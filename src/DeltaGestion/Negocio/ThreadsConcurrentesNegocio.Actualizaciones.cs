/*
 * Runs one update check for this machine, guarded by the static verificandoUpdates flag so that a
 * call made while another is still running does nothing. It loads this machine's concurrency task
 * rows from the data store, then takes one of two paths. If there are none, it saves a new task,
 * waits a random delay and checks threadsActivos and the other in-process rows. It then cancels
 * itself, or checks for the library file and, if that file is missing, runs the updater and
 * reports the result to the web service. If rows already exist, any row that is too old is
 * cancelled. Either way it ends with a wait based on minutos and clears the flag in finally.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using DeltaGestion.Objetos;
using DeltaGestion.Misc;

namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        /// <summary>
        /// Returns nothing; every result is a saved task state, a log line, a web service report or
        /// the ActualizacionPendiente setting. Exceptions are caught and dropped, so a failed step
        /// just ends this run.
        /// </summary>
        private static void verificarUpdatesThread()
        {
            // The flag is cleared in finally, so every exit (the early return after a cancelled
            // wait, a caught exception or a normal finish) allows the next call to run.
            if (!ThreadsConcurrentesNegocio.verificandoUpdates)
            {
                ThreadsConcurrentesNegocio.verificandoUpdates = true;
                try
                {
                    Configuracion.GrabarLogSistema("Verificando updates", Sistema.LogDebug);

                    // Starts as the configured value and is set to 0 by several branches below;
                    // whatever is left is used for the final wait.
                    int minutos = Sistema.TiempoActualizacionUpdates;

                    // Makes sure the temporary and log folders exist; the returned DirectoryInfo
                    // values are not used.
                    if (!Directory.Exists(Configuracion.CarpetaTemporal)) { DirectoryInfo dir = Directory.CreateDirectory(Configuracion.CarpetaTemporal); }
                    if (!Directory.Exists(Configuracion.CarpetaLog)) { DirectoryInfo dir = Directory.CreateDirectory(Configuracion.CarpetaLog); }

                    string maquina = Configuracion.NombreMaquina;

                    Configuracion.GrabarLogSistema("Cancelando threads anteriores", Sistema.LogDebug);
                    // Rows in both EnProceso and Finalizada state for this machine are merged into
                    // one list. Only an empty list leads to creating a new task; otherwise the
                    // list is checked for rows that are too old.
                    List<ThreadConcurrente> tareas_cargadas = ThreadsConcurrentesNegocio.CargarConcurrentes(CargarConcurrentePor.Cancelar_Maquina, ThreadConcurrente.EstadoTarea.EnProceso, maquina, Sistema.ActiveDataAccessGetter);
                    tareas_cargadas.AddRange(ThreadsConcurrentesNegocio.CargarConcurrentes(CargarConcurrentePor.Cancelar_Maquina, ThreadConcurrente.EstadoTarea.Finalizada, maquina, Sistema.ActiveDataAccessGetter));

                    if (tareas_cargadas.Count == 0)
                    {
                        Configuracion.GrabarLogSistema("Agregando una tarea a la lista", Sistema.LogDebug);
                        // The new task is created as EnProceso, with both Tarea and Iniciador set
                        // to the machine name. That is the same state and machine the later
                        // duplicate check queries, so this row counts itself there.
                        ThreadConcurrente tarea_curr = new ThreadConcurrente(ThreadConcurrente.EstadoTarea.EnProceso);
                        tarea_curr.Fecha = DateTime.Now;
                        tarea_curr.Tarea = maquina;
                        tarea_curr.Iniciador = Configuracion.NombreMaquina;
                        Configuracion.GrabarLogSistema("El estado inicial se es el de la tarea Pendiente", Sistema.LogDebug);
                        // A return value greater than 0 is taken as a successful save; anything
                        // else only logs and skips the whole wait-and-update path.
                        if(ThreadsConcurrentesNegocio.GuardarThreadConcurrente(tarea_curr) > 0)
                        {
                            Configuracion.GrabarLogSistema("La tarea fue guardada con éxito. Id: " + tarea_curr.Id.ToString(), Sistema.LogDebug);

                            Configuracion.GrabarLogSistema("Se agrega un tiempo de espera para la ejecuación de tareas concurrentes", Sistema.LogDebug);

                            // Random delay: Next's upper bound is exclusive, so minuto_r is 0 to 2
                            // and segundo_r is 0 to 28. For example, 2 and 15 give intervalo =
                            // 2*60 + 15 = 135, and the total ranges from 0 to 148.
                            Random rnd = new Random();
                            // generamos el número de minuto
                            int minuto_r = rnd.Next(0, 3);
                            // generamos el número de segundo
                            int segundo_r = rnd.Next(0, 29);
                            // generamos el número final y la convertimos en segundo
                            int intervalo = (minuto_r * 60) + segundo_r;

                            // intervalo / 60 is integer division, done before the conversion to
                            // decimal. With intervalo 135 this gives 2, so the logged value is 2.
                            decimal minutos_intervalo = System.Math.Round(Convert.ToDecimal(intervalo / 60), 2);
                            string message_tiempo = "Este retraso de " + minutos_intervalo.ToString() + " aprox. sirve para ponernos en sincronía";

                            Configuracion.GrabarLogSistema(message_tiempo, Sistema.LogDebug);
                            // se hace el cambio de la verificación del threads, para que se excluya el modo de apagado o de 
                            // de standby, para evitar que el thread se interrumpa en futuros cambios.
                            no_interrumpir_inclusive_en_modo_sleep = true;
                            Thread.Sleep(intervalo);

                            // no_interrumpir_inclusive_en_modo_sleep is true only for the duration
                            // of the wait and is reset to false on both outcomes. If
                            // threadsActivos was switched off meanwhile, the task is saved as
                            // Cancelada and the method returns early.
                            if (!threadsActivos)
                            {
                                Configuracion.GrabarLogSistema("Se canceló poder realizar la tarea en de concurrencia! ", Sistema.LogDebug);
                                tarea_curr.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                int guardado_concurrente = ThreadsConcurrentesNegocio.GuardarThreadConcurrente(tarea_curr);
                                // aclaro que no se debe interrumpir.
                                no_interrumpir_inclusive_en_modo_sleep = false;
                                return;
                            }
                            else
                            {
                                // no se debe interrumpir.
                                no_interrumpir_inclusive_en_modo_sleep = false;
                                // verifico si la tarea ya esta en otro proceso
                                Configuracion.GrabarLogSistema("confirmando que no se haya realizado ya la transacción !", Sistema.LogDebug);
                                // verifico que no haya maquinas en la actualidad iniciadas.
                                if (ThreadsConcurrentesNegocio.CargarConcurrentes(CargarConcurrentePor.Cancelar_Maquina, ThreadConcurrente.EstadoTarea.EnProceso, maquina, Sistema.ActiveDataAccessGetter).Count > 1)
                                {                                   
                                    // Another Iniciado task appeared for this machine during the
                                    // wait (the count includes this task itself). This task yields
                                    // and is marked Cancelado so that only one runs.
                                    Configuracion.GrabarLogSistema("La transacción concurrente ya se esta realizando, se cancela de esta forma. Id: " + tarea_curr.Id.ToString(), Sistema.LogDebug);
                                    tarea_curr.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                    int guardado_concurrente = ThreadsConcurrentesNegocio.GuardarThreadConcurrente(tarea_curr);
                                    Configuracion.GrabarLogSistema("La tarea fue guardada con éxito. Id: " + tarea_curr.Id.ToString(), Sistema.LogDebug);
                                }
                                else
                                {
                                    // dejo en estado iniciado
                                    Configuracion.GrabarLogSistema("Se inicia la tarea  de concurrencia", Sistema.LogDebug);
                                    // The state is set to EnProceso again and saved before the
                                    // file check. The log line that follows reports EnCola as the
                                    // previous state.
                                    tarea_curr.Estado = ThreadConcurrente.EstadoTarea.EnProceso;
                                    Configuracion.GrabarLogSistema(string.Concat(new string[] { "Inversión de Hilo ID: ", tarea_curr.Id.ToString(), " Estado anterior:", ThreadConcurrente.EstadoTarea.EnCola.ToString(), " Estado ID:", tarea_curr.Estado.ToString(), "." }), Sistema.LogDebug);
                                    int guardado_inicio = ThreadsConcurrentesNegocio.GuardarThreadConcurrente(tarea_curr);
                                    Configuracion.GrabarLogSistema("La tarea de concurrencia quedó iniciada. Id: " + tarea_curr.Id.ToString(), Sistema.LogDebug);
                                    // Whether this file exists in the system folder decides
                                    // between the two branches below.
                                    string carpetaSistema = Path.Combine(Configuracion.CarpetaSistema, "APIMELI.dll");
                                    if (File.Exists(carpetaSistema))
                                    {
                                        Configuracion.GrabarLogSistema("Preparandose para descargar la actualización!", Sistema.LogDebug);
                                        Configuracion.GrabarLogSistema("Preparados para hacer las tareas de concurrencia", Sistema.LogDebug);
                                        // The file is present, so no update runs: the task is
                                        // moved to EnCola and minutos is set to 0, which leaves no
                                        // wait at the end.
                                        tarea_curr.Estado = ThreadConcurrente.EstadoTarea.EnCola;
                                        int guardado_concurrente = ThreadsConcurrentesNegocio.GuardarThreadConcurrente(tarea_curr);
                                        minutos = 0;
                                    }
                                    else
                                    {
                                        Configuracion.GrabarLogSistema("fallo la inicialización y no artualizo nada", Sistema.LogDebug);
                                        // The file is missing. A CANCELAR_THREAD activity is
                                        // reported with a null body, then the automatic updater is
                                        // created and loaded.
                                        DeltaWebService.RegistrarActividad(
                                            URLs.ACTUALIZACIONES, // URL destino.
                                            URLs.CANCELAR_THREAD, // Permiso del metodo.
                                            null, // Cuerpo echo
                                            true, // resultado
                                            0, // error
                                            Sistema.ActiveDataAccessGetter
                                            );
                                        DeltaActualizador actualizador = new DeltaActualizador();
                                        actualizador.Load();
                                        Configuracion.GrabarLogSistema("Se llama al actualizador automático", Sistema.LogDebug);

                                        Configuracion.GrabarLogSistema("Se guarda el nuevo estado de las tareas por concurrencia", Sistema.LogDebug);
                                        // The task is saved as Cancelada after the updater call,
                                        // whatever the updater did. The result is then judged only
                                        // by checking the file again.
                                        tarea_curr.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                        int guardado_concurrente = ThreadsConcurrentesNegocio.GuardarThreadConcurrente(tarea_curr);

                                        // verificamos si se actualizó la librería de la WebService
                                        if (File.Exists(carpetaSistema))
                                        {
                                            // The file now exists. Two activities are reported,
                                            // ActualizacionPendiente is set and minutos is set to
                                            // 0.
                                            Configuracion.GrabarLogSistema("Fallo la inicialización y no artualizo nada en el FALLBACK 1", Sistema.LogDebug);
                                            DeltaWebService.RegistrarActividad(
                                                URLs.ACTUALIZACIONES, // URL destino.
                                                URLs.ACTUALIZACIONES, // Permiso del metodo.
                                                "Funcionó fallback 1", // Cuerpo echo
                                                true, // resultado
                                                0, // error
                                                Sistema.ActiveDataAccessGetter
                                            );
                                            DeltaWebService.RegistrarActividad(
                                                URLs.ACTUALIZACIONES, // URL destino.
                                                URLs.CANCELAR_THREAD, // Permiso del metodo.
                                                null, // Cuerpo echo
                                                true, // resultado
                                                0, // error
                                                Sistema.ActiveDataAccessGetter
                                            );
                                            Configuracion.ActualizacionPendiente = true;
                                            minutos = 0;
                                        }
                                        else
                                        {
                                            // The file is still missing after the updater: only a
                                            // "fallo" activity is reported, and minutos keeps its
                                            // configured value.
                                            Configuracion.GrabarLogSistema("Fallo la inicialización y no artualizo nada en el FALLBACK 2", Sistema.LogDebug);
                                            DeltaWebService.RegistrarActividad(
                                                URLs.ACTUALIZACIONES, // URL destino.
                                                URLs.ACTUALIZACIONES, // Permiso del metodo.
                                                "fallo", // Cuerpo echo
                                                true, // resultado
                                                0, // error
                                                Sistema.ActiveDataAccessGetter
                                            );
                                        }
                                    }
                                }
                            }

                        }
                        else
                        {
                            // Saving the new task failed, so nothing else happens. The final wait
                            // uses the configured minutos.
                            Configuracion.GrabarLogSistema("No se agregó la tarea por concurrencia al sistema. ", Sistema.LogDebug);
                        }
                    }
                    else
                    {
                        Configuracion.GrabarLogSistema("La cantidad de threads cargados es: " + tareas_cargadas.Count.ToString(), Sistema.LogDebug);
                        foreach (ThreadConcurrente item in tareas_cargadas)
                        {
                            Configuracion.GrabarLogSistema("Validando cada una de las task! id = " + item.Id, Sistema.LogDebug);
                            // The row's age in whole minutes; Convert.ToInt32 rounds to the
                            // nearest integer, with ties going to the even one. For example, 4.5
                            // minutes gives 4 and 5.5 gives 6.
                            int intervalo = Convert.ToInt32((DateTime.Now - item.Fecha).TotalMinutes);
                            Configuracion.GrabarLogSistema(string.Concat(new string[]{ "Transcurrido ID: ", item.Id.ToString(), " Intervalo: ", intervalo.ToString(), " Minutos" }), Sistema.LogDebug);

                            // si alguna de las tasks encolats excede al tiempo de espera fijado se cancela para que se inicie de nuevo
                            if (intervalo >= Sistema.LimiteSegundosEsperaConcurrente)
                            {
                                // The row has reached Sistema.LimiteSegundosEsperaConcurrente. It
                                // is saved as Cancelada so that a later call finds no rows and
                                // creates a fresh task, and minutos is set to 0. For example, a
                                // row 12 minutes old with a limit of 10 is cancelled.
                                Configuracion.GrabarLogSistema("Intervalo alcanzado. Se cancela esta tarea por concurrencia, ID: " + item.Id, Sistema.LogDebug);

                                item.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                int guardado_concurrente = ThreadsConcurrentesNegocio.GuardarThreadConcurrente(item);
                                Configuracion.GrabarLogSistema("Cancelado! La tarea por concurrencia, ID: " + item.Id + " Continua con las otras!", Sistema.LogDebug);
                                minutos = 0;
                            }
                            else
                            {
                                // Rows below the limit are left in their current state and only
                                // logged.
                                Configuracion.GrabarLogSistema(string.Concat(new string[]{ "Inversión de Hilo ID: ", item.Id.ToString(), " Estado ID:", item.Estado.ToString(), "." }), Sistema.LogDebug);
                            }
                        }
                    }

                    // Only the Minutes and Seconds parts of the TimeSpan are shown, so minutos 5
                    // logs "5:0 (mm:ss)", and any whole hours are dropped from the text.
                    TimeSpan tiempo = TimeSpan.FromMinutes(minutos);
                    string tiempoString = tiempo.Minutes.ToString() + ":" + tiempo.Seconds.ToString() + " (mm:ss)";

                    string ejecutar_message = "Se ejeutará el threads para verificar los updates en " + tiempoString;
                    Configuracion.GrabarLogSistema(ejecutar_message, Sistema.LogDebug);
                    // On every branch that set minutos to 0, this wait is zero and the method
                    // finishes at once.
                    Thread.Sleep(minutos);
                }
                catch { }
                finally
                {
                    // Runs on every exit from the try, so a later call can start a new check.
                    ThreadsConcurrentesNegocio.verificandoUpdates = false;
                }
            }
        }


    }
}
