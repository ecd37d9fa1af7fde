/*
 * Wraps a Hasar fiscal printer from the hfl.argentina library for one point of sale. The
 * constructor checks the point of sale's settings, connects to the printer over TCP/IP on a
 * background task bounded by a timeout, and optionally cancels the job in progress. When asked, it
 * also reprograms the ticket header lines and the pending-balance line from the point of sale,
 * then checks the date of the last Z closing. Progress is reported to NuevoEstado subscribers
 * through EventoEstado and written with GrabarLogImpresora. The printer object, the text
 * attributes and the flags below are shared by every method of the partial class.
 */
using DeltaGestion.Negocio;
using hfl.argentina;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DeltaGestion.Objetos.AFIP
{
    internal sealed partial class HasarNT
    {
        /// <summary>
        /// Assigned by the constructor only after logging starts; it stays null for a minimal test
        /// instance.
        /// </summary>
        private PuntoVenta punto_de_venta = null;
        /// <summary>
        /// Created when the field initialises, so it exists even for a minimal test instance,
        /// though setConfiguracion_PuertoTCPIP has not been called on it then.
        /// </summary>
        private HasarImpresoraFiscalRG3561 impresora_hasar = new HasarImpresoraFiscalRG3561();
        /// <summary>
        /// One attribute object is passed to every setEncabezado call. The constructor turns bold,
        /// large and wide off after the fantasy-name line so that later lines print in plain text.
        /// </summary>
        private hfl.argentina.Hasar_Funcs.AtributosDeTexto atributo_texto_hasar = new hfl.argentina.Hasar_Funcs.AtributosDeTexto();
        /// <summary>
        /// Set on the background connection task, and only when setConfiguracion_PuertoTCPIP
        /// returns without throwing.
        /// </summary>
        private bool conexion_establecida = false;
        private bool fecha_zeta_desde_impresora = false;
        /// <summary>
        /// Copied from the point of sale's GrabaLog before the first GrabarLogImpresora call,
        /// unless cancelar_log_tecnico is true, in which case it keeps false.
        /// </summary>
        private bool graba_log = false;

        /// <summary>
        /// Multiplied by 1000 for Task.Wait, so the default 30 gives 30000 ms. The constructor
        /// reads this field, so a value set through an object initializer only takes effect after
        /// the connection attempt.
        /// </summary>
        public int segundos_time_out_conexion = 30;
        /// <summary>
        /// Passed to the printer's setTimeOut before connecting. An exception from that call is
        /// ignored.
        /// </summary>
        public int tiempo_de_espera = 10000;

        #region evento_impresion
        /// <summary>
        /// The handler receives one status text per step, such as the fiscal-data check message.
        /// </summary>
        public delegate void DelegadoNuevoEstado(string nuevo_estado);
        /// <summary>
        /// Backing field for NuevoEstado. It is null when there are no subscribers and is replaced,
        /// never modified in place, by the add and remove accessors.
        /// </summary>
        private DelegadoNuevoEstado evento_nuevo_estado = null;

        public event DelegadoNuevoEstado NuevoEstado
        {
            // Adds the handler with a compare-and-swap loop: if another thread changed
            // evento_nuevo_estado between the read and the exchange, the combine is retried, so no
            // subscription is lost under concurrent add or remove.
            add
            {
                DelegadoNuevoEstado nuevo, anterior;
                do
                {
                    anterior = evento_nuevo_estado;
                    nuevo = (DelegadoNuevoEstado)System.Delegate.Combine(anterior, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref evento_nuevo_estado, nuevo, anterior) != anterior);
            }
            // Same retry loop as add; removing a handler that was never added leaves
            // evento_nuevo_estado unchanged.
            remove
            {
                DelegadoNuevoEstado nuevo, anterior;
                do
                {
                    anterior = evento_nuevo_estado;
                    nuevo = (DelegadoNuevoEstado)System.Delegate.Remove(anterior, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref evento_nuevo_estado, nuevo, anterior) != anterior);
            }
        }
        #endregion evento_impresion
        /// <summary>
        /// With instancia_minima_de_prueba the constructor returns at once and the other arguments
        /// are ignored. Otherwise pventa must not be null. The constructor throws if the point of
        /// sale's emission type is not Fiscal, if its IP is empty, or if its port is below 1000
        /// (999 fails, 1000 passes). It also throws on a connection timeout or connection error.
        /// </summary>
        public HasarNT(PuntoVenta pventa, DelegadoNuevoEstado evento = null, bool comprobar_datos_fiscales = false, bool instancia_minima_de_prueba = false, bool cancelar_log_tecnico = false, bool cancelar_pendientes = true, bool dependencias_listas = false)
        {
            if (instancia_minima_de_prueba)
            {
                return;
            }
            if (!cancelar_log_tecnico)
            {
                // Set before the log call on the next line, so the constructor's own messages
                // follow the point of sale's setting.
                graba_log = pventa.GrabaLog;
            }
            GrabarLogImpresora("Constructor HasarNT: " + pventa.Numero, true);
            punto_de_venta = pventa;
            if (punto_de_venta.Tipo_emision != (short)PuntoVenta.TipoEmision.Fiscal)
            {
                throw (new Exception("Error al intentar generar el facturador electrónico: El punto de venta no es del tipo de impresora fiscal harsa"));
            }
            else if (string.IsNullOrEmpty(punto_de_venta.Host_ip))
            {
                throw (new Exception("Error al intentar generar el facturador electrónico: Debe configurar la dirección ip asignada a la impresora hasar"));
            }
            else if (punto_de_venta.Host_puerto < 1000)
            {
                throw (new Exception("Error al intentar generar el facturador electrónico: Debe configurar un puerto balido para la impresora hasar, si tiene dudas comuniquese con el soporte técnico"));
            }
            if (evento != null)
            {
                // Subscribed before connecting, so the caller's handler already receives the
                // status messages raised later in this constructor.
                this.NuevoEstado += evento;
            }
            try
            {
                impresora_hasar.setTimeOut(tiempo_de_espera);
            }
            catch { }
            // The task's lambda catches everything, so the task itself never faults. Any
            // connection error travels in this variable and is rethrown on the calling thread.
            Exception excepcion_conectar = null;
            // Wait returns false when the task has not finished within the timeout. The task is
            // not cancelled and may still finish afterwards.
            if (!Task.Factory.StartNew(() =>
            {
                try
                {
                    impresora_hasar.setConfiguracion_PuertoTCPIP(punto_de_venta.Host_ip, punto_de_venta.Host_puerto);
                    conexion_establecida = true;
                }
                catch (Exception ex)
                {
                    excepcion_conectar = ex;
                }
            })
                .Wait(segundos_time_out_conexion * 1000))
            {
                // The timeout message is assembled from 16 parts, logged through
                // Configuracion.GrabarLogExcepcion, and then thrown.
                string[] parametros = new string[16];
                parametros[0] = "Error al intentar generar el facturador electrónico: Tiempo de espera de ";
                parametros[1] = segundos_time_out_conexion.ToString();
                parametros[2] = " segundos para establecer conexión con la impresora fiscal.";
                parametros[3] = Environment.NewLine;
                parametros[4] = Environment.NewLine;
                parametros[5] = "Compruebe su conexión a internet y la función DNS.";
                parametros[6] = Environment.NewLine;
                parametros[7] = "Compruebe que la impresora fiscal esté encendida.";
                parametros[8] = Environment.NewLine;
                parametros[9] = "Compruebe la dirección ip configurada para la impresora hasar.";
                parametros[10] = Environment.NewLine;
                parametros[11] = "Compruebe el puerto configurado para la impresora hasar.";
                parametros[12] = Environment.NewLine;
                parametros[13] = "Si el problema persiste, reinicie la impresora fiscal.";
                parametros[14] = Environment.NewLine;
                parametros[15] = "En caso de seguir sin poder realizar el facturador comuniquese con el soporte técnico.";
                string contenido = string.Concat(parametros);
                Exception problema_de_tiempo_de_espera = new Exception(contenido);
                Configuracion.GrabarLogExcepcion(problema_de_tiempo_de_espera, "DeltaGestion.Objetos.AFIP.HasarNT");
                throw problema_de_tiempo_de_espera;
            }
            else if (excepcion_conectar != null)
            {
                throw excepcion_conectar;
            }
            if (cancelar_pendientes)
            {
                // Runs only after a successful connection. Errors are swallowed inside
                // CancelarPendientes, so this step cannot make construction fail.
                CancelarPendientes();
            }
            if (comprobar_datos_fiscales)
            {
                if (punto_de_venta != null)
                {
                    // Header programming happens only when the point of sale reports changes. The
                    // flag is cleared and saved before any line is sent, so if a later
                    // setEncabezado throws, the flag is already false for the next construction.
                    if (punto_de_venta.Hubo_cambios)
                    {
                        punto_de_venta.Hubo_cambios = false;
                        DeltaGestion.Negocio.PuntoVentaNegocio.ActualizarHuboCambios(punto_de_venta);
                        EventoEstado("Comprobación de datos fiscales...");
                        if (!string.IsNullOrEmpty(punto_de_venta.Nombre_fantasia))
                        {
                            if (punto_de_venta.Fantasia_doble_ancho)
                            {
                                GrabarLogImpresora("Establece atributos...", true);
                                atributo_texto_hasar.setNegrita(true);
                                atributo_texto_hasar.setGrande(true);
                                atributo_texto_hasar.setAncho(true);
                            }
                            this.impresora_hasar.setEncabezado(1, atributo_texto_hasar, punto_de_venta.Nombre_fantasia, HasarImpresoraFiscalRG3561.TiposDeEstacion.ESTACION_TIQUE, HasarImpresoraFiscalRG3561.ZonasDeLineasDeUsuario.ZONA_CONTROLADORA);
                            atributo_texto_hasar.setNegrita(false);
                            atributo_texto_hasar.setGrande(false);
                            atributo_texto_hasar.setAncho(false);
                        }
                        else
                        {
                            this.impresora_hasar.setEncabezado(1, atributo_texto_hasar, " ", HasarImpresoraFiscalRG3561.TiposDeEstacion.ESTACION_TIQUE, HasarImpresoraFiscalRG3561.ZonasDeLineasDeUsuario.ZONA_CONTROLADORA);
                        }
                        if ((punto_de_venta != null) && (!string.IsNullOrEmpty(punto_de_venta.Linea_domicilio)))
                        {
                            this.impresora_hasar.setEncabezado(2, atributo_texto_hasar, punto_de_venta.Linea_domicilio, HasarImpresoraFiscalRG3561.TiposDeEstacion.ESTACION_TIQUE, HasarImpresoraFiscalRG3561.ZonasDeLineasDeUsuario.ZONA_CONTROLADORA);
                        }
                        else
                        {
                            this.impresora_hasar.setEncabezado(2, atributo_texto_hasar, " ", HasarImpresoraFiscalRG3561.TiposDeEstacion.ESTACION_TIQUE, HasarImpresoraFiscalRG3561.ZonasDeLineasDeUsuario.ZONA_CONTROLADORA);
                        }
                        if ((punto_de_venta != null) && (!string.IsNullOrEmpty(punto_de_venta.Linea_encabezado1)))
                        {
                            this.impresora_hasar.setEncabezado(3, atributo_texto_hasar, punto_de_venta.Linea_encabezado1, HasarImpresoraFiscalRG3561.TiposDeEstacion.ESTACION_TIQUE, HasarImpresoraFiscalRG3561.ZonasDeLineasDeUsuario.ZONA_CONTROLADORA);
                        }
                        else
                        {
                            this.impresora_hasar.setEncabezado(3, atributo_texto_hasar, " ", HasarImpresoraFiscalRG3561.TiposDeEstacion.ESTACION_TIQUE, HasarImpresoraFiscalRG3561.ZonasDeLineasDeUsuario.ZONA_CONTROLADORA);
                        }
                        this.impresora_hasar.setEncabezado(4, atributo_texto_hasar, " ", HasarImpresoraFiscalRG3561.TiposDeEstacion.ESTACION_TIQUE, HasarImpresoraFiscalRG3561.ZonasDeLineasDeUsuario.ZONA_CONTROLADORA);
                        if ((punto_de_venta != null) && (!string.IsNullOrEmpty(punto_de_venta.Linea_saldo_pendiente)))
                        {
                            // Uses setConfiguracion rather than setEncabezado. An empty value is
                            // again sent as a single space.
                            this.impresora_hasar.setConfiguracion(HasarImpresoraFiscalRG3561.Configuracion.linea_de_saldo_pendiente, punto_de_venta.Linea_saldo_pendiente);
                        }
                        else
                        {
                            this.impresora_hasar.setConfiguracion(HasarImpresoraFiscalRG3561.Configuracion.linea_de_saldo_pendiente, " ");
                        }
                        // Linea_cola1 and Linea_cola2 are sent after the header lines through
                        // setEncabezado, with numbers 1 and 2 and the same station and zone as the
                        // calls above.
                        if ((punto_de_venta != null) && (!string.IsNullOrEmpty(punto_de_venta.Linea_cola1)))
                        {
                            this.impresora_hasar.setEncabezado(1, atributo_texto_hasar, punto_de_venta.Linea_cola1, HasarImpresoraFiscalRG3561.TiposDeEstacion.ESTACION_TIQUE, HasarImpresoraFiscalRG3561.ZonasDeLineasDeUsuario.ZONA_CONTROLADORA);
                        }
                        else
                        {
                            this.impresora_hasar.setEncabezado(1, atributo_texto_hasar, " ", HasarImpresoraFiscalRG3561.TiposDeEstacion.ESTACION_TIQUE, HasarImpresoraFiscalRG3561.ZonasDeLineasDeUsuario.ZONA_CONTROLADORA);
                        }
                        if ((punto_de_venta != null) && (!string.IsNullOrEmpty(punto_de_venta.Linea_cola2)))
                        {
                            this.impresora_hasar.setEncabezado(2, atributo_texto_hasar, punto_de_venta.Linea_cola2, HasarImpresoraFiscalRG3561.TiposDeEstacion.ESTACION_TIQUE, HasarImpresoraFiscalRG3561.ZonasDeLineasDeUsuario.ZONA_CONTROLADORA);
                        }
                        else
                        {
                            this.impresora_hasar.setEncabezado(2, atributo_texto_hasar, " ", HasarImpresoraFiscalRG3561.TiposDeEstacion.ESTACION_TIQUE, HasarImpresoraFiscalRG3561.ZonasDeLineasDeUsuario.ZONA_CONTROLADORA);
                        }
                    }
                }
                // Runs whenever comprobar_datos_fiscales is true, whether or not the point of sale
                // had changes. Errors from the Z-date check are logged and swallowed, so they
                // never stop construction.
                if (punto_de_venta.Forzar_cierre_z)
                {
                    GrabarLogImpresora("Verificación de fecha última z ...", true);
                    try
                    {
                        ComprobarFechaUltimaZeta();
                    }
                    catch (Exception fecha_zeta)
                    {
                        GrabarLogImpresora("ERROR AL COMPROBAR FECHA Z: " + fecha_zeta.Message, true);
                    }
                }
                else
                {
                    GrabarLogImpresora("Verificación de fecha última z desactivada.", true);
                }
            }
        }
        /// <summary>
        /// Asks the printer to cancel its job in progress. Any exception, for example when there is
        /// nothing to cancel, is ignored.
        /// </summary>
        private void CancelarPendientes()
        {
            GrabarLogImpresora("Cancela los trabajos pendientes...", true);
            try
            {
                impresora_hasar.CancelarTrabajoEnCurso();
            }
            catch { }
        }
    }
}
