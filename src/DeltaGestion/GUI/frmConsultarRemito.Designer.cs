using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarRemito : FormEx
    {
        /// <summary>
        /// Builds controls and wires grid, menu and button events; btnCerrar is also the form's
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConsultarRemito));
            this.gbxDetalles = new System.Windows.Forms.GroupBox();
            this.dgvDocumento = new System.Windows.Forms.DataGridView();
            this.gbxCliente = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCodPost = new TextBoxEx();
            this.txtDomicilio = new TextBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCodCliente = new TextBoxEx();
            this.txtCUIT = new TextBoxEx();
            this.txtRSocial = new TextBoxEx();
            this.txtCodPais = new TextBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbPais = new ComboBoxEx();
            this.txtCodProv = new TextBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbProvincia = new ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbLocalidad = new ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbCondicionVenta = new ComboBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbCondicionFiscal = new ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxTotales = new System.Windows.Forms.GroupBox();
            this.txtTransporte = new TextBoxEx();
            this.label11 = new System.Windows.Forms.Label();
            this.txtTotalUnidades = new TextBoxEx();
            this.lblTotalPeso = new System.Windows.Forms.Label();
            this.txtTotalPeso = new TextBoxEx();
            this.lblTotalItems = new System.Windows.Forms.Label();
            this.txtTotalItems = new TextBoxEx();
            this.label16 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.imputacionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultarImputacionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAccionDocumento = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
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
            this.gbxDetalles.Controls.Add(this.dgvDocumento);
            this.gbxDetalles.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(128812), (System.Drawing.FontStyle)IntConstants.Get(128816), (System.Drawing.GraphicsUnit)IntConstants.Get(128820), (byte)IntConstants.Get(128824));
            this.gbxDetalles.Location = new System.Drawing.Point(IntConstants.Get(128828), IntConstants.Get(128832));
            this.gbxDetalles.Name = ResourceStrings.GetString(212349);
            this.gbxDetalles.Size = new System.Drawing.Size(IntConstants.Get(128836), IntConstants.Get(128840));
            this.gbxDetalles.TabIndex = IntConstants.Get(128844);
            this.gbxDetalles.TabStop = IntConstants.Get(128848) != 0;
            this.gbxDetalles.Text = ResourceStrings.GetString(270238);
            // 
            // dgvDocumento
            // 
            this.dgvDocumento.AllowUserToAddRows = IntConstants.Get(128852) != 0;
            this.dgvDocumento.AllowUserToDeleteRows = IntConstants.Get(128856) != 0;
            this.dgvDocumento.AllowUserToResizeColumns = IntConstants.Get(128860) != 0;
            this.dgvDocumento.AllowUserToResizeRows = IntConstants.Get(128864) != 0;
            this.dgvDocumento.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = (System.Windows.Forms.DataGridViewContentAlignment)IntConstants.Get(128868);
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(128872), (System.Drawing.FontStyle)IntConstants.Get(128876), (System.Drawing.GraphicsUnit)IntConstants.Get(128880), (byte)IntConstants.Get(128884));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = (System.Windows.Forms.DataGridViewTriState)IntConstants.Get(128888);
            this.dgvDocumento.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDocumento.ColumnHeadersHeightSizeMode = (System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode)IntConstants.Get(128892);
            this.dgvDocumento.EditMode = (System.Windows.Forms.DataGridViewEditMode)IntConstants.Get(128896);
            this.dgvDocumento.Location = new System.Drawing.Point(IntConstants.Get(128900), IntConstants.Get(128904));
            this.dgvDocumento.MultiSelect = IntConstants.Get(128908) != 0;
            this.dgvDocumento.Name = ResourceStrings.GetString(270357);
            this.dgvDocumento.ReadOnly = IntConstants.Get(128912) != 0;
            this.dgvDocumento.ScrollBars = (System.Windows.Forms.ScrollBars)IntConstants.Get(128916);
            this.dgvDocumento.SelectionMode = (System.Windows.Forms.DataGridViewSelectionMode)IntConstants.Get(128920);
            this.dgvDocumento.Size = new System.Drawing.Size(IntConstants.Get(128924), IntConstants.Get(128928));
            this.dgvDocumento.TabIndex = IntConstants.Get(128932);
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
            this.gbxCliente.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(128936), (System.Drawing.FontStyle)IntConstants.Get(128940), (System.Drawing.GraphicsUnit)IntConstants.Get(128944), (byte)IntConstants.Get(128948));
            this.gbxCliente.Location = new System.Drawing.Point(IntConstants.Get(128952), IntConstants.Get(128956));
            this.gbxCliente.Name = ResourceStrings.GetString(270382);
            this.gbxCliente.Size = new System.Drawing.Size(IntConstants.Get(128960), IntConstants.Get(128964));
            this.gbxCliente.TabIndex = IntConstants.Get(128968);
            this.gbxCliente.TabStop = IntConstants.Get(128972) != 0;
            this.gbxCliente.Text = ResourceStrings.GetString(69286);
            // 
            // label9
            // 
            this.label9.AutoSize = IntConstants.Get(128976) != 0;
            this.label9.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(128980), (System.Drawing.FontStyle)IntConstants.Get(128984), (System.Drawing.GraphicsUnit)IntConstants.Get(128988), (byte)IntConstants.Get(128992));
            this.label9.Location = new System.Drawing.Point(IntConstants.Get(128996), IntConstants.Get(129000));
            this.label9.Name = ResourceStrings.GetString(170709);
            this.label9.Size = new System.Drawing.Size(IntConstants.Get(129004), IntConstants.Get(129008));
            this.label9.TabIndex = IntConstants.Get(129012);
            this.label9.Text = ResourceStrings.GetString(270403);
            // 
            // txtCodPost
            // 
            this.txtCodPost.Location = new System.Drawing.Point(IntConstants.Get(129016), IntConstants.Get(129020));
            this.txtCodPost.Multiline = IntConstants.Get(129024) != 0;
            this.txtCodPost.Name = ResourceStrings.GetString(186581);
            this.txtCodPost.ReadOnly = IntConstants.Get(129028) != 0;
            this.txtCodPost.Size = new System.Drawing.Size(IntConstants.Get(129032), IntConstants.Get(129036));
            this.txtCodPost.TabIndex = IntConstants.Get(129040);
            this.txtCodPost.Tag = "";
            // 
            // txtDomicilio
            // 
            this.txtDomicilio.Location = new System.Drawing.Point(IntConstants.Get(129044), IntConstants.Get(129048));
            this.txtDomicilio.Name = ResourceStrings.GetString(186467);
            this.txtDomicilio.ReadOnly = IntConstants.Get(129052) != 0;
            this.txtDomicilio.Size = new System.Drawing.Size(IntConstants.Get(129056), IntConstants.Get(129060));
            this.txtDomicilio.TabIndex = IntConstants.Get(129064);
            this.txtDomicilio.Tag = "";
            // 
            // label3
            // 
            this.label3.AutoSize = IntConstants.Get(129068) != 0;
            this.label3.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129072), (System.Drawing.FontStyle)IntConstants.Get(129076), (System.Drawing.GraphicsUnit)IntConstants.Get(129080), (byte)IntConstants.Get(129084));
            this.label3.Location = new System.Drawing.Point(IntConstants.Get(129088), IntConstants.Get(129092));
            this.label3.Name = ResourceStrings.GetString(169910);
            this.label3.Size = new System.Drawing.Size(IntConstants.Get(129096), IntConstants.Get(129100));
            this.label3.TabIndex = IntConstants.Get(129104);
            this.label3.Text = ResourceStrings.GetString(186448);
            // 
            // txtCodCliente
            // 
            this.txtCodCliente.Location = new System.Drawing.Point(IntConstants.Get(129108), IntConstants.Get(129112));
            this.txtCodCliente.Multiline = IntConstants.Get(129116) != 0;
            this.txtCodCliente.Name = ResourceStrings.GetString(185827);
            this.txtCodCliente.ReadOnly = IntConstants.Get(129120) != 0;
            this.txtCodCliente.Size = new System.Drawing.Size(IntConstants.Get(129124), IntConstants.Get(129128));
            this.txtCodCliente.TabIndex = IntConstants.Get(129132);
            this.txtCodCliente.Tag = "";
            // 
            // txtCUIT
            // 
            this.txtCUIT.IsNumeric = IntConstants.Get(129136) != 0;
            this.txtCUIT.Location = new System.Drawing.Point(IntConstants.Get(129140), IntConstants.Get(129144));
            this.txtCUIT.Multiline = IntConstants.Get(129148) != 0;
            this.txtCUIT.Name = ResourceStrings.GetString(186202);
            this.txtCUIT.ReadOnly = IntConstants.Get(129152) != 0;
            this.txtCUIT.Size = new System.Drawing.Size(IntConstants.Get(129156), IntConstants.Get(129160));
            this.txtCUIT.TabIndex = IntConstants.Get(129164);
            this.txtCUIT.Tag = "";
            // 
            // txtRSocial
            // 
            this.txtRSocial.Location = new System.Drawing.Point(IntConstants.Get(129168), IntConstants.Get(129172));
            this.txtRSocial.Name = ResourceStrings.GetString(186427);
            this.txtRSocial.ReadOnly = IntConstants.Get(129176) != 0;
            this.txtRSocial.Size = new System.Drawing.Size(IntConstants.Get(129180), IntConstants.Get(129184));
            this.txtRSocial.TabIndex = IntConstants.Get(129188);
            this.txtRSocial.Tag = "";
            // 
            // txtCodPais
            // 
            this.txtCodPais.LastControlForm = IntConstants.Get(129192) != 0;
            this.txtCodPais.Location = new System.Drawing.Point(IntConstants.Get(129196), IntConstants.Get(129200));
            this.txtCodPais.Multiline = IntConstants.Get(129204) != 0;
            this.txtCodPais.Name = ResourceStrings.GetString(186127);
            this.txtCodPais.ReadOnly = IntConstants.Get(129208) != 0;
            this.txtCodPais.Size = new System.Drawing.Size(IntConstants.Get(129212), IntConstants.Get(129216));
            this.txtCodPais.TabIndex = IntConstants.Get(129220);
            this.txtCodPais.Tag = "";
            // 
            // label8
            // 
            this.label8.AutoSize = IntConstants.Get(129224) != 0;
            this.label8.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129228), (System.Drawing.FontStyle)IntConstants.Get(129232), (System.Drawing.GraphicsUnit)IntConstants.Get(129236), (byte)IntConstants.Get(129240));
            this.label8.Location = new System.Drawing.Point(IntConstants.Get(129244), IntConstants.Get(129248));
            this.label8.Name = ResourceStrings.GetString(193592);
            this.label8.Size = new System.Drawing.Size(IntConstants.Get(129252), IntConstants.Get(129256));
            this.label8.TabIndex = IntConstants.Get(129260);
            this.label8.Text = ResourceStrings.GetString(186118);
            // 
            // cmbPais
            // 
            this.cmbPais.BackColor = System.Drawing.SystemColors.Control;
            this.cmbPais.CancelKeys = IntConstants.Get(129264) != 0;
            this.cmbPais.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)IntConstants.Get(129268);
            this.cmbPais.FormattingEnabled = IntConstants.Get(129272) != 0;
            this.cmbPais.LastControlForm = IntConstants.Get(129276) != 0;
            this.cmbPais.Location = new System.Drawing.Point(IntConstants.Get(129280), IntConstants.Get(129284));
            this.cmbPais.Name = ResourceStrings.GetString(186148);
            this.cmbPais.Size = new System.Drawing.Size(IntConstants.Get(129288), IntConstants.Get(129292));
            this.cmbPais.TabIndex = IntConstants.Get(129296);
            // 
            // txtCodProv
            // 
            this.txtCodProv.LastControlForm = IntConstants.Get(129300) != 0;
            this.txtCodProv.Location = new System.Drawing.Point(IntConstants.Get(129304), IntConstants.Get(129308));
            this.txtCodProv.MaxLength = IntConstants.Get(129312);
            this.txtCodProv.Multiline = IntConstants.Get(129316) != 0;
            this.txtCodProv.Name = ResourceStrings.GetString(186602);
            this.txtCodProv.ReadOnly = IntConstants.Get(129320) != 0;
            this.txtCodProv.Size = new System.Drawing.Size(IntConstants.Get(129324), IntConstants.Get(129328));
            this.txtCodProv.TabIndex = IntConstants.Get(129332);
            this.txtCodProv.Tag = "";
            // 
            // label7
            // 
            this.label7.AutoSize = IntConstants.Get(129336) != 0;
            this.label7.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129340), (System.Drawing.FontStyle)IntConstants.Get(129344), (System.Drawing.GraphicsUnit)IntConstants.Get(129348), (byte)IntConstants.Get(129352));
            this.label7.Location = new System.Drawing.Point(IntConstants.Get(129356), IntConstants.Get(129360));
            this.label7.Name = ResourceStrings.GetString(193168);
            this.label7.Size = new System.Drawing.Size(IntConstants.Get(129364), IntConstants.Get(129368));
            this.label7.TabIndex = IntConstants.Get(129372);
            this.label7.Text = ResourceStrings.GetString(68437);
            // 
            // cmbProvincia
            // 
            this.cmbProvincia.BackColor = System.Drawing.SystemColors.Control;
            this.cmbProvincia.CancelKeys = IntConstants.Get(129376) != 0;
            this.cmbProvincia.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)IntConstants.Get(129380);
            this.cmbProvincia.FormattingEnabled = IntConstants.Get(129384) != 0;
            this.cmbProvincia.Location = new System.Drawing.Point(IntConstants.Get(129388), IntConstants.Get(129392));
            this.cmbProvincia.Name = ResourceStrings.GetString(186623);
            this.cmbProvincia.Size = new System.Drawing.Size(IntConstants.Get(129396), IntConstants.Get(129400));
            this.cmbProvincia.TabIndex = IntConstants.Get(129404);
            // 
            // label6
            // 
            this.label6.AutoSize = IntConstants.Get(129408) != 0;
            this.label6.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129412), (System.Drawing.FontStyle)IntConstants.Get(129416), (System.Drawing.GraphicsUnit)IntConstants.Get(129420), (byte)IntConstants.Get(129424));
            this.label6.Location = new System.Drawing.Point(IntConstants.Get(129428), IntConstants.Get(129432));
            this.label6.Name = ResourceStrings.GetString(192787);
            this.label6.Size = new System.Drawing.Size(IntConstants.Get(129436), IntConstants.Get(129440));
            this.label6.TabIndex = IntConstants.Get(129444);
            this.label6.Text = ResourceStrings.GetString(207506);
            // 
            // cmbLocalidad
            // 
            this.cmbLocalidad.BackColor = System.Drawing.SystemColors.Control;
            this.cmbLocalidad.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)IntConstants.Get(129448);
            this.cmbLocalidad.FormattingEnabled = IntConstants.Get(129452) != 0;
            this.cmbLocalidad.Location = new System.Drawing.Point(IntConstants.Get(129456), IntConstants.Get(129460));
            this.cmbLocalidad.Name = ResourceStrings.GetString(270412);
            this.cmbLocalidad.Size = new System.Drawing.Size(IntConstants.Get(129464), IntConstants.Get(129468));
            this.cmbLocalidad.TabIndex = IntConstants.Get(129472);
            // 
            // label5
            // 
            this.label5.AutoSize = IntConstants.Get(129476) != 0;
            this.label5.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129480), (System.Drawing.FontStyle)IntConstants.Get(129484), (System.Drawing.GraphicsUnit)IntConstants.Get(129488), (byte)IntConstants.Get(129492));
            this.label5.Location = new System.Drawing.Point(IntConstants.Get(129496), IntConstants.Get(129500));
            this.label5.Name = ResourceStrings.GetString(192960);
            this.label5.Size = new System.Drawing.Size(IntConstants.Get(129504), IntConstants.Get(129508));
            this.label5.TabIndex = IntConstants.Get(129512);
            this.label5.Text = ResourceStrings.GetString(187006);
            // 
            // cmbCondicionVenta
            // 
            this.cmbCondicionVenta.BackColor = System.Drawing.SystemColors.Control;
            this.cmbCondicionVenta.CancelKeys = IntConstants.Get(129516) != 0;
            this.cmbCondicionVenta.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)IntConstants.Get(129520);
            this.cmbCondicionVenta.FormattingEnabled = IntConstants.Get(129524) != 0;
            this.cmbCondicionVenta.LastControlForm = IntConstants.Get(129528) != 0;
            this.cmbCondicionVenta.Location = new System.Drawing.Point(IntConstants.Get(129532), IntConstants.Get(129536));
            this.cmbCondicionVenta.Name = ResourceStrings.GetString(187043);
            this.cmbCondicionVenta.Size = new System.Drawing.Size(IntConstants.Get(129540), IntConstants.Get(129544));
            this.cmbCondicionVenta.TabIndex = IntConstants.Get(129548);
            // 
            // label4
            // 
            this.label4.AutoSize = IntConstants.Get(129552) != 0;
            this.label4.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129556), (System.Drawing.FontStyle)IntConstants.Get(129560), (System.Drawing.GraphicsUnit)IntConstants.Get(129564), (byte)IntConstants.Get(129568));
            this.label4.Location = new System.Drawing.Point(IntConstants.Get(129572), IntConstants.Get(129576));
            this.label4.Name = ResourceStrings.GetString(187857);
            this.label4.Size = new System.Drawing.Size(IntConstants.Get(129580), IntConstants.Get(129584));
            this.label4.TabIndex = IntConstants.Get(129588);
            this.label4.Text = ResourceStrings.GetString(270437);
            // 
            // cmbCondicionFiscal
            // 
            this.cmbCondicionFiscal.BackColor = System.Drawing.SystemColors.Control;
            this.cmbCondicionFiscal.CancelKeys = IntConstants.Get(129592) != 0;
            this.cmbCondicionFiscal.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)IntConstants.Get(129596);
            this.cmbCondicionFiscal.FormattingEnabled = IntConstants.Get(129600) != 0;
            this.cmbCondicionFiscal.Location = new System.Drawing.Point(IntConstants.Get(129604), IntConstants.Get(129608));
            this.cmbCondicionFiscal.Name = ResourceStrings.GetString(270470);
            this.cmbCondicionFiscal.Size = new System.Drawing.Size(IntConstants.Get(129612), IntConstants.Get(129616));
            this.cmbCondicionFiscal.TabIndex = IntConstants.Get(129620);
            // 
            // label2
            // 
            this.label2.AutoSize = IntConstants.Get(129624) != 0;
            this.label2.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129628), (System.Drawing.FontStyle)IntConstants.Get(129632), (System.Drawing.GraphicsUnit)IntConstants.Get(129636), (byte)IntConstants.Get(129640));
            this.label2.Location = new System.Drawing.Point(IntConstants.Get(129644), IntConstants.Get(129648));
            this.label2.Name = ResourceStrings.GetString(169923);
            this.label2.Size = new System.Drawing.Size(IntConstants.Get(129652), IntConstants.Get(129656));
            this.label2.TabIndex = IntConstants.Get(129660);
            this.label2.Text = ResourceStrings.GetString(225656);
            // 
            // label1
            // 
            this.label1.AutoSize = IntConstants.Get(129664) != 0;
            this.label1.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129668), (System.Drawing.FontStyle)IntConstants.Get(129672), (System.Drawing.GraphicsUnit)IntConstants.Get(129676), (byte)IntConstants.Get(129680));
            this.label1.Location = new System.Drawing.Point(IntConstants.Get(129684), IntConstants.Get(129688));
            this.label1.Name = ResourceStrings.GetString(169703);
            this.label1.Size = new System.Drawing.Size(IntConstants.Get(129692), IntConstants.Get(129696));
            this.label1.TabIndex = IntConstants.Get(129700);
            this.label1.Text = ResourceStrings.GetString(274717);
            // 
            // gbxTotales
            // 
            this.gbxTotales.Controls.Add(this.txtTransporte);
            this.gbxTotales.Controls.Add(this.label11);
            this.gbxTotales.Controls.Add(this.txtTotalUnidades);
            this.gbxTotales.Controls.Add(this.lblTotalPeso);
            this.gbxTotales.Controls.Add(this.txtTotalPeso);
            this.gbxTotales.Controls.Add(this.lblTotalItems);
            this.gbxTotales.Controls.Add(this.txtTotalItems);
            this.gbxTotales.Controls.Add(this.label16);
            this.gbxTotales.Location = new System.Drawing.Point(IntConstants.Get(129704), IntConstants.Get(129708));
            this.gbxTotales.Name = ResourceStrings.GetString(270507);
            this.gbxTotales.Size = new System.Drawing.Size(IntConstants.Get(129712), IntConstants.Get(129716));
            this.gbxTotales.TabIndex = IntConstants.Get(129720);
            this.gbxTotales.TabStop = IntConstants.Get(129724) != 0;
            // 
            // txtTransporte
            // 
            this.txtTransporte.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129728), (System.Drawing.FontStyle)IntConstants.Get(129732), (System.Drawing.GraphicsUnit)IntConstants.Get(129736), (byte)IntConstants.Get(129740));
            this.txtTransporte.Location = new System.Drawing.Point(IntConstants.Get(129744), IntConstants.Get(129748));
            this.txtTransporte.Multiline = IntConstants.Get(129752) != 0;
            this.txtTransporte.Name = ResourceStrings.GetString(274762);
            this.txtTransporte.ReadOnly = IntConstants.Get(129756) != 0;
            this.txtTransporte.SelectTextOnFocus = IntConstants.Get(129760) != 0;
            this.txtTransporte.Size = new System.Drawing.Size(IntConstants.Get(129764), IntConstants.Get(129768));
            this.txtTransporte.TabIndex = IntConstants.Get(129772);
            this.txtTransporte.Tag = ResourceStrings.GetString(53806);
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129776), (System.Drawing.FontStyle)IntConstants.Get(129780), (System.Drawing.GraphicsUnit)IntConstants.Get(129784), (byte)IntConstants.Get(129788));
            this.label11.Location = new System.Drawing.Point(IntConstants.Get(129792), IntConstants.Get(129796));
            this.label11.Name = ResourceStrings.GetString(233339);
            this.label11.Size = new System.Drawing.Size(IntConstants.Get(129800), IntConstants.Get(129804));
            this.label11.TabIndex = IntConstants.Get(129808);
            this.label11.Text = ResourceStrings.GetString(274789);
            this.label11.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(129812);
            // 
            // txtTotalUnidades
            // 
            this.txtTotalUnidades.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129816), (System.Drawing.FontStyle)IntConstants.Get(129820), (System.Drawing.GraphicsUnit)IntConstants.Get(129824), (byte)IntConstants.Get(129828));
            this.txtTotalUnidades.Location = new System.Drawing.Point(IntConstants.Get(129832), IntConstants.Get(129836));
            this.txtTotalUnidades.Multiline = IntConstants.Get(129840) != 0;
            this.txtTotalUnidades.Name = ResourceStrings.GetString(274818);
            this.txtTotalUnidades.ReadOnly = IntConstants.Get(129844) != 0;
            this.txtTotalUnidades.SelectTextOnFocus = IntConstants.Get(129848) != 0;
            this.txtTotalUnidades.Size = new System.Drawing.Size(IntConstants.Get(129852), IntConstants.Get(129856));
            this.txtTotalUnidades.TabIndex = IntConstants.Get(129860);
            this.txtTotalUnidades.Tag = ResourceStrings.GetString(53806);
            this.txtTotalUnidades.TextAlign = (System.Windows.Forms.HorizontalAlignment)IntConstants.Get(129864);
            // 
            // lblTotalPeso
            // 
            this.lblTotalPeso.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129868), (System.Drawing.FontStyle)IntConstants.Get(129872), (System.Drawing.GraphicsUnit)IntConstants.Get(129876), (byte)IntConstants.Get(129880));
            this.lblTotalPeso.Location = new System.Drawing.Point(IntConstants.Get(129884), IntConstants.Get(129888));
            this.lblTotalPeso.Name = ResourceStrings.GetString(274851);
            this.lblTotalPeso.Size = new System.Drawing.Size(IntConstants.Get(129892), IntConstants.Get(129896));
            this.lblTotalPeso.TabIndex = IntConstants.Get(129900);
            this.lblTotalPeso.Text = ResourceStrings.GetString(274876);
            this.lblTotalPeso.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(129904);
            // 
            // txtTotalPeso
            // 
            this.txtTotalPeso.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129908), (System.Drawing.FontStyle)IntConstants.Get(129912), (System.Drawing.GraphicsUnit)IntConstants.Get(129916), (byte)IntConstants.Get(129920));
            this.txtTotalPeso.Location = new System.Drawing.Point(IntConstants.Get(129924), IntConstants.Get(129928));
            this.txtTotalPeso.Multiline = IntConstants.Get(129932) != 0;
            this.txtTotalPeso.Name = ResourceStrings.GetString(274897);
            this.txtTotalPeso.ReadOnly = IntConstants.Get(129936) != 0;
            this.txtTotalPeso.SelectTextOnFocus = IntConstants.Get(129940) != 0;
            this.txtTotalPeso.Size = new System.Drawing.Size(IntConstants.Get(129944), IntConstants.Get(129948));
            this.txtTotalPeso.TabIndex = IntConstants.Get(129952);
            this.txtTotalPeso.Tag = ResourceStrings.GetString(53806);
            this.txtTotalPeso.TextAlign = (System.Windows.Forms.HorizontalAlignment)IntConstants.Get(129956);
            // 
            // lblTotalItems
            // 
            this.lblTotalItems.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(129960), (System.Drawing.FontStyle)IntConstants.Get(129964), (System.Drawing.GraphicsUnit)IntConstants.Get(129968), (byte)IntConstants.Get(129972));
            this.lblTotalItems.Location = new System.Drawing.Point(IntConstants.Get(129976), IntConstants.Get(129980));
            this.lblTotalItems.Name = ResourceStrings.GetString(274922);
            this.lblTotalItems.Size = new System.Drawing.Size(IntConstants.Get(129984), IntConstants.Get(129988));
            this.lblTotalItems.TabIndex = IntConstants.Get(129992);
            this.lblTotalItems.Text = ResourceStrings.GetString(274949);
            this.lblTotalItems.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(129996);
            // 
            // txtTotalItems
            // 
            this.txtTotalItems.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(130000), (System.Drawing.FontStyle)IntConstants.Get(130004), (System.Drawing.GraphicsUnit)IntConstants.Get(130008), (byte)IntConstants.Get(130012));
            this.txtTotalItems.Location = new System.Drawing.Point(IntConstants.Get(130016), IntConstants.Get(130020));
            this.txtTotalItems.Multiline = IntConstants.Get(130024) != 0;
            this.txtTotalItems.Name = ResourceStrings.GetString(274972);
            this.txtTotalItems.ReadOnly = IntConstants.Get(130028) != 0;
            this.txtTotalItems.SelectTextOnFocus = IntConstants.Get(130032) != 0;
            this.txtTotalItems.Size = new System.Drawing.Size(IntConstants.Get(130036), IntConstants.Get(130040));
            this.txtTotalItems.TabIndex = IntConstants.Get(130044);
            this.txtTotalItems.Tag = ResourceStrings.GetString(53806);
            this.txtTotalItems.TextAlign = (System.Windows.Forms.HorizontalAlignment)IntConstants.Get(130048);
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(130052), (System.Drawing.FontStyle)IntConstants.Get(130056), (System.Drawing.GraphicsUnit)IntConstants.Get(130060), (byte)IntConstants.Get(130064));
            this.label16.Location = new System.Drawing.Point(IntConstants.Get(130068), IntConstants.Get(130072));
            this.label16.Name = ResourceStrings.GetString(234074);
            this.label16.Size = new System.Drawing.Size(IntConstants.Get(130076), IntConstants.Get(130080));
            this.label16.TabIndex = IntConstants.Get(130084);
            this.label16.Text = ResourceStrings.GetString(274999);
            this.label16.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(130088);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imputacionesToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(IntConstants.Get(130100), IntConstants.Get(130104));
            this.menuStrip1.Name = ResourceStrings.GetString(270665);
            this.menuStrip1.Size = new System.Drawing.Size(IntConstants.Get(130108), IntConstants.Get(130112));
            this.menuStrip1.TabIndex = IntConstants.Get(130116);
            this.menuStrip1.Text = ResourceStrings.GetString(270665);
            // 
            // imputacionesToolStripMenuItem
            // 
            this.imputacionesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.consultarImputacionesToolStripMenuItem});
            this.imputacionesToolStripMenuItem.Name = ResourceStrings.GetString(270686);
            this.imputacionesToolStripMenuItem.Size = new System.Drawing.Size(IntConstants.Get(130128), IntConstants.Get(130132));
            this.imputacionesToolStripMenuItem.Text = ResourceStrings.GetString(270745);
            // 
            // consultarImputacionesToolStripMenuItem
            // 
            this.consultarImputacionesToolStripMenuItem.Name = ResourceStrings.GetString(270770);
            this.consultarImputacionesToolStripMenuItem.Size = new System.Drawing.Size(IntConstants.Get(130136), IntConstants.Get(130140));
            this.consultarImputacionesToolStripMenuItem.Text = ResourceStrings.GetString(270847);
            this.consultarImputacionesToolStripMenuItem.Click += new System.EventHandler(this.consultarImputacionesToolStripMenuItem_Click);
            // 
            // btnAccionDocumento
            // 
            this.btnAccionDocumento.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(130144), (System.Drawing.FontStyle)IntConstants.Get(130148), (System.Drawing.GraphicsUnit)IntConstants.Get(130152), (byte)IntConstants.Get(130156));
            this.btnAccionDocumento.Image = DeltaGestion.Properties.Resources.nueva_factura32x32;
            this.btnAccionDocumento.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(130160);
            this.btnAccionDocumento.Location = new System.Drawing.Point(IntConstants.Get(130164), IntConstants.Get(130168));
            this.btnAccionDocumento.Margin = new System.Windows.Forms.Padding(IntConstants.Get(130172));
            this.btnAccionDocumento.Name = ResourceStrings.GetString(271439);
            this.btnAccionDocumento.Padding = new System.Windows.Forms.Padding(IntConstants.Get(130176), IntConstants.Get(130180), IntConstants.Get(130184), IntConstants.Get(130188));
            this.btnAccionDocumento.Size = new System.Drawing.Size(IntConstants.Get(130192), IntConstants.Get(130196));
            this.btnAccionDocumento.TabIndex = IntConstants.Get(130200);
            this.btnAccionDocumento.Text = ResourceStrings.GetString(188361);
            this.btnAccionDocumento.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(130204);
            this.btnAccionDocumento.UseVisualStyleBackColor = IntConstants.Get(130208) != 0;
            this.btnAccionDocumento.Visible = IntConstants.Get(130212) != 0;
            this.btnAccionDocumento.Click += new System.EventHandler(this.btnAccionDocumento_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(130216), (System.Drawing.FontStyle)IntConstants.Get(130220), (System.Drawing.GraphicsUnit)IntConstants.Get(130224), (byte)IntConstants.Get(130228));
            this.btnImprimir.Image = DeltaGestion.Properties.Resources.imprimir32x32;
            this.btnImprimir.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(130232);
            this.btnImprimir.Location = new System.Drawing.Point(IntConstants.Get(130236), IntConstants.Get(130240));
            this.btnImprimir.Margin = new System.Windows.Forms.Padding(IntConstants.Get(130244));
            this.btnImprimir.Name = ResourceStrings.GetString(271519);
            this.btnImprimir.Padding = new System.Windows.Forms.Padding(IntConstants.Get(130248), IntConstants.Get(130252), IntConstants.Get(130256), IntConstants.Get(130260));
            this.btnImprimir.Size = new System.Drawing.Size(IntConstants.Get(130264), IntConstants.Get(130268));
            this.btnImprimir.TabIndex = IntConstants.Get(130272);
            this.btnImprimir.Text = ResourceStrings.GetString(171812);
            this.btnImprimir.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(130276);
            this.btnImprimir.UseVisualStyleBackColor = IntConstants.Get(130280) != 0;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnFormato
            // 
            this.btnFormato.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(130284), (System.Drawing.FontStyle)IntConstants.Get(130288), (System.Drawing.GraphicsUnit)IntConstants.Get(130292), (byte)IntConstants.Get(130296));
            this.btnFormato.Image = DeltaGestion.Properties.Resources.ticket32x32;
            this.btnFormato.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(130300);
            this.btnFormato.Location = new System.Drawing.Point(IntConstants.Get(130304), IntConstants.Get(130308));
            this.btnFormato.Margin = new System.Windows.Forms.Padding(IntConstants.Get(130312));
            this.btnFormato.Name = ResourceStrings.GetString(271592);
            this.btnFormato.Size = new System.Drawing.Size(IntConstants.Get(130316), IntConstants.Get(130320));
            this.btnFormato.TabIndex = IntConstants.Get(130324);
            this.btnFormato.Text = ResourceStrings.GetString(266997);
            this.btnFormato.TextImageRelation = (System.Windows.Forms.TextImageRelation)IntConstants.Get(130328);
            this.btnFormato.UseVisualStyleBackColor = IntConstants.Get(130332) != 0;
            this.btnFormato.Click += new System.EventHandler(this.btnFormatoTicket_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.DialogResult = (System.Windows.Forms.DialogResult)IntConstants.Get(130336);
            this.btnCerrar.Location = new System.Drawing.Point(IntConstants.Get(130340), IntConstants.Get(130344));
            this.btnCerrar.Name = ResourceStrings.GetString(217146);
            this.btnCerrar.Size = new System.Drawing.Size(IntConstants.Get(130348), IntConstants.Get(130352));
            this.btnCerrar.TabIndex = IntConstants.Get(130356);
            this.btnCerrar.Text = ResourceStrings.GetString(26010);
            this.btnCerrar.UseVisualStyleBackColor = IntConstants.Get(130360) != 0;
            this.btnCerrar.Visible = IntConstants.Get(130364) != 0;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // frmConsultarRemito
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(130368), IntConstants.FontFamilyName(130372));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(130376);
            this.CancelButton = this.btnCerrar;
            this.ClientSize = new System.Drawing.Size(IntConstants.Get(130380), IntConstants.Get(130384));
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.btnAccionDocumento);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.btnFormato);
            this.Controls.Add(this.gbxDetalles);
            this.Controls.Add(this.gbxCliente);
            this.Controls.Add(this.gbxTotales);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(130388);
            this.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString(173142));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = IntConstants.Get(130392) != 0;
            this.MinimizeBox = IntConstants.Get(130396) != 0;
            this.Name = ResourceStrings.GetString(275020);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.Get(130400);
            this.Text = ResourceStrings.GetString(271656);
            this.Shown += new System.EventHandler(this.frmConsultarRemito_Shown);
            this.gbxDetalles.ResumeLayout(IntConstants.Get(130404) != 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumento)).EndInit();
            this.gbxCliente.ResumeLayout(IntConstants.Get(130408) != 0);
            this.gbxCliente.PerformLayout();
            this.gbxTotales.ResumeLayout(IntConstants.Get(130412) != 0);
            this.gbxTotales.PerformLayout();
            this.menuStrip1.ResumeLayout(IntConstants.Get(130416) != 0);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(IntConstants.Get(130420) != 0);
            this.PerformLayout();
        }
    }
}
