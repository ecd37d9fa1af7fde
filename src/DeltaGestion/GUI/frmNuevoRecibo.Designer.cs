namespace DeltaGestion.GUI
{
    partial class frmNuevoRecibo
    {
        private System.Windows.Forms.DataGridViewTextBoxColumn COL_SALDO;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.COL_SALDO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COL_SALDO.Name = "Saldo";
            this.gbxCliente = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCodCliente = new TextBoxEx();
            this.label11 = new System.Windows.Forms.Label();
            this.txtCUIT = new TextBoxEx();
            this.txtRSocial = new TextBoxEx();
            this.gbxFecha = new System.Windows.Forms.GroupBox();
            this.lblFecha = new System.Windows.Forms.Label();
            this.dtpFecha = new System.Windows.Forms.DateTimePicker();
            this.lblImpresoManual = new System.Windows.Forms.Label();
            this.txtImpresoManual = new TextBoxEx();
            this.gbxMediosPago = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbMedioPago = new ComboBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMontoPagado = new TextBoxEx();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.txtComentario = new TextBoxEx();
            this.dgvPagos = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTotalPago = new TextBoxEx();
            this.gbxSaldos = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSaldoAnterior = new TextBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTotalRecibo = new TextBoxEx();
            this.label13 = new System.Windows.Forms.Label();
            this.txtImputado = new TextBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.txtSinImputar = new TextBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNuevoSaldo = new TextBoxEx();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.dgvPendientesImputar = new System.Windows.Forms.DataGridView();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnGrabarDocumento = new System.Windows.Forms.Button();
            this.gbxCliente.SuspendLayout();
            this.gbxFecha.SuspendLayout();
            this.gbxMediosPago.SuspendLayout();
            this.gbxSaldos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPagos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPendientesImputar)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxCliente
            // 
            this.gbxCliente.Controls.Add(this.label10);
            this.gbxCliente.Controls.Add(this.txtCodCliente);
            this.gbxCliente.Controls.Add(this.label11);
            this.gbxCliente.Controls.Add(this.txtCUIT);
            this.gbxCliente.Controls.Add(this.txtRSocial);
            this.gbxCliente.Location = new System.Drawing.Point(12, 8);
            this.gbxCliente.Name = "gbxCliente";
            this.gbxCliente.Size = new System.Drawing.Size(600, 90);
            this.gbxCliente.TabIndex = 0;
            this.gbxCliente.Text = "Cliente";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Código";
            // 
            // txtCodCliente
            // 
            this.txtCodCliente.Location = new System.Drawing.Point(80, 22);
            this.txtCodCliente.Name = "txtCodCliente";
            this.txtCodCliente.Size = new System.Drawing.Size(100, 20);
            this.txtCodCliente.TabIndex = 1;
            this.txtCodCliente.DoubleClick += new System.EventHandler(this.txtCodCliente_DoubleClick);
            this.txtCodCliente.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodCliente_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(200, 25);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(40, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "CUIT";
            // 
            // txtCUIT
            // 
            this.txtCUIT.Location = new System.Drawing.Point(250, 22);
            this.txtCUIT.Name = "txtCUIT";
            this.txtCUIT.Size = new System.Drawing.Size(130, 20);
            this.txtCUIT.TabIndex = 3;
            this.txtCUIT.DoubleClick += new System.EventHandler(this.txtCUIT_DoubleClick);
            this.txtCUIT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCUIT_KeyPress);
            // 
            // txtRSocial
            // 
            this.txtRSocial.ReadOnly = true;
            this.txtRSocial.TabStop = false;
            this.txtRSocial.Location = new System.Drawing.Point(10, 55);
            this.txtRSocial.Name = "txtRSocial";
            this.txtRSocial.Size = new System.Drawing.Size(570, 20);
            this.txtRSocial.TabIndex = 4;
            // 
            // gbxFecha
            // 
            this.gbxFecha.Controls.Add(this.lblFecha);
            this.gbxFecha.Controls.Add(this.dtpFecha);
            this.gbxFecha.Controls.Add(this.lblImpresoManual);
            this.gbxFecha.Controls.Add(this.txtImpresoManual);
            this.gbxFecha.Location = new System.Drawing.Point(620, 8);
            this.gbxFecha.Name = "gbxFecha";
            this.gbxFecha.Size = new System.Drawing.Size(268, 90);
            this.gbxFecha.TabIndex = 1;
            this.gbxFecha.Text = "Fecha";
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Location = new System.Drawing.Point(10, 25);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(40, 13);
            this.lblFecha.TabIndex = 0;
            this.lblFecha.Text = "Fecha";
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFecha.Location = new System.Drawing.Point(140, 22);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new System.Drawing.Size(118, 20);
            this.dtpFecha.TabIndex = 1;
            this.dtpFecha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dtpFecha_KeyPress);
            // 
            // lblImpresoManual
            // 
            this.lblImpresoManual.AutoSize = true;
            this.lblImpresoManual.Location = new System.Drawing.Point(10, 58);
            this.lblImpresoManual.Name = "lblImpresoManual";
            this.lblImpresoManual.Size = new System.Drawing.Size(110, 13);
            this.lblImpresoManual.TabIndex = 2;
            this.lblImpresoManual.Text = "Nro. impreso manual";
            // 
            // txtImpresoManual
            // 
            this.txtImpresoManual.Location = new System.Drawing.Point(140, 55);
            this.txtImpresoManual.Name = "txtImpresoManual";
            this.txtImpresoManual.Size = new System.Drawing.Size(118, 20);
            this.txtImpresoManual.TabIndex = 3;
            this.txtImpresoManual.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtImpresoManual_KeyPress);
            // 
            // gbxMediosPago
            // 
            this.gbxMediosPago.Controls.Add(this.label16);
            this.gbxMediosPago.Controls.Add(this.cmbMedioPago);
            this.gbxMediosPago.Controls.Add(this.label8);
            this.gbxMediosPago.Controls.Add(this.txtMontoPagado);
            this.gbxMediosPago.Controls.Add(this.btnAgregar);
            this.gbxMediosPago.Controls.Add(this.btnEliminar);
            this.gbxMediosPago.Controls.Add(this.label12);
            this.gbxMediosPago.Controls.Add(this.txtComentario);
            this.gbxMediosPago.Controls.Add(this.dgvPagos);
            this.gbxMediosPago.Controls.Add(this.label2);
            this.gbxMediosPago.Controls.Add(this.txtTotalPago);
            this.gbxMediosPago.Location = new System.Drawing.Point(12, 104);
            this.gbxMediosPago.Name = "gbxMediosPago";
            this.gbxMediosPago.Size = new System.Drawing.Size(600, 222);
            this.gbxMediosPago.TabIndex = 2;
            this.gbxMediosPago.Text = "Medios de pago";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 25);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(90, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Medio de pago";
            // 
            // cmbMedioPago
            // 
            this.cmbMedioPago.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMedioPago.Location = new System.Drawing.Point(110, 22);
            this.cmbMedioPago.Name = "cmbMedioPago";
            this.cmbMedioPago.Size = new System.Drawing.Size(180, 21);
            this.cmbMedioPago.TabIndex = 1;
            this.cmbMedioPago.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbMedioPago_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(300, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Monto";
            // 
            // txtMontoPagado
            // 
            this.txtMontoPagado.Location = new System.Drawing.Point(350, 22);
            this.txtMontoPagado.Name = "txtMontoPagado";
            this.txtMontoPagado.Size = new System.Drawing.Size(100, 20);
            this.txtMontoPagado.TabIndex = 3;
            this.txtMontoPagado.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMontoPagado_KeyPress);
            // 
            // btnAgregar
            // 
            this.btnAgregar.Location = new System.Drawing.Point(460, 19);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(62, 25);
            this.btnAgregar.TabIndex = 4;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Location = new System.Drawing.Point(526, 19);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(64, 25);
            this.btnEliminar.TabIndex = 5;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click_1);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 52);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(70, 13);
            this.label12.TabIndex = 6;
            this.label12.Text = "Comentario";
            // 
            // txtComentario
            // 
            this.txtComentario.Location = new System.Drawing.Point(110, 49);
            this.txtComentario.Name = "txtComentario";
            this.txtComentario.Size = new System.Drawing.Size(480, 20);
            this.txtComentario.TabIndex = 7;
            this.txtComentario.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtComentario_KeyPress);
            // 
            // dgvPagos
            // 
            this.dgvPagos.AllowUserToAddRows = false;
            this.dgvPagos.AllowUserToDeleteRows = false;
            this.dgvPagos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPagos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPagos.Location = new System.Drawing.Point(10, 76);
            this.dgvPagos.Name = "dgvPagos";
            this.dgvPagos.Size = new System.Drawing.Size(580, 110);
            this.dgvPagos.TabIndex = 8;
            this.dgvPagos.Leave += new System.EventHandler(this.dgvPagos_Leave);
            this.dgvPagos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvPagos_MouseClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(380, 195);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Total pagos";
            // 
            // txtTotalPago
            // 
            this.txtTotalPago.ReadOnly = true;
            this.txtTotalPago.TabStop = false;
            this.txtTotalPago.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalPago.Location = new System.Drawing.Point(470, 192);
            this.txtTotalPago.Name = "txtTotalPago";
            this.txtTotalPago.Size = new System.Drawing.Size(120, 20);
            this.txtTotalPago.TabIndex = 10;
            // 
            // gbxSaldos
            // 
            this.gbxSaldos.Controls.Add(this.label1);
            this.gbxSaldos.Controls.Add(this.txtSaldoAnterior);
            this.gbxSaldos.Controls.Add(this.label4);
            this.gbxSaldos.Controls.Add(this.txtTotalRecibo);
            this.gbxSaldos.Controls.Add(this.label13);
            this.gbxSaldos.Controls.Add(this.txtImputado);
            this.gbxSaldos.Controls.Add(this.label14);
            this.gbxSaldos.Controls.Add(this.txtSinImputar);
            this.gbxSaldos.Controls.Add(this.label3);
            this.gbxSaldos.Controls.Add(this.txtNuevoSaldo);
            this.gbxSaldos.Location = new System.Drawing.Point(620, 104);
            this.gbxSaldos.Name = "gbxSaldos";
            this.gbxSaldos.Size = new System.Drawing.Size(268, 222);
            this.gbxSaldos.TabIndex = 3;
            this.gbxSaldos.Text = "Saldos";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Saldo anterior";
            // 
            // txtSaldoAnterior
            // 
            this.txtSaldoAnterior.ReadOnly = true;
            this.txtSaldoAnterior.TabStop = false;
            this.txtSaldoAnterior.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSaldoAnterior.Location = new System.Drawing.Point(140, 22);
            this.txtSaldoAnterior.Name = "txtSaldoAnterior";
            this.txtSaldoAnterior.Size = new System.Drawing.Size(118, 20);
            this.txtSaldoAnterior.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Total recibo";
            // 
            // txtTotalRecibo
            // 
            this.txtTotalRecibo.ReadOnly = true;
            this.txtTotalRecibo.TabStop = false;
            this.txtTotalRecibo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalRecibo.Location = new System.Drawing.Point(140, 52);
            this.txtTotalRecibo.Name = "txtTotalRecibo";
            this.txtTotalRecibo.Size = new System.Drawing.Size(118, 20);
            this.txtTotalRecibo.TabIndex = 3;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 85);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "Imputado";
            // 
            // txtImputado
            // 
            this.txtImputado.ReadOnly = true;
            this.txtImputado.TabStop = false;
            this.txtImputado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImputado.Location = new System.Drawing.Point(140, 82);
            this.txtImputado.Name = "txtImputado";
            this.txtImputado.Size = new System.Drawing.Size(118, 20);
            this.txtImputado.TabIndex = 5;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 115);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 13);
            this.label14.TabIndex = 6;
            this.label14.Text = "Sin imputar";
            // 
            // txtSinImputar
            // 
            this.txtSinImputar.ReadOnly = true;
            this.txtSinImputar.TabStop = false;
            this.txtSinImputar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSinImputar.Location = new System.Drawing.Point(140, 112);
            this.txtSinImputar.Name = "txtSinImputar";
            this.txtSinImputar.Size = new System.Drawing.Size(118, 20);
            this.txtSinImputar.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 145);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Nuevo saldo";
            // 
            // txtNuevoSaldo
            // 
            this.txtNuevoSaldo.ReadOnly = true;
            this.txtNuevoSaldo.TabStop = false;
            this.txtNuevoSaldo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNuevoSaldo.Location = new System.Drawing.Point(140, 142);
            this.txtNuevoSaldo.Name = "txtNuevoSaldo";
            this.txtNuevoSaldo.Size = new System.Drawing.Size(118, 20);
            this.txtNuevoSaldo.TabIndex = 9;
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(12, 572);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(130, 35);
            this.btnColumnsWidth.TabIndex = 4;
            this.btnColumnsWidth.Text = "Ajustar columnas";
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 334);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(250, 13);
            this.label15.TabIndex = 5;
            this.label15.Text = "Comprobantes pendientes de imputar";
            // 
            // dgvPendientesImputar
            // 
            this.dgvPendientesImputar.AllowUserToAddRows = false;
            this.dgvPendientesImputar.AllowUserToDeleteRows = false;
            this.dgvPendientesImputar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPendientesImputar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPendientesImputar.Location = new System.Drawing.Point(12, 352);
            this.dgvPendientesImputar.Name = "dgvPendientesImputar";
            this.dgvPendientesImputar.Size = new System.Drawing.Size(876, 210);
            this.dgvPendientesImputar.TabIndex = 6;
            this.dgvPendientesImputar.DoubleClick += new System.EventHandler(this.dgvPendientesImputar_DoubleClick);
            this.dgvPendientesImputar.Leave += new System.EventHandler(this.dgvPendientesImputar_Leave);
            this.dgvPendientesImputar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvPendientesImputar_MouseClick);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(628, 572);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(120, 35);
            this.btnCancelar.TabIndex = 7;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnGrabarDocumento
            // 
            this.btnGrabarDocumento.Location = new System.Drawing.Point(758, 572);
            this.btnGrabarDocumento.Name = "btnGrabarDocumento";
            this.btnGrabarDocumento.Size = new System.Drawing.Size(130, 35);
            this.btnGrabarDocumento.TabIndex = 8;
            this.btnGrabarDocumento.Text = "Grabar";
            this.btnGrabarDocumento.Click += new System.EventHandler(this.btnGrabarDocumento_Click);
            // 
            // frmNuevoRecibo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 620);
            this.Controls.Add(this.gbxCliente);
            this.Controls.Add(this.gbxFecha);
            this.Controls.Add(this.gbxMediosPago);
            this.Controls.Add(this.gbxSaldos);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.dgvPendientesImputar);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnGrabarDocumento);
            this.KeyPreview = true;
            this.Name = "frmNuevoRecibo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nuevo recibo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNuevoRecibo_FormClosing);
            this.Shown += new System.EventHandler(this.frmNuevoRecibo_Shown);
            this.gbxCliente.ResumeLayout(false);
            this.gbxCliente.PerformLayout();
            this.gbxFecha.ResumeLayout(false);
            this.gbxFecha.PerformLayout();
            this.gbxMediosPago.ResumeLayout(false);
            this.gbxMediosPago.PerformLayout();
            this.gbxSaldos.ResumeLayout(false);
            this.gbxSaldos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPagos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPendientesImputar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
