/*
 * Works out the date the application treats as current and saves it. It tries sources in order: a
 * web service queried with the configured CUIT, then the fiscal printer of the first fiscal point
 * of sale that answers, then the last system date stored in the parameters. The fiscal start date
 * replaces the result whenever the machine clock is earlier than it. The static flag
 * verificandoFechaSistema keeps a second call from running while one is in progress.
 * verificarFechaDesdeThread separates two modes: a background run needs internet for the web call,
 * stops early when threadsActivos goes false and sleeps before leaving, while a direct run writes
 * each source it uses to the system log. The chosen date goes into Configuracion.FechaActual and
 * Parametros.Ultima_fecha_sistema and is saved, and on background runs a change reloads the
 * parameters.
 */
using System;
using DeltaGestion.Objetos;
using DeltaGestion.ws.pribetia.com.ar;
using System.Threading;
using DeltaGestion.Objetos.AFIP;

namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        /// <summary>
        /// Does nothing when the global cancel flag is set or another run holds the guard flag.
        /// Otherwise it runs one full check and clears the guard in the finally block, even after
        /// an exception or an early return.
        /// </summary>
        public static void verificarFechaSistemaThread()
        {
            if (Configuracion.CancelaVerificacionFechaGlobal)
                return;

            Configuracion.LowLevelLog("verificarFechaSistemaThread - #1", Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);
            if (!verificandoFechaSistema)
            {
                Configuracion.LowLevelLog("verificarFechaSistemaThread - #1-1", Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);
                // The flag is set before the try so the finally below always clears it. While it
                // is true, including during the sleep at the end, other calls skip straight to the
                // final log line.
                verificandoFechaSistema = true;
                try
                {
                    // DateTime.MinValue means no date has been obtained yet, and each later source
                    // is only tried while the value is still MinValue.
                    DateTime fechaSistemaObtenida = DateTime.MinValue;

                    Configuracion.LowLevelLog("verificarFechaSistemaThread() -  #1-1 Antes de obtener fecha - verificarFechaDesdeThread:" + verificarFechaDesdeThread +
                                            " - Tengo internet: " + Configuracion.tengoInternet, Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);
                    // Same as !verificarFechaDesdeThread || tengoInternet: a direct call always
                    // tries the web service, a background run only when internet is flagged as
                    // available.
                    if ((verificarFechaDesdeThread && Configuracion.tengoInternet) || !verificarFechaDesdeThread)
                    {
                        Configuracion.LowLevelLog("verificarFechaSistemaThread() -  #1-1 Entra a obtener fecha", Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);
                        
                        #region Fecha Fiscal
                        try
                        {
                            DeltaGestion.ws.pribetia.com.ar.SolsaTo delta = new DeltaGestion.ws.pribetia.com.ar.SolsaTo();
                            Utils.SetearProxyWebService(delta, Configuracion.low_level_log);

                            // With no parameters loaded the CUIT stays 0 and is still sent.
                            long cuit = 0;
                            if (Configuracion.Parametros != null)
                                cuit = Configuracion.Parametros.Cuit;

                            // The first argument is the MD5 hash of the CUIT's decimal text
                            // followed by a fixed suffix, and the CUIT is also passed as is. Any
                            // exception is logged below and leaves the date at MinValue, so the
                            // printers are tried next.
                            fechaSistemaObtenida = delta.DWSds_ObtenerFecha(Utils.HashMD5(cuit.ToString() + "SERVICE_KEY_PLACEHOLDER"), cuit);
                            if (!verificarFechaDesdeThread)
                                Configuracion.GrabarLogSistema("verificarFechaSistemaThread - Obtengo fecha de internet: " + fechaSistemaObtenida.ToString("dd/MM/yyyy HH:mm:ss"), false);
                           
                            Configuracion.LowLevelLog("verificarFechaSistemaThread - Obtengo fecha de internet: " + fechaSistemaObtenida.ToString("dd/MM/yyyy HH:mm:ss"), Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);
                        }
                        catch (Exception ex)
                        {
                            Configuracion.GrabarLogSistema("ThreadsConcurrentesNegocio.verificarFechaSistemaThread - error al obtener la fecha por internet: " + ex.Message, false);
                        }
                        #endregion
                    }

                    // Background runs check threadsActivos between sources so that a shutdown does
                    // not wait for printer access; returning here still passes through the
                    // finally.
                    if (verificarFechaDesdeThread && !threadsActivos)
                        return;

                    #region Fecha Impresora
                    if (fechaSistemaObtenida == DateTime.MinValue)
                    {
                        // Errors outside the per-printer try, such as from reading the
                        // point-of-sale list, are swallowed by the empty catch and leave the date
                        // unchanged.
                        try
                        {
                            if (DatosGenerales.puntos_venta != null)
                            {
                                if (DatosGenerales.puntos_venta.Count > 0)
                                {
                                    // Fiscal points of sale are tried in list order. The first one
                                    // that returns a date without throwing ends the loop through
                                    // the break below, and a printer that throws is logged and the
                                    // next one is tried.
                                    foreach (PuntoVenta pv in DatosGenerales.puntos_venta)
                                    {
                                        if (verificarFechaDesdeThread && !threadsActivos)
                                            break;

                                        // Only fiscal points of sale (emission type 1) have a
                                        // fiscal printer to query. Other types are skipped.
                                        if (pv.Tipo_emision == 1) //fiscal
                                        {
                                            #region Fiscal
                                            try
                                            {
                                                Configuracion.LowLevelLog("verificarFechaSistemaThread - PRE: ImpresoraFiscal.ObtenerFechaImpresora - PuntoVenta: " + pv.Numero, Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);

                                                // A new ImpresoraFiscal is built for each point of
                                                // sale tried, and its name, address and port are
                                                // logged before the date is requested.
                                                ImpresoraFiscal impresoraFiscal = new ImpresoraFiscal(pv, null, true, true);
                                                Configuracion.LowLevelLog("verificarFechaSistemaThread - ImpresoraFiscal: " + impresoraFiscal.Nombre + " - " + impresoraFiscal.Direccion + " - " + impresoraFiscal.NumeroPuerto, Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);
                                                Configuracion.LowLevelLog("verificarFechaSistemaThread - POST: ImpresoraFiscal.ObtenerFechaImpresora - PuntoVenta: " + pv.Numero, Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);

                                                fechaSistemaObtenida = impresoraFiscal.ObtenerFechaImpresora();
                                                Configuracion.LowLevelLog("verificarFechaSistemaThread - Obtengo fecha de impresora fiscal: " + fechaSistemaObtenida.ToString("dd/MM/yyyy HH:mm:ss"), Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);

                                                if (!verificarFechaDesdeThread)
                                                    Configuracion.GrabarLogSistema("verificarFechaSistemaThread - Obtengo fecha de impresora fiscal: " + fechaSistemaObtenida.ToString("dd/MM/yyyy HH:mm:ss"), false);
                                               

                                                break;
                                            }
                                            catch (Exception ex)
                                            {
                                                Configuracion.LowLevelLog("verificarFechaSistemaThread - error al obtener la fecha por impresora fiscal: " + ex.Message, Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);
                                            }
                                            #endregion
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    #endregion

                    if (verificarFechaDesdeThread && !threadsActivos)
                        return;

                    #region Fecha Ultimo Comprobante
                    if (fechaSistemaObtenida == DateTime.MinValue)
                    {
                        #region Ultima Fecha Sistema
                        // Last fallback: the date saved by an earlier run. If that is MinValue
                        // too, fechaSistemaObtenida stays MinValue and that value is used in the
                        // comparisons below.
                        if (Configuracion.Parametros.Ultima_fecha_sistema != DateTime.MinValue)
                        {
                            Configuracion.LowLevelLog("verificarFechaSistemaThread - Obtengo fecha de la ultima fecha sistema guardada en los parametros.", Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);

                            fechaSistemaObtenida = Configuracion.Parametros.Ultima_fecha_sistema;
                            // Direct runs always write this to the system log; background runs do
                            // so only when low-level logging is on.
                            if (!verificarFechaDesdeThread || Configuracion.low_level_log)
                                Configuracion.GrabarLogSistema("verificarFechaSistemaThread - Obtengo fecha de la ultima fecha sistema guardada en los parametros: " + fechaSistemaObtenida.ToString("dd/MM/yyyy HH:mm:ss"), false);
                        }
                        #endregion
                    }
                    #endregion
                    #region System.DateTime.Now < fechaInicioFiscal
                    // Runs no matter which source succeeded: whenever the machine clock is before
                    // FechaInicioFiscal, the fiscal start date replaces whatever was obtained.
                    if (System.DateTime.Now < Configuracion.FechaInicioFiscal)
                    {
                        Configuracion.LowLevelLog("verificarFechaSistemaThread - Fecha del sistema es menor a fecha Inicio Fiscal", Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);

                        fechaSistemaObtenida = Configuracion.FechaInicioFiscal;
                        if (!verificarFechaDesdeThread || Configuracion.low_level_log)
                            Configuracion.GrabarLogSistema("verificarFechaSistemaThread - Fecha del sistema es menor a fecha Inicio Fiscal: " + fechaSistemaObtenida.ToString("dd/MM/yyyy HH:mm:ss"), false);
                    }
                    #endregion

                    #region Guardo Fecha del Sistema
                    bool guardarTablaFechas = false;
                    bool pasoFecha = false;
                    #region Fech. DateTime.Now => Fech. Obtenida
                    // Both comparisons below lead to at most one save. Example: FechaActual 10:00,
                    // obtained 10:05, stored 10:00; this block sets FechaActual to 10:05, the next
                    // sees 10:05 against 10:00 and updates the stored date, and GuardarParametros
                    // runs once.
                    if (Configuracion.FechaActual != fechaSistemaObtenida)
                    {
                        Configuracion.LowLevelLog("verificarFechaSistemaThread - La fecha obtenida es distinta a la actual", Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);

                        Configuracion.FechaActual = fechaSistemaObtenida;
                        guardarTablaFechas = true;
                        // Only a background run that changes FechaActual triggers the parameter
                        // reload further down.
                        if (verificarFechaDesdeThread)
                            pasoFecha = true;
                    }
                    #endregion
                    #region Fech. Sistema => Fech. Obtenida
                    // Compares against the value FechaActual holds now, so after this block the
                    // stored date always equals FechaActual.
                    if (Configuracion.FechaActual != Configuracion.Parametros.Ultima_fecha_sistema)
                    {
                        Configuracion.LowLevelLog("verificarFechaSistemaThread - La fecha obtenida es distinta a la ultima fecha de sistema guardada", Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);

                        Configuracion.Parametros.Ultima_fecha_sistema = Configuracion.FechaActual;
                        guardarTablaFechas = true;
                        if (verificarFechaDesdeThread)
                            Configuracion.GrabarLogSistema("verificarFechaSistemaThread - guardando fecha ultima fecha sistema: " + Configuracion.Parametros.Ultima_fecha_sistema.ToString("dd/MM/yyyy HH:mm:ss"), false);
                    }
                    #endregion
                    #region Grabo
                    if (guardarTablaFechas)
                    {
                        Configuracion.LowLevelLog("verificarFechaSistemaThread - Se graba la fecha en la tabla", Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);
                        Configuracion.GuardarParametros();
                    }
                    #endregion
                    #endregion
                    #region Recalculo Parametros
                    if (pasoFecha)
                    {
                        Configuracion.LowLevelLog("verificarFechaSistemaThread - Se Recalcula Parametros", Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);
                        // The third argument is true when SistemaParc and SistemaLocalParc differ.
                        Configuracion.CargarParametros(true, true, Configuracion.Globales.SistemaParc != Configuracion.Globales.SistemaLocalParc);
                    }
                    #endregion

                    if (verificarFechaDesdeThread && threadsActivos)
                    {
                        // Thread.Sleep takes milliseconds, so TimeoutFechaSistema is the pause in
                        // ms. The guard stays set for the whole pause, so calls that arrive
                        // meanwhile do nothing.
                        int TimeoutFechaSistema = Configuracion.TimeoutFechaSistema;
                        Configuracion.LowLevelLog(
                            "verificarFechaSistemaThread() - Se presiona al sistema por " + Timespan.FormatoHorasMinutosSegundosTicks(TimeoutFechaSistema) + " " + " ...", 
                            Configuracion.low_level_log, 
                            Configuracion.SenderLog.ThreadsConcurrentes);
                        System.Threading.Thread.Sleep(TimeoutFechaSistema);
                        Configuracion.LowLevelLog(
                            "verificarFechaSistemaThread() - Se presiona al sistema por " + Timespan.FormatoHorasMinutosSegundosTicks(TimeoutFechaSistema) + " TERMINADO.", 
                            Configuracion.low_level_log, 
                            Configuracion.SenderLog.ThreadsConcurrentes);
                    }

                }
                catch (Exception ex)
                {
                    // Any other exception is only written to the low-level log, and the dates keep
                    // whatever values were assigned before it.
                    Configuracion.LowLevelLog("Excepcion verificandoFechaSistema: " + ex.Message, Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);
                }
                finally
                {
                    Configuracion.LowLevelLog("verificarFechaSistemaThread - #1-4", Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);

                    verificandoFechaSistema = false;
                    Configuracion.LowLevelLog("verificarFechaSistemaThread - verificarFechaDesdeThread:" + verificarFechaDesdeThread, Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);
                    // On background runs with AbortarThreadsFinalizados set, the thread aborts
                    // itself here, and the resulting ThreadAbortException keeps it from reaching
                    // the final log line.
                    if (verificarFechaDesdeThread && Configuracion.AbortarThreadsFinalizados)
                        Thread.CurrentThread.Abort();
                }
            }
            // Reached when a run finishes without returning early or aborting, and when the guard
            // flag made this call skip the work.
            Configuracion.LowLevelLog("verificarFechaSistemaThread - #5", Configuracion.low_level_log, Configuracion.SenderLog.ThreadsConcurrentes);
        }
    }
}
