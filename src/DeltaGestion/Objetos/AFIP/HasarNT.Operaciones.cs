/*
 * Wraps operations on the Hasar RG3561 fiscal printer held by this partial class: connecting,
 * querying the last printed voucher, downloading voucher XML, X and Z closures, the Z audit
 * report, reprinting and uploading the point-of-sale logo. Conectar sets a flag so that repeated
 * calls skip reconnecting. Most methods first log through GrabarLogImpresora or report progress
 * through EventoEstado, then call the device object impresora_hasar.
 */
using hfl.argentina;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using static hfl.argentina.HasarImpresoraFiscalRG3561;

namespace DeltaGestion.Objetos.AFIP
{
    internal sealed partial class HasarNT
    {
        /// <summary>
        /// Queries the printer for the voucher type chosen by document type and letter. A letter
        /// other than A, B or C, or a document type not listed, skips the printer call and returns
        /// 0.
        /// </summary>
        public int ConsultarImpreso(Documento.TipoDocum tipoDocum, string letra)
        {
            #region Loggear        
            string[] texto = { "Numero de punto de venta: ", punto_de_venta.Numero.ToString() };
            GrabarLogImpresora(String.Concat(texto));
            #endregion

            int comprobante_impreso = 0;

            // OPERACION PARA CONSULTAR EL IMPRESO PARA ESTE TIPO DE OPERACION
            switch (tipoDocum)
            {
                case Documento.TipoDocum.NotaCredito:
                    // Each letter check is independent, so only the matching one calls the
                    // printer, with its numeric code cast directly to TiposComprobante.
                    if (letra == "A") comprobante_impreso = impresora_hasar.ConsultarImpreso((TiposComprobante)35);
                    if (letra == "B") comprobante_impreso = impresora_hasar.ConsultarImpreso((TiposComprobante)37);
                    if (letra == "C") comprobante_impreso = impresora_hasar.ConsultarImpreso((TiposComprobante)39);
                    break;
                case Documento.TipoDocum.NotaDebito:
                    if (letra == "A") comprobante_impreso = impresora_hasar.ConsultarImpreso((TiposComprobante)36);
                    if (letra == "B") comprobante_impreso = impresora_hasar.ConsultarImpreso((TiposComprobante)38);
                    if (letra == "C") comprobante_impreso = impresora_hasar.ConsultarImpreso((TiposComprobante)40);
                    break;
                case Documento.TipoDocum.Factura:
                    if (letra == "A") comprobante_impreso = impresora_hasar.ConsultarImpreso((TiposComprobante)33);
                    if (letra == "B") comprobante_impreso = impresora_hasar.ConsultarImpreso((TiposComprobante)34);
                    if (letra == "C") comprobante_impreso = impresora_hasar.ConsultarImpreso((TiposComprobante)35);
                    break;
                // OrdenPago ignores letra and always queries one fixed type.
                case Documento.TipoDocum.OrdenPago:
                    comprobante_impreso = impresora_hasar.ConsultarImpreso((TiposComprobante)5);
                    break;
                default: break;
            }

            // DEVOLVER EL NUMERO DE COMPROBANTE IMPRESO
            return comprobante_impreso;
        }

        /// <summary>
        /// Maps type and letter through ObtenerTipoComprobantePorDeltaTipoDocumLetra, then
        /// downloads the range impreso_desde to impreso_hasta. The final flag is true only when
        /// Delta.comprobarcert is exactly "1".
        /// </summary>
        public XmlDocument ObtenerDocumentoFiscal(Documento.TipoDocum tipoDocum, string letra, int impreso_desde, int impreso_hasta)
        {
            TiposComprobante tipoComprobante = ObtenerTipoComprobantePorDeltaTipoDocumLetra(tipoDocum, letra);

            // OBTENER EL XML DEL COMPROBANTE
            return DescargarComprobante(tipoComprobante, impreso_desde, impreso_hasta, 
                Delta.comprobarcert == "1" ? true : false);
        }

        public void CancelarImpresion()
        {
            impresora_hasar.CancelarImpresion();

            return;
        }

        public void CierreX()
        {
            EventoEstado("Obteniendo informe X...");

            GrabarLogImpresora("Obteniendo informe X...");

            CerrarJornadaFiscal(TipoReporte.X);
        }

        public void CierreZ(bool cierre_automatico = false)
        {
            EventoEstado("Obteniendo informe Z...");

            string texto = "Controlando jornada fiscal...";

            if (cierre_automatico)
                texto = "Obteniendo informe Z...";

           // The two strings are joined with no separator, so a manual closure logs "Obteniendo
           // informe Z...Controlando jornada fiscal..." and an automatic one repeats the Z message
           // twice.
           GrabarLogImpresora(String.Concat("Obteniendo informe Z...", texto));

            //Registrar la actividad del servicio - Evento 100
            DeltaWebService.RegistrarActividad("100", texto, Configuracion.UsuarioActivo.Usuario,
                 DeltaWebService.RegistroExitoso, 0, Configuracion.NameSpace);

            // Runs after event 100 is registered, so if the closure throws, the activity is
            // already recorded and the date update below never runs.
            CerrarJornadaFiscal(TipoReporte.Z);

            // Actualizar la fecha ultima zeta en la tabla puntoventa
            ActualizarFechaUltimaZetaPuntoVenta(impresora_hasar.Fecha, false); // asi la primera vez no muestro mensaje de error
        }

        /// <summary>
        /// Shared by the X and Z closures. The device response is stored but never inspected, so
        /// only an exception from the device call signals a failure to the caller.
        /// </summary>
        private void CerrarJornadaFiscal(TipoReporte tipo_reporte)
        {
            #region Logear datos envio
            string[] datosLog = { "Comienzo del cierre ", tipo_reporte.ToString(), "." };

            GrabarLogImpresora(String.Concat(datosLog));
            #endregion

            HasarImpresoraFiscalRG3561.RespuestaCerrarJornadaFiscal resp_cierre = impresora_hasar.CerrarJornadaFiscal(tipo_reporte);
        }

        public void InformeAuditoriaZeta(int desde_numero, int hasta_numero)
        {
            #region Logear datos envio
            string[] datosLog = { "Imprimiendo auditoria fiscal Z de ", desde_numero.ToString(), " a ", hasta_numero.ToString(), "." };

            GrabarLogImpresora(String.Concat(datosLog));
            #endregion

            // PEDIR A LA IMPRESORA EL INFORME DE AUDITORIA Z POR RANGO DE ZETA
            impresora_hasar.EstadoPorZetaEnRango(desde_numero, hasta_numero, TipoReporteAuditoria.Z);
        }

        public void PedirReimpresion()
        {
            EventoEstado("Pidiendo reimpresión de ultimo comprobante no fiscal...");

            HasarImpresoraFiscalRG3561.RespuestaPedirReimpresion resp_reimpresion = impresora_hasar.PedirReimpresion();

            return;
        }

        /// <summary>
        /// Rejects any logo format other than HF_2000 by throwing before anything is deleted. After
        /// that it always clears user logo slot 1. A logo of four bytes or fewer counts as absent,
        /// so the slot is simply left empty.
        /// </summary>
        public void CargarLogo()
        {
            EventoEstado("Preparando logo...");

            // No realizar la carga si el formato del Logo es diferente al establecido para la Impresora
            if (impresora_hasar.ObtenerFormatoLogoImpresora() != HasarImpresoraFiscalRG3561.Formatos.HF_2000)
                throw new Exception("El Logo del PuntoVenta configurado solo debe tener formato de imagen Monocromo.");

            impresora_hasar.EliminarLogoUsuario(1);

            if (punto_de_venta.Logo != null && punto_de_venta.Logo.Count() > 4)
            {
                Image logo = Image.FromStream(new MemoryStream(punto_de_venta.Logo));

                // USADO DEBIDO A QUE LA IMAGEN DEBE SER LEVEMENTE ASPECTADA SEGUN LAS DIMENSIONES DE LA IMPRESORA
                logo = new Bitmap(logo, Utils.achicharImagenProporcionalmente(new Size(208, 104), logo.Size));

                Bitmap imagen = Utils.ConvertTo1Bit(new Bitmap(logo));

                // A unique file name keeps concurrent uploads from overwriting each other's
                // temporary bitmap.
                string rutaTemporalLogo = Path.Combine(Configuracion.CarpetaTemporal, String.Concat(Utils.GenerarCodigoUnico(), ".bmp"));
               
                imagen.Save(rutaTemporalLogo, System.Drawing.Imaging.ImageFormat.Bmp);
                byte[] imagenEncriptada = File.ReadAllBytes(rutaTemporalLogo);
                File.Delete(rutaTemporalLogo);

                // HACE FALTA SEPARAR LOS STRINGS PARA ENVIARLOS DE A 255
                List<string> imagenString = Utils.GetChunks(BitConverter.ToString(imagenEncriptada).Replace("-", ""));

                int paquete_enviado = 0;

                foreach (string paquete in imagenString)
                {
                    paquete_enviado = paquete_enviado + 1;
                    // Integer division truncates. For example, three packets report 33%, 66% and
                    // 100%.
                    var estado_progreso = (paquete_enviado * 100) / imagenString.Count;

                    EventoEstado("Subiendo logo al equipo... " + estado_progreso + "%");

                    // The first and middle packets are sent with APPEND, and the packet at the
                    // last index with END, which tells the device the logo is complete.
                    if (paquete_enviado == 1)
                    {
                        impresora_hasar.CargarLogo(HasarImpresoraFiscalRG3561.OperacionesCargaLogoUsuario.APPEND, paquete);
                    }
                    else if (paquete_enviado == imagenString.Count)
                    {
                        impresora_hasar.CargarLogo(HasarImpresoraFiscalRG3561.OperacionesCargaLogoUsuario.END, paquete);
                    }
                    else
                    {
                        impresora_hasar.CargarLogo(HasarImpresoraFiscalRG3561.OperacionesCargaLogoUsuario.APPEND, paquete);
                    }
                }
            }

            else
                impresora_hasar.EliminarLogoUsuario(1);

            // Resets the device timeout to tiempo_de_espera once the logo work is done.
            impresora_hasar.TimeOut = tiempo_de_espera;
        }

        /// <summary>
        /// Returns at once when the flag is already set. On failure it clears the flag, logs,
        /// records a new exception that keeps only the original message, and throws that new
        /// exception to the caller.
        /// </summary>
        public void Conectar()
        {
            if (conexion_establecida)
                return;

            try
            {
                #region Logear datos envio
                string[] datosLog = { "Conectando a impresora RG 3561 a punto ", punto_de_venta.Host_ip, " en puerto ", punto_de_venta.Host_puerto.ToString(), "."};

                GrabarLogImpresora(String.Concat(datosLog));
                #endregion

                impresora_hasar.Conectar(punto_de_venta.Host_ip, punto_de_venta.Host_puerto);

                // Set only after the device call returns, so a connection that throws leaves the
                // flag false and the next call tries again.
                conexion_establecida = true;

                GrabarLogImpresora("Conexion exitosa.");

                EventoEstado("Conexión exitosa con punto de venta FISCAL.");
            }

            catch (Exception eConexion)
            {
                conexion_establecida = false;

                GrabarLogImpresora("Conexion con error.");
                EventoEstado("Conexión con error en punto de venta.");
                Exception nuevo = new Exception("Error en conexin con impresota hasar, detalle: " + eConexion.Message);

                Configuracion.GrabarLogExcepcion(nuevo, "Delta_AFIP --> Conectando. Error");
                throw nuevo;
            }

        }
    }
}
