using System.Windows.Forms;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmImportarPadronIIBB
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportarPadronIIBB));
            this.gbxProvincia = new System.Windows.Forms.GroupBox();
            this.cmbProvincia = new DeltaGestion.ComboBoxEx();
            this.gbxRuta = new System.Windows.Forms.GroupBox();
            this.btnBuscarPadronPercepcion = new System.Windows.Forms.Button();
            this.txtRutaPadronPercepcion = new DeltaGestion.TextBoxEx();
            this.gbxPercepcion = new System.Windows.Forms.GroupBox();
            this.btnEditarPercepcion = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPorcentajePercepcion = new DeltaGestion.TextBoxEx();
            this.gbxRetencion = new System.Windows.Forms.GroupBox();
            this.btnEditarRetencion = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPorcentajeRetencion = new DeltaGestion.TextBoxEx();
            this.lblDescripciónVersión = new System.Windows.Forms.Label();
            this.btnImportar = new System.Windows.Forms.Button();
            this.chkAgente = new DeltaGestion.CheckBoxEx();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gbxMontoMinimoPercepcion = new System.Windows.Forms.GroupBox();
            this.btnEditarMontoMinimoPercepcion = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMontoMinimoPercepcion = new DeltaGestion.TextBoxEx();
            this.gbxMontoMinimoRetencion = new System.Windows.Forms.GroupBox();
            this.btnEditarMontoMinimoRetencion = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMontoMinimoRetencion = new DeltaGestion.TextBoxEx();
            this.gbxPorcentajeIIBB = new System.Windows.Forms.GroupBox();
            this.btnEditarPorcentajeIIBB = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPorcentajeIIBB = new DeltaGestion.TextBoxEx();
            this.lblLineaSeparadora1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnBuscarPadronRetencion = new System.Windows.Forms.Button();
            this.txtRutaPadronRetencion = new DeltaGestion.TextBoxEx();
            this.gbxImportarPadron = new System.Windows.Forms.GroupBox();
            this.lblTipoPadron = new System.Windows.Forms.Label();
            this.cmbTipoPadron = new DeltaGestion.ComboBoxEx();
            this.gbxProvincia.SuspendLayout();
            this.gbxRuta.SuspendLayout();
            this.gbxPercepcion.SuspendLayout();
            this.gbxRetencion.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbxMontoMinimoPercepcion.SuspendLayout();
            this.gbxMontoMinimoRetencion.SuspendLayout();
            this.gbxPorcentajeIIBB.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbxImportarPadron.SuspendLayout();
            this.SuspendLayout();
            //
            // gbxProvincia
            //
            this.gbxProvincia.Controls.Add(this.cmbProvincia);
            this.gbxProvincia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxProvincia.Location = new System.Drawing.Point(12, 54);
            this.gbxProvincia.Name = "gbxProvincia";
            this.gbxProvincia.Size = new System.Drawing.Size(401, 51);
            this.gbxProvincia.TabIndex = 1;
            this.gbxProvincia.TabStop = false;
            this.gbxProvincia.Text = ResourceStrings.GetString(316036);
            //
            // cmbProvincia
            //
            this.cmbProvincia.CancelKeys = false;
            this.cmbProvincia.FormattingEnabled = true;
            this.cmbProvincia.Location = new System.Drawing.Point(6, 19);
            this.cmbProvincia.Name = "cmbProvincia";
            this.cmbProvincia.Size = new System.Drawing.Size(338, 21);
            this.cmbProvincia.TabIndex = 1;
            //
            // gbxRuta
            //
            this.gbxRuta.Controls.Add(this.btnBuscarPadronPercepcion);
            this.gbxRuta.Controls.Add(this.txtRutaPadronPercepcion);
            this.gbxRuta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxRuta.Location = new System.Drawing.Point(12, 111);
            this.gbxRuta.Name = "gbxRuta";
            this.gbxRuta.Size = new System.Drawing.Size(401, 51);
            this.gbxRuta.TabIndex = 2;
            this.gbxRuta.TabStop = false;
            this.gbxRuta.Text = ResourceStrings.GetString(316096);
            //
            // btnBuscarPadronPercepcion
            //
            this.btnBuscarPadronPercepcion.Location = new System.Drawing.Point(352, 19);
            this.btnBuscarPadronPercepcion.Margin = new System.Windows.Forms.Padding(0);
            this.btnBuscarPadronPercepcion.Name = "btnBuscarPadronPercepcion";
            this.btnBuscarPadronPercepcion.Size = new System.Drawing.Size(42, 23);
            this.btnBuscarPadronPercepcion.TabIndex = 1;
            this.btnBuscarPadronPercepcion.Text = "...";
            this.btnBuscarPadronPercepcion.UseVisualStyleBackColor = true;
            this.btnBuscarPadronPercepcion.Click += new System.EventHandler(this.btnBuscarPadronPercepcion_Click);
            //
            // txtRutaPadronPercepcion
            //
            this.txtRutaPadronPercepcion.LastControlForm = false;
            this.txtRutaPadronPercepcion.Location = new System.Drawing.Point(6, 19);
            this.txtRutaPadronPercepcion.Name = "txtRutaPadronPercepcion";
            this.txtRutaPadronPercepcion.Size = new System.Drawing.Size(332, 20);
            this.txtRutaPadronPercepcion.TabIndex = 0;
            this.txtRutaPadronPercepcion.Tag = ResourceStrings.GetString(34280);
            this.txtRutaPadronPercepcion.DoubleClick += new System.EventHandler(this.txtRutaPadron_DoubleClick);
            this.txtRutaPadronPercepcion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRutaPadron_KeyPress);
            //
            // gbxPercepcion
            //
            this.gbxPercepcion.Controls.Add(this.btnEditarPercepcion);
            this.gbxPercepcion.Controls.Add(this.label1);
            this.gbxPercepcion.Controls.Add(this.txtPorcentajePercepcion);
            this.gbxPercepcion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxPercepcion.Location = new System.Drawing.Point(419, 54);
            this.gbxPercepcion.Name = "gbxPercepcion";
            this.gbxPercepcion.Size = new System.Drawing.Size(255, 51);
            this.gbxPercepcion.TabIndex = 3;
            this.gbxPercepcion.TabStop = false;
            this.gbxPercepcion.Text = ResourceStrings.GetString(316286);
            //
            // btnEditarPercepcion
            //
            this.btnEditarPercepcion.Image = global::DeltaGestion.Properties.Resources.editar16x16;
            this.btnEditarPercepcion.Location = new System.Drawing.Point(207, 19);
            this.btnEditarPercepcion.Margin = new System.Windows.Forms.Padding(0);
            this.btnEditarPercepcion.Name = "btnEditarPercepcion";
            this.btnEditarPercepcion.Size = new System.Drawing.Size(42, 23);
            this.btnEditarPercepcion.TabIndex = 1;
            this.btnEditarPercepcion.UseVisualStyleBackColor = true;
            this.btnEditarPercepcion.Click += new System.EventHandler(this.btnEditarPercepcion_Click);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(94, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 108;
            this.label1.Text = "%";
            //
            // txtPorcentajePercepcion
            //
            this.txtPorcentajePercepcion.IsDecimalNumeric = false;
            this.txtPorcentajePercepcion.LastControlForm = false;
            this.txtPorcentajePercepcion.Location = new System.Drawing.Point(6, 19);
            this.txtPorcentajePercepcion.Name = "txtPorcentajePercepcion";
            this.txtPorcentajePercepcion.ReadOnly = true;
            this.txtPorcentajePercepcion.Size = new System.Drawing.Size(83, 20);
            this.txtPorcentajePercepcion.TabIndex = 107;
            this.txtPorcentajePercepcion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPorcentajePercepcion_KeyPress);
            //
            // gbxRetencion
            //
            this.gbxRetencion.Controls.Add(this.btnEditarRetencion);
            this.gbxRetencion.Controls.Add(this.label2);
            this.gbxRetencion.Controls.Add(this.txtPorcentajeRetencion);
            this.gbxRetencion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxRetencion.Location = new System.Drawing.Point(419, 111);
            this.gbxRetencion.Name = "gbxRetencion";
            this.gbxRetencion.Size = new System.Drawing.Size(255, 51);
            this.gbxRetencion.TabIndex = 4;
            this.gbxRetencion.TabStop = false;
            this.gbxRetencion.Text = ResourceStrings.GetString(316444);
            //
            // btnEditarRetencion
            //
            this.btnEditarRetencion.Image = global::DeltaGestion.Properties.Resources.editar16x16;
            this.btnEditarRetencion.Location = new System.Drawing.Point(207, 19);
            this.btnEditarRetencion.Margin = new System.Windows.Forms.Padding(0);
            this.btnEditarRetencion.Name = "btnEditarRetencion";
            this.btnEditarRetencion.Size = new System.Drawing.Size(42, 23);
            this.btnEditarRetencion.TabIndex = 1;
            this.btnEditarRetencion.UseVisualStyleBackColor = true;
            this.btnEditarRetencion.Click += new System.EventHandler(this.btnEditarRetencion_Click);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(94, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 13);
            this.label2.TabIndex = 108;
            this.label2.Text = "%";
            //
            // txtPorcentajeRetencion
            //
            this.txtPorcentajeRetencion.IsDecimalNumeric = false;
            this.txtPorcentajeRetencion.LastControlForm = false;
            this.txtPorcentajeRetencion.Location = new System.Drawing.Point(6, 19);
            this.txtPorcentajeRetencion.Name = "txtPorcentajeRetencion";
            this.txtPorcentajeRetencion.ReadOnly = true;
            this.txtPorcentajeRetencion.Size = new System.Drawing.Size(83, 20);
            this.txtPorcentajeRetencion.TabIndex = 107;
            this.txtPorcentajeRetencion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPorcentajeRetencion_KeyPress);
            //
            // lblDescripciónVersión
            //
            this.lblDescripciónVersión.AutoSize = true;
            this.lblDescripciónVersión.Location = new System.Drawing.Point(12, 328);
            this.lblDescripciónVersión.Name = "lblDescripciónVersión";
            this.lblDescripciónVersión.Size = new System.Drawing.Size(178, 13);
            this.lblDescripciónVersión.TabIndex = 106;
            this.lblDescripciónVersión.Text = "Descripción de la última Versión:";
            //
            // btnImportar
            //
            this.btnImportar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportar.Image = global::DeltaGestion.Properties.Resources.importar32x32;
            this.btnImportar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImportar.Location = new System.Drawing.Point(390, 422);
            this.btnImportar.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(109, 35);
            this.btnImportar.TabIndex = 26;
            this.btnImportar.Text = "Importar";
            this.btnImportar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            //
            // chkAgente
            //
            this.chkAgente.AutoSize = true;
            this.chkAgente.Location = new System.Drawing.Point(9, 56);
            this.chkAgente.Name = "chkAgente";
            this.chkAgente.Size = new System.Drawing.Size(108, 17);
            this.chkAgente.TabIndex = 27;
            this.chkAgente.Text = "Alícuota No Hay ";
            this.chkAgente.UseVisualStyleBackColor = true;
            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.chkAgente);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(678, 111);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(410, 112);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = ResourceStrings.GetString(316839);
            //
            // gbxMontoMinimoPercepcion
            //
            this.gbxMontoMinimoPercepcion.Controls.Add(this.btnEditarMontoMinimoPercepcion);
            this.gbxMontoMinimoPercepcion.Controls.Add(this.label4);
            this.gbxMontoMinimoPercepcion.Controls.Add(this.txtMontoMinimoPercepcion);
            this.gbxMontoMinimoPercepcion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxMontoMinimoPercepcion.Location = new System.Drawing.Point(678, 54);
            this.gbxMontoMinimoPercepcion.Name = "gbxMontoMinimoPercepcion";
            this.gbxMontoMinimoPercepcion.Size = new System.Drawing.Size(255, 51);
            this.gbxMontoMinimoPercepcion.TabIndex = 3;
            this.gbxMontoMinimoPercepcion.TabStop = false;
            this.gbxMontoMinimoPercepcion.Text = ResourceStrings.GetString(316931);
            //
            // btnEditarMontoMinimoPercepcion
            //
            this.btnEditarMontoMinimoPercepcion.Image = global::DeltaGestion.Properties.Resources.editar16x16;
            this.btnEditarMontoMinimoPercepcion.Location = new System.Drawing.Point(207, 19);
            this.btnEditarMontoMinimoPercepcion.Margin = new System.Windows.Forms.Padding(0);
            this.btnEditarMontoMinimoPercepcion.Name = "btnEditarMontoMinimoPercepcion";
            this.btnEditarMontoMinimoPercepcion.Size = new System.Drawing.Size(42, 23);
            this.btnEditarMontoMinimoPercepcion.TabIndex = 1;
            this.btnEditarMontoMinimoPercepcion.UseVisualStyleBackColor = true;
            this.btnEditarMontoMinimoPercepcion.Click += new System.EventHandler(this.btnEditarMontoMinimoPercepcion_Click);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(86, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 13);
            this.label4.TabIndex = 108;
            this.label4.Text = "$";
            //
            // txtMontoMinimoPercepcion
            //
            this.txtMontoMinimoPercepcion.IsDecimalNumeric = false;
            this.txtMontoMinimoPercepcion.LastControlForm = false;
            this.txtMontoMinimoPercepcion.Location = new System.Drawing.Point(6, 19);
            this.txtMontoMinimoPercepcion.Name = "txtMontoMinimoPercepcion";
            this.txtMontoMinimoPercepcion.ReadOnly = true;
            this.txtMontoMinimoPercepcion.Size = new System.Drawing.Size(84, 20);
            this.txtMontoMinimoPercepcion.TabIndex = 107;
            //
            // gbxMontoMinimoRetencion
            //
            this.gbxMontoMinimoRetencion.Controls.Add(this.btnEditarMontoMinimoRetencion);
            this.gbxMontoMinimoRetencion.Controls.Add(this.label3);
            this.gbxMontoMinimoRetencion.Controls.Add(this.txtMontoMinimoRetencion);
            this.gbxMontoMinimoRetencion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxMontoMinimoRetencion.Location = new System.Drawing.Point(678, 168);
            this.gbxMontoMinimoRetencion.Name = "gbxMontoMinimoRetencion";
            this.gbxMontoMinimoRetencion.Size = new System.Drawing.Size(255, 51);
            this.gbxMontoMinimoRetencion.TabIndex = 4;
            this.gbxMontoMinimoRetencion.TabStop = false;
            this.gbxMontoMinimoRetencion.Text = ResourceStrings.GetString(317135);
            //
            // btnEditarMontoMinimoRetencion
            //
            this.btnEditarMontoMinimoRetencion.Image = global::DeltaGestion.Properties.Resources.editar16x16;
            this.btnEditarMontoMinimoRetencion.Location = new System.Drawing.Point(207, 19);
            this.btnEditarMontoMinimoRetencion.Margin = new System.Windows.Forms.Padding(0);
            this.btnEditarMontoMinimoRetencion.Name = "btnEditarMontoMinimoRetencion";
            this.btnEditarMontoMinimoRetencion.Size = new System.Drawing.Size(42, 23);
            this.btnEditarMontoMinimoRetencion.TabIndex = 1;
            this.btnEditarMontoMinimoRetencion.UseVisualStyleBackColor = true;
            this.btnEditarMontoMinimoRetencion.Click += new System.EventHandler(this.btnEditarMontoMinimoRetencion_Click);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(86, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 13);
            this.label3.TabIndex = 108;
            this.label3.Text = "$";
            //
            // txtMontoMinimoRetencion
            //
            this.txtMontoMinimoRetencion.IsDecimalNumeric = false;
            this.txtMontoMinimoRetencion.LastControlForm = false;
            this.txtMontoMinimoRetencion.Location = new System.Drawing.Point(6, 19);
            this.txtMontoMinimoRetencion.Name = "txtMontoMinimoRetencion";
            this.txtMontoMinimoRetencion.ReadOnly = true;
            this.txtMontoMinimoRetencion.Size = new System.Drawing.Size(84, 20);
            this.txtMontoMinimoRetencion.TabIndex = 107;
            //
            // gbxPorcentajeIIBB
            //
            this.gbxPorcentajeIIBB.Controls.Add(this.btnEditarPorcentajeIIBB);
            this.gbxPorcentajeIIBB.Controls.Add(this.label5);
            this.gbxPorcentajeIIBB.Controls.Add(this.txtPorcentajeIIBB);
            this.gbxPorcentajeIIBB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxPorcentajeIIBB.Location = new System.Drawing.Point(419, 168);
            this.gbxPorcentajeIIBB.Name = "gbxPorcentajeIIBB";
            this.gbxPorcentajeIIBB.Size = new System.Drawing.Size(255, 51);
            this.gbxPorcentajeIIBB.TabIndex = 5;
            this.gbxPorcentajeIIBB.TabStop = false;
            this.gbxPorcentajeIIBB.Text = ResourceStrings.GetString(317321);
            //
            // btnEditarPorcentajeIIBB
            //
            this.btnEditarPorcentajeIIBB.Image = global::DeltaGestion.Properties.Resources.editar16x16;
            this.btnEditarPorcentajeIIBB.Location = new System.Drawing.Point(207, 19);
            this.btnEditarPorcentajeIIBB.Margin = new System.Windows.Forms.Padding(0);
            this.btnEditarPorcentajeIIBB.Name = "btnEditarPorcentajeIIBB";
            this.btnEditarPorcentajeIIBB.Size = new System.Drawing.Size(42, 23);
            this.btnEditarPorcentajeIIBB.TabIndex = 1;
            this.btnEditarPorcentajeIIBB.UseVisualStyleBackColor = true;
            this.btnEditarPorcentajeIIBB.Click += new System.EventHandler(this.btnPorcentajeIIBB_Click);
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(94, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 13);
            this.label5.TabIndex = 108;
            this.label5.Text = "%";
            //
            // txtPorcentajeIIBB
            //
            this.txtPorcentajeIIBB.IsDecimalNumeric = false;
            this.txtPorcentajeIIBB.LastControlForm = false;
            this.txtPorcentajeIIBB.Location = new System.Drawing.Point(6, 19);
            this.txtPorcentajeIIBB.Name = "txtPorcentajeIIBB";
            this.txtPorcentajeIIBB.ReadOnly = true;
            this.txtPorcentajeIIBB.Size = new System.Drawing.Size(83, 20);
            this.txtPorcentajeIIBB.TabIndex = 107;
            //
            // lblLineaSeparadora1
            //
            this.lblLineaSeparadora1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLineaSeparadora1.Location = new System.Drawing.Point(12, 409);
            this.lblLineaSeparadora1.Name = "lblLineaSeparadora1";
            this.lblLineaSeparadora1.Size = new System.Drawing.Size(1076, 2);
            this.lblLineaSeparadora1.TabIndex = 197;
            this.lblLineaSeparadora1.Text = ResourceStrings.GetString(317434);
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.btnBuscarPadronRetencion);
            this.groupBox1.Controls.Add(this.txtRutaPadronRetencion);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 168);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(401, 51);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = ResourceStrings.GetString(317612);
            //
            // btnBuscarPadronRetencion
            //
            this.btnBuscarPadronRetencion.Location = new System.Drawing.Point(352, 19);
            this.btnBuscarPadronRetencion.Margin = new System.Windows.Forms.Padding(0);
            this.btnBuscarPadronRetencion.Name = "btnBuscarPadronRetencion";
            this.btnBuscarPadronRetencion.Size = new System.Drawing.Size(42, 23);
            this.btnBuscarPadronRetencion.TabIndex = 1;
            this.btnBuscarPadronRetencion.Text = "...";
            this.btnBuscarPadronRetencion.UseVisualStyleBackColor = true;
            this.btnBuscarPadronRetencion.Click += new System.EventHandler(this.btnBuscarPadronRetencion_Click);
            //
            // txtRutaPadronRetencion
            //
            this.txtRutaPadronRetencion.LastControlForm = false;
            this.txtRutaPadronRetencion.Location = new System.Drawing.Point(6, 19);
            this.txtRutaPadronRetencion.Name = "txtRutaPadronRetencion";
            this.txtRutaPadronRetencion.Size = new System.Drawing.Size(332, 20);
            this.txtRutaPadronRetencion.TabIndex = 0;
            this.txtRutaPadronRetencion.Tag = ResourceStrings.GetString(34342);
            this.txtRutaPadronRetencion.DoubleClick += new System.EventHandler(this.txtRutaPadron_DoubleClick);
            this.txtRutaPadronRetencion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRutaPadron_KeyPress);
            //
            // gbxImportarPadron
            //
            this.gbxImportarPadron.Controls.Add(this.lblTipoPadron);
            this.gbxImportarPadron.Controls.Add(this.cmbTipoPadron);
            this.Controls.Add(this.btnImportar);
            this.gbxImportarPadron.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxImportarPadron.Location = new System.Drawing.Point(678, 222);
            this.gbxImportarPadron.Name = "gbxImportarPadron";
            this.gbxImportarPadron.Size = new System.Drawing.Size(910, 170);
            this.gbxImportarPadron.TabIndex = 147;
            this.gbxImportarPadron.TabStop = false;
            this.gbxImportarPadron.Text = ResourceStrings.GetString(317804);
            //
            // lblTipoPadron
            //
            this.lblTipoPadron.AutoSize = true;
            this.lblTipoPadron.Location = new System.Drawing.Point(299, 26);
            this.lblTipoPadron.Name = "lblTipoPadron";
            this.lblTipoPadron.Size = new System.Drawing.Size(64, 13);
            this.lblTipoPadron.TabIndex = 148;
            this.lblTipoPadron.Text = "Tipo Padrón:";
            //
            // cmbTipoPadron
            //
            this.cmbTipoPadron.CancelKeys = false;
            this.cmbTipoPadron.FormattingEnabled = true;
            this.cmbTipoPadron.Location = new System.Drawing.Point(369, 23);
            this.cmbTipoPadron.Name = "cmbTipoPadron";
            this.cmbTipoPadron.Size = new System.Drawing.Size(150, 21);
            this.cmbTipoPadron.TabIndex = 147;
            //
            // frmImportarPadronIIBB
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 469);
            this.Controls.Add(this.gbxImportarPadron);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblLineaSeparadora1);
            this.Controls.Add(this.gbxPorcentajeIIBB);
            this.Controls.Add(this.gbxMontoMinimoRetencion);
            this.Controls.Add(this.gbxMontoMinimoPercepcion);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.lblDescripciónVersión);
            this.Controls.Add(this.gbxRetencion);
            this.Controls.Add(this.gbxPercepcion);
            this.Controls.Add(this.gbxRuta);
            this.Controls.Add(this.gbxProvincia);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString(173142))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportarPadronIIBB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Padron IIBB Gobiernos";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportarPadronIIBB_FormClosing);
            this.Shown += new System.EventHandler(this.frmImportarPadronIIBB_Shown);

            this.gbxProvincia.ResumeLayout(false);
            this.gbxRuta.ResumeLayout(false);
            this.gbxRuta.PerformLayout();
            this.gbxPercepcion.ResumeLayout(false);
            this.gbxPercepcion.PerformLayout();
            this.gbxRetencion.ResumeLayout(false);
            this.gbxRetencion.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbxMontoMinimoPercepcion.ResumeLayout(false);
            this.gbxMontoMinimoPercepcion.PerformLayout();
            this.gbxMontoMinimoRetencion.ResumeLayout(false);
            this.gbxMontoMinimoRetencion.PerformLayout();
            this.gbxPorcentajeIIBB.ResumeLayout(false);
            this.gbxPorcentajeIIBB.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbxImportarPadron.ResumeLayout(false);
            this.gbxImportarPadron.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxProvincia;
        private ComboBoxEx cmbProvincia;
        private System.Windows.Forms.GroupBox gbxRuta;
        private System.Windows.Forms.Button btnBuscarPadronPercepcion;
        private TextBoxEx txtRutaPadronPercepcion;
        private System.Windows.Forms.GroupBox gbxPercepcion;
        private TextBoxEx txtPorcentajePercepcion;
        private System.Windows.Forms.GroupBox gbxRetencion;
        private TextBoxEx txtPorcentajeRetencion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDescripciónVersión;
        private System.Windows.Forms.Button btnEditarPercepcion;
        private System.Windows.Forms.Button btnEditarRetencion;
        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox gbxMontoMinimoPercepcion;
        private System.Windows.Forms.Button btnEditarMontoMinimoPercepcion;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtMontoMinimoPercepcion;
        private System.Windows.Forms.GroupBox gbxMontoMinimoRetencion;
        private System.Windows.Forms.Button btnEditarMontoMinimoRetencion;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtMontoMinimoRetencion;
        private System.Windows.Forms.GroupBox gbxPorcentajeIIBB;
        private System.Windows.Forms.Button btnEditarPorcentajeIIBB;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtPorcentajeIIBB;
        private System.Windows.Forms.Label lblLineaSeparadora1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnBuscarPadronRetencion;
        private TextBoxEx txtRutaPadronRetencion;
        private System.Windows.Forms.GroupBox gbxImportarPadron;
        private System.Windows.Forms.Label lblTipoPadron;
        private ComboBoxEx cmbTipoPadron;
    }
}
