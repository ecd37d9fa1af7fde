namespace DeltaGestion.GUI
{
    partial class frmBajaDocumento
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBajaDocumento));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbTipoDocumento = new ComboBoxEx();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtImpreso = new TextBoxEx();
            this.lblPuntoVenta = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbLetra = new ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBaja = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmbTipoDocumento);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(220, 55);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Tipo de documento";
            // 
            // cmbTipoDocumento
            // 
            this.cmbTipoDocumento.CancelKeys = false;
            this.cmbTipoDocumento.FormattingEnabled = true;
            this.cmbTipoDocumento.Location = new System.Drawing.Point(6, 21);
            this.cmbTipoDocumento.Name = "cmbTipoDocumento";
            this.cmbTipoDocumento.Size = new System.Drawing.Size(208, 24);
            this.cmbTipoDocumento.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtImpreso);
            this.groupBox2.Controls.Add(this.lblPuntoVenta);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(324, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(148, 55);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Impreso";
            // 
            // txtImpreso
            // 
            this.txtImpreso.IsNumeric = true;
            this.txtImpreso.LastControlForm = true;
            this.txtImpreso.Location = new System.Drawing.Point(60, 21);
            this.txtImpreso.Name = "txtImpreso";
            this.txtImpreso.Size = new System.Drawing.Size(82, 22);
            this.txtImpreso.TabIndex = 0;
            this.txtImpreso.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtImpreso_KeyPress);
            // 
            // lblPuntoVenta
            // 
            this.lblPuntoVenta.BackColor = System.Drawing.SystemColors.Control;
            this.lblPuntoVenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPuntoVenta.Location = new System.Drawing.Point(6, 21);
            this.lblPuntoVenta.Margin = new System.Windows.Forms.Padding(0);
            this.lblPuntoVenta.Name = "lblPuntoVenta";
            this.lblPuntoVenta.Size = new System.Drawing.Size(54, 22);
            this.lblPuntoVenta.TabIndex = 1;
            this.lblPuntoVenta.Text = "0000 -";
            this.lblPuntoVenta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbLetra);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(238, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(80, 55);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Letra";
            // 
            // cmbLetra
            // 
            this.cmbLetra.CancelKeys = false;
            this.cmbLetra.FormattingEnabled = true;
            this.cmbLetra.Location = new System.Drawing.Point(6, 21);
            this.cmbLetra.Name = "cmbLetra";
            this.cmbLetra.Size = new System.Drawing.Size(68, 24);
            this.cmbLetra.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(460, 40);
            this.label1.TabIndex = 3;
            this.label1.Text = "Seleccione el tipo de documento, la letra y el número de impreso del documento que desea dar de baja.";
            // 
            // btnBaja
            // 
            this.btnBaja.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaja.Image = global::DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnBaja.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaja.Location = new System.Drawing.Point(330, 199);
            this.btnBaja.Margin = new System.Windows.Forms.Padding(0);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btnBaja.Size = new System.Drawing.Size(142, 50);
            this.btnBaja.TabIndex = 4;
            this.btnBaja.Text = "Dar de Baja";
            this.btnBaja.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBaja.UseVisualStyleBackColor = true;
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(460, 70);
            this.label2.TabIndex = 5;
            this.label2.Text = "Se buscará el último ID de documento cargado con los datos indicados en este punto de venta y se pedirá confirmación antes de darlo de baja.";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 199);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(312, 50);
            this.label3.TabIndex = 6;
            this.label3.Text = "Atención: la baja del documento no puede deshacerse.";
            // 
            // frmBajaDocumento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 261);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnBaja);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBajaDocumento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dar de Baja Documento";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBajaDocumento_FormClosing);
            this.Shown += new System.EventHandler(this.frmBajaDocumento_Shown);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox3;
        private ComboBoxEx cmbTipoDocumento;
        private System.Windows.Forms.GroupBox groupBox2;
        private TextBoxEx txtImpreso;
        private System.Windows.Forms.Label lblPuntoVenta;
        private System.Windows.Forms.GroupBox groupBox1;
        private ComboBoxEx cmbLetra;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBaja;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
