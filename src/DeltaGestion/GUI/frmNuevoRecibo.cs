/*
 * Builds a new receipt document for a customer. The constructor keeps only the global payment
 * methods that can collect, applies configured colours, hooks the date picker and then calls
 * PrepararFormulario. PrepararFormulario resets the running balances, creates a fresh Documento,
 * binds the payment-method combo and prepares both grids. The payments grid binds to the receipt's
 * Pagos, so the Documento must exist before preparGrillaPagos runs. When shown, the form closes
 * itself after a message if accounts or collectable payment methods fall below configured
 * thresholds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRecibo : FormEx
    {
        /// <summary>
        /// These four balances are reset to zero by PrepararFormulario every time the form is
        /// prepared.
        /// </summary>
        private decimal SaldoAnterior;
        private decimal SaldoNuevo;
        private decimal SaldoImputado;
        private decimal SaldoPorImputar;
        /// <summary>
        /// Created in the constructor and replaced by a typed Documento in PrepararFormulario. The
        /// payments grid binds to the Pagos of whichever instance is current when preparGrillaPagos
        /// runs.
        /// </summary>
        private Documento NuevoRecibo;
        private DataTable tablaPendientes;
        private bool cerrar_confirmado;
        /// <summary>
        /// Set here from one constant and overwritten in PrepararFormulario from another, so after
        /// construction the PrepararFormulario value is the one that holds.
        /// </summary>
        private bool imputacion_automatica;

        /// <summary>
        /// These are static, so one set of values is shared by every instance of this form.
        /// </summary>
        private static string pendientes_id;
        private static string pendientes_fecha;
        private static string pendientes_documento;
        private static string pendientes_letra;
        private static string pendientes_impreso;
        private static string pendientes_monto;
        private static string pendientes_pendiente;
        private static string pendientes_imputacion;

        /// <summary>
        /// Holds only the payment methods whose own flag and whose associated account's flag both
        /// allow collecting. It is the data source of cmbMedioPago.
        /// </summary>
        private List<MedioPago> medios_pagos_asociados;

        private System.ComponentModel.IContainer components;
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
        private TextBoxEx txtCodCliente;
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
        private TextBoxEx txtTotalRecibo;
        private Label label4;
        private TextBoxEx txtSinImputar;
        private GroupBox gbxFecha;
        private TextBoxEx txtImpresoManual;
        private Label lblImpresoManual;
        private Label lblFecha;
        private DateTimePicker dtpFecha;
        private Button btnColumnsWidth;

        public frmNuevoRecibo()
        {
            NuevoRecibo = new Documento();

            imputacion_automatica = IntConstants.Get(237388) != 0;
            medios_pagos_asociados = new List<MedioPago>();

            // The controls referenced below are created by InitializeComponent, so the colour
            // assignments and the event hookup must come after this call.
            InitializeComponent();
            // Custom colours are applied only when the configuration says default colours are not
            // used; otherwise the designer colours stay.
            if (Configuracion.UsaColoresDefecto == false)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxCliente.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxFecha.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxMediosPago.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxSaldos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAgregar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnEliminar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtImpresoManual.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotalPago.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtSaldoAnterior.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtNuevoSaldo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtSinImputar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtImputado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotalRecibo.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnGrabarDocumento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvPagos.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvPendientesImputar.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
            }

            // The list is rebuilt from DatosGenerales, so it holds only methods that pass the
            // filter, even if one was constructed earlier.
            medios_pagos_asociados = new List<MedioPago>();
            foreach (MedioPago medio_pago in DatosGenerales.medios_pagos_asociados)
            {
                if (medio_pago.Cuenta_asociada_puede_cobrar && medio_pago.Puede_cobrar)
                {
                    medios_pagos_asociados.Add(medio_pago);
                }
            }

            // The handler is attached before PrepararFormulario, so any value change made while
            // preparing also reaches it. It does nothing while checkSelectedPart is false, its
            // default.
            dtpFecha.ValueChanged += new EventHandler(DtpInput_ValueChanged);

            PrepararFormulario();
        }
        #region DataPicker
        public DatePart DTPart { get; set; }
        private DateTime DTPrevious { get; set; }
        private bool checkSelectedPart { get; set; }

        /// <summary>
        /// Measures how far the date moved since the last recorded value and classifies the step
        /// into a DatePart. An exact match to one day count gives one part, a count at or above a
        /// second threshold gives another, and anything else gives a third. Convert.ToInt32 rounds
        /// the double to the nearest integer, with ties going to the even number. A move of exactly
        /// two days gives 2.0 and so 2, while a 12-hour move gives 0.5 and so 0.
        /// </summary>
        private void DtpInput_ValueChanged(object sender, EventArgs e)
        {
            if (checkSelectedPart)
            {
                DateTimePicker dtpSender = sender as DateTimePicker;
                TimeSpan diferencia = dtpSender.Value - DTPrevious;
                int dias = Convert.ToInt32(diferencia.TotalDays);
                if (dias == IntConstants.Get(234672))
                    DTPart = (DatePart)IntConstants.Get(234676);
                else if (dias >= IntConstants.Get(234680))
                    DTPart = (DatePart)IntConstants.Get(234684);
                else
                    DTPart = (DatePart)IntConstants.Get(234688);

                // Storing the new value makes the next change measured from this one rather than
                // from an older date.
                DTPrevious = dtpSender.Value;
            }
        }
        #endregion
        /// <summary>
        /// The two checks are exclusive, so at most one message appears before the form closes.
        /// Accounts are checked before payment methods.
        /// </summary>
        private void frmNuevoRecibo_Shown(object sender, EventArgs e)
        {
            // Processes pending window messages so the form finishes drawing before a modal
            // message box blocks the UI thread.
            Application.DoEvents();

            if (DatosGenerales.cuentas.Count < IntConstants.Get(234692))
            {
                DialogResult dgrAyuda = MessageBox.Show(ResourceStrings.GetString(350113), ResourceStrings.GetString(152323), (MessageBoxButtons)IntConstants.Get(234696), (MessageBoxIcon)IntConstants.Get(234700));
                this.Close();
            }
            else if (medios_pagos_asociados.Count < IntConstants.Get(234704))
            {
                DialogResult dgrAyuda = MessageBox.Show(ResourceStrings.GetString(350202), ResourceStrings.GetString(152323), (MessageBoxButtons)IntConstants.Get(234708), (MessageBoxIcon)IntConstants.Get(234712));
                this.Close();
            }
        }

        /// <summary>
        /// Order matters here. The new Documento must be in place before preparGrillaPagos binds to
        /// its Pagos. DisplayMember and ValueMember are set after DataSource, and both property
        /// names come from resources.
        /// </summary>
        private void PrepararFormulario()
        {
            NuevoRecibo = new Documento(
                (Documento.TipoDocum)IntConstants.Get(234716),
                IntConstants.Get(234720) != 0);
            CleanForm(this, IntConstants.Get(234724) != 0);
            SaldoAnterior = decimal.Zero;
            SaldoNuevo = decimal.Zero;
            SaldoImputado = decimal.Zero;
            SaldoPorImputar = decimal.Zero;
            NuevoRecibo.Total = decimal.Zero;
            imputacion_automatica = IntConstants.Get(234728) != 0;
            cmbMedioPago.DataSource = medios_pagos_asociados;
            cmbMedioPago.DisplayMember = ResourceStrings.GetString(291486);
            cmbMedioPago.ValueMember = ResourceStrings.GetString(62947);
            preparGrillaPagos();
            prepararGrillaPendientes();
            actualizarTextoSaldos();

            txtCodCliente.Focus();
        }

        /// <summary>
        /// Configures the payments grid. Binding to ObjectHolder.Value and clearing the columns
        /// discards the columns of any earlier binding, so repeated preparation starts from an
        /// empty grid. The display settings are then applied and the grid is rebound to
        /// NuevoRecibo.Pagos.
        /// </summary>
        private void preparGrillaPagos()
        {
            dgvPagos.DataSource = ObjectHolder.Value;
            dgvPagos.Columns.Clear();
            dgvPagos.RowHeadersVisible = IntConstants.Get(234732) != 0;
            dgvPagos.Font = txtMontoPagado.Font;
            dgvPagos.AutoSizeColumnsMode = (DataGridViewAutoSizeColumnsMode)IntConstants.Get(234736);
            dgvPagos.AllowUserToResizeColumns = IntConstants.Get(234740) != 0;
            // The foreach below runs after this rebinding, so it visits the columns that exist
            // once Pagos is the data source.
            dgvPagos.DataSource = NuevoRecibo.Pagos;
            // Columns matched by name get a header text, an alignment and a width; only the first
            // also gets a tooltip and only the third the company numeric format. Any column not
            // matched falls to the last branch, which sets its read-only flag.
            foreach (DataGridViewColumn columna in dgvPagos.Columns)
            {
                string nombreColumna = columna.Name;
                if (nombreColumna == ResourceStrings.GetString(271793))
                {
                    columna.HeaderText = ResourceStrings.GetString(271812);
                    columna.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(234744);
                    columna.Width = IntConstants.Get(234748);
                    columna.ToolTipText = ResourceStrings.GetString(271839);
                }
                else if (nombreColumna == ResourceStrings.GetString(270238))
                {
                    columna.HeaderText = ResourceStrings.GetString(270238);
                    columna.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(234752);
                    columna.Width = IntConstants.Get(234756);
                }
                else if (nombreColumna == ResourceStrings.GetString(227485))
                {
                    columna.HeaderText = ResourceStrings.GetString(227485);
                    columna.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(234760);
                    columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    columna.Width = IntConstants.Get(234764);
                }
                else
                {
                    columna.ReadOnly = IntConstants.Get(234768) != 0;
                }
            }
            // Runs last, after the rebinding and column setup, so it acts on the rows just bound
            // from Pagos.
            deseleccionarRowsPagos();
        }
    }
}
