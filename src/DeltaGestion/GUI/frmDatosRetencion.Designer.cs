namespace DeltaGestion.GUI
{
	partial class frmDatosRetencion
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button btnAceptar;
		private System.Windows.Forms.GroupBox gbxFecha;
		private System.Windows.Forms.GroupBox gbxImpuesto;
		private DateTimePickerEx dtpEmision;
		private TextBoxEx txtImpuesto;
		private System.Windows.Forms.GroupBox gbxRegimen;
		private TextBoxEx txtRegimen;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDatosRetencion));
			this.btnAceptar = new System.Windows.Forms.Button();
			this.gbxFecha = new System.Windows.Forms.GroupBox();
			this.dtpEmision = new DateTimePickerEx();
			this.gbxImpuesto = new System.Windows.Forms.GroupBox();
			this.txtImpuesto = new TextBoxEx();
			this.gbxRegimen = new System.Windows.Forms.GroupBox();
			this.txtRegimen = new TextBoxEx();
			this.gbxFecha.SuspendLayout();
			this.gbxImpuesto.SuspendLayout();
			this.gbxRegimen.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnAceptar
			// 
			this.btnAceptar.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.btnAceptar.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
			this.btnAceptar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAceptar.Location = new System.Drawing.Point(6, 380);
			this.btnAceptar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new System.Drawing.Size(167, 35);
			this.btnAceptar.TabIndex = 4;
			this.btnAceptar.Text = "Aceptar";
			this.btnAceptar.Enabled = true;
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			// 
			// gbxFecha
			// 
			this.gbxFecha.Controls.Add(this.dtpEmision);
			this.gbxFecha.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.gbxFecha.Location = new System.Drawing.Point(13, 27);
			this.gbxFecha.Name = "gbxFecha";
			this.gbxFecha.Size = new System.Drawing.Size(232, 76);
			this.gbxFecha.TabIndex = 0;
			this.gbxFecha.TabStop = false;
			this.gbxFecha.Text = "Fecha";
			// 
			// dtpEmision
			// 
			this.dtpEmision.AnexoColour = System.Drawing.Color.Empty;
			this.dtpEmision.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpEmision.Location = new System.Drawing.Point(27, 32);
			this.dtpEmision.Name = "dtpEmision";
			this.dtpEmision.Size = new System.Drawing.Size(172, 22);
			this.dtpEmision.TabIndex = 0;
			this.dtpEmision.Tag = "";
			// 
			// gbxImpuesto
			// 
			this.gbxImpuesto.Controls.Add(this.txtImpuesto);
			this.gbxImpuesto.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.gbxImpuesto.Location = new System.Drawing.Point(13, 110);
			this.gbxImpuesto.Name = "gbxImpuesto";
			this.gbxImpuesto.Size = new System.Drawing.Size(232, 76);
			this.gbxImpuesto.TabIndex = 1;
			this.gbxImpuesto.TabStop = false;
			this.gbxImpuesto.Text = "Impuesto";
			// 
			// txtImpuesto
			// 
			this.txtImpuesto.Location = new System.Drawing.Point(27, 35);
			this.txtImpuesto.Name = "txtImpuesto";
			this.txtImpuesto.Size = new System.Drawing.Size(172, 22);
			this.txtImpuesto.TabIndex = 0;
			// 
			// gbxRegimen
			// 
			this.gbxRegimen.Controls.Add(this.txtRegimen);
			this.gbxRegimen.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.gbxRegimen.Location = new System.Drawing.Point(13, 193);
			this.gbxRegimen.Name = "gbxRegimen";
			this.gbxRegimen.Size = new System.Drawing.Size(232, 76);
			this.gbxRegimen.TabIndex = 2;
			this.gbxRegimen.TabStop = false;
			this.gbxRegimen.Text = "Regimen";
			// 
			// txtRegimen
			// 
			this.txtRegimen.LastControlForm = true;
			this.txtRegimen.Location = new System.Drawing.Point(27, 35);
			this.txtRegimen.Name = "txtRegimen";
			this.txtRegimen.Size = new System.Drawing.Size(172, 22);
			this.txtRegimen.TabIndex = 0;
			this.txtRegimen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRegimen_KeyPress);
			// 
			// frmDatosRetencion
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(258, 424);
			this.Controls.Add(this.gbxRegimen);
			this.Controls.Add(this.gbxImpuesto);
			this.Controls.Add(this.gbxFecha);
			this.Controls.Add(this.btnAceptar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDatosRetencion";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Datos Retencion";
			this.Shown += new System.EventHandler(this.frmDatosRetencion_Shown);
			this.gbxFecha.ResumeLayout(false);
			this.gbxImpuesto.ResumeLayout(false);
			this.gbxImpuesto.PerformLayout();
			this.gbxRegimen.ResumeLayout(false);
			this.gbxRegimen.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
