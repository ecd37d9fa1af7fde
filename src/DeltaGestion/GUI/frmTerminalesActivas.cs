/*
 * Shows the active terminals in a list that refreshes itself while the form stays open. The
 * constructor sets the run flag and starts a background thread. Each thread loads the terminals on
 * the UI thread, sleeps five seconds and then starts the next thread. Closing the form clears the
 * run flag so no further thread starts, and clears the shared instance.
 */
using DeltaGestion.Negocio;
using Support;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
namespace DeltaGestion.GUI
{
    public class frmTerminalesActivas : FormEx
    {
        bool _correrThreads = false, _actualizandoTerminales = false;
        /// <summary>
        /// The shared form that GetInstance returns; it is reset to null when the form closes.
        /// </summary>
        static private frmTerminalesActivas _instance = null;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private ListBoxEx lstTerminales;
        public frmTerminalesActivas()
        {
            _correrThreads = true;
            InitializeComponent();
            CorrerThreads();
        }
        public static frmTerminalesActivas GetInstance()
        {
            if (_instance == null)
                _instance = new frmTerminalesActivas();
            return _instance;
        }
        private void CorrerThreads()
        {
            if (_correrThreads)
                new Thread(new ThreadStart(threadActualizarTerminales)).Start();
        }
        private void threadActualizarTerminales()
        {
            if (_correrThreads)
            {
                // Skips this load if an earlier one is still marked as in progress.
                if (!_actualizandoTerminales)
                {
                    _actualizandoTerminales = true;
                    try
                    {
                        // The list box belongs to the UI thread, so the binding runs through
                        // Invoke; any exception is swallowed so the refresh chain keeps going.
                        this.Invoke((MethodInvoker)delegate()
                        {
                            lstTerminales.DataSource = TerminalNegocio.CargarTerminales(TerminalNegocio.Cargar.Activos, 0, false);
                            lstTerminales.DisplayMember = "Terminal.Información";
                            lstTerminales.ValueMember = "Terminal.IDTerminal";
                        });
                    }
                    catch { }
                    _actualizandoTerminales = false;
                }
            }
            // The flag is checked again after the load so that a close during it ends the chain
            // before the next thread is started.
            if (_correrThreads)
            {
                Thread.Sleep(5000);
                CorrerThreads();
            }
            if (Configuracion.AbortarThreadsFinalizados)
                Thread.CurrentThread.Abort();
        }
        private void frmTerminalesActivas_Shown(object sender, EventArgs e)
        {

        }
        private void frmTerminalesActivas_FormClosing(object sender, FormClosingEventArgs e)
        {
            _correrThreads = false;
            // Lets GetInstance build a new form next time instead of returning this closed one.
            _instance = null;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerminalesActivas));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstTerminales = new ListBoxEx();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.groupBox1.Controls.Add(this.lstTerminales);
            this.groupBox1.Location = new System.Drawing.Point(IntConstants.Get(283212), IntConstants.Get(283216));
            this.groupBox1.Name = ResourceStrings.GetString(170041);
            this.groupBox1.Size = new System.Drawing.Size(IntConstants.Get(283220), IntConstants.Get(283224));
            this.groupBox1.TabIndex = IntConstants.Get(283228);
            this.groupBox1.TabStop = IntConstants.Get(283232) != 0;
            this.groupBox1.Text = ResourceStrings.GetString(170041);
            this.lstTerminales.FormattingEnabled = IntConstants.Get(283236) != 0;
            this.lstTerminales.ItemHeight = IntConstants.Get(283240);
            this.lstTerminales.Location = new System.Drawing.Point(IntConstants.Get(283244), IntConstants.Get(283248));
            this.lstTerminales.Name = ResourceStrings.GetString(195266);
            this.lstTerminales.Size = new System.Drawing.Size(IntConstants.Get(283252), IntConstants.Get(283256));
            this.lstTerminales.TabIndex = IntConstants.Get(283260);
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(283264), IntConstants.FontFamilyName(283268));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(283272);
            this.ClientSize = new System.Drawing.Size(IntConstants.Get(283276), IntConstants.Get(283280));
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(283284), (System.Drawing.FontStyle)IntConstants.Get(283288), (System.Drawing.GraphicsUnit)IntConstants.Get(283292), (byte)IntConstants.Get(283296));
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(283300);
            this.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString(173142));
            this.Padding = new System.Windows.Forms.Padding(IntConstants.Get(283304), IntConstants.Get(283308), IntConstants.Get(283312), IntConstants.Get(283316));
            this.MaximizeBox = IntConstants.Get(283320) != 0;
            this.MinimizeBox = IntConstants.Get(283324) != 0;
            this.Name = ResourceStrings.GetString(468715);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.Get(283328);
            this.Text = ResourceStrings.GetString(407476);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTerminalesActivas_FormClosing);
            this.Shown += new System.EventHandler(this.frmTerminalesActivas_Shown);
            this.groupBox1.ResumeLayout(IntConstants.Get(283332) != 0);
            this.ResumeLayout(IntConstants.Get(283336) != 0);
        }
    }
}
