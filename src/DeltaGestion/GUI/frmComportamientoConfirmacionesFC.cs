/*
 * Edits four confirmation settings of the billing screens: the constructor copies them from
 * Configuracion into checkboxes, and the accept button writes them back, saves and closes.
 * GetInstance keeps one shared form, and FormClosing releases it so the next call builds a new
 * one.
 */
using DeltaGestion.Properties;
using Support;
using System;
using System.Windows.Forms;
namespace DeltaGestion.GUI
{
    public class frmComportamientoConfirmacionesFC : FormEx
    {
        /// <summary>
        /// Instance shared through GetInstance; it is null until the first call and again after
        /// each close.
        /// </summary>
        private static frmComportamientoConfirmacionesFC _instance;
        public frmComportamientoConfirmacionesFC()
        {
            InitializeComponent();

            // Designer colors stay unless the configuration turns off default colors.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // Checkboxes are loaded only at construction, so a reused instance shows whatever was
            // loaded when it was built.
            chkConfirmarListaPrecio.Checked = Configuracion.FacturadorArticulos_ConfirmarListaPrecio;
            chkConfirmarImpresion.Checked = Configuracion.FacturadorArticulos_ConfirmarImpresion;
            chkConfirmarFechasPeriodosMensuales.Checked = Configuracion.FacturadorConfirmarFechasPeriodosMensuales;
            chkConfirmarMontoTotal.Checked = Configuracion.FacturadorTeclado_ConfirmarTotal;
        }

        public static frmComportamientoConfirmacionesFC GetInstance()
        {
            // Lazily creates the form; later calls return that same object until FormClosing
            // clears it.
            if (_instance == null)
            {
                _instance = new frmComportamientoConfirmacionesFC();
            }
            return _instance;
        }

        private void frmComportamientoConfirmacionesFC_Shown(object sender, EventArgs e)
        {

        }

        private void frmComportamientoConfirmacionesFC_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releasing the reference makes the next GetInstance build a fresh form that reloads
            // its values from Configuracion.
            _instance = null;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Settings change only here; closing the form any other way discards the checkbox
            // edits.
            Configuracion.FacturadorArticulos_ConfirmarListaPrecio = chkConfirmarListaPrecio.Checked;
            Configuracion.FacturadorArticulos_ConfirmarImpresion = chkConfirmarImpresion.Checked;
            Configuracion.FacturadorConfirmarFechasPeriodosMensuales = chkConfirmarFechasPeriodosMensuales.Checked;
            Configuracion.FacturadorTeclado_ConfirmarTotal = chkConfirmarMontoTotal.Checked;
            Configuracion.GuardarConfiguracion(IntConstants.Get(111232), string.Empty);
            // Close raises FormClosing, which clears the shared instance.
            Close();
        }

        #region Windows Forms Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Frees designer components before the base form is disposed.
        /// </summary>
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

        private System.Windows.Forms.CheckBox chkConfirmarListaPrecio;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.CheckBox chkConfirmarFechasPeriodosMensuales;
        private System.Windows.Forms.CheckBox chkConfirmarImpresion;
        private System.Windows.Forms.CheckBox chkConfirmarMontoTotal;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComportamientoConfirmacionesFC));
            this.chkConfirmarListaPrecio = new System.Windows.Forms.CheckBox();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.chkConfirmarFechasPeriodosMensuales = new System.Windows.Forms.CheckBox();
            this.chkConfirmarImpresion = new System.Windows.Forms.CheckBox();
            this.chkConfirmarMontoTotal = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.chkConfirmarListaPrecio.AutoSize = (IntConstants.Get(111236) != 0);
            this.chkConfirmarListaPrecio.BackColor = System.Drawing.Color.Transparent;
            this.chkConfirmarListaPrecio.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(111240), (System.Drawing.FontStyle)IntConstants.Get(111244), (System.Drawing.GraphicsUnit)IntConstants.Get(111248));
            this.chkConfirmarListaPrecio.Location = new System.Drawing.Point(IntConstants.Get(111252), IntConstants.Get(111256));
            this.chkConfirmarListaPrecio.Name = ResourceStrings.GetString(252227);
            this.chkConfirmarListaPrecio.Size = new System.Drawing.Size(IntConstants.Get(111260), IntConstants.Get(111264));
            this.chkConfirmarListaPrecio.TabIndex = IntConstants.Get(111268);
            this.chkConfirmarListaPrecio.Text = ResourceStrings.GetString(252274);
            this.chkConfirmarListaPrecio.UseVisualStyleBackColor = (IntConstants.Get(111272) != 0);
            this.btnAceptar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(111276), (System.Drawing.FontStyle)IntConstants.Get(111280), (System.Drawing.GraphicsUnit)IntConstants.Get(111284), (byte)IntConstants.Get(111288));
            this.btnAceptar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnAceptar.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(111292);
            this.btnAceptar.Location = new System.Drawing.Point(IntConstants.Get(111296), IntConstants.Get(111300));
            this.btnAceptar.Name = ResourceStrings.GetString(210879);
            this.btnAceptar.Size = new System.Drawing.Size(IntConstants.Get(111304), IntConstants.Get(111308));
            this.btnAceptar.TabIndex = IntConstants.Get(111312);
            this.btnAceptar.Text = ResourceStrings.GetString(210900);
            this.btnAceptar.UseVisualStyleBackColor = (IntConstants.Get(111316) != 0);
            this.btnAceptar.Click += new System.EventHandler(btnAceptar_Click);
            this.chkConfirmarFechasPeriodosMensuales.AutoSize = (IntConstants.Get(111320) != 0);
            this.chkConfirmarFechasPeriodosMensuales.BackColor = System.Drawing.Color.Transparent;
            this.chkConfirmarFechasPeriodosMensuales.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(111324), (System.Drawing.FontStyle)IntConstants.Get(111328), (System.Drawing.GraphicsUnit)IntConstants.Get(111332));
            this.chkConfirmarFechasPeriodosMensuales.Location = new System.Drawing.Point(IntConstants.Get(111336), IntConstants.Get(111340));
            this.chkConfirmarFechasPeriodosMensuales.Name = ResourceStrings.GetString(252361);
            this.chkConfirmarFechasPeriodosMensuales.Size = new System.Drawing.Size(IntConstants.Get(111344), IntConstants.Get(111348));
            this.chkConfirmarFechasPeriodosMensuales.TabIndex = IntConstants.Get(111352);
            this.chkConfirmarFechasPeriodosMensuales.Text = ResourceStrings.GetString(252432);
            this.chkConfirmarFechasPeriodosMensuales.UseVisualStyleBackColor = (IntConstants.Get(111356) != 0);
            this.chkConfirmarImpresion.AutoSize = (IntConstants.Get(111360) != 0);
            this.chkConfirmarImpresion.BackColor = System.Drawing.Color.Transparent;
            this.chkConfirmarImpresion.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(111364), (System.Drawing.FontStyle)IntConstants.Get(111368), (System.Drawing.GraphicsUnit)IntConstants.Get(111372));
            this.chkConfirmarImpresion.Location = new System.Drawing.Point(IntConstants.Get(111376), IntConstants.Get(111380));
            this.chkConfirmarImpresion.Name = ResourceStrings.GetString(252547);
            this.chkConfirmarImpresion.Size = new System.Drawing.Size(IntConstants.Get(111384), IntConstants.Get(111388));
            this.chkConfirmarImpresion.TabIndex = IntConstants.Get(111392);
            this.chkConfirmarImpresion.Text = ResourceStrings.GetString(252590);
            this.chkConfirmarImpresion.UseVisualStyleBackColor = (IntConstants.Get(111396) != 0);
            this.chkConfirmarMontoTotal.AutoSize = (IntConstants.Get(111400) != 0);
            this.chkConfirmarMontoTotal.BackColor = System.Drawing.Color.Transparent;
            this.chkConfirmarMontoTotal.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(111404), (System.Drawing.FontStyle)IntConstants.Get(111408), (System.Drawing.GraphicsUnit)IntConstants.Get(111412));
            this.chkConfirmarMontoTotal.Location = new System.Drawing.Point(IntConstants.Get(111416), IntConstants.Get(111420));
            this.chkConfirmarMontoTotal.Name = ResourceStrings.GetString(252713);
            this.chkConfirmarMontoTotal.Size = new System.Drawing.Size(IntConstants.Get(111424), IntConstants.Get(111428));
            this.chkConfirmarMontoTotal.TabIndex = IntConstants.Get(111432);
            this.chkConfirmarMontoTotal.Text = ResourceStrings.GetString(252758);
            this.chkConfirmarMontoTotal.UseVisualStyleBackColor = (IntConstants.Get(111436) != 0);
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(111440), IntConstants.FontFamilyName(111444));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(111448);
            this.ClientSize = new System.Drawing.Size(IntConstants.Get(111452), IntConstants.Get(111456));
            this.Controls.Add(this.chkConfirmarMontoTotal);
            this.Controls.Add(this.chkConfirmarImpresion);
            this.Controls.Add(this.chkConfirmarFechasPeriodosMensuales);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.chkConfirmarListaPrecio);
            this.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(111460), (System.Drawing.FontStyle)IntConstants.Get(111464), (System.Drawing.GraphicsUnit)IntConstants.Get(111468), (byte)IntConstants.Get(111472));
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(111476);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString(173142))));
            this.Margin = new System.Windows.Forms.Padding(IntConstants.Get(111480), IntConstants.Get(111484), IntConstants.Get(111488), IntConstants.Get(111492));
            this.MaximizeBox = (IntConstants.Get(111496) != 0);
            this.MinimizeBox = (IntConstants.Get(111500) != 0);
            this.Name = ResourceStrings.GetString(252877);
            this.ShowIcon = (IntConstants.Get(111504) != 0);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.Get(111508);
            this.Text = ResourceStrings.GetString(252944);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmComportamientoConfirmacionesFC_FormClosing);
            this.Shown += new System.EventHandler(frmComportamientoConfirmacionesFC_Shown);
            this.ResumeLayout(IntConstants.Get(111512) != 0);
            this.PerformLayout();
        }

        #endregion
    }
}
