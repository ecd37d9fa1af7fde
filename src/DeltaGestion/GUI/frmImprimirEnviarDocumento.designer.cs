namespace DeltaGestion.GUI
{
    partial class frmImprimirEnviarDocumento
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImprimirEnviarDocumento));
            this.gpbCargando = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblCargando = new System.Windows.Forms.Label();
            this.gpbCargando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gpbCargando
            // 
            this.gpbCargando.Controls.Add(this.pictureBox1);
            this.gpbCargando.Controls.Add(this.lblCargando);
            this.gpbCargando.Location = new System.Drawing.Point(12, 12);
            this.gpbCargando.Name = "gpbCargando";
            this.gpbCargando.Size = new System.Drawing.Size(240, 136);
            this.gpbCargando.TabIndex = 0;
            this.gpbCargando.TabStop = false;
            this.gpbCargando.Text = "Estado de la venta";
            this.gpbCargando.UseCompatibleTextRendering = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(7, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(227, 45);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lblCargando
            // 
            this.lblCargando.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCargando.Location = new System.Drawing.Point(12, 67);
            this.lblCargando.Name = "lblCargando";
            this.lblCargando.Size = new System.Drawing.Size(222, 66);
            this.lblCargando.TabIndex = 0;
            this.lblCargando.Text = "Autorizando";
            this.lblCargando.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCargando.UseCompatibleTextRendering = true;
            // 
            // frmImprimirEnviarDocumento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(252, 160);
            this.Controls.Add(this.gpbCargando);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImprimirEnviarDocumento";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Documento";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImprimirEnviarDocumento_FormClosing);
            this.Shown += new System.EventHandler(this.frmImprimirEnviarDocumento_Shown);
            this.gpbCargando.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gpbCargando;
        private System.Windows.Forms.Label lblCargando;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
