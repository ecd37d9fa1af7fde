namespace DeltaGestion.GUI
{
    partial class frmAgregarListasPrecio
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAgregarListasPrecio));
            gbxPorcentaje = new System.Windows.Forms.GroupBox();
            numRecargo = new NumericUpDownEx();
            groupBox5 = new System.Windows.Forms.GroupBox();
            cmbAccionPrecio = new ComboBoxEx();
            groupBox1 = new System.Windows.Forms.GroupBox();
            txtNombreLista = new TextBoxEx();
            btnAgregar = new System.Windows.Forms.Button();
            groupBox2 = new System.Windows.Forms.GroupBox();
            cmbPrecioBase = new ComboBoxEx();
            groupBox3 = new System.Windows.Forms.GroupBox();
            cmbTecla = new ComboBoxEx();
            gbxPorcentaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numRecargo)).BeginInit();
            groupBox5.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // gbxPorcentaje
            // 
            gbxPorcentaje.Controls.Add(numRecargo);
            gbxPorcentaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            gbxPorcentaje.Location = new System.Drawing.Point(15, 148);
            gbxPorcentaje.Name = "gbxPorcent";
            gbxPorcentaje.Size = new System.Drawing.Size(210, 66);
            gbxPorcentaje.TabIndex = 2;
            gbxPorcentaje.TabStop = false;
            gbxPorcentaje.Text = "Porcent";
            // 
            // numRecargo
            // 
            numRecargo.CustomSymbolAtEnd = '%';
            numRecargo.DecimalPlaces = 2;
            numRecargo.LastControlForm = false;
            numRecargo.Location = new System.Drawing.Point(8, 27);
            numRecargo.Name = "numPorcentaje";
            numRecargo.Size = new System.Drawing.Size(196, 29);
            numRecargo.TabIndex = 0;
            numRecargo.Tag = "";
            numRecargo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            numRecargo.KeyPress += numRecargo_KeyPress;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(cmbAccionPrecio);
            groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox5.Location = new System.Drawing.Point(15, 220);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(210, 66);
            groupBox5.TabIndex = 3;
            groupBox5.TabStop = false;
            groupBox5.Text = "Accion precio";
            // 
            // cmbAccionPrecio
            // 
            cmbAccionPrecio.CancelKeys = false;
            cmbAccionPrecio.FormattingEnabled = true;
            cmbAccionPrecio.LastControlForm = false;
            cmbAccionPrecio.Location = new System.Drawing.Point(8, 27);
            cmbAccionPrecio.Name = "cmbAccionPrecio";
            cmbAccionPrecio.Size = new System.Drawing.Size(196, 29);
            cmbAccionPrecio.TabIndex = 1;
            cmbAccionPrecio.Tag = "";
            cmbAccionPrecio.SelectedValueChanged += cmbAccionPrecio_SelectedValueChanged;
            cmbAccionPrecio.KeyPress += cmbAccionPrecio_KeyPress;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(txtNombreLista);
            groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox1.Location = new System.Drawing.Point(15, 76);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(210, 66);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Nombre";
            // 
            // txtNombreLista
            // 
            txtNombreLista.Location = new System.Drawing.Point(8, 27);
            txtNombreLista.Name = "txtNombreLista";
            txtNombreLista.Size = new System.Drawing.Size(196, 29);
            txtNombreLista.TabIndex = 0;
            // 
            // btnAgregar
            // 
            btnAgregar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnAgregar.Image = Properties.Resources.agregar16x16;
            btnAgregar.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnAgregar.Location = new System.Drawing.Point(65, 312);
            btnAgregar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnAgregar.Name = "btnGuardar";
            btnAgregar.Size = new System.Drawing.Size(110, 38);
            btnAgregar.TabIndex = 5;
            btnAgregar.Text = "Agregar";
            btnAgregar.UseVisualStyleBackColor = true;
            btnAgregar.Click += btnAgregar_Click;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(cmbPrecioBase);
            groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox2.Location = new System.Drawing.Point(235, 76);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(210, 66);
            groupBox2.TabIndex = 6;
            groupBox2.TabStop = false;
            groupBox2.Text = mTexto.Campo_BaseDePrecio;
            // 
            // cmbPrecioBase
            // 
            cmbPrecioBase.CancelKeys = false;
            cmbPrecioBase.FormattingEnabled = true;
            cmbPrecioBase.LastControlForm = false;
            cmbPrecioBase.Location = new System.Drawing.Point(8, 27);
            cmbPrecioBase.Name = "cmbPrecioBase";
            cmbPrecioBase.Size = new System.Drawing.Size(196, 29);
            cmbPrecioBase.TabIndex = 1;
            cmbPrecioBase.Tag = "";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(cmbTecla);
            groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox3.Location = new System.Drawing.Point(235, 147);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(210, 66);
            groupBox3.TabIndex = 7;
            groupBox3.TabStop = false;
            groupBox3.Text = "Tecla rapida";
            // 
            // cmbTecla
            // 
            cmbTecla.CancelKeys = false;
            cmbTecla.FormattingEnabled = true;
            cmbTecla.LastControlForm = false;
            cmbTecla.Location = new System.Drawing.Point(8, 27);
            cmbTecla.Name = "cmbTecla";
            cmbTecla.Size = new System.Drawing.Size(196, 29);
            cmbTecla.TabIndex = 1;
            cmbTecla.Tag = "";
            // 
            // frmAgregarListasPrecio
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(461, 365);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(btnAgregar);
            Controls.Add(groupBox1);
            Controls.Add(gbxPorcentaje);
            Controls.Add(groupBox5);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAgregarListasPrecio";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Agregar lista de precios";
            FormClosing += frmAgregarListasPrecio_FormClosing;
            Shown += frmAgregarListasPrecio_Shown;
            gbxPorcentaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(numRecargo)).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.GroupBox gbxPorcentaje;
        private NumericUpDownEx numRecargo;
        private System.Windows.Forms.GroupBox groupBox5;
        private ComboBoxEx cmbAccionPrecio;
        private System.Windows.Forms.GroupBox groupBox1;
        private TextBoxEx txtNombreLista;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.GroupBox groupBox2;
        private ComboBoxEx cmbPrecioBase;
        private System.Windows.Forms.GroupBox groupBox3;
        private ComboBoxEx cmbTecla;
    }
}
