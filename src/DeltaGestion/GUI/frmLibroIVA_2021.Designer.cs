namespace DeltaGestion.GUI
{
    partial class frmLibroIVA_2021
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lblConsultandoComprobantes;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.DataGridView dgvLibroIVA;
        private System.Windows.Forms.Label lblTotal;
        private TextBoxEx txtTotal;
        private System.Windows.Forms.Label lblGravado;
        private TextBoxEx txtGravado;
        private System.Windows.Forms.Label lblNoGravado;
        private TextBoxEx txtNoGravado;
        private System.Windows.Forms.Label lblIVA;
        private TextBoxEx txtIVA;
        private System.Windows.Forms.Button btnImprimirListado;
        private System.Windows.Forms.Button btnAbrirReporte;
        private System.Windows.Forms.Button btnLeerMedidas;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtpDesde = new System.Windows.Forms.DateTimePicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dtpHasta = new System.Windows.Forms.DateTimePicker();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbLetra = new ComboBoxEx();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbPuntoVenta = new ComboBoxEx();
            this.lblConsultandoComprobantes = new System.Windows.Forms.Label();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.dgvLibroIVA = new System.Windows.Forms.DataGridView();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtTotal = new TextBoxEx();
            this.lblGravado = new System.Windows.Forms.Label();
            this.txtGravado = new TextBoxEx();
            this.lblNoGravado = new System.Windows.Forms.Label();
            this.txtNoGravado = new TextBoxEx();
            this.lblIVA = new System.Windows.Forms.Label();
            this.txtIVA = new TextBoxEx();
            this.btnImprimirListado = new System.Windows.Forms.Button();
            this.btnAbrirReporte = new System.Windows.Forms.Button();
            this.btnExportalExcel = new System.Windows.Forms.Button();
            this.btnLeerMedidas = new System.Windows.Forms.Button();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLibroIVA)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(12, 6);
            this.groupBox1.Size = new System.Drawing.Size(130, 45);
            this.groupBox1.Text = "Desde";
            this.groupBox1.Controls.Add(this.dtpDesde);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 0;
            // 
            // dtpDesde
            // 
            this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDesde.Location = new System.Drawing.Point(8, 17);
            this.dtpDesde.Size = new System.Drawing.Size(112, 20);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(148, 6);
            this.groupBox2.Size = new System.Drawing.Size(130, 45);
            this.groupBox2.Text = "Hasta";
            this.groupBox2.Controls.Add(this.dtpHasta);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 2;
            // 
            // dtpHasta
            // 
            this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHasta.Location = new System.Drawing.Point(8, 17);
            this.dtpHasta.Size = new System.Drawing.Size(112, 20);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.TabIndex = 3;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(284, 6);
            this.groupBox3.Size = new System.Drawing.Size(100, 45);
            this.groupBox3.Text = "Letra";
            this.groupBox3.Controls.Add(this.cmbLetra);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabIndex = 4;
            // 
            // cmbLetra
            // 
            this.cmbLetra.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLetra.Location = new System.Drawing.Point(8, 17);
            this.cmbLetra.Size = new System.Drawing.Size(84, 21);
            this.cmbLetra.Name = "cmbLetra";
            this.cmbLetra.TabIndex = 5;
            this.cmbLetra.SelectedValueChanged += new System.EventHandler(this.cmbFiltro_SelectedValueChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(390, 6);
            this.groupBox4.Size = new System.Drawing.Size(170, 45);
            this.groupBox4.Text = "Punto de venta";
            this.groupBox4.Controls.Add(this.cmbPuntoVenta);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabIndex = 6;
            // 
            // cmbPuntoVenta
            // 
            this.cmbPuntoVenta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPuntoVenta.Location = new System.Drawing.Point(8, 17);
            this.cmbPuntoVenta.Size = new System.Drawing.Size(154, 21);
            this.cmbPuntoVenta.Name = "cmbPuntoVenta";
            this.cmbPuntoVenta.TabIndex = 7;
            this.cmbPuntoVenta.SelectedValueChanged += new System.EventHandler(this.cmbFiltro_SelectedValueChanged);
            // 
            // lblConsultandoComprobantes
            // 
            this.lblConsultandoComprobantes.AutoSize = true;
            this.lblConsultandoComprobantes.Location = new System.Drawing.Point(662, 27);
            this.lblConsultandoComprobantes.Text = "Consultando comprobantes...";
            this.lblConsultandoComprobantes.Visible = false;
            this.lblConsultandoComprobantes.Name = "lblConsultandoComprobantes";
            this.lblConsultandoComprobantes.TabIndex = 8;
            // 
            // groupBox18
            // 
            this.groupBox18.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right));
            this.groupBox18.Location = new System.Drawing.Point(12, 57);
            this.groupBox18.Size = new System.Drawing.Size(860, 390);
            this.groupBox18.Text = "Comprobantes";
            this.groupBox18.Controls.Add(this.dgvLibroIVA);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.TabIndex = 9;
            // 
            // dgvLibroIVA
            // 
            this.dgvLibroIVA.AllowUserToAddRows = false;
            this.dgvLibroIVA.AllowUserToDeleteRows = false;
            this.dgvLibroIVA.ReadOnly = true;
            this.dgvLibroIVA.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLibroIVA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLibroIVA.Name = "dgvLibroIVA";
            this.dgvLibroIVA.TabIndex = 10;
            this.dgvLibroIVA.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvLibroIVA_MouseClick);
            this.dgvLibroIVA.DoubleClick += new System.EventHandler(this.dgvLibroIVA_DoubleClick);
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left));
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(12, 458);
            this.lblTotal.Text = "Total";
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.TabIndex = 11;
            // 
            // txtTotal
            // 
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left));
            this.txtTotal.Location = new System.Drawing.Point(50, 455);
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(100, 20);
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.TabIndex = 12;
            // 
            // lblGravado
            // 
            this.lblGravado.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left));
            this.lblGravado.AutoSize = true;
            this.lblGravado.Location = new System.Drawing.Point(160, 458);
            this.lblGravado.Text = "Gravado";
            this.lblGravado.Name = "lblGravado";
            this.lblGravado.TabIndex = 13;
            // 
            // txtGravado
            // 
            this.txtGravado.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left));
            this.txtGravado.Location = new System.Drawing.Point(215, 455);
            this.txtGravado.ReadOnly = true;
            this.txtGravado.Size = new System.Drawing.Size(100, 20);
            this.txtGravado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtGravado.Name = "txtGravado";
            this.txtGravado.TabIndex = 14;
            // 
            // lblNoGravado
            // 
            this.lblNoGravado.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left));
            this.lblNoGravado.AutoSize = true;
            this.lblNoGravado.Location = new System.Drawing.Point(325, 458);
            this.lblNoGravado.Text = "No gravado";
            this.lblNoGravado.Name = "lblNoGravado";
            this.lblNoGravado.TabIndex = 15;
            // 
            // txtNoGravado
            // 
            this.txtNoGravado.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left));
            this.txtNoGravado.Location = new System.Drawing.Point(395, 455);
            this.txtNoGravado.ReadOnly = true;
            this.txtNoGravado.Size = new System.Drawing.Size(100, 20);
            this.txtNoGravado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoGravado.Name = "txtNoGravado";
            this.txtNoGravado.TabIndex = 16;
            // 
            // lblIVA
            // 
            this.lblIVA.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left));
            this.lblIVA.AutoSize = true;
            this.lblIVA.Location = new System.Drawing.Point(505, 458);
            this.lblIVA.Text = "IVA";
            this.lblIVA.Name = "lblIVA";
            this.lblIVA.TabIndex = 17;
            // 
            // txtIVA
            // 
            this.txtIVA.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left));
            this.txtIVA.Location = new System.Drawing.Point(535, 455);
            this.txtIVA.ReadOnly = true;
            this.txtIVA.Size = new System.Drawing.Size(100, 20);
            this.txtIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIVA.Name = "txtIVA";
            this.txtIVA.TabIndex = 18;
            // 
            // btnImprimirListado
            // 
            this.btnImprimirListado.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right));
            this.btnImprimirListado.Location = new System.Drawing.Point(782, 485);
            this.btnImprimirListado.Size = new System.Drawing.Size(90, 30);
            this.btnImprimirListado.Text = "Imprimir";
            this.btnImprimirListado.Name = "btnImprimirListado";
            this.btnImprimirListado.TabIndex = 19;
            this.btnImprimirListado.Click += new System.EventHandler(this.btnImprimirListado_Click);
            // 
            // btnAbrirReporte
            // 
            this.btnAbrirReporte.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right));
            this.btnAbrirReporte.Location = new System.Drawing.Point(686, 485);
            this.btnAbrirReporte.Size = new System.Drawing.Size(90, 30);
            this.btnAbrirReporte.Text = "Ver reporte";
            this.btnAbrirReporte.Name = "btnAbrirReporte";
            this.btnAbrirReporte.TabIndex = 20;
            this.btnAbrirReporte.Click += new System.EventHandler(this.btnAbrirReporte_Click);
            // 
            // btnExportalExcel
            // 
            this.btnExportalExcel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right));
            this.btnExportalExcel.Location = new System.Drawing.Point(590, 485);
            this.btnExportalExcel.Size = new System.Drawing.Size(90, 30);
            this.btnExportalExcel.Text = "Exportar a Excel";
            this.btnExportalExcel.Name = "btnExportalExcel";
            this.btnExportalExcel.TabIndex = 21;
            this.btnExportalExcel.Click += new System.EventHandler(this.btnExportalExcel_Click);
            // 
            // btnLeerMedidas
            // 
            this.btnLeerMedidas.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left));
            this.btnLeerMedidas.Location = new System.Drawing.Point(12, 485);
            this.btnLeerMedidas.Size = new System.Drawing.Size(90, 30);
            this.btnLeerMedidas.Text = "Medidas";
            this.btnLeerMedidas.Name = "btnLeerMedidas";
            this.btnLeerMedidas.TabIndex = 22;
            this.btnLeerMedidas.Click += new System.EventHandler(this.btnLeerMedidas_Click);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left));
            this.btnColumnsWidth.Location = new System.Drawing.Point(108, 485);
            this.btnColumnsWidth.Size = new System.Drawing.Size(90, 30);
            this.btnColumnsWidth.Text = "Columnas";
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.TabIndex = 23;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // frmLibroIVA_2021
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 527);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Libro de IVA Ventas";
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.btnLeerMedidas);
            this.Controls.Add(this.btnExportalExcel);
            this.Controls.Add(this.btnAbrirReporte);
            this.Controls.Add(this.btnImprimirListado);
            this.Controls.Add(this.txtIVA);
            this.Controls.Add(this.lblIVA);
            this.Controls.Add(this.txtNoGravado);
            this.Controls.Add(this.lblNoGravado);
            this.Controls.Add(this.txtGravado);
            this.Controls.Add(this.lblGravado);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.groupBox18);
            this.Controls.Add(this.lblConsultandoComprobantes);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "frmLibroIVA_2021";
            this.Shown += new System.EventHandler(this.frmLibroIVA_2021_Shown);
            this.Click += new System.EventHandler(this.frmLibroIVA_2021_Click);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLibroIVA)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
