/*
 * Runs the automatic system backup, coordinated through task records saved with
 * GuardarThreadConcurrente and read back with CargarConcurrentes. Once the last backup date is
 * before the current date, it looks for backup tasks still queued or in process. If there are
 * none, it saves a new queued task and waits a random 30 to 35 minutes. If the thread is still
 * active and no other queued task appeared, it writes a local backup file into a random temporary
 * folder, sends it to the remote service, records the new backup date and marks the task
 * Finalizada or Error. If pending tasks already exist, it cancels those an hour old or more and
 * deletes their temporary files, while a static flag keeps a second call from starting while one
 * is running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Threading;

namespace DeltaGestion.Negocio
{

    public partial class ThreadsConcurrentesNegocio
    {

        /// <summary>
        /// Takes nothing and returns nothing. Its results are task records, the saved last-backup
        /// parameter, files created and deleted, and log lines.
        /// </summary>
        private static void revisarRespaldosSistemaThread()
        {
            #region revisarRespaldosSistemaThread();
            // Static flag shared by every call. A call that finds it set returns at once, and the
            // finally block resets it on the way out, so a later call can run again.
            if (revisandoRespaldosSistema) { return; }
            revisandoRespaldosSistema = true;
            try
            {
                // The current date comes from Configuracion, and the backup file name and the
                // stored backup date reuse it. Task timestamps and the file's time part use the
                // clock through DateTime.Now instead.
                DateTime fecha_actual = Configuracion.FechaActual;
                DateTime fecha_ultimo_respaldo = DeltaGestionNegocio.Respaldos.fechaUltimoRespaldo();
                // This random source is used only to pick the length of the wait before the
                // backup.
                System.Random random = Utils.GetRandom();

                // A backup runs only when the last recorded backup is strictly earlier than the
                // current date. When none exists, fecha_ultimo_respaldo is DateTime.MinValue (see the
                // check below), so the comparison is always true and a backup is attempted.
                if (fecha_ultimo_respaldo < fecha_actual)
                {
                    Configuracion.GrabarLogSistema("se cumplió la fecha para hacer un respaldo automático del sistema", Configuracion.LogLowLevel);

                    // The temporary folder must exist because the backup's own random subfolder is
                    // created inside it later.
                    if (!Directory.Exists(Configuracion.CarpetaTemporal)) { DirectoryInfo di = Directory.CreateDirectory(Configuracion.CarpetaTemporal); }
                    if (!Directory.Exists(Configuracion.CarpetaLog)) { DirectoryInfo di = Directory.CreateDirectory(Configuracion.CarpetaLog); }

                    // Parameters are reloaded here, before Parametros.Cuit is read for the file
                    // name and for the remote call.
                    Configuracion.CargarParametros(false, false, false);
                    // MinValue is read as "no backup recorded"; it changes only which message is
                    // logged.
                    if (fecha_ultimo_respaldo != DateTime.MinValue) { Configuracion.GrabarLogSistema(string.Format("último respaldo: {0}. fecha actual: {1}", fecha_ultimo_respaldo.ToString("dd/MM/yyyy"), fecha_actual.ToString("dd/MM/yyyy")), false); } else { Configuracion.GrabarLogSistema("no hay registros de respaldos anteriores", false); }

                    Configuracion.GrabarLogSistema("verificando respaldos hasta ahora no realizados", Configuracion.LogLowLevel);

                    // This value is the task name used both to search for and to create backup
                    // task records. It is not used as a folder path.
                    string carpeta_temporal_respaldos = "respaldo_automatico_sistema";

                    // verifica si hay backups que son fechados y no todavía guardados en la base de datos
                    List<ThreadConcurrente> lst = CargarConcurrentes(CargarConcurrentePor.Tarea, ThreadConcurrente.EstadoTarea.EnCola, carpeta_temporal_respaldos, string.Empty);
                    // Queued and in-process tasks are merged into one list, so a single record in
                    // either state sends the run to the stale-task branch instead of starting a
                    // new backup.
                    lst.AddRange(CargarConcurrentes(CargarConcurrentePor.Tarea, ThreadConcurrente.EstadoTarea.EnProceso, carpeta_temporal_respaldos, string.Empty));

                    // Only when no backup task is pending does this run create its own.
                    if (lst.Count == 0)
                    {
                        Configuracion.GrabarLogSistema("no hay respaldos hasta ahora no realizados", Configuracion.LogLowLevel);

                        // grabar nueva tarea a ejecutar

                        ThreadConcurrente tc = new ThreadConcurrente(ThreadConcurrente.EstadoTarea.EnCola);
                        // Fecha is the creation time, and later runs measure a pending task's age
                        // from it for the 60-minute cancel rule.
                        tc.Fecha = DateTime.Now;
                        tc.Tarea = carpeta_temporal_respaldos;
                        tc.Iniciador = Configuracion.NombreMaquina;

                        Configuracion.GrabarLogSistema("grabando nueva tarea", Configuracion.LogLowLevel);
                        // The wait and the backup go ahead only on a positive return from the
                        // save. Otherwise the run logs the failure and ends without a task.
                        if (GuardarThreadConcurrente(tc) > 0)
                        {
                            Configuracion.GrabarLogSistema(string.Format("tarea {0} guardada correctamente", tc.Id), Configuracion.LogLowLevel);
                            Configuracion.GrabarLogSistema("calculando el tiempo de espera antes de ejecutar la tarea", Configuracion.LogLowLevel);

                            #region esperando
                            // The flag is set for the whole wait and cleared again on both paths
                            // that follow it.
                            no_interrumpir_inclusive_en_modo_sleep = true;
                            // The upper bounds of Random.Next are exclusive, giving 1800 to 2099
                            // seconds plus 0 to 999 ms. For example, 1850 and 400 give 1,850,400
                            // ms, about 30.8 minutes.
                            int segundos_aleatorios = random.Next(1800, 2100);
                            int milisegundos_aleatorios = random.Next(0, 1000);
                            int milisegundos_espera = segundos_aleatorios * 1000 + milisegundos_aleatorios;
                            // The division is between integers and happens before the conversion,
                            // so Round has nothing left to round: 1,850,400 / 1000 gives 1850. The
                            // value only feeds the log message.
                            decimal segundos_espera = Math.Round(Convert.ToDecimal(milisegundos_espera / 1000), 0);

                            Configuracion.GrabarLogSistema(string.Format("grabado nueva tarea. se ejecutara en aproximadamente {0} segundos. esperando...", segundos_espera), Configuracion.LogLowLevel);

                            // The random length means runs started at the same moment reach the
                            // task check below at different times.
                            System.Threading.Thread.Sleep(milisegundos_espera);

                            #endregion

                            // threadsActivos is read only after the wait, so a stop requested
                            // during the sleep is noticed here, after the full delay.
                            if (!threadsActivos)
                            {
                                // cancelada por el usuario

                                Configuracion.GrabarLogSistema("tarea cancelada por el usuario", Configuracion.LogLowLevel);
                                // The task is marked Cancelada so later runs do not count it as
                                // pending.
                                tc.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                GuardarThreadConcurrente(tc);

                                no_interrumpir_inclusive_en_modo_sleep = false;

                                // Abort raises ThreadAbortException, which the outer catch handles
                                // and the finally block follows, so the reentry flag is still
                                // cleared.
                                Thread.CurrentThread.Abort();
                                return;
                            }
                            else
                            {
                                no_interrumpir_inclusive_en_modo_sleep = false;

                                Configuracion.GrabarLogSistema("verificando tareas...", Configuracion.LogLowLevel);

                                // Any other task in EnCola found after the wait (the count
                                // includes this run's own task) means this run does not make its
                                // own backup. Its task stays EnCola instead of EnProceso.
                                if (CargarConcurrentes(CargarConcurrentePor.Tarea, ThreadConcurrente.EstadoTarea.EnCola, carpeta_temporal_respaldos, string.Empty).Count > 1)
                                {
                                    Configuracion.GrabarLogSistema(string.Format("no se encontró la tarea '{0}' en la BD. se hace respaldo manua", tc.Id), Configuracion.LogLowLevel);
                                    // The task is written back still queued. A later run treats it
                                    // as pending and cancels it once it is 60 minutes old.
                                    tc.Estado = ThreadConcurrente.EstadoTarea.EnCola;
                                    GuardarThreadConcurrente(tc);
                                    Configuracion.GrabarLogSistema(string.Format("tarea {0} actualizada correctamente", tc.Id), Configuracion.LogLowLevel);
                                }
                                else
                                {
                                    // hace el respaldo manual
                                    Configuracion.GrabarLogSistema("se encontró la tarea en la BD. Se hace el respaldo manual...", Configuracion.LogLowLevel);

                                    // crea nuevo

                                    string carpeta = Utils.CompletarRuta(Configuracion.CarpetaTemporal, Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
                                    // The file name is "Delta_", then the Cuit, the configured
                                    // date as yyyy-MM-dd and the clock time as HHmmss, with a
                                    // .delta extension. It sits inside a subfolder named from the
                                    // first part of Path.GetRandomFileName.
                                    string fechado = Utils.CompletarRuta(carpeta, string.Format("Delta_{0}_{1}_{2}.delta", Configuracion.Parametros.Cuit, Configuracion.FechaActual.ToString("yyyy-MM-dd"), DateTime.Now.ToString("HHmmss")));

                                    tc.Estado = ThreadConcurrente.EstadoTarea.EnProceso;
                                    // The folder and file are stored on the task so a later run
                                    // can delete them if this task is left pending and cancelled
                                    // as stale.
                                    tc.Parametro_1 = carpeta;
                                    tc.Parametro_2 = fechado;

                                    Configuracion.GrabarLogSistema(string.Format("tarea: {0} estado anterior: {1} estado: {2} parametro_1: {3} parametro_2: {4}", tc.Id, ThreadConcurrente.EstadoTarea.EnCola.ToString(), tc.Estado.ToString(), tc.Parametro_1, tc.Parametro_2), Configuracion.LogLowLevel);

                                    // The save happens before the backup starts, so other runs see
                                    // the task as EnProceso while the work runs.
                                    GuardarThreadConcurrente(tc);
                                    Configuracion.GrabarLogSistema(string.Format("actualizando estado de la tarea {0}", tc.Id), Configuracion.LogLowLevel);

                                    if (!Directory.Exists(carpeta))
                                    {
                                        Configuracion.GrabarLogSistema(string.Format("no se encontro la carpeta {0}, creando nueva", carpeta), Configuracion.LogLowLevel);
                                        try
                                        {
                                            DirectoryInfo di = Directory.CreateDirectory(carpeta);
                                        }
                                        catch (Exception ex)
                                        {
                                            Configuracion.GrabarLogSistema(string.Format("error al crear la carpeta. error: {0}", ex.Message), Configuracion.LogLowLevel);
                                        }
                                    }

                                    // The folder is checked again because a failed creation is
                                    // only logged. If there is still no folder, the run takes the
                                    // Error branch below.
                                    if (Directory.Exists(carpeta))
                                    {
                                        Configuracion.GrabarLogSistema("se encontró la carpeta del respaldo", Configuracion.LogLowLevel);

                                        DeltaGestionNegocio.Respaldos r = new DeltaGestionNegocio.Respaldos();

                                        // The flag becomes true only if RealizarRespaldoLocal
                                        // returns without throwing. The file must also exist on
                                        // disk before the backup counts as done.
                                        bool backup_ok = false;
                                        try
                                        {
                                            r.RealizarRespaldoLocal(carpeta, fechado);
                                            backup_ok = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            Configuracion.GrabarLogSistema(string.Format("error en el respaldo. {0}", ex.Message), Configuracion.LogLowLevel);
                                        }

                                        if (backup_ok && File.Exists(fechado))
                                        {
                                            Configuracion.GrabarLogSistema(string.Format("guardado el respaldo realizado {0}", fechado), Configuracion.LogLowLevel);

                                            // Tipo marks the backup as automatic and remote. fecha
                                            // takes the configured current date, which becomes the
                                            // saved last-backup parameter on success.
                                            RespaldoDelta respaldo = new RespaldoDelta(fechado);
                                            respaldo.Cuit = Configuracion.Parametros.Cuit;
                                            respaldo.Producto = "fe";
                                            respaldo.Tipo = RespaldoDelta.TipoRespaldo.RespaldoAutomaticoRemoto;
                                            respaldo.fecha = Configuracion.FechaActual;

                                            Configuracion.GrabarLogSistema("guardando respaldo en la BD", Configuracion.LogLowLevel);

                                            ws_delta_fe.DeltaRespuesta res = null;

                                            try
                                            {
                                                // An exception from the remote save is logged and
                                                // leaves res null, which leads to the Error branch.
                                                res = Objetos.DeltaFE.GuardarRespaldo(new ws_delta_fe.DeltaFacturador() { cuit = Configuracion.Parametros.Cuit }, respaldo, fechado);
                                            }
                                            catch (Exception ex)
                                            {
                                                Configuracion.GrabarLogSistema(ex.Message, Configuracion.LogLowLevel);
                                            }

                                            // A positive respuestaCodigo is the only success test.
                                            // A null response, zero or a negative code all count
                                            // as failure.
                                            if (res != null && res.respuestaCodigo > 0)
                                            {
                                                Configuracion.GrabarLogSistema(string.Format("guardado el respaldo en la BD, codigo: {0}", res.respuestaCodigo), Configuracion.LogLowLevel);

                                                // The parameter is updated and saved with
                                                // GuardarParametros before the task is marked
                                                // Finalizada.
                                                Configuracion.Parametros.Ultimo_respaldo_automatico = respaldo.fecha;
                                                Configuracion.GrabarLogSistema(string.Format("actualizado el parametro de ultimo respaldo remoto: {0}", Configuracion.Parametros.Ultimo_respaldo_automatico.ToString("dd/MM/yyyy")), Configuracion.LogLowLevel);
                                                Configuracion.GuardarParametros();
                                                Configuracion.GrabarLogSistema("parametros actualizados", Configuracion.LogLowLevel);

                                                tc.Estado = ThreadConcurrente.EstadoTarea.Finalizada;
                                                GuardarThreadConcurrente(tc);
                                            }
                                            else
                                            {
                                                // This empty catch keeps a failure while reading the
                                                // response fields from stopping the Error update
                                                // that follows.
                                                try
                                                {
                                                    if (res != null)
                                                    {
                                                        Configuracion.GrabarLogSistema(string.Format("resultado del respaldo. codigo de respuesta: {0} descripcion: {1}. no se guardó el respaldo en remoto", res.respuestaCodigo, res.respuestaTexto), Configuracion.LogLowLevel);
                                                    }
                                                }
                                                catch { }

                                                Configuracion.GrabarLogSistema("el guardado en remoto no concluyó correctamente", Configuracion.LogLowLevel);
                                                tc.Estado = ThreadConcurrente.EstadoTarea.Error;
                                                tc.Log = "el guardado en remoto no concluyó correctamente";
                                                GuardarThreadConcurrente(tc);
                                            }

                                            // Both the success path and the remote-failure path
                                            // reach these lines, so the local file and its folder
                                            // are deleted either way. The one-second pause comes
                                            // first.
                                            System.Threading.Thread.Sleep(1000);
                                            Utils.BorrarArchivo(fechado);
                                            Utils.BorrarCarpeta(carpeta);
                                        }
                                        else
                                        {
                                            // This branch is reached when RealizarRespaldoLocal
                                            // threw or the expected file is missing.
                                            Configuracion.GrabarLogSistema("error en el respaldo", Configuracion.LogLowLevel);
                                            tc.Estado = ThreadConcurrente.EstadoTarea.Error;
                                            // The text stored in tc.Log is fixed. The exception
                                            // message was only written to the log above.
                                            tc.Log = "error al ejecutar el archivo sybase para crear el respaldo";
                                            GuardarThreadConcurrente(tc);
                                            Configuracion.GrabarLogSistema(string.Format("actualizando estado de la tarea {0}", tc.Id), Configuracion.LogLowLevel);
                                        }
                                    }
                                    else
                                    {
                                        Configuracion.GrabarLogSistema("no se pudo crear la carpeta de respaldos provisoria", Configuracion.LogLowLevel);
                                        tc.Estado = ThreadConcurrente.EstadoTarea.Error;
                                        tc.Log = "no se pudo crear la carpeta de respaldos provisoria";
                                        GuardarThreadConcurrente(tc);
                                        Configuracion.GrabarLogSistema(string.Format("actualizando estado de la tarea {0}", tc.Id), Configuracion.LogLowLevel);
                                    }
                                }
                            }
                        }
                        else
                        {
                            Configuracion.GrabarLogSistema("error al guardar la nueva tarea", Configuracion.LogLowLevel);
                        }
                    }
                    else
                    {
                        // Each task in the list is checked by age only, whichever of the two
                        // states it is in.
                        Configuracion.GrabarLogSistema(string.Format("hay {0} respaldos hasta ahora no realizados", lst.Count), Configuracion.LogLowLevel);

                        foreach (ThreadConcurrente t in lst)
                        {
                            Configuracion.GrabarLogSistema(string.Format("respaldo en proceso hasta ahora no terminado {0}", t.Id), Configuracion.LogLowLevel);

                            // The age is rounded to whole minutes with Math.Round's default
                            // round-half-to-even. For example, 59.5 minutes becomes 60 and so is
                            // cancelled.
                            int minutos = (int)Math.Round(DateTime.Now.Subtract(t.Fecha).TotalMinutes, 0);
                            Configuracion.GrabarLogSistema(string.Format("verificando tiempo transcurrido. tarea nro: {0}. tiempo transcurrido desde el reinicio: {1} minutos", t.Id, minutos), Configuracion.LogLowLevel);

                            // Pending tasks 60 minutes old or older are cancelled and their files
                            // removed. Younger ones are left alone so a run still in its 30 to 35
                            // minute wait or making its backup is not disturbed.
                            if (minutos >= 60)
                            {
                                Configuracion.GrabarLogSistema(string.Format("ha trascurrido mucho tiempo a partir de la tarea {0}. se eliminará", t.Id), Configuracion.LogLowLevel);
                                t.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                // The task is saved as Cancelada before its files are cleaned up,
                                // so the record changes even if the deletion fails.
                                GuardarThreadConcurrente(t);

                                Configuracion.GrabarLogSistema(string.Format("intento limpiar la carpeta temporal de respaldos de la tarea {0}", t.Id), Configuracion.LogLowLevel);

                                // A task that never reached EnProceso has no saved paths (queued
                                // tasks created here set neither parameter), so cleanup is skipped
                                // for it.
                                if (!string.IsNullOrWhiteSpace(t.Parametro_1) && !string.IsNullOrWhiteSpace(t.Parametro_2))
                                {
                                    Configuracion.GrabarLogSistema("se grabaron las carpetas temporales", Configuracion.LogLowLevel);

                                    string carpeta = t.Parametro_1;
                                    string nombreCompleto = Utils.CompletarRuta(carpeta, t.Parametro_2);

                                    if (File.Exists(nombreCompleto))
                                    {
                                        Utils.BorrarArchivo(nombreCompleto);
                                    }
                                    else
                                    {
                                        Configuracion.GrabarLogSistema(string.Format("el archivo {0} no existe", nombreCompleto), Configuracion.LogLowLevel);
                                    }

                                    if (Directory.Exists(carpeta))
                                    {
                                        Configuracion.GrabarLogSistema(string.Format("carpeta encontrada: {0}", carpeta), Configuracion.LogLowLevel);

                                        // This removes the random subfolder that held the backup
                                        // file.
                                        Utils.BorrarCarpeta(carpeta);
                                    }
                                    else
                                    {
                                        Configuracion.GrabarLogSistema(string.Format("la carpeta {0} no existe", carpeta), Configuracion.LogLowLevel);
                                    }
                                }
                                else
                                {
                                    Configuracion.GrabarLogSistema("no se grabaron las carpetas temporales. se omite limpieza", Configuracion.LogLowLevel);
                                }
                            }
                            else
                            {
                                Configuracion.GrabarLogSistema(string.Format("no ha trascurrido mucho tiempo a partir de la tarea {0} (estado: {1}). no se elimina", t.Id, t.Estado.ToString()), Configuracion.LogLowLevel);
                            }
                        }
                    }

                    Configuracion.GrabarLogSistema("fin de la revisión de respaldos", Configuracion.LogLowLevel);
                }
            }
            catch (Exception ex)
            {
                // Errors are written only when low-level logging is on. Otherwise the exception is
                // dropped silently.
                if (Configuracion.low_level_log)
                {
                    Configuracion.GrabarLogError(string.Format("revisar respaldos: {0}", ex.Message), false);
                }
            }
            finally
            {
                // The reset happens on every exit from the try, including the early returns and
                // failures.
                revisandoRespaldosSistema = false;
                // When AbortarThreadsFinalizados is set, the thread is aborted after every run,
                // including one that finished normally.
                if (Configuracion.AbortarThreadsFinalizados)
                {
                    Thread.CurrentThread.Abort();
                }
            }
            #endregion
        }


    }
}
