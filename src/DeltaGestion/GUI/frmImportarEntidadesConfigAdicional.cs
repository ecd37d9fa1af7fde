/*
 * A dialog that edits the Configuracion.ImportadorEntidadesNoInsertar flag through one checkbox.
 * The constructor builds the controls, applies the theme, then loads the flag into the checkbox;
 * the accept button writes it back and closes. Closing any other way leaves the setting unchanged.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Support;

namespace DeltaGestion.GUI
{
    public class frmImportarEntidadesConfigAdicional : FormEx
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnAceptar;
        private CheckBoxEx chkSoloActualizarNoInsertar;

        public frmImportarEntidadesConfigAdicional()
        {
            this.InitializeComponent();
            TemaElement.AptarTema(this, IntConstants.Get(156364) != 0);
            // Must follow InitializeComponent, because the checkbox is only created there.
            this.chkSoloActualizarNoInsertar.Checked = Configuracion.ImportadorEntidadesNoInsertar;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Configuracion.ImportadorEntidadesNoInsertar = this.chkSoloActualizarNoInsertar.Checked;

            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportarEntidadesConfigAdicional));
            this.btnAceptar = new System.Windows.Forms.Button();
            this.chkSoloActualizarNoInsertar = new CheckBoxEx();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(156200), (System.Drawing.FontStyle)IntConstants.Get(156204), (System.Drawing.GraphicsUnit)IntConstants.Get(156208), (byte)IntConstants.Get(156212));
            this.btnAceptar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnAceptar.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(156216);
            this.btnAceptar.Location = new System.Drawing.Point(IntConstants.Get(156220), IntConstants.Get(156224));
            this.btnAceptar.Name = ResourceStrings.GetString(210879);
            this.btnAceptar.Padding = new System.Windows.Forms.Padding(IntConstants.Get(156228), IntConstants.Get(156232), IntConstants.Get(156236), IntConstants.Get(156240));
            this.btnAceptar.Size = new System.Drawing.Size(IntConstants.Get(156244), IntConstants.Get(156248));
            this.btnAceptar.TabIndex = IntConstants.Get(156252);
            this.btnAceptar.Text = ResourceStrings.GetString(210900);
            this.btnAceptar.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(156256);
            this.btnAceptar.UseVisualStyleBackColor = IntConstants.Get(156260) != 0;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // chkSoloActualizarNoInsertar
            // 
            this.chkSoloActualizarNoInsertar.Location = new System.Drawing.Point(IntConstants.Get(156264), IntConstants.Get(156268));
            this.chkSoloActualizarNoInsertar.Margin = new System.Windows.Forms.Padding(IntConstants.Get(156272));
            this.chkSoloActualizarNoInsertar.Name = ResourceStrings.GetString(302774);
            this.chkSoloActualizarNoInsertar.Size = new System.Drawing.Size(IntConstants.Get(156276), IntConstants.Get(156280));
            this.chkSoloActualizarNoInsertar.TabIndex = IntConstants.Get(156284);
            this.chkSoloActualizarNoInsertar.Text = ResourceStrings.GetString(312739);
            this.chkSoloActualizarNoInsertar.UseVisualStyleBackColor = IntConstants.Get(156288) != 0;
            // 
            // frmImportarEntidadesConfigAdicional
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(156292), IntConstants.FontFamilyName(156296));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(156300);
            this.ClientSize = new System.Drawing.Size(IntConstants.Get(156304), IntConstants.Get(156308));
            this.Controls.Add(this.chkSoloActualizarNoInsertar);
            this.Controls.Add(this.btnAceptar);
            this.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(156312), (System.Drawing.FontStyle)IntConstants.Get(156316), (System.Drawing.GraphicsUnit)IntConstants.Get(156320), (byte)IntConstants.Get(156324));
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(156328);
            this.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString(173142));
            this.Margin = new System.Windows.Forms.Padding(IntConstants.Get(156332), IntConstants.Get(156336), IntConstants.Get(156340), IntConstants.Get(156344));
            this.MaximizeBox = IntConstants.Get(156348) != 0;
            this.MinimizeBox = IntConstants.Get(156352) != 0;
            this.Name = ResourceStrings.GetString(312866);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.Get(156356);
            this.Text = ResourceStrings.GetString(301267);
            this.TopMost = IntConstants.Get(156360) != 0;
        }
    }
}
