/*
 * Edits the connection settings held in the static Configuracion class: whether the database is
 * local or on a host typed into txtDBHost, and whether a replica host and port are in use. Each
 * time the form is shown it reloads Configuracion and copies the values into the controls. Aceptar
 * copies them back, saves and closes. The radio buttons and check box re-run helpers that set
 * which text boxes are enabled and where focus goes. One instance is shared through a static field
 * that is cleared when the form closes.
 */
namespace DeltaGestion.GUI {
    using System;
    using System.Text;
    using System.Windows.Forms;
    using System.Data;
    using System.ServiceProcess;
    using System.Drawing;
    using Support;
    public class frmParametrosTecnicos : FormEx {
        /// <summary>
        /// Instance handed out by GetInstance. The FormClosed handler sets it back to null, so the
        /// next call builds a new form instead of returning a closed one.
        /// </summary>
        private static frmParametrosTecnicos _instance;
        /// <summary>
        /// The designer caption of btnAceptar, captured in the constructor so EstadoABM can restore
        /// it after showing another caption.
        /// </summary>
        private string txtModificar = "";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnPruebas;
        private System.Windows.Forms.GroupBox groupBox2;
        private TextBoxEx txtDBHost;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtReplicaPuerto;
        private TextBoxEx txtReplicaHost;
        private CheckBoxEx chkReplica;
        private System.Windows.Forms.RadioButton rdbRemoto;
        private System.Windows.Forms.RadioButton rdbLocal;
        public frmParametrosTecnicos() {
            InitializeComponent();
            // Must run after InitializeComponent, which sets the caption, and before EstadoABM,
            // which may replace it.
            txtModificar = btnAceptar.Text;
            EstadoABM(IntConstants.Get(247028) != 0);
            SetearTextoEspera(this, ResourceStrings.GetString(53806), ResourceStrings.GetString(276421));
        }
        /// <summary>
        /// Creates the form on the first call. Later calls return the same object until it is
        /// closed.
        /// </summary>
        public static frmParametrosTecnicos GetInstance() {
            if (_instance == null) {
                _instance = new frmParametrosTecnicos();
            }
            return _instance;
        }
        private void ConfiguracionTecnica_Shown(object sender, EventArgs e) {
            CargarConfiguracion();
            btnAceptar.Focus();
        }
        /// <summary>
        /// Applies EstadoControles to the controls tagged with the same string that
        /// SetearTextoEspera uses. When estado is true the accept button gets a resource caption;
        /// when false it gets the saved designer caption back.
        /// </summary>
        private void EstadoABM(bool estado) {
            EstadoControles(this, ResourceStrings.GetString(53806), estado);
            if (estado) {
                btnAceptar.Text = ResourceStrings.GetString(163872);
                return;
            }
            btnAceptar.Text = this.txtModificar;
            btnAceptar.Focus();
        }
        private void CargarConfiguracion() {
            EnEspera(IntConstants.Get(246480) != 0);
            // Processes pending messages so the wait state set just above is painted before the
            // load runs.
            Application.DoEvents();
            Configuracion.CargarConfiguracion(IntConstants.Get(246484), null);
            int tipoConexion = Configuracion.TipoConexion;
            // Only two connection types are mapped. Any other value leaves the radio buttons and
            // host box as they were, and the host text is loaded only for the second type.
            if (tipoConexion == IntConstants.Get(246488)) {
                rdbLocal.Checked = IntConstants.Get(246496) != 0;
                rdbRemoto.Checked = IntConstants.Get(246500) != 0;
            } else if (tipoConexion == IntConstants.Get(246492)) {
                txtDBHost.Text = Configuracion.DB_IPHostMySQL;
                rdbLocal.Checked = IntConstants.Get(246504) != 0;
                rdbRemoto.Checked = IntConstants.Get(246508) != 0;
            }
            if (Configuracion.Replica_Activa) {
                chkReplica.Checked = IntConstants.Get(246512) != 0;
            } else {
                chkReplica.Checked = IntConstants.Get(246516) != 0;
            }
            txtReplicaHost.Text = Configuracion.Replica_Host;
            // The port box is filled only when the stored port is above the constant. Otherwise it
            // keeps its current text.
            if (Configuracion.Replica_Puerto > IntConstants.Get(246520)) {
                txtReplicaPuerto.Text = Configuracion.Replica_Puerto.ToString();
            }
            // Called directly because setting Checked to the value it already has raises no
            // CheckedChanged event. Without these calls the enabled states would not follow the
            // loaded values.
            MarcarDesmarcarTipoConexion();
            MarcarDesmarcarRespaldo();
            EnEspera(IntConstants.Get(246524) != 0);
        }
        private void btnAceptar_Click(object sender, EventArgs e) {
            Aceptar();
        }
        /// <summary>
        /// Copies every control back into Configuracion, persists it and closes the form. It is
        /// reached from the accept button and from the key press handler. No field is checked
        /// first.
        /// </summary>
        private void Aceptar() {
            Configuracion.TipoConexion = (rdbLocal.Checked ? IntConstants.Get(246528) : IntConstants.Get(246532));
            Configuracion.DB_IPHostMySQL = txtDBHost.Text;
            Configuracion.Replica_Activa = (chkReplica.Checked ? IntConstants.Get(246536) != 0 : IntConstants.Get(246540) != 0);
            Configuracion.Replica_Host = txtReplicaHost.Text;
            Int32 puertoReplica = IntConstants.Get(246544);
            // TryParse replaces puertoReplica in every case. On failure it stores 0, so an empty
            // port or a port like "abc" or "99999999999" is saved as 0.
            Int32.TryParse(txtReplicaPuerto.Text, out puertoReplica);
            Configuracion.Replica_Puerto = puertoReplica;
            Configuracion.GuardarConfiguracion(IntConstants.Get(246548), null);
            this.Close();
        }
        private void btnCancelar_Click(object sender, EventArgs e) {
            this.Close();
        }
        private void btnPruebas_Click(object sender, EventArgs e) {
            Int32 codigoHash = this.GetHashCode();
            DialogResult d = MessageBox.Show(codigoHash.ToString());
        }
        private void ConfiguracionTecnica_FormClosed(object sender, FormClosedEventArgs e) {
            _instance = null;
        }
        #region KeyPress
        private void ultimoCampo_Keypress(object sender, KeyPressEventArgs e) {
            // A key whose character code equals the constant saves exactly as the accept button
            // does.
            if (e.KeyChar == IntConstants.Get(246552)) {
                Aceptar();
            }
        }
        #endregion
        #region CheckedChanged
        private void rdbLocal_CheckedChanged(object sender, EventArgs e) {
            MarcarDesmarcarTipoConexion();
        }
        private void rdbRemoto_CheckedChanged(object sender, EventArgs e) {
            MarcarDesmarcarTipoConexion();
        }
        private void chkReplica_CheckedChanged(object sender, EventArgs e) {
            MarcarDesmarcarRespaldo();
        }
        #endregion
        #region Metodos privados
        /// <summary>
        /// Sets the host box's enabled state from a constant for each radio state. When rdbLocal is
        /// unchecked and the host is empty, focus moves to the box.
        /// </summary>
        private void MarcarDesmarcarTipoConexion() {
            if (rdbLocal.Checked) {
                txtDBHost.Enabled = IntConstants.Get(246556) != 0;
            } else {
                txtDBHost.Enabled = IntConstants.Get(246560) != 0;
                if (String.IsNullOrEmpty(txtDBHost.Text)) {
                    txtDBHost.Focus();
                }
            }
        }
        /// <summary>
        /// Same pattern for the replica fields. Both boxes follow chkReplica, and focus moves to an
        /// empty host box when the box is checked.
        /// </summary>
        private void MarcarDesmarcarRespaldo() {
            if (chkReplica.Checked) {
                txtReplicaHost.Enabled = IntConstants.Get(246564) != 0;
                txtReplicaPuerto.Enabled = IntConstants.Get(246568) != 0;
                if (String.IsNullOrEmpty(txtReplicaHost.Text)) {
                    txtReplicaHost.Focus();
                }
            } else {
                txtReplicaHost.Enabled = IntConstants.Get(246572) != 0;
                txtReplicaPuerto.Enabled = IntConstants.Get(246576) != 0;
            }
        }
        #endregion
        /// <summary>
        /// Gives every text box inside the container whose Tag equals the tag the text shown
        /// while it waits for input (its cue banner); like EstadoControles, at any depth.
        /// </summary>
        private void SetearTextoEspera(Control contenedor, string tag, string texto) {
            foreach (Control ctl in contenedor.Controls) {
                // Tag must be null or a string, because any other type makes the cast throw.
                // Reading Handle creates the window handle if it does not exist yet.
                if (ctl is TextBoxEx && (string) ctl.Tag == tag && Environment.OSVersion.Platform == PlatformID.Win32NT) {
                    SendMessage(ctl.Handle, EM_SETCUEBANNER, IntPtr.Zero, texto);
                }
                // Recurses into group boxes, so nested text boxes such as txtDBHost are reached.
                if (ctl.HasChildren) {
                    SetearTextoEspera(ctl, tag, texto);
                }
            }
        }
        private const int EM_SETCUEBANNER = 0x1501;
        /// <summary>
        /// The Unicode charset sends the banner text as wide characters.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam);
        #region Override
        /// <summary>
        /// Disposes the designer container before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        /// <summary>
        /// Builds the nested group boxes, wires the CheckedChanged, Click, Shown and FormClosed
        /// handlers, and makes btnCancelar the CancelButton so Escape closes the form. Layout is
        /// suspended while the controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParametrosTecnicos));
            groupBox1 = new System.Windows.Forms.GroupBox();
            rdbRemoto = new System.Windows.Forms.RadioButton();
            groupBox2 = new System.Windows.Forms.GroupBox();
            txtDBHost = new TextBoxEx();
            rdbLocal = new System.Windows.Forms.RadioButton();
            btnAceptar = new System.Windows.Forms.Button();
            btnCancelar = new System.Windows.Forms.Button();
            btnPruebas = new System.Windows.Forms.Button();
            groupBox3 = new System.Windows.Forms.GroupBox();
            chkReplica = new CheckBoxEx();
            label1 = new System.Windows.Forms.Label();
            groupBox4 = new System.Windows.Forms.GroupBox();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            txtReplicaPuerto = new TextBoxEx();
            txtReplicaHost = new TextBoxEx();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox4.SuspendLayout();
            this.SuspendLayout();
            groupBox1.Controls.Add(rdbRemoto);
            groupBox1.Controls.Add(groupBox2);
            groupBox1.Controls.Add(rdbLocal);
            groupBox1.Location = new System.Drawing.Point(IntConstants.Get(246580), IntConstants.Get(246584));
            groupBox1.Name = ResourceStrings.GetString(170041);
            groupBox1.Size = new System.Drawing.Size(IntConstants.Get(246588), IntConstants.Get(246592));
            groupBox1.TabIndex = IntConstants.Get(246596);
            groupBox1.TabStop = IntConstants.Get(246600) != 0;
            groupBox1.Text = ResourceStrings.GetString(382091);
            rdbRemoto.AutoSize = IntConstants.Get(246604) != 0;
            rdbRemoto.Location = new System.Drawing.Point(IntConstants.Get(246608), IntConstants.Get(246612));
            rdbRemoto.Name = ResourceStrings.GetString(382118);
            rdbRemoto.Size = new System.Drawing.Size(IntConstants.Get(246616), IntConstants.Get(246620));
            rdbRemoto.TabIndex = IntConstants.Get(246624);
            rdbRemoto.TabStop = IntConstants.Get(246628) != 0;
            rdbRemoto.Text = ResourceStrings.GetString(382137);
            rdbRemoto.UseVisualStyleBackColor = IntConstants.Get(246632) != 0;
            rdbRemoto.CheckedChanged += new System.EventHandler(this.rdbRemoto_CheckedChanged);
            groupBox2.Controls.Add(txtDBHost);
            groupBox2.Location = new System.Drawing.Point(IntConstants.Get(246636), IntConstants.Get(246640));
            groupBox2.Name = ResourceStrings.GetString(169970);
            groupBox2.Size = new System.Drawing.Size(IntConstants.Get(246644), IntConstants.Get(246648));
            groupBox2.TabIndex = IntConstants.Get(246652);
            groupBox2.TabStop = IntConstants.Get(246656) != 0;
            txtDBHost.Location = new System.Drawing.Point(IntConstants.Get(246660), IntConstants.Get(246664));
            txtDBHost.Name = ResourceStrings.GetString(382196);
            txtDBHost.Size = new System.Drawing.Size(IntConstants.Get(246668), IntConstants.Get(246672));
            txtDBHost.TabIndex = IntConstants.Get(246676);
            rdbLocal.AutoSize = IntConstants.Get(246680) != 0;
            rdbLocal.Location = new System.Drawing.Point(IntConstants.Get(246684), IntConstants.Get(246688));
            rdbLocal.Name = ResourceStrings.GetString(382215);
            rdbLocal.Size = new System.Drawing.Size(IntConstants.Get(246692), IntConstants.Get(246696));
            rdbLocal.TabIndex = IntConstants.Get(246700);
            rdbLocal.TabStop = IntConstants.Get(246704) != 0;
            rdbLocal.Text = ResourceStrings.GetString(382232);
            rdbLocal.UseVisualStyleBackColor = IntConstants.Get(246708) != 0;
            rdbLocal.CheckedChanged += new System.EventHandler(this.rdbLocal_CheckedChanged);
            btnAceptar.Location = new System.Drawing.Point(IntConstants.Get(246712), IntConstants.Get(246716));
            btnAceptar.Name = ResourceStrings.GetString(210879);
            btnAceptar.Size = new System.Drawing.Size(IntConstants.Get(246720), IntConstants.Get(246724));
            btnAceptar.TabIndex = IntConstants.Get(246728);
            btnAceptar.Text = ResourceStrings.GetString(210900);
            btnAceptar.UseVisualStyleBackColor = IntConstants.Get(246732) != 0;
            btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            btnCancelar.DialogResult = (System.Windows.Forms.DialogResult)IntConstants.Get(246736);
            btnCancelar.Location = new System.Drawing.Point(IntConstants.Get(246740), IntConstants.Get(246744));
            btnCancelar.Name = ResourceStrings.GetString(172927);
            btnCancelar.Size = new System.Drawing.Size(IntConstants.Get(246748), IntConstants.Get(246752));
            btnCancelar.TabIndex = IntConstants.Get(246756);
            btnCancelar.Text = ResourceStrings.GetString(163887);
            btnCancelar.UseVisualStyleBackColor = IntConstants.Get(246760) != 0;
            btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            btnPruebas.Location = new System.Drawing.Point(IntConstants.Get(246764), IntConstants.Get(246768));
            btnPruebas.Name = ResourceStrings.GetString(382317);
            btnPruebas.Size = new System.Drawing.Size(IntConstants.Get(246772), IntConstants.Get(246776));
            btnPruebas.TabIndex = IntConstants.Get(246780);
            btnPruebas.TabStop = IntConstants.Get(246784) != 0;
            btnPruebas.Text = ResourceStrings.GetString(382338);
            btnPruebas.UseVisualStyleBackColor = IntConstants.Get(246788) != 0;
            btnPruebas.Click += new System.EventHandler(this.btnPruebas_Click);
            groupBox3.Controls.Add(chkReplica);
            groupBox3.Controls.Add(label1);
            groupBox3.Controls.Add(groupBox4);
            groupBox3.Location = new System.Drawing.Point(IntConstants.Get(246792), IntConstants.Get(246796));
            groupBox3.Name = ResourceStrings.GetString(170122);
            groupBox3.Size = new System.Drawing.Size(IntConstants.Get(246800), IntConstants.Get(246804));
            groupBox3.TabIndex = IntConstants.Get(246808);
            groupBox3.TabStop = IntConstants.Get(246812) != 0;
            chkReplica.AutoSize = IntConstants.Get(246816) != 0;
            chkReplica.Location = new System.Drawing.Point(IntConstants.Get(246820), IntConstants.Get(246824));
            chkReplica.Name = ResourceStrings.GetString(382353);
            chkReplica.Size = new System.Drawing.Size(IntConstants.Get(246828), IntConstants.Get(246832));
            chkReplica.TabIndex = IntConstants.Get(246836);
            chkReplica.Text = ResourceStrings.GetString(382374);
            chkReplica.UseVisualStyleBackColor = IntConstants.Get(246840) != 0;
            chkReplica.CheckedChanged += new System.EventHandler(this.chkReplica_CheckedChanged);
            label1.Location = new System.Drawing.Point(IntConstants.Get(246844), IntConstants.Get(246848));
            label1.Name = ResourceStrings.GetString(169703);
            label1.Size = new System.Drawing.Size(IntConstants.Get(246852), IntConstants.Get(246856));
            label1.TabIndex = IntConstants.Get(246860);
            label1.Text = ResourceStrings.GetString(382435);
            groupBox4.Controls.Add(label3);
            groupBox4.Controls.Add(label2);
            groupBox4.Controls.Add(txtReplicaPuerto);
            groupBox4.Controls.Add(txtReplicaHost);
            groupBox4.Location = new System.Drawing.Point(IntConstants.Get(246864), IntConstants.Get(246868));
            groupBox4.Name = ResourceStrings.GetString(169750);
            groupBox4.Size = new System.Drawing.Size(IntConstants.Get(246872), IntConstants.Get(246876));
            groupBox4.TabIndex = IntConstants.Get(246880);
            groupBox4.TabStop = IntConstants.Get(246884) != 0;
            label3.AutoSize = IntConstants.Get(246888) != 0;
            label3.Location = new System.Drawing.Point(IntConstants.Get(246892), IntConstants.Get(246896));
            label3.Name = ResourceStrings.GetString(169910);
            label3.Size = new System.Drawing.Size(IntConstants.Get(246900), IntConstants.Get(246904));
            label3.TabIndex = IntConstants.Get(246908);
            label3.Text = ResourceStrings.GetString(27449);
            label2.AutoSize = IntConstants.Get(246912) != 0;
            label2.Location = new System.Drawing.Point(IntConstants.Get(246916), IntConstants.Get(246920));
            label2.Name = ResourceStrings.GetString(169923);
            label2.Size = new System.Drawing.Size(IntConstants.Get(246924), IntConstants.Get(246928));
            label2.TabIndex = IntConstants.Get(246932);
            label2.Text = ResourceStrings.GetString(382613);
            txtReplicaPuerto.Location = new System.Drawing.Point(IntConstants.Get(246936), IntConstants.Get(246940));
            txtReplicaPuerto.Name = ResourceStrings.GetString(382628);
            txtReplicaPuerto.Size = new System.Drawing.Size(IntConstants.Get(246944), IntConstants.Get(246948));
            txtReplicaPuerto.TabIndex = IntConstants.Get(246952);
            txtReplicaHost.Location = new System.Drawing.Point(IntConstants.Get(246956), IntConstants.Get(246960));
            txtReplicaHost.Name = ResourceStrings.GetString(382661);
            txtReplicaHost.Size = new System.Drawing.Size(IntConstants.Get(246964), IntConstants.Get(246968));
            txtReplicaHost.TabIndex = IntConstants.Get(246972);
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(246976), IntConstants.FontFamilyName(246980));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(246984);
            this.CancelButton = btnCancelar;
            this.ClientSize = new System.Drawing.Size(IntConstants.Get(246988), IntConstants.Get(246992));
            this.Controls.Add(groupBox3);
            this.Controls.Add(btnPruebas);
            this.Controls.Add(btnCancelar);
            this.Controls.Add(btnAceptar);
            this.Controls.Add(groupBox1);
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(246996);
            this.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString(173142));
            this.MaximizeBox = IntConstants.Get(247000) != 0;
            this.MinimizeBox = IntConstants.Get(247004) != 0;
            this.Name = ResourceStrings.GetString(382690);
            this.Text = ResourceStrings.GetString(382733);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfiguracionTecnica_FormClosed);
            this.Shown += new System.EventHandler(this.ConfiguracionTecnica_Shown);
            groupBox1.ResumeLayout(IntConstants.Get(247008) != 0);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(IntConstants.Get(247012) != 0);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(IntConstants.Get(247016) != 0);
            groupBox3.PerformLayout();
            groupBox4.ResumeLayout(IntConstants.Get(247020) != 0);
            groupBox4.PerformLayout();
            this.ResumeLayout(IntConstants.Get(247024) != 0);
        }
    }
}
