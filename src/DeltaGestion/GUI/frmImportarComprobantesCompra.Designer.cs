namespace DeltaGestion.GUI
{
    partial class frmImportarComprobantesCompra
    {
        /// <summary>
        /// Variable del diseñador requerida.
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportarComprobantesCompra));
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.lblPrevisualizando = new System.Windows.Forms.Label();
            this.dgvPrevisualizacion = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabExcel = new System.Windows.Forms.TabPage();
            this.gbxPendiente = new System.Windows.Forms.GroupBox();
            this.cmbColPendiente = new DeltaGestion.ComboBoxEx();
            this.gbxTotal = new System.Windows.Forms.GroupBox();
            this.cmbColTotal = new DeltaGestion.ComboBoxEx();
            this.gbxCancelado = new System.Windows.Forms.GroupBox();
            this.cmbColCancelado = new DeltaGestion.ComboBoxEx();
            this.gbxDescuento = new System.Windows.Forms.GroupBox();
            this.cmbColDescuento = new DeltaGestion.ComboBoxEx();
            this.gbxPercepciones = new System.Windows.Forms.GroupBox();
            this.cmbColPercepciones = new DeltaGestion.ComboBoxEx();
            this.gbxLetraCbte = new System.Windows.Forms.GroupBox();
            this.cmbColLetraCbte = new DeltaGestion.ComboBoxEx();
            this.gbxTipoCbte = new System.Windows.Forms.GroupBox();
            this.cmbColTipoCbte = new DeltaGestion.ComboBoxEx();
            this.gbxFechaImputacion = new System.Windows.Forms.GroupBox();
            this.cmbColFechaImputacion = new DeltaGestion.ComboBoxEx();
            this.gbxPtoVenta = new System.Windows.Forms.GroupBox();
            this.cmbColPtoVenta = new DeltaGestion.ComboBoxEx();
            this.gbxFechaComprobante = new System.Windows.Forms.GroupBox();
            this.cmbColFechaComprobante = new DeltaGestion.ComboBoxEx();
            this.gbxOtrosImpuestos = new System.Windows.Forms.GroupBox();
            this.cmbColOtrosImpuestos = new DeltaGestion.ComboBoxEx();
            this.gbxGravado21 = new System.Windows.Forms.GroupBox();
            this.cmbColGravado21 = new DeltaGestion.ComboBoxEx();
            this.gbxNoGravado = new System.Windows.Forms.GroupBox();
            this.cmbColNoGravado = new DeltaGestion.ComboBoxEx();
            this.gbxGravado27 = new System.Windows.Forms.GroupBox();
            this.cmbColGravado27 = new DeltaGestion.ComboBoxEx();
            this.gbxGravado105 = new System.Windows.Forms.GroupBox();
            this.cmbColGravado105 = new DeltaGestion.ComboBoxEx();
            this.gbxCondicionVenta = new System.Windows.Forms.GroupBox();
            this.cmbColCondicionVenta = new DeltaGestion.ComboBoxEx();
            this.gbxCuitProveedor = new System.Windows.Forms.GroupBox();
            this.cmbColCuitProveedor = new DeltaGestion.ComboBoxEx();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.cmbFilaPrimerItem = new DeltaGestion.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxRutaArchivo = new System.Windows.Forms.GroupBox();
            this.cmbRutaArchivo = new DeltaGestion.ComboBoxEx();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.gbxNComprobante = new System.Windows.Forms.GroupBox();
            this.cmbColNumeroComprobante = new DeltaGestion.ComboBoxEx();
            this.gbxFechaVencimiento = new System.Windows.Forms.GroupBox();
            this.cmbColFechaVencimiento = new DeltaGestion.ComboBoxEx();
            this.gbxCodigoProveedor = new System.Windows.Forms.GroupBox();
            this.cmbColCodigoProveedor = new DeltaGestion.ComboBoxEx();
            this.chkIVAIncluido = new DeltaGestion.CheckBoxEx();
            this.configuraciónAdicionalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.asociarCamposToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.restablecerColumnasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.btnImportar = new System.Windows.Forms.Button();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.gbxTipoDefecrto = new System.Windows.Forms.GroupBox();
            this.cmbTipoDefecto = new DeltaGestion.ComboBoxEx();
            this.gbxLetraDefecto = new System.Windows.Forms.GroupBox();
            this.cmbLetraDefecto = new DeltaGestion.ComboBoxEx();
            this.gbxCondicionVentaDefecto = new System.Windows.Forms.GroupBox();
            this.cmbCondicionVentaDefecto = new DeltaGestion.ComboBoxEx();
            this.chkComprobantesSinDeuda = new DeltaGestion.CheckBoxEx();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrevisualizacion)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabExcel.SuspendLayout();
            this.gbxPendiente.SuspendLayout();
            this.gbxTotal.SuspendLayout();
            this.gbxCancelado.SuspendLayout();
            this.gbxDescuento.SuspendLayout();
            this.gbxPercepciones.SuspendLayout();
            this.gbxLetraCbte.SuspendLayout();
            this.gbxTipoCbte.SuspendLayout();
            this.gbxFechaImputacion.SuspendLayout();
            this.gbxPtoVenta.SuspendLayout();
            this.gbxFechaComprobante.SuspendLayout();
            this.gbxOtrosImpuestos.SuspendLayout();
            this.gbxGravado21.SuspendLayout();
            this.gbxNoGravado.SuspendLayout();
            this.gbxGravado27.SuspendLayout();
            this.gbxGravado105.SuspendLayout();
            this.gbxCondicionVenta.SuspendLayout();
            this.gbxCuitProveedor.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.gbxRutaArchivo.SuspendLayout();
            this.gbxNComprobante.SuspendLayout();
            this.gbxFechaVencimiento.SuspendLayout();
            this.gbxCodigoProveedor.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.gbxTipoDefecrto.SuspendLayout();
            this.gbxLetraDefecto.SuspendLayout();
            this.gbxCondicionVentaDefecto.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.lblPrevisualizando);
            this.groupBox9.Controls.Add(this.dgvPrevisualizacion);
            this.groupBox9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.groupBox9.Location = new System.Drawing.Point(235, 62);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(963, 598);
            this.groupBox9.TabIndex = 124;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Datos del Comprobante";
            // 
            // lblPrevisualizando
            // 
            this.lblPrevisualizando.Location = new System.Drawing.Point(13, 285);
            this.lblPrevisualizando.Name = "lblPrevisualizando";
            this.lblPrevisualizando.Size = new System.Drawing.Size(944, 28);
            this.lblPrevisualizando.TabIndex = 35;
            this.lblPrevisualizando.Text = "Previsualizando";
            this.lblPrevisualizando.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPrevisualizando.Visible = false;
            // 
            // dgvPrevisualizacion
            // 
            this.dgvPrevisualizacion.AllowUserToAddRows = false;
            this.dgvPrevisualizacion.AllowUserToDeleteRows = false;
            this.dgvPrevisualizacion.AllowUserToOrderColumns = true;
            this.dgvPrevisualizacion.AllowUserToResizeRows = false;
            this.dgvPrevisualizacion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrevisualizacion.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvPrevisualizacion.Location = new System.Drawing.Point(13, 25);
            this.dgvPrevisualizacion.MultiSelect = false;
            this.dgvPrevisualizacion.Name = "dgvPrevisualizacion";
            this.dgvPrevisualizacion.ReadOnly = true;
            this.dgvPrevisualizacion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPrevisualizacion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrevisualizacion.Size = new System.Drawing.Size(944, 557);
            this.dgvPrevisualizacion.TabIndex = 0;
            this.dgvPrevisualizacion.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabExcel);
            this.tabControl1.Location = new System.Drawing.Point(11, 62);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(230, 598);
            this.tabControl1.TabIndex = 135;
            // 
            // tabExcel
            // 
            this.tabExcel.BackColor = System.Drawing.SystemColors.Control;
            this.tabExcel.Controls.Add(this.gbxPendiente);
            this.tabExcel.Controls.Add(this.gbxTotal);
            this.tabExcel.Controls.Add(this.gbxCancelado);
            this.tabExcel.Controls.Add(this.gbxDescuento);
            this.tabExcel.Controls.Add(this.gbxPercepciones);
            this.tabExcel.Controls.Add(this.gbxLetraCbte);
            this.tabExcel.Controls.Add(this.gbxTipoCbte);
            this.tabExcel.Controls.Add(this.gbxFechaImputacion);
            this.tabExcel.Controls.Add(this.gbxPtoVenta);
            this.tabExcel.Controls.Add(this.gbxFechaComprobante);
            this.tabExcel.Controls.Add(this.gbxOtrosImpuestos);
            this.tabExcel.Controls.Add(this.gbxGravado21);
            this.tabExcel.Controls.Add(this.gbxNoGravado);
            this.tabExcel.Controls.Add(this.gbxGravado27);
            this.tabExcel.Controls.Add(this.gbxGravado105);
            this.tabExcel.Controls.Add(this.gbxCondicionVenta);
            this.tabExcel.Controls.Add(this.gbxCuitProveedor);
            this.tabExcel.Controls.Add(this.groupBox7);
            this.tabExcel.Controls.Add(this.gbxRutaArchivo);
            this.tabExcel.Controls.Add(this.gbxNComprobante);
            this.tabExcel.Controls.Add(this.gbxFechaVencimiento);
            this.tabExcel.Controls.Add(this.gbxCodigoProveedor);
            this.tabExcel.Location = new System.Drawing.Point(4, 25);
            this.tabExcel.Name = "tabExcel";
            this.tabExcel.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabExcel.Size = new System.Drawing.Size(222, 569);
            this.tabExcel.TabIndex = 0;
            this.tabExcel.Text = "Asignación de campos";
            // 
            // gbxPendiente
            // 
            this.gbxPendiente.Controls.Add(this.cmbColPendiente);
            this.gbxPendiente.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxPendiente.Location = new System.Drawing.Point(9, 395);
            this.gbxPendiente.Name = "gbxPendiente";
            this.gbxPendiente.Size = new System.Drawing.Size(204, 40);
            this.gbxPendiente.TabIndex = 128;
            this.gbxPendiente.TabStop = false;
            this.gbxPendiente.Text = "Pendiente";
            // 
            // cmbColPendiente
            // 
            this.cmbColPendiente.BackColor = System.Drawing.Color.White;
            this.cmbColPendiente.CancelKeys = false;
            this.cmbColPendiente.FormattingEnabled = true;
            this.cmbColPendiente.Location = new System.Drawing.Point(4, 16);
            this.cmbColPendiente.Name = "cmbColPendiente";
            this.cmbColPendiente.Size = new System.Drawing.Size(196, 19);
            this.cmbColPendiente.TabIndex = 0;
            // 
            // gbxTotal
            // 
            this.gbxTotal.Controls.Add(this.cmbColTotal);
            this.gbxTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxTotal.Location = new System.Drawing.Point(9, 552);
            this.gbxTotal.Name = "gbxTotal";
            this.gbxTotal.Size = new System.Drawing.Size(204, 40);
            this.gbxTotal.TabIndex = 150;
            this.gbxTotal.TabStop = false;
            this.gbxTotal.Text = "Importe Total";
            // 
            // cmbColTotal
            // 
            this.cmbColTotal.BackColor = System.Drawing.Color.White;
            this.cmbColTotal.CancelKeys = false;
            this.cmbColTotal.FormattingEnabled = true;
            this.cmbColTotal.Location = new System.Drawing.Point(4, 16);
            this.cmbColTotal.Name = "cmbColTotal";
            this.cmbColTotal.Size = new System.Drawing.Size(196, 19);
            this.cmbColTotal.TabIndex = 0;
            // 
            // gbxCancelado
            // 
            this.gbxCancelado.Controls.Add(this.cmbColCancelado);
            this.gbxCancelado.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxCancelado.Location = new System.Drawing.Point(9, 394);
            this.gbxCancelado.Name = "gbxCancelado";
            this.gbxCancelado.Size = new System.Drawing.Size(204, 40);
            this.gbxCancelado.TabIndex = 146;
            this.gbxCancelado.TabStop = false;
            this.gbxCancelado.Text = "Monto Cancelado";
            // 
            // cmbColCancelado
            // 
            this.cmbColCancelado.BackColor = System.Drawing.Color.White;
            this.cmbColCancelado.CancelKeys = false;
            this.cmbColCancelado.FormattingEnabled = true;
            this.cmbColCancelado.Location = new System.Drawing.Point(4, 16);
            this.cmbColCancelado.Name = "cmbColCancelado";
            this.cmbColCancelado.Size = new System.Drawing.Size(196, 19);
            this.cmbColCancelado.TabIndex = 0;
            // 
            // gbxDescuento
            // 
            this.gbxDescuento.Controls.Add(this.cmbColDescuento);
            this.gbxDescuento.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxDescuento.Location = new System.Drawing.Point(9, 556);
            this.gbxDescuento.Name = "gbxDescuento";
            this.gbxDescuento.Size = new System.Drawing.Size(204, 40);
            this.gbxDescuento.TabIndex = 148;
            this.gbxDescuento.TabStop = false;
            this.gbxDescuento.Text = "Descuento";
            // 
            // cmbColDescuento
            // 
            this.cmbColDescuento.BackColor = System.Drawing.Color.White;
            this.cmbColDescuento.CancelKeys = false;
            this.cmbColDescuento.FormattingEnabled = true;
            this.cmbColDescuento.Location = new System.Drawing.Point(4, 16);
            this.cmbColDescuento.Name = "cmbColDescuento";
            this.cmbColDescuento.Size = new System.Drawing.Size(196, 19);
            this.cmbColDescuento.TabIndex = 0;
            // 
            // gbxPercepciones
            // 
            this.gbxPercepciones.Controls.Add(this.cmbColPercepciones);
            this.gbxPercepciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxPercepciones.Location = new System.Drawing.Point(9, 400);
            this.gbxPercepciones.Name = "gbxPercepciones";
            this.gbxPercepciones.Size = new System.Drawing.Size(204, 40);
            this.gbxPercepciones.TabIndex = 143;
            this.gbxPercepciones.TabStop = false;
            this.gbxPercepciones.Text = "Percepciones";
            // 
            // cmbColPercepciones
            // 
            this.cmbColPercepciones.BackColor = System.Drawing.Color.White;
            this.cmbColPercepciones.CancelKeys = false;
            this.cmbColPercepciones.FormattingEnabled = true;
            this.cmbColPercepciones.Location = new System.Drawing.Point(4, 16);
            this.cmbColPercepciones.Name = "cmbColPercepciones";
            this.cmbColPercepciones.Size = new System.Drawing.Size(196, 19);
            this.cmbColPercepciones.TabIndex = 0;
            // 
            // gbxLetraCbte
            // 
            this.gbxLetraCbte.Controls.Add(this.cmbColLetraCbte);
            this.gbxLetraCbte.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxLetraCbte.Location = new System.Drawing.Point(9, 204);
            this.gbxLetraCbte.Name = "gbxLetraCbte";
            this.gbxLetraCbte.Size = new System.Drawing.Size(204, 40);
            this.gbxLetraCbte.TabIndex = 139;
            this.gbxLetraCbte.TabStop = false;
            this.gbxLetraCbte.Text = "Discrimina IVA";
            // 
            // cmbColLetraCbte
            // 
            this.cmbColLetraCbte.BackColor = System.Drawing.Color.White;
            this.cmbColLetraCbte.CancelKeys = false;
            this.cmbColLetraCbte.FormattingEnabled = true;
            this.cmbColLetraCbte.Location = new System.Drawing.Point(4, 16);
            this.cmbColLetraCbte.Name = "cmbColLetraCbte";
            this.cmbColLetraCbte.Size = new System.Drawing.Size(196, 19);
            this.cmbColLetraCbte.TabIndex = 0;
            // 
            // gbxTipoCbte
            // 
            this.gbxTipoCbte.Controls.Add(this.cmbColTipoCbte);
            this.gbxTipoCbte.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxTipoCbte.Location = new System.Drawing.Point(9, 114);
            this.gbxTipoCbte.Name = "gbxTipoCbte";
            this.gbxTipoCbte.Size = new System.Drawing.Size(204, 40);
            this.gbxTipoCbte.TabIndex = 140;
            this.gbxTipoCbte.TabStop = false;
            this.gbxTipoCbte.Text = "Tipo Comprobante";
            // 
            // cmbColTipoCbte
            // 
            this.cmbColTipoCbte.BackColor = System.Drawing.Color.White;
            this.cmbColTipoCbte.CancelKeys = false;
            this.cmbColTipoCbte.FormattingEnabled = true;
            this.cmbColTipoCbte.Location = new System.Drawing.Point(4, 16);
            this.cmbColTipoCbte.Name = "cmbColTipoCbte";
            this.cmbColTipoCbte.Size = new System.Drawing.Size(196, 19);
            this.cmbColTipoCbte.TabIndex = 0;
            // 
            // gbxFechaImputacion
            // 
            this.gbxFechaImputacion.Controls.Add(this.cmbColFechaImputacion);
            this.gbxFechaImputacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxFechaImputacion.Location = new System.Drawing.Point(9, 466);
            this.gbxFechaImputacion.Name = "gbxFechaImputacion";
            this.gbxFechaImputacion.Size = new System.Drawing.Size(204, 40);
            this.gbxFechaImputacion.TabIndex = 127;
            this.gbxFechaImputacion.TabStop = false;
            this.gbxFechaImputacion.Text = "Fecha de Imputación";
            // 
            // cmbColFechaImputacion
            // 
            this.cmbColFechaImputacion.BackColor = System.Drawing.Color.White;
            this.cmbColFechaImputacion.CancelKeys = false;
            this.cmbColFechaImputacion.FormattingEnabled = true;
            this.cmbColFechaImputacion.Location = new System.Drawing.Point(4, 16);
            this.cmbColFechaImputacion.Name = "cmbColFechaImputacion";
            this.cmbColFechaImputacion.Size = new System.Drawing.Size(196, 19);
            this.cmbColFechaImputacion.TabIndex = 0;
            // 
            // gbxPtoVenta
            // 
            this.gbxPtoVenta.Controls.Add(this.cmbColPtoVenta);
            this.gbxPtoVenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxPtoVenta.Location = new System.Drawing.Point(9, 72);
            this.gbxPtoVenta.Name = "gbxPtoVenta";
            this.gbxPtoVenta.Size = new System.Drawing.Size(204, 40);
            this.gbxPtoVenta.TabIndex = 141;
            this.gbxPtoVenta.TabStop = false;
            this.gbxPtoVenta.Text = "Punto Venta";
            // 
            // cmbColPtoVenta
            // 
            this.cmbColPtoVenta.BackColor = System.Drawing.Color.White;
            this.cmbColPtoVenta.CancelKeys = false;
            this.cmbColPtoVenta.FormattingEnabled = true;
            this.cmbColPtoVenta.Location = new System.Drawing.Point(4, 16);
            this.cmbColPtoVenta.Name = "cmbColPtoVenta";
            this.cmbColPtoVenta.Size = new System.Drawing.Size(196, 19);
            this.cmbColPtoVenta.TabIndex = 0;
            // 
            // gbxFechaComprobante
            // 
            this.gbxFechaComprobante.Controls.Add(this.cmbColFechaComprobante);
            this.gbxFechaComprobante.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxFechaComprobante.Location = new System.Drawing.Point(9, 248);
            this.gbxFechaComprobante.Name = "gbxFechaComprobante";
            this.gbxFechaComprobante.Size = new System.Drawing.Size(204, 40);
            this.gbxFechaComprobante.TabIndex = 136;
            this.gbxFechaComprobante.TabStop = false;
            this.gbxFechaComprobante.Text = "Fecha Comprobante";
            // 
            // cmbColFechaComprobante
            // 
            this.cmbColFechaComprobante.BackColor = System.Drawing.Color.White;
            this.cmbColFechaComprobante.CancelKeys = false;
            this.cmbColFechaComprobante.FormattingEnabled = true;
            this.cmbColFechaComprobante.Location = new System.Drawing.Point(4, 16);
            this.cmbColFechaComprobante.Name = "cmbColFechaComprobante";
            this.cmbColFechaComprobante.Size = new System.Drawing.Size(196, 19);
            this.cmbColFechaComprobante.TabIndex = 0;
            // 
            // gbxOtrosImpuestos
            // 
            this.gbxOtrosImpuestos.Controls.Add(this.cmbColOtrosImpuestos);
            this.gbxOtrosImpuestos.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxOtrosImpuestos.Location = new System.Drawing.Point(9, 290);
            this.gbxOtrosImpuestos.Name = "gbxOtrosImpuestos";
            this.gbxOtrosImpuestos.Size = new System.Drawing.Size(204, 40);
            this.gbxOtrosImpuestos.TabIndex = 145;
            this.gbxOtrosImpuestos.TabStop = false;
            this.gbxOtrosImpuestos.Text = "Otros Impuestos";
            // 
            // cmbColOtrosImpuestos
            // 
            this.cmbColOtrosImpuestos.BackColor = System.Drawing.Color.White;
            this.cmbColOtrosImpuestos.CancelKeys = false;
            this.cmbColOtrosImpuestos.FormattingEnabled = true;
            this.cmbColOtrosImpuestos.Location = new System.Drawing.Point(4, 16);
            this.cmbColOtrosImpuestos.Name = "cmbColOtrosImpuestos";
            this.cmbColOtrosImpuestos.Size = new System.Drawing.Size(196, 19);
            this.cmbColOtrosImpuestos.TabIndex = 0;
            // 
            // gbxGravado21
            // 
            this.gbxGravado21.Controls.Add(this.cmbColGravado21);
            this.gbxGravado21.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxGravado21.Location = new System.Drawing.Point(9, 320);
            this.gbxGravado21.Name = "gbxGravado21";
            this.gbxGravado21.Size = new System.Drawing.Size(204, 40);
            this.gbxGravado21.TabIndex = 142;
            this.gbxGravado21.TabStop = false;
            this.gbxGravado21.Text = "Gravado (21%)";
            // 
            // cmbColGravado21
            // 
            this.cmbColGravado21.BackColor = System.Drawing.Color.White;
            this.cmbColGravado21.CancelKeys = false;
            this.cmbColGravado21.FormattingEnabled = true;
            this.cmbColGravado21.Location = new System.Drawing.Point(4, 16);
            this.cmbColGravado21.Name = "cmbColGravado21";
            this.cmbColGravado21.Size = new System.Drawing.Size(196, 19);
            this.cmbColGravado21.TabIndex = 0;
            // 
            // gbxNoGravado
            // 
            this.gbxNoGravado.Controls.Add(this.cmbColNoGravado);
            this.gbxNoGravado.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxNoGravado.Location = new System.Drawing.Point(9, 374);
            this.gbxNoGravado.Name = "gbxNoGravado";
            this.gbxNoGravado.Size = new System.Drawing.Size(204, 40);
            this.gbxNoGravado.TabIndex = 147;
            this.gbxNoGravado.TabStop = false;
            this.gbxNoGravado.Text = "No Gravado";
            // 
            // cmbColNoGravado
            // 
            this.cmbColNoGravado.BackColor = System.Drawing.Color.White;
            this.cmbColNoGravado.CancelKeys = false;
            this.cmbColNoGravado.FormattingEnabled = true;
            this.cmbColNoGravado.Location = new System.Drawing.Point(4, 16);
            this.cmbColNoGravado.Name = "cmbColNoGravado";
            this.cmbColNoGravado.Size = new System.Drawing.Size(196, 19);
            this.cmbColNoGravado.TabIndex = 0;
            // 
            // gbxGravado27
            // 
            this.gbxGravado27.Controls.Add(this.cmbColGravado27);
            this.gbxGravado27.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxGravado27.Location = new System.Drawing.Point(9, 512);
            this.gbxGravado27.Name = "gbxGravado27";
            this.gbxGravado27.Size = new System.Drawing.Size(204, 40);
            this.gbxGravado27.TabIndex = 151;
            this.gbxGravado27.TabStop = false;
            this.gbxGravado27.Text = "Gravado (27%)";
            // 
            // cmbColGravado27
            // 
            this.cmbColGravado27.BackColor = System.Drawing.Color.White;
            this.cmbColGravado27.CancelKeys = false;
            this.cmbColGravado27.FormattingEnabled = true;
            this.cmbColGravado27.Location = new System.Drawing.Point(4, 16);
            this.cmbColGravado27.Name = "cmbColGravado27";
            this.cmbColGravado27.Size = new System.Drawing.Size(196, 19);
            this.cmbColGravado27.TabIndex = 0;
            // 
            // gbxGravado105
            // 
            this.gbxGravado105.Controls.Add(this.cmbColGravado105);
            this.gbxGravado105.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxGravado105.Location = new System.Drawing.Point(9, 430);
            this.gbxGravado105.Name = "gbxGravado105";
            this.gbxGravado105.Size = new System.Drawing.Size(204, 40);
            this.gbxGravado105.TabIndex = 149;
            this.gbxGravado105.TabStop = false;
            this.gbxGravado105.Text = "Gravado (10.5%)";
            // 
            // cmbColGravado105
            // 
            this.cmbColGravado105.BackColor = System.Drawing.Color.White;
            this.cmbColGravado105.CancelKeys = false;
            this.cmbColGravado105.FormattingEnabled = true;
            this.cmbColGravado105.Location = new System.Drawing.Point(4, 16);
            this.cmbColGravado105.Name = "cmbColGravado105";
            this.cmbColGravado105.Size = new System.Drawing.Size(196, 19);
            this.cmbColGravado105.TabIndex = 0;
            // 
            // gbxCondicionVenta
            // 
            this.gbxCondicionVenta.Controls.Add(this.cmbColCondicionVenta);
            this.gbxCondicionVenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxCondicionVenta.Location = new System.Drawing.Point(9, 536);
            this.gbxCondicionVenta.Name = "gbxCondicionVenta";
            this.gbxCondicionVenta.Size = new System.Drawing.Size(204, 40);
            this.gbxCondicionVenta.TabIndex = 144;
            this.gbxCondicionVenta.TabStop = false;
            this.gbxCondicionVenta.Text = "Condición de Venta";
            // 
            // cmbColCondicionVenta
            // 
            this.cmbColCondicionVenta.BackColor = System.Drawing.Color.White;
            this.cmbColCondicionVenta.CancelKeys = false;
            this.cmbColCondicionVenta.FormattingEnabled = true;
            this.cmbColCondicionVenta.Location = new System.Drawing.Point(4, 16);
            this.cmbColCondicionVenta.Name = "cmbColCondicionVenta";
            this.cmbColCondicionVenta.Size = new System.Drawing.Size(196, 19);
            this.cmbColCondicionVenta.TabIndex = 0;
            // 
            // gbxCuitProveedor
            // 
            this.gbxCuitProveedor.Controls.Add(this.cmbColCuitProveedor);
            this.gbxCuitProveedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxCuitProveedor.Location = new System.Drawing.Point(9, 158);
            this.gbxCuitProveedor.Name = "gbxCuitProveedor";
            this.gbxCuitProveedor.Size = new System.Drawing.Size(204, 40);
            this.gbxCuitProveedor.TabIndex = 134;
            this.gbxCuitProveedor.TabStop = false;
            this.gbxCuitProveedor.Text = "CUIT Proveedor";
            // 
            // cmbColCuitProveedor
            // 
            this.cmbColCuitProveedor.BackColor = System.Drawing.Color.White;
            this.cmbColCuitProveedor.CancelKeys = false;
            this.cmbColCuitProveedor.FormattingEnabled = true;
            this.cmbColCuitProveedor.Location = new System.Drawing.Point(4, 16);
            this.cmbColCuitProveedor.Name = "cmbColCuitProveedor";
            this.cmbColCuitProveedor.Size = new System.Drawing.Size(196, 19);
            this.cmbColCuitProveedor.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.cmbFilaPrimerItem);
            this.groupBox7.Controls.Add(this.label1);
            this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.groupBox7.Location = new System.Drawing.Point(9, 162);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(204, 40);
            this.groupBox7.TabIndex = 133;
            this.groupBox7.TabStop = false;
            // 
            // cmbFilaPrimerItem
            // 
            this.cmbFilaPrimerItem.BackColor = System.Drawing.Color.White;
            this.cmbFilaPrimerItem.CancelKeys = false;
            this.cmbFilaPrimerItem.FormattingEnabled = true;
            this.cmbFilaPrimerItem.Location = new System.Drawing.Point(60, 15);
            this.cmbFilaPrimerItem.Name = "cmbFilaPrimerItem";
            this.cmbFilaPrimerItem.Size = new System.Drawing.Size(137, 19);
            this.cmbFilaPrimerItem.TabIndex = 35;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Fila Inicio";
            // 
            // gbxRutaArchivo
            // 
            this.gbxRutaArchivo.Controls.Add(this.cmbRutaArchivo);
            this.gbxRutaArchivo.Controls.Add(this.btnBuscar);
            this.gbxRutaArchivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxRutaArchivo.Location = new System.Drawing.Point(9, 2);
            this.gbxRutaArchivo.Name = "gbxRutaArchivo";
            this.gbxRutaArchivo.Size = new System.Drawing.Size(204, 34);
            this.gbxRutaArchivo.TabIndex = 132;
            this.gbxRutaArchivo.TabStop = false;
            this.gbxRutaArchivo.Text = "Ruta Archivo";
            // 
            // cmbRutaArchivo
            // 
            this.cmbRutaArchivo.FormattingEnabled = true;
            this.cmbRutaArchivo.Location = new System.Drawing.Point(4, 16);
            this.cmbRutaArchivo.Name = "cmbRutaArchivo";
            this.cmbRutaArchivo.Size = new System.Drawing.Size(168, 20);
            this.cmbRutaArchivo.TabIndex = 31;
            // 
            // btnBuscar
            // 
            this.btnBuscar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnBuscar.Image = global::DeltaGestion.Properties.Resources.buscar16x16;
            this.btnBuscar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBuscar.Location = new System.Drawing.Point(172, 10);
            this.btnBuscar.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(28, 20);
            this.btnBuscar.TabIndex = 2;
            this.btnBuscar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click_1);
            // 
            // gbxNComprobante
            // 
            this.gbxNComprobante.Controls.Add(this.cmbColNumeroComprobante);
            this.gbxNComprobante.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxNComprobante.Location = new System.Drawing.Point(9, 26);
            this.gbxNComprobante.Name = "gbxNComprobante";
            this.gbxNComprobante.Size = new System.Drawing.Size(204, 40);
            this.gbxNComprobante.TabIndex = 130;
            this.gbxNComprobante.TabStop = false;
            this.gbxNComprobante.Text = "Nº Comprobante";
            // 
            // cmbColNumeroComprobante
            // 
            this.cmbColNumeroComprobante.BackColor = System.Drawing.Color.White;
            this.cmbColNumeroComprobante.CancelKeys = false;
            this.cmbColNumeroComprobante.FormattingEnabled = true;
            this.cmbColNumeroComprobante.Location = new System.Drawing.Point(4, 16);
            this.cmbColNumeroComprobante.Name = "cmbColNumeroComprobante";
            this.cmbColNumeroComprobante.Size = new System.Drawing.Size(196, 19);
            this.cmbColNumeroComprobante.TabIndex = 0;
            // 
            // gbxFechaVencimiento
            // 
            this.gbxFechaVencimiento.Controls.Add(this.cmbColFechaVencimiento);
            this.gbxFechaVencimiento.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxFechaVencimiento.Location = new System.Drawing.Point(9, 420);
            this.gbxFechaVencimiento.Name = "gbxFechaVencimiento";
            this.gbxFechaVencimiento.Size = new System.Drawing.Size(204, 40);
            this.gbxFechaVencimiento.TabIndex = 129;
            this.gbxFechaVencimiento.TabStop = false;
            this.gbxFechaVencimiento.Text = "Fecha de Vencimiento";
            // 
            // cmbColFechaVencimiento
            // 
            this.cmbColFechaVencimiento.BackColor = System.Drawing.Color.White;
            this.cmbColFechaVencimiento.CancelKeys = false;
            this.cmbColFechaVencimiento.FormattingEnabled = true;
            this.cmbColFechaVencimiento.Location = new System.Drawing.Point(4, 16);
            this.cmbColFechaVencimiento.Name = "cmbColFechaVencimiento";
            this.cmbColFechaVencimiento.Size = new System.Drawing.Size(196, 19);
            this.cmbColFechaVencimiento.TabIndex = 0;
            // 
            // gbxCodigoProveedor
            // 
            this.gbxCodigoProveedor.Controls.Add(this.cmbColCodigoProveedor);
            this.gbxCodigoProveedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxCodigoProveedor.Location = new System.Drawing.Point(9, 180);
            this.gbxCodigoProveedor.Name = "gbxCodigoProveedor";
            this.gbxCodigoProveedor.Size = new System.Drawing.Size(204, 40);
            this.gbxCodigoProveedor.TabIndex = 138;
            this.gbxCodigoProveedor.TabStop = false;
            this.gbxCodigoProveedor.Text = "Código Proveedor";
            // 
            // cmbColCodigoProveedor
            // 
            this.cmbColCodigoProveedor.BackColor = System.Drawing.Color.White;
            this.cmbColCodigoProveedor.CancelKeys = false;
            this.cmbColCodigoProveedor.FormattingEnabled = true;
            this.cmbColCodigoProveedor.Location = new System.Drawing.Point(4, 16);
            this.cmbColCodigoProveedor.Name = "cmbColCodigoProveedor";
            this.cmbColCodigoProveedor.Size = new System.Drawing.Size(196, 19);
            this.cmbColCodigoProveedor.TabIndex = 0;
            // 
            // chkIVAIncluido
            // 
            this.chkIVAIncluido.AutoSize = true;
            this.chkIVAIncluido.Location = new System.Drawing.Point(24, 702);
            this.chkIVAIncluido.Name = "chkIVAIncluido";
            this.chkIVAIncluido.Size = new System.Drawing.Size(245, 17);
            this.chkIVAIncluido.TabIndex = 129;
            this.chkIVAIncluido.Text = "Imputar monto como total (IVA incluido)";
            this.chkIVAIncluido.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkIVAIncluido.UseVisualStyleBackColor = true;
            this.chkIVAIncluido.CheckedChanged += new System.EventHandler(this.chkIVAIncluido_CheckedChanged);
            // 
            // configuraciónAdicionalToolStripMenuItem
            // 
            this.configuraciónAdicionalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.asociarCamposToolStripMenuItem,
            this.toolStripMenuItem1,
            this.restablecerColumnasToolStripMenuItem});
            this.configuraciónAdicionalToolStripMenuItem.Name = "configuraciónAdicionalToolStripMenuItem";
            this.configuraciónAdicionalToolStripMenuItem.Size = new System.Drawing.Size(143, 20);
            this.configuraciónAdicionalToolStripMenuItem.Text = "Configuración adicional";
            // 
            // asociarCamposToolStripMenuItem
            // 
            this.asociarCamposToolStripMenuItem.Name = "asociarCamposToolStripMenuItem";
            this.asociarCamposToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.asociarCamposToolStripMenuItem.Text = "Asociar campos";
            this.asociarCamposToolStripMenuItem.Click += new System.EventHandler(this.asociarCamposToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(157, 6);
            // 
            // restablecerColumnasToolStripMenuItem
            // 
            this.restablecerColumnasToolStripMenuItem.Name = "restablecerColumnasToolStripMenuItem";
            this.restablecerColumnasToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.restablecerColumnasToolStripMenuItem.Text = "Restablecer columnas";
            this.restablecerColumnasToolStripMenuItem.Click += new System.EventHandler(this.restablecerColumnasToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuraciónAdicionalToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1209, 24);
            this.menuStrip1.TabIndex = 134;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // btnImportar
            // 
            this.btnImportar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnImportar.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnImportar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImportar.Location = new System.Drawing.Point(19, 755);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnImportar.Size = new System.Drawing.Size(185, 38);
            this.btnImportar.TabIndex = 130;
            this.btnImportar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(19, 707);
            this.btnColumnsWidth.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(186, 51);
            this.btnColumnsWidth.TabIndex = 137;
            this.btnColumnsWidth.TabStop = false;
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // gbxTipoDefecrto
            // 
            this.gbxTipoDefecrto.Controls.Add(this.cmbTipoDefecto);
            this.gbxTipoDefecrto.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxTipoDefecrto.Location = new System.Drawing.Point(451, 27);
            this.gbxTipoDefecrto.Name = "gbxTipoDefecrto";
            this.gbxTipoDefecrto.Size = new System.Drawing.Size(204, 40);
            this.gbxTipoDefecrto.TabIndex = 145;
            this.gbxTipoDefecrto.TabStop = false;
            this.gbxTipoDefecrto.Text = "Tipo Comprobante";
            // 
            // cmbTipoDefecto
            // 
            this.cmbTipoDefecto.BackColor = System.Drawing.Color.White;
            this.cmbTipoDefecto.CancelKeys = false;
            this.cmbTipoDefecto.FormattingEnabled = true;
            this.cmbTipoDefecto.Location = new System.Drawing.Point(4, 16);
            this.cmbTipoDefecto.Name = "cmbTipoDefecto";
            this.cmbTipoDefecto.Size = new System.Drawing.Size(196, 19);
            this.cmbTipoDefecto.TabIndex = 0;
            // 
            // gbxLetraDefecto
            // 
            this.gbxLetraDefecto.Controls.Add(this.cmbLetraDefecto);
            this.gbxLetraDefecto.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.gbxLetraDefecto.Location = new System.Drawing.Point(451, 71);
            this.gbxLetraDefecto.Name = "gbxLetraDefecto";
            this.gbxLetraDefecto.Size = new System.Drawing.Size(204, 40);
            this.gbxLetraDefecto.TabIndex = 146;
            this.gbxLetraDefecto.TabStop = false;
            this.gbxLetraDefecto.Text = "Discrimina IVA";
            // 
            // cmbLetraDefecto
            // 
            this.cmbLetraDefecto.BackColor = System.Drawing.Color.White;
            this.cmbLetraDefecto.CancelKeys = false;
            this.cmbLetraDefecto.FormattingEnabled = true;
            this.cmbLetraDefecto.Location = new System.Drawing.Point(4, 16);
            this.cmbLetraDefecto.Name = "cmbLetraDefecto";
            this.cmbLetraDefecto.Size = new System.Drawing.Size(196, 19);
            this.cmbLetraDefecto.TabIndex = 0;
            // 
            // gbxCondicionVentaDefecto
            // 
            this.gbxCondicionVentaDefecto.Controls.Add(this.cmbCondicionVentaDefecto);
            this.gbxCondicionVentaDefecto.Controls.Add(this.btnColumnsWidth);
            this.gbxCondicionVentaDefecto.Location = new System.Drawing.Point(451, 115);
            this.gbxCondicionVentaDefecto.Name = "gbxCondicionVentaDefecto";
            this.gbxCondicionVentaDefecto.Size = new System.Drawing.Size(204, 40);
            this.gbxCondicionVentaDefecto.TabIndex = 147;
            this.gbxCondicionVentaDefecto.TabStop = false;
            this.gbxCondicionVentaDefecto.Text = "Condición de Venta";
            // 
            // cmbCondicionVentaDefecto
            // 
            this.cmbCondicionVentaDefecto.CancelKeys = false;
            this.cmbCondicionVentaDefecto.FormattingEnabled = true;
            this.cmbCondicionVentaDefecto.Location = new System.Drawing.Point(4, 16);
            this.cmbCondicionVentaDefecto.Name = "cmbCondicionVentaDefecto";
            this.cmbCondicionVentaDefecto.Size = new System.Drawing.Size(196, 19);
            this.cmbCondicionVentaDefecto.TabIndex = 0;
            // 
            // chkComprobantesSinDeuda
            // 
            this.chkComprobantesSinDeuda.AutoSize = true;
            this.chkComprobantesSinDeuda.Location = new System.Drawing.Point(24, 682);
            this.chkComprobantesSinDeuda.Name = "chkComprobantesSinDeuda";
            this.chkComprobantesSinDeuda.Size = new System.Drawing.Size(172, 17);
            this.chkComprobantesSinDeuda.TabIndex = 128;
            this.chkComprobantesSinDeuda.Text = "Importar comprobantes saldados";
            this.chkComprobantesSinDeuda.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkComprobantesSinDeuda.UseVisualStyleBackColor = true;
            this.chkComprobantesSinDeuda.CheckedChanged += new System.EventHandler(this.chkComprobantesSinDeuda_CheckedChanged);
            // 
            // frmImportarComprobantesCompra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1209, 802);
            this.Controls.Add(this.chkComprobantesSinDeuda);
            this.Controls.Add(this.gbxCondicionVentaDefecto);
            this.Controls.Add(this.gbxLetraDefecto);
            this.Controls.Add(this.gbxTipoDefecrto);
            this.Controls.Add(this.chkIVAIncluido);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportarComprobantesCompra";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Importar Comprobantes de Compra";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportarComprobantesCompra_FormClosing);
            this.Shown += new System.EventHandler(this.frmImportarComprobantesCompra_Shown);
            this.groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrevisualizacion)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabExcel.ResumeLayout(false);
            this.gbxPendiente.ResumeLayout(false);
            this.gbxTotal.ResumeLayout(false);
            this.gbxCancelado.ResumeLayout(false);
            this.gbxDescuento.ResumeLayout(false);
            this.gbxPercepciones.ResumeLayout(false);
            this.gbxLetraCbte.ResumeLayout(false);
            this.gbxTipoCbte.ResumeLayout(false);
            this.gbxFechaImputacion.ResumeLayout(false);
            this.gbxPtoVenta.ResumeLayout(false);
            this.gbxFechaComprobante.ResumeLayout(false);
            this.gbxOtrosImpuestos.ResumeLayout(false);
            this.gbxGravado21.ResumeLayout(false);
            this.gbxNoGravado.ResumeLayout(false);
            this.gbxGravado27.ResumeLayout(false);
            this.gbxGravado105.ResumeLayout(false);
            this.gbxCondicionVenta.ResumeLayout(false);
            this.gbxCuitProveedor.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.gbxRutaArchivo.ResumeLayout(false);
            this.gbxNComprobante.ResumeLayout(false);
            this.gbxFechaVencimiento.ResumeLayout(false);
            this.gbxCodigoProveedor.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.gbxTipoDefecrto.ResumeLayout(false);
            this.gbxLetraDefecto.ResumeLayout(false);
            this.gbxCondicionVentaDefecto.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label lblPrevisualizando;
        private System.Windows.Forms.DataGridView dgvPrevisualizacion;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabExcel;
        private ComboBoxEx cmbColTipoCbte;
        private ComboBoxEx cmbColFechaComprobante;
        private System.Windows.Forms.GroupBox gbxTipoCbte;
        private ComboBoxEx cmbColPtoVenta;
        private System.Windows.Forms.GroupBox gbxFechaComprobante;
        private ComboBoxEx cmbRutaArchivo;
        private System.Windows.Forms.GroupBox gbxCuitProveedor;
        private System.Windows.Forms.GroupBox gbxFechaVencimiento;
        private ComboBoxEx cmbColCuitProveedor;
        private System.Windows.Forms.GroupBox gbxPtoVenta;
        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.GroupBox groupBox7;
        private ComboBoxEx cmbFilaPrimerItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbxRutaArchivo;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.GroupBox gbxNComprobante;
        private ComboBoxEx cmbColFechaVencimiento;
        private ComboBoxEx cmbColNumeroComprobante;
        private System.Windows.Forms.GroupBox gbxFechaImputacion;
        private ComboBoxEx cmbColFechaImputacion;
        private System.Windows.Forms.GroupBox gbxLetraCbte;
        private ComboBoxEx cmbColLetraCbte;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.GroupBox gbxCodigoProveedor;
        private ComboBoxEx cmbColCodigoProveedor;
        private CheckBoxEx chkIVAIncluido;
        private System.Windows.Forms.ToolStripMenuItem configuraciónAdicionalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem asociarCamposToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem restablecerColumnasToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.GroupBox gbxGravado105;
        private ComboBoxEx cmbColGravado105;
        private System.Windows.Forms.GroupBox gbxNoGravado;
        private ComboBoxEx cmbColNoGravado;
        private System.Windows.Forms.GroupBox gbxOtrosImpuestos;
        private ComboBoxEx cmbColOtrosImpuestos;
        private System.Windows.Forms.GroupBox gbxPercepciones;
        private ComboBoxEx cmbColPercepciones;
        private System.Windows.Forms.GroupBox gbxGravado21;
        private ComboBoxEx cmbColGravado21;
        private System.Windows.Forms.GroupBox gbxCondicionVenta;
        private ComboBoxEx cmbColCondicionVenta;
        private System.Windows.Forms.GroupBox gbxTotal;
        private ComboBoxEx cmbColTotal;
        private System.Windows.Forms.GroupBox gbxDescuento;
        private ComboBoxEx cmbColDescuento;
        private System.Windows.Forms.GroupBox gbxCancelado;
        private ComboBoxEx cmbColCancelado;
        private System.Windows.Forms.GroupBox gbxGravado27;
        private ComboBoxEx cmbColGravado27;
        private System.Windows.Forms.GroupBox gbxPendiente;
        private ComboBoxEx cmbColPendiente;
        private System.Windows.Forms.GroupBox gbxTipoDefecrto;
        private ComboBoxEx cmbTipoDefecto;
        private System.Windows.Forms.GroupBox gbxLetraDefecto;
        private ComboBoxEx cmbLetraDefecto;
        private System.Windows.Forms.GroupBox gbxCondicionVentaDefecto;
        private ComboBoxEx cmbCondicionVentaDefecto;
        private CheckBoxEx chkComprobantesSinDeuda;
    }
}
