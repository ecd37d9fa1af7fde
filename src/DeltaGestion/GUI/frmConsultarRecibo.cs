/*
 * Shows one stored receipt in a form, with the customer, the totals and a grid of its payments.
 * The constructor subscribes to the session event, applies the configured colours, calls
 * EstadoControles with the txtIn tag, and loads the receipt by id into ReciboConsultado. The grids
 * are filled only later, when the Shown event runs PrepararFormulario. PrepararFormulario clears
 * the form, formats both grids, reads the receipt data and clears the row selection. The receipt
 * must already be loaded by then, because the payment grid binds directly to
 * ReciboConsultado.Pagos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarRecibo : FormEx
    {
        private decimal SaldoImputado = 0;
        private decimal SaldoPorImputar = 0;
        /// <summary>
        /// Filled by CargarRecibo in the constructor, and read by formatearGrillaPagos as the
        /// source of the payment grid.
        /// </summary>
        private DeltaGestion.Objetos.Documento ReciboConsultado;
        private DataTable tablaPendientes;
        private static string pendientes_id;
        private static string pendientes_fecha;
        private static string pendientes_documento;
        private static string pendientes_letra;
        private static string pendientes_impreso;
        private static string pendientes_monto;
        private static string pendientes_imputacion;
        /// <summary>
        /// Public, so the code that opens this form can read it after the form closes.
        /// </summary>
        public bool hubo_cambios;

        private IContainer components;
        private Label label12;
        private GroupBox gbxDatosRecibo;
        private TextBoxEx txtCUIT;
        private TextBoxEx txtRSocial;
        private Label label10;
        private GroupBox groupBox2;
        private DataGridView dgvPagos;
        private GroupBox groupBox3;
        private Button btnAnular;
        private Label label13;
        private Label label14;
        private TextBoxEx txtImputado;
        private Label label15;
        private DataGridView dgvDocumentosImputados;
        private Label label4;
        private TextBoxEx txtSinImputar;
        private Button btnColumnsWidth;
        private DateTimePicker dtpFecha;
        private TextBoxEx txtImpresoManual;
        private Label lblImpresoManual;
        private Label lblFecha;
        private Label label11;
        private TextBoxEx txtTotalRecibo;
        private Button btnImputar;
        private Button btnDesimputar;
        private Button btnImprimir;
        private Button btnPDF;
        private Button btnEmail;

        #region Form

        public frmConsultarRecibo(DeltaGestion.Objetos.Documento recibo)
        {
            InitializeComponent();

            // Lets the form see key presses before the focused control handles them.
            this.KeyPreview = true;

            // Suscribo a evento para saber si finaliza la sesión
            DatosGenerales.mainPrincipal.estadoSesionUsuario += new frmMain._estadoSesionUsuario(MainPrincipal_estadoSesionUsuario);

            // Each colour is applied only when custom colours are configured; otherwise the
            // designer defaults remain.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                // Botones
                this.btnAnular.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnImputar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnDesimputar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnEmail.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnPDF.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnImprimir.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                // Grilla Pagos
                dgvPagos.EnableHeadersVisualStyles = false;
                dgvPagos.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvPagos.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                // Grilla Controles
                dgvDocumentosImputados.EnableHeadersVisualStyles = false;
                dgvDocumentosImputados.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvDocumentosImputados.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                // Datos Generales
                dtpFecha.BackColor = Configuracion.Colores.BackColorPrincipalControlesDeshabilitados;
                txtCUIT.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtRSocial.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtImpresoManual.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                // Totales
                txtImputado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtSinImputar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotalRecibo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            // Passes the txtIn tag and false to EstadoControles, which sets the state of the
            // controls that carry that tag.
            EstadoControles(this, Program_Strings.txtIn, false);

            // Only the id of the passed document is used, so the form shows the receipt as
            // CargarRecibo reloads it rather than the caller's object.
            CargarRecibo(recibo.Id);
        }

        //*** Eventos

        // Estado de la sesión del usuario
        private void MainPrincipal_estadoSesionUsuario(bool sesion_abierta)
        {
            // Si la sesion se cerro, cierro el formulario.
            if (!sesion_abierta)
            {
                // Once the user's session ends, the form disposes and closes itself, so it is not
                // left open without a session.
                DisposeAndClose();
            }
        }

        #endregion

        #region Métodos de Carga Inicial

        /// <summary>
        /// Builds a new Documento from the id, which replaces any earlier value of
        /// ReciboConsultado. The five true flags are passed exactly as they stand.
        /// </summary>
        private void CargarRecibo(int id)
        {
            // Cargo Recibo principal
            ReciboConsultado = new DeltaGestion.Objetos.Documento(id, true, true, true, true, true);
            // Cargo Pagos
            List<DeltaGestion.Objetos.DocumentoPago> _ListaPagos = DeltaGestion.Negocio.DocumentoNegocio.CargarPagosAsociados(ReciboConsultado, false, false);
        }

        // Suscripto a evento Shown
        private void frmConsultarRecibo_Shown(object sender, EventArgs e)
        {
            // Runs on Shown rather than in the constructor, so the grid sizes and the scroll bar
            // state are real by the time widths are computed.
            PrepararFormulario();
        }

        private void PrepararFormulario()
        {
            // Limpio Datos
            CleanForm(this, false);
            // Formateo Grillas
            formatearGrillaImputados();
            formatearGrillaPagos();
            // Leo datos del Documento
            LeerDatosRecibo();
            // Deseleccino Filas en Grillas
            deseleccionarRowsPagos();
            deseleccionarRowsDocumentosImputados();
        }

        private void formatearGrillaPagos()
        {
            // Unbinds the grid and clears its columns first, so rebinding creates the column set
            // again from scratch instead of adding to the old columns.
            dgvPagos.DataSource = null;
            // Formateo Grilla Pagos
            dgvPagos.Columns.Clear();
            dgvPagos.RowHeadersVisible = false;
            dgvPagos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvPagos.AllowUserToAddRows = false;
            // Configuro Grilla
            dgvPagos.DataSource = ReciboConsultado.Pagos;

            foreach (DataGridViewColumn dgvcol in dgvPagos.Columns)
            {
                string colName = dgvcol.Name;
                if (colName == Program_Strings.Descripcion)
                {
                    dgvcol.HeaderText = Program_Strings.DescripcionTodoMayuscula;
                    dgvcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    // The description column fills the space the Monto column leaves free. It uses
                    // whatever width Monto has at this point in the loop. For example, a 600-pixel
                    // grid with Monto at 150 gives a description 450 pixels wide.
                    dgvcol.Width = dgvPagos.Width - dgvPagos.Columns[Program_Strings.Monto].Width;
                }
                else if (colName == Program_Strings.Monto)
                {
                    dgvcol.HeaderText = Program_Strings.Monto;
                    dgvcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvcol.Width = 150;
                }
                else if (colName == Program_Strings.Importe)
                {
                    dgvcol.HeaderText = Program_Strings.Importe;
                    dgvcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvcol.Width = 150;
                    // Only Importe gets the company number format; Monto keeps its default
                    // formatting.
                    dgvcol.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                }
                else
                {
                    // Oculto Columnas
                    dgvcol.Visible = false;
                }
            }
            // Must run after the widths are set, because it subtracts from the width the loop just
            // gave the description column.
            RevisarScrollBarGrillaPagos();
        }

        #endregion

        #region Métodos varios

        /// <summary>
        /// Looks for the grid's own vertical scroll bar among its child controls. When that bar is
        /// visible, the description column is narrowed by the bar's width so the columns still fit
        /// across the grid. For example, 450 minus a 17-pixel bar leaves 433. Each call subtracts
        /// again, so it should follow a fresh width assignment.
        /// </summary>
        private void RevisarScrollBarGrillaPagos()
        {
            VScrollBar vScrollBar = dgvPagos.Controls.OfType<VScrollBar>().FirstOrDefault();
            // Nothing changes if there is no scroll bar or it is hidden, which happens when all
            // rows fit.
            if (vScrollBar != null)
            {
                if (vScrollBar.Visible)
                {
                    DataGridViewColumn dgvcol = dgvPagos.Columns[Program_Strings.Descripcion];
                    dgvcol.Width = dgvcol.Width - vScrollBar.Width;
                }
            }
        }
        #endregion

        // Column names of the bound payments and the tag of the read-only inputs.
        private static class Program_Strings
        {
            public const string txtIn = "txtIn";
            /// <summary>
            /// The lookup uses the bound property name Mediopago_nombre, while the header shows the
            /// text from DescripcionTodoMayuscula.
            /// </summary>
            public const string Descripcion = "Mediopago_nombre";
            public const string DescripcionTodoMayuscula = "DESCRIPCION";
            public const string Monto = "Monto";
            public const string Importe = "Importe";
        }
    }
}
