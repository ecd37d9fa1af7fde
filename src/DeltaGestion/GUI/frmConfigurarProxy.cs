/*
 * Provides a window for editing the proxy settings kept in Configuracion: whether to use a proxy,
 * its host and port, and default or custom credentials. The constructor copies the stored values
 * into the controls. GuadarConfiguracion writes every control back and persists the result, and it
 * runs whenever either radio pair changes and when the window closes. GetInstance keeps at most
 * one form alive until it closes.
 */
using System;
using System.Windows.Forms;
using Support;

namespace DeltaGestion.GUI
{
    public class frmConfigurarProxy : FormEx
    {
        /// <summary>
        /// True only while the constructor fills the controls, so the CheckedChanged handlers,
        /// which fire when Checked is assigned, don't save a half-loaded form over the stored
        /// settings.
        /// </summary>
        bool _cargandoConfiguracion;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private TextBoxEx txtHost;
        private System.Windows.Forms.GroupBox groupBox2;
        private TextBoxEx txtPuerto;
        private System.Windows.Forms.RadioButton rdbNoUsarProxy;
        private System.Windows.Forms.RadioButton rdbUsarProxy;
        private System.Windows.Forms.GroupBox gbxProxy;
        private System.Windows.Forms.RadioButton rdbCredencialesPersonalizadas;
        private System.Windows.Forms.GroupBox gbxCredenciales;
        private TextBoxEx txtDominio;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtPassword;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtUsuario;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdbCredencialesDefecto;

        public frmConfigurarProxy()
        {
            InitializeComponent();

            _cargandoConfiguracion = true;

            rdbUsarProxy.Checked = Configuracion.Proxy_Activo;

            txtHost.Text = Configuracion.Proxy_Host;

            // A port of 0 or below leaves the box empty instead of showing "0".
            if (Configuracion.Proxy_Puerto > 0)
            {
                txtPuerto.Text = Convertimos.A_String(Configuracion.Proxy_Puerto);
            }

            // Configuraciones de los Credenciales
            rdbCredencialesPersonalizadas.Checked = Configuracion.Proxy_Usar_Credenciales_Personalizadas;

            // Credentials are only loaded when custom credentials are on, while
            // GuadarConfiguracion always writes them, so the blank boxes are what gets saved next.
            if (Configuracion.Proxy_Usar_Credenciales_Personalizadas)
            {
                txtUsuario.Text = Configuracion.Proxy_Usuario;
                // The password is stored through Utils.eText and read back through Utils.dText, so
                // the two calls must stay paired.
                txtPassword.Text = Utils.dText(Configuracion.Proxy_Password);
                txtDominio.Text = Configuracion.Proxy_Dominio;
            }

            // From here on, each radio change saves at once.
            _cargandoConfiguracion = false;
        }

        private static frmConfigurarProxy _instance;

        /// <summary>
        /// Returns the cached form, creating a new one when none exists or after the last one
        /// closed.
        /// </summary>
        public static frmConfigurarProxy GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmConfigurarProxy();
            }

            return _instance;
        }

        #region Eventos Form

        private void frmConfigurarProxy_Shown(object sender, EventArgs e)
        {
        }

        private void frmConfigurarProxy_FormClosing(object sender, FormClosingEventArgs e)
        {
            GuadarConfiguracion();

            // Clearing the cache makes the next GetInstance build a fresh form rather than return
            // a closed one.
            _instance = null;
        }

        #endregion

        #region Metodos Privados

        void GuadarConfiguracion()
        {
            // UseProxy
            Configuracion.Proxy_Activo = rdbUsarProxy.Checked;

            // Host
            Configuracion.Proxy_Host = txtHost.Text;

            // Puerto
            int puerto = 0;
            // puerto starts at 0 and changes only through the ref argument, so 0 is stored unless
            // A_Int32 writes a value.
            Convertimos.A_Int32(txtPuerto.Text, ref puerto);
            Configuracion.Proxy_Puerto = puerto;

            // CredencialPrpias
            Configuracion.Proxy_Usar_Credenciales_Personalizadas = rdbCredencialesPersonalizadas.Checked;

            // Estas config se establecen igual, solo en caso de que el usuario esté usando CrendencialesPrpias.
            Configuracion.Proxy_Usuario = txtUsuario.Text;
            Configuracion.Proxy_Password = Utils.eText(txtPassword.Text);
            Configuracion.Proxy_Dominio = txtDominio.Text;

            Configuracion.GuardarConfiguracion(IntConstants.Get(116404), "");
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Wired only to rdbNoUsarProxy; it shares a container with rdbUsarProxy, so any change of
        /// the choice flips both and runs this handler.
        /// </summary>
        private void rdbProxy_CheckedChanged(object sender, EventArgs e)
        {
            gbxProxy.Enabled = rdbUsarProxy.Checked;

            if (!_cargandoConfiguracion)
            {
                GuadarConfiguracion();
            }
        }

        /// <summary>
        /// Wired only to rdbCredencialesDefecto, which shares gbxProxy with
        /// rdbCredencialesPersonalizadas, so it runs on every switch between the two.
        /// </summary>
        private void rdbCredenciales_CheckedChanged(object sender, EventArgs e)
        {
            gbxCredenciales.Enabled = rdbCredencialesPersonalizadas.Checked;

            if (!_cargandoConfiguracion)
            {
                GuadarConfiguracion();
            }
        }

        /// <summary>
        /// Evento Click para el RadioButton rdbUsarProxy. 
        /// </summary>
        private void rdbUsarProxy_Click(object sender, EventArgs e)
        {
            // Moves focus to the host box only when the click left the proxy option selected.
            if (rdbUsarProxy.Checked)
            {
                txtHost.Focus();
            }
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigurarProxy));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtHost = new TextBoxEx();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtPuerto = new TextBoxEx();
            this.rdbNoUsarProxy = new System.Windows.Forms.RadioButton();
            this.rdbUsarProxy = new System.Windows.Forms.RadioButton();
            this.gbxProxy = new System.Windows.Forms.GroupBox();
            this.rdbCredencialesPersonalizadas = new System.Windows.Forms.RadioButton();
            this.gbxCredenciales = new System.Windows.Forms.GroupBox();
            this.txtDominio = new TextBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPassword = new TextBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUsuario = new TextBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.rdbCredencialesDefecto = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbxProxy.SuspendLayout();
            this.gbxCredenciales.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtHost);
            this.groupBox1.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(116408), (System.Drawing.FontStyle)IntConstants.Get(116412), (System.Drawing.GraphicsUnit)IntConstants.Get(116416), (byte)IntConstants.Get(116420));
            this.groupBox1.Location = new System.Drawing.Point(IntConstants.Get(116424), IntConstants.Get(116428));
            this.groupBox1.Name = ResourceStrings.GetString(170041);
            this.groupBox1.Size = new System.Drawing.Size(IntConstants.Get(116432), IntConstants.Get(116436));
            this.groupBox1.TabIndex = IntConstants.Get(116440);
            this.groupBox1.TabStop = IntConstants.Get(116444) != 0;
            this.groupBox1.Text = ResourceStrings.GetString(262534);
            // 
            // txtHost
            // 
            this.txtHost.LabelForNotNull = ResourceStrings.GetString(207525);
            this.txtHost.Location = new System.Drawing.Point(IntConstants.Get(116448), IntConstants.Get(116452));
            this.txtHost.Name = ResourceStrings.GetString(262543);
            this.txtHost.NotNull = IntConstants.Get(116456) != 0;
            this.txtHost.Size = new System.Drawing.Size(IntConstants.Get(116460), IntConstants.Get(116464));
            this.txtHost.TabIndex = IntConstants.Get(116468);
            this.txtHost.Tag = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtPuerto);
            this.groupBox2.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(116472), (System.Drawing.FontStyle)IntConstants.Get(116476), (System.Drawing.GraphicsUnit)IntConstants.Get(116480), (byte)IntConstants.Get(116484));
            this.groupBox2.Location = new System.Drawing.Point(IntConstants.Get(116488), IntConstants.Get(116492));
            this.groupBox2.Name = ResourceStrings.GetString(169970);
            this.groupBox2.Size = new System.Drawing.Size(IntConstants.Get(116496), IntConstants.Get(116500));
            this.groupBox2.TabIndex = IntConstants.Get(116504);
            this.groupBox2.TabStop = IntConstants.Get(116508) != 0;
            this.groupBox2.Text = ResourceStrings.GetString(27449);
            // 
            // txtPuerto
            // 
            this.txtPuerto.IsNumeric = IntConstants.Get(116512) != 0;
            this.txtPuerto.LabelForNotNull = ResourceStrings.GetString(207525);
            this.txtPuerto.Location = new System.Drawing.Point(IntConstants.Get(116516), IntConstants.Get(116520));
            this.txtPuerto.Name = ResourceStrings.GetString(262558);
            this.txtPuerto.NotNull = IntConstants.Get(116524) != 0;
            this.txtPuerto.Size = new System.Drawing.Size(IntConstants.Get(116528), IntConstants.Get(116532));
            this.txtPuerto.TabIndex = IntConstants.Get(116536);
            this.txtPuerto.Tag = "";
            // 
            // rdbNoUsarProxy
            // 
            this.rdbNoUsarProxy.AutoSize = IntConstants.Get(116540) != 0;
            this.rdbNoUsarProxy.Checked = IntConstants.Get(116544) != 0;
            this.rdbNoUsarProxy.Location = new System.Drawing.Point(IntConstants.Get(116548), IntConstants.Get(116552));
            this.rdbNoUsarProxy.Name = ResourceStrings.GetString(262577);
            this.rdbNoUsarProxy.Size = new System.Drawing.Size(IntConstants.Get(116556), IntConstants.Get(116560));
            this.rdbNoUsarProxy.TabIndex = IntConstants.Get(116564);
            this.rdbNoUsarProxy.TabStop = IntConstants.Get(116568) != 0;
            this.rdbNoUsarProxy.Text = ResourceStrings.GetString(262606);
            this.rdbNoUsarProxy.UseVisualStyleBackColor = IntConstants.Get(116572) != 0;
            this.rdbNoUsarProxy.CheckedChanged += new System.EventHandler(this.rdbProxy_CheckedChanged);
            // 
            // rdbUsarProxy
            // 
            this.rdbUsarProxy.AutoSize = IntConstants.Get(116576) != 0;
            this.rdbUsarProxy.Location = new System.Drawing.Point(IntConstants.Get(116580), IntConstants.Get(116584));
            this.rdbUsarProxy.Name = ResourceStrings.GetString(262633);
            this.rdbUsarProxy.Size = new System.Drawing.Size(IntConstants.Get(116588), IntConstants.Get(116592));
            this.rdbUsarProxy.TabIndex = IntConstants.Get(116596);
            this.rdbUsarProxy.Text = ResourceStrings.GetString(262658);
            this.rdbUsarProxy.UseVisualStyleBackColor = IntConstants.Get(116600) != 0;
            this.rdbUsarProxy.Click += new System.EventHandler(this.rdbUsarProxy_Click);
            // 
            // gbxProxy
            // 
            this.gbxProxy.Controls.Add(this.rdbCredencialesPersonalizadas);
            this.gbxProxy.Controls.Add(this.gbxCredenciales);
            this.gbxProxy.Controls.Add(this.rdbCredencialesDefecto);
            this.gbxProxy.Controls.Add(this.groupBox1);
            this.gbxProxy.Controls.Add(this.groupBox2);
            this.gbxProxy.Enabled = IntConstants.Get(116604) != 0;
            this.gbxProxy.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(116608), (System.Drawing.FontStyle)IntConstants.Get(116612), (System.Drawing.GraphicsUnit)IntConstants.Get(116616), (byte)IntConstants.Get(116620));
            this.gbxProxy.Location = new System.Drawing.Point(IntConstants.Get(116624), IntConstants.Get(116628));
            this.gbxProxy.Name = ResourceStrings.GetString(262679);
            this.gbxProxy.Size = new System.Drawing.Size(IntConstants.Get(116632), IntConstants.Get(116636));
            this.gbxProxy.TabIndex = IntConstants.Get(116640);
            this.gbxProxy.TabStop = IntConstants.Get(116644) != 0;
            // 
            // rdbCredencialesPersonalizadas
            // 
            this.rdbCredencialesPersonalizadas.AutoSize = IntConstants.Get(116648) != 0;
            this.rdbCredencialesPersonalizadas.Location = new System.Drawing.Point(IntConstants.Get(116652), IntConstants.Get(116656));
            this.rdbCredencialesPersonalizadas.Name = ResourceStrings.GetString(262696);
            this.rdbCredencialesPersonalizadas.Size = new System.Drawing.Size(IntConstants.Get(116660), IntConstants.Get(116664));
            this.rdbCredencialesPersonalizadas.TabIndex = IntConstants.Get(116668);
            this.rdbCredencialesPersonalizadas.Text = ResourceStrings.GetString(262755);
            this.rdbCredencialesPersonalizadas.UseVisualStyleBackColor = IntConstants.Get(116672) != 0;
            // 
            // gbxCredenciales
            // 
            this.gbxCredenciales.Controls.Add(this.txtDominio);
            this.gbxCredenciales.Controls.Add(this.label3);
            this.gbxCredenciales.Controls.Add(this.txtPassword);
            this.gbxCredenciales.Controls.Add(this.label2);
            this.gbxCredenciales.Controls.Add(this.txtUsuario);
            this.gbxCredenciales.Controls.Add(this.label1);
            this.gbxCredenciales.Enabled = IntConstants.Get(116676) != 0;
            this.gbxCredenciales.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(116680), (System.Drawing.FontStyle)IntConstants.Get(116684), (System.Drawing.GraphicsUnit)IntConstants.Get(116688), (byte)IntConstants.Get(116692));
            this.gbxCredenciales.Location = new System.Drawing.Point(IntConstants.Get(116696), IntConstants.Get(116700));
            this.gbxCredenciales.Name = ResourceStrings.GetString(262820);
            this.gbxCredenciales.Size = new System.Drawing.Size(IntConstants.Get(116704), IntConstants.Get(116708));
            this.gbxCredenciales.TabIndex = IntConstants.Get(116712);
            this.gbxCredenciales.TabStop = IntConstants.Get(116716) != 0;
            // 
            // txtDominio
            // 
            this.txtDominio.LabelForNotNull = ResourceStrings.GetString(207525);
            this.txtDominio.Location = new System.Drawing.Point(IntConstants.Get(116720), IntConstants.Get(116724));
            this.txtDominio.Name = ResourceStrings.GetString(262851);
            this.txtDominio.NotNull = IntConstants.Get(116728) != 0;
            this.txtDominio.Size = new System.Drawing.Size(IntConstants.Get(116732), IntConstants.Get(116736));
            this.txtDominio.TabIndex = IntConstants.Get(116740);
            this.txtDominio.Tag = "";
            // 
            // label3
            // 
            this.label3.AutoSize = IntConstants.Get(116744) != 0;
            this.label3.Location = new System.Drawing.Point(IntConstants.Get(116748), IntConstants.Get(116752));
            this.label3.Name = ResourceStrings.GetString(169910);
            this.label3.Size = new System.Drawing.Size(IntConstants.Get(116756), IntConstants.Get(116760));
            this.label3.TabIndex = IntConstants.Get(116764);
            this.label3.Text = ResourceStrings.GetString(262872);
            // 
            // txtPassword
            // 
            this.txtPassword.LabelForNotNull = ResourceStrings.GetString(207525);
            this.txtPassword.Location = new System.Drawing.Point(IntConstants.Get(116768), IntConstants.Get(116772));
            this.txtPassword.Name = ResourceStrings.GetString(215119);
            this.txtPassword.NotNull = IntConstants.Get(116776) != 0;
            this.txtPassword.PasswordChar = (char)IntConstants.Get(116780);
            this.txtPassword.Size = new System.Drawing.Size(IntConstants.Get(116784), IntConstants.Get(116788));
            this.txtPassword.TabIndex = IntConstants.Get(116792);
            this.txtPassword.Tag = "";
            // 
            // label2
            // 
            this.label2.AutoSize = IntConstants.Get(116796) != 0;
            this.label2.Location = new System.Drawing.Point(IntConstants.Get(116800), IntConstants.Get(116804));
            this.label2.Name = ResourceStrings.GetString(169923);
            this.label2.Size = new System.Drawing.Size(IntConstants.Get(116808), IntConstants.Get(116812));
            this.label2.TabIndex = IntConstants.Get(116816);
            this.label2.Text = ResourceStrings.GetString(214528);
            // 
            // txtUsuario
            // 
            this.txtUsuario.LabelForNotNull = ResourceStrings.GetString(207525);
            this.txtUsuario.Location = new System.Drawing.Point(IntConstants.Get(116820), IntConstants.Get(116824));
            this.txtUsuario.Name = ResourceStrings.GetString(215194);
            this.txtUsuario.NotNull = IntConstants.Get(116828) != 0;
            this.txtUsuario.Size = new System.Drawing.Size(IntConstants.Get(116832), IntConstants.Get(116836));
            this.txtUsuario.TabIndex = IntConstants.Get(116840);
            this.txtUsuario.Tag = "";
            // 
            // label1
            // 
            this.label1.AutoSize = IntConstants.Get(116844) != 0;
            this.label1.Location = new System.Drawing.Point(IntConstants.Get(116848), IntConstants.Get(116852));
            this.label1.Name = ResourceStrings.GetString(169703);
            this.label1.Size = new System.Drawing.Size(IntConstants.Get(116856), IntConstants.Get(116860));
            this.label1.TabIndex = IntConstants.Get(116864);
            this.label1.Text = ResourceStrings.GetString(215179);
            // 
            // rdbCredencialesDefecto
            // 
            this.rdbCredencialesDefecto.AutoSize = IntConstants.Get(116868) != 0;
            this.rdbCredencialesDefecto.Checked = IntConstants.Get(116872) != 0;
            this.rdbCredencialesDefecto.Location = new System.Drawing.Point(IntConstants.Get(116876), IntConstants.Get(116880));
            this.rdbCredencialesDefecto.Name = ResourceStrings.GetString(262887);
            this.rdbCredencialesDefecto.Size = new System.Drawing.Size(IntConstants.Get(116884), IntConstants.Get(116888));
            this.rdbCredencialesDefecto.TabIndex = IntConstants.Get(116892);
            this.rdbCredencialesDefecto.TabStop = IntConstants.Get(116896) != 0;
            this.rdbCredencialesDefecto.Text = ResourceStrings.GetString(262932);
            this.rdbCredencialesDefecto.UseVisualStyleBackColor = IntConstants.Get(116900) != 0;
            this.rdbCredencialesDefecto.CheckedChanged += new System.EventHandler(this.rdbCredenciales_CheckedChanged);
            // 
            // frmConfigurarProxy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(116904), IntConstants.FontFamilyName(116908));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(116912);
            this.ClientSize = new System.Drawing.Size(IntConstants.Get(116916), IntConstants.Get(116920));
            this.Controls.Add(this.rdbUsarProxy);
            this.Controls.Add(this.rdbNoUsarProxy);
            this.Controls.Add(this.gbxProxy);
            this.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(116924), (System.Drawing.FontStyle)IntConstants.Get(116928), (System.Drawing.GraphicsUnit)IntConstants.Get(116932), (byte)IntConstants.Get(116936));
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(116940);
            this.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString(173142));
            this.Margin = new System.Windows.Forms.Padding(IntConstants.Get(116944), IntConstants.Get(116948), IntConstants.Get(116952), IntConstants.Get(116956));
            this.MaximizeBox = IntConstants.Get(116960) != 0;
            this.MinimizeBox = IntConstants.Get(116964) != 0;
            this.Name = ResourceStrings.GetString(262991);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.Get(116968);
            this.Text = ResourceStrings.GetString(263028);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConfigurarProxy_FormClosing);
            this.Shown += new System.EventHandler(this.frmConfigurarProxy_Shown);
            this.groupBox1.ResumeLayout(IntConstants.Get(116972) != 0);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(IntConstants.Get(116976) != 0);
            this.groupBox2.PerformLayout();
            this.gbxProxy.ResumeLayout(IntConstants.Get(116980) != 0);
            this.gbxProxy.PerformLayout();
            this.gbxCredenciales.ResumeLayout(IntConstants.Get(116984) != 0);
            this.gbxCredenciales.PerformLayout();
            this.ResumeLayout(IntConstants.Get(116988) != 0);
            this.PerformLayout();
        }
    }
}
