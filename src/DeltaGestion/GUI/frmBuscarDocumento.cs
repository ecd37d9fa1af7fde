/*
 * Windows Forms dialog that finds one stored document from its type, regime, letter, point of sale
 * and printed number. Shown fills the combo boxes from DocumentoNegocio and DatosGenerales, and
 * either Enter in the number box or the search button runs BuscarDocumento. GetInstance hands out
 * one shared instance, which FormClosing clears. A document that is found is either printed on
 * screen with the dialog left open, or stored in documento_encontrado and the dialog closed so the
 * caller can read it.
 */
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmBuscarDocumento : FormEx
    {
        /// <summary>
        /// Shared instance for GetInstance, set back to null in FormClosing so the next call builds
        /// a new form.
        /// </summary>
        static frmBuscarDocumento _instance;

        public static frmBuscarDocumento GetInstance(List<Documento.TipoDocum> omitidos_personalizados = null,
                                                     Boolean imprimirEnPantalla = true,
                                                     List<string> letras_documentos = null)
        {
            // The arguments matter only when a new form is built; if one already exists they are
            // ignored. opcionRegimen is not passed, so the regime group keeps its default of
            // visible.
            if (_instance == null) _instance = new frmBuscarDocumento(omitidos_personalizados, imprimirEnPantalla, letras_documentos);
            return _instance;
        }

        #region VARIABLES

        #region PUBLICAS

        //Datos de la busqueda 
        public Documento documento_encontrado;

        #endregion

        #region PRIVADAS

        //Datos para la busqueda
        private Boolean imprimir_en_pantalla = true;

        /// <summary>
        /// Types left out of the type combo and passed as Omitidos to the search. A non-null list
        /// from the constructor replaces this one rather than adding to it.
        /// </summary>
        private List<Documento.TipoDocum> tipos_doc_omitidos = new List<Documento.TipoDocum>()
        {
            Documento.TipoDocum.Pedido,
            Documento.TipoDocum.Remito,
            Documento.TipoDocum.RecepcionFacturaElectronica,
            Documento.TipoDocum.Presupuesto,
            Documento.TipoDocum.Recibo,
            Documento.TipoDocum.SolicitudDevolución
        };

        /// <summary>
        /// A non-null list from the constructor is used as given; otherwise Shown fills it from
        /// ObtenerLetrasConEmision.
        /// </summary>
        private List<string> letras_documentos;

        #endregion

        #endregion

        #region CONSTRUCTORS
        public frmBuscarDocumento(List<Documento.TipoDocum> omitidos_personalizados = null,
                                  Boolean imprimirEnPantalla = true,
                                  List<string> letras_documentos = null,
                                  Boolean opcionRegimen = true)
        {
            InitializeComponent();

            ActualizarControl(this, Configuracion.UsaColoresDefecto);

            // Custom colors apply only to the form background and the search button; other
            // controls are handled by ActualizarControl.
            if (!Configuracion.UsaColoresDefecto)
            {
                //Background
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnBuscar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            if (omitidos_personalizados != null)
            {
                tipos_doc_omitidos = omitidos_personalizados;
            }
            imprimir_en_pantalla = imprimirEnPantalla;

            if (letras_documentos != null)
            {
                this.letras_documentos = letras_documentos;
            }
            // Hiding the regime group does not stop the regime combo from being filled in Shown or
            // its value from being used in the search.
            gbxRegimen.Visible = opcionRegimen;
        }
        #endregion

        #region METODOS

        #region EVENTOS

        /// <summary>
        /// Combos are filled here and not in the constructor. If no letters are available, the
        /// error is shown and the form closes before anything else is loaded.
        /// </summary>
        private void frmBuscarDocumento_Shown(object sender, EventArgs e)
        {
            //Cargar Tipos de Documento
            cmbTipoDocumento.DataSource = DocumentoNegocio.ObtenerTiposDocumento(tipos_doc_omitidos, false).ToList();
            // Items are bound through their Key and Value properties, so SelectedValue is the Key,
            // which BuscarDocumento casts to Documento.TipoDocum.
            cmbTipoDocumento.DisplayMember = "Value";
            cmbTipoDocumento.ValueMember = "Key";

            //Cargar Tipos de Regimen
            cmbRegimen.DataSource = DocumentoNegocio.ObtenerRegimenesDocumento(null, false).ToList();
            cmbRegimen.DisplayMember = "Value";
            cmbRegimen.ValueMember = "Key";

            //Cargar Letras de Documentos
            if (letras_documentos == null)
            {
                // Asks for letters with emission, passing a list that holds the ticket-invoice
                // letter and whether the company is monotributista.
                letras_documentos = DocumentoNegocio.ObtenerLetrasConEmision(new List<string>
                {
                    DatosGenerales.letra_ticket_factura
                }, DatosGenerales.es_empresa_monotributista);
            }

            // A null or empty list means there is nothing to search with; the return skips all
            // combo setup below.
            if (letras_documentos == null || letras_documentos.Count < 1)
            {
                MessageBox.Show("Todos los documentos que lo rodean contienen al menos una o mas líneas con datos no válidos. Verifiquelo y vuelva a intentarlo", "No se puede continuar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
            else
            {
                cmbLetra.DataSource = letras_documentos;
                // The list holds plain strings, so SelectedValue is the letter itself, which
                // BuscarDocumento casts to String.
                cmbLetra.SelectedIndex = 0;

                //Cargar Puntos de Venta
                List<PuntoVenta> puntos_venta = new List<PuntoVenta>();
                // Copies the shared list so that adding punto_venta_blanco below leaves
                // DatosGenerales.puntos_venta unchanged.
                puntos_venta.AddRange(DatosGenerales.puntos_venta);
                if (cmbTipoDocumento.SelectedValue != null)
                {
                    // The blank point of sale is added only when the type selected at this moment
                    // is Remito. With the default omitted types Remito is never listed, and this
                    // runs only in Shown, so picking another type later does not rebuild the list.
                    if (cmbTipoDocumento.SelectedValue.ToEnum<Documento.TipoDocum>() == Documento.TipoDocum.Remito)
                    {
                        Int16 tipo_doc = (Int16)(Documento.TipoDocum)cmbTipoDocumento.SelectedValue;
                        // Only reached when the type is Remito, so this check passes.
                        if (tipo_doc == (Int16)Documento.TipoDocum.Remito)
                        {
                            puntos_venta.Add(DatosGenerales.punto_venta_blanco);
                        }
                    }

                }

                cmbPuntoVenta.DataSource = puntos_venta;
                cmbPuntoVenta.DisplayMember = "Punto_venta";
                cmbPuntoVenta.ValueMember = "Cod_pv";
                cmbPuntoVenta.SelectedIndex = 0;

                if (cmbPuntoVenta.SelectedValue != null)
                {
                    // If the first point's Cod_pv is above the blank point's and the
                    // ticket-invoice letter is offered, the selection moves to index Cod_pv - 1.
                    // Example: Cod_pv 3 selects index 2, the third entry.
                    if (cmbPuntoVenta.SelectedValue.ToEnum<int>() > DatosGenerales.punto_venta_blanco.Cod_pv)
                    {
                        if (letras_documentos.Contains(DatosGenerales.letra_ticket_factura))
                        {
                            cmbPuntoVenta.SelectedIndex = cmbPuntoVenta.SelectedValue.ToEnum<Int32>() - 1;
                        }
                    }
                }

                txtImpreso.Focus();
            }
        }

        private void frmBuscarDocumento_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without this, GetInstance would keep returning a form that has already closed.
            _instance = null;
        }

        #region TXT IMPRESO
        private void txtImpreso_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char 13 is Enter; setting Handled stops the key from going on to the text box after
            // the search starts.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                BuscarDocumento();
            }
        }


        #endregion

        #region BTN BUSCAR
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            BuscarDocumento();
        }

        #endregion

        #endregion

        /// <summary>
        /// Checks the number, loads candidate documents, filters them in memory and then shows or
        /// returns the match.
        /// </summary>
        private void BuscarDocumento()
        {
            if (string.IsNullOrEmpty(txtImpreso.Text))
            {
                MessageBox.Show("Debe ingresar el nro. de comprobante para poder realizar la busqueda", "No se puede continuar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtImpreso.Focus();
                return;
            }

            // TryExtraerNumeroCaja writes its result back through ref. If nothing usable is
            // written, the value stays 0 and the check below rejects it, as it does negative
            // numbers.
            Int32 impreso_buscado = 0;
            txtImpreso.Text.TryExtraerNumeroCaja(ref impreso_buscado);
            if (impreso_buscado < 1)
            {
                MessageBox.Show("El nro. de comprobante debe ser mayor a 0", "No se puede continuar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtImpreso.Focus();
                return;
            }

            Int16 tipo_docum = (Int16)(Documento.TipoDocum)cmbTipoDocumento.SelectedValue;
            String letra = (String)cmbLetra.SelectedValue;
            PuntoVenta pv = (PuntoVenta)cmbPuntoVenta.SelectedItem;

            Documento documento_buscado = null;
            // The printed number is not sent to this load; it returns documents for the omitted
            // types, point of sale Id, regime and RG constant, and type, letter and number are
            // matched in memory below.
            List<Documento> documentos = DocumentoNegocio.CargarDocumentos(por: Negocio.DocumentoNegocio.Cargar.PorNumero,
                                                                           Omitidos: tipos_doc_omitidos
                                                                           , id_punto_venta: pv.Id,
                                                                           regimen: (Documento.RegimenDocumento)cmbRegimen.SelectedValue,
                                                                           krg_para_seleccionar: (Int16)Documento.NroRGDocumento.RG5067_2021
                                                                           );

            if (documentos != null)
            {
                if (documentos.Count > 0)
                {
                    try
                    {
                        // When several documents match, LastOrDefault takes the last. When none
                        // match it returns null, and reading Id throws; the empty catch leaves
                        // documento_buscado null. A match is reloaded in full through the
                        // Documento constructor.
                        documento_buscado = new Documento(documentos.Where(d => d.Tipo_docum == tipo_docum && string.Equals(d.Letra, letra) && d.Impreso == impreso_buscado).LastOrDefault().Id);
                    }
                    catch { }
                }

            }

            // An Id below 1 also counts as not found. The number text is selected so the user can
            // type over it.
            if (documento_buscado == null || documento_buscado.Id < 1)
            {
                MessageBox.Show("No se encontró ningún comprobante con los datos ingresados", "No se puede continuar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtImpreso.SelectAll();
                txtImpreso.Focus();
                return;
            }

            // Printing on screen leaves the dialog open for another search. Otherwise the result
            // is kept in documento_encontrado and closing the form also clears _instance.
            if (imprimir_en_pantalla)
            {
                DocumentoNegocio.ImprimirDocumentoEnPantalla(this, documento_buscado, false);
            }
            else
            {
                documento_encontrado = documento_buscado;
                this.Close();
            }
        }

        /// <summary>
        /// Frees the designer's component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuscarDocumento));
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmbPuntoVenta = new DeltaGestion.ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbLetra = new DeltaGestion.ComboBoxEx();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtImpreso = new DeltaGestion.TextBoxEx();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbTipoDocumento = new DeltaGestion.ComboBoxEx();
            this.gbxRegimen = new System.Windows.Forms.GroupBox();
            this.cmbRegimen = new DeltaGestion.ComboBoxEx();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbxRegimen.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cmbPuntoVenta);
            this.groupBox5.Font = new System.Drawing.Font("Copperplate Gothic Bold", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(5, 169);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(133, 47);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "PUNTO DE VENTA";
            // 
            // cmbPuntoVenta
            // 
            this.cmbPuntoVenta.CancelKeys = false;
            this.cmbPuntoVenta.FormattingEnabled = true;
            this.cmbPuntoVenta.Location = new System.Drawing.Point(7, 19);
            this.cmbPuntoVenta.Name = "cmbPuntoVenta";
            this.cmbPuntoVenta.Size = new System.Drawing.Size(118, 24);
            this.cmbPuntoVenta.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbLetra);
            this.groupBox1.Font = new System.Drawing.Font("Copperplate Gothic Bold", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(144, 169);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(96, 47);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "LETRA";
            // 
            // cmbLetra
            // 
            this.cmbLetra.CancelKeys = false;
            this.cmbLetra.FormattingEnabled = true;
            this.cmbLetra.Location = new System.Drawing.Point(9, 19);
            this.cmbLetra.Name = "cmbLetra";
            this.cmbLetra.Size = new System.Drawing.Size(78, 21);
            this.cmbLetra.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtImpreso);
            this.groupBox2.Font = new System.Drawing.Font("Copperplate Gothic Bold", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(244, 170);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(190, 46);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IMPRESO";
            // 
            // txtImpreso
            // 
            this.txtImpreso.IsNumeric = false;
            this.txtImpreso.LastControlForm = false;
            this.txtImpreso.Location = new System.Drawing.Point(6, 18);
            this.txtImpreso.Name = "txtImpreso";
            this.txtImpreso.Size = new System.Drawing.Size(178, 24);
            this.txtImpreso.TabIndex = 1;
            this.txtImpreso.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtImpreso_KeyPress);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Font = new System.Drawing.Font("Copperplate Gothic Bold", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuscar.Image = global::DeltaGestion.Properties.Resources.buscar32x32;
            this.btnBuscar.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBuscar.Location = new System.Drawing.Point(69, 225);
            this.btnBuscar.Margin = new System.Windows.Forms.Padding(3);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Padding = new System.Windows.Forms.Padding(7);
            this.btnBuscar.Size = new System.Drawing.Size(147, 47);
            this.btnBuscar.TabIndex = 6;
            this.btnBuscar.Text = "BUSCAR";
            this.btnBuscar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmbTipoDocumento);
            this.groupBox3.Font = new System.Drawing.Font("Copperplate Gothic Bold", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(5, 2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(428, 47);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "TIPO DE DOCUMENTO";
            // 
            // cmbTipoDocumento
            // 
            this.cmbTipoDocumento.CancelKeys = false;
            this.cmbTipoDocumento.FormattingEnabled = true;
            this.cmbTipoDocumento.Location = new System.Drawing.Point(7, 18);
            this.cmbTipoDocumento.Name = "cmbTipoDocumento";
            this.cmbTipoDocumento.Size = new System.Drawing.Size(414, 24);
            this.cmbTipoDocumento.TabIndex = 1;
            // 
            // gbxRegimen
            // 
            this.gbxRegimen.Controls.Add(this.cmbRegimen);
            this.gbxRegimen.Font = new System.Drawing.Font("Copperplate Gothic Bold", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxRegimen.Location = new System.Drawing.Point(5, 54);
            this.gbxRegimen.Name = "gbxRegimen";
            this.gbxRegimen.Size = new System.Drawing.Size(428, 47);
            this.gbxRegimen.TabIndex = 7;
            this.gbxRegimen.TabStop = false;
            this.gbxRegimen.Text = "TIPO DE RÉGIMEN";
            // 
            // cmbRegimen
            // 
            this.cmbRegimen.CancelKeys = false;
            this.cmbRegimen.FormattingEnabled = true;
            this.cmbRegimen.Location = new System.Drawing.Point(7, 18);
            this.cmbRegimen.Name = "cmbRegimen";
            this.cmbRegimen.Size = new System.Drawing.Size(414, 24);
            this.cmbRegimen.TabIndex = 1;
            // 
            // frmBuscarDocumento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(438, 273);
            this.Controls.Add(this.gbxRegimen);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox5);
            this.Font = new System.Drawing.Font("Copperplate Gothic Bold", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBuscarDocumento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Buscar comprobantes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBuscarDocumento_FormClosing);
            this.Shown += new System.EventHandler(this.frmBuscarDocumento_Shown);
            this.groupBox5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.gbxRegimen.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region COMPONENTES

        /// <summary>
        /// Designer fields, created and laid out in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox5;
        private ComboBoxEx cmbPuntoVenta;
        private System.Windows.Forms.GroupBox groupBox1;
        private ComboBoxEx cmbLetra;
        private System.Windows.Forms.GroupBox groupBox2;
        private TextBoxEx txtImpreso;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.GroupBox groupBox3;
        private ComboBoxEx cmbTipoDocumento;
        private System.Windows.Forms.GroupBox gbxRegimen;
        private ComboBoxEx cmbRegimen;

        #endregion
    }
}
