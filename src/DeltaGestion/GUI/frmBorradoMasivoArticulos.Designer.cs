namespace DeltaGestion.GUI
{
partial class frmBorradoMasivoArticulos
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBorradoMasivoArticulos));
            this.chkSinMarca = new System.Windows.Forms.CheckBox();
            this.chkSinPrecio = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkPrecioViejo = new System.Windows.Forms.CheckBox();
            this.btnBorrar = new System.Windows.Forms.Button();
            this.chkSinRubro = new System.Windows.Forms.CheckBox();
            this.cmbCondiciones = new ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpFechaPrecioViejo = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbMoneda = new ComboBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkSinMarca
            // 
            this.chkSinMarca.AutoSize = true;
            this.chkSinMarca.BackColor = System.Drawing.Color.Transparent;
            this.chkSinMarca.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.chkSinMarca.Location = new System.Drawing.Point(23, 137);
            this.chkSinMarca.Name = "chkSinMarca";
            this.chkSinMarca.Size = new System.Drawing.Size(62, 17);
            this.chkSinMarca.TabIndex = 5;
            this.chkSinMarca.Text = "Sin marca";
            this.chkSinMarca.UseVisualStyleBackColor = true;
            // 
            // chkSinPrecio
            // 
            this.chkSinPrecio.AutoSize = true;
            this.chkSinPrecio.BackColor = System.Drawing.Color.Transparent;
            this.chkSinPrecio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.chkSinPrecio.Location = new System.Drawing.Point(23, 160);
            this.chkSinPrecio.Name = "chkSinPrecio";
            this.chkSinPrecio.Size = new System.Drawing.Size(63, 17);
            this.chkSinPrecio.TabIndex = 6;
            this.chkSinPrecio.Text = "Sin precio";
            this.chkSinPrecio.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 183);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(177, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Construir condición con al menos;";
            // 
            // chkPrecioViejo
            // 
            this.chkPrecioViejo.AutoSize = true;
            this.chkPrecioViejo.BackColor = System.Drawing.Color.Transparent;
            this.chkPrecioViejo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.chkPrecioViejo.Location = new System.Drawing.Point(23, 213);
            this.chkPrecioViejo.Name = "chkPrecioViejo";
            this.chkPrecioViejo.Size = new System.Drawing.Size(75, 17);
            this.chkPrecioViejo.TabIndex = 7;
            this.chkPrecioViejo.Text = "Precio viejo";
            this.chkPrecioViejo.UseVisualStyleBackColor = true;
            // 
            // btnBorrar
            // 
            this.btnBorrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBorrar.Image = global::DeltaGestion.Properties.Resources.eliminar32x32;
            this.btnBorrar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBorrar.Location = new System.Drawing.Point(156, 318);
            this.btnBorrar.Name = "btnBorrar";
            this.btnBorrar.Size = new System.Drawing.Size(118, 45);
            this.btnBorrar.TabIndex = 15;
            this.btnBorrar.Text = "Borrar";
            this.btnBorrar.UseVisualStyleBackColor = true;
            this.btnBorrar.Click += new System.EventHandler(this.btnBorrar_Click);
            // 
            // chkSinRubro
            // 
            this.chkSinRubro.AutoSize = true;
            this.chkSinRubro.BackColor = System.Drawing.Color.Transparent;
            this.chkSinRubro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.chkSinRubro.Location = new System.Drawing.Point(23, 114);
            this.chkSinRubro.Name = "chkSinRubro";
            this.chkSinRubro.Size = new System.Drawing.Size(65, 17);
            this.chkSinRubro.TabIndex = 4;
            this.chkSinRubro.Text = "Sin rubro";
            this.chkSinRubro.UseVisualStyleBackColor = true;
            // 
            // cmbCondiciones
            // 
            this.cmbCondiciones.CancelKeys = true;
            this.cmbCondiciones.FormattingEnabled = true;
            this.cmbCondiciones.Location = new System.Drawing.Point(205, 180);
            this.cmbCondiciones.Name = "cmbCondiciones";
            this.cmbCondiciones.Size = new System.Drawing.Size(305, 21);
            this.cmbCondiciones.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(202, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(344, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "ATENCIÓN si en la condición NO hay seleccionados los eliimina todos";
            // 
            // dtpFechaPrecioViejo
            // 
            this.dtpFechaPrecioViejo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFechaPrecioViejo.Location = new System.Drawing.Point(243, 211);
            this.dtpFechaPrecioViejo.Name = "dtpFechaPrecioViejo";
            this.dtpFechaPrecioViejo.Size = new System.Drawing.Size(132, 20);
            this.dtpFechaPrecioViejo.TabIndex = 19;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(202, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(250, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Por defecto en la condición se usa las propiedades";
            // 
            // cmbMoneda
            // 
            this.cmbMoneda.CancelKeys = true;
            this.cmbMoneda.FormattingEnabled = true;
            this.cmbMoneda.Location = new System.Drawing.Point(243, 242);
            this.cmbMoneda.Name = "cmbMoneda";
            this.cmbMoneda.Size = new System.Drawing.Size(267, 21);
            this.cmbMoneda.TabIndex = 21;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(240, 214);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "de";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(202, 270);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(309, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = "NOTA: en caso de ser otra moneda se toma el precio actualizado";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(202, 245);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(22, 13);
            this.label6.TabIndex = 24;
            this.label6.Text = "en";
            // 
            // frmBorradoMasivoArticulos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 376);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbMoneda);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtpFechaPrecioViejo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbCondiciones);
            this.Controls.Add(this.chkSinRubro);
            this.Controls.Add(this.btnBorrar);
            this.Controls.Add(this.chkPrecioViejo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkSinPrecio);
            this.Controls.Add(this.chkSinMarca);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBorradoMasivoArticulos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DEBA - Borrado masivo de artículos";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBorradoMasivoArticulos_FormClosing);
            this.Shown += new System.EventHandler(this.frmBorradoMasivoArticulos_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.CheckBox chkSinMarca;
    private System.Windows.Forms.CheckBox chkSinPrecio;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.CheckBox chkPrecioViejo;
    private System.Windows.Forms.Button btnBorrar;
    private System.Windows.Forms.CheckBox chkSinRubro;
    private ComboBoxEx cmbCondiciones;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.DateTimePicker dtpFechaPrecioViejo;
    private System.Windows.Forms.Label label3;
    private ComboBoxEx cmbMoneda;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
}
}
