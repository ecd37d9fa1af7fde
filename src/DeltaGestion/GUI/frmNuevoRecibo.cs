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
        private decimal SaldoAnterior;
        private decimal SaldoNuevo;
        private decimal SaldoImputado;
        private decimal SaldoPorImputar;
        private Documento NuevoRecibo;
        private DataTable tablaPendientes;
        private bool cerrar_confirmado;
        private bool imputacion_automatica;

        private static string pendientes_id;
        private static string pendientes_fecha;
        private static string pendientes_documento;
        private static string pendientes_letra;
        private static string pendientes_impreso;
        private static string pendientes_monto;
        private static string pendientes_pendiente;
        private static string pendientes_imputacion;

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

        /// <summary>
        /// Receipt entry form. The constructor builds the filtered list of payment methods, applies
        /// custom colours when the defaults are not in use, and then resets the form.
        /// </summary>
        public frmNuevoRecibo()
        {
            NuevoRecibo = new Documento();

            imputacion_automatica = IntConstants.Get(237388) != 0;
            medios_pagos_asociados = new List<MedioPago>();

            // InitializeComponent must run before the colour calls below, because they use the
            // controls it creates.
            InitializeComponent();
            if (Configuracion.UsaColoresDefecto == false)
            {
                ProtectedMap.ApplyBackColor(this, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(gbxCliente, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(gbxFecha, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(gbxMediosPago, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(gbxSaldos, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(btnAgregar, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(btnEliminar, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(btnCancelar, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(txtImpresoManual, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(txtTotalPago, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(txtSaldoAnterior, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(txtNuevoSaldo, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(txtSinImputar, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(txtImputado, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(txtTotalRecibo, Configuracion.Colores.BackColorPrincipalControles);
                ProtectedMap.ApplyBackColor(btnGrabarDocumento, Configuracion.Colores.BackColorPrincipalControles);
                ValueHolder115.ApplyGridBackColor(dgvPagos, Configuracion.Colores.BackColorPrincipalGrillaFacturador);
                ValueHolder115.ApplyGridBackColor(dgvPendientesImputar, Configuracion.Colores.BackColorPrincipalGrillaFacturador);
            }

            // The list is rebuilt here and holds only payment methods where both the method and
            // its associated account may collect. If none qualify, the Shown handler warns and
            // closes the form.
            medios_pagos_asociados = new List<MedioPago>();
            foreach (MedioPago medio_pago in DatosGenerales.medios_pagos_asociados)
            {
                if (medio_pago.Cuenta_asociada_puede_cobrar && medio_pago.Puede_cobrar)
                {
                    SharedHolder5.Add(medios_pagos_asociados, medio_pago);
                }
            }

            // The handler is attached before PrepararFormulario runs, so any date change made
            // while the form is being prepared reaches it. It does nothing while checkSelectedPart
            // is false.
            StaticHolder62.AddValueChanged(dtpFecha, new EventHandler(DtpInput_ValueChanged));

            PrepararFormulario();
        }
        #region DataPicker
        public DatePart DTPart { get; set; }
        private DateTime DTPrevious { get; set; }
        private bool checkSelectedPart { get; set; }

        /// <summary>
        /// This only works out which date part changed when checkSelectedPart is set. The change is
        /// measured from DTPrevious, and DTPrevious is updated after every such change so the next
        /// change is measured from the new value.
        /// </summary>
        private void DtpInput_ValueChanged(object sender, EventArgs e)
        {
            if (checkSelectedPart)
            {
                DateTimePicker dtpSender = SenderPickerCaster.TryCast(sender);
                TimeSpan tsResult = ComponentHolder69.Subtract(StaticHolder140.GetValue(dtpSender), DTPrevious);
                // The size of the jump between the new and previous value picks DTPart: one exact
                // value, a range at or above a threshold, or the rest.
                int intResult = InstanceOrder.ToInt(ValueHolder005.GetTotal(ref tsResult));
                if (intResult == IntConstants.Get(234672))
                    DTPart = (DatePart)IntConstants.Get(234676);
                else if (intResult >= IntConstants.Get(234680))
                    DTPart = (DatePart)IntConstants.Get(234684);
                else
                    DTPart = (DatePart)IntConstants.Get(234688);

                DTPrevious = StaticHolder140.GetValue(dtpSender);
            }
        }
        #endregion
        /// <summary>
        /// The checks run on Shown rather than in the constructor, so the form exists and can be
        /// closed once the user has seen the message. Accounts are checked first, so when both are
        /// missing only the accounts message appears.
        /// </summary>
        private void frmNuevoRecibo_Shown(object sender, EventArgs e)
        {
            InstanceHolder0944.Execute();

            if (AccountCounter.Count(DatosGenerales.cuentas) < IntConstants.Get(234692))
            {
                DialogResult dgrAyuda = SharedHolder1022.ShowMessage(ResourceStrings.GetString(350113), ResourceStrings.GetString(152323), (MessageBoxButtons)IntConstants.Get(234696), (MessageBoxIcon)IntConstants.Get(234700));
                InstanceHolder822.CloseForm(this);
            }
            else if (InstanceHolder0363.Count(medios_pagos_asociados) < IntConstants.Get(234704))
            {
                DialogResult dgrAyuda = SharedHolder1022.ShowMessage(ResourceStrings.GetString(350202), ResourceStrings.GetString(152323), (MessageBoxButtons)IntConstants.Get(234708), (MessageBoxIcon)IntConstants.Get(234712));
                InstanceHolder822.CloseForm(this);
            }
        }

        private void PrepararFormulario()
        {
            // Builds a fresh receipt document every time the form is prepared, so payments and
            // totals from an earlier entry never carry over.
            NuevoRecibo = new Documento(
                (Documento.TipoDocum)IntConstants.Get(234716),
                IntConstants.Get(234720) != 0);
            // Clears the controls before the balances are reset and the grids rebound, so no value
            // from a previous receipt stays visible.
            CleanForm(this, IntConstants.Get(234724) != 0);
            // Resets all four balances before actualizarTextoSaldos displays them, so a new
            // receipt starts from zero.
            DecimalResetter.ResetDecimal(ref SaldoAnterior);
            DecimalResetter.ResetDecimal(ref SaldoNuevo);
            DecimalResetter.ResetDecimal(ref SaldoImputado);
            DecimalResetter.ResetDecimal(ref SaldoPorImputar);
            NuevoRecibo.Total = decimal.Zero;
            // The automatic-application flag is set again here even though the constructor already
            // set it, so every call that prepares the form starts from the same flag.
            imputacion_automatica = IntConstants.Get(234728) != 0;
            // The combo only ever offers the filtered methods in medios_pagos_asociados, never the
            // full list from DatosGenerales.
            StaticHolder1322.SetDataSource(cmbMedioPago, medios_pagos_asociados);
            ComponentHolder11.SetDisplayMember(cmbMedioPago, ResourceStrings.GetString(291486));
            InstanceHolder0433.SetValueMember(cmbMedioPago, ResourceStrings.GetString(62947));
            // The payments grid is prepared before the pending grid and the balance texts. The
            // balance texts are refreshed last so they show the zeroed balances.
            preparGrillaPagos();
            prepararGrillaPendientes();
            actualizarTextoSaldos();

            StaticHolder087.Focus(txtCodCliente);
        }

        private void preparGrillaPagos()
        {
            // The grid is bound once before the column setup and then again to the receipt's
            // payments further down.
            ValueHolder124.BindDataSource(dgvPagos, ObjectHolder.Value);
            InstanceHolder1122.Attach(InstanceHolder20.GetColumns(dgvPagos));
            StaticHolder047.SetVisible(dgvPagos, IntConstants.Get(234732) != 0);
            ProtectedBag.SetFont(dgvPagos, SharedHolder124.GetFont(txtMontoPagado));
            SharedHolder1362.SetAutoSizeColumnsMode(dgvPagos, (DataGridViewAutoSizeColumnsMode)IntConstants.Get(234736));
            InstanceHolder1087.SetResizable(dgvPagos, IntConstants.Get(234740) != 0);
            // Binding to NuevoRecibo.Pagos must come after the column setup above. The columns it
            // creates are the ones the following loop styles by name.
            ValueHolder124.BindDataSource(dgvPagos, NuevoRecibo.Pagos);
            // Columns matched by name get a tooltip, an alignment and a cell value; only the third
            // also gets the company numeric format. Any column not matched falls to the last
            // branch, which sets its read-only flag.
            foreach (object c in InstanceHolder20.GetColumns(dgvPagos))
            {
                DataGridViewColumn dgc = ColumnCaster.ToColumn(c);
                string strName = InstanceHolder0734.GetColumnName(dgc);
                if (InstanceHolder101.AreEqual(strName, ResourceStrings.GetString(271793)))
                {
                    InstanceHolder0092.SetToolTipText(dgc, ResourceStrings.GetString(271812));
                    StaticHolder02.SetAlignment(StaticHolder0532.GetCellValue(dgc), (DataGridViewContentAlignment)IntConstants.Get(234744));
                    InstanceHolder752.SetCellValue(dgc, IntConstants.Get(234748));
                    InstanceHolder98.SetHeaderText(dgc, ResourceStrings.GetString(271839));
                }
                else if (InstanceHolder101.AreEqual(strName, ResourceStrings.GetString(270238)))
                {
                    InstanceHolder0092.SetToolTipText(dgc, ResourceStrings.GetString(270238));
                    StaticHolder02.SetAlignment(StaticHolder0532.GetCellValue(dgc), (DataGridViewContentAlignment)IntConstants.Get(234752));
                    InstanceHolder752.SetCellValue(dgc, IntConstants.Get(234756));
                }
                else if (InstanceHolder101.AreEqual(strName, ResourceStrings.GetString(227485)))
                {
                    InstanceHolder0092.SetToolTipText(dgc, ResourceStrings.GetString(227485));
                    StaticHolder02.SetAlignment(StaticHolder0532.GetCellValue(dgc), (DataGridViewContentAlignment)IntConstants.Get(234760));
                    ComponentHolder129.SetCellFormat(StaticHolder0532.GetCellValue(dgc), Configuracion.FormatoNumericoEmpresa);
                    InstanceHolder752.SetCellValue(dgc, IntConstants.Get(234764));
                }
                else
                {
                    InstanceHolder0723.SetCellReadOnly(dgc, IntConstants.Get(234768) != 0);
                }
            }
            // Ends with no payment row selected.
            deseleccionarRowsPagos();
        }
    }
}
