/*
 * Drives a fiscal printer through the FiscalPrinterLib HASAR object on behalf of one point of
 * sale. The constructor checks that the point of sale emits fiscally and connects over a serial
 * port. It clears anything left pending and, on request, rewrites the fantasy, header and trailer
 * lines and runs an automatic Z-close check. GrabarDocumento maps a business document to a fiscal
 * or non-fiscal printer document type, sends the customer, opens the document, prints items,
 * discounts, perceptions and payments, closes it and writes the printed number back onto the
 * document. The connection flag set by Conectar gates printing, the point of sale's Ultima_zeta is
 * read, updated and persisted around Z closes, and progress goes out through the NuevoEstado event
 * and the printer log.
 */
using DeltaGestion.Negocio;
using FiscalPrinterLib;
using System;
using System.Collections.Generic;

namespace DeltaGestion.Objetos.AFIP
{
    internal sealed partial class HasarVT
    {
        /// <summary>
        /// Point of sale whose port, header texts, flags and last Z date drive this class; it is
        /// assigned in the constructor after logging starts, and stays null when the minimal test
        /// instance returns early.
        /// </summary>
        private PuntoVenta punto_de_venta;
        /// <summary>
        /// Created with every instance, including the minimal test instance, so the library object
        /// exists before any port, timeout or retry value is applied to it.
        /// </summary>
        private HASAR impresora_hasar = new HASAR();
        /// <summary>
        /// Set true only after Comenzar returns in Conectar, and set false when Conectar fails or
        /// Finalizar succeeds; GrabarDocumento throws at once while it is false.
        /// </summary>
        private bool conexion_establecida;
        /// <summary>
        /// Tells whether the last Ultima_zeta update was marked as coming from the printer;
        /// ComprobarFechaUltimaZeta clears it first and then uses it to avoid asking the printer
        /// for the last Z date a second time.
        /// </summary>
        private bool fecha_zeta_desde_impresora;
        /// <summary>
        /// Gates GrabarLogImpresora: it comes from the point of sale's GrabaLog unless the
        /// constructor is told to skip it, and Configuracion.low_level_log forces it on either way.
        /// </summary>
        private bool graba_log;

        /// <summary>
        /// Copied into the printer's TiempoDeEspera inside the constructor, where a failure to set
        /// the property is ignored.
        /// </summary>
        public int tiempo_de_espera;
        /// <summary>
        /// Copied into the printer's Reintentos inside the constructor, where a failure to set the
        /// property is ignored.
        /// </summary>
        public int reintentos;
        /// <summary>
        /// Receives short status texts through EventoEstado; nothing is raised while no handler is
        /// attached.
        /// </summary>
        public event DelegadoNuevoEstado NuevoEstado;

        /// <summary>
        /// With instancia_minima_de_prueba the constructor returns at once, leaving no point of
        /// sale, no logging and no connection. Otherwise it validates the point of sale, attaches
        /// the optional handler, connects and, unless cancelar_pendientes is false, cancels pending
        /// printer work; comprobar_datos_fiscales also rewrites the printed fantasy, header and
        /// trailer lines and may run an automatic Z close. Validation and connection errors escape
        /// as exceptions, so a failed construction leaves no usable object.
        /// </summary>
        public HasarVT(PuntoVenta pventa, DelegadoNuevoEstado evento = null, bool comprobar_datos_fiscales = false, bool instancia_minima_de_prueba = false, bool cancelar_log_tecnico = false, bool cancelar_pendientes = true, bool dependencias_listas = false)
        {
            if (instancia_minima_de_prueba)
            {
                return;
            }
            // Order matters: cancelar_log_tecnico only skips the point of sale's own setting, and
            // the low-level flag checked next can still switch logging on.
            if (!cancelar_log_tecnico)
            {
                graba_log = pventa.GrabaLog;
            }
            if (Configuracion.low_level_log)
            {
                graba_log = true;
            }
            // Logged before validation, so the point of sale number reaches the log even when one
            // of the checks below then throws; the true argument starts the entry on a new line.
            GrabarLogImpresora("HasarVT. Punto de venta: " + pventa.Numero.ToString(), true);
            punto_de_venta = pventa;
            // Only points of sale set for fiscal emission are accepted, and the rejection happens
            // before any command reaches the printer.
            if (punto_de_venta.Tipo_emision != (sbyte)PuntoVenta.TipoEmision.Fiscal)
            {
                throw new Exception("El punto de venta no está configurado para emitir con impresora fiscal");
            }
            // Host_puerto becomes the COM port number in Conectar, so zero and negative values are
            // refused here rather than at connection time.
            if (punto_de_venta.Host_puerto < 1)
            {
                throw new Exception("El puerto de la impresora fiscal no es válido");
            }
            if (evento != null)
            {
                NuevoEstado += evento;
            }
            // Setting these printer properties may throw; such errors are swallowed so
            // construction carries on with whatever values the printer object already holds.
            try
            {
                impresora_hasar.TiempoDeEspera = tiempo_de_espera;
            }
            catch
            {
            }
            try
            {
                impresora_hasar.Reintentos = reintentos;
            }
            catch
            {
            }
            // Must run before any printer command below; if it throws, the exception leaves the
            // constructor and the instance is never returned.
            Conectar();
            if (cancelar_pendientes)
            {
                // Clears any document the printer still holds open, so the configuration and
                // printing commands that follow start from a fresh state; errors are ignored
                // inside CancelarPendientes.
                CancelarPendientes();
            }
            if (comprobar_datos_fiscales)
            {
                // Clears the stored lines first; each block below then writes a value for every
                // line it manages, using the character built from code 2300 wherever the point of
                // sale has no text.
                impresora_hasar.BorrarFantasiaEncabezadoCola(true, true, true);

                if (punto_de_venta != null)
                {
                    //LINEAS COMERCIALES (nombre fantasía) 
                    if (!string.IsNullOrEmpty(punto_de_venta.Nombre_fantasia))
                    {
                        if (punto_de_venta.Fantasia_doble_ancho)
                        {
                            GrabarLogImpresora("<= PuntoVenta.Nombre_fantasia => DobleAncho");
                            impresora_hasar.set_NombreDeFantasia(2, (impresora_hasar.DobleAncho + punto_de_venta.Nombre_fantasia));
                        }
                        else
                        {
                            impresora_hasar.set_NombreDeFantasia(2, punto_de_venta.Nombre_fantasia);
                        }
                    }
                    else
                    {
                        impresora_hasar.set_NombreDeFantasia(2, Convert.ToChar(2300).ToString());
                    }
                }
                else
                {
                    impresora_hasar.set_NombreDeFantasia(2, Convert.ToChar(2300).ToString());
                }
                //LINEAS ENCABEZADO
                int linea_domicilio = 5;
                int linea_cuit = 6;
                if (punto_de_venta != null)
                {
                    if (!string.IsNullOrEmpty(punto_de_venta.Linea_domicilio))
                    {
                        linea_domicilio += 2;
                        linea_cuit += 2;
                        impresora_hasar[(int)otLineasComerciales.ocEncabezado5] = punto_de_venta.Linea_domicilio;
                    }
                }
                if (punto_de_venta != null)
                {
                    if (!string.IsNullOrEmpty(punto_de_venta.Linea_encabezado1))
                    {
                        impresora_hasar[linea_domicilio] = punto_de_venta.Linea_encabezado1;
                    }
                    else
                    {
                        impresora_hasar[linea_domicilio] = Convert.ToChar(2300).ToString();
                    }
                }
                else
                {
                    impresora_hasar[linea_domicilio] = Convert.ToChar(2300).ToString();
                }
                // The line held in linea_cuit always receives the code-2300 character, whatever
                // the point of sale holds.
                impresora_hasar[linea_cuit] = Convert.ToChar(2300).ToString();
                //LINEAS PIE
                if (punto_de_venta != null)
                {
                    if (!string.IsNullOrEmpty(punto_de_venta.Linea_saldo_pendiente))
                    {
                        // The pending-balance text is written through ConfigurarControlador with
                        // the SaldoPendiente parameter, not through the line indexer used for the
                        // other lines.
                        impresora_hasar.ConfigurarControlador(ParametrosDeConfiguracion.SaldoPendiente, punto_de_venta.Linea_saldo_pendiente);
                    }
                    else
                    {
                        impresora_hasar.ConfigurarControlador(ParametrosDeConfiguracion.SaldoPendiente, Convert.ToChar(2300).ToString());
                    }
                }
                else
                {
                    impresora_hasar.ConfigurarControlador(ParametrosDeConfiguracion.SaldoPendiente, Convert.ToChar(2300).ToString());
                }
                if (punto_de_venta != null)
                {
                    if (!string.IsNullOrEmpty(punto_de_venta.Linea_cola1))
                    {
                        impresora_hasar[(int)otLineasComerciales.ocColaDeTicket1] = punto_de_venta.Linea_cola1;
                    }
                    else
                    {
                        impresora_hasar[(int)otLineasComerciales.ocColaDeTicket1] = Convert.ToChar(2300).ToString();
                    }
                }
                else
                {
                    impresora_hasar[(int)otLineasComerciales.ocColaDeTicket1] = Convert.ToChar(2300).ToString();
                }
                if (punto_de_venta != null)
                {
                    if (!string.IsNullOrEmpty(punto_de_venta.Linea_cola2))
                    {
                        impresora_hasar[(int)otLineasComerciales.ocColaDeTicket2] = punto_de_venta.Linea_cola2;
                    }
                    else
                    {
                        impresora_hasar[(int)otLineasComerciales.ocColaDeTicket2] = Convert.ToChar(2300).ToString();
                    }
                }
                else
                {
                    impresora_hasar[(int)otLineasComerciales.ocColaDeTicket2] = Convert.ToChar(2300).ToString();
                }
                //REALIZAR CIERRE Z DE MANERA FORZADA
                if (punto_de_venta.Forzar_cierre_z)
                {
                    GrabarLogImpresora("PuntoVenta.Forzar_cierre_z TRUE");
                    try
                    {
                        ComprobarFechaUltimaZeta();
                    }
                    catch (Exception ex)
                    {
                        GrabarLogImpresora("FechaUltimaZeta> No es posible determinar si requiere cierre Z antes de emitir el comprobante. Consulte con Delta: " + ex.Message);
                    }
                }
                else
                {
                    GrabarLogImpresora("PuntoVenta.Forzar_cierre_z FALSE");
                }
            }
        }
        /// <summary>
        /// Best-effort cancel used at construction, at the start of GrabarDocumento and for
        /// unsupported document types; printer errors are swallowed, unlike in CancelarImpresion.
        /// </summary>
        private void CancelarPendientes()
        {
            GrabarLogImpresora("Cancelar Pendientes");
            try
            {
                impresora_hasar.TratarDeCancelarTodo();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Decides whether an automatic Z close is due. With the fiscal day open, it reads the
        /// printer date D and sets maximo to D plus 24 hours. A stored fiscal invoice or note dated
        /// on or after D's date forces a close; otherwise a close happens when Ultima_zeta's date
        /// is on or after maximo's date. Example: D on day N gives maximo on day N+1, so an
        /// Ultima_zeta on day N-1 needs no close while one on day N+1 triggers it. With the day
        /// closed, it only stores the current time minus one hour.
        /// </summary>
        private void ComprobarFechaUltimaZeta()
        {
            GrabarLogImpresora("ComprobarFechaUltimaZeta");
            // Cleared first so the refresh further down can tell whether this call has already
            // read the last Z date from the printer.
            fecha_zeta_desde_impresora = false;
            EventoEstado("Buscando última zeta");
            GrabarLogImpresora(">>> FechaUltimaZeta_Punto Venta: ");
            if (isImpresoraEnJornada())
            {
                GrabarLogImpresora(">>> La impresora está en jornada fiscal abierta");
                // The printer's fiscal date and time, taken as the reference for both the document
                // comparison and maximo.
                var zeta_desde_impresora = ObtenerFechaImpresora();
                var maximo = zeta_desde_impresora.AddHours(24);
                bool tiquet_encontrado = false;

                Documento documento;
                try
                {
                    List<Documento.TipoDocum> tipos_docum = new List<Documento.TipoDocum>();
                    tipos_docum.Add(Documento.TipoDocum.Factura);
                    tipos_docum.Add(Documento.TipoDocum.NotaCredito);
                    tipos_docum.Add(Documento.TipoDocum.NotaDebito);
                    // The business layer filters by the types to leave out, so the three accepted
                    // types are turned into that list before loading.
                    var tipos_docum_omitidos = DeltaGestion.Negocio.DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(tipos_docum);
                    // The loaded document is used only when it is non-null with a positive Id; any
                    // exception while loading is swallowed, leaving tiquet_encontrado false and
                    // the decision to Ultima_zeta.
                    documento = DeltaGestion.Negocio.DocumentoNegocio.CargarDocumento(new Documento(), DeltaGestion.Negocio.DocumentoNegocio.Cargar.POR_FECHA, -1, punto_de_venta.Numero, null, false, true, false, false, tipos_docum_omitidos, false, false);
                    if (documento != null && documento.Id > 0)
                    {
                        // Only calendar dates are compared, so a document from earlier on the
                        // printer's day still counts as found.
                        if (zeta_desde_impresora.Date <= documento.Fecha.Date)
                        {
                            tiquet_encontrado = true;
                            GrabarLogImpresora(">>> PrimerDocumFiscalDespuesHoraImpresora. Tipo: " + documento.Tipo_docum_desc_corto + " " + documento.Letra + " " + documento.Impreso + ". Id: " + documento.Id + ". Fecha: " + documento.Fecha.ToString("dd/MM/yyyy") + ". FechaImpresora: " + zeta_desde_impresora.ToString("dd/MM/yyyy") + ".");
                        }
                        else
                        {
                            GrabarLogImpresora(">>> UltimoDocumFiscalAntesHoraImpresora: " + documento.Descripcion_completa_corta + ". FechaImpresora: " + zeta_desde_impresora.ToString("dd/MM/yyyy") + ".");
                        }
                    }
                }
                catch
                {
                }

                if (!tiquet_encontrado)
                {
                    GrabarLogImpresora(">>> ZetaImpresora: " + zeta_desde_impresora);
                    GrabarLogImpresora(">>> Maximo " + maximo);
                    // MinValue means no last Z date is known, so the date of the printer's last Z
                    // report is stored; if the printer cannot give it, ObtenerFechaUltimaZeta
                    // returns MinValue and that is what gets stored.
                    if (punto_de_venta.Ultima_zeta == DateTime.MinValue)
                    {
                        ActualizarFechaUltimaZetaPuntoVenta(ObtenerFechaUltimaZeta(), true);
                    }
                    // Each update above marks the flag as read from the printer, so this second
                    // refresh runs only when Ultima_zeta already held a date before this call and
                    // that date is at or past maximo.
                    if (punto_de_venta.Ultima_zeta.Date >= maximo.Date && !fecha_zeta_desde_impresora)
                    {
                        ActualizarFechaUltimaZetaPuntoVenta(ObtenerFechaUltimaZeta(), true);
                    }
                }

                // The close runs when a document was found or the possibly refreshed Ultima_zeta
                // reaches maximo's date; in both cases CierreZ also stores a new Ultima_zeta.
                if (tiquet_encontrado || punto_de_venta.Ultima_zeta.Date >= maximo.Date)
                {
                    EventoEstado("Realizando cierre z");

                    if (!tiquet_encontrado)
                    {
                        GrabarLogImpresora(">>> No hay tiquets de documentos fiscales después de la última zeta. FechaUltimaZeta_Punto Venta: " + punto_de_venta.Ultima_zeta + ". Maximo: " + maximo + ".");
                    }

                    try
                    {
                        GrabarLogImpresora(">>> CierreZetaAutomatico");
                        // Failures from the close leave this method; the constructor's caller of
                        // this method logs and swallows them.
                        CierreZ(true);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                else
                {
                    GrabarLogImpresora(">>> No requiere cierre Z. FechaUltimaZeta_Punto Venta: " + punto_de_venta.Ultima_zeta + ". Maximo: " + maximo + ".");
                }
            }
            else
            {
                GrabarLogImpresora(">>> La impresora está en jornada fiscal cerrada");
                // With the fiscal day closed no Z is needed; Ultima_zeta is set to the current
                // time minus one hour and marked as not read from the printer.
                ActualizarFechaUltimaZetaPuntoVenta(Configuracion.FechaActual.AddHours(-1), false);
            }
        }
        public DateTime ObtenerFechaImpresora()
        {
            // Reads the printer's fiscal date and time directly; each call is a fresh query, used
            // as the reference date in the Z check and as the new last Z date after a close.
            return impresora_hasar.FechaHoraFiscal;
        }
        /// <summary>
        /// Every call writes the date onto the point of sale, persists it through PuntoVentaNegocio
        /// and records in fecha_zeta_desde_impresora where it came from.
        /// </summary>
        private void ActualizarFechaUltimaZetaPuntoVenta(DateTime fecha, bool obtenido_desde_impresora = true)
        {
            GrabarLogImpresora("ActualizarFechaUltimaZetaPuntoVenta. Ultima fecha zeta " + fecha + ".");
            punto_de_venta.Ultima_zeta = fecha;
            PuntoVentaNegocio.ActualizarPuntoVenta(punto_de_venta);
            fecha_zeta_desde_impresora = obtenido_desde_impresora;
            GrabarLogImpresora("FechaUltimaZetaPuntoVenta.Ultima_zeta " + punto_de_venta.Ultima_zeta);
        }
        /// <summary>
        /// Gets the date of the printer's most recent Z report in two steps: the second output of
        /// CapacidadRestante is taken as the last Z number, then ReporteZIndividualPorNumero for
        /// that number gives the date as its first output. Returns MinValue when the number is zero
        /// or missing, or when the report query fails.
        /// </summary>
        private DateTime ObtenerFechaUltimaZeta()
        {
            EventoEstado("Obteniendo fecha desde hasar");
            GrabarLogImpresora("ObtenerFechaUltimaZeta");
            DateTime fecha_ultima_zeta = DateTime.MinValue;
            object descartado = null;
            object ultima_zeta = null;
            object fecha_reporte = null;
            try
            {
                // Only the second output is used; a failure here makes the number 0, so no report
                // is requested.
                impresora_hasar.CapacidadRestante(out descartado, out ultima_zeta);
            }
            catch
            {
                ultima_zeta = 0;
            }
            // Convert.ToInt32 turns a null output into 0, which skips the report query below.
            var z = Convert.ToInt32(ultima_zeta);
            if (z > 0)
            {
                try
                {
                    // All unused outputs share one discard variable; only the first, the report
                    // date, is read.
                    impresora_hasar.ReporteZIndividualPorNumero(z, out fecha_reporte, out descartado, out descartado, out descartado, out descartado, out descartado, out descartado, out descartado, out descartado, out descartado, out descartado, out descartado, out descartado, out descartado, out descartado, out descartado, out descartado);
                    fecha_ultima_zeta = Convert.ToDateTime(fecha_reporte);
                }
                catch
                {
                }
            }

            return fecha_ultima_zeta;
        }
        
        /// <summary>
        /// Prints a business document on the printer and stores the printed number on it. Requires
        /// a prior successful Conectar, cancels pending work, resolves the printer document type,
        /// builds customer identity and address, opens the document, prints items and, except for
        /// quotes, discounts, perceptions, a small rounding adjustment and payments, then closes
        /// it. Customer and opening failures are rethrown with "(1)" and "(2)" in the message so
        /// the failing step can be told apart; failures while setting header lines are only logged.
        /// </summary>
        public void GrabarDocumento(Documento documento)
        {
            decimal precio_unitario = 0;
            decimal iva_valor = 0;
            decimal sub_total = 0;
            if (!conexion_establecida)
            {
                throw new Exception("No hay conexión con la impresora fiscal");
            }
            GrabarLogImpresora("PorGrabarDocumento");
            CancelarPendientes();
            EventoEstado("Imprimiendo comprobante");
            object descartado = null;
            // Resolved before anything is printed, so an unknown type or letter throws with the
            // printer still idle after the cancel above.
            object comprobante_tipo = ObtenerTipoComprobantePorDeltaTipoDocumLetra((Documento.TipoDocum)documento.Tipo_docum, documento.Letra);
            object tipo_responsabilidad = null;
            object tipo_docum = null;
            string provincia_desc;
            string domicilio_completo;
            string entidad_cuit_para_impresora_hasar;
            Dictionary<double, double> lista_iva = null;

            // Identity type rules: with no Entidad_cuit and entity type 1 or 4, a total at or
            // above Configuracion.FacturasMontoMaximoElectronicoCF needs a positive Entidad.Cuit
            // and uses TipoCUIT, otherwise TipoNinguno. Every other case falls to the block below:
            // DNI for entity type 2, CUIT for the rest. Example: type 4, no CUIT, total below the
            // threshold gives TipoNinguno.
            if (documento.Entidad_cuit <= 0)
            {
                if (documento.Entidad.Tipo_inscripcion == 1 || documento.Entidad.Tipo_inscripcion == 4)
                {
                    if (documento.Total >= Configuracion.FacturasMontoMaximoElectronicoCF)
                    {
                        if (documento.Entidad.Cuit <= 0)
                        {
                            throw new Exception("El cliente no tiene un Cuil/Cuit válido, y el monto a facturar es igual o superior a " + ((Int16)Configuracion.FacturasMontoMaximoElectronicoCF).ToString("##,0.00") + " pesos.");
                        }
                        else
                        {
                            tipo_docum = FiscalPrinterLib.TiposDeDocumento.TipoCUIT;
                        }
                    }
                    else
                    {
                        tipo_docum = FiscalPrinterLib.TiposDeDocumento.TipoNinguno;
                    }
                }
            }
            if (tipo_docum == null)
            {
                if (documento.Entidad.Tipo_inscripcion == 2)
                {
                    tipo_docum = FiscalPrinterLib.TiposDeDocumento.TipoDNI;
                }
                else
                {
                    tipo_docum = FiscalPrinterLib.TiposDeDocumento.TipoCUIT;
                }
            }
            // Inscription types not listed leave tipo_responsabilidad null; the enum cast in the
            // DatosCliente call then throws, and that surfaces as error (1).
            switch (documento.Entidad.Tipo_inscripcion)
            {
                case (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_Inscripto:
                    tipo_responsabilidad = FiscalPrinterLib.TiposDeResponsabilidades.ResponsableInscripto;
                    break;
                case (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_Monotributo:
                    // For a monotributo customer the letter decides: "A" sends
                    // MonotributoInscripto, any other letter MonotributoNoInscripto.
                    if (documento.Letra == "A")
                    {
                        tipo_responsabilidad = FiscalPrinterLib.TiposDeResponsabilidades.MonotributoInscripto;
                    }
                    else
                    {
                        tipo_responsabilidad = FiscalPrinterLib.TiposDeResponsabilidades.MonotributoNoInscripto;
                    }
                    break;
                case (sbyte)Configuracion._InscripcionTributariaID_AR.Consumidor_Final:
                    tipo_responsabilidad = FiscalPrinterLib.TiposDeResponsabilidades.ConsumidorFinal;
                    break;
                case (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_Exento:
                    tipo_responsabilidad = FiscalPrinterLib.TiposDeResponsabilidades.Excento;
                    break;
                case (sbyte)Configuracion._InscripcionTributariaID_AR.ClienteDelExterior:
                    tipo_responsabilidad = FiscalPrinterLib.TiposDeResponsabilidades.ConsumidorFinal;
                    break;
            }
            provincia_desc = "";
            if (documento.Entidad.Provincia != null)
            {
                provincia_desc = documento.Entidad.Provincia.Nombre;
            }
            domicilio_completo = "";
            // The entity's own domicile, locality and province are preferred; when the domicile is
            // empty or the joined text is empty, the document's stored Entidad_domicilio is used
            // instead.
            domicilio_completo = Utils.ConcatenarDomicilio(documento.Entidad.Domicilio, documento.Entidad.Localidad, provincia_desc);
            if (string.IsNullOrEmpty(documento.Entidad.Domicilio) || string.IsNullOrEmpty(domicilio_completo))
            {
                domicilio_completo = documento.Entidad_domicilio;
            }
            // A single space is sent when there is no CUIT, and likewise for an empty address
            // below, so the printer always receives a non-empty string; "#0" prints the number
            // with no separators or decimals.
            entidad_cuit_para_impresora_hasar = " ";
            if (documento.Entidad_cuit > 0)
            {
                entidad_cuit_para_impresora_hasar = documento.Entidad_cuit.ToString("#0");
            }
            if (string.IsNullOrEmpty(domicilio_completo))
            {
                domicilio_completo = " ";
            }

            try
            {
                if (comprobante_tipo is DocumentosFiscales)
                {
                    var dcf = (DocumentosFiscales)comprobante_tipo;
                    switch (dcf)
                    {
                        case DocumentosFiscales.TiqueteFiscalBC:
                            impresora_hasar[(int)otLineasComerciales.ocEncabezado1] = Convert.ToChar(2300).ToString();
                            break;
                        case DocumentosFiscales.DocumentoFiscalB:
                            impresora_hasar[(int)otLineasComerciales.ocEncabezado2] = Convert.ToChar(2300).ToString();
                            break;
                    }
                }
                if (documento.Entidad.Tipo_inscripcion == 1)
                {
                    if (documento.Letra == "A")
                    {
                        GrabarLogImpresora("<= FacturaA => Borrar Fantasia");
                        if (comprobante_tipo is DocumentosFiscales)
                        {
                            var dcf = (DocumentosFiscales)comprobante_tipo;
                            switch (dcf)
                            {
                                case DocumentosFiscales.TiqueteFiscalA:
                                case DocumentosFiscales.TiqueteNotaDebitoA:
                                    GrabarLogImpresora("<= TiqueteA => Activando líneas especiales");
                                    impresora_hasar[(int)otLineasComerciales.ocFantasia1] = "ActivarLineasEspeciales";
                                    break;
                                case DocumentosFiscales.DocumentoFiscalA:
                                case DocumentosFiscales.NotaDeDebitoA:
                                case DocumentosFiscales.ReciboA:
                                    GrabarLogImpresora("<= DocumentoA => Desactivando líneas especiales");
                                    impresora_hasar[(int)otLineasComerciales.ocFantasia1] = "";
                                    break;
                                default:
                                    GrabarLogImpresora("<= Sin líneas especiales para el comprobante " + comprobante_tipo.ToString() + ".");
                                    break;
                            }
                        }
                        else
                        {
                            GrabarLogImpresora("<= Sin líneas especiales para el comprobante " + comprobante_tipo.ToString() + ".");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GrabarLogImpresora("<ERROR> " + ex.Message);
            }
            //CONFIGURACIÓN ENTIDAD
            try
            {
                EventoEstado("Leyendo datos del cliente");
                // Customer data is sent before the document is opened; any failure, including an
                // unmatched identity or responsibility value, is rethrown as error (1).
                impresora_hasar.DatosCliente(documento.Entidad.Rsocial, entidad_cuit_para_impresora_hasar, (TiposDeDocumento)tipo_docum, (TiposDeResponsabilidades)tipo_responsabilidad,
                    domicilio_completo);
            }
            catch (Exception ex)
            {
                throw new Exception("Se ha producido un error en la impresora fiscal (1)" + Environment.NewLine + Environment.NewLine + ex.Message);
            }
            //ABRIR COMPROBANTE FISCAL
            object numero_apertura = null;
            // Accumulates, per VAT rate, each item's share of the document-level discount; read
            // only when VAT is not itemized.
            lista_iva = new Dictionary<double, double>();
            try
            {
                EventoEstado("Abriendo comprobante fiscal");
                if (comprobante_tipo is DocumentosFiscales)
                {
                    // Fiscal types open directly; non-fiscal types go through AbrirDNFH, where
                    // credit notes first get their reference documents and debit notes an explicit
                    // number.
                    impresora_hasar.AbrirComprobanteFiscal((DocumentosFiscales)comprobante_tipo);
                }
                else if (comprobante_tipo is DocumentosNoFiscales)
                {
                    var documentoNoFiscallEspecial = false;
                    switch (documento.Tipo_docum)
                    {
                        case (sbyte)Documento.TipoDocum.NotaCredito:
                            // Reference documents are cleared and then numbered from 1 in the
                            // order of Documentos_imputados, each as short type, letter and
                            // formatted number; a null or empty list writes "S/COMPROBANTE
                            // ASOCIADO" on reference 1.
                            impresora_hasar.BorrarDocumentoDeReferencia();
                            if (documento.Documentos_imputados != null)
                            {
                                if (documento.Documentos_imputados.Count > 0)
                                {
                                    var i = 0;
                                    foreach (var documento_imputado in documento.Documentos_imputados)
                                    {
                                        i++;
                                        impresora_hasar.set_DocumentoDeReferencia(i, documento_imputado.Tipo_docum_desc_corto + " " +
                                                                                 documento_imputado.Letra + " " +
                                                                                 documento_imputado.Impreso_formateado);
                                    }
                                }
                                else
                                {
                                    impresora_hasar.set_DocumentoDeReferencia(1, "S/COMPROBANTE ASOCIADO");
                                }
                            }
                            else
                            {
                                impresora_hasar.set_DocumentoDeReferencia(1, "S/COMPROBANTE ASOCIADO");
                            }
                            break;
                        case (sbyte)Documento.TipoDocum.NotaDebito:
                            documentoNoFiscallEspecial = true;
                            break;
                    }
                    if (!documentoNoFiscallEspecial)
                    {
                        GrabarLogImpresora("Impresión documento no fiscal: Activando líneas especiales");
                        GrabarLogImpresora("Impresión documento no fiscal");
                        // System.Type.Missing leaves the number argument unspecified, so the
                        // printer chooses it.
                        impresora_hasar.AbrirDNFH((DocumentosNoFiscales)comprobante_tipo, System.Type.Missing);
                    }
                    else
                    {
                        GrabarLogImpresora("Impresión documento no fiscal Nota de débito");
                        // The number is the last stored Impreso for this type, point of sale and
                        // letter plus one, or 1 when nothing is found. Example: a last Impreso of
                        // 41 opens the document as 42.
                        var datos_documento_fiscal = DocumentoNegocio.CargarDocumento(new Documento(), DocumentoNegocio.Cargar.POR_LETRA, documento.Tipo_docum, documento.Punto_venta_numero, documento.Letra, false, true, false, false);

                        if (datos_documento_fiscal != null)
                        {
                            if (datos_documento_fiscal.Id > 0 && datos_documento_fiscal.Impreso > 0)
                            {
                                // A positive numero_apertura later takes precedence over the
                                // number returned at close when setting documento.Impreso.
                                numero_apertura = (datos_documento_fiscal.Impreso + 1);
                                GrabarLogImpresora("Impresión documento no fiscal: impreso" + datos_documento_fiscal.Impreso + ", tipo_docum:" + numero_apertura.ToString() + ".");
                            }
                            else
                            {
                                numero_apertura = 1;
                                GrabarLogImpresora("Impresión documento no fiscal 0:" + numero_apertura.ToString() + ".");
                            }
                        }
                        else
                        {
                            numero_apertura = 1;
                            GrabarLogImpresora("Impresión documento no fiscal 0:" + numero_apertura.ToString() + ".");
                        }
                        GrabarLogImpresora("Impresión documento no fiscal");
                        impresora_hasar.AbrirDNFH((DocumentosNoFiscales)comprobante_tipo, numero_apertura);
                    }
                }
            }
            catch (Exception ex)
            {
                // Opening failures are rethrown as error (2) with the printer's message appended.
                throw new Exception("Se ha producido un error en la impresora fiscal (2)" + Environment.NewLine + Environment.NewLine + ex.Message);
            }
            //CARGAR ITEMS
            switch (documento.Tipo_docum)
            {
                case (sbyte)Documento.TipoDocum.Factura:
                case (sbyte)Documento.TipoDocum.NotaCredito:
                case (sbyte)Documento.TipoDocum.NotaDebito:
                case (sbyte)Documento.TipoDocum.Presupuesto:
                    //Configurando cálculo del precio unitario. Se calcula o no el IVA de cada ítem
                    impresora_hasar.PrecioBase = true;
                    if (!documento.Iva_discriminado)
                    {
                        impresora_hasar.PrecioBase = false;
                    }
                    impresora_hasar.kIVA = true;
                    impresora_hasar.ImpuestoInternoFijo = false;
                    impresora_hasar.ImpuestoInternoPorMonto = false;

                    bool aplica_iva = true;
                    // A quote with zero total VAT has every item's VAT zeroed before printing.
                    // Note that aplica_iva false means the VAT is forced to zero.
                    if (documento.Tipo_docum == (sbyte)Documento.TipoDocum.Presupuesto)
                    {
                        if (documento.Iva == 0)
                        {
                            aplica_iva = false;
                        }
                    }
                    // item_num numbers the status messages, linea_presupuesto counts quote lines
                    // across all items, and cod_aux/desc_aux keep the code and description of the
                    // previous printed item.
                    Int16 item_num = 0;
                    short linea_presupuesto = 0;
                    string cod_aux = "";
                    string desc_aux = "";
                    foreach (var item in documento.Items)
                    {
                        item_num += 1;
                        var precio_unitario_fiscal = item.Precio_unitario;
                        var descripcion = item.Descripcion;
                        // Default code is the first character of the description followed by its
                        // length, e.g. "Tornillo" gives "T8"; a non-empty Codigo replaces it. An
                        // empty description throws here, outside the item's try block.
                        var cod_actual = item.Descripcion[0].ToString() + item.Descripcion.Length.ToString();
                        if (!aplica_iva)
                        {
                            // The document's own items are changed, so the zeroed VAT stays on the
                            // caller's objects after printing.
                            item.IVA = 0;
                            item.IVA_Valor = 0;
                        }
                        if (!string.IsNullOrEmpty(item.Codigo))
                        {
                            cod_actual = item.Codigo;
                        }
                        // With Imprime_unidad and a unit set, the unit goes in braces before the
                        // text: unit "kg" and description "X" print as "{kg}X".
                        if (punto_de_venta.Imprime_unidad)
                        {
                            if (!string.IsNullOrEmpty(item.Unidad_medida))
                            {
                                descripcion = "{" + item.Unidad_medida + "}" + item.Descripcion;
                            }
                        }
                        try
                        {
                            EventoEstado("Ingresando ítem " + item_num.ToString("#0") + ": " + item.Descripcion);
                            if (documento.Tipo_docum == (sbyte)Documento.TipoDocum.Presupuesto)
                            {
                                // The four-line quote header, a 40-dash rule, column titles and a
                                // blank line, is printed once before the first item.
                                if (linea_presupuesto == 0)
                                {
                                    imprimir_item_presupuesto(ref linea_presupuesto, "----------------------------------------", comprobante_tipo);
                                    imprimir_item_presupuesto(ref linea_presupuesto, (String.Format("{0,8}", "Cantidad")) + " " + (String.Format("{0,-20}", "Descripcion")) + " " + (String.Format("{0,10}", "Unitario")) + " " + (String.Format("{0,9}", "Importe")), comprobante_tipo);
                                    imprimir_item_presupuesto(ref linea_presupuesto, "----------------------------------------", comprobante_tipo);
                                    imprimir_item_presupuesto(ref linea_presupuesto, "", comprobante_tipo);
                                }
                                // Each quote item takes two lines: quantity times unit price with
                                // its VAT rate, then a 19-character slice of the description taken
                                // by MyExtensions.SubstringPHP followed by the item total.
                                string linea_cantidad = "Cant. " + item.Cantidad.ToString() + " x " + precio_unitario_fiscal.ToString("#0.00") + " IVA " + item.IVA.ToString() + "%";
                                imprimir_item_presupuesto(ref linea_presupuesto, linea_cantidad, comprobante_tipo);
                                imprimir_item_presupuesto(ref linea_presupuesto, MyExtensions.SubstringPHP(descripcion, 1, 19) + " " + item.Total.ToString(), comprobante_tipo);
                            }
                            else
                            {
                                // When prices include VAT, internal taxes are removed first and
                                // then VAT: (100 × (121 − 0)) / (100 + 21) = 100. With internal
                                // taxes, iva_valor = 1 / (1 + internal / precio_unitario), e.g. 10
                                // over 100 gives 1 / 1.1 ≈ 0.909. The printer still receives
                                // precio_unitario_fiscal; precio_unitario only feeds this ratio.
                                iva_valor = 0;
                                precio_unitario = precio_unitario_fiscal;
                                if (!impresora_hasar.PrecioBase)
                                {
                                    var nuevo_subtotal = (precio_unitario_fiscal - item.Impuestos_internos_neto);
                                    precio_unitario = (100 * nuevo_subtotal) / (100 + item.IVA);
                                }
                                if (item.Impuestos_internos_neto > 0)
                                {
                                    var II = ((item.Impuestos_internos_neto * 100) / precio_unitario) / 100;
                                    iva_valor = 1 / (1 + II);
                                }
                                // A negative-price line reuses the description of the item printed
                                // before it, so it is shown under that item's text; the first item
                                // has nothing to reuse.
                                if (precio_unitario_fiscal < 0)
                                {
                                    if (!string.IsNullOrEmpty(cod_aux))
                                    {
                                        cod_actual = cod_aux;
                                        descripcion = desc_aux;
                                    }
                                }
                                impresora_hasar.ImprimirItem(descripcion, Convert.ToDouble(item.Cantidad), Convert.ToDouble(precio_unitario_fiscal), Convert.ToDouble(item.IVA), Convert.ToDouble(iva_valor));
                                cod_aux = cod_actual;
                                desc_aux = descripcion;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure while sending the item, including a zero precio_unitario
                            // met with internal taxes, is rethrown naming the item's description.
                            throw new Exception("Error al imprimir el ítem [" + descripcion + "]" + Environment.NewLine + Environment.NewLine + ex.Message);
                        }
                        if (documento.Tipo_docum != (sbyte)Documento.TipoDocum.Presupuesto)
                        {
                            // Item discount: Descuento percent of quantity × price, rounded to
                            // Decimales_n, e.g. 10% of 2 × 50 = 10, applied to the last item.
                            // Document discount share: rate = round(Descuento × 100 / Subtotal,
                            // Decimales_p), then share = rate / 100 × (quantity × price − item
                            // discount), e.g. 20 over 200 gives 10%, and 10% of (100 − 10) = 9,
                            // added to that VAT rate's total. A zero Subtotal with a document
                            // discount throws outside any handler.
                            if (item.Descuento > 0 || documento.Descuento > 0)
                            {
                                sub_total = 0;
                                if (item.Descuento > 0)
                                {
                                    sub_total = Utils.redondear((item.Descuento * (item.Cantidad * precio_unitario_fiscal)) / 100, Configuracion.Parametros.Decimales_n);
                                    impresora_hasar.DescuentoUltimoItem(descripcion, Convert.ToDouble(sub_total), false);
                                }
                                if (documento.Descuento > 0)
                                {
                                    var Descuento_personalizado = Utils.redondear(((Utils.redondear((documento.Descuento * 100) / documento.Subtotal, Configuracion.Parametros.Decimales_p) / 100) * (((item.Cantidad * precio_unitario_fiscal) - sub_total) * 100) / 100), Configuracion.Parametros.Decimales_n);
                                    if (!lista_iva.ContainsKey(Convert.ToDouble(item.IVA)))
                                    {
                                        lista_iva.Add(Convert.ToDouble(item.IVA), 0);
                                    }
                                    double llave_iva = Convert.ToDouble(item.IVA);
                                    double valor_iva = lista_iva[llave_iva];
                                    lista_iva[llave_iva] = valor_iva + Convert.ToDouble(Descuento_personalizado);
                                }
                            }
                        }
                    }

                    // Stays false and is passed as the third argument of the general discount.
                    var impresora_con_descuento_general = false;

                    //AGREGO EL ÍTEM EXTRA PARA QUE APAREZCA EL TOTAL EN EL PRESUPUESTO
                    if (documento.Tipo_docum == (sbyte)Documento.TipoDocum.Presupuesto)
                    {
                        // Quote footer: blank line, optional VAT lines, subtotal, blank line and
                        // validity date; labels are right-aligned to 20 and amounts padded to 20,
                        // giving 40-character lines that match the header rule.
                        imprimir_item_presupuesto(ref linea_presupuesto, "", comprobante_tipo);
                        if (documento.Iva_discriminado)
                        {
                            if (documento.Iva > 0)
                            {
                                // The itemized line shows Total minus Iva, e.g. 121.00 − 21.00 =
                                // 100.00, and appears only when VAT is itemized and positive.
                                imprimir_item_presupuesto(ref linea_presupuesto, String.Format("{0,20}", "IVA DISCRIMINADO") + (" " + (documento.Total - documento.Iva).ToString("#0.00")).PadLeft(20, ' '), comprobante_tipo);
                                imprimir_item_presupuesto(ref linea_presupuesto, String.Format("{0,20}", "IVA") + (" " + documento.Iva.ToString("#0.00")).PadLeft(20, ' '), comprobante_tipo);
                            }
                        }
                        imprimir_item_presupuesto(ref linea_presupuesto, String.Format("{0,20}", "SUBTOTAL") + (" " + documento.Total.ToString("#0.00")).PadLeft(20, ' '), comprobante_tipo);
                        imprimir_item_presupuesto(ref linea_presupuesto, "", comprobante_tipo);
                        imprimir_item_presupuesto(ref linea_presupuesto, "Vigencia hasta: " + documento.Vencimiento.ToString("dd/MM/yyyy") + ".", comprobante_tipo);
                    }
                    else
                    {
                        // With itemized VAT the document discount is sent as is; otherwise the
                        // per-rate shares are summed, e.g. shares of 9 and 5 give a general
                        // discount of 14.
                        if (documento.Descuento > 0)
                        {
                            double importe_descuento = 0;
                            if (documento.Iva_discriminado)
                            {
                                importe_descuento = Convert.ToDouble(documento.Descuento);
                            }
                            else
                            {
                                foreach (var iva in lista_iva.Keys)
                                {
                                    importe_descuento += lista_iva[iva];
                                }
                            }
                            impresora_hasar.DescuentoGeneral("Desc. Gral. por Ajuste de Precio", importe_descuento, impresora_con_descuento_general);
                        }
                        // Records whether any perception was printed, which changes how the
                        // rounding adjustment below is applied.
                        var percepcion_iibb_encontrada = false;
                        try
                        {
                            if (documento.Tributos != null)
                            {
                                if (documento.Tributos.Count > 0)
                                {
                                    foreach (var documento_tributo in documento.Tributos)
                                    {
                                        // Tributo types 1 and 3 print as global perceptions; type
                                        // 2 prints as a VAT perception with its base. Other types
                                        // are ignored, and any error in this block stops printing.
                                        switch (documento_tributo.Tipo_tributo)
                                        {
                                            case 1:
                                                impresora_hasar.EspecificarPercepcionGlobal("Percepción " + documento_tributo.Porcentaje.ToString("#0.00") + "%", Convert.ToDouble(documento_tributo.Valor));
                                                percepcion_iibb_encontrada = true;
                                                break;
                                            case 2:
                                                impresora_hasar.EspecificarPercepcionPorIVA("Percep. por IVA", Convert.ToDouble(documento_tributo.Valor), Convert.ToDouble(documento_tributo.Base));
                                                percepcion_iibb_encontrada = true;
                                                break;
                                            case 3:
                                                impresora_hasar.EspecificarPercepcionGlobal("Percepción Global", Convert.ToDouble(documento_tributo.Valor));
                                                percepcion_iibb_encontrada = true;
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A printer failure on any perception stops printing and is rethrown
                            // with the printer's message.
                            throw new Exception("Error al imprimir la percepción" + Environment.NewLine + Environment.NewLine + ex.Message);
                        }
                        try
                        {
                            object valor_1 = null;
                            object valor_5 = null;
                            // All unused outputs share valor_1; only the second output is read as
                            // the printer's running subtotal.
                            impresora_hasar.Subtotal(true, out valor_1, out valor_5, out valor_1, out valor_1, out valor_1, out valor_1);
                            if (valor_5 != null)
                            {
                                decimal subtotal = 0;
                                // An unparsable value leaves subtotal at 0, which skips the
                                // adjustment entirely.
                                decimal.TryParse(valor_5.ToString(), out subtotal);
                                if (subtotal > 0)
                                {
                                    if (documento.Total != subtotal)
                                    {
                                        decimal descuento_extra = 0;
                                        bool es_menor = false;
                                        if (subtotal > documento.Total)
                                        {
                                            descuento_extra = subtotal - documento.Total;
                                        }
                                        else
                                        {
                                            descuento_extra = documento.Total - subtotal;
                                            es_menor = true;
                                        }
                                        // Only differences from 0.01 to 0.02 inclusive are
                                        // adjusted, e.g. printer 100.02 against document 100.00
                                        // gives 0.02 with es_menor false. Without perceptions a
                                        // general discount is sent with es_menor as its third
                                        // argument; with perceptions only a higher printer
                                        // subtotal is handled, through a global perception
                                        // labelled "Descuento acuerdo". Larger differences, and
                                        // any error here, are left alone.
                                        if (descuento_extra >= 0.01m && descuento_extra <= 0.02m)
                                        {
                                            if (!percepcion_iibb_encontrada)
                                            {
                                                impresora_hasar.DescuentoGeneral("Descuento acuerdo", Convert.ToDouble(descuento_extra), es_menor);
                                            }
                                            else
                                            {
                                                if (!es_menor)
                                                {
                                                    impresora_hasar.EspecificarPercepcionGlobal("Descuento acuerdo", Convert.ToDouble(descuento_extra));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        //Medios de Pago en Impresora
                        if (documento.Pagos != null)
                        {
                            if (documento.Pagos.Count > 0)
                            {
                                foreach (var documento_pago in documento.Pagos)
                                {
                                    EventoEstado("Pago: " + documento_pago.Mediopago.Nombre);
                                    impresora_hasar.ImprimirPago(documento_pago.Mediopago.Nombre, Convert.ToDouble(documento_pago.Monto), null, out descartado);
                                }
                            }
                        }
                    }
                    break;
                default:
                    // Document types other than invoice, notes and quote return here after the
                    // open document is cancelled on the printer.
                    CancelarPendientes();
                    return;
            }
            EventoEstado("Cerrando comprobante fiscal");
            object numero_cierre = null;
            // The close returns the printer's number for the document, used below unless an
            // opening number was set.
            if (comprobante_tipo is DocumentosFiscales)
            {
                impresora_hasar.CerrarComprobanteFiscal(0, out numero_cierre);
            }
            else if (comprobante_tipo is DocumentosNoFiscales)
            {
                impresora_hasar.CerrarDNFH(0, out numero_cierre);
            }

            // Preference for the stored number: a positive opening number, then a positive closing
            // number; if neither is positive, Impreso keeps its previous value. Example: a debit
            // note opened as 42 stores 42 whatever the close returns.
            if (numero_apertura != null && Convert.ToInt32(numero_apertura) > 0)
            {
                documento.Impreso = Convert.ToInt32(numero_apertura);
            }
            else if (numero_cierre != null && Convert.ToInt32(numero_cierre) > 0)
            {
                documento.Impreso = Convert.ToInt32(numero_cierre);
            }
            GrabarLogImpresora("Documento Impreso " + documento.Letra + " " + documento.Impreso_formateado + ".");
        }
        private void imprimir_item_presupuesto(ref short linea_presupuesto, string texto, object tipo_documento)
        {
            linea_presupuesto += 1;
            var doc_no_fscl = (DocumentosNoFiscales)tipo_documento;
            switch (doc_no_fscl)
            {
                case DocumentosNoFiscales.PrinterDu:
                    impresora_hasar.ImprimirInfoEnDNFH(linea_presupuesto, texto, System.Type.Missing);
                    break;
                case DocumentosNoFiscales.PrinterDuQuotation:
                    impresora_hasar.ImprimirItemEnCotizacion(texto);
                    break;
            }
        }
        /// <summary>
        /// Returns the printer's last printed number for invoices, credit notes and debit notes by
        /// letter, with B and C sharing one counter; debit notes read the same counters as
        /// invoices. Quotes return the next number from the database for letter "A" (last Impreso
        /// plus one), or 0 without a point of sale number or stored quote. Any other type or letter
        /// returns 0.
        /// </summary>
        public int ConsultarImpreso(Documento.TipoDocum tipoDocum, string letra, short punto_venta_numero = 0)
        {
            var ultimo_impreso = 0;
            switch (tipoDocum)
            {
                case Documento.TipoDocum.Factura:
                    if (letra == "A")
                    {
                        ultimo_impreso = impresora_hasar.UltimoDocumentoFiscalA;
                    }
                    else if (letra == "B")
                    {
                        ultimo_impreso = impresora_hasar.UltimoDocumentoFiscalBC;
                    }
                    else if (letra == "C")
                    {
                        ultimo_impreso = impresora_hasar.UltimoDocumentoFiscalBC;
                    }
                    break;
                case Documento.TipoDocum.NotaCredito:
                    if (letra == "A")
                    {
                        ultimo_impreso = impresora_hasar.UltimaNotaCreditoA;
                    }
                    else if (letra == "B")
                    {
                        ultimo_impreso = impresora_hasar.UltimaNotaCreditoBC;
                    }
                    else if (letra == "C")
                    {
                        ultimo_impreso = impresora_hasar.UltimaNotaCreditoBC;
                    }
                    break;
                case Documento.TipoDocum.NotaDebito:
                    if (letra == "A")
                    {
                        ultimo_impreso = impresora_hasar.UltimoDocumentoFiscalA;
                    }
                    else if (letra == "B")
                    {
                        ultimo_impreso = impresora_hasar.UltimoDocumentoFiscalBC;
                    }
                    else if (letra == "C")
                    {
                        ultimo_impreso = impresora_hasar.UltimoDocumentoFiscalBC;
                    }
                    break;
                case Documento.TipoDocum.Presupuesto:
                    var ult_imp = 0;
                    if (punto_venta_numero > 0)
                    {
                        var doc_aux = DocumentoNegocio.CargarDocumento(new Documento(), DocumentoNegocio.Cargar.POR_LETRA, (short)Documento.TipoDocum.Presupuesto, punto_venta_numero, "A", false, true, false, false);
                        if (doc_aux != null)
                        {
                            if (doc_aux.Id > 0)
                            {
                                if (doc_aux.Impreso > 0)
                                {
                                    ult_imp = (doc_aux.Impreso + 1);
                                }
                            }
                        }
                    }
                    ultimo_impreso = ult_imp;
                    break;
                default:
                    break;
            }
            return ultimo_impreso;
        }
        /// <summary>
        /// Maps a business type and letter to a printer document type. Ticket support is asked from
        /// the printer, then FuerzaFacturaFiscal turns it off and FuerzaTiqueFiscal turns it on;
        /// being applied second, the ticket flag wins when both are set. Invoices, debit notes and
        /// receipts map to DocumentosFiscales, credit notes and quotes to DocumentosNoFiscales,
        /// receipts ignore ticket support, and an unknown letter or type throws.
        /// </summary>
        private object ObtenerTipoComprobantePorDeltaTipoDocumLetra(Documento.TipoDocum tipoDocum, string letra)
        {
            object comprobante_tipo = null;
            object descartado = null;
            bool tiquets_compatibles = impresora_hasar.Capacidades(CapacidadesSoportadas.Identificacion, TiposDeDocumentoSoportado.TiqueteFiscal, out descartado);
            if (Configuracion.FuerzaFacturaFiscal)
            {
                GrabarLogImpresora("<= Forzando facturas fiscales en vez de tiquets");
                tiquets_compatibles = false;
            }
            if (Configuracion.FuerzaTiqueFiscal)
            {
                GrabarLogImpresora("<= Forzando tiquets fiscales en vez de facturas fiscales");
                tiquets_compatibles = true;
            }
            switch (tipoDocum)
            {
                case Documento.TipoDocum.Factura:
                    if (letra == "A")
                    {
                        if (tiquets_compatibles)
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.TiqueteFiscalA;
                        }
                        else
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.DocumentoFiscalA;
                        }
                    }
                    else if (letra == "B")
                    {
                        if (tiquets_compatibles)
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.TiqueteFiscalBC;
                        }
                        else
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.DocumentoFiscalB;
                        }
                    }
                    else if (letra == "C")
                    {
                        if (tiquets_compatibles)
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.TiqueteFiscalBC;
                        }
                        else
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.DocumentoFiscalC;
                        }
                    }
                    else
                    {
                        throw new Exception("No se pudo determinar la Letra");
                    }
                    break;
                case Documento.TipoDocum.NotaCredito:
                    if (letra == "A")
                    {
                        if (tiquets_compatibles)
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosNoFiscales.TiqueteNotaCreditoA;
                        }
                        else
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosNoFiscales.NotaDeCreditoA;
                        }
                    }
                    else if (letra == "B")
                    {
                        if (tiquets_compatibles)
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosNoFiscales.TiqueteNotaCreditoBC;
                        }
                        else
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosNoFiscales.NotaDeCreditoB;
                        }
                    }
                    else if (letra == "C")
                    {
                        if (tiquets_compatibles)
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosNoFiscales.TiqueteNotaCreditoBC;
                        }
                        else
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosNoFiscales.NotaDeCreditoC;
                        }
                    }
                    else
                    {
                        throw new Exception("No se pudo determinar la Letra");
                    }
                    break;
                case Documento.TipoDocum.NotaDebito:
                    if (letra == "A")
                    {
                        if (tiquets_compatibles)
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.TiqueteNotaDebitoA;
                        }
                        else
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.NotaDeDebitoA;
                        }
                    }
                    else if (letra == "B")
                    {
                        if (tiquets_compatibles)
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.TiqueteNotaDebitoBC;
                        }
                        else
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.NotaDeDebitoB;
                        }
                    }
                    else if (letra == "C")
                    {
                        if (tiquets_compatibles)
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.TiqueteNotaDebitoBC;
                        }
                        else
                        {
                            comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.NotaDeDebitoC;
                        }
                    }
                    else
                    {
                        throw new Exception("No se pudo determinar la Letra");
                    }
                    break;
                case Documento.TipoDocum.Recibo:
                    if (letra == "A")
                    {
                        comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.ReciboA;
                    }
                    else if (letra == "B")
                    {
                        comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.ReciboBC;
                    }
                    else if (letra == "C")
                    {
                        comprobante_tipo = FiscalPrinterLib.DocumentosFiscales.ReciboBC;
                    }
                    else
                    {
                        throw new Exception("No se pudo determinar la Letra");
                    }
                    break;
                case Documento.TipoDocum.Presupuesto:
                    if (tiquets_compatibles)
                    {
                        comprobante_tipo = FiscalPrinterLib.DocumentosNoFiscales.PrinterDuQuotation;
                    }
                    else
                    {
                        comprobante_tipo = FiscalPrinterLib.DocumentosNoFiscales.PrinterDu;
                    }
                    break;
                default:
                    break;
            }

            // A type with no case leaves the value null and throws here, after the mismatch is
            // logged.
            if (comprobante_tipo == null)
            {
                GrabarLogImpresora("<ErrorImpresora> ObtenerTipoComprobantePorDeltaTipoDocumLetra Delta_tipo Documento: " + tipoDocum.ToString() + " " + letra);
                throw new Exception("Tipo de documento no encontrado");
            }
            else
            {
                GrabarLogImpresora("ObtenerTipoComprobantePorDeltaTipoDocumLetra: " + comprobante_tipo.ToString() + "| Delta_tipo Documento: " + tipoDocum.ToString() + " " + letra);
            }
            return comprobante_tipo;
        }
        public void CancelarImpresion()
        {
            // Unlike CancelarPendientes, printer errors are not caught here and reach the caller.
            impresora_hasar.TratarDeCancelarTodo();
        }
        public void CierreX()
        {
            // Prints an X report; all its outputs go into one discarded variable, and Ultima_zeta
            // is left unchanged.
            EventoEstado("Buscando cierre X");
            GrabarLogImpresora("Cancelar");
            object valor_vuelto = null;
            impresora_hasar.ReporteX(out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto);
        }
        public void CierreZ(bool cierre_automatico = false)
        {
            // Registers the activity through DeltaWebService before printing, so it is recorded
            // even if the report then fails; motivo is empty for a manual close. After the report,
            // the printer's fiscal date and time becomes Ultima_zeta, marked as not read from the
            // printer.
            EventoEstado("Buscando cierre Z");
            string motivo = "";
            if (cierre_automatico)
            {
                motivo = " automático(s)";
            }
            GrabarLogImpresora("CierreZ" + motivo);
            DeltaWebService.RegistrarActividad("Z", motivo, Configuracion.UsuarioActivo.Usuario, false, 1, null);
            object valor_vuelto = null;
            impresora_hasar.ReporteZ(out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto, out valor_vuelto);
            ActualizarFechaUltimaZetaPuntoVenta(impresora_hasar.FechaHoraFiscal, false);
        }
        public void PedirReimpresion()
        {
            EventoEstado("Reimprimiendo");
            impresora_hasar.ReimprimirComprobante();
        }
        private void Impresora_hasar_ProgresoDeteccion(int Puerto, int Velocidad)
        {
            // Writes the detected port and speed to the low-level log directly, without checking
            // graba_log.
            string[] partes_log = new string[]
            {
                " Puerto=",
                Puerto.ToString("#0"),
                ", Velocidad=",
                Velocidad.ToString("#0"),
                " ; "
            };
            Configuracion.LowLevelLog(string.Concat(partes_log), false, Configuracion.SenderLog.Impresora);
        }
        /// <summary>
        /// conexion_establecida is cleared only when Finalizar succeeds. On failure the error is
        /// logged and the flag stays set.
        /// </summary>
        /// <summary>
        /// Opens the printer on serial port COM&lt;Host_puerto&gt; at the configured baud rate.
        /// Repeated calls do nothing once connected.
        /// </summary>
        public void Conectar()
        {
            if (conexion_establecida)
                return;
            try
            {
                GrabarLogImpresora("Conectando a impresora fiscal en COM" + punto_de_venta.Host_puerto + " a " + Configuracion.BaudiosCOM + " baudios.");
                impresora_hasar.Puerto = punto_de_venta.Host_puerto;
                impresora_hasar.Baudios = Configuracion.BaudiosCOM;
                // Comenzar opens the link; the flag is set only after it returns, and on failure
                // the original exception is kept as the inner exception.
                impresora_hasar.Comenzar();
                conexion_establecida = true;
                EventoEstado("Conexión exitosa con punto de venta FISCAL.");
            }
            catch (Exception eConexion)
            {
                conexion_establecida = false;
                GrabarLogImpresora("<ERROR> Conectar: " + eConexion.Message);
                EventoEstado("Conexión con error en punto de venta.");
                throw new Exception("Error en conexión con impresora fiscal Hasar, detalle: " + eConexion.Message, eConexion);
            }
        }
        public void Desconectar()
        {
            EventoEstado("Desconectando impresora");
            GrabarLogImpresora("Desconectar");
            try
            {
                impresora_hasar.Finalizar();
                conexion_establecida = false;
            }
            catch (Exception ex)
            {
                GrabarLogImpresora("<ERROR> Desconectar: " + ex.Message);
            }
        }
        private bool isImpresoraEnJornada()
        {
            // Reads the printer's working memory and treats the fiscal day as open when any of the
            // eight kept outputs (the first three and the last five) converts to a positive
            // integer; the middle outputs go into valor9 and are ignored, and null outputs are
            // skipped. Example: first output 0 and second 3 gives open.
            bool jornada_fiscal_abierta = false;
            //Obtener estado abierto
            object valor1 = null;
            object valor2 = null;
            object valor3 = null;
            object valor4 = null;
            object valor5 = null;
            object valor6 = null;
            object valor7 = null;
            object valor8 = null;
            object valor9 = null;
            impresora_hasar.LeerMemoriaDeTrabajo(out valor1, out valor2, out valor3, out valor9, out valor9, out valor9, out valor9, out valor9, out valor9, out valor9, out valor9, out valor9, out valor9, out valor9, out valor9, out valor9, out valor9, out valor9, out valor4, out valor5, out valor6, out valor7, out valor8);
            if (!jornada_fiscal_abierta)
            {
                if (valor1 != null)
                {
                    //Comprobación 2
                    if (Convert.ToInt32(valor1) > 0)
                    {
                        jornada_fiscal_abierta = true;
                    }
                }
            }
            if (!jornada_fiscal_abierta && valor2 != null)
            {
                //Comprobación 3
                if (Convert.ToInt32(valor2) > 0)
                {
                    jornada_fiscal_abierta = true;
                }
            }
            if (!jornada_fiscal_abierta && valor3 != null)
            {
                //Comprobación 4
                if (Convert.ToInt32(valor3) > 0)
                {
                    jornada_fiscal_abierta = true;
                }
            }
            if (!jornada_fiscal_abierta && valor4 != null)
            {
                //Comprobación 5
                if (Convert.ToInt32(valor4) > 0)
                {
                    jornada_fiscal_abierta = true;
                }
            }
            if (!jornada_fiscal_abierta && valor5 != null)
            {
                //Comprobación 6
                if (Convert.ToInt32(valor5) > 0)
                {
                    jornada_fiscal_abierta = true;
                }
            }
            if (!jornada_fiscal_abierta && valor6 != null)
            {
                //Comprobación 7
                if (Convert.ToInt32(valor6) > 0)
                {
                    jornada_fiscal_abierta = true;
                }
            }
            if (!jornada_fiscal_abierta && valor7 != null)
            {
                //Comprobación 8
                if (Convert.ToInt32(valor7) > 0)
                {
                    jornada_fiscal_abierta = true;
                }
            }
            if (!jornada_fiscal_abierta && valor8 != null)
            {
                //Comprobación 9
                if (Convert.ToInt32(valor8) > 0)
                {
                    jornada_fiscal_abierta = true;
                }
            }
            return jornada_fiscal_abierta;
        }
        public void ActualizarResponsabilidad()
        {
            // Reads initialization data and compares its last output with the printer
            // responsibility expected for the configured inscription: IvaRi for registered, IvaEx
            // for exempt, ConsumidorFinal for monotributo and final consumer. On a mismatch an
            // automatic Z close runs before the change is sent; other inscriptions do nothing.
            object valor_retorno = null;
            object responsabilidad_impresora = null;
            object cuit = null;
            object tipo_documento = null;
            impresora_hasar.ObtenerDatosDeInicializacion(out valor_retorno, out valor_retorno, out valor_retorno, out valor_retorno, out valor_retorno, out cuit, out responsabilidad_impresora, out tipo_documento);
            switch (Configuracion.Parametros.Inscripcion)
            {
                case (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_Inscripto:
                    if ((FiscalPrinterLib.TiposResponsabilidadImpresor)tipo_documento != FiscalPrinterLib.TiposResponsabilidadImpresor.IvaRi)
                    {
                        CierreZ(true);
                        impresora_hasar.CambiarResponsabilidadIVA(FiscalPrinterLib.TiposResponsabilidadImpresor.IvaRi);
                    }
                    break;
                case (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_Exento:
                    if ((FiscalPrinterLib.TiposResponsabilidadImpresor)tipo_documento != FiscalPrinterLib.TiposResponsabilidadImpresor.IvaEx)
                    {
                        CierreZ(true);
                        impresora_hasar.CambiarResponsabilidadIVA(FiscalPrinterLib.TiposResponsabilidadImpresor.IvaEx);
                    }
                    break;
                case (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_Monotributo:
                    if ((FiscalPrinterLib.TiposResponsabilidadImpresor)tipo_documento != FiscalPrinterLib.TiposResponsabilidadImpresor.ConsumidorFinal)
                    {
                        CierreZ(true);
                        impresora_hasar.CambiarResponsabilidadIVA(FiscalPrinterLib.TiposResponsabilidadImpresor.ConsumidorFinal);
                    }
                    break;
                case (sbyte)Configuracion._InscripcionTributariaID_AR.Consumidor_Final:
                    if ((FiscalPrinterLib.TiposResponsabilidadImpresor)tipo_documento != FiscalPrinterLib.TiposResponsabilidadImpresor.ConsumidorFinal)
                    {
                        CierreZ(true);
                        impresora_hasar.CambiarResponsabilidadIVA(FiscalPrinterLib.TiposResponsabilidadImpresor.ConsumidorFinal);
                    }
                    break;
            }
        }

        #region --- Eventos ---
        private void EventoEstado(string estado)
        {
            // Raised only when a handler is attached, so an instance without one runs silently.
            if (NuevoEstado != null)
            {
                NuevoEstado(estado);
            }
        }
        #endregion
        #region -- Log --
        private void GrabarLogImpresora(string log, bool salto_de_linea_al_comienzo = false)
        {
            // With graba_log false, including on the minimal test instance, nothing is written.
            if(graba_log)
            {
                Configuracion.GrabarLog(log, Configuracion.SenderLog.Impresora, 0, salto_de_linea_al_comienzo, null);
            }
        }
        #endregion
        #region --- Delegado ---
        /// <summary>
        /// Handler type for NuevoEstado; the single argument is the status text passed by
        /// EventoEstado.
        /// </summary>
        public delegate void DelegadoNuevoEstado(string estado);
        #endregion
    }
}
