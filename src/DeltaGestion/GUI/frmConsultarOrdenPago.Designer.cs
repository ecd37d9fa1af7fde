namespace DeltaGestion.GUI
{
    partial class frmConsultarOrdenPago
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbxDatosRecibo = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCUIT = new TextBoxEx();
            this.label11 = new System.Windows.Forms.Label();
            this.txtRSocial = new TextBoxEx();
            this.lblFecha = new System.Windows.Forms.Label();
            this.dtpFecha = new System.Windows.Forms.DateTimePicker();
            this.lblImpresoManual = new System.Windows.Forms.Label();
            this.txtImpresoManual = new TextBoxEx();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgvPagos = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtTotalOrdenPago = new TextBoxEx();
            this.label13 = new System.Windows.Forms.Label();
            this.txtImputado = new TextBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.txtSinImputar = new TextBoxEx();
            this.label15 = new System.Windows.Forms.Label();
            this.dgvDocumentosImputados = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.btnImputar = new System.Windows.Forms.Button();
            this.btnDesimputar = new System.Windows.Forms.Button();
            this.btnAnular = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnPDF = new System.Windows.Forms.Button();
            this.btnEmail = new System.Windows.Forms.Button();
            this.gbxDatosRecibo.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPagos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentosImputados)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxDatosRecibo
            // 
            this.gbxDatosRecibo.Controls.Add(this.label10);
            this.gbxDatosRecibo.Controls.Add(this.txtCUIT);
            this.gbxDatosRecibo.Controls.Add(this.label11);
            this.gbxDatosRecibo.Controls.Add(this.txtRSocial);
            this.gbxDatosRecibo.Controls.Add(this.lblFecha);
            this.gbxDatosRecibo.Controls.Add(this.dtpFecha);
            this.gbxDatosRecibo.Controls.Add(this.lblImpresoManual);
            this.gbxDatosRecibo.Controls.Add(this.txtImpresoManual);
            this.gbxDatosRecibo.Location = new System.Drawing.Point(12, 8);
            this.gbxDatosRecibo.Name = "gbxDatosRecibo";
            this.gbxDatosRecibo.Size = new System.Drawing.Size(876, 90);
            this.gbxDatosRecibo.TabIndex = 0;
            this.gbxDatosRecibo.Text = "Datos";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "CUIT";
            // 
            // txtCUIT
            // 
            this.txtCUIT.Tag = "Listening";
            this.txtCUIT.Location = new System.Drawing.Point(80, 22);
            this.txtCUIT.Name = "txtCUIT";
            this.txtCUIT.Size = new System.Drawing.Size(130, 20);
            this.txtCUIT.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(220, 25);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Razón social";
            // 
            // txtRSocial
            // 
            this.txtRSocial.Tag = "Listening";
            this.txtRSocial.Location = new System.Drawing.Point(310, 22);
            this.txtRSocial.Name = "txtRSocial";
            this.txtRSocial.Size = new System.Drawing.Size(556, 20);
            this.txtRSocial.TabIndex = 3;
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Location = new System.Drawing.Point(10, 58);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(40, 13);
            this.lblFecha.TabIndex = 4;
            this.lblFecha.Text = "Fecha";
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFecha.Tag = "Listening";
            this.dtpFecha.Location = new System.Drawing.Point(80, 55);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new System.Drawing.Size(130, 20);
            this.dtpFecha.TabIndex = 5;
            // 
            // lblImpresoManual
            // 
            this.lblImpresoManual.AutoSize = true;
            this.lblImpresoManual.Location = new System.Drawing.Point(220, 58);
            this.lblImpresoManual.Name = "lblImpresoManual";
            this.lblImpresoManual.Size = new System.Drawing.Size(80, 13);
            this.lblImpresoManual.TabIndex = 6;
            this.lblImpresoManual.Text = "Nro. impreso";
            // 
            // txtImpresoManual
            // 
            this.txtImpresoManual.Tag = "Listening";
            this.txtImpresoManual.Location = new System.Drawing.Point(310, 55);
            this.txtImpresoManual.Name = "txtImpresoManual";
            this.txtImpresoManual.Size = new System.Drawing.Size(130, 20);
            this.txtImpresoManual.TabIndex = 7;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvPagos);
            this.groupBox2.Location = new System.Drawing.Point(12, 104);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(560, 230);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.Text = "Pagos";
            // 
            // dgvPagos
            // 
            this.dgvPagos.AllowUserToAddRows = false;
            this.dgvPagos.AllowUserToDeleteRows = false;
            this.dgvPagos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPagos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPagos.ReadOnly = true;
            this.dgvPagos.Location = new System.Drawing.Point(10, 20);
            this.dgvPagos.Name = "dgvPagos";
            this.dgvPagos.Size = new System.Drawing.Size(540, 200);
            this.dgvPagos.TabIndex = 0;
            this.dgvPagos.Leave += new System.EventHandler(this.dgvPagos_Leave);
            this.dgvPagos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvPagos_MouseClick);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.txtTotalOrdenPago);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.txtImputado);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.txtSinImputar);
            this.groupBox3.Location = new System.Drawing.Point(580, 104);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(308, 230);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.Text = "Totales";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 25);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Total orden de pago";
            // 
            // txtTotalOrdenPago
            // 
            this.txtTotalOrdenPago.ReadOnly = true;
            this.txtTotalOrdenPago.TabStop = false;
            this.txtTotalOrdenPago.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalOrdenPago.Tag = "Listening";
            this.txtTotalOrdenPago.Location = new System.Drawing.Point(150, 22);
            this.txtTotalOrdenPago.Name = "txtTotalOrdenPago";
            this.txtTotalOrdenPago.Size = new System.Drawing.Size(148, 20);
            this.txtTotalOrdenPago.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 55);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 13);
            this.label13.TabIndex = 2;
            this.label13.Text = "Imputado";
            // 
            // txtImputado
            // 
            this.txtImputado.ReadOnly = true;
            this.txtImputado.TabStop = false;
            this.txtImputado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImputado.Tag = "Listening";
            this.txtImputado.Location = new System.Drawing.Point(150, 52);
            this.txtImputado.Name = "txtImputado";
            this.txtImputado.Size = new System.Drawing.Size(148, 20);
            this.txtImputado.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 85);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 13);
            this.label14.TabIndex = 4;
            this.label14.Text = "Sin imputar";
            // 
            // txtSinImputar
            // 
            this.txtSinImputar.ReadOnly = true;
            this.txtSinImputar.TabStop = false;
            this.txtSinImputar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSinImputar.Tag = "Listening";
            this.txtSinImputar.Location = new System.Drawing.Point(150, 82);
            this.txtSinImputar.Name = "txtSinImputar";
            this.txtSinImputar.Size = new System.Drawing.Size(148, 20);
            this.txtSinImputar.TabIndex = 5;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 342);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(250, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "Comprobantes imputados";
            // 
            // dgvDocumentosImputados
            // 
            this.dgvDocumentosImputados.AllowUserToAddRows = false;
            this.dgvDocumentosImputados.AllowUserToDeleteRows = false;
            this.dgvDocumentosImputados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocumentosImputados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocumentosImputados.ReadOnly = true;
            this.dgvDocumentosImputados.Location = new System.Drawing.Point(12, 360);
            this.dgvDocumentosImputados.Name = "dgvDocumentosImputados";
            this.dgvDocumentosImputados.Size = new System.Drawing.Size(876, 200);
            this.dgvDocumentosImputados.TabIndex = 4;
            this.dgvDocumentosImputados.Leave += new System.EventHandler(this.dgvPendientesImputar_Leave);
            this.dgvDocumentosImputados.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvPendientesImputar_MouseClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 575);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(10, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "";
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(30, 570);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(120, 35);
            this.btnColumnsWidth.TabIndex = 6;
            this.btnColumnsWidth.Text = "Ajustar columnas";
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // btnImputar
            // 
            this.btnImputar.Location = new System.Drawing.Point(238, 570);
            this.btnImputar.Name = "btnImputar";
            this.btnImputar.Size = new System.Drawing.Size(100, 35);
            this.btnImputar.TabIndex = 7;
            this.btnImputar.Text = "Imputar";
            this.btnImputar.Click += new System.EventHandler(this.btnImputar_Click);
            // 
            // btnDesimputar
            // 
            this.btnDesimputar.Location = new System.Drawing.Point(344, 570);
            this.btnDesimputar.Name = "btnDesimputar";
            this.btnDesimputar.Size = new System.Drawing.Size(100, 35);
            this.btnDesimputar.TabIndex = 8;
            this.btnDesimputar.Text = "Desimputar";
            this.btnDesimputar.Click += new System.EventHandler(this.btnDesimputar_Click);
            // 
            // btnAnular
            // 
            this.btnAnular.Location = new System.Drawing.Point(450, 570);
            this.btnAnular.Name = "btnAnular";
            this.btnAnular.Size = new System.Drawing.Size(100, 35);
            this.btnAnular.TabIndex = 9;
            this.btnAnular.Text = "Anular";
            this.btnAnular.Click += new System.EventHandler(this.btnAnular_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(576, 570);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(100, 35);
            this.btnImprimir.TabIndex = 10;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnPDF
            // 
            this.btnPDF.Location = new System.Drawing.Point(682, 570);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(100, 35);
            this.btnPDF.TabIndex = 11;
            this.btnPDF.Text = "PDF";
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.Location = new System.Drawing.Point(788, 570);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(100, 35);
            this.btnEmail.TabIndex = 12;
            this.btnEmail.Text = "E-mail";
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // frmConsultarOrdenPago
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 620);
            this.Controls.Add(this.gbxDatosRecibo);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.dgvDocumentosImputados);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.btnImputar);
            this.Controls.Add(this.btnDesimputar);
            this.Controls.Add(this.btnAnular);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.btnPDF);
            this.Controls.Add(this.btnEmail);
            this.KeyPreview = true;
            this.Name = "frmConsultarOrdenPago";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Consultar orden de pago";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConsultarOrdenPago_FormClosing);
            this.Shown += new System.EventHandler(this.frmConsultarOrdenPago_Shown);
            this.gbxDatosRecibo.ResumeLayout(false);
            this.gbxDatosRecibo.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPagos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentosImputados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
