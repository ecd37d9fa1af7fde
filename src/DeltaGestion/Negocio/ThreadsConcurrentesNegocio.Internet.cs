/*
 * Checks internet connectivity by calling a remote web service that should return its input plus
 * five. It records the result in the shared Configuracion.tengoInternet flag and logs only changes
 * of state. It then sleeps before returning, so a caller that runs it in a loop gets paced
 * retries. The verificandoInternet flag turns away overlapping calls and is cleared on every exit.
 */
using System;
using System.Xml.Serialization;

using System.Threading;
using System.Data.SqlClient;
using System.Windows.Forms;
using DeltaGestion.ws.pribetia.com.ar;
using System.Drawing.Imaging;

namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {

        /// <summary>
        /// Wait after each check, in seconds: 30 while the link is up and 6 after a failure, so a
        /// lost link is retried sooner.
        /// </summary>
        private static int segundos_reintentar_internet = 30;
        /// <summary>
        /// Stays true until the first check completes, so the start message and a first failure are
        /// each logged once.
        /// </summary>
        private static Boolean nuncaReviseInternet = true;




        public static void verificarInternetThread()
        {
            Configuracion.LowLevelLog("verificarInternetThread",
                Configuracion.LOW_LOW_LEVEL_LOG, Configuracion.SenderLog.SENDER_INTERNET);
            Configuracion.LowLevelLog("verificandoInternet " + verificandoInternet, Configuracion.LOW_LOW_LEVEL_LOG,
               Configuracion.SenderLog.SENDER_INTERNET);
            // A check already in progress returns at once. The flag is set before any work and
            // reset in finally.
            if (verificandoInternet)
            {
                return;
            }
            else
            {
                verificandoInternet = true;
                if (nuncaReviseInternet)
                {
                    Configuracion.GrabarLogSistema("Iniciado control de conectividad", Configuracion.LOG_INTERNET);
                }
                int resto = 0;
                int n = 0;
                try
                {
                    Random rnd = new Random();
                    // Random.Next excludes the upper bound, so n is between 1 and 998. For
                    // example, n = 42 expects the service to return 47.
                    n = rnd.Next(1, 999);
                    resto = n + 5;
                    // If the call throws, c stays 0. Since resto is at least 6, a failed call
                    // always counts as no internet.
                    int c = 0;
                    try
                    {
                        SolsaTo ws = new SolsaTo();
                        Utils.SetearProxyWebService(ws, Configuracion.LOG_PROXY);
                        DateTime antes = System.DateTime.Now;
                        Configuracion.LowLevelLog("DWSds_Suma5 ENTRADA", Configuracion.LOW_LOW_LEVEL_LOG,
                            Configuracion.SenderLog.SENDER_INTERNET);
                        c = ws.DWSds_Suma5(n);
                        TimeSpan tiempoApoyo = System.DateTime.Now - antes;
                        string dif = "Diferencia " + tiempoApoyo.TotalMilliseconds;
                        Configuracion.LowLevelLog("DWSds_Suma5 SALIDA " + dif, Configuracion.LOW_LOW_LEVEL_LOG,
                            Configuracion.SenderLog.SENDER_INTERNET);

                    }
                    catch (Exception ex)
                    {
                        Configuracion.LowLevelLog("DWSds_Suma5 EXCEPCIÓN [" + ex.ToString() + "]"
                            , Configuracion.LOW_LOW_LEVEL_LOG, Configuracion.SenderLog.SENDER_INTERNET);
                    }

                    if (resto == c)
                    {
                        segundos_reintentar_internet = 30;
                        // Logs and updates the flag only on a change from down to up, not on every
                        // successful check.
                        if (!Configuracion.tengoInternet)
                        {
                            Configuracion.GrabarLogSistema("ENLACE CON INTERNET RESTABLECIDO", Configuracion.LOG_INTERNET);
                            Configuracion.tengoInternet = Configuracion.VERDADERO;
                        }
                    }
                    else
                    {
                        segundos_reintentar_internet = 6;
                        if (nuncaReviseInternet)
                        {
                            Configuracion.GrabarLogSistema("Revisó por primera vez el enlace con internet: NO TIENE", Configuracion.LOG_INTERNET);
                        }
                        // Only the change from up to down is logged, so repeated failures do not
                        // repeat the warning.
                        if (Configuracion.tengoInternet)
                        {
                            Configuracion.GrabarLogSistema("ENLACE CON INTERNET CAÍDO, ESTABLEZCA ENLACE EN BREVE", Configuracion.LOG_INTERNET);
                            Configuracion.tengoInternet = Configuracion.FALSO;
                        }
                    }
                    if (nuncaReviseInternet)
                    {
                        nuncaReviseInternet = Configuracion.FALSO;
                    }

                    // The sleep happens while verificandoInternet is still true, so calls made
                    // during the wait return immediately.
                    if (threadsActivos)
                    {
                        Thread.Sleep(segundos_reintentar_internet * Configuracion.MIL_MSEGS_SEGUNDO);
                    }
                    return;
                }
                catch
                {
                    return;
                }
                finally
                {
                    verificandoInternet = Configuracion.FALSO;
                }
            }
        }

    }
}
