namespace DeltaGestion.GUI
{
    partial class frmNuevoPedido
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creación de componentes del formulario
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNuevoPedido));
            gbxDetalles = new System.Windows.Forms.GroupBox();
            lblTotalUnidades = new System.Windows.Forms.Label();
            chkA4Completa = new System.Windows.Forms.CheckBox();
            dgvDocumento = new System.Windows.Forms.DataGridView();
            gbxCliente = new System.Windows.Forms.GroupBox();
            label17 = new System.Windows.Forms.Label();
            txtDomicilio = new TextBoxEx();
            label3 = new System.Windows.Forms.Label();
            txtCodCliente = new TextBoxEx();
            txtCUIT = new TextBoxEx();
            txtRSocial = new TextBoxEx();
            txtCodPais = new TextBoxEx();
            label8 = new System.Windows.Forms.Label();
            cmbPais = new ComboBoxEx();
            txtCodProv = new TextBoxEx();
            label7 = new System.Windows.Forms.Label();
            cmbProvincia = new ComboBoxEx();
            txtCodPost = new TextBoxEx();
            label6 = new System.Windows.Forms.Label();
            cmbLocalidad = new ComboBoxEx();
            label5 = new System.Windows.Forms.Label();
            cmbCondicionVenta = new ComboBoxEx();
            label4 = new System.Windows.Forms.Label();
            cmbCondicionFiscal = new ComboBoxEx();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            gbxTotales = new System.Windows.Forms.GroupBox();
            label16 = new System.Windows.Forms.Label();
            cmbListaPrecio = new ComboBoxEx();
            label15 = new System.Windows.Forms.Label();
            txtGravado = new TextBoxEx();
            label14 = new System.Windows.Forms.Label();
            txtNoGravado = new TextBoxEx();
            txtPercepciones = new TextBoxEx();
            label13 = new System.Windows.Forms.Label();
            txtTotal = new TextBoxEx();
            label12 = new System.Windows.Forms.Label();
            txtIVA = new TextBoxEx();
            lblDescuento = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            txtSubtotal = new TextBoxEx();
            lblPercepciones = new System.Windows.Forms.Label();
            txtDescuento = new TextBoxEx();
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            menuBuscarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            buscarPresupuestoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            configurarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            datosAdicionalesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            observacionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            referenciaPreimpresoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            comportamientoTecladoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            comportamientoCódigoDeBarrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            comportamientoPresupuestoConfirmacionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            comportamientoFacturaConfirmacionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            impresiónDeDatosAdicionalesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            chkPreciosIVAIncluido = new System.Windows.Forms.CheckBox();
            cmbEntregaRetira = new ComboBoxEx();
            btnGenerarPedido = new ButtonEx();
            btnDescuento = new ButtonEx();
            btnCancelar = new ButtonEx();
            gbxDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvDocumento).BeginInit();
            gbxCliente.SuspendLayout();
            gbxTotales.SuspendLayout();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // gbxDetalles
            // 
            gbxDetalles.Controls.Add(lblTotalUnidades);
            gbxDetalles.Controls.Add(chkA4Completa);
            gbxDetalles.Controls.Add(dgvDocumento);
            gbxDetalles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            gbxDetalles.Location = new System.Drawing.Point(436, 41);
            gbxDetalles.Name = "gbxDetalles";
            gbxDetalles.Size = new System.Drawing.Size(867, 646);
            gbxDetalles.TabIndex = 0;
            gbxDetalles.TabStop = false;
            gbxDetalles.Text = "&Detalles del Pedido";
            // 
            // lblTotalUnidades
            // 
            lblTotalUnidades.Location = new System.Drawing.Point(657, 616);
            lblTotalUnidades.Name = "lblTotalUnidades";
            lblTotalUnidades.Size = new System.Drawing.Size(81, 21);
            lblTotalUnidades.TabIndex = 3;
            lblTotalUnidades.Text = "0,00";
            lblTotalUnidades.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblTotalUnidades.Visible = false;
            // 
            // chkA4Completa
            // 
            chkA4Completa.BackColor = System.Drawing.Color.White;
            chkA4Completa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkA4Completa.Location = new System.Drawing.Point(16, 605);
            chkA4Completa.Margin = new System.Windows.Forms.Padding(0);
            chkA4Completa.Name = "chkA4Completa";
            chkA4Completa.Size = new System.Drawing.Size(256, 17);
            chkA4Completa.TabIndex = 5;
            chkA4Completa.TabStop = false;
            chkA4Completa.Text = "TO_DO: ¿qué es esto?";
            chkA4Completa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkA4Completa.UseVisualStyleBackColor = true;
            // 
            // dgvDocumento
            // 
            dgvDocumento.AllowUserToAddRows = false;
            dgvDocumento.AllowUserToDeleteRows = false;
            dgvDocumento.AllowUserToResizeColumns = false;
            dgvDocumento.AllowUserToResizeRows = false;
            dgvDocumento.BackgroundColor = System.Drawing.Color.White;
            dgvDocumento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDocumento.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            dgvDocumento.Location = new System.Drawing.Point(16, 19);
            dgvDocumento.MultiSelect = false;
            dgvDocumento.Name = "dgvDocumento";
            dgvDocumento.RowHeadersVisible = false;
            dgvDocumento.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            dgvDocumento.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dgvDocumento.Size = new System.Drawing.Size(839, 562);
            dgvDocumento.TabIndex = 0;
            dgvDocumento.CellDoubleClick += dgDocumento_CellDoubleClick;
            dgvDocumento.CellEnter += dgDocumento_CellEnter;
            dgvDocumento.CellFormatting += dgDocumento_CellFormatting;
            dgvDocumento.CellValueChanged += dgDocumento_CellValueChanged;
            dgvDocumento.DataError += dgvDocumento_DataError;
            dgvDocumento.EditingControlShowing += dgDocumento_EditingControlShowing;
            dgvDocumento.RowsRemoved += dgDocumento_RowsRemoved;
            dgvDocumento.Leave += dgvDocumento_Leave;
            dgvDocumento.MouseClick += dgDocumento_MouseClick;
            dgvDocumento.MouseDoubleClick += dgDocumento_MouseDoubleClick;
            // 
            // gbxCliente
            // 
            gbxCliente.Controls.Add(label17);
            gbxCliente.Controls.Add(txtDomicilio);
            gbxCliente.Controls.Add(label3);
            gbxCliente.Controls.Add(txtCodCliente);
            gbxCliente.Controls.Add(txtCUIT);
            gbxCliente.Controls.Add(txtRSocial);
            gbxCliente.Controls.Add(txtCodPais);
            gbxCliente.Controls.Add(label8);
            gbxCliente.Controls.Add(cmbPais);
            gbxCliente.Controls.Add(txtCodProv);
            gbxCliente.Controls.Add(label7);
            gbxCliente.Controls.Add(cmbProvincia);
            gbxCliente.Controls.Add(txtCodPost);
            gbxCliente.Controls.Add(label6);
            gbxCliente.Controls.Add(cmbLocalidad);
            gbxCliente.Controls.Add(label5);
            gbxCliente.Controls.Add(cmbCondicionVenta);
            gbxCliente.Controls.Add(label4);
            gbxCliente.Controls.Add(cmbCondicionFiscal);
            gbxCliente.Controls.Add(label2);
            gbxCliente.Controls.Add(label1);
            gbxCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            gbxCliente.Location = new System.Drawing.Point(9, 41);
            gbxCliente.Name = "gbxCliente";
            gbxCliente.Size = new System.Drawing.Size(426, 452);
            gbxCliente.TabIndex = 1;
            gbxCliente.TabStop = false;
            gbxCliente.Text = "&Cliente";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label17.Location = new System.Drawing.Point(19, 120);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(51, 13);
            label17.TabIndex = 23;
            label17.Text = "&Domicilio";
            // 
            // txtDomicilio
            // 
            txtDomicilio.Location = new System.Drawing.Point(71, 116);
            txtDomicilio.Name = "txtDomicilio";
            txtDomicilio.Size = new System.Drawing.Size(333, 21);
            txtDomicilio.TabIndex = 24;
            txtDomicilio.Tag = "";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.Location = new System.Drawing.Point(147, 44);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(22, 13);
            label3.TabIndex = 25;
            label3.Text = "C&UI";
            // 
            // txtCodCliente
            // 
            txtCodCliente.Location = new System.Drawing.Point(108, 16);
            txtCodCliente.Multiline = true;
            txtCodCliente.Name = "txtCodCliente";
            txtCodCliente.Size = new System.Drawing.Size(93, 21);
            txtCodCliente.TabIndex = 0;
            txtCodCliente.Tag = "";
            txtCodCliente.DoubleClick += txtCodCliente_DoubleClick;
            txtCodCliente.KeyPress += txtCodCliente_KeyPress;
            txtCodCliente.Leave += txtCodCliente_Leave;
            // 
            // txtCUIT
            // 
            txtCUIT.IsNumeric = false;
            txtCUIT.LastControlForm = false;
            txtCUIT.Location = new System.Drawing.Point(180, 40);
            txtCUIT.Multiline = true;
            txtCUIT.Name = "txtCUIT";
            txtCUIT.Size = new System.Drawing.Size(224, 21);
            txtCUIT.TabIndex = 1;
            txtCUIT.Tag = "";
            txtCUIT.TextChanged += txtCUIT_TextChanged;
            txtCUIT.DoubleClick += txtCUIT_DoubleClick;
            txtCUIT.KeyPress += txtCUIT_KeyPress;
            txtCUIT.Leave += txtCUIT_Leave;
            // 
            // txtRSocial
            // 
            txtRSocial.LastControlForm = false;
            txtRSocial.Location = new System.Drawing.Point(71, 65);
            txtRSocial.Name = "txtRSocial";
            txtRSocial.Size = new System.Drawing.Size(333, 21);
            txtRSocial.TabIndex = 2;
            txtRSocial.Tag = "";
            txtRSocial.KeyPress += txtRSocial_KeyPress;
            // 
            // txtCodPais
            // 
            txtCodPais.LastControlForm = false;
            txtCodPais.Location = new System.Drawing.Point(108, 210);
            txtCodPais.Multiline = true;
            txtCodPais.Name = "txtCodPais";
            txtCodPais.Size = new System.Drawing.Size(26, 21);
            txtCodPais.TabIndex = 19;
            txtCodPais.Tag = "";
            txtCodPais.KeyPress += txtCodPais_KeyPress;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label8.Location = new System.Drawing.Point(21, 214);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(38, 13);
            label8.TabIndex = 15;
            label8.Text = "&País...";
            // 
            // cmbPais
            // 
            cmbPais.CancelKeys = false;
            cmbPais.FormattingEnabled = true;
            cmbPais.LastControlForm = false;
            cmbPais.Location = new System.Drawing.Point(139, 210);
            cmbPais.Name = "cmbPais";
            cmbPais.Size = new System.Drawing.Size(265, 21);
            cmbPais.TabIndex = 20;
            cmbPais.SelectedValueChanged += cmbPais_SelectedValueChanged;
            cmbPais.KeyPress += cmbPais_KeyPress;
            // 
            // txtCodProv
            // 
            txtCodProv.LastControlForm = false;
            txtCodProv.Location = new System.Drawing.Point(108, 235);
            txtCodProv.MaxLength = 2;
            txtCodProv.Multiline = true;
            txtCodProv.Name = "txtCodProv";
            txtCodProv.Size = new System.Drawing.Size(26, 21);
            txtCodProv.TabIndex = 21;
            txtCodProv.Tag = "";
            txtCodProv.KeyPress += txtCodProv_KeyPress;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label7.Location = new System.Drawing.Point(68, 239);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(55, 13);
            label7.TabIndex = 17;
            label7.Text = "P&rovincia...";
            // 
            // cmbProvincia
            // 
            cmbProvincia.CancelKeys = false;
            cmbProvincia.FormattingEnabled = true;
            cmbProvincia.Location = new System.Drawing.Point(139, 235);
            cmbProvincia.Name = "cmbProvincia";
            cmbProvincia.Size = new System.Drawing.Size(265, 21);
            cmbProvincia.TabIndex = 22;
            cmbProvincia.SelectedValueChanged += cmbProvincia_SelectedValueChanged;
            cmbProvincia.KeyPress += cmbProvincia_KeyPress;
            // 
            // txtCodPost
            // 
            txtCodPost.Location = new System.Drawing.Point(137, 185);
            txtCodPost.Multiline = true;
            txtCodPost.Name = "txtCodPost";
            txtCodPost.Size = new System.Drawing.Size(96, 21);
            txtCodPost.TabIndex = 16;
            txtCodPost.Tag = "";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label6.Location = new System.Drawing.Point(70, 189);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(62, 13);
            label6.TabIndex = 13;
            label6.Text = "C&P / Región:";
            // 
            // cmbLocalidad
            // 
            cmbLocalidad.FormattingEnabled = true;
            cmbLocalidad.Location = new System.Drawing.Point(137, 161);
            cmbLocalidad.Name = "cmbLocalidad";
            cmbLocalidad.Size = new System.Drawing.Size(265, 21);
            cmbLocalidad.TabIndex = 15;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label5.Location = new System.Drawing.Point(87, 166);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(47, 13);
            label5.TabIndex = 11;
            label5.Text = "&Ciudad:";
            // 
            // cmbCondicionVenta
            // 
            cmbCondicionVenta.CancelKeys = false;
            cmbCondicionVenta.FormattingEnabled = true;
            cmbCondicionVenta.LastControlForm = false;
            cmbCondicionVenta.Location = new System.Drawing.Point(138, 333);
            cmbCondicionVenta.Name = "cmbCondicionVenta";
            cmbCondicionVenta.Size = new System.Drawing.Size(264, 21);
            cmbCondicionVenta.TabIndex = 29;
            cmbCondicionVenta.KeyPress += cmbCondicionVenta_KeyPress;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label4.Location = new System.Drawing.Point(42, 337);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(92, 13);
            label4.TabIndex = 9;
            label4.Text = "Condición de &Pago:";
            // 
            // cmbCondicionFiscal
            // 
            cmbCondicionFiscal.CancelKeys = false;
            cmbCondicionFiscal.FormattingEnabled = true;
            cmbCondicionFiscal.Location = new System.Drawing.Point(138, 309);
            cmbCondicionFiscal.Name = "cmbCondicionFiscal";
            cmbCondicionFiscal.Size = new System.Drawing.Size(264, 21);
            cmbCondicionFiscal.TabIndex = 28;
            cmbCondicionFiscal.Tag = "";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(69, 44);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(40, 13);
            label2.TabIndex = 2;
            label2.Text = "Co&digo";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(135, 70);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(34, 13);
            label1.TabIndex = 0;
            label1.Text = "&Razón";
            // 
            // gbxTotales
            // 
            gbxTotales.Controls.Add(label16);
            gbxTotales.Controls.Add(cmbListaPrecio);
            gbxTotales.Controls.Add(label15);
            gbxTotales.Controls.Add(txtGravado);
            gbxTotales.Controls.Add(label14);
            gbxTotales.Controls.Add(txtNoGravado);
            gbxTotales.Controls.Add(txtPercepciones);
            gbxTotales.Controls.Add(label13);
            gbxTotales.Controls.Add(txtTotal);
            gbxTotales.Controls.Add(label12);
            gbxTotales.Controls.Add(txtIVA);
            gbxTotales.Controls.Add(lblDescuento);
            gbxTotales.Controls.Add(label10);
            gbxTotales.Controls.Add(txtSubtotal);
            gbxTotales.Controls.Add(lblPercepciones);
            gbxTotales.Controls.Add(txtDescuento);
            gbxTotales.Location = new System.Drawing.Point(9, 506);
            gbxTotales.Name = "gbxTotales";
            gbxTotales.Size = new System.Drawing.Size(426, 181);
            gbxTotales.TabIndex = 2;
            gbxTotales.TabStop = false;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label16.Location = new System.Drawing.Point(107, 21);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(80, 13);
            label16.TabIndex = 26;
            label16.Text = "Lista de Precio";
            // 
            // cmbListaPrecio
            // 
            cmbListaPrecio.CancelKeys = false;
            cmbListaPrecio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmbListaPrecio.FormattingEnabled = true;
            cmbListaPrecio.Location = new System.Drawing.Point(191, 17);
            cmbListaPrecio.Name = "cmbListaPrecio";
            cmbListaPrecio.Size = new System.Drawing.Size(220, 21);
            cmbListaPrecio.TabIndex = 27;
            // 
            // label15
            // 
            label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label15.Location = new System.Drawing.Point(24, 46);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(163, 14);
            label15.TabIndex = 25;
            label15.Text = "Importe Neto No Gravado : ";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtGravado
            // 
            txtGravado.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtGravado.Location = new System.Drawing.Point(191, 42);
            txtGravado.Multiline = true;
            txtGravado.Name = "txtGravado";
            txtGravado.ReadOnly = true;
            txtGravado.SelectTextOnFocus = false;
            txtGravado.Size = new System.Drawing.Size(220, 21);
            txtGravado.TabIndex = 0;
            txtGravado.Tag = "";
            txtGravado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label14.Location = new System.Drawing.Point(27, 70);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(162, 14);
            label14.TabIndex = 24;
            label14.Text = "Importe Neto No Gravado : ";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNoGravado
            // 
            txtNoGravado.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtNoGravado.Location = new System.Drawing.Point(191, 67);
            txtNoGravado.Multiline = true;
            txtNoGravado.Name = "txtNoGravado";
            txtNoGravado.ReadOnly = true;
            txtNoGravado.SelectTextOnFocus = false;
            txtNoGravado.Size = new System.Drawing.Size(220, 21);
            txtNoGravado.TabIndex = 1;
            txtNoGravado.Tag = "";
            txtNoGravado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPercepciones
            // 
            txtPercepciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtPercepciones.Location = new System.Drawing.Point(191, 92);
            txtPercepciones.Multiline = true;
            txtPercepciones.Name = "txtPercepciones";
            txtPercepciones.ReadOnly = true;
            txtPercepciones.SelectTextOnFocus = false;
            txtPercepciones.Size = new System.Drawing.Size(220, 21);
            txtPercepciones.TabIndex = 2;
            txtPercepciones.Tag = "";
            txtPercepciones.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label13.Location = new System.Drawing.Point(115, 128);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(72, 14);
            label13.TabIndex = 21;
            label13.Text = "Importe Total:";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotal
            // 
            txtTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtTotal.Location = new System.Drawing.Point(191, 124);
            txtTotal.Multiline = true;
            txtTotal.Name = "txtTotal";
            txtTotal.ReadOnly = true;
            txtTotal.SelectTextOnFocus = false;
            txtTotal.Size = new System.Drawing.Size(220, 21);
            txtTotal.TabIndex = 3;
            txtTotal.Tag = "";
            txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTotal.KeyDown += KeyDown_Cancelar_Teclas;
            // 
            // label12
            // 
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label12.Location = new System.Drawing.Point(87, 154);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(95, 14);
            label12.TabIndex = 19;
            label12.Text = "Importe IVA Total:";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtIVA
            // 
            txtIVA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtIVA.Location = new System.Drawing.Point(191, 150);
            txtIVA.Multiline = true;
            txtIVA.Name = "txtIVA";
            txtIVA.ReadOnly = true;
            txtIVA.SelectTextOnFocus = false;
            txtIVA.Size = new System.Drawing.Size(220, 21);
            txtIVA.TabIndex = 4;
            txtIVA.Tag = "";
            txtIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDescuento
            // 
            lblDescuento.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblDescuento.Location = new System.Drawing.Point(124, 102);
            lblDescuento.Name = "lblDescuento";
            lblDescuento.Size = new System.Drawing.Size(62, 14);
            lblDescuento.TabIndex = 22;
            lblDescuento.Text = "Descuento";
            lblDescuento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label10.Location = new System.Drawing.Point(24, 24);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(151, 14);
            label10.TabIndex = 18;
            label10.Text = " Importe Neto Gravado : ";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSubtotal
            // 
            txtSubtotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtSubtotal.Location = new System.Drawing.Point(191, 20);
            txtSubtotal.Multiline = true;
            txtSubtotal.Name = "txtSubtotal";
            txtSubtotal.ReadOnly = true;
            txtSubtotal.SelectTextOnFocus = false;
            txtSubtotal.Size = new System.Drawing.Size(220, 21);
            txtSubtotal.TabIndex = 5;
            txtSubtotal.Tag = "";
            txtSubtotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPercepciones
            // 
            lblPercepciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblPercepciones.Location = new System.Drawing.Point(81, 96);
            lblPercepciones.Name = "lblPercepciones";
            lblPercepciones.Size = new System.Drawing.Size(103, 14);
            lblPercepciones.TabIndex = 20;
            lblPercepciones.Text = "Importe Percepc.:";
            lblPercepciones.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDescuento
            // 
            txtDescuento.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtDescuento.Location = new System.Drawing.Point(191, 98);
            txtDescuento.Multiline = true;
            txtDescuento.Name = "txtDescuento";
            txtDescuento.ReadOnly = true;
            txtDescuento.SelectTextOnFocus = false;
            txtDescuento.Size = new System.Drawing.Size(220, 21);
            txtDescuento.TabIndex = 6;
            txtDescuento.Tag = "";
            txtDescuento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // menuStrip1
            // 
            menuStrip1.AllowMerge = false;
            menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            menuStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuBuscarToolStripMenuItem, configurarToolStripMenuItem });
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(1310, 24);
            menuStrip1.TabIndex = 3;
            menuStrip1.Text = "menuStrip1";
            // 
            // menuBuscarToolStripMenuItem
            // 
            menuBuscarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { buscarPresupuestoToolStripMenuItem });
            menuBuscarToolStripMenuItem.Name = "menuBuscarToolStripMenuItem";
            menuBuscarToolStripMenuItem.Size = new System.Drawing.Size(221, 20);
            menuBuscarToolStripMenuItem.Text = "Presupuesto: Cargar datos desde...";
            // 
            // buscarPresupuestoToolStripMenuItem
            // 
            buscarPresupuestoToolStripMenuItem.Name = "buscarPresupuestoToolStripMenuItem";
            buscarPresupuestoToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            buscarPresupuestoToolStripMenuItem.Text = "&Buscar (F12)";
            buscarPresupuestoToolStripMenuItem.Click += buscarPresupuestoToolStripMenuItem_Click;
            // 
            // configurarToolStripMenuItem
            // 
            configurarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { datosAdicionalesToolStripMenuItem, comportamientoTecladoToolStripMenuItem, comportamientoCódigoDeBarrasToolStripMenuItem, comportamientoPresupuestoConfirmacionesToolStripMenuItem, comportamientoFacturaConfirmacionesToolStripMenuItem, impresiónDeDatosAdicionalesToolStripMenuItem });
            configurarToolStripMenuItem.Name = "configurarToolStripMenuItem";
            configurarToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            configurarToolStripMenuItem.Text = "Configurar";
            // 
            // datosAdicionalesToolStripMenuItem
            // 
            datosAdicionalesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { observacionesToolStripMenuItem, referenciaPreimpresoToolStripMenuItem });
            datosAdicionalesToolStripMenuItem.Name = "datosAdicionalesToolStripMenuItem";
            datosAdicionalesToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            datosAdicionalesToolStripMenuItem.Text = "Datos adicionales...";
            // 
            // observacionesToolStripMenuItem
            // 
            observacionesToolStripMenuItem.Name = "observacionesToolStripMenuItem";
            observacionesToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            observacionesToolStripMenuItem.Text = "Observaciones";
            observacionesToolStripMenuItem.Click += observacionesToolStripMenuItem_Click;
            // 
            // referenciaPreimpresoToolStripMenuItem
            // 
            referenciaPreimpresoToolStripMenuItem.Name = "referenciaPreimpresoToolStripMenuItem";
            referenciaPreimpresoToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            referenciaPreimpresoToolStripMenuItem.Text = "Ref. preimpreso/Orden de Comp.";
            referenciaPreimpresoToolStripMenuItem.Click += referenciaPreimpresoToolStripMenuItem_Click;
            // 
            // comportamientoTecladoToolStripMenuItem
            // 
            comportamientoTecladoToolStripMenuItem.Name = "comportamientoTecladoToolStripMenuItem";
            comportamientoTecladoToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            comportamientoTecladoToolStripMenuItem.Text = "Comportamiento de &teclado";
            comportamientoTecladoToolStripMenuItem.Click += comportamientoTecladoToolStripMenuItem_Click;
            // 
            // comportamientoCódigoDeBarrasToolStripMenuItem
            // 
            comportamientoCódigoDeBarrasToolStripMenuItem.Name = "comportamientoCódigoDeBarrasToolStripMenuItem";
            comportamientoCódigoDeBarrasToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            comportamientoCódigoDeBarrasToolStripMenuItem.Text = "Comp&ortamiento de código de barras";
            comportamientoCódigoDeBarrasToolStripMenuItem.Click += comportamientoCódigoDeBarrasToolStripMenuItem_Click;
            // 
            // comportamientoPresupuestoConfirmacionesToolStripMenuItem
            // 
            comportamientoPresupuestoConfirmacionesToolStripMenuItem.Name = "comportamientoPresupuestoConfirmacionesToolStripMenuItem";
            comportamientoPresupuestoConfirmacionesToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            comportamientoPresupuestoConfirmacionesToolStripMenuItem.Text = "Comportamiento de &presupuesto";
            comportamientoPresupuestoConfirmacionesToolStripMenuItem.Visible = false;
            comportamientoPresupuestoConfirmacionesToolStripMenuItem.Click += comportamientoPresupuestoConfirmacionesToolStripMenuItem_Click;
            // 
            // comportamientoFacturaConfirmacionesToolStripMenuItem
            // 
            comportamientoFacturaConfirmacionesToolStripMenuItem.Name = "comportamientoFacturaConfirmacionesToolStripMenuItem";
            comportamientoFacturaConfirmacionesToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            comportamientoFacturaConfirmacionesToolStripMenuItem.Text = "Comportamiento de &factura";
            comportamientoFacturaConfirmacionesToolStripMenuItem.Visible = false;
            comportamientoFacturaConfirmacionesToolStripMenuItem.Click += comportamientoFacturaConfirmacionesToolStripMenuItem_Click;
            // 
            // impresiónDeDatosAdicionalesToolStripMenuItem
            // 
            impresiónDeDatosAdicionalesToolStripMenuItem.Name = "impresiónDeDatosAdicionalesToolStripMenuItem";
            impresiónDeDatosAdicionalesToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            impresiónDeDatosAdicionalesToolStripMenuItem.Text = "Impresión adicional...";
            impresiónDeDatosAdicionalesToolStripMenuItem.Click += impresiónDeDatosAdicionalesToolStripMenuItem_Click;
            // 
            // chkPreciosIVAIncluido
            // 
            chkPreciosIVAIncluido.BackColor = System.Drawing.SystemColors.Control;
            chkPreciosIVAIncluido.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkPreciosIVAIncluido.Location = new System.Drawing.Point(44, 503);
            chkPreciosIVAIncluido.Margin = new System.Windows.Forms.Padding(0);
            chkPreciosIVAIncluido.Name = "chkPreciosIVAIncluido";
            chkPreciosIVAIncluido.Size = new System.Drawing.Size(206, 17);
            chkPreciosIVAIncluido.TabIndex = 5;
            chkPreciosIVAIncluido.TabStop = false;
            chkPreciosIVAIncluido.Text = "Precios Incluyen IVA (F & C)";
            chkPreciosIVAIncluido.UseVisualStyleBackColor = true;
            // 
            // cmbEntregaRetira
            // 
            cmbEntregaRetira.BackColor = System.Drawing.SystemColors.Control;
            cmbEntregaRetira.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbEntregaRetira.FormattingEnabled = true;
            cmbEntregaRetira.Location = new System.Drawing.Point(661, 19);
            cmbEntregaRetira.Name = "cmbEntregaRetira";
            cmbEntregaRetira.Size = new System.Drawing.Size(634, 21);
            cmbEntregaRetira.TabIndex = 6;
            // 
            // btnGenerarPedido
            // 
            btnGenerarPedido.BackColor = System.Drawing.SystemColors.ButtonFace;
            btnGenerarPedido.DialogResult = System.Windows.Forms.DialogResult.None;
            btnGenerarPedido.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnGenerarPedido.Image = DeltaGestion.Properties.Resources.nueva_factura32x32;
            btnGenerarPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnGenerarPedido.Location = new System.Drawing.Point(526, 694);
            btnGenerarPedido.Name = "btnGenerarPedido";
            btnGenerarPedido.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            btnGenerarPedido.Size = new System.Drawing.Size(252, 38);
            btnGenerarPedido.TabIndex = 0;
            btnGenerarPedido.Text = "&Generar Presupuesto";
            btnGenerarPedido.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnGenerarPedido.UseVisualStyleBackColor = true;
            btnGenerarPedido.Click += btnGenerarPedido_Click;
            // 
            // btnDescuento
            // 
            btnDescuento.BackColor = System.Drawing.SystemColors.ButtonFace;
            btnDescuento.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnDescuento.Image = DeltaGestion.Properties.Resources.descuento32x32;
            btnDescuento.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnDescuento.Location = new System.Drawing.Point(269, 694);
            btnDescuento.Name = "btnDescuento";
            btnDescuento.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            btnDescuento.Size = new System.Drawing.Size(166, 38);
            btnDescuento.TabIndex = 4;
            btnDescuento.Text = "Descuento";
            btnDescuento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnDescuento.UseVisualStyleBackColor = true;
            btnDescuento.Click += btnDescuento_Click;
            // 
            // btnCancelar
            // 
            btnCancelar.BackColor = System.Drawing.SystemColors.ButtonFace;
            btnCancelar.DialogResult = System.Windows.Forms.DialogResult.None;
            btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnCancelar.Image = DeltaGestion.Properties.Resources.cancelar32x32_2;
            btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnCancelar.Location = new System.Drawing.Point(99, 694);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            btnCancelar.Size = new System.Drawing.Size(162, 38);
            btnCancelar.TabIndex = 3;
            btnCancelar.Text = "&Cancelar";
            btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += btnCancelar_Click;
            // 
            // frmNuevoPedido
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1310, 745);
            Controls.Add(cmbEntregaRetira);
            Controls.Add(chkPreciosIVAIncluido);
            Controls.Add(btnGenerarPedido);
            Controls.Add(btnDescuento);
            Controls.Add(gbxDetalles);
            Controls.Add(btnCancelar);
            Controls.Add(gbxCliente);
            Controls.Add(gbxTotales);
            Controls.Add(menuStrip1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = menuStrip1;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmNuevoPedido";
            Text = "Presupuesto";
            FormClosing += frmNuevoPedido_FormClosing;
            FormClosed += ParametrosEmpresa_FormClosed;
            Load += frmNuevoPedido_Load;
            Shown += frmNuevoPedido_Shown;
            gbxDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvDocumento).EndInit();
            gbxCliente.ResumeLayout(false);
            gbxCliente.PerformLayout();
            gbxTotales.ResumeLayout(false);
            gbxTotales.PerformLayout();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbxDetalles;
        private System.Windows.Forms.DataGridView dgvDocumento;
        private System.Windows.Forms.GroupBox gbxCliente;
        private System.Windows.Forms.GroupBox gbxTotales;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuBuscarToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkPreciosIVAIncluido;
        private System.Windows.Forms.ToolStripMenuItem buscarPresupuestoToolStripMenuItem;
        private ComboBoxEx cmbCondicionVenta;
        private ComboBoxEx cmbCondicionFiscal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtCodCliente;
        private TextBoxEx txtRSocial;
        private TextBoxEx txtCodPost;
        private System.Windows.Forms.Label label6;
        private ComboBoxEx cmbLocalidad;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtCodPais;
        private System.Windows.Forms.Label label8;
        private ComboBoxEx cmbPais;
        private TextBoxEx txtCodProv;
        private System.Windows.Forms.Label label7;
        private ComboBoxEx cmbProvincia;
        private System.Windows.Forms.Label label16;
        private ComboBoxEx cmbListaPrecio;
        private System.Windows.Forms.Label label15;
        private TextBoxEx txtGravado;
        private System.Windows.Forms.Label label14;
        private TextBoxEx txtNoGravado;
        private TextBoxEx txtPercepciones;
        private System.Windows.Forms.Label label13;
        private TextBoxEx txtTotal;
        private System.Windows.Forms.Label label12;
        private TextBoxEx txtIVA;
        private System.Windows.Forms.Label lblDescuento;
        private System.Windows.Forms.Label label10;
        private TextBoxEx txtSubtotal;
        private System.Windows.Forms.Label lblPercepciones;
        private TextBoxEx txtDescuento;
        private System.Windows.Forms.ToolStripMenuItem configurarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem datosAdicionalesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem observacionesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem referenciaPreimpresoToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkA4Completa;
        private System.Windows.Forms.Label label17;
        private TextBoxEx txtDomicilio;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem comportamientoTecladoToolStripMenuItem;
        private TextBoxEx txtCUIT;
        private System.Windows.Forms.ToolStripMenuItem impresiónDeDatosAdicionalesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comportamientoCódigoDeBarrasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comportamientoPresupuestoConfirmacionesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comportamientoFacturaConfirmacionesToolStripMenuItem;
        private System.Windows.Forms.Label lblTotalUnidades;
        private ComboBoxEx cmbEntregaRetira;
    }
}
