using System.Windows.Forms;

namespace DeltaGestion.GUI {
    partial class frmAgregarEditarEmail {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAgregarEditarEmail));
            this.gbxTipoDestinatario = new System.Windows.Forms.GroupBox();
            this.cmbTipoDestinatario = new DeltaGestion.ComboBoxEx();
            this.gbxNombre = new System.Windows.Forms.GroupBox();
            this.txtNombre = new DeltaGestion.TextBoxEx();
            this.gbxEmail = new System.Windows.Forms.GroupBox();
            this.txtEmail = new DeltaGestion.TextBoxEx();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.chkRecibeFacturas = new DeltaGestion.CheckBoxEx();
            this.chkRecibeReclamoDeuda = new DeltaGestion.CheckBoxEx();
            this.chkRecibeOrdenesCompra = new DeltaGestion.CheckBoxEx();
            this.chkRecibeOrdenesPago = new DeltaGestion.CheckBoxEx();
            this.gbxTiposCorreo = new System.Windows.Forms.GroupBox();
            this.gbxTipoDestinatario.SuspendLayout();
            this.gbxNombre.SuspendLayout();
            this.gbxEmail.SuspendLayout();
            this.gbxTiposCorreo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxTipoDestinatario
            // 
            this.gbxTipoDestinatario.Controls.Add(this.cmbTipoDestinatario);
            this.gbxTipoDestinatario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gbxTipoDestinatario.Location = new System.Drawing.Point(163, 12);
            this.gbxTipoDestinatario.Name = "gbxTipoDestinatario";
            this.gbxTipoDestinatario.Size = new System.Drawing.Size(395, 59);
            this.gbxTipoDestinatario.TabIndex = 0;
            this.gbxTipoDestinatario.TabStop = false;
            this.gbxTipoDestinatario.Text = "Tipo Destinatario";
            // 
            // cmbTipoDestinatario
            // 
            this.cmbTipoDestinatario.AmpliarListado = false;
            this.cmbTipoDestinatario.CancelKeys = false;
            this.cmbTipoDestinatario.DataSource = null;
            this.cmbTipoDestinatario.DisplayMember = null;
            this.cmbTipoDestinatario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbTipoDestinatario.FormattingEnabled = true;
            this.cmbTipoDestinatario.LastControlForm = false;
            this.cmbTipoDestinatario.Location = new System.Drawing.Point(17, 23);
            this.cmbTipoDestinatario.Name = "cmbTipoDestinatario";
            this.cmbTipoDestinatario.Size = new System.Drawing.Size(361, 21);
            this.cmbTipoDestinatario.Source = null;
            this.cmbTipoDestinatario.TabIndex = 1;
            this.cmbTipoDestinatario.ValueMember = null;
            this.cmbTipoDestinatario.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbTipoDestinatario_KeyPress);
            // 
            // gbxNombre
            // 
            this.gbxNombre.Controls.Add(this.txtNombre);
            this.gbxNombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gbxNombre.Location = new System.Drawing.Point(12, 12);
            this.gbxNombre.Name = "gbxNombre";
            this.gbxNombre.Size = new System.Drawing.Size(145, 59);
            this.gbxNombre.TabIndex = 1;
            this.gbxNombre.TabStop = false;
            this.gbxNombre.Text = "Nombre Persona";
            // 
            // txtNombre
            // 
            this.txtNombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtNombre.LastControlForm = false;
            this.txtNombre.Location = new System.Drawing.Point(6, 24);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(130, 20);
            this.txtNombre.TabIndex = 2;
            this.txtNombre.TabStop = false;
            this.txtNombre.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // gbxEmail
            // 
            this.gbxEmail.Controls.Add(this.txtEmail);
            this.gbxEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gbxEmail.Location = new System.Drawing.Point(12, 77);
            this.gbxEmail.Name = "gbxEmail";
            this.gbxEmail.Size = new System.Drawing.Size(546, 59);
            this.gbxEmail.TabIndex = 3;
            this.gbxEmail.TabStop = false;
            this.gbxEmail.Text = "E-mail";
            // 
            // txtEmail
            // 
            this.txtEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtEmail.LastControlForm = false;
            this.txtEmail.Location = new System.Drawing.Point(16, 24);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(512, 20);
            this.txtEmail.TabIndex = 4;
            this.txtEmail.TabStop = false;
            this.txtEmail.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnGuardar.Image = global::DeltaGestion.Properties.Resources.check_ok16x16;
            this.btnGuardar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGuardar.Location = new System.Drawing.Point(427, 208);
            this.btnGuardar.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(131, 26);
            this.btnGuardar.TabIndex = 7;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // chkRecibeFacturas
            // 
            this.chkRecibeFacturas.Checked = true;
            this.chkRecibeFacturas.LastControlForm = false;
            this.chkRecibeFacturas.Location = new System.Drawing.Point(17, 20);
            this.chkRecibeFacturas.Name = "chkRecibeFacturas";
            this.chkRecibeFacturas.Size = new System.Drawing.Size(263, 21);
            this.chkRecibeFacturas.TabIndex = 4;
            this.chkRecibeFacturas.Text = "Recibe Facturas";
            this.chkRecibeFacturas.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkTipoRecibe_KeyPress);
            // 
            // chkRecibeReclamoDeuda
            // 
            this.chkRecibeReclamoDeuda.LastControlForm = false;
            this.chkRecibeReclamoDeuda.Location = new System.Drawing.Point(287, 20);
            this.chkRecibeReclamoDeuda.Name = "chkRecibeReclamoDeuda";
            this.chkRecibeReclamoDeuda.Size = new System.Drawing.Size(239, 21);
            this.chkRecibeReclamoDeuda.TabIndex = 5;
            this.chkRecibeReclamoDeuda.Text = "Recibe Reclamo de Deuda";
            this.chkRecibeReclamoDeuda.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkTipoRecibe_KeyPress);
            // 
            // chkRecibeOrdenesCompra
            // 
            this.chkRecibeOrdenesCompra.LastControlForm = false;
            this.chkRecibeOrdenesCompra.Location = new System.Drawing.Point(17, 46);
            this.chkRecibeOrdenesCompra.Name = "chkRecibeOrdenesCompra";
            this.chkRecibeOrdenesCompra.Size = new System.Drawing.Size(263, 22);
            this.chkRecibeOrdenesCompra.TabIndex = 6;
            this.chkRecibeOrdenesCompra.Text = "Recibe Ordenes de Compra";
            this.chkRecibeOrdenesCompra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkTipoRecibe_KeyPress);
            // 
            // chkRecibeOrdenesPago
            // 
            this.chkRecibeOrdenesPago.LastControlForm = false;
            this.chkRecibeOrdenesPago.Location = new System.Drawing.Point(287, 48);
            this.chkRecibeOrdenesPago.Name = "chkRecibeOrdenesPago";
            this.chkRecibeOrdenesPago.Size = new System.Drawing.Size(239, 19);
            this.chkRecibeOrdenesPago.TabIndex = 7;
            this.chkRecibeOrdenesPago.Text = "Recibe Ordenes de Pago";
            this.chkRecibeOrdenesPago.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkTipoRecibe_KeyPress);
            // 
            // gbxTiposCorreo
            // 
            this.gbxTiposCorreo.Controls.Add(this.chkRecibeOrdenesCompra);
            this.gbxTiposCorreo.Controls.Add(this.chkRecibeFacturas);
            this.gbxTiposCorreo.Controls.Add(this.chkRecibeOrdenesPago);
            this.gbxTiposCorreo.Controls.Add(this.chkRecibeReclamoDeuda);
            this.gbxTiposCorreo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gbxTiposCorreo.Location = new System.Drawing.Point(12, 142);
            this.gbxTiposCorreo.Name = "gbxTiposCorreo";
            this.gbxTiposCorreo.Size = new System.Drawing.Size(546, 60);
            this.gbxTiposCorreo.TabIndex = 5;
            this.gbxTiposCorreo.TabStop = false;
            this.gbxTiposCorreo.Text = "Tipos de E-mail";
            // 
            // frmAgregarEditarEmail
            // 
            this.AcceptButton = this.btnGuardar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(570, 242);
            this.Controls.Add(this.gbxTiposCorreo);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.gbxEmail);
            this.Controls.Add(this.gbxNombre);
            this.Controls.Add(this.gbxTipoDestinatario);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAgregarEditarEmail";
            this.RenderTransparent = false;
            this.ShowTransparencia = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Agregar email";
            this.Shown += new System.EventHandler(this.frmAgregarEditarEmail_Shown);
            this.gbxTipoDestinatario.ResumeLayout(false);
            this.gbxNombre.ResumeLayout(false);
            this.gbxNombre.PerformLayout();
            this.gbxEmail.ResumeLayout(false);
            this.gbxEmail.PerformLayout();
            this.gbxTiposCorreo.ResumeLayout(false);
            this.gbxTiposCorreo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox gbxTipoDestinatario;
        private GroupBox gbxNombre;
        private TextBoxEx txtNombre;
        private GroupBox gbxEmail;
        private TextBoxEx txtEmail;
        private Button btnGuardar;
        private ComboBoxEx cmbTipoDestinatario;
        private CheckBoxEx chkRecibeFacturas;
        private CheckBoxEx chkRecibeReclamoDeuda;
        private CheckBoxEx chkRecibeOrdenesCompra;
        private CheckBoxEx chkRecibeOrdenesPago;
        private GroupBox gbxTiposCorreo;
    }
}
