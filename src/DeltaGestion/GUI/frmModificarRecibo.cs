/*
 * Sets up a Windows Forms screen for entering a receipt-type Documento, with a payments grid bound
 * to that document's Pagos and a grid of pending documents. The constructor reads the
 * automatic-imputation setting, builds the controls, then calls PrepararFormulario.
 * PrepararFormulario resets the form: it creates a new receipt, clears the controls, zeroes the
 * balances, fills the payment-method combo, prepares both grids, refreshes the balance texts and
 * focuses the customer code. When shown, the form closes itself if there are no enabled accounts
 * or no associated payment methods.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using DeltaGestion;
using DeltaGestion.GUI;
using DeltaGestion.Objetos;
using System.Data;

namespace DeltaGestion.GUI
{
    public partial class frmModificarRecibo : FormEx
    {
        #region Declaración de variables
        /// <summary>
        /// PrepararFormulario sets these four balances to zero before actualizarTextoSaldos
        /// displays them.
        /// </summary>
        private decimal SaldoAnterior;
        private decimal SaldoNuevo;
        private decimal SaldoImputado;
        private decimal SaldoPorImputar;
        /// <summary>
        /// The payments grid is bound to this object's Pagos, so replacing the receipt means the
        /// grid must be rebound, as preparGrillaPagos does.
        /// </summary>
        private Documento NuevoRecibo;
        private DataTable tablaPendientes;
       
        private bool cerrar_confirmado;
        /// <summary>
        /// True when the stored configuration value is non-zero; it is read again on every
        /// PrepararFormulario, so each reset picks up the current setting.
        /// </summary>
        private bool imputacion_automatica;
        #endregion

        #region Declaración de estructuras para mostrar en grilla de pendientes
        /// <summary>
        /// Column names of the pending-documents data, kept as constants so grid code refers to
        /// columns by name.
        /// </summary>
        private static String pendientes_id = @"MarcaImputacion";
        private static String pendientes_fecha = @"FechaEmision";
        private static String pendientes_documento = @"NombreDocum";
        private static String pendientes_letra = @"LetraDocum";
        private static String pendientes_impreso = @"NumeroImpreso";
        private static String pendientes_monto = @"ImporteTotal";
        private static String pendientes_pendiente = @"SaldoActualDocum";
        private static String pendientes_imputacion = @"Imputacion";
		#endregion

        #region Controles del formulario
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.Label label16;
        private ComboBoxEx cmbMedioPago;
        private TextBoxEx txtMontoPagado;
        private System.Windows.Forms.Label label8;
        private TextBoxEx txtTotalPago;
        private System.Windows.Forms.Label label12;
        private TextBoxEx txtComentario;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private TextBoxEx txtCodCliente;
        private TextBoxEx txtCUIT;
        private TextBoxEx txtRSocial;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgvPagos;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnGrabarDocumento;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private TextBoxEx txtImputado;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtSaldoAnterior;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.DataGridView dgvPendientesImputar;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtNuevoSaldo;
        private TextBoxEx txtTotalRecibo;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtSinImputar;
        private System.Windows.Forms.GroupBox groupBox4;
        private TextBoxEx txtImpresoManual;
        private System.Windows.Forms.Label lblImpresoManual;
        private System.Windows.Forms.Label lblFecha;
        private System.Windows.Forms.DateTimePicker dtpFecha;
        #endregion

        #region Constructor
        public frmModificarRecibo()
        {
            // Gives the field a value before InitializeComponent runs; PrepararFormulario replaces
            // it with a receipt-type document.
            NuevoRecibo = new Documento();

            // Cargar Valor de Configuración
            imputacion_automatica =
                ( LeerConfiguracion( Convert.ToInt32(
                ConfigNombres.IMPUTACION_AUTOMATICA) ) != 0 );

            // Must run before PrepararFormulario, which uses cmbMedioPago, dgvPagos and
            // txtCodCliente.
            InitializeComponent();
            PrepararFormulario();
        }
        #endregion

        #region Eventos del formulario

        private void frmModificarRecibo_Shown(object sender, EventArgs e)
        {
			
			// Control de Cuenta
			if ( DatosGenerales.cuentas.Count < 1 ) {

					DialogResult rta = MessageBox.Show ( "No hay cuentas habilitadas." ,
							  "Modificar Recibo" ,
									  MessageBoxButtons.OK , MessageBoxIcon.Information );
					this.Close ( );
					return;
			}


			// Control Medios de pagos
			if ( DatosGenerales.medios_pagos_asociados.Count < 1 ) {
					DialogResult rta = MessageBox.Show ( "No hay medios de pago asociados." ,
							"Modificar Recibo" , MessageBoxButtons.OK ,
										MessageBoxIcon.Information );

					this.Close ( );
					return;
			}
		}

        private void PrepararFormulario()
        {
            NuevoRecibo = new Documento(Documento.TipoDocum.Recibo, true);

            CleanForm(this);

            // The out value is zero whether or not "0,00" parses in the current culture, because
            // TryParse sets zero on failure.
            decimal.TryParse("0,00", out SaldoAnterior);
            decimal.TryParse("0,00", out SaldoNuevo);
            decimal.TryParse("0,00", out SaldoImputado);
            decimal.TryParse("0,00", out SaldoPorImputar);

            NuevoRecibo.Total = 0;

            imputacion_automatica = 
               ( LeerConfiguracion( (int)ConfigNombres.IMPUTACION_AUTOMATICA ) != 0 );

            cmbMedioPago.CargarCombo( DatosGenerales.medios_pagos_asociados );
            cmbMedioPago.AgregarFila ( "-COMBO-" );

            cmbMedioPago.SeleccionarItem( 2 );

            // Both grids are prepared before the balance texts are refreshed.
            preparGrillaPagos();

            prepararGrillaPendientes();
            

            actualizarTextoSaldos();

            txtCodCliente.Focus();
        }

        private void preparGrillaPagos()
        {
            dgvPagos.DataSource = null;
            dgvPagos.Columns.Clear();
            dgvPagos.AutoGenerateColumns = true;
            dgvPagos.Font = txtMontoPagado.Font;
            dgvPagos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // The grid is editable only when this configuration option is non-zero.
            dgvPagos.ReadOnly = (LeerConfiguracion((int)
                ConfigNombres.Opcion_permitirModificarFilasEnGrillaDePagos) == 0);
            dgvPagos.DataSource = NuevoRecibo.Pagos;

			String col_head;

			foreach ( DataGridViewColumn column in dgvPagos.Columns ) {
				col_head = column.HeaderText;

				if ( col_head.Equals ( Pagos.pago_mediopago_descrip ) ) {
					column.ToolTipText = "Medio de Pago";
					column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
					column.Width = 120;
					column.HeaderText = "Medio de Pago";

				} else if ( col_head.Equals ( Pagos.pago_bancoC_descrip ) ) {
					column.ToolTipText = Pagos.pago_bancoC_descrip;
					column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
					column.Width = 200;

				} else if ( col_head.Equals ( Pagos.pago_montocobrado ) ) {
					column.ToolTipText = Pagos.pago_montocobrado;
					column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
					column.Width = 100;

				} else {
					column.ReadOnly = true;
				}
			}

            // Runs after binding, so a freshly loaded receipt starts with no payment row selected.
            deseleccionarRowsPagos();
        }
        #endregion
    }
}
