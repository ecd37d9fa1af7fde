/*
 * Builds a Windows Forms screen for entering a new payment order, a Documento of type OrdenPago.
 * The constructor keeps only the payment methods whose account can pay, applies the configured
 * colors and calls PrepararFormulario, which resets the order, the four balances and both grids.
 * The payments grid is bound directly to the order's Pagos collection, so its rows are the order's
 * payments. When shown, the form closes itself if there are no accounts or no usable payment
 * methods; otherwise it loads the agent provinces that the IIBB withholding helpers read. Changes
 * to the date picker are tracked to infer which date part the user is editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaOrdenDePago : FormEx
    {
        /// <summary>
        /// The four balances are set to zero on every PrepararFormulario call, just before
        /// actualizarTextoSaldos displays them.
        /// </summary>
        private decimal SaldoAnterior;
        private decimal SaldoNuevo;
        private decimal SaldoImputado;
        private decimal SaldoPorImputar;
        /// <summary>
        /// Order being built; PrepararFormulario replaces it with a new OrdenPago document, and
        /// dgvPagos must then be rebound because it uses this object's Pagos as its data source.
        /// </summary>
        private Documento NuevaOrdenPago;
        private DataTable tablaPendientes;
        private bool cerrar_confirmado;
        /// <summary>
        /// Set to true both in the constructor and on every reset by PrepararFormulario.
        /// </summary>
        private bool imputacion_automatica;
        private bool esta_en_padron_iibb;
        private decimal alicuota_retencion_iibb_bsas;
        private bool _omitir_revision_alicuota_iibb = false;
        /// <summary>
        /// One static name constant per column of the pending-documents data, shared by every
        /// instance of the form.
        /// </summary>
        private static string pendientes_id = "pendientes_id";
        private static string pendientes_fecha = "pendientes_fecha";
        private static string pendientes_documento = "pendientes_documento";
        private static string pendientes_letra = "pendientes_letra";
        private static string pendientes_impreso = "pendientes_impreso";
        private static string pendientes_monto = "pendientes_monto";
        private static string pendientes_pendiente = "pendientes_pendiente";
        private static string pendientes_imputacion = "pendientes_imputacion";
        private static string pendientes_subtotal_neto = "pendientes_subtotal_neto";
        /// <summary>
        /// Holds only payment methods with both Cuenta_asociada_puede_pagar and Puede_pagar true;
        /// it is the combo's data source and is checked when the form is shown.
        /// </summary>
        private List<MedioPago> medios_pagos_asociados;
        private List<DocumentoPago> cheques_agregados;
        private List<DocumentoPagoModificadoPorRetencion> pagos_modificados_por_retenciones;
        /// <summary>
        /// Provinces with Es_agente set; it stays empty until ObtenerProvinciasAgentes finds a
        /// non-empty loaded province list.
        /// </summary>
        private List<Provincia> provincias_agentes;

        private IContainer components;
        private Button btnAgregar;
        private Label label16;
        private ComboBoxEx cmbMedioPago;
        private TextBoxEx txtMontoPagado;
        private Label label8;
        private TextBoxEx txtTotalPago;
        private Label label12;
        private TextBoxEx txtComentario;
        private Label label2;
        private GroupBox gbxCliente;
        private TextBoxEx txtCodEntidad;
        private TextBoxEx txtCUIT;
        private TextBoxEx txtRSocial;
        private Label label10;
        private Label label11;
        private GroupBox gbxMediosPago;
        private DataGridView dgvPagos;
        private Button btnEliminar;
        private GroupBox gbxSaldos;
        private Button btnGrabarDocumento;
        private Button btnCancelar;
        private Label label13;
        private Label label14;
        private TextBoxEx txtImputado;
        private Label label1;
        private TextBoxEx txtSaldoAnterior;
        private Label label15;
        private DataGridView dgvPendientesImputar;
        private Label label3;
        private TextBoxEx txtNuevoSaldo;
        private TextBoxEx txtTotalOrdenPago;
        private Label label4;
        private TextBoxEx txtSinImputar;
        private GroupBox gbxFecha;
        private Label lblFecha;
        private DateTimePicker dtpFecha;
        private Button btnColumnsWidth;
        private Label lblRetenciones;

        /// <summary>
        /// Date part last inferred by DtpInput_ValueChanged; it changes only while
        /// checkSelectedPart is true.
        /// </summary>
        public DatePart DTPart { get; set; }
        /// <summary>
        /// Baseline for measuring the next picker change; it is updated only inside
        /// DtpInput_ValueChanged.
        /// </summary>
        private DateTime DTPrevious { get; set; }
        private bool checkSelectedPart { get; set; }

        public frmNuevaOrdenDePago()
        {
            NuevaOrdenPago = new Documento();
            imputacion_automatica = true;

            medios_pagos_asociados = new List<MedioPago>();
            cheques_agregados = new List<DocumentoPago>();
            pagos_modificados_por_retenciones = new List<DocumentoPagoModificadoPorRetencion>();
            provincias_agentes = new List<Provincia>();
            InitializeComponent();

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxCliente.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxFecha.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxMediosPago.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxSaldos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAgregar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEliminar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotalPago.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtSaldoAnterior.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtNuevoSaldo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtSinImputar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtImputado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotalOrdenPago.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnGrabarDocumento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvPagos.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvPendientesImputar.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
            }
            medios_pagos_asociados = new List<MedioPago>();
            cheques_agregados = new List<DocumentoPago>();
            pagos_modificados_por_retenciones = new List<DocumentoPagoModificadoPorRetencion>();
            // A method is kept only when both flags are true; for example, one with Puede_pagar
            // true but Cuenta_asociada_puede_pagar false is left out of the combo.
            foreach (MedioPago medio_pago in DatosGenerales.medios_pagos_asociados)
            {
                if (medio_pago.Cuenta_asociada_puede_pagar)
                {
                    if (medio_pago.Puede_pagar)
                    {
                        medios_pagos_asociados.Add(medio_pago);
                    }
                }
            }

            // PrepararFormulario binds the combo to medios_pagos_asociados, so the filter above
            // must run first; the two handlers are attached only afterwards.
            PrepararFormulario();
            dtpFecha.ValueChanged += new EventHandler(DtpInput_ValueChanged);
            cmbMedioPago.SelectedValueChanged += new EventHandler(CmbMedioPago_SelectedValueChanged);
        }

        private void ObtenerProvinciasAgentes(bool verificar_padron = false)
        {
            if (DatosGenerales.provincias != null)
            {
                if (DatosGenerales.provincias.Count > 0)
                {
                    // The list is replaced only when provinces are loaded and non-empty; otherwise
                    // the previous agent list is kept.
                    provincias_agentes = DatosGenerales.provincias.Where(p => p.Es_agente).ToList();
                }
            }
            if (verificar_padron && provincias_agentes != null)
            {
                if (provincias_agentes.Count > 0)
                {
                    // The registry check runs on a separate thread, so this method returns without
                    // waiting for it, and only when at least one agent province exists.
                    System.Threading.Thread t = new System.Threading.Thread(VerificarPadronesProvincias);
                    t.Start();
                }
            }
        }

        /// <summary>
        /// Returns Monto_minimo_r of the agent province named exactly "BUENOS AIRES", or 0 when
        /// none matches; the loop does not stop, so if several match, the last one wins.
        /// </summary>
        private decimal montoMinimoRetencionIIBB()
        {
            decimal min_ret = 0;
            if (provincias_agentes != null)
            {
                if (provincias_agentes.Count > 0)
                {
                    foreach (Provincia prov in provincias_agentes)
                    {
                        if (prov.Nombre == "BUENOS AIRES")
                        {
                            min_ret = prov.Monto_minimo_r;
                        }
                    }
                }
            }
            return min_ret;
        }

        /// <summary>
        /// Returns the first agent province, or a newly constructed Provincia when the list is null
        /// or empty, so callers never receive null.
        /// </summary>
        private Provincia provinciaAgente()
        {
            Provincia retVal = new Provincia();
            if (provincias_agentes != null)
            {
                if (provincias_agentes.Count > 0)
                {
                    foreach (Provincia prov in provincias_agentes)
                    {
                        retVal = prov;
                        break;
                    }
                }
            }
            return retVal;
        }

        #region Eventos Fecha
        private void DtpInput_ValueChanged(object sender, EventArgs e)
        {
            if (checkSelectedPart)
            {
                DateTimePicker dtp = (DateTimePicker)sender;
                DateTime curent = dtp.Value;
                // Math.Abs makes backward and forward moves count the same, and Days counts whole
                // days only.
                TimeSpan t = curent.Subtract(DTPrevious);
                int days = Math.Abs(t.Days);
                // Exactly 1 day sets Month, 6 or more sets Year, and 0 or 2 to 5 set Day; for
                // example, moving from 10 to 13 March is 3 days and gives Day.
                if (days == 1)
                {
                    DTPart = DatePart.Month;
                }
                else if (days >= 6)
                {
                    DTPart = DatePart.Year;
                }
                else
                {
                    DTPart = DatePart.Day;
                }
                // The next change is measured from this value, so each comparison uses only the
                // step just taken.
                DTPrevious = dtp.Value;
            }
        }
        #endregion

        private void CmbMedioPago_SelectedValueChanged(object sender, EventArgs e)
        {
            // The is test is false for null, so clearing the selection leaves both fields as they
            // are.
            if (cmbMedioPago.SelectedItem is MedioPago)
            {
                MedioPago.TipoMedioPago tipo = ((MedioPago)cmbMedioPago.SelectedItem).Tipo;

                // Both branches enable the fields; only types 1, 2 and 4 also empty them, while
                // other types keep any text already typed.
                if ((int)tipo == 1 || (int)tipo == 2 || (int)tipo == 4)
                {
                    // Habilito los campos si es un medio de pago manual
                    txtMontoPagado.Enabled = true;
                    txtComentario.Enabled = true;
                    txtMontoPagado.Text = string.Empty;
                    txtComentario.Text = string.Empty;
                }
                else
                {
                    txtMontoPagado.Enabled = true;
                    txtComentario.Enabled = true;
                }
            }
        }

        private void frmNuevaOrdenDePago_Shown(object sender, System.EventArgs e)
        {
            // Each Close is followed by return, so a form that is closing does not go on to load
            // agent provinces.
            if (DatosGenerales.cuentas.Count < 1)
            {
                DialogResult result = MessageBox.Show("No hay ninguna Cuenta/Caja creada" + Properties.Resources.interrogacionSignal + " Antes de realizar un pago, primero debe especificar una Cuenta/Caja.", Properties.Resources.Informacion, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }
            if (medios_pagos_asociados.Count < 1)
            {
                DialogResult result = MessageBox.Show(Properties.Resources.neEZLcXXBjyXqneuy + Properties.Resources.interrogacionSignal + " Antes de realizar un pago, primero debe especificar un método de pago asignado a una caja.", Properties.Resources.Informacion, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }

            // Passing false loads the agent provinces without starting the registry check thread.
            ObtenerProvinciasAgentes(false);
        }

        private void PrepararFormulario()
        {
            // The new order starts with Carga_manual false and Total 0, and the previous order's
            // payments drop out of view once the grid is rebound.
            NuevaOrdenPago = new Documento(Documento.TipoDocum.OrdenPago, true);
            NuevaOrdenPago.Carga_manual = false;
            CleanForm(this, false);
            SaldoAnterior = new decimal();
            SaldoNuevo = new decimal();
            SaldoImputado = new decimal();
            // All four balances start at zero for the new order.
            SaldoPorImputar = new decimal();

            NuevaOrdenPago.Total = 0;
            // Records of cash reduced by withholdings belong to the previous order only.
            pagos_modificados_por_retenciones.Clear();

            imputacion_automatica = true;

            // The combo is rebound to the filtered methods each time the form is reset, showing
            // NombreConCuenta_r and returning Id as its value.
            cmbMedioPago.SetData(medios_pagos_asociados);
            cmbMedioPago.ValueMember = "Id";
            cmbMedioPago.DisplayMember = "NombreConCuenta_r";

            // The grids are rebuilt only after NuevaOrdenPago has been replaced, because dgvPagos
            // binds to the new order's Pagos.
            preparGrillaPagos();
            prepararGrillaPendientes();
            actualizarTextoSaldos();

            // Focus goes to the entity code box so the user can start by choosing who is paid.
            txtCodEntidad.Focus();
        }

        private void preparGrillaPagos()
        {
            // Clearing the source and the columns first removes the previous order's binding, so
            // the columns generated next match the new Pagos list.
            dgvPagos.DataSource = null;
            dgvPagos.Columns.Clear();
            dgvPagos.ReadOnly = true;
            dgvPagos.Font = txtMontoPagado.Font;
            dgvPagos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvPagos.MultiSelect = false;
            dgvPagos.DataSource = NuevaOrdenPago.Pagos;
            // Only F_banco, F_numero and Monto stay visible, and every other generated column is
            // hidden; F_banco is moved to display position 1, and Monto uses the company's numeric
            // format.
            foreach (DataGridViewColumn columna in dgvPagos.Columns)
            {
                string name = columna.Name;
                if (name == "F_banco")
                {
                    columna.HeaderText = "Banco";
                    columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    columna.Width = 200;
                    columna.DisplayIndex = 1;
                }
                else if (name == "F_numero")
                {
                    columna.HeaderText = "F_numero";
                    columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    columna.Width = 100;
                }
                else if (name == "Monto")
                {
                    columna.HeaderText = "Monto";
                    columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    columna.Width = 100;
                }
                else
                {
                    columna.Visible = false;
                }
            }

            // Hago este llamado que me deselecciona cualquier row que se haya seleccionado
            deseleccionarRowsPagos();
        }
    }
}
