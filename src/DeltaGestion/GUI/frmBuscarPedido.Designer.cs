namespace DeltaGestion.GUI
{
    partial class frmBuscarPedido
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuscarPedido));
            this.btnSeleccionar = new System.Windows.Forms.Button();
            this.gbxPedidos = new System.Windows.Forms.GroupBox();
            this.dgvPedidos = new System.Windows.Forms.DataGridView();
            this.gbxBuscar = new System.Windows.Forms.GroupBox();
            this.rdbReferencia = new System.Windows.Forms.RadioButton();
            this.rdbNumero = new System.Windows.Forms.RadioButton();
            this.rdbCliente = new System.Windows.Forms.RadioButton();
            this.txtBusqueda = new TextBoxEx();
            this.gbxPedidos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedidos)).BeginInit();
            this.gbxBuscar.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Enabled = false;
            this.btnSeleccionar.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeleccionar.Image = global::DeltaGestion.Properties.Resources.click_izquierdo32x32;
            this.btnSeleccionar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSeleccionar.Location = new System.Drawing.Point(523, 470);
            this.btnSeleccionar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(305, 51);
            this.btnSeleccionar.TabIndex = 2;
            this.btnSeleccionar.Text = "Seleccionar";
            this.btnSeleccionar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSeleccionar.UseVisualStyleBackColor = true;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // gbxPedidos
            // 
            this.gbxPedidos.Controls.Add(this.dgvPedidos);
            this.gbxPedidos.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.gbxPedidos.Location = new System.Drawing.Point(12, 62);
            this.gbxPedidos.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxPedidos.Name = "gbxPedidos";
            this.gbxPedidos.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxPedidos.Size = new System.Drawing.Size(816, 399);
            this.gbxPedidos.TabIndex = 0;
            this.gbxPedidos.TabStop = false;
            this.gbxPedidos.Text = "Elija un pedido";
            // 
            // dgvPedidos
            // 
            this.dgvPedidos.AllowUserToAddRows = false;
            this.dgvPedidos.AllowUserToDeleteRows = false;
            this.dgvPedidos.AllowUserToResizeColumns = false;
            this.dgvPedidos.AllowUserToResizeRows = false;
            this.dgvPedidos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvPedidos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPedidos.Location = new System.Drawing.Point(7, 23);
            this.dgvPedidos.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dgvPedidos.MultiSelect = false;
            this.dgvPedidos.Name = "dgvPedidos";
            this.dgvPedidos.ReadOnly = true;
            this.dgvPedidos.RowHeadersWidth = 30;
            this.dgvPedidos.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPedidos.RowTemplate.Height = 15;
            this.dgvPedidos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPedidos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPedidos.Size = new System.Drawing.Size(800, 372);
            this.dgvPedidos.TabIndex = 0;
            this.dgvPedidos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvArticulos_CellDoubleClick);
            this.dgvPedidos.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPedidos_CellFormatting);
            this.dgvPedidos.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvArticulos_RowStateChanged);
            this.dgvPedidos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvArticulos_KeyDown);
            this.dgvPedidos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvArticulos_MouseClick);
            // 
            // gbxBuscar
            // 
            this.gbxBuscar.Controls.Add(this.rdbReferencia);
            this.gbxBuscar.Controls.Add(this.rdbNumero);
            this.gbxBuscar.Controls.Add(this.rdbCliente);
            this.gbxBuscar.Controls.Add(this.txtBusqueda);
            this.gbxBuscar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.gbxBuscar.Location = new System.Drawing.Point(12, 462);
            this.gbxBuscar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxBuscar.Name = "gbxBuscar";
            this.gbxBuscar.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbxBuscar.Size = new System.Drawing.Size(500, 60);
            this.gbxBuscar.TabIndex = 1;
            this.gbxBuscar.TabStop = false;
            this.gbxBuscar.Text = "Buscar";
            // 
            // rdbReferencia
            // 
            this.rdbReferencia.AutoSize = true;
            this.rdbReferencia.Location = new System.Drawing.Point(197, 28);
            this.rdbReferencia.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbReferencia.Name = "rdbReferencia";
            this.rdbReferencia.Size = new System.Drawing.Size(95, 20);
            this.rdbReferencia.TabIndex = 2;
            this.rdbReferencia.Text = "Referencia";
            this.rdbReferencia.UseVisualStyleBackColor = true;
            this.rdbReferencia.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbNumero
            // 
            this.rdbNumero.AutoSize = true;
            this.rdbNumero.Checked = true;
            this.rdbNumero.Location = new System.Drawing.Point(299, 28);
            this.rdbNumero.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbNumero.Name = "rdbNumero";
            this.rdbNumero.Size = new System.Drawing.Size(83, 20);
            this.rdbNumero.TabIndex = 1;
            this.rdbNumero.TabStop = true;
            this.rdbNumero.Text = "Numero";
            this.rdbNumero.UseVisualStyleBackColor = true;
            this.rdbNumero.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // rdbCliente
            // 
            this.rdbCliente.AutoSize = true;
            this.rdbCliente.Location = new System.Drawing.Point(387, 28);
            this.rdbCliente.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdbCliente.Name = "rdbCliente";
            this.rdbCliente.Size = new System.Drawing.Size(72, 20);
            this.rdbCliente.TabIndex = 0;
            this.rdbCliente.Text = "Cliente";
            this.rdbCliente.UseVisualStyleBackColor = true;
            this.rdbCliente.CheckedChanged += new System.EventHandler(this.filtro_CheckedChanged);
            // 
            // txtBusqueda
            // 
            this.txtBusqueda.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtBusqueda.Location = new System.Drawing.Point(7, 24);
            this.txtBusqueda.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtBusqueda.Name = "txtBusqueda";
            this.txtBusqueda.Size = new System.Drawing.Size(181, 26);
            this.txtBusqueda.TabIndex = 0;
            this.txtBusqueda.TextChanged += new System.EventHandler(this.txtBusqueda_TextChanged);
            this.txtBusqueda.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBusqueda_KeyPress);
            // 
            // frmBuscarPedido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(836, 538);
            this.Controls.Add(this.gbxBuscar);
            this.Controls.Add(this.btnSeleccionar);
            this.Controls.Add(this.gbxPedidos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmBuscarPedido";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pedidos";
            this.Shown += new System.EventHandler(this.frmBuscarPedido_Shown);
            this.gbxPedidos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedidos)).EndInit();
            this.gbxBuscar.ResumeLayout(false);
            this.gbxBuscar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxPedidos;
        private System.Windows.Forms.DataGridView dgvPedidos;
        private System.Windows.Forms.Button btnSeleccionar;
        private System.Windows.Forms.GroupBox gbxBuscar;
        private TextBoxEx txtBusqueda;
        private System.Windows.Forms.RadioButton rdbCliente;
        private System.Windows.Forms.RadioButton rdbNumero;
        private System.Windows.Forms.RadioButton rdbReferencia;
    }
}
