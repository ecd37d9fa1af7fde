namespace DeltaGestion.GUI
{
    partial class frmSIAPVentas
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbxHasta;
        private System.Windows.Forms.DateTimePicker dtpHasta;
        private System.Windows.Forms.Button btnExportar;
        private System.Windows.Forms.GroupBox gbxDesde;
        private System.Windows.Forms.DateTimePicker dtpDesde;
        private System.Windows.Forms.GroupBox gbxRutaExportación;
        private System.Windows.Forms.Button btnExaminarRutaVentas;
        private TextBoxEx txtRutaExportacion;
        private System.Windows.Forms.Label lblVersionMínima;
        private System.Windows.Forms.Label lblDescripciónVersión;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSIAPVentas));
            this.gbxHasta = new System.Windows.Forms.GroupBox();
            this.dtpHasta = new System.Windows.Forms.DateTimePicker();
            this.gbxDesde = new System.Windows.Forms.GroupBox();
            this.dtpDesde = new System.Windows.Forms.DateTimePicker();
            this.gbxRutaExportación = new System.Windows.Forms.GroupBox();
            this.btnExaminarRutaVentas = new System.Windows.Forms.Button();
            this.txtRutaExportacion = new TextBoxEx();
            this.btnExportar = new System.Windows.Forms.Button();
            this.lblVersionMínima = new System.Windows.Forms.Label();
            this.lblDescripciónVersión = new System.Windows.Forms.Label();
            this.gbxHasta.SuspendLayout();
            this.gbxDesde.SuspendLayout();
            this.gbxRutaExportación.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxHasta
            // 
            this.gbxHasta.Controls.Add(this.dtpHasta);
            this.gbxHasta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxHasta.Location = new System.Drawing.Point(198, 12);
            this.gbxHasta.Name = "gbxHasta";
            this.gbxHasta.Size = new System.Drawing.Size(180, 50);
            this.gbxHasta.TabIndex = 1;
            this.gbxHasta.TabStop = false;
            this.gbxHasta.Text = "Hasta";
            // 
            // dtpHasta
            // 
            this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHasta.Location = new System.Drawing.Point(6, 19);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(168, 20);
            this.dtpHasta.TabIndex = 0;
            this.dtpHasta.Tag = "fecha";
            // 
            // gbxDesde
            // 
            this.gbxDesde.Controls.Add(this.dtpDesde);
            this.gbxDesde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDesde.Location = new System.Drawing.Point(12, 12);
            this.gbxDesde.Name = "gbxDesde";
            this.gbxDesde.Size = new System.Drawing.Size(180, 50);
            this.gbxDesde.TabIndex = 0;
            this.gbxDesde.TabStop = false;
            this.gbxDesde.Text = "Desde";
            // 
            // dtpDesde
            // 
            this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDesde.Location = new System.Drawing.Point(6, 19);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new System.Drawing.Size(168, 20);
            this.dtpDesde.TabIndex = 0;
            this.dtpDesde.Tag = "fecha";
            // 
            // gbxRutaExportación
            // 
            this.gbxRutaExportación.Controls.Add(this.btnExaminarRutaVentas);
            this.gbxRutaExportación.Controls.Add(this.txtRutaExportacion);
            this.gbxRutaExportación.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxRutaExportación.Location = new System.Drawing.Point(12, 68);
            this.gbxRutaExportación.Name = "gbxRutaExportación";
            this.gbxRutaExportación.Size = new System.Drawing.Size(366, 50);
            this.gbxRutaExportación.TabIndex = 2;
            this.gbxRutaExportación.TabStop = false;
            this.gbxRutaExportación.Text = "Ruta de exportación";
            // 
            // btnExaminarRutaVentas
            // 
            this.btnExaminarRutaVentas.Location = new System.Drawing.Point(331, 17);
            this.btnExaminarRutaVentas.Margin = new System.Windows.Forms.Padding(0);
            this.btnExaminarRutaVentas.Name = "btnExaminarRutaVentas";
            this.btnExaminarRutaVentas.Size = new System.Drawing.Size(29, 23);
            this.btnExaminarRutaVentas.TabIndex = 1;
            this.btnExaminarRutaVentas.Text = "...";
            this.btnExaminarRutaVentas.UseVisualStyleBackColor = true;
            this.btnExaminarRutaVentas.Click += new System.EventHandler(this.btnExaminarRutaVentas_Click);
            // 
            // txtRutaExportacion
            // 
            this.txtRutaExportacion.LastControlForm = true;
            this.txtRutaExportacion.Location = new System.Drawing.Point(6, 19);
            this.txtRutaExportacion.Name = "txtRutaExportacion";
            this.txtRutaExportacion.Size = new System.Drawing.Size(319, 20);
            this.txtRutaExportacion.TabIndex = 0;
            this.txtRutaExportacion.DoubleClick += new System.EventHandler(this.txtRutaVentas_DoubleClick);
            this.txtRutaExportacion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRutaVentas_KeyPress);
            // 
            // btnExportar
            // 
            this.btnExportar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportar.Image = DeltaGestion.Properties.Resources.exportar32x32;
            this.btnExportar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExportar.Location = new System.Drawing.Point(258, 124);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnExportar.Size = new System.Drawing.Size(120, 44);
            this.btnExportar.TabIndex = 3;
            this.btnExportar.Text = "Exportar";
            this.btnExportar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExportar.UseVisualStyleBackColor = true;
            this.btnExportar.Click += new System.EventHandler(this.btnExportar_Click);
            // 
            // lblVersionMínima
            // 
            this.lblVersionMínima.AutoSize = true;
            this.lblVersionMínima.Location = new System.Drawing.Point(12, 128);
            this.lblVersionMínima.Name = "lblVersionMínima";
            this.lblVersionMínima.Size = new System.Drawing.Size(80, 13);
            this.lblVersionMínima.TabIndex = 4;
            this.lblVersionMínima.Text = "Versión mínima";
            this.lblVersionMínima.Visible = false;
            // 
            // lblDescripciónVersión
            // 
            this.lblDescripciónVersión.AutoSize = true;
            this.lblDescripciónVersión.Location = new System.Drawing.Point(12, 148);
            this.lblDescripciónVersión.Name = "lblDescripciónVersión";
            this.lblDescripciónVersión.Size = new System.Drawing.Size(160, 13);
            this.lblDescripciónVersión.TabIndex = 5;
            this.lblDescripciónVersión.Text = "Versión del diseño de registro";
            // 
            // frmSIAPVentas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 180);
            this.Controls.Add(this.lblDescripciónVersión);
            this.Controls.Add(this.lblVersionMínima);
            this.Controls.Add(this.gbxRutaExportación);
            this.Controls.Add(this.gbxHasta);
            this.Controls.Add(this.btnExportar);
            this.Controls.Add(this.gbxDesde);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSIAPVentas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SIAP Ventas";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSIAPVentas_FormClosing);
            this.gbxHasta.ResumeLayout(false);
            this.gbxDesde.ResumeLayout(false);
            this.gbxRutaExportación.ResumeLayout(false);
            this.gbxRutaExportación.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
