/*
 * A dialog that lets the user choose which extra fields are printed on invoices and documents. The
 * constructor copies five flags from Configuracion.Parametros into checkboxes, and the accept
 * button writes them back, saves the parameters and closes the form. GetInstance creates one
 * shared form on first use, and FormClosing clears it, so the next request builds a new form that
 * rereads the settings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Properties;
using Support;

namespace DeltaGestion.GUI
{
    public class frmImpresionDatosAdicionalesFc : FormEx
    {
        /// <summary>
        /// Holds the shared form between GetInstance calls; it is null whenever no open form
        /// exists.
        /// </summary>
        static frmImpresionDatosAdicionalesFc _instance;

        private IContainer components;
        private CheckBox chkImprimirTelefonoCliente;
        private CheckBox chkImprimirUnidades;
        private Label label1;
        private Button btnAceptar;
        private CheckBox chkImprimirCodigoCliente;
        private CheckBox chkImprimirMarca;
        private CheckBox chkImprimirMedioPago;

        public frmImpresionDatosAdicionalesFc()
        {
            InitializeComponent();

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // The checkboxes are filled only once, here, so setting changes made elsewhere while
            // this form stays open are not shown.
            chkImprimirCodigoCliente.Checked = Configuracion.Parametros.FacturasImprimirCodigoCliente;
            chkImprimirTelefonoCliente.Checked = Configuracion.Parametros.FacturasImprimirTelefonoCliente;
            chkImprimirUnidades.Checked = Configuracion.Parametros.FacturasImprimirUnidades;
            chkImprimirMarca.Checked = Configuracion.Parametros.DocumentosImprimirMarca;
            chkImprimirMedioPago.Checked = Configuracion.Parametros.FacturaImprimirMedioPago;
        }

        public static frmImpresionDatosAdicionalesFc GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmImpresionDatosAdicionalesFc();
            }

            return _instance;
        }

        private void frmImpresionDatosAdicionalesFc_Shown(object sender, EventArgs e)
        {

        }

        private void frmImpresionDatosAdicionalesFc_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the reference means GetInstance never returns a form that has already
            // closed.
            _instance = null;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Settings change only on accept; closing the form any other way discards the checkbox
            // edits.
            Configuracion.Parametros.FacturasImprimirCodigoCliente = chkImprimirCodigoCliente.Checked;
            Configuracion.Parametros.FacturasImprimirTelefonoCliente = chkImprimirTelefonoCliente.Checked;
            Configuracion.Parametros.FacturasImprimirUnidades = chkImprimirUnidades.Checked;
            Configuracion.Parametros.DocumentosImprimirMarca = chkImprimirMarca.Checked;
            Configuracion.Parametros.FacturaImprimirMedioPago = chkImprimirMedioPago.Checked;

            Configuracion.GuardarParametros();
            Configuracion.GuardarParametros(IntConstants.Get(163656) != 0);

            // Closing raises FormClosing, which resets the shared instance.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmImpresionDatosAdicionalesFc));
            this.chkImprimirTelefonoCliente = new CheckBox();
            this.chkImprimirUnidades = new CheckBox();
            this.label1 = new Label();
            this.btnAceptar = new Button();
            this.chkImprimirCodigoCliente = new CheckBox();
            this.chkImprimirMarca = new CheckBox();
            this.chkImprimirMedioPago = new CheckBox();
            this.SuspendLayout();
            // 
            // chkImprimirTelefonoCliente
            // 
            this.chkImprimirTelefonoCliente.AutoSize = IntConstants.Get(163660) != 0;
            this.chkImprimirTelefonoCliente.BackColor = Color.Transparent;
            this.chkImprimirTelefonoCliente.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(163664), (FontStyle)IntConstants.Get(163668), (GraphicsUnit)IntConstants.Get(163672));
            this.chkImprimirTelefonoCliente.Location = new Point(IntConstants.Get(163676), IntConstants.Get(163680));
            this.chkImprimirTelefonoCliente.Name = ResourceStrings.GetString(321242);
            this.chkImprimirTelefonoCliente.Size = new Size(IntConstants.Get(163684), IntConstants.Get(163688));
            this.chkImprimirTelefonoCliente.TabIndex = IntConstants.Get(163692);
            this.chkImprimirTelefonoCliente.Text = ResourceStrings.GetString(321295);
            this.chkImprimirTelefonoCliente.UseVisualStyleBackColor = IntConstants.Get(163696) != 0;
            // 
            // chkImprimirUnidades
            // 
            this.chkImprimirUnidades.AutoSize = IntConstants.Get(163700) != 0;
            this.chkImprimirUnidades.BackColor = Color.Transparent;
            this.chkImprimirUnidades.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(163704), (FontStyle)IntConstants.Get(163708), (GraphicsUnit)IntConstants.Get(163712));
            this.chkImprimirUnidades.Location = new Point(IntConstants.Get(163716), IntConstants.Get(163720));
            this.chkImprimirUnidades.Name = ResourceStrings.GetString(321354);
            this.chkImprimirUnidades.Size = new Size(IntConstants.Get(163724), IntConstants.Get(163728));
            this.chkImprimirUnidades.TabIndex = IntConstants.Get(163732);
            this.chkImprimirUnidades.Text = ResourceStrings.GetString(321393);
            this.chkImprimirUnidades.UseVisualStyleBackColor = IntConstants.Get(163736) != 0;
            // 
            // label1
            // 
            this.label1.AutoSize = IntConstants.Get(163740) != 0;
            this.label1.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(163744), (FontStyle)IntConstants.Get(163748), (GraphicsUnit)IntConstants.Get(163752), (byte)IntConstants.Get(163756));
            this.label1.Location = new Point(IntConstants.Get(163760), IntConstants.Get(163764));
            this.label1.Name = ResourceStrings.GetString(169703);
            this.label1.Size = new Size(IntConstants.Get(163768), IntConstants.Get(163772));
            this.label1.TabIndex = IntConstants.Get(163776);
            this.label1.Text = ResourceStrings.GetString(321480);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(163780), (FontStyle)IntConstants.Get(163784), (GraphicsUnit)IntConstants.Get(163788), (byte)IntConstants.Get(163792));
            this.btnAceptar.Image = Resources.check_ok32x32;
            this.btnAceptar.ImageAlign = (ContentAlignment)IntConstants.Get(163796);
            this.btnAceptar.Location = new Point(IntConstants.Get(163800), IntConstants.Get(163804));
            this.btnAceptar.Name = ResourceStrings.GetString(210879);
            this.btnAceptar.Size = new Size(IntConstants.Get(163808), IntConstants.Get(163812));
            this.btnAceptar.TabIndex = IntConstants.Get(163816);
            this.btnAceptar.Text = ResourceStrings.GetString(210900);
            this.btnAceptar.UseVisualStyleBackColor = IntConstants.Get(163820) != 0;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // chkImprimirCodigoCliente
            // 
            this.chkImprimirCodigoCliente.AutoSize = IntConstants.Get(163824) != 0;
            this.chkImprimirCodigoCliente.BackColor = Color.Transparent;
            this.chkImprimirCodigoCliente.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(163828), (FontStyle)IntConstants.Get(163832), (GraphicsUnit)IntConstants.Get(163836));
            this.chkImprimirCodigoCliente.Location = new Point(IntConstants.Get(163840), IntConstants.Get(163844));
            this.chkImprimirCodigoCliente.Name = ResourceStrings.GetString(321563);
            this.chkImprimirCodigoCliente.Size = new Size(IntConstants.Get(163848), IntConstants.Get(163852));
            this.chkImprimirCodigoCliente.TabIndex = IntConstants.Get(163856);
            this.chkImprimirCodigoCliente.Text = ResourceStrings.GetString(321612);
            this.chkImprimirCodigoCliente.UseVisualStyleBackColor = IntConstants.Get(163860) != 0;
            // 
            // chkImprimirMarca
            // 
            this.chkImprimirMarca.AutoSize = IntConstants.Get(163864) != 0;
            this.chkImprimirMarca.BackColor = Color.Transparent;
            this.chkImprimirMarca.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(163868), (FontStyle)IntConstants.Get(163872), (GraphicsUnit)IntConstants.Get(163876));
            this.chkImprimirMarca.Location = new Point(IntConstants.Get(163880), IntConstants.Get(163884));
            this.chkImprimirMarca.Name = ResourceStrings.GetString(321665);
            this.chkImprimirMarca.Size = new Size(IntConstants.Get(163888), IntConstants.Get(163892));
            this.chkImprimirMarca.TabIndex = IntConstants.Get(163896);
            this.chkImprimirMarca.Text = ResourceStrings.GetString(321698);
            this.chkImprimirMarca.UseVisualStyleBackColor = IntConstants.Get(163900) != 0;
            // 
            // chkImprimirMedioPago
            // 
            this.chkImprimirMedioPago.AutoSize = IntConstants.Get(163904) != 0;
            this.chkImprimirMedioPago.BackColor = Color.Transparent;
            this.chkImprimirMedioPago.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(163908), (FontStyle)IntConstants.Get(163912), (GraphicsUnit)IntConstants.Get(163916));
            this.chkImprimirMedioPago.Location = new Point(IntConstants.Get(163920), IntConstants.Get(163924));
            this.chkImprimirMedioPago.Name = ResourceStrings.GetString(321830);
            this.chkImprimirMedioPago.Size = new Size(IntConstants.Get(163928), IntConstants.Get(163932));
            this.chkImprimirMedioPago.TabIndex = IntConstants.Get(163936);
            this.chkImprimirMedioPago.Text = ResourceStrings.GetString(321871);
            this.chkImprimirMedioPago.UseVisualStyleBackColor = IntConstants.Get(163940) != 0;
            // 
            // frmImpresionDatosAdicionalesFc
            // 
            this.AutoScaleDimensions = new SizeF(IntConstants.FontFamilyName(163944), IntConstants.FontFamilyName(163948));
            this.AutoScaleMode = (AutoScaleMode)IntConstants.Get(163952);
            this.ClientSize = new Size(IntConstants.Get(163956), IntConstants.Get(163960));
            this.Controls.Add(this.chkImprimirMedioPago);
            this.Controls.Add(this.chkImprimirMarca);
            this.Controls.Add(this.chkImprimirCodigoCliente);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkImprimirUnidades);
            this.Controls.Add(this.chkImprimirTelefonoCliente);
            this.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(163964), (FontStyle)IntConstants.Get(163968), (GraphicsUnit)IntConstants.Get(163972), (byte)IntConstants.Get(163976));
            this.FormBorderStyle = (FormBorderStyle)IntConstants.Get(163980);
            this.Icon = (Icon)resources.GetObject(ResourceStrings.GetString(173142));
            this.Margin = new Padding(IntConstants.Get(163984), IntConstants.Get(163988), IntConstants.Get(163992), IntConstants.Get(163996));
            this.MaximizeBox = IntConstants.Get(164000) != 0;
            this.MinimizeBox = IntConstants.Get(164004) != 0;
            this.Name = ResourceStrings.GetString(321976);
            this.StartPosition = (FormStartPosition)IntConstants.Get(164008);
            this.Text = ResourceStrings.GetString(322037);
            this.FormClosing += new FormClosingEventHandler(this.frmImpresionDatosAdicionalesFc_FormClosing);
            this.Shown += new EventHandler(this.frmImpresionDatosAdicionalesFc_Shown);
            this.ResumeLayout(IntConstants.Get(164012) != 0);
            this.PerformLayout();
        }
    }
}
