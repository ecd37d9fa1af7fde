using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    partial class frmParametrosEmpresa
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParametrosEmpresa));
            this.btnModificar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.cmbInscripcion = new DeltaGestion.ComboBoxEx();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.cmbPais = new DeltaGestion.ComboBoxEx();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cmbProvincia = new DeltaGestion.ComboBoxEx();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtLocalidad = new DeltaGestion.TextBoxEx();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtDomicilio = new DeltaGestion.TextBoxEx();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtNombreFantasia = new DeltaGestion.TextBoxEx();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtRSocial = new DeltaGestion.TextBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCUIT = new DeltaGestion.TextBoxEx();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.txtIngresosBrutos = new DeltaGestion.TextBoxEx();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.dtpInicioActividades = new DeltaGestion.BCDateTimePicker();
            this.numDecimalesP = new DeltaGestion.NumericUpDownEx();
            this.numDecimalesN = new DeltaGestion.NumericUpDownEx();
            this.chkRG5003 = new DeltaGestion.CheckBoxEx();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabDatosFiscales = new System.Windows.Forms.TabPage();
            this.tabParametrosVarios = new System.Windows.Forms.TabPage();
            this.lblUIFCantidadDias = new System.Windows.Forms.Label();
            this.numUIFCantidadDias = new DeltaGestion.NumericUpDownEx();
            this.lblUIFValidarCantidadVentasDesde = new System.Windows.Forms.Label();
            this.numUIFCantidadVentas = new DeltaGestion.NumericUpDownEx();
            this.txtUIFMonto = new DeltaGestion.TextBoxEx();
            this.chkUIFValidarVentasSuperioresA = new DeltaGestion.CheckBoxEx();
            this.lblControlesUIF = new System.Windows.Forms.Label();
            this.chkVerificarDomicilioCUIT = new DeltaGestion.CheckBoxEx();
            this.chkFacturaRecurrentesAutomaticamente = new DeltaGestion.CheckBoxEx();
            this.txtNombreAlternativoLista = new DeltaGestion.TextBoxEx();
            this.lblNombreAlternativoLista = new System.Windows.Forms.Label();
            this.lblCantDecimalesPorcentajes = new System.Windows.Forms.Label();
            this.lblCantDecimalesNumeros = new System.Windows.Forms.Label();
            this.tabSincronizacionAPI = new System.Windows.Forms.TabPage();
            this.chkAPISincRecibos = new DeltaGestion.CheckBoxEx();
            this.chkAPISincFacturas = new DeltaGestion.CheckBoxEx();
            this.chkAPISincArticulos = new DeltaGestion.CheckBoxEx();
            this.chkAPISincEntidades = new DeltaGestion.CheckBoxEx();
            this.gbxUsuarioAPI = new System.Windows.Forms.GroupBox();
            this.txtUsuarioAPI = new DeltaGestion.TextBoxEx();
            this.gbxContraseña = new System.Windows.Forms.GroupBox();
            this.txtClaveAPI = new DeltaGestion.TextBoxEx();
            this.chkRG5614 = new DeltaGestion.CheckBoxEx();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDecimalesP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecimalesN)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabDatosFiscales.SuspendLayout();
            this.tabParametrosVarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUIFCantidadDias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUIFCantidadVentas)).BeginInit();
            this.tabSincronizacionAPI.SuspendLayout();
            this.gbxUsuarioAPI.SuspendLayout();
            this.gbxContraseña.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnModificar
            // 
            this.btnModificar.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.Image = global::DeltaGestion.Properties.Resources.editar32x32;
            this.btnModificar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnModificar.Location = new System.Drawing.Point(523, 523);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Padding = new System.Windows.Forms.Padding(4);
            this.btnModificar.Size = new System.Drawing.Size(152, 40);
            this.btnModificar.TabIndex = 5;
            this.btnModificar.Text = "      Modificar";
            this.btnModificar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Image = global::DeltaGestion.Properties.Resources.escape32x32;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new System.Drawing.Point(363, 523);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Padding = new System.Windows.Forms.Padding(4);
            this.btnCancelar.Size = new System.Drawing.Size(152, 40);
            this.btnCancelar.TabIndex = 6;
            this.btnCancelar.Text = "      Cancelar";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.cmbInscripcion);
            this.groupBox8.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox8.Location = new System.Drawing.Point(8, 510);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(559, 47);
            this.groupBox8.TabIndex = 4;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Inscripción AFIP (RG 5686)";
            // 
            // cmbInscripcion
            // 
            this.cmbInscripcion.CancelKeys = false;
            this.cmbInscripcion.DisplayMember = "Nombre";
            this.cmbInscripcion.FormattingEnabled = true;
            this.cmbInscripcion.Location = new System.Drawing.Point(16, 19);
            this.cmbInscripcion.Name = "cmbInscripcion";
            this.cmbInscripcion.Size = new System.Drawing.Size(353, 21);
            this.cmbInscripcion.TabIndex = 5;
            this.cmbInscripcion.ValueMember = "ID";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.cmbPais);
            this.groupBox7.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.Location = new System.Drawing.Point(8, 439);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(559, 51);
            this.groupBox7.TabIndex = 3;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "País AFIP (RG 5686)";
            // 
            // cmbPais
            // 
            this.cmbPais.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmbPais.CancelKeys = false;
            this.cmbPais.DisplayMember = "Nombre";
            this.cmbPais.FormattingEnabled = true;
            this.cmbPais.LastControlForm = true;
            this.cmbPais.Location = new System.Drawing.Point(17, 20);
            this.cmbPais.Name = "cmbPais";
            this.cmbPais.Size = new System.Drawing.Size(352, 21);
            this.cmbPais.TabIndex = 5;
            this.cmbPais.ValueMember = "ID";
            this.cmbPais.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ultimoCampo_Keypress);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cmbProvincia);
            this.groupBox6.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(8, 377);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(559, 55);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Provincia AFIP (RG 5686)";
            // 
            // cmbProvincia
            // 
            this.cmbProvincia.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmbProvincia.CancelKeys = false;
            this.cmbProvincia.DisplayMember = "Nombre";
            this.cmbProvincia.FormattingEnabled = true;
            this.cmbProvincia.LastControlForm = false;
            this.cmbProvincia.Location = new System.Drawing.Point(16, 23);
            this.cmbProvincia.Name = "cmbProvincia";
            this.cmbProvincia.Size = new System.Drawing.Size(353, 21);
            this.cmbProvincia.TabIndex = 5;
            this.cmbProvincia.ValueMember = "ID";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtLocalidad);
            this.groupBox5.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(9, 315);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(557, 57);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Localidad AFIP (RG 5686)";
            // 
            // txtLocalidad
            // 
            this.txtLocalidad.Location = new System.Drawing.Point(16, 25);
            this.txtLocalidad.Name = "txtLocalidad";
            this.txtLocalidad.Size = new System.Drawing.Size(352, 22);
            this.txtLocalidad.TabIndex = 0;
            this.txtLocalidad.Tag = "";
            this.txtLocalidad.ReadOnlyChanged += new System.EventHandler(this.txtReadOnlyChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtDomicilio);
            this.groupBox4.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(9, 251);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(557, 57);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Domicilio";
            // 
            // txtDomicilio
            // 
            this.txtDomicilio.Location = new System.Drawing.Point(16, 25);
            this.txtDomicilio.Name = "txtDomicilio";
            this.txtDomicilio.Size = new System.Drawing.Size(350, 22);
            this.txtDomicilio.TabIndex = 0;
            this.txtDomicilio.Tag = "";
            this.txtDomicilio.ReadOnlyChanged += new System.EventHandler(this.txtReadOnlyChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtNombreFantasia);
            this.groupBox3.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(9, 188);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(557, 57);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Nombre de Fantasia";
            // 
            // txtNombreFantasia
            // 
            this.txtNombreFantasia.Location = new System.Drawing.Point(16, 25);
            this.txtNombreFantasia.Name = "txtNombreFantasia";
            this.txtNombreFantasia.Size = new System.Drawing.Size(350, 22);
            this.txtNombreFantasia.TabIndex = 0;
            this.txtNombreFantasia.Tag = "";
            this.txtNombreFantasia.ReadOnlyChanged += new System.EventHandler(this.txtReadOnlyChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtRSocial);
            this.groupBox2.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(9, 125);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(557, 57);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Razon Social";
            // 
            // txtRSocial
            // 
            this.txtRSocial.LabelForNotNull = global::DeltaGestion.Vocabulario.Entidad;
            this.txtRSocial.Location = new System.Drawing.Point(16, 25);
            this.txtRSocial.Name = "txtRSocial";
            this.txtRSocial.NotNull = true;
            this.txtRSocial.Size = new System.Drawing.Size(350, 22);
            this.txtRSocial.TabIndex = 0;
            this.txtRSocial.Tag = "";
            this.txtRSocial.ReadOnlyChanged += new System.EventHandler(this.txtReadOnlyChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtCUIT);
            this.groupBox1.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(9, 61);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(557, 59);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "CUIT";
            // 
            // txtCUIT
            // 
            this.txtCUIT.IsNumeric = false;
            this.txtCUIT.LabelForNotNull = "CUIT";
            this.txtCUIT.Location = new System.Drawing.Point(16, 25);
            this.txtCUIT.Name = "txtCUIT";
            this.txtCUIT.NotNull = false;
            this.txtCUIT.Size = new System.Drawing.Size(350, 22);
            this.txtCUIT.TabIndex = 0;
            this.txtCUIT.Tag = "";
            this.txtCUIT.ReadOnlyChanged += new System.EventHandler(this.txtReadOnlyChanged);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.txtIngresosBrutos);
            this.groupBox10.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox10.Location = new System.Drawing.Point(8, 433);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(559, 57);
            this.groupBox10.TabIndex = 2;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Ingresos Brutos";
            // 
            // txtIngresosBrutos
            // 
            this.txtIngresosBrutos.Location = new System.Drawing.Point(16, 25);
            this.txtIngresosBrutos.Name = "txtIngresosBrutos";
            this.txtIngresosBrutos.Size = new System.Drawing.Size(350, 22);
            this.txtIngresosBrutos.TabIndex = 0;
            this.txtIngresosBrutos.Tag = "";
            this.txtIngresosBrutos.ReadOnlyChanged += new System.EventHandler(this.txtReadOnlyChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.dtpInicioActividades);
            this.groupBox9.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox9.Location = new System.Drawing.Point(8, 371);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(559, 57);
            this.groupBox9.TabIndex = 2;
            this.groupBox9.TabStop = false;
            this.groupBox9.Tag = "";
            this.groupBox9.Text = "Inicio de Actividades";
            // 
            // dtpInicioActividades
            // 
            this.dtpInicioActividades.BackDisabledColor = System.Drawing.Color.White;
            this.dtpInicioActividades.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInicioActividades.Location = new System.Drawing.Point(16, 25);
            this.dtpInicioActividades.Name = "dtpInicioActividades";
            this.dtpInicioActividades.Size = new System.Drawing.Size(112, 22);
            this.dtpInicioActividades.TabIndex = 0;
            this.dtpInicioActividades.Tag = "";
            this.dtpInicioActividades.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dtpInicioActividades_KeyPress);
            // 
            // numDecimalesP
            // 
            this.numDecimalesP.CustomSymbolAtEnd = '%';
            this.numDecimalesP.LastControlForm = false;
            this.numDecimalesP.Location = new System.Drawing.Point(301, 37);
            this.numDecimalesP.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numDecimalesP.Name = "numDecimalesP";
            this.numDecimalesP.Size = new System.Drawing.Size(52, 22);
            this.numDecimalesP.TabIndex = 2;
            this.numDecimalesP.Tag = "";
            this.numDecimalesP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // numDecimalesN
            // 
            this.numDecimalesN.CustomSymbolAtEnd = '→';
            this.numDecimalesN.LastControlForm = false;
            this.numDecimalesN.Location = new System.Drawing.Point(301, 75);
            this.numDecimalesN.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numDecimalesN.Name = "numDecimalesN";
            this.numDecimalesN.Size = new System.Drawing.Size(52, 22);
            this.numDecimalesN.TabIndex = 3;
            this.numDecimalesN.Tag = "";
            this.numDecimalesN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chkRG5003
            // 
            this.chkRG5003.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chkRG5003.Location = new System.Drawing.Point(45, 112);
            this.chkRG5003.Name = "chkRG5003";
            this.chkRG5003.Size = new System.Drawing.Size(308, 21);
            this.chkRG5003.TabIndex = 14;
            this.chkRG5003.Text = "Validar transac. superiores a $15.000 (RG 5003)";
            this.chkRG5003.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDatosFiscales);
            this.tabControl1.Controls.Add(this.tabParametrosVarios);
            this.tabControl1.Controls.Add(this.tabSincronizacionAPI);
            this.tabControl1.Location = new System.Drawing.Point(9, 17);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(584, 492);
            this.tabControl1.TabIndex = 0;
            // 
            // tabDatosFiscales
            // 
            this.tabDatosFiscales.BackColor = System.Drawing.Color.White;
            this.tabDatosFiscales.Controls.Add(this.groupBox1);
            this.tabDatosFiscales.Controls.Add(this.groupBox2);
            this.tabDatosFiscales.Controls.Add(this.groupBox3);
            this.tabDatosFiscales.Controls.Add(this.groupBox4);
            this.tabDatosFiscales.Controls.Add(this.groupBox9);
            this.tabDatosFiscales.Controls.Add(this.groupBox5);
            this.tabDatosFiscales.Controls.Add(this.groupBox10);
            this.tabDatosFiscales.Controls.Add(this.groupBox6);
            this.tabDatosFiscales.Controls.Add(this.groupBox8);
            this.tabDatosFiscales.Controls.Add(this.groupBox7);
            this.tabDatosFiscales.Location = new System.Drawing.Point(4, 25);
            this.tabDatosFiscales.Name = "tabDatosFiscales";
            this.tabDatosFiscales.Padding = new System.Windows.Forms.Padding(4);
            this.tabDatosFiscales.Size = new System.Drawing.Size(576, 463);
            this.tabDatosFiscales.TabIndex = 0;
            this.tabDatosFiscales.Text = "Datos Fiscales";
            // 
            // tabParametrosVarios
            // 
            this.tabParametrosVarios.BackColor = System.Drawing.Color.White;
            this.tabParametrosVarios.Controls.Add(this.chkRG5614);
            this.tabParametrosVarios.Controls.Add(this.lblUIFCantidadDias);
            this.tabParametrosVarios.Controls.Add(this.numUIFCantidadDias);
            this.tabParametrosVarios.Controls.Add(this.lblUIFValidarCantidadVentasDesde);
            this.tabParametrosVarios.Controls.Add(this.numUIFCantidadVentas);
            this.tabParametrosVarios.Controls.Add(this.txtUIFMonto);
            this.tabParametrosVarios.Controls.Add(this.chkUIFValidarVentasSuperioresA);
            this.tabParametrosVarios.Controls.Add(this.lblControlesUIF);
            this.tabParametrosVarios.Controls.Add(this.chkVerificarDomicilioCUIT);
            this.tabParametrosVarios.Controls.Add(this.chkFacturaRecurrentesAutomaticamente);
            this.tabParametrosVarios.Controls.Add(this.txtNombreAlternativoLista);
            this.tabParametrosVarios.Controls.Add(this.lblNombreAlternativoLista);
            this.tabParametrosVarios.Controls.Add(this.lblCantDecimalesPorcentajes);
            this.tabParametrosVarios.Controls.Add(this.numDecimalesP);
            this.tabParametrosVarios.Controls.Add(this.lblCantDecimalesNumeros);
            this.tabParametrosVarios.Controls.Add(this.chkRG5003);
            this.tabParametrosVarios.Controls.Add(this.numDecimalesN);
            this.tabParametrosVarios.Location = new System.Drawing.Point(4, 25);
            this.tabParametrosVarios.Name = "tabParametrosVarios";
            this.tabParametrosVarios.Padding = new System.Windows.Forms.Padding(4);
            this.tabParametrosVarios.Size = new System.Drawing.Size(576, 463);
            this.tabParametrosVarios.TabIndex = 1;
            this.tabParametrosVarios.Text = "Parámetros varios";
            // 
            // lblUIFCantidadDias
            // 
            this.lblUIFCantidadDias.AutoSize = true;
            this.lblUIFCantidadDias.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblUIFCantidadDias.Location = new System.Drawing.Point(55, 222);
            this.lblUIFCantidadDias.Name = "lblUIFCantidadDias";
            this.lblUIFCantidadDias.Size = new System.Drawing.Size(199, 17);
            this.lblUIFCantidadDias.TabIndex = 31;
            this.lblUIFCantidadDias.Tag = "";
            this.lblUIFCantidadDias.Text = "Cantidad de días de vigencia";
            // 
            // numUIFCantidadDias
            // 
            this.numUIFCantidadDias.CustomSymbolAtEnd = ' ';
            this.numUIFCantidadDias.LastControlForm = false;
            this.numUIFCantidadDias.Location = new System.Drawing.Point(322, 220);
            this.numUIFCantidadDias.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numUIFCantidadDias.Name = "numUIFCantidadDias";
            this.numUIFCantidadDias.Size = new System.Drawing.Size(53, 22);
            this.numUIFCantidadDias.TabIndex = 30;
            this.numUIFCantidadDias.Tag = "";
            this.numUIFCantidadDias.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblUIFValidarCantidadVentasDesde
            // 
            this.lblUIFValidarCantidadVentasDesde.AutoSize = true;
            this.lblUIFValidarCantidadVentasDesde.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblUIFValidarCantidadVentasDesde.Location = new System.Drawing.Point(55, 350);
            this.lblUIFValidarCantidadVentasDesde.Name = "lblUIFValidarCantidadVentasDesde";
            this.lblUIFValidarCantidadVentasDesde.Size = new System.Drawing.Size(130, 17);
            this.lblUIFValidarCantidadVentasDesde.TabIndex = 29;
            this.lblUIFValidarCantidadVentasDesde.Tag = "";
            this.lblUIFValidarCantidadVentasDesde.Text = "a partir del número nº";
            // 
            // numUIFCantidadVentas
            // 
            this.numUIFCantidadVentas.CustomSymbolAtEnd = ' ';
            this.numUIFCantidadVentas.LastControlForm = false;
            this.numUIFCantidadVentas.Location = new System.Drawing.Point(322, 347);
            this.numUIFCantidadVentas.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numUIFCantidadVentas.Name = "numUIFCantidadVentas";
            this.numUIFCantidadVentas.Size = new System.Drawing.Size(63, 22);
            this.numUIFCantidadVentas.TabIndex = 28;
            this.numUIFCantidadVentas.Tag = "";
            this.numUIFCantidadVentas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtUIFMonto
            // 
            this.txtUIFMonto.IsDecimalNumeric = true;
            this.txtUIFMonto.Location = new System.Drawing.Point(95, 320);
            this.txtUIFMonto.Name = "txtUIFMonto";
            this.txtUIFMonto.Size = new System.Drawing.Size(100, 22);
            this.txtUIFMonto.TabIndex = 27;
            this.txtUIFMonto.Tag = "";
            // 
            // chkUIFValidarVentasSuperioresA
            // 
            this.chkUIFValidarVentasSuperioresA.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chkUIFValidarVentasSuperioresA.Location = new System.Drawing.Point(49, 292);
            this.chkUIFValidarVentasSuperioresA.Name = "chkUIFValidarVentasSuperioresA";
            this.chkUIFValidarVentasSuperioresA.Size = new System.Drawing.Size(372, 20);
            this.chkUIFValidarVentasSuperioresA.TabIndex = 26;
            this.chkUIFValidarVentasSuperioresA.Text = "Validar ventas inferiores a $";
            this.chkUIFValidarVentasSuperioresA.UseVisualStyleBackColor = true;
            // 
            // lblControlesUIF
            // 
            this.lblControlesUIF.AutoSize = true;
            this.lblControlesUIF.Enabled = false;
            this.lblControlesUIF.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblControlesUIF.Location = new System.Drawing.Point(31, 255);
            this.lblControlesUIF.Name = "lblControlesUIF";
            this.lblControlesUIF.Size = new System.Drawing.Size(561, 17);
            this.lblControlesUIF.TabIndex = 24;
            this.lblControlesUIF.Tag = "";
            this.lblControlesUIF.Text = "Controles automáticos sobre facturas de venta para la Unidad de Información Finan" +
    "ciera (UIF)";
            // 
            // chkVerificarDomicilioCUIT
            // 
            this.chkVerificarDomicilioCUIT.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chkVerificarDomicilioCUIT.Location = new System.Drawing.Point(48, 185);
            this.chkVerificarDomicilioCUIT.Name = "chkVerificarDomicilioCUIT";
            this.chkVerificarDomicilioCUIT.Size = new System.Drawing.Size(351, 20);
            this.chkVerificarDomicilioCUIT.TabIndex = 23;
            this.chkVerificarDomicilioCUIT.Text = "Verificar domicilio por CUIT en Arca al crear entidades";
            this.chkVerificarDomicilioCUIT.UseVisualStyleBackColor = true;
            // 
            // chkFacturaRecurrentesAutomaticamente
            // 
            this.chkFacturaRecurrentesAutomaticamente.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chkFacturaRecurrentesAutomaticamente.Location = new System.Drawing.Point(17, 217);
            this.chkFacturaRecurrentesAutomaticamente.Name = "chkFacturaRecurrentesAutomaticamente";
            this.chkFacturaRecurrentesAutomaticamente.Size = new System.Drawing.Size(383, 22);
            this.chkFacturaRecurrentesAutomaticamente.TabIndex = 21;
            this.chkFacturaRecurrentesAutomaticamente.Text = "Generar automaticamente Facturas de comprobantes recurrentes";
            this.chkFacturaRecurrentesAutomaticamente.UseVisualStyleBackColor = true;
            // 
            // txtNombreAlternativoLista
            // 
            this.txtNombreAlternativoLista.Location = new System.Drawing.Point(140, 180);
            this.txtNombreAlternativoLista.Name = "txtNombreAlternativoLista";
            this.txtNombreAlternativoLista.Size = new System.Drawing.Size(287, 22);
            this.txtNombreAlternativoLista.TabIndex = 20;
            this.txtNombreAlternativoLista.Tag = "";
            this.txtNombreAlternativoLista.ReadOnlyChanged += new System.EventHandler(this.txtReadOnlyChanged);
            // 
            // lblNombreAlternativoLista
            // 
            this.lblNombreAlternativoLista.AutoSize = true;
            this.lblNombreAlternativoLista.Enabled = false;
            this.lblNombreAlternativoLista.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblNombreAlternativoLista.Location = new System.Drawing.Point(45, 182);
            this.lblNombreAlternativoLista.Name = "lblNombreAlternativoLista";
            this.lblNombreAlternativoLista.Size = new System.Drawing.Size(134, 17);
            this.lblNombreAlternativoLista.TabIndex = 19;
            this.lblNombreAlternativoLista.Tag = "";
            this.lblNombreAlternativoLista.Text = "Nombre de la empresa";
            // 
            // lblCantDecimalesPorcentajes
            // 
            this.lblCantDecimalesPorcentajes.AutoSize = true;
            this.lblCantDecimalesPorcentajes.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblCantDecimalesPorcentajes.Location = new System.Drawing.Point(43, 35);
            this.lblCantDecimalesPorcentajes.Name = "lblCantDecimalesPorcentajes";
            this.lblCantDecimalesPorcentajes.Size = new System.Drawing.Size(204, 34);
            this.lblCantDecimalesPorcentajes.TabIndex = 4;
            this.lblCantDecimalesPorcentajes.Tag = "";
            this.lblCantDecimalesPorcentajes.Text = "Cantidad de decimales por defecto en\r\nlos campos de descuentos y recargos (%)";
            // 
            // lblCantDecimalesNumeros
            // 
            this.lblCantDecimalesNumeros.AutoSize = true;
            this.lblCantDecimalesNumeros.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblCantDecimalesNumeros.Location = new System.Drawing.Point(43, 71);
            this.lblCantDecimalesNumeros.Name = "lblCantDecimalesNumeros";
            this.lblCantDecimalesNumeros.Size = new System.Drawing.Size(234, 34);
            this.lblCantDecimalesNumeros.TabIndex = 7;
            this.lblCantDecimalesNumeros.Tag = "";
            this.lblCantDecimalesNumeros.Text = "Cantidad de decimales por defecto en\r\nlos campos de montos, precios y cantidades" +
    "";
            // 
            // tabSincronizacionAPI
            // 
            this.tabSincronizacionAPI.Controls.Add(this.chkAPISincRecibos);
            this.tabSincronizacionAPI.Controls.Add(this.chkAPISincFacturas);
            this.tabSincronizacionAPI.Controls.Add(this.chkAPISincArticulos);
            this.tabSincronizacionAPI.Controls.Add(this.chkAPISincEntidades);
            this.tabSincronizacionAPI.Controls.Add(this.gbxUsuarioAPI);
            this.tabSincronizacionAPI.Controls.Add(this.gbxContraseña);
            this.tabSincronizacionAPI.Location = new System.Drawing.Point(4, 25);
            this.tabSincronizacionAPI.Name = "tabSincronizacionAPI";
            this.tabSincronizacionAPI.Size = new System.Drawing.Size(576, 463);
            this.tabSincronizacionAPI.TabIndex = 2;
            this.tabSincronizacionAPI.Text = "Sinc. por API";
            this.tabSincronizacionAPI.UseVisualStyleBackColor = true;
            // 
            // chkAPISincRecibos
            // 
            this.chkAPISincRecibos.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chkAPISincRecibos.Location = new System.Drawing.Point(55, 174);
            this.chkAPISincRecibos.Name = "chkAPISincRecibos";
            this.chkAPISincRecibos.Size = new System.Drawing.Size(408, 22);
            this.chkAPISincRecibos.TabIndex = 8;
            this.chkAPISincRecibos.Text = "Habilitar SINCRONIZACIÓN de RECIBOS";
            this.chkAPISincRecibos.UseVisualStyleBackColor = true;
            // 
            // chkAPISincFacturas
            // 
            this.chkAPISincFacturas.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chkAPISincFacturas.Location = new System.Drawing.Point(55, 146);
            this.chkAPISincFacturas.Name = "chkAPISincFacturas";
            this.chkAPISincFacturas.Size = new System.Drawing.Size(422, 21);
            this.chkAPISincFacturas.TabIndex = 7;
            this.chkAPISincFacturas.Text = "Habilitar SINCRONIZACIÓN de FACTURAS";
            this.chkAPISincFacturas.UseVisualStyleBackColor = true;
            // 
            // chkAPISincArticulos
            // 
            this.chkAPISincArticulos.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chkAPISincArticulos.Location = new System.Drawing.Point(55, 118);
            this.chkAPISincArticulos.Name = "chkAPISincArticulos";
            this.chkAPISincArticulos.Size = new System.Drawing.Size(402, 22);
            this.chkAPISincArticulos.TabIndex = 6;
            this.chkAPISincArticulos.Text = "Habilitar SINCRONIZACIÓN de ARTÍCULOS";
            this.chkAPISincArticulos.UseVisualStyleBackColor = true;
            // 
            // chkAPISincEntidades
            // 
            this.chkAPISincEntidades.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chkAPISincEntidades.Location = new System.Drawing.Point(55, 90);
            this.chkAPISincEntidades.Name = "chkAPISincEntidades";
            this.chkAPISincEntidades.Size = new System.Drawing.Size(396, 20);
            this.chkAPISincEntidades.TabIndex = 5;
            this.chkAPISincEntidades.Text = "Habilitar SINCRONIZACIÓN de ENTIDADES";
            this.chkAPISincEntidades.UseVisualStyleBackColor = true;
            // 
            // gbxUsuarioAPI
            // 
            this.gbxUsuarioAPI.Controls.Add(this.txtUsuarioAPI);
            this.gbxUsuarioAPI.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxUsuarioAPI.Location = new System.Drawing.Point(15, 19);
            this.gbxUsuarioAPI.Name = "gbxUsuarioAPI";
            this.gbxUsuarioAPI.Size = new System.Drawing.Size(557, 59);
            this.gbxUsuarioAPI.TabIndex = 3;
            this.gbxUsuarioAPI.TabStop = false;
            this.gbxUsuarioAPI.Text = "Usuario de AviPosWeb";
            // 
            // txtUsuarioAPI
            // 
            this.txtUsuarioAPI.LabelForNotNull = global::DeltaGestion.Vocabulario.Entidad;
            this.txtUsuarioAPI.Location = new System.Drawing.Point(16, 25);
            this.txtUsuarioAPI.Name = "txtUsuarioAPI";
            this.txtUsuarioAPI.NotNull = true;
            this.txtUsuarioAPI.Size = new System.Drawing.Size(350, 22);
            this.txtUsuarioAPI.TabIndex = 0;
            this.txtUsuarioAPI.Tag = "";
            // 
            // gbxContraseña
            // 
            this.gbxContraseña.Controls.Add(this.txtClaveAPI);
            this.gbxContraseña.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxContraseña.Location = new System.Drawing.Point(17, 238);
            this.gbxContraseña.Name = "gbxContraseña";
            this.gbxContraseña.Size = new System.Drawing.Size(557, 59);
            this.gbxContraseña.TabIndex = 2;
            this.gbxContraseña.TabStop = false;
            this.gbxContraseña.Text = "Clave de AviPosWeb";
            // 
            // txtClaveAPI
            // 
            this.txtClaveAPI.Location = new System.Drawing.Point(18, 23);
            this.txtClaveAPI.Name = "txtClaveAPI";
            this.txtClaveAPI.PasswordChar = '•';
            this.txtClaveAPI.Size = new System.Drawing.Size(350, 22);
            this.txtClaveAPI.TabIndex = 0;
            this.txtClaveAPI.Tag = "";
            // 
            // chkRG5614
            // 
            this.chkRG5614.Font = new System.Drawing.Font("Trebuchet MS", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chkRG5614.Location = new System.Drawing.Point(45, 142);
            this.chkRG5614.Name = "chkRG5614";
            this.chkRG5614.Size = new System.Drawing.Size(299, 21);
            this.chkRG5614.TabIndex = 32;
            this.chkRG5614.Text = "Habilitar códigos Rg5614";
            this.chkRG5614.UseVisualStyleBackColor = true;
            // 
            // frmParametrosEmpresa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(604, 568);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnModificar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmParametrosEmpresa";
            this.Text = "Parametros";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ParametrosEmpresa_FormClosed);
            this.Shown += new System.EventHandler(this.ParametrosEmpresa_Shown);
            this.groupBox8.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numDecimalesP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecimalesN)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabDatosFiscales.ResumeLayout(false);
            this.tabParametrosVarios.ResumeLayout(false);
            this.tabParametrosVarios.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUIFCantidadDias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUIFCantidadVentas)).EndInit();
            this.tabSincronizacionAPI.ResumeLayout(false);
            this.gbxUsuarioAPI.ResumeLayout(false);
            this.gbxUsuarioAPI.PerformLayout();
            this.gbxContraseña.ResumeLayout(false);
            this.gbxContraseña.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button btnModificar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private TextBoxEx txtCUIT;
        private TextBoxEx txtRSocial;
        private TextBoxEx txtNombreFantasia;
        private TextBoxEx txtDomicilio;
        private TextBoxEx txtLocalidad;
        private ComboBoxEx cmbPais;
        private ComboBoxEx cmbProvincia;
        private ComboBoxEx cmbInscripcion;
        private TextBoxEx txtIngresosBrutos;
        private GroupBox groupBox9;
        private BCDateTimePicker dtpInicioActividades;
        private GroupBox groupBox10;
        private NumericUpDownEx numDecimalesP;
        private NumericUpDownEx numDecimalesN;
        private CheckBoxEx chkRG5003;
        private TabControl tabControl1;
        private TabPage tabParametrosVarios;
        private TabPage tabDatosFiscales;
        private Label lblCantDecimalesNumeros;
        private Label lblCantDecimalesPorcentajes;
        private TextBoxEx txtNombreAlternativoLista;
        private Label lblNombreAlternativoLista;
        private CheckBoxEx chkFacturaRecurrentesAutomaticamente;
        private CheckBoxEx chkVerificarDomicilioCUIT;
        private Label lblControlesUIF;
        private CheckBoxEx chkUIFValidarVentasSuperioresA;
        private TextBoxEx txtUIFMonto;
        private NumericUpDownEx numUIFCantidadVentas;
        private Label lblUIFValidarCantidadVentasDesde;
        private NumericUpDownEx numUIFCantidadDias;
        private Label lblUIFCantidadDias;
        private GroupBox gbxUsuarioAPI;
        private TextBoxEx txtUsuarioAPI;
        private GroupBox gbxContraseña;
        private TextBoxEx txtClaveAPI;
        private TabPage tabSincronizacionAPI;
        private CheckBoxEx chkAPISincRecibos;
        private CheckBoxEx chkAPISincFacturas;
        private CheckBoxEx chkAPISincArticulos;
        private CheckBoxEx chkAPISincEntidades;
        private CheckBoxEx chkRG5614;
    }
}
