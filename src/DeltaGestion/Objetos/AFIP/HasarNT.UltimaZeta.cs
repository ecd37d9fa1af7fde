/*
 * Reconciles the point of sale's stored date of the last Z closure (punto_de_venta.Ultima_zeta)
 * with the fiscal printer, either correcting that date or running a Z closure.
 * ComprobarFechaUltimaZeta drives it. It reads the printer's fiscal state and clock, checks them
 * against the latest local Factura and, on the fallback path, the latest Remito or any document,
 * then decides between updating the date and calling CierreZ. ObtenerFechaUltimaZeta supplies a
 * corrected date from the last Factura downloaded from the printer.
 * ActualizarFechaUltimaZetaPuntoVenta stores and persists that date and sets the shared
 * fecha_zeta_desde_impresora flag.
 */
using DeltaGestion.Negocio;
using DeltaGestion.Objetos.AFIP;
using System.Collections.Generic;
using System;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.Objetos.AFIP
{
    sealed partial class HasarNT
    {

        /// <summary>
        /// Works only through side effects: the stored date may change, a Z closure may run, and
        /// fecha_zeta_desde_impresora ends false unless ActualizarFechaUltimaZetaPuntoVenta runs.
        /// Exceptions raised outside the two try blocks reach the caller, such as those from
        /// printer reads, ObtenerFechaUltimaZeta or CierreZ.
        /// </summary>
        private void ComprobarFechaUltimaZeta()
        {
            GrabarLogImpresora("Ejecutando ComprobarFechaUltimaZeta", Configuracion.LogImpresoraExtendido);
            GrabarLogImpresora("   punto_de_venta.Ultima_zeta = " + punto_de_venta.Ultima_zeta.ToString(), Configuracion.LogImpresoraExtendido);
            // Reset first so the flag reads true only when this run stored a date through
            // ActualizarFechaUltimaZetaPuntoVenta; paths here that only log or call CierreZ do not
            // set it.
            fecha_zeta_desde_impresora = false;
            EventoEstado("Obteniendo parámetros de impresora fiscal");
            GrabarLogImpresora("   impresora_hasar.LetraComprobante = " + impresora_hasar.LetraComprobante, Configuracion.LogImpresoraExtendido);
            GrabarLogImpresora("   impresora_hasar.NumeroUltimoComprobante = " + impresora_hasar.NumeroUltimoComprobante.ToString(), Configuracion.LogImpresoraExtendido);
            hfl.argentina.HasarImpresoraFiscalRG3561.EstadosFiscales fiscalstatus = impresora_hasar.EstadoFiscal;            
            GrabarLogImpresora("   impresora_hasar.EstadoFiscal = " + fiscalstatus.ToString(), Configuracion.LogImpresoraExtendido);
            // In any fiscal state other than FISCAL_CERRADO, the stored date is simply set to
            // Configuracion.FechaActual and the flag becomes true through the default argument.
            // Every check below runs only when the state is FISCAL_CERRADO.
            if(fiscalstatus!= hfl.argentina.HasarImpresoraFiscalRG3561.EstadosFiscales.FISCAL_CERRADO) 
                ActualizarFechaUltimaZetaPuntoVenta(Configuracion.FechaActual);
            else
            {
                bool error_obteniendo_fecha = false;

                // Printer date, used as the upper bound: a stored Ultima_zeta later than this is
                // treated as wrong unless an accepted Factura backs it.
                DateTime fecha_impresora = ObtenerFechaImpresora().Fecha();

                // Lower bound, DIAS_OBTENCION_COMPROBANTE_ACEPTADO days back from the current
                // date: a stored Ultima_zeta at or before it counts as too old when no accepted
                // Factura confirms it.
                DateTime fecha = Configuracion.FechaActual.AddVariacionFechaDias(-Configuracion.DIAS_OBTENCION_COMPROBANTE_ACEPTADO);

                // Becomes true only when the latest local Factura is dated on or after the printer
                // date.
                bool se_pudo_obtener_comprobante_aceptado = false;

                try
                {
                    List<Documento.TipoDocum> tipo_docums_aceptados = new List<Documento.TipoDocum> {
                                                            Documento.TipoDocum.Factura
                                                        };

                    // CargarDocumento takes a list of types to skip rather than types to accept,
                    // so the accepted list, holding only Factura, is turned into the types to
                    // omit.
                    List<Documento.TipoDocum> tipo_docums_omitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipo_docums_aceptados);

                    // Loads a document for this point of sale from the local database with every
                    // type but Factura omitted.
                    Documento doc = DocumentoNegocio.CargarDocumento(
                    new Documento(),
                    DocumentoNegocio.Cargar.EN_BASE_LOCAL_PUNTO_DE_VENTA,
                    0,
                    punto_de_venta.Numero,
                    null,
                    true,
                    false,
                    false,
                    false,
                    tipo_docums_omitidos,
                    false,
                    false);

                    if (doc != null)
                    {
                        // A null result or an Id of 0 or less means no Factura was found; the flag
                        // stays false and the range check below decides.
                        if (doc.Id > 0)
                        {
                            fecha_impresora = fecha_impresora.Fecha();

                            // Example: with the printer at day 10, a Factura dated day 12 is
                            // accepted; one dated day 9 is only logged, and the flag stays false.
                            if (fecha_impresora <= doc.Fecha.Fecha())
                            {
                                string[] details = {
                                                    LogDetalles.Notificacion.ToString(),
                                                    "",
                                                    "Tipo de documento",
                                                    doc.Tipo_docum_desc_corto,
                                                    "Letra comprobante",
                                                    doc.Letra,
                                                    "Número impreso",
                                                    doc.Impreso.ToString(),
                                                    "Última comprobante emitido",
                                                    doc.Id.ToString(),
                                                    "Fecha del comprobante emitido",
                                                    doc.Fecha.ToString("yyyy-MM-dd"),
                                                    "Fecha de impresora",
                                                    fecha_impresora.ToString("yyyy-MM-dd")
                                                   };

                                // Concat joins the parts with no separators, so labels and values
                                // run together in the log.
                                GrabarLogImpresora(String.Concat(details), Configuracion.LogImpresoraExtendido);

                                se_pudo_obtener_comprobante_aceptado = true;
                            }
                            else
                            {
                                string[] details = {
                                                    LogDetalles.Notificacion.ToString(),
                                                    "",
                                                    "Tipo de documento",
                                                    doc.Descripcion_completa_corta,
                                                    "Fecha de impresora",
                                                    fecha_impresora.ToString("yyyy-MM-dd"),
                                                    "Fecha del último documento emitido",
                                                    doc.Fecha.ToString("yyyy-MM-dd")
                                                   };

                                GrabarLogImpresora(String.Concat(details), Configuracion.LogImpresoraExtendido);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception in the Factura lookup, including while building the log text,
                    // sends control to the fallback path as if the stored date were wrong.
                    error_obteniendo_fecha = true;
                }

                if (!se_pudo_obtener_comprobante_aceptado)
                {
                    // Example: if fecha is day 5 and the printer reads day 10, a stored date on or
                    // before day 5, or after day 10, sends control to the fallback path. A stored
                    // date after day 5 up to day 10 goes on without a Factura.
                    if (punto_de_venta.Ultima_zeta <= fecha ||
                        punto_de_venta.Ultima_zeta > fecha_impresora)
                    {

                        GrabarLogImpresora(LogDetalles.Notificacion + " Diferencia entre última zeta y fecha del último comprobante emitido", Configuracion.LogImpresoraExtendido);
                        error_obteniendo_fecha = true;

                    }
                }


                // Fallback path, reached on a lookup exception or an out-of-range stored date;
                // here a Z closure may run instead of a date correction.
                if (error_obteniendo_fecha)
                {

                    EventoEstado("Obteniendo última remito emitido");


                    // Stays at the current date if both lookups below find nothing or throw, since
                    // their exceptions are swallowed.
                    DateTime fecha_ultimo_documento = Configuracion.FechaActual;

                    try
                    {
                        List<Documento.TipoDocum> tipo_docums_remitos = new List<Documento.TipoDocum> {Documento.TipoDocum.Remito};
                        // The latest Remito for this point of sale is tried first; documents of
                        // all types are loaded only when it comes back null.
                        Documento remito = DocumentoNegocio.CargarUltimoDocumento(tipo_docums_remitos, punto_de_venta.Numero);

                        if (remito != null)
                        {
                            GrabarLogImpresora(LogDetalles.Decision + " Fecha obtenida de último comprobante emitido"
                                                    + "\n" + LogDetalles.Notificacion + " punto_de_venta.Ultima_zeta > fecha_impresora",
                                                    Configuracion.LogImpresoraExtendido);

                            fecha_ultimo_documento = remito.Fecha;
                        }
                        else
                        {
                            GrabarLogImpresora(LogDetalles.Notificacion + " remito = null", Configuracion.LogImpresoraExtendido);

                            // No point-of-sale number is passed here, and the last entry in the
                            // returned order is taken as the latest document.
                            List<Documento> documentos_que_cuentan_para_comprobar_ultima_zeta =
                                DocumentoNegocio.CargarDocumentos(
                                    DocumentoNegocio.Cargar.Todos,
                                    ReportaIVA: true,
                                    CargarEntidad: true,
                                    CargarItems: true);

                            GrabarLogImpresora(LogDetalles.Notificacion + " documentos_que_cuentan_para_comprobar_ultima_zeta.Count = " + documentos_que_cuentan_para_comprobar_ultima_zeta.Count.ToString(), Configuracion.LogImpresoraExtendido);

                            if (documentos_que_cuentan_para_comprobar_ultima_zeta.Count > 0)
                            {
                                // The Count check above ensures LastOrDefault returns an element
                                // here.
                                fecha_ultimo_documento = documentos_que_cuentan_para_comprobar_ultima_zeta.LastOrDefault().Fecha;

                                GrabarLogImpresora(LogDetalles.Decision + " Fecha obtenida de último comprobante emitido", Configuracion.LogImpresoraExtendido);
                            }

                        }
                    }
                    catch
                    {
                    }

                    // The Z decision compares only the stored Ultima_zeta with the printer date;
                    // fecha_ultimo_documento shows up in the log entries. Example: stored day 3
                    // and printer day 10 runs CierreZ(true); stored day 11 and printer day 10 only
                    // logs.
                    if (punto_de_venta.Ultima_zeta < fecha_impresora)
                    {

                        EventoEstado("Realizando Z");

                        {
                            string[] details = {
                                        LogDetalles.Notificacion.ToString(),
                                        "Última fecha reconocida",
                                        punto_de_venta.Ultima_zeta.ToString("yyyy-MM-dd"),
                                        "Fecha de impresora si realizar zeta",
                                        fecha_ultimo_documento.ToString("yyyy-MM-dd"),
                                        "Se dispone a realizar zeta"
                                       };

                            GrabarLogImpresora(String.Concat(details), Configuracion.LogImpresoraExtendido);
                        }

                        try
                        {
                            GrabarLogImpresora(LogDetalles.Decision + " Realizar 'zeta'", Configuracion.LogImpresoraExtendido);

                            CierreZ(true);
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from the closure pass on to the caller of
                            // ComprobarFechaUltimaZeta.
                            throw (ex);
                        }
                    }
                    else
                    {
                        string[] details = {
                                    LogDetalles.Notificacion.ToString(),
                                    "Última fecha reconocida",
                                    punto_de_venta.Ultima_zeta.ToString("yyyy-MM-dd"),
                                    "Fecha de impresora si realizar zeta",
                                    fecha_ultimo_documento.ToString("yyyy-MM-dd"),
                                    "No se realiza zeta"
                                   };

                        GrabarLogImpresora(String.Concat(details), Configuracion.LogImpresoraExtendido);

                    }
                }
                else
                {
                    // Non-fallback path: the stored date is in range or backed by an accepted
                    // Factura. If it is earlier or later than the printer date, it is replaced by
                    // the emission date of the last Factura read from the printer. When the two
                    // are equal, nothing changes and the flag stays false.
                    if (punto_de_venta.Ultima_zeta < fecha_impresora)
                    {
                        ActualizarFechaUltimaZetaPuntoVenta(ObtenerFechaUltimaZeta());
                    }
                    else if (punto_de_venta.Ultima_zeta > fecha_impresora)
                    {

                        // Reachable only when an accepted Factura exists, because otherwise a
                        // stored date ahead of the printer would have forced the fallback path.
                        string[] details = {
                                        LogDetalles.Notificacion.ToString(),
                                        "Última fecha reconocida",
                                        punto_de_venta.Ultima_zeta.ToString("yyyy-MM-dd"),
                                        "Fecha de impresora está atrazada",
                                        fecha_impresora.ToString("yyyy-MM-dd"),
                                        "Se esta obtenido la real"
                                       };

                        GrabarLogImpresora(String.Concat(details), Configuracion.LogImpresoraExtendido);



                        ActualizarFechaUltimaZetaPuntoVenta(ObtenerFechaUltimaZeta());
                    }
                }
            }
        }


        /// <summary>
        /// Returns the printer clock as impresora_hasar.Fecha reports it; ComprobarFechaUltimaZeta
        /// passes it through Fecha() before comparing.
        /// </summary>
        public DateTime ObtenerFechaImpresora()
        {
            return impresora_hasar.Fecha;
        }

        /// <summary>
        /// Stores the new date in memory, persists the whole punto_de_venta, then sets the flag. If
        /// ActualizarPuntoVenta throws, the in-memory date has already changed and the flag keeps
        /// its earlier value. Each call in this file relies on the default of true, including the
        /// one that passes the current system date.
        /// </summary>
        private void ActualizarFechaUltimaZetaPuntoVenta(DateTime fecha, 
                                                          bool obtenido_desde_impresora = true)
        {
            GrabarLogImpresora("Actualizando Fecha Ultima Zeta a "+fecha.ToString(),Configuracion.LogImpresoraExtendido);
            punto_de_venta.Ultima_zeta = fecha;

            PuntoVentaNegocio.ActualizarPuntoVenta(punto_de_venta);

            fecha_zeta_desde_impresora = obtenido_desde_impresora;

            GrabarLogImpresora("  punto_de_venta.Ultima_zeta = " + punto_de_venta.Ultima_zeta.ToString(),Configuracion.LogImpresoraExtendido);
        }

        /// <summary>
        /// Returns the issue date of the last ticket invoice (Factura) downloaded from the
        /// printer, taken as the date of the last closure.
        /// </summary>
        private DateTime ObtenerFechaUltimaZeta()
        {

            EventoEstado("Obteniendo última comprobante emitido");

            GrabarLogImpresora("Obteniendo ultima fecha de zeta",Configuracion.LogImpresoraExtendido);

            // Relies on the application's TipoDocum value for Factura having the same
            // integer value as the printer library's receipt type.
            var tipo_documento=(hfl.argentina.HasarImpresoraFiscalRG3561.TiposComprobante)(int)Documento.TipoDocum.Factura;

            // Asks the printer for the number of its last Factura, then downloads that single
            // receipt so its emission date can be read.
            var numero_documento = ObtenerUltimoNumeroComprobante(tipo_documento);

            var comprobante = DescargarComprobante(tipo_documento,
                                                    numero_documento, 1, false);

            // This emission date is the value returned, so the corrected Ultima_zeta depends on
            // the printer still holding that receipt.
            DateTime fecha_emision_comprobante = ObtenerFechaEmisionComprobante(comprobante);


            int hora_creacion_doc = impresora_hasar.ObtenerHoraCreacionDocumento();

            DateTime fecha_impresora=impresora_hasar.ObtenerFechaCreacionDocumento(hora_creacion_doc, hora_creacion_doc);

                return fecha_emision_comprobante;
        }


    }

}
