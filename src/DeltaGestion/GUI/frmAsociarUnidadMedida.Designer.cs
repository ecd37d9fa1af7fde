namespace DeltaGestion.GUI
{
    partial class frmAsociarUnidadMedida
    {
        /// <summary>
        ///  Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsociarUnidadMedida));
            this.gbxPorcentaje = new System.Windows.Forms.GroupBox();
            this.numRecargo = new NumericUpDownEx();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.gbxCDC = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxEx1 = new TextBoxEx();
            this.txtNombreArticulo = new TextBoxEx();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmbAccionPrecio = new ComboBoxEx();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbUnidad = new ComboBoxEx();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtFactor = new TextBoxEx();
            this.gbxPorcentaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRecargo)).BeginInit();
            this.gbxCDC.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxPorcentaje
            // 
            this.gbxPorcentaje.Controls.Add(this.numRecargo);
            this.gbxPorcentaje.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxPorcentaje.Location = new System.Drawing.Point(360, 50);
            this.gbxPorcentaje.Name = "gbxPorcentaje";
            this.gbxPorcentaje.Size = new System.Drawing.Size(290, 51);
            this.gbxPorcentaje.TabIndex = 21;
            this.gbxPorcentaje.TabStop = false;
            this.gbxPorcentaje.Text = "Porcentaje";
            // 
            // numRecargo
            // 
            this.numRecargo.CustomSymbolAtEnd = '%';
            this.numRecargo.DecimalPlaces = 2;
            this.numRecargo.LastControlForm = false;
            this.numRecargo.Location = new System.Drawing.Point(3, 19);
            this.numRecargo.Name = "numRecargo";
            this.numRecargo.Size = new System.Drawing.Size(283, 26);
            this.numRecargo.TabIndex = 0;
            this.numRecargo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numRecargo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numRecargo_KeyPress);
            // 
            // btnAgregar
            // 
            this.btnAgregar.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgregar.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnAgregar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAgregar.Location = new System.Drawing.Point(440, 107);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(210, 37);
            this.btnAgregar.TabIndex = 24;
            this.btnAgregar.Text = " &Asociar";
            this.btnAgregar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAgregar.UseVisualStyleBackColor = false;
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // gbxCDC
            // 
            this.gbxCDC.Controls.Add(this.groupBox1);
            this.gbxCDC.Controls.Add(this.txtNombreArticulo);
            this.gbxCDC.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCDC.Location = new System.Drawing.Point(10, 3);
            this.gbxCDC.Name = "gbxCDC";
            this.gbxCDC.Size = new System.Drawing.Size(350, 100);
            this.gbxCDC.TabIndex = 28;
            this.gbxCDC.TabStop = false;
            this.gbxCDC.Text = "Artículo";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxEx1);
            this.groupBox1.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(4, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(180, 50);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Código";
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.IsDecimalNumeric = false;
            this.textBoxEx1.LastControlForm = false;
            this.textBoxEx1.Location = new System.Drawing.Point(3, 19);
            this.textBoxEx1.Multiline = true;
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.Size = new System.Drawing.Size(173, 26);
            this.textBoxEx1.TabIndex = 0;
            // 
            // txtNombreArticulo
            // 
            this.txtNombreArticulo.Location = new System.Drawing.Point(190, 35);
            this.txtNombreArticulo.Multiline = true;
            this.txtNombreArticulo.Name = "txtNombreArticulo";
            this.txtNombreArticulo.ReadOnly = true;
            this.txtNombreArticulo.Size = new System.Drawing.Size(155, 26);
            this.txtNombreArticulo.TabIndex = 0;
            this.txtNombreArticulo.TabStop = false;
            this.txtNombreArticulo.Tag = "";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cmbAccionPrecio);
            this.groupBox5.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(360, 8);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(290, 45);
            this.groupBox5.TabIndex = 27;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Acción";
            // 
            // cmbAccionPrecio
            // 
            this.cmbAccionPrecio.CancelKeys = true;
            this.cmbAccionPrecio.FormattingEnabled = true;
            this.cmbAccionPrecio.LastControlForm = false;
            this.cmbAccionPrecio.Location = new System.Drawing.Point(3, 19);
            this.cmbAccionPrecio.Name = "cmbAccionPrecio";
            this.cmbAccionPrecio.Size = new System.Drawing.Size(283, 26);
            this.cmbAccionPrecio.TabIndex = 0;
            this.cmbAccionPrecio.Tag = "";
            this.cmbAccionPrecio.SelectedValueChanged += new System.EventHandler(this.cmbAccionPrecio_SelectedValueChanged);
            this.cmbAccionPrecio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbAccionPrecio_KeyPress);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbUnidad);
            this.groupBox4.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(10, 103);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(180, 45);
            this.groupBox4.TabIndex = 25;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Unidad de Medida";
            // 
            // cmbUnidad
            // 
            this.cmbUnidad.FormattingEnabled = true;
            this.cmbUnidad.Location = new System.Drawing.Point(3, 19);
            this.cmbUnidad.Name = "cmbUnidad";
            this.cmbUnidad.Size = new System.Drawing.Size(173, 26);
            this.cmbUnidad.TabIndex = 0;
            this.cmbUnidad.Tag = "";
            this.cmbUnidad.SelectedValueChanged += new System.EventHandler(this.cmbUnidad_SelectedValueChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtFactor);
            this.groupBox2.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(190, 103);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(170, 51);
            this.groupBox2.TabIndex = 29;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Factor";
            // 
            // txtFactor
            // 
            this.txtFactor.IsDecimalNumeric = true;
            this.txtFactor.Location = new System.Drawing.Point(3, 19);
            this.txtFactor.Multiline = true;
            this.txtFactor.Name = "txtFactor";
            this.txtFactor.Size = new System.Drawing.Size(163, 26);
            this.txtFactor.TabIndex = 0;
            // 
            // frmAsociarUnidadMedida
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(659, 153);
            this.Controls.Add(this.gbxPorcentaje);
            this.Controls.Add(this.btnAgregar);
            this.Controls.Add(this.gbxCDC);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAsociarUnidadMedida";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Asociar Unidad de Medida";
            this.Shown += new System.EventHandler(this.frmAsociarUnidadMedida_Shown);
            this.gbxPorcentaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numRecargo)).EndInit();
            this.gbxCDC.ResumeLayout(false);
            this.gbxCDC.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxPorcentaje;
        private NumericUpDownEx numRecargo;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.GroupBox gbxCDC;
        private System.Windows.Forms.GroupBox groupBox1;
        private TextBoxEx textBoxEx1;
        private TextBoxEx txtNombreArticulo;
        private System.Windows.Forms.GroupBox groupBox5;
        private ComboBoxEx cmbAccionPrecio;
        private System.Windows.Forms.GroupBox groupBox4;
        private ComboBoxEx cmbUnidad;
        private System.Windows.Forms.GroupBox groupBox2;
        private TextBoxEx txtFactor;
    }
}
