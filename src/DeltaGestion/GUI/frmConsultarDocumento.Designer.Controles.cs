namespace DeltaGestion.GUI
{
    partial class frmConsultarDocumento
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConsultarDocumento));
            this.gbxDetalles = new System.Windows.Forms.GroupBox();
            this.lblTotalUnidades = new System.Windows.Forms.Label();
            this.dgvDocumento = new System.Windows.Forms.DataGridView();
            this.gbxCliente = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCodPost = new DeltaGestion.TextBoxEx();
            this.txtDomicilio = new DeltaGestion.TextBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCodCliente = new DeltaGestion.TextBoxEx();
            this.txtCUIT = new DeltaGestion.TextBoxEx();
            this.txtRSocial = new DeltaGestion.TextBoxEx();
            this.txtCodPais = new DeltaGestion.TextBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbPais = new DeltaGestion.ComboBoxEx();
            this.txtCodProv = new DeltaGestion.TextBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbProvincia = new DeltaGestion.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbLocalidad = new DeltaGestion.ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbCondicionVenta = new DeltaGestion.ComboBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbCondicionFiscal = new DeltaGestion.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxTotales = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtPuntoVenta = new DeltaGestion.TextBoxEx();
            this.txtGravado = new DeltaGestion.TextBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.txtNoGravado = new DeltaGestion.TextBoxEx();
            this.txtPercepciones = new DeltaGestion.TextBoxEx();
            this.label13 = new System.Windows.Forms.Label();
            this.txtTotal = new DeltaGestion.TextBoxEx();
            this.label12 = new System.Windows.Forms.Label();
            this.txtIVA = new DeltaGestion.TextBoxEx();
            this.lblDescuento = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtSubtotal = new DeltaGestion.TextBoxEx();
            this.lblPercepciones = new System.Windows.Forms.Label();
            this.txtDescuento = new DeltaGestion.TextBoxEx();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.imputacionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultarImputacionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cBUInformadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editarPresupuestoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otrasOpcionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clonarFacturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertirEnServicioRecurrenteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAccionDocumento = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnEmail = new System.Windows.Forms.Button();
            this.btnFormato = new System.Windows.Forms.Button();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.gbxDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumento)).BeginInit();
            this.gbxCliente.SuspendLayout();
            this.gbxTotales.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxDetalles
            // 
            this.gbxDetalles.Controls.Add(this.lblTotalUnidades);
            this.gbxDetalles.Controls.Add(this.dgvDocumento);
            resources.ApplyResources(this.gbxDetalles, "gbxDetalles");
            this.gbxDetalles.Name = "gbxDetalles";
            this.gbxDetalles.TabStop = false;
            // 
            // lblTotalUnidades
            // 
            resources.ApplyResources(this.lblTotalUnidades, "lblTotalUnidades");
            this.lblTotalUnidades.Name = "lblTotalUnidades";
            // 
            // dgvDocumento
            // 
            this.dgvDocumento.AllowUserToAddRows = false;
            this.dgvDocumento.AllowUserToDeleteRows = false;
            this.dgvDocumento.AllowUserToResizeColumns = false;
            this.dgvDocumento.AllowUserToResizeRows = false;
            this.dgvDocumento.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Verdana", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDocumento.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvDocumento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocumento.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            resources.ApplyResources(this.dgvDocumento, "dgvDocumento");
            this.dgvDocumento.MultiSelect = false;
            this.dgvDocumento.Name = "dgvDocumento";
            this.dgvDocumento.ReadOnly = true;
            this.dgvDocumento.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dgvDocumento.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocumento.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgDocumento_CellFormatting);
            this.dgvDocumento.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDocumento_DataError);
            this.dgvDocumento.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgDocumento_MouseClick);
            // 
            // gbxCliente
            // 
            this.gbxCliente.Controls.Add(this.label9);
            this.gbxCliente.Controls.Add(this.txtCodPost);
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
            this.gbxCliente.Controls.Add(this.label6);
            this.gbxCliente.Controls.Add(this.cmbLocalidad);
            this.gbxCliente.Controls.Add(this.label5);
            this.gbxCliente.Controls.Add(this.cmbCondicionVenta);
            this.gbxCliente.Controls.Add(this.label4);
            this.gbxCliente.Controls.Add(this.cmbCondicionFiscal);
            this.gbxCliente.Controls.Add(this.label2);
            this.gbxCliente.Controls.Add(this.label1);
            resources.ApplyResources(this.gbxCliente, "gbxCliente");
            this.gbxCliente.Name = "gbxCliente";
            this.gbxCliente.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtCodPost
            // 
            resources.ApplyResources(this.txtCodPost, "txtCodPost");
            this.txtCodPost.Name = "txtCodPost";
            this.txtCodPost.ReadOnly = true;
            this.txtCodPost.Tag = "";
            // 
            // txtDomicilio
            // 
            resources.ApplyResources(this.txtDomicilio, "txtDomicilio");
            this.txtDomicilio.Name = "txtDomicilio";
            this.txtDomicilio.ReadOnly = true;
            this.txtDomicilio.Tag = "";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtCodCliente
            // 
            resources.ApplyResources(this.txtCodCliente, "txtCodCliente");
            this.txtCodCliente.Name = "txtCodCliente";
            this.txtCodCliente.ReadOnly = true;
            this.txtCodCliente.Tag = "";
            // 
            // txtCUIT
            // 
            this.txtCUIT.IsNumeric = false;
            resources.ApplyResources(this.txtCUIT, "txtCUIT");
            this.txtCUIT.Name = "txtCUIT";
            this.txtCUIT.ReadOnly = true;
            this.txtCUIT.Tag = "";
            // 
            // txtRSocial
            // 
            resources.ApplyResources(this.txtRSocial, "txtRSocial");
            this.txtRSocial.Name = "txtRSocial";
            this.txtRSocial.ReadOnly = true;
            this.txtRSocial.Tag = "";
            // 
            // txtCodPais
            // 
            this.txtCodPais.LastControlForm = true;
            resources.ApplyResources(this.txtCodPais, "txtCodPais");
            this.txtCodPais.Name = "txtCodPais";
            this.txtCodPais.ReadOnly = true;
            this.txtCodPais.Tag = "";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cmbPais
            // 
            this.cmbPais.BackColor = System.Drawing.SystemColors.Control;
            this.cmbPais.CancelKeys = false;
            this.cmbPais.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbPais.FormattingEnabled = true;
            this.cmbPais.LastControlForm = false;
            resources.ApplyResources(this.cmbPais, "cmbPais");
            this.cmbPais.Name = "cmbPais";
            // 
            // txtCodProv
            // 
            this.txtCodProv.LastControlForm = false;
            resources.ApplyResources(this.txtCodProv, "txtCodProv");
            this.txtCodProv.Name = "txtCodProv";
            this.txtCodProv.ReadOnly = true;
            this.txtCodProv.Tag = "";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cmbProvincia
            // 
            this.cmbProvincia.BackColor = System.Drawing.SystemColors.Control;
            this.cmbProvincia.CancelKeys = false;
            this.cmbProvincia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbProvincia.FormattingEnabled = true;
            resources.ApplyResources(this.cmbProvincia, "cmbProvincia");
            this.cmbProvincia.Name = "cmbProvincia";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cmbLocalidad
            // 
            this.cmbLocalidad.BackColor = System.Drawing.SystemColors.Control;
            this.cmbLocalidad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbLocalidad.FormattingEnabled = true;
            resources.ApplyResources(this.cmbLocalidad, "cmbLocalidad");
            this.cmbLocalidad.Name = "cmbLocalidad";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cmbCondicionVenta
            // 
            this.cmbCondicionVenta.BackColor = System.Drawing.SystemColors.Control;
            this.cmbCondicionVenta.CancelKeys = false;
            this.cmbCondicionVenta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbCondicionVenta.FormattingEnabled = true;
            this.cmbCondicionVenta.LastControlForm = false;
            resources.ApplyResources(this.cmbCondicionVenta, "cmbCondicionVenta");
            this.cmbCondicionVenta.Name = "cmbCondicionVenta";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cmbCondicionFiscal
            // 
            this.cmbCondicionFiscal.BackColor = System.Drawing.SystemColors.Control;
            this.cmbCondicionFiscal.CancelKeys = false;
            this.cmbCondicionFiscal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbCondicionFiscal.FormattingEnabled = true;
            resources.ApplyResources(this.cmbCondicionFiscal, "cmbCondicionFiscal");
            this.cmbCondicionFiscal.Name = "cmbCondicionFiscal";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gbxTotales
            // 
            this.gbxTotales.Controls.Add(this.label16);
            this.gbxTotales.Controls.Add(this.label15);
            this.gbxTotales.Controls.Add(this.txtPuntoVenta);
            this.gbxTotales.Controls.Add(this.txtGravado);
            this.gbxTotales.Controls.Add(this.label14);
            this.gbxTotales.Controls.Add(this.txtNoGravado);
            this.gbxTotales.Controls.Add(this.txtPercepciones);
            this.gbxTotales.Controls.Add(this.label13);
            this.gbxTotales.Controls.Add(this.txtTotal);
            this.gbxTotales.Controls.Add(this.label12);
            this.gbxTotales.Controls.Add(this.txtIVA);
            this.gbxTotales.Controls.Add(this.lblDescuento);
            this.gbxTotales.Controls.Add(this.label10);
            this.gbxTotales.Controls.Add(this.txtSubtotal);
            this.gbxTotales.Controls.Add(this.lblPercepciones);
            this.gbxTotales.Controls.Add(this.txtDescuento);
            resources.ApplyResources(this.gbxTotales, "gbxTotales");
            this.gbxTotales.Name = "gbxTotales";
            this.gbxTotales.TabStop = false;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // txtPuntoVenta
            // 
            resources.ApplyResources(this.txtPuntoVenta, "txtPuntoVenta");
            this.txtPuntoVenta.Name = "txtPuntoVenta";
            this.txtPuntoVenta.ReadOnly = true;
            this.txtPuntoVenta.Tag = "0";
            this.txtPuntoVenta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtGravado
            // 
            resources.ApplyResources(this.txtGravado, "txtGravado");
            this.txtGravado.Name = "txtGravado";
            this.txtGravado.ReadOnly = true;
            this.txtGravado.Tag = "0";
            this.txtGravado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // txtNoGravado
            // 
            resources.ApplyResources(this.txtNoGravado, "txtNoGravado");
            this.txtNoGravado.Name = "txtNoGravado";
            this.txtNoGravado.ReadOnly = true;
            this.txtNoGravado.Tag = "0";
            this.txtNoGravado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPercepciones
            // 
            resources.ApplyResources(this.txtPercepciones, "txtPercepciones");
            this.txtPercepciones.Name = "txtPercepciones";
            this.txtPercepciones.ReadOnly = true;
            this.txtPercepciones.Tag = "0";
            this.txtPercepciones.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // txtTotal
            // 
            resources.ApplyResources(this.txtTotal, "txtTotal");
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Tag = "0";
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown_Cancelar_Teclas);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // txtIVA
            // 
            resources.ApplyResources(this.txtIVA, "txtIVA");
            this.txtIVA.Name = "txtIVA";
            this.txtIVA.ReadOnly = true;
            this.txtIVA.Tag = "0";
            this.txtIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDescuento
            // 
            resources.ApplyResources(this.lblDescuento, "lblDescuento");
            this.lblDescuento.Name = "lblDescuento";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtSubtotal
            // 
            resources.ApplyResources(this.txtSubtotal, "txtSubtotal");
            this.txtSubtotal.Name = "txtSubtotal";
            this.txtSubtotal.ReadOnly = true;
            this.txtSubtotal.Tag = "0";
            this.txtSubtotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPercepciones
            // 
            resources.ApplyResources(this.lblPercepciones, "lblPercepciones");
            this.lblPercepciones.Name = "lblPercepciones";
            // 
            // txtDescuento
            // 
            resources.ApplyResources(this.txtDescuento, "txtDescuento");
            this.txtDescuento.Name = "txtDescuento";
            this.txtDescuento.ReadOnly = true;
            this.txtDescuento.Tag = "0";
            this.txtDescuento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imputacionesToolStripMenuItem,
            this.cBUInformadoToolStripMenuItem,
            this.editarPresupuestoToolStripMenuItem,
            this.otrasOpcionesToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // imputacionesToolStripMenuItem
            // 
            this.imputacionesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.consultarImputacionesToolStripMenuItem});
            resources.ApplyResources(this.imputacionesToolStripMenuItem, "imputacionesToolStripMenuItem");
            this.imputacionesToolStripMenuItem.Name = "imputacionesToolStripMenuItem";
            // 
            // consultarImputacionesToolStripMenuItem
            // 
            resources.ApplyResources(this.consultarImputacionesToolStripMenuItem, "consultarImputacionesToolStripMenuItem");
            this.consultarImputacionesToolStripMenuItem.Name = "consultarImputacionesToolStripMenuItem";
            this.consultarImputacionesToolStripMenuItem.Click += new System.EventHandler(this.consultarImputacionesToolStripMenuItem_Click);
            // 
            // cBUInformadoToolStripMenuItem
            // 
            resources.ApplyResources(this.cBUInformadoToolStripMenuItem, "cBUInformadoToolStripMenuItem");
            this.cBUInformadoToolStripMenuItem.Name = "cBUInformadoToolStripMenuItem";
            // 
            // editarPresupuestoToolStripMenuItem
            // 
            resources.ApplyResources(this.editarPresupuestoToolStripMenuItem, "editarPresupuestoToolStripMenuItem");
            this.editarPresupuestoToolStripMenuItem.Image = global::DeltaGestion.Properties.Resources.editar16x16;
            this.editarPresupuestoToolStripMenuItem.Name = "editarPresupuestoToolStripMenuItem";
            this.editarPresupuestoToolStripMenuItem.Click += new System.EventHandler(this.editarPresupuestoToolStripMenuItem_Click);
            // 
            // otrasOpcionesToolStripMenuItem
            // 
            this.otrasOpcionesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clonarFacturaToolStripMenuItem,
            this.convertirEnServicioRecurrenteToolStripMenuItem});
            resources.ApplyResources(this.otrasOpcionesToolStripMenuItem, "otrasOpcionesToolStripMenuItem");
            this.otrasOpcionesToolStripMenuItem.Name = "otrasOpcionesToolStripMenuItem";
            // 
            // clonarFacturaToolStripMenuItem
            // 
            resources.ApplyResources(this.clonarFacturaToolStripMenuItem, "clonarFacturaToolStripMenuItem");
            this.clonarFacturaToolStripMenuItem.Name = "clonarFacturaToolStripMenuItem";
            this.clonarFacturaToolStripMenuItem.Click += new System.EventHandler(this.clonarFacturaToolStripMenuItem_Click);
            // 
            // convertirEnServicioRecurrenteToolStripMenuItem
            // 
            resources.ApplyResources(this.convertirEnServicioRecurrenteToolStripMenuItem, "convertirEnServicioRecurrenteToolStripMenuItem");
            this.convertirEnServicioRecurrenteToolStripMenuItem.Name = "convertirEnServicioRecurrenteToolStripMenuItem";
            this.convertirEnServicioRecurrenteToolStripMenuItem.Click += new System.EventHandler(this.convertirEnServicioRecurrenteToolStripMenuItem_Click);
            // 
            // btnAccionDocumento
            // 
            resources.ApplyResources(this.btnAccionDocumento, "btnAccionDocumento");
            this.btnAccionDocumento.Image = global::DeltaGestion.Properties.Resources.nueva_factura32x32;
            this.btnAccionDocumento.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAccionDocumento.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.btnAccionDocumento.Name = "btnAccionDocumento";
            this.btnAccionDocumento.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnAccionDocumento.UseVisualStyleBackColor = true;
            this.btnAccionDocumento.Click += new System.EventHandler(this.btnAccionDocumento_Click);
            // 
            // btnImprimir
            // 
            resources.ApplyResources(this.btnImprimir, "btnImprimir");
            this.btnImprimir.Image = global::DeltaGestion.Properties.Resources.imprimir32x32;
            this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImprimir.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnEmail
            // 
            resources.ApplyResources(this.btnEmail, "btnEmail");
            this.btnEmail.Image = global::DeltaGestion.Properties.Resources.email16x16;
            this.btnEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEmail.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnEmail.UseVisualStyleBackColor = true;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // btnFormato
            // 
            resources.ApplyResources(this.btnFormato, "btnFormato");
            this.btnFormato.Image = global::DeltaGestion.Properties.Resources.ticket32x32;
            this.btnFormato.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFormato.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.btnFormato.Name = "btnFormato";
            this.btnFormato.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFormato.UseVisualStyleBackColor = true;
            this.btnFormato.Click += new System.EventHandler(this.btnFormatoTicket_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCerrar, "btnCerrar");
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // frmConsultarDocumento
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCerrar;
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.btnAccionDocumento);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.btnEmail);
            this.Controls.Add(this.btnFormato);
            this.Controls.Add(this.gbxDetalles);
            this.Controls.Add(this.gbxCliente);
            this.Controls.Add(this.gbxTotales);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::DeltaGestion.Properties.Resources.icon;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConsultarDocumento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.frmConsultarDocumento_Shown);
            this.gbxDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumento)).EndInit();
            this.gbxCliente.ResumeLayout(false);
            this.gbxCliente.PerformLayout();
            this.gbxTotales.ResumeLayout(false);
            this.gbxTotales.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
