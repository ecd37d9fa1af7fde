/*
 * Coordinates one background synchronization task across workstations through shared
 * ThreadConcurrente records loaded and saved via ThreadsConcurrentesDAO. A pass first loads the
 * task's EnCola and EnProceso records. If there are none, it inserts its own record, sleeps a
 * random delay, checks again, and then either steps aside or marks its record EnProceso, reports
 * to DeltaWebService and saves it as Finalizada. If records exist, any older than ten minutes is
 * set to Cancelada. The static verificandoSincronizacionAPI flag is checked and set on entry and
 * cleared in finally, and GuardarThreadConcurrente picks insert or update by whether Id is
 * positive, so one object must be reused across saves of the same row.
 */
namespace DeltaGestion.Negocio
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Threading;

    using DeltaGestion.DAO;
    using DeltaGestion.Objetos;

    #endregion
    
    public partial class ThreadsConcurrentesNegocio
    {
        /// <summary>
        /// Runs one pass of the protocol and returns nothing; its outcome is visible only in the
        /// stored records and the system log.
        /// </summary>
        private static void verificarSincronizacionAPIThread()
        {
            // While an earlier pass still has the flag set, the call does nothing at all.
            if (!ThreadsConcurrentesNegocio.verificandoSincronizacionAPI)
            {
                ThreadsConcurrentesNegocio.verificandoSincronizacionAPI = true;

                try
                {
                    Configuracion.GrabarLogSistema("Tarea INICIADA: " + "SincronizarContraAPIDelta_sql", false);

                    Int32 minutos = 0;
                    String tarea = "SincronizarContraAPIDelta_sql";

                    Configuracion.GrabarLogSistema("Cargar concurrentes ENCOLADOS", false);

                    // Both EnCola and EnProceso mean the task is taken, so the two loads are
                    // merged and a single Count decides whether this workstation may compete.
                    List<ThreadConcurrente> lista_enColaOtraSesion = CargarConcurrentes(CargarConcurrentePor.TareaEstado,
                                                                                        ThreadConcurrente.EstadoTarea.EnCola,
                                                                                        tarea);

                    List<ThreadConcurrente> lista_enProcesoOtraSesion = CargarConcurrentes(CargarConcurrentePor.TareaEstado,
                                                                                            ThreadConcurrente.EstadoTarea.EnProceso,
                                                                                            tarea);

                    // AddRange mutates the EnCola list, so from here lista_enColaOtraSesion holds
                    // records of both states.
                    lista_enColaOtraSesion.AddRange(lista_enProcesoOtraSesion);

                    ThreadConcurrente negocio;

                    int valor_random, valor_random1, valor_random2;

                    TimeSpan duracion;
                    String str;

                    if (lista_enColaOtraSesion.Count == 0)
                    {
                        Configuracion.GrabarLogSistema("Crear objeto negocio", false);
                        // GuardarThreadConcurrente inserts when Id is not positive and writes the
                        // returned Id back onto negocio, so every later save of this same object
                        // updates that row.
                        negocio = new ThreadConcurrente(ThreadConcurrente.EstadoTarea.Cancelada);
                        negocio.Fecha = DateTime.Now;
                        negocio.Tarea = tarea;
                        // Iniciador stores the machine name, which lets records from different
                        // workstations be told apart.
                        negocio.Iniciador = Configuracion.NombreMaquina;

                        Configuracion.GrabarLogSistema("Guardar concurrente", false);

                        // A result of zero or less means no row Id came back; the pass then only
                        // logs and skips the sync.
                        if (GuardarThreadConcurrente(negocio) > 0)
                        {
                            String str1 = "Thread ID " + negocio.Id.ToString() + "";

                            Configuracion.GrabarLogSistema(str1 + " no hay concurrentes terminando y en proceso, continuar", false);
                            Configuracion.GrabarLogSistema("Crear valor random", false);

                            // Example: valor_random 12 and valor_random1 34 give valor_random2 =
                            // 12034, a sleep of about 12 seconds; Next(0, 60) yields 0 to 59, so
                            // the delay ranges from 0 to 59059 ms.
                            Random rnd = new Random();
                            valor_random = rnd.Next(0, 60);
                            valor_random1 = rnd.Next(0, 60);
                            valor_random2 = valor_random * 1000 + valor_random1;

                            String str2 = "valor_random: ";
                            // The division runs on Int32 before the decimal conversion, so 12034
                            // is logged as 12.
                            Decimal num = Math.Round(Convert.ToDecimal(valor_random2 / 1000), 2);

                            Configuracion.GrabarLogSistema(str2 + num + "", false);

                            // The flag stays set for the whole sleep and is cleared on both paths
                            // that follow it.
                            ThreadsConcurrentesNegocio.no_interrumpir_inclusive_en_modo_sleep = true;

                            // The random delay staggers workstations that found no records at the
                            // same moment, so one that wakes first and saves EnProceso is seen by
                            // the re-check of the others.
                            Thread.Sleep(valor_random2);

                            // If threadsActivos is false after the sleep, the record is saved as
                            // EnCola (still open) and the thread aborts without syncing.
                            if (!ThreadsConcurrentesNegocio.threadsActivos)
                            {
                                Configuracion.GrabarLogSistema("Thread ID " + negocio.Id.ToString() + " sigue vivo luego del sleep", false);

                                // Id is positive by now, so this save updates the existing row
                                // rather than inserting a new one.
                                negocio.Estado = ThreadConcurrente.EstadoTarea.EnCola;
                                Int32 intReturn = GuardarThreadConcurrente(negocio);

                                ThreadsConcurrentesNegocio.no_interrumpir_inclusive_en_modo_sleep = false;
                                // Abort raises ThreadAbortException in this thread; the finally
                                // block below still runs and clears verificandoSincronizacionAPI.
                                Thread.CurrentThread.Abort();
                                return;
                            }

                            ThreadsConcurrentesNegocio.no_interrumpir_inclusive_en_modo_sleep = false;

                            Configuracion.GrabarLogSistema("Cargar concurrentes ENCOLADOS luego del sleep", false);

                            // After the sleep, EnCola and EnProceso records are checked again.
                            // If any exist, this workstation gives way and leaves
                            // its own record as Descartada.
                            if (CargarConcurrentes(CargarConcurrentePor.TareaEstado,
                                                        ThreadConcurrente.EstadoTarea.EnCola,
                                                        tarea).Count > 0 ||
                                CargarConcurrentes(CargarConcurrentePor.TareaEstado,
                                                        ThreadConcurrente.EstadoTarea.EnProceso,
                                                        tarea).Count > 0)
                            {
                                String str3 = "Hay concurrentes terminando o en proceso, marcar como descartado el Thread ID ";

                                Configuracion.GrabarLogSistema(str3 + negocio.Id.ToString(), false);

                                // The record is stored as Cancelada, although the log text calls
                                // it Descartada.
                                negocio.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                Int32 intReturn1 = GuardarThreadConcurrente(negocio);

                                String str4 = "Thread ID " + negocio.Id.ToString() + "";

                                Configuracion.GrabarLogSistema(str4 + " GuardarThreadConcurrente EstadoTarea.Descartada", false);
                            }
                            else
                            {
                                Configuracion.GrabarLogSistema("Marcar concurrente EN PROCESO", false);

                                // The record becomes EnProceso before the web service call, so
                                // workstations checking from now on step aside.
                                negocio.Estado = ThreadConcurrente.EstadoTarea.EnProceso;

                                // Produces a line such as "(negocio.IdThreadConcurrente = 42,
                                // negocio.Estado: EnCola -> EnProceso)".
                                String[] strEstado = new String[7];
                                strEstado[0] = "(negocio.IdThreadConcurrente = ";
                                strEstado[1] = negocio.Id.ToString();
                                strEstado[2] = ", negocio.Estado: ";
                                strEstado[3] = ThreadConcurrente.EstadoTarea.EnCola.ToString();
                                strEstado[4] = " -> ";
                                strEstado[5] = negocio.Estado.ToString();
                                strEstado[6] = ")";

                                Configuracion.GrabarLogSistema(String.Concat(strEstado), false);

                                Int32 intReturn2 = GuardarThreadConcurrente(negocio);

                                String str5 = "Thread ID ";

                                Configuracion.GrabarLogSistema(str5 + negocio.Id.ToString() + " GuardarThreadConcurrente EstadoTarea.EnProceso", false);

                                Configuracion.GrabarLogSistema("Registrar actividad API Delta \"Inicio ejecución " + tarea + " desde Modo2\"", false);

                                // Reports the start of the task to the Delta web service, passing
                                // null, false, 0 and null for the remaining arguments.
                                DeltaWebService.RegistrarActividad("Inicio ejecución " + tarea + " desde Modo2",
                                                    "Iniciando ejecución " + tarea + " ",
                                                    null,
                                                    false,
                                                     0,
                                                     null);

                                Configuracion.GrabarLogSistema("Grabar estado concurrente", false);

                                Configuracion.GrabarLogSistema("SincronizarContraAPIDelta_sql Sincronizacion CLIENTES_CONTACTOS_MENSAJES (1 de 5)", false);

                                // Saving as Finalizada removes the record from the EnCola and
                                // EnProceso loads, freeing the task for the next pass on any
                                // workstation.
                                negocio.Estado = ThreadConcurrente.EstadoTarea.Finalizada;
                                Int32 intReturn3 = GuardarThreadConcurrente(negocio);
                            }
                        }
                        else
                        {
                            Configuracion.GrabarLogSistema("No se pudo guardar el thread", false);
                        }
                    }
                    else
                    {
                        // Other records exist, so this workstation does not run the sync and only
                        // checks each found record for staleness.
                        var num1 = lista_enColaOtraSesion.Count;

                        Configuracion.GrabarLogSistema("Tarea " + tarea + " en cola o proceso. Ya hay " + num1 + " tareas encoladas.", false);

                        foreach (ThreadConcurrente tc in lista_enColaOtraSesion)
                        {
                            Configuracion.GrabarLogSistema("encontrado thread: " + tc.Id + "", false);

                            Int32 min;
                            // Whole minutes since the record's Fecha, rounded; for example 9.6
                            // minutes rounds to 10 and takes the cancel branch.
                            min = (Int32)Math.Round((DateTime.Now - tc.Fecha).TotalMinutes, 0);
                            String[] str6 = new String[5];
                            str6[0] = "Minutos transcurridos en la infinita supercali";
                            str6[1] = tc.Id.ToString();
                            str6[2] = "minwhile:";
                            str6[3] = min.ToString();
                            str6[4] = ".";

                            Configuracion.GrabarLogSistema(String.Concat(str6), false);

                            if (min >= 10)
                            {
                                Configuracion.GrabarLogSistema("Tarea ID " + tc.Id + " Consumio 10 minutos, habria que abrirla de vuelta!", false);

                                // A stale record set to Cancelada no longer counts in the EnCola
                                // and EnProceso loads of a later pass.
                                tc.Estado = ThreadConcurrente.EstadoTarea.Cancelada;
                                Int32 intReturn5 = GuardarThreadConcurrente(tc);

                                Configuracion.GrabarLogSistema("Tarea ID " + tc.Id + " DESCARTADA", false);

                                minutos = 0;
                            }
                            else
                            {
                                String[] strConcat = new String[5];
                                strConcat[0] = "La tarea ID ";
                                strConcat[1] = tc.Id.ToString();
                                strConcat[2] = " continua normalmente (estado: ";
                                strConcat[3] = tc.Estado.ToString();
                                strConcat[4] = ")";

                                Configuracion.GrabarLogSistema(String.Concat(strConcat), false);
                            }
                        }
                    }

                    // The Int64 constructor of TimeSpan takes ticks; minutos is 0 on every path
                    // here, so the log reads "0h:0m)" and the sleep below is Thread.Sleep(0).
                    duracion = new TimeSpan(minutos);
                    str = duracion.Hours.ToString() + "h:" + duracion.Minutes + "m)";

                    Configuracion.GrabarLogSistema("Finalización OK.       (tiempo total: " + str,
                            true);

                    Thread.Sleep(minutos);
                }
                catch
                {
                }
                finally
                {
                    // Clearing the flag in finally lets a later pass run after any exit, including
                    // exceptions, which the empty catch swallows.
                    ThreadsConcurrentesNegocio.verificandoSincronizacionAPI = false;

                    // true.Equals returns true only when the setting is a boolean true, so any
                    // other value leaves the thread running.
                    if (true.Equals(Configuracion.AbortarThreadsFinalizados))
                    {
                        Thread.CurrentThread.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Fills the given object in place from the row with its Id and returns that same object;
        /// with a non-positive Id, another por value, or no matching row, it comes back unchanged.
        /// </summary>
        public static ThreadConcurrente CargarConcurrente(ThreadConcurrente threadConcurrente, CargarConcurrentePor por)
        {
            DataTable tabla = null;

            if (por == CargarConcurrentePor.IdThreadConcurrente)
            {
                if (threadConcurrente.Id > 0)
                {
                    tabla = ThreadsConcurrentesDAO.CargarPorID(threadConcurrente.Id);
                }

                if (tabla != null)
                {
                    if (tabla.Rows.Count > 0)
                    {
                        CompletarDatosThreadConcurrente(tabla.Rows[0], threadConcurrente);
                    }
                }
            }

            return threadConcurrente;
        }

        /// <summary>
        /// Only TareaEstado is handled; any other por value, a null table or zero rows all yield an
        /// empty list, so callers can use Count without a null check.
        /// </summary>
        public static List<ThreadConcurrente> CargarConcurrentes(CargarConcurrentePor por,
                                                                 ThreadConcurrente.EstadoTarea estado = ThreadConcurrente.EstadoTarea.EnCola,
                                                                 String tarea = null,
                                                                 String iniciador = null)
        {
            List<ThreadConcurrente> resultado = new List<ThreadConcurrente>();
            DataTable tabla = null;

            if (por == CargarConcurrentePor.TareaEstado)
            {
                tabla = ThreadsConcurrentesDAO.CargarPorTareaEstado(estado, tarea, iniciador);

                if (tabla != null)
                {
                    if (tabla.Rows.Count > 0)
                    {
                        // Each row is mapped onto a fresh ThreadConcurrente, so the returned
                        // objects share no state with one another.
                        foreach (DataRow fila in tabla.Rows)
                            resultado.Add(CompletarDatosThreadConcurrente(fila, new ThreadConcurrente()));
                    }
                }
            }

            return resultado;
        }

        /// <summary>
        /// Upsert keyed on Id: a positive Id updates that row, otherwise the object is inserted and
        /// its Id becomes whatever InsertarThread returned, which callers test for being greater
        /// than zero.
        /// </summary>
        public static Int32 GuardarThreadConcurrente(ThreadConcurrente thread)
        {
            if (thread.Id > 0)
                ActualizarThread(thread);
            else
                thread.Id = InsertarThread(thread);

            return thread.Id;
        }
    }
}
