using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmRestaurarRespaldo
    {
        private System.ComponentModel.IContainer components = null;
        
        private Button btnRestaurar;
        private GroupBox gbxRespaldoLocal;
        private Button btnExaminarRuta;
        private TextBoxEx txtRutaRespaldo;
        private GroupBox gbxRespaldoRemoto;
        private Label label3;
        private Label label4;
        private RadioButton rdbRespaldoLocal;
        private RadioButton rdbRespaldoRemoto;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRestaurarRespaldo));
            this.gbxRespaldoLocal = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnExaminarRuta = new System.Windows.Forms.Button();
            this.txtRutaRespaldo = new TextBoxEx();
            this.btnRestaurar = new System.Windows.Forms.Button();
            this.gbxRespaldoRemoto = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.rdbRespaldoLocal = new System.Windows.Forms.RadioButton();
            this.rdbRespaldoRemoto = new System.Windows.Forms.RadioButton();
            this.gbxRespaldoLocal.SuspendLayout();
            this.gbxRespaldoRemoto.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxRespaldoLocal
            // 
            this.gbxRespaldoLocal.Controls.Add(this.label4);
            this.gbxRespaldoLocal.Controls.Add(this.btnExaminarRuta);
            this.gbxRespaldoLocal.Controls.Add(this.txtRutaRespaldo);
            this.gbxRespaldoLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gbxRespaldoLocal.Location = new System.Drawing.Point(12, 49);
            this.gbxRespaldoLocal.Name = "gbxRespaldoLocal";
            this.gbxRespaldoLocal.Size = new System.Drawing.Size(528, 96);
            this.gbxRespaldoLocal.TabIndex = 44;
            this.gbxRespaldoLocal.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(344, 14);
            this.label4.TabIndex = 34;
            this.label4.Text = "* Antes de Restaurar debe cerrar el Programa (Contoso Sistemas)";
            // 
            // btnExaminarRuta
            // 
            this.btnExaminarRuta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExaminarRuta.Image = global::DeltaGestion.Properties.Resources.buscar16x16;
            this.btnExaminarRuta.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExaminarRuta.Location = new System.Drawing.Point(448, 56);
            this.btnExaminarRuta.Name = "btnExaminarRuta";
            this.btnExaminarRuta.Padding = new System.Windows.Forms.Padding(0, 6, 16, 16);
            this.btnExaminarRuta.Size = new System.Drawing.Size(64, 24);
            this.btnExaminarRuta.TabIndex = 33;
            this.btnExaminarRuta.Text = "Buscar";
            this.btnExaminarRuta.UseVisualStyleBackColor = true;
            this.btnExaminarRuta.Click += new EventHandler(this.btnExaminarRuta_Click);
            // 
            // txtRutaRespaldo
            // 
            this.txtRutaRespaldo.LastControlForm = false;
            this.txtRutaRespaldo.Location = new System.Drawing.Point(16, 56);
            this.txtRutaRespaldo.Name = "txtRutaRespaldo";
            this.txtRutaRespaldo.Size = new System.Drawing.Size(424, 22);
            this.txtRutaRespaldo.TabIndex = 5;
            this.txtRutaRespaldo.DoubleClick += new EventHandler(this.txtRutaRespaldo_DoubleClick);
            this.txtRutaRespaldo.KeyPress += new KeyPressEventHandler(this.txtRutaRespaldo_KeyPress);
            // 
            // btnRestaurar
            // 
            this.btnRestaurar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRestaurar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRestaurar.Image = global::DeltaGestion.Properties.Resources.exportar32x32;
            this.btnRestaurar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRestaurar.Location = new System.Drawing.Point(211, 232);
            this.btnRestaurar.Name = "btnRestaurar";
            this.btnRestaurar.Padding = new System.Windows.Forms.Padding(0, 6, 16, 6);
            this.btnRestaurar.Size = new System.Drawing.Size(121, 38);
            this.btnRestaurar.TabIndex = 43;
            this.btnRestaurar.Text = "Restaurar";
            this.btnRestaurar.UseVisualStyleBackColor = true;
            this.btnRestaurar.Click += new EventHandler(this.btnRestaurar_Click);
            // 
            // gbxRespaldoRemoto
            // 
            this.gbxRespaldoRemoto.Controls.Add(this.label3);
            this.gbxRespaldoRemoto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gbxRespaldoRemoto.Location = new System.Drawing.Point(12, 151);
            this.gbxRespaldoRemoto.Name = "gbxRespaldoRemoto";
            this.gbxRespaldoRemoto.Size = new System.Drawing.Size(528, 73);
            this.gbxRespaldoRemoto.TabIndex = 45;
            this.gbxRespaldoRemoto.TabStop = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(479, 42);
            this.label3.TabIndex = 34;
            this.label3.Text = "* Los respaldos remotos se realizan automáticamente" + Environment.NewLine +
                       "* No es necesario configurar la Restauración" + Environment.NewLine +
                       "* Ante dudas o inconvenientes, consulte al Departamento Técnico (Contoso Sistemas)";
            // 
            // rdbRespaldoLocal
            // 
            this.rdbRespaldoLocal.AutoSize = true;
            this.rdbRespaldoLocal.Location = new System.Drawing.Point(19, 24);
            this.rdbRespaldoLocal.Name = "rdbRespaldoLocal";
            this.rdbRespaldoLocal.Size = new System.Drawing.Size(146, 18);
            this.rdbRespaldoLocal.TabIndex = 46;
            this.rdbRespaldoLocal.TabStop = true;
            this.rdbRespaldoLocal.Text = "Restauración en esta máquina";
            this.rdbRespaldoLocal.UseVisualStyleBackColor = true;
            // 
            // rdbRespaldoRemoto
            // 
            this.rdbRespaldoRemoto.AutoSize = true;
            this.rdbRespaldoRemoto.Location = new System.Drawing.Point(19, 151);
            this.rdbRespaldoRemoto.Name = "rdbRespaldoRemoto";
            this.rdbRespaldoRemoto.Size = new System.Drawing.Size(419, 18);
            this.rdbRespaldoRemoto.TabIndex = 47;
            this.rdbRespaldoRemoto.TabStop = true;
            this.rdbRespaldoRemoto.Text = "Importar respaldos remotos con imágenes (no se recomienda si el servidor tiene más" +
                " de 5 GB)";
            this.rdbRespaldoRemoto.UseVisualStyleBackColor = true;
            // 
            // frmRestaurarRespaldo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 287);
            this.Controls.Add(this.rdbRespaldoRemoto);
            this.Controls.Add(this.rdbRespaldoLocal);
            this.Controls.Add(this.gbxRespaldoRemoto);
            this.Controls.Add(this.gbxRespaldoLocal);
            this.Controls.Add(this.btnRestaurar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRestaurarRespaldo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contoso Sistemas : Restaurar Respaldo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRestaurarRespaldo_FormClosing);
            this.Shown += new EventHandler(this.frmRestaurarRespaldo_Shown);
            this.gbxRespaldoLocal.ResumeLayout(false);
            this.gbxRespaldoLocal.PerformLayout();
            this.gbxRespaldoRemoto.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
