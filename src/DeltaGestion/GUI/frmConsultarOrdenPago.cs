/*
 * A read-only Windows Forms view of one payment order. The constructor applies optional custom
 * colours, subscribes to the main window's session event, and loads the order by its id into
 * OrdenPagoConsultada. When the form is first shown, PrepararFormulario clears the controls, sets
 * up both grids and fills them from that loaded order. The payments grid is bound straight to the
 * order's Pagos collection and shows only three of its columns. The form disposes and closes
 * itself as soon as the main window reports that the user's session has ended.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarOrdenPago : FormEx
    {
        #region Propiedades - Variables
        decimal SaldoImputado;
        decimal SaldoPorImputar;
        private Documento OrdenPagoConsultada;
        DataTable tablaPendientes;

        /// <summary>
        /// Header texts for the columns of a table of pending documents.
        /// </summary>
        static string pendientes_id = "Id";
        static string pendientes_fecha = "Fecha Doc.";
        static string pendientes_documento = "Documento";
        static string pendientes_letra = "Letra";
        static string pendientes_impreso = "Nr. Impreso";
        static string pendientes_monto = "Mto";
        static string pendientes_imputacion = "Mto Imputado";
        public bool hubo_cambios = false;
        #endregion

        #region Controles
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox gbxDatosRecibo;
        private TextBoxEx txtCUIT;
        private TextBoxEx txtRSocial;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgvPagos;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnAnular;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private TextBoxEx txtImputado;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.DataGridView dgvDocumentosImputados;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtSinImputar;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.DateTimePicker dtpFecha;
        private TextBoxEx txtImpresoManual;
        private System.Windows.Forms.Label lblImpresoManual;
        private System.Windows.Forms.Label lblFecha;
        private System.Windows.Forms.Label label11;
        private TextBoxEx txtTotalOrdenPago;
        private System.Windows.Forms.Button btnImputar;
        private System.Windows.Forms.Button btnDesimputar;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnPDF;
        private System.Windows.Forms.Button btnEmail;
        #endregion

        #region Constructor
        /// <summary>
        /// The passed document is used only for its Id. The order is reloaded here, before the form
        /// is shown, so OrdenPagoConsultada is already set when the Shown handler binds the grids
        /// to it.
        /// </summary>
        public frmConsultarOrdenPago(Documento orden_pago)
        {
            InitializeComponent();

            this.CargarPermisosEspeciales(this, TiposPermisoModulo.GESTION_PAGOS_CONSULTAS__IMPUTACION_ORDEN_PAGO != 0);

            //evento para comprobar estado de sesion de usuario al cambiar el text de la caja titulo de la toolstrip del formulario principal
            DatosGenerales.mainPrincipal.estadoSesionUsuario += new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);

            // The colour overrides apply only when the configuration turns off default colours.
            // Turning off EnableHeadersVisualStyles is needed for the grids' custom header
            // BackColor to take effect.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAnular.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnImputar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnDesimputar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEmail.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnPDF.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnImprimir.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.dgvPagos.EnableHeadersVisualStyles = false;
                this.dgvPagos.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                this.dgvPagos.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                this.dgvDocumentosImputados.EnableHeadersVisualStyles = false;
                this.dgvDocumentosImputados.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                this.dgvDocumentosImputados.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                dtpFecha.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
                txtCUIT.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtRSocial.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtImpresoManual.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtImputado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtSinImputar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotalOrdenPago.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            this.EstadoControles(this, ControlEstados.Listening, false);
            CargarOrdenPago(orden_pago.Id);
        }
        #endregion

        /// <summary>
        /// Handler for the main window's session event; any report of a closed session disposes and
        /// closes this form.
        /// </summary>
        void MainPrincipal_estadoSesionUsuario(bool sesion_abierta)
        {
            if (!sesion_abierta)
            {
                this.DisposeAndClose();
            }
        }

        /// <summary>
        /// The five true arguments are passed unchanged to the Documento constructor. The result of
        /// CargarPagosAsociados is kept only in a local variable.
        /// </summary>
        private void CargarOrdenPago(int id)
        {
            OrdenPagoConsultada = new Documento(id, true, true, true, true, true);
            var pagos = DocumentoNegocio.CargarPagosAsociados(OrdenPagoConsultada, true, true);
        }

        #region Formulario
        /// <summary>
        /// Setup runs on Shown rather than in the constructor, so it works on a form whose controls
        /// have been created and laid out.
        /// </summary>
        private void frmConsultarOrdenPago_Shown(object sender, EventArgs e)
        {
            PrepararFormulario();
        }
        /// <summary>
        /// Order matters here. The controls are cleared first, then the grids get their columns and
        /// bindings, then the order's data is read in. Row deselection comes last, so it acts on
        /// the rows that binding has just created.
        /// </summary>
        private void PrepararFormulario()
        {
            this.CleanForm(this, false);
            formatearGrillaImputados();
            formatearGrillaPagos();
            LeerDatosOrdenPago();
            deseleccionarRowsPagos();
            deseleccionarRowsDocumentosImputados();
        }

        /// <summary>
        /// The old DataSource and columns are removed first. Otherwise rebinding with
        /// AutoGenerateColumns on could stack a second set of generated columns onto the old ones.
        /// </summary>
        private void formatearGrillaPagos()        
        {
            dgvPagos.DataSource = null;
            dgvPagos.Columns.Clear();

            dgvPagos.AutoGenerateColumns = true;
            dgvPagos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells; //<-- ESTO EVITA ERROR DE TOO LONG AS WELL CUANDO USA AutoSizeColumns
            dgvPagos.AllowUserToAddRows = false;

            dgvPagos.DataSource = OrdenPagoConsultada.Pagos;

            // Columns are matched by their generated Name. A column named
            // campo_formato_Letra_simple gets width 80, campo_Tipo_Pago gets width 75 and
            // campo_formato_Monto_local gets width 70 with the company's number format. Every
            // other property of the bound payment objects is hidden.
            foreach (DataGridViewColumn columna in dgvPagos.Columns)
            {
                string nombre_columna = columna.Name;
                if (nombre_columna == campo_formato_Letra_simple)
                {
                    columna.HeaderText = "Letras";
                    columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    columna.Width = 80;
                    columna.ToolTipText = "Letras";
                }
                else
                {
                    if (nombre_columna == campo_Tipo_Pago)
                    {
                        columna.HeaderText = campo_Tipo_Pago;
                        columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        columna.Width = 75;
                    }
                    else
                    {
                        if (nombre_columna == campo_formato_Monto_local)
                        {
                            columna.HeaderText = campo_formato_Monto_local;
                            columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                            columna.Width = 70;
                        }
                        else
                        {
                            columna.Visible = false;
                        }
                    }
                }
            }

            // The scroll-bar check must come after binding, because only the bound rows decide
            // whether the vertical bar appears.
            RevisarScrollBarGrillaPagos();
        }

        /// <summary>
        /// Looks for the grid's vertical scroll bar among its child controls. If the bar is
        /// visible, the Letra column is narrowed by the bar's width so the visible columns still
        /// fit. For example, a column width of 80 and a bar width of 17 give 63. Each call
        /// subtracts again, but formatearGrillaPagos sets the width back to 80 before calling this.
        /// </summary>
        private void RevisarScrollBarGrillaPagos()
        {
            VScrollBar scrollBar = dgvPagos.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (scrollBar != null)
            {
                if (scrollBar.Visible)
                {
                    DataGridViewColumn columna = dgvPagos.Columns[campo_formato_Letra_simple];
                    columna.Width = columna.Width - scrollBar.Width;
                }
            }
        }
        #endregion
    }
}
