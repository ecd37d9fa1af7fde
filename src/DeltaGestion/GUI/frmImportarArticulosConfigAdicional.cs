/*
 * A small dialog that edits four import options. The constructor copies the passed values into
 * public fields and check boxes. Aceptar copies the boxes back into the fields and closes the
 * form, and callers read the fields afterward. Any other way of closing leaves the fields at the
 * values passed in.
 */
using DeltaGestion.Objetos;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Support;

namespace DeltaGestion.GUI
{
    public class frmImportarArticulosConfigAdicional : FormEx
    {
        /// <summary>
        /// Public so the caller can read the choices after the dialog closes.
        /// </summary>
        public bool autogenerar_codigo_repetido;
        public bool autogenerar_codigo_ausente;
        public bool autogenerar_barras_ausente;
        public bool solo_actualizar_no_insertar;

        private System.ComponentModel.IContainer components;
        private CheckBoxEx chkAutogenerarCodigoRepetido;
        private System.Windows.Forms.Button btnAceptar;
        private CheckBoxEx chkAutogenerarCodigosAusentes;
        private CheckBoxEx chkAutogenerarCodigosBarraAusentes;
        private CheckBoxEx chkSoloActualizarNoInsertar;

        public frmImportarArticulosConfigAdicional(bool autogenerar_codigo_repetido, bool autogenerar_codigo_ausente, bool autogenerar_barras_ausente, bool solo_actualizar_no_insertar)
        {
            InitializeComponent();
            ControlBox = false;
            if (!Configuracion.UsaColoresDefecto) {
                BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAceptar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            this.autogenerar_codigo_repetido = autogenerar_codigo_repetido;
            this.autogenerar_codigo_ausente = autogenerar_codigo_ausente;
            this.autogenerar_barras_ausente = autogenerar_barras_ausente;
            this.solo_actualizar_no_insertar = solo_actualizar_no_insertar;
            chkAutogenerarCodigoRepetido.Checked = this.autogenerar_codigo_repetido;
            chkAutogenerarCodigosAusentes.Checked = this.autogenerar_codigo_ausente;
            chkAutogenerarCodigosBarraAusentes.Checked = this.autogenerar_barras_ausente;
            // Setting this box fires its CheckedChanged handler, so when both this option and the
            // repeated-code option are passed true, the repeated-code box ends up unchecked and
            // disabled.
            chkSoloActualizarNoInsertar.Checked = this.solo_actualizar_no_insertar;
        }

        private void frmImportarArticulosConfigAdicional_Shown(object sender, EventArgs e)
        {
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            autogenerar_codigo_repetido = chkAutogenerarCodigoRepetido.Checked;
            autogenerar_codigo_ausente = chkAutogenerarCodigosAusentes.Checked;
            autogenerar_barras_ausente = chkAutogenerarCodigosBarraAusentes.Checked;
            solo_actualizar_no_insertar = chkSoloActualizarNoInsertar.Checked;
            Close();
        }

        private void chkSoloActualizarNoInsertar_CheckedChanged(object sender, EventArgs e)
        {
            // Update-only never inserts, while regenerating a repeated code always inserts, so
            // checking update-only clears and locks the repeated-code option.
            if (chkSoloActualizarNoInsertar.Checked) {
                chkAutogenerarCodigoRepetido.Checked = false;
                chkAutogenerarCodigoRepetido.Enabled = false;
            } else {
                chkAutogenerarCodigoRepetido.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All layout values come from IntConstants and ResourceStrings lookups rather than
        /// literals.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportarArticulosConfigAdicional));
            chkAutogenerarCodigoRepetido = new CheckBoxEx();
            btnAceptar = new System.Windows.Forms.Button();
            chkAutogenerarCodigosAusentes = new CheckBoxEx();
            chkAutogenerarCodigosBarraAusentes = new CheckBoxEx();
            chkSoloActualizarNoInsertar = new CheckBoxEx();
            SuspendLayout();
            // 
            // chkAutogenerarCodigoRepetido
            // 
            chkAutogenerarCodigoRepetido.Location = new System.Drawing.Point(IntConstants.Get(148164), IntConstants.Get(148168));
            chkAutogenerarCodigoRepetido.Margin = new System.Windows.Forms.Padding(IntConstants.Get(148172));
            chkAutogenerarCodigoRepetido.Name = ResourceStrings.GetString(302025);
            chkAutogenerarCodigoRepetido.Size = new System.Drawing.Size(IntConstants.Get(148176), IntConstants.Get(148180));
            chkAutogenerarCodigoRepetido.TabIndex = IntConstants.Get(148184);
            chkAutogenerarCodigoRepetido.Text = ResourceStrings.GetString(302082);
            chkAutogenerarCodigoRepetido.UseVisualStyleBackColor = IntConstants.Get(148188) != 0;
            // 
            // btnAceptar
            // 
            btnAceptar.Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(148192), (System.Drawing.FontStyle)IntConstants.Get(148196), (System.Drawing.GraphicsUnit)IntConstants.Get(148200), (byte)IntConstants.Get(148204));
            btnAceptar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            btnAceptar.ImageAlign = (System.Drawing.ContentAlignment)IntConstants.Get(148208);
            btnAceptar.Location = new System.Drawing.Point(IntConstants.Get(148212), IntConstants.Get(148216));
            btnAceptar.Name = ResourceStrings.GetString(210879);
            btnAceptar.Padding = new System.Windows.Forms.Padding(IntConstants.Get(148220), IntConstants.Get(148224), IntConstants.Get(148228), IntConstants.Get(148232));
            btnAceptar.Size = new System.Drawing.Size(IntConstants.Get(148236), IntConstants.Get(148240));
            btnAceptar.TabIndex = IntConstants.Get(148244);
            btnAceptar.Text = ResourceStrings.GetString(210900);
            btnAceptar.TextAlign = (System.Drawing.ContentAlignment)IntConstants.Get(148248);
            btnAceptar.UseVisualStyleBackColor = IntConstants.Get(148252) != 0;
            btnAceptar.Click += new System.EventHandler(btnAceptar_Click);
            // 
            // chkAutogenerarCodigosAusentes
            // 
            chkAutogenerarCodigosAusentes.Location = new System.Drawing.Point(IntConstants.Get(148256), IntConstants.Get(148260));
            chkAutogenerarCodigosAusentes.Margin = new System.Windows.Forms.Padding(IntConstants.Get(148264));
            chkAutogenerarCodigosAusentes.Name = ResourceStrings.GetString(302376);
            chkAutogenerarCodigosAusentes.Size = new System.Drawing.Size(IntConstants.Get(148268), IntConstants.Get(148272));
            chkAutogenerarCodigosAusentes.TabIndex = IntConstants.Get(148276);
            chkAutogenerarCodigosAusentes.Text = ResourceStrings.GetString(302435);
            chkAutogenerarCodigosAusentes.UseVisualStyleBackColor = IntConstants.Get(148280) != 0;
            // 
            // chkAutogenerarCodigosBarraAusentes
            // 
            chkAutogenerarCodigosBarraAusentes.Location = new System.Drawing.Point(IntConstants.Get(148284), IntConstants.Get(148288));
            chkAutogenerarCodigosBarraAusentes.Margin = new System.Windows.Forms.Padding(IntConstants.Get(148292));
            chkAutogenerarCodigosBarraAusentes.Name = ResourceStrings.GetString(302573);
            chkAutogenerarCodigosBarraAusentes.Size = new System.Drawing.Size(IntConstants.Get(148296), IntConstants.Get(148300));
            chkAutogenerarCodigosBarraAusentes.TabIndex = IntConstants.Get(148304);
            chkAutogenerarCodigosBarraAusentes.Text = ResourceStrings.GetString(302642);
            chkAutogenerarCodigosBarraAusentes.UseVisualStyleBackColor = IntConstants.Get(148308) != 0;
            // 
            // chkSoloActualizarNoInsertar
            // 
            chkSoloActualizarNoInsertar.Location = new System.Drawing.Point(IntConstants.Get(148312), IntConstants.Get(148316));
            chkSoloActualizarNoInsertar.Margin = new System.Windows.Forms.Padding(IntConstants.Get(148320));
            chkSoloActualizarNoInsertar.Name = ResourceStrings.GetString(302774);
            chkSoloActualizarNoInsertar.Size = new System.Drawing.Size(IntConstants.Get(148324), IntConstants.Get(148328));
            chkSoloActualizarNoInsertar.TabIndex = IntConstants.Get(148332);
            chkSoloActualizarNoInsertar.Text = ResourceStrings.GetString(302829);
            chkSoloActualizarNoInsertar.UseVisualStyleBackColor = IntConstants.Get(148336) != 0;
            chkSoloActualizarNoInsertar.CheckedChanged += new System.EventHandler(chkSoloActualizarNoInsertar_CheckedChanged);
            // 
            // frmImportarArticulosConfigAdicional
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.FontFamilyName(148340), IntConstants.FontFamilyName(148344));
            AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.Get(148348);
            ClientSize = new System.Drawing.Size(IntConstants.Get(148352), IntConstants.Get(148356));
            Controls.Add(chkSoloActualizarNoInsertar);
            Controls.Add(chkAutogenerarCodigosBarraAusentes);
            Controls.Add(chkAutogenerarCodigosAusentes);
            Controls.Add(btnAceptar);
            Controls.Add(chkAutogenerarCodigoRepetido);
            Font = new System.Drawing.Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(148360), (System.Drawing.FontStyle)IntConstants.Get(148364), (System.Drawing.GraphicsUnit)IntConstants.Get(148368), (byte)IntConstants.Get(148372));
            FormBorderStyle = (System.Windows.Forms.FormBorderStyle)IntConstants.Get(148376);
            Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.GetString(173142));
            Margin = new System.Windows.Forms.Padding(IntConstants.Get(148380), IntConstants.Get(148384), IntConstants.Get(148388), IntConstants.Get(148392));
            MaximizeBox = IntConstants.Get(148396) != 0;
            MinimizeBox = IntConstants.Get(148400) != 0;
            Name = ResourceStrings.GetString(302956);
            StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.Get(148404);
            Text = ResourceStrings.GetString(301267);
            Shown += new System.EventHandler(frmImportarArticulosConfigAdicional_Shown);
            ResumeLayout(IntConstants.Get(148408) != 0);
        }
    }
}
