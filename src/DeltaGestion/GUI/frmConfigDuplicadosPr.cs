/*
 * Edits the extra copies printed for budgets and the title printed on each copy, stored in
 * Configuracion.Parametros. The constructor loads the parameters into the controls. Aceptar writes
 * them back, saves them and closes the form. The CheckedChanged handlers keep the copies as a
 * chain: cuadriplicado needs triplicado, triplicado needs duplicado, and mitad A4 needs duplicado.
 * A single open instance is handed out by GetInstance.
 */
namespace DeltaGestion.GUI
{
    using DeltaGestion.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmConfigDuplicadosPr : FormEx
    {
        /// <summary>
        /// Shared instance returned by GetInstance. FormClosing sets it to null, so the next
        /// request builds a new form that reloads the stored parameters.
        /// </summary>
        private static frmConfigDuplicadosPr _instance;
        private IContainer components = null;
        private CheckBoxEx chkImprimirCuadriplicado;
        private CheckBoxEx chkImprimirDuplicado;
        private CheckBox chkImprimirDuplicadoMitadA4;
        private CheckBoxEx chkImprimirTriplicado;
        private System.Windows.Forms.Label lblCuadriplicado;
        private System.Windows.Forms.Label lblDuplicado;
        private System.Windows.Forms.Label lblPersonalizacion;
        private System.Windows.Forms.Label lblSiPresuestoNoA4;
        private System.Windows.Forms.Label lblTextoCuadriplicado;
        private System.Windows.Forms.Label lblTextoDuplicado;
        private System.Windows.Forms.Label lblTextoOriginal;
        private System.Windows.Forms.Label lblTextoTriplicado;
        private System.Windows.Forms.Label lblTriplicado;
        private System.Windows.Forms.Label lbAlImprimirPresupuesto;
        private TextBoxEx txtTextoCuadriplicado;
        private TextBoxEx txtTextoDuplicado;
        private TextBoxEx txtTextoOriginal;
        private TextBoxEx txtTextoTriplicado;
        private Button btnAceptar;

        public frmConfigDuplicadosPr()
        {
            this.InitializeComponent();
            base.FormDo_Cargar(this, true);
            if (!Configuracion.UsaColoresDefecto)
            {
                base.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            // Parameters are reloaded before being read, so the controls show the current stored
            // values.
            Configuracion.CargarParametros(false, false, false);
            // The handlers are already wired by InitializeComponent, so these assignments run the
            // chain rules. For example, stored triplicado true with duplicado false ends with
            // duplicado checked.
            this.chkImprimirDuplicado.Checked = Configuracion.Parametros.Imprimir_DuplicadoPR;
            this.chkImprimirTriplicado.Checked = Configuracion.Parametros.Imprimir_TriplicadoPR;
            this.chkImprimirCuadriplicado.Checked = Configuracion.Parametros.Imprimir_CuadriplicadoPR;
            this.chkImprimirDuplicadoMitadA4.Checked = Configuracion.Parametros.PresupuestosImprimirDuplicadoMitadA4;
            this.txtTextoOriginal.Text = Configuracion.Parametros.PRNCopia1_Titulo;
            this.txtTextoDuplicado.Text = Configuracion.Parametros.PRNCopia2_Titulo;
            this.txtTextoTriplicado.Text = Configuracion.Parametros.PRNCopia3_Titulo;
            this.txtTextoCuadriplicado.Text = Configuracion.Parametros.PRNCopia4_Titulo;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Configuracion.Parametros.Imprimir_DuplicadoPR = this.chkImprimirDuplicado.Checked;
            Configuracion.Parametros.Imprimir_TriplicadoPR = this.chkImprimirTriplicado.Checked;
            Configuracion.Parametros.Imprimir_CuadriplicadoPR = this.chkImprimirCuadriplicado.Checked;
            Configuracion.Parametros.PresupuestosImprimirDuplicadoMitadA4 = this.chkImprimirDuplicadoMitadA4.Checked;
            Configuracion.Parametros.PRNCopia1_Titulo = this.txtTextoOriginal.Text;
            Configuracion.Parametros.PRNCopia2_Titulo = this.txtTextoDuplicado.Text;
            Configuracion.Parametros.PRNCopia3_Titulo = this.txtTextoTriplicado.Text;
            Configuracion.Parametros.PRNCopia4_Titulo = this.txtTextoCuadriplicado.Text;
            // Saving happens only here. Closing the form any other way leaves the edits only in
            // Configuracion.Parametros, unsaved.
            Configuracion.GuardarParametros(true);
            base.FormDo_Cerrar(this);
        }

        /// <summary>
        /// Checking cuadriplicado checks triplicado, whose handler then checks duplicado. One click
        /// enables all three.
        /// </summary>
        private void chkImprimirCuadriplicado_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkImprimirCuadriplicado.Checked)
            {
                this.chkImprimirTriplicado.Checked = true;
            }
        }

        /// <summary>
        /// Mitad A4 is only editable while duplicado is checked. Unchecking duplicado clears
        /// triplicado and cuadriplicado. The triplicado handler runs again as part of this cascade.
        /// </summary>
        private void chkImprimirDuplicado_CheckedChanged(object sender, EventArgs e)
        {
            this.chkImprimirDuplicadoMitadA4.Enabled = this.chkImprimirDuplicado.Checked;
            if (!this.chkImprimirDuplicado.Checked)
            {
                this.chkImprimirTriplicado.Checked = false;
                this.chkImprimirCuadriplicado.Checked = false;
            }
        }

        /// <summary>
        /// Choosing mitad A4 forces duplicado on, which also re-enables this checkbox through the
        /// duplicado handler.
        /// </summary>
        private void chkImprimirDuplicadoMitadA4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkImprimirDuplicadoMitadA4.Checked)
            {
                this.chkImprimirDuplicado.Checked = true;
            }
        }

        /// <summary>
        /// Unchecking triplicado drops cuadriplicado. Checking it pulls duplicado in, so a higher
        /// copy is never checked without the lower ones.
        /// </summary>
        private void chkImprimirTriplicado_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkImprimirTriplicado.Checked)
            {
                this.chkImprimirCuadriplicado.Checked = false;
            }
            if (this.chkImprimirTriplicado.Checked)
            {
                this.chkImprimirDuplicado.Checked = true;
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
        /// Clearing the cached instance lets GetInstance create a new form after this one closes.
        /// </summary>
        private void frmConfigDuplicadosPr_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        /// <summary>
        /// Returns the open form if there is one. Only a newly created form runs the constructor
        /// and reloads the parameters.
        /// </summary>
        public static frmConfigDuplicadosPr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmConfigDuplicadosPr();
            }
            return _instance;
        }

        private void frmConfigDuplicadosPr_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the layout and subscribes every event handler. It must run before the constructor
        /// sets control values, so that those values pass through the chain rules.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmConfigDuplicadosPr));
            this.lbAlImprimirPresupuesto = new System.Windows.Forms.Label();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.lblSiPresuestoNoA4 = new System.Windows.Forms.Label();
            this.chkImprimirDuplicado = new CheckBoxEx();
            this.chkImprimirTriplicado = new CheckBoxEx();
            this.lblDuplicado = new System.Windows.Forms.Label();
            this.lblTriplicado = new System.Windows.Forms.Label();
            this.lblCuadriplicado = new System.Windows.Forms.Label();
            this.chkImprimirCuadriplicado = new CheckBoxEx();
            this.chkImprimirDuplicadoMitadA4 = new System.Windows.Forms.CheckBox();
            this.lblPersonalizacion = new System.Windows.Forms.Label();
            this.lblTextoDuplicado = new System.Windows.Forms.Label();
            this.txtTextoDuplicado = new TextBoxEx();
            this.txtTextoTriplicado = new TextBoxEx();
            this.lblTextoTriplicado = new System.Windows.Forms.Label();
            this.txtTextoCuadriplicado = new TextBoxEx();
            this.lblTextoCuadriplicado = new System.Windows.Forms.Label();
            this.txtTextoOriginal = new TextBoxEx();
            this.lblTextoOriginal = new System.Windows.Forms.Label();
            base.SuspendLayout();
            this.lbAlImprimirPresupuesto.AutoSize = true;
            this.lbAlImprimirPresupuesto.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lbAlImprimirPresupuesto.Location = new System.Drawing.Point(12, 10);
            this.lbAlImprimirPresupuesto.Name = "lbAlImprimirPresupuesto";
            this.lbAlImprimirPresupuesto.Size = new System.Drawing.Size(128, 16);
            this.lbAlImprimirPresupuesto.TabIndex = 9;
            this.lbAlImprimirPresupuesto.Text = "Al imprimir cobrar:";
            this.btnAceptar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAceptar.Image = Resources.check_ok32x32;
            this.btnAceptar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAceptar.Location = new System.Drawing.Point(236, 302);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(150, 39);
            this.btnAceptar.TabIndex = 9;
            this.btnAceptar.Text = "    &Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            this.lblSiPresuestoNoA4.AutoSize = true;
            this.lblSiPresuestoNoA4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblSiPresuestoNoA4.Location = new System.Drawing.Point(252, 11);
            this.lblSiPresuestoNoA4.Name = "lblSiPresuestoNoA4";
            this.lblSiPresuestoNoA4.Size = new System.Drawing.Size(154, 15);
            this.lblSiPresuestoNoA4.TabIndex = 0;
            this.lblSiPresuestoNoA4.Text = "(si el presupuesto no es A4)";
            this.chkImprimirDuplicado.AutoSize = true;
            this.chkImprimirDuplicado.Location = new System.Drawing.Point(16, 36);
            this.chkImprimirDuplicado.Name = "chkImprimirDuplicado";
            this.chkImprimirDuplicado.Size = new System.Drawing.Size(15, 14);
            this.chkImprimirDuplicado.TabIndex = 1;
            this.chkImprimirDuplicado.Text = "";
            this.chkImprimirDuplicado.UseVisualStyleBackColor = true;
            this.chkImprimirDuplicado.CheckedChanged += new EventHandler(this.chkImprimirDuplicado_CheckedChanged);
            this.chkImprimirTriplicado.AutoSize = true;
            this.chkImprimirTriplicado.Location = new System.Drawing.Point(16, 57);
            this.chkImprimirTriplicado.Name = "chkImprimirTriplicado";
            this.chkImprimirTriplicado.Size = new System.Drawing.Size(15, 14);
            this.chkImprimirTriplicado.TabIndex = 2;
            this.chkImprimirTriplicado.Text = "";
            this.chkImprimirTriplicado.UseVisualStyleBackColor = true;
            this.chkImprimirTriplicado.CheckedChanged += new EventHandler(this.chkImprimirTriplicado_CheckedChanged);
            this.lblDuplicado.AutoSize = true;
            this.lblDuplicado.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblDuplicado.Location = new System.Drawing.Point(36, 36);
            this.lblDuplicado.Name = "lblDuplicado";
            this.lblDuplicado.Size = new System.Drawing.Size(198, 16);
            this.lblDuplicado.TabIndex = 1;
            this.lblDuplicado.Text = "Imprimir duplicado automático";
            this.lblDuplicado.Click += new EventHandler(this.lblDuplicado_Click);
            this.lblTriplicado.AutoSize = true;
            this.lblTriplicado.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblTriplicado.Location = new System.Drawing.Point(36, 57);
            this.lblTriplicado.Name = "lblTriplicado";
            this.lblTriplicado.Size = new System.Drawing.Size(192, 16);
            this.lblTriplicado.TabIndex = 3;
            this.lblTriplicado.Text = "Imprimir triplicado automático";
            this.lblTriplicado.Click += new EventHandler(this.lblTriplicado_Click);
            this.lblCuadriplicado.AutoSize = true;
            this.lblCuadriplicado.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblCuadriplicado.Location = new System.Drawing.Point(36, 78);
            this.lblCuadriplicado.Name = "lblCuadriplicado";
            this.lblCuadriplicado.Size = new System.Drawing.Size(214, 16);
            this.lblCuadriplicado.TabIndex = 5;
            this.lblCuadriplicado.Text = "Imprimir cuadriplicado automático";
            this.lblCuadriplicado.Click += new EventHandler(this.lblCuadriplicado_Click);
            this.chkImprimirCuadriplicado.AutoSize = true;
            this.chkImprimirCuadriplicado.Location = new System.Drawing.Point(16, 78);
            this.chkImprimirCuadriplicado.Name = "chkImprimirCuadriplicado";
            this.chkImprimirCuadriplicado.Size = new System.Drawing.Size(15, 14);
            this.chkImprimirCuadriplicado.TabIndex = 4;
            this.chkImprimirCuadriplicado.Text = "";
            this.chkImprimirCuadriplicado.UseVisualStyleBackColor = true;
            this.chkImprimirCuadriplicado.CheckedChanged += new EventHandler(this.chkImprimirCuadriplicado_CheckedChanged);
            this.chkImprimirDuplicadoMitadA4.AutoSize = true;
            this.chkImprimirDuplicadoMitadA4.BackColor = System.Drawing.Color.Transparent;
            this.chkImprimirDuplicadoMitadA4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.chkImprimirDuplicadoMitadA4.Location = new System.Drawing.Point(34, 97);
            this.chkImprimirDuplicadoMitadA4.Name = "chkImprimirDuplicadoMitadA4";
            this.chkImprimirDuplicadoMitadA4.Size = new System.Drawing.Size(180, 20);
            this.chkImprimirDuplicadoMitadA4.TabIndex = 1;
            this.chkImprimirDuplicadoMitadA4.Text = "El duplicado mitad A4/A5";
            this.chkImprimirDuplicadoMitadA4.UseVisualStyleBackColor = true;
            this.chkImprimirDuplicadoMitadA4.CheckedChanged += new EventHandler(this.chkImprimirDuplicadoMitadA4_CheckedChanged);
            this.lblPersonalizacion.AutoSize = true;
            this.lblPersonalizacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPersonalizacion.Location = new System.Drawing.Point(12, 133);
            this.lblPersonalizacion.Name = "lblPersonalizacion";
            this.lblPersonalizacion.Size = new System.Drawing.Size(225, 16);
            this.lblPersonalizacion.TabIndex = 7;
            this.lblPersonalizacion.Text = "Personalización del título de cada copia:";
            this.lblTextoDuplicado.AutoSize = true;
            this.lblTextoDuplicado.Location = new System.Drawing.Point(13, 171);
            this.lblTextoDuplicado.Name = "lblTextoDuplicado";
            this.lblTextoDuplicado.Size = new System.Drawing.Size(248, 16);
            this.lblTextoDuplicado.TabIndex = 8;
            this.lblTextoDuplicado.Text = "Título duplicado (si es automático o mitad A4):";
            this.txtTextoDuplicado.Location = new System.Drawing.Point(269, 167);
            this.txtTextoDuplicado.Name = "txtTextoDuplicado";
            this.txtTextoDuplicado.Size = new System.Drawing.Size(217, 22);
            this.txtTextoDuplicado.TabIndex = 13;
            this.txtTextoTriplicado.Location = new System.Drawing.Point(269, 191);
            this.txtTextoTriplicado.Name = "txtTextoTriplicado";
            this.txtTextoTriplicado.Size = new System.Drawing.Size(217, 22);
            this.txtTextoTriplicado.TabIndex = 12;
            this.lblTextoTriplicado.AutoSize = true;
            this.lblTextoTriplicado.Location = new System.Drawing.Point(13, 195);
            this.lblTextoTriplicado.Name = "lblTextoTriplicado";
            this.lblTextoTriplicado.Size = new System.Drawing.Size(243, 16);
            this.lblTextoTriplicado.TabIndex = 10;
            this.lblTextoTriplicado.Text = "Título triplicado (si se imprimió automático):";
            this.txtTextoCuadriplicado.Location = new System.Drawing.Point(269, 215);
            this.txtTextoCuadriplicado.Name = "txtTextoCuadriplicado";
            this.txtTextoCuadriplicado.Size = new System.Drawing.Size(217, 22);
            this.txtTextoCuadriplicado.TabIndex = 11;
            this.lblTextoCuadriplicado.AutoSize = true;
            this.lblTextoCuadriplicado.Location = new System.Drawing.Point(13, 219);
            this.lblTextoCuadriplicado.Name = "lblTextoCuadriplicado";
            this.lblTextoCuadriplicado.Size = new System.Drawing.Size(261, 16);
            this.lblTextoCuadriplicado.TabIndex = 12;
            this.lblTextoCuadriplicado.Text = "Título cuadriplicado (si se imprimió automático):";
            this.txtTextoOriginal.Location = new System.Drawing.Point(269, 143);
            this.txtTextoOriginal.Name = "txtTextoOriginal";
            this.txtTextoOriginal.Size = new System.Drawing.Size(217, 22);
            this.txtTextoOriginal.TabIndex = 14;
            this.lblTextoOriginal.AutoSize = true;
            this.lblTextoOriginal.Location = new System.Drawing.Point(13, 147);
            this.lblTextoOriginal.Name = "lblTextoOriginal";
            this.lblTextoOriginal.Size = new System.Drawing.Size(206, 16);
            this.lblTextoOriginal.TabIndex = 15;
            this.lblTextoOriginal.Text = "Título del original (si se imprimió):";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(506, 346);
            base.Controls.Add(this.txtTextoOriginal);
            base.Controls.Add(this.lblTextoOriginal);
            base.Controls.Add(this.txtTextoCuadriplicado);
            base.Controls.Add(this.lblTextoCuadriplicado);
            base.Controls.Add(this.txtTextoTriplicado);
            base.Controls.Add(this.lblTextoTriplicado);
            base.Controls.Add(this.txtTextoDuplicado);
            base.Controls.Add(this.lblTextoDuplicado);
            base.Controls.Add(this.lblPersonalizacion);
            base.Controls.Add(this.chkImprimirDuplicadoMitadA4);
            base.Controls.Add(this.lblCuadriplicado);
            base.Controls.Add(this.chkImprimirCuadriplicado);
            base.Controls.Add(this.lblTriplicado);
            base.Controls.Add(this.lblDuplicado);
            base.Controls.Add(this.chkImprimirTriplicado);
            base.Controls.Add(this.chkImprimirDuplicado);
            base.Controls.Add(this.lblSiPresuestoNoA4);
            base.Controls.Add(this.btnAceptar);
            base.Controls.Add(this.lbAlImprimirPresupuesto);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmConfigDuplicadosPr";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Estilo de impresión para presupuestos";
            base.FormClosing += new FormClosingEventHandler(this.frmConfigDuplicadosPr_FormClosing);
            base.Shown += new EventHandler(this.frmConfigDuplicadosPr_Shown);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// The checkboxes have empty Text, so their labels act as click targets. Toggling Checked
        /// here still goes through the CheckedChanged rules.
        /// </summary>
        private void lblCuadriplicado_Click(object sender, EventArgs e)
        {
            this.chkImprimirCuadriplicado.Checked = !this.chkImprimirCuadriplicado.Checked;
        }

        /// <summary>
        /// Toggles duplicado. Unchecking it this way clears triplicado and cuadriplicado, just like
        /// clicking the box.
        /// </summary>
        private void lblDuplicado_Click(object sender, EventArgs e)
        {
            this.chkImprimirDuplicado.Checked = !this.chkImprimirDuplicado.Checked;
        }

        /// <summary>
        /// Toggles triplicado, with the same cascade to duplicado or cuadriplicado as clicking the
        /// box.
        /// </summary>
        private void lblTriplicado_Click(object sender, EventArgs e)
        {
            this.chkImprimirTriplicado.Checked = !this.chkImprimirTriplicado.Checked;
        }
    }
}
