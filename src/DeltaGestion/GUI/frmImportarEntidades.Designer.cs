namespace DeltaGestion.GUI
{
    partial class frmImportarEntidades
    {
        private void InitializeComponent()
            {
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportarEntidades));
                this.btnImportar = new System.Windows.Forms.Button();
                this.groupBox9 = new System.Windows.Forms.GroupBox();
                this.lblPrevisualizando = new System.Windows.Forms.Label();
                this.dgvPrevisualizacion = new System.Windows.Forms.DataGridView();
                this.tabControl1 = new System.Windows.Forms.TabControl();
                this.tabPage1 = new System.Windows.Forms.TabPage();
                this.groupBox22 = new System.Windows.Forms.GroupBox();
                this.cmbColObservaciones = new DeltaGestion.ComboBoxEx();
                this.groupBox21 = new System.Windows.Forms.GroupBox();
                this.cmbColSaldoInicial = new DeltaGestion.ComboBoxEx();
                this.groupBox4 = new System.Windows.Forms.GroupBox();
                this.cmbColPais = new DeltaGestion.ComboBoxEx();
                this.groupBox2 = new System.Windows.Forms.GroupBox();
                this.cmbColTipoInscripcion = new DeltaGestion.ComboBoxEx();
                this.groupBox17 = new System.Windows.Forms.GroupBox();
                this.cmbColRepresentante = new DeltaGestion.ComboBoxEx();
                this.btnMedidas = new System.Windows.Forms.Button();
                this.groupBox18 = new System.Windows.Forms.GroupBox();
                this.cmbColListaPrecio = new DeltaGestion.ComboBoxEx();
                this.groupBox19 = new System.Windows.Forms.GroupBox();
                this.cmbColCondicionVenta = new DeltaGestion.ComboBoxEx();
                this.groupBox20 = new System.Windows.Forms.GroupBox();
                this.cmbColBonificacion = new DeltaGestion.ComboBoxEx();
                this.groupBox16 = new System.Windows.Forms.GroupBox();
                this.cmbColCodPostal = new DeltaGestion.ComboBoxEx();
                this.groupBox15 = new System.Windows.Forms.GroupBox();
                this.cmbColEmail = new DeltaGestion.ComboBoxEx();
                this.groupBox14 = new System.Windows.Forms.GroupBox();
                this.cmbColProvincia = new DeltaGestion.ComboBoxEx();
                this.groupBox13 = new System.Windows.Forms.GroupBox();
                this.cmbColLocalidad = new DeltaGestion.ComboBoxEx();
                this.groupBox12 = new System.Windows.Forms.GroupBox();
                this.cmbColTelefono = new DeltaGestion.ComboBoxEx();
                this.groupBox11 = new System.Windows.Forms.GroupBox();
                this.cmbColZona = new DeltaGestion.ComboBoxEx();
                this.groupBox10 = new System.Windows.Forms.GroupBox();
                this.cmbColRSocial = new DeltaGestion.ComboBoxEx();
                this.groupBox8 = new System.Windows.Forms.GroupBox();
                this.cmbColCUIT = new DeltaGestion.ComboBoxEx();
                this.groupBox7 = new System.Windows.Forms.GroupBox();
                this.cmbFilaPrimerItem = new DeltaGestion.ComboBoxEx();
                this.groupBox6 = new System.Windows.Forms.GroupBox();
                this.cmbRutaArchivo = new DeltaGestion.ComboBoxEx();
                this.btnBuscar = new System.Windows.Forms.Button();
                this.groupBox5 = new System.Windows.Forms.GroupBox();
                this.cmbColContacto = new DeltaGestion.ComboBoxEx();
                this.groupBox3 = new System.Windows.Forms.GroupBox();
                this.cmbColDireccion = new DeltaGestion.ComboBoxEx();
                this.groupBox1 = new System.Windows.Forms.GroupBox();
                this.cmbColFantasia = new DeltaGestion.ComboBoxEx();
                this.gbxCodigo = new System.Windows.Forms.GroupBox();
                this.cmbColCodigo = new DeltaGestion.ComboBoxEx();
                this.menuStrip1 = new System.Windows.Forms.MenuStrip();
                this.configurarImportacionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.asociarCamposToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.concatenarColumnasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
                this.restablecerColumnasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.gbxPaisDefecto = new System.Windows.Forms.GroupBox();
                this.cmbPaisDefecto = new DeltaGestion.ComboBoxEx();
                this.gbxProvinciaDefecto = new System.Windows.Forms.GroupBox();
                this.cmbProvinciaDefecto = new DeltaGestion.ComboBoxEx();
                this.gbxListaPrecioDefecto = new System.Windows.Forms.GroupBox();
                this.cmbListaPrecioDefecto = new DeltaGestion.ComboBoxEx();
                this.gbxCondVentaDefecto = new System.Windows.Forms.GroupBox();
                this.cmbCondVentaDefecto = new DeltaGestion.ComboBoxEx();
                this.gbxTipoInscripcionDefecto = new System.Windows.Forms.GroupBox();
                this.cmbTipoInscripDefecto = new DeltaGestion.ComboBoxEx();
                this.parámetrosEspecialesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.groupBox9.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.dgvPrevisualizacion)).BeginInit();
                this.tabControl1.SuspendLayout();
                this.tabPage1.SuspendLayout();
                this.groupBox22.SuspendLayout();
                this.groupBox21.SuspendLayout();
                this.groupBox4.SuspendLayout();
                this.groupBox2.SuspendLayout();
                this.groupBox17.SuspendLayout();
                this.groupBox18.SuspendLayout();
                this.groupBox19.SuspendLayout();
                this.groupBox20.SuspendLayout();
                this.groupBox16.SuspendLayout();
                this.groupBox15.SuspendLayout();
                this.groupBox14.SuspendLayout();
                this.groupBox13.SuspendLayout();
                this.groupBox12.SuspendLayout();
                this.groupBox11.SuspendLayout();
                this.groupBox10.SuspendLayout();
                this.groupBox8.SuspendLayout();
                this.groupBox7.SuspendLayout();
                this.groupBox6.SuspendLayout();
                this.groupBox5.SuspendLayout();
                this.groupBox3.SuspendLayout();
                this.groupBox1.SuspendLayout();
                this.gbxCodigo.SuspendLayout();
                this.menuStrip1.SuspendLayout();
                this.gbxPaisDefecto.SuspendLayout();
                this.gbxProvinciaDefecto.SuspendLayout();
                this.gbxListaPrecioDefecto.SuspendLayout();
                this.gbxCondVentaDefecto.SuspendLayout();
                this.gbxTipoInscripcionDefecto.SuspendLayout();
                this.SuspendLayout();
                // 
                // btnImportar
                // 
                this.btnImportar.Enabled = false;
                this.btnImportar.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btnImportar.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
                this.btnImportar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.btnImportar.Location = new System.Drawing.Point(919, 538);
                this.btnImportar.Name = "btnImportar";
                this.btnImportar.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
                this.btnImportar.Size = new System.Drawing.Size(139, 42);
                this.btnImportar.TabIndex = 59;
                this.btnImportar.Text = "Importar";
                this.btnImportar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.btnImportar.UseVisualStyleBackColor = true;
                this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
                // 
                // groupBox9
                // 
                this.groupBox9.Controls.Add(this.lblPrevisualizando);
                this.groupBox9.Controls.Add(this.dgvPrevisualizacion);
                this.groupBox9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox9.Location = new System.Drawing.Point(396, 35);
                this.groupBox9.Name = "groupBox9";
                this.groupBox9.Size = new System.Drawing.Size(655, 494);
                this.groupBox9.TabIndex = 68;
                this.groupBox9.TabStop = false;
                this.groupBox9.Text = "";
                // 
                // lblPrevisualizando
                // 
                this.lblPrevisualizando.Location = new System.Drawing.Point(33, 464);
                this.lblPrevisualizando.Name = "lblPrevisualizando";
                this.lblPrevisualizando.Size = new System.Drawing.Size(107, 18);
                this.lblPrevisualizando.TabIndex = 0;
                this.lblPrevisualizando.Text = "Previsualizando:";
                this.lblPrevisualizando.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.lblPrevisualizando.Visible = false;
                // 
                // dgvPrevisualizacion
                // 
                this.dgvPrevisualizacion.AllowUserToAddRows = false;
                this.dgvPrevisualizacion.AllowUserToDeleteRows = false;
                this.dgvPrevisualizacion.AllowUserToResizeColumns = false;
                this.dgvPrevisualizacion.AllowUserToResizeRows = false;
                dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
                dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
                dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Khaki;
                dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
                dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                this.dgvPrevisualizacion.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
                this.dgvPrevisualizacion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.dgvPrevisualizacion.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
                this.dgvPrevisualizacion.Location = new System.Drawing.Point(6, 20);
                this.dgvPrevisualizacion.MultiSelect = false;
                this.dgvPrevisualizacion.Name = "dgvPrevisualizacion";
                this.dgvPrevisualizacion.ReadOnly = true;
                this.dgvPrevisualizacion.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                this.dgvPrevisualizacion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
                this.dgvPrevisualizacion.Size = new System.Drawing.Size(643, 434);
                this.dgvPrevisualizacion.TabIndex = 0;
                this.dgvPrevisualizacion.TabStop = false;
                this.dgvPrevisualizacion.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvPrevisualizacion_Paint);
                this.dgvPrevisualizacion.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvPrevisualizacion_MouseClick);
                // 
                // tabControl1
                // 
                this.tabControl1.Controls.Add(this.tabPage1);
                this.tabControl1.Enabled = false;
                this.tabControl1.Location = new System.Drawing.Point(12, 35);
                this.tabControl1.Name = "tabControl1";
                this.tabControl1.SelectedIndex = 0;
                this.tabControl1.Size = new System.Drawing.Size(375, 545);
                this.tabControl1.TabIndex = 69;
                // 
                // tabPage1
                // 
                this.tabPage1.BackColor = System.Drawing.Color.WhiteSmoke;
                this.tabPage1.Controls.Add(this.groupBox22);
                this.tabPage1.Controls.Add(this.groupBox21);
                this.tabPage1.Controls.Add(this.groupBox4);
                this.tabPage1.Controls.Add(this.groupBox2);
                this.tabPage1.Controls.Add(this.groupBox17);
                this.tabPage1.Controls.Add(this.btnMedidas);
                this.tabPage1.Controls.Add(this.groupBox18);
                this.tabPage1.Controls.Add(this.groupBox19);
                this.tabPage1.Controls.Add(this.groupBox20);
                this.tabPage1.Controls.Add(this.groupBox16);
                this.tabPage1.Controls.Add(this.groupBox15);
                this.tabPage1.Controls.Add(this.groupBox14);
                this.tabPage1.Controls.Add(this.groupBox13);
                this.tabPage1.Controls.Add(this.groupBox12);
                this.tabPage1.Controls.Add(this.groupBox11);
                this.tabPage1.Controls.Add(this.groupBox10);
                this.tabPage1.Controls.Add(this.groupBox8);
                this.tabPage1.Controls.Add(this.groupBox7);
                this.tabPage1.Controls.Add(this.groupBox6);
                this.tabPage1.Controls.Add(this.groupBox5);
                this.tabPage1.Controls.Add(this.groupBox3);
                this.tabPage1.Controls.Add(this.groupBox1);
                this.tabPage1.Controls.Add(this.gbxCodigo);
                this.tabPage1.Location = new System.Drawing.Point(4, 26);
                this.tabPage1.Name = "tabPage1";
                this.tabPage1.Padding = new System.Windows.Forms.Padding(4);
                this.tabPage1.AutoScroll = true;
                this.tabPage1.Size = new System.Drawing.Size(367, 515);
                this.tabPage1.TabIndex = 0;
                this.tabPage1.Text = "Columnas opcionales";
                // 
                // groupBox22
                // 
                this.groupBox22.Controls.Add(this.cmbColObservaciones);
                this.groupBox22.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox22.Location = new System.Drawing.Point(13, 416);
                this.groupBox22.Name = "groupBox22";
                this.groupBox22.Size = new System.Drawing.Size(345, 53);
                this.groupBox22.TabIndex = 123;
                this.groupBox22.TabStop = false;
                this.groupBox22.Text = "Observaciones";
                // 
                // cmbColObservaciones
                // 
                this.cmbColObservaciones.BackColor = System.Drawing.Color.White;
                this.cmbColObservaciones.CancelKeys = false;
                this.cmbColObservaciones.DisplayMember = "Descripcion";
                this.cmbColObservaciones.FormattingEnabled = true;
                this.cmbColObservaciones.Location = new System.Drawing.Point(24, 19);
                this.cmbColObservaciones.Name = "cmbColObservaciones";
                this.cmbColObservaciones.Size = new System.Drawing.Size(296, 22);
                this.cmbColObservaciones.TabIndex = 91;
                this.cmbColObservaciones.Tag = "";
                this.cmbColObservaciones.ValueMember = "Id";
                // 
                // groupBox21
                // 
                this.groupBox21.Controls.Add(this.cmbColSaldoInicial);
                this.groupBox21.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox21.Location = new System.Drawing.Point(13, 358);
                this.groupBox21.Name = "groupBox21";
                this.groupBox21.Size = new System.Drawing.Size(345, 53);
                this.groupBox21.TabIndex = 122;
                this.groupBox21.TabStop = false;
                this.groupBox21.Text = "Saldo inicial";
                // 
                // cmbColSaldoInicial
                // 
                this.cmbColSaldoInicial.BackColor = System.Drawing.Color.White;
                this.cmbColSaldoInicial.CancelKeys = false;
                this.cmbColSaldoInicial.DisplayMember = "Descripcion";
                this.cmbColSaldoInicial.FormattingEnabled = true;
                this.cmbColSaldoInicial.Location = new System.Drawing.Point(24, 19);
                this.cmbColSaldoInicial.Name = "cmbColSaldoInicial";
                this.cmbColSaldoInicial.Size = new System.Drawing.Size(296, 22);
                this.cmbColSaldoInicial.TabIndex = 91;
                this.cmbColSaldoInicial.Tag = "";
                this.cmbColSaldoInicial.ValueMember = "Id";
                // 
                // groupBox4
                // 
                this.groupBox4.Controls.Add(this.cmbColPais);
                this.groupBox4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox4.Location = new System.Drawing.Point(13, 300);
                this.groupBox4.Name = "groupBox4";
                this.groupBox4.Size = new System.Drawing.Size(345, 53);
                this.groupBox4.TabIndex = 121;
                this.groupBox4.TabStop = false;
                this.groupBox4.Text = "País";
                // 
                // cmbColPais
                // 
                this.cmbColPais.BackColor = System.Drawing.Color.White;
                this.cmbColPais.CancelKeys = false;
                this.cmbColPais.DisplayMember = "Descripcion";
                this.cmbColPais.FormattingEnabled = true;
                this.cmbColPais.Location = new System.Drawing.Point(24, 19);
                this.cmbColPais.Name = "cmbColPais";
                this.cmbColPais.Size = new System.Drawing.Size(296, 22);
                this.cmbColPais.TabIndex = 91;
                this.cmbColPais.Tag = "";
                this.cmbColPais.ValueMember = "Id";
                // 
                // groupBox2
                // 
                this.groupBox2.Controls.Add(this.cmbColTipoInscripcion);
                this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox2.Location = new System.Drawing.Point(13, 242);
                this.groupBox2.Name = "groupBox2";
                this.groupBox2.Size = new System.Drawing.Size(345, 53);
                this.groupBox2.TabIndex = 120;
                this.groupBox2.TabStop = false;
                this.groupBox2.Text = "Tipo de Inscripción";
                // 
                // cmbColTipoInscripcion
                // 
                this.cmbColTipoInscripcion.BackColor = System.Drawing.Color.White;
                this.cmbColTipoInscripcion.CancelKeys = false;
                this.cmbColTipoInscripcion.DisplayMember = "Descripcion";
                this.cmbColTipoInscripcion.FormattingEnabled = true;
                this.cmbColTipoInscripcion.Location = new System.Drawing.Point(24, 19);
                this.cmbColTipoInscripcion.Name = "cmbColTipoInscripcion";
                this.cmbColTipoInscripcion.Size = new System.Drawing.Size(296, 22);
                this.cmbColTipoInscripcion.TabIndex = 91;
                this.cmbColTipoInscripcion.Tag = "";
                this.cmbColTipoInscripcion.ValueMember = "Id";
                // 
                // groupBox17
                // 
                this.groupBox17.Controls.Add(this.cmbColRepresentante);
                this.groupBox17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox17.Location = new System.Drawing.Point(13, 474);
                this.groupBox17.Name = "groupBox17";
                this.groupBox17.Size = new System.Drawing.Size(345, 53);
                this.groupBox17.TabIndex = 118;
                this.groupBox17.TabStop = false;
                this.groupBox17.Text = "Representante";
                // 
                // cmbColRepresentante
                // 
                this.cmbColRepresentante.BackColor = System.Drawing.Color.White;
                this.cmbColRepresentante.CancelKeys = false;
                this.cmbColRepresentante.DisplayMember = "Descripcion";
                this.cmbColRepresentante.FormattingEnabled = true;
                this.cmbColRepresentante.Location = new System.Drawing.Point(24, 19);
                this.cmbColRepresentante.Name = "cmbColRepresentante";
                this.cmbColRepresentante.Size = new System.Drawing.Size(296, 22);
                this.cmbColRepresentante.TabIndex = 91;
                this.cmbColRepresentante.Tag = "";
                this.cmbColRepresentante.ValueMember = "Id";
                // 
                // btnMedidas
                // 
                this.btnMedidas.Location = new System.Drawing.Point(13, 0);
                this.btnMedidas.Name = "btnMedidas";
                this.btnMedidas.Size = new System.Drawing.Size(344, 38);
                this.btnMedidas.TabIndex = 113;
                this.btnMedidas.TabStop = false;
                this.btnMedidas.Text = "Medidas y Posición de la columna";
                this.btnMedidas.UseVisualStyleBackColor = true;
                this.btnMedidas.Visible = false;
                this.btnMedidas.Click += new System.EventHandler(this.btnMedidas_Click);
                // 
                // groupBox18
                // 
                this.groupBox18.Controls.Add(this.cmbColListaPrecio);
                this.groupBox18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox18.Location = new System.Drawing.Point(13, 748);
                this.groupBox18.Name = "groupBox18";
                this.groupBox18.Size = new System.Drawing.Size(345, 53);
                this.groupBox18.TabIndex = 108;
                this.groupBox18.TabStop = false;
                this.groupBox18.Text = "Lista de precio";
                // 
                // cmbColListaPrecio
                // 
                this.cmbColListaPrecio.BackColor = System.Drawing.Color.White;
                this.cmbColListaPrecio.CancelKeys = false;
                this.cmbColListaPrecio.DisplayMember = "Descripcion";
                this.cmbColListaPrecio.FormattingEnabled = true;
                this.cmbColListaPrecio.Location = new System.Drawing.Point(24, 19);
                this.cmbColListaPrecio.Name = "cmbColListaPrecio";
                this.cmbColListaPrecio.Size = new System.Drawing.Size(296, 22);
                this.cmbColListaPrecio.TabIndex = 91;
                this.cmbColListaPrecio.Tag = "";
                this.cmbColListaPrecio.ValueMember = "Id";
                // 
                // groupBox19
                // 
                this.groupBox19.Controls.Add(this.cmbColCondicionVenta);
                this.groupBox19.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox19.Location = new System.Drawing.Point(13, 690);
                this.groupBox19.Name = "groupBox19";
                this.groupBox19.Size = new System.Drawing.Size(345, 53);
                this.groupBox19.TabIndex = 109;
                this.groupBox19.TabStop = false;
                this.groupBox19.Text = "Condición de venta";
                // 
                // cmbColCondicionVenta
                // 
                this.cmbColCondicionVenta.BackColor = System.Drawing.Color.White;
                this.cmbColCondicionVenta.CancelKeys = false;
                this.cmbColCondicionVenta.DisplayMember = "Descripcion";
                this.cmbColCondicionVenta.FormattingEnabled = true;
                this.cmbColCondicionVenta.Location = new System.Drawing.Point(24, 19);
                this.cmbColCondicionVenta.Name = "cmbColCondicionVenta";
                this.cmbColCondicionVenta.Size = new System.Drawing.Size(296, 22);
                this.cmbColCondicionVenta.TabIndex = 91;
                this.cmbColCondicionVenta.Tag = "";
                this.cmbColCondicionVenta.ValueMember = "Id";
                // 
                // groupBox20
                // 
                this.groupBox20.Controls.Add(this.cmbColBonificacion);
                this.groupBox20.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox20.Location = new System.Drawing.Point(13, 632);
                this.groupBox20.Name = "groupBox20";
                this.groupBox20.Size = new System.Drawing.Size(345, 53);
                this.groupBox20.TabIndex = 110;
                this.groupBox20.TabStop = false;
                this.groupBox20.Text = "Bonificación";
                // 
                // cmbColBonificacion
                // 
                this.cmbColBonificacion.BackColor = System.Drawing.Color.White;
                this.cmbColBonificacion.CancelKeys = false;
                this.cmbColBonificacion.DisplayMember = "Descripcion";
                this.cmbColBonificacion.FormattingEnabled = true;
                this.cmbColBonificacion.Location = new System.Drawing.Point(24, 19);
                this.cmbColBonificacion.Name = "cmbColBonificacion";
                this.cmbColBonificacion.Size = new System.Drawing.Size(296, 22);
                this.cmbColBonificacion.TabIndex = 91;
                this.cmbColBonificacion.Tag = "";
                this.cmbColBonificacion.ValueMember = "Id";
                // 
                // groupBox16
                // 
                this.groupBox16.Controls.Add(this.cmbColCodPostal);
                this.groupBox16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox16.Location = new System.Drawing.Point(13, 574);
                this.groupBox16.Name = "groupBox16";
                this.groupBox16.Size = new System.Drawing.Size(345, 53);
                this.groupBox16.TabIndex = 111;
                this.groupBox16.TabStop = false;
                this.groupBox16.Text = "Código Postal";
                // 
                // cmbColCodPostal
                // 
                this.cmbColCodPostal.BackColor = System.Drawing.Color.White;
                this.cmbColCodPostal.CancelKeys = false;
                this.cmbColCodPostal.DisplayMember = "Descripcion";
                this.cmbColCodPostal.FormattingEnabled = true;
                this.cmbColCodPostal.Location = new System.Drawing.Point(24, 19);
                this.cmbColCodPostal.Name = "cmbColCodPostal";
                this.cmbColCodPostal.Size = new System.Drawing.Size(296, 22);
                this.cmbColCodPostal.TabIndex = 91;
                this.cmbColCodPostal.Tag = "";
                this.cmbColCodPostal.ValueMember = "Id";
                // 
                // groupBox15
                // 
                this.groupBox15.Controls.Add(this.cmbColEmail);
                this.groupBox15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox15.Location = new System.Drawing.Point(13, 516);
                this.groupBox15.Name = "groupBox15";
                this.groupBox15.Size = new System.Drawing.Size(345, 53);
                this.groupBox15.TabIndex = 112;
                this.groupBox15.TabStop = false;
                this.groupBox15.Text = "Email";
                // 
                // cmbColEmail
                // 
                this.cmbColEmail.BackColor = System.Drawing.Color.White;
                this.cmbColEmail.CancelKeys = false;
                this.cmbColEmail.DisplayMember = "Descripcion";
                this.cmbColEmail.FormattingEnabled = true;
                this.cmbColEmail.Location = new System.Drawing.Point(24, 19);
                this.cmbColEmail.Name = "cmbColEmail";
                this.cmbColEmail.Size = new System.Drawing.Size(296, 22);
                this.cmbColEmail.TabIndex = 91;
                this.cmbColEmail.Tag = "";
                this.cmbColEmail.ValueMember = "Id";
                // 
                // groupBox14
                // 
                this.groupBox14.Controls.Add(this.cmbColProvincia);
                this.groupBox14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox14.Location = new System.Drawing.Point(13, 184);
                this.groupBox14.Name = "groupBox14";
                this.groupBox14.Size = new System.Drawing.Size(345, 53);
                this.groupBox14.TabIndex = 104;
                this.groupBox14.TabStop = false;
                this.groupBox14.Text = "Provincia";
                // 
                // cmbColProvincia
                // 
                this.cmbColProvincia.BackColor = System.Drawing.Color.White;
                this.cmbColProvincia.CancelKeys = false;
                this.cmbColProvincia.DisplayMember = "Descripcion";
                this.cmbColProvincia.FormattingEnabled = true;
                this.cmbColProvincia.Location = new System.Drawing.Point(24, 19);
                this.cmbColProvincia.Name = "cmbColProvincia";
                this.cmbColProvincia.Size = new System.Drawing.Size(296, 22);
                this.cmbColProvincia.TabIndex = 91;
                this.cmbColProvincia.Tag = "";
                this.cmbColProvincia.ValueMember = "Id";
                // 
                // groupBox13
                // 
                this.groupBox13.Controls.Add(this.cmbColLocalidad);
                this.groupBox13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox13.Location = new System.Drawing.Point(13, 126);
                this.groupBox13.Name = "groupBox13";
                this.groupBox13.Size = new System.Drawing.Size(345, 53);
                this.groupBox13.TabIndex = 105;
                this.groupBox13.TabStop = false;
                this.groupBox13.Text = "Localidad";
                // 
                // cmbColLocalidad
                // 
                this.cmbColLocalidad.BackColor = System.Drawing.Color.White;
                this.cmbColLocalidad.CancelKeys = false;
                this.cmbColLocalidad.DisplayMember = "Descripcion";
                this.cmbColLocalidad.FormattingEnabled = true;
                this.cmbColLocalidad.Location = new System.Drawing.Point(24, 19);
                this.cmbColLocalidad.Name = "cmbColLocalidad";
                this.cmbColLocalidad.Size = new System.Drawing.Size(296, 22);
                this.cmbColLocalidad.TabIndex = 91;
                this.cmbColLocalidad.Tag = "";
                this.cmbColLocalidad.ValueMember = "Id";
                // 
                // groupBox12
                // 
                this.groupBox12.Controls.Add(this.cmbColTelefono);
                this.groupBox12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox12.Location = new System.Drawing.Point(13, 68);
                this.groupBox12.Name = "groupBox12";
                this.groupBox12.Size = new System.Drawing.Size(345, 53);
                this.groupBox12.TabIndex = 106;
                this.groupBox12.TabStop = false;
                this.groupBox12.Text = "Teléfono";
                // 
                // cmbColTelefono
                // 
                this.cmbColTelefono.BackColor = System.Drawing.Color.White;
                this.cmbColTelefono.CancelKeys = false;
                this.cmbColTelefono.DisplayMember = "Descripcion";
                this.cmbColTelefono.FormattingEnabled = true;
                this.cmbColTelefono.Location = new System.Drawing.Point(24, 19);
                this.cmbColTelefono.Name = "cmbColTelefono";
                this.cmbColTelefono.Size = new System.Drawing.Size(296, 22);
                this.cmbColTelefono.TabIndex = 91;
                this.cmbColTelefono.Tag = "";
                this.cmbColTelefono.ValueMember = "Id";
                // 
                // groupBox11
                // 
                this.groupBox11.Controls.Add(this.cmbColZona);
                this.groupBox11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox11.Location = new System.Drawing.Point(13, 880);
                this.groupBox11.Name = "groupBox11";
                this.groupBox11.Size = new System.Drawing.Size(345, 53);
                this.groupBox11.TabIndex = 107;
                this.groupBox11.TabStop = false;
                this.groupBox11.Text = "Zona";
                // 
                // cmbColZona
                // 
                this.cmbColZona.BackColor = System.Drawing.Color.White;
                this.cmbColZona.CancelKeys = false;
                this.cmbColZona.DisplayMember = "Descripcion";
                this.cmbColZona.FormattingEnabled = true;
                this.cmbColZona.Location = new System.Drawing.Point(24, 19);
                this.cmbColZona.Name = "cmbColZona";
                this.cmbColZona.Size = new System.Drawing.Size(296, 22);
                this.cmbColZona.TabIndex = 91;
                this.cmbColZona.Tag = "";
                this.cmbColZona.ValueMember = "Id";
                // 
                // groupBox10
                // 
                this.groupBox10.Controls.Add(this.cmbColRSocial);
                this.groupBox10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox10.Location = new System.Drawing.Point(13, 996);
                this.groupBox10.Name = "groupBox10";
                this.groupBox10.Size = new System.Drawing.Size(369, 53);
                this.groupBox10.TabIndex = 98;
                this.groupBox10.TabStop = false;
                this.groupBox10.Text = "Razón Social";
                // 
                // cmbColRSocial
                // 
                this.cmbColRSocial.BackColor = System.Drawing.Color.White;
                this.cmbColRSocial.CancelKeys = false;
                this.cmbColRSocial.DisplayMember = "Descripcion";
                this.cmbColRSocial.FormattingEnabled = true;
                this.cmbColRSocial.Location = new System.Drawing.Point(24, 19);
                this.cmbColRSocial.Name = "cmbColRSocial";
                this.cmbColRSocial.Size = new System.Drawing.Size(321, 22);
                this.cmbColRSocial.TabIndex = 91;
                this.cmbColRSocial.Tag = "";
                this.cmbColRSocial.ValueMember = "Id";
                // 
                // groupBox8
                // 
                this.groupBox8.Controls.Add(this.cmbColCUIT);
                this.groupBox8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox8.Location = new System.Drawing.Point(13, 938);
                this.groupBox8.Name = "groupBox8";
                this.groupBox8.Size = new System.Drawing.Size(369, 53);
                this.groupBox8.TabIndex = 97;
                this.groupBox8.TabStop = false;
                this.groupBox8.Text = "CUIT";
                // 
                // cmbColCUIT
                // 
                this.cmbColCUIT.BackColor = System.Drawing.Color.White;
                this.cmbColCUIT.CancelKeys = false;
                this.cmbColCUIT.DisplayMember = "Descripcion";
                this.cmbColCUIT.FormattingEnabled = true;
                this.cmbColCUIT.Location = new System.Drawing.Point(24, 19);
                this.cmbColCUIT.Name = "cmbColCUIT";
                this.cmbColCUIT.Size = new System.Drawing.Size(321, 22);
                this.cmbColCUIT.TabIndex = 91;
                this.cmbColCUIT.Tag = "";
                this.cmbColCUIT.ValueMember = "Id";
                // 
                // groupBox7
                // 
                this.groupBox7.Controls.Add(this.cmbFilaPrimerItem);
                this.groupBox7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox7.Location = new System.Drawing.Point(13, 1228);
                this.groupBox7.Name = "groupBox7";
                this.groupBox7.Size = new System.Drawing.Size(369, 53);
                this.groupBox7.TabIndex = 103;
                this.groupBox7.TabStop = false;
                this.groupBox7.Text = "Fila del primer item";
                // 
                // cmbFilaPrimerItem
                // 
                this.cmbFilaPrimerItem.BackColor = System.Drawing.Color.White;
                this.cmbFilaPrimerItem.CancelKeys = false;
                this.cmbFilaPrimerItem.DisplayMember = "Descripcion";
                this.cmbFilaPrimerItem.FormattingEnabled = true;
                this.cmbFilaPrimerItem.Location = new System.Drawing.Point(24, 19);
                this.cmbFilaPrimerItem.Name = "cmbFilaPrimerItem";
                this.cmbFilaPrimerItem.Size = new System.Drawing.Size(321, 22);
                this.cmbFilaPrimerItem.TabIndex = 91;
                this.cmbFilaPrimerItem.Tag = "";
                this.cmbFilaPrimerItem.ValueMember = "Id";
                // 
                // groupBox6
                // 
                this.groupBox6.Controls.Add(this.cmbRutaArchivo);
                this.groupBox6.Controls.Add(this.btnBuscar);
                this.groupBox6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox6.Location = new System.Drawing.Point(13, 10);
                this.groupBox6.Name = "groupBox6";
                this.groupBox6.Size = new System.Drawing.Size(369, 53);
                this.groupBox6.TabIndex = 101;
                this.groupBox6.TabStop = false;
                this.groupBox6.Text = "Ruta Archivo";
                // 
                // cmbRutaArchivo
                // 
                this.cmbRutaArchivo.FormattingEnabled = true;
                this.cmbRutaArchivo.Location = new System.Drawing.Point(24, 19);
                this.cmbRutaArchivo.Name = "cmbRutaArchivo";
                this.cmbRutaArchivo.Size = new System.Drawing.Size(294, 22);
                this.cmbRutaArchivo.TabIndex = 91;
                // 
                // btnBuscar
                // 
                this.btnBuscar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btnBuscar.Image = global::DeltaGestion.Properties.Resources.buscar16x16;
                this.btnBuscar.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.btnBuscar.Location = new System.Drawing.Point(324, 18);
                this.btnBuscar.Margin = new System.Windows.Forms.Padding(5);
                this.btnBuscar.Name = "btnBuscar";
                this.btnBuscar.Size = new System.Drawing.Size(36, 27);
                this.btnBuscar.TabIndex = 89;
                this.btnBuscar.Text = "";
                this.btnBuscar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                this.btnBuscar.UseVisualStyleBackColor = true;
                this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click_1);
                // 
                // groupBox5
                // 
                this.groupBox5.Controls.Add(this.cmbColContacto);
                this.groupBox5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox5.Location = new System.Drawing.Point(13, 1170);
                this.groupBox5.Name = "groupBox5";
                this.groupBox5.Size = new System.Drawing.Size(369, 53);
                this.groupBox5.TabIndex = 102;
                this.groupBox5.TabStop = false;
                this.groupBox5.Text = "Contacto";
                // 
                // cmbColContacto
                // 
                this.cmbColContacto.BackColor = System.Drawing.Color.White;
                this.cmbColContacto.CancelKeys = false;
                this.cmbColContacto.DisplayMember = "Descripcion";
                this.cmbColContacto.FormattingEnabled = true;
                this.cmbColContacto.Location = new System.Drawing.Point(24, 19);
                this.cmbColContacto.Name = "cmbColContacto";
                this.cmbColContacto.Size = new System.Drawing.Size(321, 22);
                this.cmbColContacto.TabIndex = 91;
                this.cmbColContacto.Tag = "";
                this.cmbColContacto.ValueMember = "Id";
                // 
                // groupBox3
                // 
                this.groupBox3.Controls.Add(this.cmbColDireccion);
                this.groupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox3.Location = new System.Drawing.Point(13, 1112);
                this.groupBox3.Name = "groupBox3";
                this.groupBox3.Size = new System.Drawing.Size(369, 53);
                this.groupBox3.TabIndex = 100;
                this.groupBox3.TabStop = false;
                this.groupBox3.Text = "Dirección";
                // 
                // cmbColDireccion
                // 
                this.cmbColDireccion.BackColor = System.Drawing.Color.White;
                this.cmbColDireccion.CancelKeys = false;
                this.cmbColDireccion.DisplayMember = "Descripcion";
                this.cmbColDireccion.FormattingEnabled = true;
                this.cmbColDireccion.Location = new System.Drawing.Point(24, 19);
                this.cmbColDireccion.Name = "cmbColDireccion";
                this.cmbColDireccion.Size = new System.Drawing.Size(321, 22);
                this.cmbColDireccion.TabIndex = 91;
                this.cmbColDireccion.Tag = "";
                this.cmbColDireccion.ValueMember = "Id";
                // 
                // groupBox1
                // 
                this.groupBox1.Controls.Add(this.cmbColFantasia);
                this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.groupBox1.Location = new System.Drawing.Point(13, 1054);
                this.groupBox1.Name = "groupBox1";
                this.groupBox1.Size = new System.Drawing.Size(369, 53);
                this.groupBox1.TabIndex = 99;
                this.groupBox1.TabStop = false;
                this.groupBox1.Text = "Nombre de Fantasía";
                // 
                // cmbColFantasia
                // 
                this.cmbColFantasia.BackColor = System.Drawing.Color.White;
                this.cmbColFantasia.CancelKeys = false;
                this.cmbColFantasia.DisplayMember = "Descripcion";
                this.cmbColFantasia.FormattingEnabled = true;
                this.cmbColFantasia.Location = new System.Drawing.Point(24, 19);
                this.cmbColFantasia.Name = "cmbColFantasia";
                this.cmbColFantasia.Size = new System.Drawing.Size(321, 22);
                this.cmbColFantasia.TabIndex = 91;
                this.cmbColFantasia.Tag = "";
                this.cmbColFantasia.ValueMember = "Id";
                // 
                // gbxCodigo
                // 
                this.gbxCodigo.Controls.Add(this.cmbColCodigo);
                this.gbxCodigo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.gbxCodigo.Location = new System.Drawing.Point(13, 816);
                this.gbxCodigo.Name = "gbxCodigo";
                this.gbxCodigo.Size = new System.Drawing.Size(345, 53);
                this.gbxCodigo.TabIndex = 97;
                this.gbxCodigo.TabStop = false;
                this.gbxCodigo.Text = "Código";
                // 
                // cmbColCodigo
                // 
                this.cmbColCodigo.BackColor = System.Drawing.Color.White;
                this.cmbColCodigo.CancelKeys = false;
                this.cmbColCodigo.DisplayMember = "Descripcion";
                this.cmbColCodigo.FormattingEnabled = true;
                this.cmbColCodigo.Location = new System.Drawing.Point(24, 19);
                this.cmbColCodigo.Name = "cmbColCodigo";
                this.cmbColCodigo.Size = new System.Drawing.Size(296, 22);
                this.cmbColCodigo.TabIndex = 91;
                this.cmbColCodigo.Tag = "";
                this.cmbColCodigo.ValueMember = "Id";
                // 
                // menuStrip1
                // 
                this.menuStrip1.AutoSize = false;
                this.menuStrip1.BackColor = System.Drawing.Color.Gainsboro;
                this.menuStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configurarImportacionToolStripMenuItem});
                this.menuStrip1.Location = new System.Drawing.Point(0, 0);
                this.menuStrip1.Name = "menuStrip1";
                this.menuStrip1.Size = new System.Drawing.Size(1061, 28);
                this.menuStrip1.TabIndex = 60;
                this.menuStrip1.Text = "menuStrip1";
                // 
                // configurarImportacionToolStripMenuItem
                // 
                this.configurarImportacionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.asociarCamposToolStripMenuItem,
            this.concatenarColumnasToolStripMenuItem,
            this.parámetrosEspecialesToolStripMenuItem,
            this.toolStripMenuItem1,
            this.restablecerColumnasToolStripMenuItem});
                this.configurarImportacionToolStripMenuItem.Enabled = false;
                this.configurarImportacionToolStripMenuItem.Name = "configurarImportacionToolStripMenuItem";
                this.configurarImportacionToolStripMenuItem.Size = new System.Drawing.Size(183, 24);
                this.configurarImportacionToolStripMenuItem.Text = "Configurar Importacion";
                // 
                // asociarCamposToolStripMenuItem
                // 
                this.asociarCamposToolStripMenuItem.Name = "asociarCamposToolStripMenuItem";
                this.asociarCamposToolStripMenuItem.Size = new System.Drawing.Size(247, 24);
                this.asociarCamposToolStripMenuItem.Text = "Asociar Campos";
                this.asociarCamposToolStripMenuItem.Click += new System.EventHandler(this.asociarCamposToolStripMenuItem_Click);
                // 
                // concatenarColumnasToolStripMenuItem
                // 
                this.concatenarColumnasToolStripMenuItem.Name = "concatenarColumnasToolStripMenuItem";
                this.concatenarColumnasToolStripMenuItem.Size = new System.Drawing.Size(247, 24);
                this.concatenarColumnasToolStripMenuItem.Text = "Concatenar/Combinar Columnas";
                this.concatenarColumnasToolStripMenuItem.Click += new System.EventHandler(this.concatenarColumnasToolStripMenuItem_Click);
                // 
                // toolStripMenuItem1
                // 
                this.toolStripMenuItem1.Name = "toolStripMenuItem1";
                this.toolStripMenuItem1.Size = new System.Drawing.Size(244, 6);
                // 
                // restablecerColumnasToolStripMenuItem
                // 
                this.restablecerColumnasToolStripMenuItem.Name = "restablecerColumnasToolStripMenuItem";
                this.restablecerColumnasToolStripMenuItem.Size = new System.Drawing.Size(247, 24);
                this.restablecerColumnasToolStripMenuItem.Text = "Restablecer Columnas";
                this.restablecerColumnasToolStripMenuItem.Click += new System.EventHandler(this.restablecerColumnasToolStripMenuItem_Click);
                // 
                // gbxPaisDefecto
                // 
                this.gbxPaisDefecto.Controls.Add(this.cmbPaisDefecto);
                this.gbxPaisDefecto.Enabled = false;
                this.gbxPaisDefecto.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.gbxPaisDefecto.Location = new System.Drawing.Point(395, 537);
                this.gbxPaisDefecto.Name = "gbxPaisDefecto";
                this.gbxPaisDefecto.Size = new System.Drawing.Size(143, 45);
                this.gbxPaisDefecto.TabIndex = 70;
                this.gbxPaisDefecto.TabStop = false;
                this.gbxPaisDefecto.Text = "País por Defecto";
                // 
                // cmbPaisDefecto
                // 
                this.cmbPaisDefecto.BackColor = System.Drawing.Color.White;
                this.cmbPaisDefecto.CancelKeys = false;
                this.cmbPaisDefecto.DisplayMember = "Descripcion";
                this.cmbPaisDefecto.FormattingEnabled = true;
                this.cmbPaisDefecto.Location = new System.Drawing.Point(14, 18);
                this.cmbPaisDefecto.Name = "cmbPaisDefecto";
                this.cmbPaisDefecto.Size = new System.Drawing.Size(121, 22);
                this.cmbPaisDefecto.TabIndex = 91;
                this.cmbPaisDefecto.Tag = "";
                this.cmbPaisDefecto.ValueMember = "Id";
                // 
                // gbxProvinciaDefecto
                // 
                this.gbxProvinciaDefecto.Controls.Add(this.cmbProvinciaDefecto);
                this.gbxProvinciaDefecto.Enabled = false;
                this.gbxProvinciaDefecto.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.gbxProvinciaDefecto.Location = new System.Drawing.Point(546, 537);
                this.gbxProvinciaDefecto.Name = "gbxProvinciaDefecto";
                this.gbxProvinciaDefecto.Size = new System.Drawing.Size(150, 45);
                this.gbxProvinciaDefecto.TabIndex = 71;
                this.gbxProvinciaDefecto.TabStop = false;
                this.gbxProvinciaDefecto.Text = "Provincia por Defecto";
                // 
                // cmbProvinciaDefecto
                // 
                this.cmbProvinciaDefecto.BackColor = System.Drawing.Color.White;
                this.cmbProvinciaDefecto.CancelKeys = false;
                this.cmbProvinciaDefecto.DisplayMember = "Descripcion";
                this.cmbProvinciaDefecto.FormattingEnabled = true;
                this.cmbProvinciaDefecto.Location = new System.Drawing.Point(12, 18);
                this.cmbProvinciaDefecto.Name = "cmbProvinciaDefecto";
                this.cmbProvinciaDefecto.Size = new System.Drawing.Size(126, 22);
                this.cmbProvinciaDefecto.TabIndex = 91;
                this.cmbProvinciaDefecto.Tag = "";
                this.cmbProvinciaDefecto.ValueMember = "Id";
                // 
                // gbxListaPrecioDefecto
                // 
                this.gbxListaPrecioDefecto.Controls.Add(this.cmbListaPrecioDefecto);
                this.gbxListaPrecioDefecto.Enabled = false;
                this.gbxListaPrecioDefecto.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.gbxListaPrecioDefecto.Location = new System.Drawing.Point(395, 590);
                this.gbxListaPrecioDefecto.Name = "gbxListaPrecioDefecto";
                this.gbxListaPrecioDefecto.Size = new System.Drawing.Size(143, 45);
                this.gbxListaPrecioDefecto.TabIndex = 72;
                this.gbxListaPrecioDefecto.TabStop = false;
                this.gbxListaPrecioDefecto.Text = "Lista precio por Defecto";
                // 
                // cmbListaPrecioDefecto
                // 
                this.cmbListaPrecioDefecto.BackColor = System.Drawing.Color.White;
                this.cmbListaPrecioDefecto.CancelKeys = false;
                this.cmbListaPrecioDefecto.DisplayMember = "Descripcion";
                this.cmbListaPrecioDefecto.FormattingEnabled = true;
                this.cmbListaPrecioDefecto.Location = new System.Drawing.Point(14, 18);
                this.cmbListaPrecioDefecto.Name = "cmbListaPrecioDefecto";
                this.cmbListaPrecioDefecto.Size = new System.Drawing.Size(121, 22);
                this.cmbListaPrecioDefecto.TabIndex = 91;
                this.cmbListaPrecioDefecto.Tag = "";
                this.cmbListaPrecioDefecto.ValueMember = "Id";
                // 
                // gbxCondVentaDefecto
                // 
                this.gbxCondVentaDefecto.Controls.Add(this.cmbCondVentaDefecto);
                this.gbxCondVentaDefecto.Enabled = false;
                this.gbxCondVentaDefecto.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.gbxCondVentaDefecto.Location = new System.Drawing.Point(546, 590);
                this.gbxCondVentaDefecto.Name = "gbxCondVentaDefecto";
                this.gbxCondVentaDefecto.Size = new System.Drawing.Size(150, 45);
                this.gbxCondVentaDefecto.TabIndex = 73;
                this.gbxCondVentaDefecto.TabStop = false;
                this.gbxCondVentaDefecto.Text = "Condición de venta por Defecto";
                // 
                // cmbCondVentaDefecto
                // 
                this.cmbCondVentaDefecto.BackColor = System.Drawing.Color.White;
                this.cmbCondVentaDefecto.CancelKeys = false;
                this.cmbCondVentaDefecto.DisplayMember = "Descripcion";
                this.cmbCondVentaDefecto.FormattingEnabled = true;
                this.cmbCondVentaDefecto.Location = new System.Drawing.Point(12, 18);
                this.cmbCondVentaDefecto.Name = "cmbCondVentaDefecto";
                this.cmbCondVentaDefecto.Size = new System.Drawing.Size(126, 22);
                this.cmbCondVentaDefecto.TabIndex = 91;
                this.cmbCondVentaDefecto.Tag = "";
                this.cmbCondVentaDefecto.ValueMember = "Id";
                // 
                // gbxTipoInscripcionDefecto
                // 
                this.gbxTipoInscripcionDefecto.Controls.Add(this.cmbTipoInscripDefecto);
                this.gbxTipoInscripcionDefecto.Enabled = false;
                this.gbxTipoInscripcionDefecto.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.gbxTipoInscripcionDefecto.Location = new System.Drawing.Point(395, 486);
                this.gbxTipoInscripcionDefecto.Name = "gbxTipoInscripcionDefecto";
                this.gbxTipoInscripcionDefecto.Size = new System.Drawing.Size(302, 45);
                this.gbxTipoInscripcionDefecto.TabIndex = 75;
                this.gbxTipoInscripcionDefecto.TabStop = false;
                this.gbxTipoInscripcionDefecto.Text = "Tipo de inscipción por defecto";
                // 
                // cmbTipoInscripDefecto
                // 
                this.cmbTipoInscripDefecto.BackColor = System.Drawing.Color.White;
                this.cmbTipoInscripDefecto.CancelKeys = false;
                this.cmbTipoInscripDefecto.DisplayMember = "Descripcion";
                this.cmbTipoInscripDefecto.FormattingEnabled = true;
                this.cmbTipoInscripDefecto.Location = new System.Drawing.Point(11, 18);
                this.cmbTipoInscripDefecto.Name = "cmbTipoInscripDefecto";
                this.cmbTipoInscripDefecto.Size = new System.Drawing.Size(280, 22);
                this.cmbTipoInscripDefecto.TabIndex = 91;
                this.cmbTipoInscripDefecto.Tag = "";
                this.cmbTipoInscripDefecto.ValueMember = "Id";
                // 
                // parámetrosEspecialesToolStripMenuItem
                // 
                this.parámetrosEspecialesToolStripMenuItem.Name = "parámetrosEspecialesToolStripMenuItem";
                this.parámetrosEspecialesToolStripMenuItem.Size = new System.Drawing.Size(247, 24);
                this.parámetrosEspecialesToolStripMenuItem.Text = "Parámetros especiales";
                this.parámetrosEspecialesToolStripMenuItem.Click += new System.EventHandler(this.parámetrosEspecialesToolStripMenuItem_Click);
                // 
                // frmImportarEntidades
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(1061, 594);
                this.Controls.Add(this.gbxTipoInscripcionDefecto);
                this.Controls.Add(this.gbxCondVentaDefecto);
                this.Controls.Add(this.gbxPaisDefecto);
                this.Controls.Add(this.gbxListaPrecioDefecto);
                this.Controls.Add(this.gbxProvinciaDefecto);
                this.Controls.Add(this.menuStrip1);
                this.Controls.Add(this.tabControl1);
                this.Controls.Add(this.groupBox9);
                this.Controls.Add(this.btnImportar);
                this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "frmImportarEntidades";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = "Importar clientes/proveedores";
                this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportarEntidades_FormClosing);
                this.Shown += new System.EventHandler(this.frmImportarEntidades_Shown);
                this.groupBox9.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.dgvPrevisualizacion)).EndInit();
                this.tabControl1.ResumeLayout(false);
                this.tabPage1.ResumeLayout(false);
                this.groupBox22.ResumeLayout(false);
                this.groupBox21.ResumeLayout(false);
                this.groupBox4.ResumeLayout(false);
                this.groupBox2.ResumeLayout(false);
                this.groupBox17.ResumeLayout(false);
                this.groupBox18.ResumeLayout(false);
                this.groupBox19.ResumeLayout(false);
                this.groupBox20.ResumeLayout(false);
                this.groupBox16.ResumeLayout(false);
                this.groupBox15.ResumeLayout(false);
                this.groupBox14.ResumeLayout(false);
                this.groupBox13.ResumeLayout(false);
                this.groupBox12.ResumeLayout(false);
                this.groupBox11.ResumeLayout(false);
                this.groupBox10.ResumeLayout(false);
                this.groupBox8.ResumeLayout(false);
                this.groupBox7.ResumeLayout(false);
                this.groupBox6.ResumeLayout(false);
                this.groupBox5.ResumeLayout(false);
                this.groupBox3.ResumeLayout(false);
                this.groupBox1.ResumeLayout(false);
                this.gbxCodigo.ResumeLayout(false);
                this.menuStrip1.ResumeLayout(false);
                this.menuStrip1.PerformLayout();
                this.gbxPaisDefecto.ResumeLayout(false);
                this.gbxProvinciaDefecto.ResumeLayout(false);
                this.gbxListaPrecioDefecto.ResumeLayout(false);
                this.gbxCondVentaDefecto.ResumeLayout(false);
                this.gbxTipoInscripcionDefecto.ResumeLayout(false);
                this.ResumeLayout(false);
                this.PerformLayout();

            }

            private System.Windows.Forms.Button btnImportar;
            private System.Windows.Forms.DataGridView dgvPrevisualizacion;
            private System.Windows.Forms.GroupBox groupBox9;
            private System.Windows.Forms.Label lblPrevisualizando;
            private System.Windows.Forms.TabControl tabControl1;
            private System.Windows.Forms.TabPage tabPage1;
            private System.Windows.Forms.GroupBox groupBox22;
            private ComboBoxEx cmbColObservaciones;
            private System.Windows.Forms.GroupBox groupBox21;
            private ComboBoxEx cmbColSaldoInicial;
            private System.Windows.Forms.GroupBox groupBox4;
            private ComboBoxEx cmbColPais;
            private System.Windows.Forms.GroupBox groupBox2;
            private ComboBoxEx cmbColTipoInscripcion;
            private System.Windows.Forms.GroupBox groupBox17;
            private ComboBoxEx cmbColRepresentante;
            private System.Windows.Forms.Button btnMedidas;
            private System.Windows.Forms.GroupBox groupBox18;
            private ComboBoxEx cmbColListaPrecio;
            private System.Windows.Forms.GroupBox groupBox19;
            private ComboBoxEx cmbColCondicionVenta;
            private System.Windows.Forms.GroupBox groupBox20;
            private ComboBoxEx cmbColBonificacion;
            private System.Windows.Forms.GroupBox groupBox16;
            private ComboBoxEx cmbColCodPostal;
            private System.Windows.Forms.GroupBox groupBox15;
            private ComboBoxEx cmbColEmail;
            private System.Windows.Forms.GroupBox groupBox14;
            private ComboBoxEx cmbColProvincia;
            private System.Windows.Forms.GroupBox groupBox13;
            private ComboBoxEx cmbColLocalidad;
            private System.Windows.Forms.GroupBox groupBox12;
            private ComboBoxEx cmbColTelefono;
            private System.Windows.Forms.GroupBox groupBox11;
            private ComboBoxEx cmbColZona;
            private System.Windows.Forms.GroupBox groupBox10;
            private ComboBoxEx cmbColRSocial;
            private System.Windows.Forms.GroupBox groupBox8;
            private ComboBoxEx cmbColCUIT;
            private System.Windows.Forms.GroupBox groupBox7;
            private ComboBoxEx cmbFilaPrimerItem;
            private System.Windows.Forms.GroupBox groupBox6;
            private ComboBoxEx cmbRutaArchivo;
            private System.Windows.Forms.Button btnBuscar;
            private System.Windows.Forms.GroupBox groupBox5;
            private ComboBoxEx cmbColContacto;
            private System.Windows.Forms.GroupBox groupBox3;
            private ComboBoxEx cmbColDireccion;
            private System.Windows.Forms.GroupBox groupBox1;
            private ComboBoxEx cmbColFantasia;
            private System.Windows.Forms.GroupBox gbxCodigo;
            private ComboBoxEx cmbColCodigo;
            private System.Windows.Forms.MenuStrip menuStrip1;
            private System.Windows.Forms.ToolStripMenuItem configurarImportacionToolStripMenuItem;
            private System.Windows.Forms.ToolStripMenuItem asociarCamposToolStripMenuItem;
            private System.Windows.Forms.ToolStripMenuItem concatenarColumnasToolStripMenuItem;
            private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
            private System.Windows.Forms.ToolStripMenuItem restablecerColumnasToolStripMenuItem;
            private System.Windows.Forms.GroupBox gbxPaisDefecto;
            private ComboBoxEx cmbPaisDefecto;
            private System.Windows.Forms.GroupBox gbxProvinciaDefecto;
            private ComboBoxEx cmbProvinciaDefecto;
            private System.Windows.Forms.GroupBox gbxListaPrecioDefecto;
            private ComboBoxEx cmbListaPrecioDefecto;
            private System.Windows.Forms.GroupBox gbxCondVentaDefecto;
            private ComboBoxEx cmbCondVentaDefecto;
            private System.Windows.Forms.GroupBox gbxTipoInscripcionDefecto;
            private ComboBoxEx cmbTipoInscripDefecto;
            private System.Windows.Forms.ToolStripMenuItem parámetrosEspecialesToolStripMenuItem;


    }
}
