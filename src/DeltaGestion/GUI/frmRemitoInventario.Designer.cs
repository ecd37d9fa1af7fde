namespace DeltaGestion.GUI
{
    partial class frmRemitoInventario
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.configurarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comportamientoCódigoDeBarrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbxDatos = new System.Windows.Forms.GroupBox();
            this.lblImpresoManual = new System.Windows.Forms.Label();
            this.txtImpresoManual = new TextBoxEx();
            this.gbxDetalles = new System.Windows.Forms.GroupBox();
            this.dgvDocumento = new System.Windows.Forms.DataGridView();
            this.chkA4Completa = new System.Windows.Forms.CheckBox();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnGrabarDocumento = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.gbxDatos.SuspendLayout();
            this.gbxDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumento)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.configurarToolStripMenuItem });
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(640, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // configurarToolStripMenuItem
            // 
            this.configurarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.comportamientoCódigoDeBarrasToolStripMenuItem });
            this.configurarToolStripMenuItem.Name = "configurarToolStripMenuItem";
            this.configurarToolStripMenuItem.Text = "&Configurar";
            // 
            // comportamientoCódigoDeBarrasToolStripMenuItem
            // 
            this.comportamientoCódigoDeBarrasToolStripMenuItem.Name = "comportamientoCódigoDeBarrasToolStripMenuItem";
            this.comportamientoCódigoDeBarrasToolStripMenuItem.Text = "Comportamiento código de barras";
            this.comportamientoCódigoDeBarrasToolStripMenuItem.Click += new System.EventHandler(this.comportamientoCódigoDeBarrasToolStripMenuItem_Click);
            // 
            // gbxDatos
            // 
            this.gbxDatos.Controls.Add(this.lblImpresoManual);
            this.gbxDatos.Controls.Add(this.txtImpresoManual);
            this.gbxDatos.Location = new System.Drawing.Point(0, 27);
            this.gbxDatos.Name = "gbxDatos";
            this.gbxDatos.Size = new System.Drawing.Size(640, 50);
            this.gbxDatos.TabIndex = 1;
            this.gbxDatos.TabStop = false;
            this.gbxDatos.Text = "Datos:";
            // 
            // lblImpresoManual
            // 
            this.lblImpresoManual.AutoSize = true;
            this.lblImpresoManual.Location = new System.Drawing.Point(8, 22);
            this.lblImpresoManual.Name = "lblImpresoManual";
            this.lblImpresoManual.Text = "Impreso manual:";
            // 
            // txtImpresoManual
            // 
            this.txtImpresoManual.Location = new System.Drawing.Point(105, 19);
            this.txtImpresoManual.Name = "txtImpresoManual";
            this.txtImpresoManual.Size = new System.Drawing.Size(150, 20);
            this.txtImpresoManual.TabIndex = 0;
            this.txtImpresoManual.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtImpresoManual_KeyPress);
            // 
            // gbxDetalles
            // 
            this.gbxDetalles.Controls.Add(this.dgvDocumento);
            this.gbxDetalles.Controls.Add(this.chkA4Completa);
            this.gbxDetalles.Location = new System.Drawing.Point(0, 80);
            this.gbxDetalles.Name = "gbxDetalles";
            this.gbxDetalles.Size = new System.Drawing.Size(640, 386);
            this.gbxDetalles.TabIndex = 2;
            this.gbxDetalles.TabStop = false;
            this.gbxDetalles.Text = "Detalles:";
            // 
            // dgvDocumento
            // 
            this.dgvDocumento.AllowUserToAddRows = false;
            this.dgvDocumento.AllowUserToDeleteRows = false;
            this.dgvDocumento.AllowUserToResizeRows = false;
            this.dgvDocumento.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDocumento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocumento.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dgvDocumento.Location = new System.Drawing.Point(3, 16);
            this.dgvDocumento.MultiSelect = false;
            this.dgvDocumento.Name = "dgvDocumento";
            this.dgvDocumento.RowHeadersVisible = false;
            this.dgvDocumento.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDocumento.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDocumento.Size = new System.Drawing.Size(634, 344);
            this.dgvDocumento.TabIndex = 0;
            this.dgvDocumento.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDocumento_CellDoubleClick);
            this.dgvDocumento.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDocumento_CellEnter);
            this.dgvDocumento.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgDocumento_CellFormatting);
            this.dgvDocumento.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvDocumento_CellValidating);
            this.dgvDocumento.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDocumento_CellValueChanged);
            this.dgvDocumento.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDocumento_DataError);
            this.dgvDocumento.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgDocumento_EditingControlShowing);
            this.dgvDocumento.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocumento_RowLeave);
            this.dgvDocumento.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgDocumento_RowsRemoved);
            this.dgvDocumento.Leave += new System.EventHandler(this.dgvDocumento_Leave);
            this.dgvDocumento.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgDocumento_MouseClick);
            this.dgvDocumento.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgDocumento_MouseDoubleClick);
            // 
            // chkA4Completa
            // 
            this.chkA4Completa.Location = new System.Drawing.Point(6, 364);
            this.chkA4Completa.Name = "chkA4Completa";
            this.chkA4Completa.Size = new System.Drawing.Size(120, 17);
            this.chkA4Completa.TabIndex = 1;
            this.chkA4Completa.TabStop = false;
            this.chkA4Completa.Text = "A4 completa";
            this.chkA4Completa.UseVisualStyleBackColor = true;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnCancelar.Image = global::DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new System.Drawing.Point(0, 472);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(200, 42);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnGrabarDocumento
            // 
            this.btnGrabarDocumento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnGrabarDocumento.Image = global::DeltaGestion.Properties.Resources.nueva_factura32x32;
            this.btnGrabarDocumento.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGrabarDocumento.Location = new System.Drawing.Point(314, 472);
            this.btnGrabarDocumento.Name = "btnGrabarDocumento";
            this.btnGrabarDocumento.Size = new System.Drawing.Size(200, 42);
            this.btnGrabarDocumento.TabIndex = 3;
            this.btnGrabarDocumento.Text = "&Grabar";
            this.btnGrabarDocumento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGrabarDocumento.UseVisualStyleBackColor = true;
            this.btnGrabarDocumento.Click += new System.EventHandler(this.btnGrabarDocumento_Click);
            // 
            // frmRemitoInventario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 516);
            this.Controls.Add(this.btnGrabarDocumento);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.gbxDetalles);
            this.Controls.Add(this.gbxDatos);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRemitoInventario";
            this.Text = "Remito de inventario";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRemitoInventario_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ParametrosEmpresa_FormClosed);
            this.Load += new System.EventHandler(this.frmRemitoInventario_Load);
            this.Shown += new System.EventHandler(this.frmRemitoInventario_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.gbxDatos.ResumeLayout(false);
            this.gbxDatos.PerformLayout();
            this.gbxDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumento)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
