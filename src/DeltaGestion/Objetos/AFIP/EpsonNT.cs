/*
 * Drives a fiscal printer through the EpsonImpresoraFiscalRG3561 wrapper for one point of sale. It
 * connects over the point's IP and port, runs X and Z closings, reads last receipt numbers and the
 * printer clock, and loads a sale document's client data and items. The constructor validates the
 * point of sale, subscribes an optional status handler and runs Conectar on a worker thread under
 * a timeout, so a fully built instance comes back connected. GrabarDocumento will not run until
 * conexion_establecida is true, and it cancels anything pending before opening a new receipt.
 * Progress goes out through the NuevoEstado event and, when the point of sale enables it, to the
 * technical log.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace DeltaGestion.Objetos.AFIP
{
    internal sealed class EpsonNT
    {
        /// <summary>
        /// Point of sale this instance serves: it supplies the host IP and port, the Imprime_unidad
        /// flag used when building item text, and receives the new Ultima_zeta after a Z closing.
        /// </summary>
        private PuntoVenta punto_de_venta;

        private EpsonImpresoraFiscalRG3561 impresora_epson;

        /// <summary>
        /// conexion_establecida makes Conectar return early once connected and is the guard checked
        /// by GrabarDocumento. It is cleared when a connection attempt fails, and by Desconectar
        /// only when the wrapper's disconnect succeeds.
        /// </summary>
        private bool conexion_establecida, fecha_zeta_desde_impresora, graba_log;

        /// <summary>
        /// segundos_time_out_conexion is read only by the constructor, after it has been set to 20,
        /// so changing it later does not affect the connection already made.
        /// </summary>
        public int segundos_time_out_conexion, tiempo_de_espera;

        public delegate void DelegadoNuevoEstado(string estado);

        /// <summary>
        /// Backing delegate for NuevoEstado; null while nobody is subscribed, which EventoEstado
        /// allows for.
        /// </summary>
        private DelegadoNuevoEstado evento_nuevo_estado;

        public event DelegadoNuevoEstado NuevoEstado 
        { 
            add 
            { 
                // Lock-free add: the combined delegate is stored only if no other thread changed
                // evento_nuevo_estado since it was read; otherwise the loop rereads and tries again.
                DelegadoNuevoEstado anterior, ultimo;
                do
                {
                    anterior = evento_nuevo_estado;
                    ultimo = (DelegadoNuevoEstado)Delegate.Combine(anterior, value);
                } while ((object)anterior != (object)Interlocked.CompareExchange(ref evento_nuevo_estado, ultimo, anterior));
            }
            // Same compare-and-swap retry as add. Removing a handler that was never added leaves
            // the list as it was, because Delegate.Remove then returns its source unchanged.
            remove
            {
                DelegadoNuevoEstado anterior, ultimo;
                do
                {
                    anterior = evento_nuevo_estado;
                    ultimo = (DelegadoNuevoEstado)Delegate.Remove(anterior, value);
                } while ((object)anterior != (object)Interlocked.CompareExchange(ref evento_nuevo_estado, ultimo, anterior));
            }
        }

        /// <summary>
        /// Only pventa, evento and the two flags read below affect this constructor's behaviour.
        /// The instance is built first with the printer wrapper and default timeouts, then checked,
        /// then connected.
        /// </summary>
        public EpsonNT(PuntoVenta pventa, DelegadoNuevoEstado evento = null, bool comprobar_datos_fiscales = false,  
            bool instancia_minima_de_prueba = false, bool cancelar_log_tecnico = false, bool cancelar_pendientes = true, bool dependencias_listas = false)
        {
            impresora_epson = new EpsonImpresoraFiscalRG3561();
            segundos_time_out_conexion = 20;
            tiempo_de_espera = 1;
            // A minimal test instance returns here with no point of sale, no logging, no
            // subscribed handler and no connection attempt.
            if (instancia_minima_de_prueba)
                return;

            // Logging is turned on only from the point of sale's GrabaLog setting; passing
            // cancelar_log_tecnico leaves graba_log false, so GrabarLogImpresora writes nothing.
            if (!cancelar_log_tecnico)
                graba_log = pventa.GrabaLog;
            // This first entry has no leading line break.
            GrabarLogImpresora("----- EpsonNT: inicializando instancia de clase para punto de venta: " + pventa.Numero, false);

            punto_de_venta = pventa;
            // These checks run before any connection attempt: the point must use fiscal emission,
            // have a host IP, and have a port of 2000 or more (for example 1999 is rejected).
            if (punto_de_venta.Tipo_emision != ((int)PuntoVenta.TipoEmision.Fiscal))
                throw new Exception("El punto de venta no es del tipo electronico, no se puede operar.");
            if (String.IsNullOrEmpty(punto_de_venta.Host_ip))
                throw new Exception("No se ha configurado la dirección de ip del host, con ella se forma la uri de conexion.");
            if (punto_de_venta.Host_puerto < 2000)
                throw new Exception("El puerto del host debe ser mayor a 1999.");

            // The handler is subscribed before connecting so that Conectar's "connected" or "not
            // connected" status reaches it.
            if (evento != null)
                NuevoEstado += evento;

            Exception excepcion_conectar = null;
            // Conectar runs on a worker thread started by BeginInvoke, and WaitOne waits
            // segundos_time_out_conexion × 1000 ms (20 × 1000 = 20000 ms by default). Any
            // exception inside Conectar is caught in the lambda and kept in excepcion_conectar so
            // it can be rethrown on the caller's thread.
            if (!new Action(() =>
            {
                try
                {
                    this.Conectar();
                } catch (Exception exc)
                {
                    excepcion_conectar = exc;
                }
            }).BeginInvoke(null, null).AsyncWaitHandle.WaitOne(segundos_time_out_conexion * 1000))
            {
                // Timeout: a long troubleshooting message is built, written to the exception log
                // and thrown, so construction fails.
                Exception ex = new Exception(String.Concat(new string[] {
                    "Tiempo de espera agotado (",
                    segundos_time_out_conexion.ToString(),
                    " segundos) al intentar contectar al Controlador fiscal en el mapa de red.",
                    Environment.NewLine,
                    Environment.NewLine,
                    "Revise los siguientes puntos antes de intentarlo nuevamente en unos minutos:",
                    Environment.NewLine,
                    "Verifique que la impresora y la computadora tengan conexion de red en la IP,",
                    Environment.NewLine,
                    "verificando que el cable este bien conectado y en buen estado.",
                    Environment.NewLine,
                    "Verifique que en la impresora se haya asignado la IP y el puerto segun manual tecnico.",
                    Environment.NewLine,
                    "Verifique que la IP este disponible y no sea usada por otro dispositivo como PCs, celulares, etc.",
                    Environment.NewLine,
                    "Verifique que el puerto no esté siendo usado por otra aplicación dentro de la PC.",
                }));
                Configuracion.GrabarLogExcepcion(ex, "Modulo");
                throw ex;
            }
            // The worker finished in time but Conectar failed; its wrapped exception is rethrown
            // here.
            if (excepcion_conectar != null)
                throw excepcion_conectar;
        }

        /// <summary>
        /// Called at the start of GrabarDocumento so that a receipt left open in the printer does
        /// not block the new one. Any exception from Cancelar is swallowed.
        /// </summary>
        private void CancelarPendientes()
        {
            GrabarLogImpresora("Cancelando todo, por las dudas que haya pendientes...");
            try
            {
                impresora_epson.Cancelar();
            }
            catch
            {
                //si no hubiese nada pendiente da una excepcion
            }
        }

        /// <summary>
        /// Unlike CancelarPendientes, this lets any exception from the wrapper's Cancelar reach the
        /// caller.
        /// </summary>
        public void CancelarImpresion()
        {
            impresora_epson.Cancelar();
        }

        /// <summary>
        /// Returns the printer's own clock, not the PC's.
        /// </summary>
        public DateTime ObtenerFechaImpresora()
        {
            DateTime fecha_impresora = impresora_epson.ConsultarFechaHora();
            return fecha_impresora;
        }

        public void CierreX()
        {
            EventoEstado("Llevando Controlador fiscal a cierre X...");
            GrabarLogImpresora("##### Realizando Cierre X.");
            impresora_epson.CierreX();
        }

        /// <summary>
        /// Order matters: the activity is registered with the active user's name, then the Z
        /// closing runs, then the printer's clock is read and stored as the point of sale's last Z
        /// date. If CierreZ throws, the stored date is not updated.
        /// </summary>
        public void CierreZ(bool cierre_automatico = false)
        {
            EventoEstado("Llevando Controlador fiscal a cierre Z...");
            string desde = "desde web server";
            if (cierre_automatico)
                desde = "cierre automático";
            GrabarLogImpresora($"##### Realizando Cierre Z, origen: {desde}");
            DeltaWebService.RegistrarActividad("Cierre de controlador fiscal.", desde, Configuracion.UsuarioActivo.Usuario);
            impresora_epson.CierreZ();
            DateTime fecha_zeta_cerrada = impresora_epson.ConsultarFechaHora();
            ActualizarFechaUltimaZetaPuntoVenta(fecha_zeta_cerrada);
        }

        /// <summary>
        /// Sets Ultima_zeta on the point of sale, persists it through
        /// PuntoVentaNegocio.ActualizarPuntoVenta, and records in fecha_zeta_desde_impresora
        /// whether the date came from the printer (true by default). Both log lines bracket the
        /// persist call.
        /// </summary>
        private void ActualizarFechaUltimaZetaPuntoVenta(DateTime fecha, bool obtenido_desde_impresora = true)
        {
            GrabarLogImpresora($"Ultma zeta del punto de venta pasó de {fecha} a...");
            punto_de_venta.Ultima_zeta = fecha;
            DeltaGestion.Negocio.PuntoVentaNegocio.ActualizarPuntoVenta(punto_de_venta);
            fecha_zeta_desde_impresora = obtenido_desde_impresora;
            GrabarLogImpresora($"...{punto_de_venta.Ultima_zeta}");
        }

        /// <summary>
        /// Devuelve el número del ultimo comprobante emitido de la clase y tipo solicitado
        /// </summary>
        /// <param name="tipoDocum">Delta Documento.TipoDocum, tabla referencial de Deltagestion</param>
        /// <param name="letra">B, A o C</param>
        public int ConsultarImpreso(Documento.TipoDocum tipoDocum, string letra)
        {
            // Stays 0 when the letter is not exactly "A", "B" or "C" (comparison is
            // case-sensitive) or the type is not one of the four listed, so 0 can mean either
            // "none issued" or "not asked".
            int intResul = 0;
            switch (tipoDocum)
            {
                case Documento.TipoDocum.Factura:
                    if (letra == "A")
                        intResul = impresora_epson.ConsultarNumeroComprobanteUltimo(EpsonImpresoraFiscalRG3561.TiposComprobante.TIQUE_FACTURA_A);
                    else if (letra == "B")
                        intResul = impresora_epson.ConsultarNumeroComprobanteUltimo(EpsonImpresoraFiscalRG3561.TiposComprobante.TIQUE_FACTURA_B);
                    else if (letra == "C")
                        intResul = impresora_epson.ConsultarNumeroComprobanteUltimo(EpsonImpresoraFiscalRG3561.TiposComprobante.TIQUE_FACTURA_C);
                    break;
                case Documento.TipoDocum.NotaCredito:
                    if (letra == "A")
                        intResul = impresora_epson.ConsultarNumeroComprobanteUltimo(EpsonImpresoraFiscalRG3561.TiposComprobante.TIQUE_NOTA_CREDITO_A);
                    else if (letra == "B")
                        intResul = impresora_epson.ConsultarNumeroComprobanteUltimo(EpsonImpresoraFiscalRG3561.TiposComprobante.TIQUE_NOTA_CREDITO_B);
                    else if (letra == "C")
                        intResul = impresora_epson.ConsultarNumeroComprobanteUltimo(EpsonImpresoraFiscalRG3561.TiposComprobante.TIQUE_NOTA_CREDITO_C);
                    break;
                case Documento.TipoDocum.NotaDebito:
                    if (letra == "A")
                        intResul = impresora_epson.ConsultarNumeroComprobanteUltimo(EpsonImpresoraFiscalRG3561.TiposComprobante.TIQUE_NOTA_DEBITO_A);
                    else if (letra == "B")
                        intResul = impresora_epson.ConsultarNumeroComprobanteUltimo(EpsonImpresoraFiscalRG3561.TiposComprobante.TIQUE_NOTA_DEBITO_B);
                    else if (letra == "C")
                        intResul = impresora_epson.ConsultarNumeroComprobanteUltimo(EpsonImpresoraFiscalRG3561.TiposComprobante.TIQUE_NOTA_DEBITO_C);
                    break;
                // Delivery notes have a single receipt type, so the letter is ignored here.
                case Documento.TipoDocum.Remito:
                    intResul = impresora_epson.ConsultarNumeroComprobanteUltimo(EpsonImpresoraFiscalRG3561.TiposComprobante.REMITO_R);
                    break;
            }

            return intResul;
        }

        public void Conectar()
        {
            // Idempotent: a second call after a successful connection does nothing, which lets the
            // constructor and callers both call it.
            if (conexion_establecida)
                return;

            try
            {
                GrabarLogImpresora("Intentando conectar al Controlador Fiscal con los siguientes parámetros: \n" +
                    $"IP {punto_de_venta.Host_ip} \n" +
                    $"Puerto {punto_de_venta.Host_puerto} \n");
                // The wrapper takes the port before the IP. The flag is set only after this
                // returns without throwing.
                impresora_epson.conectar(punto_de_venta.Host_puerto, punto_de_venta.Host_ip);
                conexion_establecida = true;
                GrabarLogImpresora("Conectado al controlador fiscal.");
                EventoEstado("Controlador fiscal ha sido conectado.");
            }
            catch (Exception exc)
            {
                conexion_establecida = false;
                GrabarLogImpresora("Excepción mientras se conectaba al controlador fiscal.");
                EventoEstado("Controlador fiscal no ha podido ser conectado.");
                Exception ex = new Exception("No se ha podido conectar al controlador fiscal..." +
                    Utils.ArmarTextoDeExcepcion(exc));
                Configuracion.GrabarLogExcepcion(ex, "Modulo");
                throw ex;
            }
        }

        public void Desconectar()
        {
            EventoEstado("Desconectando controlador fiscal...");
            GrabarLogImpresora("Intentando desconexión del Controlador fiscal.");
            // A failed disconnect is only logged and never thrown, and conexion_establecida then
            // stays true.
            try
            {
                impresora_epson.Desconectar();
                conexion_establecida = false;
            }
            catch (Exception exc)
            {
                GrabarLogImpresora($"Excepcion mientras se desconectaba del controlador fiscal: " +
                    $"{Utils.ArmarTextoDeExcepcion(exc)}");
            }
        }

        /// <summary>
        /// Requires a prior successful Conectar. It cancels pending work, picks the grouped receipt
        /// type, works out the client's document type and VAT responsibility, loads the client,
        /// opens the receipt and sends each item with its discount lines.
        /// </summary>
        public void GrabarDocumento(Documento documento)
        {
            if (!conexion_establecida)
            {
                Exception ex = new Exception("No se detecta ninguna conexión al Controlador Fiscal.");
                Configuracion.GrabarLogExcepcion(ex, "Modulo");
                throw ex;
            }

            GrabarLogImpresora("Se intentar cargar un comprobante en la impresora fiscal.");
            CancelarPendientes();

            EventoEstado("Abriendo comprobante fiscal...");
            // The grouped receipt type depends only on the document type; the letter is passed but
            // does not change the result.
            EpsonImpresoraFiscalRG3561.TiposComprobanteAgrupados tipo_comprobante = ObtenerTipoComprobantePorDeltaTipoDocumLetra((Documento.TipoDocum)documento.Tipo_docum, documento.Letra);

            EpsonImpresoraFiscalRG3561.TiposDeDocumentoCliente tipo_documento_cliente = EpsonImpresoraFiscalRG3561.TiposDeDocumentoCliente.CUIT;
            EpsonImpresoraFiscalRG3561.TiposDeResponsabilidadesCliente responsabilidad_cliente = EpsonImpresoraFiscalRG3561.TiposDeResponsabilidadesCliente.IVA_CONSUMIDOR_FINAL;
            // Case where the document carries no CUIT and the client's Tipo_inscripcion is 1 or 8.
            // If the total reaches the configured maximum, a CUIT is required. For example, with a
            // maximum of 5000 and a total of 6000, a client whose Cuit is 0 causes the exception.
            // Below the maximum, no document is sent.
            if (documento.Entidad_cuit <= 0 && (documento.Entidad.Tipo_inscripcion == 1 || documento.Entidad.Tipo_inscripcion == 8))//si es de tipo consumidor final o monotributista
            {
                // The setting is converted to a 16-bit integer, so a value above 32767 makes
                // Convert.ToInt16 throw an OverflowException before any comparison.
                if (Convert.ToInt16(Configuracion.FacturasMontoMaximoElectronicoCF) <= documento.Total)
                {
                    if (documento.Entidad.Cuit <= 0)
                    {
                        throw new Exception("No se puede emitir una factura electrónica de consumidor final superior a $" + Convert.ToInt16(Configuracion.FacturasMontoMaximoElectronicoCF) + ". Por favor, ingrese el CUIT o cambie el medio de emisión.");
                    }
                    tipo_documento_cliente = EpsonImpresoraFiscalRG3561.TiposDeDocumentoCliente.CUIT;
                }
                else
                    tipo_documento_cliente = EpsonImpresoraFiscalRG3561.TiposDeDocumentoCliente.NINGUN_DOCUMENTO;
            }
            else
            {
                // When the document has a CUIT, or the client is of another type, only type 1 goes
                // without a document; every other type is sent as CUIT.
                if (documento.Entidad.Tipo_inscripcion == 1) //consumidor final
                    tipo_documento_cliente = EpsonImpresoraFiscalRG3561.TiposDeDocumentoCliente.NINGUN_DOCUMENTO;
                else
                    tipo_documento_cliente = EpsonImpresoraFiscalRG3561.TiposDeDocumentoCliente.CUIT;
            }

            // Types 1 to 6 are mapped. Any other value, including the 8 accepted above, keeps the
            // IVA_CONSUMIDOR_FINAL default.
            switch (documento.Entidad.Tipo_inscripcion)
            {
                case 1: //consumidor final
                    responsabilidad_cliente = EpsonImpresoraFiscalRG3561.TiposDeResponsabilidadesCliente.IVA_CONSUMIDOR_FINAL;
                    break;
                case 2: //responbable inscripto
                    responsabilidad_cliente = EpsonImpresoraFiscalRG3561.TiposDeResponsabilidadesCliente.IVA_RESPONSABLE_INSCRIPTO;
                    break;
                case 3: //no inscrito
                    responsabilidad_cliente = EpsonImpresoraFiscalRG3561.TiposDeResponsabilidadesCliente.IVA_NO_RESPONSABLE;
                    break;
                case 4: //exento
                    responsabilidad_cliente = EpsonImpresoraFiscalRG3561.TiposDeResponsabilidadesCliente.IVA_EXENTO;
                    break;
                case 5: //monotributo
                    responsabilidad_cliente = EpsonImpresoraFiscalRG3561.TiposDeResponsabilidadesCliente.IVA_MONOTRIBUTISTA;
                    break;
                case 6: //no clasificado
                    responsabilidad_cliente = EpsonImpresoraFiscalRG3561.TiposDeResponsabilidadesCliente.IVA_NO_CATEGORIZADO;
                    break;
            }

            string provincia = string.Empty;
            if (documento.Entidad.Provincia != null)
                provincia = documento.Entidad.Provincia.Nombre;

            string domicilio = string.Empty;
            // The address is built from street, locality and province name (empty when the
            // province is null). If the client's street or the built text is empty, the address
            // stored on the document is used instead.
            domicilio = Utils.ConcatenarDomicilio(documento.Entidad.Domicilio, documento.Entidad.Localidad, provincia);
            if (String.IsNullOrEmpty(documento.Entidad.Domicilio) || String.IsNullOrEmpty(domicilio))
            {
                domicilio = documento.Entidad_domicilio;
            }

            // The client's Cuit is always sent as text, even when the document type is
            // NINGUN_DOCUMENTO; a Cuit of 0 is sent as "0".
            string cadena_cuit = documento.Entidad.Cuit.ToString(); //sin guiones(el gestor no guarda con guiones en db)

            try
            {
                EventoEstado("Cargando datos del cliente...");
                // Client data is loaded before the receipt is opened. Failures here and in
                // AbrirDocumento are rethrown with the wrapper method's name and the original
                // error text.
                impresora_epson.CargarDatosCliente(documento.Entidad.Rsocial, string.Empty, domicilio, string.Empty, string.Empty, tipo_documento_cliente, cadena_cuit, responsabilidad_cliente);
            }
            catch (Exception exc)
            {
                throw new Exception("Error al grabar datos del cliente en el Controlador con " +
                    "EpsonImpresoraFiscalRG3561->CargarDatosCliente, detalle: " + Environment.NewLine + Environment.NewLine + Utils.ArmarTextoDeExcepcion(exc));
            }

            // Keyed by VAT rate converted to double. For each rate it accumulates that rate's
            // share of the document-level discount.
            Dictionary<double, double> dic_impuestos = new Dictionary<double, double>(); //guarda el Total discriminado de cada IVA
            try
            {
                EventoEstado("Instanciando documento en el Controlador...");
                impresora_epson.AbrirDocumento(tipo_comprobante);
            }
            catch (Exception exc)
            {
                throw new Exception("Error al abrir el documento en el Controlador con " +
                    "EpsonImpresoraFiscalRG3561->AbrirDocumento, detalle: " + Environment.NewLine + Environment.NewLine + Utils.ArmarTextoDeExcepcion(exc));
            }

            // Running item number starting at 1, used only in the status text.
            short datos_item = 0; //Secuencial de items
            foreach (DocumentoItem item in documento.Items)
            {
                datos_item += 1;

                EpsonImpresoraFiscalRG3561.CondicionesIVA condicion_iva = EpsonImpresoraFiscalRG3561.CondicionesIVA.Ninguno;

                string descripcion = string.Empty;
                string item_descripcion = item.Descripcion;
                if (!String.IsNullOrEmpty(item.Descripcion))
                {
                    // Default item code: the description's first character followed by its length,
                    // so "Tornillo" gives "T8". A non-empty item.Codigo replaces it below.
                    descripcion = item.Descripcion[0].ToString() + item.Descripcion.Length.ToString();
                }
                decimal precio_unitario = item.Precio_unitario; //para luego deducir proximo precio
                decimal alicoutaiva = item.IVA;

                // Only 0, 10.5 and 21 are mapped. Any other rate keeps the Ninguno default.
                if (alicoutaiva == 0)
                    condicion_iva = EpsonImpresoraFiscalRG3561.CondicionesIVA.IVA_Exento;
                else
                {
                    if (alicoutaiva == 10.5m)
                        condicion_iva = EpsonImpresoraFiscalRG3561.CondicionesIVA.IVA_10_5;
                    else if (alicoutaiva == 21)
                        condicion_iva = EpsonImpresoraFiscalRG3561.CondicionesIVA.IVA_21;
                }

                if (!String.IsNullOrEmpty(item.Codigo))
                {
                    descripcion = item.Codigo;
                }

                // With Imprime_unidad on and a unit present, the printed text is prefixed with the
                // unit, for example "[KG] - Harina". The item code is unaffected.
                if (punto_de_venta.Imprime_unidad)
                {
                    if (!String.IsNullOrEmpty(item.Unidad_medida))
                    {
                        item_descripcion = "[" + item.Unidad_medida + "]" + " - " + item.Descripcion;
                    }
                }

                try
                {
                    EventoEstado("Pasando detalle del item en el Controlador: " + datos_item + " - " + item.Descripcion);
                    // Each item is sent with its quantity and unit price as doubles and its mapped
                    // VAT condition, with no internal tax, a code of type internal, and unit of
                    // measure UNIDAD.
                    impresora_epson.ImprimirItem(EpsonImpresoraFiscalRG3561.ModificadorItem.AGREGA_ITEM, item_descripcion, Convert.ToDouble(item.Cantidad), Convert.ToDouble(precio_unitario), condicion_iva, EpsonImpresoraFiscalRG3561.ModosDeImpuestosInternos.PORCENTUAL, 0, EpsonImpresoraFiscalRG3561.TipoCodigoItem.CODIGO_INTERNO, descripcion, "", EpsonImpresoraFiscalRG3561.UnidadesMedida.UNIDAD);
                }
                catch (Exception exc)
                {
                    string[] detalle_error = { "Error al pasar el detalle del item en el Controlador con EpsonImpresoraFiscalRG3561->ImprimirItem, ",
                        item_descripcion,
                        " --Detalle: ",
                        Environment.NewLine,
                        Environment.NewLine,
                        Utils.ArmarTextoDeExcepcion(exc) };
                    throw new Exception(String.Concat(detalle_error));
                }

                // Discount lines follow their item. This block is entered when either the item or
                // the whole document has a non-zero discount.
                if (item.Descuento != 0 || documento.Descuento != 0) //si el item tiene descuento le meto un descuento en linea siguente...
                {
                    decimal descuento_en_unidades = 0;
                    if (item.Descuento != 0)
                    {
                        // Item discount as an amount: percentage × quantity × unit price / 100,
                        // rounded to Decimales_n. For example, 10% on 3 × 200 gives 60. It is
                        // printed as a discount line with quantity 0, price 60, the item's VAT
                        // condition and the code "DESCUENTO".
                        descuento_en_unidades = Utils.redondear(((item.Descuento * (item.Cantidad * precio_unitario)) / 100), Configuracion.Parametros.Decimales_n); //este descuento es sobre la cantidad de unidades por precio
                        impresora_epson.ImprimirItem(EpsonImpresoraFiscalRG3561.ModificadorItem.AGREGA_ITEM_DESCUENTO, item_descripcion, 0, Convert.ToDouble(descuento_en_unidades), condicion_iva, EpsonImpresoraFiscalRG3561.ModosDeImpuestosInternos.PORCENTUAL, 0, EpsonImpresoraFiscalRG3561.TipoCodigoItem.CODIGO_INTERNO, "DESCUENTO", "", EpsonImpresoraFiscalRG3561.UnidadesMedida.UNIDAD);
                    }
                    if (documento.Descuento != 0)
                    {
                        // The document discount is first turned into a percentage of Subtotal
                        // rounded to Decimales_p, then applied to the line amount net of the item
                        // discount and rounded to Decimales_n. For example, 50 off a subtotal of
                        // 1000 gives 5%, and (600 − 60) × 5 / 100 = 27. A zero Subtotal with a
                        // non-zero discount throws DivideByZeroException.
                        decimal descuento_cantidad_unidad_doc = Utils.redondear((Utils.redondear((documento.Descuento * 100) / documento.Subtotal, Configuracion.Parametros.Decimales_p) * ((item.Cantidad * precio_unitario) - descuento_en_unidades)) / 100, Configuracion.Parametros.Decimales_n); //parte del descuento del documento que corresponde al item
                        // The first time a rate is seen it is added with 0, so the following line
                        // can always add to an existing entry.
                        if (!dic_impuestos.ContainsKey(Convert.ToDouble(item.IVA)))
                        {
                            dic_impuestos.Add(Convert.ToDouble(item.IVA), 0);
                        }
                        dic_impuestos[Convert.ToDouble(item.IVA)] = dic_impuestos[Convert.ToDouble(item.IVA)] + Convert.ToDouble(descuento_cantidad_unidad_doc);
                    }
                }
            }
        }

        private void EventoEstado(string estado)
        {
            // Handlers run synchronously on the calling thread, so the constructor's worker thread
            // raises Conectar's messages. With no subscribers nothing happens.
            evento_nuevo_estado?.Invoke(estado);
        }

        private void GrabarLogImpresora(string log, bool salto_de_linea_al_comienzo = false)
        {
            // Writes only when graba_log was enabled by the constructor, always at level 1 under
            // the EPSON_NT sender.
            if (graba_log)
                Configuracion.GrabarLog(log, Configuracion.SenderLog.EPSON_NT,
                    1, salto_de_linea_al_comienzo, null);
        }

        /// <summary>
        /// Maps the document type to the printer's grouped receipt code, which covers letters A, B,
        /// C and M at once.
        /// </summary>
        private EpsonImpresoraFiscalRG3561.TiposComprobanteAgrupados ObtenerTipoComprobantePorDeltaTipoDocumLetra(Documento.TipoDocum tipo_docum, string letra)
        {
            // Document types not listed return NO_DEFINIDO, which is then passed to AbrirDocumento
            // as is.
            EpsonImpresoraFiscalRG3561.TiposComprobanteAgrupados tipocomprob = EpsonImpresoraFiscalRG3561.TiposComprobanteAgrupados.NO_DEFINIDO;
            switch (tipo_docum)
            {
                case Documento.TipoDocum.Factura:
                    tipocomprob = EpsonImpresoraFiscalRG3561.TiposComprobanteAgrupados.TIQUE_FACTURA_ABCM;
                    break;
                case Documento.TipoDocum.NotaCredito:
                    tipocomprob = EpsonImpresoraFiscalRG3561.TiposComprobanteAgrupados.TIQUE_NOTA_CREDITO_ABCM;
                    break;
                case Documento.TipoDocum.NotaDebito:
                    tipocomprob = EpsonImpresoraFiscalRG3561.TiposComprobanteAgrupados.TIQUE_NOTA_DEBITO_ABCM;
                    break;
                // The grouped codes have none for delivery notes, so they stay NO_DEFINIDO.
                case Documento.TipoDocum.Remito:
                    tipocomprob = EpsonImpresoraFiscalRG3561.TiposComprobanteAgrupados.NO_DEFINIDO;
                    break;
            }

            return tipocomprob;
        }
    }
}
