/*
 * A dialog for editing a company account's name and its pay and collect permissions. The
 * constructor applies the configured colours unless defaults are in use, and fills the fields only
 * for an account that already has a positive Id. Saving checks that the name is non-empty and at
 * most 50 characters, and asks for confirmation when both permissions are off. It then writes the
 * values into the account object the caller passed in, persists it through
 * CuentasNegocio.GuardarCuenta and closes.
 */
namespace DeltaGestion.GUI
{
    using DeltaGestion.Negocio;
    using DeltaGestion.Objetos;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmEditarCuentaEmpresa : FormEx
    {
        /// <summary>
        /// Guardar writes the edits straight into this instance, so the caller's own object
        /// reflects them after saving.
        /// </summary>
        private DeltaGestion.Objetos.Cuenta cuenta_empresa;
        private IContainer components;
        private GroupBox gbxNombre;
        private TextBoxEx txtNombre;
        private GroupBox gbxRestricciones;
        private CheckBoxEx chkPuedePagar;
        private CheckBoxEx chkPuedeCobrar;
        private Button btnGuardar;
        private Button btnCancelar;

        public frmEditarCuentaEmpresa(DeltaGestion.Objetos.Cuenta cuenta_empresa)
        {
            this.InitializeComponent();
            base.IsFormChild = false;
            this.cuenta_empresa = cuenta_empresa;
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.gbxNombre.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.gbxRestricciones.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtNombre.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnGuardar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            if (cuenta_empresa != null)
            {
                // Accounts with Id zero or less keep blank fields and the plain title; for
                // example, Id 7 named "Caja" gives the title "Cuenta de la empresa - Caja".
                if (cuenta_empresa.Id > 0)
                {
                    base.Text = string.Format("{0} - {1}", base.Text, cuenta_empresa.Nombre);
                    this.txtNombre.Text = cuenta_empresa.Nombre;
                    this.chkPuedePagar.Checked = cuenta_empresa.Puede_pagar;
                    this.chkPuedeCobrar.Checked = cuenta_empresa.Puede_cobrar;
                }
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            this.Guardar();
        }

        private void frmEditarCuentaEmpresa_Shown(object sender, EventArgs e)
        {
        }

        private void Guardar()
        {
            // Only a null or empty name is rejected here; a name made only of spaces passes.
            if (string.IsNullOrEmpty(this.txtNombre.Text))
            {
                MessageBox.Show(this, "Debe completar el nombre de la cuenta", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtNombre.SelectAll();
                this.txtNombre.Focus();
            }
            else if (this.txtNombre.Text.Length <= 50)
            {
                if (!this.chkPuedePagar.Checked && !this.chkPuedeCobrar.Checked)
                {
                    DialogResult confirmacion = MessageBox.Show(this, "Esta cuenta no podrá pagar ni cobrar." + Environment.NewLine + Environment.NewLine + "¿Confirma que desea que no pueda pagar ni cobrar?", "Delta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No leaves the form open and the account unchanged.
                    if (confirmacion != DialogResult.Yes)
                    {
                        return;
                    }
                }
                // The fields are assigned only after every check has passed, so a rejected save
                // never alters the caller's object.
                this.cuenta_empresa.Nombre = this.txtNombre.Text;
                this.cuenta_empresa.Puede_pagar = this.chkPuedePagar.Checked;
                this.cuenta_empresa.Puede_cobrar = this.chkPuedeCobrar.Checked;
                CuentasNegocio.GuardarCuenta(this.cuenta_empresa);
                base.Close();
            }
            else
            {
                MessageBox.Show(this, "El nombre no debe superar los 50 caracteres", "Delta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtNombre.SelectAll();
                this.txtNombre.Focus();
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

        /// <summary>
        /// Because btnCancelar is the CancelButton, Escape closes the form without saving, and the
        /// title bar has no control box.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEditarCuentaEmpresa));
            this.gbxNombre = new GroupBox();
            this.txtNombre = new TextBoxEx();
            this.gbxRestricciones = new GroupBox();
            this.chkPuedePagar = new CheckBoxEx();
            this.chkPuedeCobrar = new CheckBoxEx();
            this.btnGuardar = new Button();
            this.btnCancelar = new Button();
            this.gbxNombre.SuspendLayout();
            this.gbxRestricciones.SuspendLayout();
            base.SuspendLayout();
            this.gbxNombre.Controls.Add(this.txtNombre);
            this.gbxNombre.Location = new Point(12, 12);
            this.gbxNombre.Name = "gbxNombre";
            this.gbxNombre.Size = new Size(0x131, 0x45);
            this.gbxNombre.TabIndex = 0;
            this.gbxNombre.TabStop = false;
            this.gbxNombre.Text = "Nombre";
            this.txtNombre.Location = new Point(6, 0x19);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new Size(0x128, 20);
            this.txtNombre.TabIndex = 0;
            this.gbxRestricciones.Controls.Add(this.chkPuedePagar);
            this.gbxRestricciones.Controls.Add(this.chkPuedeCobrar);
            this.gbxRestricciones.Location = new Point(12, 0x4d);
            this.gbxRestricciones.Name = "gbxRestricciones";
            this.gbxRestricciones.Size = new Size(0x131, 0x58);
            this.gbxRestricciones.TabIndex = 1;
            this.gbxRestricciones.TabStop = false;
            this.gbxRestricciones.Text = "Restricciones";
            this.chkPuedePagar.AutoSize = true;
            this.chkPuedePagar.Location = new Point(6, 0x19);
            this.chkPuedePagar.Name = "chkPuedePagar";
            this.chkPuedePagar.Size = new Size(0x4c, 0x11);
            this.chkPuedePagar.TabIndex = 0;
            this.chkPuedePagar.Text = "Puede pagar";
            this.chkPuedePagar.UseVisualStyleBackColor = true;
            this.chkPuedeCobrar.AutoSize = true;
            this.chkPuedeCobrar.Location = new Point(6, 0x2e);
            this.chkPuedeCobrar.Name = "chkPuedeCobrar";
            this.chkPuedeCobrar.Size = new Size(0x4f, 0x11);
            this.chkPuedeCobrar.TabIndex = 1;
            this.chkPuedeCobrar.Text = "Puede cobrar";
            this.chkPuedeCobrar.UseVisualStyleBackColor = true;
            this.btnGuardar.Image = DeltaGestion.Properties.Resources.guardar32x32;
            this.btnGuardar.ImageAlign = ContentAlignment.TopCenter;
            this.btnGuardar.Location = new Point(0x6b, 0xaf);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new Size(0x54, 0x3e);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Image = DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = ContentAlignment.TopCenter;
            this.btnCancelar.Location = new Point(0xc5, 0xaf);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(0x54, 0x3e);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.TextAlign = ContentAlignment.BottomCenter;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancelar;
            base.ClientSize = new Size(0x142, 0xdd);
            base.ControlBox = false;
            base.Controls.Add(this.btnCancelar);
            base.Controls.Add(this.btnGuardar);
            base.Controls.Add(this.gbxRestricciones);
            base.Controls.Add(this.gbxNombre);
            this.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            this.Margin = new Padding(3, 2, 3, 2);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmEditarCuentaEmpresa";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cuenta de la empresa";
            base.Shown += new EventHandler(this.frmEditarCuentaEmpresa_Shown);
            this.gbxNombre.ResumeLayout(false);
            this.gbxNombre.PerformLayout();
            this.gbxRestricciones.ResumeLayout(false);
            this.gbxRestricciones.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
