namespace DeltaGestion.GUI
{
    partial class frmDatosRetencionIIBB
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.GroupBox gbxTotalRetencion;
        private TextBoxEx txtTotalRetencion;
        private System.Windows.Forms.GroupBox gbxMontoSujeto;
        private TextBoxEx txtMontoSujeto;
        private System.Windows.Forms.GroupBox gbxAlicuota;
        private TextBoxEx txtAlicuota;
        private System.Windows.Forms.GroupBox gbxFecha;
        private DateTimePickerEx dtpEmision;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDatosRetencionIIBB));
            this.btnAceptar = new System.Windows.Forms.Button();
            this.gbxTotalRetencion = new System.Windows.Forms.GroupBox();
            this.txtTotalRetencion = new DeltaGestion.TextBoxEx();
            this.gbxMontoSujeto = new System.Windows.Forms.GroupBox();
            this.txtMontoSujeto = new DeltaGestion.TextBoxEx();
            this.gbxAlicuota = new System.Windows.Forms.GroupBox();
            this.txtAlicuota = new DeltaGestion.TextBoxEx();
            this.gbxFecha = new System.Windows.Forms.GroupBox();
            this.dtpEmision = new DeltaGestion.DateTimePickerEx();
            this.gbxTotalRetencion.SuspendLayout();
            this.gbxMontoSujeto.SuspendLayout();
            this.gbxAlicuota.SuspendLayout();
            this.gbxFecha.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = new System.Drawing.Font(MDI_Base.Instancia.FuenteBase, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnAceptar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAceptar.Location = new System.Drawing.Point(389, 7);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Padding = new System.Windows.Forms.Padding(5);
            this.btnAceptar.Size = new System.Drawing.Size(128, 40);
            this.btnAceptar.TabIndex = 67;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // gbxTotalRetencion
            // 
            this.gbxTotalRetencion.Controls.Add(this.txtTotalRetencion);
            this.gbxTotalRetencion.Font = new System.Drawing.Font(MDI_Base.Instancia.FuenteBase, 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxTotalRetencion.Location = new System.Drawing.Point(222, 7);
            this.gbxTotalRetencion.Name = "gbxTotalRetencion";
            this.gbxTotalRetencion.Size = new System.Drawing.Size(162, 40);
            this.gbxTotalRetencion.TabIndex = 79;
            this.gbxTotalRetencion.TabStop = false;
            this.gbxTotalRetencion.Text = "Total Retención";
            // 
            // txtTotalRetencion
            // 
            this.txtTotalRetencion.IsDecimalNumeric = true;
            this.txtTotalRetencion.Location = new System.Drawing.Point(9, 13);
            this.txtTotalRetencion.Name = "txtTotalRetencion";
            this.txtTotalRetencion.ReadOnly = true;
            this.txtTotalRetencion.Size = new System.Drawing.Size(147, 25);
            this.txtTotalRetencion.TabIndex = 32;
            // 
            // gbxMontoSujeto
            // 
            this.gbxMontoSujeto.Controls.Add(this.txtMontoSujeto);
            this.gbxMontoSujeto.Font = new System.Drawing.Font(MDI_Base.Instancia.FuenteBase, 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxMontoSujeto.Location = new System.Drawing.Point(2, 7);
            this.gbxMontoSujeto.Name = "gbxMontoSujeto";
            this.gbxMontoSujeto.Size = new System.Drawing.Size(110, 40);
            this.gbxMontoSujeto.TabIndex = 80;
            this.gbxMontoSujeto.TabStop = false;
            this.gbxMontoSujeto.Text = "Monto Sujeto";
            // 
            // txtMontoSujeto
            // 
            this.txtMontoSujeto.IsDecimalNumeric = true;
            this.txtMontoSujeto.Location = new System.Drawing.Point(4, 13);
            this.txtMontoSujeto.Name = "txtMontoSujeto";
            this.txtMontoSujeto.Size = new System.Drawing.Size(99, 25);
            this.txtMontoSujeto.TabIndex = 32;
            // 
            // gbxAlicuota
            // 
            this.gbxAlicuota.Controls.Add(this.txtAlicuota);
            this.gbxAlicuota.Font = new System.Drawing.Font(MDI_Base.Instancia.FuenteBase, 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxAlicuota.Location = new System.Drawing.Point(115, 7);
            this.gbxAlicuota.Name = "gbxAlicuota";
            this.gbxAlicuota.Size = new System.Drawing.Size(102, 40);
            this.gbxAlicuota.TabIndex = 81;
            this.gbxAlicuota.TabStop = false;
            this.gbxAlicuota.Text = "Alicuota";
            // 
            // txtAlicuota
            // 
            this.txtAlicuota.IsDecimalNumeric = true;
            this.txtAlicuota.Location = new System.Drawing.Point(5, 13);
            this.txtAlicuota.Name = "txtAlicuota";
            this.txtAlicuota.Size = new System.Drawing.Size(91, 25);
            this.txtAlicuota.TabIndex = 32;
            // 
            // gbxFecha
            // 
            this.gbxFecha.Controls.Add(this.dtpEmision);
            this.gbxFecha.Font = new System.Drawing.Font(MDI_Base.Instancia.FuenteBase, 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxFecha.Location = new System.Drawing.Point(1, 7);
            this.gbxFecha.Name = "gbxFecha";
            this.gbxFecha.Size = new System.Drawing.Size(112, 40);
            this.gbxFecha.TabIndex = 82;
            this.gbxFecha.TabStop = false;
            this.gbxFecha.Text = "Fecha";
            this.gbxFecha.Visible = false;
            // 
            // dtpEmision
            // 
            this.dtpEmision.BackColor = System.Drawing.Color.Empty;
            this.dtpEmision.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEmision.Location = new System.Drawing.Point(4, 13);
            this.dtpEmision.Name = "dtpEmision";
            this.dtpEmision.Size = new System.Drawing.Size(101, 25);
            this.dtpEmision.TabIndex = 26;
            this.dtpEmision.Tag = "";
            // 
            // frmDatosRetencionIIBB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 53);
            this.Controls.Add(this.gbxFecha);
            this.Controls.Add(this.gbxAlicuota);
            this.Controls.Add(this.gbxMontoSujeto);
            this.Controls.Add(this.gbxTotalRetencion);
            this.Controls.Add(this.btnAceptar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDatosRetencionIIBB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Datos de la retención";
            this.Shown += new System.EventHandler(this.frmDatosRetencionIIBB_Shown);
            this.gbxTotalRetencion.ResumeLayout(false);
            this.gbxTotalRetencion.PerformLayout();
            this.gbxMontoSujeto.ResumeLayout(false);
            this.gbxMontoSujeto.PerformLayout();
            this.gbxAlicuota.ResumeLayout(false);
            this.gbxAlicuota.PerformLayout();
            this.gbxFecha.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    #endregion
}
