/*
 * A modal dialog that runs a manual backup of the application's data, either to a local folder or
 * as a remote option that only shows a notice. The backup type and the last folder used are loaded
 * from Configuracion when the form is built and written back when the user changes them. A local
 * backup runs on a worker thread while a progress form is shown as a dialog. The thread's status
 * messages and its completion signal reach that progress form through this form's NuevoEstado and
 * TareaFinalizada events. One shared instance is handed out by GetInstance and cleared when the
 * form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using static DeltaGestion.Negocio.DeltaGestionNegocio;

namespace DeltaGestion.GUI
{
    public class frmRealizarRespaldo : FormEx
    {
        private string carpeta_defecto_ventas = string.Empty;

        private bool _cargandoConfiguracion;

        /// <summary>
        /// Holds the single shared form returned by GetInstance; FormClosing sets it back to null.
        /// </summary>
        private static frmRealizarRespaldo _instance;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnRespaldar;
        private System.Windows.Forms.GroupBox gbxRespaldoLocal;
        private System.Windows.Forms.Button btnExaminarRuta;
        private TextBoxEx txtRutaRespaldo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdbRespaldoLocal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdbRespaldoRemoto;
        private System.Windows.Forms.GroupBox gbxRespaldoRemoto;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;

        #region Delegados y Eventos

        public delegate void DelegadoNuevoEstado(string estado);
        private DelegadoNuevoEstado abn;
        /// <summary>
        /// Status text raised while a backup runs. Its subscribers are replaced before every local
        /// backup.
        /// </summary>
        public event DelegadoNuevoEstado NuevoEstado
        {
            add
            {
                // Lock-free subscribe: the new delegate list is built from a snapshot of abn and
                // stored only if abn still equals that snapshot. If another thread changed abn in
                // between, the loop starts again, so no concurrent add or remove is lost.
                DelegadoNuevoEstado a, b;
                do
                {
                    a = abn;
                    b = (DelegadoNuevoEstado)System.Delegate.Combine(a, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref abn, b, a) != a);
            }
            remove
            {
                DelegadoNuevoEstado a, b;
                do
                {
                    a = abn;
                    b = (DelegadoNuevoEstado)System.Delegate.Remove(a, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref abn, b, a) != a);
            }
        }

        public delegate void DelegadoTareaFinalizada(object sender);
        private DelegadoTareaFinalizada abo;
        /// <summary>
        /// Raised once when the backup thread ends, whether it succeeded or threw. It uses the same
        /// compare-and-swap add and remove pattern as NuevoEstado.
        /// </summary>
        public event DelegadoTareaFinalizada TareaFinalizada
        {
            add
            {
                DelegadoTareaFinalizada a, b;
                do
                {
                    a = abo;
                    b = (DelegadoTareaFinalizada)System.Delegate.Combine(a, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref abo, b, a) != a);
            }
            remove
            {
                DelegadoTareaFinalizada a, b;
                do
                {
                    a = abo;
                    b = (DelegadoTareaFinalizada)System.Delegate.Remove(a, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref abo, b, a) != a);
            }
        }

        #endregion

        #region Constructores

        /// <summary>
        /// Setting Checked here does not save the configuration. The designer leaves AutoCheck off,
        /// and the CheckedChanged handlers are only attached in the Shown handler.
        /// </summary>
        public frmRealizarRespaldo()
        {
            InitializeComponent();

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnExaminarRuta.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnRespaldar.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
            }

            rdbRespaldoLocal.Checked = Configuracion.RespaldoLocal;
            txtRutaRespaldo.Text = Configuracion.RespaldoManualRutaDefecto;
            rdbRespaldoRemoto.Checked = Configuracion.RespaldoRemoto;

            ActivarTipoRespaldoSeleccionado();

            // Focus goes to the backup button when a remote backup is selected or a default folder
            // is already known. Otherwise it goes to the path box so the user can type a folder
            // first.
            if (Configuracion.RespaldoLocal)
            {
                if (!string.IsNullOrEmpty(Configuracion.RespaldoManualRutaDefecto))
                {
                    btnRespaldar.Focus();
                }
                else
                {
                    txtRutaRespaldo.Focus();
                }
            }
            else
            {
                btnRespaldar.Focus();
            }
        }

        #endregion



        #region Métodos estáticos

        /// <summary>
        /// Crea una nueva instancia del formulario o retorna la instancia actual.
        /// </summary>
        public static frmRealizarRespaldo GetInstance()
        {
            // The form is created lazily. Later calls return the same form until FormClosing
            // resets the field.
            if (_instance == null)
            {
                _instance = new frmRealizarRespaldo();
            }

            return _instance;
        }

        #endregion



        #region Manejadores de eventos

        /// <summary>
        /// Wiring the handlers and turning on AutoCheck only after the form is shown means the
        /// values loaded in the constructor are not saved back as if the user had changed them.
        /// </summary>
        private void frmRealizarRespaldo_Shown(object sender, EventArgs e)
        {
            rdbRespaldoLocal.CheckedChanged += new System.EventHandler(this.tipoRespaldo_CheckedChanged);
            rdbRespaldoRemoto.CheckedChanged += new System.EventHandler(this.tipoRespaldo_CheckedChanged);

            rdbRespaldoLocal.AutoCheck = true;
            rdbRespaldoRemoto.AutoCheck = true;
        }

        /// <summary>
        /// Both flags are copied from the radio buttons and then saved together under the
        /// RESPALDOLOCAL key. The matching group box is enabled afterwards.
        /// </summary>
        private void tipoRespaldo_CheckedChanged(object sender, EventArgs e)
        {
            Configuracion.RespaldoLocal = rdbRespaldoLocal.Checked;
            Configuracion.RespaldoRemoto = rdbRespaldoRemoto.Checked;

            Configuracion.GuardarConfiguracion(Configuracion.RESPALDOLOCAL, string.Empty);

            ActivarTipoRespaldoSeleccionado();
        }

        /// <summary>
        /// The dialog opens at the current path only when that folder exists. An empty selection or
        /// a cancel leaves the text box unchanged. The dialog is disposed in the finally block even
        /// if showing it throws.
        /// </summary>
        private void ExaminarRutaRespaldo()
        {
            FolderBrowserDialog fbdExaminarRuta = new FolderBrowserDialog();
            try
            {
                fbdExaminarRuta.RootFolder = Environment.SpecialFolder.MyComputer;

                if (!string.IsNullOrEmpty(txtRutaRespaldo.Text))
                {
                    if (System.IO.Directory.Exists(txtRutaRespaldo.Text))
                    {
                        fbdExaminarRuta.SelectedPath = txtRutaRespaldo.Text;
                    }
                }

                if (FolderBrowserLauncher.ShowFolderBrowser(fbdExaminarRuta, null) == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(fbdExaminarRuta.SelectedPath))
                    {
                        txtRutaRespaldo.Text = fbdExaminarRuta.SelectedPath;
                    }
                }
            }
            finally
            {
                if (fbdExaminarRuta != null)
                {
                    fbdExaminarRuta.Dispose();
                }
            }
        }

        private void btnExaminarRuta_Click(object sender, EventArgs e)
        {
            ExaminarRutaRespaldo();
        }

        private void btnRespaldar_Click(object sender, EventArgs e)
        {
            Respaldar();
        }

        private void frmRealizarRespaldo_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void txtRutaRespaldo_DoubleClick(object sender, EventArgs e)
        {
            ExaminarRutaRespaldo();
        }

        /// <summary>
        /// Enter (character 13) is marked handled so the text box does not process it. It opens the
        /// folder browser only when no path has been typed.
        /// </summary>
        private void txtRutaRespaldo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                if (string.IsNullOrEmpty(txtRutaRespaldo.Text))
                {
                    ExaminarRutaRespaldo();
                }
            }
        }

        #endregion



        #region Métodos de instancia

        /// <summary>
        /// If both radio buttons were somehow checked, the local backup wins. With neither checked,
        /// the user is only told to choose a type.
        /// </summary>
        private void Respaldar()
        {
            if (rdbRespaldoLocal.Checked || rdbRespaldoRemoto.Checked)
            {
                if (rdbRespaldoLocal.Checked)
                {
                    RespaldoLocal();
                }
                else if (rdbRespaldoRemoto.Checked)
                {
                    RespaldoRemoto();
                }
            }
            else
            {
                DialogResult dr = MessageBox.Show("Debe seleccionar el tipo de respaldo que desea realizar.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The steps are: validate the folder, save it as the new default, connect a fresh progress
        /// form, start the worker thread, then wait on that form's modal dialog. Both validation
        /// failures return before anything is saved or started.
        /// </summary>
        private void RespaldoLocal()
        {
            string ruta_respaldo = string.Empty;

            if (string.IsNullOrEmpty(txtRutaRespaldo.Text))
            {
                DialogResult dr = MessageBox.Show("Debe indicar la ruta en donde se alojará el respaldo manual.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ruta_respaldo = txtRutaRespaldo.Text;

            if (!System.IO.Directory.Exists(ruta_respaldo))
            {
                DialogResult dr = MessageBox.Show("La ruta de respaldo indicada no es válida.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            #region Guardar la ruta de respaldo indicada como ruta por defecto

            Configuracion.RespaldoManualRutaDefecto = ruta_respaldo;
            Configuracion.GuardarConfiguracion(Configuracion.RESPALDOLOCALTIPOMANUAL, string.Empty);

            #endregion

            // Clearing both delegate lists drops handlers left over from earlier runs. Those
            // handlers point at progress forms that are already closed, and each run attaches only
            // its own frmTrabajando.
            abn = null;
            abo = null;

            #region Forma para mostrar el estado del proceso

            frmTrabajando ft = new frmTrabajando("Realizando Respaldo Local", 1, true);
            NuevoEstado += new DelegadoNuevoEstado(ft.actualizarEstado);
            TareaFinalizada += new DelegadoTareaFinalizada(ft.tareaFinalizada);

            #endregion

            // The thread writes this local through the closure. It is read only after ShowDialog
            // returns, which happens after the progress form closes.
            bool respaldo_realizado = false;

            #region Lanzar thread
            // The thread waits 500 ms, then runs the backup while relaying each status message
            // from Respaldos through EmitirEstado. An exception is shown as an error message and
            // the result stays false. The finally block unsubscribes and raises TareaFinalizada in
            // every case.
            System.Threading.Thread thRespaldo = new System.Threading.Thread(delegate()
            {
                System.Threading.Thread.Sleep(500);
                Respaldos respaldos = new Respaldos();
                respaldos.NuevoEstado += new Respaldos.DelegadoNuevoEstado(this.EmitirEstado);
                try
                {
                    respaldo_realizado = respaldos.RealizarRespaldoLocal(ruta_respaldo, string.Empty);
                }
                catch (Exception exc)
                {
                    DialogResult dr = MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    respaldos.NuevoEstado -= new Respaldos.DelegadoNuevoEstado(this.EmitirEstado);
                    this.lanzarTareaFinalizada();
                }
                // When AbortarThreadsFinalizados is set, the thread ends itself with Thread.Abort
                // after signalling completion.
                if (Configuracion.AbortarThreadsFinalizados) System.Threading.Thread.CurrentThread.Abort();
            });
            thRespaldo.Start();
            #endregion

            // The button stays disabled while the progress dialog is open, and is enabled again
            // once it returns.
            btnRespaldar.Enabled = false;

            DialogResult dres = ft.ShowDialog();

            btnRespaldar.Enabled = true;

            if (respaldo_realizado)
            {
                DialogResult dr = MessageBox.Show("El respaldo se realizó correctamente, desea abrir la ruta indicada para visualizar el archivo?", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                // The folder is checked again before Explorer is opened, because it may have been
                // removed during the backup.
                if (dr == DialogResult.Yes && System.IO.Directory.Exists(Configuracion.RespaldoManualRutaDefecto))
                {
                    Utils.AbrirCarpetaEnExplorador(Configuracion.RespaldoManualRutaDefecto);
                }
            }
        }

        /// <summary>
        /// No backup is performed here. The user only gets a warning that recommends the local
        /// backup instead.
        /// </summary>
        private void RespaldoRemoto()
        {
            DialogResult dr = MessageBox.Show("Solamente la empresa Soluciones Vértice puede realizar el respaldo Remoto. Utilice Respaldo Local Manual como Alternativa." + Environment.NewLine + Environment.NewLine + "Consulte en http://www.vertice.example.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// This runs on whatever thread Respaldos raises its event from, which is the worker thread
        /// during a local backup.
        /// </summary>
        private void EmitirEstado(string estado)
        {
            if (abn != null)
            {
                abn(estado);
            }
        }

        /// <summary>
        /// Subscribers always receive a null sender.
        /// </summary>
        private void lanzarTareaFinalizada()
        {
            if (abo != null)
            {
                abo(null);
            }
        }

        /// <summary>
        /// Only the group box of the selected type accepts input. When neither type is selected,
        /// both group boxes are disabled.
        /// </summary>
        private void ActivarTipoRespaldoSeleccionado()
        {
            gbxRespaldoLocal.Enabled = rdbRespaldoLocal.Checked;
            gbxRespaldoRemoto.Enabled = rdbRespaldoRemoto.Checked;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both radio buttons start with AutoCheck off and both group boxes start disabled. The
        /// constructor and the Shown handler change these states later.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRealizarRespaldo));
            this.gbxRespaldoLocal = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnExaminarRuta = new System.Windows.Forms.Button();
            this.txtRutaRespaldo = new TextBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.rdbRespaldoLocal = new System.Windows.Forms.RadioButton();
            this.btnRespaldar = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.rdbRespaldoRemoto = new System.Windows.Forms.RadioButton();
            this.gbxRespaldoRemoto = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbxRespaldoLocal.SuspendLayout();
            this.gbxRespaldoRemoto.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxRespaldoLocal
            // 
            this.gbxRespaldoLocal.Controls.Add(this.label4);
            this.gbxRespaldoLocal.Controls.Add(this.btnExaminarRuta);
            this.gbxRespaldoLocal.Controls.Add(this.txtRutaRespaldo);
            this.gbxRespaldoLocal.Controls.Add(this.label2);
            this.gbxRespaldoLocal.Enabled = false;
            this.gbxRespaldoLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gbxRespaldoLocal.Location = new System.Drawing.Point(12, 38);
            this.gbxRespaldoLocal.Name = "gbxRespaldoLocal";
            this.gbxRespaldoLocal.Size = new System.Drawing.Size(396, 80);
            this.gbxRespaldoLocal.TabIndex = 1;
            this.gbxRespaldoLocal.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label4.Location = new System.Drawing.Point(6, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(250, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Indique la carpeta en donde se guardará el respaldo.";
            // 
            // btnExaminarRuta
            // 
            this.btnExaminarRuta.Image = global::DeltaGestion.Properties.Resources.buscar16x16;
            this.btnExaminarRuta.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExaminarRuta.Location = new System.Drawing.Point(296, 42);
            this.btnExaminarRuta.Margin = new System.Windows.Forms.Padding(0);
            this.btnExaminarRuta.Name = "btnExaminarRuta";
            this.btnExaminarRuta.Size = new System.Drawing.Size(90, 24);
            this.btnExaminarRuta.TabIndex = 2;
            this.btnExaminarRuta.Text = "Examinar";
            this.btnExaminarRuta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExaminarRuta.UseVisualStyleBackColor = true;
            this.btnExaminarRuta.Click += new System.EventHandler(this.btnExaminarRuta_Click);
            // 
            // txtRutaRespaldo
            // 
            this.txtRutaRespaldo.LastControlForm = false;
            this.txtRutaRespaldo.Location = new System.Drawing.Point(50, 44);
            this.txtRutaRespaldo.Name = "txtRutaRespaldo";
            this.txtRutaRespaldo.Size = new System.Drawing.Size(240, 20);
            this.txtRutaRespaldo.TabIndex = 1;
            this.txtRutaRespaldo.DoubleClick += new System.EventHandler(this.txtRutaRespaldo_DoubleClick);
            this.txtRutaRespaldo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRutaRespaldo_KeyPress);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label2.Location = new System.Drawing.Point(6, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Ruta:";
            // 
            // rdbRespaldoLocal
            // 
            this.rdbRespaldoLocal.AutoCheck = false;
            this.rdbRespaldoLocal.AutoSize = true;
            this.rdbRespaldoLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.rdbRespaldoLocal.Location = new System.Drawing.Point(12, 12);
            this.rdbRespaldoLocal.Name = "rdbRespaldoLocal";
            this.rdbRespaldoLocal.Size = new System.Drawing.Size(98, 17);
            this.rdbRespaldoLocal.TabIndex = 0;
            this.rdbRespaldoLocal.TabStop = true;
            this.rdbRespaldoLocal.Text = "Respaldo Local";
            this.rdbRespaldoLocal.UseVisualStyleBackColor = true;
            // 
            // btnRespaldar
            // 
            this.btnRespaldar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRespaldar.Image = global::DeltaGestion.Properties.Resources.exportar32x32;
            this.btnRespaldar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRespaldar.Location = new System.Drawing.Point(288, 208);
            this.btnRespaldar.Name = "btnRespaldar";
            this.btnRespaldar.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnRespaldar.Size = new System.Drawing.Size(120, 44);
            this.btnRespaldar.TabIndex = 4;
            this.btnRespaldar.Text = "Información";
            this.btnRespaldar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRespaldar.UseVisualStyleBackColor = true;
            this.btnRespaldar.Click += new System.EventHandler(this.btnRespaldar_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label1.Location = new System.Drawing.Point(12, 208);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(270, 44);
            this.label1.TabIndex = 5;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // rdbRespaldoRemoto
            // 
            this.rdbRespaldoRemoto.AutoCheck = false;
            this.rdbRespaldoRemoto.AutoSize = true;
            this.rdbRespaldoRemoto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.rdbRespaldoRemoto.Location = new System.Drawing.Point(12, 126);
            this.rdbRespaldoRemoto.Name = "rdbRespaldoRemoto";
            this.rdbRespaldoRemoto.Size = new System.Drawing.Size(108, 17);
            this.rdbRespaldoRemoto.TabIndex = 2;
            this.rdbRespaldoRemoto.TabStop = true;
            this.rdbRespaldoRemoto.Text = "Respaldo Remoto";
            this.rdbRespaldoRemoto.UseVisualStyleBackColor = true;
            // 
            // gbxRespaldoRemoto
            // 
            this.gbxRespaldoRemoto.Controls.Add(this.label3);
            this.gbxRespaldoRemoto.Enabled = false;
            this.gbxRespaldoRemoto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gbxRespaldoRemoto.Location = new System.Drawing.Point(12, 150);
            this.gbxRespaldoRemoto.Name = "gbxRespaldoRemoto";
            this.gbxRespaldoRemoto.Size = new System.Drawing.Size(396, 50);
            this.gbxRespaldoRemoto.TabIndex = 3;
            this.gbxRespaldoRemoto.TabStop = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label3.Location = new System.Drawing.Point(6, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(384, 28);
            this.label3.TabIndex = 0;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // frmRealizarRespaldo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 264);
            this.Controls.Add(this.rdbRespaldoLocal);
            this.Controls.Add(this.rdbRespaldoRemoto);
            this.Controls.Add(this.gbxRespaldoRemoto);
            this.Controls.Add(this.gbxRespaldoLocal);
            this.Controls.Add(this.btnRespaldar);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRealizarRespaldo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Información";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRealizarRespaldo_FormClosing);
            this.Shown += new System.EventHandler(this.frmRealizarRespaldo_Shown);
            this.gbxRespaldoLocal.ResumeLayout(false);
            this.gbxRespaldoLocal.PerformLayout();
            this.gbxRespaldoRemoto.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
