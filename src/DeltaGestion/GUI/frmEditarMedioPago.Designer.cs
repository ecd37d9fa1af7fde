namespace DeltaGestion.GUI
{
    partial class frmEditarMedioPago
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditarMedioPago));
            this.gbxNombre = new System.Windows.Forms.GroupBox();
            this.txtNombre = new DeltaGestion.TextBoxEx();
            this.gbxRestricciones = new System.Windows.Forms.GroupBox();
            this.chkPuedePagar = new DeltaGestion.CheckBoxEx();
            this.chkPuedeCobrar = new DeltaGestion.CheckBoxEx();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnAvanzado = new System.Windows.Forms.Button();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.gbxNombre.SuspendLayout();
            this.gbxRestricciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxNombre
            // 
            this.gbxNombre.Controls.Add(this.txtNombre);
            this.gbxNombre.Location = new System.Drawing.Point(5, 5);
            this.gbxNombre.Name = "gbxNombre";
            this.gbxNombre.Size = new System.Drawing.Size(345, 55);
            this.gbxNombre.TabIndex = 0;
            this.gbxNombre.TabStop = false;
            this.gbxNombre.Text = "Nombre";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new System.Drawing.Point(5, 25);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(335, 21);
            this.txtNombre.TabIndex = 2;
            // 
            // gbxRestricciones
            // 
            this.gbxRestricciones.Controls.Add(this.chkPuedePagar);
            this.gbxRestricciones.Controls.Add(this.chkPuedeCobrar);
            this.gbxRestricciones.Location = new System.Drawing.Point(5, 65);
            this.gbxRestricciones.Name = "gbxRestricciones";
            this.gbxRestricciones.Size = new System.Drawing.Size(215, 65);
            this.gbxRestricciones.TabIndex = 0;
            this.gbxRestricciones.TabStop = false;
            this.gbxRestricciones.Text = "Restricciones";
            // 
            // chkPuedePagar
            // 
            this.chkPuedePagar.AutoSize = true;
            this.chkPuedePagar.Location = new System.Drawing.Point(5, 20);
            this.chkPuedePagar.Name = "chkPuedePagar";
            this.chkPuedePagar.Size = new System.Drawing.Size(100, 17);
            this.chkPuedePagar.TabIndex = 3;
            this.chkPuedePagar.Text = "Puede pagar";
            this.chkPuedePagar.UseVisualStyleBackColor = true;
            // 
            // chkPuedeCobrar
            // 
            this.chkPuedeCobrar.AutoSize = true;
            this.chkPuedeCobrar.Location = new System.Drawing.Point(5, 40);
            this.chkPuedeCobrar.Name = "chkPuedeCobrar";
            this.chkPuedeCobrar.Size = new System.Drawing.Size(102, 17);
            this.chkPuedeCobrar.TabIndex = 4;
            this.chkPuedeCobrar.Text = "Puede cobrar";
            this.chkPuedeCobrar.UseVisualStyleBackColor = true;
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Image = global::DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCancelar.Location = new System.Drawing.Point(82, 133);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(72, 72);
            this.btnCancelar.TabIndex = 107;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAvanzado
            // 
            this.btnAvanzado.Image = global::DeltaGestion.Properties.Resources.configurar32x32;
            this.btnAvanzado.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAvanzado.Location = new System.Drawing.Point(159, 133);
            this.btnAvanzado.Name = "btnAvanzado";
            this.btnAvanzado.Size = new System.Drawing.Size(72, 72);
            this.btnAvanzado.TabIndex = 0;
            this.btnAvanzado.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAvanzado.UseVisualStyleBackColor = true;
            this.btnAvanzado.Click += new System.EventHandler(this.btnAvanzado_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Image = global::DeltaGestion.Properties.Resources.guardar32x32;
            this.btnGuardar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGuardar.Location = new System.Drawing.Point(5, 133);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(72, 72);
            this.btnGuardar.TabIndex = 1;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // frmEditarMedioPago
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(354, 210);
            this.ControlBox = false;
            this.Controls.Add(this.btnAvanzado);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.gbxRestricciones);
            this.Controls.Add(this.gbxNombre);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarMedioPago";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Editar medio de pago";
            this.Shown += new System.EventHandler(this.frmEditarMedioPago_Shown);
            this.gbxNombre.ResumeLayout(false);
            this.gbxNombre.PerformLayout();
            this.gbxRestricciones.ResumeLayout(false);
            this.gbxRestricciones.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxNombre;
        private DeltaGestion.TextBoxEx txtNombre;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnAvanzado;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.GroupBox gbxRestricciones;
        private CheckBoxEx chkPuedePagar;
        private CheckBoxEx chkPuedeCobrar;

    }
}
