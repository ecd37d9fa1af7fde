/*
 * Windows Forms screen that lists documents between two dates, with combo boxes for state and sale
 * condition. One instance is shared through GetInstance, and the static reference is cleared when
 * the form closes so the next call builds a fresh form. The constructor styles the grid and
 * buttons, fills both combo boxes and hooks a static document-emitted event. On Shown the date
 * pickers take the configured current date and the list loads; it reloads on the list button and
 * whenever the static event fires, until FormClosing detaches that handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;

using System.ComponentModel;
using System.Reflection;
using DeltaGestion;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using static DeltaGestion.Objetos.PuntoVenta;

namespace DeltaGestion.GUI
{
    public partial class frmListarPresupuestos : FormEx
    {
        #region Delegados / eventos
        public event DelegadoNuevoEstado NuevoEstado;
        public event DelegadoTareaFinalizada TareaFinalizada;

        #endregion

        private BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> filas_reporte;
        private BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> filas_filtradas;
        private decimal saldo_filtrado;
        private string gbxDocumentosDescripcion;

        /// <summary>
        /// Shared instance returned by GetInstance; set back to null in FormClosing so a closed
        /// form is never handed out again.
        /// </summary>
        private static frmListarPresupuestos _instance;
        private ReporteDocumentosGenerados reporte;

        private bool _proponeComandera;
        private TamanosImpresionElectronica tamano_comandera;
        private string impresora_propuesta;
        private string txtImprimirDocumentos;
        private int paddingImprimirDocumentos;

        private IContainer components;
        private GroupBox groupBox1;
        private DateTimePicker dtpHasta;
        private Button btnListarPresupuestos;
        private GroupBox groupBox18;
        private DateTimePicker dtpDesde;
        private GroupBox gbxDocumentos;
        private DataGridView dgvDocumentos;
        private Button btnColumnsWidth;
        private Label lblIVA;
        private TextBoxEx txtTotalDocumentos;
        private Button btnImprimirListadoDocumentos;
        private Button btnAtras;
        private Button btnAdelante;
        private Label label1;
        private TextBoxEx txtFiltroImpreso;
        private Label label2;
        private TextBoxEx txtFiltroCliente;
        private GroupBox groupBox4;
        private ComboBoxEx cmbEstado;
        private Button btnEliminar;
        private GroupBox gbxCondicionVenta;
        private ComboBoxEx cmbCondicionVenta;
        private Button btnExcel;

        public frmListarPresupuestos()
        {
            gbxDocumentosDescripcion = String.Empty;
            impresora_propuesta = string.Empty;
            InitializeComponent();

            // DoubleBuffered is protected on DataGridView, so it is set through reflection to
            // reduce flicker when the grid repaints.
            typeof(DataGridView).InvokeMember("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty, null, dgvDocumentos, new object[] { true });
            dgvDocumentos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            try
            {
                typeof(DataGridView).InvokeMember("Settings", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty, null, dgvDocumentos, new object[] { true });
            }
            catch
            {
            }

            // The custom palette applies only when the configuration does not use default colors;
            // otherwise the designer colors stay.
            if (!Configuracion.UsaColoresDefecto)
            {
                BackColor = Configuracion.Colores.BackColorPrincipalControles;

                btnListarPresupuestos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                // Header visual styles must be off, or the header back color set on the next line
                // is ignored.
                dgvDocumentos.EnableHeadersVisualStyles = false;
                dgvDocumentos.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvDocumentos.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                btnImprimirListadoDocumentos.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                btnExcel.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEliminar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAtras.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAdelante.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotalDocumentos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            // The event is static, so this subscription keeps the form reachable until FormClosing
            // removes it; each emission reloads the list.
            DatosGenerales.documentoEmitido += new DatosGenerales._DocumentoEmitido(DatosGenerales_documentoEmitido);

            // Each pair is bound as a KeyValuePair list: the combo shows the Key and SelectedValue
            // returns the Value.
            Dictionary<string, string> listaEstados = new Dictionary<string, string>();
            listaEstados.Add(string.Empty, "TODOS");
            listaEstados.Add("Emitido", "Emitido");
            listaEstados.Add("Remitido", "Remitido");
            listaEstados.Add("Facturado", "Facturado");

            this.cmbEstado.DataSource = listaEstados.ToList();
            this.cmbEstado.DisplayMember = "Key";
            this.cmbEstado.ValueMember = "Value";

            Dictionary<string, string> listaCondicionVenta = new Dictionary<string, string>();

            listaCondicionVenta.Add(string.Empty, "TODOS");
            // Dictionary.Add throws ArgumentException if a returned condition repeats a key
            // already added, which aborts construction of the form.
            foreach (var condicion in DocumentoNegocio.ObtenerFiltroCondicionesVentaHistoricas())
            {
                listaCondicionVenta.Add(condicion, condicion);
            }

            this.cmbCondicionVenta.DataSource = listaCondicionVenta.ToList();
            this.cmbCondicionVenta.DisplayMember = "Key";
            this.cmbCondicionVenta.ValueMember = "Value";

            // Handlers are attached only after DataSource is set, so binding the lists does not
            // fire them while the form is being built.
            this.cmbEstado.SelectedValueChanged += this.cmbEstado_SelectedValueChanged;
            this.cmbCondicionVenta.SelectedValueChanged += new EventHandler(this.CmbCondicionVenta_SelectedValueChanged);

            // Saves the group box caption as set by InitializeComponent.
            this.gbxDocumentosDescripcion = this.gbxDocumentos.Text;
        }

        #region Metodos / Eventos del Form

        public static frmListarPresupuestos GetInstance()
        {
            // Creates the form lazily on the first call or after the previous instance closed.
            if (_instance == null)
            {
                _instance = new frmListarPresupuestos();
            }
            return _instance;
        }

        private void frmListarPresupuestos_Shown(object sender, EventArgs e)
        {
            // Both pickers start on the same configured date, so the first listing covers a single
            // day.
            dtpDesde.Value = Configuracion.FechaActual;
            dtpHasta.Value = Configuracion.FechaActual;
            // Runs on first display rather than in the constructor, so the initial load happens
            // once the form is visible.
            this.filtrarPresupuestos();
            ListarPresupuestos(false);
        }

        private void frmListarPresupuestos_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the same handler method on the same form added in the constructor, releasing
            // the form from the static event.
            DatosGenerales.documentoEmitido -= new DatosGenerales._DocumentoEmitido(DatosGenerales_documentoEmitido);
            this.cmbEstado.SelectedValueChanged -= this.cmbEstado_SelectedValueChanged;
            // Clearing the reference makes the next GetInstance create a new form instead of
            // returning this closed one.
            _instance = null;
        }

        #endregion

        #region Listar Documentos

        private void btnListarDocumentos_Click(object sender, EventArgs e)
        {
            // Same reload call used on Shown and on document emission.
            ListarPresupuestos(false);
        }

        /// <summary>
        /// Metodo que se ejecuta SOLO cuando se emite un Documento nuevo desde el Facturador
        /// </summary>
        /// <param name="id_entidad">ID del documento emitido</param>
        private void DatosGenerales_documentoEmitido(int id_entidad)
        {
            // Reloads the whole listing so the newly emitted document can appear without user
            // action.
            ListarPresupuestos(false);
        }
        #endregion
    }
}
