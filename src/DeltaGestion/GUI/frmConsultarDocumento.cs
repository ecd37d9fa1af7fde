/*
 * Shows one existing document in a window and sets up the actions that fit it. The constructor
 * takes the document, applies the optional colour theme and subscribes to the main window's
 * session event so the form closes when the session ends. It builds the window title from the
 * document's fields and picks the action button and menu state from the document type and its
 * point of sale's emission type. It then copies the grid column names from Configuracion into
 * static fields and calls LeerDocumentoConsultado(false), which runs last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using BarcodeLib;
using System.Drawing.Printing;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarDocumento : FormEx
    {
        /// <summary>
        /// Delegate with no parameters for the DocumentoEditado event.
        /// </summary>
        public delegate void _documentoEditado();
        /// <summary>
        /// Backing field for the event. An event with explicit add/remove accessors cannot be
        /// invoked by name, so the class must raise it through this field, which stays null until
        /// someone subscribes.
        /// </summary>
        private _documentoEditado documentoEditadoHandler;
        public event _documentoEditado DocumentoEditado
        {
            add { documentoEditadoHandler += value; }
            remove { documentoEditadoHandler -= value; }
        }

        /// <summary>
        /// Static, so its value is shared by every open instance of this form.
        /// </summary>
        static string emision_t = String.Empty;
        //indican el nombre de las columnas en la grilla
        static string columna_codigo, columna_descripcion, columna_cantidad, columna_unidad_medida,
                      columna_precio, columna_descuento, columna_iva, columna_total;

        /// <summary>
        /// Set to empty before InitializeComponent and replaced in the constructor by the text also
        /// used as the window title.
        /// </summary>
        string titulo_consulta;
        bool advertencia_nc = false;
        /// <summary>
        /// The initial empty Documento is always replaced by the constructor's argument.
        /// </summary>
        Documento DocumentoConsultado = new Documento();
        bool hubo_edicion;

        private IContainer components;
        private DataGridView dgvDocumento;
        private GroupBox gbxDetalles;
        private TextBoxEx txtDomicilio;
        private Label label3;
        private TextBoxEx txtCodCliente;
        private TextBoxEx txtCUIT;
        private TextBoxEx txtRSocial;
        private GroupBox gbxCliente;
        private TextBoxEx txtCodPais;
        private Label label8;
        private ComboBoxEx cmbPais;
        private TextBoxEx txtCodProv;
        private Label label7;
        private ComboBoxEx cmbProvincia;
        private Label label6;
        private ComboBoxEx cmbLocalidad;
        private Label label5;
        private ComboBoxEx cmbCondicionVenta;
        private Label label4;
        private ComboBoxEx cmbCondicionFiscal;
        private Label label2;
        private Label label1;
        private GroupBox gbxTotales;
        private TextBoxEx txtTotal;
        private Label label12;
        private Label lblDescuento;
        private TextBoxEx txtIVA;
        private Label label10;
        private TextBoxEx txtSubtotal;
        private Label lblPercepciones;
        private TextBoxEx txtDescuento;
        private TextBoxEx txtPercepciones;
        private Label label13;
        private Label label15;
        private TextBoxEx txtGravado;
        private Label label14;
        private TextBoxEx txtNoGravado;
        private Label label16;
        private TextBoxEx txtPuntoVenta;
        private Button btnFormato;
        private Button btnEmail;
        private Button btnImprimir;
        private Button btnAccionDocumento;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem imputacionesToolStripMenuItem;
        private ToolStripMenuItem consultarImputacionesToolStripMenuItem;
        private ToolStripMenuItem cBUInformadoToolStripMenuItem;
        private ToolStripMenuItem editarPresupuestoToolStripMenuItem;
        private TextBoxEx txtCodPost;
        private Label label9;
        private Label lblTotalUnidades;
        private ToolStripMenuItem otrasOpcionesToolStripMenuItem;
        private ToolStripMenuItem clonarFacturaToolStripMenuItem;
        private Button btnCerrar;
        private ToolStripMenuItem convertirEnServicioRecurrenteToolStripMenuItem;

        /// <summary>
        /// The document passed in is kept as DocumentoConsultado and drives the title, the button
        /// and menu state, and the loaded content.
        /// </summary>
        public frmConsultarDocumento(Documento docu)
            : base()
        {
            titulo_consulta = string.Empty;
            // Must run before any control is touched, since the designer fields are null until it
            // creates them.
            InitializeComponent();

            // The theme applies only when default colours are off, and then the same colour goes
            // to the form, menu, group boxes, inputs, buttons and grid.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                menuStrip1.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxCliente.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxDetalles.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxTotales.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtCodCliente.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtCUIT.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtRSocial.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                cmbCondicionVenta.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                cmbCondicionFiscal.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtDomicilio.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtCodPost.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                cmbLocalidad.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtCodProv.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                cmbProvincia.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtCodPais.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                cmbPais.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                // Header visual styles must be disabled, or WinForms ignores
                // ColumnHeadersDefaultCellStyle.BackColor on the next line.
                dgvDocumento.EnableHeadersVisualStyles = false;
                dgvDocumento.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvDocumento.DefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                txtPuntoVenta.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtGravado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtNoGravado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtSubtotal.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtDescuento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtIVA.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtPercepciones.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotal.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnFormato.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEmail.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnImprimir.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAccionDocumento.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                if (Configuracion.Textos.MenuesNegrita)
                {
                    // Rebuilds the menu font with the same family, size and unit, changing only
                    // the style to bold.
                    Font fontMenu = new Font(this.menuStrip1.Font.FontFamily, this.menuStrip1.Font.Size, FontStyle.Bold, this.menuStrip1.Font.Unit);
                    this.menuStrip1.Font = fontMenu;
                }
            }

            // Ties this form to the main window's session notifications, handled by
            // MainPrincipal_estadoSesionUsuario below.
            DatosGenerales.mainPrincipal.estadoSesionUsuario += new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);

            DocumentoConsultado = docu;
            // For example, type description FC, letter A and formatted number N give "COMPROBANTE
            // Nº FC-A-N fecha " followed by the date in slash format.
            titulo_consulta = string.Concat(
                "COMPROBANTE Nº ", DocumentoConsultado.Tipo_docum_desc, "-", DocumentoConsultado.Letra, "-",
                DocumentoConsultado.Impreso_formateado, " fecha ",Utils.DateTime2ArgDateSlashes(DocumentoConsultado.Fecha));
            this.Text = titulo_consulta;
            // The dollar rate is appended only when it is nonzero, formatted with the company's
            // numeric format.
            if (DocumentoConsultado.Dolar_sistema != 0)
                this.Text += string.Concat(" [U\\$S: ", DocumentoConsultado.Dolar_sistema.ToString(Configuracion.FormatoNumericoEmpresa), "]");
            gbxDetalles.Text = "Detalle del documento   " + DocumentoConsultado.Tipo_docum_desc;

            switch (DocumentoConsultado.Tipo_docum)
            {
                // Invoices and credit notes share this branch. The button becomes Anular and is
                // enabled only for documents not yet annulled.
                case (short)Documento.TipoDocum.NotaCredito:
                case (short)Documento.TipoDocum.Factura:
                    btnAccionDocumento.Text = "Anular";
                    btnAccionDocumento.Enabled = !DocumentoConsultado.Anulado;
                    // The imputations menu depends on the collections module and on the type held
                    // by MainPrincipal.controlComprobante, not on DocumentoConsultado.
                    imputacionesToolStripMenuItem.Enabled = (MainPrincipal.cModCobranza && MainPrincipal.controlComprobante.ENTITY_Documento_Columns.Tipo_docum == (short)Documento.TipoDocum.Factura);

                    bool accionOculta = false;
                    // On electronic or fiscal-electronic points of sale, a non-annulled document
                    // seen by a user below level 6 gets no action button. Every other emission
                    // type disables the edit-budget menu instead.
                    switch (DocumentoConsultado.Punto_venta.Tipo_emision)
                    {
                        case (short)PuntoVenta.TipoEmision.Electronica:
                        case (short)PuntoVenta.TipoEmision.Fiscal_Electronica:
                            if (!DocumentoConsultado.Anulado && Configuracion.UsuarioActivo.Nivel < 6)
                            {
                                btnAccionDocumento.Visible = false;
                                accionOculta = true;
                            }
                            break;
                        default:
                            editarPresupuestoToolStripMenuItem.Enabled = false;
                            break;
                    }
                    // When the button is hidden, the menu strip is shown and the listed controls
                    // are passed a horizontal offset of 0 and a vertical offset of 15 minus the
                    // menu height. With a 24-pixel menu that offset is -9, and the form shrinks by
                    // 24.
                    if (accionOculta)
                    {
                        this.menuStrip1.Visible = true;
                        List<Control> paraMover = new List<Control>();
                        paraMover.Add(gbxCliente);
                        paraMover.Add(gbxDetalles);
                        paraMover.Add(gbxTotales);
                        paraMover.Add(btnFormato);
                        paraMover.Add(btnEmail);
                        paraMover.Add(btnImprimir);
                        paraMover.Add(btnAccionDocumento);
                        Utils.MoverControles(paraMover, 0, 15 - this.menuStrip1.Height);
                        this.Height = this.Height - this.menuStrip1.Height;
                        // This break leaves the outer switch early; it has the same effect as the
                        // break that follows.
                        break;
                    }
                    break;
                // Budgets get no action, and the chained assignment disables the other-options
                // menu and its clone and recurring-service items in one statement.
                case (short)Documento.TipoDocum.Presupuesto:
                    btnAccionDocumento.Enabled = false;
                    otrasOpcionesToolStripMenuItem.Enabled
                        = clonarFacturaToolStripMenuItem.Enabled
                        = convertirEnServicioRecurrenteToolStripMenuItem.Enabled
                        = false;
                    break;
                case (short)Documento.TipoDocum.D067_Comprobante_a_Proveedor:
                    // For this supplier document type, the action is available only when the
                    // cheques module is on.
                    btnAccionDocumento.Enabled = MainPrincipal.cModCheques;
                    break;
                // Orders reuse the button as Cerrar Pedido. It is narrowed by 20 pixels and moved
                // 20 pixels right so its right edge stays put, and it is enabled only while
                // Pendiente is above zero.
                case (short)Documento.TipoDocum.Pedido:
                    btnAccionDocumento.Text = "Cerrar Pedido";
                    btnAccionDocumento.Image = DeltaGestion.Properties.Resources.libro_tachado32x32;
                    btnAccionDocumento.Width -= 20;
                    btnAccionDocumento.Location = new Point(btnAccionDocumento.Location.X + 20, btnAccionDocumento.Location.Y);
                    btnAccionDocumento.Visible = true;
                    btnAccionDocumento.Enabled = (DocumentoConsultado.Pendiente > 0);
                    break;
                // Any other document type shows no action button at all.
                default:
                    btnAccionDocumento.Visible = false;
                    break;
            }
           
            // These static names are overwritten by each new instance, so every open instance of
            // this form sees the values read last.
            columna_codigo = Configuracion.ColumnaCodigo;
            columna_descripcion = Configuracion.ColumnaDescripcion;
            columna_cantidad = Configuracion.ColumnaCantidad;
            columna_unidad_medida = Configuracion.ColumnaUnidadMedida;
            columna_precio = Configuracion.ColumnaPrecioUnitario;
            columna_descuento = Configuracion.ColumnaAlicuotaDescuento;
            columna_iva = Configuracion.ColumnaAlicuotaIVA;
            columna_total = Configuracion.ColumnaTotal;

            // Runs after the title, button state and column names above have been set.
            LeerDocumentoConsultado(false); //LEER DOCUMENTO CONSULTADO
        }

        /// <summary>
        /// Acts only on a closing session. A true value, meaning the session is still open, leaves
        /// the form as it is.
        /// </summary>
        void MainPrincipal_estadoSesionUsuario(bool sesion_abierta)
        {
            // en el caso de que cierren la sesión desde el programa, se cierra en este mismo instante
            if (!sesion_abierta)
                this.DisposeAndClose();
        }
    }
}
