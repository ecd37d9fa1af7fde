namespace DeltaGestion.GUI
{
    partial class frmActualizarPrecios
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActualizarPrecios));
            this.gbxRubroArticulosAfectados = new System.Windows.Forms.GroupBox();
            this.cmbRubros = new DeltaGestion.ComboBoxEx();
            this.rdbActualizarRubroConSubRubro = new System.Windows.Forms.RadioButton();
            this.rdbActualizarRubroSinSubRubro = new System.Windows.Forms.RadioButton();
            this.gbxAccionPrecio = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPrecioVenta = new DeltaGestion.TextBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.rdbPrecioVentaFijo = new System.Windows.Forms.RadioButton();
            this.lblEjemploCosto = new System.Windows.Forms.Label();
            this.rdbActualizarCosto = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.numVariacionCosto = new DeltaGestion.NumericUpDownEx();
            this.lblEjemploUtilidad = new System.Windows.Forms.Label();
            this.lblEjemploVenta = new System.Windows.Forms.Label();
            this.rdbActualizarUtilidad = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.numVariacionUtilidad = new DeltaGestion.NumericUpDownEx();
            this.rdbActualizarVenta = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.numVariacionVenta = new DeltaGestion.NumericUpDownEx();
            this.btnActualizar = new System.Windows.Forms.Button();
            this.gbxProveedor = new System.Windows.Forms.GroupBox();
            this.btnBuscarProveedor = new System.Windows.Forms.Button();
            this.txtProveedor = new DeltaGestion.TextBoxEx();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkActualizarFecha = new System.Windows.Forms.CheckBox();
            this.dtpFecha = new System.Windows.Forms.DateTimePicker();
            this.chkProveedorEspecifico = new DeltaGestion.CheckBoxEx();
            this.gbxMarca = new System.Windows.Forms.GroupBox();
            this.cmbMarca = new DeltaGestion.ComboBoxEx();
            
            this.gbxRubroArticulosAfectados.SuspendLayout();
            this.gbxAccionPrecio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVariacionCosto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVariacionUtilidad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVariacionVenta)).BeginInit();
            this.gbxProveedor.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbxMarca.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxRubroArticulosAfectados
            // 
            this.gbxRubroArticulosAfectados.Controls.Add(this.cmbRubros);
            this.gbxRubroArticulosAfectados.Controls.Add(this.rdbActualizarRubroSinSubRubro);
            this.gbxRubroArticulosAfectados.Controls.Add(this.rdbActualizarRubroConSubRubro);
            this.gbxRubroArticulosAfectados.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.gbxRubroArticulosAfectados.Location = new System.Drawing.Point(153, 9);
            this.gbxRubroArticulosAfectados.Name = "gbxRubroArticulosAfectados";
            this.gbxRubroArticulosAfectados.Size = new System.Drawing.Size(308, 102);
            this.gbxRubroArticulosAfectados.TabIndex = 0;
            this.gbxRubroArticulosAfectados.TabStop = false;
            this.gbxRubroArticulosAfectados.Text = "Artículos afectados según el rubro seleccionado: ";
            // 
            // cmbRubros
            // 
            this.cmbRubros.CancelKeys = false;
            this.cmbRubros.FormattingEnabled = true;
            this.cmbRubros.Location = new System.Drawing.Point(28, 50);
            this.cmbRubros.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.cmbRubros.Name = "cmbRubros";
            this.cmbRubros.Size = new System.Drawing.Size(250, 25);
            this.cmbRubros.TabIndex = 19;
            this.cmbRubros.DropDown += new System.EventHandler(this.cmbRubros_DropDown);
            this.cmbRubros.SelectedIndexChanged += new System.EventHandler(this.cmbRubros_SelectedIndexChanged);
            this.cmbRubros.DropDownClosed += new System.EventHandler(this.cmbRubros_DropDownClosed);
            // 
            // rdbActualizarRubroConSubRubro
            // 
            this.rdbActualizarRubroConSubRubro.AutoSize = true;
            this.rdbActualizarRubroConSubRubro.Checked = true;
            this.rdbActualizarRubroConSubRubro.Location = new System.Drawing.Point(13, 23);
            this.rdbActualizarRubroConSubRubro.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.rdbActualizarRubroConSubRubro.Name = "rdbActualizarRubroConSubRubro";
            this.rdbActualizarRubroConSubRubro.Size = new System.Drawing.Size(282, 20);
            this.rdbActualizarRubroConSubRubro.TabIndex = 6;
            this.rdbActualizarRubroConSubRubro.TabStop = true;
            this.rdbActualizarRubroConSubRubro.Text = "Artículos de todos los sub-rubros";
            this.rdbActualizarRubroConSubRubro.UseVisualStyleBackColor = true;
            this.rdbActualizarRubroConSubRubro.CheckedChanged += new System.EventHandler(this.rdbActualizarRubroSubRubro_CheckedChanged);
            // 
            // rdbActualizarRubroSinSubRubro
            // 
            this.rdbActualizarRubroSinSubRubro.AutoSize = true;
            this.rdbActualizarRubroSinSubRubro.Location = new System.Drawing.Point(13, 46);
            this.rdbActualizarRubroSinSubRubro.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.rdbActualizarRubroSinSubRubro.Name = "rdbActualizarRubroSinSubRubro";
            this.rdbActualizarRubroSinSubRubro.Size = new System.Drawing.Size(282, 20);
            this.rdbActualizarRubroSinSubRubro.TabIndex = 7;
            this.rdbActualizarRubroSinSubRubro.Text = "Artículos del rubro seleccionado";
            this.rdbActualizarRubroSinSubRubro.UseVisualStyleBackColor = true;
            this.rdbActualizarRubroSinSubRubro.CheckedChanged += new System.EventHandler(this.rdbActualizarRubroSubRubro_CheckedChanged);
            // 
            // gbxAccionPrecio
            // 
            this.gbxAccionPrecio.Controls.Add(this.label4);
            this.gbxAccionPrecio.Controls.Add(this.txtPrecioVenta);
            this.gbxAccionPrecio.Controls.Add(this.label1);
            this.gbxAccionPrecio.Controls.Add(this.rdbPrecioVentaFijo);
            this.gbxAccionPrecio.Controls.Add(this.lblEjemploCosto);
            this.gbxAccionPrecio.Controls.Add(this.rdbActualizarCosto);
            this.gbxAccionPrecio.Controls.Add(this.label7);
            this.gbxAccionPrecio.Controls.Add(this.numVariacionCosto);
            this.gbxAccionPrecio.Controls.Add(this.lblEjemploUtilidad);
            this.gbxAccionPrecio.Controls.Add(this.lblEjemploVenta);
            this.gbxAccionPrecio.Controls.Add(this.rdbActualizarUtilidad);
            this.gbxAccionPrecio.Controls.Add(this.label3);
            this.gbxAccionPrecio.Controls.Add(this.numVariacionUtilidad);
            this.gbxAccionPrecio.Controls.Add(this.rdbActualizarVenta);
            this.gbxAccionPrecio.Controls.Add(this.label2);
            this.gbxAccionPrecio.Controls.Add(this.numVariacionVenta);
            this.gbxAccionPrecio.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.gbxAccionPrecio.Location = new System.Drawing.Point(10, 109);
            this.gbxAccionPrecio.Name = "gbxAccionPrecio";
            this.gbxAccionPrecio.Size = new System.Drawing.Size(451, 166);
            this.gbxAccionPrecio.TabIndex = 1;
            this.gbxAccionPrecio.TabStop = false;
            this.gbxAccionPrecio.Text = "Acción a realizar:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(168, 50);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 14);
            this.label4.TabIndex = 22;
            this.label4.Text = "Monto";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPrecioVenta
            // 
            this.txtPrecioVenta.Enabled = false;
            this.txtPrecioVenta.IsDecimalNumeric = false;
            this.txtPrecioVenta.Location = new System.Drawing.Point(211, 45);
            this.txtPrecioVenta.Name = "txtPrecioVenta";
            this.txtPrecioVenta.Size = new System.Drawing.Size(124, 21);
            this.txtPrecioVenta.TabIndex = 23;
            this.txtPrecioVenta.Tag = "";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label1.Location = new System.Drawing.Point(355, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 14);
            this.label1.TabIndex = 24;
            this.label1.Text = "$ );";
            // 
            // rdbPrecioVentaFijo
            // 
            this.rdbPrecioVentaFijo.AutoSize = true;
            this.rdbPrecioVentaFijo.Location = new System.Drawing.Point(23, 23);
            this.rdbPrecioVentaFijo.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.rdbPrecioVentaFijo.Name = "rdbPrecioVentaFijo";
            this.rdbPrecioVentaFijo.Size = new System.Drawing.Size(192, 22);
            this.rdbPrecioVentaFijo.TabIndex = 16;
            this.rdbPrecioVentaFijo.Text = "Precio de venta fijo:";
            this.rdbPrecioVentaFijo.UseVisualStyleBackColor = true;
            // 
            // lblEjemploCosto
            // 
            this.lblEjemploCosto.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblEjemploCosto.Location = new System.Drawing.Point(283, 143);
            this.lblEjemploCosto.Name = "lblEjemploCosto";
            this.lblEjemploCosto.Size = new System.Drawing.Size(136, 14);
            this.lblEjemploCosto.TabIndex = 0;
            this.lblEjemploCosto.Text = "Ejemplo costo 100% (x3)";
            this.lblEjemploCosto.Click += new System.EventHandler(this.lblEjemploCosto_Click);
            // 
            // rdbActualizarCosto
            // 
            this.rdbActualizarCosto.AutoSize = true;
            this.rdbActualizarCosto.Checked = true;
            this.rdbActualizarCosto.Location = new System.Drawing.Point(24, 76);
            this.rdbActualizarCosto.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.rdbActualizarCosto.Name = "rdbActualizarCosto";
            this.rdbActualizarCosto.Size = new System.Drawing.Size(212, 22);
            this.rdbActualizarCosto.TabIndex = 9;
            this.rdbActualizarCosto.TabStop = true;
            this.rdbActualizarCosto.Text = "Precio de costo:";
            this.rdbActualizarCosto.UseVisualStyleBackColor = true;
            this.rdbActualizarCosto.CheckedChanged += new System.EventHandler(this.rdbActualizar_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(406, 79);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 14);
            this.label7.TabIndex = 16;
            this.label7.Text = "%";
            // 
            // numVariacionCosto
            // 
            this.numVariacionCosto.CustomSymbolAtEnd = '%';
            this.numVariacionCosto.DecimalPlaces = 1;
            this.numVariacionCosto.Location = new System.Drawing.Point(275, 76);
            this.numVariacionCosto.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numVariacionCosto.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147418112});
            this.numVariacionCosto.Name = "numVariacionCosto";
            this.numVariacionCosto.Size = new System.Drawing.Size(128, 21);
            this.numVariacionCosto.TabIndex = 10;
            this.numVariacionCosto.Tag = "";
            this.numVariacionCosto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblEjemploUtilidad
            // 
            this.lblEjemploUtilidad.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblEjemploUtilidad.Location = new System.Drawing.Point(283, 111);
            this.lblEjemploUtilidad.Name = "lblEjemploUtilidad";
            this.lblEjemploUtilidad.Size = new System.Drawing.Size(158, 14);
            this.lblEjemploUtilidad.TabIndex = 0;
            this.lblEjemploUtilidad.Text = "Ejemplo utilidad 100% (x3)";
            this.lblEjemploUtilidad.Click += new System.EventHandler(this.lblEjemploUtilidad_Click);
            // 
            // lblEjemploVenta
            // 
            this.lblEjemploVenta.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblEjemploVenta.Location = new System.Drawing.Point(283, 128);
            this.lblEjemploVenta.Name = "lblEjemploVenta";
            this.lblEjemploVenta.Size = new System.Drawing.Size(154, 14);
            this.lblEjemploVenta.TabIndex = 0;
            this.lblEjemploVenta.Text = "Ejemplo precio 100% (x3)";
            this.lblEjemploVenta.Click += new System.EventHandler(this.lblEjemploVenta_Click);
            // 
            // rdbActualizarUtilidad
            // 
            this.rdbActualizarUtilidad.AutoSize = true;
            this.rdbActualizarUtilidad.Location = new System.Drawing.Point(24, 108);
            this.rdbActualizarUtilidad.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.rdbActualizarUtilidad.Name = "rdbActualizarUtilidad";
            this.rdbActualizarUtilidad.Size = new System.Drawing.Size(212, 22);
            this.rdbActualizarUtilidad.TabIndex = 12;
            this.rdbActualizarUtilidad.Text = "Utilidad:";
            this.rdbActualizarUtilidad.UseVisualStyleBackColor = true;
            this.rdbActualizarUtilidad.CheckedChanged += new System.EventHandler(this.rdbActualizar_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(406, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 14);
            this.label3.TabIndex = 16;
            this.label3.Text = "%";
            // 
            // numVariacionUtilidad
            // 
            this.numVariacionUtilidad.CustomSymbolAtEnd = '%';
            this.numVariacionUtilidad.DecimalPlaces = 1;
            this.numVariacionUtilidad.Enabled = false;
            this.numVariacionUtilidad.Location = new System.Drawing.Point(275, 108);
            this.numVariacionUtilidad.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numVariacionUtilidad.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147418112});
            this.numVariacionUtilidad.Name = "numVariacionUtilidad";
            this.numVariacionUtilidad.Size = new System.Drawing.Size(128, 21);
            this.numVariacionUtilidad.TabIndex = 13;
            this.numVariacionUtilidad.Tag = "";
            this.numVariacionUtilidad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rdbActualizarVenta
            // 
            this.rdbActualizarVenta.AutoSize = true;
            this.rdbActualizarVenta.Location = new System.Drawing.Point(24, 140);
            this.rdbActualizarVenta.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.rdbActualizarVenta.Name = "rdbActualizarVenta";
            this.rdbActualizarVenta.Size = new System.Drawing.Size(212, 22);
            this.rdbActualizarVenta.TabIndex = 15;
            this.rdbActualizarVenta.Text = "Precio de venta:";
            this.rdbActualizarVenta.UseVisualStyleBackColor = true;
            this.rdbActualizarVenta.CheckedChanged += new System.EventHandler(this.rdbActualizar_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(406, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 14);
            this.label2.TabIndex = 16;
            this.label2.Text = "%";
            // 
            // numVariacionVenta
            // 
            this.numVariacionVenta.CustomSymbolAtEnd = '%';
            this.numVariacionVenta.DecimalPlaces = 1;
            this.numVariacionVenta.Enabled = false;
            this.numVariacionVenta.Location = new System.Drawing.Point(275, 140);
            this.numVariacionVenta.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numVariacionVenta.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147418112});
            this.numVariacionVenta.Name = "numVariacionVenta";
            this.numVariacionVenta.Size = new System.Drawing.Size(128, 21);
            this.numVariacionVenta.TabIndex = 17;
            this.numVariacionVenta.Tag = "";
            this.numVariacionVenta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnActualizar
            // 
            this.btnActualizar.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnActualizar.Image = global::DeltaGestion.Properties.Resources.editar32x32;
            this.btnActualizar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnActualizar.Location = new System.Drawing.Point(182, 436);
            this.btnActualizar.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnActualizar.Size = new System.Drawing.Size(146, 32);
            this.btnActualizar.TabIndex = 21;
            this.btnActualizar.Text = "Actualización de precios";
            this.btnActualizar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnActualizar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnActualizar.UseVisualStyleBackColor = true;
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // gbxProveedor
            // 
            this.gbxProveedor.Controls.Add(this.btnBuscarProveedor);
            this.gbxProveedor.Controls.Add(this.txtProveedor);
            this.gbxProveedor.Enabled = false;
            this.gbxProveedor.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.gbxProveedor.Location = new System.Drawing.Point(9, 280);
            this.gbxProveedor.Name = "gbxProveedor";
            this.gbxProveedor.Size = new System.Drawing.Size(452, 61);
            this.gbxProveedor.TabIndex = 19;
            this.gbxProveedor.TabStop = false;
            // 
            // btnBuscarProveedor
            // 
            this.btnBuscarProveedor.Image = global::DeltaGestion.Properties.Resources.buscar16x16;
            this.btnBuscarProveedor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBuscarProveedor.Location = new System.Drawing.Point(409, 18);
            this.btnBuscarProveedor.Margin = new System.Windows.Forms.Padding(0);
            this.btnBuscarProveedor.Name = "btnBuscarProveedor";
            this.btnBuscarProveedor.Size = new System.Drawing.Size(37, 32);
            this.btnBuscarProveedor.TabIndex = 21;
            this.btnBuscarProveedor.Text = "...";
            this.btnBuscarProveedor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBuscarProveedor.UseVisualStyleBackColor = true;
            this.btnBuscarProveedor.Click += new System.EventHandler(this.btnBuscarProveedor_Click);
            // 
            // txtProveedor
            // 
            this.txtProveedor.Location = new System.Drawing.Point(13, 23);
            this.txtProveedor.Name = "txtProveedor";
            this.txtProveedor.ReadOnly = true;
            this.txtProveedor.Size = new System.Drawing.Size(379, 21);
            this.txtProveedor.TabIndex = 20;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkActualizarFecha);
            this.groupBox3.Controls.Add(this.dtpFecha);
            this.groupBox3.Location = new System.Drawing.Point(11, 9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(136, 102);
            this.groupBox3.TabIndex = 18;
            this.groupBox3.TabStop = false;
            // 
            // chkActualizarFecha
            // 
            this.chkActualizarFecha.AutoSize = true;
            this.chkActualizarFecha.Checked = true;
            this.chkActualizarFecha.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActualizarFecha.Location = new System.Drawing.Point(18, 23);
            this.chkActualizarFecha.Name = "chkActualizarFecha";
            this.chkActualizarFecha.Size = new System.Drawing.Size(110, 25);
            this.chkActualizarFecha.TabIndex = 22;
            this.chkActualizarFecha.Text = "Actualizar";
            this.chkActualizarFecha.UseVisualStyleBackColor = true;
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFecha.Location = new System.Drawing.Point(18, 51);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new System.Drawing.Size(110, 25);
            this.dtpFecha.TabIndex = 21;
            this.dtpFecha.Tag = "";
            // 
            // chkProveedorEspecifico
            // 
            this.chkProveedorEspecifico.AutoSize = true;
            this.chkProveedorEspecifico.Location = new System.Drawing.Point(9, 346);
            this.chkProveedorEspecifico.Name = "chkProveedorEspecifico";
            this.chkProveedorEspecifico.Size = new System.Drawing.Size(162, 22);
            this.chkProveedorEspecifico.TabIndex = 20;
            this.chkProveedorEspecifico.Text = "Sólo de un proveedor";
            this.chkProveedorEspecifico.UseVisualStyleBackColor = true;
            this.chkProveedorEspecifico.CheckedChanged += new System.EventHandler(this.chkProveedorEspecifico_CheckedChanged);
            // 
            // gbxMarca
            // 
            this.gbxMarca.Controls.Add(this.cmbMarca);
            this.gbxMarca.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.gbxMarca.Location = new System.Drawing.Point(9, 369);
            this.gbxMarca.Name = "gbxMarca";
            this.gbxMarca.Size = new System.Drawing.Size(452, 61);
            this.gbxMarca.TabIndex = 19;
            this.gbxMarca.TabStop = false;
            this.gbxMarca.Text = "Marca";
            // 
            // cmbMarca
            // 
            this.cmbMarca.CancelKeys = false;
            this.cmbMarca.FormattingEnabled = true;
            this.cmbMarca.Location = new System.Drawing.Point(8, 18);
            this.cmbMarca.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.cmbMarca.Name = "cmbMarca";
            this.cmbMarca.Size = new System.Drawing.Size(194, 25);
            this.cmbMarca.TabIndex = 22;
            // 
            // frmActualizarPrecios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 474);
            this.Controls.Add(this.gbxMarca);
            this.Controls.Add(this.chkProveedorEspecifico);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbxProveedor);
            this.Controls.Add(this.btnActualizar);
            this.Controls.Add(this.gbxAccionPrecio);
            this.Controls.Add(this.gbxRubroArticulosAfectados);
            this.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmActualizarPrecios";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualización de precios";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmActualizarPrecios_FormClosing);
            this.Shown += new System.EventHandler(this.frmActualizarPrecios_Shown);
            this.gbxRubroArticulosAfectados.ResumeLayout(false);
            this.gbxRubroArticulosAfectados.PerformLayout();
            this.gbxAccionPrecio.ResumeLayout(false);
            this.gbxAccionPrecio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVariacionCosto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVariacionUtilidad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVariacionVenta)).EndInit();
            this.gbxProveedor.ResumeLayout(false);
            this.gbxProveedor.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbxMarca.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
