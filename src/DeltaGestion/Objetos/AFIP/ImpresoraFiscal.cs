/*
 * Routes fiscal printer operations for one point of sale to the driver that matches its printer
 * id. HasarNT handles ControladoraFiscalHasar, HasarVT handles ImpresoraFiscalHasar and EpsonNT
 * handles ImpresoraFiscalEpson; any other id makes the call throw. Each public operation method
 * first runs VerificarPuntoVenta, then builds a new driver for that call only, passing on
 * cancelar_log_tecnico, cancelar_pendientes and, in most calls, dependencias_listas. HasarVT and
 * EpsonNT drivers are always disconnected in a finally block. Driver status text reaches
 * NuevoEstado subscribers through Impresora_NuevoEstado, DocumentoProcesado fires after a document
 * is recorded, and TareaFinalizada fires with the stored sender when closing, audit, reprint,
 * weekly report and logo tasks end, whether they succeeded or not.
 */
using DeltaGestion.Negocio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace DeltaGestion.Objetos.AFIP
{
    #region Delegados
    #endregion

    /// <summary>
    /// Esta clase se crea para generalizar los comandos aceptados por las diferentes impresoras, en este momento solo se incluyen las soportadas por el Framework 31 de AFIP, en donde la más completa en dicho sentido es Hasar, y de ahi se extraen los comandos genericos para todas las impresoras
    /// </summary>
    internal sealed class ImpresoraFiscal
    {
        #region Campos privados

        /// <summary>
        /// Backing field for DocumentoProcesado. It is invoked directly with the recorded Documento
        /// once a driver's GrabarDocumento has returned without throwing.
        /// </summary>
        private DelegadoDocumento eventoDocumentoProcesado;
        public delegate void DelegadoDocumento(Documento documento);

        /// <summary>
        /// Backing field for NuevoEstado. Only Impresora_NuevoEstado invokes it, passing on the
        /// status text that a driver reports while it works.
        /// </summary>
        private DelegadoNuevoEstado eventoNuevoEstado;
        public delegate void DelegadoNuevoEstado(string estado);

        /// <summary>
        /// Backing field for TareaFinalizada. It is raised from finally blocks, so subscribers hear
        /// that a task ended even when the task threw.
        /// </summary>
        private DelegadoTareaFinalizada eventoTareaFinalizada;
        public delegate void DelegadoTareaFinalizada(object sender);

        /// <summary>
        /// The point of sale whose printer id, host, port, number and emission type steer every
        /// call. It is set once in the constructor and never replaced, so one instance always talks
        /// to the same printer.
        /// </summary>
        private PuntoVenta punto_de_venta;
        /// <summary>
        /// Set to true by the constructor only for ControladoraFiscalHasar points of sale,
        /// otherwise left false. Most driver constructions receive it as their dependencias_listas
        /// argument.
        /// </summary>
        public bool dependencias_listas = false;
        /// <summary>
        /// Argument handed to TareaFinalizada. While it is null, the event is never raised, even if
        /// handlers are attached.
        /// </summary>
        public object sender;
        /// <summary>
        /// These two flags are stored once by the constructor and handed unchanged to every driver
        /// this class builds.
        /// </summary>
        private bool cancelar_log_tecnico;
        private bool cancelar_pendientes;

        /// <summary>Model name of the point of sale's printer, its host address and its port.</summary>
        public string Nombre
        {
            get
            {
                // TryGetValue looks up the printer id in the configured model table. An id that is
                // missing from the table yields an empty string instead of an exception.
                string nombre;
                return Configuracion.ImpresorasFiscales_AR.TryGetValue(punto_de_venta.Id_impresora_fiscal, out nombre) ? nombre : string.Empty;
            }
        }
        /// <summary>
        /// Host and port are read from the point of sale on each access, not cached, so they
        /// reflect the current values of that object.
        /// </summary>
        public string Direccion { get { return punto_de_venta.Host_ip; } }
        public int NumeroPuerto { get { return punto_de_venta.Host_puerto; } }
        /// <summary>Number of the point of sale the printer serves.</summary>
        public short NroPventa { get { return punto_de_venta.Numero; } }

        /// <summary>Id of the Hasar 2nd generation printer (HasarNT), the model with the electronic weekly report.</summary>
        public const short HASAR_2G_ELECTRONICA = DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id;

        #endregion Campos privados

        #region Constructores

        /// <summary>
        /// The pventa null check runs after the field is assigned, so a null point of sale still
        /// throws before any printer is probed. The field cancelar_pendientes is cleared first
        /// and then set from the parameter a few lines below.
        /// </summary>
        public ImpresoraFiscal(PuntoVenta pventa, object sender = null, bool cancelar_log_tecnico = false, bool cancelar_pendientes = true)
        {
            // Both state fields are reset before anything can throw, so a half-built instance
            // never carries values from the parameters.
            dependencias_listas = false;
            this.cancelar_pendientes = false;
            punto_de_venta = pventa;
            // A null sender leaves the field at its default null, which later stops
            // TareaFinalizada from being raised.
            if (sender != null) this.sender = sender;
            if (pventa == null) throw new Exception("El punto de venta que intenta utilizar es null!");
            this.cancelar_log_tecnico = cancelar_log_tecnico;
            this.cancelar_pendientes = cancelar_pendientes;

            // Only ControladoraFiscalHasar points of sale probe the Hasar library here. Every
            // other model finishes construction without any contact with a printer.
            if (pventa.Id_impresora_fiscal == DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id)
            {
                // The flag is set before the probe. It therefore stays true whenever this
                // constructor returns, including when the assistant path below finishes without
                // throwing.
                dependencias_listas = true;
                try
                {
                    Configuracion.LowLevelLog("Procesamiento de Hasar desde DeltaGestion\n", true);
                    // Building a HasarVT forces the Hasar library to load. The instance is then
                    // discarded. cancelar_pendientes is passed as true here no matter what the
                    // constructor parameter says.
                    var ignorame = new HasarVT(punto_de_venta, cancelar_pendientes: true);
                    dependencias_listas = true;
                    Configuracion.LowLevelLog("Procesamiento de Hasar desde DeltaGestion\nHasarVT ha salido.\n", true);
                }
                catch (Exception error)
                {
                    // Every probe failure is written to the low-level log before its message is
                    // classified. Messages that match neither of the two patterns below are
                    // rethrown as they came.
                    Configuracion.LowLevelLog(@"Intento de vencimiento del dll de HasarVT.
Contanido del error:
" + error.Message, true);

                    // A wrong-file-format error is recognised in both English and Spanish wording.
                    // The user then sees a Yes/No dialog: Yes launches the assistant, No throws a
                    // fixed message.
                    if (error.Message.Contains("File format is wrong") || error.Message.Contains("Formato de archivo incorrecto"))
                    {
                        Exception mirame = new Exception("Hay que buscar el archivo HasarLibreriaFiscal3561.dll de los PSD que Trae y va en la carpeta de instalacion la instalacion para que funcione al triple del costalazo.");
                        mirame.Source = Configuracion.NameSpace;
                        if (System.Windows.Forms.MessageBox.Show(mirame.Message + Environment.NewLine + Environment.NewLine + "¿Quieres iniciar el asistente para seleccionar otra comanda?",
                            "Error",
                             System.Windows.Forms.MessageBoxButtons.YesNo,
                              System.Windows.Forms.MessageBoxIcon.Error) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // When IniciarAsistente returns false, the thrown message names the
                            // assistant executable so the user can run it by hand. When it returns
                            // true, construction continues and the instance is returned.
                            if (!Utils.IniciarAsistente(Configuracion.NameSpace, Program.NOMBRE_EJECUTABLE_ASISTENTE))
                                throw new Exception("Seleccione la comanda \"Punto de venta NO FISCAL\" manualmente ejecutando \"" + Program.NOMBRE_EJECUTABLE_ASISTENTE + "\" en el directorio de instalación.");
                        }
                        else
                        {
                            throw new Exception("Instala el wincha hasta que te salga bien.");
                        }
                    }
                    else if (error.Message.Contains("Unable to load DLL 'HasarLibreriaFiscal3561.dll': First-chance exception at") || error.Message.Contains("HasarLibreriaFiscal3561.dll"))
                    {
                        // Any other message that names the HasarLibreriaFiscal3561.dll file gets
                        // the same Yes/No dialog, with a message about the reference's Copy Local
                        // setting, and the same assistant handling.
                        Exception mirame = new Exception("Configuracion Broken. Revisa la referencia HasarLibreriaFiscal3561.dll en Deltagestión y en DeltaImpresionesFiscales para que diga Copy Local true.");
                        mirame.Source = Configuracion.NameSpace;
                        if (System.Windows.Forms.MessageBox.Show(mirame.Message + Environment.NewLine + Environment.NewLine + "¿Quieres iniciar el asistente para seleccionar otra comanda?",
                            "Error",
                             System.Windows.Forms.MessageBoxButtons.YesNo,
                              System.Windows.Forms.MessageBoxIcon.Error) == System.Windows.Forms.DialogResult.Yes)
                        {
                            if (!Utils.IniciarAsistente(Configuracion.NameSpace, Program.NOMBRE_EJECUTABLE_ASISTENTE))
                                throw new Exception("Seleccione la comanda \"Punto de venta NO FISCAL\" manualmente ejecutando \"" + Program.NOMBRE_EJECUTABLE_ASISTENTE + "\" en el directorio de instalación.");
                        }
                        else
                        {
                            throw new Exception("Configuracion borken: Error truculento, quizas los DLL de Hasar estan mal.");
                        }
                    }
                    else
                        throw error;
                }
            }
        }

        #endregion Constructores

        #region Eventos y Delegados

        /// <summary>
        /// Add and remove swap the delegate field through Interlocked.CompareExchange in a loop.
        /// The combined or reduced delegate is stored only if the field still holds the value that
        /// was read. Otherwise the loop retries from the value another thread just wrote, so no
        /// concurrent subscription is lost.
        /// </summary>
        public event DelegadoDocumento DocumentoProcesado
        {
            add
            {
                DelegadoDocumento handler_prev = this.eventoDocumentoProcesado;
                DelegadoDocumento handler_actual;
                do
                {
                    handler_actual = handler_prev;
                    DelegadoDocumento handler_new = (DelegadoDocumento)System.Delegate.Combine(handler_actual, value);
                    // Example: thread A reads handler X while thread B stores X+B first. A's
                    // CompareExchange then returns X+B, which differs from X, so A loops and
                    // combines its handler onto X+B.
                    handler_prev = System.Threading.Interlocked.CompareExchange(ref this.eventoDocumentoProcesado, handler_new, handler_actual);
                }
                while (handler_prev != handler_actual);
            }
            remove
            {
                DelegadoDocumento handler_prev = this.eventoDocumentoProcesado;
                DelegadoDocumento handler_actual;
                do
                {
                    handler_actual = handler_prev;
                    // Delegate.Remove returns the list unchanged when the handler is not in it.
                    // Removing an unknown handler therefore ends after one pass with the same list
                    // stored.
                    DelegadoDocumento handler_new = (DelegadoDocumento)System.Delegate.Remove(handler_actual, value);
                    handler_prev = System.Threading.Interlocked.CompareExchange(ref this.eventoDocumentoProcesado, handler_new, handler_actual);
                }
                while (handler_prev != handler_actual);
            }
        }

        /// <summary>
        /// Same compare-and-swap loop as DocumentoProcesado, applied to the status event field.
        /// </summary>
        public event DelegadoNuevoEstado NuevoEstado
        {
            add
            {
                DelegadoNuevoEstado handler_prev = this.eventoNuevoEstado;
                DelegadoNuevoEstado handler_actual;
                do
                {
                    handler_actual = handler_prev;
                    DelegadoNuevoEstado handler_new = (DelegadoNuevoEstado)System.Delegate.Combine(handler_actual, value);
                    handler_prev = System.Threading.Interlocked.CompareExchange(ref this.eventoNuevoEstado, handler_new, handler_actual);
                }
                while (handler_prev != handler_actual);
            }
            remove
            {
                DelegadoNuevoEstado handler_prev = this.eventoNuevoEstado;
                DelegadoNuevoEstado handler_actual;
                do
                {
                    handler_actual = handler_prev;
                    DelegadoNuevoEstado handler_new = (DelegadoNuevoEstado)System.Delegate.Remove(handler_actual, value);
                    handler_prev = System.Threading.Interlocked.CompareExchange(ref this.eventoNuevoEstado, handler_new, handler_actual);
                }
                while (handler_prev != handler_actual);
            }
        }

        /// <summary>
        /// Same compare-and-swap loop, applied to the task-finished event field.
        /// </summary>
        public event DelegadoTareaFinalizada TareaFinalizada
        {
            add
            {
                DelegadoTareaFinalizada handler_prev = this.eventoTareaFinalizada;
                DelegadoTareaFinalizada handler_actual;
                do
                {
                    handler_actual = handler_prev;
                    DelegadoTareaFinalizada handler_new = (DelegadoTareaFinalizada)System.Delegate.Combine(handler_actual, value);
                    handler_prev = System.Threading.Interlocked.CompareExchange(ref this.eventoTareaFinalizada, handler_new, handler_actual);
                }
                while (handler_prev != handler_actual);
            }
            remove
            {
                DelegadoTareaFinalizada handler_prev = this.eventoTareaFinalizada;
                DelegadoTareaFinalizada handler_actual;
                do
                {
                    handler_actual = handler_prev;
                    DelegadoTareaFinalizada handler_new = (DelegadoTareaFinalizada)System.Delegate.Remove(handler_actual, value);
                    handler_prev = System.Threading.Interlocked.CompareExchange(ref this.eventoTareaFinalizada, handler_new, handler_actual);
                }
                while (handler_prev != handler_actual);
            }
        }

        #endregion Eventos y Delegados

        #region Metodos Publicos

        /// <summary>
        /// Prints a document through one of the two Hasar models. A point of sale with an Epson or
        /// any other printer id reaches the default branch and throws, because this switch has no
        /// Epson case.
        /// </summary>
        public void GrabarDocumento(Documento documento)
        {
            VerificarPuntoVenta();

            // Si me llega un Documento sin items, lo hago cargar
            if (documento.Items == null || documento.Items.Count < 1)
            {
                // The document is reloaded by Id with CARGAR_ITEMS. The reloaded instance replaces
                // only the local reference: the driver prints it and DocumentoProcesado receives
                // it, while the caller's object is left as it was.
                documento = DocumentoNegocio.CargarDocumento(new Documento
                    {
                        Id = documento.Id
                    },
                    DocumentoNegocio.Cargar.CARGAR_ITEMS
                    );
            }

            switch (punto_de_venta.Id_impresora_fiscal)
            {
                case DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id:
                    // The NT driver receives Impresora_NuevoEstado at construction, so its status
                    // messages flow to NuevoEstado while it prints. The handler is detached once
                    // printing returns.
                    HasarNT controladora = new HasarNT(punto_de_venta, this.Impresora_NuevoEstado, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                    controladora.GrabarDocumento(documento);
                    controladora.NuevoEstado -= this.Impresora_NuevoEstado;
                    if (eventoDocumentoProcesado != null)
                    {
                        // Reached only when the driver's GrabarDocumento returned. An exception
                        // leaves the switch before this line, so subscribers are not told about a
                        // failed print.
                        this.eventoDocumentoProcesado(documento);
                    }
                    break;

                case DEF.Impresoras_Fiscales.ImpresoraFiscalHasar.Id:
                    HasarVT hasarVT = null;
                    try
                    {
                        // Named arguments pass the status callback and the stored flags to the VT
                        // driver. Its remaining parameters keep their defaults.
                        hasarVT = new HasarVT(punto_de_venta, Impresora_NuevoEstado, cancelar_log_tecnico: cancelar_log_tecnico, cancelar_pendientes: cancelar_pendientes, dependencias_listas: this.dependencias_listas);
                        hasarVT.GrabarDocumento(documento);
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (hasarVT != null)
                        {
                            // Runs in finally, so the VT connection is closed and the status
                            // handler detached even when printing threw.
                            hasarVT.Desconectar();
                            hasarVT.NuevoEstado -= this.Impresora_NuevoEstado;
                        }
                    }
                    if (eventoDocumentoProcesado != null)
                    {
                        this.eventoDocumentoProcesado(documento);
                    }
                    break;

                default:
                    this.LanzarExcepcionModeloNoSoportado();
                    break;
            }
        }

        /// <summary>
        /// Cancels the printer's current job. Every driver here is built with a null status
        /// callback, so no NuevoEstado messages are sent, and TareaFinalizada is not raised.
        /// </summary>
        public void CancelarImpresion()
        {
            VerificarPuntoVenta();
            switch (punto_de_venta.Id_impresora_fiscal)
            {
                case DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id:
                    var controladora = new HasarNT(punto_de_venta, null, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                    controladora.CancelarImpresion();
                    break;

                case DEF.Impresoras_Fiscales.ImpresoraFiscalHasar.Id:
                    HasarVT hasarVT = null;
                    try
                    {
                        hasarVT = new HasarVT(punto_de_venta, null, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                        hasarVT.CancelarImpresion();
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (hasarVT != null)
                        {
                            hasarVT.Desconectar();
                        }
                    }
                    break;

                case DEF.Impresoras_Fiscales.ImpresoraFiscalEpson.Id:
                    EpsonNT epson = null;
                    try
                    {
                        epson = new EpsonNT(punto_de_venta, null, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                        epson.CancelarImpresion();
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (epson != null)
                        {
                            epson.Desconectar();
                        }
                    }
                    break;

                default:
                    this.LanzarExcepcionModeloNoSoportado();
                    break;
            }
        }

        /// <summary>
        /// Asks the printer for the last number it printed for the given document type and letter.
        /// Only the HasarVT driver receives punto_venta_numero; the other two drivers are queried
        /// without it.
        /// </summary>
        public int ObtenerUltimoImpreso(Documento.TipoDocum tipoDocum, string letra, short punto_venta_numero = 0)
        {
            VerificarPuntoVenta();
            // The default branch throws, so every value this method returns comes from one of the
            // three drivers.
            int ultimo = 0;
            switch (punto_de_venta.Id_impresora_fiscal)
            {
                case DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id:
                    var controladora = new HasarNT(punto_de_venta, null, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                    ultimo = controladora.ConsultarImpreso(tipoDocum, letra);
                    break;

                case DEF.Impresoras_Fiscales.ImpresoraFiscalHasar.Id:
                    HasarVT hasarVT = null;
                    try
                    {
                        hasarVT = new HasarVT(punto_de_venta, null, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                        ultimo = hasarVT.ConsultarImpreso(tipoDocum, letra, punto_venta_numero);
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (hasarVT != null)
                        {
                            hasarVT.Desconectar();
                        }
                    }
                    break;

                case DEF.Impresoras_Fiscales.ImpresoraFiscalEpson.Id:
                    EpsonNT epson = null;
                    try
                    {
                        epson = new EpsonNT(punto_de_venta, null, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                        ultimo = epson.ConsultarImpreso(tipoDocum, letra);
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (epson != null)
                        {
                            epson.Desconectar();
                        }
                    }
                    break;

                default:
                    this.LanzarExcepcionModeloNoSoportado();
                    break;
            }

            return ultimo;
        }

        /// <summary>
        /// Uploads the logo, and only to ControladoraFiscalHasar printers. The return inside try
        /// still runs the finally block, so TareaFinalizada fires before the method exits. Any
        /// other id falls out of the switch to the throw below.
        /// </summary>
        public void CargarLogo()
        {
            VerificarPuntoVenta();
            switch (punto_de_venta.Id_impresora_fiscal)
            {
                case DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id:
                    try
                    {
                        // This construction, like the ones in ObtenerFechaImpresora, leaves out
                        // the dependencias_listas argument.
                        var controladora = new HasarNT(punto_de_venta, this.Impresora_NuevoEstado, false, false, cancelar_log_tecnico, cancelar_pendientes);
                        controladora.CargarLogo();
                        return;
                    }
                    catch (Exception error)
                    {
                        // The new exception carries the text built by ToStringCompleto and keeps
                        // the original exception as InnerException.
                        throw new Exception(error.ToStringCompleto("", ""), error);
                    }
                    finally
                    {
                        if (this.eventoTareaFinalizada != null && sender != null)
                        {
                            this.eventoTareaFinalizada(sender);
                        }
                    }
            }
            this.LanzarExcepcionModeloNoSoportado();
        }

        /// <summary>
        /// Reads the printer's clock. The result starts at DateTime.MinValue and is overwritten by
        /// each supported driver; the default branch throws before returning.
        /// </summary>
        public DateTime ObtenerFechaImpresora()
        {
            DateTime fecha = DateTime.MinValue;
            VerificarPuntoVenta();
            switch (punto_de_venta.Id_impresora_fiscal)
            {
                case DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id:
                    var controladora = new HasarNT(punto_de_venta, null, false, false, cancelar_log_tecnico, cancelar_pendientes);
                    fecha = controladora.ObtenerFechaImpresora();
                    break;

                case DEF.Impresoras_Fiscales.ImpresoraFiscalHasar.Id:
                    HasarVT hasarVT = null;
                    try
                    {
                        Configuracion.LowLevelLog("Hasar OptenerFechaImpresora VT ObtenerImpresoraIPPermiso\n");
                        hasarVT = new HasarVT(punto_de_venta, null, false, false, cancelar_log_tecnico, cancelar_pendientes);
                        fecha = hasarVT.ObtenerFechaImpresora();
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (hasarVT != null)
                        {
                            hasarVT.Desconectar();
                        }
                    }
                    break;

                case DEF.Impresoras_Fiscales.ImpresoraFiscalEpson.Id:
                    EpsonNT epson = null;
                    try
                    {
                        Configuracion.LowLevelLog("Epson ObtenerFechaImpresora NT ObtenerImpresoraIPPermiso\n");
                        epson = new EpsonNT(punto_de_venta, null, false, false, cancelar_log_tecnico, cancelar_pendientes);
                        fecha = epson.ObtenerFechaImpresora();
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (epson != null)
                        {
                            epson.Desconectar();
                        }
                    }
                    break;

                default:
                    this.LanzarExcepcionModeloNoSoportado();
                    break;
            }
            return fecha;
        }

        /// <summary>
        /// Only ControladoraFiscalHasar supports this query. The driver returns the fiscal
        /// documents numbered from impreso_desde to impreso_hasta as an XmlDocument, and
        /// Exportar.CheckDocumentos inspects it before it is read here.
        /// </summary>
        public List<Documento> ObtenerDocumentosFiscales(Documento.TipoDocum tipoDocum, string letra, int impreso_desde, int impreso_hasta)
        {
            VerificarPuntoVenta();
            List<Documento> documentos = new List<Documento>();
            if (punto_de_venta.Id_impresora_fiscal == DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id)
            {
                var controladora = new HasarNT(punto_de_venta, null, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                XmlDocument xmlDocumentosFiscales = controladora.ObtenerDocumentoFiscal(tipoDocum, letra, impreso_desde, impreso_hasta);
                System.Windows.Forms.DialogResult resultOperation;
                resultOperation = Exportar.CheckDocumentos(xmlDocumentosFiscales);
                Documento documento = new Documento(tipoDocum, punto_de_venta, false);
                try
                {
                    // Joins the fecha and hora attributes of the first Documentos/documento node
                    // with a space and parses the result as one date. A missing node or attribute,
                    // or a value that cannot be parsed, is swallowed by the empty catch and leaves
                    // Fecha unchanged.
                    XmlNodeList nodos = xmlDocumentosFiscales.SelectNodes("Documentos/documento");
                    if (nodos.Count > 0)
                    {
                        XmlNode nodo = nodos[0];
                        documento.Fecha = DateTime.Parse(nodo.Attributes["fecha"].Value + " " + nodo.Attributes["hora"].Value);
                    }
                }
                catch
                {
                    // No está el XMLDocument armado como la gente
                }
            }
            else
            {
                // Any printer other than ControladoraFiscalHasar stops here with the
                // unsupported-model exception.
                this.LanzarExcepcionModeloNoSoportado();
            }
            return documentos;
        }

        /// <summary>
        /// Prints an X report on any of the three supported models. Each branch raises
        /// TareaFinalizada from its finally block; the VT and Epson branches also disconnect first.
        /// </summary>
        public void CierreX()
        {
            VerificarPuntoVenta();
            switch (punto_de_venta.Id_impresora_fiscal)
            {
                case DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id:
                    try
                    {
                        // The status callback is passed so progress text from the report reaches
                        // NuevoEstado subscribers.
                        var controladora = new HasarNT(punto_de_venta, this.Impresora_NuevoEstado, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                        controladora.CierreX();
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (this.eventoTareaFinalizada != null && sender != null)
                        {
                            this.eventoTareaFinalizada(sender);
                        }
                    }
                    break;

                case DEF.Impresoras_Fiscales.ImpresoraFiscalHasar.Id:
                    HasarVT hasarVT = null;
                    try
                    {
                        hasarVT = new HasarVT(punto_de_venta, Impresora_NuevoEstado, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                        hasarVT.CierreX();
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (hasarVT != null)
                        {
                            hasarVT.Desconectar();
                        }
                        if (this.eventoTareaFinalizada != null && sender != null)
                        {
                            this.eventoTareaFinalizada(sender);
                        }
                    }
                    break;

                case DEF.Impresoras_Fiscales.ImpresoraFiscalEpson.Id:
                    EpsonNT epson = null;
                    try
                    {
                        epson = new EpsonNT(punto_de_venta, Impresora_NuevoEstado, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                        epson.CierreX();
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (epson != null)
                        {
                            epson.Desconectar();
                        }
                        if (this.eventoTareaFinalizada != null && sender != null)
                        {
                            this.eventoTareaFinalizada(sender);
                        }
                    }
                    break;

                default:
                    this.LanzarExcepcionModeloNoSoportado();
                    break;
            }
        }

        /// <summary>
        /// Prints a Z closing on any of the three supported models, passing true to each driver's
        /// CierreZ. As in CierreX, every branch raises TareaFinalizada in finally, and only the VT
        /// and Epson branches disconnect.
        /// </summary>
        public void CierreZ()
        {
            VerificarPuntoVenta();
            switch (punto_de_venta.Id_impresora_fiscal)
            {
                case DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id:
                    try
                    {
                        var controladora = new HasarNT(punto_de_venta, this.Impresora_NuevoEstado, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                        controladora.CierreZ(true);
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (this.eventoTareaFinalizada != null && sender != null)
                        {
                            this.eventoTareaFinalizada(sender);
                        }
                    }
                    break;

                case DEF.Impresoras_Fiscales.ImpresoraFiscalHasar.Id:
                    HasarVT hasarVT = null;
                    try
                    {
                        hasarVT = new HasarVT(punto_de_venta, Impresora_NuevoEstado, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                        hasarVT.CierreZ(true);
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (hasarVT != null)
                        {
                            // The disconnect comes before the event, so TareaFinalizada
                            // subscribers run after the VT connection is already closed.
                            hasarVT.Desconectar();
                        }
                        if (this.eventoTareaFinalizada != null && sender != null)
                        {
                            this.eventoTareaFinalizada(sender);
                        }
                    }
                    break;

                case DEF.Impresoras_Fiscales.ImpresoraFiscalEpson.Id:
                    EpsonNT epson = null;
                    try
                    {
                        epson = new EpsonNT(punto_de_venta, Impresora_NuevoEstado, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                        epson.CierreZ(true);
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (epson != null)
                        {
                            epson.Desconectar();
                        }
                        if (this.eventoTareaFinalizada != null && sender != null)
                        {
                            this.eventoTareaFinalizada(sender);
                        }
                    }
                    break;
                default:
                    this.LanzarExcepcionModeloNoSoportado();
                    break;
            }
        }

        /// <summary>
        /// Método que imprime el informe de la auditoria en cinta zeta
        /// </summary>
        /// <param name="numero">
        /// Reporta los datos correspondientes a ese número de cierre Z entre 0000 y 9999 según la impresora
        /// </param>
        public void InformeAuditoriaZeta(int numero)
        {
            // Only ControladoraFiscalHasar is supported. numero is passed as both the first and
            // the last closing of the range, so a call with 42 asks for closings 42 to 42, a
            // single Z report.
            VerificarPuntoVenta();
            if (punto_de_venta.Id_impresora_fiscal == DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id)
            {
                try
                {
                    var controladora = new HasarNT(punto_de_venta, this.Impresora_NuevoEstado, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                    controladora.InformeAuditoriaZeta(numero, numero);
                }
                catch (Exception error)
                {
                    throw error;
                }
                finally
                {
                    if (this.eventoTareaFinalizada != null && sender != null)
                    {
                        this.eventoTareaFinalizada(sender);
                    }
                }
                // The return skips the unsupported-model throw, which is reached only by points of
                // sale with other printer ids.
                return;
            }
            this.LanzarExcepcionModeloNoSoportado();
        }

        /// <summary>
        /// Método que pide a la impresora fiscal que vuelva a enviar (en formato impresora fiscal) los ticket que estaban en el buffer
        /// </summary>
        public void PedirReimpresion()
        {
            // Supported on the two Hasar models only. An Epson point of sale reaches the default
            // branch and throws.
            VerificarPuntoVenta();
            switch (punto_de_venta.Id_impresora_fiscal)
            {
                case DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id:
                    try
                    {
                        var controladora = new HasarNT(punto_de_venta, this.Impresora_NuevoEstado, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                        controladora.PedirReimpresion();
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (this.eventoTareaFinalizada != null && sender != null)
                        {
                            this.eventoTareaFinalizada(sender);
                        }
                    }
                    break;

                case DEF.Impresoras_Fiscales.ImpresoraFiscalHasar.Id:
                    HasarVT hasarVT = null;
                    try
                    {
                        hasarVT = new HasarVT(punto_de_venta, Impresora_NuevoEstado, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);
                        hasarVT.PedirReimpresion();
                    }
                    catch (Exception error)
                    {
                        throw error;
                    }
                    finally
                    {
                        if (hasarVT != null)
                        {
                            hasarVT.Desconectar();
                        }
                        if (this.eventoTareaFinalizada != null && sender != null)
                        {
                            this.eventoTareaFinalizada(sender);
                        }
                    }
                    break;

                default:
                    this.LanzarExcepcionModeloNoSoportado();
                    break;
            }
        }

        /// <summary>
        /// Método que devuelve el reporte de la salida que se prepara para la AFIP semanalmente
        /// </summary>
        /// <param name="desde">Fecha de principio del período</param>
        /// <param name="hasta">Fecha del final del período</param>
        /// <param name="ruta_exportacion">Carpeta en la que se quiere exportar</param>
        public void ObtenerReporteSemanal(DateTime desde, DateTime hasta, string ruta_exportacion)
        {
            // Only ControladoraFiscalHasar is supported. On success, the point of sale's
            // Ultimo_informe_semanal is set to Configuracion.FechaActual and saved through
            // PuntoVentaNegocio. A failure leaves that date as it was.
            VerificarPuntoVenta();

            if (punto_de_venta.Id_impresora_fiscal == DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id)
            {
                try
                {
                    var controladora = new HasarNT(punto_de_venta, this.Impresora_NuevoEstado, false, false, cancelar_log_tecnico, cancelar_pendientes, this.dependencias_listas);

                    controladora.ObtenerReporteSemanal(desde, hasta, ruta_exportacion);

                    // The date is written only after the driver returned, so a failed export never
                    // updates when the last weekly report was taken.
                    punto_de_venta.Ultimo_informe_semanal = Configuracion.FechaActual;
                    PuntoVentaNegocio.ActualizarUltimoInformeSemanal(punto_de_venta);
                }
                catch (Exception error)
                {
                    string texto_error = string.Concat("Error en ObtenerInformeSemanal4(). ", error.Message);
                    // Every failure is logged under IMPRESORAS_FISCALES before it is rethrown or
                    // replaced.
                    Configuracion.GrabarLog(texto_error, Configuracion.SenderLog.IMPRESORAS_FISCALES);
                    if (error.Message.Contains("/AppError/0177")) // El código 0177 hace referencia al error por la impresora, no se va a loggear en BaseDeDatos
                    {
                        if (error.Message.Contains("/AppError"))
                        {
                            // The replacement message has five parts: a fixed text, desde, a dash,
                            // hasta and a period, with both dates formatted by
                            // FormatFechaHoraSinGuiones. The original exception is not attached to
                            // it.
                            string[] mensaje = new string[5];
                            mensaje[0] = "El error es de impresora por lo tanto no se reporta en BD. Error informe semanal ";
                            mensaje[1] = desde.FormatFechaHoraSinGuiones();
                            mensaje[2] = " - ";
                            mensaje[3] = hasta.FormatFechaHoraSinGuiones();
                            mensaje[4] = ".";
                            throw new Exception(string.Concat(mensaje));
                        }
                    }
                    // Errors without the 0177 marker are rethrown as they are.
                    throw error;
                }
                finally
                {
                    // TareaFinalizada fires after the log entry and before the exception leaves
                    // the method.
                    if (this.eventoTareaFinalizada != null && sender != null)
                    {
                        this.eventoTareaFinalizada(sender);
                    }
                }
                return;
            }
            this.LanzarExcepcionModeloNoSoportado();
        }

        /// <summary>
        /// Thread entry points of the point-of-sale menu. The task runs on its own thread, so a
        /// failure is logged and shown here instead of escaping the thread.
        /// </summary>
        public void pedirCierreX()
        {
            // The method group is passed as the task, so the check and driver work happen inside
            // EjecutarTarea's try block.
            EjecutarTarea(CierreX, "Cierre X");
        }

        public void pedirCierreZ()
        {
            EjecutarTarea(CierreZ, "Cierre Z");
        }

        public void imprimirInformeAuditoriaZ(int numero)
        {
            // The lambda captures numero, so the audit runs with the value given to this call.
            EjecutarTarea(() => InformeAuditoriaZeta(numero), "Informe de auditoría Z");
        }

        /// <summary>
        /// Runs the task and catches every exception. The message is logged with the title as
        /// prefix (for example "Cierre Z: " followed by the error text) and shown in an error
        /// dialog. Nothing is rethrown, so the caller receives no sign of failure other than the
        /// log and the dialog.
        /// </summary>
        private void EjecutarTarea(Action tarea, string titulo)
        {
            try
            {
                tarea();
            }
            catch (Exception error)
            {
                Configuracion.GrabarLog(titulo + ": " + error.Message, Configuracion.SenderLog.IMPRESORAS_FISCALES);
                System.Windows.Forms.MessageBox.Show(error.Message, titulo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #endregion Metodos Publicos

        #region Metodos Privados

        /// <summary>
        /// Each public operation calls this before building a driver. The point of sale must exist
        /// and its Tipo_emision must equal the Tipo_AFIP id; any other emission type stops the
        /// operation before the printer is contacted.
        /// </summary>
        private void VerificarPuntoVenta()
        {
            if (this.punto_de_venta == null)
            {
                throw new Exception("El punto de venta que intenta utilizar es null!");
            }
            if (this.punto_de_venta.Tipo_emision != DEF.Impresiones_Fiscales.Tipo_AFIP.Id)
            {
                throw new Exception("Este de punto de venta no está habilitado como AFIP!!!");
            }
        }

        /// <summary>
        /// Always throws. Every branch for an unsupported printer id ends here, so the break
        /// statements that follow its calls are never reached.
        /// </summary>
        private void LanzarExcepcionModeloNoSoportado()
        {
            throw new Exception(@"Este punto de venta tiene un modelo no soportado por AFIP!");
        }

        /// <summary>
        /// Passed to drivers as their status callback. It forwards each status string to
        /// NuevoEstado subscribers, and does nothing while there are none.
        /// </summary>
        private void Impresora_NuevoEstado(string estado)
        {
            if (this.eventoNuevoEstado != null)
            {
                this.eventoNuevoEstado(estado);
            }
        }
        #endregion Metodos Privados
    }
}
