/*
 * Opens a read-only view of a document passed to the constructor. The constructor first subscribes
 * to the main window's session event, so the form closes itself when the session ends. When custom
 * colors are configured, it recolors its controls and can bold the menu. It then sets the title
 * and the details caption from the document. It shows the action button only if an imputed
 * document has Tipo_docum 1, and the print button only if the point of sale has Tipo_emision 6.
 * Finally it calls LeerDocumentoConsultado(false).
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Objetos = DeltaGestion.Objetos;


namespace DeltaGestion.GUI
{
    public partial class frmConsultarRemito : FormEx
    {
        /// <summary>
        /// These static strings are shared by every instance of the form, not kept per window.
        /// </summary>
        private static string emision_t = "";
        private static string columna_codigo = "";
        private static string columna_descripcion = "";
        private static string columna_cantidad = "";
        private static string columna_unidad_medida = "";
        private static string columna_peso_total = "";

        /// <summary>
        /// This starting instance only lasts until the constructor replaces it with the document it
        /// receives.
        /// </summary>
        Objetos.Documento RemitoConsultado = new Objetos.Documento();

        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DataGridView dgvDocumento;
		private System.Windows.Forms.GroupBox gbxDetalles;
		private TextBoxEx txtDomicilio;
		private System.Windows.Forms.Label label3;
		private TextBoxEx txtCodCliente;
		private TextBoxEx txtCUIT;
		private TextBoxEx txtRSocial;
		private System.Windows.Forms.GroupBox gbxCliente;
		private TextBoxEx txtCodPais;
		private System.Windows.Forms.Label label8;
        private ComboBoxEx cmbPais;
		private TextBoxEx txtCodProv;
		private System.Windows.Forms.Label label7;
		private ComboBoxEx cmbProvincia;
		private System.Windows.Forms.Label label6;
		private ComboBoxEx cmbLocalidad;
		private System.Windows.Forms.Label label5;
		private ComboBoxEx cmbCondicionVenta;
		private System.Windows.Forms.Label label4;
		private ComboBoxEx cmbCondicionFiscal;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox gbxTotales;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button btnFormato;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnAccionDocumento;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem imputacionesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consultarImputacionesToolStripMenuItem;
		private TextBoxEx txtCodPost;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnCerrar;
		private System.Windows.Forms.Label label11;
		private TextBoxEx txtTotalUnidades;
		private System.Windows.Forms.Label lblTotalPeso;
		private TextBoxEx txtTotalPeso;
        private System.Windows.Forms.Label lblTotalItems;
        private TextBoxEx txtTotalItems;
        private TextBoxEx txtTransporte;

        public frmConsultarRemito(Objetos.Documento remito)
        {
            InitializeComponent();

            // KeyPreview makes the form get key events before the focused control does.
            this.KeyPreview = true;

            // The handler is attached to the main window held in DatosGenerales, and it disposes
            // and closes this form when that window reports the session as closed.
            DatosGenerales.mainPrincipal.estadoSesionUsuario += new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);

            // Everything in this block is skipped when the default colors are in use, so the
            // designer colors stay as they are.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.menuStrip1.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.gbxCliente.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.gbxDetalles.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.gbxTotales.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.txtCodCliente.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtCUIT.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtRSocial.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.cmbCondicionVenta.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.cmbCondicionFiscal.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.txtDomicilio.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtCodPost.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.cmbLocalidad.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.txtCodProv.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.cmbProvincia.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                this.txtCodPais.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.cmbPais.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                // The grid ignores custom header colors unless header visual styles are turned
                // off, so this has to come before the row header color is set.
                this.dgvDocumento.EnableHeadersVisualStyles = false;
                this.dgvDocumento.GridColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                this.dgvDocumento.RowHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;

                this.txtTransporte.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtTotalItems.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtTotalUnidades.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.txtTotalPeso.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnFormato.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnImprimir.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnAccionDocumento.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                if (Configuracion.Textos.MenuesNegrita)
                {
                    // Font objects can't be changed in place, so a new bold font is built with the
                    // menu's current family, size and unit.
                    System.Drawing.Font NegritaMenu = new System.Drawing.Font(this.menuStrip1.Font.FontFamily, this.menuStrip1.Font.Size, FontStyle.Bold, this.menuStrip1.Font.Unit);
                    menuStrip1.Font = NegritaMenu;
                }
            }

            // The document has to be stored before the title and captions below read its fields.
            RemitoConsultado = remito;

            // The array alternates a caption and its value, four pairs in all, and the date is
            // formatted by Utils.DateTime2ArgDate.
            string[] datosFormulario = { "Documento", RemitoConsultado.Tipo_docum_desc, "Letra", RemitoConsultado.Letra, "Nro.", RemitoConsultado.Impreso_formateado, "Fecha", Utils.DateTime2ArgDate(RemitoConsultado.Fecha) };

            this.Text = Utils.GetDatosFormulario(datosFormulario);
            // The format string from Mensajes gets the document type description as its argument.
            this.gbxDetalles.Text = string.Format(Mensajes.gbxDetalles_text, RemitoConsultado.Tipo_docum_desc);

            // The null check and the count check mean a document with no imputed documents leaves
            // the action button as it is.
            if (RemitoConsultado.Documentos_imputados != null)
            {
                if (RemitoConsultado.Documentos_imputados.Count > 0)
                {
                    foreach (Objetos.Documento doc in RemitoConsultado.Documentos_imputados)
                    {
                        // The first imputed document with Tipo_docum 1 is enough to show the
                        // button, so the loop stops there.
                        if (doc.Tipo_docum == 1)
                        {
                            this.btnAccionDocumento.Visible = true;
                            break;
                        }
                    }
                }
            }

            // Any exception thrown while reading the point of sale is ignored, and the print
            // button is then left unchanged.
            try
            {
                if (RemitoConsultado.Punto_venta != null)
                {
                    if (RemitoConsultado.Punto_venta.Tipo_emision == 6)
                    {
                        this.btnImprimir.Visible = true;
                        // The form is narrowed by the button's width, so a form 800 pixels wide
                        // with a 100-pixel button ends up 700 wide.
                        this.Width = this.Width - this.btnImprimir.Width;
                    }
                }
            }
            catch { }

            // This call comes last, after the document is assigned and every visibility and color
            // change above has been made.
            LeerDocumentoConsultado(false);
        }

        /// <summary>
        /// The handler ignores the event when a session opens; it acts only when sesion_abierta is
        /// false.
        /// </summary>
        private void MainPrincipal_estadoSesionUsuario(bool sesion_abierta)
        {
            if (!sesion_abierta)
            {
                this.DisposeAndClose();
            }
        }
    }
}
