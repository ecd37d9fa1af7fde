/*
 * Collects a user name and password, loads the matching user through Negocio.UsuarioNegocio and
 * compares its stored Password with Utils.HashSha256 of the typed text. On success it raises
 * ResultadoLogin with true and the loaded user, then closes the form. Each failure shows an error
 * and increments a counter, and the third failure ends the process. GetInstance hands out one
 * shared form, and FormClosing clears it so the next call builds a new one. Handlers must
 * subscribe to ResultadoLogin before the user logs in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
    public class frmLogin : FormEx
    {
        /// <summary>
        /// Held only while the form is open; a new form, and a new failure count, is created after
        /// each close.
        /// </summary>
        private static frmLogin _instance;
        public delegate void DelegadoResultadoLogin(bool resultado, UsuarioSistema usuario);
        /// <summary>
        /// The shown code raises this only with true; a failed login never notifies subscribers.
        /// </summary>
        public event DelegadoResultadoLogin ResultadoLogin;
        private int intentos;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbxRutaExportación;
        private TextBoxEx txtUsuario;
        private System.Windows.Forms.GroupBox groupBox1;
        private TextBoxEx txtPassword;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnIngresar;
        private System.Windows.Forms.Button btnSalir;

        public frmLogin()
        {
            InitializeComponent();
            // Runs after InitializeComponent so these colors override the layout values set there.
            if (!Configuracion.UsaColoresDefecto)
            {
                BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnIngresar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnSalir.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            txtUsuario.GotFocus += txt_GotFocus;
            txtPassword.GotFocus += txt_GotFocus;
        }

        /// <summary>
        /// Obtiene la instancia única de esta pantalla.
        /// </summary>
        public static frmLogin GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmLogin();
            }
            return _instance;
        }

        /// <summary>
        /// Selecting the existing text on focus lets the user retype over it; empty boxes are left
        /// alone.
        /// </summary>
        private void txt_GotFocus(object sender, EventArgs e)
        {
            TextBoxEx txt = (TextBoxEx)sender;
            if (txt.TextLength > 0)
                txt.SelectAll();
        }

        /// <summary>
        /// Focus is set on Shown rather than in the constructor, because a control can take focus
        /// only once it is visible.
        /// </summary>
        private void frmLogin_Shown(object sender, EventArgs e)
        {
            txtUsuario.Focus();
        }

        private void frmLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            //cuando se cierra la ventana se vuelve a crear la instancia
            _instance = null;
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            salir();
        }
        private void salir()
        {
            if (MessageBox.Show("¿Desea continuar?", "Salir del programa", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Application.Exit();
            }
        }

        private void btnIngresar_Click(object sender, EventArgs e)
        {
            ingresar();
        }

        /// <summary>
        /// Pressing Enter in the password box submits; Handled stops the Return character from
        /// reaching the text box.
        /// </summary>
        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
                ingresar();
            }
        }

        /// <summary>
        /// Empty or whitespace fields are rejected and refocused before any user lookup, so the
        /// lookup always receives a non-blank name.
        /// </summary>
        internal void ingresar()
        {
            if (string.IsNullOrWhiteSpace(txtUsuario.Text))
            {
                MessageBox.Show("Debe ingresar el usuario.", "Control de datos", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                txtUsuario.Focus();
                return;
            }

            if (string.IsNullOrWhiteSpace(txtPassword.Text))
            {
                MessageBox.Show("Debe ingresar la contraseña.", "Control de datos", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                txtPassword.Focus();
                return;
            }

            //Primero comprueba en la BD si el usuario y la contraseña son válidos.
            UsuarioSistema u = Negocio.UsuarioNegocio.CargarUsuario(new UsuarioSistema { Usuario = txtUsuario.Text }, Negocio.UsuarioNegocio.Cargar.Completo);
            // An Id above zero is treated as a user that was found; the stored Password must hold
            // a value in the same form that Utils.HashSha256 returns.
            if (u.Id > 0)
            {
                if (u.Password == Utils.HashSha256(txtPassword.Text))
                {
                    // With no subscriber, a valid login still closes the form.
                    if (ResultadoLogin != null)
                    {
                        ResultadoLogin(true, u);
                    }
                    Close();
                    return;
                }
            }

            /*Si no puede entrar con el usuario normal de la base de datos,
              comprueba si se puede ingresar como usuario y contraseña por defecto*/
            if (u.Usuario == "admin" || u.Usuario == "Admin")
            {
                if (Utils.HashSha256(u.Usuario.ToLower()) == Utils.HashSha256(txtPassword.Text))
                {
                    u.Nivel = (short)UsuarioSistema.NivelUsuario.Administrador;
                    u.Nombre = "Administrador";
                    u.Apellido = "";
                    u.Id = 1;
                    u.Es_supervisor = true;

                    if (ResultadoLogin != null)
                    {
                        ResultadoLogin(true, u);
                    }
                    Close();
                    return;
                }
            }
            // The counter rises only when both checks fail. For example, the first two bad tries
            // show the error and refocus txtUsuario, and the third shows the closing message and
            // exits.
            intentos++;

            MessageBox.Show("No ha podido ingresar en el sistema. La contraseña o el usuario no son correctos.",
                "Control de datos",
                MessageBoxButtons.OK, MessageBoxIcon.Error);


            if (intentos == 3)
            {
                MessageBox.Show("El programa se cerrará", "Salir del programa",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Environment.Exit ends the process at once, unlike Application.Exit in salir, so
                // the return after it is never reached.
                Environment.Exit(0);
                return;
            }

            txtUsuario.Focus();
        }

        /// <summary>
        /// Releases the components created by the layout code along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the controls from IntConstants and ResourceStrings lookups, and
        /// wires the KeyPress, Click, FormClosing and Shown handlers that the login flow depends
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            gbxRutaExportación = new System.Windows.Forms.GroupBox();
            txtUsuario = new TextBoxEx();
            groupBox1 = new System.Windows.Forms.GroupBox();
            txtPassword = new TextBoxEx();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            btnIngresar = new System.Windows.Forms.Button();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            btnSalir = new System.Windows.Forms.Button();
            gbxRutaExportación.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // gbxRutaExportación
            // 
            gbxRutaExportación.Controls.Add(txtUsuario);
            gbxRutaExportación.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(201264), (FontStyle)IntConstants.Get(201268), (GraphicsUnit)IntConstants.Get(201272));
            gbxRutaExportación.Location = new Point(IntConstants.Get(201276), IntConstants.Get(201280));
            gbxRutaExportación.Name = ResourceStrings.GetString(215142);
            gbxRutaExportación.Size = new Size(IntConstants.Get(201284), IntConstants.Get(201288));
            gbxRutaExportación.TabIndex = IntConstants.Get(201292);
            gbxRutaExportación.TabStop = IntConstants.Get(201296) != 0;
            gbxRutaExportación.Text = ResourceStrings.GetString(215179);
            // 
            // txtUsuario
            // 
            txtUsuario.Location = new Point(IntConstants.Get(201300), IntConstants.Get(201304));
            txtUsuario.Name = ResourceStrings.GetString(215194);
            txtUsuario.Size = new Size(IntConstants.Get(201308), IntConstants.Get(201312));
            txtUsuario.TabIndex = IntConstants.Get(201316);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(txtPassword);
            groupBox1.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(201320), (FontStyle)IntConstants.Get(201324), (GraphicsUnit)IntConstants.Get(201328));
            groupBox1.Location = new Point(IntConstants.Get(201332), IntConstants.Get(201336));
            groupBox1.Name = ResourceStrings.GetString(170041);
            groupBox1.Size = new Size(IntConstants.Get(201340), IntConstants.Get(201344));
            groupBox1.TabIndex = IntConstants.Get(201348);
            groupBox1.TabStop = IntConstants.Get(201352) != 0;
            groupBox1.Text = ResourceStrings.GetString(214528);
            // 
            // txtPassword
            // 
            txtPassword.LastControlForm = IntConstants.Get(201356) != 0;
            txtPassword.Location = new Point(IntConstants.Get(201360), IntConstants.Get(201364));
            txtPassword.Name = ResourceStrings.GetString(215119);
            txtPassword.PasswordChar = (char)IntConstants.Get(201368);
            txtPassword.Size = new Size(IntConstants.Get(201372), IntConstants.Get(201376));
            txtPassword.TabIndex = IntConstants.Get(201380);
            txtPassword.KeyPress += new KeyPressEventHandler(txtPassword_KeyPress);
            // 
            // label2
            // 
            label2.AutoSize = IntConstants.Get(201384) != 0;
            label2.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(201388), (FontStyle)IntConstants.Get(201392), (GraphicsUnit)IntConstants.Get(201396));
            label2.ForeColor = SystemColors.ControlText;
            label2.Location = new Point(IntConstants.Get(201400), IntConstants.Get(201404));
            label2.Margin = new Padding(IntConstants.Get(201408), IntConstants.Get(201412), IntConstants.Get(201416), IntConstants.Get(201420));
            label2.Name = ResourceStrings.GetString(169923);
            label2.Size = new Size(IntConstants.Get(201424), IntConstants.Get(201428));
            label2.TabIndex = IntConstants.Get(201432);
            label2.Text = ResourceStrings.GetString(348377);
            // 
            // label1
            // 
            label1.AutoSize = IntConstants.Get(201436) != 0;
            label1.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(201440), (FontStyle)IntConstants.Get(201444), (GraphicsUnit)IntConstants.Get(201448));
            label1.Location = new Point(IntConstants.Get(201452), IntConstants.Get(201456));
            label1.Name = ResourceStrings.GetString(169703);
            label1.Size = new Size(IntConstants.Get(201460), IntConstants.Get(201464));
            label1.TabIndex = IntConstants.Get(201468);
            label1.Text = ResourceStrings.GetString(348430);
            // 
            // btnIngresar
            // 
            btnIngresar.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(201472), (FontStyle)IntConstants.Get(201476), (GraphicsUnit)IntConstants.Get(201480));
            btnIngresar.ForeColor = SystemColors.ControlText;
            btnIngresar.Image = Properties.Resources.login32x32;
            btnIngresar.ImageAlign = (ContentAlignment)IntConstants.Get(201484);
            btnIngresar.Location = new Point(IntConstants.Get(201488), IntConstants.Get(201492));
            btnIngresar.Margin = new Padding(IntConstants.Get(201496));
            btnIngresar.Name = ResourceStrings.GetString(204379);
            btnIngresar.Padding = new Padding(IntConstants.Get(201500), IntConstants.Get(201504), IntConstants.Get(201508), IntConstants.Get(201512));
            btnIngresar.Size = new Size(IntConstants.Get(201516), IntConstants.Get(201520));
            btnIngresar.TabIndex = IntConstants.Get(201524);
            btnIngresar.Text = ResourceStrings.GetString(204402);
            btnIngresar.UseVisualStyleBackColor = IntConstants.Get(201528) != 0;
            btnIngresar.Click += new EventHandler(btnIngresar_Click);
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.usuarios128x128;
            pictureBox1.Location = new Point(IntConstants.Get(201532), IntConstants.Get(201536));
            pictureBox1.Name = ResourceStrings.GetString(195610);
            pictureBox1.Size = new Size(IntConstants.Get(201540), IntConstants.Get(201544));
            pictureBox1.TabIndex = IntConstants.Get(201548);
            pictureBox1.TabStop = IntConstants.Get(201552) != 0;
            // 
            // btnSalir
            // 
            btnSalir.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(201556), (FontStyle)IntConstants.Get(201560), (GraphicsUnit)IntConstants.Get(201564));
            btnSalir.Image = Properties.Resources.cancelar32x32_2;
            btnSalir.ImageAlign = (ContentAlignment)IntConstants.Get(201568);
            btnSalir.Location = new Point(IntConstants.Get(201572), IntConstants.Get(201576));
            btnSalir.Name = ResourceStrings.GetString(348570);
            btnSalir.Padding = new Padding(IntConstants.Get(201580), IntConstants.Get(201584), IntConstants.Get(201588), IntConstants.Get(201592));
            btnSalir.Size = new Size(IntConstants.Get(201596), IntConstants.Get(201600));
            btnSalir.TabIndex = IntConstants.Get(201604);
            btnSalir.Text = ResourceStrings.GetString(348076);
            btnSalir.TextAlign = (ContentAlignment)IntConstants.Get(201608);
            btnSalir.UseVisualStyleBackColor = IntConstants.Get(201612) != 0;
            btnSalir.Click += new EventHandler(btnSalir_Click);
            // 
            // frmLogin
            // 
            AutoScaleDimensions = new SizeF(IntConstants.FontFamilyName(201616), IntConstants.FontFamilyName(201620));
            AutoScaleMode = (AutoScaleMode)IntConstants.Get(201624);
            ClientSize = new Size(IntConstants.Get(201628), IntConstants.Get(201632));
            ControlBox = IntConstants.Get(201636) != 0;
            Controls.Add(btnSalir);
            Controls.Add(btnIngresar);
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(pictureBox1);
            Controls.Add(groupBox1);
            Controls.Add(gbxRutaExportación);
            Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(201640), (FontStyle)IntConstants.Get(201644), (GraphicsUnit)IntConstants.Get(201648), (byte)IntConstants.Get(201652));
            FormBorderStyle = (FormBorderStyle)IntConstants.Get(201656);
            Icon = (Icon)resources.GetObject(ResourceStrings.GetString(173142));
            Padding = new Padding(IntConstants.Get(201660), IntConstants.Get(201664), IntConstants.Get(201668), IntConstants.Get(201672));
            MaximizeBox = IntConstants.Get(201676) != 0;
            MinimizeBox = IntConstants.Get(201680) != 0;
            Name = ResourceStrings.GetString(348587);
            StartPosition = (FormStartPosition)IntConstants.Get(201684);
            Text = ResourceStrings.GetString(348604);
            FormClosing += new FormClosingEventHandler(frmLogin_FormClosing);
            Shown += new EventHandler(frmLogin_Shown);
            gbxRutaExportación.ResumeLayout(IntConstants.Get(201688) != 0);
            gbxRutaExportación.PerformLayout();
            groupBox1.ResumeLayout(IntConstants.Get(201692) != 0);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(IntConstants.Get(201696) != 0);
            PerformLayout();
        }
    }
}
