namespace DeltaGestion.GUI
{
    partial class frmRutaCertificadoAFIP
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRutaCertificadoAFIP));
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCargarCRT = new System.Windows.Forms.Button();
            this.chkCertificadoPropio = new CheckBoxEx();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnCargarKEY = new System.Windows.Forms.Button();
            this.gbxAFIP_CRT = new System.Windows.Forms.GroupBox();
            this.txtAFIP_CRT = new TextBoxEx();
            this.gbxAFIP_KEY = new System.Windows.Forms.GroupBox();
            this.txtAFIP_KEY = new TextBoxEx();
            this.gbxAFIP_CRT.SuspendLayout();
            this.gbxAFIP_KEY.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnAceptar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAceptar.Location = new System.Drawing.Point(379, 193);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnAceptar.Size = new System.Drawing.Size(157, 42);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "   Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCargarCRT
            // 
            this.btnCargarCRT.Location = new System.Drawing.Point(6, 15);
            this.btnCargarCRT.Name = "btnCargarCRT";
            this.btnCargarCRT.Size = new System.Drawing.Size(220, 35);
            this.btnCargarCRT.TabIndex = 2;
            this.btnCargarCRT.Text = "Cargar Certificado... ";
            this.btnCargarCRT.UseVisualStyleBackColor = true;
            this.btnCargarCRT.Click += new System.EventHandler(this.btnCargarCRT_Click);
            // 
            // chkCertificadoPropio
            // 
            this.chkCertificadoPropio.AutoSize = true;
            this.chkCertificadoPropio.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F);
            this.chkCertificadoPropio.Location = new System.Drawing.Point(13, 103);
            this.chkCertificadoPropio.Name = "chkCertificadoPropio";
            this.chkCertificadoPropio.Size = new System.Drawing.Size(523, 28);
            this.chkCertificadoPropio.TabIndex = 1;
            this.chkCertificadoPropio.Text = "El certificado es propio";
            this.chkCertificadoPropio.UseVisualStyleBackColor = true;
            this.chkCertificadoPropio.CheckedChanged += new System.EventHandler(this.chkCertificadoPropio_CheckedChanged);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Image = global::DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new System.Drawing.Point(13, 193);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancelar.Size = new System.Drawing.Size(157, 42);
            this.btnCancelar.TabIndex = 7;
            this.btnCancelar.Text = "    Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnCargarKEY
            // 
            this.btnCargarKEY.Location = new System.Drawing.Point(6, 15);
            this.btnCargarKEY.Name = "btnCargarKEY";
            this.btnCargarKEY.Size = new System.Drawing.Size(220, 36);
            this.btnCargarKEY.TabIndex = 2;
            this.btnCargarKEY.Text = "Cargar Key... ";
            this.btnCargarKEY.UseVisualStyleBackColor = true;
            this.btnCargarKEY.Click += new System.EventHandler(this.btnCargarKEY_Click);
            // 
            // gbxAFIP_CRT
            // 
            this.gbxAFIP_CRT.Controls.Add(this.btnCargarCRT);
            this.gbxAFIP_CRT.Controls.Add(this.txtAFIP_CRT);
            this.gbxAFIP_CRT.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F);
            this.gbxAFIP_CRT.Location = new System.Drawing.Point(13, 16);
            this.gbxAFIP_CRT.Name = "gbxAFIP_CRT";
            this.gbxAFIP_CRT.Size = new System.Drawing.Size(523, 82);
            this.gbxAFIP_CRT.TabIndex = 0;
            this.gbxAFIP_CRT.TabStop = false;
            this.gbxAFIP_CRT.Text = "Certificado";
            // 
            // txtAFIP_CRT
            // 
            this.txtAFIP_CRT.Location = new System.Drawing.Point(232, 16);
            this.txtAFIP_CRT.Multiline = false;
            this.txtAFIP_CRT.Name = "txtAFIP_CRT";
            this.txtAFIP_CRT.ReadOnly = false;
            this.txtAFIP_CRT.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtAFIP_CRT.Size = new System.Drawing.Size(285, 35);
            this.txtAFIP_CRT.TabIndex = 2;
            this.txtAFIP_CRT.UseSystemPasswordChar = false;
            // 
            // gbxAFIP_KEY
            // 
            this.gbxAFIP_KEY.Controls.Add(this.btnCargarKEY);
            this.gbxAFIP_KEY.Controls.Add(this.txtAFIP_KEY);
            this.gbxAFIP_KEY.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F);
            this.gbxAFIP_KEY.Location = new System.Drawing.Point(13, 117);
            this.gbxAFIP_KEY.Name = "gbxAFIP_KEY";
            this.gbxAFIP_KEY.Size = new System.Drawing.Size(523, 82);
            this.gbxAFIP_KEY.TabIndex = 1;
            this.gbxAFIP_KEY.TabStop = false;
            this.gbxAFIP_KEY.Text = "Archivo key";
            // 
            // txtAFIP_KEY
            // 
            this.txtAFIP_KEY.Location = new System.Drawing.Point(232, 15);
            this.txtAFIP_KEY.Multiline = false;
            this.txtAFIP_KEY.Name = "txtAFIP_KEY";
            this.txtAFIP_KEY.ReadOnly = false;
            this.txtAFIP_KEY.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtAFIP_KEY.Size = new System.Drawing.Size(285, 36);
            this.txtAFIP_KEY.TabIndex = 2;
            this.txtAFIP_KEY.UseSystemPasswordChar = false;
            // 
            // frmRutaCertificadoAFIP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 249);
            this.Controls.Add(this.gbxAFIP_KEY);
            this.Controls.Add(this.gbxAFIP_CRT);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.chkCertificadoPropio);
            this.Controls.Add(this.btnAceptar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRutaCertificadoAFIP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Certificado AFIP";
            this.Shown += new System.EventHandler(this.frmRutaCertificadoAFIP_Shown);
            this.gbxAFIP_CRT.ResumeLayout(false);
            this.gbxAFIP_CRT.PerformLayout();
            this.gbxAFIP_KEY.ResumeLayout(false);
            this.gbxAFIP_KEY.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCargarCRT;
        private CheckBoxEx chkCertificadoPropio;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnCargarKEY;
        private System.Windows.Forms.GroupBox gbxAFIP_CRT;
        private TextBoxEx txtAFIP_CRT;
        private System.Windows.Forms.GroupBox gbxAFIP_KEY;
        private TextBoxEx txtAFIP_KEY;

    }
}
