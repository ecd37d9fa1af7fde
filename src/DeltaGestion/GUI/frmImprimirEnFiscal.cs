/*
 * Shows a small dialog while a list of documents is printed on the fiscal controller, with the
 * printing done on a background thread. When the form is shown, it starts that printing thread and
 * a second watchdog thread that counts up to a timeout. Whichever thread finishes first claims the
 * _finalizado flag through Interlocked.CompareExchange and stops the other. The winner then raises
 * intentoFinalizado, whose handler closes the form through Invoke. A 500 ms timer and status
 * events from DocumentoNegocio keep rewriting the label, adding a cycling ellipsis after the
 * current status text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;
using System.ComponentModel;

using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public class frmImprimirEnFiscal : FormEx
    {

        #region<<Declaraciones>>


        #region Varibles

        /// <summary>
        /// Runs the print job; the watchdog aborts it when the timeout is reached first.
        /// </summary>
        private Thread _thAutorizar;
        /// <summary>
        /// Watchdog thread that counts elapsed seconds against _timeout_conexion.
        /// </summary>
        private Thread _thTimeOutConexion;
        /// <summary>
        /// Seconds allowed before the print job is abandoned; with 30, the timeout fires on the
        /// thirtieth one-second step.
        /// </summary>
        private short _timeout_conexion = 30;
        /// <summary>
        /// Seconds counted so far by the watchdog; reset to zero in AutorizarDocumento.
        /// </summary>
        private short _tiempo_conexion = 0;
        /// <summary>
        /// 0 while running; the first thread to finish swaps it to 1, and only that thread raises
        /// intentoFinalizado, so the form gets one close request.
        /// </summary>
        private int _finalizado = 0;
        /// <summary>
        /// Either the exception thrown by the print job (other than ThreadAbortException) or the
        /// timeout exception built by the watchdog.
        /// </summary>
        public Exception excepcion;
        private List<Documento> documentosPendientes = new List<Documento>();

        /// <summary>
        /// Status text shown before the dots; starts as the label's designer text and is replaced
        /// by status events.
        /// </summary>
        private string txtCargando = String.Empty;
        /// <summary>
        /// Ellipsis suffix that cycles on each timer tick.
        /// </summary>
        private string txtPuntos = String.Empty;
        /// <summary>
        /// Ticks on a thread-pool thread, so every label update has to go through Invoke.
        /// </summary>
        private Timer aTimer = new Timer(500);
        #endregion

        #region Controles
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gpbCargando;
        private System.Windows.Forms.Label lblCargando;
        private System.Windows.Forms.PictureBox pictureBox1;
        #endregion

        #region Delegados

        #region<<intentoFinalizado>>
        public delegate void _intentoFinalizado(string mensaje);
        _intentoFinalizado intentoFinalizadoHandler;
        /// <summary>
        /// The accessors swap the handler in a compare-and-swap loop: if another thread changed
        /// intentoFinalizadoHandler between the read and the swap, CompareExchange returns that
        /// newer value and the loop retries with it, so no subscription is lost.
        /// </summary>
        public event _intentoFinalizado intentoFinalizado
        {
            add
            {
                _intentoFinalizado intentoFinalizado_In_Thread;
                _intentoFinalizado newDel;

                _intentoFinalizado expected;

                intentoFinalizado_In_Thread = intentoFinalizadoHandler;
                do
                {
                    expected = intentoFinalizado_In_Thread;
                    newDel = (_intentoFinalizado)Delegate.Combine(expected, value);
                    intentoFinalizado_In_Thread = System.Threading.Interlocked.CompareExchange(ref intentoFinalizadoHandler, newDel, expected);
                } while (intentoFinalizado_In_Thread != expected);
            }
            remove
            {
                _intentoFinalizado intentoFinalizado_In_Thread;
                _intentoFinalizado newDel;

                _intentoFinalizado expected;

                intentoFinalizado_In_Thread = intentoFinalizadoHandler;
                do
                {
                    expected = intentoFinalizado_In_Thread;
                    newDel = (_intentoFinalizado)Delegate.Remove(expected, value);
                    intentoFinalizado_In_Thread = System.Threading.Interlocked.CompareExchange(ref intentoFinalizadoHandler, newDel, expected);
                } while (intentoFinalizado_In_Thread != expected);
            }
        }
        #endregion

        #endregion
        #endregion

        /// <summary>Lets the form scale with the system font when permitir is true.</summary>
        private void PermitirReescalar(bool permitir)
        {
            AutoScaleMode = permitir ? AutoScaleMode.Font : AutoScaleMode.None;
        }

        /// <summary>Shows the label with the system tooltip colours.</summary>
        private void SetColorToolTipDelta(Label etiqueta)
        {
            etiqueta.BackColor = System.Drawing.SystemColors.Info;
            etiqueta.ForeColor = System.Drawing.SystemColors.InfoText;
        }

        /// <summary>Gives the group box the configured control colours.</summary>
        private void SetColorGroupBoxDelta(GroupBox grupo)
        {
            grupo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            grupo.ForeColor = Configuracion.Colores.ForeColorPrincipalControles;
        }

        /// <summary>Gives the form the background colour of the control, so they show as one panel.</summary>
        private void SetColorFormDelta(Control control)
        {
            BackColor = control.BackColor;
        }

        #region<<Eventos>>

        /// <summary>
        /// Stores the list, builds the controls, applies the colours and starts the timer before
        /// the form is shown.
        /// </summary>
        public frmImprimirEnFiscal(List<Documento> documentos)
        {
            documentosPendientes = documentos;
            InitializeComponent();

            this.PermitirReescalar(Configuracion.UsarEscalado);

            this.SetColorToolTipDelta(lblCargando);
            this.SetColorGroupBoxDelta(gpbCargando);
            this.SetColorFormDelta(gpbCargando);
            txtCargando = lblCargando.Text;

            aTimer.Elapsed += new ElapsedEventHandler(actualizarPuntoSuspensivos);
            aTimer.Start();
        }

        private void frmImprimirEnFiscal_Shown(object sender, EventArgs e)
        {
            // Subscribing in Shown means the window handle already exists by the time a worker
            // thread calls Invoke on the form.
            this.intentoFinalizado += new frmImprimirEnFiscal._intentoFinalizado(frmImprimirEnFiscal_intentoFinalizado);
            DocumentoNegocio.DocumentoProcesado += DocumentoNegocio_DocumentoProcesado;
            AutorizarDocumento();
        }

        private void frmImprimirEnFiscal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the ticks so no further label updates are attempted on a closing form.
            aTimer.Stop();
        }

        private void DocumentoNegocio_DocumentoProcesado(Documento documento)
        {
            // Only the text changes here; the next tick or status event puts it on the label.
            txtCargando = "Vendiendo Documentos de "+documento.Impreso_formateado+"...";
        }

        private void frmImprimirEnFiscal_nuevoEstado(string estado)
        {
            txtCargando = estado;
            actualizarPuntosSuspensivos();
        }
        private void actualizarPuntoSuspensivos(object sender, ElapsedEventArgs e)
        {
            actualizarPuntosSuspensivos();
        }
        private void actualizarPuntosSuspensivos()
        {
            // The cycle runs "" to ". " to ". . " and back to "", so a label reads "Imprimiendo
            // documentos", then "Imprimiendo documentos. ", then "Imprimiendo documentos. . ". A
            // null value resets to "".
            switch (txtPuntos)
            {
                case null:
                    txtPuntos = "";
                    break;
                case "":
                    txtPuntos = ". ";
                    break;
                case ". ":
                    txtPuntos = ". . ";
                    break;
                case ". . ":
                    txtPuntos = String.Empty;
                    break;
            }
            try
            {
                // Invoke blocks the calling thread until the UI thread runs the update; the empty
                // catch swallows failures such as a form whose handle is already gone.
                Invoke(new MethodInvoker(() =>
                {
                    lblCargando.Text = txtCargando + txtPuntos;
                    Application.DoEvents();
                    return;
                }));
            }
            catch { }
        }

        private void frmImprimirEnFiscal_intentoFinalizado(string mensaje)
        {
            try
            {
                
                // Close must run on the UI thread, but this handler is raised from a worker
                // thread.
                Invoke(new MethodInvoker(() => { this.Close(); }));
            }
            catch
            {
            }
        }
        #endregion

        #region<<Metodos>>

        /// <summary>
        /// Autoriza los documentos pendientes
        /// </summary>
        private void AutorizarDocumento()
        {
            // Resets the counter and the flag so each run starts fresh.
            _tiempo_conexion = 0;
            _finalizado = 0;
            _thTimeOutConexion = new Thread(_controlarTimeOutConexion);
            _thAutorizar = new Thread(_ejecutarThread);
            _thAutorizar.Start();
            _thTimeOutConexion.Start();
        }

        /// <summary>
        /// Controla tiempo de conexion.
        /// </summary>
        private void _controlarTimeOutConexion()
        {
            // Each call sleeps one second, adds it and recurses until the count equals the
            // timeout, so the default of 30 nests 30 calls.
            Thread.Sleep(1000);
            //Tiempo de conexion + 1 Segundo (el que acaba de pasar)
            _tiempo_conexion += 1;

            if (_tiempo_conexion == _timeout_conexion)
            {
                // Only acts if the printing thread has not already claimed the flag.
                if (Interlocked.CompareExchange(ref _finalizado, 1, 0) == 0)
                {
                    // The print thread's catch ignores ThreadAbortException, so the timeout
                    // message set next is not overwritten.
                    _thAutorizar.Abort();
                    excepcion = new Exception("El tiempo de respuesta ha caducado en " + _timeout_conexion + " segundo(s). Verifique por favor.");
                    if (intentoFinalizadoHandler != null)
                        intentoFinalizadoHandler(String.Empty);
                }
            }
            else
            {
                _controlarTimeOutConexion();
            }
            // When the setting is on, the watchdog thread ends itself at this point.
            if (Configuracion.AbortarThreadsFinalizados)
                Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// Imprime los documentos pendientes en el controlador fiscal
        /// </summary>
        private void _ejecutarThread()
        {
            // Shows the wait cursor for the duration of the print job.
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            bool ganador = false;
            // The business layer's status messages update the label while printing; the handler is
            // removed again in the finally block.
            DocumentoNegocio.NuevoEstado += frmImprimirEnFiscal_nuevoEstado;
            try
            {
                DocumentoNegocio.ImprimirDocumentoFiscal(documentosPendientes);
            }
            catch (Exception ex)
            {
                // An abort caused by the watchdog is not recorded, which leaves the watchdog's
                // timeout message in place.
                if (!(ex is ThreadAbortException))
                    excepcion = ex;
            }
            finally
            {
                // This is false when the watchdog has already timed out and claimed the flag.
                ganador = Interlocked.CompareExchange(ref _finalizado, 1, 0) == 0;
                try
                { if (ganador) _thTimeOutConexion.Abort(); }
                catch { }
                DocumentoNegocio.NuevoEstado -= frmImprimirEnFiscal_nuevoEstado;
                Cursor.Current = Cursors.Default;
                Application.DoEvents();
            }
            // Whichever of the printing thread and the watchdog finishes first raises
            // intentoFinalizado with an empty message, and the form closes on it; callers read the
            // outcome from excepcion, which stays null on success.
            if (ganador && intentoFinalizadoHandler != null)
                intentoFinalizadoHandler(String.Empty);
            // As with the watchdog, the setting decides whether the finished thread aborts itself.
            if (Configuracion.AbortarThreadsFinalizados)
                Thread.CurrentThread.Abort();
        }

        #endregion

        #region<<Diseño>>

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a group box that holds a 64x64 image and the status label, inside a fixed,
        /// centred dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImprimirEnFiscal));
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
            this.gpbCargando.Location = new System.Drawing.Point(12, 12);
            this.gpbCargando.Name = "gpbCargando";
            this.gpbCargando.Size = new System.Drawing.Size(360, 100);
            this.gpbCargando.TabIndex = 0;
            this.gpbCargando.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(6, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lblCargando
            // 
            this.lblCargando.AutoEllipsis = true;
            this.lblCargando.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCargando.ForeColor = System.Drawing.Color.Black;
            this.lblCargando.Location = new System.Drawing.Point(76, 19);
            this.lblCargando.Name = "lblCargando";
            this.lblCargando.Size = new System.Drawing.Size(278, 64);
            this.lblCargando.TabIndex = 0;
            this.lblCargando.Text = "Imprimiendo documentos";
            this.lblCargando.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmImprimirEnFiscal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(384, 124);
            this.Controls.Add(this.gpbCargando);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImprimirEnFiscal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Impresion fiscal";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImprimirEnFiscal_FormClosing);
            this.Shown += new System.EventHandler(this.frmImprimirEnFiscal_Shown);
            this.gpbCargando.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
