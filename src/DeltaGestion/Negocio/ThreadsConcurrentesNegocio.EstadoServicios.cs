/*
 * Two background routines that worker threads run. The first waits, asks DatosGenerales whether
 * the label status needs refreshing and, if so, runs the main form's label check on the UI thread.
 * The second polls the API for service states (internet access, electronic invoicing) and currency
 * quotes, updates the main form's status indicators and saves changed currency factors. The static
 * flags verificandoEtiqueta and verificandoEstadoServicios are checked on entry, and a call
 * returns early while the flag is still set. Both routines can abort their own thread at the end
 * when the configuration asks for it.
 */
using DeltaGestion.GUI;
using DeltaGestion.Objetos;
using static DeltaGestion.Objetos.PribeTiaAPIv1;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DeltaGestion.Negocio
{
    public partial class ThreadsConcurrentesNegocio
    {
        #region Etiqueta

        /// <summary>
        /// Finaliza la verificación de los alertas en un thread
        /// Guarda el estado de la ultima verificación
        /// </summary>
        private static void verificarEtiquetaThread()
        {
            // Without a session the flag is cleared before returning, so a stale true value cannot
            // block checks after login.
            if (!Configuracion.SesionIniciada) // Si no hay sesión no controla nada
            {
                verificandoEtiqueta = false;
                return;
            }

            // A set flag means an earlier run has not cleared it yet, so this call does nothing.
            if (verificandoEtiqueta)
                return;

            verificandoEtiqueta = true;
            bool debeGrabar = false;

            try
            {
                Thread.Sleep(Configuracion.TIEMPO_RETARDO_2_SEGUNDOS);

                // Si hay que refrescar el status de la etiqueta verificar y mostrarlo si pasar el tiempo necesario
                if (DatosGenerales.RefrescarEtiqueta())
                {
                    // Invoke runs verificarEtiqueta on the thread that owns the main form, as
                    // Windows Forms requires for control access, and blocks this worker until it
                    // returns.
                    DatosGenerales.mainPrincipal.Invoke(new ThreadStart(DatosGenerales.mainPrincipal.verificarEtiqueta));
                    // Only this path later clears the flag in finally.
                    debeGrabar = true;
                }

                return;
            }
            catch
            {
                // Any exception, including one thrown through Invoke, is swallowed and leaves
                // debeGrabar unchanged.
                return;
            }
            finally
            {
                // Only a run that performed the check clears the flag; otherwise
                // verificandoEtiqueta keeps the true value set above.
                if (debeGrabar)
                    verificandoEtiqueta = false;

                // Abort raises ThreadAbortException in this worker, ending it once finally
                // completes.
                if (Configuracion.AbortarThreadsFinalizados)
                    Thread.CurrentThread.Abort();
            }

        }

        #endregion

        #region Estado servicios

        // Verifica las conexiones del sistema
        // Estados: Acceso Internet, FCAE, Monedas
        private static void verificarEstadoServiciosThread()
        {
            if (!verificandoEstadoServicios)
            {
                verificandoEstadoServicios = true;
                try
                {
                    // Default pause at the end of the run, replaced by the longer delay after an
                    // internal server error.
                    int cantSegundos = Configuracion.TIEMPO_RETARDO_3_SEGUNDOS;

                    // Averugar la conexión a internet
                    List<APIEstadoServicio> estadosServicios = new List<APIEstadoServicio>();
                    try
                    {
                        estadosServicios = PribeTiaAPIv1.ObtenerEstadosServicios(false);
                        // An empty list is only logged; the loop below then does nothing.
                        if (estadosServicios.Count == 0)
                            Configuracion.GrabarLogSistema(FrasesSistemas.MSG_ERROR_LISTA_ESTADO_SERVICIOS, true);

                    }
                    catch (Exception error)
                    {
                        // When the message contains the internal-server-error text, the final
                        // sleep uses the 30-second constant, spacing out the next poll.
                        if (error.Message.Contains(FrasesSistemas.ExcepcionInternalServerErrorMessage))
                            cantSegundos = Configuracion.TIEMPO_RETARDO_30_SEGUNDOS;

                        // GetBaseException yields the innermost exception, whose message is
                        // logged.
                        Configuracion.GrabarLogSistema(FrasesSistemas.MSG_ERROR_ESTADO_SERVICIOS + error.GetBaseException().Message, true);
                    }


                    // Each entry is matched by name; entries with any other name are ignored.
                    foreach (APIEstadoServicio estado in estadosServicios)
                    {
                        string servicio = estado.Nombre;

                        if (servicio == FrasesSistemas.ACCESO_INTERNET)
                        {
                            // Every state other than Activo is shown as Inactivo.
                            if (estado.Estado == (int)APIEstadoServicio.EstadosServicios.Activo)
                                DatosGenerales.mainPrincipal.ActualizarEstado(frmMain.EstadoServicio_Nombre.Internet, frmMain.EstadoServicio_Estado.Activo, string.Empty);
                            else
                                DatosGenerales.mainPrincipal.ActualizarEstado(frmMain.EstadoServicio_Nombre.Internet, frmMain.EstadoServicio_Estado.Inactivo, string.Empty);

                            continue;
                        }

                        if (servicio == FrasesSistemas.FACTURACION_ELECTRONICA_AFIP)
                        {
                            if (estado.Estado == (int)APIEstadoServicio.EstadosServicios.Activo)
                            {
                                // Comments hold either "remaining/total" or a single number, for
                                // example "120/500" is shown unchanged as the service name plus ":
                                // 120/500".
                                string numeroStr = estado.Comentarios;

                                if (numeroStr.Contains('/'))
                                {
                                    string[] trozos = numeroStr.Split('/');
                                    decimal restante = 0;
                                    decimal total = 0;
                                    // A failed TryParse leaves 0, so unparsable parts count as
                                    // zero; the parse results themselves are not checked.
                                    bool parseoRestanteOK = decimal.TryParse(trozos[0], System.Globalization.NumberStyles.Integer, Configuracion.FormatoNumericoSistemaNoDecimal, out restante);
                                    bool parseoTotalOK = decimal.TryParse(trozos[1], System.Globalization.NumberStyles.Integer, Configuracion.FormatoNumericoSistemaNoDecimal, out total);
                                    // Only when both parts are zero, as with "0/0", the text
                                    // becomes the warning, "0", the separator, "0" and the
                                    // extend-period message.
                                    if (restante == 0 && total == 0)
                                    {
                                        string[] spliteado = new string[5];
                                        spliteado[0] = FrasesSistemas.ADVERTENCIA;
                                        spliteado[1] = restante.ToString(Configuracion.FormatoNumericoSistemaNoDecimal);
                                        spliteado[2] = FrasesSistemas.SEPARADOR;
                                        spliteado[3] = total.ToString(Configuracion.FormatoNumericoSistemaNoDecimal);
                                        spliteado[4] = FrasesSistemas.MSG_FCAE_EXTENDER_PERIODO;
                                        numeroStr = string.Join(string.Empty, spliteado);
                                    }
                                }
                                else
                                {
                                    decimal numero = 0;
                                    bool parseoOK = decimal.TryParse(numeroStr, System.Globalization.NumberStyles.Integer, Configuracion.FormatoNumericoSistemaNoDecimal, out numero);
                                    // A single value of zero, or one that does not parse, becomes
                                    // "ADVERTENCIA: 0".
                                    if (numero == 0)
                                    {
                                        numeroStr = "ADVERTENCIA: " + numero.ToString(Configuracion.FormatoNumericoSistemaNoDecimal);
                                    }
                                }
                                numeroStr = servicio + ": " + numeroStr;

                                DatosGenerales.mainPrincipal.ActualizarEstado(frmMain.EstadoServicio_Nombre.Facturacion_Electronica, frmMain.EstadoServicio_Estado.Activo, numeroStr);
                            }
                            else
                                DatosGenerales.mainPrincipal.ActualizarEstado(frmMain.EstadoServicio_Nombre.Facturacion_Electronica, frmMain.EstadoServicio_Estado.Inactivo, string.Empty);

                            continue;
                        }
                    }

                    // Averiguar las monedas
                    List<APIMoneda> monedasApi = new List<APIMoneda>();
                    try
                    {
                        // Any exception leaves the list empty, so no currency is touched on this
                        // run.
                        monedasApi = PribeTiaAPIv1.ObtenerMonedas(false);
                    }
                    catch
                    {

                    }

                    foreach (APIMoneda moneda_api in monedasApi)
                    {
                        // API currencies with no local currency of the same code are skipped.
                        Moneda moneda = DatosGenerales.monedas.Where(m => m.Codigo == moneda_api.Moneda_Codigo).FirstOrDefault();
                        if (moneda != null)
                        {
                            if (moneda.Autoactualizar)
                            {
                                // Only auto-updating currencies whose factor differs from the API
                                // sale price are written, so unchanged quotes cause no save.
                                if (moneda.Factor != moneda_api.Venta)
                                {
                                    moneda.Factor = moneda_api.Venta;
                                    TablasGeneralesNegocio.ActualizarMoneda(moneda);
                                    // Only the currency whose upper-cased code equals the dollar
                                    // code refreshes the status indicator, and only when its
                                    // factor changed.
                                    if (moneda.Codigo.ToUpperInvariant() == FrasesSistemas.MONEDA_DOLARES_CODIGO)
                                        DatosGenerales.mainPrincipal.ActualizarEstado(frmMain.EstadoServicio_Nombre.Monedas, frmMain.EstadoServicio_Estado.Activo, moneda.Factor.ToString(Configuracion.FormatoNumericoSistema));

                                }
                            }
                        }
                    }

                    // The pause happens while the flag is still set, so calls during the wait
                    // return immediately.
                    Thread.Sleep(cantSegundos);
                }
                catch
                {

                }
                finally
                {
                    // Cleared on every path, including after a swallowed exception, so the next
                    // call can run.
                    verificandoEstadoServicios = false;
                    if (Configuracion.AbortarThreadsFinalizados)
                        Thread.CurrentThread.Abort();
                }
            }
        }

        #endregion
    }
}
