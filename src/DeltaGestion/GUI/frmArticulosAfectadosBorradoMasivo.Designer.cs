namespace DeltaGestion.GUI
{
    partial class frmArticulosAfectadosBorradoMasivo
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArticulosAfectadosBorradoMasivo));
            this.gbxArticulosBorrados = new System.Windows.Forms.GroupBox();
            this.dgvProductosAfectados = new System.Windows.Forms.DataGridView();
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnVerMedidas = new System.Windows.Forms.Button();
            this.gbxArticulosBorrados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductosAfectados)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxArticulosBorrados
            // 
            this.gbxArticulosBorrados.Controls.Add(this.dgvProductosAfectados);
            this.gbxArticulosBorrados.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.gbxArticulosBorrados.Location = new System.Drawing.Point(12, 12);
            this.gbxArticulosBorrados.Name = "gbxArticulosBorrados";
            this.gbxArticulosBorrados.Size = new System.Drawing.Size(760, 380);
            this.gbxArticulosBorrados.TabIndex = 0;
            this.gbxArticulosBorrados.TabStop = false;
            this.gbxArticulosBorrados.Text = "Artículos que serán eliminados";
            // 
            // dgvProductosAfectados
            // 
            this.dgvProductosAfectados.AllowUserToAddRows = false;
            this.dgvProductosAfectados.AllowUserToDeleteRows = false;
            this.dgvProductosAfectados.AllowUserToResizeRows = false;
            this.dgvProductosAfectados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProductosAfectados.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvProductosAfectados.Location = new System.Drawing.Point(6, 22);
            this.dgvProductosAfectados.MultiSelect = false;
            this.dgvProductosAfectados.Name = "dgvProductosAfectados";
            this.dgvProductosAfectados.ReadOnly = true;
            this.dgvProductosAfectados.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvProductosAfectados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProductosAfectados.Size = new System.Drawing.Size(748, 352);
            this.dgvProductosAfectados.TabIndex = 0;
            this.dgvProductosAfectados.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvProductosAfectados_Paint);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfirmar.Image = global::DeltaGestion.Properties.Resources.eliminar32x32;
            this.btnConfirmar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfirmar.Location = new System.Drawing.Point(506, 398);
            this.btnConfirmar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnConfirmar.Size = new System.Drawing.Size(130, 45);
            this.btnConfirmar.TabIndex = 1;
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfirmar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConfirmar.UseVisualStyleBackColor = true;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Image = global::DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new System.Drawing.Point(642, 398);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnCancelar.Size = new System.Drawing.Size(130, 45);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnVerMedidas
            // 
            this.btnVerMedidas.Location = new System.Drawing.Point(12, 409);
            this.btnVerMedidas.Name = "btnVerMedidas";
            this.btnVerMedidas.Size = new System.Drawing.Size(100, 23);
            this.btnVerMedidas.TabIndex = 3;
            this.btnVerMedidas.Text = "Ver medidas";
            this.btnVerMedidas.UseVisualStyleBackColor = true;
            this.btnVerMedidas.Visible = false;
            this.btnVerMedidas.Click += new System.EventHandler(this.btnVerMedidas_Click);
            // 
            // frmArticulosAfectadosBorradoMasivo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 451);
            this.Controls.Add(this.btnVerMedidas);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.gbxArticulosBorrados);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmArticulosAfectadosBorradoMasivo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Borrado masivo de artículos";
            this.gbxArticulosBorrados.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductosAfectados)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbxArticulosBorrados;
        private System.Windows.Forms.DataGridView dgvProductosAfectados;
        private System.Windows.Forms.Button btnConfirmar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnVerMedidas;
    }
}
