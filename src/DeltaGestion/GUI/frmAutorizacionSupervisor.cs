/*
 * A modal dialog that asks for a user name and password and decides whether that user may
 * authorize an operation. The Autorizar button and Enter in the password box both run autorizar.
 * It rejects empty fields, loads the user by name, and compares the stored password with
 * Utils.HashSha256 of the typed text. It accepts supervisors or users at Nivel 0 or 1, and closes
 * after the third rejected attempt. The autorizado and supervisor properties expose the outcome
 * after the form closes.
 */
namespace DeltaGestion.GUI
{
    using DeltaGestion;
    using DeltaGestion.Negocio;
    using DeltaGestion.Objetos;
    using DeltaGestion.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmAutorizacionSupervisor : FormEx
    {
        /// <summary>
        /// Becomes true only when autorizar accepts a user. It is reset to false each time the form
        /// is shown.
        /// </summary>
        private bool _autorizado;
        /// <summary>
        /// Counts rejected credential attempts; empty-field warnings do not count. It is never
        /// reset, not even when the form is shown again.
        /// </summary>
        private int _intentos;
        /// <summary>
        /// Assigned only on success, so it stays null unless some attempt has been accepted.
        /// </summary>
        private UsuarioSistema _supervisor;
        private IContainer components;
        private GroupBox gbxRutaExportación;
        private TextBoxEx txtUsuario;
        private GroupBox groupBox1;
        private TextBoxEx txtPassword;
        private Label lblTitulo;
        private Label lblMotivoAutorizacion;
        private Button btnAutorizar;
        private Button btnCancelar;

        public frmAutorizacionSupervisor()
        {
            this.InitializeComponent();
            this.KeyPreview = true;
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAutorizar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            // Both boxes share one focus handler, so returning to a box after a failed attempt
            // selects its old text and typing replaces it.
            this.txtUsuario.GotFocus += new EventHandler(this.txt_GotFocus);
            this.txtPassword.GotFocus += new EventHandler(this.txt_GotFocus);
        }

        private void txt_GotFocus(object sender, EventArgs e)
        {
            TextBoxEx txt = (TextBoxEx)sender;
            if (txt.Text.Length > 0)
            {
                txt.SelectAll();
            }
        }

        private void frmAutorizacionSupervisor_Shown(object sender, EventArgs e)
        {
            this._autorizado = false;
            this.txtUsuario.Focus();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.cancelar();
        }

        private void cancelar()
        {
            // Only Yes closes the form. Because autorizado is still false at that point, the
            // cancelled dialog reads as not authorized.
            if (MessageBox.Show(General.msgCancelarAutorizacionSupervisor, Resources.msgCapcionAdvertencia, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                base.Close();
            }
        }

        private void btnAutorizar_Click(object sender, EventArgs e)
        {
            this.autorizar();
        }

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Marking the key as handled keeps the Enter character out of the password box
                // before the check runs.
                e.Handled = true;
                this.autorizar();
            }
        }

        private void autorizar()
        {
            // The empty checks return early without touching _intentos, so blank submissions never
            // use up attempts.
            if (this.txtUsuario.Text.Length == 0)
            {
                MessageBox.Show(General.msgAdvertenciaUsuarioVacio, Resources.msgCapcionAdvertencia, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.txtUsuario.Focus();
            }
            else if (this.txtPassword.Text.Length == 0)
            {
                MessageBox.Show(this, General.msgAdvertenciaPasswordVacio, Resources.msgCapcionAdvertencia, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txtPassword.Focus();
            }
            else
            {
                UsuarioSistema usuario = UsuarioNegocio.CargarUsuario(new UsuarioSistema { Usuario = this.txtUsuario.Text }, UsuarioNegocio.Cargar.UsuarioPassword);
                // An Id of 0 or less is treated as no such user. string.Equals compares ordinally,
                // so the hash text must match the stored value exactly, including letter case.
                if ((usuario.Id > 0) && string.Equals(usuario.Password, Utils.HashSha256(this.txtPassword.Text)))
                {
                    // Either the Es_supervisor flag or a Nivel of 0 or 1 is enough. For example, a
                    // user at Nivel 2 without the flag is rejected and the attempt is counted.
                    if (usuario.Es_supervisor || ((usuario.Nivel == 0) || usuario.Nivel == 1))
                    {
                        this._supervisor = usuario;
                        this._autorizado = true;
                        base.Close();
                    }
                    else
                    {
                        this._intentos++;
                        this._autorizado = false;
                        MessageBox.Show(this, "El usuario no tiene permisos de supervisor.", Resources.msgCapcionAdvertencia, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    this._intentos++;
                    this._autorizado = false;
                    MessageBox.Show(this, General.msgAdvertenciaUsuarioIncorrecto, Resources.msgCapcionAdvertencia, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.txtUsuario.Focus();
                }
                // Checked after every non-empty submission. Failures one and two leave the form
                // open; the third shows the forced-close message and closes with autorizado still
                // false.
                if (this._intentos == 3)
                {
                    MessageBox.Show(this, Resources.msgMotivoCierreAutorizacionSupervisorForzadoPorIntentosFallidos, Resources.msgCapcionAdvertencia, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    base.Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmAutorizacionSupervisor));
            this.gbxRutaExportación = new GroupBox();
            this.txtUsuario = new TextBoxEx();
            this.groupBox1 = new GroupBox();
            this.txtPassword = new TextBoxEx();
            this.lblTitulo = new Label();
            this.lblMotivoAutorizacion = new Label();
            this.btnAutorizar = new Button();
            this.btnCancelar = new Button();
            this.gbxRutaExportación.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.gbxRutaExportación.Controls.Add(this.txtUsuario);
            this.gbxRutaExportación.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point);
            this.gbxRutaExportación.Location = new Point(0x141, 0x24);
            this.gbxRutaExportación.Name = "gbxRutaExportación";
            this.gbxRutaExportación.Size = new Size(0x141, 0x54);
            this.gbxRutaExportación.TabIndex = 0;
            this.gbxRutaExportación.TabStop = false;
            this.gbxRutaExportación.Text = "Usuario";
            this.txtUsuario.Location = new Point(0x1c, 0x1c);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new Size(0xf0, 0x1c);
            this.txtUsuario.TabIndex = 1;
            this.groupBox1.Controls.Add(this.txtPassword);
            this.groupBox1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point);
            this.groupBox1.Location = new Point(0x141, 140);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x141, 0x54);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Password";
            this.txtPassword.LastControlForm = false;
            this.txtPassword.Location = new Point(0x1c, 0x1c);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '●';
            this.txtPassword.Size = new Size(0xf0, 0x1c);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.KeyPress += new KeyPressEventHandler(this.txtPassword_KeyPress);
            this.lblTitulo.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point);
            this.lblTitulo.ForeColor = Color.White;
            this.lblTitulo.Location = new Point(0x14, 0x14);
            this.lblTitulo.Margin = new Padding(10, 0, 10, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(0x12b, 0x16);
            this.lblTitulo.TabIndex = 5;
            this.lblTitulo.Text = "Autorización de Supervisor:";
            this.lblTitulo.TextAlign = ContentAlignment.MiddleLeft;
            this.lblMotivoAutorizacion.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point);
            this.lblMotivoAutorizacion.Location = new Point(8, 0);
            this.lblMotivoAutorizacion.Name = "lblMotivoAutorizacion";
            this.lblMotivoAutorizacion.Size = new Size(350, 0x2c);
            this.lblMotivoAutorizacion.TabIndex = 0;
            this.lblMotivoAutorizacion.Text = "Data";
            this.lblMotivoAutorizacion.TextAlign = ContentAlignment.MiddleLeft;
            this.btnAutorizar.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point);
            this.btnAutorizar.ForeColor = Color.White;
            this.btnAutorizar.Image = Resources.check_ok32x32;
            this.btnAutorizar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAutorizar.Location = new Point(0xaa, 0x117);
            this.btnAutorizar.Margin = new Padding(5);
            this.btnAutorizar.Name = "btnAutorizar";
            this.btnAutorizar.Padding = new Padding(5, 0, 10, 0);
            this.btnAutorizar.Size = new Size(0x114, 0x30);
            this.btnAutorizar.TabIndex = 3;
            this.btnAutorizar.Text = "&Autorizar";
            this.btnAutorizar.TextAlign = ContentAlignment.MiddleRight;
            this.btnAutorizar.UseVisualStyleBackColor = true;
            this.btnAutorizar.Click += new EventHandler(this.btnAutorizar_Click);
            this.btnCancelar.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point);
            this.btnCancelar.Image = Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new Point(0x217, 0x117);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Padding = new Padding(5, 0, 10, 0);
            this.btnCancelar.Size = new Size(0x114, 0x30);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.TextAlign = ContentAlignment.MiddleRight;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            base.AutoScaleDimensions = new SizeF(8f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x3c3, 0x15b);
            base.ControlBox = false;
            base.Controls.Add(this.gbxRutaExportación);
            base.Controls.Add(this.btnCancelar);
            base.Controls.Add(this.btnAutorizar);
            base.Controls.Add(this.lblMotivoAutorizacion);
            base.Controls.Add(this.lblTitulo);
            base.Controls.Add(this.groupBox1);
            this.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)manager.GetObject("$this.Icon");
            base.Padding = new Padding(5, 6, 5, 6);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmAutorizacionSupervisor";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Autorización de Supervisor:";
            base.Shown += new EventHandler(this.frmAutorizacionSupervisor_Shown);
            this.gbxRutaExportación.ResumeLayout(false);
            this.gbxRutaExportación.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Null unless an authorization succeeded.
        /// </summary>
        public UsuarioSistema supervisor => 
            this._supervisor;

        /// <summary>
        /// False after a cancel, after the forced close, or if the form is closed before any
        /// successful attempt.
        /// </summary>
        public bool autorizado => 
            this._autorizado;

        // Messages of the authorization dialog.
        private static class General
        {
            public const string msgCancelarAutorizacionSupervisor = "¿Desea cancelar la autorización del supervisor?";
            public const string msgAdvertenciaUsuarioVacio = "Debe ingresar el usuario.";
            public const string msgAdvertenciaPasswordVacio = "Debe ingresar la contraseña.";
            public const string msgAdvertenciaUsuarioIncorrecto = "Usuario o contraseña incorrectos.";
        }
    }
}
