using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    partial class frmNuevoRemito
    {
        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNuevoRemito));
            this.gbxDetalles = new System.Windows.Forms.GroupBox();
            this.chkA4Completa = new DeltaGestion.CheckBoxEx();
            this.dgvDocumento = new DeltaGestion.DataGridEx();
            this.gbxCliente = new System.Windows.Forms.GroupBox();
            this.label17 = new DeltaGestion.LabelEx();
            this.txtDomicilio = new DeltaGestion.TextBoxEx();
            this.label3 = new DeltaGestion.LabelEx();
            this.txtCodCliente = new DeltaGestion.TextBoxEx();
            this.txtCUIT = new DeltaGestion.TextBoxEx();
            this.txtRSocial = new DeltaGestion.TextBoxEx();
            this.txtCodPais = new DeltaGestion.TextBoxEx();
            this.label8 = new DeltaGestion.LabelEx();
            this.cmbPais = new DeltaGestion.ComboBoxEx();
            this.txtCodProv = new DeltaGestion.TextBoxEx();
            this.label7 = new DeltaGestion.LabelEx();
            this.cmbProvincia = new DeltaGestion.ComboBoxEx();
            this.txtCodPost = new DeltaGestion.TextBoxEx();
            this.label6 = new DeltaGestion.LabelEx();
            this.cmbLocalidad = new DeltaGestion.ComboBoxEx();
            this.label5 = new DeltaGestion.LabelEx();
            this.cmbCondicionVenta = new DeltaGestion.ComboBoxEx();
            this.label4 = new DeltaGestion.LabelEx();
            this.cmbCondicionFiscal = new DeltaGestion.ComboBoxEx();
            this.label2 = new DeltaGestion.LabelEx();
            this.label1 = new DeltaGestion.LabelEx();
            this.gbxTotales = new System.Windows.Forms.GroupBox();
            this.btnTransportePropio = new DeltaGestion.ButtonEx();
            this.btnBuscarTransporte = new DeltaGestion.ButtonEx();
            this.lblTotalUnidades = new DeltaGestion.LabelEx();
            this.txtTotalUnidades = new DeltaGestion.TextBoxEx();
            this.lblTotalPeso = new DeltaGestion.LabelEx();
            this.txtTotalPeso = new DeltaGestion.TextBoxEx();
            this.lblTransporte = new DeltaGestion.LabelEx();
            this.cmbTransporte = new DeltaGestion.ComboBoxEx();
            this.lblTotalItems = new DeltaGestion.LabelEx();
            this.txtTotalItems = new DeltaGestion.TextBoxEx();
            this.gbxPuntoVenta = new System.Windows.Forms.GroupBox();
            this.lblPuntoVenta = new DeltaGestion.LabelEx();
            this.picPuntoVenta = new DeltaGestion.PictureBoxEx();
            this.btnPuntoVenta = new DeltaGestion.ButtonEx();
            this.menuStrip1 = new DeltaGestion.MenuStripEx();
            this.menuBuscarToolStripMenuItem = new DeltaGestion.ToolStripMenuItemEx();
            this.pedidoToolStripMenuItem = new DeltaGestion.ToolStripMenuItemEx();
            this.buscarPresupuestoToolStripMenuItem = new DeltaGestion.ToolStripMenuItemEx();
            this.buscarFacturaToolStripMenuItem = new DeltaGestion.ToolStripMenuItemEx();
            this.configurarToolStripMenuItem = new DeltaGestion.ToolStripMenuItemEx();
            this.datosAdicionalesToolStripMenuItem = new DeltaGestion.ToolStripMenuItemEx();
            this.observacionesToolStripMenuItem = new DeltaGestion.ToolStripMenuItemEx();
            this.comportamientoTecladoToolStripMenuItem = new DeltaGestion.ToolStripMenuItemEx();
            this.comportamientoCódigoDeBarrasToolStripMenuItem = new DeltaGestion.ToolStripMenuItemEx();
            this.comportamientoRemitoConfirmacionesToolStripMenuItem = new DeltaGestion.ToolStripMenuItemEx();
            this.impresiónDeDatosAdicionalesToolStripMenuItem = new DeltaGestion.ToolStripMenuItemEx();
            this.btnGrabarDocumento = new DeltaGestion.ButtonEx();
            this.btnCancelar = new DeltaGestion.ButtonEx();
            this.gbxDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumento)).BeginInit();
            this.gbxCliente.SuspendLayout();
            this.gbxTotales.SuspendLayout();
            this.gbxPuntoVenta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPuntoVenta)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxDetalles
            // 
            this.gbxDetalles.Controls.Add(this.chkA4Completa);
            this.gbxDetalles.Controls.Add(this.dgvDocumento);
            this.gbxDetalles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDetalles.Location = new System.Drawing.Point(0, 304);
            this.gbxDetalles.Name = "gbxDetalles";
            this.gbxDetalles.Size = new System.Drawing.Size(788, 194);
            this.gbxDetalles.TabIndex = 52;
            this.gbxDetalles.TabStop = false;
            this.gbxDetalles.Text = "Detalles:";
            // 
            // chkA4Completa
            // 
            this.chkA4Completa.BackColor = System.Drawing.SystemColors.Control;
            this.chkA4Completa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkA4Completa.Location = new System.Drawing.Point(65, 171);
            this.chkA4Completa.Margin = new System.Windows.Forms.Padding(4);
            this.chkA4Completa.Name = "chkA4Completa";
            this.chkA4Completa.Size = new System.Drawing.Size(82, 17);
            this.chkA4Completa.TabIndex = 36;
            this.chkA4Completa.TabStop = false;
            this.chkA4Completa.Text = "Ocultar EAN";
            this.chkA4Completa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkA4Completa.UseVisualStyleBackColor = true;
            // 
            // dgvDocumento
            // 
            this.dgvDocumento.AllowUserToAddRows = false;
            this.dgvDocumento.AllowUserToDeleteRows = false;
            this.dgvDocumento.AllowUserToResizeColumns = false;
            this.dgvDocumento.AllowUserToResizeRows = false;
            this.dgvDocumento.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDocumento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocumento.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dgvDocumento.Location = new System.Drawing.Point(3, 10);
            this.dgvDocumento.MultiSelect = false;
            this.dgvDocumento.Name = "dgvDocumento";
            this.dgvDocumento.RowHeadersVisible = false;
            this.dgvDocumento.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDocumento.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDocumento.Size = new System.Drawing.Size(783, 159);
            this.dgvDocumento.TabIndex = 24;
            this.dgvDocumento.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDocumento_CellDoubleClick);
            this.dgvDocumento.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDocumento_CellEnter);
            this.dgvDocumento.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgDocumento_CellFormatting);
            this.dgvDocumento.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDocumento_CellValueChanged);
            this.dgvDocumento.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDocumento_DataError);
            this.dgvDocumento.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgDocumento_EditingControlShowing);
            this.dgvDocumento.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgDocumento_RowsRemoved);
            this.dgvDocumento.Leave += new System.EventHandler(this.dgvDocumento_Leave);
            this.dgvDocumento.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgDocumento_MouseClick);
            this.dgvDocumento.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgDocumento_MouseDoubleClick);
            // 
            // gbxCliente
            // 
            this.gbxCliente.Controls.Add(this.label17);
            this.gbxCliente.Controls.Add(this.txtDomicilio);
            this.gbxCliente.Controls.Add(this.label3);
            this.gbxCliente.Controls.Add(this.txtCodCliente);
            this.gbxCliente.Controls.Add(this.txtCUIT);
            this.gbxCliente.Controls.Add(this.txtRSocial);
            this.gbxCliente.Controls.Add(this.txtCodPais);
            this.gbxCliente.Controls.Add(this.label8);
            this.gbxCliente.Controls.Add(this.cmbPais);
            this.gbxCliente.Controls.Add(this.txtCodProv);
            this.gbxCliente.Controls.Add(this.label7);
            this.gbxCliente.Controls.Add(this.cmbProvincia);
            this.gbxCliente.Controls.Add(this.txtCodPost);
            this.gbxCliente.Controls.Add(this.label6);
            this.gbxCliente.Controls.Add(this.cmbLocalidad);
            this.gbxCliente.Controls.Add(this.label5);
            this.gbxCliente.Controls.Add(this.cmbCondicionVenta);
            this.gbxCliente.Controls.Add(this.label4);
            this.gbxCliente.Controls.Add(this.cmbCondicionFiscal);
            this.gbxCliente.Controls.Add(this.label2);
            this.gbxCliente.Controls.Add(this.label1);
            this.gbxCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCliente.Location = new System.Drawing.Point(0, 35);
            this.gbxCliente.Name = "gbxCliente";
            this.gbxCliente.Size = new System.Drawing.Size(788, 269);
            this.gbxCliente.TabIndex = 50;
            this.gbxCliente.TabStop = false;
            this.gbxCliente.Text = "Datos del Cliente";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(263, 157);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(63, 13);
            this.label17.TabIndex = 48;
            this.label17.Text = "Domicilio:";
            // 
            // txtDomicilio
            // 
            this.txtDomicilio.Location = new System.Drawing.Point(331, 151);
            this.txtDomicilio.Name = "txtDomicilio";
            this.txtDomicilio.Size = new System.Drawing.Size(288, 20);
            this.txtDomicilio.TabIndex = 47;
            this.txtDomicilio.Tag = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Código de Cliente:";
            // 
            // txtCodCliente
            // 
            this.txtCodCliente.Location = new System.Drawing.Point(119, 15);
            this.txtCodCliente.Multiline = true;
            this.txtCodCliente.Name = "txtCodCliente";
            this.txtCodCliente.Size = new System.Drawing.Size(124, 20);
            this.txtCodCliente.TabIndex = 44;
            this.txtCodCliente.Tag = "";
            this.txtCodCliente.DoubleClick += new System.EventHandler(this.txtCodCliente_DoubleClick);
            this.txtCodCliente.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodCliente_KeyPress);
            this.txtCodCliente.Leave += new System.EventHandler(this.txtCodCliente_Leave);
            // 
            // txtCUIT
            // 
            this.txtCUIT.IsNumeric = false;
            this.txtCUIT.LastControlForm = false;
            this.txtCUIT.Location = new System.Drawing.Point(331, 15);
            this.txtCUIT.Multiline = true;
            this.txtCUIT.Name = "txtCUIT";
            this.txtCUIT.Size = new System.Drawing.Size(288, 20);
            this.txtCUIT.TabIndex = 43;
            this.txtCUIT.Tag = "";
            this.txtCUIT.TextChanged += new System.EventHandler(this.txtCUIT_TextChanged);
            this.txtCUIT.DoubleClick += new System.EventHandler(this.txtCUIT_DoubleClick);
            this.txtCUIT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCUIT_KeyPress);
            this.txtCUIT.Leave += new System.EventHandler(this.txtCUIT_Leave);
            // 
            // txtRSocial
            // 
            this.txtRSocial.LastControlForm = false;
            this.txtRSocial.Location = new System.Drawing.Point(331, 39);
            this.txtRSocial.Name = "txtRSocial";
            this.txtRSocial.Size = new System.Drawing.Size(288, 80);
            this.txtRSocial.TabIndex = 42;
            this.txtRSocial.Tag = "";
            this.txtRSocial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRSocial_KeyPress);
            // 
            // txtCodPais
            // 
            this.txtCodPais.LastControlForm = false;
            this.txtCodPais.Location = new System.Drawing.Point(331, 125);
            this.txtCodPais.Multiline = true;
            this.txtCodPais.Name = "txtCodPais";
            this.txtCodPais.Size = new System.Drawing.Size(288, 20);
            this.txtCodPais.TabIndex = 40;
            this.txtCodPais.Tag = "";
            this.txtCodPais.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodPais_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(263, 131);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 13);
            this.label8.TabIndex = 37;
            this.label8.Text = "País:";
            // 
            // cmbPais
            // 
            this.cmbPais.CancelKeys = false;
            this.cmbPais.FormattingEnabled = true;
            this.cmbPais.LastControlForm = false;
            this.cmbPais.Location = new System.Drawing.Point(331, 125);
            this.cmbPais.Name = "cmbPais";
            this.cmbPais.Size = new System.Drawing.Size(288, 21);
            this.cmbPais.TabIndex = 38;
            this.cmbPais.SelectedValueChanged += new System.EventHandler(this.cmbPais_SelectedValueChanged);
            this.cmbPais.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbPais_KeyPress);
            // 
            // txtCodProv
            // 
            this.txtCodProv.LastControlForm = false;
            this.txtCodProv.Location = new System.Drawing.Point(119, 99);
            this.txtCodProv.MaxLength = 2;
            this.txtCodProv.Multiline = true;
            this.txtCodProv.Name = "txtCodProv";
            this.txtCodProv.Size = new System.Drawing.Size(124, 20);
            this.txtCodProv.TabIndex = 29;
            this.txtCodProv.Tag = "";
            this.txtCodProv.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodProv_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(46, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 13);
            this.label7.TabIndex = 30;
            this.label7.Text = "Provincia:";
            // 
            // cmbProvincia
            // 
            this.cmbProvincia.CancelKeys = false;
            this.cmbProvincia.FormattingEnabled = true;
            this.cmbProvincia.Location = new System.Drawing.Point(119, 99);
            this.cmbProvincia.Name = "cmbProvincia";
            this.cmbProvincia.Size = new System.Drawing.Size(200, 21);
            this.cmbProvincia.TabIndex = 28;
            this.cmbProvincia.SelectedValueChanged += new System.EventHandler(this.cmbProvincia_SelectedValueChanged);
            this.cmbProvincia.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbProvincia_KeyPress);
            // 
            // txtCodPost
            // 
            this.txtCodPost.Location = new System.Drawing.Point(119, 177);
            this.txtCodPost.Multiline = true;
            this.txtCodPost.Name = "txtCodPost";
            this.txtCodPost.Size = new System.Drawing.Size(124, 20);
            this.txtCodPost.TabIndex = 35;
            this.txtCodPost.Tag = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(9, 183);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 13);
            this.label6.TabIndex = 36;
            this.label6.Text = "Código Postal:";
            // 
            // cmbLocalidad
            // 
            this.cmbLocalidad.FormattingEnabled = true;
            this.cmbLocalidad.Location = new System.Drawing.Point(119, 151);
            this.cmbLocalidad.Name = "cmbLocalidad";
            this.cmbLocalidad.Size = new System.Drawing.Size(124, 21);
            this.cmbLocalidad.TabIndex = 34;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(53, 157);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 35;
            this.label5.Text = "Localidad:";
            // 
            // cmbCondicionVenta
            // 
            this.cmbCondicionVenta.CancelKeys = false;
            this.cmbCondicionVenta.FormattingEnabled = true;
            this.cmbCondicionVenta.LastControlForm = false;
            this.cmbCondicionVenta.Location = new System.Drawing.Point(119, 203);
            this.cmbCondicionVenta.Name = "cmbCondicionVenta";
            this.cmbCondicionVenta.Size = new System.Drawing.Size(124, 21);
            this.cmbCondicionVenta.TabIndex = 32;
            this.cmbCondicionVenta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbCondicionVenta_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(32, 209);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 13);
            this.label4.TabIndex = 33;
            this.label4.Text = "Condic. Venta:";
            // 
            // cmbCondicionFiscal
            // 
            this.cmbCondicionFiscal.CancelKeys = false;
            this.cmbCondicionFiscal.FormattingEnabled = true;
            this.cmbCondicionFiscal.Location = new System.Drawing.Point(119, 125);
            this.cmbCondicionFiscal.Name = "cmbCondicionFiscal";
            this.cmbCondicionFiscal.Size = new System.Drawing.Size(124, 21);
            this.cmbCondicionFiscal.TabIndex = 26;
            this.cmbCondicionFiscal.Tag = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(14, 131);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "Condic. Fiscal:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(276, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "C.U.I.T.:";
            // 
            // gbxTotales
            // 
            this.gbxTotales.Controls.Add(this.btnTransportePropio);
            this.gbxTotales.Controls.Add(this.btnBuscarTransporte);
            this.gbxTotales.Controls.Add(this.lblTotalUnidades);
            this.gbxTotales.Controls.Add(this.txtTotalUnidades);
            this.gbxTotales.Controls.Add(this.lblTotalPeso);
            this.gbxTotales.Controls.Add(this.txtTotalPeso);
            this.gbxTotales.Controls.Add(this.lblTransporte);
            this.gbxTotales.Controls.Add(this.cmbTransporte);
            this.gbxTotales.Controls.Add(this.lblTotalItems);
            this.gbxTotales.Controls.Add(this.txtTotalItems);
            this.gbxTotales.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gbxTotales.Location = new System.Drawing.Point(0, 496);
            this.gbxTotales.Name = "gbxTotales";
            this.gbxTotales.Size = new System.Drawing.Size(788, 105);
            this.gbxTotales.TabIndex = 51;
            this.gbxTotales.TabStop = false;
            // 
            // btnTransportePropio
            // 
            this.btnTransportePropio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnTransportePropio.Location = new System.Drawing.Point(639, 72);
            this.btnTransportePropio.Name = "btnTransportePropio";
            this.btnTransportePropio.Size = new System.Drawing.Size(138, 28);
            this.btnTransportePropio.TabIndex = 15;
            this.btnTransportePropio.Text = "&Transporte Propio";
            this.btnTransportePropio.UseVisualStyleBackColor = true;
            this.btnTransportePropio.Click += new System.EventHandler(this.btnTransportePropio_Click);
            // 
            // btnBuscarTransporte
            // 
            this.btnBuscarTransporte.Image = global::DeltaGestion.Properties.Resources.buscar16x16;
            this.btnBuscarTransporte.Location = new System.Drawing.Point(519, 72);
            this.btnBuscarTransporte.Name = "btnBuscarTransporte";
            this.btnBuscarTransporte.Size = new System.Drawing.Size(114, 28);
            this.btnBuscarTransporte.TabIndex = 14;
            this.btnBuscarTransporte.UseVisualStyleBackColor = true;
            this.btnBuscarTransporte.Click += new System.EventHandler(this.btnBuscarTransporte_Click);
            // 
            // lblTotalUnidades
            // 
            this.lblTotalUnidades.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalUnidades.Location = new System.Drawing.Point(15, 20);
            this.lblTotalUnidades.Name = "lblTotalUnidades";
            this.lblTotalUnidades.Size = new System.Drawing.Size(137, 17);
            this.lblTotalUnidades.TabIndex = 5;
            this.lblTotalUnidades.Text = "Total de Unidades:";
            this.lblTotalUnidades.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalUnidades
            // 
            this.txtTotalUnidades.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalUnidades.Location = new System.Drawing.Point(157, 19);
            this.txtTotalUnidades.Multiline = true;
            this.txtTotalUnidades.Name = "txtTotalUnidades";
            this.txtTotalUnidades.ReadOnly = true;
            this.txtTotalUnidades.SelectTextOnFocus = true;
            this.txtTotalUnidades.Size = new System.Drawing.Size(133, 20);
            this.txtTotalUnidades.TabIndex = 6;
            this.txtTotalUnidades.Tag = "";
            this.txtTotalUnidades.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalPeso
            // 
            this.lblTotalPeso.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalPeso.Location = new System.Drawing.Point(165, 66);
            this.lblTotalPeso.Name = "lblTotalPeso";
            this.lblTotalPeso.Size = new System.Drawing.Size(149, 17);
            this.lblTotalPeso.TabIndex = 7;
            this.lblTotalPeso.Text = "Peso Total:";
            this.lblTotalPeso.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalPeso
            // 
            this.txtTotalPeso.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalPeso.Location = new System.Drawing.Point(322, 65);
            this.txtTotalPeso.Multiline = true;
            this.txtTotalPeso.Name = "txtTotalPeso";
            this.txtTotalPeso.ReadOnly = true;
            this.txtTotalPeso.SelectTextOnFocus = true;
            this.txtTotalPeso.Size = new System.Drawing.Size(133, 20);
            this.txtTotalPeso.TabIndex = 8;
            this.txtTotalPeso.Tag = "";
            this.txtTotalPeso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTransporte
            // 
            this.lblTransporte.AutoSize = true;
            this.lblTransporte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTransporte.Location = new System.Drawing.Point(35, 46);
            this.lblTransporte.Name = "lblTransporte";
            this.lblTransporte.Size = new System.Drawing.Size(117, 17);
            this.lblTransporte.TabIndex = 9;
            this.lblTransporte.Text = "Transporte:";
            // 
            // cmbTransporte
            // 
            this.cmbTransporte.CancelKeys = false;
            this.cmbTransporte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransporte.DropDownWidth = 450;
            this.cmbTransporte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cmbTransporte.FormattingEnabled = true;
            this.cmbTransporte.Location = new System.Drawing.Point(157, 42);
            this.cmbTransporte.Name = "cmbTransporte";
            this.cmbTransporte.Size = new System.Drawing.Size(615, 21);
            this.cmbTransporte.TabIndex = 10;
            // 
            // lblTotalItems
            // 
            this.lblTotalItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalItems.Location = new System.Drawing.Point(8, 66);
            this.lblTotalItems.Name = "lblTotalItems";
            this.lblTotalItems.Size = new System.Drawing.Size(144, 17);
            this.lblTotalItems.TabIndex = 11;
            this.lblTotalItems.Text = "Total de Items:";
            this.lblTotalItems.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalItems
            // 
            this.txtTotalItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalItems.Location = new System.Drawing.Point(157, 65);
            this.txtTotalItems.Multiline = true;
            this.txtTotalItems.Name = "txtTotalItems";
            this.txtTotalItems.ReadOnly = true;
            this.txtTotalItems.SelectTextOnFocus = true;
            this.txtTotalItems.Size = new System.Drawing.Size(133, 20);
            this.txtTotalItems.TabIndex = 12;
            this.txtTotalItems.Tag = "";
            this.txtTotalItems.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gbxPuntoVenta
            // 
            this.gbxPuntoVenta.BackColor = System.Drawing.SystemColors.Control;
            this.gbxPuntoVenta.Controls.Add(this.lblPuntoVenta);
            this.gbxPuntoVenta.Controls.Add(this.picPuntoVenta);
            this.gbxPuntoVenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxPuntoVenta.Location = new System.Drawing.Point(538, 0);
            this.gbxPuntoVenta.Name = "gbxPuntoVenta";
            this.gbxPuntoVenta.Size = new System.Drawing.Size(250, 45);
            this.gbxPuntoVenta.TabIndex = 55;
            this.gbxPuntoVenta.TabStop = false;
            this.gbxPuntoVenta.Text = "Punto de Venta:";
            // 
            // lblPuntoVenta
            // 
            this.lblPuntoVenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPuntoVenta.ForeColor = System.Drawing.Color.Blue;
            this.lblPuntoVenta.Location = new System.Drawing.Point(93, 13);
            this.lblPuntoVenta.Name = "lblPuntoVenta";
            this.lblPuntoVenta.Size = new System.Drawing.Size(80, 18);
            this.lblPuntoVenta.TabIndex = 0;
            this.lblPuntoVenta.Text = "0001 - 1";
            this.lblPuntoVenta.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // picPuntoVenta
            // 
            this.picPuntoVenta.Image = global::DeltaGestion.Properties.Resources.factura_electronica32x32;
            this.picPuntoVenta.Location = new System.Drawing.Point(13, 13);
            this.picPuntoVenta.Margin = new System.Windows.Forms.Padding(4);
            this.picPuntoVenta.Name = "picPuntoVenta";
            this.picPuntoVenta.Size = new System.Drawing.Size(32, 32);
            this.picPuntoVenta.TabIndex = 2;
            this.picPuntoVenta.TabStop = false;
            // 
            // btnPuntoVenta
            // 
            this.btnPuntoVenta.Location = new System.Drawing.Point(0, 0);
            this.btnPuntoVenta.Margin = new System.Windows.Forms.Padding(4);
            this.btnPuntoVenta.Name = "btnPuntoVenta";
            this.btnPuntoVenta.Size = new System.Drawing.Size(32, 32);
            this.btnPuntoVenta.TabIndex = 54;
            this.btnPuntoVenta.Text = "...";
            this.btnPuntoVenta.UseVisualStyleBackColor = true;
            this.btnPuntoVenta.Click += new System.EventHandler(this.btnPuntoVenta_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.CausesValidation = false;
            this.menuStrip1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.menuStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuBuscarToolStripMenuItem,
            this.configurarToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(788, 24);
            this.menuStrip1.TabIndex = 48;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuBuscarToolStripMenuItem
            // 
            this.menuBuscarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pedidoToolStripMenuItem,
            this.buscarPresupuestoToolStripMenuItem,
            this.buscarFacturaToolStripMenuItem});
            this.menuBuscarToolStripMenuItem.Name = "menuBuscarToolStripMenuItem";
            this.menuBuscarToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.menuBuscarToolStripMenuItem.Text = "Buscar";
            // 
            // pedidoToolStripMenuItem
            // 
            this.pedidoToolStripMenuItem.Name = "pedidoToolStripMenuItem";
            this.pedidoToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.pedidoToolStripMenuItem.Text = "Pedido";
            this.pedidoToolStripMenuItem.Click += new System.EventHandler(this.pedidoToolStripMenuItem_Click);
            // 
            // buscarPresupuestoToolStripMenuItem
            // 
            this.buscarPresupuestoToolStripMenuItem.Name = "buscarPresupuestoToolStripMenuItem";
            this.buscarPresupuestoToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.buscarPresupuestoToolStripMenuItem.Text = "Presupuesto";
            this.buscarPresupuestoToolStripMenuItem.Click += new System.EventHandler(this.buscarPresupuestoToolStripMenuItem_Click);
            // 
            // buscarFacturaToolStripMenuItem
            // 
            this.buscarFacturaToolStripMenuItem.Name = "buscarFacturaToolStripMenuItem";
            this.buscarFacturaToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.buscarFacturaToolStripMenuItem.Text = "Factura\\Remito";
            this.buscarFacturaToolStripMenuItem.Click += new System.EventHandler(this.facturaToolStripMenuItem_Click);
            // 
            // configurarToolStripMenuItem
            // 
            this.configurarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.datosAdicionalesToolStripMenuItem,
            this.comportamientoRemitoConfirmacionesToolStripMenuItem,
            this.comportamientoTecladoToolStripMenuItem,
            this.comportamientoCódigoDeBarrasToolStripMenuItem,
            this.impresiónDeDatosAdicionalesToolStripMenuItem});
            this.configurarToolStripMenuItem.Name = "configurarToolStripMenuItem";
            this.configurarToolStripMenuItem.Size = new System.Drawing.Size(73, 20);
            this.configurarToolStripMenuItem.Text = "Configurar";
            // 
            // datosAdicionalesToolStripMenuItem
            // 
            this.datosAdicionalesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.observacionesToolStripMenuItem});
            this.datosAdicionalesToolStripMenuItem.Name = "datosAdicionalesToolStripMenuItem";
            this.datosAdicionalesToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.datosAdicionalesToolStripMenuItem.Text = "Datos Adicionales";
            // 
            // observacionesToolStripMenuItem
            // 
            this.observacionesToolStripMenuItem.Name = "observacionesToolStripMenuItem";
            this.observacionesToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.observacionesToolStripMenuItem.Text = "Observaciones";
            this.observacionesToolStripMenuItem.Click += new System.EventHandler(this.observacionesToolStripMenuItem_Click);
            // 
            // comportamientoTecladoToolStripMenuItem
            // 
            this.comportamientoTecladoToolStripMenuItem.Name = "comportamientoTecladoToolStripMenuItem";
            this.comportamientoTecladoToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.comportamientoTecladoToolStripMenuItem.Text = "Comportamiento del Teclado";
            this.comportamientoTecladoToolStripMenuItem.Click += new System.EventHandler(this.comportamientoTecladoToolStripMenuItem_Click);
            // 
            // comportamientoCódigoDeBarrasToolStripMenuItem
            // 
            this.comportamientoCódigoDeBarrasToolStripMenuItem.Name = "comportamientoCódigoDeBarrasToolStripMenuItem";
            this.comportamientoCódigoDeBarrasToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.comportamientoCódigoDeBarrasToolStripMenuItem.Text = "Comportamiento Código de Barras";
            this.comportamientoCódigoDeBarrasToolStripMenuItem.Click += new System.EventHandler(this.comportamientoCódigoDeBarrasToolStripMenuItem_Click);
            // 
            // comportamientoRemitoConfirmacionesToolStripMenuItem
            // 
            this.comportamientoRemitoConfirmacionesToolStripMenuItem.Name = "comportamientoRemitoConfirmacionesToolStripMenuItem";
            this.comportamientoRemitoConfirmacionesToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.comportamientoRemitoConfirmacionesToolStripMenuItem.Text = "Comportamiento Confirmaciones";
            this.comportamientoRemitoConfirmacionesToolStripMenuItem.Click += new System.EventHandler(this.ComportamientoRemitoConfirmacionesToolStripMenuItem_Click);
            // 
            // impresiónDeDatosAdicionalesToolStripMenuItem
            // 
            this.impresiónDeDatosAdicionalesToolStripMenuItem.Name = "impresiónDeDatosAdicionalesToolStripMenuItem";
            this.impresiónDeDatosAdicionalesToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.impresiónDeDatosAdicionalesToolStripMenuItem.Text = "Impresión de Datos Adicionales";
            this.impresiónDeDatosAdicionalesToolStripMenuItem.Click += new System.EventHandler(this.impresiónDeDatosAdicionalesToolStripMenuItem_Click);
            // 
            // btnGrabarDocumento
            // 
            this.btnGrabarDocumento.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnGrabarDocumento.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnGrabarDocumento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGrabarDocumento.Image = global::DeltaGestion.Properties.Resources.nueva_factura32x32;
            this.btnGrabarDocumento.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGrabarDocumento.Location = new System.Drawing.Point(520, 592);
            this.btnGrabarDocumento.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnGrabarDocumento.Name = "btnGrabarDocumento";
            this.btnGrabarDocumento.Size = new System.Drawing.Size(201, 42);
            this.btnGrabarDocumento.TabIndex = 53;
            this.btnGrabarDocumento.Text = "&Emitir";
            this.btnGrabarDocumento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGrabarDocumento.UseVisualStyleBackColor = true;
            this.btnGrabarDocumento.Click += new System.EventHandler(this.btnGrabarDocumento_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Image = global::DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new System.Drawing.Point(0, 592);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(213, 42);
            this.btnCancelar.TabIndex = 49;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmNuevoRemito
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 636);
            this.Controls.Add(this.btnPuntoVenta);
            this.Controls.Add(this.gbxPuntoVenta);
            this.Controls.Add(this.btnGrabarDocumento);
            this.Controls.Add(this.gbxDetalles);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.gbxCliente);
            this.Controls.Add(this.gbxTotales);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNuevoRemito";
            this.Text = "Remito";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNuevoRemito_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ParametrosEmpresa_FormClosed);
            this.Load += new System.EventHandler(this.frmNuevoRemito_Load);
            this.Shown += new System.EventHandler(this.frmNuevoRemito_Shown);
            this.gbxDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumento)).EndInit();
            this.gbxCliente.ResumeLayout(false);
            this.gbxCliente.PerformLayout();
            this.gbxTotales.ResumeLayout(false);
            this.gbxTotales.PerformLayout();
            this.gbxPuntoVenta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPuntoVenta)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxDetalles;
        private System.Windows.Forms.GroupBox gbxCliente;
        public DeltaGestion.TextBoxEx txtDomicilio;
        public DeltaGestion.TextBoxEx txtCodCliente;
        public DeltaGestion.TextBoxEx txtCUIT;
        public DeltaGestion.TextBoxEx txtRSocial;
        public DeltaGestion.TextBoxEx txtCodProv;
        public DeltaGestion.TextBoxEx txtCodPost;
        public DeltaGestion.TextBoxEx txtCodPais;
        public DeltaGestion.ComboBoxEx cmbProvincia;
        public DeltaGestion.ComboBoxEx cmbLocalidad;
        public DeltaGestion.ComboBoxEx cmbCondicionVenta;
        public DeltaGestion.ComboBoxEx cmbCondicionFiscal;
        private System.Windows.Forms.GroupBox gbxTotales;
        public DeltaGestion.ComboBoxEx cmbPais;
        private GroupBox gbxPuntoVenta;
        public TextBoxEx txtTotalUnidades;
        public TextBoxEx txtTotalPeso;
        public ComboBoxEx cmbTransporte;
        public TextBoxEx txtTotalItems;
        private CheckBoxEx chkA4Completa;
    }
}
