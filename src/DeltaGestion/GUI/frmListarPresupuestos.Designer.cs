namespace DeltaGestion.GUI
{
    partial class frmListarPresupuestos
    {
        /// <summary>
        /// Plain designer: builds the controls declared in frmListarPresupuestos.cs and wires the
        /// handlers the pieces define. The grid columns come from the bound report rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.dtpDesde = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtpHasta = new System.Windows.Forms.DateTimePicker();
            this.btnAtras = new System.Windows.Forms.Button();
            this.btnAdelante = new System.Windows.Forms.Button();
            this.btnListarPresupuestos = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbEstado = new DeltaGestion.ComboBoxEx();
            this.gbxCondicionVenta = new System.Windows.Forms.GroupBox();
            this.cmbCondicionVenta = new DeltaGestion.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFiltroImpreso = new DeltaGestion.TextBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFiltroCliente = new DeltaGestion.TextBoxEx();
            this.gbxDocumentos = new System.Windows.Forms.GroupBox();
            this.dgvDocumentos = new System.Windows.Forms.DataGridView();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.lblIVA = new System.Windows.Forms.Label();
            this.txtTotalDocumentos = new DeltaGestion.TextBoxEx();
            this.btnImprimirListadoDocumentos = new System.Windows.Forms.Button();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.groupBox18.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.gbxCondicionVenta.SuspendLayout();
            this.gbxDocumentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentos)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.dtpDesde);
            this.groupBox18.Location = new System.Drawing.Point(12, 8);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(130, 50);
            this.groupBox18.Text = "Desde";
            this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDesde.Location = new System.Drawing.Point(8, 20);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new System.Drawing.Size(114, 22);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtpHasta);
            this.groupBox1.Location = new System.Drawing.Point(148, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(130, 50);
            this.groupBox1.Text = "Hasta";
            this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHasta.Location = new System.Drawing.Point(8, 20);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(114, 22);
            // 
            // btnAtras / btnAdelante / btnListarPresupuestos
            // 
            this.btnAtras.Location = new System.Drawing.Point(284, 20);
            this.btnAtras.Name = "btnAtras";
            this.btnAtras.Size = new System.Drawing.Size(32, 32);
            this.btnAtras.Text = "<";
            this.btnAtras.UseVisualStyleBackColor = true;
            this.btnAdelante.Location = new System.Drawing.Point(318, 20);
            this.btnAdelante.Name = "btnAdelante";
            this.btnAdelante.Size = new System.Drawing.Size(32, 32);
            this.btnAdelante.Text = ">";
            this.btnAdelante.UseVisualStyleBackColor = true;
            this.btnListarPresupuestos.Location = new System.Drawing.Point(356, 16);
            this.btnListarPresupuestos.Name = "btnListarPresupuestos";
            this.btnListarPresupuestos.Size = new System.Drawing.Size(90, 40);
            this.btnListarPresupuestos.Text = "Listar";
            this.btnListarPresupuestos.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbEstado);
            this.groupBox4.Location = new System.Drawing.Point(452, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(140, 50);
            this.groupBox4.Text = "Estado";
            this.cmbEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEstado.Location = new System.Drawing.Point(8, 20);
            this.cmbEstado.Name = "cmbEstado";
            this.cmbEstado.Size = new System.Drawing.Size(124, 24);
            // 
            // gbxCondicionVenta
            // 
            this.gbxCondicionVenta.Controls.Add(this.cmbCondicionVenta);
            this.gbxCondicionVenta.Location = new System.Drawing.Point(598, 8);
            this.gbxCondicionVenta.Name = "gbxCondicionVenta";
            this.gbxCondicionVenta.Size = new System.Drawing.Size(170, 50);
            this.gbxCondicionVenta.Text = "Condición de venta";
            this.cmbCondicionVenta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCondicionVenta.Location = new System.Drawing.Point(8, 20);
            this.cmbCondicionVenta.Name = "cmbCondicionVenta";
            this.cmbCondicionVenta.Size = new System.Drawing.Size(154, 24);
            // 
            // filters
            // 
            this.label1.Location = new System.Drawing.Point(12, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 18);
            this.label1.Text = "Número";
            this.txtFiltroImpreso.Location = new System.Drawing.Point(74, 63);
            this.txtFiltroImpreso.Name = "txtFiltroImpreso";
            this.txtFiltroImpreso.Size = new System.Drawing.Size(120, 22);
            this.label2.Location = new System.Drawing.Point(204, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 18);
            this.label2.Text = "Cliente";
            this.txtFiltroCliente.Location = new System.Drawing.Point(266, 63);
            this.txtFiltroCliente.Name = "txtFiltroCliente";
            this.txtFiltroCliente.Size = new System.Drawing.Size(260, 22);
            // 
            // gbxDocumentos
            // 
            this.gbxDocumentos.Controls.Add(this.btnColumnsWidth);
            this.gbxDocumentos.Controls.Add(this.dgvDocumentos);
            this.gbxDocumentos.Location = new System.Drawing.Point(12, 92);
            this.gbxDocumentos.Name = "gbxDocumentos";
            this.gbxDocumentos.Size = new System.Drawing.Size(760, 390);
            this.gbxDocumentos.Text = "Presupuestos";
            this.dgvDocumentos.AllowUserToAddRows = false;
            this.dgvDocumentos.AllowUserToDeleteRows = false;
            this.dgvDocumentos.Location = new System.Drawing.Point(8, 40);
            this.dgvDocumentos.Name = "dgvDocumentos";
            this.dgvDocumentos.ReadOnly = true;
            this.dgvDocumentos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocumentos.Size = new System.Drawing.Size(744, 342);
            this.btnColumnsWidth.Location = new System.Drawing.Point(732, 14);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(20, 20);
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            // 
            // bottom row
            // 
            this.lblIVA.Location = new System.Drawing.Point(12, 497);
            this.lblIVA.Name = "lblIVA";
            this.lblIVA.Size = new System.Drawing.Size(50, 18);
            this.lblIVA.Text = "Total";
            this.txtTotalDocumentos.Location = new System.Drawing.Point(64, 494);
            this.txtTotalDocumentos.Name = "txtTotalDocumentos";
            this.txtTotalDocumentos.ReadOnly = true;
            this.txtTotalDocumentos.Size = new System.Drawing.Size(130, 22);
            this.txtTotalDocumentos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.btnEliminar.Location = new System.Drawing.Point(452, 488);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(100, 36);
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnExcel.Location = new System.Drawing.Point(558, 488);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(100, 36);
            this.btnExcel.Text = "Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnImprimirListadoDocumentos.Location = new System.Drawing.Point(664, 488);
            this.btnImprimirListadoDocumentos.Name = "btnImprimirListadoDocumentos";
            this.btnImprimirListadoDocumentos.Size = new System.Drawing.Size(108, 36);
            this.btnImprimirListadoDocumentos.Text = "Imprimir";
            this.btnImprimirListadoDocumentos.UseVisualStyleBackColor = true;
            // 
            // frmListarPresupuestos
            // 
            this.ClientSize = new System.Drawing.Size(784, 534);
            this.Controls.Add(this.groupBox18);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnAtras);
            this.Controls.Add(this.btnAdelante);
            this.Controls.Add(this.btnListarPresupuestos);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.gbxCondicionVenta);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFiltroImpreso);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFiltroCliente);
            this.Controls.Add(this.gbxDocumentos);
            this.Controls.Add(this.lblIVA);
            this.Controls.Add(this.txtTotalDocumentos);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnExcel);
            this.Controls.Add(this.btnImprimirListadoDocumentos);
            this.Name = "frmListarPresupuestos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Listado de presupuestos";
            this.Shown += this.frmListarPresupuestos_Shown;
            this.FormClosing += this.frmListarPresupuestos_FormClosing;
            this.btnListarPresupuestos.Click += this.btnListarDocumentos_Click;
            this.btnAtras.Click += this.btnAtras_Click;
            this.btnAdelante.Click += this.btnAdelante_Click;
            this.btnColumnsWidth.Click += this.btnColumnsWidth_Click;
            this.btnImprimirListadoDocumentos.Click += this.btnImprimirListadoDocumentos_Click;
            this.btnExcel.Click += this.btnExcel_Click;
            this.txtFiltroImpreso.TextChanged += this.txtFiltroImpreso_TextChanged;
            this.txtFiltroCliente.TextChanged += this.txtFiltroCliente_TextChanged;
            this.dgvDocumentos.MouseClick += this.dgvDocumentos_MouseClick;
            this.dgvDocumentos.Leave += this.dgvDocumentos_Leave;
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentos)).EndInit();
            this.gbxDocumentos.ResumeLayout(false);
            this.gbxCondicionVenta.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The export re-enables btnExcel on every way out, so the click disables it first.
        /// </summary>
        private void btnExcel_Click(object sender, System.EventArgs e)
        {
            btnExcel.Enabled = false;
            ExportaraExcel();
        }
    }
}
