namespace DeltaGestion.GUI
{
   public partial class frmAltaDocumento : FormEx
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         // components stays null when no designer component needs disposal, so this check keeps
         // Dispose from throwing.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAltaDocumento));
         this.gbxLetra = new System.Windows.Forms.GroupBox();
         this.cmbLetra = new DeltaGestion.ComboBoxEx();
         this.gbxImpreso = new System.Windows.Forms.GroupBox();
         this.txtImpreso = new DeltaGestion.TextBoxEx();
         this.lblPuntoVenta = new System.Windows.Forms.Label();
         this.btnAlta = new System.Windows.Forms.Button();
         this.gbxTipoDocumento = new System.Windows.Forms.GroupBox();
         this.cmbTipoDocumento = new DeltaGestion.ComboBoxEx();
         this.gbxFecha = new System.Windows.Forms.GroupBox();
         this.dtpFecha = new DeltaGestion.DateTimePickerEx();
         this.groupBox6 = new System.Windows.Forms.GroupBox();
         this.cmbIVA = new DeltaGestion.ComboBoxEx();
         this.gbxEntidadAsociada = new System.Windows.Forms.GroupBox();
         this.btnBuscarCliente = new System.Windows.Forms.Button();
         this.rdbClienteIdentificado = new DeltaGestion.GUI.RadioButtonEx();
         this.rdbConsumidorFinal = new DeltaGestion.GUI.RadioButtonEx();
         this.txtRSocial = new DeltaGestion.TextBoxEx();
         this.txtCodCliente = new DeltaGestion.TextBoxEx();
         this.txtCUIT = new DeltaGestion.TextBoxEx();
         this.label2 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.gbxEstadoDocumento = new System.Windows.Forms.GroupBox();
         this.rdbDocumentoEmitido = new DeltaGestion.GUI.RadioButtonEx();
         this.rdbDocumentoAnulado = new DeltaGestion.GUI.RadioButtonEx();
         this.gbxTotalesDocumento = new System.Windows.Forms.GroupBox();
         this.chkPreciosIVAIncluido = new DeltaGestion.CheckBoxEx();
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
         this.dtpVencimientoCAECAI = new DeltaGestion.DateTimePickerEx();
         this.gbxNumeroCAE = new System.Windows.Forms.GroupBox();
         this.txtCAECAI = new DeltaGestion.TextBoxEx();
         this.gbxConceptoGeneral = new System.Windows.Forms.GroupBox();
         this.rdbProductoServicio = new DeltaGestion.GUI.RadioButtonEx();
         this.rdbServicio = new DeltaGestion.GUI.RadioButtonEx();
         this.rdbProducto = new DeltaGestion.GUI.RadioButtonEx();
         this.gbxLetra.SuspendLayout();
         this.gbxImpreso.SuspendLayout();
         this.gbxTipoDocumento.SuspendLayout();
         this.gbxFecha.SuspendLayout();
         this.groupBox6.SuspendLayout();
         this.gbxEntidadAsociada.SuspendLayout();
         this.gbxEstadoDocumento.SuspendLayout();
         this.gbxTotalesDocumento.SuspendLayout();
         this.gbxMontoGravado.SuspendLayout();
         this.gbxInformacionAdicional.SuspendLayout();
         this.gbxCondicionVenta.SuspendLayout();
         this.gbxVencimientoCAE.SuspendLayout();
         this.gbxNumeroCAE.SuspendLayout();
         this.gbxConceptoGeneral.SuspendLayout();
         this.SuspendLayout();
         // 
         // gbxLetra
         // 
         this.gbxLetra.Controls.Add(this.cmbLetra);
         this.gbxLetra.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
         this.gbxLetra.Location = new System.Drawing.Point(12, 12);
         this.gbxLetra.Name = "gbxLetra";
         this.gbxLetra.Size = new System.Drawing.Size(142, 50);
         this.gbxLetra.TabIndex = 0;
         this.gbxLetra.TabStop = false;
         this.gbxLetra.Text = "Letra";
         // 
         // cmbLetra
         // 
         this.cmbLetra.CancelKeys = false;
         this.cmbLetra.FormattingEnabled = true;
         this.cmbLetra.Location = new System.Drawing.Point(10, 16);
         this.cmbLetra.Name = "cmbLetra";
         this.cmbLetra.Size = new System.Drawing.Size(124, 23);
         this.cmbLetra.TabIndex = 0;
         // 
         // gbxImpreso
         // 
         this.gbxImpreso.Controls.Add(this.txtImpreso);
         this.gbxImpreso.Controls.Add(this.lblPuntoVenta);
         this.gbxImpreso.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
         this.gbxImpreso.Location = new System.Drawing.Point(160, 12);
         this.gbxImpreso.Name = "gbxImpreso";
         this.gbxImpreso.Size = new System.Drawing.Size(279, 50);
         this.gbxImpreso.TabIndex = 1;
         this.gbxImpreso.TabStop = false;
         this.gbxImpreso.Text = "Documento Impreso";
         // 
         // txtImpreso
         // 
         this.txtImpreso.IsNumeric = false;
         this.txtImpreso.Location = new System.Drawing.Point(148, 16);
         this.txtImpreso.Name = "txtImpreso";
         this.txtImpreso.Size = new System.Drawing.Size(121, 23);
         this.txtImpreso.TabIndex = 1;
         // 
         // lblPuntoVenta
         // 
         this.lblPuntoVenta.BackColor = System.Drawing.Color.Transparent;
         this.lblPuntoVenta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.lblPuntoVenta.Location = new System.Drawing.Point(12, 20);
         this.lblPuntoVenta.Margin = new System.Windows.Forms.Padding(6);
         this.lblPuntoVenta.Name = "lblPuntoVenta";
         this.lblPuntoVenta.Size = new System.Drawing.Size(132, 19);
         this.lblPuntoVenta.TabIndex = 0;
         this.lblPuntoVenta.Text = "Punto de Venta - Nro.";
         this.lblPuntoVenta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // btnAlta
         // 
         this.btnAlta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
         this.btnAlta.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
         this.btnAlta.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.btnAlta.Location = new System.Drawing.Point(580, 20);
         this.btnAlta.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
         this.btnAlta.Name = "btnAlta";
         this.btnAlta.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
         this.btnAlta.Size = new System.Drawing.Size(156, 44);
         this.btnAlta.TabIndex = 2;
         this.btnAlta.Text = "Alta de Documento";
         this.btnAlta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.btnAlta.UseVisualStyleBackColor = true;
         this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
         // 
         // gbxTipoDocumento
         // 
         this.gbxTipoDocumento.Controls.Add(this.cmbTipoDocumento);
         this.gbxTipoDocumento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
         this.gbxTipoDocumento.Location = new System.Drawing.Point(12, 62);
         this.gbxTipoDocumento.Name = "gbxTipoDocumento";
         this.gbxTipoDocumento.Size = new System.Drawing.Size(302, 50);
         this.gbxTipoDocumento.TabIndex = 3;
         this.gbxTipoDocumento.TabStop = false;
         this.gbxTipoDocumento.Text = "Tipo de Documento";
         // 
         // cmbTipoDocumento
         // 
         this.cmbTipoDocumento.CancelKeys = false;
         this.cmbTipoDocumento.FormattingEnabled = true;
         this.cmbTipoDocumento.Location = new System.Drawing.Point(10, 16);
         this.cmbTipoDocumento.Name = "cmbTipoDocumento";
         this.cmbTipoDocumento.Size = new System.Drawing.Size(283, 23);
         this.cmbTipoDocumento.TabIndex = 0;
         // 
         // gbxFecha
         // 
         this.gbxFecha.Controls.Add(this.dtpFecha);
         this.gbxFecha.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
         this.gbxFecha.Location = new System.Drawing.Point(320, 62);
         this.gbxFecha.Name = "gbxFecha";
         this.gbxFecha.Size = new System.Drawing.Size(119, 50);
         this.gbxFecha.TabIndex = 4;
         this.gbxFecha.TabStop = false;
         this.gbxFecha.Text = "Fecha";
         // 
         // dtpFecha
         // 
         this.dtpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
         this.dtpFecha.Location = new System.Drawing.Point(32, 16);
         this.dtpFecha.Name = "dtpFecha";
         this.dtpFecha.Size = new System.Drawing.Size(85, 23);
         this.dtpFecha.TabIndex = 0;
         this.dtpFecha.Tag = "";
         this.dtpFecha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dtpFecha_KeyPress);
         // 
         // groupBox6
         // 
         this.groupBox6.Controls.Add(this.cmbIVA);
         this.groupBox6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
         this.groupBox6.Location = new System.Drawing.Point(12, 365);
         this.groupBox6.Name = "groupBox6";
         this.groupBox6.Size = new System.Drawing.Size(302, 50);
         this.groupBox6.TabIndex = 10;
         this.groupBox6.TabStop = false;
         this.groupBox6.Text = "Alícuota de IVA";
         // 
         // cmbIVA
         // 
         this.cmbIVA.FormattingEnabled = true;
         this.cmbIVA.Location = new System.Drawing.Point(10, 16);
         this.cmbIVA.Name = "cmbIVA";
         this.cmbIVA.Size = new System.Drawing.Size(283, 23);
         this.cmbIVA.TabIndex = 0;
         this.cmbIVA.SelectedIndexChanged += new System.EventHandler(this.cmbIVA_SelectedIndexChanged);
         // 
         // gbxEntidadAsociada
         // 
         this.gbxEntidadAsociada.Controls.Add(this.btnBuscarCliente);
         this.gbxEntidadAsociada.Controls.Add(this.rdbClienteIdentificado);
         this.gbxEntidadAsociada.Controls.Add(this.rdbConsumidorFinal);
         this.gbxEntidadAsociada.Controls.Add(this.txtRSocial);
         this.gbxEntidadAsociada.Controls.Add(this.txtCodCliente);
         this.gbxEntidadAsociada.Controls.Add(this.txtCUIT);
         this.gbxEntidadAsociada.Controls.Add(this.label2);
         this.gbxEntidadAsociada.Controls.Add(this.label1);
         this.gbxEntidadAsociada.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
         this.gbxEntidadAsociada.Location = new System.Drawing.Point(12, 112);
         this.gbxEntidadAsociada.Name = "gbxEntidadAsociada";
         this.gbxEntidadAsociada.Size = new System.Drawing.Size(302, 127);
         this.gbxEntidadAsociada.TabIndex = 5;
         this.gbxEntidadAsociada.TabStop = false;
         this.gbxEntidadAsociada.Text = "Entidad Asociada";
         // 
         // btnBuscarCliente
         // 
         this.btnBuscarCliente.Image = global::DeltaGestion.Properties.Resources.buscar16x16;
         this.btnBuscarCliente.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.btnBuscarCliente.Location = new System.Drawing.Point(226, 39);
         this.btnBuscarCliente.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
         this.btnBuscarCliente.Name = "btnBuscarCliente";
         this.btnBuscarCliente.Size = new System.Drawing.Size(67, 27);
         this.btnBuscarCliente.TabIndex = 7;
         this.btnBuscarCliente.Text = "Buscar";
         this.btnBuscarCliente.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.btnBuscarCliente.UseVisualStyleBackColor = true;
         this.btnBuscarCliente.Click += new System.EventHandler(this.btnBuscarCliente_Click);
         // 
         // rdbClienteIdentificado
         // 
         this.rdbClienteIdentificado.AutoCheck = false;
         this.rdbClienteIdentificado.AutoSize = true;
         this.rdbClienteIdentificado.Location = new System.Drawing.Point(11, 17);
         this.rdbClienteIdentificado.Name = "rdbClienteIdentificado";
         this.rdbClienteIdentificado.Size = new System.Drawing.Size(168, 19);
         this.rdbClienteIdentificado.TabIndex = 0;
         this.rdbClienteIdentificado.TabStop = true;
         this.rdbClienteIdentificado.Text = "Cliente identificado";
         this.rdbClienteIdentificado.UseVisualStyleBackColor = true;
         // 
         // rdbConsumidorFinal
         // 
         this.rdbConsumidorFinal.AutoCheck = false;
         this.rdbConsumidorFinal.AutoSize = true;
         this.rdbConsumidorFinal.Location = new System.Drawing.Point(181, 17);
         this.rdbConsumidorFinal.Name = "rdbConsumidorFinal";
         this.rdbConsumidorFinal.Size = new System.Drawing.Size(112, 19);
         this.rdbConsumidorFinal.TabIndex = 1;
         this.rdbConsumidorFinal.TabStop = true;
         this.rdbConsumidorFinal.Text = "Consumidor final";
         this.rdbConsumidorFinal.UseVisualStyleBackColor = true;
         this.rdbConsumidorFinal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rdbConsumidorFinal_KeyPress);
         // 
         // txtRSocial
         // 
         this.txtRSocial.IsNumeric = false;
         this.txtRSocial.LastControlForm = false;
         this.txtRSocial.Location = new System.Drawing.Point(67, 64);
         this.txtRSocial.Multiline = false;
         this.txtRSocial.Name = "txtRSocial";
         this.txtRSocial.ReadOnly = true;
         this.txtRSocial.Size = new System.Drawing.Size(226, 23);
         this.txtRSocial.TabIndex = 4;
         this.txtRSocial.Tag = "";
         // 
         // txtCodCliente
         // 
         this.txtCodCliente.Location = new System.Drawing.Point(92, 40);
         this.txtCodCliente.Multiline = false;
         this.txtCodCliente.Name = "txtCodCliente";
         this.txtCodCliente.ReadOnly = true;
         this.txtCodCliente.Size = new System.Drawing.Size(128, 23);
         this.txtCodCliente.TabIndex = 3;
         this.txtCodCliente.Tag = "";
         // 
         // txtCUIT
         // 
         this.txtCUIT.IsNumeric = false;
         this.txtCUIT.LastControlForm = false;
         this.txtCUIT.Location = new System.Drawing.Point(105, 100);
         this.txtCUIT.Multiline = false;
         this.txtCUIT.Name = "txtCUIT";
         this.txtCUIT.ReadOnly = true;
         this.txtCUIT.Size = new System.Drawing.Size(188, 23);
         this.txtCUIT.TabIndex = 5;
         this.txtCUIT.Tag = "";
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.label2.Location = new System.Drawing.Point(7, 44);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(73, 19);
         this.label2.TabIndex = 2;
         this.label2.Text = "Código / CI";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.label1.Location = new System.Drawing.Point(7, 68);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(55, 19);
         this.label1.TabIndex = 3;
         this.label1.Text = "R. Social";
         // 
         // gbxEstadoDocumento
         // 
         this.gbxEstadoDocumento.Controls.Add(this.rdbDocumentoEmitido);
         this.gbxEstadoDocumento.Controls.Add(this.rdbDocumentoAnulado);
         this.gbxEstadoDocumento.Location = new System.Drawing.Point(450, 12);
         this.gbxEstadoDocumento.Name = "gbxEstadoDocumento";
         this.gbxEstadoDocumento.Size = new System.Drawing.Size(124, 78);
         this.gbxEstadoDocumento.TabIndex = 2;
         this.gbxEstadoDocumento.TabStop = false;
         this.gbxEstadoDocumento.Text = "Estado del Documento";
         // 
         // rdbDocumentoEmitido
         // 
         this.rdbDocumentoEmitido.AutoCheck = false;
         this.rdbDocumentoEmitido.AutoSize = true;
         this.rdbDocumentoEmitido.Location = new System.Drawing.Point(11, 17);
         this.rdbDocumentoEmitido.Name = "rdbDocumentoEmitido";
         this.rdbDocumentoEmitido.Size = new System.Drawing.Size(99, 19);
         this.rdbDocumentoEmitido.TabIndex = 0;
         this.rdbDocumentoEmitido.TabStop = true;
         this.rdbDocumentoEmitido.Text = "Emitido";
         this.rdbDocumentoEmitido.UseVisualStyleBackColor = true;
         this.rdbDocumentoEmitido.Click += new System.EventHandler(this.rdbDocumentoEmitido_Click);
         this.rdbDocumentoEmitido.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rdbTipoDocumento_KeyPress);
         // 
         // rdbDocumentoAnulado
         // 
         this.rdbDocumentoAnulado.AutoCheck = false;
         this.rdbDocumentoAnulado.AutoSize = true;
         this.rdbDocumentoAnulado.Location = new System.Drawing.Point(11, 41);
         this.rdbDocumentoAnulado.Name = "rdbDocumentoAnulado";
         this.rdbDocumentoAnulado.Size = new System.Drawing.Size(100, 19);
         this.rdbDocumentoAnulado.TabIndex = 1;
         this.rdbDocumentoAnulado.TabStop = true;
         this.rdbDocumentoAnulado.Text = "Anulado";
         this.rdbDocumentoAnulado.UseVisualStyleBackColor = true;
         this.rdbDocumentoAnulado.Click += new System.EventHandler(this.rdbDocumentoAnulado_Click);
         this.rdbDocumentoAnulado.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rdbTipoDocumento_KeyPress);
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
         this.gbxTotalesDocumento.Controls.Add(this.groupBox6);
         this.gbxTotalesDocumento.Location = new System.Drawing.Point(320, 254);
         this.gbxTotalesDocumento.Name = "gbxTotalesDocumento";
         this.gbxTotalesDocumento.Size = new System.Drawing.Size(414, 421);
         this.gbxTotalesDocumento.TabIndex = 0;
         this.gbxTotalesDocumento.TabStop = false;
         this.gbxTotalesDocumento.Text = "Totales del Documento";
         // 
         // chkPreciosIVAIncluido
         // 
         this.chkPreciosIVAIncluido.BackColor = System.Drawing.SystemColors.Control;
         this.chkPreciosIVAIncluido.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.chkPreciosIVAIncluido.Location = new System.Drawing.Point(11, 191);
         this.chkPreciosIVAIncluido.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
         this.chkPreciosIVAIncluido.Name = "chkPreciosIVAIncluido";
         this.chkPreciosIVAIncluido.Size = new System.Drawing.Size(236, 19);
         this.chkPreciosIVAIncluido.TabIndex = 11;
         this.chkPreciosIVAIncluido.TabStop = true;
         this.chkPreciosIVAIncluido.Text = "El subtotal ya incluye el IVA";
         this.chkPreciosIVAIncluido.UseVisualStyleBackColor = true;
         // 
         // txtPercepciones
         // 
         this.txtPercepciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.txtPercepciones.Location = new System.Drawing.Point(248, 18);
         this.txtPercepciones.Multiline = false;
         this.txtPercepciones.Name = "txtPercepciones";
         this.txtPercepciones.ReadOnly = true;
         this.txtPercepciones.SelectTextOnFocus = true;
         this.txtPercepciones.Size = new System.Drawing.Size(155, 23);
         this.txtPercepciones.TabIndex = 1;
         this.txtPercepciones.Tag = "";
         this.txtPercepciones.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // label9
         // 
         this.label9.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.label9.Location = new System.Drawing.Point(165, 22);
         this.label9.Name = "label9";
         this.label9.Size = new System.Drawing.Size(82, 19);
         this.label9.TabIndex = 0;
         this.label9.Text = "Percepciones";
         this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // label15
         // 
         this.label15.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.label15.Location = new System.Drawing.Point(73, 108);
         this.label15.Name = "label15";
         this.label15.Size = new System.Drawing.Size(125, 19);
         this.label15.TabIndex = 6;
         this.label15.Text = "Monto gravado (IVA)";
         this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // txtGravado
         // 
         this.txtGravado.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.txtGravado.Location = new System.Drawing.Point(248, 74);
         this.txtGravado.Multiline = false;
         this.txtGravado.Name = "txtGravado";
         this.txtGravado.ReadOnly = true;
         this.txtGravado.SelectTextOnFocus = true;
         this.txtGravado.Size = new System.Drawing.Size(155, 23);
         this.txtGravado.TabIndex = 5;
         this.txtGravado.Tag = "";
         this.txtGravado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // label14
         // 
         this.label14.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.label14.Location = new System.Drawing.Point(121, 78);
         this.label14.Name = "label14";
         this.label14.Size = new System.Drawing.Size(137, 19);
         this.label14.TabIndex = 4;
         this.label14.Text = "Monto gravado (Base)";
         this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // txtNoGravado
         // 
         this.txtNoGravado.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.txtNoGravado.Location = new System.Drawing.Point(248, 46);
         this.txtNoGravado.Multiline = false;
         this.txtNoGravado.Name = "txtNoGravado";
         this.txtNoGravado.ReadOnly = true;
         this.txtNoGravado.SelectTextOnFocus = true;
         this.txtNoGravado.Size = new System.Drawing.Size(155, 23);
         this.txtNoGravado.TabIndex = 3;
         this.txtNoGravado.Tag = "";
         this.txtNoGravado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // label13
         // 
         this.label13.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.label13.Location = new System.Drawing.Point(93, 50);
         this.label13.Name = "label13";
         this.label13.Size = new System.Drawing.Size(165, 19);
         this.label13.TabIndex = 2;
         this.label13.Text = "Monto no gravado / exento";
         this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // txtTotal
         // 
         this.txtTotal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.txtTotal.Location = new System.Drawing.Point(248, 158);
         this.txtTotal.Multiline = false;
         this.txtTotal.Name = "txtTotal";
         this.txtTotal.ReadOnly = true;
         this.txtTotal.SelectTextOnFocus = true;
         this.txtTotal.Size = new System.Drawing.Size(155, 23);
         this.txtTotal.TabIndex = 9;
         this.txtTotal.Tag = "";
         this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // label12
         // 
         this.label12.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.label12.Location = new System.Drawing.Point(199, 162);
         this.label12.Name = "label12";
         this.label12.Size = new System.Drawing.Size(51, 19);
         this.label12.TabIndex = 8;
         this.label12.Text = "TOTAL";
         this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // txtIVA
         // 
         this.txtIVA.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.txtIVA.Location = new System.Drawing.Point(248, 130);
         this.txtIVA.Multiline = false;
         this.txtIVA.Name = "txtIVA";
         this.txtIVA.ReadOnly = true;
         this.txtIVA.SelectTextOnFocus = true;
         this.txtIVA.Size = new System.Drawing.Size(155, 23);
         this.txtIVA.TabIndex = 7;
         this.txtIVA.Tag = "";
         this.txtIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // label10
         // 
         this.label10.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.label10.Location = new System.Drawing.Point(219, 134);
         this.label10.Name = "label10";
         this.label10.Size = new System.Drawing.Size(31, 19);
         this.label10.TabIndex = 6;
         this.label10.Text = "IVA";
         this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // txtSubtotal
         // 
         this.txtSubtotal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.txtSubtotal.Location = new System.Drawing.Point(248, 102);
         this.txtSubtotal.Multiline = false;
         this.txtSubtotal.Name = "txtSubtotal";
         this.txtSubtotal.ReadOnly = true;
         this.txtSubtotal.SelectTextOnFocus = true;
         this.txtSubtotal.Size = new System.Drawing.Size(155, 23);
         this.txtSubtotal.TabIndex = 5;
         this.txtSubtotal.Tag = "";
         this.txtSubtotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // btnRestablecerTotales
         // 
         this.btnRestablecerTotales.Enabled = false;
         this.btnRestablecerTotales.Image = global::DeltaGestion.Properties.Resources.eliminar16x16;
         this.btnRestablecerTotales.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.btnRestablecerTotales.Location = new System.Drawing.Point(157, 274);
         this.btnRestablecerTotales.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
         this.btnRestablecerTotales.Name = "btnRestablecerTotales";
         this.btnRestablecerTotales.Size = new System.Drawing.Size(101, 34);
         this.btnRestablecerTotales.TabIndex = 13;
         this.btnRestablecerTotales.Text = "Restablecer";
         this.btnRestablecerTotales.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.btnRestablecerTotales.UseVisualStyleBackColor = true;
         this.btnRestablecerTotales.Click += new System.EventHandler(this.btnRestablecerTotales_Click);
         // 
         // btnAgregar
         // 
         this.btnAgregar.Image = global::DeltaGestion.Properties.Resources.agregar16x16;
         this.btnAgregar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.btnAgregar.Location = new System.Drawing.Point(46, 274);
         this.btnAgregar.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
         this.btnAgregar.Name = "btnAgregar";
         this.btnAgregar.Size = new System.Drawing.Size(101, 34);
         this.btnAgregar.TabIndex = 12;
         this.btnAgregar.Text = "Agregar";
         this.btnAgregar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.btnAgregar.UseVisualStyleBackColor = true;
         this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
         // 
         // gbxMontoGravado
         // 
         this.gbxMontoGravado.Controls.Add(this.txtMontoGravado);
         this.gbxMontoGravado.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
         this.gbxMontoGravado.Location = new System.Drawing.Point(12, 62);
         this.gbxMontoGravado.Name = "gbxMontoGravado";
         this.gbxMontoGravado.Size = new System.Drawing.Size(302, 50);
         this.gbxMontoGravado.TabIndex = 3;
         this.gbxMontoGravado.TabStop = false;
         this.gbxMontoGravado.Text = "Monto Gravado";
         // 
         // txtMontoGravado
         // 
         this.txtMontoGravado.IsDecimalNumeric = false;
         this.txtMontoGravado.LastControlForm = false;
         this.txtMontoGravado.Location = new System.Drawing.Point(10, 17);
         this.txtMontoGravado.Name = "txtMontoGravado";
         this.txtMontoGravado.Size = new System.Drawing.Size(105, 23);
         this.txtMontoGravado.TabIndex = 0;
         this.txtMontoGravado.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMontoGravado_KeyPress);
         // 
         // gbxInformacionAdicional
         // 
         this.gbxInformacionAdicional.Controls.Add(this.btnDetalle);
         this.gbxInformacionAdicional.Controls.Add(this.gbxCondicionVenta);
         this.gbxInformacionAdicional.Controls.Add(this.gbxVencimientoCAE);
         this.gbxInformacionAdicional.Controls.Add(this.gbxNumeroCAE);
         this.gbxInformacionAdicional.Location = new System.Drawing.Point(12, 254);
         this.gbxInformacionAdicional.Name = "gbxInformacionAdicional";
         this.gbxInformacionAdicional.Size = new System.Drawing.Size(302, 176);
         this.gbxInformacionAdicional.TabIndex = 9;
         this.gbxInformacionAdicional.TabStop = false;
         this.gbxInformacionAdicional.Text = "Información Adicional";
         // 
         // btnDetalle
         // 
         this.btnDetalle.Image = global::DeltaGestion.Properties.Resources.editar16x16;
         this.btnDetalle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.btnDetalle.Location = new System.Drawing.Point(232, 73);
         this.btnDetalle.Name = "btnDetalle";
         this.btnDetalle.Size = new System.Drawing.Size(62, 24);
         this.btnDetalle.TabIndex = 9;
         this.btnDetalle.Text = "Editar";
         this.btnDetalle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.btnDetalle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
         this.btnDetalle.UseVisualStyleBackColor = true;
         this.btnDetalle.Click += new System.EventHandler(this.btnDetalle_Click);
         // 
         // gbxCondicionVenta
         // 
         this.gbxCondicionVenta.Controls.Add(this.cmbCondicionVenta);
         this.gbxCondicionVenta.Location = new System.Drawing.Point(10, 16);
         this.gbxCondicionVenta.Name = "gbxCondicionVenta";
         this.gbxCondicionVenta.Size = new System.Drawing.Size(283, 53);
         this.gbxCondicionVenta.TabIndex = 0;
         this.gbxCondicionVenta.TabStop = false;
         this.gbxCondicionVenta.Text = "Condición de Venta";
         // 
         // cmbCondicionVenta
         // 
         this.cmbCondicionVenta.CancelKeys = false;
         this.cmbCondicionVenta.FormattingEnabled = true;
         this.cmbCondicionVenta.Location = new System.Drawing.Point(10, 16);
         this.cmbCondicionVenta.Name = "cmbCondicionVenta";
         this.cmbCondicionVenta.Size = new System.Drawing.Size(261, 23);
         this.cmbCondicionVenta.TabIndex = 0;
         // 
         // gbxVencimientoCAE
         // 
         this.gbxVencimientoCAE.Controls.Add(this.dtpVencimientoCAECAI);
         this.gbxVencimientoCAE.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
         this.gbxVencimientoCAE.Location = new System.Drawing.Point(10, 69);
         this.gbxVencimientoCAE.Name = "gbxVencimientoCAE";
         this.gbxVencimientoCAE.Size = new System.Drawing.Size(287, 29);
         this.gbxVencimientoCAE.TabIndex = 7;
         this.gbxVencimientoCAE.TabStop = false;
         this.gbxVencimientoCAE.Text = "Vto. CAE";
         // 
         // dtpVencimientoCAECAI
         // 
         this.dtpVencimientoCAECAI.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
         this.dtpVencimientoCAECAI.Location = new System.Drawing.Point(177, 16);
         this.dtpVencimientoCAECAI.Name = "dtpVencimientoCAECAI";
         this.dtpVencimientoCAECAI.Size = new System.Drawing.Size(101, 23);
         this.dtpVencimientoCAECAI.TabIndex = 0;
         this.dtpVencimientoCAECAI.Tag = "";
         // 
         // gbxNumeroCAE
         // 
         this.gbxNumeroCAE.Controls.Add(this.txtCAECAI);
         this.gbxNumeroCAE.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
         this.gbxNumeroCAE.Location = new System.Drawing.Point(10, 119);
         this.gbxNumeroCAE.Name = "gbxNumeroCAE";
         this.gbxNumeroCAE.Size = new System.Drawing.Size(287, 49);
         this.gbxNumeroCAE.TabIndex = 8;
         this.gbxNumeroCAE.TabStop = false;
         this.gbxNumeroCAE.Text = "Números CAE / CAI";
         // 
         // txtCAECAI
         // 
         this.txtCAECAI.IsNumeric = false;
         this.txtCAECAI.LastControlForm = false;
         this.txtCAECAI.Location = new System.Drawing.Point(10, 16);
         this.txtCAECAI.Name = "txtCAECAI";
         this.txtCAECAI.Size = new System.Drawing.Size(267, 23);
         this.txtCAECAI.TabIndex = 0;
         // 
         // gbxConceptoGeneral
         // 
         this.gbxConceptoGeneral.BackColor = System.Drawing.SystemColors.Control;
         this.gbxConceptoGeneral.Controls.Add(this.rdbProductoServicio);
         this.gbxConceptoGeneral.Controls.Add(this.rdbServicio);
         this.gbxConceptoGeneral.Controls.Add(this.rdbProducto);
         this.gbxConceptoGeneral.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
         this.gbxConceptoGeneral.Location = new System.Drawing.Point(450, 94);
         this.gbxConceptoGeneral.Name = "gbxConceptoGeneral";
         this.gbxConceptoGeneral.Size = new System.Drawing.Size(284, 145);
         this.gbxConceptoGeneral.TabIndex = 6;
         this.gbxConceptoGeneral.TabStop = false;
         this.gbxConceptoGeneral.Text = "Concepto General";
         // 
         // rdbProductoServicio
         // 
         this.rdbProductoServicio.AutoCheck = false;
         this.rdbProductoServicio.AutoSize = true;
         this.rdbProductoServicio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.rdbProductoServicio.Location = new System.Drawing.Point(11, 18);
         this.rdbProductoServicio.Name = "rdbProductoServicio";
         this.rdbProductoServicio.Size = new System.Drawing.Size(266, 19);
         this.rdbProductoServicio.TabIndex = 0;
         this.rdbProductoServicio.Text = "Productos y Servicios";
         this.rdbProductoServicio.UseVisualStyleBackColor = true;
         this.rdbProductoServicio.Click += new System.EventHandler(this.rdbProductoServicio_Click);
         // 
         // rdbServicio
         // 
         this.rdbServicio.AutoCheck = false;
         this.rdbServicio.AutoSize = true;
         this.rdbServicio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.rdbServicio.Location = new System.Drawing.Point(11, 42);
         this.rdbServicio.Name = "rdbServicio";
         this.rdbServicio.Size = new System.Drawing.Size(265, 19);
         this.rdbServicio.TabIndex = 1;
         this.rdbServicio.Text = "Servicios";
         this.rdbServicio.UseVisualStyleBackColor = true;
         this.rdbServicio.Click += new System.EventHandler(this.rdbServicio_Click);
         // 
         // rdbProducto
         // 
         this.rdbProducto.AutoCheck = false;
         this.rdbProducto.AutoSize = true;
         this.rdbProducto.Checked = true;
         this.rdbProducto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.rdbProducto.Location = new System.Drawing.Point(11, 66);
         this.rdbProducto.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
         this.rdbProducto.Name = "rdbProducto";
         this.rdbProducto.Size = new System.Drawing.Size(266, 19);
         this.rdbProducto.TabIndex = 2;
         this.rdbProducto.TabStop = true;
         this.rdbProducto.Text = "Productos";
         this.rdbProducto.UseVisualStyleBackColor = true;
         this.rdbProducto.Click += new System.EventHandler(this.rdbProducto_Click);
         // 
         // frmAltaDocumento
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.ClientSize = new System.Drawing.Size(750, 688);
         this.Controls.Add(this.gbxConceptoGeneral);
         this.Controls.Add(this.gbxInformacionAdicional);
         this.Controls.Add(this.gbxTotalesDocumento);
         this.Controls.Add(this.gbxEstadoDocumento);
         this.Controls.Add(this.gbxFecha);
         this.Controls.Add(this.gbxEntidadAsociada);
         this.Controls.Add(this.gbxTipoDocumento);
         this.Controls.Add(this.btnAlta);
         this.Controls.Add(this.gbxImpreso);
         this.Controls.Add(this.gbxLetra);
         this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
         this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "frmAltaDocumento";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Alta de Documento";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAltaDocumento_FormClosing);
         this.Shown += new System.EventHandler(this.frmAltaDocumento_Shown);
         this.gbxLetra.ResumeLayout(false);
         this.gbxImpreso.ResumeLayout(false);
         this.gbxImpreso.PerformLayout();
         this.gbxTipoDocumento.ResumeLayout(false);
         this.gbxFecha.ResumeLayout(false);
         this.groupBox6.ResumeLayout(false);
         this.gbxEntidadAsociada.ResumeLayout(false);
         this.gbxEntidadAsociada.PerformLayout();
         this.gbxEstadoDocumento.ResumeLayout(false);
         this.gbxEstadoDocumento.PerformLayout();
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
      private System.Windows.Forms.GroupBox gbxLetra;
      private System.Windows.Forms.GroupBox gbxImpreso;
      private System.Windows.Forms.Button btnAlta;
      private System.Windows.Forms.Label lblPuntoVenta;
      private System.Windows.Forms.GroupBox gbxTipoDocumento;
      private System.Windows.Forms.GroupBox gbxFecha;
      private System.Windows.Forms.GroupBox gbxEntidadAsociada;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      /// <summary>
      /// AutoCheck is off on both radio buttons, so their Click handlers alone decide which one is
      /// checked.
      /// </summary>
      private System.Windows.Forms.GroupBox gbxEstadoDocumento;
      private System.Windows.Forms.Button btnBuscarCliente;
      private System.Windows.Forms.GroupBox gbxTotalesDocumento;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.Label label14;
      private System.Windows.Forms.Label label13;
      private System.Windows.Forms.Label label15;
      /// <summary>
      /// Starts disabled, so it cannot be clicked until code sets Enabled.
      /// </summary>
      private System.Windows.Forms.Button btnRestablecerTotales;
      private System.Windows.Forms.Button btnAgregar;
      private System.Windows.Forms.GroupBox gbxInformacionAdicional;
      private System.Windows.Forms.GroupBox gbxCondicionVenta;
      private System.Windows.Forms.GroupBox gbxVencimientoCAE;
      private System.Windows.Forms.GroupBox gbxNumeroCAE;
      private System.Windows.Forms.Label label9;
      /// <summary>
      /// AutoCheck is off here too; rdbProducto starts checked.
      /// </summary>
      private System.Windows.Forms.GroupBox gbxConceptoGeneral;
      private System.Windows.Forms.GroupBox groupBox6;
      /// <summary>
      /// Its location is relative to gbxTotalesDocumento, not the form, although it matches
      /// gbxTipoDocumento's point.
      /// </summary>
      private System.Windows.Forms.GroupBox gbxMontoGravado;
      private System.Windows.Forms.Button btnDetalle;
   }
}
