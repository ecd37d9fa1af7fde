/*
 * Collects the characters that a keyboard-style scanner types into a borderless dialog. Each
 * keypress appends to lecturaRealizada and records its time. A one-second timer, run on the UI
 * thread, restores the status once a second passes with no keys. Whether the form is active
 * decides which status shows, and the inactive status also empties the buffer. ESC closes the
 * form, and closing stops the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

namespace DeltaGestion.GUI
{
    public class frmLeerQR : FormEx
    {
        public enum TipoLectura
        {
            Raw,
            QR_FacturaElectronicaAFIP,
            QR_TicketFiscalAFIP,
            QR_MercadoEnvios,
            Barcode3D_DNI_Argentina,
            Auto
        }

        System.Timers.Timer aTimer;
        /// <summary>
        /// DateTime.MinValue means no key has arrived yet, and the timer ignores ticks until one
        /// does.
        /// </summary>
        DateTime _ultimaPulsacion;
        bool _formActivo;
        /// <summary>
        /// When true, losing focus also refreshes the status, which discards a partial read. It is
        /// true if the config value is "1".
        /// </summary>
        bool _resetearLectura;

        public string lecturaRealizada;
        public frmLeerQR.TipoLectura tipoLectura;

        public frmLeerQR()
        {
            _ultimaPulsacion = DateTime.MinValue;
            _resetearLectura = Config.GetConfigString("ResetearLecturaQRcadaVezQueSeMarcaPulsacion") == "1";
            lecturaRealizada = string.Empty;

            InitializeComponent();
            
            aTimer = new System.Timers.Timer(1000);
            // This makes Elapsed run on the form's thread, so it can update lblEstado directly.
            aTimer.SynchronizingObject = this;
            aTimer.Elapsed += new ElapsedEventHandler(ATimer_Elapsed);
            aTimer.Enabled = true;

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            this.Left = (Screen.PrimaryScreen.Bounds.Width / 2) - (this.Width / 2);
        }

        #region Eventos
        private void frmLeerQR_Shown(object sender, EventArgs e)
        {
            this.lecturaRealizada = string.Empty;
            aTimer.Enabled = true;
        }

        private void ATimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_ultimaPulsacion != DateTime.MinValue)
            {
                TimeSpan tiempo = DateTime.Now - _ultimaPulsacion;
                // For example, a key at 0.3 s and a tick at 1.0 s give 700 ms, so "Leyendo" stays;
                // the tick at 2.0 s resets it.
                if (tiempo.TotalMilliseconds >= 1000)
                {
                    ActualizarEstadoEsperaLectura();
                }
            }
        }       

        private void frmLeerQR_Activated(object sender, EventArgs e)
        {
            _formActivo = true;
            ActualizarEstadoEsperaLectura();
        }

        private void frmLeerQR_Deactivate(object sender, EventArgs e)
        {
            _formActivo = false;
            if (_resetearLectura)
            {
                ActualizarEstadoEsperaLectura();
            }
        }
      
        /// <summary>
        /// Active shows the waiting state. Inactive shows the stop prompt and clears
        /// lecturaRealizada, so a read interrupted by lost focus is dropped at the next tick or
        /// deactivation.
        /// </summary>
        public void ActualizarEstadoEsperaLectura()
        {
            if (_formActivo)
            {
                lblEstado.Text = "Esperando lectura de QR";
                lblEstado.BackColor = Color.FromArgb(237, 131, 33);
                picLectorQR.Image = Properties.Resources.lector_qr;
            }
            else
            {
                lblEstado.Text = "Presione ESC para Cancelar";
                lblEstado.BackColor = Color.FromArgb(156, 90, 16);
                picLectorQR.Image = Properties.Resources.detener;
                this.lecturaRealizada = string.Empty;
            }
        }

        private void frmLeerQR_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is ESC. The form closes with whatever lecturaRealizada already holds.
            if (e.KeyChar==(char)27)
            {
                _resetearLectura = true;
                this.Close();
            }
            else
            {
                // Every other character is appended, including control characters such as the '\r'
                // from Enter.
                lecturaRealizada += e.KeyChar;
                _ultimaPulsacion = DateTime.Now;
                lblEstado.Text = "Leyendo . . .";
                lblEstado.BackColor = Color.FromArgb(157, 139, 29);                
            }           
        }

        #endregion Eventos

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // This stops ticks after closing so that Elapsed no longer touches the form's
            // controls.
            aTimer.Enabled = false;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                aTimer.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLeerQR));
            this.lblEstado = new System.Windows.Forms.Label();
            this.picLectorQR = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picLectorQR)).BeginInit();
            this.SuspendLayout();
            // 
            // lblEstado
            // 
            this.lblEstado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(131)))), ((int)(((byte)(33)))));
            this.lblEstado.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEstado.Location = new System.Drawing.Point(152, 8);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(529, 41);
            this.lblEstado.TabIndex = 0;
            this.lblEstado.Text = "Esperando lectura de QR";
            this.lblEstado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picLectorQR
            // 
            this.picLectorQR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(131)))), ((int)(((byte)(33)))));
            this.picLectorQR.Image = global::DeltaGestion.Properties.Resources.lector_qr;
            this.picLectorQR.Location = new System.Drawing.Point(8, 8);
            this.picLectorQR.Name = "picLectorQR";
            this.picLectorQR.Size = new System.Drawing.Size(138, 130);
            this.picLectorQR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLectorQR.TabIndex = 1;
            this.picLectorQR.TabStop = false;
            // 
            // frmLeerQR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 155);
            this.Controls.Add(this.picLectorQR);
            this.Controls.Add(this.lblEstado);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLeerQR";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lectura de QR";
            this.Activated += new System.EventHandler(this.frmLeerQR_Activated);
            this.Deactivate += new System.EventHandler(this.frmLeerQR_Deactivate);
            this.Shown += new System.EventHandler(this.frmLeerQR_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmLeerQR_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.picLectorQR)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblEstado;
        private System.Windows.Forms.PictureBox picLectorQR;
    }
}
