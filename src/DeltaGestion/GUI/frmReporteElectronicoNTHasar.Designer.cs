namespace DeltaGestion.GUI {
	partial class frmReporteElectronicoNTHasar {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReporteElectronicoNTHasar));
			this.gbxRutaExportación = new System.Windows.Forms.GroupBox();
			this.btnExaminarRuta = new System.Windows.Forms.Button();
			this.txtRutaExportacion = new TextBoxEx();
			this.gbxHasta = new System.Windows.Forms.GroupBox();
			this.dtpHasta = new System.Windows.Forms.DateTimePicker();
			this.gbxDesde = new System.Windows.Forms.GroupBox();
			this.dtpDesde = new System.Windows.Forms.DateTimePicker();
			this.btnObtenerReporte = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtInfo = new System.Windows.Forms.TextBox();
			this.gbxRutaExportación.SuspendLayout();
			this.gbxHasta.SuspendLayout();
			this.gbxDesde.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbxRutaExportación
			// 
			this.gbxRutaExportación.Controls.Add(this.btnExaminarRuta);
			this.gbxRutaExportación.Controls.Add(this.txtRutaExportacion);
			this.gbxRutaExportación.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbxRutaExportación.Location = new System.Drawing.Point(12, 73);
			this.gbxRutaExportación.Name = "gbxRutaExportación";
			this.gbxRutaExportación.Size = new System.Drawing.Size(460, 55);
			this.gbxRutaExportación.TabIndex = 3;
			this.gbxRutaExportación.TabStop = false;
			this.gbxRutaExportación.Text = "Ruta de exportación";
			// 
			// btnExaminarRuta
			// 
			this.btnExaminarRuta.Location = new System.Drawing.Point(422, 20);
			this.btnExaminarRuta.Margin = new System.Windows.Forms.Padding(0);
			this.btnExaminarRuta.Name = "btnExaminarRuta";
			this.btnExaminarRuta.Size = new System.Drawing.Size(32, 24);
			this.btnExaminarRuta.TabIndex = 1;
			this.btnExaminarRuta.Text = "...";
			this.btnExaminarRuta.UseVisualStyleBackColor = true;
			this.btnExaminarRuta.Click += new System.EventHandler(this.btnExaminarRuta_Click);
			// 
			// txtRutaExportacion
			// 
			this.txtRutaExportacion.LastControlForm = false;
			this.txtRutaExportacion.Location = new System.Drawing.Point(6, 21);
			this.txtRutaExportacion.Name = "txtRutaExportacion";
			this.txtRutaExportacion.Size = new System.Drawing.Size(410, 23);
			this.txtRutaExportacion.TabIndex = 0;
			// 
			// gbxHasta
			// 
			this.gbxHasta.Controls.Add(this.dtpHasta);
			this.gbxHasta.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbxHasta.Location = new System.Drawing.Point(168, 12);
			this.gbxHasta.Name = "gbxHasta";
			this.gbxHasta.Size = new System.Drawing.Size(150, 55);
			this.gbxHasta.TabIndex = 1;
			this.gbxHasta.TabStop = false;
			this.gbxHasta.Text = "Hasta";
			// 
			// dtpHasta
			// 
			this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpHasta.Location = new System.Drawing.Point(6, 21);
			this.dtpHasta.Name = "dtpHasta";
			this.dtpHasta.Size = new System.Drawing.Size(138, 23);
			this.dtpHasta.TabIndex = 0;
			this.dtpHasta.Tag = "fecha";
			// 
			// gbxDesde
			// 
			this.gbxDesde.Controls.Add(this.dtpDesde);
			this.gbxDesde.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbxDesde.Location = new System.Drawing.Point(12, 12);
			this.gbxDesde.Name = "gbxDesde";
			this.gbxDesde.Size = new System.Drawing.Size(150, 55);
			this.gbxDesde.TabIndex = 0;
			this.gbxDesde.TabStop = false;
			this.gbxDesde.Text = "Desde";
			// 
			// dtpDesde
			// 
			this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDesde.Location = new System.Drawing.Point(6, 21);
			this.dtpDesde.Name = "dtpDesde";
			this.dtpDesde.Size = new System.Drawing.Size(138, 23);
			this.dtpDesde.TabIndex = 0;
			this.dtpDesde.Tag = "fecha";
			// 
			// btnObtenerReporte
			// 
			this.btnObtenerReporte.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnObtenerReporte.Image = global::DeltaGestion.Properties.Resources.descargar32x32;
			this.btnObtenerReporte.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnObtenerReporte.Location = new System.Drawing.Point(324, 12);
			this.btnObtenerReporte.Name = "btnObtenerReporte";
			this.btnObtenerReporte.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.btnObtenerReporte.Size = new System.Drawing.Size(148, 55);
			this.btnObtenerReporte.TabIndex = 2;
			this.btnObtenerReporte.Text = "Obtener reporte";
			this.btnObtenerReporte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnObtenerReporte.UseVisualStyleBackColor = true;
			this.btnObtenerReporte.Click += new System.EventHandler(this.btnObtenerReporte_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtInfo);
			this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(12, 134);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(460, 215);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			// 
			// txtInfo
			// 
			this.txtInfo.Location = new System.Drawing.Point(6, 21);
			this.txtInfo.Multiline = true;
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtInfo.Size = new System.Drawing.Size(448, 188);
			this.txtInfo.TabIndex = 0;
			// 
			// frmReporteElectronicoNTHasar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 361);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gbxRutaExportación);
			this.Controls.Add(this.gbxHasta);
			this.Controls.Add(this.btnObtenerReporte);
			this.Controls.Add(this.gbxDesde);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmReporteElectronicoNTHasar";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Reporte electrónico";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReporteElectronicoNTHasar_FormClosing);
			this.Shown += new System.EventHandler(this.frmReporteElectronicoNTHasar_Shown);
			this.gbxRutaExportación.ResumeLayout(false);
			this.gbxRutaExportación.PerformLayout();
			this.gbxHasta.ResumeLayout(false);
			this.gbxDesde.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox gbxRutaExportación;
		private System.Windows.Forms.Button btnExaminarRuta;
		private TextBoxEx txtRutaExportacion;
		private System.Windows.Forms.GroupBox gbxHasta;
		private System.Windows.Forms.DateTimePicker dtpHasta;
		private System.Windows.Forms.Button btnObtenerReporte;
		private System.Windows.Forms.GroupBox gbxDesde;
		private System.Windows.Forms.DateTimePicker dtpDesde;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtInfo;
	}
}
