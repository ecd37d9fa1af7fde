using System.ComponentModel;

namespace DeltaGestion.GUI
{
    partial class frmDescuentoDocumento
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbxPorcentual = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numPorcentaje = new DeltaGestion.NumericUpDownEx();
            this.gbxValor = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtValor = new DeltaGestion.TextBoxEx();
            this.rdbPorcentual = new System.Windows.Forms.RadioButton();
            this.rdbValor = new System.Windows.Forms.RadioButton();
            this.chkOmitirDescuento = new System.Windows.Forms.CheckBox();
            this.gbxPorcentual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentaje)).BeginInit();
            this.gbxValor.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxPorcentual
            // 
            this.gbxPorcentual.Controls.Add(this.label1);
            this.gbxPorcentual.Controls.Add(this.numPorcentaje);
            this.gbxPorcentual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.gbxPorcentual.Location = new System.Drawing.Point(8, 35);
            this.gbxPorcentual.Name = "gbxPorcentual";
            this.gbxPorcentual.Size = new System.Drawing.Size(278, 58);
            this.gbxPorcentual.TabIndex = 0;
            this.gbxPorcentual.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(89, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "&Porcentaje";
            // 
            // numPorcentaje
            // 
            this.numPorcentaje.CustomSymbolAtEnd = '%';
            this.numPorcentaje.DecimalPlaces = 2;
            this.numPorcentaje.LastControlForm = true;
            this.numPorcentaje.Location = new System.Drawing.Point(13, 19);
            this.numPorcentaje.Name = "numPorcentaje";
            this.numPorcentaje.Size = new System.Drawing.Size(70, 23);
            this.numPorcentaje.TabIndex = 2;
            this.numPorcentaje.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numPorcentaje.ValueChanged += new System.EventHandler(this.Porcentaje_ValueChanged);
            this.numPorcentaje.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numPorcentaje_KeyUp);
            // 
            // gbxValor
            // 
            this.gbxValor.Controls.Add(this.label2);
            this.gbxValor.Controls.Add(this.txtValor);
            this.gbxValor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.gbxValor.Location = new System.Drawing.Point(10, 99);
            this.gbxValor.Name = "gbxValor";
            this.gbxValor.Size = new System.Drawing.Size(278, 57);
            this.gbxValor.TabIndex = 1;
            this.gbxValor.TabStop = false;
            this.gbxValor.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(96, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "V&alor";
            // 
            // txtValor
            // 
            this.txtValor.IsDecimalNumeric = true;
            this.txtValor.LastControlForm = true;
            this.txtValor.Location = new System.Drawing.Point(13, 19);
            this.txtValor.Name = "txtValor";
            this.txtValor.Size = new System.Drawing.Size(70, 23);
            this.txtValor.TabIndex = 36;
            this.txtValor.ValueChanged += new System.EventHandler(this.Porcentaje_ValueChanged);
            // 
            // rdbPorcentual
            // 
            this.rdbPorcentual.AutoSize = true;
            this.rdbPorcentual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.rdbPorcentual.Location = new System.Drawing.Point(13, 12);
            this.rdbPorcentual.Name = "rdbPorcentual";
            this.rdbPorcentual.Size = new System.Drawing.Size(85, 17);
            this.rdbPorcentual.TabIndex = 2;
            this.rdbPorcentual.Text = "&Porcentual";
            this.rdbPorcentual.UseVisualStyleBackColor = true;
            this.rdbPorcentual.CheckedChanged += new System.EventHandler(this.rdbTipoDescuentoCheckedChanged);
            // 
            // rdbValor
            // 
            this.rdbValor.AutoSize = true;
            this.rdbValor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.rdbValor.Location = new System.Drawing.Point(140, 12);
            this.rdbValor.Name = "rdbValor";
            this.rdbValor.Size = new System.Drawing.Size(50, 17);
            this.rdbValor.TabIndex = 3;
            this.rdbValor.Text = "Va&lor";
            this.rdbValor.UseVisualStyleBackColor = true;
            this.rdbValor.CheckedChanged += new System.EventHandler(this.rdbTipoDescuentoCheckedChanged);
            // 
            // chkOmitirDescuento
            // 
            this.chkOmitirDescuento.AutoSize = true;
            this.chkOmitirDescuento.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOmitirDescuento.Location = new System.Drawing.Point(16, 154);
            this.chkOmitirDescuento.Name = "chkOmitirDescuento";
            this.chkOmitirDescuento.Size = new System.Drawing.Size(272, 21);
            this.chkOmitirDescuento.TabIndex = 4;
            this.chkOmitirDescuento.Text = "Omitir descuento en artículos individuales.";
            this.chkOmitirDescuento.UseVisualStyleBackColor = true;
            this.chkOmitirDescuento.CheckedChanged += new System.EventHandler(this.chkOmitirDescuento_CheckedChanged);
            // 
            // frmDescuentoDocumento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 183);
            this.Controls.Add(this.chkOmitirDescuento);
            this.Controls.Add(this.rdbValor);
            this.Controls.Add(this.rdbPorcentual);
            this.Controls.Add(this.gbxValor);
            this.Controls.Add(this.gbxPorcentual);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDescuentoDocumento";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Descuento";
            this.gbxPorcentual.ResumeLayout(false);
            this.gbxPorcentual.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPorcentaje)).EndInit();
            this.gbxValor.ResumeLayout(false);
            this.gbxValor.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }



        #endregion

        private System.Windows.Forms.GroupBox gbxPorcentual;
        private NumericUpDownEx numPorcentaje;
        private System.Windows.Forms.GroupBox gbxValor;
        private TextBoxEx txtValor;
        private System.Windows.Forms.RadioButton rdbPorcentual;
        private System.Windows.Forms.RadioButton rdbValor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkOmitirDescuento;
    }
}
