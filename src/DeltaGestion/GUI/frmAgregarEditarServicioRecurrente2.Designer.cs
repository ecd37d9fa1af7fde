namespace DeltaGestion.GUI
{
    partial class frmAgregarEditarServicioRecurrente2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAgregarEditarServicioRecurrente2));
            this.gbxDetalles = new System.Windows.Forms.GroupBox();
            this.dgvServicio = new System.Windows.Forms.DataGridView();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.chkNuncaUltimaFactura = new DeltaGestion.CheckBoxEx();
            this.gbxFechaUltimaFactura = new System.Windows.Forms.GroupBox();
            this.dtpFechaUltimaFactura = new System.Windows.Forms.DateTimePicker();
            this.gbxPeriodicidad = new System.Windows.Forms.GroupBox();
            this.cmbPeriodicidad = new DeltaGestion.ComboBoxEx();
            this.gbxNombre = new System.Windows.Forms.GroupBox();
            this.txtNombre = new DeltaGestion.TextBoxEx();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.gbxDescuento = new System.Windows.Forms.GroupBox();
            this.dtpHasta = new System.Windows.Forms.DateTimePicker();
            this.chkHasta = new DeltaGestion.CheckBoxEx();
            this.numDescuento = new DeltaGestion.NumericUpDownEx();
            this.gbxFechaUltimoHasta = new System.Windows.Forms.GroupBox();
            this.dtpFechaUltimoHasta = new System.Windows.Forms.DateTimePicker();
            this.chkNuncaUltimoHasta = new DeltaGestion.CheckBoxEx();
            this.gbxEstadoServicio = new System.Windows.Forms.GroupBox();
            this.rdbServicioInactivo = new System.Windows.Forms.RadioButton();
            this.rdbServicioActivo = new System.Windows.Forms.RadioButton();
            this.gbxCiclo = new System.Windows.Forms.GroupBox();
            this.rdbCicloPrimerDia = new System.Windows.Forms.RadioButton();
            this.rdbCicloInmediatoProporcional = new System.Windows.Forms.RadioButton();
            this.rdbCicloInmediato = new System.Windows.Forms.RadioButton();
            this.chkMesVencido = new System.Windows.Forms.CheckBox();
            this.gbxDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvServicio).BeginInit();
            this.gbxFechaUltimaFactura.SuspendLayout();
            this.gbxPeriodicidad.SuspendLayout();
            this.gbxNombre.SuspendLayout();
            this.gbxDescuento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDescuento)).BeginInit();
            this.gbxFechaUltimoHasta.SuspendLayout();
            this.gbxEstadoServicio.SuspendLayout();
            this.gbxCiclo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxDetalles
            // 
            this.gbxDetalles.Controls.Add(this.dgvServicio);
            this.gbxDetalles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDetalles.Location = new System.Drawing.Point(0, 179);
            this.gbxDetalles.Name = "gbxDetalles";
            this.gbxDetalles.Size = new System.Drawing.Size(1037, 218);
            this.gbxDetalles.TabIndex = 28;
            this.gbxDetalles.TabStop = false;
            this.gbxDetalles.Text = "Detalles";
            // 
            // dgvServicio
            // 
            this.dgvServicio.AllowUserToAddRows = false;
            this.dgvServicio.AllowUserToDeleteRows = false;
            this.dgvServicio.AllowUserToResizeColumns = false;
            this.dgvServicio.AllowUserToResizeRows = false;
            this.dgvServicio.BackgroundColor = System.Drawing.Color.White;
            this.dgvServicio.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvServicio.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvServicio.Location = new System.Drawing.Point(7, 22);
            this.dgvServicio.MultiSelect = false;
            this.dgvServicio.Name = "dgvServicio";
            this.dgvServicio.RowHeadersVisible = false;
            this.dgvServicio.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvServicio.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvServicio.Size = new System.Drawing.Size(1024, 179);
            this.dgvServicio.TabIndex = 0;
            this.dgvServicio.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDocumento_CellDoubleClick);
            this.dgvServicio.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDocumento_CellEnter);
            this.dgvServicio.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgDocumento_CellFormatting);
            this.dgvServicio.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvDocumento_CellValidating);
            this.dgvServicio.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDocumento_CellValueChanged);
            this.dgvServicio.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDocumento_DataError);
            this.dgvServicio.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgDocumento_EditingControlShowing);
            this.dgvServicio.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocumento_RowLeave);
            this.dgvServicio.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgDocumento_RowsRemoved);
            this.dgvServicio.Leave += new System.EventHandler(this.dgvDocumento_Leave);
            this.dgvServicio.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgDocumento_MouseClick);
            this.dgvServicio.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgDocumento_MouseDoubleClick);
            // 
            // btnGuardar
            // 
            this.btnGuardar.BackColor = System.Drawing.SystemColors.Control;
            this.btnGuardar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.Image = global::DeltaGestion.Properties.Resources.guardar32x32;
            this.btnGuardar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGuardar.Location = new System.Drawing.Point(836, 405);
            this.btnGuardar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(200, 57);
            this.btnGuardar.TabIndex = 36;
            this.btnGuardar.Text = "         &Guardar";
            this.btnGuardar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGrabarDocumento_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Image = global::DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new System.Drawing.Point(622, 405);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(206, 57);
            this.btnCancelar.TabIndex = 35;
            this.btnCancelar.Text = "        Cancelar";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // chkNuncaUltimaFactura
            // 
            this.chkNuncaUltimaFactura.AutoSize = true;
            this.chkNuncaUltimaFactura.Location = new System.Drawing.Point(9, 90);
            this.chkNuncaUltimaFactura.Name = "chkNuncaUltimaFactura";
            this.chkNuncaUltimaFactura.Size = new System.Drawing.Size(86, 21);
            this.chkNuncaUltimaFactura.TabIndex = 1;
            this.chkNuncaUltimaFactura.Text = "Primera";
            this.chkNuncaUltimaFactura.UseVisualStyleBackColor = true;
            this.chkNuncaUltimaFactura.CheckedChanged += new System.EventHandler(this.chkNunca_CheckedChanged);
            // 
            // gbxFechaUltimaFactura
            // 
            this.gbxFechaUltimaFactura.Controls.Add(this.dtpFechaUltimaFactura);
            this.gbxFechaUltimaFactura.Controls.Add(this.chkNuncaUltimaFactura);
            this.gbxFechaUltimaFactura.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxFechaUltimaFactura.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbxFechaUltimaFactura.Location = new System.Drawing.Point(432, 0);
            this.gbxFechaUltimaFactura.Name = "gbxFechaUltimaFactura";
            this.gbxFechaUltimaFactura.Size = new System.Drawing.Size(215, 122);
            this.gbxFechaUltimaFactura.TabIndex = 4;
            this.gbxFechaUltimaFactura.TabStop = false;
            this.gbxFechaUltimaFactura.Text = "Fecha última factura";
            // 
            // dtpFechaUltimaFactura
            // 
            this.dtpFechaUltimaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFechaUltimaFactura.Location = new System.Drawing.Point(7, 25);
            this.dtpFechaUltimaFactura.Name = "dtpFechaUltimaFactura";
            this.dtpFechaUltimaFactura.Size = new System.Drawing.Size(200, 22);
            this.dtpFechaUltimaFactura.TabIndex = 2;
            // 
            // gbxPeriodicidad
            // 
            this.gbxPeriodicidad.Controls.Add(this.cmbPeriodicidad);
            this.gbxPeriodicidad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxPeriodicidad.Location = new System.Drawing.Point(227, 0);
            this.gbxPeriodicidad.Name = "gbxPeriodicidad";
            this.gbxPeriodicidad.Size = new System.Drawing.Size(196, 70);
            this.gbxPeriodicidad.TabIndex = 3;
            this.gbxPeriodicidad.TabStop = false;
            this.gbxPeriodicidad.Text = "Periodicidad";
            // 
            // cmbPeriodicidad
            // 
            this.cmbPeriodicidad.CancelKeys = false;
            this.cmbPeriodicidad.FormattingEnabled = true;
            this.cmbPeriodicidad.Location = new System.Drawing.Point(7, 25);
            this.cmbPeriodicidad.Name = "cmbPeriodicidad";
            this.cmbPeriodicidad.Size = new System.Drawing.Size(180, 24);
            this.cmbPeriodicidad.TabIndex = 1;
            this.cmbPeriodicidad.Tag = "";
            // 
            // gbxNombre
            // 
            this.gbxNombre.Controls.Add(this.txtNombre);
            this.gbxNombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxNombre.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbxNombre.Location = new System.Drawing.Point(7, 0);
            this.gbxNombre.Name = "gbxNombre";
            this.gbxNombre.Size = new System.Drawing.Size(212, 70);
            this.gbxNombre.TabIndex = 0;
            this.gbxNombre.TabStop = false;
            this.gbxNombre.Text = "Servicio";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new System.Drawing.Point(7, 26);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.SelectTextOnFocus = false;
            this.txtNombre.Size = new System.Drawing.Size(191, 22);
            this.txtNombre.TabIndex = 1;
            this.txtNombre.Tag = "";
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(-4, 396);
            this.btnColumnsWidth.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(75, 46);
            this.btnColumnsWidth.TabIndex = 39;
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // gbxDescuento
            // 
            this.gbxDescuento.Controls.Add(this.dtpHasta);
            this.gbxDescuento.Controls.Add(this.chkHasta);
            this.gbxDescuento.Controls.Add(this.numDescuento);
            this.gbxDescuento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDescuento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbxDescuento.Location = new System.Drawing.Point(7, 70);
            this.gbxDescuento.Name = "gbxDescuento";
            this.gbxDescuento.Size = new System.Drawing.Size(416, 98);
            this.gbxDescuento.TabIndex = 1;
            this.gbxDescuento.TabStop = false;
            this.gbxDescuento.Text = "Descuento automático";
            // 
            // dtpHasta
            // 
            this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpHasta.Location = new System.Drawing.Point(143, 59);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(204, 22);
            this.dtpHasta.TabIndex = 5;
            // 
            // chkHasta
            // 
            this.chkHasta.AutoSize = true;
            this.chkHasta.Location = new System.Drawing.Point(87, 62);
            this.chkHasta.Name = "chkHasta";
            this.chkHasta.Size = new System.Drawing.Size(51, 21);
            this.chkHasta.TabIndex = 4;
            this.chkHasta.Text = "Until";
            this.chkHasta.UseVisualStyleBackColor = true;
            // 
            // numDescuento
            // 
            this.numDescuento.BackColor = System.Drawing.SystemColors.Window;
            this.numDescuento.CustomSymbolAtEnd = '%';
            this.numDescuento.DecimalPlaces = 2;
            this.numDescuento.LastControlForm = false;
            this.numDescuento.Location = new System.Drawing.Point(7, 26);
            this.numDescuento.Name = "numDescuento";
            this.numDescuento.Size = new System.Drawing.Size(403, 22);
            this.numDescuento.TabIndex = 2;
            this.numDescuento.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // gbxFechaUltimoHasta
            // 
            this.gbxFechaUltimoHasta.Controls.Add(this.dtpFechaUltimoHasta);
            this.gbxFechaUltimoHasta.Controls.Add(this.chkNuncaUltimoHasta);
            this.gbxFechaUltimoHasta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxFechaUltimoHasta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbxFechaUltimoHasta.Location = new System.Drawing.Point(227, 70);
            this.gbxFechaUltimoHasta.Name = "gbxFechaUltimoHasta";
            this.gbxFechaUltimoHasta.Size = new System.Drawing.Size(196, 98);
            this.gbxFechaUltimoHasta.TabIndex = 2;
            this.gbxFechaUltimoHasta.TabStop = false;
            this.gbxFechaUltimoHasta.Text = "Último ciclo aplicado";
            // 
            // dtpFechaUltimoHasta
            // 
            this.dtpFechaUltimoHasta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFechaUltimoHasta.Location = new System.Drawing.Point(7, 25);
            this.dtpFechaUltimoHasta.Name = "dtpFechaUltimoHasta";
            this.dtpFechaUltimoHasta.Size = new System.Drawing.Size(180, 22);
            this.dtpFechaUltimoHasta.TabIndex = 0;
            // 
            // chkNuncaUltimoHasta
            // 
            this.chkNuncaUltimoHasta.AutoSize = true;
            this.chkNuncaUltimoHasta.Location = new System.Drawing.Point(9, 60);
            this.chkNuncaUltimoHasta.Name = "chkNuncaUltimoHasta";
            this.chkNuncaUltimoHasta.Size = new System.Drawing.Size(86, 21);
            this.chkNuncaUltimoHasta.TabIndex = 1;
            this.chkNuncaUltimoHasta.Text = "Primera";
            this.chkNuncaUltimoHasta.UseVisualStyleBackColor = true;
            this.chkNuncaUltimoHasta.CheckedChanged += new System.EventHandler(this.chkNunca_CheckedChanged);
            // 
            // gbxEstadoServicio
            // 
            this.gbxEstadoServicio.Controls.Add(this.rdbServicioInactivo);
            this.gbxEstadoServicio.Controls.Add(this.rdbServicioActivo);
            this.gbxEstadoServicio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxEstadoServicio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbxEstadoServicio.Location = new System.Drawing.Point(632, 0);
            this.gbxEstadoServicio.Name = "gbxEstadoServicio";
            this.gbxEstadoServicio.Size = new System.Drawing.Size(172, 68);
            this.gbxEstadoServicio.TabIndex = 7;
            this.gbxEstadoServicio.TabStop = false;
            this.gbxEstadoServicio.Text = "Estado de servicio";
            // 
            // rdbServicioInactivo
            // 
            this.rdbServicioInactivo.AutoSize = true;
            this.rdbServicioInactivo.Location = new System.Drawing.Point(83, 25);
            this.rdbServicioInactivo.Name = "rdbServicioInactivo";
            this.rdbServicioInactivo.Size = new System.Drawing.Size(81, 21);
            this.rdbServicioInactivo.TabIndex = 1;
            this.rdbServicioInactivo.TabStop = true;
            this.rdbServicioInactivo.Text = "Inactivo";
            this.rdbServicioInactivo.UseVisualStyleBackColor = true;
            // 
            // rdbServicioActivo
            // 
            this.rdbServicioActivo.AutoSize = true;
            this.rdbServicioActivo.Location = new System.Drawing.Point(9, 25);
            this.rdbServicioActivo.Name = "rdbServicioActivo";
            this.rdbServicioActivo.Size = new System.Drawing.Size(66, 21);
            this.rdbServicioActivo.TabIndex = 0;
            this.rdbServicioActivo.TabStop = true;
            this.rdbServicioActivo.Text = "Activo";
            this.rdbServicioActivo.UseVisualStyleBackColor = true;
            // 
            // gbxCiclo
            // 
            this.gbxCiclo.Controls.Add(this.chkMesVencido);
            this.gbxCiclo.Controls.Add(this.rdbCicloPrimerDia);
            this.gbxCiclo.Controls.Add(this.rdbCicloInmediatoProporcional);
            this.gbxCiclo.Controls.Add(this.rdbCicloInmediato);
            this.gbxCiclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCiclo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbxCiclo.Location = new System.Drawing.Point(432, 70);
            this.gbxCiclo.Name = "gbxCiclo";
            this.gbxCiclo.Size = new System.Drawing.Size(215, 98);
            this.gbxCiclo.TabIndex = 3;
            this.gbxCiclo.TabStop = false;
            this.gbxCiclo.Text = "Vencimiento - Emsión de próxima factura";
            // 
            // rdbCicloPrimerDia
            // 
            this.rdbCicloPrimerDia.AutoSize = true;
            this.rdbCicloPrimerDia.Location = new System.Drawing.Point(9, 44);
            this.rdbCicloPrimerDia.Name = "rdbCicloPrimerDia";
            this.rdbCicloPrimerDia.Size = new System.Drawing.Size(153, 21);
            this.rdbCicloPrimerDia.TabIndex = 1;
            this.rdbCicloPrimerDia.TabStop = true;
            this.rdbCicloPrimerDia.Text = "1° día de fin del ciclo";
            this.rdbCicloPrimerDia.UseVisualStyleBackColor = true;
            // 
            // rdbCicloInmediatoProporcional
            // 
            this.rdbCicloInmediatoProporcional.AutoSize = true;
            this.rdbCicloInmediatoProporcional.Location = new System.Drawing.Point(9, 17);
            this.rdbCicloInmediatoProporcional.Name = "rdbCicloInmediatoProporcional";
            this.rdbCicloInmediatoProporcional.Size = new System.Drawing.Size(200, 21);
            this.rdbCicloInmediatoProporcional.TabIndex = 0;
            this.rdbCicloInmediatoProporcional.TabStop = true;
            this.rdbCicloInmediatoProporcional.Text = "1° día del ciclo pro rateando";
            this.rdbCicloInmediatoProporcional.UseVisualStyleBackColor = true;
            // 
            // rdbCicloInmediato
            // 
            this.rdbCicloInmediato.AutoSize = true;
            this.rdbCicloInmediato.Location = new System.Drawing.Point(9, 70);
            this.rdbCicloInmediato.Name = "rdbCicloInmediato";
            this.rdbCicloInmediato.Size = new System.Drawing.Size(184, 21);
            this.rdbCicloInmediato.TabIndex = 2;
            this.rdbCicloInmediato.TabStop = true;
            this.rdbCicloInmediato.Text = "Inmediato regular";
            this.rdbCicloInmediato.UseVisualStyleBackColor = true;
            // 
            // chkMesVencido
            // 
            this.chkMesVencido.AutoSize = true;
            this.chkMesVencido.Location = new System.Drawing.Point(9, 69);
            this.chkMesVencido.Name = "chkMesVencido";
            this.chkMesVencido.Size = new System.Drawing.Size(184, 21);
            this.chkMesVencido.TabIndex = 3;
            this.chkMesVencido.Text = "Inmediato regular";
            this.chkMesVencido.UseVisualStyleBackColor = true;
            // 
            // frmAgregarEditarServicioRecurrente2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1039, 467);
            this.Controls.Add(this.gbxCiclo);
            this.Controls.Add(this.gbxEstadoServicio);
            this.Controls.Add(this.gbxFechaUltimoHasta);
            this.Controls.Add(this.gbxDescuento);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.gbxFechaUltimaFactura);
            this.Controls.Add(this.gbxPeriodicidad);
            this.Controls.Add(this.gbxNombre);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.gbxDetalles);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAgregarEditarServicioRecurrente2";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmAgregarEditarServicioRecurrente2";
            this.Shown += new System.EventHandler(this.frmAgregarEditarServicioRecurrente2_Shown);
            this.gbxDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvServicio)).EndInit();
            this.gbxFechaUltimaFactura.ResumeLayout(false);
            this.gbxFechaUltimaFactura.PerformLayout();
            this.gbxPeriodicidad.ResumeLayout(false);
            this.gbxNombre.ResumeLayout(false);
            this.gbxNombre.PerformLayout();
            this.gbxDescuento.ResumeLayout(false);
            this.gbxDescuento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDescuento)).EndInit();
            this.gbxFechaUltimoHasta.ResumeLayout(false);
            this.gbxFechaUltimoHasta.PerformLayout();
            this.gbxEstadoServicio.ResumeLayout(false);
            this.gbxEstadoServicio.PerformLayout();
            this.gbxCiclo.ResumeLayout(false);
            this.gbxCiclo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
