namespace DeltaGestion.GUI
{
    public partial class frmCostosProveedores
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCostosProveedores));
            this.gbxArticulos = new System.Windows.Forms.GroupBox();
            this.dgvArticulos = new DeltaGestion.CustomDataGridView();
            this.lblCargandoArticulos = new System.Windows.Forms.Label();
            this.btnModificarDescuento = new System.Windows.Forms.Button();
            this.lblDescuentoLista = new System.Windows.Forms.Label();
            this.txtDescuentoLista = new DeltaGestion.TextBoxEx();
            this.rdbModificarCostoLista = new System.Windows.Forms.RadioButton();
            this.rdbModificarDescuentoLista = new System.Windows.Forms.RadioButton();
            this.rdbModificarCostoNeto = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkFiltrarPorProveedor = new DeltaGestion.CheckBoxEx();
            this.btnBuscarProveedor = new System.Windows.Forms.Button();
            this.txtProveedor = new DeltaGestion.TextBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.chkActualizarFechaCosto = new DeltaGestion.GUI.CheckBoxCambiado();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkActualizarFechaSinCambios = new DeltaGestion.GUI.CheckBoxCambiado();
            this.dtpFecha = new System.Windows.Forms.DateTimePicker();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.rdbMarcaContiene = new System.Windows.Forms.RadioButton();
            this.rdbRubroContiene = new System.Windows.Forms.RadioButton();
            this.rdbCodigoFinaliza = new System.Windows.Forms.RadioButton();
            this.rdbCodigoContiene = new System.Windows.Forms.RadioButton();
            this.rdbCodigoEmpieza = new System.Windows.Forms.RadioButton();
            this.rdbDescripcionContiene = new System.Windows.Forms.RadioButton();
            this.txtFiltro = new DeltaGestion.TextBoxEx();
            this.gbxArticulos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxArticulos
            // 
            this.gbxArticulos.Controls.Add(this.lblCargandoArticulos);
            this.gbxArticulos.Controls.Add(this.btnModificarDescuento);
            this.gbxArticulos.Controls.Add(this.lblDescuentoLista);
            this.gbxArticulos.Controls.Add(this.txtDescuentoLista);
            this.gbxArticulos.Controls.Add(this.rdbModificarCostoLista);
            this.gbxArticulos.Controls.Add(this.rdbModificarDescuentoLista);
            this.gbxArticulos.Controls.Add(this.rdbModificarCostoNeto);
            this.gbxArticulos.Controls.Add(this.dgvArticulos);
            this.gbxArticulos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.gbxArticulos.Location = new System.Drawing.Point(3, 97);
            this.gbxArticulos.Name = "gbxArticulos";
            this.gbxArticulos.Size = new System.Drawing.Size(829, 504);
            this.gbxArticulos.TabIndex = 0;
            this.gbxArticulos.TabStop = false;
            this.gbxArticulos.Text = "Artículos";
            // 
            // dgvArticulos
            // 
            this.dgvArticulos.AllowUserToAddRows = false;
            this.dgvArticulos.AllowUserToDeleteRows = false;
            this.dgvArticulos.AllowUserToResizeColumns = false;
            this.dgvArticulos.AllowUserToResizeRows = false;
            this.dgvArticulos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvArticulos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvArticulos.Location = new System.Drawing.Point(9, 39);
            this.dgvArticulos.MultiSelect = false;
            this.dgvArticulos.Name = "dgvArticulos";
            this.dgvArticulos.RowHeadersVisible = false;
            this.dgvArticulos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvArticulos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvArticulos.Size = new System.Drawing.Size(814, 459);
            this.dgvArticulos.TabIndex = 0;
            this.dgvArticulos.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItems_CellClick);
            this.dgvArticulos.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItems_CellEndEdit);
            this.dgvArticulos.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvItems_DataError);
            this.dgvArticulos.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvItems_EditingControlShowing);
            this.dgvArticulos.Leave += new System.EventHandler(this.dgvArticulos_Leave);
            this.dgvArticulos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvItems_MouseClick);
            this.dgvArticulos.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvItems_MouseDown);
            // 
            // lblCargandoArticulos
            // 
            this.lblCargandoArticulos.Location = new System.Drawing.Point(316, 242);
            this.lblCargandoArticulos.Name = "lblCargandoArticulos";
            this.lblCargandoArticulos.Size = new System.Drawing.Size(198, 34);
            this.lblCargandoArticulos.TabIndex = 6;
            this.lblCargandoArticulos.Text = "Cargando, por favor aguarde...";
            this.lblCargandoArticulos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCargandoArticulos.Visible = false;
            // 
            // btnModificarDescuento
            // 
            this.btnModificarDescuento.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnModificarDescuento.Location = new System.Drawing.Point(605, 10);
            this.btnModificarDescuento.Margin = new System.Windows.Forms.Padding(1);
            this.btnModificarDescuento.Name = "btnModificarDescuento";
            this.btnModificarDescuento.Size = new System.Drawing.Size(197, 26);
            this.btnModificarDescuento.TabIndex = 60;
            this.btnModificarDescuento.Text = "Modificar descuentos y F. Costo Seleccionados";
            this.btnModificarDescuento.UseVisualStyleBackColor = true;
            this.btnModificarDescuento.Visible = false;
            this.btnModificarDescuento.Click += new System.EventHandler(this.btnModificarDescuento_Click);
            // 
            // lblDescuentoLista
            // 
            this.lblDescuentoLista.AutoSize = true;
            this.lblDescuentoLista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescuentoLista.Location = new System.Drawing.Point(421, 18);
            this.lblDescuentoLista.Name = "lblDescuentoLista";
            this.lblDescuentoLista.Size = new System.Drawing.Size(95, 13);
            this.lblDescuentoLista.TabIndex = 5;
            this.lblDescuentoLista.Text = "Descuento/Suma:";
            this.lblDescuentoLista.Visible = false;
            // 
            // txtDescuentoLista
            // 
            this.txtDescuentoLista.Location = new System.Drawing.Point(517, 12);
            this.txtDescuentoLista.Name = "txtDescuentoLista";
            this.txtDescuentoLista.Size = new System.Drawing.Size(82, 22);
            this.txtDescuentoLista.IsDecimalNumeric = true;
            this.txtDescuentoLista.LastControlForm = false;
            this.txtDescuentoLista.TabIndex = 4;
            this.txtDescuentoLista.Visible = false;
            this.txtDescuentoLista.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDescuentoLista_KeyPress);
            // 
            // rdbModificarCostoLista
            // 
            this.rdbModificarCostoLista.AutoSize = true;
            this.rdbModificarCostoLista.Location = new System.Drawing.Point(115, 16);
            this.rdbModificarCostoLista.Name = "rdbModificarCostoLista";
            this.rdbModificarCostoLista.Size = new System.Drawing.Size(99, 17);
            this.rdbModificarCostoLista.TabIndex = 1;
            this.rdbModificarCostoLista.Text = "C. de lista (S/IVA)";
            this.rdbModificarCostoLista.UseVisualStyleBackColor = true;
            this.rdbModificarCostoLista.CheckedChanged += new System.EventHandler(this.rdbCostoModificado_CheckedChanged);
            // 
            // rdbModificarDescuentoLista
            // 
            this.rdbModificarDescuentoLista.AutoSize = true;
            this.rdbModificarDescuentoLista.Location = new System.Drawing.Point(223, 16);
            this.rdbModificarDescuentoLista.Name = "rdbModificarDescuentoLista";
            this.rdbModificarDescuentoLista.Size = new System.Drawing.Size(153, 17);
            this.rdbModificarDescuentoLista.TabIndex = 2;
            this.rdbModificarDescuentoLista.Text = "% Descuento de lista (S/IVA)";
            this.rdbModificarDescuentoLista.UseVisualStyleBackColor = true;
            this.rdbModificarDescuentoLista.CheckedChanged += new System.EventHandler(this.rdbCostoModificado_CheckedChanged);
            // 
            // rdbModificarCostoNeto
            // 
            this.rdbModificarCostoNeto.AutoSize = true;
            this.rdbModificarCostoNeto.Checked = true;
            this.rdbModificarCostoNeto.Location = new System.Drawing.Point(379, 16);
            this.rdbModificarCostoNeto.Name = "rdbModificarCostoNeto";
            this.rdbModificarCostoNeto.Size = new System.Drawing.Size(97, 17);
            this.rdbModificarCostoNeto.TabIndex = 3;
            this.rdbModificarCostoNeto.TabStop = true;
            this.rdbModificarCostoNeto.Text = "C. neto (c/IVA)";
            this.rdbModificarCostoNeto.UseVisualStyleBackColor = true;
            this.rdbModificarCostoNeto.CheckedChanged += new System.EventHandler(this.rdbCostoModificado_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkFiltrarPorProveedor);
            this.groupBox2.Controls.Add(this.btnBuscarProveedor);
            this.groupBox2.Controls.Add(this.txtProveedor);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.chkActualizarFechaCosto);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.rdbMarcaContiene);
            this.groupBox2.Controls.Add(this.rdbRubroContiene);
            this.groupBox2.Controls.Add(this.rdbCodigoFinaliza);
            this.groupBox2.Controls.Add(this.rdbCodigoContiene);
            this.groupBox2.Controls.Add(this.rdbCodigoEmpieza);
            this.groupBox2.Controls.Add(this.rdbDescripcionContiene);
            this.groupBox2.Controls.Add(this.txtFiltro);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(829, 90);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // chkFiltrarPorProveedor
            // 
            this.chkFiltrarPorProveedor.AutoSize = true;
            this.chkFiltrarPorProveedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.chkFiltrarPorProveedor.Location = new System.Drawing.Point(631, 33);
            this.chkFiltrarPorProveedor.Name = "chkFiltrarPorProveedor";
            this.chkFiltrarPorProveedor.Size = new System.Drawing.Size(153, 24);
            this.chkFiltrarPorProveedor.TabIndex = 65;
            this.chkFiltrarPorProveedor.Text = "Filtrar por prov.";
            this.chkFiltrarPorProveedor.UseVisualStyleBackColor = true;
            this.chkFiltrarPorProveedor.CheckedChanged += new System.EventHandler(this.chkFiltrarPorProveedor_CheckedChanged);
            // 
            // btnBuscarProveedor
            // 
            this.btnBuscarProveedor.Image = global::DeltaGestion.Properties.Resources.buscar16x16;
            this.btnBuscarProveedor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBuscarProveedor.Location = new System.Drawing.Point(379, 31);
            this.btnBuscarProveedor.Margin = new System.Windows.Forms.Padding(1);
            this.btnBuscarProveedor.Name = "btnBuscarProveedor";
            this.btnBuscarProveedor.Size = new System.Drawing.Size(126, 26);
            this.btnBuscarProveedor.TabIndex = 64;
            this.btnBuscarProveedor.Text = "Buscar proveedor";
            this.btnBuscarProveedor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBuscarProveedor.UseVisualStyleBackColor = true;
            this.btnBuscarProveedor.Click += new System.EventHandler(this.btnBuscarProveedor_Click);
            // 
            // txtProveedor
            // 
            this.txtProveedor.Location = new System.Drawing.Point(509, 34);
            this.txtProveedor.Name = "txtProveedor";
            this.txtProveedor.ReadOnly = true;
            this.txtProveedor.Size = new System.Drawing.Size(116, 22);
            this.txtProveedor.TabIndex = 63;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(424, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 62;
            this.label3.Text = "Proveedor ID:";
            // 
            // chkActualizarFechaCosto
            // 
            this.chkActualizarFechaCosto.AutoSize = true;
            this.chkActualizarFechaCosto.Checked = true;
            this.chkActualizarFechaCosto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActualizarFechaCosto.Location = new System.Drawing.Point(281, 15);
            this.chkActualizarFechaCosto.Name = "chkActualizarFechaCosto";
            this.chkActualizarFechaCosto.Size = new System.Drawing.Size(165, 17);
            this.chkActualizarFechaCosto.TabIndex = 5;
            this.chkActualizarFechaCosto.Text = "Actualizar fecha de costo";
            this.chkActualizarFechaCosto.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkActualizarFechaSinCambios);
            this.groupBox3.Controls.Add(this.dtpFecha);
            this.groupBox3.Controls.Add(this.btnColumnsWidth);
            this.groupBox3.Location = new System.Drawing.Point(574, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(250, 55);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            // 
            // chkActualizarFechaSinCambios
            // 
            this.chkActualizarFechaSinCambios.Checked = true;
            this.chkActualizarFechaSinCambios.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActualizarFechaSinCambios.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkActualizarFechaSinCambios.Location = new System.Drawing.Point(6, 32);
            this.chkActualizarFechaSinCambios.Name = "chkActualizarFechaSinCambios";
            this.chkActualizarFechaSinCambios.Size = new System.Drawing.Size(240, 17);
            this.chkActualizarFechaSinCambios.TabIndex = 5;
            this.chkActualizarFechaSinCambios.Text = "Act.fecha de los que no tuvieran cambios";
            this.chkActualizarFechaSinCambios.UseVisualStyleBackColor = true;
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFecha.Location = new System.Drawing.Point(6, 7);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new System.Drawing.Size(100, 22);
            this.dtpFecha.TabIndex = 4;
            this.dtpFecha.Tag = "";
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(113, 4);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(128, 23);
            this.btnColumnsWidth.TabIndex = 20;
            this.btnColumnsWidth.TabStop = false;
            this.btnColumnsWidth.Text = "Ancho de las columnas";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // rdbMarcaContiene
            // 
            this.rdbMarcaContiene.AutoSize = true;
            this.rdbMarcaContiene.Location = new System.Drawing.Point(165, 55);
            this.rdbMarcaContiene.Name = "rdbMarcaContiene";
            this.rdbMarcaContiene.Size = new System.Drawing.Size(94, 17);
            this.rdbMarcaContiene.TabIndex = 4;
            this.rdbMarcaContiene.Text = "Marca contiene";
            this.rdbMarcaContiene.UseVisualStyleBackColor = true;
            this.rdbMarcaContiene.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbRubroContiene
            // 
            this.rdbRubroContiene.AutoSize = true;
            this.rdbRubroContiene.Location = new System.Drawing.Point(265, 55);
            this.rdbRubroContiene.Name = "rdbRubroContiene";
            this.rdbRubroContiene.Size = new System.Drawing.Size(96, 17);
            this.rdbRubroContiene.TabIndex = 5;
            this.rdbRubroContiene.Text = "Rubro contiene";
            this.rdbRubroContiene.UseVisualStyleBackColor = true;
            this.rdbRubroContiene.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbCodigoFinaliza
            // 
            this.rdbCodigoFinaliza.AutoSize = true;
            this.rdbCodigoFinaliza.Location = new System.Drawing.Point(86, 55);
            this.rdbCodigoFinaliza.Name = "rdbCodigoFinaliza";
            this.rdbCodigoFinaliza.Size = new System.Drawing.Size(73, 17);
            this.rdbCodigoFinaliza.TabIndex = 3;
            this.rdbCodigoFinaliza.Text = "Cód. finaliza";
            this.rdbCodigoFinaliza.UseVisualStyleBackColor = true;
            this.rdbCodigoFinaliza.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbCodigoContiene
            // 
            this.rdbCodigoContiene.AutoSize = true;
            this.rdbCodigoContiene.Location = new System.Drawing.Point(8, 55);
            this.rdbCodigoContiene.Name = "rdbCodigoContiene";
            this.rdbCodigoContiene.Size = new System.Drawing.Size(73, 17);
            this.rdbCodigoContiene.TabIndex = 0;
            this.rdbCodigoContiene.Text = "Cód. contiene";
            this.rdbCodigoContiene.UseVisualStyleBackColor = true;
            this.rdbCodigoContiene.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbCodigoEmpieza
            // 
            this.rdbCodigoEmpieza.AutoSize = true;
            this.rdbCodigoEmpieza.Checked = true;
            this.rdbCodigoEmpieza.Location = new System.Drawing.Point(383, 55);
            this.rdbCodigoEmpieza.Name = "rdbCodigoEmpieza";
            this.rdbCodigoEmpieza.Size = new System.Drawing.Size(80, 17);
            this.rdbCodigoEmpieza.TabIndex = 2;
            this.rdbCodigoEmpieza.TabStop = true;
            this.rdbCodigoEmpieza.Text = "Cód. empieza";
            this.rdbCodigoEmpieza.UseVisualStyleBackColor = true;
            this.rdbCodigoEmpieza.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbDescripcionContiene
            // 
            this.rdbDescripcionContiene.AutoSize = true;
            this.rdbDescripcionContiene.Location = new System.Drawing.Point(469, 55);
            this.rdbDescripcionContiene.Name = "rdbDescripcionContiene";
            this.rdbDescripcionContiene.Size = new System.Drawing.Size(119, 17);
            this.rdbDescripcionContiene.TabIndex = 1;
            this.rdbDescripcionContiene.Text = "Descripción contiene";
            this.rdbDescripcionContiene.UseVisualStyleBackColor = true;
            this.rdbDescripcionContiene.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // txtFiltro
            // 
            this.txtFiltro.LastControlForm = false;
            this.txtFiltro.Location = new System.Drawing.Point(8, 15);
            this.txtFiltro.Name = "txtFiltro";
            this.txtFiltro.Size = new System.Drawing.Size(560, 35);
            this.txtFiltro.TabIndex = 0;
            this.txtFiltro.TextChanged += new System.EventHandler(this.txtBusqueda_TextChanged);
            this.txtFiltro.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBusqueda_KeyUp);
            // 
            // frmCostosProveedores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(838, 654);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbxArticulos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCostosProveedores";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Costos de proveedores";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmModificarArticulo_FormClosing);
            this.Shown += new System.EventHandler(this.frmModificarArticulo_Shown);
            this.Click += new System.EventHandler(this.frmModificarArticulo_Click);
            this.gbxArticulos.ResumeLayout(false);
            this.gbxArticulos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbxArticulos;
        private System.Windows.Forms.GroupBox groupBox2;
        private TextBoxEx txtFiltro;
        private System.Windows.Forms.RadioButton rdbMarcaContiene;
        private System.Windows.Forms.RadioButton rdbRubroContiene;
        private System.Windows.Forms.RadioButton rdbCodigoFinaliza;
        private System.Windows.Forms.RadioButton rdbCodigoContiene;
        private System.Windows.Forms.RadioButton rdbCodigoEmpieza;
        private System.Windows.Forms.RadioButton rdbDescripcionContiene;
        private System.Windows.Forms.Label lblDescuentoLista;
        private TextBoxEx txtDescuentoLista;
        private System.Windows.Forms.RadioButton rdbModificarCostoLista;
        private System.Windows.Forms.RadioButton rdbModificarDescuentoLista;
        private System.Windows.Forms.RadioButton rdbModificarCostoNeto;
        private System.Windows.Forms.Label lblCargandoArticulos;
        private System.Windows.Forms.Button btnModificarDescuento;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnBuscarProveedor;
        private TextBoxEx txtProveedor;
        private System.Windows.Forms.Label label3;
        private CheckBoxEx chkFiltrarPorProveedor;
        private System.Windows.Forms.DateTimePicker dtpFecha;
    }
}
