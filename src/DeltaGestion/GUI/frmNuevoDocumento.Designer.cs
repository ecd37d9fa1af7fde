namespace DeltaGestion.GUI
{
    partial class frmNuevoDocumento
    {
        /// <summary>
        /// Plain designer: builds the controls declared in frmNuevoDocumento.cs and wires the
        /// handlers the pieces define. The line-item columns are built by prepararGrillaDetalles.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.gbxCliente = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodCliente = new DeltaGestion.TextBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCUIT = new DeltaGestion.TextBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRSocial = new DeltaGestion.TextBoxEx();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbCondicionFiscal = new DeltaGestion.ComboBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDomicilio = new DeltaGestion.TextBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbLocalidad = new DeltaGestion.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCodPost = new DeltaGestion.TextBoxEx();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbListaPrecio = new DeltaGestion.ComboBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCodProv = new DeltaGestion.TextBoxEx();
            this.cmbProvincia = new DeltaGestion.ComboBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCodPais = new DeltaGestion.TextBoxEx();
            this.cmbPais = new DeltaGestion.ComboBoxEx();
            this.cmbCondicionVenta = new DeltaGestion.ComboBoxEx();
            this.cmbEntregaRetira = new DeltaGestion.ComboBoxEx();
            this.chkPresupuestoIncluyeImpuestos = new System.Windows.Forms.CheckBox();
            this.gbxDetalles = new System.Windows.Forms.GroupBox();
            this.dgvDocumento = new DeltaGestion.DataGridViewExt();
            this.chkPreciosIVAIncluido = new System.Windows.Forms.CheckBox();
            this.chkA4Completa = new System.Windows.Forms.CheckBox();
            this.lblTotalUnidades = new System.Windows.Forms.Label();
            this.gbxTotales = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtGravado = new DeltaGestion.TextBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.txtNoGravado = new DeltaGestion.TextBoxEx();
            this.label10 = new System.Windows.Forms.Label();
            this.txtSubtotal = new DeltaGestion.TextBoxEx();
            this.lblDescuento = new System.Windows.Forms.Label();
            this.txtDescuento = new DeltaGestion.TextBoxEx();
            this.label13 = new System.Windows.Forms.Label();
            this.txtIVA = new DeltaGestion.TextBoxEx();
            this.lblPercepciones = new System.Windows.Forms.Label();
            this.txtPercepciones = new DeltaGestion.TextBoxEx();
            this.label12 = new System.Windows.Forms.Label();
            this.txtTotal = new DeltaGestion.TextBoxEx();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.gbxPuntoVenta = new System.Windows.Forms.GroupBox();
            this.picPuntoVenta = new System.Windows.Forms.PictureBox();
            this.lblPuntoVenta = new System.Windows.Forms.Label();
            this.btnPuntoVenta = new System.Windows.Forms.Button();
            this.lblF6 = new System.Windows.Forms.Label();
            this.gbxTipoProducto = new System.Windows.Forms.GroupBox();
            this.rdbProducto = new System.Windows.Forms.RadioButton();
            this.rdbServicio = new System.Windows.Forms.RadioButton();
            this.rdbProductoServicio = new System.Windows.Forms.RadioButton();
            this.btnRecibo = new System.Windows.Forms.Button();
            this.lblF8 = new System.Windows.Forms.Label();
            this.lblTotalPagos = new System.Windows.Forms.Label();
            this.btnDescuento = new System.Windows.Forms.Button();
            this.lblF7 = new System.Windows.Forms.Label();
            this.btnDsctoRecargo = new System.Windows.Forms.Button();
            this.btnGrabarDocumento = new System.Windows.Forms.Button();
            this.lblF9 = new System.Windows.Forms.Label();
            this.menuBuscarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pedidoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarFacturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarPresupuestoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarRemitoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remitosAsociadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vencimientoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cBUEmisorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factorCambioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.promosYRecargosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.datosAdicionalesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.observacionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.masOpcionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comportamientoTecladoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comportamientoCódigoDeBarrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comportamientoFacturaConfirmacionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comportamientoPresupuestoConfirmacionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comportamientoPresupuestoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLineaMasOpciones1 = new System.Windows.Forms.ToolStripSeparator();
            this.impresiónDeDatosAdicionalesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineaSeparadoraDatosAdicionales1 = new System.Windows.Forms.ToolStripSeparator();
            this.imputarComprobanteExternoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLineaMasOpciones2 = new System.Windows.Forms.ToolStripSeparator();
            this.configuraciónDuplicadosPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.gbxCliente.SuspendLayout();
            this.gbxDetalles.SuspendLayout();
            this.gbxTotales.SuspendLayout();
            this.gbxPuntoVenta.SuspendLayout();
            this.gbxTipoProducto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumento)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPuntoVenta)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menuBuscarToolStripMenuItem,
                this.remitosAsociadosToolStripMenuItem,
                this.vencimientoToolStripMenuItem,
                this.cBUEmisorToolStripMenuItem,
                this.factorCambioToolStripMenuItem,
                this.promosYRecargosToolStripMenuItem,
                this.datosAdicionalesToolStripMenuItem,
                this.masOpcionesToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            // 
            // gbxCliente
            // 
            this.gbxCliente.Location = new System.Drawing.Point(8, 28);
            this.gbxCliente.Controls.Add(this.label1);
            this.gbxCliente.Controls.Add(this.txtCodCliente);
            this.gbxCliente.Controls.Add(this.label2);
            this.gbxCliente.Controls.Add(this.txtCUIT);
            this.gbxCliente.Controls.Add(this.label3);
            this.gbxCliente.Controls.Add(this.txtRSocial);
            this.gbxCliente.Controls.Add(this.label17);
            this.gbxCliente.Controls.Add(this.cmbCondicionFiscal);
            this.gbxCliente.Controls.Add(this.label4);
            this.gbxCliente.Controls.Add(this.txtDomicilio);
            this.gbxCliente.Controls.Add(this.label5);
            this.gbxCliente.Controls.Add(this.cmbLocalidad);
            this.gbxCliente.Controls.Add(this.label6);
            this.gbxCliente.Controls.Add(this.txtCodPost);
            this.gbxCliente.Controls.Add(this.label16);
            this.gbxCliente.Controls.Add(this.cmbListaPrecio);
            this.gbxCliente.Controls.Add(this.label7);
            this.gbxCliente.Controls.Add(this.txtCodProv);
            this.gbxCliente.Controls.Add(this.cmbProvincia);
            this.gbxCliente.Controls.Add(this.label8);
            this.gbxCliente.Controls.Add(this.txtCodPais);
            this.gbxCliente.Controls.Add(this.cmbPais);
            this.gbxCliente.Controls.Add(this.cmbCondicionVenta);
            this.gbxCliente.Controls.Add(this.cmbEntregaRetira);
            this.gbxCliente.Controls.Add(this.chkPresupuestoIncluyeImpuestos);
            this.gbxCliente.Name = "gbxCliente";
            this.gbxCliente.Size = new System.Drawing.Size(984, 112);
            this.gbxCliente.Text = "Cliente";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 16);
            this.label1.Text = "Código";
            // 
            // txtCodCliente
            // 
            this.txtCodCliente.Location = new System.Drawing.Point(60, 19);
            this.txtCodCliente.Name = "txtCodCliente";
            this.txtCodCliente.Size = new System.Drawing.Size(70, 22);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(138, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.Text = "CUIT";
            // 
            // txtCUIT
            // 
            this.txtCUIT.Location = new System.Drawing.Point(180, 19);
            this.txtCUIT.Name = "txtCUIT";
            this.txtCUIT.Size = new System.Drawing.Size(110, 22);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(298, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.Text = "Razón social";
            // 
            // txtRSocial
            // 
            this.txtRSocial.Location = new System.Drawing.Point(380, 19);
            this.txtRSocial.Name = "txtRSocial";
            this.txtRSocial.Size = new System.Drawing.Size(300, 22);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(690, 22);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(80, 16);
            this.label17.Text = "Cond. fiscal";
            // 
            // cmbCondicionFiscal
            // 
            this.cmbCondicionFiscal.Location = new System.Drawing.Point(772, 19);
            this.cmbCondicionFiscal.Name = "cmbCondicionFiscal";
            this.cmbCondicionFiscal.Size = new System.Drawing.Size(200, 24);
            this.cmbCondicionFiscal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 16);
            this.label4.Text = "Domicilio";
            // 
            // txtDomicilio
            // 
            this.txtDomicilio.Location = new System.Drawing.Point(70, 47);
            this.txtDomicilio.Name = "txtDomicilio";
            this.txtDomicilio.Size = new System.Drawing.Size(260, 22);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(338, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 16);
            this.label5.Text = "Localidad";
            // 
            // cmbLocalidad
            // 
            this.cmbLocalidad.Location = new System.Drawing.Point(400, 47);
            this.cmbLocalidad.Name = "cmbLocalidad";
            this.cmbLocalidad.Size = new System.Drawing.Size(180, 24);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(588, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 16);
            this.label6.Text = "C.P.";
            // 
            // txtCodPost
            // 
            this.txtCodPost.Location = new System.Drawing.Point(620, 47);
            this.txtCodPost.Name = "txtCodPost";
            this.txtCodPost.Size = new System.Drawing.Size(60, 22);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(690, 50);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(80, 16);
            this.label16.Text = "Lista precio";
            // 
            // cmbListaPrecio
            // 
            this.cmbListaPrecio.Location = new System.Drawing.Point(772, 47);
            this.cmbListaPrecio.Name = "cmbListaPrecio";
            this.cmbListaPrecio.Size = new System.Drawing.Size(200, 24);
            this.cmbListaPrecio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 16);
            this.label7.Text = "Provincia";
            // 
            // txtCodProv
            // 
            this.txtCodProv.Location = new System.Drawing.Point(70, 77);
            this.txtCodProv.Name = "txtCodProv";
            this.txtCodProv.Size = new System.Drawing.Size(30, 22);
            // 
            // cmbProvincia
            // 
            this.cmbProvincia.Location = new System.Drawing.Point(104, 77);
            this.cmbProvincia.Name = "cmbProvincia";
            this.cmbProvincia.Size = new System.Drawing.Size(180, 24);
            this.cmbProvincia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(292, 80);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 16);
            this.label8.Text = "País";
            // 
            // txtCodPais
            // 
            this.txtCodPais.Location = new System.Drawing.Point(330, 77);
            this.txtCodPais.Name = "txtCodPais";
            this.txtCodPais.Size = new System.Drawing.Size(30, 22);
            // 
            // cmbPais
            // 
            this.cmbPais.Location = new System.Drawing.Point(364, 77);
            this.cmbPais.Name = "cmbPais";
            this.cmbPais.Size = new System.Drawing.Size(180, 24);
            this.cmbPais.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // cmbCondicionVenta
            // 
            this.cmbCondicionVenta.Location = new System.Drawing.Point(640, 77);
            this.cmbCondicionVenta.Name = "cmbCondicionVenta";
            this.cmbCondicionVenta.Size = new System.Drawing.Size(130, 24);
            this.cmbCondicionVenta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // cmbEntregaRetira
            // 
            this.cmbEntregaRetira.Location = new System.Drawing.Point(776, 77);
            this.cmbEntregaRetira.Name = "cmbEntregaRetira";
            this.cmbEntregaRetira.Size = new System.Drawing.Size(100, 24);
            this.cmbEntregaRetira.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // chkPresupuestoIncluyeImpuestos
            // 
            this.chkPresupuestoIncluyeImpuestos.Location = new System.Drawing.Point(880, 79);
            this.chkPresupuestoIncluyeImpuestos.Name = "chkPresupuestoIncluyeImpuestos";
            this.chkPresupuestoIncluyeImpuestos.Size = new System.Drawing.Size(100, 20);
            this.chkPresupuestoIncluyeImpuestos.Text = "Incl. imp.";
            this.chkPresupuestoIncluyeImpuestos.Visible = false;
            // 
            // gbxDetalles
            // 
            this.gbxDetalles.Location = new System.Drawing.Point(8, 144);
            this.gbxDetalles.Controls.Add(this.dgvDocumento);
            this.gbxDetalles.Controls.Add(this.chkPreciosIVAIncluido);
            this.gbxDetalles.Controls.Add(this.chkA4Completa);
            this.gbxDetalles.Controls.Add(this.lblTotalUnidades);
            this.gbxDetalles.Name = "gbxDetalles";
            this.gbxDetalles.Size = new System.Drawing.Size(984, 330);
            this.gbxDetalles.Text = "Detalle";
            // 
            // dgvDocumento
            // 
            this.dgvDocumento.Location = new System.Drawing.Point(8, 38);
            this.dgvDocumento.Name = "dgvDocumento";
            this.dgvDocumento.Size = new System.Drawing.Size(968, 284);
            this.dgvDocumento.AllowUserToAddRows = false;
            this.dgvDocumento.RowHeadersVisible = false;
            // 
            // chkPreciosIVAIncluido
            // 
            this.chkPreciosIVAIncluido.Location = new System.Drawing.Point(8, 16);
            this.chkPreciosIVAIncluido.Name = "chkPreciosIVAIncluido";
            this.chkPreciosIVAIncluido.Size = new System.Drawing.Size(180, 20);
            this.chkPreciosIVAIncluido.Text = "Precios con IVA incluido";
            // 
            // chkA4Completa
            // 
            this.chkA4Completa.Location = new System.Drawing.Point(196, 16);
            this.chkA4Completa.Name = "chkA4Completa";
            this.chkA4Completa.Size = new System.Drawing.Size(120, 20);
            this.chkA4Completa.Text = "A4 completa";
            this.chkA4Completa.Visible = false;
            // 
            // lblTotalUnidades
            // 
            this.lblTotalUnidades.Location = new System.Drawing.Point(600, 18);
            this.lblTotalUnidades.Name = "lblTotalUnidades";
            this.lblTotalUnidades.Size = new System.Drawing.Size(376, 16);
            this.lblTotalUnidades.Text = "";
            this.lblTotalUnidades.Visible = false;
            this.lblTotalUnidades.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbxTotales
            // 
            this.gbxTotales.Location = new System.Drawing.Point(8, 478);
            this.gbxTotales.Controls.Add(this.label15);
            this.gbxTotales.Controls.Add(this.txtGravado);
            this.gbxTotales.Controls.Add(this.label14);
            this.gbxTotales.Controls.Add(this.txtNoGravado);
            this.gbxTotales.Controls.Add(this.label10);
            this.gbxTotales.Controls.Add(this.txtSubtotal);
            this.gbxTotales.Controls.Add(this.lblDescuento);
            this.gbxTotales.Controls.Add(this.txtDescuento);
            this.gbxTotales.Controls.Add(this.label13);
            this.gbxTotales.Controls.Add(this.txtIVA);
            this.gbxTotales.Controls.Add(this.lblPercepciones);
            this.gbxTotales.Controls.Add(this.txtPercepciones);
            this.gbxTotales.Controls.Add(this.label12);
            this.gbxTotales.Controls.Add(this.txtTotal);
            this.gbxTotales.Name = "gbxTotales";
            this.gbxTotales.Size = new System.Drawing.Size(984, 62);
            this.gbxTotales.Text = "Totales";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(8, 14);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(110, 16);
            this.label15.Text = "Gravado";
            // 
            // txtGravado
            // 
            this.txtGravado.Location = new System.Drawing.Point(8, 32);
            this.txtGravado.Name = "txtGravado";
            this.txtGravado.Size = new System.Drawing.Size(110, 22);
            this.txtGravado.ReadOnly = true;
            this.txtGravado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(124, 14);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(110, 16);
            this.label14.Text = "No gravado";
            // 
            // txtNoGravado
            // 
            this.txtNoGravado.Location = new System.Drawing.Point(124, 32);
            this.txtNoGravado.Name = "txtNoGravado";
            this.txtNoGravado.Size = new System.Drawing.Size(110, 22);
            this.txtNoGravado.ReadOnly = true;
            this.txtNoGravado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(240, 14);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(110, 16);
            this.label10.Text = "Subtotal";
            // 
            // txtSubtotal
            // 
            this.txtSubtotal.Location = new System.Drawing.Point(240, 32);
            this.txtSubtotal.Name = "txtSubtotal";
            this.txtSubtotal.Size = new System.Drawing.Size(110, 22);
            this.txtSubtotal.ReadOnly = true;
            this.txtSubtotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDescuento
            // 
            this.lblDescuento.Location = new System.Drawing.Point(356, 14);
            this.lblDescuento.Name = "lblDescuento";
            this.lblDescuento.Size = new System.Drawing.Size(110, 16);
            this.lblDescuento.Text = "Descuento";
            // 
            // txtDescuento
            // 
            this.txtDescuento.Location = new System.Drawing.Point(356, 32);
            this.txtDescuento.Name = "txtDescuento";
            this.txtDescuento.Size = new System.Drawing.Size(110, 22);
            this.txtDescuento.ReadOnly = true;
            this.txtDescuento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(472, 14);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(110, 16);
            this.label13.Text = "IVA";
            // 
            // txtIVA
            // 
            this.txtIVA.Location = new System.Drawing.Point(472, 32);
            this.txtIVA.Name = "txtIVA";
            this.txtIVA.Size = new System.Drawing.Size(110, 22);
            this.txtIVA.ReadOnly = true;
            this.txtIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPercepciones
            // 
            this.lblPercepciones.Location = new System.Drawing.Point(588, 14);
            this.lblPercepciones.Name = "lblPercepciones";
            this.lblPercepciones.Size = new System.Drawing.Size(250, 16);
            this.lblPercepciones.Text = "Percepciones";
            // 
            // txtPercepciones
            // 
            this.txtPercepciones.Location = new System.Drawing.Point(588, 32);
            this.txtPercepciones.Name = "txtPercepciones";
            this.txtPercepciones.Size = new System.Drawing.Size(110, 22);
            this.txtPercepciones.ReadOnly = true;
            this.txtPercepciones.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(846, 14);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(130, 16);
            this.label12.Text = "Total";
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(846, 32);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(130, 22);
            this.txtTotal.ReadOnly = true;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(8, 552);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(100, 48);
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // gbxPuntoVenta
            // 
            this.gbxPuntoVenta.Location = new System.Drawing.Point(116, 544);
            this.gbxPuntoVenta.Controls.Add(this.picPuntoVenta);
            this.gbxPuntoVenta.Controls.Add(this.lblPuntoVenta);
            this.gbxPuntoVenta.Name = "gbxPuntoVenta";
            this.gbxPuntoVenta.Size = new System.Drawing.Size(170, 56);
            this.gbxPuntoVenta.Text = "Punto de venta";
            // 
            // picPuntoVenta
            // 
            this.picPuntoVenta.Location = new System.Drawing.Point(6, 20);
            this.picPuntoVenta.Name = "picPuntoVenta";
            this.picPuntoVenta.Size = new System.Drawing.Size(24, 24);
            this.picPuntoVenta.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lblPuntoVenta
            // 
            this.lblPuntoVenta.Location = new System.Drawing.Point(34, 24);
            this.lblPuntoVenta.Name = "lblPuntoVenta";
            this.lblPuntoVenta.Size = new System.Drawing.Size(130, 16);
            this.lblPuntoVenta.Text = "";
            // 
            // btnPuntoVenta
            // 
            this.btnPuntoVenta.Location = new System.Drawing.Point(290, 552);
            this.btnPuntoVenta.Name = "btnPuntoVenta";
            this.btnPuntoVenta.Size = new System.Drawing.Size(90, 48);
            this.btnPuntoVenta.Text = "Punto de venta";
            this.btnPuntoVenta.UseVisualStyleBackColor = true;
            // 
            // lblF6
            // 
            this.lblF6.Location = new System.Drawing.Point(300, 536);
            this.lblF6.Name = "lblF6";
            this.lblF6.Size = new System.Drawing.Size(30, 14);
            this.lblF6.Text = "F4";
            // 
            // gbxTipoProducto
            // 
            this.gbxTipoProducto.Location = new System.Drawing.Point(386, 544);
            this.gbxTipoProducto.Controls.Add(this.rdbProducto);
            this.gbxTipoProducto.Controls.Add(this.rdbServicio);
            this.gbxTipoProducto.Controls.Add(this.rdbProductoServicio);
            this.gbxTipoProducto.Name = "gbxTipoProducto";
            this.gbxTipoProducto.Size = new System.Drawing.Size(250, 56);
            this.gbxTipoProducto.Text = "Concepto";
            // 
            // rdbProducto
            // 
            this.rdbProducto.Location = new System.Drawing.Point(6, 24);
            this.rdbProducto.Name = "rdbProducto";
            this.rdbProducto.Size = new System.Drawing.Size(76, 20);
            this.rdbProducto.Text = "Producto";
            this.rdbProducto.Checked = true;
            // 
            // rdbServicio
            // 
            this.rdbServicio.Location = new System.Drawing.Point(84, 24);
            this.rdbServicio.Name = "rdbServicio";
            this.rdbServicio.Size = new System.Drawing.Size(72, 20);
            this.rdbServicio.Text = "Servicio";
            // 
            // rdbProductoServicio
            // 
            this.rdbProductoServicio.Location = new System.Drawing.Point(158, 24);
            this.rdbProductoServicio.Name = "rdbProductoServicio";
            this.rdbProductoServicio.Size = new System.Drawing.Size(90, 20);
            this.rdbProductoServicio.Text = "Ambos";
            // 
            // btnRecibo
            // 
            this.btnRecibo.Location = new System.Drawing.Point(642, 552);
            this.btnRecibo.Name = "btnRecibo";
            this.btnRecibo.Size = new System.Drawing.Size(84, 48);
            this.btnRecibo.Text = "Recibo";
            this.btnRecibo.UseVisualStyleBackColor = true;
            // 
            // lblF8
            // 
            this.lblF8.Location = new System.Drawing.Point(657, 536);
            this.lblF8.Name = "lblF8";
            this.lblF8.Size = new System.Drawing.Size(30, 14);
            this.lblF8.Text = "F2";
            // 
            // lblTotalPagos
            // 
            this.lblTotalPagos.Location = new System.Drawing.Point(642, 602);
            this.lblTotalPagos.Name = "lblTotalPagos";
            this.lblTotalPagos.Size = new System.Drawing.Size(200, 16);
            this.lblTotalPagos.Text = "";
            this.lblTotalPagos.Visible = false;
            // 
            // btnDescuento
            // 
            this.btnDescuento.Location = new System.Drawing.Point(732, 552);
            this.btnDescuento.Name = "btnDescuento";
            this.btnDescuento.Size = new System.Drawing.Size(100, 48);
            this.btnDescuento.Text = "Descuento";
            this.btnDescuento.UseVisualStyleBackColor = true;
            // 
            // lblF7
            // 
            this.lblF7.Location = new System.Drawing.Point(747, 536);
            this.lblF7.Name = "lblF7";
            this.lblF7.Size = new System.Drawing.Size(30, 14);
            this.lblF7.Text = "F3";
            // 
            // btnDsctoRecargo
            // 
            this.btnDsctoRecargo.Location = new System.Drawing.Point(834, 552);
            this.btnDsctoRecargo.Name = "btnDsctoRecargo";
            this.btnDsctoRecargo.Size = new System.Drawing.Size(28, 48);
            this.btnDsctoRecargo.Text = "±";
            this.btnDsctoRecargo.UseVisualStyleBackColor = true;
            // 
            // btnGrabarDocumento
            // 
            this.btnGrabarDocumento.Location = new System.Drawing.Point(868, 552);
            this.btnGrabarDocumento.Name = "btnGrabarDocumento";
            this.btnGrabarDocumento.Size = new System.Drawing.Size(124, 48);
            this.btnGrabarDocumento.Text = "Grabar";
            this.btnGrabarDocumento.UseVisualStyleBackColor = true;
            // 
            // lblF9
            // 
            this.lblF9.Location = new System.Drawing.Point(883, 536);
            this.lblF9.Name = "lblF9";
            this.lblF9.Size = new System.Drawing.Size(30, 14);
            this.lblF9.Text = "F1";
            // 
            // menuBuscarToolStripMenuItem
            // 
            this.menuBuscarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.pedidoToolStripMenuItem,
                this.buscarFacturaToolStripMenuItem,
                this.buscarPresupuestoToolStripMenuItem,
                this.buscarRemitoToolStripMenuItem});
            this.menuBuscarToolStripMenuItem.Name = "menuBuscarToolStripMenuItem";
            this.menuBuscarToolStripMenuItem.Text = "Buscar";
            // 
            // pedidoToolStripMenuItem
            // 
            this.pedidoToolStripMenuItem.Name = "pedidoToolStripMenuItem";
            this.pedidoToolStripMenuItem.Text = "Pedido";
            // 
            // buscarFacturaToolStripMenuItem
            // 
            this.buscarFacturaToolStripMenuItem.Name = "buscarFacturaToolStripMenuItem";
            this.buscarFacturaToolStripMenuItem.Text = "Factura";
            // 
            // buscarPresupuestoToolStripMenuItem
            // 
            this.buscarPresupuestoToolStripMenuItem.Name = "buscarPresupuestoToolStripMenuItem";
            this.buscarPresupuestoToolStripMenuItem.Text = "Presupuesto";
            // 
            // buscarRemitoToolStripMenuItem
            // 
            this.buscarRemitoToolStripMenuItem.Name = "buscarRemitoToolStripMenuItem";
            this.buscarRemitoToolStripMenuItem.Text = "Remito";
            this.buscarRemitoToolStripMenuItem.Visible = false;
            // 
            // remitosAsociadosToolStripMenuItem
            // 
            this.remitosAsociadosToolStripMenuItem.Name = "remitosAsociadosToolStripMenuItem";
            this.remitosAsociadosToolStripMenuItem.Text = "Remitos asociados";
            // 
            // vencimientoToolStripMenuItem
            // 
            this.vencimientoToolStripMenuItem.Name = "vencimientoToolStripMenuItem";
            this.vencimientoToolStripMenuItem.Text = "Vencimiento del {0}";
            // 
            // cBUEmisorToolStripMenuItem
            // 
            this.cBUEmisorToolStripMenuItem.Name = "cBUEmisorToolStripMenuItem";
            this.cBUEmisorToolStripMenuItem.Text = "CBU emisor";
            // 
            // factorCambioToolStripMenuItem
            // 
            this.factorCambioToolStripMenuItem.Name = "factorCambioToolStripMenuItem";
            this.factorCambioToolStripMenuItem.Text = "Factor de cambio";
            // 
            // promosYRecargosToolStripMenuItem
            // 
            this.promosYRecargosToolStripMenuItem.Name = "promosYRecargosToolStripMenuItem";
            this.promosYRecargosToolStripMenuItem.Text = "Promos y recargos";
            this.promosYRecargosToolStripMenuItem.Visible = false;
            // AgregarPromoMenu copies height and font from the first drop-down item, so the menu
            // starts with one hidden entry; its tag -1 means "no promo" to the click handler.
            this.promosYRecargosToolStripMenuItem.DropDownItems.Add(new System.Windows.Forms.ToolStripMenuItem { Name = "prmo_recargo_item_plantilla", Tag = "-1", Visible = false });
            // 
            // datosAdicionalesToolStripMenuItem
            // 
            this.datosAdicionalesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.observacionesToolStripMenuItem});
            this.datosAdicionalesToolStripMenuItem.Name = "datosAdicionalesToolStripMenuItem";
            this.datosAdicionalesToolStripMenuItem.Text = "Datos adicionales";
            // 
            // observacionesToolStripMenuItem
            // 
            this.observacionesToolStripMenuItem.Name = "observacionesToolStripMenuItem";
            this.observacionesToolStripMenuItem.Text = "Observaciones";
            // 
            // masOpcionesToolStripMenuItem
            // 
            this.masOpcionesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.comportamientoTecladoToolStripMenuItem,
                this.comportamientoCódigoDeBarrasToolStripMenuItem,
                this.comportamientoFacturaConfirmacionesToolStripMenuItem,
                this.comportamientoPresupuestoConfirmacionesToolStripMenuItem,
                this.comportamientoPresupuestoToolStripMenuItem,
                this.toolStripLineaMasOpciones1,
                this.impresiónDeDatosAdicionalesToolStripMenuItem,
                this.lineaSeparadoraDatosAdicionales1,
                this.imputarComprobanteExternoToolStripMenuItem,
                this.toolStripLineaMasOpciones2,
                this.configuraciónDuplicadosPToolStripMenuItem});
            this.masOpcionesToolStripMenuItem.Name = "masOpcionesToolStripMenuItem";
            this.masOpcionesToolStripMenuItem.Text = "Más opciones";
            // 
            // comportamientoTecladoToolStripMenuItem
            // 
            this.comportamientoTecladoToolStripMenuItem.Name = "comportamientoTecladoToolStripMenuItem";
            this.comportamientoTecladoToolStripMenuItem.Text = "Comportamiento del teclado";
            // 
            // comportamientoCódigoDeBarrasToolStripMenuItem
            // 
            this.comportamientoCódigoDeBarrasToolStripMenuItem.Name = "comportamientoCódigoDeBarrasToolStripMenuItem";
            this.comportamientoCódigoDeBarrasToolStripMenuItem.Text = "Comportamiento código de barras";
            // 
            // comportamientoFacturaConfirmacionesToolStripMenuItem
            // 
            this.comportamientoFacturaConfirmacionesToolStripMenuItem.Name = "comportamientoFacturaConfirmacionesToolStripMenuItem";
            this.comportamientoFacturaConfirmacionesToolStripMenuItem.Text = "Confirmaciones";
            this.comportamientoFacturaConfirmacionesToolStripMenuItem.Visible = false;
            // 
            // comportamientoPresupuestoConfirmacionesToolStripMenuItem
            // 
            this.comportamientoPresupuestoConfirmacionesToolStripMenuItem.Name = "comportamientoPresupuestoConfirmacionesToolStripMenuItem";
            this.comportamientoPresupuestoConfirmacionesToolStripMenuItem.Text = "Confirmaciones";
            this.comportamientoPresupuestoConfirmacionesToolStripMenuItem.Visible = false;
            // 
            // comportamientoPresupuestoToolStripMenuItem
            // 
            this.comportamientoPresupuestoToolStripMenuItem.Name = "comportamientoPresupuestoToolStripMenuItem";
            this.comportamientoPresupuestoToolStripMenuItem.Text = "Comportamiento del presupuesto";
            this.comportamientoPresupuestoToolStripMenuItem.Visible = false;
            // 
            // toolStripLineaMasOpciones1
            // 
            this.toolStripLineaMasOpciones1.Name = "toolStripLineaMasOpciones1";
            // 
            // impresiónDeDatosAdicionalesToolStripMenuItem
            // 
            this.impresiónDeDatosAdicionalesToolStripMenuItem.Name = "impresiónDeDatosAdicionalesToolStripMenuItem";
            this.impresiónDeDatosAdicionalesToolStripMenuItem.Text = "Impresión de datos adicionales";
            // 
            // lineaSeparadoraDatosAdicionales1
            // 
            this.lineaSeparadoraDatosAdicionales1.Name = "lineaSeparadoraDatosAdicionales1";
            this.lineaSeparadoraDatosAdicionales1.Visible = false;
            // 
            // imputarComprobanteExternoToolStripMenuItem
            // 
            this.imputarComprobanteExternoToolStripMenuItem.Name = "imputarComprobanteExternoToolStripMenuItem";
            this.imputarComprobanteExternoToolStripMenuItem.Text = "Imputar comprobante externo";
            this.imputarComprobanteExternoToolStripMenuItem.Visible = false;
            // 
            // toolStripLineaMasOpciones2
            // 
            this.toolStripLineaMasOpciones2.Name = "toolStripLineaMasOpciones2";
            this.toolStripLineaMasOpciones2.Visible = false;
            // 
            // configuraciónDuplicadosPToolStripMenuItem
            // 
            this.configuraciónDuplicadosPToolStripMenuItem.Name = "configuraciónDuplicadosPToolStripMenuItem";
            this.configuraciónDuplicadosPToolStripMenuItem.Text = "Configuración de duplicados";
            this.configuraciónDuplicadosPToolStripMenuItem.Visible = false;
            // 
            // frmNuevoDocumento
            // 
            this.ClientSize = new System.Drawing.Size(1000, 622);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.gbxCliente);
            this.Controls.Add(this.gbxDetalles);
            this.Controls.Add(this.gbxTotales);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.gbxPuntoVenta);
            this.Controls.Add(this.btnPuntoVenta);
            this.Controls.Add(this.lblF6);
            this.Controls.Add(this.gbxTipoProducto);
            this.Controls.Add(this.btnRecibo);
            this.Controls.Add(this.lblF8);
            this.Controls.Add(this.lblTotalPagos);
            this.Controls.Add(this.btnDescuento);
            this.Controls.Add(this.lblF7);
            this.Controls.Add(this.btnDsctoRecargo);
            this.Controls.Add(this.btnGrabarDocumento);
            this.Controls.Add(this.lblF9);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmNuevoDocumento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nuevo documento";
            this.Load += this.frmNuevoDocumento_Load;
            this.Shown += this.frmNuevoDocumento_Shown;
            this.FormClosing += this.frmNuevoDocumento_FormClosing;
            this.FormClosed += this.ParametrosEmpresa_FormClosed;
            this.btnCancelar.Click += this.btnCancelar_Click;
            this.btnDescuento.Click += this.btnDescuento_Click;
            this.btnDsctoRecargo.Click += this.btnDsctoRecargo_Click;
            this.btnGrabarDocumento.Click += this.btnGrabarDocumento_Click;
            this.btnPuntoVenta.Click += this.btnPuntoVenta_Click;
            this.btnRecibo.Click += this.btnRecibo_Click;
            this.pedidoToolStripMenuItem.Click += this.pedidoToolStripMenuItem_Click;
            this.buscarFacturaToolStripMenuItem.Click += this.facturaToolStripMenuItem_Click;
            this.buscarPresupuestoToolStripMenuItem.Click += this.buscarPresupuestoToolStripMenuItem_Click;
            this.buscarRemitoToolStripMenuItem.Click += this.remitoToolStripMenuItem_Click;
            this.remitosAsociadosToolStripMenuItem.Click += this.remitosAsociadosToolStripMenuItem_Click;
            this.vencimientoToolStripMenuItem.Click += this.vencimientoToolStripMenuItem_Click;
            this.cBUEmisorToolStripMenuItem.Click += this.cBUEmisorToolStripMenuItem_Click;
            this.observacionesToolStripMenuItem.Click += this.observacionesToolStripMenuItem_Click;
            this.comportamientoTecladoToolStripMenuItem.Click += this.comportamientoTecladoToolStripMenuItem_Click;
            this.comportamientoCódigoDeBarrasToolStripMenuItem.Click += this.comportamientoCódigoDeBarrasToolStripMenuItem_Click;
            this.comportamientoFacturaConfirmacionesToolStripMenuItem.Click += this.comportamientoFacturaConfirmacionesToolStripMenuItem_Click;
            this.comportamientoPresupuestoConfirmacionesToolStripMenuItem.Click += this.comportamientoPresupuestoConfirmacionesToolStripMenuItem_Click;
            this.comportamientoPresupuestoToolStripMenuItem.Click += this.comportamientoPresupuestoToolStripMenuItem_Click;
            this.impresiónDeDatosAdicionalesToolStripMenuItem.Click += this.impresiónDeDatosAdicionalesToolStripMenuItem_Click;
            this.imputarComprobanteExternoToolStripMenuItem.Click += this.imputarComprobanteExternoToolStripMenuItem_Click;
            this.configuraciónDuplicadosPToolStripMenuItem.Click += this.configuraciónDuplicadosPToolStripMenuItem_Click;
            this.chkPreciosIVAIncluido.Click += this.chkPreciosIVAIncluido_Click;
            this.cmbCondicionVenta.KeyPress += this.cmbCondicionVenta_KeyPress;
            this.cmbPais.KeyPress += this.cmbPais_KeyPress;
            this.cmbPais.SelectedValueChanged += this.cmbPais_SelectedValueChanged;
            this.cmbProvincia.KeyPress += this.cmbProvincia_KeyPress;
            this.cmbProvincia.SelectedValueChanged += this.cmbProvincia_SelectedValueChanged;
            this.dgvDocumento.CellDoubleClick += this.dgDocumento_CellDoubleClick;
            this.dgvDocumento.CellEnter += this.dgDocumento_CellEnter;
            this.dgvDocumento.CellFormatting += this.dgDocumento_CellFormatting;
            this.dgvDocumento.CellValueChanged += this.dgDocumento_CellValueChanged;
            this.dgvDocumento.EditingControlShowing += this.dgDocumento_EditingControlShowing;
            this.dgvDocumento.MouseClick += this.dgDocumento_MouseClick;
            this.dgvDocumento.MouseDoubleClick += this.dgDocumento_MouseDoubleClick;
            this.dgvDocumento.RowsRemoved += this.dgDocumento_RowsRemoved;
            this.dgvDocumento.DataError += this.dgvDocumento_DataError;
            this.dgvDocumento.Leave += this.dgvDocumento_Leave;
            this.rdbProducto.CheckedChanged += this.rdbProducto_CheckedChanged;
            this.rdbServicio.CheckedChanged += this.rdbServiciosChecked;
            this.rdbProductoServicio.CheckedChanged += this.rdbServiciosChecked;
            this.rdbServicio.Click += this.rdbServicio_Click;
            this.txtCUIT.DoubleClick += this.txtCUIT_DoubleClick;
            this.txtCUIT.KeyPress += this.txtCUIT_KeyPress;
            this.txtCUIT.Leave += this.txtCUIT_Leave;
            this.txtCUIT.TextChanged += this.txtCUIT_TextChanged;
            this.txtCodCliente.DoubleClick += this.txtCodCliente_DoubleClick;
            this.txtCodCliente.KeyPress += this.txtCodCliente_KeyPress;
            this.txtCodCliente.Leave += this.txtCodCliente_Leave;
            this.txtCodPais.KeyPress += this.txtCodPais_KeyPress;
            this.txtCodProv.KeyPress += this.txtCodProv_KeyPress;
            this.txtRSocial.KeyPress += this.txtRSocial_KeyPress;
            ((System.ComponentModel.ISupportInitialize)(this.picPuntoVenta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumento)).EndInit();
            this.gbxCliente.ResumeLayout(false);
            this.gbxCliente.PerformLayout();
            this.gbxDetalles.ResumeLayout(false);
            this.gbxDetalles.PerformLayout();
            this.gbxTotales.ResumeLayout(false);
            this.gbxTotales.PerformLayout();
            this.gbxPuntoVenta.ResumeLayout(false);
            this.gbxPuntoVenta.PerformLayout();
            this.gbxTipoProducto.ResumeLayout(false);
            this.gbxTipoProducto.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
