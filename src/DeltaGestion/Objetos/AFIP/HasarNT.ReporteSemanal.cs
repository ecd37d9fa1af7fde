/*
 * Downloads data from the fiscal printer through impresora_hasar, logging each request with
 * GrabarLogImpresora and reporting progress through EventoEstado. The periodic report is read as a
 * chain of text blocks, joined, decoded from Ascii85 into ZIP bytes, saved to the temporary
 * folder, extracted to the export folder, and queued as a pending task. Receipts are read the same
 * way, block by block, and parsed into an XmlDocument. In both chains the first-block call has to
 * come before any next-block call, since the later calls take no range arguments.
 */
using hfl.argentina;
using Newtonsoft.Json;
using System;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Management;
using System.Xml;

namespace DeltaGestion.Objetos.AFIP
{
    internal sealed partial class HasarNT
    {
        #region Reporte AFIP

        /// <summary>
        /// Pulls the report for the given range, turns it into a ZIP file, extracts it and queues a
        /// task that holds the ZIP path; every failure that is not swallowed is rethrown as a
        /// generic Exception with a Spanish message.
        /// </summary>
        public void ObtenerReporteSemanal(DateTime desde, DateTime hasta, String ruta_exportacion)
        {
            String[] lineas;

            lineas = new String[] { "\nObtenerReporteSemanal\n", "desde = " };
            // Builds the log line by hand as year-month-day, padding month and day below 10 with a
            // leading zero, so month 3 is written as 03.
            lineas[lineas.Length - 1] = desde.Year.ToString();
            lineas[lineas.Length - 1] += "-" + (desde.Month < 10 ? "0" + desde.Month.ToString() : desde.Month.ToString());
            lineas[lineas.Length - 1] += "-" + (desde.Day < 10 ? "0" + desde.Day.ToString() : desde.Day.ToString());
            lineas[lineas.Length - 1] += " - hasta = " + hasta.Year.ToString();
            lineas[lineas.Length - 1] += "-" + (hasta.Month < 10 ? "0" + hasta.Month.ToString() : hasta.Month.ToString());
            lineas[lineas.Length - 1] += "-" + (hasta.Day < 10 ? "0" + hasta.Day.ToString() : hasta.Day.ToString());
            lineas[lineas.Length - 1] += " - ruta_exportacion = " + ruta_exportacion;

            GrabarLogImpresora(String.Join("", lineas), Configuracion.FlagCajas);

            int numero_bloque = HasarNT.BLOQUE_INICIAL;

            EventoEstado("Obteniendo primer bloque...");

            String reporte = String.Empty;
            HasarImpresoraFiscalRG3561.RespuestaObtenerPrimerBloqueReporteElectronico resultado = impresora_hasar.ObtenerPrimerBloqueReporteElectronico(desde, hasta, HasarImpresoraFiscalRG3561.TiposReporteAFIP.Siguiente);
            HasarImpresoraFiscalRG3561.IdentificadorBloque bloque = resultado.IdentificadorBloque;

            // Data is only collected when the first reply is marked Primero; otherwise reporte
            // stays empty and the check below throws.
            if (bloque == HasarImpresoraFiscalRG3561.IdentificadorBloque.Primero)
            {
                reporte += resultado.BloqueDeDatos;

                // Once a Primero block arrives, at least one more block is requested, and reading
                // stops only when the printer marks a block Ultimo.
                while (bloque != HasarImpresoraFiscalRG3561.IdentificadorBloque.Ultimo)
                {
                    // numero_bloque only feeds the status text. It is not passed to the printer.
                    numero_bloque += HasarNT.BLOQUE_INCREMENTO;

                    EventoEstado("Obteniendo siguiente bloque [" + numero_bloque.ToString() + "]...");

                    HasarImpresoraFiscalRG3561.RespuestaObtenerSiguienteBloqueReporteElectronico rta = impresora_hasar.ObtenerSiguienteBloqueReporteElectronico();

                    reporte += rta.BloqueDeDatos;

                    bloque = rta.IdentificadorBloque;
                }
            }

            // Covers both a first reply not marked Primero and blocks that carried no data.
            if (String.IsNullOrEmpty(reporte))
            {
                throw new Exception("El reporte devuelto por la impresora está vacío");
            }

            // Obtengo la carpeta temporal que se usará para crear
            // luego los archivos temporales del reporte y demás
            String carpeta_temp_reporte = Configuracion.CarpetaTemporal;

            // Temporary ZIP name is the CUIT plus both dates as yyyyMMdd joined by underscores;
            // any earlier file with the same name is overwritten by WriteAllBytes.
            String ruta = Path.Combine(carpeta_temp_reporte, String.Join("", new String[] {
                "ReporteZReglamentario_",
                Configuracion.Parametros.Cuit.ToString(),
                "_",
                desde.Year.ToString(),
                (desde.Month < 10 ? "0" + desde.Month.ToString() : desde.Month.ToString()),
                (desde.Day < 10 ? "0" + desde.Day.ToString() : desde.Day.ToString()),
                "_",
                hasta.Year.ToString(),
                (hasta.Month < 10 ? "0" + hasta.Month.ToString() : hasta.Month.ToString()),
                (hasta.Day < 10 ? "0" + hasta.Day.ToString() : hasta.Day.ToString()),
                ".zip"
            }));

            Byte[] respuesta = new Byte[] { }; ;

            try
            {
                EventoEstado("Decodificando reporte...");

                // The joined blocks are Ascii85 text, and decoding gives the raw ZIP bytes; the
                // original exception is replaced, so its details are lost.
                respuesta = Ascii85.Decode(reporte);

            }
            catch
            {
                throw new Exception("Fallo en la decodificación del reporte");
            }

            try
            {
                EventoEstado("Creando archivo: " + ruta);

                File.WriteAllBytes(ruta, respuesta);
            }
            catch
            {
                throw new Exception("Fallo en la creación del archivo del reporte");
            }

            // Creo la ruta de salida del reporte

            String ruta_salida = ruta_exportacion;

            // Output name uses the same dates but no CUIT and no extension.
            ruta_salida = Path.Combine(ruta_salida, String.Join("", new String[] {
                "ReporteZReglamentario_",
                desde.Year.ToString(),
                (desde.Month < 10 ? "0" + desde.Month.ToString() : desde.Month.ToString()),
                (desde.Day < 10 ? "0" + desde.Day.ToString() : desde.Day.ToString()),
                "_",
                hasta.Year.ToString(),
                (hasta.Month < 10 ? "0" + hasta.Month.ToString() : hasta.Month.ToString()),
                (hasta.Day < 10 ? "0" + hasta.Day.ToString() : hasta.Day.ToString())
            }));

            try
            {
                DirectoryInfo directorio = new DirectoryInfo(ruta_salida);
            }
            catch
            {
            }

            try
            {
                // If a file already exists at ruta_salida the archive is extracted to that path,
                // otherwise straight into ruta_exportacion; the Boolean result is discarded, so
                // only an exception counts as failure.
                if (File.Exists(ruta_salida))
                {
                    Boolean resultado_descompresion = Utils.DescomprimirArchivoZIP(ruta, ruta_salida);
                }
                else
                {
                    Boolean resultado_descompresion = Utils.DescomprimirArchivoZIP(ruta, ruta_exportacion);
                }
            }
            catch
            {
                throw new Exception("Error en la descompresión del archivo ZIP");
            }

            // Guardo la ruta del archivo del reporte generado en
            // la tabla threads_concurrentes para luego poder iniciar la tarea específica

            try
            {
                // Queues a task in the EnCola state with the temporary ZIP path as Parametro_1, so
                // the ZIP has to stay in the temporary folder; a failure here is ignored and the
                // method still ends with Terminado OK.
                Int32 retorno = Negocio.ThreadsConcurrentesNegocio.GuardarThreadConcurrente(new ThreadConcurrente(ThreadConcurrente.EstadoTarea.EnCola)
                {
                    Fecha = Configuracion.FechaActual,
                    Tarea = "Reporte Z Reglamentario",
                    Iniciador = Configuracion.NombreMaquina,
                    Parametro_1 = ruta
                });
            }
            catch
            {
                // Fallo la inserción en la tabla threads_concurrentes...
                // No puedo hacer nada...
            }

            // Grabo en el log que terminé de procesar la descarga del
            // reporte de AFIP
            GrabarLogImpresora("Fin ObtenerReporteSemanal", Configuracion.FlagCajas);
            EventoEstado("Terminado OK");
        }

        #endregion

        /// <summary>
        /// Reads the fiscal receipt state for the given type and turns it into a number with
        /// DecodificarNumeroComprobante, logging both the request and the result.
        /// </summary>
        public Int32 ObtenerUltimoNumeroComprobante(HasarImpresoraFiscalRG3561.TiposComprobante tipo_comprobante)
        {
            GrabarLogImpresora("ObtenerUltimoNumeroComprobante - " + tipo_comprobante.ToString(), Configuracion.FlagCajas);

            Int32 numero = DecodificarNumeroComprobante(impresora_hasar.ObtenerEstadoComprobanteFiscal(tipo_comprobante));

            GrabarLogImpresora("Ultimo número comprobante = " + numero.ToString(), Configuracion.FlagCajas);

            return numero;
        }

        #region Descarga comprobantes

        /// <summary>
        /// desde and hasta are receipt numbers; with soloApertura only the part up to the first
        /// Header element is kept.
        /// </summary>
        public XmlDocument DescargarComprobante(HasarImpresoraFiscalRG3561.TiposComprobante tipo_comprobante, Int32 desde, Int32 hasta = 0, Boolean soloApertura = false)
        {
            String[] lineas = { "\nDescargarComprobante\n", "tipo_comprobante = ", tipo_comprobante.ToString(), " - desde = ", desde.ToString(), " - hasta = ", hasta.ToString(), " - soloApertura = ", soloApertura.ToString() };

            GrabarLogImpresora(String.Join("", lineas), Configuracion.FlagCajas);

            String cabeceraXML = "<?xml version='1.0' encoding='ISO-8859-1' ?><SalesEnvelope xmlns=\"http://ar.com.axoft/sales\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" versioncode=\"340\">";
            String pieXML = "</SalesEnvelope>";
            String inicioCAE = "<Header>";
            XmlDocument respuesta = new XmlDocument();
            // With no resolver, parsing does not fetch external DTDs or entities.
            respuesta.XmlResolver = null;

            // Any hasta below 1 downloads a single receipt, so desde 15 with the default 0 becomes
            // the range 15 to 15.
            if (hasta < 1)
            {
                hasta = desde;
            }

            String respuesta_impre = impresora_hasar.DescargarUltimaInformacionEnArchivo(desde, hasta, tipo_comprobante, HasarImpresoraFiscalRG3561.CompresionDeInformacion.NoComprimir, HasarImpresoraFiscalRG3561.XMLsPorBajada.SinComprimir);

            // Puts the declaration and envelope header in front of the first "<SalesEnvelope" in
            // the first reply; if that text is missing, IndexOf returns -1 and Insert throws.
            respuesta_impre = respuesta_impre.Insert(respuesta_impre.IndexOf("<SalesEnvelope"), cabeceraXML);

            try
            {
                String bloqueComprobante = impresora_hasar.DescargarSiguienteBloqueDeInformacion();

                // An empty block ends the download.
                while (bloqueComprobante != String.Empty)
                {
                    respuesta_impre += bloqueComprobante;

                    // Checks the whole accumulated text, not just the new block, so the cut
                    // happens as soon as any block completes "<Header>".
                    if (soloApertura)
                    {
                        // Me fijo si la respuesta tiene cabecera
                        if (respuesta_impre.Contains(inicioCAE))
                        {
                            // Este es un comprobante nuevo. Termino la respuesta
                            try
                            {
                                // Dejo la respuesta con el formato correcto
                                respuesta_impre = respuesta_impre.Substring(0, respuesta_impre.IndexOf(inicioCAE) + inicioCAE.Length);
                                // Text is cut right after the first "<Header>" and the closing
                                // envelope tag is added; if the first Header starts at index 500,
                                // everything from index 508 on is dropped.
                                respuesta_impre += pieXML;

                                bloqueComprobante = String.Empty;
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }

                            break;
                        }
                    }
                    // An exception here is treated as the end of the data rather than rethrown.
                    try
                    {
                        // Voy al próximo bloque de comprobante
                        bloqueComprobante = impresora_hasar.DescargarSiguienteBloqueDeInformacion();
                    }
                    catch
                    {
                        // Debería ser el fin del comprobante por un error en la impresora
                        // Esto ocurre en los CAE negativos o cuando se solicita descargar
                        // más comprobantes de los que realmente existen en la impresora
                        bloqueComprobante = String.Empty;
                    }
                }
            }
            catch { }

            // Assigning InnerXml parses the whole string, so malformed XML throws here, outside
            // the try blocks.
            respuesta.InnerXml = respuesta_impre;

            GrabarLogImpresora("Fin DescargarComprobante", Configuracion.FlagCajas);

            return respuesta;
        }

        #endregion
    }
}
