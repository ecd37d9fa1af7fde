/*
 * A WinForms dialog for adding or editing a phone entry made of a type chosen from a combo box, a
 * number and a contact name. The parameterless constructor builds the controls, applies the
 * configured colours and loads the phone types. The other constructor then copies an existing
 * EntidadTelefono into those fields. Saving, from the button or Enter in the contact box, writes
 * the fields back into the held entity and closes the form, while Escape closes it without
 * writing.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public class frmAgregarEditarTelefono : FormEx
    {
        // Atributos
        private EntidadTelefono telefono = null;

        // Constructor
        public frmAgregarEditarTelefono()
        {
            InitializeComponent();

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnGuardar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            cmbTipoTelefono.ConfigurarListado(TablasGeneralesNegocio.ObtenerTiposTelefono());
            cmbTipoTelefono.ValueMember = "ID";
            cmbTipoTelefono.DisplayMember = "Descripcion";
            // Preselects the fourth loaded type, but only when at least four exist.
            if (cmbTipoTelefono.Items.Count > 3)
            {
                cmbTipoTelefono.SelectedIndex = 3;
            }
        }

        /// <summary>
        /// Chaining to this() fills the combo first, so the incoming Tipo.Id can be matched against
        /// loaded items; a null argument leaves a blank form.
        /// </summary>
        public frmAgregarEditarTelefono(EntidadTelefono telefono) : this()
        {
            if (telefono != null)
            {
                // Holding the caller's own object lets GuardarTelefono write straight into it.
                this.telefono = telefono;
                if (telefono.Tipo != null)
                    cmbTipoTelefono.SelectedValue = telefono.Tipo.Id;
                txtContacto.Text = telefono.Contacto;
                txtNumero.Text = telefono.Numero;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Catching Escape here closes the form whichever control has focus; returning true
            // stops further handling.
            if (keyData == Keys.Escape)
            {
                this.SoloCerrar();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Closes the dialog; the phone passed in keeps whatever GuardarTelefono wrote into it.
        /// </summary>
        private void SoloCerrar()
        {
            Close();
        }

        private void frmAgregarEditarTelefono_Shown(object sender, EventArgs e)
        {

        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            GuardarTelefono();
        }

        private void txtContacto_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Handled stops the Enter keystroke from being processed further once the save runs.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                GuardarTelefono();
            }
        }

        private void GuardarTelefono()
        {
            // Only reached when no phone was passed in.
            if (telefono == null)
                telefono = new EntidadTelefono();

            // With nothing selected the existing Tipo is kept; the cast expects the loaded items
            // to be TipoTelefono.
            if (cmbTipoTelefono.SelectedItem != null)
                telefono.Tipo = (TipoTelefono)cmbTipoTelefono.SelectedItem;
            telefono.Contacto = txtContacto.Text;
            telefono.Numero = txtNumero.Text;

            this.SoloCerrar();
        }

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmAgregarEditarTelefono));
            this.gbxTipoTelefono = new global::System.Windows.Forms.GroupBox();
            this.cmbTipoTelefono = new DeltaGestion.ComboBoxEx();
            this.groupBox1 = new global::System.Windows.Forms.GroupBox();
            this.txtNumero = new DeltaGestion.TextBoxEx();
            this.groupBox2 = new global::System.Windows.Forms.GroupBox();
            this.txtContacto = new DeltaGestion.TextBoxEx();
            this.btnGuardar = new global::System.Windows.Forms.Button();
            this.gbxTipoTelefono.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxTipoTelefono
            // 
            this.gbxTipoTelefono.Controls.Add(this.cmbTipoTelefono);
            this.gbxTipoTelefono.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 14.25f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
            this.gbxTipoTelefono.Location = new global::System.Drawing.Point(3, 4);
            this.gbxTipoTelefono.Name = "gbxTipoTelefono";
            this.gbxTipoTelefono.Size = new global::System.Drawing.Size(305, 52);
            this.gbxTipoTelefono.TabIndex = 0;
            this.gbxTipoTelefono.TabStop = false;
            this.gbxTipoTelefono.Text = "Tipo";
            // 
            // cmbTipoTelefono
            // 
            this.cmbTipoTelefono.CancelKeys = false;
            this.cmbTipoTelefono.FormattingEnabled = true;
            this.cmbTipoTelefono.Location = new global::System.Drawing.Point(6, 17);
            this.cmbTipoTelefono.Name = "cmbTipoTelefono";
            this.cmbTipoTelefono.Size = new global::System.Drawing.Size(291, 29);
            this.cmbTipoTelefono.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtNumero);
            this.groupBox1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 14.25f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
            this.groupBox1.Location = new global::System.Drawing.Point(3, 59);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new global::System.Drawing.Size(305, 55);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Número";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new global::System.Drawing.Point(6, 20);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new global::System.Drawing.Size(291, 29);
            this.txtNumero.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtContacto);
            this.groupBox2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 14.25f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
            this.groupBox2.Location = new global::System.Drawing.Point(3, 120);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new global::System.Drawing.Size(305, 55);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Contacto";
            // 
            // txtContacto
            // 
            this.txtContacto.LastControlForm = false;
            this.txtContacto.Location = new global::System.Drawing.Point(6, 20);
            this.txtContacto.Name = "txtContacto";
            this.txtContacto.Size = new global::System.Drawing.Size(291, 29);
            this.txtContacto.TabIndex = 0;
            this.txtContacto.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.txtContacto_KeyPress);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 14.25f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
            this.btnGuardar.Image = global::DeltaGestion.Properties.Resources.check_ok16x16;
            this.btnGuardar.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGuardar.Location = new global::System.Drawing.Point(3, 180);
            this.btnGuardar.Margin = new global::System.Windows.Forms.Padding(3);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new global::System.Drawing.Size(305, 41);
            this.btnGuardar.TabIndex = 3;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new global::System.EventHandler(this.btnGuardar_Click);
            // 
            // frmAgregarEditarTelefono
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(7.0f, 15.0f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(311, 228);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbxTipoTelefono);
            this.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 14.25f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAgregarEditarTelefono";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Agregar teléfono";
            this.Shown += new global::System.EventHandler(this.frmAgregarEditarTelefono_Shown);
            this.gbxTipoTelefono.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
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

        private global::System.Windows.Forms.GroupBox gbxTipoTelefono;
        private global::System.Windows.Forms.GroupBox groupBox1;
        private TextBoxEx txtNumero;
        private global::System.Windows.Forms.GroupBox groupBox2;
        private TextBoxEx txtContacto;
        private global::System.Windows.Forms.Button btnGuardar;
        private global::System.ComponentModel.IContainer components;
        private ComboBoxEx cmbTipoTelefono;
    }
}
