/*
 * A Windows Forms dialog for creating or editing a ServicioRecurrente. The constructor can first
 * seed the service from a Documento: it copies the document's items and entity, takes the
 * last-invoice dates, and derives the periodicity from the document's service period. It then
 * copies the service's name, periodicity, dates, active state, cycle and month-overdue flag into
 * the controls. The grid is filled only in the Shown handler, so the constructor must finish
 * before items load. NoPermitirEditar can be called after construction to turn the form into a
 * read-only view by hiding or locking controls and shrinking the layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmAgregarEditarServicioRecurrente2 : FormEx
	{
        #region Variables locales
        /// <summary>
        /// The service being edited; when a Documento is passed, the constructor overwrites its
        /// items, dates, entity and active flag in place.
        /// </summary>
        private ServicioRecurrente servicio;
        /// <summary>
        /// Starts as an empty list in the constructor.
        /// </summary>
        private List<ServicioRecurrenteItem> items_removidos;
		private bool editando;
        /// <summary>
        /// Set to true only by NoPermitirEditar.
        /// </summary>
        private bool edicionCancelada;

        private static String columna_id_item_servicio;
        private static String columna_id_articulo;
        private static String columna_codigo;
        private static String columna_descripcion;
        private static String columna_cantidad;
        private static String columna_unidad_medida;
        private static String columna_fecha_desde;
        private static String columna_fecha_hasta;
        private static String columna_posicion;

        bool _calculoEnCurso = false;

        public bool genero_documento = false;
        #endregion

        #region Controles
        private System.Windows.Forms.DataGridView dgvServicio;
        private System.Windows.Forms.GroupBox gbxDetalles;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnGuardar;
        private CheckBoxEx chkNuncaUltimaFactura;
        private System.Windows.Forms.GroupBox gbxFechaUltimaFactura;
        private System.Windows.Forms.DateTimePicker dtpFechaUltimaFactura;
        private System.Windows.Forms.GroupBox gbxPeriodicidad;
        private ComboBoxEx cmbPeriodicidad;
        private System.Windows.Forms.GroupBox gbxNombre;
        private TextBoxEx txtNombre;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.GroupBox gbxDescuento;
        private System.Windows.Forms.DateTimePicker dtpHasta;
        private CheckBoxEx chkHasta;
        private NumericUpDownEx numDescuento;
        private System.Windows.Forms.GroupBox gbxFechaUltimoHasta;
        private System.Windows.Forms.DateTimePicker dtpFechaUltimoHasta;
        private CheckBoxEx chkNuncaUltimoHasta;
        private System.Windows.Forms.GroupBox gbxEstadoServicio;
        private System.Windows.Forms.RadioButton rdbServicioInactivo;
        private System.Windows.Forms.RadioButton rdbServicioActivo;
        private System.Windows.Forms.GroupBox gbxCiclo;
        private System.Windows.Forms.RadioButton rdbCicloInmediatoProporcional;
        private System.Windows.Forms.RadioButton rdbCicloInmediato;
        private System.Windows.Forms.RadioButton rdbCicloPrimerDia;
        private System.Windows.Forms.CheckBox chkMesVencido;
        #endregion

        #region Constructores
        public frmAgregarEditarServicioRecurrente2(ServicioRecurrente servicio, bool esEdicion = false, Documento documento = null)
		{
			InitializeComponent();

			// Starting at Cancel means any close without an explicit result reports a cancel to
			// the caller.
			DialogResult = DialogResult.Cancel;

			this.servicio = servicio;
            this.items_removidos = new List<ServicioRecurrenteItem>();

            if (!Configuracion.UsaColoresDefecto)
            {
                Utils.PrepararBackColorPrincipalControles(this, Configuracion.Colores.BackColorPrincipalControles);
                Utils.PrepararBackColorPrincipalControles(gbxDetalles, Configuracion.Colores.BackColorPrincipalControles);
                Utils.PrepararBackColorPrincipalControles(btnCancelar, Configuracion.Colores.BackColorPrincipalControles);
                Utils.PrepararBackColorPrincipalControles(btnGuardar, Configuracion.Colores.BackColorPrincipalControles);
                Utils.PrepararBackColorPrincipalGrillaFacturador(dgvServicio, Configuracion.Colores.BackColorPrincipalGrillaFacturador);
            }

            // A positive value shrinks the grid and details group, moves the save button up and
            // reduces the form height, all by the same amount; for example 40 makes each box 40
            // pixels shorter and lifts btnGuardar by 40.
            int altura_barra_tareas = Utils.AjustarMDIChildMDIParent(Configuracion.MainHeight, Height);
            if (altura_barra_tareas > 0)
            {
                dgvServicio.Height -= altura_barra_tareas;
                gbxDetalles.Height -= altura_barra_tareas;
                
                List<Control> controles = new List<Control>();
                controles.Add(btnGuardar);
                Utils.MoverControles(controles, 0, -altura_barra_tareas);

                Height -= altura_barra_tareas;
            }

            prepararFormulario();

            if (documento != null)
            {
                List<ServicioRecurrenteItem> items = new List<ServicioRecurrenteItem>();
                // Incremented before each use, so positions are 1-based: a three-line document
                // yields items at positions 1, 2 and 3.
                short posicion = 0;
                foreach (DocumentoItem item in documento.Items)
                {
                    posicion++;
                    ServicioRecurrenteItem item_servicio = new ServicioRecurrenteItem();
                    // A zero article id is not copied, so the new item keeps its own default
                    // value.
                    if (item.Id_articulo != 0) item_servicio.Id_articulo = item.Id_articulo; //Es distinto a Default
                    item_servicio.Cantidad = item.Cantidad;
                    item_servicio.Id_unidad_medida = item.Id_unidad_medida;
                    item_servicio.Texto = item.Descripcion;
                    item_servicio.Posicion = posicion;
                    items.Add(item_servicio);
                }

                // This replaces the service's whole item list rather than appending to it.
                this.servicio.Items = items;
                this.servicio.Ultima_factura = documento;

                // The invoice date, last period end and periodicity are taken only when both
                // service dates are set; if either is MinValue, those three fields keep whatever
                // the service already had.
                if (documento.Servicio_desde != DateTime.MinValue)
                {
                    if (documento.Servicio_hasta != DateTime.MinValue)
                    {
                        this.servicio.Fecha_ultima_factura = documento.Fecha;
                        this.servicio.Ultimo_periodo_hasta = documento.Servicio_hasta;
                        this.servicio.Periodicidad_servicio = ServicioRecurrenteNegocio.ObtenerPeriodicidadDesdeFechas(documento.Servicio_desde, documento.Servicio_hasta);
                    }
                }

                // The entity is copied only when it exists and has a positive id.
                if (documento.Entidad != null)
                {
                    if (documento.Entidad.Id > 0)
                    {
                        this.servicio.Entidad = documento.Entidad;
                    }
                }

                // A service seeded from a document is always marked active.
                this.servicio.Activo = true;
            }

            // Keys are the periodicity enum values cast to short, so they match the short assigned
            // to SelectedValue further down.
            var periodicidades = new Dictionary<short, String>()
            {
                { (short)ServicioRecurrente.Periodicidad.Mensual, StringUtil.snp("P8D1") },
                { (short)ServicioRecurrente.Periodicidad.Bimestral, StringUtil.snp("P8D2") },
                { (short)ServicioRecurrente.Periodicidad.Trimestral, StringUtil.snp("P8D3") },
                { (short)ServicioRecurrente.Periodicidad.Cuatrimestral, StringUtil.snp("P8D4") },
                { (short)ServicioRecurrente.Periodicidad.Semestral, StringUtil.snp("P8D5") },
                { (short)ServicioRecurrente.Periodicidad.Anual, StringUtil.snp("P8D6") },
                { (short)ServicioRecurrente.Periodicidad.Personalizado, StringUtil.snp("P8D7") }
            };

            cmbPeriodicidad.DataSource = periodicidades.ToList();
            cmbPeriodicidad.DisplayMember = StringUtil.snp("P8D8");
            cmbPeriodicidad.ValueMember = StringUtil.snp("P8D9");

            if (!String.IsNullOrEmpty(this.servicio.Nombre)) txtNombre.Text = this.servicio.Nombre;
            if (this.servicio.Periodicidad_servicio != ServicioRecurrente.Periodicidad.NoEstablecido) //Se fija esto incuso si es edición sin importar si tiene o no una factura
                cmbPeriodicidad.SelectedValue = (short)this.servicio.Periodicidad_servicio;
            // Both "never" boxes are cleared first, so each ends up checked only when its date is
            // MinValue.
            chkNuncaUltimaFactura.Checked = false;
            chkNuncaUltimoHasta.Checked = false;
            // MinValue stands for "never invoiced"; in that case the picker keeps its current
            // value and the matching checkbox is checked instead.
            if (this.servicio.Fecha_ultima_factura != DateTime.MinValue) dtpFechaUltimaFactura.Value = this.servicio.Fecha_ultima_factura;
            else chkNuncaUltimaFactura.Checked = true;
            if (this.servicio.Ultimo_periodo_hasta != DateTime.MinValue) dtpFechaUltimoHasta.Value = this.servicio.Ultimo_periodo_hasta;
            else chkNuncaUltimoHasta.Checked = true;

            // The two radio buttons are set explicitly to opposite states rather than relying on
            // grouping.
            rdbServicioActivo.Checked = this.servicio.Activo;
            rdbServicioInactivo.Checked = !this.servicio.Activo;

            // All three cycle options are cleared first, so a Ciclo value outside the three cases
            // below leaves none selected.
            rdbCicloInmediato.Checked = false;
            rdbCicloInmediatoProporcional.Checked = false;
            rdbCicloPrimerDia.Checked = false;
            switch (this.servicio.Ciclo_servicio)
            {
                case ServicioRecurrente.Ciclo.Inmediato: 
                    rdbCicloInmediato.Checked = true;
                    break;
                case ServicioRecurrente.Ciclo.Proporcional:
                    rdbCicloInmediatoProporcional.Checked = true;
                    break;
                case ServicioRecurrente.Ciclo.PrimerDiaHabil:
                    rdbCicloPrimerDia.Checked = true;
                    break;
            }
            
            chkMesVencido.Checked = this.servicio.Mes_vencido;

            // Runs during construction, before the form is displayed; the items themselves are
            // loaded later in the Shown handler.
            doShown();
        }
        #endregion

        
        /// <summary>
        /// Call after construction to make the form view-only: date, state, discount and cycle
        /// groups are hidden, both buttons disappear, the name is read-only and the periodicity
        /// combo is shown in Simple style on a gray background.
        /// </summary>
        public void NoPermitirEditar()
        {
            this.edicionCancelada = true;
            gbxFechaUltimaFactura.Visible = false;
            gbxFechaUltimoHasta.Visible = false;
            gbxEstadoServicio.Visible = false;
            
            // The save button is both disabled and hidden, so it cannot be triggered even if it is
            // made visible again.
            btnGuardar.Enabled = false; btnGuardar.Visible = false;
            btnCancelar.Visible = false;

            txtNombre.ReadOnly = true;
            cmbPeriodicidad.DropDownStyle = ComboBoxStyle.Simple;
            cmbPeriodicidad.BackColor = Color.LightGray;
            gbxDescuento.Visible = false;
            gbxCiclo.Visible = false;
            chkMesVencido.Enabled = false;

            // The details group grows to fill the space freed by the hidden groups; for example,
            // with a form height of 600 and the invoice-date group at top 100, it becomes 430
            // pixels tall.
            gbxDetalles.Height = Height - gbxFechaUltimaFactura.Top - 70;
            // The form is shortened by the hidden save button's height plus a 30-pixel margin.
            Height -= btnGuardar.Height + 30;
        }

		#region Eventos
		/// <summary>
		/// The items are loaded with argument true, then made editable, and only then does focus go
		/// to the name box, after the form is visible.
		/// </summary>
		private void frmAgregarEditarServicioRecurrente2_Shown(object sender, EventArgs e)
		{
            CargarItemsServicio(true);

            editarItems();

            txtNombre.Focus();
        }

        /// <summary>
        /// Called from the constructor, so the hotkey setup and item deselection happen before the
        /// first Shown event.
        /// </summary>
        private void doShown()
        {
            Hotkeys.doBeforeShown();
            deseleccionarItems();
        }
        #endregion

        /// <summary>
        /// Restores the normal background and default text color once the save button loses focus.
        /// </summary>
        private void btnGrabarDocumento_LostFocus(object sender, EventArgs e)
        {
            Utils.PrepararBackColorPrincipalControles(btnGuardar, Configuracion.Colores.BackColorPrincipalControles);
            btnGuardar.SetearForeColorPorDefecto();
        }

        /// <summary>
        /// Gives the save button the hover background while it has focus, so keyboard focus on it
        /// is visible.
        /// </summary>
        private void btnGrabarDocumento_GotFocus(object sender, EventArgs e)
        {
            Utils.PrepararBackColorPrincipalControles(btnGuardar, Configuracion.Colores.HoverBackColorPrincipalBotones);
        }
    }
}
