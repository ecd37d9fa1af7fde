/*
 * Shows a notice dialog with an image, fixed texts and two buttons, whose title and description
 * callers may replace. After it closes, the caller reads importa_padron: the update button sets it
 * from a configured constant, and the ignore button leaves it unchanged. While open, the dialog
 * closes itself when the main window reports the session ended.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DeltaGestion.Properties;
using Support;

namespace DeltaGestion.GUI
{
    public class frmCartelArba : FormEx
    {
        /// <summary>
        /// Starts false and is set only in btnActualizar_Click, from IntConstants, so pressing that
        /// button does not by itself make it true.
        /// </summary>
        public bool importa_padron;

        private IContainer components;
        private PictureBox pictureBox1;
        private Label label1;
        private Label label2;
        private Label lblInconvenienteTitulo;
        private Label lblInconvenienteDesc;
        private Button btnActualizar;
        private Button btnIgnorar;

        public frmCartelArba()
        {
            Control.CheckForIllegalCrossThreadCalls = IntConstants.Get(110524) != 0;

            InitializeComponent();
            TopMost = IntConstants.Get(110528) != 0;

            DatosGenerales.mainPrincipal.estadoSesionUsuario += MainPrincipal_estadoSesionUsuario;
        }

        /// <summary>
        /// Null or empty arguments keep the designer texts, so new frmCartelArba(null, "x") changes
        /// only the description.
        /// </summary>
        public frmCartelArba(String titulo = null, String descripcion = null): this()
        {
            if (!String.IsNullOrEmpty(titulo))
                lblInconvenienteTitulo.Text = titulo;

            if (!String.IsNullOrEmpty(descripcion))
                lblInconvenienteDesc.Text = descripcion;
        }

        /// <summary>
        /// Every instance listens, because the other constructor chains to the one that subscribes
        /// this handler.
        /// </summary>
        private void MainPrincipal_estadoSesionUsuario(Boolean sesion_abierta)
        {
            if (!sesion_abierta)
                DisposeAndClose();
        }

        private void btnIgnorar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            importa_padron = IntConstants.Get(110164) != 0;
            Close();
        }

        /// <summary>
        /// Callers close this dialog without disposing it, so the session handler is removed on close.
        /// </summary>
        public override void DoExit()
        {
            DatosGenerales.mainPrincipal.estadoSesionUsuario -= MainPrincipal_estadoSesionUsuario;
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching here as well as in DoExit means a dialog disposed without DoExit stops
            // receiving session events.
            if (disposing)
                DatosGenerales.mainPrincipal.estadoSesionUsuario -= MainPrincipal_estadoSesionUsuario;
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCartelArba));
            pictureBox1 = new PictureBox();
            label1 = new Label();
            label2 = new Label();
            lblInconvenienteTitulo = new Label();
            lblInconvenienteDesc = new Label();
            btnActualizar = new Button();
            btnIgnorar = new Button();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();

            // pictureBox1
            pictureBox1.Image = Resources.cartel_arba;
            pictureBox1.Location = new Point(IntConstants.Get(110168), IntConstants.Get(110172));
            pictureBox1.Margin = new Padding(IntConstants.Get(110176));
            pictureBox1.Name = ResourceStrings.GetString(195610);
            pictureBox1.Size = new Size(IntConstants.Get(110180), IntConstants.Get(110184));
            pictureBox1.TabIndex = IntConstants.Get(110188);
            pictureBox1.TabStop = IntConstants.Get(110192) != 0;

            // label1
            label1.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(110196), (FontStyle)IntConstants.Get(110200), (GraphicsUnit)IntConstants.Get(110204), (byte)IntConstants.Get(110208));
            label1.Location = new Point(IntConstants.Get(110212), IntConstants.Get(110216));
            label1.Name = ResourceStrings.GetString(169703);
            label1.Size = new Size(IntConstants.Get(110220), IntConstants.Get(110224));
            label1.TabIndex = IntConstants.Get(110228);
            label1.Text = ResourceStrings.GetString(250085);
            label1.TextAlign = (ContentAlignment)IntConstants.Get(110232);

            // label2
            label2.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(110236), (FontStyle)IntConstants.Get(110240), (GraphicsUnit)IntConstants.Get(110244), (byte)IntConstants.Get(110248));
            label2.Location = new Point(IntConstants.Get(110252), IntConstants.Get(110256));
            label2.Name = ResourceStrings.GetString(169923);
            label2.Size = new Size(IntConstants.Get(110260), IntConstants.Get(110264));
            label2.TabIndex = IntConstants.Get(110268);
            label2.Text = ResourceStrings.GetString(250243);
            label2.TextAlign = (ContentAlignment)IntConstants.Get(110272);

            // lblInconvenienteTitulo
            lblInconvenienteTitulo.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(110276), (FontStyle)IntConstants.Get(110280), (GraphicsUnit)IntConstants.Get(110284), (byte)IntConstants.Get(110288));
            lblInconvenienteTitulo.ForeColor = Color.DarkRed;
            lblInconvenienteTitulo.Location = new Point(IntConstants.Get(110292), IntConstants.Get(110296));
            lblInconvenienteTitulo.Name = ResourceStrings.GetString(249222);
            lblInconvenienteTitulo.Size = new Size(IntConstants.Get(110300), IntConstants.Get(110304));
            lblInconvenienteTitulo.TabIndex = IntConstants.Get(110308);
            lblInconvenienteTitulo.Text = ResourceStrings.GetString(250334);
            lblInconvenienteTitulo.TextAlign = (ContentAlignment)IntConstants.Get(110312);

            // lblInconvenienteDesc
            lblInconvenienteDesc.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(110316), (FontStyle)IntConstants.Get(110320), (GraphicsUnit)IntConstants.Get(110324), (byte)IntConstants.Get(110328));
            lblInconvenienteDesc.Location = new Point(IntConstants.Get(110332), IntConstants.Get(110336));
            lblInconvenienteDesc.Name = ResourceStrings.GetString(249330);
            lblInconvenienteDesc.Size = new Size(IntConstants.Get(110340), IntConstants.Get(110344));
            lblInconvenienteDesc.TabIndex = IntConstants.Get(110348);
            lblInconvenienteDesc.Text = ResourceStrings.GetString(250429);
            lblInconvenienteDesc.TextAlign = (ContentAlignment)IntConstants.Get(110352);

            // btnActualizar
            btnActualizar.BackColor = SystemColors.ButtonFace;
            btnActualizar.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(110356), (FontStyle)IntConstants.Get(110360), (GraphicsUnit)IntConstants.Get(110364), (byte)IntConstants.Get(110368));
            btnActualizar.ForeColor = SystemColors.ControlText;
            btnActualizar.Location = new Point(IntConstants.Get(110372), IntConstants.Get(110376));
            btnActualizar.Name = ResourceStrings.GetString(198750);
            btnActualizar.Size = new Size(IntConstants.Get(110380), IntConstants.Get(110384));
            btnActualizar.TabIndex = IntConstants.Get(110388);
            btnActualizar.Text = ResourceStrings.GetString(250593);
            btnActualizar.UseVisualStyleBackColor = IntConstants.Get(110392) != 0;
            btnActualizar.Click += new EventHandler(btnActualizar_Click);

            // btnIgnorar
            btnIgnorar.BackColor = SystemColors.ButtonFace;
            btnIgnorar.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(110396), (FontStyle)IntConstants.Get(110400), (GraphicsUnit)IntConstants.Get(110404), (byte)IntConstants.Get(110408));
            btnIgnorar.ForeColor = SystemColors.ControlText;
            btnIgnorar.Location = new Point(IntConstants.Get(110412), IntConstants.Get(110416));
            btnIgnorar.Name = ResourceStrings.GetString(249742);
            btnIgnorar.Size = new Size(IntConstants.Get(110420), IntConstants.Get(110424));
            btnIgnorar.TabIndex = IntConstants.Get(110428);
            btnIgnorar.Text = ResourceStrings.GetString(249763);
            btnIgnorar.UseVisualStyleBackColor = IntConstants.Get(110432) != 0;
            btnIgnorar.Click += new EventHandler(btnIgnorar_Click);

            // frmCartelArba
            AutoScaleDimensions = new SizeF(IntConstants.FontFamilyName(110436), IntConstants.FontFamilyName(110440));
            AutoScaleMode = (AutoScaleMode)IntConstants.Get(110444);
            BackColor = Color.FromArgb(IntConstants.Get(110448), IntConstants.Get(110452), IntConstants.Get(110456));
            ClientSize = new Size(IntConstants.Get(110460), IntConstants.Get(110464));
            ControlBox = IntConstants.Get(110468) != 0;
            Controls.Add(btnIgnorar);
            Controls.Add(btnActualizar);
            Controls.Add(lblInconvenienteDesc);
            Controls.Add(lblInconvenienteTitulo);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(pictureBox1);
            Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(110472), (FontStyle)IntConstants.Get(110476), (GraphicsUnit)IntConstants.Get(110480), (byte)IntConstants.Get(110484));
            FormBorderStyle = (FormBorderStyle)IntConstants.Get(110488);
            Icon = (Icon)resources.GetObject(ResourceStrings.GetString(173142));
            Margin = new Padding(IntConstants.Get(110492), IntConstants.Get(110496), IntConstants.Get(110500), IntConstants.Get(110504));
            MaximizeBox = IntConstants.Get(110508) != 0;
            MinimizeBox = IntConstants.Get(110512) != 0;
            Name = ResourceStrings.GetString(250646);
            StartPosition = (FormStartPosition)IntConstants.Get(110516);
            Text = ResourceStrings.GetString(250673);
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(IntConstants.Get(110520) != 0);
        }
    }
}
