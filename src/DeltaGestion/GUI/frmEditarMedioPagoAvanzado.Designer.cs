
namespace DeltaGestion.GUI
{
    partial class frmEditarMedioPagoAvanzado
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditarMedioPagoAvanzado));
            this.gbxTipoMedioPago = new System.Windows.Forms.GroupBox();
            this.cmbProvinciaIIBB = new ComboBoxEx();
            this.rdbRetencionGanancias = new System.Windows.Forms.RadioButton();
            this.rdbRetencionIVA = new System.Windows.Forms.RadioButton();
            this.rdbRetencionIIBB = new System.Windows.Forms.RadioButton();
            this.rdbGenerico = new System.Windows.Forms.RadioButton();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.rdbCheque = new System.Windows.Forms.RadioButton();
            this.gbxTipoMedioPago.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxTipoMedioPago
            // 
            this.gbxTipoMedioPago.Controls.Add(this.rdbCheque);
            this.gbxTipoMedioPago.Controls.Add(this.cmbProvinciaIIBB);
            this.gbxTipoMedioPago.Controls.Add(this.rdbRetencionGanancias);
            this.gbxTipoMedioPago.Controls.Add(this.rdbRetencionIVA);
            this.gbxTipoMedioPago.Controls.Add(this.rdbRetencionIIBB);
            this.gbxTipoMedioPago.Controls.Add(this.rdbGenerico);
            this.gbxTipoMedioPago.Location = new System.Drawing.Point(12, 12);
            this.gbxTipoMedioPago.Name = "gbxTipoMedioPago";
            this.gbxTipoMedioPago.Size = new System.Drawing.Size(410, 200);
            this.gbxTipoMedioPago.TabIndex = 0;
            this.gbxTipoMedioPago.TabStop = false;
            this.gbxTipoMedioPago.Text = "";
            // 
            // cmbProvinciaIIBB
            // 
            this.cmbProvinciaIIBB.FormattingEnabled = true;
            this.cmbProvinciaIIBB.Location = new System.Drawing.Point(200, 89);
            this.cmbProvinciaIIBB.Name = "cmbProvinciaIIBB";
            this.cmbProvinciaIIBB.Size = new System.Drawing.Size(190, 24);
            this.cmbProvinciaIIBB.TabIndex = 3;
            // 
            // rdbRetencionGanancias
            // 
            this.rdbRetencionGanancias.Location = new System.Drawing.Point(20, 150);
            this.rdbRetencionGanancias.Name = "rdbRetencionGanancias";
            this.rdbRetencionGanancias.Size = new System.Drawing.Size(170, 20);
            this.rdbRetencionGanancias.TabIndex = 5;
            this.rdbRetencionGanancias.TabStop = true;
            this.rdbRetencionGanancias.Text = "";
            this.rdbRetencionGanancias.UseVisualStyleBackColor = true;
            // 
            // rdbRetencionIVA
            // 
            this.rdbRetencionIVA.Location = new System.Drawing.Point(20, 120);
            this.rdbRetencionIVA.Name = "rdbRetencionIVA";
            this.rdbRetencionIVA.Size = new System.Drawing.Size(170, 20);
            this.rdbRetencionIVA.TabIndex = 4;
            this.rdbRetencionIVA.TabStop = true;
            this.rdbRetencionIVA.Text = "";
            this.rdbRetencionIVA.UseVisualStyleBackColor = true;
            // 
            // rdbRetencionIIBB
            // 
            this.rdbRetencionIIBB.Location = new System.Drawing.Point(20, 90);
            this.rdbRetencionIIBB.Name = "rdbRetencionIIBB";
            this.rdbRetencionIIBB.Size = new System.Drawing.Size(170, 20);
            this.rdbRetencionIIBB.TabIndex = 2;
            this.rdbRetencionIIBB.TabStop = true;
            this.rdbRetencionIIBB.Text = "";
            this.rdbRetencionIIBB.UseVisualStyleBackColor = true;
            // 
            // rdbGenerico
            // 
            this.rdbGenerico.Location = new System.Drawing.Point(20, 30);
            this.rdbGenerico.Name = "rdbGenerico";
            this.rdbGenerico.Size = new System.Drawing.Size(170, 20);
            this.rdbGenerico.TabIndex = 0;
            this.rdbGenerico.TabStop = true;
            this.rdbGenerico.Text = "";
            this.rdbGenerico.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnAceptar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAceptar.Location = new System.Drawing.Point(212, 220);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(100, 40);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "";
            this.btnAceptar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Image = global::DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new System.Drawing.Point(322, 220);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(100, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // rdbCheque
            // 
            this.rdbCheque.Location = new System.Drawing.Point(20, 60);
            this.rdbCheque.Name = "rdbCheque";
            this.rdbCheque.Size = new System.Drawing.Size(170, 20);
            this.rdbCheque.TabIndex = 1;
            this.rdbCheque.TabStop = true;
            this.rdbCheque.Text = "";
            this.rdbCheque.UseVisualStyleBackColor = true;
            // 
            // frmEditarMedioPagoAvanzado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 272);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.gbxTipoMedioPago);
            this.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarMedioPagoAvanzado";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.gbxTipoMedioPago.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbxTipoMedioPago;
        private System.Windows.Forms.RadioButton rdbRetencionGanancias;
        private System.Windows.Forms.RadioButton rdbRetencionIVA;
        private System.Windows.Forms.RadioButton rdbRetencionIIBB;
        private System.Windows.Forms.RadioButton rdbGenerico;
        private ComboBoxEx cmbProvinciaIIBB;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.RadioButton rdbCheque;
    }
}
