namespace DeltaGestion.GUI
{
    partial class frmSeleccionarEmpresa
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeleccionarEmpresa));
            this.btnIngresar = new System.Windows.Forms.Button();
            this.gbxEmpresas = new System.Windows.Forms.GroupBox();
            this.dgvEmpresas = new System.Windows.Forms.DataGridView();
            this.chkEmpresaDefecto = new CheckBoxEx();
            this.gbxEmpresas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmpresas)).BeginInit();
            this.SuspendLayout();
            // 
            // btnIngresar
            // 
            this.btnIngresar.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIngresar.Image = global::DeltaGestion.Properties.Resources.click_izquierdo32x32;
            this.btnIngresar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIngresar.Location = new System.Drawing.Point(12, 12);
            this.btnIngresar.Name = "btnIngresar";
            this.btnIngresar.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnIngresar.Size = new System.Drawing.Size(215, 44);
            this.btnIngresar.TabIndex = 2;
            this.btnIngresar.Text = "Ingresar con la empresa seleccionada";
            this.btnIngresar.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnIngresar.UseVisualStyleBackColor = false;
            this.btnIngresar.Click += new System.EventHandler(this.btnIngresar_Click);
            // 
            // gbxEmpresas
            // 
            this.gbxEmpresas.Controls.Add(this.dgvEmpresas);
            this.gbxEmpresas.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.gbxEmpresas.Location = new System.Drawing.Point(12, 64);
            this.gbxEmpresas.Name = "gbxEmpresas";
            this.gbxEmpresas.Size = new System.Drawing.Size(528, 240);
            this.gbxEmpresas.TabIndex = 0;
            this.gbxEmpresas.TabStop = false;
            this.gbxEmpresas.Text = "Seleccionar Empresa";
            // 
            // dgvEmpresas
            // 
            this.dgvEmpresas.AllowUserToAddRows = false;
            this.dgvEmpresas.AllowUserToDeleteRows = false;
            this.dgvEmpresas.AllowUserToResizeColumns = false;
            this.dgvEmpresas.AllowUserToResizeRows = false;
            this.dgvEmpresas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvEmpresas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvEmpresas.Location = new System.Drawing.Point(7, 20);
            this.dgvEmpresas.MultiSelect = false;
            this.dgvEmpresas.Name = "dgvEmpresas";
            this.dgvEmpresas.ReadOnly = true;
            this.dgvEmpresas.RowHeadersVisible = false;
            this.dgvEmpresas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvEmpresas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEmpresas.Size = new System.Drawing.Size(514, 211);
            this.dgvEmpresas.TabIndex = 1;
            this.dgvEmpresas.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEmpresas_CellDoubleClick);
            this.dgvEmpresas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvEmpresas_KeyDown);
            this.dgvEmpresas.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvEmpresas_MouseClick);
            // 
            // chkEmpresaDefecto
            // 
            this.chkEmpresaDefecto.AutoSize = true;
            this.chkEmpresaDefecto.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.chkEmpresaDefecto.Location = new System.Drawing.Point(16, 308);
            this.chkEmpresaDefecto.Name = "chkEmpresaDefecto";
            this.chkEmpresaDefecto.Size = new System.Drawing.Size(415, 41);
            this.chkEmpresaDefecto.TabIndex = 1;
            this.chkEmpresaDefecto.Text = "Mantener esta empresa seleccionada al ingresar el sistema";
            this.chkEmpresaDefecto.UseVisualStyleBackColor = true;
            // 
            // frmSeleccionarEmpresa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(554, 360);
            this.ControlBox = false;
            this.Controls.Add(this.btnIngresar);
            this.Controls.Add(this.chkEmpresaDefecto);
            this.Controls.Add(this.gbxEmpresas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarEmpresa";
            this.Text = "Seleccionar Empresa";
            this.Shown += new System.EventHandler(this.frmSeleccionarEmpresa_Shown);
            this.Move += new System.EventHandler(this.frmSeleccionarEmpresa_Move);
            this.gbxEmpresas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmpresas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxEmpresas;
        private System.Windows.Forms.DataGridView dgvEmpresas;
        private CheckBoxEx chkEmpresaDefecto;
        private System.Windows.Forms.Button btnIngresar;
    }
}
