/*
 * A dialog where the user sets a document surcharge as either a percentage or a fixed amount. It
 * reports changes through the RecargoCambiado event and returns no result. The constructor loads
 * the initial type and both values into the radio buttons and inputs. The radio, value and key
 * handlers each update the shared tipoRecargo, valor_porcentual or valor_valor fields, then raise
 * the event with all three. Enter or F12 inside an input switches to that input's mode, and Ctrl+N
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI {
    public class frmRecargoDocumento : FormEx {
        /// <summary>
        /// Porcentaje and Pesos share the underlying values of porcentual and valor, so code that
        /// compares or switches on the type treats each pair as the same member.
        /// </summary>
        public enum TipoRecargo { porcentual, valor, /* names the order entry screen uses */ Porcentaje = porcentual, Pesos = valor }
        #region Atributos

        /// <summary>
        /// Both amounts are kept at once and always sent together, whichever mode is active, so a
        /// handler must check tipoRecargo to know which one applies.
        /// </summary>
        private decimal valor_porcentual = 0m;
        private decimal valor_valor = 0m;

        public TipoRecargo tipoRecargo = TipoRecargo.porcentual;


        /// <summary>
        /// recalcularTotal defaults to true; dispararRecargoCambiado never passes it, so
        /// subscribers always receive true from this form.
        /// </summary>
        public delegate void RecargoCambiadoEventHandler(TipoRecargo tipoRecargo, decimal valor_porcentual, decimal valor_fijo, bool recalcularTotal = true);
        public event RecargoCambiadoEventHandler RecargoCambiado;
        #endregion
        #region Contructores

        public frmRecargoDocumento(TipoRecargo tipoRecargo = TipoRecargo.porcentual, decimal recargo_porcentual = 0, decimal recargo_fijo = 0, bool recalcularTotal = true) {
            InitializeComponent();

            this.tipoRecargo = tipoRecargo;
            this.valor_porcentual = recargo_porcentual;
            this.valor_valor = recargo_fijo;
            

            // Setting Checked fires rdbTipoDescuentoCheckedChanged, which sets tipoRecargo from
            // the radios and enables the matching group; no handler can be subscribed yet, so no
            // event is raised here.
            rdbPorcentual.Checked = tipoRecargo != TipoRecargo.valor;
            rdbValor.Checked = tipoRecargo != TipoRecargo.porcentual;

            switch (tipoRecargo) {
                case TipoRecargo.porcentual:
                    rdbPorcentual.Checked = true;
                    rdbValor.Checked = false;
                    break;
                case TipoRecargo.valor:
                    rdbValor.Checked = true;
                    rdbPorcentual.Checked = false;
                    break;
                    
            }

            // Assigning Value fires Porcentaje_ValueChanged, which stores the same percentage back
            // into valor_porcentual.
            this.numPorcentaje.Value = recargo_porcentual;
            this.txtValor.Text = Convertidor.decimalToStringMonedaSinSimbolo(ref recargo_fijo);
        }
        #endregion

        #region Metodos evento
        /// <summary>
        /// Wired to both radios, so one switch of mode can run it more than once; each run reads
        /// only rdbPorcentual.Checked, so repeated runs end in the same state.
        /// </summary>
        private void rdbTipoDescuentoCheckedChanged(object sender, EventArgs e) {
            if (rdbPorcentual.Checked) {
                gbxPorcentual.Enabled = true;
                gbxValor.Enabled = false;

                // Focusing and selecting at the text length puts the caret at the end; if the box
                // was not already focused, ActiveControl is cleared so that changing mode does not
                // leave focus in the box.
                bool tieneFoco = numPorcentaje.Focused;
                numPorcentaje.Focus();
                numPorcentaje.Select(Convert.ToInt32(numPorcentaje.Text.Length), 0);
                if (!tieneFoco)
                    this.ActiveControl = null;
                tipoRecargo = TipoRecargo.porcentual;
            } else {
                gbxValor.Enabled = true;
                gbxPorcentual.Enabled = false;

                bool tieneFoco = txtValor.Focused;
                txtValor.Focus();
                txtValor.Select(Convert.ToInt32(txtValor.Text.Length), 0);
                if (!tieneFoco)
                    this.ActiveControl = null;
                tipoRecargo = TipoRecargo.valor;
            }
            dispararRecargoCambiado();
        }
        /// <summary>
        /// Enter or F12 in an input selects that input's mode and returns true, so the key stops
        /// here; elsewhere it goes on to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            switch(keyData) {
                case Keys.Control | Keys.N:
                    this.Close();
                    return true;

                case Keys.F12:
                case Keys.Enter:

                    if(numPorcentaje.Focused || txtValor.Focused) {
                        if(numPorcentaje.Focused) {
                            rdbPorcentual.Checked = true;
                            rdbValor.Checked = false;
                        }else if(txtValor.Focused) {
                            rdbValor.Checked = true;
                            rdbPorcentual.Checked = false;
                        }

                        return true;
                    }

                    return base.ProcessCmdKey(ref msg, keyData);
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        /// <summary>
        /// Shared by numPorcentaje.ValueChanged and txtValor.ValueChange; the sender's type decides
        /// which of the two amounts is updated.
        /// </summary>
        private void Porcentaje_ValueChanged(object sender, EventArgs e) {
            if((sender as NumericUpDownEx) != null) {
                this.valor_porcentual = Convert.ToDecimal(((NumericUpDownEx)sender).Value);
            }else if((sender as TextBoxEx) != null) {
                Convertidor.stringMonedaToDecimal(((TextBoxEx)sender).Text, out valor_valor);
                
            }
            dispararRecargoCambiado();
        }
        /// <summary>
        /// Parses the typed text on each key release, so the event sees the percentage before
        /// ValueChanged does; a parsed 0 is skipped, so a zero reaches subscribers only through
        /// ValueChanged.
        /// </summary>
        private void numPorcentaje_KeyUp(object sender, KeyEventArgs e) {
            decimal p = 0;

            Convertidor.stringMonedaToDecimal(numPorcentaje.Text, out p);
            if (p != 0) {
                valor_porcentual = p;
                dispararRecargoCambiado();
            }


        }

        /// <summary>
        /// With no subscriber, nothing is raised and the change is only stored in the fields.
        /// </summary>
        private void dispararRecargoCambiado() {
            if(RecargoCambiado != null) {
                RecargoCambiado(tipoRecargo, valor_porcentual, valor_valor);
            }
        }

        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.gbxPorcentual = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numPorcentaje = new DeltaGestion.NumericUpDownEx();
            this.gbxValor = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtValor = new DeltaGestion.TextBoxEx();
            this.rdbPorcentual = new System.Windows.Forms.RadioButton();
            this.rdbValor = new System.Windows.Forms.RadioButton();
            this.gbxPorcentual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentaje)).BeginInit();
            this.gbxValor.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxPorcentual
            // 
            this.gbxPorcentual.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbxPorcentual.Controls.Add(this.label1);
            this.gbxPorcentual.Controls.Add(this.numPorcentaje);
            this.gbxPorcentual.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.gbxPorcentual.Location = new System.Drawing.Point(12, 55);
            this.gbxPorcentual.Name = "gbxPorcentual";
            this.gbxPorcentual.Size = new System.Drawing.Size(400, 62);
            this.gbxPorcentual.TabIndex = 52;
            this.gbxPorcentual.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 15);
            this.label1.TabIndex = 12;
            this.label1.Text = "% de Descuento";
            // 
            // numPorcentaje
            // 
            this.numPorcentaje.CustomSymbolAtEnd = '\0';
            this.numPorcentaje.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.numPorcentaje.LastControlForm = false;
            this.numPorcentaje.Location = new System.Drawing.Point(126, 19);
            this.numPorcentaje.Name = "numPorcentaje";
            this.numPorcentaje.Size = new System.Drawing.Size(68, 20);
            this.numPorcentaje.TabIndex = 7;
            this.numPorcentaje.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numPorcentaje.ValueChanged += new System.EventHandler(this.Porcentaje_ValueChanged);
            this.numPorcentaje.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numPorcentaje_KeyUp);
            // 
            // gbxValor
            // 
            this.gbxValor.Controls.Add(this.label2);
            this.gbxValor.Controls.Add(this.txtValor);
            this.gbxValor.Enabled = false;
            this.gbxValor.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.gbxValor.Location = new System.Drawing.Point(12, 123);
            this.gbxValor.Name = "gbxValor";
            this.gbxValor.Size = new System.Drawing.Size(400, 52);
            this.gbxValor.TabIndex = 51;
            this.gbxValor.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 15);
            this.label2.TabIndex = 11;
            this.label2.Text = "Total Descuento $";
            // 
            // txtValor
            // 
            this.txtValor.IsDecimalNumeric = true;
            this.txtValor.LastControlForm = false;
            this.txtValor.Location = new System.Drawing.Point(126, 17);
            this.txtValor.Name = "txtValor";
            this.txtValor.Size = new System.Drawing.Size(68, 15);
            this.txtValor.TabIndex = 9;
            this.txtValor.ValueChange += new System.EventHandler(this.Porcentaje_ValueChanged);
            // 
            // rdbPorcentual
            // 
            this.rdbPorcentual.AutoSize = true;
            this.rdbPorcentual.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rdbPorcentual.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.rdbPorcentual.Location = new System.Drawing.Point(21, 36);
            this.rdbPorcentual.Name = "rdbPorcentual";
            this.rdbPorcentual.Size = new System.Drawing.Size(82, 19);
            this.rdbPorcentual.TabIndex = 2;
            this.rdbPorcentual.TabStop = true;
            this.rdbPorcentual.Text = "Porcentual";
            this.rdbPorcentual.UseVisualStyleBackColor = true;
            this.rdbPorcentual.CheckedChanged += new System.EventHandler(this.rdbTipoDescuentoCheckedChanged);
            // 
            // rdbValor
            // 
            this.rdbValor.AutoSize = true;
            this.rdbValor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rdbValor.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.rdbValor.Location = new System.Drawing.Point(21, 117);
            this.rdbValor.Name = "rdbValor";
            this.rdbValor.Size = new System.Drawing.Size(64, 19);
            this.rdbValor.TabIndex = 1;
            this.rdbValor.TabStop = true;
            this.rdbValor.Text = "% Valor";
            this.rdbValor.UseVisualStyleBackColor = true;
            this.rdbValor.CheckedChanged += new System.EventHandler(this.rdbTipoDescuentoCheckedChanged);
            // 
            // frmRecargoDocumento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 190);
            this.Controls.Add(this.rdbValor);
            this.Controls.Add(this.rdbPorcentual);
            this.Controls.Add(this.gbxValor);
            this.Controls.Add(this.gbxPorcentual);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecargoDocumento";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recargo para Documento";
            this.gbxPorcentual.ResumeLayout(false);
            this.gbxPorcentual.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentaje)).EndInit();
            this.gbxValor.ResumeLayout(false);
            this.gbxValor.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// gbxValor starts disabled here, matching the default percentage mode; the constructor's
        /// radio settings then enable whichever group fits the given type.
        /// </summary>
        private System.Windows.Forms.GroupBox gbxPorcentual;
        private DeltaGestion.NumericUpDownEx numPorcentaje;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbxValor;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtValor;
        private System.Windows.Forms.RadioButton rdbPorcentual;
        private System.Windows.Forms.RadioButton rdbValor;

        #endregion


    }
}
