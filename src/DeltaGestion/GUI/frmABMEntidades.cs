/*
 * Sets up the entity maintenance window with tabs for general data, current account, pending debt,
 * presupuestos, services, observations and UIF data. The constructor reads five per-grid refresh
 * flags from IntConstants and subscribes to the configuration-loaded and document-emitted events.
 * It then creates the controls, fixes the row headers and buffering of the current-account and
 * pending-debt grids, and saves the original captions. It applies configured colors unless
 * defaults are in use, calls EstadoABM(false, false) and loads the last entity. Later,
 * DatosGenerales_documentoEmitido rebuilds EntidadActual and rereads it, but only when the emitted
 * id matches the entity on screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Windows.Forms;

using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
	public partial class frmABMEntidades : FormEx
    {
		/// <summary>
		/// The order matters: flags and event subscriptions come first, then InitializeComponent
		/// creates the controls that every later step touches, and loading an entity comes last so
		/// it finds the grids and colors already configured.
		/// </summary>
		public frmABMEntidades()
        {
            // Each flag is true only when its looked-up constant is nonzero, and all five are set
            // before InitializeComponent, so they already hold their values while the controls are
            // being created.
            _dgvTelefonos_sinRefrescar = IntConstants.Get(67456) != 0;
            _dgvCuentaCorriente_sinRefrescar = IntConstants.Get(67460) != 0;
            _dgvDeudaPendiente_sinRefrescar = IntConstants.Get(67464) != 0;
            _dgvPresupuestos_sinRefrescar = IntConstants.Get(67468) != 0;
            _dgvServicios_sinRefrescar = IntConstants.Get(67472) != 0;

            // Both events are static, so while these handlers stay attached the events keep a
            // reference to this form and invoke it whenever configuration is loaded or any
            // document is emitted.
            Configuracion.parametrosCargados += new Configuracion._parametrosCargados(this.Configuracion_parametrosCargados);
            DatosGenerales.documentoEmitido += new DatosGenerales._DocumentoEmitido(this.DatosGenerales_documentoEmitido);

            InitializeComponent();

			// This property is static on Control, so the value chosen here applies to every
			// control in the process, not only to this form.
			Control.CheckForIllegalCrossThreadCalls = IntConstants.Get(67476) != 0;

			// Inicializo la grilla de cuentas corrientes, y a los objetos DataGridView los pongo en "DoubleBuffered" (los objetos que heredan de DataGridViewExt ya estan marcados como "DoubleBuffered = true" para evitar algun problema tipo que salga la ventana en negro).
            GrillaDobleBuffer.DoubleBuffered(dgvCuentaCorriente, IntConstants.Get(67480) != 0);
            // Row header width is fixed so the user cannot drag it; the same setting is applied to
            // dgvDeudaPendiente below.
            dgvCuentaCorriente.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            // DoubleBuffered is non-public on DataGridView, so it is reached through reflection;
            // any exception is swallowed so that a failure here never stops the form from opening.
            try
            {
                // Usando reflection para desactivar el doble buffer de este control, con el fin de heredar de DataGridViewExt que ya está con DoubleBuffered = true
                typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, dgvCuentaCorriente, new object[] { (false) });
                typeof(DataGridViewExt).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, dgvCuentaCorriente, new object[] { (false) });
            }
            catch { }
            // Inicializo la grilla de deuda pendiente, y a los objetos DataGridView los pongo en "DoubleBuffered" (los objetos que heredan de DataGridViewExt ya estan marcados como "DoubleBuffered = true" para evitar algun problema tipo que salga la ventana en negro).
            GrillaDobleBuffer.DoubleBuffered(dgvDeudaPendiente, IntConstants.Get(67520) != 0);
            // Same sequence as for dgvCuentaCorriente: buffering through GrillaDobleBuffer, fixed
            // row header width, then the reflective DoubleBuffered call inside an empty catch.
            dgvDeudaPendiente.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            try
            {
                // Usando reflection para desactivar el doble buffer de este control, con el fin de heredar de DataGridViewExt que ya está con DoubleBuffered = true
                typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, dgvDeudaPendiente, new object[] { (false) });
                typeof(DataGridViewExt).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, dgvDeudaPendiente, new object[] { (false) });
            }
            catch { }

			// Para que no desordene el número o orden de las columnas
            this.scanearGrillaVentas = false;

			// Teclado - Entradas
            txtCodProv.GotFocus += new EventHandler(this.txtCodProv_GotFocus);

			// Textos
            this._txtNuevo = btnNuevo.Text;
            // These captions are read after InitializeComponent, so they hold the texts the
            // controls were created with and stay available after those controls' Text is changed.
            this._txtCancelar = btnCancelar.Text;
            this._thisTXT = this.Text;
            this._txtbtnAplicarFiltrosPresupuesto = btnAplicarFiltrosPresupuesto.Text;

			// Comportamientos generales (solo si está habilitado en la configuración)
			if (!Configuracion.UsaColoresDefecto)
            {
				// Fondo
				this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				// Every tab page takes the same main control color as the form, so each tab
				// matches the window background when custom colors are on.
				tabGeneral.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                tabCuentaCorriente.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				tabDeuda.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				tabPresupuestos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				tabServicios.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				tabObservaciones.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAgregarTel.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnModificarTel.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnBorrarTel.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                // Grillas (mismo color para todas las grillas)
                dgvTelefonos.EnableHeadersVisualStyles = false;
                // Header BackColor only takes effect once EnableHeadersVisualStyles is false; with
                // visual styles on, WinForms draws the headers with the system theme and ignores
                // this color.
                dgvTelefonos.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                // Rows use the general grid color while headers use the facturador grid color, so
                // header and body can differ; the same pair is repeated for each grid below.
                dgvTelefonos.HomogeneizarEstiloGrillas(Configuracion.Colores.BackColorPrincipalGrillasGenerales);
                // Grillas (mismo color para todas las grillas)
                dgvCuentaCorriente.EnableHeadersVisualStyles = false;
                dgvCuentaCorriente.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvCuentaCorriente.HomogeneizarEstiloGrillas(Configuracion.Colores.BackColorPrincipalGrillasGenerales);
                // The empty-state label gets the grid body color so it blends with the grid it is
                // shown over.
                lblEntidadSinMovimientos.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                // Grillas (mismo color para todas las grillas)
                dgvDeudaPendiente.EnableHeadersVisualStyles = false;
                dgvDeudaPendiente.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvDeudaPendiente.HomogeneizarEstiloGrillas(Configuracion.Colores.BackColorPrincipalGrillasGenerales);
                lblEntidadSinDeuda.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                // Grillas (mismo color para todas las grillas)
                dgvPresupuestos.EnableHeadersVisualStyles = false;
                dgvPresupuestos.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvPresupuestos.HomogeneizarEstiloGrillas(Configuracion.Colores.BackColorPrincipalGrillasGenerales);
                lblEntidadSinPresupuestos.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                // Grillas (mismo color para todas las grillas)
                dgvServicios.EnableHeadersVisualStyles = false;
                dgvServicios.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvServicios.HomogeneizarEstiloGrillas(Configuracion.Colores.BackColorPrincipalGrillasGenerales);
                lblEntidadSinServicios.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                // Combos
                cmbRepresentante.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
				// Botones
				dgvCuentaCorriente.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
				dgvDeudaPendiente.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
				dgvPresupuestos.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
				dgvServicios.BackColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
				btnPrimero.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnAnterior.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnSiguiente.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnUltimo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnNuevo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnModificar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnBuscar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnEliminar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnEmails.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnCambiarVistaCC.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnCambiarVistaDP.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnDesimputarCuenta.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnImputacion.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnAjusteCuenta.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnExportar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				// txtTotalPresupuestos is a text box but takes the button color here, while the
				// three text boxes below use the same color under their own heading.
				txtTotalPresupuestos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnAplicarFiltrosPresupuesto.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnFacturarPresupuesto.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnCancelarPresupuesto.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				btnNuevoServicio.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				// Cuadros de texto
				txtDeudaActual.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				txtDeudaOriginal.BackColor = Configuracion.Colores.BackColorPrincipalControles;
				txtObservaciones.BackColor = Configuracion.Colores.BackColorPrincipalControles;
			}

			// Runs after the color block so the starting enabled or disabled state is applied to
			// fully styled controls, whichever branch above was taken.
			EstadoABM(false, false);

			// Called last because it fills controls and grids that every previous step has already
			// created and configured.
			CargarUltimaEntidad();
        }

        private string _txtNuevo;
        private string _txtCancelar;
        private string _thisTXT;
        private long _ultimoCUITConsultado;
        private bool _dgvTelefonos_sinRefrescar;
        private bool _dgvCuentaCorriente_sinRefrescar;
        private bool _dgvDeudaPendiente_sinRefrescar;
        private bool _dgvPresupuestos_sinRefrescar;
        private bool _dgvServicios_sinRefrescar;
        /// <summary>
        /// Null until an entity is loaded; DatosGenerales_documentoEmitido checks for null first
        /// and replaces the whole object instead of updating it in place.
        /// </summary>
        private Entidad EntidadActual;
        private int id_entidad_visualizada;
        /// <summary>
        /// Keyed by short with int values; nothing in this constructor fills it, so it holds null
        /// until assigned elsewhere.
        /// </summary>
        private Dictionary<short, int> _puntos_venta_entidad_actual;
        /// <summary>
        /// Both are nullable, so the presupuesto filter can hold no value for either end.
        /// </summary>
        private DateTime? PresupuestosDesde;
        private DateTime? PresupuestosHasta;
        private string _txtbtnAplicarFiltrosPresupuesto;

        public DatePart DTPart { get; set; }
        private DateTime DTPrevious { get; set; }
        private bool checkSelectedPart { get; set; }

        /// <summary>
        /// The event is raised for any entity, so two checks filter it: nothing happens if no
        /// entity is loaded, and nothing happens if the ids differ. For example, with entity 15 on
        /// screen, a document for entity 22 is ignored, while one for entity 15 triggers a reload.
        /// </summary>
        private void DatosGenerales_documentoEmitido(int id_entidad)
        {
            if (EntidadActual != null)
            {
                if (EntidadActual.Id == id_entidad)
                {
                    // A new Entidad is built from the same id with five flags, each true only when
                    // its IntConstants value is nonzero, and it replaces the previous object
                    // entirely.
                    EntidadActual = new Entidad(id_entidad, IntConstants.Get(59904) != 0, IntConstants.Get(59908) != 0, IntConstants.Get(59912) != 0, IntConstants.Get(59916) != 0, IntConstants.Get(59920) != 0);
                    // Rereads the freshly built entity into the controls, so figures changed by
                    // the emitted document are shown without the user navigating away and back.
                    LeerDatosEntidad(IntConstants.Get(59924) != 0);
                }
            }
        }

        private void ABMEntidades_Shown(object sender, EventArgs e)
        {
        }

		#region Eventos Telefonos

        /// <summary>
        /// Created by a field initializer, so it exists before the constructor body runs and is
        /// never null when the phone grid is configured.
        /// </summary>
        private BindingSource bindingTelefonos = new BindingSource();
        /// <summary>
        /// Each of these static string keys holds its own field name as its text, so a key and its
        /// value always read the same.
        /// </summary>
        private static string columnaTelefono_Id = "columnaTelefono_Id";
        private static string columnaTelefono_TipoTelId = "columnaTelefono_TipoTelId";
        private static string columnaTelefono_TipoTelNombre = "columnaTelefono_TipoTelNombre";
        private static string columnaTelefono_Numero = "columnaTelefono_Numero";
        private static string columnaTelefono_Contacto = "columnaTelefono_Contacto";
        private static string columnaTelefono_TempId = "columnaTelefono_TempId";

        #endregion

        #region Eventos "Cuentas Corrientes" y "Deuda Pendiente"

        /// <summary>
        /// Starts at Todas, so every kind of operation is included until another type is chosen.
        /// </summary>
        private DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion tipo_operacion_cc = DeltaGestion.Objetos.ReporteCuentaCorriente.TipoOperacion.Todas;

        #endregion

        #region Eventos Automatizaciones

        /// <summary>
        /// Both start false, so the entity counts as neither client nor provider until something
        /// sets them.
        /// </summary>
        private bool Entidad_es_cliente = false;
        private bool Entidad_es_proveedor = false;

        #endregion

        #region Controles

        /// <summary>
        /// Starts as null and is not set anywhere in this file.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button btnModificar;
        private Button btnCancelar;
        private TabControl tabsABM;
        private TabPage tabGeneral;
        private GroupBox groupBox15;
        private GroupBox groupBox10;
        private Button btnAgregarTel;
        private Button btnBorrarTel;
        private Button btnModificarTel;
        private GroupBox gbxCDC;
        private GroupBox gbxRepresentante;
        private GroupBox groupBox18;
        private GroupBox gbxActivo;
        private RadioButton rdbActivoNO;
        private RadioButton rdbActivoSI;
        private GroupBox groupBox2;
        private GroupBox groupBox5;
        private GroupBox gbxFantasia;
        private GroupBox groupBox3;
        private GroupBox groupBox7;
        private GroupBox gbxLocalidad;
        private GroupBox groupBox8;
        private ComboBoxEx cmbInscripcion;
        private GroupBox groupBox9;
        private TextBoxEx txtCodProv;
        private ComboBoxEx cmbProvincia;
        private TextBoxEx txtCodPais;
        private ComboBoxEx cmbPais;
        private TextBoxEx txtCodPost;
        private TextBoxEx txtCUIT;
        private TextBoxEx txtCodCliente;
        private TabPage tabCuentaCorriente;
        private TextBoxEx txtRSocial;
        private TextBoxEx txtNombreFantasia;
        private TextBoxEx txtDomicilio;
        private TextBoxEx txtEmail;
        private TextBoxEx txtCodRep;
        private ComboBoxEx cmbRepresentante;
        private DateTimePicker dtpFechaIngreso;
        private Button btnEliminar;
        private Button btnNuevo;
        private Button btnBuscar;
        private GroupBox groupBox1;
        private GroupBox gbxDescuento;
        private NumericUpDownEx numDescuento;
        private GroupBox gbxCondVenta;
        private ComboBoxEx cmbCondicionVenta;
        private GroupBox gbxSaldoActual;
        private TextBoxEx txtSaldoActual;
        private GroupBox gbxListaPrecio;
        private ComboBoxEx cmbListaPrecio;
        private TextBoxEx txtLocalidad;
        private Button btnColumnsWidth;
        private GroupBox groupBox11;
        private TextBoxEx txtZona;
        private Button btnUltimo;
        private Button btnPrimero;
        private Button btnAnterior;
        private Button btnSiguiente;
        private Button btnAjusteCuenta;
        private Button btnImputacion;
        private TabPage tabObservaciones;
        private GroupBox gbxObservaciones;
        private TextBox txtObservaciones;
        private Button btnExportar;
        private TabPage tabPresupuestos;
        private GroupBox groupBox13;
        private GroupBox groupBox14;
        private Label label2;
        private TextBoxEx txtTotalPresupuestos;
        private Button btnAplicarFiltrosPresupuesto;
        private Button btnCancelarPresupuesto;
        private Button btnFacturarPresupuesto;
        private GroupBox groupBox20;
        private DateTimePicker dtpPresupuestosHasta;
        private GroupBox groupBox19;
        private DateTimePicker dtpPresupuestosDesde;
        private TabPage tabDeuda;
        private GroupBox groupBox22;
        private Label label3;
        private TextBoxEx txtDeudaOriginal;
        private GroupBox groupBox21;
        private Label label4;
        private TextBoxEx txtDeudaActual;
        private Label lblEntidadSinDeuda;
        private Label lblEntidadSinMovimientos;
        private Button btnDesimputarCuenta;
        private Label lblEntidadSinPresupuestos;
        private CheckBoxEx chkExcluirListadoDeudaPendiente;
        private DateTimePicker dtpExclusionPercepIVA_Hasta;
        private CheckBoxEx chkExclusionPercepIVA;
        /// <summary>
        /// These five DataGridViewExt grids are the ones the constructor flags, buffers and colors;
        /// dgvTelefonos only gets colors, while dgvCuentaCorriente and dgvDeudaPendiente also get
        /// the buffering changes.
        /// </summary>
        private DataGridViewExt dgvTelefonos;
        private DataGridViewExt dgvCuentaCorriente;
        private DataGridViewExt dgvPresupuestos;
        private DataGridViewExt dgvDeudaPendiente;
        private GroupBox gbxFactorCambio;
        private TextBoxEx txtFactorCambio;
        private TabPage tabServicios;
        private Button btnNuevoServicio;
        private GroupBox groupBox4;
        private Label lblEntidadSinServicios;
        private DataGridViewExt dgvServicios;
        private Button btnEmails;
        private CheckBoxEx chkFacturacionAutomaticaServiciosRecurrentes;
        private Button btnCambiarVistaCC;
        private Label lblTipoOperacionCC;
        private Button btnCambiarVistaDP;
        private Label lblTipoOperacionDP;
        /// <summary>
        /// The UIF tab groups its free-text data, declared income and a collected-data check box;
        /// the constructor applies no custom color to this tab.
        /// </summary>
        private TabPage tabUIF;
        private GroupBox gbxUIFDatos;
        private TextBox txtUIFDatos;
        private GroupBox gbxUIFIngresosDeclarados;
        private Label label1;
        private TextBoxEx txtUIFIngresosDeclarados;
        private CheckBoxEx chkUIFDatosRecolectados;

        #endregion
    }
}
