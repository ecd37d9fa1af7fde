/*
 * Shows a small borderless waiting window while background threads request a CAE for each pending
 * document and then finish the documents that got one. The constructor stores the options and
 * starts a 500 ms timer that animates trailing dots on the label. Shown subscribes to the
 * completion event and to the static processed-document event, then starts a worker thread and a
 * watcher thread. The worker groups documents by Cuit_emisor, validates credentials for lot 1
 * only, calls DocumentoNegocio.SolicitarCAE, then makes PDFs, queues e-mails and prints. The
 * watcher aborts the worker if it runs too long. Both paths end in DispararIntentoFinalizado,
 * which closes the form and leaves any error in excepcion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using DeltaGestion.ws_delta_fe;
using System.Threading;

namespace DeltaGestion.GUI
{
    public class frmObtenerCAE : FormEx
    {
        /// <summary>
        /// Carries a message to handlers, but DispararIntentoFinalizado always passes string.Empty.
        /// </summary>
        public delegate void _intentoFinalizado(string mensaje);

        /// <summary>
        /// Runs _autorizar; the watcher aborts it when _tiempo_conexion reaches _timeout_conexion.
        /// </summary>
        private Thread _thAutorizar;

        /// <summary>
        /// Runs _controlarTimeOutConexion; the worker aborts it once SolicitarCAE returns or when
        /// validation fails.
        /// </summary>
        private Thread _thTimeOutConexion;

        /// <summary>
        /// Measured in seconds, since the watcher adds one per one-second sleep and compares with
        /// ==, so 90 means about 90 seconds.
        /// </summary>
        private short _timeout_conexion = 90; // 1 minuto y medio para intentar obtener el cae, sino explota y genera una excepción

        private short _tiempo_conexion = 0;

        /// <summary>
        /// Set by the watcher before it aborts the worker; the worker's catch blocks check it so
        /// they return without overwriting excepcion or raising completion a second time.
        /// </summary>
        private bool _timeout = false;

        /// <summary>
        /// Raised from background threads, so handlers must marshal to the UI thread, as
        /// FrmObtenerCAE_intentoFinalizado does.
        /// </summary>
        public event _intentoFinalizado intentoFinalizado;

        /// <summary>
        /// Assigned only on a validation failure, a rejection code, an exception during the request
        /// or a timeout; otherwise it keeps its previous value.
        /// </summary>
        public Exception excepcion;

        /// <summary>
        /// Passed unchanged to DocumentoNegocio.SolicitarCAE.
        /// </summary>
        private bool lanzarExcepcionRechazo;

        /// <summary>
        /// When greater than 1, credential validation is skipped and the status text shows the lot
        /// number.
        /// </summary>
        private int _n_lote = 1; //Para recibir el lote creado afuera

        /// <summary>
        /// When false, processed-document messages are ignored and the status text includes the lot
        /// number.
        /// </summary>
        private bool _notificaCAE = true;

        private bool _generaPDF = true;

        private bool _imprimeAut = true;

        private bool _enviaEmail = true;

        private bool _ignorarConfigEmailPuntoVenta = false;

        /// <summary>
        /// Grouped by Cuit_emisor in _autorizar, one request per distinct issuer.
        /// </summary>
        private List<Documento> documentosPendientes;

        /// <summary>
        /// Base status text; the label shows it followed by txtPuntos.
        /// </summary>
        private string txtCargando;

        private string txtPuntos;

        /// <summary>
        /// Raises Elapsed every 500 ms on a thread-pool thread, so label updates go through Invoke.
        /// </summary>
        private System.Timers.Timer aTimer = new System.Timers.Timer(500);

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox gpbCargando;

        private System.Windows.Forms.Label lblCargando;

        private System.Windows.Forms.PictureBox pictureBox1;
        
        /// <summary>
        /// With only the two required arguments, the form validates credentials, shows each CAE,
        /// makes PDFs, prints and e-mails as configured.
        /// </summary>
        public frmObtenerCAE(List<Documento> documentos, bool lanzarExcepcionRechazo, int n_lote = 1, bool notificaCAE = true, bool generaPDF = true, bool imprimeAut = true, bool enviaEmail = true, bool ignorarConfigEmailPuntoVenta = false)
        {
            _n_lote = n_lote;
            _notificaCAE = notificaCAE;
            _generaPDF = generaPDF;
            _imprimeAut = imprimeAut;
            _enviaEmail = enviaEmail;
            _ignorarConfigEmailPuntoVenta = ignorarConfigEmailPuntoVenta;
            this.documentosPendientes = documentos;
            this.lanzarExcepcionRechazo = lanzarExcepcionRechazo;

            InitializeComponent();
            // Hides the control box so the window offers no close button while the threads run.
            this.ControlBox = false;

            lblCargando.Text = "Obteniendo CAE";
            gpbCargando.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
            this.BackColor = gpbCargando.BackColor;
            // Captured after the label is set, so the animation starts from "Obteniendo CAE".
            txtCargando = lblCargando.Text;

            // The timer starts before the form has a handle; Invoke fails until then, and the
            // empty catch in actualizarPuntosSuspensivos absorbs that.
            aTimer.Elapsed += actualizarPuntoSuspensivos;
            aTimer.Start();
        }

        private void frmObtenerCAE_Shown(object sender, EventArgs e)
        {
            // Subscribing here lets completion from either thread close the form.
            this.intentoFinalizado += FrmObtenerCAE_intentoFinalizado;
            
            // Subscribes to a static event, so this form keeps receiving processed-document
            // notices until FormClosing removes the subscription.
            DocumentoNegocio.DocumentoProcesado += DocumentoNegocio_DocumentoProcesado;

            // The threads start only once the form is visible.
            AutorizarDocumentos();
        }

        private void actualizarPuntoSuspensivos(object sender, System.Timers.ElapsedEventArgs e)
        {
            actualizarPuntosSuspensivos();
        }

        /// <summary>
        /// Cycles the suffix null or "" to ".", "..", "..." and back to empty, so four ticks show
        /// "Obteniendo CAE..." and the fifth shows "Obteniendo CAE". Both the timer and
        /// FrmObtenerCAE_nuevoEstado call it off the UI thread.
        /// </summary>
        private void actualizarPuntosSuspensivos()
        {
            switch (txtPuntos)
            {
                case null:
                case "": txtPuntos = "."; break;
                case ".": txtPuntos = ".."; break;
                case "..": txtPuntos = "..."; break;
                case "...": txtPuntos = string.Empty; break;
            }

            // Invoke errors, such as after the form is closed, are ignored so the timer thread
            // keeps running quietly.
            try
            {
                // Llamada asincrónica al hilo principal
                this.Invoke(new MethodInvoker(() =>
                {
                    lblCargando.Text = txtCargando + txtPuntos;
                }));
            }
            catch { }
        }

        private void frmObteniendoCAE_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer here keeps further ticks from invoking on a closing form.
            aTimer.Stop();
            DocumentoNegocio.DocumentoProcesado -= DocumentoNegocio_DocumentoProcesado;
        }

        /// <summary>
        /// Only swaps the base text; the label shows it on the next timer tick, up to 500 ms later.
        /// </summary>
        private void DocumentoNegocio_DocumentoProcesado(Documento documento)
        {
            if (_notificaCAE)
            {
                this.txtCargando = "CAE " + documento.Cae.ToString() + " obtenido";
            }
        }

        /// <summary>
        /// Handles DocumentoNegocio.NuevoEstado and direct calls alike, redrawing the label at once
        /// instead of waiting for the timer.
        /// </summary>
        private void FrmObtenerCAE_nuevoEstado(string estado)
        {
            this.txtCargando = estado;
            actualizarPuntosSuspensivos();
        }

        
        /// <summary>
        /// Called from the worker or watcher thread, so Close is marshalled through Invoke; closing
        /// then runs FormClosing, which stops the timer and unsubscribes.
        /// </summary>
        private void FrmObtenerCAE_intentoFinalizado(string mensaje)
        {
            try
            {
                // Llamada asincrónica al hilo principal
                this.Invoke(new MethodInvoker(() =>
                {
                    Close();
                }));
            }
            catch { }
        }

        /// <summary>
        /// Both threads are created before either starts, because each one aborts the other through
        /// these fields.
        /// </summary>
        private void AutorizarDocumentos()
        {
            // thread encargado de cortar la conexión si supera el timeout
            _tiempo_conexion = 0;

            _thTimeOutConexion = new Thread(_controlarTimeOutConexion);
            // Reset before the threads start so the worker's catch blocks read the current run's
            // state.
            _timeout = false;

            // thread encargado de conectar con el ws y obtener los cae de los comprobantes
            _thAutorizar = new Thread(_autorizar);

            _thAutorizar.Start();
            _thTimeOutConexion.Start();
        }

        // método encargado de settear el timeout de la conexión
        private void _controlarTimeOutConexion()
        {
            // Calls itself after each one-second sleep, so _tiempo_conexion counts seconds; on the
            // 90th call it equals 90 and the timeout path runs. An abort from the worker ends the
            // chain early.
            Thread.Sleep(1000);

            _tiempo_conexion += 1;
            if (_tiempo_conexion == _timeout_conexion)
            {
                _timeout = true;
                _thAutorizar.Abort();
                excepcion = new Exception("Se superó el período de espera de " + _timeout_conexion.ToString() + " segundos para conectar con el servidor remoto, esto ocurre cuando el servidor que presta el servicio está caido o saturado, o por problemas en la red del cliente. Intente nuevamente en unos minutos  o comuníquese con su proveedor.");
                DispararIntentoFinalizado();
            }
            else
                _controlarTimeOutConexion();

            // Reached as the nested calls return, after the timeout has been handled.
            if (Configuracion.AbortarThreadsFinalizados)
                Thread.CurrentThread.Abort();
        }

        private void _autorizar()
        {
            DeltaRespuesta resp = null;
            DeltaFacturador facturador = new DeltaFacturador();
            // One pass per distinct issuer; for example documents with cuits A, B, A give two
            // passes, A with two documents and B with one.
            foreach (long cuitEmisor in documentosPendientes.Select(d => d.Cuit_emisor).Distinct().ToList())
            {
                //Para cada cuitEmisor, puede corresponder a un factura electrónico diferente, así que busco el documento para que satisfaga el filtro por cuit
                long cuit = cuitEmisor;
                bool continuarConEsteCuit = true;
                List<Documento> documentos = documentosPendientes.Where(d => d.Cuit_emisor == cuit).ToList();
                // Credentials come from the group's first document, so every document of one cuit
                // is sent with that document's point of sale key and test mode.
                facturador.cuit = documentos.First().Cuit_emisor;
                // The stored key goes through Utils.dText and then Utils.HashMD5 before it is
                // sent.
                facturador.clave_fe = Utils.HashMD5(Utils.dText(documentos.First().Punto_venta.Clave_electronica));
                facturador.es_prueba = documentos.First().Punto_venta.Modo_prueba;

                // Lots after the first skip ValidarFacturador and go straight to the request.
                if (_n_lote > 1)
                    continuarConEsteCuit = true;
                else
                {
                    try
                    {
                        resp = DeltaFE.ValidarFacturador(facturador);
                    }
                    catch (Exception ex)
                    {
                        if (_timeout)
                        {//si se cerró por timeout, tomar la excepcion del otro método
                            return;
                        }
                        else
                        {
                            excepcion = ex;
                            // Stops the watcher so it cannot later replace this error with a
                            // timeout.
                            _thTimeOutConexion.Abort();
                            DispararIntentoFinalizado();
                            return;
                        }
                    }
                    // A null response leaves continuarConEsteCuit true, so the request still goes
                    // ahead.
                    if (resp != null)
                    {
                        // Any non-zero code counts as a rejection, and respuestaTexto becomes the
                        // error message.
                        if (resp.respuestaCodigo != 0)
                        {
                            Exception ex = new Exception(resp.respuestaTexto);
                            ex.Source = "Delta.frmObtenerCAE.AutorizarDocumentos()";
                            excepcion = ex;
                            _thTimeOutConexion.Abort();
                            DispararIntentoFinalizado();
                            return;
                        }
                        else
                            continuarConEsteCuit = true;
                    }
                }

                if (continuarConEsteCuit) //Configuramos las notificaciones
                {
                    try
                    {
                        // Added per issuer and removed in finally, so the handler is never
                        // attached twice across passes.
                        DocumentoNegocio.NuevoEstado += FrmObtenerCAE_nuevoEstado;

                        string estado = "Solicitando CAE";
                        // For lot 3 the text becomes "Solicitando CAE, lote #3".
                        if (!_notificaCAE || _n_lote > 1)
                            estado = "Solicitando CAE, lote #" + _n_lote.ToString();
                        FrmObtenerCAE_nuevoEstado(estado);
                        DocumentoNegocio.SolicitarCAE(documentos, lanzarExcepcionRechazo, _notificaCAE);
                        // The watcher stops once the request returns, so PDF generation, e-mail
                        // queuing and printing, including any printer dialog, are not timed.
                        _thTimeOutConexion.Abort();

                        // Only documents that received a CAE (Cae > 0) and have Impreso > 0 are
                        // finished.
                        foreach (Documento doc in documentos)
                            if (doc.Cae > 0)
                            {
                                if (doc.Impreso > 0)
                                {
                                    if (_generaPDF)
                                    {
                                        FrmObtenerCAE_nuevoEstado("Generando PDF");
                                        try
                                        {
                                            // PDF errors are swallowed so one failure does not
                                            // stop e-mail or printing.
                                            string resultado_pdf = DocumentoNegocio.GenerarPDF(doc, false);
                                        }
                                        catch { }
                                    }

                                    // The backup state is set to pending whether or not PDF
                                    // generation succeeded, because PDF errors are swallowed
                                    // above.
                                    DocumentoNegocio.SetearEstadoRespaldo(doc, Documento.EstadoRespaldo.A_Respaldar);

                                    //Envío por email
                                    string email_receptor = string.Empty;
                                    // Becomes false in test mode, marking the queued e-mail as not
                                    // going to the main recipient.
                                    bool es_email_receptor_principal = true;
                                    if (doc.Punto_venta != null && doc.Entidad != null)
                                    {
                                        if (!string.IsNullOrEmpty(doc.Entidad.Email))
                                            email_receptor = doc.Entidad.Email;
                                        // In test mode Email_modo_prueba replaces the client's
                                        // address when set; otherwise the client's address remains
                                        // but is marked non-principal.
                                        if (doc.Punto_venta.Modo_prueba)
                                        {//si está en modo prueba, no se envía por el email del cliente, se envía por el de control o desarrollo
                                            es_email_receptor_principal = false;
                                            if (!string.IsNullOrEmpty(doc.Punto_venta.Email_modo_prueba))
                                                email_receptor = doc.Punto_venta.Email_modo_prueba;
                                        }
                                    }
                                    if (_enviaEmail)
                                    {
                                        if (doc.Punto_venta != null)
                                        {
                                            // E-mail is queued only for web service emission, and only
                                            // when the point of sale sends mail on its own or the
                                            // caller asked to ignore that setting.
                                            if (doc.Punto_venta.Tipo_emision == (short)PuntoVenta.TipoEmision.Electronica)
                                            {
                                                if (doc.Punto_venta.EmailAut || _ignorarConfigEmailPuntoVenta)
                                                {
                                                    // The e-mail is queued only when an entity exists
                                                    // and the chosen address passes Utils.ValidarEmail.
                                                    if (doc.Entidad != null && Utils.ValidarEmail(email_receptor))
                                                    {
                                                        int id_email = EmailNegocio.Guardar(new Email(email_receptor, doc.Id, Email.EstadoEmail.A_Enviar, es_email_receptor_principal));
                                                        FrmObtenerCAE_nuevoEstado("Guardando email en cola de envíos pendientes");
                                                        // The one-second pause keeps the status text
                                                        // visible.
                                                        Thread.Sleep(1000);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Starts from the caller's choice and is cleared when the
                                    // point of sale does not print on its own.
                                    bool continuar_impresion_automatica = _imprimeAut;
                                    string impresora_impresion_aut = string.Empty;
                                    short copias_impresion_aut = 1;
                                    bool seleccionar_tamano = false;
                                    PuntoVenta.TamanosImpresionElectronica tamano_documento = PuntoVenta.TamanosImpresionElectronica.SinEspecificar;
                                    if (_imprimeAut)
                                    {
                                        // With confirmation on, the user picks printer, copies and
                                        // size, and the point of sale's ImprimirAut and extra-copy
                                        // settings are not used.
                                        if (Configuracion.FacturadorArticulos_ConfirmarImpresion)
                                        {
                                            using (frmSeleccionarImpresora frm = new frmSeleccionarImpresora(doc.Punto_venta.Impresora_local))
                                            {
                                                // For A4 and both reduced sizes the point of sale's
                                                // size is proposed and size selection is switched
                                                // off; other sizes let the user choose.
                                                switch (doc.Punto_venta.TamanoImpresion)
                                                {
                                                    case PuntoVenta.TamanosImpresionElectronica.A4:
                                                    case PuntoVenta.TamanosImpresionElectronica.REDUCIDO_1_3:
                                                    case PuntoVenta.TamanosImpresionElectronica.REDUCIDO_1_5:
                                                        frm.seleccionar_tamano = false;frm.tamano_impresion_propuesto = doc.Punto_venta.TamanoImpresion;
                                                    break;
                                                }
                                                DialogResult res = frm.ShowDialog(this, false);
                                                impresora_impresion_aut = frm.impresora_seleccionada;
                                                copias_impresion_aut = (short)frm.copias;
                                                seleccionar_tamano = frm.seleccionar_tamano;
                                                tamano_documento = frm.tamano_impresion;
                                            }
                                        }
                                        else
                                        {
                                            if (doc.Punto_venta.ImprimirAut)
                                            {
                                                // When the point of sale prints on its own, its local
                                                // printer, if set, is used.
                                                if (!String.IsNullOrEmpty(doc.Punto_venta.Impresora_local))
                                                    impresora_impresion_aut = doc.Punto_venta.Impresora_local;
                                            }
                                            else
                                                continuar_impresion_automatica = false;

                                            // Extra copies are added to one copy, so without
                                            // duplicates enabled one copy is printed.
                                            if (doc.Punto_venta.Imprimir_duplicado)
                                                copias_impresion_aut += (short)doc.Punto_venta.Copias_extras;
                                        }
                                    }
                                    
                                    // False whenever _imprimeAut is false, so nothing prints in
                                    // that case.
                                    if (continuar_impresion_automatica)
                                    {
                                        // Only picks the status text; the print size is decided
                                        // below.
                                        switch (doc.Punto_venta.TamanoImpresion)
                                        {
                                            case PuntoVenta.TamanosImpresionElectronica.REDUCIDO_1_3:
                                            case PuntoVenta.TamanosImpresionElectronica.REDUCIDO_1_5:
                                                FrmObtenerCAE_nuevoEstado("Imprimiendo comprobante reducido");
                                                break;
                                            default:
                                                FrmObtenerCAE_nuevoEstado("Imprimiendo por defecto");
                                                break;
                                        }

                                        // The chosen size applies only when the dialog allowed
                                        // choosing one; otherwise SinEspecificar is passed.
                                        if (seleccionar_tamano)
                                            DocumentoNegocio.ImprimirDocumento(doc, impresora_impresion_aut, copias_impresion_aut, tamano_documento);
                                        else
                                            DocumentoNegocio.ImprimirDocumento(doc, impresora_impresion_aut, copias_impresion_aut, PuntoVenta.TamanosImpresionElectronica.SinEspecificar);
                                    }
                                }
                            }
                    }
                    catch (Exception ex)
                    {
                        // After a timeout the watcher already set excepcion and raised completion,
                        // so the worker just returns.
                        if (_timeout)//si se cerró por timeout, tomar la excepcion del otro método
                            return;
                        else
                        {
                            // The error is recorded but the loop goes on to the next issuer, where
                            // a later error overwrites it.
                            _thTimeOutConexion.Abort();
                            excepcion = ex;
                        }
                    }
                    finally
                    {
                        DocumentoNegocio.NuevoEstado -= FrmObtenerCAE_nuevoEstado;
                    }
                }
            }
            // Reached after all issuers, including when a request error was recorded, so the form
            // closes in every non-timeout case that did not return earlier.
            DispararIntentoFinalizado();

            if (Configuracion.AbortarThreadsFinalizados)
                Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// The null check covers the case of no subscribers, such as before Shown runs.
        /// </summary>
        private void DispararIntentoFinalizado()
        {
            if (intentoFinalizado != null)
                intentoFinalizado(string.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Descripción breve de InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmObtenerCAE));
            this.gpbCargando = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblCargando = new System.Windows.Forms.Label();
            this.gpbCargando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gpbCargando
            // 
            this.gpbCargando.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpbCargando.Controls.Add(this.pictureBox1);
            this.gpbCargando.Controls.Add(this.lblCargando);
            this.gpbCargando.Location = new System.Drawing.Point(0, 0);
            this.gpbCargando.Name = "gpbCargando";
            this.gpbCargando.Size = new System.Drawing.Size(256, 32);
            this.gpbCargando.TabIndex = 0;
            this.gpbCargando.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(230, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 12);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lblCargando
            // 
            this.lblCargando.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCargando.ForeColor = System.Drawing.Color.Black;
            this.lblCargando.Location = new System.Drawing.Point(8, 24);
            this.lblCargando.Name = "lblCargando";
            this.lblCargando.Size = new System.Drawing.Size(216, 21);
            this.lblCargando.TabIndex = 0;
            this.lblCargando.Text = "Obteniendo CAE";
            this.lblCargando.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmObtenerCAE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(256, 32);
            this.Controls.Add(this.gpbCargando);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmObtenerCAE";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Autorizando";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmObteniendoCAE_FormClosing);
            this.Shown += new System.EventHandler(this.frmObtenerCAE_Shown);
            this.gpbCargando.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
