/*
 * A Windows Forms dialog, built for a given point of sale, that shows nested print options: an
 * account number field, then checkboxes that each unlock the next level of settings for printing a
 * code, drawing a container around it and adding text. The CheckedChanged handlers chain that
 * cascade, and the accept button only closes the form.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using Support;

namespace DeltaGestion.GUI
{
    public class frmAsociarCuentaDigital : FormEx
    {
        /// <summary>
        /// Point of sale passed in by the caller; it is stored before InitializeComponent runs.
        /// </summary>
        private DeltaGestion.Objetos.PuntoVenta punto_venta;
        /// <summary>
        /// Stays true while the form is built and until it is first shown.
        /// </summary>
        private bool cargandoFormulario = true;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.GroupBox gbxImprimirCodigo;
        private System.Windows.Forms.GroupBox groupBox3;
        private TextBoxEx txtNumeroCuentaDigital;
        private System.Windows.Forms.GroupBox gbxDibujarContenedor;
        private CheckBoxEx chkDibujarContenedor;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtContenedorPosH;
        private CheckBoxEx chkSolicitarCodigo;
        private TextBoxEx txtCodigoPosY;
        private System.Windows.Forms.Label label7;
        private TextBoxEx txtCodigoPosH;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox gbxAgregarTexto;
        private System.Windows.Forms.Label label6;
        private TextBoxEx txtTexto;
        private TextBoxEx txtTextoPosY;
        private System.Windows.Forms.Label label9;
        private CheckBoxEx chkAgregarTexto;
        private TextBoxEx txtTextoPosH;
        private System.Windows.Forms.Label label10;
        private TextBoxEx txtContenedorGrosor;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtContenedorAlto;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtContenedorAncho;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtContenedorPosY;
        private System.Windows.Forms.Label label2;
        private CheckBoxEx chkImprimirCodigo;
        private System.Windows.Forms.CheckBox chkOmitirFinales;

        public frmAsociarCuentaDigital(DeltaGestion.Objetos.PuntoVenta pventa)
        {
            punto_venta = pventa;
            InitializeComponent();
        }

        private void frmAsociarCuentaDigital_Shown(object sender, EventArgs e)
        {
            
            // Shown fires once, after the first display, so this marks the end of loading.
            cargandoFormulario = false;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        /// <summary>
        /// Closing is the whole accept step; the values in the controls are not read here.
        /// </summary>
        private void Aceptar()
        {
            this.Close();
        }

        /// <summary>
        /// First link of the cascade: requesting the code is the only way to enable the print
        /// checkbox. Disabling that checkbox does not clear its Checked state, so the group it
        /// controls keeps whatever state it had.
        /// </summary>
        private void chkSolicitarCodigo_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSolicitarCodigo.Checked)
            {
                chkImprimirCodigo.Enabled = true;
            }
            else
            {
                chkImprimirCodigo.Enabled = false;
            }
        }

        /// <summary>
        /// Enables the code settings group together with the container checkbox inside it. Because
        /// that checkbox sits in the group, turning the group off greys it out as well.
        /// </summary>
        private void chkImprimirCodigo_CheckedChanged(object sender, EventArgs e)
        {
            if (chkImprimirCodigo.Checked)
            {
                gbxImprimirCodigo.Enabled = true;
                chkDibujarContenedor.Enabled = true;
            }
            else
            {
                gbxImprimirCodigo.Enabled = false;
                chkDibujarContenedor.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern one level down: the container settings and the add-text checkbox switch
        /// together.
        /// </summary>
        private void chkDibujarContenedor_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDibujarContenedor.Checked)
            {
                gbxDibujarContenedor.Enabled = true;
                chkAgregarTexto.Enabled = true;
            }
            else
            {
                gbxDibujarContenedor.Enabled = false;
                chkAgregarTexto.Enabled = false;
            }
        }

        /// <summary>
        /// Last level: only the text group depends on this checkbox.
        /// </summary>
        private void chkAgregarTexto_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAgregarTexto.Checked)
            {
                gbxAgregarTexto.Enabled = true;
            }
            else
            {
                gbxAgregarTexto.Enabled = false;
            }
        }

        private void frmAsociarCuentaDigital_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        /// <summary>
        /// Frees the designer container's components before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Child controls are added to their group boxes before layout resumes, innermost groups
        /// resumed last.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsociarCuentaDigital));
            this.chkImprimirCodigo = new CheckBoxEx();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkSolicitarCodigo = new CheckBoxEx();
            this.txtNumeroCuentaDigital = new TextBoxEx();
            this.gbxImprimirCodigo = new System.Windows.Forms.GroupBox();
            this.chkOmitirFinales = new System.Windows.Forms.CheckBox();
            this.chkDibujarContenedor = new CheckBoxEx();
            this.txtCodigoPosY = new TextBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCodigoPosH = new TextBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.gbxDibujarContenedor = new System.Windows.Forms.GroupBox();
            this.chkAgregarTexto = new CheckBoxEx();
            this.gbxAgregarTexto = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTexto = new TextBoxEx();
            this.txtTextoPosY = new TextBoxEx();
            this.label9 = new System.Windows.Forms.Label();
            this.txtTextoPosH = new TextBoxEx();
            this.label10 = new System.Windows.Forms.Label();
            this.txtContenedorGrosor = new TextBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.txtContenedorAlto = new TextBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.txtContenedorAncho = new TextBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.txtContenedorPosY = new TextBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.txtContenedorPosH = new TextBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.gbxImprimirCodigo.SuspendLayout();
            this.gbxDibujarContenedor.SuspendLayout();
            this.gbxAgregarTexto.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkImprimirCodigo
            // 
            this.chkImprimirCodigo.AutoSize = IntConstants.Get(102000) != 0;
            this.chkImprimirCodigo.Enabled = IntConstants.Get(102004) != 0;
            this.chkImprimirCodigo.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(102008));
            this.chkImprimirCodigo.Location = new System.Drawing.Point(IntConstants.Get(102012), IntConstants.Get(102016));
            this.chkImprimirCodigo.Name = ResourceStrings.GetString(240085);
            this.chkImprimirCodigo.Size = new System.Drawing.Size(IntConstants.Get(102020), IntConstants.Get(102024));
            this.chkImprimirCodigo.TabIndex = IntConstants.Get(102028);
            this.chkImprimirCodigo.Text = ResourceStrings.GetString(240120);
            this.chkImprimirCodigo.UseVisualStyleBackColor = IntConstants.Get(102032) != 0;
            this.chkImprimirCodigo.CheckedChanged += new System.EventHandler(this.chkImprimirCodigo_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkSolicitarCodigo);
            this.groupBox3.Controls.Add(this.txtNumeroCuentaDigital);
            this.groupBox3.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(102036));
            this.groupBox3.Location = new System.Drawing.Point(IntConstants.Get(102040), IntConstants.Get(102044));
            this.groupBox3.Name = ResourceStrings.GetString(170122);
            this.groupBox3.Size = new System.Drawing.Size(IntConstants.Get(102048), IntConstants.Get(102052));
            this.groupBox3.TabIndex = IntConstants.Get(102056);
            this.groupBox3.TabStop = IntConstants.Get(102060) != 0;
            this.groupBox3.Text = ResourceStrings.GetString(240171);
            // 
            // chkSolicitarCodigo
            // 
            this.chkSolicitarCodigo.AutoSize = IntConstants.Get(102064) != 0;
            this.chkSolicitarCodigo.Location = new System.Drawing.Point(IntConstants.Get(102068), IntConstants.Get(102072));
            this.chkSolicitarCodigo.Name = ResourceStrings.GetString(240218);
            this.chkSolicitarCodigo.Size = new System.Drawing.Size(IntConstants.Get(102076), IntConstants.Get(102080));
            this.chkSolicitarCodigo.TabIndex = IntConstants.Get(102084);
            this.chkSolicitarCodigo.Text = ResourceStrings.GetString(240255);
            this.chkSolicitarCodigo.UseVisualStyleBackColor = IntConstants.Get(102088) != 0;
            this.chkSolicitarCodigo.CheckedChanged += new System.EventHandler(this.chkSolicitarCodigo_CheckedChanged);
            // 
            // txtNumeroCuentaDigital
            // 
            this.txtNumeroCuentaDigital.LastControlForm = IntConstants.Get(102092) != 0;
            this.txtNumeroCuentaDigital.Location = new System.Drawing.Point(IntConstants.Get(102096), IntConstants.Get(102100));
            this.txtNumeroCuentaDigital.Name = ResourceStrings.GetString(240364);
            this.txtNumeroCuentaDigital.Size = new System.Drawing.Size(IntConstants.Get(102104), IntConstants.Get(102108));
            this.txtNumeroCuentaDigital.TabIndex = IntConstants.Get(102112);
            // 
            // gbxImprimirCodigo
            // 
            this.gbxImprimirCodigo.Controls.Add(this.chkOmitirFinales);
            this.gbxImprimirCodigo.Controls.Add(this.chkDibujarContenedor);
            this.gbxImprimirCodigo.Controls.Add(this.txtCodigoPosY);
            this.gbxImprimirCodigo.Controls.Add(this.label7);
            this.gbxImprimirCodigo.Controls.Add(this.txtCodigoPosH);
            this.gbxImprimirCodigo.Controls.Add(this.label8);
            this.gbxImprimirCodigo.Controls.Add(this.gbxDibujarContenedor);
            this.gbxImprimirCodigo.Enabled = IntConstants.Get(102116) != 0;
            this.gbxImprimirCodigo.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(102120));
            this.gbxImprimirCodigo.Location = new System.Drawing.Point(IntConstants.Get(102124), IntConstants.Get(102128));
            this.gbxImprimirCodigo.Name = ResourceStrings.GetString(240409);
            this.gbxImprimirCodigo.Size = new System.Drawing.Size(IntConstants.Get(102132), IntConstants.Get(102136));
            this.gbxImprimirCodigo.TabIndex = IntConstants.Get(102140);
            this.gbxImprimirCodigo.TabStop = IntConstants.Get(102144) != 0;
            // 
            // chkOmitirFinales
            // 
            this.chkOmitirFinales.Location = new System.Drawing.Point(IntConstants.Get(102148), IntConstants.Get(102152));
            this.chkOmitirFinales.Name = ResourceStrings.GetString(240444);
            this.chkOmitirFinales.Size = new System.Drawing.Size(IntConstants.Get(102156), IntConstants.Get(102160));
            this.chkOmitirFinales.TabIndex = IntConstants.Get(102164);
            this.chkOmitirFinales.Text = ResourceStrings.GetString(240477);
            this.chkOmitirFinales.UseVisualStyleBackColor = IntConstants.Get(102168) != 0;
            // 
            // chkDibujarContenedor
            // 
            this.chkDibujarContenedor.AutoSize = IntConstants.Get(102172) != 0;
            this.chkDibujarContenedor.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(102176));
            this.chkDibujarContenedor.Location = new System.Drawing.Point(IntConstants.Get(102180), IntConstants.Get(102184));
            this.chkDibujarContenedor.Name = ResourceStrings.GetString(240558);
            this.chkDibujarContenedor.Size = new System.Drawing.Size(IntConstants.Get(102188), IntConstants.Get(102192));
            this.chkDibujarContenedor.TabIndex = IntConstants.Get(102196);
            this.chkDibujarContenedor.Text = ResourceStrings.GetString(240599);
            this.chkDibujarContenedor.UseVisualStyleBackColor = IntConstants.Get(102200) != 0;
            this.chkDibujarContenedor.CheckedChanged += new System.EventHandler(this.chkDibujarContenedor_CheckedChanged);
            // 
            // txtCodigoPosY
            // 
            this.txtCodigoPosY.IsNumeric = IntConstants.Get(102204) != 0;
            this.txtCodigoPosY.Location = new System.Drawing.Point(IntConstants.Get(102208), IntConstants.Get(102212));
            this.txtCodigoPosY.Name = ResourceStrings.GetString(240636);
            this.txtCodigoPosY.Size = new System.Drawing.Size(IntConstants.Get(102216), IntConstants.Get(102220));
            this.txtCodigoPosY.TabIndex = IntConstants.Get(102224);
            // 
            // label7
            // 
            this.label7.AutoSize = IntConstants.Get(102228) != 0;
            this.label7.Location = new System.Drawing.Point(IntConstants.Get(102232), IntConstants.Get(102236));
            this.label7.Name = ResourceStrings.GetString(193168);
            this.label7.Size = new System.Drawing.Size(IntConstants.Get(102240), IntConstants.Get(102244));
            this.label7.TabIndex = IntConstants.Get(102248);
            this.label7.Text = ResourceStrings.GetString(240663);
            // 
            // txtCodigoPosH
            // 
            this.txtCodigoPosH.IsNumeric = IntConstants.Get(102252) != 0;
            this.txtCodigoPosH.Location = new System.Drawing.Point(IntConstants.Get(102256), IntConstants.Get(102260));
            this.txtCodigoPosH.Name = ResourceStrings.GetString(240676);
            this.txtCodigoPosH.Size = new System.Drawing.Size(IntConstants.Get(102264), IntConstants.Get(102268));
            this.txtCodigoPosH.TabIndex = IntConstants.Get(102272);
            // 
            // label8
            // 
            this.label8.AutoSize = IntConstants.Get(102276) != 0;
            this.label8.Location = new System.Drawing.Point(IntConstants.Get(102280), IntConstants.Get(102284));
            this.label8.Name = ResourceStrings.GetString(193592);
            this.label8.Size = new System.Drawing.Size(IntConstants.Get(102288), IntConstants.Get(102292));
            this.label8.TabIndex = IntConstants.Get(102296);
            this.label8.Text = ResourceStrings.GetString(240703);
            // 
            // gbxDibujarContenedor
            // 
            this.gbxDibujarContenedor.Controls.Add(this.chkAgregarTexto);
            this.gbxDibujarContenedor.Controls.Add(this.gbxAgregarTexto);
            this.gbxDibujarContenedor.Controls.Add(this.txtContenedorGrosor);
            this.gbxDibujarContenedor.Controls.Add(this.label5);
            this.gbxDibujarContenedor.Controls.Add(this.txtContenedorAlto);
            this.gbxDibujarContenedor.Controls.Add(this.label4);
            this.gbxDibujarContenedor.Controls.Add(this.txtContenedorAncho);
            this.gbxDibujarContenedor.Controls.Add(this.label3);
            this.gbxDibujarContenedor.Controls.Add(this.txtContenedorPosY);
            this.gbxDibujarContenedor.Controls.Add(this.label2);
            this.gbxDibujarContenedor.Controls.Add(this.txtContenedorPosH);
            this.gbxDibujarContenedor.Controls.Add(this.label1);
            this.gbxDibujarContenedor.Enabled = IntConstants.Get(102300) != 0;
            this.gbxDibujarContenedor.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(102304));
            this.gbxDibujarContenedor.Location = new System.Drawing.Point(IntConstants.Get(102308), IntConstants.Get(102312));
            this.gbxDibujarContenedor.Name = ResourceStrings.GetString(240716);
            this.gbxDibujarContenedor.Size = new System.Drawing.Size(IntConstants.Get(102316), IntConstants.Get(102320));
            this.gbxDibujarContenedor.TabIndex = IntConstants.Get(102324);
            this.gbxDibujarContenedor.TabStop = IntConstants.Get(102328) != 0;
            // 
            // chkAgregarTexto
            // 
            this.chkAgregarTexto.AutoSize = IntConstants.Get(102332) != 0;
            this.chkAgregarTexto.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(102336));
            this.chkAgregarTexto.Location = new System.Drawing.Point(IntConstants.Get(102340), IntConstants.Get(102344));
            this.chkAgregarTexto.Name = ResourceStrings.GetString(240757);
            this.chkAgregarTexto.Size = new System.Drawing.Size(IntConstants.Get(102348), IntConstants.Get(102352));
            this.chkAgregarTexto.TabIndex = IntConstants.Get(102356);
            this.chkAgregarTexto.Text = ResourceStrings.GetString(240788);
            this.chkAgregarTexto.UseVisualStyleBackColor = IntConstants.Get(102360) != 0;
            this.chkAgregarTexto.CheckedChanged += new System.EventHandler(this.chkAgregarTexto_CheckedChanged);
            // 
            // gbxAgregarTexto
            // 
            this.gbxAgregarTexto.Controls.Add(this.label6);
            this.gbxAgregarTexto.Controls.Add(this.txtTexto);
            this.gbxAgregarTexto.Controls.Add(this.txtTextoPosY);
            this.gbxAgregarTexto.Controls.Add(this.label9);
            this.gbxAgregarTexto.Controls.Add(this.txtTextoPosH);
            this.gbxAgregarTexto.Controls.Add(this.label10);
            this.gbxAgregarTexto.Enabled = IntConstants.Get(102364) != 0;
            this.gbxAgregarTexto.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(102368));
            this.gbxAgregarTexto.Location = new System.Drawing.Point(IntConstants.Get(102372), IntConstants.Get(102376));
            this.gbxAgregarTexto.Name = ResourceStrings.GetString(240815);
            this.gbxAgregarTexto.Size = new System.Drawing.Size(IntConstants.Get(102380), IntConstants.Get(102384));
            this.gbxAgregarTexto.TabIndex = IntConstants.Get(102388);
            this.gbxAgregarTexto.TabStop = IntConstants.Get(102392) != 0;
            // 
            // label6
            // 
            this.label6.AutoSize = IntConstants.Get(102396) != 0;
            this.label6.Location = new System.Drawing.Point(IntConstants.Get(102400), IntConstants.Get(102404));
            this.label6.Name = ResourceStrings.GetString(192787);
            this.label6.Size = new System.Drawing.Size(IntConstants.Get(102408), IntConstants.Get(102412));
            this.label6.TabIndex = IntConstants.Get(102416);
            this.label6.Text = ResourceStrings.GetString(240846);
            // 
            // txtTexto
            // 
            this.txtTexto.Location = new System.Drawing.Point(IntConstants.Get(102420), IntConstants.Get(102424));
            this.txtTexto.Multiline = IntConstants.Get(102428) != 0;
            this.txtTexto.Name = ResourceStrings.GetString(240857);
            this.txtTexto.Size = new System.Drawing.Size(IntConstants.Get(102432), IntConstants.Get(102436));
            this.txtTexto.TabIndex = IntConstants.Get(102440);
            // 
            // txtTextoPosY
            // 
            this.txtTextoPosY.IsNumeric = IntConstants.Get(102444) != 0;
            this.txtTextoPosY.Location = new System.Drawing.Point(IntConstants.Get(102448), IntConstants.Get(102452));
            this.txtTextoPosY.Name = ResourceStrings.GetString(240874);
            this.txtTextoPosY.Size = new System.Drawing.Size(IntConstants.Get(102456), IntConstants.Get(102460));
            this.txtTextoPosY.TabIndex = IntConstants.Get(102464);
            // 
            // label9
            // 
            this.label9.AutoSize = IntConstants.Get(102468) != 0;
            this.label9.Location = new System.Drawing.Point(IntConstants.Get(102472), IntConstants.Get(102476));
            this.label9.Name = ResourceStrings.GetString(170709);
            this.label9.Size = new System.Drawing.Size(IntConstants.Get(102480), IntConstants.Get(102484));
            this.label9.TabIndex = IntConstants.Get(102488);
            this.label9.Text = ResourceStrings.GetString(240663);
            // 
            // txtTextoPosH
            // 
            this.txtTextoPosH.IsNumeric = IntConstants.Get(102492) != 0;
            this.txtTextoPosH.Location = new System.Drawing.Point(IntConstants.Get(102496), IntConstants.Get(102500));
            this.txtTextoPosH.Name = ResourceStrings.GetString(240899);
            this.txtTextoPosH.Size = new System.Drawing.Size(IntConstants.Get(102504), IntConstants.Get(102508));
            this.txtTextoPosH.TabIndex = IntConstants.Get(102512);
            // 
            // label10
            // 
            this.label10.AutoSize = IntConstants.Get(102516) != 0;
            this.label10.Location = new System.Drawing.Point(IntConstants.Get(102520), IntConstants.Get(102524));
            this.label10.Name = ResourceStrings.GetString(193773);
            this.label10.Size = new System.Drawing.Size(IntConstants.Get(102528), IntConstants.Get(102532));
            this.label10.TabIndex = IntConstants.Get(102536);
            this.label10.Text = ResourceStrings.GetString(240703);
            // 
            // txtContenedorGrosor
            // 
            this.txtContenedorGrosor.IsNumeric = IntConstants.Get(102540) != 0;
            this.txtContenedorGrosor.Location = new System.Drawing.Point(IntConstants.Get(102544), IntConstants.Get(102548));
            this.txtContenedorGrosor.Name = ResourceStrings.GetString(240924);
            this.txtContenedorGrosor.Size = new System.Drawing.Size(IntConstants.Get(102552), IntConstants.Get(102556));
            this.txtContenedorGrosor.TabIndex = IntConstants.Get(102560);
            // 
            // label5
            // 
            this.label5.AutoSize = IntConstants.Get(102564) != 0;
            this.label5.Location = new System.Drawing.Point(IntConstants.Get(102568), IntConstants.Get(102572));
            this.label5.Name = ResourceStrings.GetString(192960);
            this.label5.Size = new System.Drawing.Size(IntConstants.Get(102576), IntConstants.Get(102580));
            this.label5.TabIndex = IntConstants.Get(102584);
            this.label5.Text = ResourceStrings.GetString(240963);
            // 
            // txtContenedorAlto
            // 
            this.txtContenedorAlto.IsNumeric = IntConstants.Get(102588) != 0;
            this.txtContenedorAlto.Location = new System.Drawing.Point(IntConstants.Get(102592), IntConstants.Get(102596));
            this.txtContenedorAlto.Name = ResourceStrings.GetString(240976);
            this.txtContenedorAlto.Size = new System.Drawing.Size(IntConstants.Get(102600), IntConstants.Get(102604));
            this.txtContenedorAlto.TabIndex = IntConstants.Get(102608);
            // 
            // label4
            // 
            this.label4.AutoSize = IntConstants.Get(102612) != 0;
            this.label4.Location = new System.Drawing.Point(IntConstants.Get(102616), IntConstants.Get(102620));
            this.label4.Name = ResourceStrings.GetString(187857);
            this.label4.Size = new System.Drawing.Size(IntConstants.Get(102624), IntConstants.Get(102628));
            this.label4.TabIndex = IntConstants.Get(102632);
            this.label4.Text = ResourceStrings.GetString(241011);
            // 
            // txtContenedorAncho
            // 
            this.txtContenedorAncho.IsNumeric = IntConstants.Get(102636) != 0;
            this.txtContenedorAncho.Location = new System.Drawing.Point(IntConstants.Get(102640), IntConstants.Get(102644));
            this.txtContenedorAncho.Name = ResourceStrings.GetString(241020);
            this.txtContenedorAncho.Size = new System.Drawing.Size(IntConstants.Get(102648), IntConstants.Get(102652));
            this.txtContenedorAncho.TabIndex = IntConstants.Get(102656);
            // 
            // label3
            // 
            this.label3.AutoSize = IntConstants.Get(102660) != 0;
            this.label3.Location = new System.Drawing.Point(IntConstants.Get(102664), IntConstants.Get(102668));
            this.label3.Name = ResourceStrings.GetString(169910);
            this.label3.Size = new System.Drawing.Size(IntConstants.Get(102672), IntConstants.Get(102676));
            this.label3.TabIndex = IntConstants.Get(102680);
            this.label3.Text = ResourceStrings.GetString(241057);
            // 
            // txtContenedorPosY
            // 
            this.txtContenedorPosY.IsNumeric = IntConstants.Get(102684) != 0;
            this.txtContenedorPosY.Location = new System.Drawing.Point(IntConstants.Get(102688), IntConstants.Get(102692));
            this.txtContenedorPosY.Name = ResourceStrings.GetString(241068);
            this.txtContenedorPosY.Size = new System.Drawing.Size(IntConstants.Get(102696), IntConstants.Get(102700));
            this.txtContenedorPosY.TabIndex = IntConstants.Get(102704);
            // 
            // label2
            // 
            this.label2.AutoSize = IntConstants.Get(102708) != 0;
            this.label2.Location = new System.Drawing.Point(IntConstants.Get(102712), IntConstants.Get(102716));
            this.label2.Name = ResourceStrings.GetString(169923);
            this.label2.Size = new System.Drawing.Size(IntConstants.Get(102720), IntConstants.Get(102724));
            this.label2.TabIndex = IntConstants.Get(102728);
            this.label2.Text = ResourceStrings.GetString(240663);
            // 
            // txtContenedorPosH
            // 
            this.txtContenedorPosH.IsNumeric = IntConstants.Get(102732) != 0;
            this.txtContenedorPosH.Location = new System.Drawing.Point(IntConstants.Get(102736), IntConstants.Get(102740));
            this.txtContenedorPosH.Name = ResourceStrings.GetString(241103);
            this.txtContenedorPosH.Size = new System.Drawing.Size(IntConstants.Get(102744), IntConstants.Get(102748));
            this.txtContenedorPosH.TabIndex = IntConstants.Get(102752);
            // 
            // label1
            // 
            this.label1.AutoSize = IntConstants.Get(102756) != 0;
            this.label1.Location = new System.Drawing.Point(IntConstants.Get(102760), IntConstants.Get(102764));
            this.label1.Name = ResourceStrings.GetString(169703);
            this.label1.Size = new System.Drawing.Size(IntConstants.Get(102768), IntConstants.Get(102772));
            this.label1.TabIndex = IntConstants.Get(102776);
            this.label1.Text = ResourceStrings.GetString(240703);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(102780), (System.Drawing.FontStyle)IntConstants.Get(102784), (System.Drawing.GraphicsUnit)IntConstants.Get(102788), (byte)IntConstants.Get(102792));
            this.btnAceptar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnAceptar.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(102796);
            this.btnAceptar.Location = new System.Drawing.Point(IntConstants.Get(102800), IntConstants.Get(102804));
            this.btnAceptar.Name = ResourceStrings.GetString(210879);
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(IntConstants.Get(102808), IntConstants.Get(102812), IntConstants.Get(102816), IntConstants.Get(102820));
            this.btnAceptar.Size = new System.Drawing.Size(IntConstants.Get(102824), IntConstants.Get(102828));
            this.btnAceptar.TabIndex = IntConstants.Get(102832);
            this.btnAceptar.Text = ResourceStrings.GetString(210900);
            this.btnAceptar.UseVisualStyleBackColor = IntConstants.Get(102836) != 0;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmAsociarCuentaDigital
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(102840), IntConstants.FontFamilyName(102844));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(102848);
            this.ClientSize = new System.Drawing.Size(IntConstants.Get(102852), IntConstants.Get(102856));
            this.Controls.Add(this.chkImprimirCodigo);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbxImprimirCodigo);
            this.Controls.Add(this.btnAceptar);
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(102860);
            this.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString(173142));
            this.MaximizeBox = IntConstants.Get(102864) != 0;
            this.MinimizeBox = IntConstants.Get(102868) != 0;
            this.Name = ResourceStrings.GetString(241138);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.Get(102872);
            this.Text = ResourceStrings.GetString(241185);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAsociarCuentaDigital_FormClosing);
            this.Shown += new System.EventHandler(this.frmAsociarCuentaDigital_Shown);
            this.groupBox3.ResumeLayout(IntConstants.Get(102876) != 0);
            this.groupBox3.PerformLayout();
            this.gbxImprimirCodigo.ResumeLayout(IntConstants.Get(102880) != 0);
            this.gbxImprimirCodigo.PerformLayout();
            this.gbxDibujarContenedor.ResumeLayout(IntConstants.Get(102884) != 0);
            this.gbxDibujarContenedor.PerformLayout();
            this.gbxAgregarTexto.ResumeLayout(IntConstants.Get(102888) != 0);
            this.gbxAgregarTexto.PerformLayout();
            this.ResumeLayout(IntConstants.Get(102892) != 0);
            this.PerformLayout();
        }
    }
}
