/*
 * A Windows Forms dialog for viewing and editing the IVA perception settings held in
 * Configuracion.Parametros: an on/off flag, two percentages and a minimum amount. The constructor
 * fills the controls from those parameters, and each change is written back to the shared
 * Configuracion.Parametros object and then persisted through
 * ParametrosEmpresaNegocio.GuardarParametros. Each value box is read-only until its button is
 * clicked. A second click on that button validates the text, stores it and locks the box again. A
 * static field keeps one open instance, and closing the form clears it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public class frmPercepcionIVA : FormEx
    {
        /// <summary>
        /// The single open instance returned by GetInstance; FormClosing sets it back to null.
        /// </summary>
        private static frmPercepcionIVA _instance;
        private System.ComponentModel.IContainer components;
        private CheckBoxEx chkPercibeIVA;
        private System.Windows.Forms.GroupBox gbxPercepIVA21;
        private System.Windows.Forms.Button btnEditarPorcentajeIVA21;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtPorcentajeIVA21;
        private System.Windows.Forms.GroupBox gbxMontoMinimo;
        private System.Windows.Forms.Button btnEditarMontoMinimo;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtMontoMinimo;
        private System.Windows.Forms.GroupBox gbxPercepIVA105;
        private System.Windows.Forms.Button btnEditarPorcentajeIVA105;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtPorcentajeIVA105;
        private System.Windows.Forms.GroupBox gbxPercibeIVA;

        public frmPercepcionIVA()
        {
            InitializeComponent();
            // Custom colours are applied only when the configuration turns off the default
            // colours; otherwise the designer colours stay.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEditarPorcentajeIVA21.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnEditarPorcentajeIVA105.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnEditarMontoMinimo.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                txtPorcentajeIVA21.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                txtPorcentajeIVA105.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                txtMontoMinimo.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
            }
            // The controls show the values already in memory, not a fresh read from storage.
            chkPercibeIVA.Checked = Configuracion.Parametros.Percibe_iva;
            txtPorcentajeIVA21.Text = Configuracion.Parametros.Percepcion_iva_21.ToString(Configuracion.FormatoNumericoSistema);
            txtPorcentajeIVA105.Text = Configuracion.Parametros.Percepcion_iva_105.ToString(Configuracion.FormatoNumericoSistema);
            txtMontoMinimo.Text = Configuracion.Parametros.Percepcion_iva_min.ToString(Configuracion.FormatoNumericoSistema);

            // The handler is attached only after Checked has been set from the parameters, so
            // loading the form does not trigger a save.
            chkPercibeIVA.CheckedChanged += new EventHandler(ChkPercibeIVA_CheckedChanged);
        }

        /// <summary>
        /// Returns the open form if there is one. Because FormClosing clears the field, a call
        /// after closing builds a new form instead of returning the closed one.
        /// </summary>
        public static frmPercepcionIVA GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmPercepcionIVA();
            }
            return _instance;
        }

        /// <summary>
        /// Every toggle of the checkbox immediately updates the shared parameter and persists all
        /// parameters.
        /// </summary>
        private void ChkPercibeIVA_CheckedChanged(object sender, EventArgs e)
        {
            Configuracion.Parametros.Percibe_iva = chkPercibeIVA.Checked;
            ParametrosEmpresaNegocio.GuardarParametros(Configuracion.Parametros, false);
        }

        private void frmPercepcionIVA_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Releases the static reference so GetInstance creates a new form next time.
        /// </summary>
        private void frmPercepcionIVA_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void btnEditarPorcentajeIVA21_Click(object sender, EventArgs e)
        {
            EditarPercep21();
        }

        private void btnEditarPorcentajeIVA105_Click(object sender, EventArgs e)
        {
            EditarPercep105();
        }

        private void btnEditarMontoMinimo_Click(object sender, EventArgs e)
        {
            editarMinimo();
        }

        /// <summary>
        /// Works as a two-state toggle. If the box is read-only, the click unlocks it and shows the
        /// save icon. If it is unlocked, the click locks it, restores the edit icon and tries to
        /// store the typed value. This relies on the designer starting the box as ReadOnly.
        /// </summary>
        private void EditarPercep21()
        {
            if (txtPorcentajeIVA21.ReadOnly)
            {
                btnEditarPorcentajeIVA21.Image = Properties.Resources.guardar16x16;
                txtPorcentajeIVA21.ReadOnly = false;
                txtPorcentajeIVA21.Focus();
                txtPorcentajeIVA21.SelectAll();
                return;
            }

            // The box is locked and the icon reset before validation, so it ends read-only whether
            // or not the value is accepted.
            btnEditarPorcentajeIVA21.Image = Properties.Resources.editar16x16;
            txtPorcentajeIVA21.ReadOnly = true;

            decimal p = -1;
            if (decimal.TryParse(txtPorcentajeIVA21.Text, out p))
            {
                // Only values greater than -1 are kept. For example, "3" is stored, saved and
                // shown again in the system number format. "-2" or unparsable text only clears the
                // box, leaving the parameter and its saved value unchanged.
                if(p > -1)
                {
                    Configuracion.Parametros.Percepcion_iva_21 = p;
                    ParametrosEmpresaNegocio.GuardarParametros(Configuracion.Parametros, false);
                    txtPorcentajeIVA21.Text = Configuracion.Parametros.Percepcion_iva_21.ToString(Configuracion.FormatoNumericoSistema);
                }
                else
                {
                    // After the text is cleared, the stored parameter still holds its previous
                    // value. The box shows it again only when the form is reopened.
                    txtPorcentajeIVA21.Text = string.Empty;
                }
            }
            else
            {
                txtPorcentajeIVA21.Text = string.Empty;
            }
        }

        /// <summary>
        /// Follows the same toggle, validation and save steps as EditarPercep21, applied to
        /// Percepcion_iva_105.
        /// </summary>
        private void EditarPercep105()
        {
            if (txtPorcentajeIVA105.ReadOnly)
            {
                btnEditarPorcentajeIVA105.Image = Properties.Resources.guardar16x16;
                txtPorcentajeIVA105.ReadOnly = false;
                txtPorcentajeIVA105.Focus();
                txtPorcentajeIVA105.SelectAll();
                return;
            }

            btnEditarPorcentajeIVA105.Image = Properties.Resources.editar16x16;
            txtPorcentajeIVA105.ReadOnly = true;

            decimal p = -1;
            if (decimal.TryParse(txtPorcentajeIVA105.Text, out p))
            {
                if(p > -1)
                {
                    Configuracion.Parametros.Percepcion_iva_105 = p;
                    ParametrosEmpresaNegocio.GuardarParametros(Configuracion.Parametros, false);
                    txtPorcentajeIVA105.Text = Configuracion.Parametros.Percepcion_iva_105.ToString(Configuracion.FormatoNumericoSistema);
                }
                else
                {
                    txtPorcentajeIVA105.Text = string.Empty;
                }
            }
            else
            {
                txtPorcentajeIVA105.Text = string.Empty;
            }
        }

        /// <summary>
        /// Follows the same toggle, validation and save steps, applied to the minimum amount
        /// Percepcion_iva_min.
        /// </summary>
        private void editarMinimo()
        {
            if (txtMontoMinimo.ReadOnly)
            {
                btnEditarMontoMinimo.Image = Properties.Resources.guardar16x16;
                txtMontoMinimo.ReadOnly = false;
                txtMontoMinimo.Focus();
                txtMontoMinimo.SelectAll();
                return;
            }

            btnEditarMontoMinimo.Image = Properties.Resources.editar16x16;
            txtMontoMinimo.ReadOnly = true;

            decimal m =  -1;
            if (decimal.TryParse(txtMontoMinimo.Text, out m))
            {
                if(m > -1)
                {
                    Configuracion.Parametros.Percepcion_iva_min = m;
                    ParametrosEmpresaNegocio.GuardarParametros(Configuracion.Parametros, false);
                    txtMontoMinimo.Text = Configuracion.Parametros.Percepcion_iva_min.ToString(Configuracion.FormatoNumericoSistema);
                }
                else
                {
                    txtMontoMinimo.Text = string.Empty;
                }
            }
            else
            {
                txtMontoMinimo.Text = string.Empty;
            }
        }


    /// <summary>
    /// Disposes the designer component container when the form is disposed explicitly, then lets
    /// the base form release its own resources.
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

    /// <summary>
    /// Builds the layout. All three value boxes start read-only with the edit icon, which is the
    /// state the edit methods expect on the first click. FormClosing and Shown are wired here,
    /// while the checkbox handler is wired in the constructor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPercepcionIVA));
      this.chkPercibeIVA = new DeltaGestion.CheckBoxEx();
      this.gbxPercepIVA21 = new System.Windows.Forms.GroupBox();
      this.btnEditarPorcentajeIVA21 = new System.Windows.Forms.Button();
      this.label4 = new System.Windows.Forms.Label();
      this.txtPorcentajeIVA21 = new DeltaGestion.TextBoxEx();
      this.gbxMontoMinimo = new System.Windows.Forms.GroupBox();
      this.btnEditarMontoMinimo = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.txtMontoMinimo = new DeltaGestion.TextBoxEx();
      this.gbxPercepIVA105 = new System.Windows.Forms.GroupBox();
      this.btnEditarPorcentajeIVA105 = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.txtPorcentajeIVA105 = new DeltaGestion.TextBoxEx();
      this.gbxPercibeIVA = new System.Windows.Forms.GroupBox();
      this.gbxPercepIVA21.SuspendLayout();
      this.gbxMontoMinimo.SuspendLayout();
      this.gbxPercepIVA105.SuspendLayout();
      this.gbxPercibeIVA.SuspendLayout();
      this.SuspendLayout();
      // 
      // chkPercibeIVA
      // 
      this.chkPercibeIVA.AutoSize = true;
      this.chkPercibeIVA.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.chkPercibeIVA.Location = new System.Drawing.Point(24, 26);
      this.chkPercibeIVA.Name = "chkPercibeIVA";
      this.chkPercibeIVA.Size = new System.Drawing.Size(128, 24);
      this.chkPercibeIVA.TabIndex = 18;
      this.chkPercibeIVA.Text = "Percibe IVA";
      this.chkPercibeIVA.UseVisualStyleBackColor = true;
      // 
      // gbxPercepIVA21
      // 
      this.gbxPercepIVA21.Controls.Add(this.btnEditarPorcentajeIVA21);
      this.gbxPercepIVA21.Controls.Add(this.label4);
      this.gbxPercepIVA21.Controls.Add(this.txtPorcentajeIVA21);
      this.gbxPercepIVA21.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbxPercepIVA21.Location = new System.Drawing.Point(24, 64);
      this.gbxPercepIVA21.Name = "gbxPercepIVA21";
      this.gbxPercepIVA21.Size = new System.Drawing.Size(384, 64);
      this.gbxPercepIVA21.TabIndex = 19;
      this.gbxPercepIVA21.TabStop = false;
      this.gbxPercepIVA21.Text = "Percepción General IVA";
      // 
      // btnEditarPorcentajeIVA21
      // 
      this.btnEditarPorcentajeIVA21.Image = global::DeltaGestion.Properties.Resources.editar16x16;
      this.btnEditarPorcentajeIVA21.Location = new System.Drawing.Point(176, 24);
      this.btnEditarPorcentajeIVA21.Margin = new System.Windows.Forms.Padding(0);
      this.btnEditarPorcentajeIVA21.Name = "btnEditarPorcentajeIVA21";
      this.btnEditarPorcentajeIVA21.Size = new System.Drawing.Size(32, 32);
      this.btnEditarPorcentajeIVA21.TabIndex = 15;
      this.btnEditarPorcentajeIVA21.UseVisualStyleBackColor = true;
      this.btnEditarPorcentajeIVA21.Click += new System.EventHandler(this.btnEditarPorcentajeIVA21_Click);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(28, 32);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(91, 15);
      this.label4.TabIndex = 13;
      this.label4.Text = "Porcentaje IVA";
      // 
      // txtPorcentajeIVA21
      // 
      this.txtPorcentajeIVA21.IsDecimalNumeric = true;
      this.txtPorcentajeIVA21.LastControlForm = false;
      this.txtPorcentajeIVA21.Location = new System.Drawing.Point(124, 28);
      this.txtPorcentajeIVA21.Name = "txtPorcentajeIVA21";
      this.txtPorcentajeIVA21.Size = new System.Drawing.Size(48, 23);
      this.txtPorcentajeIVA21.TabIndex = 14;
      this.txtPorcentajeIVA21.ReadOnly = true;
      // 
      // gbxMontoMinimo
      // 
      this.gbxMontoMinimo.Controls.Add(this.btnEditarMontoMinimo);
      this.gbxMontoMinimo.Controls.Add(this.label1);
      this.gbxMontoMinimo.Controls.Add(this.txtMontoMinimo);
      this.gbxMontoMinimo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbxMontoMinimo.Location = new System.Drawing.Point(24, 272);
      this.gbxMontoMinimo.Name = "gbxMontoMinimo";
      this.gbxMontoMinimo.Size = new System.Drawing.Size(384, 64);
      this.gbxMontoMinimo.TabIndex = 20;
      this.gbxMontoMinimo.TabStop = false;
      this.gbxMontoMinimo.Text = "Monto Minimo";
      // 
      // btnEditarMontoMinimo
      // 
      this.btnEditarMontoMinimo.Image = global::DeltaGestion.Properties.Resources.editar16x16;
      this.btnEditarMontoMinimo.Location = new System.Drawing.Point(176, 24);
      this.btnEditarMontoMinimo.Margin = new System.Windows.Forms.Padding(0);
      this.btnEditarMontoMinimo.Name = "btnEditarMontoMinimo";
      this.btnEditarMontoMinimo.Size = new System.Drawing.Size(32, 32);
      this.btnEditarMontoMinimo.TabIndex = 15;
      this.btnEditarMontoMinimo.UseVisualStyleBackColor = true;
      this.btnEditarMontoMinimo.Click += new System.EventHandler(this.btnEditarMontoMinimo_Click);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(28, 32);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(89, 15);
      this.label1.TabIndex = 13;
      this.label1.Text = "Monto Minimo:";
      // 
      // txtMontoMinimo
      // 
      this.txtMontoMinimo.IsDecimalNumeric = true;
      this.txtMontoMinimo.LastControlForm = false;
      this.txtMontoMinimo.Location = new System.Drawing.Point(124, 28);
      this.txtMontoMinimo.Name = "txtMontoMinimo";
      this.txtMontoMinimo.Size = new System.Drawing.Size(48, 23);
      this.txtMontoMinimo.TabIndex = 14;
      this.txtMontoMinimo.ReadOnly = true;
      // 
      // gbxPercepIVA105
      // 
      this.gbxPercepIVA105.Controls.Add(this.btnEditarPorcentajeIVA105);
      this.gbxPercepIVA105.Controls.Add(this.label3);
      this.gbxPercepIVA105.Controls.Add(this.txtPorcentajeIVA105);
      this.gbxPercepIVA105.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbxPercepIVA105.Location = new System.Drawing.Point(24, 168);
      this.gbxPercepIVA105.Name = "gbxPercepIVA105";
      this.gbxPercepIVA105.Size = new System.Drawing.Size(384, 64);
      this.gbxPercepIVA105.TabIndex = 21;
      this.gbxPercepIVA105.TabStop = false;
      this.gbxPercepIVA105.Text = "Percepción Pequeños Contribuyentes";
      // 
      // btnEditarPorcentajeIVA105
      // 
      this.btnEditarPorcentajeIVA105.Image = global::DeltaGestion.Properties.Resources.editar16x16;
      this.btnEditarPorcentajeIVA105.Location = new System.Drawing.Point(176, 24);
      this.btnEditarPorcentajeIVA105.Margin = new System.Windows.Forms.Padding(0);
      this.btnEditarPorcentajeIVA105.Name = "btnEditarPorcentajeIVA105";
      this.btnEditarPorcentajeIVA105.Size = new System.Drawing.Size(32, 32);
      this.btnEditarPorcentajeIVA105.TabIndex = 15;
      this.btnEditarPorcentajeIVA105.UseVisualStyleBackColor = true;
      this.btnEditarPorcentajeIVA105.Click += new System.EventHandler(this.btnEditarPorcentajeIVA105_Click);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(28, 32);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(91, 15);
      this.label3.TabIndex = 13;
      this.label3.Text = "Porcentaje IVA";
      // 
      // txtPorcentajeIVA105
      // 
      this.txtPorcentajeIVA105.IsDecimalNumeric = true;
      this.txtPorcentajeIVA105.LastControlForm = false;
      this.txtPorcentajeIVA105.Location = new System.Drawing.Point(124, 28);
      this.txtPorcentajeIVA105.Name = "txtPorcentajeIVA105";
      this.txtPorcentajeIVA105.Size = new System.Drawing.Size(48, 23);
      this.txtPorcentajeIVA105.TabIndex = 14;
      this.txtPorcentajeIVA105.ReadOnly = true;
      // 
      // gbxPercibeIVA
      // 
      this.gbxPercibeIVA.Controls.Add(this.chkPercibeIVA);
      this.gbxPercibeIVA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbxPercibeIVA.Location = new System.Drawing.Point(24, 17);
      this.gbxPercibeIVA.Name = "gbxPercibeIVA";
      this.gbxPercibeIVA.Size = new System.Drawing.Size(384, 60);
      this.gbxPercibeIVA.TabIndex = 22;
      this.gbxPercibeIVA.TabStop = false;
      // 
      // frmPercepcionIVA
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(434, 363);
      this.Controls.Add(this.gbxPercibeIVA);
      this.Controls.Add(this.gbxPercepIVA105);
      this.Controls.Add(this.gbxMontoMinimo);
      this.Controls.Add(this.gbxPercepIVA21);
      this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmPercepcionIVA";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Percepcion IVA";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPercepcionIVA_FormClosing);
      this.Shown += new System.EventHandler(this.frmPercepcionIVA_Shown);
      this.gbxPercepIVA21.ResumeLayout(false);
      this.gbxPercepIVA21.PerformLayout();
      this.gbxMontoMinimo.ResumeLayout(false);
      this.gbxMontoMinimo.PerformLayout();
      this.gbxPercepIVA105.ResumeLayout(false);
      this.gbxPercepIVA105.PerformLayout();
      this.gbxPercibeIVA.ResumeLayout(false);
      this.gbxPercibeIVA.PerformLayout();
      this.ResumeLayout(false);

    }
  }
}
