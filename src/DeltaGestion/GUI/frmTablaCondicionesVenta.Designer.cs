namespace DeltaGestion.GUI
{
    partial class frmTablaCondicionesVenta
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
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTablaCondicionesVenta));
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvCondiciones = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDias = new DeltaGestion.TextBoxEx();
            this.gbxCDC = new System.Windows.Forms.GroupBox();
            this.txtNombre = new DeltaGestion.TextBoxEx();
            this.chkNoConfirmarReciboAutomatico = new DeltaGestion.CheckBoxEx();
            this.chkNoSeleccionarCondVentaPresupuesto = new DeltaGestion.CheckBoxEx();
            this.chkNoSeleccionarCondVentaFactura = new DeltaGestion.CheckBoxEx();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCondiciones)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbxCDC.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEliminar
            // 
            this.btnEliminar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEliminar.Image = global::DeltaGestion.Properties.Resources.eliminar32x32;
            this.btnEliminar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEliminar.Location = new System.Drawing.Point(5, 789);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEliminar.Size = new System.Drawing.Size(127, 44);
            this.btnEliminar.TabIndex = 3;
            this.btnEliminar.Text = "* Eliminar";
            this.btnEliminar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnAgregar
            // 
            this.btnAgregar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgregar.Image = global::DeltaGestion.Properties.Resources.agregar32x32;
            this.btnAgregar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAgregar.Location = new System.Drawing.Point(9, 319);
            this.btnAgregar.Margin = new System.Windows.Forms.Padding(4);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAgregar.Size = new System.Drawing.Size(115, 44);
            this.btnAgregar.TabIndex = 2;
            this.btnAgregar.Text = "* Agregar";
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvCondiciones);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(5, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(520, 319);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // dgvCondiciones
            // 
            this.dgvCondiciones.AllowUserToAddRows = false;
            this.dgvCondiciones.AllowUserToDeleteRows = false;
            this.dgvCondiciones.AllowUserToResizeColumns = false;
            this.dgvCondiciones.AllowUserToResizeRows = false;
            this.dgvCondiciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCondiciones.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.dgvCondiciones.Location = new System.Drawing.Point(9, 35);
            this.dgvCondiciones.MultiSelect = false;
            this.dgvCondiciones.Name = "dgvCondiciones";
            this.dgvCondiciones.RowHeadersVisible = false;
            this.dgvCondiciones.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dgvCondiciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCondiciones.Size = new System.Drawing.Size(501, 272);
            this.dgvCondiciones.TabIndex = 3;
            this.dgvCondiciones.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCondiciones_CellClick);
            this.dgvCondiciones.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCondiciones_CellContentClick);
            this.dgvCondiciones.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCondiciones_CellDoubleClick);
            this.dgvCondiciones.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCondiciones_CellEndEdit);
            this.dgvCondiciones.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvCondiciones_CurrentCellDirtyStateChanged);
            this.dgvCondiciones.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCondiciones_DataError);
            this.dgvCondiciones.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvCondiciones_EditingControlShowing);
            this.dgvCondiciones.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvCondiciones_MouseClick);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.gbxCDC);
            this.groupBox3.Controls.Add(this.btnAgregar);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(5, 329);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(520, 491);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Nueva condición de pago";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtDias);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(9, 253);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(480, 60);
            this.groupBox2.TabIndex = 48;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Días";
            // 
            // txtDias
            // 
            this.txtDias.IsDecimalNumeric = false;
            this.txtDias.Location = new System.Drawing.Point(9, 26);
            this.txtDias.Multiline = false;
            this.txtDias.Name = "txtDias";
            this.txtDias.Size = new System.Drawing.Size(423, 27);
            this.txtDias.TabIndex = 47;
            this.txtDias.Tag = "";
            // 
            // gbxCDC
            // 
            this.gbxCDC.Controls.Add(this.txtNombre);
            this.gbxCDC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCDC.Location = new System.Drawing.Point(9, 29);
            this.gbxCDC.Name = "gbxCDC";
            this.gbxCDC.Size = new System.Drawing.Size(480, 62);
            this.gbxCDC.TabIndex = 44;
            this.gbxCDC.TabStop = false;
            this.gbxCDC.Text = "Nombre";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new System.Drawing.Point(9, 27);
            this.txtNombre.Multiline = false;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(423, 27);
            this.txtNombre.TabIndex = 40;
            this.txtNombre.Tag = "";
            // 
            // chkNoConfirmarReciboAutomatico
            // 
            this.chkNoConfirmarReciboAutomatico.AutoSize = true;
            this.chkNoConfirmarReciboAutomatico.Location = new System.Drawing.Point(9, 829);
            this.chkNoConfirmarReciboAutomatico.Name = "chkNoConfirmarReciboAutomatico";
            this.chkNoConfirmarReciboAutomatico.Size = new System.Drawing.Size(103, 21);
            this.chkNoConfirmarReciboAutomatico.TabIndex = 9;
            this.chkNoConfirmarReciboAutomatico.Text = "Pre-cargar";
            this.chkNoConfirmarReciboAutomatico.UseVisualStyleBackColor = true;
            this.chkNoConfirmarReciboAutomatico.CheckedChanged += new System.EventHandler(this.chkNo_CheckedChanged);
            // 
            // chkNoSeleccionarCondVentaPresupuesto
            // 
            this.chkNoSeleccionarCondVentaPresupuesto.AutoSize = true;
            this.chkNoSeleccionarCondVentaPresupuesto.Location = new System.Drawing.Point(9, 870);
            this.chkNoSeleccionarCondVentaPresupuesto.Name = "chkNoSeleccionarCondVentaPresupuesto";
            this.chkNoSeleccionarCondVentaPresupuesto.Size = new System.Drawing.Size(169, 21);
            this.chkNoSeleccionarCondVentaPresupuesto.TabIndex = 10;
            this.chkNoSeleccionarCondVentaPresupuesto.Text = "No pre-seleccionar";
            this.chkNoSeleccionarCondVentaPresupuesto.UseVisualStyleBackColor = true;
            this.chkNoSeleccionarCondVentaPresupuesto.CheckedChanged += new System.EventHandler(this.chkNo_CheckedChanged);
            // 
            // chkNoSeleccionarCondVentaFactura
            // 
            this.chkNoSeleccionarCondVentaFactura.AutoSize = true;
            this.chkNoSeleccionarCondVentaFactura.Location = new System.Drawing.Point(9, 910);
            this.chkNoSeleccionarCondVentaFactura.Name = "chkNoSeleccionarCondVentaFactura";
            this.chkNoSeleccionarCondVentaFactura.Size = new System.Drawing.Size(169, 21);
            this.chkNoSeleccionarCondVentaFactura.TabIndex = 11;
            this.chkNoSeleccionarCondVentaFactura.Text = "No pre-seleccionar";
            this.chkNoSeleccionarCondVentaFactura.UseVisualStyleBackColor = true;
            this.chkNoSeleccionarCondVentaFactura.CheckedChanged += new System.EventHandler(this.chkNo_CheckedChanged);
            // 
            // frmTablaCondicionesVenta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(530, 849);
            this.Controls.Add(this.chkNoSeleccionarCondVentaFactura);
            this.Controls.Add(this.chkNoSeleccionarCondVentaPresupuesto);
            this.Controls.Add(this.chkNoConfirmarReciboAutomatico);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTablaCondicionesVenta";
            this.Text = "Condiciones de pago";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTablaCondicionesVenta_FormClosing);
            this.Shown += new System.EventHandler(this.frmTablaCondicionesVenta_Shown);
            this.Move += new System.EventHandler(this.frmTablaCondicionesVenta_Move);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCondiciones)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbxCDC.ResumeLayout(false);
            this.gbxCDC.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private TextBoxEx txtDias;
        private System.Windows.Forms.GroupBox gbxCDC;
        private TextBoxEx txtNombre;
        private System.Windows.Forms.DataGridView dgvCondiciones;
        private CheckBoxEx chkNoConfirmarReciboAutomatico;
        private CheckBoxEx chkNoSeleccionarCondVentaPresupuesto;
        private CheckBoxEx chkNoSeleccionarCondVentaFactura;
    }
}
