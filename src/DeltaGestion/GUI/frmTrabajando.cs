using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using DeltaGestion.Negocio;
using System.Drawing;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// frmTrabajando (GestionN).< br />
    /// Pantalla que informa al usuario que el sistema esta trabajando y por consiguiente debe esperar a que termine su proceso finalice.< br />
    /// Bajo este formulario se mostrara en forma modal el formulario que este efectuando el trabajo.< br />
    /// </summary>
    public class frmTrabajando : FormEx
    {
        /// <summary>
        /// (GestionN).< br />
        /// Indica si hay una solicitud de cierre del formulario.< br />
        /// </summary>
        private bool _cierre_solicitado = false;

        /// <summary>
        /// (DeltaGestionN).< br />
        /// Indica si el formulario debe efectuar periodicamente ping hacia la base de datos.< br />
        /// </summary>
        private bool _hacePingDB = false;

        /// <summary>
        /// (DeltaGestionN).< br />
        /// Indica cuantos pings a la base de datos fueron OK.< br />
        /// </summary>
        private int _pingsDB_OK = 0;

        /// <summary>
        /// (DeltaGestionN).< br />
        /// Indica si el formulario ya hizo loggeo del ping a la base de datos.< br />
        /// </summary>
        private bool _pingDB_logged = false;

        /// <summary>
        /// (GestionC).< br />
        /// Indica si se solicito el cierre del formulario.< br />
        /// Se actualiza cuando se produce el cierre del formulario.< br />
        /// </summary>
        public bool CierreSolicitado = false;

        /// <summary>
        /// Indica que el usuario cerró el formulario antes de que la tarea terminara.
        /// </summary>
        public bool Cancelado = false;

        /// <summary>
        /// La tarea que trabaja bajo este formulario lo pone en true al terminar, y el formulario se cierra.
        /// </summary>
        public bool IsToCloseForm
        {
            get { return _cierre_solicitado; }
            set { if (value) { this.tareaFinalizada(); } }
        }

        /// <summary>
        /// private.< br />
        /// Contiene el estado actual de proceso, posiblemente mostrado en lblEstado.< br />
        /// </summary>
        private string txtEstado;

        /// <summary>
        /// private.< br />
        /// Contiene los puntos que se muestran a continuacion del estado en lblEstado.< br />
        /// </summary>
        private string txtPuntos;

        /// <summary>
        /// private.< br />
        /// Timer de actualizacion del estado mostrado.< br />
        /// </summary>
        private System.Timers.Timer aTimer;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// (Gestion).< br />
        /// Constructor que acepta parámetros y lanza la ventana en que está trabajando el sistema.< br />
        /// </summary>
        public frmTrabajando(string estadoInicial = null, int ancho_extra = 0, bool hacePingDB = false)  {
            // The interval is in milliseconds, so 1000 gives one tick per second for both the dots
            // and the DB ping.
            aTimer = new System.Timers.Timer(1000);
            InitializeComponent();
            // This is a static setting and turns off the cross-thread check for every control in
            // the process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
            this.Visible = true;

            //
            //- Si se modifico el ancho, incrementar tamaño de componentes.
            if (ancho_extra > 0)
            {
                // frmTrabajando
                this.Width  = this.Width  + ancho_extra;
                // gpbCargando
                gpbCargando.Width  = gpbCargando.Width  + ancho_extra;
                // lblEstado
                lblEstado.Width  = lblEstado.Width  + ancho_extra;
            }

            // Fijar tamaño de lblEstado
            lblEstado.Size = new System.Drawing.Size(lblEstado.Width, lblEstado.Height);
            lblEstado.Visible = true;
            // Color de fondo de gpbCargando y del form
            gpbCargando.BackColor = System.Drawing.Color.FromName("Control");
            // The form background copies the group box color so the two blend together.
            this.BackColor = gpbCargando.BackColor;

            //
            //- 
            if (estadoInicial != null) {
                lblEstado.Text = estadoInicial;
            }
            // txtEstado keeps the text without dots; the timer appends the dots each tick.
            txtEstado = lblEstado.Text;

            //
            //- Para modo saca copia, se hacen pings a la bd (para evitar el timeout por inactividad de las conexiones pool.
            _hacePingDB = hacePingDB;

            // The log call marks the start of a pinging session; tareaFinalizada logs the matching
            // end once.
            if (_hacePingDB) {
                Configuracion.GrabarLogSistema("Form del modo saca copia abierto. DB pings ON.", true);
            }

            //
            //- Timer actualiza estado del proceso.
            aTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.actualizarEstado);
            // The timer starts inside the constructor, so ticks can fire before the form is shown.
            // Those early ticks land in the swallowed Invoke failure above.
            aTimer.Start();
        }

        /// <summary>
        /// (DeltaGestion).< br />
        /// Actualizo estado del form a partir del timer.< br />
        /// </summary>
        /// <param name="sender">Quien lo invoco.</param>
        /// <param name="e">Parametros.</param>
        private void actualizarEstado(Object sender, System.Timers.ElapsedEventArgs e) {

            //
            //- Actualizo visualizacion de estado de proceso.
            switch (txtPuntos) {
                // The dots cycle null, ".", "..", "...", then back to null. The label shows the
                // status text followed by 0 to 3 dots, advancing one step per tick.
                case null:
                    txtPuntos = ".";
                    break;
                case ".":
                    txtPuntos = "..";
                    break;
                case "..":
                    txtPuntos = "...";
                    break;
                case "...":
                    txtPuntos = null;
                    break;
            }

            // Efectuar cambio
            try {
                // Elapsed runs on a thread-pool thread, so the label is written through Invoke on
                // the UI thread. Invoke throws if the window handle is not created yet or is
                // already destroyed; that tick is then skipped.
                this.Invoke((MethodInvoker)delegate {
                    lblEstado.Text = txtEstado + txtPuntos;
                });
            }
            catch
            {}

            //
            //- Efectuar chequeos de modo saca copia.
            if (_hacePingDB) {
                // A failing ping or log call is swallowed so the timer keeps ticking and the dot
                // animation continues.
                try {
                    //- DB Ping.
                    if (DeltaGestion.Negocio.DeltaGestionNegocio.DummyQueryOK()) {
                        // Counts consecutive successful pings only.
                        _pingsDB_OK = _pingsDB_OK + 1;
                    }
                    else {
                        // Any failed ping restarts the 60-ping wait from zero.
                        _pingsDB_OK = 0;
                    }

                    // Pings run once per timer tick, about one per second, and a failed ping
                    // resets the count. So 60 means about 60 seconds of consecutive successful
                    // pings before background threads start and the form closes.
                    if (_pingsDB_OK >= 60) {
                        string chequeosPasados = "Finalizaron en orden los chequeos validaciones para modo saca copia. Pings OK: " + _pingsDB_OK.ToString();
                        // Terminar con el ping.
                        try {
                            // Threads start only if they are not already active. Any exception
                            // here is swallowed so the form still closes on the next line.
                            if (DeltaGestion.Negocio.ThreadsConcurrentesNegocio.threadsActivos == false) {
                                ThreadsConcurrentesNegocio.IniciarThreads(chequeosPasados);
                            }
                        } catch { }
                        // Closing fires FormClosing, which stops the timer. That ends the pings
                        // and this check.
                        this.tareaFinalizada(chequeosPasados);  // (Para deterner el ping a la BD).
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// (GestionC).< br />
        /// Cambia el estado de proceso actual label . El mismo se palpa en el timer del form.< br />
        /// Es invocado generalmente por algun thread del proceso largo que se este efectuando.< br />
        /// </summary>
        /// <param name="estado">Estado del proceso.</param>
        public void actualizarEstado(string estado)
        {
            //
            //- Actualizo visualizacion de estado de proceso.
            try {
                // The new text is not drawn here. It appears on the next timer tick, up to one
                // second later.
                this.Invoke((MethodInvoker)delegate {
                    this.txtEstado = estado;
                }); 
            }
            catch
            {}

            // Es posible que el cierre haya sido solicitado.
            try {
                // If an earlier close request could not complete, a later status update from the
                // worker retries it.
                if (_cierre_solicitado) {
                    this.cerrarFormulario();
                }
            }
            catch { }          
        }

        /// <summary>
        /// (DeltaGestionN).< br />
        /// Cierra el form por finalizacion de la tarea que esta invocando.< br />
        /// </summary>
        /// <param name="sender">Objeto invocante.</param>
        public void tareaFinalizada(object sender = null)
        {
            if (_hacePingDB) {
                // The flag limits the log to one entry even when tareaFinalizada is called several
                // times, for example by the ping check and by the caller.
                if (!_pingDB_logged) {
                    try {
                        _pingDB_logged = true;
                        string txtSalida = string.Empty;

                        // Only a non-empty string sender is appended to the log line; other sender
                        // types log without a suffix.
                        if (sender as string != null) {

                            if (sender != null)
                            {
                                // Buscar tipo de cierre
                                if (!string.IsNullOrEmpty(sender.ToString()))
                                {
                                    txtSalida = "                    [" + sender.ToString() + "]";
                                }
                            }

                        }

                        // Grabar
                        Configuracion.GrabarLogSistema("Form del modo saca copia finaliza liberado." + txtSalida, true);
                        
                    }
                    catch { }
                }
            }

            //
            //- Hay cierre.
            _cierre_solicitado = true;

            // Cerrar
            try {
                // _cierre_solicitado is set before closing so that frmTrabajando_Shown and later
                // actualizarEstado calls can still close the form if this attempt happens before
                // it is displayed.
                this.Invoke((MethodInvoker)delegate { this.cerrarFormulario(); });
            }
            catch (Exception) {
                // Si falla, intentar cerrar directamente
                try {
                    // The direct close is a fallback for when Invoke fails, for example before the
                    // window handle exists.
                    this.cerrarFormulario();
                }
                catch (Exception ex)  { 
                    // Loggear
                    Configuracion.GrabarLogError("Falló cierrech formIndeterminado. Error:" + ex.Message, true);                    
                }                              
            }
        }

        /// <summary>
        /// Runs on the worker thread: deletes the sales quotes older than 30 days that were not
        /// converted, then closes this window.
        /// </summary>
        public void PurgarPresupuestos()
        {
            try { DocumentoNegocio.PurgarPresupuestos(); }
            finally { tareaFinalizada(); }
        }

        /// <summary>
        /// Closes the form at once, without the end-of-task log; call it on the UI thread.
        /// </summary>
        public void Parar()
        {
            this.tareaFinalizada();
        }

        public void Cerrar(bool cerrar)
        {
            if (cerrar) { this.tareaFinalizada(); }
        }

        public void abortarFrmTrabajando()
        {
            _cierre_solicitado = true;
            this.cerrarFormulario();
        }

        /// <summary>
        /// (DeltaGestion).< br />
        /// Recibe el evento shown del form.< br />
        /// Si la finalizacion de la tarea que invocaba este form ocurrió antes
        /// de que este form se haya activado, cerrarlo.< br />
        /// </summary>
        /// <param name="sender">Objeto invocante.</param>
        /// <param name="e">Parámetros para tratamiento del cierre.</param>
        private void frmTrabajando_Shown(object sender, EventArgs e)
        {
            // Si la finalizacion de la tarea que invocaba este form ocurrió antes
            // de que este form se haya activado, cerrarlo.
            if (_cierre_solicitado)
            {
                // The task can finish before ShowDialog displays the form. Closing here prevents
                // the window from staying open with nobody left to close it.
                this.Close();
            }


        }

        /// <summary>
        /// (GestionC).< br />
        /// Atrapar el cierre del form.< br />
        /// </summary>
        private void frmTrabajando_FormClosed(object sender, FormClosedEventArgs e) {

            // Permitir que efectivamente se cierre el form.
            CierreSolicitado = false;
        }

        /// <summary>
        /// (GestionC).< br />
        /// Antes de cerrar el formulario.< br />
        /// </summary>
        private void frmTrabajando_FormClosing(object sender, FormClosingEventArgs e) {

            // Permitir que efectivamente se cierre el form.
            CierreSolicitado = false;
            Cancelado = !_cierre_solicitado;

            //
            //- Detener timer.
            aTimer.Stop();
        }

        /// <summary>
        /// (GestionC).< br />
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose, not during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// (GestionC).< br />
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTrabajando));
            this.gpbCargando = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblEstado = new System.Windows.Forms.Label();
            this.gpbCargando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gpbCargando
            // 
            this.gpbCargando.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpbCargando.Controls.Add(this.pictureBox1);
            this.gpbCargando.Controls.Add(this.lblEstado);
            this.gpbCargando.Location = new System.Drawing.Point(21, 13);
            this.gpbCargando.Name = "gpbCargando";
            this.gpbCargando.Size = new System.Drawing.Size(229, 31);
            this.gpbCargando.TabIndex = 0;
            this.gpbCargando.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(5, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(17, 17);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lblEstado
            // 
            this.lblEstado.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEstado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEstado.Location = new System.Drawing.Point(29, 12);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(126, 13);
            this.lblEstado.TabIndex = 0;
            this.lblEstado.Text = "Procesando";
            this.lblEstado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmTrabajando
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ClientSize = new System.Drawing.Size(272, 57);
            this.Controls.Add(this.gpbCargando);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTrabajando";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Procesando";
            this.FormClosing += new FormClosingEventHandler(frmTrabajando_FormClosing);
            this.FormClosed += new FormClosedEventHandler(frmTrabajando_FormClosed);
            this.Shown += new EventHandler(frmTrabajando_Shown);
            this.gpbCargando.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private GroupBox gpbCargando;
        private Label lblEstado;
        private PictureBox pictureBox1;

        /// <summary>
        /// (DeltaGestion).< br />
        /// Cerrar este formulario o procedimiento.< br />
        /// </summary>
        private void cerrarFormulario()
        {
            // All close paths go through here; it must run on the UI thread or be reached through
            // Invoke.
            this.Close();
        }
    }
}
