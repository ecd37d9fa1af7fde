using System.Windows.Forms;
namespace DeltaGestion.GUI
{
    partial class frmRecodificacionParaEstadisticas
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecodificacionParaEstadisticas));
            gbxHasta = new System.Windows.Forms.GroupBox();
            dtpHasta = new System.Windows.Forms.DateTimePicker();
            gbxDesde = new System.Windows.Forms.GroupBox();
            dtpDesde = new System.Windows.Forms.DateTimePicker();
            btnListar = new System.Windows.Forms.Button();
            gbxRecodificacion = new System.Windows.Forms.GroupBox();
            gbxCodigo = new System.Windows.Forms.GroupBox();
            txtCodigo = new TextBoxEx();
            label1 = new System.Windows.Forms.Label();
            gbxAmplitudSeleccion = new System.Windows.Forms.GroupBox();
            gbxTipoSeleccion = new System.Windows.Forms.GroupBox();
            rdbPorCodigo = new System.Windows.Forms.RadioButton();
            rdbPorDescripcion = new System.Windows.Forms.RadioButton();
            rdbTodos = new System.Windows.Forms.RadioButton();
            rdbPorFecha = new System.Windows.Forms.RadioButton();
            groupBox2 = new System.Windows.Forms.GroupBox();
            textBoxEx2 = new TextBoxEx();
            groupBox1 = new System.Windows.Forms.GroupBox();
            textBoxEx1 = new TextBoxEx();
            gbxHasta.SuspendLayout();
            gbxDesde.SuspendLayout();
            gbxRecodificacion.SuspendLayout();
            gbxCodigo.SuspendLayout();
            gbxAmplitudSeleccion.SuspendLayout();
            gbxTipoSeleccion.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // gbxHasta
            // 
            gbxHasta.Controls.Add(dtpHasta);
            gbxHasta.Font = new System.Drawing.Font("Candara", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            gbxHasta.Location = new System.Drawing.Point(18, 122);
            gbxHasta.Name = "gbxHasta";
            gbxHasta.Size = new System.Drawing.Size(246, 54);
            gbxHasta.TabIndex = 0;
            gbxHasta.TabStop = false;
            gbxHasta.Text = "Hasta";
            // 
            // dtpHasta
            // 
            dtpHasta.CustomFormat = "dd/MM/yyyy";
            dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpHasta.Location = new System.Drawing.Point(14, 20);
            dtpHasta.Name = "dtpHasta";
            dtpHasta.Size = new System.Drawing.Size(210, 23);
            dtpHasta.TabIndex = 6;
            dtpHasta.Tag = "";
            // 
            // gbxDesde
            // 
            gbxDesde.Controls.Add(dtpDesde);
            gbxDesde.Font = new System.Drawing.Font("Candara", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            gbxDesde.Location = new System.Drawing.Point(18, 64);
            gbxDesde.Name = "gbxDesde";
            gbxDesde.Size = new System.Drawing.Size(246, 54);
            gbxDesde.TabIndex = 0;
            gbxDesde.TabStop = false;
            gbxDesde.Text = "Desde";
            // 
            // dtpDesde
            // 
            dtpDesde.CustomFormat = "dd/MM/yyyy";
            dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpDesde.Location = new System.Drawing.Point(14, 20);
            dtpDesde.Name = "dtpDesde";
            dtpDesde.Size = new System.Drawing.Size(210, 23);
            dtpDesde.TabIndex = 7;
            dtpDesde.Tag = "";
            // 
            // btnListar
            // 
            btnListar.Font = new System.Drawing.Font("Candara", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            btnListar.Image = DeltaGestion.Properties.Resources.impuestos32x32;
            btnListar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            btnListar.Location = new System.Drawing.Point(523, 28);
            btnListar.Margin = new System.Windows.Forms.Padding(4);
            btnListar.Name = "btnListar";
            btnListar.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnListar.Size = new System.Drawing.Size(96, 58);
            btnListar.TabIndex = 8;
            btnListar.Text = "Listar Ventas";
            btnListar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btnListar.UseVisualStyleBackColor = true;
            btnListar.Click += btnListar_Click;
            // 
            // gbxRecodificacion
            // 
            gbxRecodificacion.Controls.Add(groupBox1);
            gbxRecodificacion.Controls.Add(groupBox2);
            gbxRecodificacion.Font = new System.Drawing.Font("Candara", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            gbxRecodificacion.Location = new System.Drawing.Point(351, 103);
            gbxRecodificacion.Name = "gbxRecodificacion";
            gbxRecodificacion.Size = new System.Drawing.Size(268, 81);
            gbxRecodificacion.TabIndex = 0;
            gbxRecodificacion.TabStop = false;
            gbxRecodificacion.Text = "Params. Recodificación";
            // 
            // gbxCodigo
            // 
            gbxCodigo.Controls.Add(txtCodigo);
            gbxCodigo.Font = new System.Drawing.Font("Candara", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            gbxCodigo.Location = new System.Drawing.Point(180, 20);
            gbxCodigo.Name = "gbxCodigo";
            gbxCodigo.Size = new System.Drawing.Size(142, 60);
            gbxCodigo.TabIndex = 0;
            gbxCodigo.TabStop = false;
            gbxCodigo.Text = "Código a Buscar";
            // 
            // txtCodigo
            // 
            txtCodigo.LastControlForm = false;
            txtCodigo.Location = new System.Drawing.Point(11, 20);
            txtCodigo.Multiline = false;
            txtCodigo.Name = "txtCodigo";
            txtCodigo.Size = new System.Drawing.Size(120, 23);
            txtCodigo.TabIndex = 7;
            txtCodigo.Tag = "";
            txtCodigo.KeyPress += txtCodigo_KeyPress;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(16, 115);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(114, 15);
            label1.TabIndex = 10;
            label1.Text = resources.GetString("label1.Text");
            // 
            // gbxAmplitudSeleccion
            // 
            gbxAmplitudSeleccion.Controls.Add(rdbTodos);
            gbxAmplitudSeleccion.Controls.Add(rdbPorFecha);
            gbxAmplitudSeleccion.Controls.Add(gbxDesde);
            gbxAmplitudSeleccion.Controls.Add(gbxHasta);
            gbxAmplitudSeleccion.Font = new System.Drawing.Font("Candara", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            gbxAmplitudSeleccion.Location = new System.Drawing.Point(11, 130);
            gbxAmplitudSeleccion.Name = "gbxAmplitudSeleccion";
            gbxAmplitudSeleccion.Size = new System.Drawing.Size(334, 184);
            gbxAmplitudSeleccion.TabIndex = 5;
            gbxAmplitudSeleccion.TabStop = false;
            gbxAmplitudSeleccion.Text = "Selecciones por fecha";
            // 
            // gbxTipoSeleccion
            // 
            gbxTipoSeleccion.Controls.Add(rdbPorDescripcion);
            gbxTipoSeleccion.Controls.Add(rdbPorCodigo);
            gbxTipoSeleccion.Controls.Add(gbxCodigo);
            gbxTipoSeleccion.Font = new System.Drawing.Font("Candara", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            gbxTipoSeleccion.Location = new System.Drawing.Point(11, 20);
            gbxTipoSeleccion.Name = "gbxTipoSeleccion";
            gbxTipoSeleccion.Size = new System.Drawing.Size(334, 87);
            gbxTipoSeleccion.TabIndex = 5;
            gbxTipoSeleccion.TabStop = false;
            gbxTipoSeleccion.Text = "Tipo de Selección";
            // 
            // rdbPorCodigo
            // 
            rdbPorCodigo.AutoSize = true;
            rdbPorCodigo.Checked = true;
            rdbPorCodigo.Location = new System.Drawing.Point(14, 20);
            rdbPorCodigo.Name = "rdbPorCodigo";
            rdbPorCodigo.Size = new System.Drawing.Size(125, 22);
            rdbPorCodigo.TabIndex = 0;
            rdbPorCodigo.TabStop = true;
            rdbPorCodigo.Text = "Por Código";
            rdbPorCodigo.UseVisualStyleBackColor = true;
            // 
            // rdbPorDescripcion
            // 
            rdbPorDescripcion.AutoSize = true;
            rdbPorDescripcion.Location = new System.Drawing.Point(14, 42);
            rdbPorDescripcion.Name = "rdbPorDescripcion";
            rdbPorDescripcion.Size = new System.Drawing.Size(125, 22);
            rdbPorDescripcion.TabIndex = 1;
            rdbPorDescripcion.Text = "Por Descripción";
            rdbPorDescripcion.UseVisualStyleBackColor = true;
            // 
            // rdbTodos
            // 
            rdbTodos.AutoSize = true;
            rdbTodos.Location = new System.Drawing.Point(14, 39);
            rdbTodos.Name = "rdbTodos";
            rdbTodos.Size = new System.Drawing.Size(105, 22);
            rdbTodos.TabIndex = 11;
            rdbTodos.Text = "TODOS";
            rdbTodos.UseVisualStyleBackColor = true;
            // 
            // rdbPorFecha
            // 
            rdbPorFecha.AutoSize = true;
            rdbPorFecha.Checked = true;
            rdbPorFecha.Location = new System.Drawing.Point(14, 13);
            rdbPorFecha.Name = "rdbPorFecha";
            rdbPorFecha.Size = new System.Drawing.Size(150, 22);
            rdbPorFecha.TabIndex = 12;
            rdbPorFecha.TabStop = true;
            rdbPorFecha.Text = "Por Rango de Fechas";
            rdbPorFecha.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(textBoxEx2);
            groupBox2.Font = new System.Drawing.Font("Candara", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            groupBox2.Location = new System.Drawing.Point(137, 12);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(125, 60);
            groupBox2.TabIndex = 9;
            groupBox2.TabStop = false;
            groupBox2.Text = "Código Actualizado:";
            // 
            // textBoxEx2
            // 
            textBoxEx2.LastControlForm = false;
            textBoxEx2.Location = new System.Drawing.Point(7, 20);
            textBoxEx2.Multiline = false;
            textBoxEx2.Name = "textBoxEx2";
            textBoxEx2.Size = new System.Drawing.Size(111, 23);
            textBoxEx2.TabIndex = 6;
            textBoxEx2.Tag = "";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(textBoxEx1);
            groupBox1.Font = new System.Drawing.Font("Candara", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            groupBox1.Location = new System.Drawing.Point(6, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(125, 60);
            groupBox1.TabIndex = 10;
            groupBox1.TabStop = false;
            groupBox1.Text = "Código Original:";
            // 
            // textBoxEx1
            // 
            textBoxEx1.LastControlForm = false;
            textBoxEx1.Location = new System.Drawing.Point(7, 19);
            textBoxEx1.Multiline = false;
            textBoxEx1.Name = "textBoxEx1";
            textBoxEx1.Size = new System.Drawing.Size(111, 23);
            textBoxEx1.TabIndex = 6;
            textBoxEx1.Tag = "";
            // 
            // frmRecodificacionParaEstadisticas
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(631, 326);
            Controls.Add(gbxTipoSeleccion);
            Controls.Add(gbxAmplitudSeleccion);
            Controls.Add(label1);
            Controls.Add(gbxRecodificacion);
            Controls.Add(btnListar);
            Font = new System.Drawing.Font("Candara", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmRecodificacionParaEstadisticas";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Estadisticas - Recodificar Venta por Item";
            FormClosing += frmRecodificacionParaEstadisticas_FormClosing;
            Shown += frmRecodificacionParaEstadisticas_Shown;
            gbxHasta.ResumeLayout(false);
            gbxDesde.ResumeLayout(false);
            gbxRecodificacion.ResumeLayout(false);
            gbxCodigo.ResumeLayout(false);
            gbxCodigo.PerformLayout();
            gbxAmplitudSeleccion.ResumeLayout(false);
            gbxAmplitudSeleccion.PerformLayout();
            gbxTipoSeleccion.ResumeLayout(false);
            gbxTipoSeleccion.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
        private GroupBox gbxHasta;
        private DateTimePicker dtpHasta;
        private Button btnListar;
        private GroupBox gbxDesde;
        private DateTimePicker dtpDesde;
        private GroupBox gbxRecodificacion;
        private GroupBox gbxCodigo;
        private TextBoxEx txtCodigo;
        private Label label1;
        private GroupBox gbxAmplitudSeleccion;
        private RadioButton rdbTodos;
        private RadioButton rdbPorFecha;
        private GroupBox gbxTipoSeleccion;
        private RadioButton rdbPorDescripcion;
        private RadioButton rdbPorCodigo;
        private GroupBox groupBox1;
        private TextBoxEx textBoxEx1;
        private GroupBox groupBox2;
        private TextBoxEx textBoxEx2;
    }
}
