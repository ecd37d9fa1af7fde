namespace DeltaGestion.GUI {
    public partial class frmImportarPedidos : FormEx {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportarPedidos));
            this.btnImportar = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.lblPrevisualizando = new System.Windows.Forms.Label();
            this.dgvPrevisualizacion = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.cmbColPorcentajeIVA = new DeltaGestion.ComboBoxEx();
            this.rdbVariosClientes = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbColNPedido = new DeltaGestion.ComboBoxEx();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.cmbColCodCliente = new DeltaGestion.ComboBoxEx();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.cmbColCUITCliente = new DeltaGestion.ComboBoxEx();
            this.rdbUnicoCliente = new System.Windows.Forms.RadioButton();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.gbxCliente = new System.Windows.Forms.GroupBox();
            this.btnBuscarCliente = new System.Windows.Forms.Button();
            this.txtCliente = new DeltaGestion.TextBoxEx();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cmbRutaArchivo = new DeltaGestion.ComboBoxEx();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmbColDescArticulo = new DeltaGestion.ComboBoxEx();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbColPrecioUnitario = new DeltaGestion.ComboBoxEx();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbColCodigoArt = new DeltaGestion.ComboBoxEx();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbColCantidad = new DeltaGestion.ComboBoxEx();
            this.gbxIVADefecto = new System.Windows.Forms.GroupBox();
            this.cmbIVADefecto = new DeltaGestion.ComboBoxEx();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.chkIVAIncluido = new DeltaGestion.CheckBoxEx();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.cmbFilaPrimerItem = new DeltaGestion.ComboBoxEx();
            this.cmbColFecha = new DeltaGestion.ComboBoxEx();
            this.gbxColFecha = new System.Windows.Forms.GroupBox();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrevisualizacion)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.gbxCliente.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbxIVADefecto.SuspendLayout();
            this.gbxColFecha.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnImportar
            // 
            this.btnImportar.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnImportar.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnImportar.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnImportar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImportar.Location = new System.Drawing.Point(383, 576);
            this.btnImportar.Padding = new System.Windows.Forms.Padding(4);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(140, 35);
            this.btnImportar.TabIndex = 19;
            this.btnImportar.Text = " Importar";
            this.btnImportar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.lblPrevisualizando);
            this.groupBox9.Controls.Add(this.dgvPrevisualizacion);
            this.groupBox9.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.groupBox9.Location = new System.Drawing.Point(17, 0);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(1043, 565);
            this.groupBox9.TabIndex = 22;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Previsualización";
            // 
            // lblPrevisualizando
            // 
            this.lblPrevisualizando.Location = new System.Drawing.Point(8, 22);
            this.lblPrevisualizando.Name = "lblPrevisualizando";
            this.lblPrevisualizando.Size = new System.Drawing.Size(97, 21);
            this.lblPrevisualizando.TabIndex = 0;
            this.lblPrevisualizando.Text = "Previsualizando";
            this.lblPrevisualizando.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPrevisualizando.Visible = false;
            // 
            // dgvPrevisualizacion
            // 
            this.dgvPrevisualizacion.AllowUserToAddRows = false;
            this.dgvPrevisualizacion.AllowUserToDeleteRows = false;
            this.dgvPrevisualizacion.AllowUserToOrderColumns = true;
            this.dgvPrevisualizacion.AllowUserToResizeRows = false;
            this.dgvPrevisualizacion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrevisualizacion.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvPrevisualizacion.Location = new System.Drawing.Point(12, 47);
            this.dgvPrevisualizacion.MultiSelect = false;
            this.dgvPrevisualizacion.Name = "dgvPrevisualizacion";
            this.dgvPrevisualizacion.ReadOnly = true;
            this.dgvPrevisualizacion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPrevisualizacion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrevisualizacion.Size = new System.Drawing.Size(1022, 495);
            this.dgvPrevisualizacion.TabIndex = 16;
            this.dgvPrevisualizacion.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(17, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1031, 565);
            this.tabControl1.TabIndex = 23;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.groupBox13);
            this.tabPage1.Controls.Add(this.rdbVariosClientes);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox12);
            this.tabPage1.Controls.Add(this.rdbUnicoCliente);
            this.tabPage1.Controls.Add(this.groupBox11);
            this.tabPage1.Controls.Add(this.groupBox7);
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Location = new System.Drawing.Point(4, 27);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage1.Size = new System.Drawing.Size(1023, 534);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Principal";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.cmbColPorcentajeIVA);
            this.groupBox13.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.groupBox13.Location = new System.Drawing.Point(270, 94);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(239, 90);
            this.groupBox13.TabIndex = 12;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Porcentaje IVA %";
            // 
            // cmbColPorcentajeIVA
            // 
            this.cmbColPorcentajeIVA.BackColor = System.Drawing.Color.White;
            this.cmbColPorcentajeIVA.CancelKeys = false;
            this.cmbColPorcentajeIVA.FormattingEnabled = true;
            this.cmbColPorcentajeIVA.Location = new System.Drawing.Point(12, 56);
            this.cmbColPorcentajeIVA.Name = "cmbColPorcentajeIVA";
            this.cmbColPorcentajeIVA.Size = new System.Drawing.Size(111, 29);
            this.cmbColPorcentajeIVA.TabIndex = 8;
            // 
            // rdbVariosClientes
            // 
            this.rdbVariosClientes.AutoSize = true;
            this.rdbVariosClientes.Location = new System.Drawing.Point(269, 67);
            this.rdbVariosClientes.Name = "rdbVariosClientes";
            this.rdbVariosClientes.Size = new System.Drawing.Size(318, 25);
            this.rdbVariosClientes.TabIndex = 6;
            this.rdbVariosClientes.TabStop = true;
            this.rdbVariosClientes.Text = "Importar con columna Nro de código Cliente";
            this.rdbVariosClientes.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbColNPedido);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.groupBox1.Location = new System.Drawing.Point(622, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(239, 90);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Nro de Pedido";
            // 
            // cmbColNPedido
            // 
            this.cmbColNPedido.BackColor = System.Drawing.Color.White;
            this.cmbColNPedido.CancelKeys = false;
            this.cmbColNPedido.FormattingEnabled = true;
            this.cmbColNPedido.Location = new System.Drawing.Point(12, 56);
            this.cmbColNPedido.Name = "cmbColNPedido";
            this.cmbColNPedido.Size = new System.Drawing.Size(111, 29);
            this.cmbColNPedido.TabIndex = 8;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.groupBox8);
            this.groupBox12.Controls.Add(this.groupBox10);
            this.groupBox12.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.groupBox12.Location = new System.Drawing.Point(270, 6);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(346, 90);
            this.groupBox12.TabIndex = 11;
            this.groupBox12.TabStop = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.cmbColCodCliente);
            this.groupBox8.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.groupBox8.Location = new System.Drawing.Point(8, 19);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(161, 66);
            this.groupBox8.TabIndex = 12;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Código";
            // 
            // cmbColCodCliente
            // 
            this.cmbColCodCliente.BackColor = System.Drawing.Color.White;
            this.cmbColCodCliente.CancelKeys = false;
            this.cmbColCodCliente.FormattingEnabled = true;
            this.cmbColCodCliente.Location = new System.Drawing.Point(6, 26);
            this.cmbColCodCliente.Name = "cmbColCodCliente";
            this.cmbColCodCliente.Size = new System.Drawing.Size(111, 29);
            this.cmbColCodCliente.TabIndex = 8;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.cmbColCUITCliente);
            this.groupBox10.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.groupBox10.Location = new System.Drawing.Point(176, 19);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(161, 66);
            this.groupBox10.TabIndex = 12;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "CUIT";
            // 
            // cmbColCUITCliente
            // 
            this.cmbColCUITCliente.BackColor = System.Drawing.Color.White;
            this.cmbColCUITCliente.CancelKeys = false;
            this.cmbColCUITCliente.FormattingEnabled = true;
            this.cmbColCUITCliente.Location = new System.Drawing.Point(6, 26);
            this.cmbColCUITCliente.Name = "cmbColCUITCliente";
            this.cmbColCUITCliente.Size = new System.Drawing.Size(111, 29);
            this.cmbColCUITCliente.TabIndex = 8;
            // 
            // rdbUnicoCliente
            // 
            this.rdbUnicoCliente.AutoSize = true;
            this.rdbUnicoCliente.Location = new System.Drawing.Point(269, 36);
            this.rdbUnicoCliente.Name = "rdbUnicoCliente";
            this.rdbUnicoCliente.Size = new System.Drawing.Size(202, 25);
            this.rdbUnicoCliente.TabIndex = 5;
            this.rdbUnicoCliente.TabStop = true;
            this.rdbUnicoCliente.Text = "Importar por Cliente único";
            this.rdbUnicoCliente.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.gbxCliente);
            this.groupBox11.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.groupBox11.Location = new System.Drawing.Point(795, 6);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(221, 90);
            this.groupBox11.TabIndex = 11;
            this.groupBox11.TabStop = false;
            // 
            // gbxCliente
            // 
            this.gbxCliente.Controls.Add(this.btnBuscarCliente);
            this.gbxCliente.Controls.Add(this.txtCliente);
            this.gbxCliente.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.gbxCliente.Location = new System.Drawing.Point(5, 19);
            this.gbxCliente.Name = "gbxCliente";
            this.gbxCliente.Size = new System.Drawing.Size(204, 65);
            this.gbxCliente.TabIndex = 7;
            this.gbxCliente.TabStop = false;
            this.gbxCliente.Text = "Buscar";
            // 
            // btnBuscarCliente
            // 
            this.btnBuscarCliente.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnBuscarCliente.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnBuscarCliente.Image = global::DeltaGestion.Properties.Resources.buscar16x16;
            this.btnBuscarCliente.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBuscarCliente.Location = new System.Drawing.Point(6, 30);
            this.btnBuscarCliente.Name = "btnBuscarCliente";
            this.btnBuscarCliente.Size = new System.Drawing.Size(31, 26);
            this.btnBuscarCliente.TabIndex = 7;
            this.btnBuscarCliente.UseVisualStyleBackColor = true;
            this.btnBuscarCliente.Click += new System.EventHandler(this.btnBuscarCliente_Click);
            // 
            // txtCliente
            // 
            this.txtCliente.BackColor = System.Drawing.SystemColors.Control;
            this.txtCliente.Location = new System.Drawing.Point(42, 29);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCliente.Size = new System.Drawing.Size(156, 29);
            this.txtCliente.TabIndex = 1;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.cmbFilaPrimerItem);
            this.groupBox7.Controls.Add(this.label1);
            this.groupBox7.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.groupBox7.Location = new System.Drawing.Point(15, 439);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(1003, 74);
            this.groupBox7.TabIndex = 16;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Fila inicial de detalle";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(628, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ingrese el nro de la Fila donde comienza el detalle. Identificarlo en el Excel y " +
    "revisar que todas las\r\nlíneas de detalle si tengan cod de artículo";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cmbRutaArchivo);
            this.groupBox6.Controls.Add(this.btnBuscar);
            this.groupBox6.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.groupBox6.Location = new System.Drawing.Point(15, 519);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(1001, 61);
            this.groupBox6.TabIndex = 18;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Ruta completa del archivo Excel";
            // 
            // cmbRutaArchivo
            // 
            this.cmbRutaArchivo.FormattingEnabled = true;
            this.cmbRutaArchivo.Location = new System.Drawing.Point(12, 24);
            this.cmbRutaArchivo.Name = "cmbRutaArchivo";
            this.cmbRutaArchivo.Size = new System.Drawing.Size(968, 29);
            this.cmbRutaArchivo.TabIndex = 0;
            // 
            // btnBuscar
            // 
            this.btnBuscar.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnBuscar.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnBuscar.Image = global::DeltaGestion.Properties.Resources.buscar16x16;
            this.btnBuscar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBuscar.Location = new System.Drawing.Point(12, 22);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(31, 33);
            this.btnBuscar.TabIndex = 16;
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click_1);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cmbColDescArticulo);
            this.groupBox5.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.groupBox5.Location = new System.Drawing.Point(270, 188);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(231, 90);
            this.groupBox5.TabIndex = 15;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Columna Descripción de artículo";
            // 
            // cmbColDescArticulo
            // 
            this.cmbColDescArticulo.BackColor = System.Drawing.Color.White;
            this.cmbColDescArticulo.CancelKeys = false;
            this.cmbColDescArticulo.FormattingEnabled = true;
            this.cmbColDescArticulo.Location = new System.Drawing.Point(12, 56);
            this.cmbColDescArticulo.Name = "cmbColDescArticulo";
            this.cmbColDescArticulo.Size = new System.Drawing.Size(111, 29);
            this.cmbColDescArticulo.TabIndex = 8;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbColPrecioUnitario);
            this.groupBox4.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.groupBox4.Location = new System.Drawing.Point(507, 94);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(255, 90);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Columna Precio Unitario";
            // 
            // cmbColPrecioUnitario
            // 
            this.cmbColPrecioUnitario.BackColor = System.Drawing.Color.White;
            this.cmbColPrecioUnitario.CancelKeys = false;
            this.cmbColPrecioUnitario.FormattingEnabled = true;
            this.cmbColPrecioUnitario.Location = new System.Drawing.Point(12, 56);
            this.cmbColPrecioUnitario.Name = "cmbColPrecioUnitario";
            this.cmbColPrecioUnitario.Size = new System.Drawing.Size(111, 29);
            this.cmbColPrecioUnitario.TabIndex = 8;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmbColCodigoArt);
            this.groupBox3.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.groupBox3.Location = new System.Drawing.Point(507, 188);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(239, 90);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Columna Código de artículo";
            // 
            // cmbColCodigoArt
            // 
            this.cmbColCodigoArt.BackColor = System.Drawing.Color.White;
            this.cmbColCodigoArt.CancelKeys = false;
            this.cmbColCodigoArt.FormattingEnabled = true;
            this.cmbColCodigoArt.Location = new System.Drawing.Point(12, 56);
            this.cmbColCodigoArt.Name = "cmbColCodigoArt";
            this.cmbColCodigoArt.Size = new System.Drawing.Size(111, 29);
            this.cmbColCodigoArt.TabIndex = 8;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbColCantidad);
            this.groupBox2.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.groupBox2.Location = new System.Drawing.Point(270, 283);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(231, 90);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Columna Cantidad";
            // 
            // cmbColCantidad
            // 
            this.cmbColCantidad.BackColor = System.Drawing.Color.White;
            this.cmbColCantidad.CancelKeys = false;
            this.cmbColCantidad.FormattingEnabled = true;
            this.cmbColCantidad.Location = new System.Drawing.Point(12, 56);
            this.cmbColCantidad.Name = "cmbColCantidad";
            this.cmbColCantidad.Size = new System.Drawing.Size(111, 29);
            this.cmbColCantidad.TabIndex = 8;
            // 
            // gbxIVADefecto
            // 
            this.gbxIVADefecto.Controls.Add(this.cmbIVADefecto);
            this.gbxIVADefecto.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.gbxIVADefecto.Location = new System.Drawing.Point(15, 188);
            this.gbxIVADefecto.Name = "gbxIVADefecto";
            this.gbxIVADefecto.Size = new System.Drawing.Size(243, 90);
            this.gbxIVADefecto.TabIndex = 8;
            this.gbxIVADefecto.TabStop = false;
            this.gbxIVADefecto.Text = "* IVA sin porción del excel";
            this.gbxIVADefecto.Visible = false;
            // 
            // cmbIVADefecto
            // 
            this.cmbIVADefecto.BackColor = System.Drawing.Color.White;
            this.cmbIVADefecto.CancelKeys = false;
            this.cmbIVADefecto.FormattingEnabled = true;
            this.cmbIVADefecto.Location = new System.Drawing.Point(6, 56);
            this.cmbIVADefecto.Name = "cmbIVADefecto";
            this.cmbIVADefecto.Size = new System.Drawing.Size(195, 29);
            this.cmbIVADefecto.TabIndex = 8;
            // 
            // btnCerrar
            // 
            this.btnCerrar.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnCerrar.Location = new System.Drawing.Point(534, 576);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(177, 35);
            this.btnCerrar.TabIndex = 20;
            this.btnCerrar.TabStop = false;
            this.btnCerrar.Text = " Cancelar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Visible = false;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // chkIVAIncluido
            // 
            this.chkIVAIncluido.AutoSize = true;
            this.chkIVAIncluido.Location = new System.Drawing.Point(15, 534);
            this.chkIVAIncluido.Name = "chkIVAIncluido";
            this.chkIVAIncluido.Size = new System.Drawing.Size(200, 25);
            this.chkIVAIncluido.TabIndex = 17;
            this.chkIVAIncluido.Text = "El precio ya tiene IVA";
            this.chkIVAIncluido.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkIVAIncluido.UseVisualStyleBackColor = true;
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(718, 576);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(300, 35);
            this.btnColumnsWidth.TabIndex = 24;
            this.btnColumnsWidth.Text = "Ajustar columnas y previsualizar";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // cmbFilaPrimerItem
            // 
            this.cmbFilaPrimerItem.BackColor = System.Drawing.Color.White;
            this.cmbFilaPrimerItem.CancelKeys = false;
            this.cmbFilaPrimerItem.FormattingEnabled = true;
            this.cmbFilaPrimerItem.Location = new System.Drawing.Point(9, 38);
            this.cmbFilaPrimerItem.Name = "cmbFilaPrimerItem";
            this.cmbFilaPrimerItem.Size = new System.Drawing.Size(158, 29);
            this.cmbFilaPrimerItem.TabIndex = 12;
            // 
            // cmbColFecha
            // 
            this.cmbColFecha.BackColor = System.Drawing.Color.White;
            this.cmbColFecha.CancelKeys = false;
            this.cmbColFecha.FormattingEnabled = true;
            this.cmbColFecha.Location = new System.Drawing.Point(12, 56);
            this.cmbColFecha.Name = "cmbColFecha";
            this.cmbColFecha.Size = new System.Drawing.Size(158, 29);
            this.cmbColFecha.TabIndex = 8;
            this.cmbColFecha.TabStop = false;
            // 
            // gbxColFecha
            // 
            this.gbxColFecha.Controls.Add(this.cmbColFecha);
            this.gbxColFecha.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.gbxColFecha.Location = new System.Drawing.Point(15, 6);
            this.gbxColFecha.Name = "gbxColFecha";
            this.gbxColFecha.Size = new System.Drawing.Size(243, 90);
            this.gbxColFecha.TabIndex = 8;
            this.gbxColFecha.TabStop = false;
            this.gbxColFecha.Text = "* Columna Fecha";
            this.gbxColFecha.Visible = false;
            // 
            // frmImportarPedidos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCerrar;
            this.ClientSize = new System.Drawing.Size(1075, 660);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.gbxIVADefecto);
            this.Controls.Add(this.chkIVAIncluido);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.gbxColFecha);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportarPedidos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importar documentos desde archivo Excel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportarPedidos_FormClosing);
            this.Shown += new System.EventHandler(this.frmImportarPedidos_Shown);
            this.groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrevisualizacion)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.gbxCliente.ResumeLayout(false);
            this.gbxCliente.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbxIVADefecto.ResumeLayout(false);
            this.gbxColFecha.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.DataGridView dgvPrevisualizacion;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox gbxIVADefecto;
        private System.Windows.Forms.Button btnCerrar;
        private CheckBoxEx chkIVAIncluido;
        private System.Windows.Forms.GroupBox gbxCliente;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.Label lblPrevisualizando;
        private System.Windows.Forms.RadioButton rdbVariosClientes;
        private System.Windows.Forms.RadioButton rdbUnicoCliente;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.Button btnBuscarCliente;
        private TextBoxEx txtCliente;
        private System.Windows.Forms.Label label1;
        private ComboBoxEx cmbColDescArticulo;
        private ComboBoxEx cmbColPrecioUnitario;
        private ComboBoxEx cmbColCodigoArt;
        private ComboBoxEx cmbColCantidad;
        private ComboBoxEx cmbColPorcentajeIVA;
        private ComboBoxEx cmbColNPedido;
        private ComboBoxEx cmbColCodCliente;
        private ComboBoxEx cmbColCUITCliente;
        private System.Windows.Forms.Button btnBuscar;
        private ComboBoxEx cmbIVADefecto;
        private ComboBoxEx cmbFilaPrimerItem;
        private ComboBoxEx cmbRutaArchivo;
        private ComboBoxEx cmbColFecha;
        private System.Windows.Forms.GroupBox gbxColFecha;
    }
}
