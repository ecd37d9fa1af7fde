/*
 * Stops worker threads and puts interrupted backup and e-mail work back in the queue so a later
 * run can redo it. detenerThread reads a thread's state and either leaves it alone, interrupts it,
 * or aborts it. It can then poll once a second until the thread stops, aborting it once a
 * tolerance in seconds has passed. For a running thread it checks the class-level flag
 * no_interrumpir_inclusive_en_modo_sleep, which decides whether the thread may be disturbed at
 * all. ResetearRespaldosActivos moves documents whose backup was in process back to the to-back-up
 * state, and moves e-mails left in sending state back to to-send.
 */
using System;
using System.Net.Mail;
using System.Collections.Generic;
using System.Threading;
using DeltaGestion.Objetos;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq.Expressions;

namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        #region FUNCIONES


        /// <summary>
        /// Returns true in every case. An exception thrown inside the try is swallowed by the empty
        /// catch, so the result never tells the caller whether the thread really stopped. Each log
        /// line is written only when graba_log is true and nombre_tarea is non-empty. A null thread
        /// skips straight to the closing log. When esperar_finalizacion is false, the method only
        /// signals the thread and returns. When it is true and tolerencia_maxima_segundos is 0, it
        /// waits with no time limit.
        /// </summary>
        private static bool detenerThread(System.Threading.Thread thRecurrente, string nombre_tarea = null, bool graba_log = false, int tolerencia_maxima_segundos = 0, bool esperar_finalizacion = true)
        {

            #region LOG

            if (graba_log)
            {
                if (!string.IsNullOrEmpty(nombre_tarea))
                {
                    Configuracion.GrabarLogSistema("Inicio limpieza de TAREA: " + nombre_tarea);
                }
            }                

            #endregion

            try
            {
                #region INTERRUPCIÓN DEL THREAD

                // Only Unstarted and Running are handled. ThreadState is a flags value, so the
                // Background and WaitSleepJoin bits are masked out first; any other state falls
                // to the else branch and is just logged with its numeric value.
                if (thRecurrente != null)
                {
                    //verifico que el Thread esta created o isalive
                    if (((thRecurrente.ThreadState & ~(System.Threading.ThreadState.Background | System.Threading.ThreadState.WaitSleepJoin)) == System.Threading.ThreadState.Unstarted || (thRecurrente.ThreadState & ~(System.Threading.ThreadState.Background | System.Threading.ThreadState.WaitSleepJoin)) == System.Threading.ThreadState.Running))
                    {
                        // Only Unstarted or Running reach this switch. Because WaitSleepJoin is
                        // masked out, Running here also covers a thread that is currently sleeping
                        // or blocked in a wait or join.
                        switch (thRecurrente.ThreadState & ~(System.Threading.ThreadState.Background | System.Threading.ThreadState.WaitSleepJoin))
                        {
                            // An unstarted thread gets no signal here; only the log line is
                            // written.
                            case System.Threading.ThreadState.Unstarted:

                                #region LOG

                                if (graba_log)
                                {                                    
                                    if (!string.IsNullOrEmpty(nombre_tarea))
                                    {
                                        Configuracion.GrabarLogSistema("Detenido Thread: " + nombre_tarea + ", estado: DETENIDO");
                                    }
                                }                                

                                #endregion

                                break;

                            //caso contrario interrumpo el thread
                            case System.Threading.ThreadState.Running:
                                
                                // When the class-level flag is set, a running or sleeping thread
                                // is neither interrupted nor aborted at this point. The wait below
                                // then depends on the thread ending by itself or on the tolerance
                                // running out.
                                if (no_interrumpir_inclusive_en_modo_sleep)
                                {
                                    #region LOG

                                    if (graba_log)
                                    {
                                        if (!string.IsNullOrEmpty(nombre_tarea))
                                        {
                                            Configuracion.GrabarLogSistema("Detenido Thread: " + nombre_tarea + ", estado: EN EJECUCIÓN - detecado modo NO interrupción en sleep");
                                        }
                                    }
                                    #endregion
                                }
                                else
                                { 
                                
                                    #region LOG

                                    if (graba_log)
                                    {
                                        if (!string.IsNullOrEmpty(nombre_tarea))
                                        {
                                            Configuracion.GrabarLogSistema("Detenido Thread: " + nombre_tarea + ", estado: EN EJECUCIÓN - realiza Interrupción");
                                        }
                                    }

                                    #endregion

                                    // Interrupt raises ThreadInterruptedException in the target
                                    // thread if it is blocked in Sleep, Wait or Join, or the next
                                    // time it blocks. The one-second pause gives the thread time
                                    // to react before its state is read again.
                                    thRecurrente.Interrupt();
                                    System.Threading.Thread.Sleep(1000);

                                }
                                break;
                        }

                        if (esperar_finalizacion)
                        {
                            DateTime momento_inicial = DateTime.Now;
                            string txt_tolerancia = string.Empty;

                            // Any value of 0 or below means no time limit, and the label stays
                            // empty in the log.
                            if (tolerencia_maxima_segundos > 0)
                                txt_tolerancia = "- tolerancia máx. " + tolerencia_maxima_segundos.ToString() + "seg.";

                            if (thRecurrente.ThreadState != System.Threading.ThreadState.Stopped && graba_log)
                            {
                                if (!string.IsNullOrEmpty(nombre_tarea))
                                {
                                    Configuracion.GrabarLogSistema("Detenido Thread: " + nombre_tarea + ", estado: DETENIENDO - INICIADO - tolerancia máx. - " + txt_tolerancia);
                                }
                            }

                            //ESPERO HASTA CUE EL THREAD ESTÉ ABORTADO
                            while ((thRecurrente.ThreadState & System.Threading.ThreadState.Stopped) == 0)
                            {
                                // The loop runs until the Stopped bit appears, pausing one second
                                // at the end of each turn. This comparison is exact and unmasked.
                                // A background thread being aborted also carries the Background
                                // bit, so it goes to the else branch, where the tolerance is
                                // checked. The tolerance is never checked in this branch.
                                if (thRecurrente.ThreadState == System.Threading.ThreadState.AbortRequested)
                                {
                                    if (no_interrumpir_inclusive_en_modo_sleep)
                                    {
                                        #region LOG

                                        if (graba_log)
                                        {
                                            if (!string.IsNullOrEmpty(nombre_tarea))
                                            {
                                                Configuracion.GrabarLogSistema("Detenido Thread: " + nombre_tarea + ", estado: DETENIENDO - AbortRequested - detecado modo NO interrupción en sleep");
                                            }
                                        }

                                        #endregion
                                    }
                                    else
                                    { 
                                        #region LOG

                                        if (graba_log)
                                        {
                                            if (!string.IsNullOrEmpty(nombre_tarea))
                                            {
                                                Configuracion.GrabarLogSistema("Detenido Thread: " + nombre_tarea + ", estado: DETENIENDO - AbortRequested - sigue detenido");
                                            }
                                        }

                                        #endregion

                                        // Requests the abort again on a thread already being
                                        // aborted. This pause plus the one at the bottom of the
                                        // loop makes each turn on this path about two seconds
                                        // long.
                                        thRecurrente.Abort();
                                        Thread.Sleep(1000);
                                    }
                                }
                                else
                                {
                                    #region LOG

                                    if (graba_log)
                                    {
                                        if (!string.IsNullOrEmpty(nombre_tarea))
                                        {
                                            Configuracion.GrabarLogSistema("Detenido Thread: " + nombre_tarea + ", estado: DETENIENDO - " + ((int)thRecurrente.ThreadState).ToString() + ":" + thRecurrente.ThreadState.ToString() + " - sigue detenido");
                                        }
                                    }

                                    #endregion


                                    // The time is measured from momento_inicial, which is set once
                                    // before the loop. The tolerance therefore counts the whole
                                    // wait, sleeps included. Example with a tolerance of 5: checks
                                    // happen at roughly 0, 1, 2, 3, 4 and 5 seconds, and at the
                                    // first one reaching 5 seconds the thread is aborted.
                                    TimeSpan tiempo_espera = DateTime.Now - momento_inicial;

                                    if (tolerencia_maxima_segundos > 0)
                                    {                                    
                                        if (tiempo_espera.TotalSeconds >= tolerencia_maxima_segundos)
                                        {
                                            #region LOG

                                            if (graba_log)
                                            {
                                                if (!string.IsNullOrEmpty(nombre_tarea))
                                                {
                                                    Configuracion.GrabarLogSistema("Detenido Thread: " + nombre_tarea + ", estado: DETENIENDO - tolerancia máx. - ABORTAR THREAD");
                                                }
                                            }

                                            #endregion

                                            // Abort raises ThreadAbortException in the target
                                            // thread. The break leaves the loop without waiting
                                            // for the thread to finish, so it may still be running
                                            // when its state is read right after.
                                            thRecurrente.Abort();
                                            break;
                                        }
                                    }
                                }

                                Thread.Sleep(1000);

                            }
                        }

                        // FINALIZADO is logged only when the state equals Stopped exactly. After
                        // the tolerance break the thread may not have finished yet, and then this
                        // line is skipped.
                        if (thRecurrente.ThreadState == System.Threading.ThreadState.Stopped && graba_log)
                        {
                            if (!string.IsNullOrEmpty(nombre_tarea))
                            {
                                Configuracion.GrabarLogSistema("Detenido Thread: " + nombre_tarea + ", estado: DETENIENDO - FINALIZADO");
                            }

                        }
                        
                    }
                    else
                    {
                        #region LOG

                        if (graba_log)
                        {
                            if (!string.IsNullOrEmpty(nombre_tarea))
                            {
                                Configuracion.GrabarLogSistema("Detenido Thread: " + nombre_tarea + ", estado: OTRO ESTADO DE INTERRUPCION = " + ((int)thRecurrente.ThreadState).ToString());
                            }
                        }

                        #endregion
                    }
                }

                #endregion

            }
            catch
            {
            }

            #region LOG

            // The closing log is written whichever branch ran, including after an exception was
            // swallowed.
            if (graba_log)
            {
                if (!string.IsNullOrEmpty(nombre_tarea))
                {
                    Configuracion.GrabarLogSistema("Fin limpieza de TAREA: " + nombre_tarea);
                }
            }

            #endregion   

            return true;
        }


        /// <summary>
        /// Marks active hybrid documents of electronic points of sale as pending backup,
        /// then returns pending e-mails from the last iteration to the unprocessed state so they
        /// are picked up again.
        /// </summary>
        private static void ResetearRespaldosActivos()
        {
            // Loads documents whose backup is marked as in process, restricted to
            // electronic-emission points of sale and the hybrid regime. The other arguments are
            // passed as zero, null or false.
            List<Documento> docs = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Por_Respaldo_EnProceso, 0, null, null, null, 0, false, 0, PuntoVenta.TipoEmision.Electronica, false, false, false, false, null, false, Documento.RegimenDocumento.Hibrido);
            
            foreach (Documento doc in docs)
            {
                // Each document is set back to A_Respaldar so the backup process takes it again.
                // An empty list leaves nothing to change.
                DocumentoNegocio.SetearEstadoRespaldo(doc, Documento.EstadoRespaldo.A_Respaldar);
            }

            // Takes only e-mails from the last iteration that are still in the Enviando state,
            // meaning e-mails whose sending was started but not finished.
            List<Email> emails = EmailNegocio.CargarEmails(EmailNegocio.Cargar.UltimaIteracion, 0, Email.EstadoEmail.Enviando, false);

            foreach (Email email in emails)
            {
                // Each e-mail goes back to A_Enviar and is saved one at a time, so the send
                // process will treat it as not yet processed.
                email.Estado = Email.EstadoEmail.A_Enviar;
                int res = EmailNegocio.Guardar(email);
            }
        }
        #endregion
    }
}
