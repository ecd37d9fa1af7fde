using System;
using System.Windows.Forms;
using DeltaGestion.Properties;

namespace DeltaGestion.GUI
{
    public partial class frmIngresarCompra : FormEx
    {
        #region Inicializar
        /// <summary>
        /// Radio buttons have AutoCheck off, so their Click handlers must set Checked themselves.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIngresarCompra));
            this.gbxImpreso = new System.Windows.Forms.GroupBox();
            this.txtImpreso = new DeltaGestion.TextBoxEx();
            this.lblPuntoVenta = new System.Windows.Forms.Label();
            this.btnAlta = new System.Windows.Forms.Button();
            this.gbxTipoDocumento = new System.Windows.Forms.GroupBox();
            this.cmbTipoDocumento = new DeltaGestion.ComboBoxEx();
            this.gbxFecha = new System.Windows.Forms.GroupBox();
            this.dtpFecha = new System.Windows.Forms.DateTimePicker();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cmbIVA = new DeltaGestion.ComboBoxEx();
            this.gbxEntidadAsociada = new System.Windows.Forms.GroupBox();
            this.btnBuscarCliente = new System.Windows.Forms.Button();
            this.txtRSocial = new DeltaGestion.TextBoxEx();
            this.txtCodCliente = new DeltaGestion.TextBoxEx();
            this.txtCUIT = new DeltaGestion.TextBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxTotalesDocumento = new System.Windows.Forms.GroupBox();
            this.chkPreciosIVAIncluido = new System.Windows.Forms.CheckBox();
            this.txtPercepciones = new DeltaGestion.TextBoxEx();
            this.label9 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtGravado = new DeltaGestion.TextBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.txtNoGravado = new DeltaGestion.TextBoxEx();
            this.label13 = new System.Windows.Forms.Label();
            this.txtTotal = new DeltaGestion.TextBoxEx();
            this.label12 = new System.Windows.Forms.Label();
            this.txtIVA = new DeltaGestion.TextBoxEx();
            this.label10 = new System.Windows.Forms.Label();
            this.txtSubtotal = new DeltaGestion.TextBoxEx();
            this.btnRestablecerTotales = new System.Windows.Forms.Button();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.gbxMontoGravado = new System.Windows.Forms.GroupBox();
            this.txtMontoGravado = new DeltaGestion.TextBoxEx();
            this.gbxInformacionAdicional = new System.Windows.Forms.GroupBox();
            this.btnDetalle = new System.Windows.Forms.Button();
            this.gbxCondicionVenta = new System.Windows.Forms.GroupBox();
            this.cmbCondicionVenta = new DeltaGestion.ComboBoxEx();
            this.gbxVencimientoCAE = new System.Windows.Forms.GroupBox();
            this.dtpVencimientoCAECAI = new System.Windows.Forms.DateTimePicker();
            this.gbxNumeroCAE = new System.Windows.Forms.GroupBox();
            this.txtCAECAI = new DeltaGestion.TextBoxEx();
            this.gbxConceptoGeneral = new System.Windows.Forms.GroupBox();
            this.rdbProductoServicio = new System.Windows.Forms.RadioButton();
            this.rdbServicio = new System.Windows.Forms.RadioButton();
            this.rdbProducto = new System.Windows.Forms.RadioButton();
            this.gbxImpreso.SuspendLayout();
            this.gbxTipoDocumento.SuspendLayout();
            this.gbxFecha.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.gbxEntidadAsociada.SuspendLayout();
            this.gbxTotalesDocumento.SuspendLayout();
            this.gbxMontoGravado.SuspendLayout();
            this.gbxInformacionAdicional.SuspendLayout();
            this.gbxCondicionVenta.SuspendLayout();
            this.gbxVencimientoCAE.SuspendLayout();
            this.gbxNumeroCAE.SuspendLayout();
            this.gbxConceptoGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxImpreso
            // 
            this.gbxImpreso.Controls.Add(this.txtImpreso);
            this.gbxImpreso.Controls.Add(this.lblPuntoVenta);
            this.gbxImpreso.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.gbxImpreso.Location = new System.Drawing.Point(503, 49);
            this.gbxImpreso.Name = "gbxImpreso";
            this.gbxImpreso.Size = new System.Drawing.Size(80, 43);
            this.gbxImpreso.TabIndex = 258;
            this.gbxImpreso.TabStop = false;
            this.gbxImpreso.Text = "Impreso";
            // 
            // txtImpreso
            // 
            this.txtImpreso.IsNumeric = false;
            this.txtImpreso.Location = new System.Drawing.Point(25, 20);
            this.txtImpreso.Name = "txtImpreso";
            this.txtImpreso.Size = new System.Drawing.Size(50, 16);
            this.txtImpreso.TabIndex = 3;
            // 
            // lblPuntoVenta
            // 
            this.lblPuntoVenta.BackColor = System.Drawing.SystemColors.Control;
            this.lblPuntoVenta.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblPuntoVenta.Location = new System.Drawing.Point(7, 22);
            this.lblPuntoVenta.Margin = new System.Windows.Forms.Padding(0);
            this.lblPuntoVenta.Name = "lblPuntoVenta";
            this.lblPuntoVenta.Size = new System.Drawing.Size(17, 13);
            this.lblPuntoVenta.TabIndex = 259;
            this.lblPuntoVenta.Text = "P/V";
            this.lblPuntoVenta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAlta
            // 
            this.btnAlta.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnAlta.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnAlta.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAlta.Location = new System.Drawing.Point(615, 380);
            this.btnAlta.Margin = new System.Windows.Forms.Padding(0);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Padding = new System.Windows.Forms.Padding(4, 3, 4, 6);
            this.btnAlta.Size = new System.Drawing.Size(148, 33);
            this.btnAlta.TabIndex = 127;
            this.btnAlta.Text = "Ingresar Factura";
            this.btnAlta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAlta.UseVisualStyleBackColor = true;
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // gbxTipoDocumento
            // 
            this.gbxTipoDocumento.Controls.Add(this.cmbTipoDocumento);
            this.gbxTipoDocumento.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.gbxTipoDocumento.Location = new System.Drawing.Point(16, 49);
            this.gbxTipoDocumento.Name = "gbxTipoDocumento";
            this.gbxTipoDocumento.Size = new System.Drawing.Size(485, 43);
            this.gbxTipoDocumento.TabIndex = 1;
            this.gbxTipoDocumento.TabStop = false;
            this.gbxTipoDocumento.Text = "Tipo Documento";
            // 
            // cmbTipoDocumento
            // 
            this.cmbTipoDocumento.CancelKeys = false;
            this.cmbTipoDocumento.FormattingEnabled = true;
            this.cmbTipoDocumento.Location = new System.Drawing.Point(8, 18);
            this.cmbTipoDocumento.Name = "cmbTipoDocumento";
            this.cmbTipoDocumento.Size = new System.Drawing.Size(472, 21);
            this.cmbTipoDocumento.TabIndex = 126;
            // 
            // gbxFecha
            // 
            this.gbxFecha.Controls.Add(this.dtpFecha);
            this.gbxFecha.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.gbxFecha.Location = new System.Drawing.Point(583, 49);
            this.gbxFecha.Name = "gbxFecha";
            this.gbxFecha.Size = new System.Drawing.Size(180, 43);
            this.gbxFecha.TabIndex = 3;
            this.gbxFecha.TabStop = false;
            this.gbxFecha.Text = "Fecha";
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFecha.Location = new System.Drawing.Point(16, 18);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new System.Drawing.Size(152, 21);
            this.dtpFecha.TabIndex = 201;
            this.dtpFecha.Tag = "12431234";
            this.dtpFecha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dtpFecha_KeyPress);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cmbIVA);
            this.groupBox6.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.groupBox6.Location = new System.Drawing.Point(500, 94);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(263, 49);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Total";
            // 
            // cmbIVA
            // 
            this.cmbIVA.FormattingEnabled = true;
            this.cmbIVA.Location = new System.Drawing.Point(14, 21);
            this.cmbIVA.Name = "cmbIVA";
            this.cmbIVA.Size = new System.Drawing.Size(235, 21);
            this.cmbIVA.TabIndex = 7;
            this.cmbIVA.SelectedIndexChanged += new System.EventHandler(this.cmbIVA_SelectedIndexChanged);
            // 
            // gbxEntidadAsociada
            // 
            this.gbxEntidadAsociada.Controls.Add(this.btnBuscarCliente);
            this.gbxEntidadAsociada.Controls.Add(this.txtRSocial);
            this.gbxEntidadAsociada.Controls.Add(this.txtCodCliente);
            this.gbxEntidadAsociada.Controls.Add(this.txtCUIT);
            this.gbxEntidadAsociada.Controls.Add(this.label2);
            this.gbxEntidadAsociada.Controls.Add(this.label1);
            this.gbxEntidadAsociada.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.gbxEntidadAsociada.Location = new System.Drawing.Point(11, 94);
            this.gbxEntidadAsociada.Name = "gbxEntidadAsociada";
            this.gbxEntidadAsociada.Size = new System.Drawing.Size(483, 49);
            this.gbxEntidadAsociada.TabIndex = 4;
            this.gbxEntidadAsociada.TabStop = false;
            this.gbxEntidadAsociada.Text = "Entidad/Cliente";
            // 
            // btnBuscarCliente
            // 
            this.btnBuscarCliente.Image = global::DeltaGestion.Properties.Resources.buscar16x16;
            this.btnBuscarCliente.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBuscarCliente.Location = new System.Drawing.Point(448, 19);
            this.btnBuscarCliente.Margin = new System.Windows.Forms.Padding(0);
            this.btnBuscarCliente.Name = "btnBuscarCliente";
            this.btnBuscarCliente.Size = new System.Drawing.Size(28, 23);
            this.btnBuscarCliente.TabIndex = 146;
            this.btnBuscarCliente.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBuscarCliente.UseVisualStyleBackColor = true;
            this.btnBuscarCliente.Click += new System.EventHandler(this.btnBuscarCliente_Click);
            // 
            // txtRSocial
            // 
            this.txtRSocial.IsNumeric = false;
            this.txtRSocial.LastControlForm = false;
            this.txtRSocial.Location = new System.Drawing.Point(147, 20);
            this.txtRSocial.Name = "txtRSocial";
            this.txtRSocial.ReadOnly = true;
            this.txtRSocial.Size = new System.Drawing.Size(302, 21);
            this.txtRSocial.TabIndex = 144;
            this.txtRSocial.Tag = "12431234";
            // 
            // txtCodCliente
            // 
            this.txtCodCliente.Location = new System.Drawing.Point(72, 20);
            this.txtCodCliente.Name = "txtCodCliente";
            this.txtCodCliente.ReadOnly = true;
            this.txtCodCliente.Size = new System.Drawing.Size(72, 21);
            this.txtCodCliente.TabIndex = 28;
            this.txtCodCliente.Tag = "12431234";
            // 
            // txtCUIT
            // 
            this.txtCUIT.IsNumeric = false;
            this.txtCUIT.LastControlForm = false;
            this.txtCUIT.Location = new System.Drawing.Point(5, 20);
            this.txtCUIT.Name = "txtCUIT";
            this.txtCUIT.ReadOnly = true;
            this.txtCUIT.Size = new System.Drawing.Size(64, 21);
            this.txtCUIT.TabIndex = 142;
            this.txtCUIT.Tag = "12431234";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label2.Location = new System.Drawing.Point(72, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Código";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "CUIT";
            // 
            // gbxTotalesDocumento
            // 
            this.gbxTotalesDocumento.Controls.Add(this.chkPreciosIVAIncluido);
            this.gbxTotalesDocumento.Controls.Add(this.txtPercepciones);
            this.gbxTotalesDocumento.Controls.Add(this.label9);
            this.gbxTotalesDocumento.Controls.Add(this.label15);
            this.gbxTotalesDocumento.Controls.Add(this.txtGravado);
            this.gbxTotalesDocumento.Controls.Add(this.label14);
            this.gbxTotalesDocumento.Controls.Add(this.txtNoGravado);
            this.gbxTotalesDocumento.Controls.Add(this.label13);
            this.gbxTotalesDocumento.Controls.Add(this.txtTotal);
            this.gbxTotalesDocumento.Controls.Add(this.label12);
            this.gbxTotalesDocumento.Controls.Add(this.txtIVA);
            this.gbxTotalesDocumento.Controls.Add(this.label10);
            this.gbxTotalesDocumento.Controls.Add(this.txtSubtotal);
            this.gbxTotalesDocumento.Controls.Add(this.btnRestablecerTotales);
            this.gbxTotalesDocumento.Controls.Add(this.btnAgregar);
            this.gbxTotalesDocumento.Controls.Add(this.gbxMontoGravado);
            this.Controls.Add(this.groupBox6);
            this.gbxTotalesDocumento.Location = new System.Drawing.Point(11, 151);
            this.gbxTotalesDocumento.Name = "gbxTotalesDocumento";
            this.gbxTotalesDocumento.Size = new System.Drawing.Size(752, 113);
            this.gbxTotalesDocumento.TabIndex = 86;
            this.gbxTotalesDocumento.TabStop = false;
            this.gbxTotalesDocumento.Text = "Importes Totales";
            // 
            // chkPreciosIVAIncluido
            // 
            this.chkPreciosIVAIncluido.BackColor = System.Drawing.Color.Transparent;
            this.chkPreciosIVAIncluido.Location = new System.Drawing.Point(105, 21);
            this.chkPreciosIVAIncluido.Margin = new System.Windows.Forms.Padding(2);
            this.chkPreciosIVAIncluido.Name = "chkPreciosIVAIncluido";
            this.chkPreciosIVAIncluido.Size = new System.Drawing.Size(96, 17);
            this.chkPreciosIVAIncluido.TabIndex = 283;
            this.chkPreciosIVAIncluido.Text = "Precios con IVA";
            this.chkPreciosIVAIncluido.UseVisualStyleBackColor = true;
            // 
            // txtPercepciones
            // 
            this.txtPercepciones.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtPercepciones.Location = new System.Drawing.Point(108, 83);
            this.txtPercepciones.Name = "txtPercepciones";
            this.txtPercepciones.ReadOnly = true;
            this.txtPercepciones.SelectTextOnFocus = false;
            this.txtPercepciones.Size = new System.Drawing.Size(100, 21);
            this.txtPercepciones.TabIndex = 282;
            this.txtPercepciones.Tag = "12431234";
            this.txtPercepciones.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label9.Location = new System.Drawing.Point(108, 69);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 13);
            this.label9.TabIndex = 281;
            this.label9.Text = "Percepciones/Otros";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label15.Location = new System.Drawing.Point(2, 69);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(49, 13);
            this.label15.TabIndex = 280;
            this.label15.Text = "Gravado";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtGravado
            // 
            this.txtGravado.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtGravado.Location = new System.Drawing.Point(5, 83);
            this.txtGravado.Name = "txtGravado";
            this.txtGravado.ReadOnly = true;
            this.txtGravado.SelectTextOnFocus = false;
            this.txtGravado.Size = new System.Drawing.Size(100, 21);
            this.txtGravado.TabIndex = 279;
            this.txtGravado.Tag = "12431234";
            this.txtGravado.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label14.Location = new System.Drawing.Point(422, 69);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(62, 13);
            this.label14.TabIndex = 278;
            this.label14.Text = "No Gravado";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtNoGravado
            // 
            this.txtNoGravado.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtNoGravado.Location = new System.Drawing.Point(425, 83);
            this.txtNoGravado.Name = "txtNoGravado";
            this.txtNoGravado.ReadOnly = true;
            this.txtNoGravado.SelectTextOnFocus = false;
            this.txtNoGravado.Size = new System.Drawing.Size(100, 21);
            this.txtNoGravado.TabIndex = 277;
            this.txtNoGravado.Tag = "12431234";
            this.txtNoGravado.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label13.Location = new System.Drawing.Point(645, 40);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 13);
            this.label13.TabIndex = 276;
            this.label13.Text = "Total";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTotal
            // 
            this.txtTotal.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtTotal.Location = new System.Drawing.Point(648, 54);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.SelectTextOnFocus = false;
            this.txtTotal.Size = new System.Drawing.Size(100, 21);
            this.txtTotal.TabIndex = 275;
            this.txtTotal.Tag = "12431234";
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label12.Location = new System.Drawing.Point(533, 40);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(18, 13);
            this.label12.TabIndex = 274;
            this.label12.Text = "IVA";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtIVA
            // 
            this.txtIVA.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtIVA.Location = new System.Drawing.Point(536, 54);
            this.txtIVA.Name = "txtIVA";
            this.txtIVA.ReadOnly = true;
            this.txtIVA.SelectTextOnFocus = false;
            this.txtIVA.Size = new System.Drawing.Size(100, 21);
            this.txtIVA.TabIndex = 273;
            this.txtIVA.Tag = "12431234";
            this.txtIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label10.Location = new System.Drawing.Point(419, 40);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(46, 13);
            this.label10.TabIndex = 272;
            this.label10.Text = "Subtotal";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSubtotal
            // 
            this.txtSubtotal.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtSubtotal.Location = new System.Drawing.Point(422, 54);
            this.txtSubtotal.Name = "txtSubtotal";
            this.txtSubtotal.ReadOnly = true;
            this.txtSubtotal.SelectTextOnFocus = false;
            this.txtSubtotal.Size = new System.Drawing.Size(100, 21);
            this.txtSubtotal.TabIndex = 271;
            this.txtSubtotal.Tag = "12431234";
            this.txtSubtotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnRestablecerTotales
            // 
            this.btnRestablecerTotales.Enabled = false;
            this.btnRestablecerTotales.Image = global::DeltaGestion.Properties.Resources.eliminar16x16;
            this.btnRestablecerTotales.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRestablecerTotales.Location = new System.Drawing.Point(264, 48);
            this.btnRestablecerTotales.Margin = new System.Windows.Forms.Padding(2);
            this.btnRestablecerTotales.Name = "btnRestablecerTotales";
            this.btnRestablecerTotales.Size = new System.Drawing.Size(122, 31);
            this.btnRestablecerTotales.TabIndex = 270;
            this.btnRestablecerTotales.Text = "Restablecer";
            this.btnRestablecerTotales.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRestablecerTotales.UseVisualStyleBackColor = true;
            this.btnRestablecerTotales.Click += new System.EventHandler(this.btnRestablecerTotales_Click);
            // 
            // btnAgregar
            // 
            this.btnAgregar.Image = global::DeltaGestion.Properties.Resources.agregar16x16;
            this.btnAgregar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAgregar.Location = new System.Drawing.Point(264, 52);
            this.btnAgregar.Margin = new System.Windows.Forms.Padding(2);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(122, 31);
            this.btnAgregar.TabIndex = 269;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // gbxMontoGravado
            // 
            this.gbxMontoGravado.Controls.Add(this.txtMontoGravado);
            this.gbxMontoGravado.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.gbxMontoGravado.Location = new System.Drawing.Point(500, 49);
            this.gbxMontoGravado.Name = "gbxMontoGravado";
            this.gbxMontoGravado.Size = new System.Drawing.Size(180, 43);
            this.gbxMontoGravado.TabIndex = 84;
            this.gbxMontoGravado.TabStop = false;
            this.gbxMontoGravado.Text = "Monto Gravado";
            // 
            // txtMontoGravado
            // 
            this.txtMontoGravado.IsDecimalNumeric = false;
            this.txtMontoGravado.LastControlForm = false;
            this.txtMontoGravado.Location = new System.Drawing.Point(12, 18);
            this.txtMontoGravado.Name = "txtMontoGravado";
            this.txtMontoGravado.Size = new System.Drawing.Size(156, 21);
            this.txtMontoGravado.TabIndex = 206;
            this.txtMontoGravado.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMontoGravado_KeyPress);
            // 
            // gbxInformacionAdicional
            // 
            this.gbxInformacionAdicional.Controls.Add(this.btnDetalle);
            this.gbxInformacionAdicional.Controls.Add(this.gbxCondicionVenta);
            this.gbxInformacionAdicional.Controls.Add(this.gbxVencimientoCAE);
            this.gbxInformacionAdicional.Controls.Add(this.gbxNumeroCAE);
            this.gbxInformacionAdicional.Location = new System.Drawing.Point(11, 265);
            this.gbxInformacionAdicional.Name = "gbxInformacionAdicional";
            this.gbxInformacionAdicional.Size = new System.Drawing.Size(752, 112);
            this.gbxInformacionAdicional.TabIndex = 162;
            this.gbxInformacionAdicional.TabStop = false;
            this.gbxInformacionAdicional.Text = "Información Adicional";
            // 
            // btnDetalle
            // 
            this.btnDetalle.Image = global::DeltaGestion.Properties.Resources.editar16x16;
            this.btnDetalle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDetalle.Location = new System.Drawing.Point(288, 68);
            this.btnDetalle.Name = "btnDetalle";
            this.btnDetalle.Size = new System.Drawing.Size(174, 28);
            this.btnDetalle.TabIndex = 162;
            this.btnDetalle.Text = "Detalle";
            this.btnDetalle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDetalle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDetalle.UseVisualStyleBackColor = true;
            this.btnDetalle.Click += new System.EventHandler(this.btnDetalle_Click);
            // 
            // gbxCondicionVenta
            // 
            this.gbxCondicionVenta.Controls.Add(this.cmbCondicionVenta);
            this.gbxCondicionVenta.Location = new System.Drawing.Point(472, 13);
            this.gbxCondicionVenta.Name = "gbxCondicionVenta";
            this.gbxCondicionVenta.Size = new System.Drawing.Size(260, 43);
            this.gbxCondicionVenta.TabIndex = 287;
            this.gbxCondicionVenta.TabStop = false;
            this.gbxCondicionVenta.Text = "Condición de Venta";
            // 
            // cmbCondicionVenta
            // 
            this.cmbCondicionVenta.CancelKeys = false;
            this.cmbCondicionVenta.FormattingEnabled = true;
            this.cmbCondicionVenta.Location = new System.Drawing.Point(8, 18);
            this.cmbCondicionVenta.Name = "cmbCondicionVenta";
            this.cmbCondicionVenta.Size = new System.Drawing.Size(245, 21);
            this.cmbCondicionVenta.TabIndex = 128;
            // 
            // gbxVencimientoCAE
            // 
            this.gbxVencimientoCAE.Controls.Add(this.dtpVencimientoCAECAI);
            this.gbxVencimientoCAE.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.gbxVencimientoCAE.Location = new System.Drawing.Point(240, 13);
            this.gbxVencimientoCAE.Name = "gbxVencimientoCAE";
            this.gbxVencimientoCAE.Size = new System.Drawing.Size(227, 43);
            this.gbxVencimientoCAE.TabIndex = 287;
            this.gbxVencimientoCAE.TabStop = false;
            this.gbxVencimientoCAE.Text = "Vencimiento CAE";
            // 
            // dtpVencimientoCAECAI
            // 
            this.dtpVencimientoCAECAI.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpVencimientoCAECAI.Location = new System.Drawing.Point(8, 18);
            this.dtpVencimientoCAECAI.Name = "dtpVencimientoCAECAI";
            this.dtpVencimientoCAECAI.Size = new System.Drawing.Size(211, 21);
            this.dtpVencimientoCAECAI.TabIndex = 202;
            this.dtpVencimientoCAECAI.Tag = "12431234";
            // 
            // gbxNumeroCAE
            // 
            this.gbxNumeroCAE.Controls.Add(this.txtCAECAI);
            this.gbxNumeroCAE.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.gbxNumeroCAE.Location = new System.Drawing.Point(8, 13);
            this.gbxNumeroCAE.Name = "gbxNumeroCAE";
            this.gbxNumeroCAE.Size = new System.Drawing.Size(231, 43);
            this.gbxNumeroCAE.TabIndex = 0;
            this.gbxNumeroCAE.TabStop = false;
            this.gbxNumeroCAE.Text = "Número CAE";
            // 
            // txtCAECAI
            // 
            this.txtCAECAI.IsNumeric = false;
            this.txtCAECAI.LastControlForm = false;
            this.txtCAECAI.Location = new System.Drawing.Point(8, 18);
            this.txtCAECAI.Name = "txtCAECAI";
            this.txtCAECAI.Size = new System.Drawing.Size(216, 21);
            this.txtCAECAI.TabIndex = 29;
            // 
            // gbxConceptoGeneral
            // 
            this.gbxConceptoGeneral.BackColor = System.Drawing.Color.Transparent;
            this.gbxConceptoGeneral.Controls.Add(this.rdbProductoServicio);
            this.gbxConceptoGeneral.Controls.Add(this.rdbServicio);
            this.gbxConceptoGeneral.Controls.Add(this.rdbProducto);
            this.gbxConceptoGeneral.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.gbxConceptoGeneral.Location = new System.Drawing.Point(11, 5);
            this.gbxConceptoGeneral.Name = "gbxConceptoGeneral";
            this.gbxConceptoGeneral.Size = new System.Drawing.Size(752, 43);
            this.gbxConceptoGeneral.TabIndex = 0;
            this.gbxConceptoGeneral.TabStop = false;
            this.gbxConceptoGeneral.Text = "Concepto";
            // 
            // rdbProductoServicio
            // 
            this.rdbProductoServicio.AutoCheck = false;
            this.rdbProductoServicio.AutoSize = true;
            this.rdbProductoServicio.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.rdbProductoServicio.Location = new System.Drawing.Point(312, 18);
            this.rdbProductoServicio.Name = "rdbProductoServicio";
            this.rdbProductoServicio.Size = new System.Drawing.Size(127, 17);
            this.rdbProductoServicio.TabIndex = 86;
            this.rdbProductoServicio.Text = "Productos y Servicios";
            this.rdbProductoServicio.UseVisualStyleBackColor = true;
            this.rdbProductoServicio.Click += new System.EventHandler(this.rdbProductoServicio_Click);
            // 
            // rdbServicio
            // 
            this.rdbServicio.AutoCheck = false;
            this.rdbServicio.AutoSize = true;
            this.rdbServicio.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.rdbServicio.Location = new System.Drawing.Point(108, 18);
            this.rdbServicio.Name = "rdbServicio";
            this.rdbServicio.Size = new System.Drawing.Size(67, 17);
            this.rdbServicio.TabIndex = 120;
            this.rdbServicio.Text = "Servicios";
            this.rdbServicio.UseVisualStyleBackColor = true;
            this.rdbServicio.Click += new System.EventHandler(this.rdbServicio_Click);
            // 
            // rdbProducto
            // 
            this.rdbProducto.AutoCheck = false;
            this.rdbProducto.AutoSize = true;
            this.rdbProducto.Checked = true;
            this.rdbProducto.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.rdbProducto.Location = new System.Drawing.Point(6, 18);
            this.rdbProducto.Margin = new System.Windows.Forms.Padding(0);
            this.rdbProducto.Name = "rdbProducto";
            this.rdbProducto.Size = new System.Drawing.Size(72, 17);
            this.rdbProducto.TabIndex = 85;
            this.rdbProducto.TabStop = true;
            this.rdbProducto.Text = "Productos";
            this.rdbProducto.UseVisualStyleBackColor = true;
            this.rdbProducto.Click += new System.EventHandler(this.rdbProducto_Click);
            // 
            // frmIngresarCompra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(929, 426);
            this.Controls.Add(this.gbxConceptoGeneral);
            this.Controls.Add(this.gbxInformacionAdicional);
            this.Controls.Add(this.gbxTotalesDocumento);
            this.Controls.Add(this.gbxFecha);
            this.Controls.Add(this.gbxEntidadAsociada);
            this.Controls.Add(this.gbxTipoDocumento);
            this.Controls.Add(this.btnAlta);
            this.Controls.Add(this.gbxImpreso);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIngresarCompra";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ingresar Factura de Compra";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmIngresarCompra_FormClosing);
            this.Shown += new System.EventHandler(this.frmIngresarCompra_Shown);
            this.gbxImpreso.ResumeLayout(false);
            this.gbxImpreso.PerformLayout();
            this.gbxTipoDocumento.ResumeLayout(false);
            this.gbxFecha.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.gbxEntidadAsociada.ResumeLayout(false);
            this.gbxEntidadAsociada.PerformLayout();
            this.gbxTotalesDocumento.ResumeLayout(false);
            this.gbxTotalesDocumento.PerformLayout();
            this.gbxMontoGravado.ResumeLayout(false);
            this.gbxMontoGravado.PerformLayout();
            this.gbxInformacionAdicional.ResumeLayout(false);
            this.gbxCondicionVenta.ResumeLayout(false);
            this.gbxVencimientoCAE.ResumeLayout(false);
            this.gbxNumeroCAE.ResumeLayout(false);
            this.gbxNumeroCAE.PerformLayout();
            this.gbxConceptoGeneral.ResumeLayout(false);
            this.gbxConceptoGeneral.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
