/*
 * Keeps a set of background worker threads running for as long as threadsActivos is true.
 * IniciarThreads sets the flag and starts one controller thread, controlarThreads, which polls in
 * a loop. On each pass, for every worker whose busy flag is false and whose conditions hold, it
 * drops the old Thread reference through abortarThread and starts a fresh thread. DetenerThreads
 * clears the flag so the controller stops launching workers and leaves its loop, then stops each
 * stored worker in a fixed order. All state is static and shared by every thread of the process.
 */
using System;
using System.Threading;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        /// <summary>
        /// Gate for both the controller loop and worker launches: clearing it stops new launches
        /// and lets the loop end after its current pass, skipping the final sleep.
        /// </summary>
        public static bool threadsActivos = false;
        /// <summary>
        /// When false the controller never starts the system date worker.
        /// </summary>
        public static bool verificarFechaDesdeThread = false;

        private static bool no_interrumpir_inclusive_en_modo_sleep = false;

        /// <summary>
        /// Once true, the padrones worker is no longer relaunched on later passes.
        /// </summary>
        private static bool padrones_revisados = false;

        /// <summary>
        /// Busy flags: the controller only starts a worker while its flag here reads false, so a
        /// worker whose flag stays true is not duplicated.
        /// </summary>
        private static bool revisandoRespaldosDocumentos = false;
        private static bool revisandoEmails = false;
        private static bool revisandoRespaldosSistema = false;
        private static bool revisandoRespaldosInformesSemanalAFIP = false;

        private static bool actualizandoEstadoTerminal = false;
        private static bool verificandoFechaSistema = false;
        private static bool verificandoInternet = false;
        private static bool verificandoUpdates = false;
        private static bool verificandoPadrones = false;
        private static bool verificandoAccionesMonopuesto = false;
        private static bool verificandoAccionesMultipuesto = false;
        private static bool verificandoEstadoServicios = false;
        private static bool verificandoSincronizacionAPI = false;
        private static bool verificandoEtiqueta = false;
        private static bool verificandoFacturacionRecurrente = false;

        /// <summary>
        /// Stored references let each worker be aborted before it is replaced and be reached by
        /// DetenerThreads; null means nothing is tracked.
        /// </summary>
        private static Thread thControladorThreads = null;
        private static Thread thRevisarRespaldosDocumentos = null;
        private static Thread thRevisarEmails = null;
        private static Thread thRevisarRespaldosSistema = null;
        private static Thread thRevisarRespaldosInformesSemanalAFIP = null;
        private static Thread thActualizarEstadoTerminal = null;
        private static Thread thVerificarFechaSistema = null;
        private static Thread thVerificarInternet = null;
        private static Thread thVerificarUpdates = null;
        private static Thread thVerificarPadrones = null;
        private static Thread thVerificarAccionesMonoPuesto = null;
        private static Thread thVerificarAccionesMultipuesto = null;
        private static Thread thVerificarEstadoServicios = null;
        private static Thread thVerificarSincronizacionAPI = null;
        private static Thread thVerificarEtiqueta = null;
        private static Thread thVerificarFacturacionRecurrente = null;

        public static void IniciarThreads(string caller = null)
        {
            // Set before the controller starts so its first pass already launches workers.
            threadsActivos = true;

            try
            {
                // Logging sits in an empty catch so a logging failure cannot stop start-up.
                if (!string.IsNullOrEmpty(caller))
                    Configuracion.GrabarLogSistema(string.Concat("Iniciando Threads (", caller, ")"), true);
            }
            catch { }

            CorrerThreads();

            // This thread's reference is not stored, so neither abortarThread nor DetenerThreads
            // reaches it.
            new Thread(new ThreadStart(LimpiarThreadsFinalizados)).Start();
        }

        public static bool DetenerThreads(bool setea_sistema_inactivo = false, bool esperar_finalizacion = true, string caller = null)
        {
            // Cleared first so the controller launches no new worker while the existing ones are
            // being stopped.
            threadsActivos = false;

            try
            {
                if (!string.IsNullOrEmpty(caller))
                    Configuracion.GrabarLogSistema(string.Concat("Deteniendo Threads (", caller, ")"), true);
            }
            catch { }

            bool low_level_log_original = Configuracion.low_level_log;
            bool debug_original = false;

            Configuracion.GrabarLogSistema("Cancelando Threads");

            // The internet check is stopped first and tengoInternet is cleared right after, so
            // anything reading it sees no connection until the value is set again.
            detenerThread(thVerificarInternet, "VerificarInternet thread", low_level_log_original, 0, true);
            Configuracion.tengoInternet = false;
            detenerThread(thVerificarEtiqueta, "VerificarEtiqueta thread", low_level_log_original, 0, esperar_finalizacion);
            // The last argument is fixed to true for the internet, terminal state, mono and multi
            // puesto and recurring billing workers, and follows esperar_finalizacion for the rest.
            detenerThread(thActualizarEstadoTerminal, "ActualizarEstadoTerminal thread", low_level_log_original, 0, true);
            detenerThread(thRevisarRespaldosDocumentos, "RevisarRespaldosDocumentos threads", low_level_log_original, 0, esperar_finalizacion);
            detenerThread(thRevisarRespaldosInformesSemanalAFIP, "RevisarRespaldosInformesSemanalAFIP thread", low_level_log_original, 0, esperar_finalizacion);
            detenerThread(thRevisarEmails, "RevisarEmails thread", low_level_log_original, 0, esperar_finalizacion);
            detenerThread(thRevisarRespaldosSistema, "RevisarRespaldosSistema thread", low_level_log_original, 0, esperar_finalizacion);
            detenerThread(thVerificarFechaSistema, "VerificarFechaSistema thread", low_level_log_original, 0, esperar_finalizacion);
            detenerThread(thVerificarUpdates, "VerificarUpdates thread", low_level_log_original, 0, esperar_finalizacion);
            detenerThread(thVerificarPadrones, "VerificarPadrones thread", low_level_log_original, 0, esperar_finalizacion);
            detenerThread(thVerificarAccionesMonoPuesto, "VerificarAccionesMonoPuestos thread", low_level_log_original, 0, true);
            detenerThread(thVerificarAccionesMultipuesto, "VerificarAccionesMultipuesto thread", low_level_log_original, 0, true);
            detenerThread(thVerificarEstadoServicios, "VerificarEstadoServicios thread", low_level_log_original, 0, esperar_finalizacion);
            // The controller thread is not stopped here; it leaves its loop on its own once it
            // sees threadsActivos false.
            detenerThread(thVerificarFacturacionRecurrente, "VerificarFacturacionRecurrente thread", low_level_log_original, 0, true);

            Configuracion.GrabarLogSistema("Threads cancelados", debug_original);

            debug_original = false;

            ResetearRespaldosActivos();

            // Only when asked, the terminal for this system identifier is written with
            // Sistema_activo false; any failure in that write is ignored.
            if (setea_sistema_inactivo)
            {
                try
                {
                    TerminalNegocio.ActualizarEstadoSistema(new Terminal(Configuracion.IdentificadorSistema) { Sistema_activo = false });
                }
                catch { }
            }

            return debug_original;
        }

        private static void CorrerThreads()
        {
            // Drops any earlier controller reference so a second call to IniciarThreads does not
            // leave two loops tracked in the same field.
            abortarThread(ref thControladorThreads, 0, string.Empty);

            thControladorThreads = new Thread(new ThreadStart(controlarThreads));
            thControladorThreads.Start();
        }

        private static void controlarThreads()
        {
            do
            {
                try
                {
                    // With no company (Id_empresa of 0 or less) the pass only logs and then waits,
                    // so no worker starts until a company is set.
                    if (Configuracion.Parametros.Id_empresa > 0)
                    {
                        if (threadsActivos)
                        {
                            // The internet check and the date and terminal workers below run
                            // whether or not tengoInternet is set.
                            if (!verificandoInternet)
                            {
                                // Each launch first passes the old reference to abortarThread,
                                // which nulls it, then stores the new thread in the same field.
                                abortarThread(ref thVerificarInternet, 0, string.Empty);

                                thVerificarInternet = new Thread(new ThreadStart(verificarInternetThread));
                                thVerificarInternet.Start();
                            }

                            // The system date check runs here once the start-up check has handed
                            // it over (verificarFechaDesdeThread, set by frmMain.IniciarSistema).
                            if (verificarFechaDesdeThread && !verificandoFechaSistema)
                            {
                                abortarThread(ref thVerificarFechaSistema, 0, string.Empty);

                                thVerificarFechaSistema = new Thread(new ThreadStart(verificarFechaSistemaThread));
                                thVerificarFechaSistema.Start();
                            }

                            if (!actualizandoEstadoTerminal)
                            {
                                abortarThread(ref thActualizarEstadoTerminal, 0, string.Empty);

                                thActualizarEstadoTerminal = new Thread(new ThreadStart(actualizarEstadoTerminalThread));
                                thActualizarEstadoTerminal.Start();
                            }

                            // These workers need tengoInternet; with no connection they are
                            // skipped on this pass and tried again on the next.
                            if (!verificandoEstadoServicios && Configuracion.tengoInternet)
                            {
                                abortarThread(ref thVerificarEstadoServicios, 0, string.Empty);

                                thVerificarEstadoServicios = new Thread(new ThreadStart(verificarEstadoServiciosThread));
                                thVerificarEstadoServicios.Start();
                            }

                            if (!verificandoUpdates && Configuracion.tengoInternet)
                            {
                                abortarThread(ref thVerificarUpdates, 0, string.Empty);

                                thVerificarUpdates = new Thread(new ThreadStart(verificarUpdatesThread));
                                thVerificarUpdates.Start();
                            }

                            if (!verificandoAccionesMonopuesto && Configuracion.tengoInternet)
                            {
                                abortarThread(ref thVerificarAccionesMonoPuesto, 0, string.Empty);

                                thVerificarAccionesMonoPuesto = new Thread(new ThreadStart(verificarAccionesMonoPuestoThread));
                                thVerificarAccionesMonoPuesto.Start();
                            }

                            if (!verificandoAccionesMultipuesto && Configuracion.tengoInternet)
                            {
                                abortarThread(ref thVerificarAccionesMultipuesto, 0, string.Empty);

                                thVerificarAccionesMultipuesto = new Thread(new ThreadStart(verificarAccionesMultipuestoThread));
                                thVerificarAccionesMultipuesto.Start();
                            }

                            if (!verificandoEtiqueta && Configuracion.tengoInternet)
                            {
                                abortarThread(ref thVerificarEtiqueta, 0, string.Empty);

                                thVerificarEtiqueta = new Thread(new ThreadStart(verificarEtiquetaThread));
                                thVerificarEtiqueta.Start();
                            }

                            // Recurring billing depends on the company parameter, not on the
                            // connection.
                            if (Configuracion.Parametros.Facturacion_recurrentes_automatica && !verificandoFacturacionRecurrente)
                            {
                                abortarThread(ref thVerificarFacturacionRecurrente, 0, string.Empty);

                                thVerificarFacturacionRecurrente = new Thread(new ThreadStart(verificarFacturacionRecurrenteThread));
                                thVerificarFacturacionRecurrente.Start();
                            }

                            // System backups also need a remote backup mode other than
                            // respaldo_remoto_ninguno.
                            if (!revisandoRespaldosSistema && Configuracion.tengoInternet && Configuracion.ValorRespaldoRemotoAutomatico != Configuracion.respaldo_remoto_ninguno)
                            {
                                abortarThread(ref thRevisarRespaldosSistema, 0, string.Empty);

                                thRevisarRespaldosSistema = new Thread(new ThreadStart(revisarRespaldosSistemaThread));
                                thRevisarRespaldosSistema.Start();
                            }

                            if (!revisandoRespaldosInformesSemanalAFIP && Configuracion.tengoInternet)
                            {
                                abortarThread(ref thRevisarRespaldosInformesSemanalAFIP, 0, string.Empty);

                                thRevisarRespaldosInformesSemanalAFIP = new Thread(new ThreadStart(revisarRespaldosInformesSemanalAFIPThread));
                                thRevisarRespaldosInformesSemanalAFIP.Start();
                            }

                            // The padrones check needs no connection but stops being relaunched
                            // once padrones_revisados is true.
                            if (!verificandoPadrones && !padrones_revisados)
                            {
                                abortarThread(ref thVerificarPadrones, 0, string.Empty);

                                thVerificarPadrones = new Thread(new ThreadStart(verificarPadronesIIBBThread));
                                thVerificarPadrones.Start();
                            }
                        }

                        // These two blocks lie outside the threadsActivos block, so each checks
                        // the flag itself; after each launch the loop pauses 3 seconds before
                        // going on.
                        if (threadsActivos && Configuracion.tengoInternet && !revisandoRespaldosDocumentos)
                        {
                            abortarThread(ref thRevisarRespaldosDocumentos, 0, string.Empty);

                            thRevisarRespaldosDocumentos = new Thread(new ThreadStart(revisarRespaldosDocumentosThread));
                            thRevisarRespaldosDocumentos.Start();

                            Thread.Sleep(3000);
                        }

                        if (threadsActivos && Configuracion.tengoInternet && !revisandoEmails)
                        {
                            abortarThread(ref thRevisarEmails, 0, string.Empty);

                            thRevisarEmails = new Thread(new ThreadStart(revisarEmailsThread));
                            thRevisarEmails.Start();

                            Thread.Sleep(3000);
                        }
                    }
                    else
                    {
                        Configuracion.GrabarLogSistema("Empresa no encontrada");
                    }
                }
                catch
                {
                }
                finally
                {
                    // Pass interval: 15 000 ms with a connection, 60 000 ms without. With no
                    // connection, only the internet, date, terminal, recurring billing and
                    // padrones launches are considered before the next check 60 seconds later.
                    if (threadsActivos)
                    {
                        if (Configuracion.tengoInternet)
                        {
                            Thread.Sleep(15 * 1000);
                        }
                        else
                        {
                            Thread.Sleep(60 * 1000);
                        }
                    }
                }
            }
            while (threadsActivos);

            // Only clears the field if it still points to this thread; a newer controller from
            // CorrerThreads would have replaced it and must be kept.
            if (thControladorThreads == Thread.CurrentThread)
                abortarThread(ref thControladorThreads, 0, "Controlador Threads");
        }

        /// <summary>
        /// Aborts the given thread if there is one, swallows any error and always nulls the
        /// caller's variable through ref. It logs only when the thread was non-null and a name was
        /// given; a positive timeout adds a sleep and a forced garbage collection.
        /// </summary>
        private static void abortarThread(ref Thread th, int timeout = 0, string thName = null)
        {
            try
            {
                if (th != null)
                    th.Abort();
            }
            catch
            {
            }
            finally
            {
                if (th != null)
                {
                    if (!string.IsNullOrEmpty(thName))
                        Configuracion.LowLevelLog(string.Concat("Thread ", thName, " abortado"), false, Configuracion.SenderLog.Presupuestos);
                }

                // Runs in finally, so the caller's field is reset even if Abort throws.
                th = null;

                if (timeout > 0)
                {
                    Thread.Sleep(timeout);

                    try
                    {
                        // Collect, wait for finalizers, then collect again, so objects released by
                        // finalizers are reclaimed in the same call.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
