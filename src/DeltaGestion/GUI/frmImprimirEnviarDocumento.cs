/*
 * Shows a small progress window while a list of documents is handled one by one: each may be
 * printed, turned into a PDF, checked against the DELTA.FE service and queued for email, with
 * dialogs asking for a printer, copies or an address where settings require it. The work runs in
 * Autorizar, started from Shown or from AutorizacionSilenciosa, either on a new thread or on the
 * calling thread as a setting decides. Status text reaches txtCargando from DocumentoNegocio
 * events and from Autorizar itself, and a 500 ms timer repaints the label with trailing dots
 * through Invoke. When Autorizar ends, even after an error, it raises intentoFinalizado, which
 * Shown has wired to closing the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmImprimirEnviarDocumento : FormEx
    {
        /// <summary>
        /// Signature of the intentoFinalizado event; every raise in this class passes String.Empty
        /// as the message.
        /// </summary>
        public delegate void _intentoFinalizado(string mensaje);
        /// <summary>
        /// Raised once Autorizar has finished the whole list or stopped on an exception; Shown
        /// subscribes the handler that closes the form, and other code may subscribe too since the
        /// event is public.
        /// </summary>
        public event _intentoFinalizado intentoFinalizado;
        /// <summary>
        /// Worker thread created by AutorizarDocumento in thread mode; this class only starts it
        /// and never joins it.
        /// </summary>
        private System.Threading.Thread _thAutorizar = null;
        /// <summary>
        /// txtCargando is the status text and txtPuntos the dot suffix; they are written from the
        /// worker, timer or UI thread and combined into lblCargando on the UI thread.
        /// </summary>
        private string txtCargando, txtPuntos;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread every 500 ms, which is why
        /// the label update goes through Invoke.
        /// </summary>
        private System.Timers.Timer aTimer = new System.Timers.Timer(500);
        /// <summary>
        /// The caller's list object itself is kept and later walked by Autorizar.
        /// </summary>
        private List<Documento> documentosPendientes = null;
        /// <summary>
        /// ModoSilencioso stays false unless AutorizacionSilenciosa turns it on from configuration;
        /// the other two flags start from configuration and are overwritten by
        /// AutorizacionSilenciosa's arguments. Together they decide funcion_impresion in Autorizar.
        /// </summary>
        private bool ModoSilencioso = false, ModoSilenciosoAnulaImpresion, ModoSilenciosoFuerzaImpresion;

        public frmImprimirEnviarDocumento(List<Documento> documentos)
        {
            // Only a configured value of exactly 1 counts as true, with 0 as the default, so any
            // other value leaves the flag false.
            ModoSilenciosoAnulaImpresion = (Configuracion.Valor_Configuracion("FORM_IMPRIMIRENVIAR_MODOSILENCIOSO_ANULAR_IMPRESION", 0) == 1);
            ModoSilenciosoFuerzaImpresion = (Configuracion.Valor_Configuracion("FORM_IMPRIMIRENVIAR_MODOSILENCIOSO_FUERZA_IMPRESION", 0) == 1);
            documentosPendientes = documentos;
            InitializeComponent();
            // Dark mode is applied for any nonzero configured value.
            drkModeSet(this, Configuracion.Valor_Configuracion("DELTA_DARK_MODE_ENABLED", 0) != 0);
            lblCargando.Parent = gpbCargando;
            gpbCargando.Parent = this;
            // The designer's label text becomes the first status, so early ticks show it with dots
            // before any state arrives.
            txtCargando = this.lblCargando.Text.ToString();
            // The timer starts ticking at construction, before the form is shown; ticks that come
            // before the handle exists make Invoke throw, and actualizarPuntosSuspensivos ignores
            // that.
            aTimer.Elapsed += new System.Timers.ElapsedEventHandler(actualizarPuntoSuspensivos);
            aTimer.Enabled = true;
        }

        /// <summary>
        /// Entry point for a caller that sets the print flags itself; silent mode is active only
        /// when its configuration flag is nonzero, and the thread-mode setting read here defaults
        /// to 0, so by default the work runs on the caller's thread.
        /// </summary>
        public void AutorizacionSilenciosa(bool anula_impresion, bool fuerza_impresion)
        {
            ModoSilencioso = Configuracion.Valor_Configuracion("FORM_IMPRIMIRENVIAR_MODOSILENCIOSO_ACTIVO", 0) != 0;
            ModoSilenciosoAnulaImpresion = anula_impresion;
            ModoSilenciosoFuerzaImpresion = fuerza_impresion;
            AutorizarDocumento(Configuracion.Valor_Configuracion("FORM_IMPRIMIRENVIAR_MODOSILENCIOSO_THREADMODE_ACTIVO", 0) != 0);
        }
        private void frmImprimirEnviarDocumento_Shown(object sender, EventArgs e)
        {
            // The close handler is attached here rather than in the constructor, so
            // intentoFinalizado closes the form only after it has been shown.
            this.intentoFinalizado += new _intentoFinalizado(frmImprimirEnviarDocumento_intentoFinalizado);
            // DocumentoProcesado is a static event of DocumentoNegocio; the handler turns the
            // status into the printed name of the document being processed.
            DocumentoNegocio.DocumentoProcesado += new DocumentoNegocio.DelegadoDocumento(DocumentoNegocio_DocumentoProcesado);
            // Unlike AutorizacionSilenciosa, this thread-mode setting defaults to 1, so processing
            // runs on a new thread unless it is configured to 0, and the UI keeps repainting
            // meanwhile.
            AutorizarDocumento(Configuracion.Valor_Configuracion("FORM_IMPRIMIRENVIAR_THREADMODE_ACTIVO", 1) != 0);
        }

        private void frmImprimirEnviarDocumento_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Disposing stops the timer, so the dot animation raises no further ticks for the
            // closing form.
            aTimer.Dispose();
        }

        private void DocumentoNegocio_DocumentoProcesado(Documento documento)
        {
            // Only the text is stored; it reaches the label on the next timer tick, within 500 ms.
            txtCargando = "Imprimiendo " + documento.Impreso_formateado + " ...";
        }

        /// <summary>
        /// Recibe cada nuevo estado del procesamiento para actualizar la etiqueta 'NOTICIAS' de la venta destacada.
        /// </summary>
        /// <param name="estado">Nuevo estado del procesamiento de la venta.</param>
        private void frmImprimirEnviarDocumento_nuevoEstado(string estado)
        {
            txtCargando = estado;
            // Unlike DocumentoProcesado, a new state is pushed to the label at once instead of
            // waiting for the timer, and this also advances the dots one step.
            actualizarPuntosSuspensivos();
        }

        private void actualizarPuntoSuspensivos(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Timer callback on the thread-pool thread; it forwards to the shared repaint routine.
            actualizarPuntosSuspensivos();
        }

        private void actualizarPuntosSuspensivos()
        {
            // null becomes ".", "." becomes "..", ".." becomes "...", and any other value, "..."
            // included, becomes empty.
            switch (txtPuntos)
            {
                case null: txtPuntos = "."; break;
                case ".": txtPuntos = ".."; break;
                case "..": txtPuntos = "..."; break;
                default: txtPuntos = String.Empty; break;
            }
            try
            {
                // Invoke runs the label update on the UI thread and blocks the caller until it is
                // done; any exception, such as one raised when the handle is not yet created or
                // already destroyed, is caught and ignored.
                this.Invoke((MethodInvoker)(() =>
                {
                    lblCargando.Text = txtCargando + txtPuntos;
                    // DoEvents lets pending messages, the repaint among them, be handled before
                    // returning; this matters when Autorizar itself occupies the UI thread.
                    Application.DoEvents();
                }));
            }
            catch { }
        }
        private void frmImprimirEnviarDocumento_intentoFinalizado(string mensaje)
        {
            try
            {
                // Close must run on the UI thread, while the event is raised from whichever thread
                // ran Autorizar; errors from Invoke are ignored.
                this.Invoke((MethodInvoker)(() =>
                {
                    this.Close();
                }));
            }
            catch { }
        }

        /// <summary>
        /// threadMode true starts Autorizar on a new thread and returns at once; false runs it to
        /// completion on the calling thread, which from Shown is the UI thread.
        /// </summary>
        private void AutorizarDocumento(bool threadMode = true)
        {
            if (threadMode)
            {
                _thAutorizar = new System.Threading.Thread(delegate ()
                {
                    Autorizar();
                    // With this setting on, the worker ends itself with Thread.Abort right after
                    // Autorizar returns, which raises ThreadAbortException in that thread.
                    if (Configuracion.AbortarThreadsFinalizados)
                    {
                        System.Threading.Thread.CurrentThread.Abort();
                    }
                });
                _thAutorizar.Start();
            } else
            {
                Autorizar();
            }
        }

        private void Autorizar()
        {
            // Alert recalculation is paused for the whole batch in both DocumentoNegocio and
            // Trasabilidad; the finally block resumes both even when a document fails.
            DocumentoNegocio.PausarRecalculoAlertas(true);
            Trasabilidad.PausarRecalculoAlertas(true);
            try
            {
                // DocumentoNegocio status messages reach the label during this run; the matching
                // removal in finally undoes the subscription.
                DocumentoNegocio.NuevoEstado += new DocumentoNegocio.DelegadoNuevoEstado(frmImprimirEnviarDocumento_nuevoEstado);
                // Called once for the whole list before the loop, which then reads each document's
                // Impreso.
                DocumentoNegocio.ObtenerImpresoInterno(documentosPendientes);
                foreach (Documento documento in documentosPendientes)
                {
                    // Only documents whose Impreso is above 2 are printed or emailed; the rest are
                    // skipped without any message.
                    if (documento.Impreso > 2)
                    {
                        bool marcador_impresion_automatica = false;
                        bool marcador_mostrar_dialogos_previos=false;
                        // Outside silent mode this is always true. In silent mode it is true when
                        // fuerza_impresion is set, or when anula_impresion is set without it; with
                        // both flags false it is false, and the document is neither printed nor
                        // emailed.
                        bool funcion_impresion = !ModoSilencioso || (ModoSilenciosoAnulaImpresion==true && ModoSilenciosoFuerzaImpresion==false);
                        if (ModoSilencioso==true && ModoSilenciosoFuerzaImpresion==true) 
                        {
                            funcion_impresion = true; // Aunque el sistema esta PV manual si un dia se puede imprimir entonces se imprime
                        }
                        
                        if (funcion_impresion) { 
                            /// Verifico que los documentos no se impriman automaticamente, independientemente de la sucursal/punto de venta
                            /// que lo emite.
                            switch (documento.Punto_venta.Tipo_emision)
                            {
                                // Fiscal: a configured confirmation opens the printer dialog;
                                // otherwise the document prints automatically only when the point
                                // of sale has ImprimirAut set.
                                case (short)PuntoVenta.TipoEmision.Fiscal:
                                    if (Configuracion.FacturadorArticulos_ConfirmarImpresion)
                                    {
                                        marcador_mostrar_dialogos_previos = true;
                                        marcador_impresion_automatica = false;
                                    } else if (documento.Punto_venta.ImprimirAut)
                                    {
                                        marcador_impresion_automatica = true;
                                    }
                                    break;
                                // Electronic points of sale print only PRESUPUESTO documents here,
                                // always through the dialog; other electronic document types leave
                                // both markers false.
                                case (short)PuntoVenta.TipoEmision.Electronica:
                                    if (documento.Tipo_docum == (short)Negocio.DocumentoNegocio._tipo_documento.PRESUPUESTO)
                                    {
                                        marcador_mostrar_dialogos_previos = true;
                                        marcador_impresion_automatica = false;
                                    }
                                    break;
                                // PapelBlanco: a PRESUPUESTO prints automatically when
                                // confirmation is disabled and ImprimirAut is set, and otherwise
                                // opens the dialog; other types are not printed. Emission types
                                // not listed in this switch also leave both markers false.
                                case (short)PuntoVenta.TipoEmision.PapelBlanco:
                                    // Chequeo de Presupuestos y de Otros Documentos.
                                    switch (documento.Tipo_docum)
                                    {
                                        case (short)Negocio.DocumentoNegocio._tipo_documento.PRESUPUESTO:
                                            if (Configuracion.PresupuestosNoConfirmarImpresion)
                                            {
                                                if (documento.Punto_venta.ImprimirAut)
                                                {
                                                    marcador_impresion_automatica = true;
                                                }
                                            }
                                            else
                                            {
                                                marcador_mostrar_dialogos_previos = true;
                                                marcador_impresion_automatica = false;
                                            }
                                            break;
                                        default:

                                            break;
                                    }
                                    break;
                            }
                        }
                        // marcador_mostrar_dialogos_previos can only be true here together with
                        // marcador_impresion_automatica false, so either marker enters the printing
                        // block, where a confirmation always opens the dialog.
                        if (marcador_impresion_automatica || marcador_mostrar_dialogos_previos) { 
                            // The configured local printer is the default; an empty value forces
                            // the dialog below.
                            string impresora_seleccionada =documento.Punto_venta.Impresora_local;
                            short copias = 1;
                            // Example: Imprimir_duplicado with Copias_extras 2 gives 3 copies, and
                            // without it the count stays 1. When the dialog is shown, its own
                            // copies value replaces this count.
                            if (documento.Punto_venta.Imprimir_duplicado) {
                                copias += documento.Punto_venta.Copias_extras;
                            }
                            bool pedir_tamano_impresion = false;
                            PuntoVenta.TamanosImpresionElectronica tamano_impresion = PuntoVenta.TamanosImpresionElectronica.SinEspecificar;

                            // Chequeo de impresion de ReceptoraE
                            if (documento.Tipo_docum == (short)Documento.TipoDocum.Factura && documento.Letra == "E" && !documento.Punto_venta.ImprimirAut) {
                                // A type E factura without ImprimirAut loses its default printer,
                                // so the dialog is always shown for it.
                                impresora_seleccionada = string.Empty;
                            }
                            // The dialog opens when there is no printer or a confirmation was
                            // requested; its printer, copies and page-size choices then replace
                            // the defaults.
                            if (String.IsNullOrEmpty(impresora_seleccionada) || marcador_mostrar_dialogos_previos) { 
                                frmSeleccionarImpresora frm_impresoras = new frmSeleccionarImpresora(documento.Punto_venta.Impresora_local);
                                try {
                                    // A page size is offered in the dialog only for an A4
                                    // sheet. For any other size the dialog's seleccionar_tamano is
                                    // left as it was, and that decides which ImprimirDocumento
                                    // overload is used.
                                    switch (documento.Punto_venta.TamanoImpresion) {
                                        case PuntoVenta.TamanosImpresionElectronica.A4:
                                            frm_impresoras.seleccionar_tamano = true;
                                            frm_impresoras.tamano_impresion_propuesto = documento.Punto_venta.TamanoImpresion;
                                            break;
                                    }
                                    // From the worker thread the modal dialog is shown on the UI
                                    // thread through Invoke, which blocks until it closes; before
                                    // the handle exists it is shown directly.
                                    if (this.IsHandleCreated) {
                                        this.Invoke((MethodInvoker)(() => { frm_impresoras.ShowDialog(this); }));
                                    } else {
                                        frm_impresoras.ShowDialog(this);
                                    }
                                    impresora_seleccionada = frm_impresoras.impresora_seleccionada;
                                    // The dialog's copies value is narrowed to short.
                                    copias = (short)frm_impresoras.copias;
                                    pedir_tamano_impresion = frm_impresoras.seleccionar_tamano;
                                    tamano_impresion = frm_impresoras.tamano_impresion;
                                } finally {
                                    if (frm_impresoras!=null) { 
                                        frm_impresoras.Dispose();
                                    }
                                }
                            }
                            // An empty printer after the dialog means nothing is printed, and
                            // processing moves on to the email checks.
                            if (!String.IsNullOrEmpty(impresora_seleccionada)) { 
                                frmImprimirEnviarDocumento_nuevoEstado("Imprimiendo " + documento.Tipo_docum_desc);
                                if (pedir_tamano_impresion) {
                                    DocumentoNegocio.ImprimirDocumento(documento, impresora_seleccionada, copias, tamano_impresion);
                                } else {
                                    DocumentoNegocio.ImprimirDocumento(documento, impresora_seleccionada, copias);
                                }
                            }
                        }

                        // envio_email sends without asking, while mostrar_mensaje_email asks first
                        // and becomes envio_email on Yes. Both stay false when funcion_impresion
                        // is false or the document has no point of sale or entity.
                        bool envio_email = false;
                        bool mostrar_mensaje_email = false;

                        if (funcion_impresion) { 
                            if (documento.Punto_venta != null) {
                                if (documento.Entidad != null) {
                                    switch (documento.Punto_venta.Tipo_emision)
                                    {
                                        // Electronica: EmailAut sends for any document type;
                                        // without it only a PRESUPUESTO asks, and only when the
                                        // no-confirmation setting is off.
                                        case (short)PuntoVenta.TipoEmision.Electronica:
                                            // Chequeo de FACTURA_E y AUTORIZACIONES
                                            if (documento.Punto_venta.EmailAut)
                                            {
                                                envio_email = true;
                                            }
                                            else if (documento.Tipo_docum == (short)Negocio.DocumentoNegocio._tipo_documento.PRESUPUESTO && !Configuracion.PresupuestosNoConfirmarEnvioEmail)
                                            {
                                                mostrar_mensaje_email = true;
                                            }
                                            break;

                                        // The inner switch repeats the PRESUPUESTO check of the if
                                        // above it, so other document types at a PapelBlanco point
                                        // of sale never send email.
                                        case (short)PuntoVenta.TipoEmision.PapelBlanco:
                                            // Chequeo de Presupuestos y de Otros Documentos.
                                            if (documento.Tipo_docum == (short)Negocio.DocumentoNegocio._tipo_documento.PRESUPUESTO)
                                            {
                                                switch (documento.Tipo_docum)
                                                {
                                                    case (short)Negocio.DocumentoNegocio._tipo_documento.PRESUPUESTO:
                                                        if (Configuracion.PresupuestosNoConfirmarEnvioEmail)
                                                        {
                                                            if (documento.Punto_venta.EmailAut)
                                                            {
                                                                envio_email = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            mostrar_mensaje_email = true;
                                                        }
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        if (funcion_impresion) {
                            if (mostrar_mensaje_email) {
                                // The dialog result is compared as int, and only Yes turns on
                                // sending.
                                if ((int)alertar("Desea enviar el documento por correo electronico? ", "Confirmación",MessageBoxButtons.YesNo) == (int)DialogResult.Yes) { 
                                    envio_email = true;
                                }
                            }
                        }

                        if (envio_email)
                        {
                            // A PDF must be generated first; a null or empty result from
                            // GenerarPDF stops this document's email with a warning.
                            frmImprimirEnviarDocumento_nuevoEstado("Generando PDF ...");
                            if (!string.IsNullOrEmpty(DocumentoNegocio.GenerarPDF(documento)))
                                            {
                                // Chequeo de lo basico: Que la factura electrónica tengo en su punto de venta
                                // la CLAVE para poder enviar en forma electronica
                                if (String.IsNullOrWhiteSpace(documento.Punto_venta.Clave_electronica))
                                {
                                    alertar("Este Punto de Venta Nro. " + Convert.ToString(documento.Punto_venta.Numero) +
                                        " no posee una clave electronica.\n" +
                                        "Complete en Entidad: Sucursales – Puntos de venta – Clave electronica para poder emitir en forma electronica.", "Advertencia");
                                }
                                else
                                {
                                    // Chequeo contra el servidor DELTA.FE
                                    // Antes de enviar (pedir aprobación CAE)
                                    // averiguo si es la CUIT sin la CLAVE
                                    // entonces no es usuario sino un observador.
                                    frmImprimirEnviarDocumento_nuevoEstado("Conectando al servidor DELTA.FE ...");
                                    // drVal stays null when ValidarFacturador throws, and the
                                    // exception text is kept in mnsError for the warning shown
                                    // below.
                                    ws_delta_fe.DeltaRespuesta drVal=null;
                                    ws_delta_fe.DeltaFacturador parDelta = new ws_delta_fe.DeltaFacturador();
                                    string mnsError = string.Empty;

                                    parDelta.cuit = documento.Cuit_emisor;
                                    // The key is sent as the MD5 hash of Utils.dText applied to
                                    // the point of sale's stored electronic key.
                                    parDelta.clave_fe = Utils.HashMD5(Utils.dText(documento.Punto_venta.Clave_electronica));
                                    parDelta.es_prueba = documento.Punto_venta.Modo_prueba;

                                    try
                                    {
                                        drVal = DeltaFE.ValidarFacturador(parDelta);
                                    }
                                    catch (Exception exDelta)
                                    {
                                        mnsError = exDelta.Message;
                                    }

                                    if (drVal != null)
                                    {
                                        // OK
                                        if (drVal.respuestaCodigo == 0)
                                        {
                                            // A response code of 0 is the only one that continues;
                                            // any other code shows respuestaMensaje and skips this
                                            // document's email.
                                            frmImprimirEnviarDocumento_nuevoEstado("Emitiendo comprobante ...");
                                            bool boEnvioEmail = true;
                                            string email = documento.Entidad.Email;
                                            string emailAsunto = string.Empty;
                                            string emailDesc = string.Empty;

                                            // Chequeo del email
                                            if (String.IsNullOrWhiteSpace(email) || !Utils.ValidarEmail(email))
                                            {
                                                // A non-empty but invalid address gets a warning
                                                // first; an empty one goes straight to the input
                                                // dialog.
                                                if (!String.IsNullOrWhiteSpace(documento.Entidad.Email))
                                                {
                                                    alertar("Email para CC: " + documento.Entidad.Email +
                                                        " no es un email válido. Edite el email antes de continuar.", "Advertencia");
                                                }
                                                // Shows the address dialog again, prefilled with the
                                                // last entry, until a valid address is given or the
                                                // user cancels; cancelling sets boEnvioEmail false,
                                                // so nothing is queued. Subject and message come
                                                // only from this dialog and stay empty otherwise.
                                                while (true)
                                                {
                                                    frmInputMail frmIB = new frmInputMail(email);
                                                    frmIB.ShowDialog(this);
                                                    if (frmIB.envio_confirmado == false)
                                                    {
                                                        alertar("El envio ha sido cancelado por el usuario", "Aviso");
                                                        boEnvioEmail = false;
                                                        break;
                                                    } else
                                                    {
                                                        email = frmIB.direccion;
                                                        emailAsunto = frmIB.asunto;
                                                        emailDesc = frmIB.mensaje;
                                                    }
                                                    if (Utils.ValidarEmail(email)) { break; }
                                                    alertar("Email no es un email válido.", "Advertencia");
                                                }
                                            }
                                            else
                                            {
                                                email = documento.Entidad.Email;
                                            }

                                            // Chequeo si se envia por email
                                            if (boEnvioEmail)
                                            {
                                                frmImprimirEnviarDocumento_nuevoEstado("Buscando respaldo del comprobante ...");
                                                // maximoIntentos starts at 3, rises by 1 after each
                                                // 2 s wait, and the loop stops at 30: at most 27
                                                // reloads, about 54 seconds of sleeping, before a
                                                // timeout is logged.
                                                int maximoIntentos = 3;
                                                // The backup wait happens only for a document whose
                                                // backup state is SinAccion; any other state goes
                                                // straight to queueing the email.
                                                if (documento.Respaldo == (int)Documento.EstadoRespaldo.SinAccion)
                                                {
                                                    DateTime fecInicio = DateTime.Now;
                                                    Configuracion.GrabarLogSistema("Se envia " + documento.Id, false);
                                                    DocumentoNegocio.SetearEstadoRespaldo(documento, Documento.EstadoRespaldo.A_Respaldar);
                                                    // This loop only starts when the document began as
                                                    // SinAccion. It is left set to
                                                    // A_Respaldar first, then the loop waits for
                                                    // Respaldo to turn Respaldado_OK, reloading just that
                                                    // field from a minimal load of the same Id.
                                                    while (documento.Respaldo != (int)Documento.EstadoRespaldo.Respaldado_OK)
                                                    {
                                                        System.Threading.Thread.Sleep(2000);
                                                        maximoIntentos += 1;
                                                        documento.Respaldo = (DocumentoNegocio.CargarDocumento(
                                                            new Documento() { Id = documento.Id },
                                                            DocumentoNegocio.Cargar.Minimo,
                                                            (int)Documento._presentacion_impresa.SIN_TIPO_AJUSTE,
                                                            (int)Documento._tipo_ajuste_presentacion_impresa.SIN_AJUSTE,
                                                            null,
                                                            false,
                                                            false,
                                                            false,
                                                            false,
                                                            null,
                                                            false,
                                                            false
                                                            )).Respaldo;
                                                        if (maximoIntentos >= 30) { break; }
                                                    }
                                                    if (documento.Respaldo == (int)Documento.EstadoRespaldo.Respaldado_OK)
                                                    {
                                                        TimeSpan ts = DateTime.Now - fecInicio;
                                                        // ts.Seconds is the seconds part of the elapsed
                                                        // time, logged together with the document Id.
                                                        Configuracion.GrabarLogSistema("Respaldo completado en " + ts.Seconds + " segundos " + documento.Id, false);
                                                    }
                                                    else
                                                    {
                                                        Configuracion.GrabarLogSistema("Timeout respaldo " + documento.Id, false);
                                                    }
                                                }
                                                frmImprimirEnviarDocumento_nuevoEstado("Poniendo en cola el SMTP ...");
                                                // The email is queued even after a backup timeout;
                                                // it is stored with state A_Enviar, and this method
                                                // sends nothing itself, so the status "Enviado" only
                                                // means the row was saved.
                                                int mailID = EmailNegocio.Guardar(new Email(email, documento.Id, Email.EstadoEmail.A_Enviar, emailAsunto, emailDesc));
                                                frmImprimirEnviarDocumento_nuevoEstado("Enviado");
                                            }
                                        }
                                        else
                                        {
                                            alertar("No se ha logrado la aprobacion del comprobante:\n" + drVal.respuestaMensaje, "Atención");
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the service call threw or returned null;
                                        // the captured message, which may be empty, is shown.
                                        alertar("No se ha logrado dar aprobacion del comprobante:\n" + mnsError + "\nVerificar que la clave electronica en el punto de venta sea la correcta.", "Advertencia");
                                    }
                                }
                            }
                            else
                            {
                                alertar("El PDF del documento no ha sido generado", "Advertencia");
                            }
                        }
                    }
                }
            }
            catch (Exception exAutorizar)
            {
                // Any exception ends the whole batch: the remaining documents are skipped, and the
                // message is shown before the finally cleanup runs.
                alertar(exAutorizar.Message, "Advertencia");
            }
            finally
            {
                // Removing with a new delegate instance works because delegates compare equal when
                // target and method match.
                DocumentoNegocio.NuevoEstado -= new DocumentoNegocio.DelegadoNuevoEstado(frmImprimirEnviarDocumento_nuevoEstado);
                DocumentoNegocio.PausarRecalculoAlertas(false);
                Trasabilidad.PausarRecalculoAlertas(false);
            }
            // Raised after cleanup whether or not an exception occurred, so the form still closes
            // through the Shown subscription after an error.
            if (intentoFinalizado != null)
            {
                intentoFinalizado(string.Empty);
            }
        }
        /// <summary>
        /// Once the form has a handle, every message box is shown through Invoke on the UI thread
        /// and owned by this form, so Autorizar can call it from any thread. Before that it is
        /// shown without an owner. The button pressed is returned.
        /// </summary>
        private DialogResult alertar(string mensaje, string titulo = null, MessageBoxButtons boton = MessageBoxButtons.OK, MessageBoxIcon icono=MessageBoxIcon.None)
        {
            // resultado is assigned inside the lambda on the UI thread; Invoke blocks until it
            // returns, so the value read afterwards is the button pressed.
            DialogResult resultado = DialogResult.OK;
            if (!this.IsHandleCreated) { return MessageBox.Show(mensaje, titulo, boton, icono); }
            // Thread Safety
            object retVal=this.Invoke((MethodInvoker)(() =>
            {
                    resultado = MessageBox.Show(this, mensaje, titulo, boton, icono);
                }));
            return resultado;
        }
        /// <summary>
        /// Raises intentoFinalizado with an empty message, the same way Autorizar does at its end.
        /// </summary>
        private void DispararIntentoFinalizado()
        {
            if (intentoFinalizado != null)
            {
                intentoFinalizado(String.Empty);
            }
        }
    }
}
