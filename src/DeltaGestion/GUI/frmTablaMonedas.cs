using System;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using DeltaGestion.GUI;

namespace DeltaGestion.GUI
{

    public class frmTablaMonedas : FormEx
    {
        private static frmTablaMonedas _instance;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbxFactorCambio;
        private System.Windows.Forms.Button btnEditarFactor;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtFactor;
        private System.Windows.Forms.GroupBox gbxMoneda;
        private ComboBoxEx cmbMoneda;
        private CheckBoxEx chkAutoactualizar;

        public frmTablaMonedas()
        {
            InitializeComponent();
        }
        public static frmTablaMonedas GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmTablaMonedas();
            }
            return _instance;
        }

        private void frmTablaMonedas_Shown(object sender, EventArgs e)
        {
            CargarMonedas();
            if (cmbMoneda.SelectedValue != null)
            {
                // Only a selected id above 2 is moved to the third item; ids 1 and 2 keep the
                // initial selection. LeerDatosMoneda is called explicitly so the factor and
                // checkbox match the forced selection.
                if (Convert.ToInt64(cmbMoneda.SelectedValue) > 2)
                {
                    cmbMoneda.SelectedItem = cmbMoneda.Items[2];
                    LeerDatosMoneda();
                }
            }
        }

        private void CargarMonedas()
        {
            cmbMoneda.DataSource = DatosGenerales.monedas;
            cmbMoneda.DisplayMember = "Codigo";
            cmbMoneda.ValueMember = "Id";
        }

        private void LeerDatosMoneda()
        {
            DeltaGestion.Objetos.Moneda m = (DeltaGestion.Objetos.Moneda)cmbMoneda.SelectedItem;
            txtFactor.Text = m.Factor.ToString(Configuracion.FormatoNumericoSistema);
            chkAutoactualizar.Text = "Actualizar la cotización de '" + m.Nombre + "' automáticamente desde internet.";
            chkAutoactualizar.Checked = m.Autoactualizar;
        }
        
        private void frmTablaMonedas_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the singleton makes GetInstance build a fresh form after this one closes,
            // instead of returning a disposed instance.
            _instance = null;
        }

        private void cmbMoneda_SelectedIndexChanged(object sender, EventArgs e)
        {
            LeerDatosMoneda();
        }

        private void btnEditarFactor_Click(object sender, EventArgs e)
        {
            EditarMoneda();
        }

        private void EditarMoneda()
        {
            // ReadOnly acts as the mode flag. When read-only, the button enters edit mode;
            // otherwise it saves and returns to view mode. The button image swaps between the edit
            // and save icons to match.
            if (txtFactor.ReadOnly)
            {
                // Id 1 is the local currency, whose factor cannot be changed.
                if (((Moneda)cmbMoneda.SelectedItem).Id == 1)
                {
                    DialogResult res = MessageBox.Show(this, "La moneda local no puede ser modificada.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    btnEditarFactor.Image = Properties.Resources.guardar16x16;
                    txtFactor.ReadOnly = false;
                    cmbMoneda.Enabled = false;
                    chkAutoactualizar.Enabled = true;
                    // With auto-update on, the factor comes from the service, so the text box
                    // stays disabled and focus goes to the checkbox.
                    if (chkAutoactualizar.Checked)
                    {
                        txtFactor.Enabled = false;
                        chkAutoactualizar.Focus();
                    }
                    else
                    {
                        txtFactor.Enabled = true;
                        txtFactor.Focus();
                        txtFactor.SelectAll();
                    }
                }
            }
            else
            {
                frmPrincipalBase.PermitirFoco(this, false);
                Cursor.Current = Cursors.WaitCursor;

                decimal f = 0;
                // The parse result is ignored, so text that does not parse saves a factor of 0
                // when auto-update is off.
                decimal.TryParse(txtFactor.Text, out f);

                Moneda moneda = (Moneda)cmbMoneda.SelectedItem;

                // The typed factor and the auto-update flag are set on the bound Moneda object
                // before saving, so the combo's list reflects them even if the online fetch below
                // finds no match.
                moneda.Factor = f;
                moneda.Autoactualizar = chkAutoactualizar.Checked;

                if (chkAutoactualizar.Checked)
                {
                    //Esto se encarga de guardar el valor.
                    ActualizarFactorMonedaDesdeInternet();
                }
                else
                {
                    TablasGeneralesNegocio.ActualizarMoneda(moneda);
                }
                // Id 2 is the currency shown in the main window's dollar status. It is refreshed
                // from moneda.Factor, which at this point holds either the typed value or the
                // fetched one.
                if (moneda.Id == 2)
                {
                    DatosGenerales.mainPrincipal.ActualizarEstado(DeltaGestion.GUI.frmMain.EstadoServicio_Nombre.EstadoDolar, DeltaGestion.GUI.frmMain.EstadoServicio_Estado.Ok, moneda.Factor.ToString(Configuracion.FormatoNumericoSistema));
                }
                btnEditarFactor.Image = Properties.Resources.editar16x16;
                cmbMoneda.Enabled = true;
                chkAutoactualizar.Enabled = false;
                txtFactor.ReadOnly = true;
                frmPrincipalBase.PermitirFoco(this, true);
            }

        }

        private void ActualizarFactorMonedaDesdeInternet()
        {
            if (chkAutoactualizar.Checked)
            {
                if (cmbMoneda.SelectedItem != null)
                {
                    Moneda moneda = (Moneda)cmbMoneda.SelectedItem;
                    System.Collections.Generic.List<PribeTiaAPIv1.APIMoneda> ls = new System.Collections.Generic.List<PribeTiaAPIv1.APIMoneda>();
                    txtFactor.Enabled = false;
                    btnEditarFactor.Enabled = false;
                    chkAutoactualizar.Enabled = false;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        // A failure of the service is shown and leaves ls empty. The loop then
                        // matches nothing, and the currency is saved below with the factor it holds.
                        ls = PribeTiaAPIv1.ObtenerMonedas();
                    }
                    catch (Exception ex)
                    {
                        Utils.MensajeError("No se pudo obtener la cotización desde internet.", ex);
                    }

                    txtFactor.Enabled = true;
                    btnEditarFactor.Enabled = true;
                    chkAutoactualizar.Enabled = true;
                    Cursor.Current = Cursors.WaitCursor;

                    foreach (PribeTiaAPIv1.APIMoneda m in ls)
                    {
                        // m.Moneda is compared against the local currency Codigo, and the Venta
                        // quote becomes the factor.
                        if (moneda.Codigo == m.Moneda)
                        {
                            moneda.Factor = m.Venta;
                            txtFactor.Text = moneda.Factor.ToString(Configuracion.FormatoNumericoSistema);
                        }
                    }
                    TablasGeneralesNegocio.ActualizarMoneda(moneda);
                }
            }
        }

        private void chkAutoactualizar_CheckedChanged(object sender, EventArgs e)
        {
            // Only in edit mode does toggling the checkbox enable or disable manual entry.
            if (!txtFactor.ReadOnly)
            {
                txtFactor.Enabled = chkAutoactualizar.Checked == false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTablaMonedas));
            this.gbxFactorCambio = new System.Windows.Forms.GroupBox();
            this.chkAutoactualizar = new CheckBoxEx();
            this.btnEditarFactor = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtFactor = new TextBoxEx();
            this.gbxMoneda = new System.Windows.Forms.GroupBox();
            this.cmbMoneda = new ComboBoxEx();
            this.gbxFactorCambio.SuspendLayout();
            this.gbxMoneda.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxFactorCambio
            // 
            this.gbxFactorCambio.Controls.Add(this.chkAutoactualizar);
            this.gbxFactorCambio.Controls.Add(this.btnEditarFactor);
            this.gbxFactorCambio.Controls.Add(this.label5);
            this.gbxFactorCambio.Controls.Add(this.txtFactor);
            this.gbxFactorCambio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxFactorCambio.Location = new System.Drawing.Point(12, 71);
            this.gbxFactorCambio.Name = "gbxFactorCambio";
            this.gbxFactorCambio.Size = new System.Drawing.Size(360, 90);
            this.gbxFactorCambio.TabIndex = 1;
            this.gbxFactorCambio.TabStop = false;
            this.gbxFactorCambio.Text = "Factor de cambio";
            // 
            // chkAutoactualizar
            // 
            this.chkAutoactualizar.Enabled = false;
            this.chkAutoactualizar.Location = new System.Drawing.Point(9, 56);
            this.chkAutoactualizar.Margin = new System.Windows.Forms.Padding(2);
            this.chkAutoactualizar.Name = "chkAutoactualizar";
            this.chkAutoactualizar.Size = new System.Drawing.Size(345, 17);
            this.chkAutoactualizar.TabIndex = 2;
            this.chkAutoactualizar.Text = "Actualizar automáticamente desde internet.";
            this.chkAutoactualizar.UseVisualStyleBackColor = true;
            this.chkAutoactualizar.CheckedChanged += new System.EventHandler(this.chkAutoactualizar_CheckedChanged);
            // 
            // btnEditarFactor
            // 
            this.btnEditarFactor.Image = global::DeltaGestion.Properties.Resources.editar16x16;
            this.btnEditarFactor.Location = new System.Drawing.Point(160, 24);
            this.btnEditarFactor.Margin = new System.Windows.Forms.Padding(2);
            this.btnEditarFactor.Name = "btnEditarFactor";
            this.btnEditarFactor.Size = new System.Drawing.Size(26, 23);
            this.btnEditarFactor.TabIndex = 1;
            this.btnEditarFactor.UseVisualStyleBackColor = true;
            this.btnEditarFactor.Click += new System.EventHandler(this.btnEditarFactor_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Factor:";
            // 
            // txtFactor
            // 
            this.txtFactor.IsDecimalNumeric = true;
            this.txtFactor.LastControlForm = false;
            this.txtFactor.Location = new System.Drawing.Point(52, 26);
            this.txtFactor.Name = "txtFactor";
            this.txtFactor.ReadOnly = true;
            this.txtFactor.Size = new System.Drawing.Size(100, 20);
            this.txtFactor.TabIndex = 0;
            // 
            // gbxMoneda
            // 
            this.gbxMoneda.Controls.Add(this.cmbMoneda);
            this.gbxMoneda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxMoneda.Location = new System.Drawing.Point(12, 12);
            this.gbxMoneda.Name = "gbxMoneda";
            this.gbxMoneda.Size = new System.Drawing.Size(360, 53);
            this.gbxMoneda.TabIndex = 0;
            this.gbxMoneda.TabStop = false;
            this.gbxMoneda.Text = "Moneda";
            // 
            // cmbMoneda
            // 
            this.cmbMoneda.CancelKeys = false;
            this.cmbMoneda.FormattingEnabled = true;
            this.cmbMoneda.Location = new System.Drawing.Point(9, 19);
            this.cmbMoneda.Name = "cmbMoneda";
            this.cmbMoneda.Size = new System.Drawing.Size(345, 21);
            this.cmbMoneda.TabIndex = 0;
            this.cmbMoneda.SelectedIndexChanged += new System.EventHandler(this.cmbMoneda_SelectedIndexChanged);
            // 
            // frmTablaMonedas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 173);
            this.Controls.Add(this.gbxFactorCambio);
            this.Controls.Add(this.gbxMoneda);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTablaMonedas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tabla de monedas";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTablaMonedas_FormClosing);
            this.Shown += new System.EventHandler(this.frmTablaMonedas_Shown);
            this.gbxFactorCambio.ResumeLayout(false);
            this.gbxFactorCambio.PerformLayout();
            this.gbxMoneda.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        // Locks the form's input while the factor is being saved, and frees it afterwards.
        private static class frmPrincipalBase
        {
            public static void PermitirFoco(Form formulario, bool permitir) { formulario.Enabled = permitir; }
        }
    }
}
