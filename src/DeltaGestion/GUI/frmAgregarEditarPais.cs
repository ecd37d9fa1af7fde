/*
 * A dialog to add a new article brand or edit an existing one, with a name and an exchange factor.
 * The field marca_editada decides the mode, and the Shown handler fills the boxes from it when
 * editing. The Save button or Enter in the factor box runs guardarMarca. guardarMarca checks that
 * a name was typed, rejects a name another brand already has, and saves through
 * MarcasArticuloNegocio before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI {
    public class frmAgregarEditarPais : FormEx {
        /// <summary>
        /// Null means add mode. When set, this same object gets the new name and factor and is
        /// passed to the save call.
        /// </summary>
        private MarcaArticulo marca_editada;
        private IContainer components;
        private Button btnGuardar;
        private GroupBox gbxNombreMarca;
        private TextBoxEx txtNombreMarca;
        private Button btnCancelar;
        private GroupBox groupBox2;
        private TextBoxEx txtFactorCambio;
        private Label lblPesos;
        private Label label1;

        public frmAgregarEditarPais() {
            InitializeComponent();

            if (!Configuracion.UsaColoresDefecto) {
                this.BackColor = btnGuardar.BackColor = this.btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            this.txtNombreMarca.GotFocus += this.txt_GotFocus;
        }

        public frmAgregarEditarPais(MarcaArticulo marca)
            : this() {
            marca_editada = marca;
            Text = Cadenas.EditarMarcaArticulo;
            btnGuardar.Text = Cadenas.Guardar;
        }

        private void txt_GotFocus(object sender, EventArgs e) {
            TextBoxEx tb = (TextBoxEx)sender;
            // Select-all on focus happens only for boxes whose MaxLength is above the configured
            // default length.
            if (tb.MaxLength > Configuracion.LongitudPorDefectoEnTextbox) {
                tb.SelectAll();
            }
        }

        private void frmAgregarEditarPais_Shown(object sender, EventArgs e) {
            if (marca_editada != null) {
                txtNombreMarca.Text = marca_editada.Nombre;
                txtNombreMarca.SelectAll();

                // A zero factor shows an empty box, not a zero. Other values are rounded with the
                // sum of the integer-digit and cents-digit settings.
                if (marca_editada.Factor_cambio != decimal.Zero) {
                    txtFactorCambio.Text = Utils.redondear(marca_editada.Factor_cambio, Configuracion.CantidadDigitosEnteros + Configuracion.CantidadDigitosEnCentavosPredeterminados).ToString();
                } else {
                    txtFactorCambio.Text = String.Empty;
                }
            }

            // Focus goes to the name box in both modes.
            txtNombreMarca.Focus();
        }

        private void btnGuardarMarca_Click(object sender, EventArgs e) {
            guardarMarca();
        }

        private void btnCancelar_Click(object sender, EventArgs e) {
            Cancelar();
        }

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == (char)13) {
                e.Handled = true;
                guardarMarca();
            }
        }

        private void guardarMarca() {
            if (String.IsNullOrEmpty(txtNombreMarca.Text)) {
                DialogResult d = MessageBox.Show(Cadenas.DebeIngresarlaMarca, Cadenas.AtencionEnMayusculas, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNombreMarca.Focus();
                return;
            }

            // The duplicate lookup runs for every new brand, and for an edit only when the name
            // changed. An unchanged name would otherwise find the brand itself.
            if (marca_editada != null && marca_editada.Nombre != txtNombreMarca.Text || marca_editada == null) {
                MarcaArticulo mca = MarcasArticuloNegocio.CargarMarcaArticulo(new MarcaArticulo { Nombre = txtNombreMarca.Text }, MarcasArticuloNegocio.Cargar.NO);
                // A positive Id means a brand with this name was found, so saving stops and focus
                // returns to the name box.
                if (mca.Id > 0) {
                    DialogResult d = MessageBox.Show(Cadenas.LaMarcaYaExiste, Cadenas.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtNombreMarca.Focus();
                    return;
                }
            }

            decimal factor_cambio;
            // An empty or unparseable factor leaves factor_cambio at zero, so the brand is saved
            // with a zero factor.
            decimal.TryParse(txtFactorCambio.Text, out factor_cambio);

            if (marca_editada != null) {
                marca_editada.Nombre = txtNombreMarca.Text;
                marca_editada.Factor_cambio = factor_cambio;
                int resultado = MarcasArticuloNegocio.GuardarMarcaArticulo(marca_editada);
                DialogResult m = MessageBox.Show(Cadenas.SeHaActulizadoLaMarca, Cadenas.Atencion, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            } else {
                int resultado = MarcasArticuloNegocio.GuardarMarcaArticulo(new MarcaArticulo { Nombre = txtNombreMarca.Text, Factor_cambio = factor_cambio });
                // A positive result counts as success and closes the dialog. Otherwise a warning
                // is shown and the form stays open for another try.
                if (resultado > 0) {
                    DialogResult m = MessageBox.Show(Cadenas.SeHaAgregadoLaMarca, Cadenas.Atencion, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                    return;
                }

                DialogResult d = MessageBox.Show(Cadenas.ErrorAgregarMarca, Cadenas.Atencion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Cancelar() {
            Close();
        }

        private void txtFactorCambio_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter in the factor box saves directly, so the user need not tab to the button.
            if (e.KeyChar == (char)13) {
                guardarMarca();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The factor box accepts decimal input, and CancelButton lets Esc trigger btnCancelar,
        /// which closes the form.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAgregarEditarPais));
            this.btnGuardar = new Button();
            this.gbxNombreMarca = new GroupBox();
            this.txtNombreMarca = new TextBoxEx();
            this.btnCancelar = new Button();
            this.groupBox2 = new GroupBox();
            this.lblPesos = new Label();
            this.txtFactorCambio = new TextBoxEx();
            this.label1 = new Label();
            this.gbxNombreMarca.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            //
            // btnGuardar
            //
            this.btnGuardar.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = SystemColors.ControlText;
            this.btnGuardar.Image = DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnGuardar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnGuardar.Location = new Point(12, 138);
            this.btnGuardar.Margin = new Padding(4);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Padding = new Padding(4, 0, 4, 0);
            this.btnGuardar.Size = new Size(120, 42);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.TextAlign = ContentAlignment.MiddleRight;
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new EventHandler(this.btnGuardarMarca_Click);
            //
            // gbxNombreMarca
            //
            this.gbxNombreMarca.Controls.Add(this.txtNombreMarca);
            this.gbxNombreMarca.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbxNombreMarca.ForeColor = SystemColors.ControlText;
            this.gbxNombreMarca.Location = new Point(12, 12);
            this.gbxNombreMarca.Name = "gbxNombreMarca";
            this.gbxNombreMarca.Size = new Size(350, 55);
            this.gbxNombreMarca.TabIndex = 0;
            this.gbxNombreMarca.TabStop = false;
            this.gbxNombreMarca.Text = "Nombre";
            //
            // txtNombreMarca
            //
            this.txtNombreMarca.Location = new Point(6, 22);
            this.txtNombreMarca.Name = "txtNombreMarca";
            this.txtNombreMarca.Size = new Size(338, 22);
            this.txtNombreMarca.TabIndex = 0;
            //
            // btnCancelar
            //
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = SystemColors.ControlText;
            this.btnCancelar.Image = DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new Point(242, 138);
            this.btnCancelar.Margin = new Padding(4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Padding = new Padding(4, 0, 4, 0);
            this.btnCancelar.Size = new Size(120, 42);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextAlign = ContentAlignment.MiddleRight;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.lblPesos);
            this.groupBox2.Controls.Add(this.txtFactorCambio);
            this.groupBox2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.groupBox2.Location = new Point(12, 73);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(350, 55);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Factor de cambio";
            //
            // lblPesos
            //
            this.lblPesos.AutoSize = true;
            this.lblPesos.Location = new Point(186, 25);
            this.lblPesos.Name = "lblPesos";
            this.lblPesos.Size = new Size(15, 16);
            this.lblPesos.TabIndex = 1;
            this.lblPesos.Text = "$";
            //
            // txtFactorCambio
            //
            this.txtFactorCambio.IsDecimalNumeric = true;
            this.txtFactorCambio.LastControlForm = true;
            this.txtFactorCambio.Location = new Point(60, 22);
            this.txtFactorCambio.Name = "txtFactorCambio";
            this.txtFactorCambio.Size = new Size(120, 22);
            this.txtFactorCambio.TabIndex = 0;
            this.txtFactorCambio.Tag = "Factor de cambio";
            this.txtFactorCambio.KeyPress += new KeyPressEventHandler(this.txtFactorCambio_KeyPress);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.label1.Location = new Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(48, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Factor:";
            //
            // frmAgregarEditarPais
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(374, 192);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.gbxNombreMarca);
            this.Controls.Add(this.btnGuardar);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new Padding(0, 0, 0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAgregarEditarPais";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Agregar país";
            this.Shown += new EventHandler(this.frmAgregarEditarPais_Shown);
            this.gbxNombreMarca.ResumeLayout(false);
            this.gbxNombreMarca.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
