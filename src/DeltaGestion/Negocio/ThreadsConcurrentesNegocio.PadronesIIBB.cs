/*
 * Runs the IIBB padron check on one machine at a time, using rows in the log database as a shared
 * claim keyed by the task name. When no EnProceso or Finalizada row exists, the method inserts its
 * own row, sleeps a few random seconds and then re-reads the EnProceso rows. When none has
 * appeared, it marks its row EnProceso, deletes unused padrones and, if that succeeds, counts two
 * record sets for every agent province and reports each count with its duration. When rows already
 * exist, only the first is examined: an expired one is cancelled so a later pass can start, and a
 * current one is passed to TareasProgramadasThreadService.ejecutarHiloManualmente. The static
 * verificandoPadrones flag skips the body while it is set, and every exception is swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

using DeltaGestion.GUI;
using DeltaGestion.Objetos;
using DeltaGestion.Objetos.AFIP;

using System.Data;

namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        /// <summary>
        /// Takes no input and returns nothing; its results show only in the log lines, the rows
        /// saved by GuardarThreadConcurrente and the activity reports sent to DeltaWebService.
        /// </summary>
        private static void verificarPadronesIIBBThread() 
        {
            // The flag is shared with any other caller in the process; it is set before the try
            // and cleared in the finally, so it resets on every exit path, including the early
            // return and any swallowed exception.
            if (!verificandoPadrones) 
            {
                verificandoPadrones = true;
                try
                {
                    // With no province flagged Es_agente there is nothing to check, so the whole
                    // routine, including its database rows, is skipped.
                    if (DatosGenerales.provincias.Where(p => p.Es_agente).FirstOrDefault() != null)
                    {
                        Configuracion.GrabarLogSistema(" ___________ Thread padrones [" + Configuracion.NombreMaquina + "] inicia:[" + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss") + "]", Configuracion.modoDesarrollo);
                        // This task name is the key that ties the rows in the log database to this
                        // routine; every load and log below uses it.
                        string tarea = antiActividadPadronesIIBB;
                        Configuracion.GrabarLogSistema("Tarea [" + tarea + "]", Configuracion.modoDesarrollo);

                        // Obtener tareas antiguas o finalizadas
                        List<ThreadConcurrente> concurrentes = CargarConcurrentes(CargarConcurrentePor.Tarea, ThreadConcurrente.EstadoTarea.EnProceso, tarea, DatosGenerales.SqlLogConnectionStringBuilder);
                        // EnProceso rows are added first and Finalizada rows after them, so the
                        // single row examined in the loop further down is an EnProceso row
                        // whenever one exists. A recent Finalizada row also counts, so it blocks a
                        // new start the same way.
                        concurrentes.AddRange(CargarConcurrentes(CargarConcurrentePor.Tarea, ThreadConcurrente.EstadoTarea.Finalizada, tarea, DatosGenerales.SqlLogConnectionStringBuilder));

                        // Verifico si existe registro para PadronesIIBBThread, si no hay lo creo
                        if (concurrentes.Count == 0)
                        {
                            Configuracion.GrabarLogSistema("Tarea [" + tarea + "] nadie actualmente la ejecuta. Se procede a iniciarla", Configuracion.modoDesarrollo);

                            // The row starts as EnCola while it asks for access and moves to
                            // EnProceso below, or to Cancelada when threads were switched off
                            // during the random wait.
                            ThreadConcurrente concurrente = new ThreadConcurrente(ThreadConcurrente.EstadoTarea.EnCola);
                            concurrente.Fecha = DateTime.Now;
                            concurrente.Tarea = tarea;
                            concurrente.Iniciador = Configuracion.NombreMaquina;

                            Configuracion.GrabarLogSistema("Tarea [" + tarea + "] solicita acceso.", Configuracion.modoDesarrollo);


                            // A return of zero or less is treated as a failed insert, and the
                            // routine stops after logging; no wait or task run happens.
                            if (GuardarThreadConcurrente(concurrente) > 0)
                            {
                                Configuracion.GrabarLogSistema("Tarea [" + tarea + "]: " + "Registro guardardo en la base de datos del log [" + concurrente.Id + "] para uso general dentro de la rutina", Configuracion.modoDesarrollo);
                                Configuracion.GrabarLogSistema("Tarea [" + tarea + "]: " + "Generando rutina de descanso entre 3 y 12 segundos", Configuracion.modoDesarrollo);

                                Random random = new Random();
                                int min = random.Next(3, 12);
                                int max = random.Next(3, 12);
                                // Random.Next(3, 12) returns 3 to 11, so the first value gives
                                // whole seconds and the second only adds milliseconds. For
                                // example, min 5 and max 7 give ms = 5 * 1000 + 7 = 5007.
                                int ms = min * 1000 + max;
                                // Used only in the log text: 5007 / 1000 = 5.007, rounded to one
                                // decimal gives 5.0.
                                double acorto = Math.Round(Convert.ToDouble(ms) / Convert.ToDouble(1000), 1);

                                Configuracion.GrabarLogSistema("Tarea [" + tarea + "]: " + "Espero : " + acorto.ToString() + " segundos", Configuracion.modoDesarrollo);
                                // The random pause spreads out machines that inserted their rows
                                // at nearly the same time, so the re-check below can see rows
                                // written by others during the wait.
                                System.Threading.Thread.Sleep(ms);

                                // Threads were switched off during the wait: the row is closed as
                                // Cancelada so it does not block other machines, and nothing runs.
                                if (!threadsActivos)
                                {
                                    Configuracion.GrabarLogSistema("Tarea [" + tarea + "]: " + "Acceso concedido no existe Activa. Se procede a la ejecucion de la tarea", Configuracion.modoDesarrollo);
                                    concurrente.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                    int x = GuardarThreadConcurrente(concurrente);

                                    return;
                                }
                                else
                                {
                                    Configuracion.GrabarLogSistema("Tarea [" + tarea + "]: " + "Acceso concedido existe una concurrente Activa", Configuracion.modoDesarrollo);
                                    // This row is still EnCola at this point, so only EnProceso
                                    // rows saved by other callers are counted.
                                    if (CargarConcurrentes(CargarConcurrentePor.Tarea, ThreadConcurrente.EstadoTarea.EnProceso, tarea, DatosGenerales.SqlLogConnectionStringBuilder).Count > 0)
                                    {
                                        Configuracion.GrabarLogSistema("Tarea [" + tarea + "]: concurrente [" + concurrente.Id + "]. " + "Nadie actualmente la ejecuta. La inicia", Configuracion.modoDesarrollo);
                                        concurrente.Estado = ThreadConcurrente.EstadoTarea.EnProceso;
                                        int x = GuardarThreadConcurrente(concurrente);
                                        string[] textos = { "Tarea [", tarea, "]: concurrente [", concurrente.Id.ToString(), "] lo inicia" };
                                        Configuracion.GrabarLogSistema(string.Concat(textos), Configuracion.modoDesarrollo);

                                        verificarPadronesIIBBThread();

                                    }
                                    else
                                    {
                                        Configuracion.GrabarLogSistema("Tarea: [" + tarea + "]. Verifica la activa es antigua y fue cerrada. Pongo la actual en espera para commit", Configuracion.modoDesarrollo);

                                        // No other EnProceso row appeared during the wait, so this
                                        // row claims the task before any work starts.
                                        concurrente.Estado = ThreadConcurrente.EstadoTarea.EnProceso;
                                        string[] esperaCommit = { "Tarea [", tarea, "]: Estado de la tarea Concurrente Id[", concurrente.Id.ToString(), "]= ", ThreadConcurrente.EstadoTarea.EnProceso.ToString(), " Actualizando...", concurrente.Estado.ToString(), " Id:", concurrente.Id.ToString() };
                                        Configuracion.GrabarLogSistema(string.Concat(esperaCommit), Configuracion.modoDesarrollo);
                                        int x = GuardarThreadConcurrente(concurrente);


                                        string[] finalizar = { "Tarea [", tarea, "]", ". Ejecuto la tarea ", tarea };
                                        Configuracion.GrabarLogSistema(string.Concat(finalizar), Configuracion.modoDesarrollo);

                                        #region Ejecutar la tarea


                                        // The static field is reset on every run, so the counts
                                        // below depend only on this run's cleanup result.
                                        padrones_revisados = false;

                                        // The per-province counts run only when
                                        // EliminarPadronesEnDesuso returns true; a false result
                                        // leaves padrones_revisados false and skips them, but the
                                        // row is still saved below.
                                        if (Objetos.AFIP.PadronIIBBNegocio.EliminarPadronesEnDesuso())
                                            padrones_revisados = true;
                                        
                                        // The state is already EnProceso, so this second save
                                        // writes the same state again after the cleanup call.
                                        concurrente.Estado = ThreadConcurrente.EstadoTarea.EnProceso;
                                        int id = GuardarThreadConcurrente(concurrente);

                                        if (padrones_revisados)
                                        {

                                            // The filter on Es_agente is repeated here because the
                                            // list holds every province, not only the ones that
                                            // passed the check at the start.
                                            foreach (Provincia provincia in DatosGenerales.provincias)
                                            {
                                                if (provincia.Es_agente)
                                                {
                                                    // Each count has its own empty catch, so a failure
                                                    // in one routine or province skips only that report
                                                    // and the loop goes on with the next.
                                                    try
                                                    {
                                                        DateTime fecha_inicio = DateTime.Now;
                                                        // The duration is the wall-clock time of this count
                                                        // alone, sent in seconds inside the text together
                                                        // with the number of records.
                                                        int registros = PadronIIBBNegocio.ContarRegistrosPadron("TraerRegistros", provincia);
                                                        TimeSpan duracion = DateTime.Now - fecha_inicio;
                                                        DeltaWebService.RegistrarActividad("Verificacion Padrones IIBB", string.Concat("Provincia: ", provincia.Nombre, ". Rutina: TraerRegistros. Duracion: ", duracion.TotalSeconds.ToString()), Configuracion.modoDesarrollo, registros);
                                                    }
                                                    catch { }

                                                    // Same measure and report as above, for the
                                                    // TraerRegistrosRecientes routine.
                                                    try
                                                    {
                                                        DateTime fecha_inicio = DateTime.Now;
                                                        int registros = PadronIIBBNegocio.ContarRegistrosPadron("TraerRegistrosRecientes", provincia);
                                                        TimeSpan duracion = DateTime.Now - fecha_inicio;
                                                        DeltaWebService.RegistrarActividad("Verificacion Padrones IIBB", string.Concat("Provincia: ", provincia.Nombre, ". Rutina: TraerRegistrosRecientes. Duracion: ", duracion.TotalSeconds.ToString()), Configuracion.modoDesarrollo, registros);
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }

                                        #endregion


                                    }

                                }


                            }
                            else
                            {
                                // Only logs; no row exists to clean up because the insert did not
                                // succeed.
                                Configuracion.GrabarLogSistema("PadronIIBB: No se obtuvo ID Concurrente saliendo de la rutina. Hay problemas en la BD SQL o de acceso a la Red", Configuracion.modoDesarrollo);
                            }
                        }

                        else
                        {
                            Configuracion.GrabarLogSistema("Tarea: [" + tarea + "]. Nadie ejecutará el inicio", Configuracion.modoDesarrollo);

                            string[] actuales = { "Ids de la tarea ", tarea, ": ", concurrentes.Count.ToString() };
                            Configuracion.GrabarLogSistema(string.Concat(actuales), Configuracion.modoDesarrollo);

                            // The loop body ends with a break, so at most the first row of the
                            // list is evaluated, whatever the count logged above.
                            foreach (ThreadConcurrente concurrente_loop in concurrentes)
                            {
                                string[] pretareas = { "Tarea [", tarea, "]. Pre-tarea Activa o finalizada mantendrá. Concurrente actual por evaluar" };
                                Configuracion.GrabarLogSistema(string.Concat(pretareas), Configuracion.modoDesarrollo);

                                string[] textos = { "Tarea [", tarea, "] y es la actual [", concurrente_loop.Id.ToString(), "]" };
                                Configuracion.GrabarLogSistema(string.Concat(textos), Configuracion.modoDesarrollo);

                                int tiempo;
                                // Convert.ToInt32 rounds the minutes to the nearest whole number,
                                // so 14.6 minutes becomes 15 and already counts as expired.
                                tiempo = Convert.ToInt32((DateTime.Now - concurrente_loop.Fecha).TotalMinutes);

                                Configuracion.GrabarLogSistema("Tarea [" + tarea + "], Tiempo transcurrido: " + tiempo.ToString() + " minutos", Configuracion.modoDesarrollo);
                                // A row counts as expired at 15 minutes or more. A negative age,
                                // from a row dated in the future relative to this machine's clock,
                                // is also treated as expired, so such a row cannot block the task
                                // forever.
                                if (tiempo >= 15 || tiempo < 0)
                                {
                                    string[] vencido = { "Tarea [", tarea, "]. Tiempo vencido de la concurrente actual [", concurrente_loop.Id.ToString(), "]. Tiempo transcurido ", tiempo.ToString(), " minutos" };
                                    Configuracion.GrabarLogSistema(string.Concat(vencido), Configuracion.modoDesarrollo);
                                    // The stale (expired) row is marked Cancelada and saved. The task is not
                                    // run in this pass.
                                    concurrente_loop.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                    int x = GuardarThreadConcurrente(concurrente_loop);
                                    string[] reiniciar = { "Tarea [", tarea, "]. Reinicio la rutina [", tarea, "] con los valores de la concurrente [", concurrente_loop.Id.ToString(), "]" };
                                    Configuracion.GrabarLogSistema(string.Concat(reiniciar), Configuracion.modoDesarrollo);
                                }
                                else
                                {
                                    string[] actual = { "Tarea [", tarea, "]. No desencadenará reinicio. Registro de la concurrente no se ha vencido [", concurrente_loop.Id.ToString(), "]" };
                                    Configuracion.GrabarLogSistema(string.Concat(actual), Configuracion.modoDesarrollo);
                                    Configuracion.GrabarLogSistema("Hay una " + tarea + " vigente", Configuracion.modoDesarrollo);
                                    // The row is recent, so this pass does no work itself and
                                    // hands the task to ejecutarHiloManualmente.
                                    TareasProgramadasThreadService.ejecutarHiloManualmente(TareasProgramadasThreadService.tareas.verificarPadronesIIBBThread);
                                }
                                break;
                            }

                        }
                    }
                }
                catch 
                {
                }
                finally 
                { 
                    // Clearing the flag here lets the next call run the routine again, whether
                    // this pass ran the task, cancelled a row, returned early or hit an error.
                    verificandoPadrones = false; 
                }
            }
        }
    }
}
