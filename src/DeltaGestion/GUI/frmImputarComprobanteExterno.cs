/*
 * A dialog that records on a parent Documento one voucher from another system, given by type,
 * letter, point of sale and number. The constructor builds the list of excluded types, fills both
 * combos through CargarLetras, and prefills the fields from the parent's first existing external
 * imputation. Imputar checks point of sale and number, asks for confirmation, and then hands the
 * parent a one-item list holding a new DocumentoExterno before closing. Both the Imputar button
 * and Enter in the number box lead to Imputar.
 */
namespace DeltaGestion.GUI {

    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Linq;

    using DeltaGestion.Negocio;
    using DeltaGestion.Objetos;

    public class frmImputarComprobanteExterno : FormEx {

        /// <summary>
        /// Parent document; Imputar writes its result here, and the constructor reads its existing
        /// imputations.
        /// </summary>
        private Documento documento_padre;
        /// <summary>
        /// Set in the constructor before CargarLetras runs, because CargarLetras reads it to choose
        /// the letters.
        /// </summary>
        private bool EmisorDiscriminaIVA;
        /// <summary>
        /// Types passed to ObtenerTiposDocumento so that they are left out of the type combo.
        /// </summary>
        private List<Documento.TipoDocum> omitidos;
        /// <summary>
        /// Bound as the letter combo's data source.
        /// </summary>
        private List<string> letras_documentos;

        // Texts of the messages this dialog shows.
        private static class Textos {
            public const string Error = "Error";
            public const string ERROR001 = "Ingrese un punto de venta válido.";
            public const string ERROR007 = "Ingrese un número de comprobante válido.";
            public const string MSGConfirmarImputarTipoComprobanteExterno = "¿Confirma imputar el comprobante externo?";
            public const string InformeConsultaGUI = "Consulta";
        }

        /// <summary>
        /// The optional doc_omitido adds one more type to exclude; it is added only if it is not
        /// already in the list.
        /// </summary>
        public frmImputarComprobanteExterno(Documento docu, Documento.TipoDocum? doc_omitido = null) {
            List<Documento.TipoDocum> L = new List<Documento.TipoDocum>();
            L.Add(Documento.TipoDocum.Remito);
            L.Add(Documento.TipoDocum.Presupuesto);
            L.Add(Documento.TipoDocum.DevolucionMercaderia);
            L.Add(Documento.TipoDocum.Nota_de_Credito_N);
            L.Add(Documento.TipoDocum.Ticket);
            L.Add(Documento.TipoDocum.Recibo);
            L.Add(Documento.TipoDocum.OrdenPago);
            L.Add(Documento.TipoDocum.TransferenciaInterna);
            L.Add(Documento.TipoDocum.Tarjeta);
            L.Add(Documento.TipoDocum.FacturaCompra);
            L.Add(Documento.TipoDocum.UsoInterno);
            L.Add(Documento.TipoDocum.Pedido);
            L.Add(Documento.TipoDocum.Orden_produccion);
            this.omitidos = L;

            this.documento_padre = docu;
            // The `is` test is false for a null nullable, so nothing is added when the argument is
            // omitted.
            if (doc_omitido is Documento.TipoDocum) {
                if (!this.omitidos.Contains((Documento.TipoDocum) doc_omitido)) {
                    this.omitidos.Add((Documento.TipoDocum) doc_omitido);
                }
            }

            this.InitializeComponent();
            if (!Configuracion.UsaColoresDefecto) {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnImputar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            
            // Must come before CargarLetras, which reads this flag.
            this.EmisorDiscriminaIVA = DocumentoNegocio.puedoDiscriminarIVA(true, this.Name);
            this.CargarLetras();

            // The point of sale is prefilled only when it is positive, padded to the configured
            // width; with a width of 4 and fill '0', point 3 becomes "0003".
            if (docu.Punto_venta != null) {
                if (docu.Punto_venta.Numero > 0) {
                    this.txtPuntoVenta.Text = docu.Punto_venta.Numero.ToString().PadLeft(Configuracion.AnchoImpresionPuntoVenta, Configuracion.CaracterRellenoImpresionPuntoVenta);
                }
            }

            // This runs after the point-of-sale prefill, so an existing external imputation
            // overwrites it with its own values.
            if (documento_padre.Imputaciones_externas.Count() > 0) {
                this.cmbTipoDocumento.SelectedValue = (Documento.TipoDocum) documento_padre.Imputaciones_externas.First().Tipo_docum;
                this.cmbLetra.Text = documento_padre.Imputaciones_externas.First().Letra;
                this.txtPuntoVenta.Text = documento_padre.Imputaciones_externas.First().Punto_venta_numero.ToString().PadLeft(Configuracion.AnchoImpresionPuntoVenta, Configuracion.CaracterRellenoImpresionPuntoVenta);
                this.txtImpreso.Text = documento_padre.Imputaciones_externas.First().Impreso.ToString().PadLeft(Configuracion.AnchoImpresionNumeroDocumentoExterno, Configuracion.CaracterRellenoImpresionNumeroDocumentoExterno);
            }
        }

        private void frmImputarComprobanteExterno_Shown(object sender, EventArgs e) {}

        /// <summary>
        /// The type combo shows each item's Value and yields its Key as SelectedValue. The letter
        /// list is A and B when the issuer can discriminate IVA, otherwise C only. Index 0 is
        /// always selected.
        /// </summary>
        private void CargarLetras() {
            this.cmbTipoDocumento.DataSource = DocumentoNegocio.ObtenerTiposDocumento(this.omitidos, false, false).ToList();
            this.cmbTipoDocumento.DisplayMember = "Value";
            this.cmbTipoDocumento.ValueMember = "Key";

            if (this.EmisorDiscriminaIVA) {
                this.letras_documentos = new List<string>() {Configuracion.CodigoLetraFiscal_A, Configuracion.CodigoLetraFiscal_B};
            }
            else {
                this.letras_documentos = new List<string>() { Configuracion.CodigoLetraFiscal_C };
            }
            this.cmbLetra.DataSource = this.letras_documentos;
            this.cmbLetra.SelectedIndex = 0;
        }

        private void btnImputar_Click(object sender, EventArgs e) {
            Imputar();
        }

        private void Imputar() {
            short punto_venta;
            int impreso;
            short tipo = (short)(Documento.TipoDocum) this.cmbTipoDocumento.SelectedValue;
            string tipo_str = this.cmbTipoDocumento.Text;
            string letra = this.cmbLetra.Text;

            bool ok_punto_venta = short.TryParse(this.txtPuntoVenta.Text, out punto_venta);
            bool ok_impreso = int.TryParse(this.txtImpreso.Text, out impreso);

            // A failed TryParse leaves 0, so empty or invalid text also lands here. For example,
            // "99999" fits the five-character box but overflows short, parses to 0, and shows
            // ERROR001.
            if (punto_venta < 1) {
                DialogResult resp = MessageBox.Show(this, Textos.ERROR001, Textos.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtPuntoVenta.SelectAll();
                this.txtPuntoVenta.Focus();
                return;
            }
            else if (impreso < 1) {
                DialogResult resp = MessageBox.Show(this, Textos.ERROR007, Textos.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtImpreso.SelectAll();
                this.txtImpreso.Focus();
                return;
            }

            // The confirmation text shows the padded numbering; with the example widths, letter A,
            // point 3 and number 45 read "A 0003-00000045".
            List<string> textos = new List<string>() {
                Textos.MSGConfirmarImputarTipoComprobanteExterno,
                Environment.NewLine,
                Environment.NewLine,
                tipo_str,
                " ", letra, " ",
                punto_venta.ToString().PadLeft(Configuracion.AnchoImpresionPuntoVenta, Configuracion.CaracterRellenoImpresionPuntoVenta), "-", impreso.ToString().PadLeft(Configuracion.AnchoImpresionNumeroDocumentoExterno, Configuracion.CaracterRellenoImpresionNumeroDocumentoExterno)
            };
            DialogResult resultado = MessageBox.Show(this, string.Concat(textos), Textos.InformeConsultaGUI, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // Cancel or closing the box returns with the parent document untouched.
            if (resultado != System.Windows.Forms.DialogResult.OK) {
                return;
            }
            
            // The parent changes only here, after validation and confirmation.
            this.documento_padre.Setear_Imputaciones_externas(new List<DocumentoExterno>() { new DocumentoExterno(tipo, letra, punto_venta, impreso) });
            this.Close();
        }

        private void txtImpreso_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter sets Handled from the configuration, so the key is suppressed only when
            // UsarTabEnterEnSistema is true; Imputar runs either way.
            if ((Keys)e.KeyChar == Keys.Enter) {
                e.Handled = (Configuracion.UsarTabEnterEnSistema);
                this.Imputar();
            }
        }

        #region Inicialización

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then defers to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls, and wires the Click and KeyPress handlers that lead to
        /// Imputar.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImputarComprobanteExterno));
            this.gbxTipoDocumento = new System.Windows.Forms.GroupBox();
            this.cmbTipoDocumento = new DeltaGestion.ComboBoxEx();
            this.txtImpreso = new DeltaGestion.TextBoxEx();
            this.gbxLetra = new System.Windows.Forms.GroupBox();
            this.cmbLetra = new DeltaGestion.ComboBoxEx();
            this.btnImputar = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtPuntoVenta = new DeltaGestion.TextBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxTipoDocumento.SuspendLayout();
            this.gbxLetra.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxTipoDocumento
            // 
            this.gbxTipoDocumento.Controls.Add(this.cmbTipoDocumento);
            this.gbxTipoDocumento.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxTipoDocumento.Location = new System.Drawing.Point(12, 12);
            this.gbxTipoDocumento.Name = "gbxTipoDocumento";
            this.gbxTipoDocumento.Size = new System.Drawing.Size(200, 74);
            this.gbxTipoDocumento.TabIndex = 0;
            this.gbxTipoDocumento.TabStop = false;
            this.gbxTipoDocumento.Text = "Tipo comprobante";
            // 
            // cmbTipoDocumento
            // 
            this.cmbTipoDocumento.CancelKeys = false;
            this.cmbTipoDocumento.FormattingEnabled = true;
            this.cmbTipoDocumento.Location = new System.Drawing.Point(6, 30);
            this.cmbTipoDocumento.Name = "cmbTipoDocumento";
            this.cmbTipoDocumento.Size = new System.Drawing.Size(188, 21);
            this.cmbTipoDocumento.TabIndex = 0;
            // 
            // txtImpreso
            // 
            this.txtImpreso.IsNumeric = true;
            this.txtImpreso.LastControlForm = false;
            this.txtImpreso.Location = new System.Drawing.Point(109, 32);
            this.txtImpreso.MaxLength = 8;
            this.txtImpreso.Name = "txtImpreso";
            this.txtImpreso.Size = new System.Drawing.Size(82, 20);
            this.txtImpreso.TabIndex = 2;
            this.txtImpreso.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtImpreso_KeyPress);
            // 
            // gbxLetra
            // 
            this.gbxLetra.Controls.Add(this.cmbLetra);
            this.gbxLetra.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxLetra.Location = new System.Drawing.Point(218, 12);
            this.gbxLetra.Name = "gbxLetra";
            this.gbxLetra.Size = new System.Drawing.Size(80, 74);
            this.gbxLetra.TabIndex = 1;
            this.gbxLetra.TabStop = false;
            this.gbxLetra.Text = "Letra";
            // 
            // cmbLetra
            // 
            this.cmbLetra.CancelKeys = false;
            this.cmbLetra.FormattingEnabled = true;
            this.cmbLetra.Location = new System.Drawing.Point(6, 30);
            this.cmbLetra.Name = "cmbLetra";
            this.cmbLetra.Size = new System.Drawing.Size(68, 21);
            this.cmbLetra.TabIndex = 0;
            // 
            // btnImputar
            // 
            this.btnImputar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImputar.Image = global::DeltaGestion.Properties.Resources.check_ok32x32;
            this.btnImputar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImputar.Location = new System.Drawing.Point(304, 21);
            this.btnImputar.Margin = new System.Windows.Forms.Padding(2);
            this.btnImputar.Name = "btnImputar";
            this.btnImputar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnImputar.Size = new System.Drawing.Size(94, 55);
            this.btnImputar.TabIndex = 3;
            this.btnImputar.Text = "Imputar";
            this.btnImputar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImputar.UseVisualStyleBackColor = true;
            this.btnImputar.Click += new System.EventHandler(this.btnImputar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtImpreso);
            this.groupBox1.Controls.Add(this.txtPuntoVenta);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 92);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(286, 70);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Numeración (punto venta y número)";
            // 
            // txtPuntoVenta
            // 
            this.txtPuntoVenta.IsNumeric = true;
            this.txtPuntoVenta.Location = new System.Drawing.Point(24, 32);
            this.txtPuntoVenta.MaxLength = 5;
            this.txtPuntoVenta.Name = "txtPuntoVenta";
            this.txtPuntoVenta.Size = new System.Drawing.Size(65, 20);
            this.txtPuntoVenta.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(98, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "-";
            // 
            // frmImputarComprobanteExterno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 168);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnImputar);
            this.Controls.Add(this.gbxTipoDocumento);
            this.Controls.Add(this.gbxLetra);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImputarComprobanteExterno";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Imputar Comprobante de otro sistema";
            this.Shown += new System.EventHandler(this.frmImputarComprobanteExterno_Shown);
            this.gbxTipoDocumento.ResumeLayout(false);
            this.gbxLetra.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbxTipoDocumento;
        private ComboBoxEx cmbTipoDocumento;
        private TextBoxEx txtImpreso;
        private System.Windows.Forms.GroupBox gbxLetra;
        private ComboBoxEx cmbLetra;
        private System.Windows.Forms.Button btnImputar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtPuntoVenta;

        #endregion
    }

}
