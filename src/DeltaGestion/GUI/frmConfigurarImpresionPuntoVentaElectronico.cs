/*
 * Edits how a point of sale prints its electronic documents. The constructor loads the paper sizes
 * into the combo box and copies the current settings of _pventa into the controls. Two handlers
 * then write the paper size and the extra-copies flag back to _pventa as soon as the user changes
 * them. Accept copies every control into _pventa, saves it through PuntoVentaNegocio and closes
 * the form. While a paper size is set, the main window's btnServiciosInternet is disabled, and
 * closing the form enables it again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using Support;

namespace DeltaGestion.GUI
{
    public class frmConfigurarImpresionPuntoVentaElectronico : FormEx
    {
        /// <summary>The menu window of the program: the main window.</summary>
        private static class frmMenu
        {
            /// <summary>
            /// Returns what frmMain.DameInstancia returns, which may be null, so callers test it
            /// before use.
            /// </summary>
            public static frmMain DameInstancia()
            {
                return frmMain.DameInstancia();
            }
        }

        /// <summary>
        /// Holds the point of sale being edited; the handlers and Accept write to it, so it can
        /// change before the user presses Accept.
        /// </summary>
        PuntoVenta _pventa;

        private IContainer components;
        private GroupBox gbxTamanoHoja;
        private ComboBoxEx cmbTamanoHoja;
        private Button btnAceptar;
        private GroupBox gbxLinkQR;
        private TextBoxEx txtLinkQR;
        private CheckBox chkNormalizarItems;
        private CheckBox chkOcultarColumnaDescuento;
        private CheckBox chkImprimirUnidadMedida;
        private NumericUpDownEx numCopiasExtras;
        private CheckBox chkCopiasExtras;
        private CheckBox chkImprimirLogo;
        private CheckBox chkOcultarColumnaIVA;

        public frmConfigurarImpresionPuntoVentaElectronico(ref PuntoVenta pventa)
        {
            InitializeComponent();
            KeyPreview = IntConstants.Get(283188) != 0;

            _pventa = pventa;
            // The combo binds DisplayMember and ValueMember on the loaded items, so SelectedValue
            // yields a TamanosImpresionElectronica value that can be compared with
            // TamanoImpresion.
            cmbTamanoHoja.LoadCollection(PuntoVenta.ObtenerTamanosImpresionElectronica.ToList());
            cmbTamanoHoja.DisplayMember = ResourceStrings.GetString(32851);
            cmbTamanoHoja.ValueMember = ResourceStrings.GetString(168589);

            // P.V.E. Cargar en la interfaz grafica todo lo aferente a la impresion electronica
            // ENH:ImprimirElectronicoEnPV
            if (_pventa.TamanoImpresion != PuntoVenta.TamanosImpresionElectronica.SinEspecificar)
            {
                // The handlers are not attached yet, so RevisarOpcionQR is called here directly to
                // set the logo option for the loaded size.
                cmbTamanoHoja.SelectedValue = _pventa.TamanoImpresion;
                RevisarOpcionQR();
            }

            txtLinkQR.Text = _pventa.Qr_url;

            chkNormalizarItems.Checked = _pventa.Normaliza_items;

            chkImprimirUnidadMedida.Checked = _pventa.Imprime_unidad;

            chkOcultarColumnaDescuento.Checked = _pventa.Oculta_descuento_item;

            chkOcultarColumnaIVA.Checked = _pventa.Oculta_iva_item;
            chkCopiasExtras.Checked = _pventa.Imprimir_duplicado;
            numCopiasExtras.Enabled = _pventa.Imprimir_duplicado;
            // A stored count of zero or less is shown as 1, for example 0 becomes 1 and 3 stays 3.
            // The value must lie between the Minimum and Maximum set in InitializeComponent, or
            // NumericUpDown throws.
            numCopiasExtras.Value = _pventa.Copias_extras > 0 ? _pventa.Copias_extras : 1;

            // The handlers are attached only after loading, so filling in the controls does not
            // fire them and write back to _pventa.
            cmbTamanoHoja.SelectedValueChanged += CmbTamanoHoja_SelectedValueChanged;
            chkCopiasExtras.CheckedChanged += ChkCopiasExtras_CheckedChanged;

            chkImprimirLogo.Checked = _pventa.Imprime_logo;
        }

        private void ChkCopiasExtras_CheckedChanged(object sender, EventArgs e)
        {
            _pventa.Imprimir_duplicado = chkCopiasExtras.Checked;
            numCopiasExtras.Enabled = _pventa.Imprimir_duplicado;
        }

        private void CmbTamanoHoja_SelectedValueChanged(object sender, EventArgs e)
        {
            // ENH:ImprimirElectronicoEnPV
            if (cmbTamanoHoja.SelectedValue is PuntoVenta.TamanosImpresionElectronica)
            {
                _pventa.TamanoImpresion = (PuntoVenta.TamanosImpresionElectronica)cmbTamanoHoja.SelectedValue;
                RevisarOpcionQR();
            }
        }

        /// <summary>
        /// Enables the logo option for A4 and disables it for the two ticket sizes. Any
        /// other size leaves it as it was.
        /// </summary>
        private void RevisarOpcionQR()
        {
            switch (_pventa.TamanoImpresion)
            {
                case PuntoVenta.TamanosImpresionElectronica.A4:
                    chkImprimirLogo.Enabled = true;
                    break;
                case PuntoVenta.TamanosImpresionElectronica.Comandera80:
                case PuntoVenta.TamanosImpresionElectronica.Comandera58:
                    chkImprimirLogo.Enabled = false;
                    break;
            }

            // The button stays disabled while this form is open and is enabled again in
            // frmTamanoHoja_FormClosing.
            if (frmMain.DameInstancia() != null)
            {
                frmMain.DameInstancia().btnServiciosInternet.Enabled = false;
                return;
            }
            if (frmMenu.DameInstancia() != null)
                frmMenu.DameInstancia().btnServiciosInternet.Enabled = false;
        }

        private void frmTamanoHoja_Shown(object sender, EventArgs e)
        {
        }

        private void frmTamanoHoja_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (frmMain.DameInstancia() != null)
            {
                frmMain.DameInstancia().btnServiciosInternet.Enabled = true;
                return;
            }
            if (frmMenu.DameInstancia() != null)
                frmMenu.DameInstancia().btnServiciosInternet.Enabled = true;
        }

        /// <summary>
        /// Copies every control into _pventa, including the values the handlers already wrote, then
        /// saves it with a flag taken from IntConstants. Close then raises FormClosing, which
        /// enables the main window's button again.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            _pventa.TamanoImpresion = (PuntoVenta.TamanosImpresionElectronica)cmbTamanoHoja.SelectedValue;

            _pventa.Qr_url = txtLinkQR.Text;

            _pventa.Normaliza_items = chkNormalizarItems.Checked;
            _pventa.Imprime_unidad = chkImprimirUnidadMedida.Checked;
            _pventa.Oculta_descuento_item = chkOcultarColumnaDescuento.Checked;
            _pventa.Oculta_iva_item = chkOcultarColumnaIVA.Checked;

            _pventa.Imprimir_duplicado = chkCopiasExtras.Checked;
            // decimal.ToInt32 drops any fraction before the cast to short, so 2.0 gives 2.
            _pventa.Copias_extras = (short)decimal.ToInt32(numCopiasExtras.Value);

            _pventa.Imprime_logo = chkImprimirLogo.Checked;

            PuntoVentaNegocio.ActualizarPuntoVenta(_pventa, IntConstants.Get(282624) != 0);

            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it stays null and only
            // base.Dispose runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, taking sizes and positions from IntConstants and texts from
        /// ResourceStrings. SuspendLayout and BeginInit are paired with ResumeLayout and EndInit at
        /// the end, so numCopiasExtras gets its Minimum, Maximum and Value together and layout runs
        /// once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmConfigurarImpresionPuntoVentaElectronico));
            this.gbxTamanoHoja = new GroupBox();
            this.cmbTamanoHoja = new ComboBoxEx();
            this.btnAceptar = new Button();
            this.gbxLinkQR = new GroupBox();
            this.txtLinkQR = new TextBoxEx();
            this.chkNormalizarItems = new CheckBox();
            this.chkOcultarColumnaDescuento = new CheckBox();
            this.chkImprimirUnidadMedida = new CheckBox();
            this.numCopiasExtras = new NumericUpDownEx();
            this.chkCopiasExtras = new CheckBox();
            this.chkImprimirLogo = new CheckBox();
            this.chkOcultarColumnaIVA = new CheckBox();
            this.gbxTamanoHoja.SuspendLayout();
            this.gbxLinkQR.SuspendLayout();
            ((ISupportInitialize)this.numCopiasExtras).BeginInit();
            this.SuspendLayout();
            // 
            // gbxTamanoHoja
            // 
            this.gbxTamanoHoja.Controls.Add(this.cmbTamanoHoja);
            this.gbxTamanoHoja.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(282628), (FontStyle)IntConstants.Get(282632), (GraphicsUnit)IntConstants.Get(282636), (byte)IntConstants.Get(282640));
            this.gbxTamanoHoja.Location = new Point(IntConstants.Get(282644), IntConstants.Get(282648));
            this.gbxTamanoHoja.Name = ResourceStrings.GetString(443848);
            this.gbxTamanoHoja.Size = new Size(IntConstants.Get(282652), IntConstants.Get(282656));
            this.gbxTamanoHoja.TabIndex = IntConstants.Get(282660);
            this.gbxTamanoHoja.TabStop = IntConstants.Get(282664) != 0;
            this.gbxTamanoHoja.Text = ResourceStrings.GetString(443875);
            // 
            // cmbTamanoHoja
            // 
            this.cmbTamanoHoja.FormattingEnabled = IntConstants.Get(282668) != 0;
            this.cmbTamanoHoja.Location = new Point(IntConstants.Get(282672), IntConstants.Get(282676));
            this.cmbTamanoHoja.Name = ResourceStrings.GetString(443908);
            this.cmbTamanoHoja.Size = new Size(IntConstants.Get(282680), IntConstants.Get(282684));
            this.cmbTamanoHoja.TabIndex = IntConstants.Get(282688);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(282692), (FontStyle)IntConstants.Get(282696), (GraphicsUnit)IntConstants.Get(282700), (byte)IntConstants.Get(282704));
            this.btnAceptar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnAceptar.ImageAlign = (ContentAlignment)IntConstants.Get(282708);
            this.btnAceptar.Location = new Point(IntConstants.Get(282712), IntConstants.Get(282716));
            this.btnAceptar.Name = ResourceStrings.GetString(210879);
            this.btnAceptar.Size = new Size(IntConstants.Get(282720), IntConstants.Get(282724));
            this.btnAceptar.TabIndex = IntConstants.Get(282728);
            this.btnAceptar.Text = ResourceStrings.GetString(210900);
            this.btnAceptar.UseVisualStyleBackColor = IntConstants.Get(282732) != 0;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // gbxLinkQR
            // 
            this.gbxLinkQR.Controls.Add(this.txtLinkQR);
            this.gbxLinkQR.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(282736), (FontStyle)IntConstants.Get(282740), (GraphicsUnit)IntConstants.Get(282744));
            this.gbxLinkQR.Location = new Point(IntConstants.Get(282748), IntConstants.Get(282752));
            this.gbxLinkQR.Name = ResourceStrings.GetString(468163);
            this.gbxLinkQR.Size = new Size(IntConstants.Get(282756), IntConstants.Get(282760));
            this.gbxLinkQR.TabIndex = IntConstants.Get(282764);
            this.gbxLinkQR.TabStop = IntConstants.Get(282768) != 0;
            this.gbxLinkQR.Text = ResourceStrings.GetString(468182);
            this.gbxLinkQR.Visible = IntConstants.Get(282772) != 0;
            // 
            // txtLinkQR
            // 
            this.txtLinkQR.Location = new Point(IntConstants.Get(282776), IntConstants.Get(282780));
            this.txtLinkQR.MinLength = IntConstants.Get(282784);
            this.txtLinkQR.Name = ResourceStrings.GetString(468197);
            this.txtLinkQR.Size = new Size(IntConstants.Get(282788), IntConstants.Get(282792));
            this.txtLinkQR.TabIndex = IntConstants.Get(282796);
            // 
            // chkNormalizarItems
            // 
            this.chkNormalizarItems.AutoSize = IntConstants.Get(282800) != 0;
            this.chkNormalizarItems.BackColor = Color.Transparent;
            this.chkNormalizarItems.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(282804), (FontStyle)IntConstants.Get(282808), (GraphicsUnit)IntConstants.Get(282812));
            this.chkNormalizarItems.Location = new Point(IntConstants.Get(282816), IntConstants.Get(282820));
            this.chkNormalizarItems.Name = ResourceStrings.GetString(468216);
            this.chkNormalizarItems.Size = new Size(IntConstants.Get(282824), IntConstants.Get(282828));
            this.chkNormalizarItems.TabIndex = IntConstants.Get(282832);
            this.chkNormalizarItems.Text = ResourceStrings.GetString(468253);
            this.chkNormalizarItems.UseVisualStyleBackColor = IntConstants.Get(282836) != 0;
            // 
            // chkOcultarColumnaDescuento
            // 
            this.chkOcultarColumnaDescuento.AutoSize = IntConstants.Get(282840) != 0;
            this.chkOcultarColumnaDescuento.BackColor = Color.Transparent;
            this.chkOcultarColumnaDescuento.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(282844), (FontStyle)IntConstants.Get(282848), (GraphicsUnit)IntConstants.Get(282852));
            this.chkOcultarColumnaDescuento.Location = new Point(IntConstants.Get(282856), IntConstants.Get(282860));
            this.chkOcultarColumnaDescuento.Name = ResourceStrings.GetString(468286);
            this.chkOcultarColumnaDescuento.Size = new Size(IntConstants.Get(282864), IntConstants.Get(282868));
            this.chkOcultarColumnaDescuento.TabIndex = IntConstants.Get(282872);
            this.chkOcultarColumnaDescuento.Text = ResourceStrings.GetString(468339);
            this.chkOcultarColumnaDescuento.UseVisualStyleBackColor = IntConstants.Get(282876) != 0;
            // 
            // chkImprimirUnidadMedida
            // 
            this.chkImprimirUnidadMedida.AutoSize = IntConstants.Get(282880) != 0;
            this.chkImprimirUnidadMedida.BackColor = Color.Transparent;
            this.chkImprimirUnidadMedida.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(282884), (FontStyle)IntConstants.Get(282888), (GraphicsUnit)IntConstants.Get(282892));
            this.chkImprimirUnidadMedida.Location = new Point(IntConstants.Get(282896), IntConstants.Get(282900));
            this.chkImprimirUnidadMedida.Name = ResourceStrings.GetString(262316);
            this.chkImprimirUnidadMedida.Size = new Size(IntConstants.Get(282904), IntConstants.Get(282908));
            this.chkImprimirUnidadMedida.TabIndex = IntConstants.Get(282912);
            this.chkImprimirUnidadMedida.Text = ResourceStrings.GetString(262363);
            this.chkImprimirUnidadMedida.UseVisualStyleBackColor = IntConstants.Get(282916) != 0;
            // 
            // numCopiasExtras
            // 
            this.numCopiasExtras.CustomSymbolAtEnd = (char)IntConstants.Get(282920);
            this.numCopiasExtras.LastControlForm = IntConstants.Get(282924) != 0;
            this.numCopiasExtras.Location = new Point(IntConstants.Get(282928), IntConstants.Get(282932));
            int[] maximo = new int[IntConstants.Get(282936)];
            maximo[IntConstants.Get(282940)] = IntConstants.Get(282944);
            this.numCopiasExtras.Maximum = new decimal(maximo);
            int[] minimo = new int[IntConstants.Get(282948)];
            minimo[IntConstants.Get(282952)] = IntConstants.Get(282956);
            this.numCopiasExtras.Minimum = new decimal(minimo);
            this.numCopiasExtras.Name = ResourceStrings.GetString(264819);
            this.numCopiasExtras.Size = new Size(IntConstants.Get(282960), IntConstants.Get(282964));
            this.numCopiasExtras.TabIndex = IntConstants.Get(282968);
            this.numCopiasExtras.Tag = ResourceStrings.GetString(53806);
            this.numCopiasExtras.TextAlign = (HorizontalAlignment)IntConstants.Get(282972);
            int[] valor = new int[IntConstants.Get(282976)];
            valor[IntConstants.Get(282980)] = IntConstants.Get(282984);
            this.numCopiasExtras.Value = new decimal(valor);
            // 
            // chkCopiasExtras
            // 
            this.chkCopiasExtras.AutoSize = IntConstants.Get(282988) != 0;
            this.chkCopiasExtras.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(282992), (FontStyle)IntConstants.Get(282996), (GraphicsUnit)IntConstants.Get(283000));
            this.chkCopiasExtras.Location = new Point(IntConstants.Get(283004), IntConstants.Get(283008));
            this.chkCopiasExtras.Name = ResourceStrings.GetString(468398);
            this.chkCopiasExtras.Size = new Size(IntConstants.Get(283012), IntConstants.Get(283016));
            this.chkCopiasExtras.TabIndex = IntConstants.Get(283020);
            this.chkCopiasExtras.Text = ResourceStrings.GetString(265114);
            this.chkCopiasExtras.UseVisualStyleBackColor = IntConstants.Get(283024) != 0;
            // 
            // chkImprimirLogo
            // 
            this.chkImprimirLogo.AutoSize = IntConstants.Get(283028) != 0;
            this.chkImprimirLogo.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(283032), (FontStyle)IntConstants.Get(283036), (GraphicsUnit)IntConstants.Get(283040));
            this.chkImprimirLogo.Location = new Point(IntConstants.Get(283044), IntConstants.Get(283048));
            this.chkImprimirLogo.Name = ResourceStrings.GetString(468429);
            this.chkImprimirLogo.Size = new Size(IntConstants.Get(283052), IntConstants.Get(283056));
            this.chkImprimirLogo.TabIndex = IntConstants.Get(283060);
            this.chkImprimirLogo.Text = ResourceStrings.GetString(468460);
            this.chkImprimirLogo.UseVisualStyleBackColor = IntConstants.Get(283064) != 0;
            // 
            // chkOcultarColumnaIVA
            // 
            this.chkOcultarColumnaIVA.AutoSize = IntConstants.Get(283068) != 0;
            this.chkOcultarColumnaIVA.BackColor = Color.Transparent;
            this.chkOcultarColumnaIVA.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(283072), (FontStyle)IntConstants.Get(283076), (GraphicsUnit)IntConstants.Get(283080));
            this.chkOcultarColumnaIVA.Location = new Point(IntConstants.Get(283084), IntConstants.Get(283088));
            this.chkOcultarColumnaIVA.Name = ResourceStrings.GetString(468487);
            this.chkOcultarColumnaIVA.Size = new Size(IntConstants.Get(283092), IntConstants.Get(283096));
            this.chkOcultarColumnaIVA.TabIndex = IntConstants.Get(283100);
            this.chkOcultarColumnaIVA.Text = ResourceStrings.GetString(468528);
            this.chkOcultarColumnaIVA.UseVisualStyleBackColor = IntConstants.Get(283104) != 0;
            // 
            // frmConfigurarImpresionPuntoVentaElectronico
            // 
            this.AutoScaleDimensions = new SizeF(IntConstants.FontFamilyName(283108), IntConstants.FontFamilyName(283112));
            this.AutoScaleMode = (AutoScaleMode)IntConstants.Get(283116);
            this.ClientSize = new Size(IntConstants.Get(283120), IntConstants.Get(283124));
            this.Controls.Add(this.chkOcultarColumnaIVA);
            this.Controls.Add(this.chkImprimirLogo);
            this.Controls.Add(this.numCopiasExtras);
            this.Controls.Add(this.chkCopiasExtras);
            this.Controls.Add(this.chkImprimirUnidadMedida);
            this.Controls.Add(this.chkNormalizarItems);
            this.Controls.Add(this.chkOcultarColumnaDescuento);
            this.Controls.Add(this.gbxLinkQR);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.gbxTamanoHoja);
            this.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(283128), (FontStyle)IntConstants.Get(283132), (GraphicsUnit)IntConstants.Get(283136), (byte)IntConstants.Get(283140));
            this.FormBorderStyle = (FormBorderStyle)IntConstants.Get(283144);
            this.Icon = (Icon)resources.GetObject(ResourceStrings.GetString(173142));
            this.Padding = new Padding(IntConstants.Get(283148), IntConstants.Get(283152), IntConstants.Get(283156), IntConstants.Get(283160));
            this.MaximizeBox = IntConstants.Get(283164) != 0;
            this.MinimizeBox = IntConstants.Get(283168) != 0;
            this.Name = ResourceStrings.GetString(468587);
            this.StartPosition = (FormStartPosition)IntConstants.Get(283172);
            this.Text = ResourceStrings.GetString(468674);
            this.FormClosing += new FormClosingEventHandler(this.frmTamanoHoja_FormClosing);
            this.Shown += new EventHandler(this.frmTamanoHoja_Shown);
            this.gbxTamanoHoja.ResumeLayout(IntConstants.Get(283176) != 0);
            this.gbxLinkQR.ResumeLayout(IntConstants.Get(283180) != 0);
            this.gbxLinkQR.PerformLayout();
            ((ISupportInitialize)this.numCopiasExtras).EndInit();
            this.ResumeLayout(IntConstants.Get(283184) != 0);
            this.PerformLayout();
        }
    }
}
