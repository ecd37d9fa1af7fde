using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Support;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Define la ventana para administrar los productos, los
    /// precios y la existencia de los mismos de las Compras registradas
    /// </summary>
    public partial class frmNuevaCompra : FormEx
    {
        /// <summary>
        /// Creates, places and wires every control of the window. Layout stays suspended until all
        /// children are added, so positions and sizes settle in one pass when it resumes at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNuevaCompra));
            this.gbxDetalles = new System.Windows.Forms.GroupBox();
            this.lblTotalUnidades = new System.Windows.Forms.Label();
            this.dgvDocumento = new System.Windows.Forms.DataGridView();
            this.gbxProveedor = new System.Windows.Forms.GroupBox();
            this.btnPercepciones = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpFechaComprobante = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.dtpFechaVencimiento = new System.Windows.Forms.DateTimePicker();
            this.btnImputacionContable = new System.Windows.Forms.Button();
            this.txtPVenta = new TextBoxEx();
            this.txtNComprobante = new TextBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpFechaImputacion = new System.Windows.Forms.DateTimePicker();
            this.txtRSocial = new TextBoxEx();
            this.txtCodProvedoor = new TextBoxEx();
            this.txtCUIT = new TextBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbCondicionVenta = new ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxTotales = new System.Windows.Forms.GroupBox();
            this.btnAdjuntar = new System.Windows.Forms.Button();
            this.btnLecturaQR = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.txtGravado = new TextBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.txtNoGravado = new TextBoxEx();
            this.txtPercepciones = new TextBoxEx();
            this.label13 = new System.Windows.Forms.Label();
            this.txtTotal = new TextBoxEx();
            this.label12 = new System.Windows.Forms.Label();
            this.txtIVA = new TextBoxEx();
            this.lblDescuento = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtSubtotal = new TextBoxEx();
            this.lblPercepciones = new System.Windows.Forms.Label();
            this.txtDescuento = new TextBoxEx();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuBuscarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ordenDeCompraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chkAfectaStock = new CheckBoxEx();
            this.chkPreciosIVAIncluido = new System.Windows.Forms.CheckBox();
            this.btnGrabarDocumento = new System.Windows.Forms.Button();
            this.btnDescuento = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.gbxTipoProducto = new System.Windows.Forms.GroupBox();
            this.rdbProductoServicio = new System.Windows.Forms.RadioButton();
            this.rdbServicio = new System.Windows.Forms.RadioButton();
            this.rdbProducto = new System.Windows.Forms.RadioButton();
            this.chkAfectaCosto = new CheckBoxEx();
            this.lblTotalPagos = new System.Windows.Forms.Label();
            this.btnPago = new System.Windows.Forms.Button();
            this.gbxDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumento)).BeginInit();
            this.gbxProveedor.SuspendLayout();
            this.gbxTotales.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.gbxTipoProducto.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxDetalles
            // 
            this.gbxDetalles.Controls.Add(this.lblTotalUnidades);
            this.gbxDetalles.Controls.Add(this.dgvDocumento);
            this.gbxDetalles.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(212656), (System.Drawing.FontStyle)IntConstants.Get(212660), (System.Drawing.GraphicsUnit)IntConstants.Get(212664), (byte)IntConstants.Get(212668));
            this.gbxDetalles.Location = new System.Drawing.Point(IntConstants.Get(212672), IntConstants.Get(212676));
            this.gbxDetalles.Name = ResourceStrings.GetString(212349);
            this.gbxDetalles.Size = new System.Drawing.Size(IntConstants.Get(212680), IntConstants.Get(212684));
            this.gbxDetalles.TabIndex = IntConstants.Get(212688);
            this.gbxDetalles.TabStop = IntConstants.Get(212692) != 0;
            this.gbxDetalles.Text = ResourceStrings.GetString(270238);
            // 
            // lblTotalUnidades
            // 
            this.lblTotalUnidades.Location = new System.Drawing.Point(IntConstants.Get(212696), IntConstants.Get(212700));
            this.lblTotalUnidades.Name = ResourceStrings.GetString(270255);
            this.lblTotalUnidades.Size = new System.Drawing.Size(IntConstants.Get(212704), IntConstants.Get(212708));
            this.lblTotalUnidades.TabIndex = IntConstants.Get(212712);
            this.lblTotalUnidades.Text = ResourceStrings.GetString(270288);
            this.lblTotalUnidades.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(212716);
            this.lblTotalUnidades.Visible = IntConstants.Get(212720) != 0;
            // 
            // dgvDocumento
            // 
            this.dgvDocumento.AllowUserToDeleteRows = IntConstants.Get(212724) != 0;
            this.dgvDocumento.AllowUserToOrderColumns = IntConstants.Get(212728) != 0;
            this.dgvDocumento.AllowUserToResizeColumns = IntConstants.Get(212732) != 0;
            this.dgvDocumento.AllowUserToResizeRows = IntConstants.Get(212736) != 0;
            this.dgvDocumento.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDocumento.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode)IntConstants.Get(212740);
            this.dgvDocumento.EditMode = (System.Windows.Forms.DataGridViewEditMode)IntConstants.Get(212744);
            this.dgvDocumento.Location = new System.Drawing.Point(IntConstants.Get(212748), IntConstants.Get(212752));
            this.dgvDocumento.MultiSelect = IntConstants.Get(212756) != 0;
            this.dgvDocumento.Name = ResourceStrings.GetString(270357);
            this.dgvDocumento.RowHeadersVisible = IntConstants.Get(212760) != 0;
            this.dgvDocumento.ScrollBars = (System.Windows.Forms.ScrollBars)IntConstants.Get(212764);
            this.dgvDocumento.SelectionMode = (System.Windows.Forms.DataGridViewSelectionMode)IntConstants.Get(212768);
            this.dgvDocumento.Size = new System.Drawing.Size(IntConstants.Get(212772), IntConstants.Get(212776));
            this.dgvDocumento.TabIndex = IntConstants.Get(212780);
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
            // gbxProveedor
            // 
            this.gbxProveedor.Controls.Add(this.btnPercepciones);
            this.gbxProveedor.Controls.Add(this.label8);
            this.gbxProveedor.Controls.Add(this.dtpFechaComprobante);
            this.gbxProveedor.Controls.Add(this.label7);
            this.gbxProveedor.Controls.Add(this.dtpFechaVencimiento);
            this.gbxProveedor.Controls.Add(this.btnImputacionContable);
            this.gbxProveedor.Controls.Add(this.txtPVenta);
            this.gbxProveedor.Controls.Add(this.txtNComprobante);
            this.gbxProveedor.Controls.Add(this.label6);
            this.gbxProveedor.Controls.Add(this.label3);
            this.gbxProveedor.Controls.Add(this.dtpFechaImputacion);
            this.gbxProveedor.Controls.Add(this.txtRSocial);
            this.gbxProveedor.Controls.Add(this.txtCodProvedoor);
            this.gbxProveedor.Controls.Add(this.txtCUIT);
            this.gbxProveedor.Controls.Add(this.label5);
            this.gbxProveedor.Controls.Add(this.cmbCondicionVenta);
            this.gbxProveedor.Controls.Add(this.label2);
            this.gbxProveedor.Controls.Add(this.label1);
            this.gbxProveedor.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(212784), (System.Drawing.FontStyle)IntConstants.Get(212788), (System.Drawing.GraphicsUnit)IntConstants.Get(212792), (byte)IntConstants.Get(212796));
            this.gbxProveedor.Location = new System.Drawing.Point(IntConstants.Get(212800), IntConstants.Get(212804));
            this.gbxProveedor.Name = ResourceStrings.GetString(199033);
            this.gbxProveedor.Size = new System.Drawing.Size(IntConstants.Get(212808), IntConstants.Get(212812));
            this.gbxProveedor.TabIndex = IntConstants.Get(212816);
            this.gbxProveedor.TabStop = IntConstants.Get(212820) != 0;
            this.gbxProveedor.Text = ResourceStrings.GetString(69315);
            // 
            // btnPercepciones
            // 
            this.btnPercepciones.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnPercepciones.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(212824), (System.Drawing.FontStyle)IntConstants.Get(212828), (System.Drawing.GraphicsUnit)IntConstants.Get(212832), (byte)IntConstants.Get(212836));
            this.btnPercepciones.Image = DeltaGestion.Properties.Resources.impuestos2_16x16;
            this.btnPercepciones.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(212840);
            this.btnPercepciones.Location = new System.Drawing.Point(IntConstants.Get(212844), IntConstants.Get(212848));
            this.btnPercepciones.Margin = new System.Windows.Forms.Padding(IntConstants.Get(212852));
            this.btnPercepciones.Name = ResourceStrings.GetString(362597);
            this.btnPercepciones.Padding = new System.Windows.Forms.Padding(IntConstants.Get(212856), IntConstants.Get(212860), IntConstants.Get(212864), IntConstants.Get(212868));
            this.btnPercepciones.Size = new System.Drawing.Size(IntConstants.Get(212872), IntConstants.Get(212876));
            this.btnPercepciones.TabIndex = IntConstants.Get(212880);
            this.btnPercepciones.Text = ResourceStrings.GetString(362628);
            this.btnPercepciones.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(212884);
            this.btnPercepciones.UseVisualStyleBackColor = IntConstants.Get(212888) != 0;
            this.btnPercepciones.Click += new System.EventHandler(this.btnPercepciones_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = IntConstants.Get(212892) != 0;
            this.label8.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(212896), (System.Drawing.FontStyle)IntConstants.Get(212900), (System.Drawing.GraphicsUnit)IntConstants.Get(212904), (byte)IntConstants.Get(212908));
            this.label8.Location = new System.Drawing.Point(IntConstants.Get(212912), IntConstants.Get(212916));
            this.label8.Name = ResourceStrings.GetString(193592);
            this.label8.Size = new System.Drawing.Size(IntConstants.Get(212920), IntConstants.Get(212924));
            this.label8.TabIndex = IntConstants.Get(212928);
            this.label8.Text = ResourceStrings.GetString(362653);
            // 
            // dtpFechaComprobante
            // 
            this.dtpFechaComprobante.Format = (System.Windows.Forms.DateTimePickerFormat)IntConstants.Get(212932);
            this.dtpFechaComprobante.Location = new System.Drawing.Point(IntConstants.Get(212936), IntConstants.Get(212940));
            this.dtpFechaComprobante.Name = ResourceStrings.GetString(362688);
            this.dtpFechaComprobante.Size = new System.Drawing.Size(IntConstants.Get(212944), IntConstants.Get(212948));
            this.dtpFechaComprobante.TabIndex = IntConstants.Get(212952);
            this.dtpFechaComprobante.Tag = ResourceStrings.GetString(53806);
            // 
            // label7
            // 
            this.label7.AutoSize = IntConstants.Get(212956) != 0;
            this.label7.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(212960), (System.Drawing.FontStyle)IntConstants.Get(212964), (System.Drawing.GraphicsUnit)IntConstants.Get(212968), (byte)IntConstants.Get(212972));
            this.label7.Location = new System.Drawing.Point(IntConstants.Get(212976), IntConstants.Get(212980));
            this.label7.Name = ResourceStrings.GetString(193168);
            this.label7.Size = new System.Drawing.Size(IntConstants.Get(212984), IntConstants.Get(212988));
            this.label7.TabIndex = IntConstants.Get(212992);
            this.label7.Text = ResourceStrings.GetString(338592);
            // 
            // dtpFechaVencimiento
            // 
            this.dtpFechaVencimiento.Format = (System.Windows.Forms.DateTimePickerFormat)IntConstants.Get(212996);
            this.dtpFechaVencimiento.Location = new System.Drawing.Point(IntConstants.Get(213000), IntConstants.Get(213004));
            this.dtpFechaVencimiento.Name = ResourceStrings.GetString(362727);
            this.dtpFechaVencimiento.Size = new System.Drawing.Size(IntConstants.Get(213008), IntConstants.Get(213012));
            this.dtpFechaVencimiento.TabIndex = IntConstants.Get(213016);
            this.dtpFechaVencimiento.Tag = ResourceStrings.GetString(53806);
            // 
            // btnImputacionContable
            // 
            this.btnImputacionContable.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnImputacionContable.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213020), (System.Drawing.FontStyle)IntConstants.Get(213024), (System.Drawing.GraphicsUnit)IntConstants.Get(213028), (byte)IntConstants.Get(213032));
            this.btnImputacionContable.Image = DeltaGestion.Properties.Resources.impuestos32x32;
            this.btnImputacionContable.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(213036);
            this.btnImputacionContable.Location = new System.Drawing.Point(IntConstants.Get(213040), IntConstants.Get(213044));
            this.btnImputacionContable.Margin = new System.Windows.Forms.Padding(IntConstants.Get(213048));
            this.btnImputacionContable.Name = ResourceStrings.GetString(362766);
            this.btnImputacionContable.Padding = new System.Windows.Forms.Padding(IntConstants.Get(213052), IntConstants.Get(213056), IntConstants.Get(213060), IntConstants.Get(213064));
            this.btnImputacionContable.Size = new System.Drawing.Size(IntConstants.Get(213068), IntConstants.Get(213072));
            this.btnImputacionContable.TabIndex = IntConstants.Get(213076);
            this.btnImputacionContable.Text = ResourceStrings.GetString(362809);
            this.btnImputacionContable.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(213080);
            this.btnImputacionContable.UseVisualStyleBackColor = IntConstants.Get(213084) != 0;
            this.btnImputacionContable.Click += new System.EventHandler(this.btnImputacionContable_Click);
            // 
            // txtPVenta
            // 
            this.txtPVenta.LabelForNotNull = ResourceStrings.GetString(362848);
            this.txtPVenta.LastControlForm = IntConstants.Get(213088) != 0;
            this.txtPVenta.Location = new System.Drawing.Point(IntConstants.Get(213092), IntConstants.Get(213096));
            this.txtPVenta.Multiline = IntConstants.Get(213100) != 0;
            this.txtPVenta.Name = ResourceStrings.GetString(362931);
            this.txtPVenta.NotNull = IntConstants.Get(213104) != 0;
            this.txtPVenta.Size = new System.Drawing.Size(IntConstants.Get(213108), IntConstants.Get(213112));
            this.txtPVenta.TabIndex = IntConstants.Get(213116);
            this.txtPVenta.Tag = ResourceStrings.GetString(53806);
            this.txtPVenta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKeyPress_TextRequired);
            this.txtPVenta.Leave += new System.EventHandler(this.txtPVenta_Leave);
            // 
            // txtNComprobante
            // 
            this.txtNComprobante.IsNumeric = IntConstants.Get(213120) != 0;
            this.txtNComprobante.LabelForNotNull = ResourceStrings.GetString(362950);
            this.txtNComprobante.LastControlForm = IntConstants.Get(213124) != 0;
            this.txtNComprobante.Location = new System.Drawing.Point(IntConstants.Get(213128), IntConstants.Get(213132));
            this.txtNComprobante.Multiline = IntConstants.Get(213136) != 0;
            this.txtNComprobante.Name = ResourceStrings.GetString(363015);
            this.txtNComprobante.NotNull = IntConstants.Get(213140) != 0;
            this.txtNComprobante.Size = new System.Drawing.Size(IntConstants.Get(213144), IntConstants.Get(213148));
            this.txtNComprobante.TabIndex = IntConstants.Get(213152);
            this.txtNComprobante.Tag = ResourceStrings.GetString(53806);
            this.txtNComprobante.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKeyPress_TextRequired);
            this.txtNComprobante.Leave += new System.EventHandler(this.txtNComprobante_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = IntConstants.Get(213156) != 0;
            this.label6.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213160), (System.Drawing.FontStyle)IntConstants.Get(213164), (System.Drawing.GraphicsUnit)IntConstants.Get(213168), (byte)IntConstants.Get(213172));
            this.label6.Location = new System.Drawing.Point(IntConstants.Get(213176), IntConstants.Get(213180));
            this.label6.Name = ResourceStrings.GetString(192787);
            this.label6.Size = new System.Drawing.Size(IntConstants.Get(213184), IntConstants.Get(213188));
            this.label6.TabIndex = IntConstants.Get(213192);
            this.label6.Text = ResourceStrings.GetString(363046);
            // 
            // label3
            // 
            this.label3.AutoSize = IntConstants.Get(213196) != 0;
            this.label3.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213200), (System.Drawing.FontStyle)IntConstants.Get(213204), (System.Drawing.GraphicsUnit)IntConstants.Get(213208), (byte)IntConstants.Get(213212));
            this.label3.Location = new System.Drawing.Point(IntConstants.Get(213216), IntConstants.Get(213220));
            this.label3.Name = ResourceStrings.GetString(169910);
            this.label3.Size = new System.Drawing.Size(IntConstants.Get(213224), IntConstants.Get(213228));
            this.label3.TabIndex = IntConstants.Get(213232);
            this.label3.Text = ResourceStrings.GetString(363097);
            // 
            // dtpFechaImputacion
            // 
            this.dtpFechaImputacion.Format = (System.Windows.Forms.DateTimePickerFormat)IntConstants.Get(213236);
            this.dtpFechaImputacion.Location = new System.Drawing.Point(IntConstants.Get(213240), IntConstants.Get(213244));
            this.dtpFechaImputacion.Name = ResourceStrings.GetString(363130);
            this.dtpFechaImputacion.Size = new System.Drawing.Size(IntConstants.Get(213248), IntConstants.Get(213252));
            this.dtpFechaImputacion.TabIndex = IntConstants.Get(213256);
            this.dtpFechaImputacion.Tag = ResourceStrings.GetString(53806);
            // 
            // txtRSocial
            // 
            this.txtRSocial.BackColor = System.Drawing.Color.FromArgb(IntConstants.Get(213260), IntConstants.Get(213264), IntConstants.Get(213268));
            this.txtRSocial.LastControlForm = IntConstants.Get(213272) != 0;
            this.txtRSocial.Location = new System.Drawing.Point(IntConstants.Get(213276), IntConstants.Get(213280));
            this.txtRSocial.Multiline = IntConstants.Get(213284) != 0;
            this.txtRSocial.Name = ResourceStrings.GetString(186427);
            this.txtRSocial.NotNull = IntConstants.Get(213288) != 0;
            this.txtRSocial.ReadOnly = IntConstants.Get(213292) != 0;
            this.txtRSocial.Size = new System.Drawing.Size(IntConstants.Get(213296), IntConstants.Get(213300));
            this.txtRSocial.TabIndex = IntConstants.Get(213304);
            this.txtRSocial.Tag = ResourceStrings.GetString(53806);
            this.txtRSocial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRSocial_KeyPress);
            // 
            // txtCodProvedoor
            // 
            this.txtCodProvedoor.Location = new System.Drawing.Point(IntConstants.Get(213308), IntConstants.Get(213312));
            this.txtCodProvedoor.Multiline = IntConstants.Get(213316) != 0;
            this.txtCodProvedoor.Name = ResourceStrings.GetString(363167);
            this.txtCodProvedoor.Size = new System.Drawing.Size(IntConstants.Get(213320), IntConstants.Get(213324));
            this.txtCodProvedoor.TabIndex = IntConstants.Get(213328);
            this.txtCodProvedoor.Tag = ResourceStrings.GetString(53806);
            this.txtCodProvedoor.DoubleClick += new System.EventHandler(this.txtCodProveedor_DoubleClick);
            this.txtCodProvedoor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodProveedor_KeyPress);
            this.txtCodProvedoor.Leave += new System.EventHandler(this.txtCodProveedor_Leave);
            // 
            // txtCUIT
            // 
            this.txtCUIT.IsNumeric = IntConstants.Get(213332) != 0;
            this.txtCUIT.LabelForNotNull = ResourceStrings.GetString(363198);
            this.txtCUIT.LastControlForm = IntConstants.Get(213336) != 0;
            this.txtCUIT.Location = new System.Drawing.Point(IntConstants.Get(213340), IntConstants.Get(213344));
            this.txtCUIT.Multiline = IntConstants.Get(213348) != 0;
            this.txtCUIT.Name = ResourceStrings.GetString(186202);
            this.txtCUIT.NotNull = IntConstants.Get(213352) != 0;
            this.txtCUIT.Size = new System.Drawing.Size(IntConstants.Get(213356), IntConstants.Get(213360));
            this.txtCUIT.TabIndex = IntConstants.Get(213364);
            this.txtCUIT.Tag = ResourceStrings.GetString(53806);
            this.txtCUIT.TextChanged += new System.EventHandler(this.txtCUIT_TextChanged);
            this.txtCUIT.DoubleClick += new System.EventHandler(this.txtCUIT_DoubleClick);
            this.txtCUIT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCUIT_KeyPress);
            this.txtCUIT.Leave += new System.EventHandler(this.txtCUIT_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = IntConstants.Get(213368) != 0;
            this.label5.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213372), (System.Drawing.FontStyle)IntConstants.Get(213376), (System.Drawing.GraphicsUnit)IntConstants.Get(213380), (byte)IntConstants.Get(213384));
            this.label5.Location = new System.Drawing.Point(IntConstants.Get(213388), IntConstants.Get(213392));
            this.label5.Name = ResourceStrings.GetString(192960);
            this.label5.Size = new System.Drawing.Size(IntConstants.Get(213396), IntConstants.Get(213400));
            this.label5.TabIndex = IntConstants.Get(213404);
            this.label5.Text = ResourceStrings.GetString(187006);
            // 
            // cmbCondicionVenta
            // 
            this.cmbCondicionVenta.CancelKeys = IntConstants.Get(213408) != 0;
            this.cmbCondicionVenta.FormattingEnabled = IntConstants.Get(213412) != 0;
            this.cmbCondicionVenta.LastControlForm = IntConstants.Get(213416) != 0;
            this.cmbCondicionVenta.Location = new System.Drawing.Point(IntConstants.Get(213420), IntConstants.Get(213424));
            this.cmbCondicionVenta.Name = ResourceStrings.GetString(187043);
            this.cmbCondicionVenta.Size = new System.Drawing.Size(IntConstants.Get(213428), IntConstants.Get(213432));
            this.cmbCondicionVenta.TabIndex = IntConstants.Get(213436);
            this.cmbCondicionVenta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbCondicionVenta_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = IntConstants.Get(213440) != 0;
            this.label2.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213444), (System.Drawing.FontStyle)IntConstants.Get(213448), (System.Drawing.GraphicsUnit)IntConstants.Get(213452), (byte)IntConstants.Get(213456));
            this.label2.Location = new System.Drawing.Point(IntConstants.Get(213460), IntConstants.Get(213464));
            this.label2.Name = ResourceStrings.GetString(169923);
            this.label2.Size = new System.Drawing.Size(IntConstants.Get(213468), IntConstants.Get(213472));
            this.label2.TabIndex = IntConstants.Get(213476);
            this.label2.Text = ResourceStrings.GetString(225656);
            // 
            // label1
            // 
            this.label1.AutoSize = IntConstants.Get(213480) != 0;
            this.label1.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213484), (System.Drawing.FontStyle)IntConstants.Get(213488), (System.Drawing.GraphicsUnit)IntConstants.Get(213492), (byte)IntConstants.Get(213496));
            this.label1.Location = new System.Drawing.Point(IntConstants.Get(213500), IntConstants.Get(213504));
            this.label1.Name = ResourceStrings.GetString(169703);
            this.label1.Size = new System.Drawing.Size(IntConstants.Get(213508), IntConstants.Get(213512));
            this.label1.TabIndex = IntConstants.Get(213516);
            this.label1.Text = ResourceStrings.GetString(225721);
            // 
            // gbxTotales
            // 
            this.gbxTotales.Controls.Add(this.btnAdjuntar);
            this.gbxTotales.Controls.Add(this.btnLecturaQR);
            this.gbxTotales.Controls.Add(this.label15);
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
            this.gbxTotales.Location = new System.Drawing.Point(IntConstants.Get(213520), IntConstants.Get(213524));
            this.gbxTotales.Name = ResourceStrings.GetString(270507);
            this.gbxTotales.Size = new System.Drawing.Size(IntConstants.Get(213528), IntConstants.Get(213532));
            this.gbxTotales.TabIndex = IntConstants.Get(213536);
            this.gbxTotales.TabStop = IntConstants.Get(213540) != 0;
            // 
            // btnAdjuntar
            // 
            this.btnAdjuntar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnAdjuntar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213544), (System.Drawing.FontStyle)IntConstants.Get(213548), (System.Drawing.GraphicsUnit)IntConstants.Get(213552), (byte)IntConstants.Get(213556));
            this.btnAdjuntar.Image = DeltaGestion.Properties.Resources.adjuntar32x32;
            this.btnAdjuntar.Location = new System.Drawing.Point(IntConstants.Get(213560), IntConstants.Get(213564));
            this.btnAdjuntar.Margin = new System.Windows.Forms.Padding(IntConstants.Get(213568));
            this.btnAdjuntar.Name = ResourceStrings.GetString(363257);
            this.btnAdjuntar.Size = new System.Drawing.Size(IntConstants.Get(213572), IntConstants.Get(213576));
            this.btnAdjuntar.TabIndex = IntConstants.Get(213580);
            this.btnAdjuntar.UseVisualStyleBackColor = IntConstants.Get(213584) != 0;
            // 
            // btnLecturaQR
            // 
            this.btnLecturaQR.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnLecturaQR.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213588), (System.Drawing.FontStyle)IntConstants.Get(213592), (System.Drawing.GraphicsUnit)IntConstants.Get(213596), (byte)IntConstants.Get(213600));
            this.btnLecturaQR.Image = DeltaGestion.Properties.Resources.qr32x32;
            this.btnLecturaQR.Location = new System.Drawing.Point(IntConstants.Get(213604), IntConstants.Get(213608));
            this.btnLecturaQR.Margin = new System.Windows.Forms.Padding(IntConstants.Get(213612));
            this.btnLecturaQR.Name = ResourceStrings.GetString(363280);
            this.btnLecturaQR.Size = new System.Drawing.Size(IntConstants.Get(213616), IntConstants.Get(213620));
            this.btnLecturaQR.TabIndex = IntConstants.Get(213624);
            this.btnLecturaQR.UseVisualStyleBackColor = IntConstants.Get(213628) != 0;
            this.btnLecturaQR.Click += new System.EventHandler(this.btnLecturaQR_Click);
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213632), (System.Drawing.FontStyle)IntConstants.Get(213636), (System.Drawing.GraphicsUnit)IntConstants.Get(213640), (byte)IntConstants.Get(213644));
            this.label15.Location = new System.Drawing.Point(IntConstants.Get(213648), IntConstants.Get(213652));
            this.label15.Name = ResourceStrings.GetString(226448);
            this.label15.Size = new System.Drawing.Size(IntConstants.Get(213656), IntConstants.Get(213660));
            this.label15.TabIndex = IntConstants.Get(213664);
            this.label15.Text = ResourceStrings.GetString(68366);
            this.label15.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(213668);
            // 
            // txtGravado
            // 
            this.txtGravado.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213672), (System.Drawing.FontStyle)IntConstants.Get(213676), (System.Drawing.GraphicsUnit)IntConstants.Get(213680), (byte)IntConstants.Get(213684));
            this.txtGravado.Location = new System.Drawing.Point(IntConstants.Get(213688), IntConstants.Get(213692));
            this.txtGravado.Multiline = IntConstants.Get(213696) != 0;
            this.txtGravado.Name = ResourceStrings.GetString(226463);
            this.txtGravado.ReadOnly = IntConstants.Get(213700) != 0;
            this.txtGravado.SelectTextOnFocus = IntConstants.Get(213704) != 0;
            this.txtGravado.Size = new System.Drawing.Size(IntConstants.Get(213708), IntConstants.Get(213712));
            this.txtGravado.TabIndex = IntConstants.Get(213716);
            this.txtGravado.Tag = ResourceStrings.GetString(53806);
            this.txtGravado.TextAlign = (System.Windows.Forms.HorizontalAlignment)IntConstants.Get(213720);
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213724), (System.Drawing.FontStyle)IntConstants.Get(213728), (System.Drawing.GraphicsUnit)IntConstants.Get(213732), (byte)IntConstants.Get(213736));
            this.label14.Location = new System.Drawing.Point(IntConstants.Get(213740), IntConstants.Get(213744));
            this.label14.Name = ResourceStrings.GetString(226484);
            this.label14.Size = new System.Drawing.Size(IntConstants.Get(213748), IntConstants.Get(213752));
            this.label14.TabIndex = IntConstants.Get(213756);
            this.label14.Text = ResourceStrings.GetString(69334);
            this.label14.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(213760);
            // 
            // txtNoGravado
            // 
            this.txtNoGravado.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213764), (System.Drawing.FontStyle)IntConstants.Get(213768), (System.Drawing.GraphicsUnit)IntConstants.Get(213772), (byte)IntConstants.Get(213776));
            this.txtNoGravado.Location = new System.Drawing.Point(IntConstants.Get(213780), IntConstants.Get(213784));
            this.txtNoGravado.Multiline = IntConstants.Get(213788) != 0;
            this.txtNoGravado.Name = ResourceStrings.GetString(226499);
            this.txtNoGravado.ReadOnly = IntConstants.Get(213792) != 0;
            this.txtNoGravado.SelectTextOnFocus = IntConstants.Get(213796) != 0;
            this.txtNoGravado.Size = new System.Drawing.Size(IntConstants.Get(213800), IntConstants.Get(213804));
            this.txtNoGravado.TabIndex = IntConstants.Get(213808);
            this.txtNoGravado.Tag = ResourceStrings.GetString(53806);
            this.txtNoGravado.TextAlign = (System.Windows.Forms.HorizontalAlignment)IntConstants.Get(213812);
            // 
            // txtPercepciones
            // 
            this.txtPercepciones.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213816), (System.Drawing.FontStyle)IntConstants.Get(213820), (System.Drawing.GraphicsUnit)IntConstants.Get(213824), (byte)IntConstants.Get(213828));
            this.txtPercepciones.Location = new System.Drawing.Point(IntConstants.Get(213832), IntConstants.Get(213836));
            this.txtPercepciones.Multiline = IntConstants.Get(213840) != 0;
            this.txtPercepciones.Name = ResourceStrings.GetString(226417);
            this.txtPercepciones.ReadOnly = IntConstants.Get(213844) != 0;
            this.txtPercepciones.SelectTextOnFocus = IntConstants.Get(213848) != 0;
            this.txtPercepciones.Size = new System.Drawing.Size(IntConstants.Get(213852), IntConstants.Get(213856));
            this.txtPercepciones.TabIndex = IntConstants.Get(213860);
            this.txtPercepciones.Tag = ResourceStrings.GetString(53806);
            this.txtPercepciones.TextAlign = (System.Windows.Forms.HorizontalAlignment)IntConstants.Get(213864);
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213868), (System.Drawing.FontStyle)IntConstants.Get(213872), (System.Drawing.GraphicsUnit)IntConstants.Get(213876), (byte)IntConstants.Get(213880));
            this.label13.Location = new System.Drawing.Point(IntConstants.Get(213884), IntConstants.Get(213888));
            this.label13.Name = ResourceStrings.GetString(226524);
            this.label13.Size = new System.Drawing.Size(IntConstants.Get(213892), IntConstants.Get(213896));
            this.label13.TabIndex = IntConstants.Get(213900);
            this.label13.Text = ResourceStrings.GetString(69610);
            this.label13.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(213904);
            // 
            // txtTotal
            // 
            this.txtTotal.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213908), (System.Drawing.FontStyle)IntConstants.Get(213912), (System.Drawing.GraphicsUnit)IntConstants.Get(213916), (byte)IntConstants.Get(213920));
            this.txtTotal.Location = new System.Drawing.Point(IntConstants.Get(213924), IntConstants.Get(213928));
            this.txtTotal.Multiline = IntConstants.Get(213932) != 0;
            this.txtTotal.Name = ResourceStrings.GetString(226539);
            this.txtTotal.ReadOnly = IntConstants.Get(213936) != 0;
            this.txtTotal.SelectTextOnFocus = IntConstants.Get(213940) != 0;
            this.txtTotal.Size = new System.Drawing.Size(IntConstants.Get(213944), IntConstants.Get(213948));
            this.txtTotal.TabIndex = IntConstants.Get(213952);
            this.txtTotal.Tag = ResourceStrings.GetString(53806);
            this.txtTotal.TextAlign = (System.Windows.Forms.HorizontalAlignment)IntConstants.Get(213956);
            this.txtTotal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown_Cancelar_Teclas);
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(213960), (System.Drawing.FontStyle)IntConstants.Get(213964), (System.Drawing.GraphicsUnit)IntConstants.Get(213968), (byte)IntConstants.Get(213972));
            this.label12.Location = new System.Drawing.Point(IntConstants.Get(213976), IntConstants.Get(213980));
            this.label12.Name = ResourceStrings.GetString(226556);
            this.label12.Size = new System.Drawing.Size(IntConstants.Get(213984), IntConstants.Get(213988));
            this.label12.TabIndex = IntConstants.Get(213992);
            this.label12.Text = ResourceStrings.GetString(68417);
            this.label12.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(213996);
            // 
            // txtIVA
            // 
            this.txtIVA.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214000), (System.Drawing.FontStyle)IntConstants.Get(214004), (System.Drawing.GraphicsUnit)IntConstants.Get(214008), (byte)IntConstants.Get(214012));
            this.txtIVA.Location = new System.Drawing.Point(IntConstants.Get(214016), IntConstants.Get(214020));
            this.txtIVA.Multiline = IntConstants.Get(214024) != 0;
            this.txtIVA.Name = ResourceStrings.GetString(226571);
            this.txtIVA.ReadOnly = IntConstants.Get(214028) != 0;
            this.txtIVA.SelectTextOnFocus = IntConstants.Get(214032) != 0;
            this.txtIVA.Size = new System.Drawing.Size(IntConstants.Get(214036), IntConstants.Get(214040));
            this.txtIVA.TabIndex = IntConstants.Get(214044);
            this.txtIVA.Tag = ResourceStrings.GetString(53806);
            this.txtIVA.TextAlign = (System.Windows.Forms.HorizontalAlignment)IntConstants.Get(214048);
            // 
            // lblDescuento
            // 
            this.lblDescuento.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214052), (System.Drawing.FontStyle)IntConstants.Get(214056), (System.Drawing.GraphicsUnit)IntConstants.Get(214060), (byte)IntConstants.Get(214064));
            this.lblDescuento.Location = new System.Drawing.Point(IntConstants.Get(214068), IntConstants.Get(214072));
            this.lblDescuento.Name = ResourceStrings.GetString(270584);
            this.lblDescuento.Size = new System.Drawing.Size(IntConstants.Get(214076), IntConstants.Get(214080));
            this.lblDescuento.TabIndex = IntConstants.Get(214084);
            this.lblDescuento.Text = ResourceStrings.GetString(162018);
            this.lblDescuento.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(214088);
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214092), (System.Drawing.FontStyle)IntConstants.Get(214096), (System.Drawing.GraphicsUnit)IntConstants.Get(214100), (byte)IntConstants.Get(214104));
            this.label10.Location = new System.Drawing.Point(IntConstants.Get(214108), IntConstants.Get(214112));
            this.label10.Name = ResourceStrings.GetString(193773);
            this.label10.Size = new System.Drawing.Size(IntConstants.Get(214116), IntConstants.Get(214120));
            this.label10.TabIndex = IntConstants.Get(214124);
            this.label10.Text = ResourceStrings.GetString(226584);
            this.label10.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(214128);
            // 
            // txtSubtotal
            // 
            this.txtSubtotal.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214132), (System.Drawing.FontStyle)IntConstants.Get(214136), (System.Drawing.GraphicsUnit)IntConstants.Get(214140), (byte)IntConstants.Get(214144));
            this.txtSubtotal.Location = new System.Drawing.Point(IntConstants.Get(214148), IntConstants.Get(214152));
            this.txtSubtotal.Multiline = IntConstants.Get(214156) != 0;
            this.txtSubtotal.Name = ResourceStrings.GetString(226601);
            this.txtSubtotal.ReadOnly = IntConstants.Get(214160) != 0;
            this.txtSubtotal.SelectTextOnFocus = IntConstants.Get(214164) != 0;
            this.txtSubtotal.Size = new System.Drawing.Size(IntConstants.Get(214168), IntConstants.Get(214172));
            this.txtSubtotal.TabIndex = IntConstants.Get(214176);
            this.txtSubtotal.Tag = ResourceStrings.GetString(53806);
            this.txtSubtotal.TextAlign = (System.Windows.Forms.HorizontalAlignment)IntConstants.Get(214180);
            // 
            // lblPercepciones
            // 
            this.lblPercepciones.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214184), (System.Drawing.FontStyle)IntConstants.Get(214188), (System.Drawing.GraphicsUnit)IntConstants.Get(214192), (byte)IntConstants.Get(214196));
            this.lblPercepciones.Location = new System.Drawing.Point(IntConstants.Get(214200), IntConstants.Get(214204));
            this.lblPercepciones.Name = ResourceStrings.GetString(270609);
            this.lblPercepciones.Size = new System.Drawing.Size(IntConstants.Get(214208), IntConstants.Get(214212));
            this.lblPercepciones.TabIndex = IntConstants.Get(214216);
            this.lblPercepciones.Text = ResourceStrings.GetString(217121);
            this.lblPercepciones.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(214220);
            // 
            // txtDescuento
            // 
            this.txtDescuento.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214224), (System.Drawing.FontStyle)IntConstants.Get(214228), (System.Drawing.GraphicsUnit)IntConstants.Get(214232), (byte)IntConstants.Get(214236));
            this.txtDescuento.Location = new System.Drawing.Point(IntConstants.Get(214240), IntConstants.Get(214244));
            this.txtDescuento.Multiline = IntConstants.Get(214248) != 0;
            this.txtDescuento.Name = ResourceStrings.GetString(270640);
            this.txtDescuento.ReadOnly = IntConstants.Get(214252) != 0;
            this.txtDescuento.SelectTextOnFocus = IntConstants.Get(214256) != 0;
            this.txtDescuento.Size = new System.Drawing.Size(IntConstants.Get(214260), IntConstants.Get(214264));
            this.txtDescuento.TabIndex = IntConstants.Get(214268);
            this.txtDescuento.Tag = ResourceStrings.GetString(53806);
            this.txtDescuento.TextAlign = (System.Windows.Forms.HorizontalAlignment)IntConstants.Get(214272);
            // 
            // menuStrip1
            // 
            this.menuStrip1.AllowMerge = IntConstants.Get(214276) != 0;
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Font = new System.Drawing.Font(ResourceStrings.GetString(270892), IntConstants.FontFamilyName(214280), (System.Drawing.FontStyle)IntConstants.Get(214284), (System.Drawing.GraphicsUnit)IntConstants.Get(214288));
            System.Windows.Forms.ToolStripItem[] menuItems = new System.Windows.Forms.ToolStripItem[IntConstants.Get(214292)];
            menuItems[IntConstants.Get(214296)] = this.menuBuscarToolStripMenuItem;
            this.menuStrip1.Items.AddRange(menuItems);
            this.menuStrip1.Location = new System.Drawing.Point(IntConstants.Get(214300), IntConstants.Get(214304));
            this.menuStrip1.Name = ResourceStrings.GetString(270665);
            this.menuStrip1.Size = new System.Drawing.Size(IntConstants.Get(214308), IntConstants.Get(214312));
            this.menuStrip1.TabIndex = IntConstants.Get(214316);
            this.menuStrip1.Text = ResourceStrings.GetString(270665);
            // 
            // menuBuscarToolStripMenuItem
            // 
            System.Windows.Forms.ToolStripItem[] buscarItems = new System.Windows.Forms.ToolStripItem[IntConstants.Get(214320)];
            buscarItems[IntConstants.Get(214324)] = this.ordenDeCompraToolStripMenuItem;
            this.menuBuscarToolStripMenuItem.DropDownItems.AddRange(buscarItems);
            this.menuBuscarToolStripMenuItem.Name = ResourceStrings.GetString(363305);
            this.menuBuscarToolStripMenuItem.Size = new System.Drawing.Size(IntConstants.Get(214328), IntConstants.Get(214332));
            this.menuBuscarToolStripMenuItem.Text = ResourceStrings.GetString(363360);
            // 
            // ordenDeCompraToolStripMenuItem
            // 
            this.ordenDeCompraToolStripMenuItem.Name = ResourceStrings.GetString(363375);
            this.ordenDeCompraToolStripMenuItem.Size = new System.Drawing.Size(IntConstants.Get(214336), IntConstants.Get(214340));
            this.ordenDeCompraToolStripMenuItem.Text = ResourceStrings.GetString(361531);
            this.ordenDeCompraToolStripMenuItem.Click += new System.EventHandler(this.ordenDeCompraToolStripMenuItem_Click);
            // 
            // chkAfectaStock
            // 
            this.chkAfectaStock.AutoSize = IntConstants.Get(214344) != 0;
            this.chkAfectaStock.Location = new System.Drawing.Point(IntConstants.Get(214348), IntConstants.Get(214352));
            this.chkAfectaStock.Name = ResourceStrings.GetString(363436);
            this.chkAfectaStock.Size = new System.Drawing.Size(IntConstants.Get(214356), IntConstants.Get(214360));
            this.chkAfectaStock.TabIndex = IntConstants.Get(214364);
            this.chkAfectaStock.Text = ResourceStrings.GetString(363465);
            this.chkAfectaStock.UseVisualStyleBackColor = IntConstants.Get(214368) != 0;
            // 
            // chkPreciosIVAIncluido
            // 
            this.chkPreciosIVAIncluido.BackColor = System.Drawing.SystemColors.Control;
            this.chkPreciosIVAIncluido.Font = new System.Drawing.Font(ResourceStrings.GetString(53813), IntConstants.FontFamilyName(214372), (System.Drawing.FontStyle)IntConstants.Get(214376), (System.Drawing.GraphicsUnit)IntConstants.Get(214380), (byte)IntConstants.Get(214384));
            this.chkPreciosIVAIncluido.Location = new System.Drawing.Point(IntConstants.Get(214388), IntConstants.Get(214392));
            this.chkPreciosIVAIncluido.Margin = new System.Windows.Forms.Padding(IntConstants.Get(214396));
            this.chkPreciosIVAIncluido.Name = ResourceStrings.GetString(226291);
            this.chkPreciosIVAIncluido.Size = new System.Drawing.Size(IntConstants.Get(214400), IntConstants.Get(214404));
            this.chkPreciosIVAIncluido.TabIndex = IntConstants.Get(214408);
            this.chkPreciosIVAIncluido.TabStop = IntConstants.Get(214412) != 0;
            this.chkPreciosIVAIncluido.Text = ResourceStrings.GetString(363516);
            this.chkPreciosIVAIncluido.UseVisualStyleBackColor = IntConstants.Get(214416) != 0;
            // 
            // btnGrabarDocumento
            // 
            this.btnGrabarDocumento.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnGrabarDocumento.DialogResult = (System.Windows.Forms.DialogResult)IntConstants.Get(214420);
            this.btnGrabarDocumento.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214424), (System.Drawing.FontStyle)IntConstants.Get(214428), (System.Drawing.GraphicsUnit)IntConstants.Get(214432), (byte)IntConstants.Get(214436));
            this.btnGrabarDocumento.Image = DeltaGestion.Properties.Resources.nueva_factura32x32;
            this.btnGrabarDocumento.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(214440);
            this.btnGrabarDocumento.Location = new System.Drawing.Point(IntConstants.Get(214444), IntConstants.Get(214448));
            this.btnGrabarDocumento.Name = ResourceStrings.GetString(331639);
            this.btnGrabarDocumento.Padding = new System.Windows.Forms.Padding(IntConstants.Get(214452), IntConstants.Get(214456), IntConstants.Get(214460), IntConstants.Get(214464));
            this.btnGrabarDocumento.Size = new System.Drawing.Size(IntConstants.Get(214468), IntConstants.Get(214472));
            this.btnGrabarDocumento.TabIndex = IntConstants.Get(214476);
            this.btnGrabarDocumento.Text = ResourceStrings.GetString(204402);
            this.btnGrabarDocumento.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(214480);
            this.btnGrabarDocumento.UseVisualStyleBackColor = IntConstants.Get(214484) != 0;
            this.btnGrabarDocumento.Click += new System.EventHandler(this.btnGrabarDocumento_Click);
            // 
            // btnDescuento
            // 
            this.btnDescuento.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnDescuento.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214488), (System.Drawing.FontStyle)IntConstants.Get(214492), (System.Drawing.GraphicsUnit)IntConstants.Get(214496), (byte)IntConstants.Get(214500));
            this.btnDescuento.Image = DeltaGestion.Properties.Resources.descuento32x32;
            this.btnDescuento.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(214504);
            this.btnDescuento.Location = new System.Drawing.Point(IntConstants.Get(214508), IntConstants.Get(214512));
            this.btnDescuento.Name = ResourceStrings.GetString(363611);
            this.btnDescuento.Padding = new System.Windows.Forms.Padding(IntConstants.Get(214516), IntConstants.Get(214520), IntConstants.Get(214524), IntConstants.Get(214528));
            this.btnDescuento.Size = new System.Drawing.Size(IntConstants.Get(214532), IntConstants.Get(214536));
            this.btnDescuento.TabIndex = IntConstants.Get(214540);
            this.btnDescuento.Text = ResourceStrings.GetString(162018);
            this.btnDescuento.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(214544);
            this.btnDescuento.UseVisualStyleBackColor = IntConstants.Get(214548) != 0;
            this.btnDescuento.Click += new System.EventHandler(this.btnDescuento_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancelar.DialogResult = (System.Windows.Forms.DialogResult)IntConstants.Get(214552);
            this.btnCancelar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214556), (System.Drawing.FontStyle)IntConstants.Get(214560), (System.Drawing.GraphicsUnit)IntConstants.Get(214564), (byte)IntConstants.Get(214568));
            this.btnCancelar.Image = DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(214572);
            this.btnCancelar.Location = new System.Drawing.Point(IntConstants.Get(214576), IntConstants.Get(214580));
            this.btnCancelar.Name = ResourceStrings.GetString(172927);
            this.btnCancelar.Padding = new System.Windows.Forms.Padding(IntConstants.Get(214584), IntConstants.Get(214588), IntConstants.Get(214592), IntConstants.Get(214596));
            this.btnCancelar.Size = new System.Drawing.Size(IntConstants.Get(214600), IntConstants.Get(214604));
            this.btnCancelar.TabIndex = IntConstants.Get(214608);
            this.btnCancelar.Text = ResourceStrings.GetString(163887);
            this.btnCancelar.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(214612);
            this.btnCancelar.UseVisualStyleBackColor = IntConstants.Get(214616) != 0;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // gbxTipoProducto
            // 
            this.gbxTipoProducto.BackColor = System.Drawing.SystemColors.Control;
            this.gbxTipoProducto.Controls.Add(this.rdbProductoServicio);
            this.gbxTipoProducto.Controls.Add(this.rdbServicio);
            this.gbxTipoProducto.Controls.Add(this.rdbProducto);
            this.gbxTipoProducto.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214620), (System.Drawing.FontStyle)IntConstants.Get(214624), (System.Drawing.GraphicsUnit)IntConstants.Get(214628), (byte)IntConstants.Get(214632));
            this.gbxTipoProducto.Location = new System.Drawing.Point(IntConstants.Get(214636), IntConstants.Get(214640));
            this.gbxTipoProducto.Name = ResourceStrings.GetString(363636);
            this.gbxTipoProducto.Size = new System.Drawing.Size(IntConstants.Get(214644), IntConstants.Get(214648));
            this.gbxTipoProducto.TabIndex = IntConstants.Get(214652);
            this.gbxTipoProducto.TabStop = IntConstants.Get(214656) != 0;
            this.gbxTipoProducto.Text = ResourceStrings.GetString(227207);
            // 
            // rdbProductoServicio
            // 
            this.rdbProductoServicio.AutoSize = IntConstants.Get(214660) != 0;
            this.rdbProductoServicio.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214664), (System.Drawing.FontStyle)IntConstants.Get(214668), (System.Drawing.GraphicsUnit)IntConstants.Get(214672), (byte)IntConstants.Get(214676));
            this.rdbProductoServicio.Location = new System.Drawing.Point(IntConstants.Get(214680), IntConstants.Get(214684));
            this.rdbProductoServicio.Name = ResourceStrings.GetString(227240);
            this.rdbProductoServicio.Size = new System.Drawing.Size(IntConstants.Get(214688), IntConstants.Get(214692));
            this.rdbProductoServicio.TabIndex = IntConstants.Get(214696);
            this.rdbProductoServicio.Text = ResourceStrings.GetString(227279);
            this.rdbProductoServicio.UseVisualStyleBackColor = IntConstants.Get(214700) != 0;
            // 
            // rdbServicio
            // 
            this.rdbServicio.AutoSize = IntConstants.Get(214704) != 0;
            this.rdbServicio.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214708), (System.Drawing.FontStyle)IntConstants.Get(214712), (System.Drawing.GraphicsUnit)IntConstants.Get(214716), (byte)IntConstants.Get(214720));
            this.rdbServicio.Location = new System.Drawing.Point(IntConstants.Get(214724), IntConstants.Get(214728));
            this.rdbServicio.Name = ResourceStrings.GetString(227318);
            this.rdbServicio.Size = new System.Drawing.Size(IntConstants.Get(214732), IntConstants.Get(214736));
            this.rdbServicio.TabIndex = IntConstants.Get(214740);
            this.rdbServicio.Text = ResourceStrings.GetString(227341);
            this.rdbServicio.UseVisualStyleBackColor = IntConstants.Get(214744) != 0;
            // 
            // rdbProducto
            // 
            this.rdbProducto.AutoSize = IntConstants.Get(214748) != 0;
            this.rdbProducto.Checked = IntConstants.Get(214752) != 0;
            this.rdbProducto.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214756), (System.Drawing.FontStyle)IntConstants.Get(214760), (System.Drawing.GraphicsUnit)IntConstants.Get(214764), (byte)IntConstants.Get(214768));
            this.rdbProducto.Location = new System.Drawing.Point(IntConstants.Get(214772), IntConstants.Get(214776));
            this.rdbProducto.Margin = new System.Windows.Forms.Padding(IntConstants.Get(214780));
            this.rdbProducto.Name = ResourceStrings.GetString(227358);
            this.rdbProducto.Size = new System.Drawing.Size(IntConstants.Get(214784), IntConstants.Get(214788));
            this.rdbProducto.TabIndex = IntConstants.Get(214792);
            this.rdbProducto.TabStop = IntConstants.Get(214796) != 0;
            this.rdbProducto.Text = ResourceStrings.GetString(227381);
            this.rdbProducto.UseVisualStyleBackColor = IntConstants.Get(214800) != 0;
            // 
            // chkAfectaCosto
            // 
            this.chkAfectaCosto.AutoSize = IntConstants.Get(214804) != 0;
            this.chkAfectaCosto.Location = new System.Drawing.Point(IntConstants.Get(214808), IntConstants.Get(214812));
            this.chkAfectaCosto.Name = ResourceStrings.GetString(363667);
            this.chkAfectaCosto.Size = new System.Drawing.Size(IntConstants.Get(214816), IntConstants.Get(214820));
            this.chkAfectaCosto.TabIndex = IntConstants.Get(214824);
            this.chkAfectaCosto.Text = ResourceStrings.GetString(363696);
            this.chkAfectaCosto.UseVisualStyleBackColor = IntConstants.Get(214828) != 0;
            this.chkAfectaCosto.Visible = IntConstants.Get(214832) != 0;
            // 
            // lblTotalPagos
            // 
            this.lblTotalPagos.BackColor = System.Drawing.SystemColors.Control;
            this.lblTotalPagos.Font = new System.Drawing.Font(ResourceStrings.GetString(53813), IntConstants.FontFamilyName(214836), (System.Drawing.FontStyle)IntConstants.Get(214840), (System.Drawing.GraphicsUnit)IntConstants.Get(214844), (byte)IntConstants.Get(214848));
            this.lblTotalPagos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTotalPagos.Location = new System.Drawing.Point(IntConstants.Get(214852), IntConstants.Get(214856));
            this.lblTotalPagos.Name = ResourceStrings.GetString(363721);
            this.lblTotalPagos.Size = new System.Drawing.Size(IntConstants.Get(214860), IntConstants.Get(214864));
            this.lblTotalPagos.TabIndex = IntConstants.Get(214868);
            this.lblTotalPagos.Text = ResourceStrings.GetString(363748);
            this.lblTotalPagos.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(214872);
            this.lblTotalPagos.Visible = IntConstants.Get(214876) != 0;
            // 
            // btnPago
            // 
            this.btnPago.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnPago.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(214880), (System.Drawing.FontStyle)IntConstants.Get(214884), (System.Drawing.GraphicsUnit)IntConstants.Get(214888), (byte)IntConstants.Get(214892));
            this.btnPago.Image = DeltaGestion.Properties.Resources.pago32x32;
            this.btnPago.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(214896);
            this.btnPago.Location = new System.Drawing.Point(IntConstants.Get(214900), IntConstants.Get(214904));
            this.btnPago.Name = ResourceStrings.GetString(363771);
            this.btnPago.Padding = new System.Windows.Forms.Padding(IntConstants.Get(214908), IntConstants.Get(214912), IntConstants.Get(214916), IntConstants.Get(214920));
            this.btnPago.Size = new System.Drawing.Size(IntConstants.Get(214924), IntConstants.Get(214928));
            this.btnPago.TabIndex = IntConstants.Get(214932);
            this.btnPago.Text = ResourceStrings.GetString(363786);
            this.btnPago.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(214936);
            this.btnPago.UseVisualStyleBackColor = IntConstants.Get(214940) != 0;
            this.btnPago.Click += new System.EventHandler(this.btnPago_Click);
            // 
            // frmNuevaCompra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(214944), IntConstants.FontFamilyName(214948));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(214952);
            this.ClientSize = new System.Drawing.Size(IntConstants.Get(214956), IntConstants.Get(214960));
            this.Controls.Add(this.lblTotalPagos);
            this.Controls.Add(this.btnPago);
            this.Controls.Add(this.chkAfectaCosto);
            this.Controls.Add(this.gbxTipoProducto);
            this.Controls.Add(this.chkPreciosIVAIncluido);
            this.Controls.Add(this.chkAfectaStock);
            this.Controls.Add(this.btnGrabarDocumento);
            this.Controls.Add(this.btnDescuento);
            this.Controls.Add(this.gbxDetalles);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.gbxProveedor);
            this.Controls.Add(this.gbxTotales);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(214964);
            this.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString(173142));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = IntConstants.Get(214968) != 0;
            this.MinimizeBox = IntConstants.Get(214972) != 0;
            this.Name = ResourceStrings.GetString(363795);
            this.Text = ResourceStrings.GetString(363824);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNuevaCompra_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ParametrosEmpresa_FormClosed);
            this.Load += new System.EventHandler(this.frmNuevaCompra_Load);
            this.Shown += new System.EventHandler(this.frmNuevaCompra_Shown);
            this.gbxDetalles.ResumeLayout(IntConstants.Get(214976) != 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumento)).EndInit();
            this.gbxProveedor.ResumeLayout(IntConstants.Get(214980) != 0);
            this.gbxProveedor.PerformLayout();
            this.gbxTotales.ResumeLayout(IntConstants.Get(214984) != 0);
            this.gbxTotales.PerformLayout();
            this.menuStrip1.ResumeLayout(IntConstants.Get(214988) != 0);
            this.menuStrip1.PerformLayout();
            this.gbxTipoProducto.ResumeLayout(IntConstants.Get(214992) != 0);
            this.gbxTipoProducto.PerformLayout();
            this.ResumeLayout(IntConstants.Get(214996) != 0);
            this.PerformLayout();
        }
    }
}
