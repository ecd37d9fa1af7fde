/*
 * Shows the receipts issued in a date range as a Windows Forms window, with one grid of receipts
 * and one of totals per payment method, each with its own print button. The user picks the range
 * and, if allowed, a user; ListarRecibos runs the Reportes.ReporteRecibos query, binds both grids,
 * fills the two total boxes and remembers whether a point of sale suggests a ticket-printer
 * format. Printing asks for a printer on the UI thread and then builds and prints the report on a
 * separate STA thread. The print button stays disabled until the viewer's reporteImpreso event
 * restores it. Pressing Delete on a receipt row voids that receipt, and double-clicking a row
 * shows the document on screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using DeltaGestion.Properties;
using Support;

namespace DeltaGestion.GUI
{
    public class frmListarRecibos : FormEx
    {
        /// <summary>
        /// Single shared window handed out by GetInstance; the FormClosing handler sets it back to
        /// null.
        /// </summary>
        private static frmListarRecibos _instance;
        /// <summary>
        /// Set by ListarRecibos when a point of sale in the current report accepts a ticket
        /// printer; the print methods then prefill the printer dialog from the next two fields.
        /// </summary>
        private Boolean _proponeComandera = false;
        private PuntoVenta.TamanosImpresionElectronica tamano_comandera;
        private String impresora_propuesta = String.Empty;
        /// <summary>
        /// Button text and right padding saved before a print starts and put back by the
        /// reporteImpreso callbacks once the report has printed.
        /// </summary>
        private String txtImprimirRecibos;
        private Int32 paddingImprimirRecibos;
        private String txtImprimirMediosPago;
        private Int32 paddingImprimirMediosPago;

        private IContainer components;
        private GroupBox gbxHasta;
        private DateTimePicker dtpHasta;
        private Button btnListarRecibos;
        private GroupBox gbxDesde;
        private DateTimePicker dtpDesde;
        private GroupBox gbxRecibosGenerados;
        private DataGridView dgvRecibos;
        private Button btnColumnsWidth;
        private GroupBox gbxTotalesMediosPago;
        private DataGridView dgvTotalesMediosPago;
        private Label lblTotalRecibos;
        private TextBoxEx txtTotalRecibos;
        private Label lblTotalMediosPago;
        private TextBoxEx txtTotalMediosPago;
        private Button btnImprimirRecibos;
        private Button btnImprimirMediosPago;
        private Button btnAtras;
        private Button btnAdelante;
        private GroupBox gbxUsuario;
        private ComboBoxEx cmbUsuario;

        public frmListarRecibos()
        {
            InitializeComponent();
            // This is a process-wide static setting, so it affects cross-thread checks for every
            // control, not only this form.
            Control.CheckForIllegalCrossThreadCalls = IntConstants.Get(198888) != 0;
            dgvRecibos.AllowUserToResizeColumns = Configuracion.PermitirModificarColumnasGrillas;
            dgvRecibos.RowHeadersWidthSizeMode = (DataGridViewRowHeadersWidthSizeMode)Configuracion.RowHeadersWidthSizeModeGrillas;
            dgvTotalesMediosPago.AllowUserToResizeColumns = Configuracion.PermitirModificarColumnasGrillas;
            dgvTotalesMediosPago.RowHeadersWidthSizeMode = (DataGridViewRowHeadersWidthSizeMode)Configuracion.RowHeadersWidthSizeModeGrillas;
            try { typeof(DataGridView).InvokeMember("ColumnHeadersDefaultCellStyle", BindingFlags.NonPublic | BindingFlags.Static, null, dgvRecibos, new Object[] { true }); }
            catch {}
            try { typeof(DataGridView).InvokeMember("ColumnHeadersDefaultCellStyle", BindingFlags.NonPublic | BindingFlags.Static, null, dgvTotalesMediosPago, new Object[] { true }); }
            catch { }
            // With custom colours, only the controls listed here get the configured back colour;
            // the second grid keeps its designer colours.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnListarRecibos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAtras.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAdelante.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotalRecibos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotalMediosPago.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnImprimirRecibos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnImprimirMediosPago.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvRecibos.DefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvRecibos.EnableHeadersVisualStyles = false;
            }

            // A positive result is the number of pixels the form is taller than allowed. That
            // height is taken from the two grids and their group boxes, and the form shrinks by
            // the full amount.
            var mdi_child_mdi_parent_excess = Utils.AjustarMDIChildMDIParent(Configuracion.MainHeight, this.Height, IntConstants.Get(198944));
            if (mdi_child_mdi_parent_excess > 0)
            {
                // The value is an integer, so the division truncates before rounding. An excess of
                // 15 gives a top share of 7 and a bottom share of 15 - 7 = 8, which together equal
                // the 15 removed from the form height.
                var padding_bottom = (Int32)Math.Round((Decimal)(mdi_child_mdi_parent_excess / 2), 0);
                var padding_top = padding_bottom;
                var padding_bottom_grilla = mdi_child_mdi_parent_excess - padding_bottom;
                dgvRecibos.Height = dgvRecibos.Height - padding_top;
                var controles1 = new List<Control>();
                controles1.Add(btnImprimirRecibos);
                controles1.Add(lblTotalRecibos);
                controles1.Add(txtTotalRecibos);
                // The controls under the receipts grid are offset vertically by 5 minus the top
                // share, so they follow the shortened grid.
                Utils.MoverControles(controles1, 0, 5 - padding_top);
                gbxRecibosGenerados.Height = gbxRecibosGenerados.Height - padding_top;
                dgvTotalesMediosPago.Height = dgvTotalesMediosPago.Height - padding_bottom_grilla;
                var controles2 = new List<Control>();
                controles2.Add(btnImprimirMediosPago);
                controles2.Add(lblTotalMediosPago);
                controles2.Add(txtTotalMediosPago);
                Utils.MoverControles(controles2, 0, 5 - padding_bottom_grilla);
                gbxTotalesMediosPago.Height = gbxTotalesMediosPago.Height - padding_bottom_grilla;
                this.Height = this.Height - mdi_child_mdi_parent_excess;
            }

            // Non-supervisors only see themselves in the list, so they can only filter by their
            // own user id.
            var usuarios = new List<UsuarioSistema>();
            usuarios.Add(Configuracion.UsuarioActivo);
            var supervisor = Configuracion.UsuarioActivo.Es_supervisor;
            var nivel_acceso = Configuracion.UsuarioActivo.Nivel;
            // Level 0 and the Administrador level count as supervisors even when Es_supervisor is
            // false.
            if (nivel_acceso == 0 || nivel_acceso == (Int16)UsuarioSistema.NivelUsuario.Administrador)
                supervisor = true;
            if (supervisor)
            {
                // Supervisors get two synthetic entries first, the administrator id and the "all
                // users" id, followed by the loaded users.
                usuarios = new List<UsuarioSistema>();
                usuarios.Add(new UsuarioSistema { Nombre = ResourceStrings.GetString(107721), Id = (Int16)UsuarioNegocio.Usuarios.Administrador });
                usuarios.Add(new UsuarioSistema { Nombre = UsuarioSistema.No_registrado, Id = (Int16)UsuarioNegocio.Usuarios.Todos });
                usuarios.AddRange(UsuarioNegocio.CargarUsuarios(UsuarioNegocio.Cargar.No_cargar_ninguno, IntConstants.Get(198996)));
            }
            cmbUsuario.DataSource = usuarios;
            cmbUsuario.ValueMember = "Id";
            cmbUsuario.DisplayMember = "Nombre";
            // Sets a default position first. The block below then tries to move the selection to
            // the active user, and only does so when that user is in the list with a positive id.
            cmbUsuario.SelectedIndex = IntConstants.Get(199000);
            try
            {
                var usuario = usuarios.Where(u => u.Id == Configuracion.UsuarioActivo.Id).FirstOrDefault();
                if (usuario != null)
                    if (usuario.Id > 0)
                        cmbUsuario.SelectedValue = usuario.Id;
            }
            catch {}
            // The handler is attached last, so setting DataSource, SelectedIndex and SelectedValue
            // above does not start a query before the form is shown.
            cmbUsuario.SelectedValueChanged += CmbUsuario_SelectedValueChanged;
        }

        /// <summary>
        /// Lazily creates the form on first call and returns the same instance until the form
        /// closes.
        /// </summary>
        public static frmListarRecibos GetInstance()
        {
            if (_instance == null)
                _instance = new frmListarRecibos();
            return _instance;
        }

        private void CmbUsuario_SelectedValueChanged(object sender, EventArgs e)
        {
            // Exceptions raised while re-listing after a user change are swallowed, so the combo
            // keeps working even if the query fails.
            try { this.ListarRecibos(); }
            catch {}
        }

        private void frmListarRecibos_Shown(object sender, EventArgs e)
        {
            // Both pickers start at the configured current date, so the first listing covers a
            // single day.
            this.dtpDesde.Value = Configuracion.FechaActual;
            this.dtpHasta.Value = Configuracion.FechaActual;
            // Processes pending messages so the form can paint before the query runs.
            Application.DoEvents();
            this.ListarRecibos();
        }

        private void frmListarRecibos_FormClosing(Object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }

        private void btnListarRecibos_Click(object sender, EventArgs e)
        {
            this.ListarRecibos();
        }

        /// <summary>
        /// Rebuilds both grids from scratch. It validates the range, clears bindings and columns,
        /// runs the report for the chosen user, binds the rows, formats the known columns by name,
        /// fills the totals and refreshes the ticket-printer proposal.
        /// </summary>
        private void ListarRecibos()
        {
            // An inverted range shows an error and returns without touching the grids, so the
            // previous results stay on screen.
            if (dtpHasta.Value < dtpDesde.Value)
            {
                var result = MessageBox.Show(ResourceStrings.GetString(336565), ResourceStrings.GetString(152323), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            dgvRecibos.DataSource = null;
            dgvRecibos.Rows.Clear();
            dgvRecibos.Columns.Clear();
            dgvRecibos.AllowUserToOrderColumns = true;
            dgvRecibos.DefaultCellStyle.WrapMode = (DataGridViewTriState)IntConstants.Get(197432);
            dgvRecibos.Font = new Font(dgvRecibos.Font.FontFamily, IntConstants.FontFamilyName(197436));
            dgvTotalesMediosPago.DataSource = null;
            dgvTotalesMediosPago.Rows.Clear();
            dgvTotalesMediosPago.Columns.Clear();
            dgvTotalesMediosPago.AllowUserToOrderColumns = true;
            dgvTotalesMediosPago.DefaultCellStyle.WrapMode = (DataGridViewTriState)IntConstants.Get(197444);
            dgvTotalesMediosPago.Font = new Font(dgvRecibos.Font.FontFamily, IntConstants.FontFamilyName(197448));

            // Falls back to the "all users" id when nothing is selected or the item is not a
            // UsuarioSistema.
            var usuario_id = (Int16)UsuarioNegocio.Usuarios.Todos;
            if (cmbUsuario.SelectedItem as UsuarioSistema != null)
                usuario_id = ((UsuarioSistema)cmbUsuario.SelectedItem).Id;
            var reporteRecibos = DeltaGestion.Objetos.Reportes.ReporteRecibos(dtpDesde.Value, dtpHasta.Value, usuario_id);

            dgvRecibos.DataSource = reporteRecibos.FilasReporte;
            dgvRecibos.AllowUserToOrderColumns = IntConstants.Get(197456) != 0;
            dgvTotalesMediosPago.DataSource = reporteRecibos.FilasMediosPago;
            dgvTotalesMediosPago.AllowUserToOrderColumns = IntConstants.Get(197460) != 0;

            // Columns are matched by name, partly against localized resource strings; any column
            // not matched gets a visibility taken from a configured constant.
            foreach (DataGridViewColumn col in dgvRecibos.Columns)
            {
                col.AutoSizeMode = (DataGridViewAutoSizeColumnMode)IntConstants.Get(197464);
                var nombre_col = col.Name;
                if (nombre_col == "Fecha")
                {
                    col.DefaultCellStyle.Format = "dd/MM/yyyy";
                    col.Width = IntConstants.Get(197500);
                }
                else if (nombre_col == "Nombre")
                {
                    col.ToolTipText = ResourceStrings.GetString(215179);
                    col.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(197504);
                    col.Width = IntConstants.Get(197508);
                }
                else if (nombre_col == ResourceStrings.GetString(69271))
                {
                    col.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(197512);
                    col.Width = IntConstants.Get(197516);
                }
                else if (nombre_col == ResourceStrings.GetString(69286))
                {
                    col.Width = IntConstants.Get(197520);
                }
                else if (nombre_col == "total_recibido")
                {
                    col.ToolTipText = ResourceStrings.GetString(345338);
                    col.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(197524);
                    col.Width = IntConstants.Get(197528);
                }
                else if (nombre_col == ResourceStrings.GetString(270238))
                {
                    col.ToolTipText = ResourceStrings.GetString(345371);
                    col.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(197532);
                    col.Width = IntConstants.Get(197536);
                }
                else if (nombre_col == ResourceStrings.GetString(68417))
                {
                    col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    col.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(197540);
                    col.Width = IntConstants.Get(197544);
                }
                else
                {
                    col.Visible = IntConstants.Get(197548) != 0;
                }
            }
            foreach (DataGridViewColumn col in dgvTotalesMediosPago.Columns)
            {
                col.AutoSizeMode = (DataGridViewAutoSizeColumnMode)IntConstants.Get(197552);
                var nombre_col = col.Name;
                if (nombre_col == "mediosdepago_id")
                {
                    col.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(197556);
                }
                else if (nombre_col == ResourceStrings.GetString(68417))
                {
                    col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    col.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.Get(197560);
                }
                else
                {
                    col.Visible = IntConstants.Get(197564) != 0;
                }
            }

            // When the vertical scrollbar is showing, its width is taken from the amount column so
            // that the fixed-width columns fit without a horizontal scrollbar.
            var scrollbar = dgvRecibos.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (scrollbar != null)
                if (scrollbar.Visible)
                {
                    var col_monto = dgvRecibos.Columns["total_recibido"];
                    col_monto.Width = col_monto.Width - scrollbar.Width;
                }

            // Both totals come from the first DatosReporte entry, rounded and formatted with the
            // company number format.
            txtTotalRecibos.Text = Utils.redondear(reporteRecibos.DatosReporte[0].total_recibido, (Int16)IntConstants.Get(197572), IntConstants.Get(197576) != 0).ToString(Configuracion.FormatoNumericoEmpresa);
            txtTotalMediosPago.Text = Utils.redondear(reporteRecibos.DatosReporte[0].total_pagos, (Int16)IntConstants.Get(197584), IntConstants.Get(197588) != 0).ToString(Configuracion.FormatoNumericoEmpresa);
            this.deseleccionarRows();

            // The proposal fields are updated only when the report lists points of sale; otherwise
            // they keep the values from the previous listing.
            if (reporteRecibos.DatosReporte[0].puntos_de_venta_implicados != null)
                if (reporteRecibos.DatosReporte[0].puntos_de_venta_implicados.Count > 0)
                {
                    _proponeComandera = false;
                    // The first point of sale that accepts a ticket printer wins: its print size
                    // and local printer are stored and the loop stops. If none accepts, the flag
                    // ends up false.
                    foreach (PuntoVenta pv in reporteRecibos.DatosReporte[0].puntos_de_venta_implicados)
                    {
                        _proponeComandera = PuntoVentaNegocio.AceptaComandera(pv);
                        if (_proponeComandera)
                        {
                            tamano_comandera = pv.TamanoImpresion;
                            impresora_propuesta = pv.Impresora_local;
                            break;
                        }
                    }
                }
        }

        /// <summary>
        /// Clears the selected state of the first selected cell in each grid, so a grid is left
        /// without a highlighted row after binding or leaving.
        /// </summary>
        private void deseleccionarRows()
        {
            if (dgvRecibos.SelectedCells.Count > 0)
                dgvRecibos.SelectedCells[0].Selected = false;
            if (dgvTotalesMediosPago.SelectedCells.Count > 0)
                dgvTotalesMediosPago.SelectedCells[0].Selected = false;
        }

        private void dgvRecibos_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on empty grid space (hit type None) clears the selection in both grids.
            if (dgvRecibos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
                this.deseleccionarRows();
        }

        private void dgvTotalesMediosPago_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvTotalesMediosPago.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
                this.deseleccionarRows();
        }

        /// <summary>
        /// Enables column resizing and shows the current column measurements in a message box; the
        /// button's visibility comes from a designer constant.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            dgvRecibos.AllowUserToResizeColumns = true;
            var result = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvRecibos.Columns));
        }

        private void dgvRecibos_Leave(object sender, EventArgs e)
        {
            this.deseleccionarRows();
        }

        private void btnAtras_Click(object sender, EventArgs e)
        {
            this.atras();
        }

        private void btnAdelante_Click(object sender, EventArgs e)
        {
            this.adelante();
        }

        /// <summary>
        /// Moves the start date back one day and sets the end date to it, turning the range into a
        /// single day. For example, 10 to 15 becomes 9 to 9. The list is then reloaded.
        /// </summary>
        private void atras()
        {
            dtpDesde.Value = dtpDesde.Value.AddDays(-1);
            dtpHasta.Value = dtpDesde.Value;
            this.ListarRecibos();
        }

        /// <summary>
        /// Same as atras but one day forward. For example, 10 to 15 becomes 11 to 11.
        /// </summary>
        private void adelante()
        {
            dtpDesde.Value = dtpDesde.Value.AddDays(1);
            dtpHasta.Value = dtpDesde.Value;
            this.ListarRecibos();
        }

        private void btnImprimirRecibos_Click(object sender, EventArgs e)
        {
            ImprimirRecibos();
        }

        private void btnImprimirMediosPago_Click(object sender, EventArgs e)
        {
            ImprimirMediosPago();
        }

        private void ImprimirRecibos()
        {
            // Checks the grid on screen, but the report itself is queried again from the date
            // pickers and the selected user.
            if (dgvRecibos.Rows.Count < 1)
            {
                DialogResult result = MessageBox.Show("No hay recibos en pantalla. Cargue los recibos e intente de nuevo.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The dates are read here on the UI thread; the worker thread only receives these
            // copies.
            DateTime desde = dtpDesde.Value;
            DateTime hasta = dtpHasta.Value;

            using (var frmImpresora = new frmSeleccionarImpresora())
            {
                if (_proponeComandera)
                {
                    frmImpresora.seleccionar_tamano = true;
                    frmImpresora.tamano_impresion_propuesto = tamano_comandera;
                    frmImpresora.impresora_propuesta = impresora_propuesta;
                }
                DialogResult rst = frmImpresora.ShowDialog(this, true);
                // An empty printer selection is treated as a cancel, and the button is left
                // unchanged.
                if (String.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
                    return;

                // Saves the caption and right padding so that frmListado_reporteRecibosImpreso can
                // restore them after printing.
                txtImprimirRecibos = btnImprimirRecibos.Text;
                paddingImprimirRecibos = btnImprimirRecibos.Padding.Right;
                btnImprimirRecibos.Text = "Espere unos segundos, se está generando el reporte.";
                btnImprimirRecibos.Padding = new Padding(0, 0, 0, 0);
                btnImprimirRecibos.Enabled = false;
                dgvRecibos.Focus();
                // The report form is created and printed on its own thread so the UI stays
                // responsive. The thread is STA because it creates a Windows Forms form.
                var thrd = new Thread(() =>
                {
                    var rv = PrepararReporteRecibos(desde, hasta, frmImpresora.tamano_impresion);
                    rv.reporteImpreso += new frmVisualizadorReportes._reporteImpreso(frmListado_reporteRecibosImpreso);
                    rv.ImprimirReporte(frmImpresora.tamano_impresion, frmImpresora.impresora_seleccionada, frmImpresora.copias, IntConstants.Get(314012) != 0);
                });
                thrd.SetApartmentState(ApartmentState.STA);
                thrd.Start();
            }
        }

        /// <summary>
        /// Runs on the print thread. The combo is read through Invoke so that the control is only
        /// accessed on the UI thread, and the query and report parameters are then built from that
        /// selection.
        /// </summary>
        private frmVisualizadorReportes PrepararReporteRecibos(DateTime desde, DateTime hasta, PuntoVenta.TamanosImpresionElectronica tamano_impresion)
        {
            var usuario_nombre = String.Empty;
            Int16 usuario_id = (Int16)UsuarioNegocio.Usuarios.Todos;
            var seleccionado = this.Invoke(new Func<Object>(() => cmbUsuario.SelectedItem)) as UsuarioSistema;
            if (seleccionado != null)
            {
                usuario_nombre = seleccionado.Usuario_nombre;
                usuario_id = seleccionado.Id;
            }
            var reporteRecibos = DeltaGestion.Objetos.Reportes.ReporteRecibos(desde, hasta, usuario_id);
            var parametros = new Dictionary<String, String>();
            parametros.Add("Desde", desde.ToString("dd/MM/yyyy"));
            parametros.Add("Hasta", hasta.ToString("dd/MM/yyyy"));
            parametros.Add("Empresa", Configuracion.Parametros.Fantasia);
            parametros.Add("UsuarioNombre", usuario_nombre);

            frmVisualizadorReportes frmR;
            // Chooses the RDLC layout by print size: Comandera80 and Comandera58 each have their
            // own layout, and A4, SinEspecificar and any other value use the standard one.
            switch (tamano_impresion)
            {
                case PuntoVenta.TamanosImpresionElectronica.SinEspecificar:
                case PuntoVenta.TamanosImpresionElectronica.A4:
                default:
                    frmR = new frmVisualizadorReportes("RptRecibosGenerados.rdlc", reporteRecibos, null, parametros);
                break;
                case PuntoVenta.TamanosImpresionElectronica.Comandera80:
                    frmR = new frmVisualizadorReportes("RptRecibosGeneradosC80.rdlc", reporteRecibos, null, parametros);
                    break;
                case PuntoVenta.TamanosImpresionElectronica.Comandera58:
                    frmR = new frmVisualizadorReportes("RptRecibosGeneradosC58.rdlc", reporteRecibos, null, parametros);
                    break;
            }
            frmR.NombreReporte = "Informe de recibos generados";
            frmR.CargarReporte(Reportes.TipoReporte.ListadoComprobantes, IntConstants.Get(197708));
            return frmR;
        }

        /// <summary>
        /// Called by the viewer's reporteImpreso event, possibly from the print thread; the button
        /// is updated inside InvokeSiAbierto. The left padding becomes 3 and the top and bottom 0,
        /// and only the right padding is restored from the saved value.
        /// </summary>
        private void frmListado_reporteRecibosImpreso()
        {
            InvokeSiAbierto(() =>
            {
                btnImprimirRecibos.Text = txtImprimirRecibos;
                btnImprimirRecibos.Padding = new Padding(3, 0, paddingImprimirRecibos, 0);
                btnImprimirRecibos.Enabled = true;
                btnImprimirRecibos.Focus();
            });
        }

        /// <summary>
        /// Mirrors ImprimirRecibos for the payment-method totals, with its own saved caption,
        /// padding and callback.
        /// </summary>
        private void ImprimirMediosPago()
        {
            if (dgvTotalesMediosPago.Rows.Count < 1)
            {
                DialogResult result = MessageBox.Show("No hay recibos en pantalla. Cargue los recibos e intente de nuevo.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DateTime desde = dtpDesde.Value;
            DateTime hasta = dtpHasta.Value;

            using (var frmImpresora = new frmSeleccionarImpresora())
            {
                if (_proponeComandera)
                {
                    frmImpresora.seleccionar_tamano = true;
                    frmImpresora.tamano_impresion_propuesto = tamano_comandera;
                    frmImpresora.impresora_propuesta = impresora_propuesta;
                }
                DialogResult rst = frmImpresora.ShowDialog(this, true);
                if (String.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
                    return;

                txtImprimirMediosPago = btnImprimirMediosPago.Text;
                paddingImprimirMediosPago = btnImprimirMediosPago.Padding.Right;
                btnImprimirMediosPago.Text = "Espere unos segundos, se está generando el reporte.";
                btnImprimirMediosPago.Padding = new Padding(0, 0, 0, 0);
                btnImprimirMediosPago.Enabled = false;
                dgvTotalesMediosPago.Focus();
                var thrd = new Thread(() =>
                {
                    var rv = PrepararReporteMediosPago(desde, hasta, frmImpresora.tamano_impresion);
                    rv.reporteImpreso += new frmVisualizadorReportes._reporteImpreso(frmListado_reporteMediosPagoImpreso);
                    rv.ImprimirReporte(frmImpresora.tamano_impresion, frmImpresora.impresora_seleccionada, frmImpresora.copias, IntConstants.Get(314016) != 0);
                });
                thrd.SetApartmentState(ApartmentState.STA);
                thrd.Start();
            }
        }

        /// <summary>
        /// The payment-method rows are passed as a second data set. There is no Comandera58 case
        /// here, so that size falls to the default layout.
        /// </summary>
        private frmVisualizadorReportes PrepararReporteMediosPago(DateTime desde, DateTime hasta, PuntoVenta.TamanosImpresionElectronica tamano_impresion)
        {
            var usuario_nombre = String.Empty;
            Int16 usuario_id = (Int16)UsuarioNegocio.Usuarios.Todos;
            var seleccionado = this.Invoke(new Func<Object>(() => cmbUsuario.SelectedItem)) as UsuarioSistema;
            if (seleccionado != null)
            {
                usuario_nombre = seleccionado.Usuario_nombre;
                usuario_id = seleccionado.Id;
            }
            var reporteRecibos = DeltaGestion.Objetos.Reportes.ReporteRecibos(desde, hasta, usuario_id);
            var parametros = new Dictionary<String, String>();
            parametros.Add("Desde", desde.ToString("dd/MM/yyyy"));
            parametros.Add("Hasta", hasta.ToString("dd/MM/yyyy"));
            parametros.Add("Empresa", Configuracion.Parametros.Fantasia);
            parametros.Add("UsuarioNombre", usuario_nombre);

            frmVisualizadorReportes frmR;
            switch (tamano_impresion)
            {
                case PuntoVenta.TamanosImpresionElectronica.SinEspecificar:
                case PuntoVenta.TamanosImpresionElectronica.A4:
                default:
                    frmR = new frmVisualizadorReportes("RptTotalesMPRecibosGenerados.rdlc", reporteRecibos, reporteRecibos.FilasMediosPago, parametros);
                    break;
                case PuntoVenta.TamanosImpresionElectronica.Comandera80:
                    frmR = new frmVisualizadorReportes("RptTotalesMPRecibosGeneradosC80.rdlc", reporteRecibos, reporteRecibos.FilasMediosPago, parametros);
                    break;
            }
            frmR.NombreReporte = "Informe de totales de medios de pagos";
            frmR.CargarReporte(Reportes.TipoReporte.ListadoComprobantes, IntConstants.Get(197772));
            return frmR;
        }

        /// <summary>
        /// Restores the payment-method print button in the same way that
        /// frmListado_reporteRecibosImpreso restores the receipts button.
        /// </summary>
        private void frmListado_reporteMediosPagoImpreso()
        {
            InvokeSiAbierto(() =>
            {
                btnImprimirMediosPago.Text = txtImprimirMediosPago;
                btnImprimirMediosPago.Padding = new Padding(3, 0, paddingImprimirMediosPago, 0);
                btnImprimirMediosPago.Enabled = true;
                btnImprimirMediosPago.Focus();
            });
        }

        /// <summary>
        /// Delete on a selected row reads the document id from the Id column of that row. Only ids
        /// above zero that load as a receipt are offered for voiding; other document types are
        /// ignored without a message.
        /// </summary>
        private void dgvRecibos_KeyUp(object sender, KeyEventArgs e)
        {
            if (dgvRecibos.SelectedCells.Count > 0)
                if (e.KeyCode == Keys.Delete)
                {
                    var documento_id = (Int32)dgvRecibos[DeltaGestion.Objetos.ReporteRecibos.Columna_Id, dgvRecibos.SelectedCells[0].RowIndex].Value;
                    if (documento_id > 0)
                    {
                        var doc = new Documento(documento_id, false, false, false, false, false);
                        if (doc.Tipo_docum == (short)Documento.TipoDocum.Recibo)
                            if (MessageBox.Show(String.Concat("Desea anular el recibo Nro. ", doc.Impreso_formateado, " ?"), ResourceStrings.GetString(181434), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                            {
                                // After voiding, the list is rebuilt so the grid and totals
                                // reflect the change, and only then is the follow-up message
                                // shown.
                                DocumentoNegocio.AnularDocumento(doc, false);
                                this.ListarRecibos();
                                DialogResult result = MessageBox.Show("Si ya no desea revertir nada asociado a este documento, ya puede volver a eliminarlo desde el Importador General de Transacciones para que no figure en sus Documentos.", ResourceStrings.GetString(181510), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                    }
                }
        }

        /// <summary>
        /// Opens the receipt of the selected row on screen. Display errors are logged with the
        /// document id and reported to the user, and a non-receipt row shows its document type
        /// instead.
        /// </summary>
        private void dgvRecibos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvRecibos.SelectedCells != null)
                if (dgvRecibos.SelectedCells.Count > 0)
                {
                    var documento_id = (Int32)dgvRecibos[DeltaGestion.Objetos.ReporteRecibos.Columna_Id, dgvRecibos.SelectedCells[0].RowIndex].Value;
                    if (documento_id > 0)
                    {
                        var doc = new Documento(documento_id, false, false, false, false, false);
                        if (doc.Tipo_docum == (short)Documento.TipoDocum.Recibo)
                        {
                            try { var impreso = DocumentoNegocio.ImprimirDocumentoEnPantalla(this, doc, IntConstants.Get(197876) != 0); }
                            catch (Exception ex) { Configuracion.GrabarLogError(String.Concat(ResourceStrings.GetString(179061), doc.Id.ToString(), ResourceStrings.GetString(179176), ex.Message), IntConstants.Get(197880) != 0); MessageBox.Show("Hubo un error al intentar imprimir el comprobante. Comuníquese con el soporte técnico.", ResourceStrings.GetString(179270), MessageBoxButtons.OK, MessageBoxIcon.Warning); }
                        }
                        else
                        {
                            var result = MessageBox.Show(String.Concat(ResourceStrings.GetString(179351), doc.Tipo_docum_desc), ResourceStrings.GetString(179444), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
        }

        /// <summary>
        /// Disposes the designer component container when disposing, then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Fonts, positions, sizes, tab order and flags are read from
        /// IntConstants and captions from ResourceStrings; the form's Shown and FormClosing
        /// handlers are wired here, and layout is suspended until the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmListarRecibos));
            this.gbxHasta = new GroupBox();
            this.dtpHasta = new DateTimePicker();
            this.gbxDesde = new GroupBox();
            this.dtpDesde = new DateTimePicker();
            this.gbxRecibosGenerados = new GroupBox();
            this.btnImprimirRecibos = new Button();
            this.dgvRecibos = new DataGridView();
            this.txtTotalRecibos = new TextBoxEx();
            this.lblTotalRecibos = new Label();
            this.btnColumnsWidth = new Button();
            this.gbxTotalesMediosPago = new GroupBox();
            this.btnImprimirMediosPago = new Button();
            this.lblTotalMediosPago = new Label();
            this.dgvTotalesMediosPago = new DataGridView();
            this.txtTotalMediosPago = new TextBoxEx();
            this.btnAdelante = new Button();
            this.btnAtras = new Button();
            this.btnListarRecibos = new Button();
            this.gbxUsuario = new GroupBox();
            this.cmbUsuario = new ComboBoxEx();
            this.gbxHasta.SuspendLayout();
            this.gbxDesde.SuspendLayout();
            this.gbxRecibosGenerados.SuspendLayout();
            ((ISupportInitialize)(this.dgvRecibos)).BeginInit();
            this.gbxTotalesMediosPago.SuspendLayout();
            ((ISupportInitialize)(this.dgvTotalesMediosPago)).BeginInit();
            this.gbxUsuario.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxHasta
            // 
            this.gbxHasta.Controls.Add(this.dtpHasta);
            this.gbxHasta.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(197900), (FontStyle)IntConstants.Get(197904), (GraphicsUnit)IntConstants.Get(197908), (byte)IntConstants.Get(197912));
            this.gbxHasta.Location = new Point(IntConstants.Get(197916), IntConstants.Get(197920));
            this.gbxHasta.Name = "gbxHasta";
            this.gbxHasta.Size = new Size(IntConstants.Get(197924), IntConstants.Get(197928));
            this.gbxHasta.TabIndex = IntConstants.Get(197932);
            this.gbxHasta.TabStop = IntConstants.Get(197936) != 0;
            this.gbxHasta.Text = ResourceStrings.GetString(211147);
            // 
            // dtpHasta
            // 
            this.dtpHasta.Format = (DateTimePickerFormat)IntConstants.Get(197940);
            this.dtpHasta.Location = new Point(IntConstants.Get(197944), IntConstants.Get(197948));
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new Size(IntConstants.Get(197952), IntConstants.Get(197956));
            this.dtpHasta.TabIndex = IntConstants.Get(197960);
            this.dtpHasta.Tag = ResourceStrings.GetString(53806);
            // 
            // gbxDesde
            // 
            this.gbxDesde.Controls.Add(this.dtpDesde);
            this.gbxDesde.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(197964), (FontStyle)IntConstants.Get(197968), (GraphicsUnit)IntConstants.Get(197972), (byte)IntConstants.Get(197976));
            this.gbxDesde.Location = new Point(IntConstants.Get(197980), IntConstants.Get(197984));
            this.gbxDesde.Name = "gbxDesde";
            this.gbxDesde.Size = new Size(IntConstants.Get(197988), IntConstants.Get(197992));
            this.gbxDesde.TabIndex = IntConstants.Get(197996);
            this.gbxDesde.TabStop = IntConstants.Get(198000) != 0;
            this.gbxDesde.Text = ResourceStrings.GetString(211136);
            // 
            // dtpDesde
            // 
            this.dtpDesde.Format = (DateTimePickerFormat)IntConstants.Get(198004);
            this.dtpDesde.Location = new Point(IntConstants.Get(198008), IntConstants.Get(198012));
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new Size(IntConstants.Get(198016), IntConstants.Get(198020));
            this.dtpDesde.TabIndex = IntConstants.Get(198024);
            this.dtpDesde.Tag = ResourceStrings.GetString(53806);
            // 
            // gbxRecibosGenerados
            // 
            this.gbxRecibosGenerados.Controls.Add(this.btnImprimirRecibos);
            this.gbxRecibosGenerados.Controls.Add(this.dgvRecibos);
            this.gbxRecibosGenerados.Controls.Add(this.txtTotalRecibos);
            this.gbxRecibosGenerados.Controls.Add(this.lblTotalRecibos);
            this.gbxRecibosGenerados.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(198028), (FontStyle)IntConstants.Get(198032), (GraphicsUnit)IntConstants.Get(198036));
            this.gbxRecibosGenerados.Location = new Point(IntConstants.Get(198040), IntConstants.Get(198044));
            this.gbxRecibosGenerados.Name = "gbxRecibosGenerados";
            this.gbxRecibosGenerados.Size = new Size(IntConstants.Get(198048), IntConstants.Get(198052));
            this.gbxRecibosGenerados.TabIndex = IntConstants.Get(198056);
            this.gbxRecibosGenerados.TabStop = IntConstants.Get(198060) != 0;
            this.gbxRecibosGenerados.Text = ResourceStrings.GetString(345802);
            // 
            // btnImprimirRecibos
            // 
            this.btnImprimirRecibos.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(198064), (FontStyle)IntConstants.Get(198068), (GraphicsUnit)IntConstants.Get(198072), (byte)IntConstants.Get(198076));
            this.btnImprimirRecibos.Image = Resources.imprimir32x32;
            this.btnImprimirRecibos.ImageAlign = (ContentAlignment)IntConstants.Get(198080);
            this.btnImprimirRecibos.Location = new Point(IntConstants.Get(198084), IntConstants.Get(198088));
            this.btnImprimirRecibos.Margin = new Padding(IntConstants.Get(198092));
            this.btnImprimirRecibos.Name = "btnImprimirRecibos";
            this.btnImprimirRecibos.Padding = new Padding(IntConstants.Get(198096), IntConstants.Get(198100), IntConstants.Get(198104), IntConstants.Get(198108));
            this.btnImprimirRecibos.Size = new Size(IntConstants.Get(198112), IntConstants.Get(198116));
            this.btnImprimirRecibos.TabIndex = IntConstants.Get(198120);
            this.btnImprimirRecibos.Text = ResourceStrings.GetString(171812);
            this.btnImprimirRecibos.TextAlign = (ContentAlignment)IntConstants.Get(198124);
            this.btnImprimirRecibos.UseVisualStyleBackColor = IntConstants.Get(198128) != 0;
            this.btnImprimirRecibos.Click += new EventHandler(this.btnImprimirRecibos_Click);
            // 
            // dgvRecibos
            // 
            this.dgvRecibos.AllowUserToAddRows = IntConstants.Get(198132) != 0;
            this.dgvRecibos.AllowUserToDeleteRows = IntConstants.Get(198136) != 0;
            this.dgvRecibos.AllowUserToResizeColumns = IntConstants.Get(198140) != 0;
            this.dgvRecibos.AllowUserToResizeRows = IntConstants.Get(198144) != 0;
            this.dgvRecibos.AutoSizeColumnsMode = (DataGridViewAutoSizeColumnsMode)IntConstants.Get(198148);
            this.dgvRecibos.ColumnHeadersHeightSizeMode = (DataGridViewColumnHeadersHeightSizeMode)IntConstants.Get(198152);
            this.dgvRecibos.Location = new Point(IntConstants.Get(198156), IntConstants.Get(198160));
            this.dgvRecibos.MultiSelect = IntConstants.Get(198164) != 0;
            this.dgvRecibos.Name = "dgvRecibos";
            this.dgvRecibos.ReadOnly = IntConstants.Get(198168) != 0;
            this.dgvRecibos.RowHeadersVisible = IntConstants.Get(198172) != 0;
            this.dgvRecibos.ScrollBars = (ScrollBars)IntConstants.Get(198176);
            this.dgvRecibos.SelectionMode = (DataGridViewSelectionMode)IntConstants.Get(198180);
            this.dgvRecibos.Size = new Size(IntConstants.Get(198184), IntConstants.Get(198188));
            this.dgvRecibos.TabIndex = IntConstants.Get(198192);
            this.dgvRecibos.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvRecibos_CellDoubleClick);
            this.dgvRecibos.KeyUp += new KeyEventHandler(this.dgvRecibos_KeyUp);
            this.dgvRecibos.Leave += new EventHandler(this.dgvRecibos_Leave);
            this.dgvRecibos.MouseClick += new MouseEventHandler(this.dgvRecibos_MouseClick);
            // 
            // txtTotalRecibos
            // 
            this.txtTotalRecibos.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(198196), (FontStyle)IntConstants.Get(198200), (GraphicsUnit)IntConstants.Get(198204), (byte)IntConstants.Get(198208));
            this.txtTotalRecibos.Location = new Point(IntConstants.Get(198212), IntConstants.Get(198216));
            this.txtTotalRecibos.Multiline = IntConstants.Get(198220) != 0;
            this.txtTotalRecibos.Name = "txtTotalRecibos";
            this.txtTotalRecibos.ReadOnly = IntConstants.Get(198224) != 0;
            this.txtTotalRecibos.SelectTextOnFocus = IntConstants.Get(198228) != 0;
            this.txtTotalRecibos.Size = new Size(IntConstants.Get(198232), IntConstants.Get(198236));
            this.txtTotalRecibos.TabIndex = IntConstants.Get(198240);
            this.txtTotalRecibos.Tag = ResourceStrings.GetString(53806);
            this.txtTotalRecibos.TextAlign = (HorizontalAlignment)IntConstants.Get(198244);
            // 
            // lblTotalRecibos
            // 
            this.lblTotalRecibos.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(198248), (FontStyle)IntConstants.Get(198252), (GraphicsUnit)IntConstants.Get(198256), (byte)IntConstants.Get(198260));
            this.lblTotalRecibos.Location = new Point(IntConstants.Get(198264), IntConstants.Get(198268));
            this.lblTotalRecibos.Name = "lblTotalRecibos";
            this.lblTotalRecibos.Size = new Size(IntConstants.Get(198272), IntConstants.Get(198276));
            this.lblTotalRecibos.TabIndex = IntConstants.Get(198280);
            this.lblTotalRecibos.Text = ResourceStrings.GetString(68417);
            this.lblTotalRecibos.TextAlign = (ContentAlignment)IntConstants.Get(198284);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new Point(IntConstants.Get(198288), IntConstants.Get(198292));
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new Size(IntConstants.Get(198296), IntConstants.Get(198300));
            this.btnColumnsWidth.TabIndex = IntConstants.Get(198304);
            this.btnColumnsWidth.Text = ResourceStrings.GetString(185539);
            this.btnColumnsWidth.UseVisualStyleBackColor = IntConstants.Get(198308) != 0;
            this.btnColumnsWidth.Visible = IntConstants.Get(198312) != 0;
            this.btnColumnsWidth.Click += new EventHandler(this.btnColumnsWidth_Click);
            // 
            // gbxTotalesMediosPago
            // 
            this.gbxTotalesMediosPago.Controls.Add(this.btnImprimirMediosPago);
            this.gbxTotalesMediosPago.Controls.Add(this.lblTotalMediosPago);
            this.gbxTotalesMediosPago.Controls.Add(this.dgvTotalesMediosPago);
            this.gbxTotalesMediosPago.Controls.Add(this.txtTotalMediosPago);
            this.gbxTotalesMediosPago.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(198316), (FontStyle)IntConstants.Get(198320), (GraphicsUnit)IntConstants.Get(198324));
            this.gbxTotalesMediosPago.Location = new Point(IntConstants.Get(198328), IntConstants.Get(198332));
            this.gbxTotalesMediosPago.Name = "gbxTotalesMediosPago";
            this.gbxTotalesMediosPago.Size = new Size(IntConstants.Get(198336), IntConstants.Get(198340));
            this.gbxTotalesMediosPago.TabIndex = IntConstants.Get(198344);
            this.gbxTotalesMediosPago.TabStop = IntConstants.Get(198348) != 0;
            this.gbxTotalesMediosPago.Text = "Informe de totales de medios de pagos";
            // 
            // btnImprimirMediosPago
            // 
            this.btnImprimirMediosPago.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(198352), (FontStyle)IntConstants.Get(198356), (GraphicsUnit)IntConstants.Get(198360), (byte)IntConstants.Get(198364));
            this.btnImprimirMediosPago.Image = Resources.imprimir32x32;
            this.btnImprimirMediosPago.ImageAlign = (ContentAlignment)IntConstants.Get(198368);
            this.btnImprimirMediosPago.Location = new Point(IntConstants.Get(198372), IntConstants.Get(198376));
            this.btnImprimirMediosPago.Margin = new Padding(IntConstants.Get(198380));
            this.btnImprimirMediosPago.Name = "btnImprimirMediosPago";
            this.btnImprimirMediosPago.Padding = new Padding(IntConstants.Get(198384), IntConstants.Get(198388), IntConstants.Get(198392), IntConstants.Get(198396));
            this.btnImprimirMediosPago.Size = new Size(IntConstants.Get(198400), IntConstants.Get(198404));
            this.btnImprimirMediosPago.TabIndex = IntConstants.Get(198408);
            this.btnImprimirMediosPago.Text = ResourceStrings.GetString(171812);
            this.btnImprimirMediosPago.TextAlign = (ContentAlignment)IntConstants.Get(198412);
            this.btnImprimirMediosPago.UseVisualStyleBackColor = IntConstants.Get(198416) != 0;
            this.btnImprimirMediosPago.Click += new EventHandler(this.btnImprimirMediosPago_Click);
            // 
            // lblTotalMediosPago
            // 
            this.lblTotalMediosPago.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(198420), (FontStyle)IntConstants.Get(198424), (GraphicsUnit)IntConstants.Get(198428), (byte)IntConstants.Get(198432));
            this.lblTotalMediosPago.Location = new Point(IntConstants.Get(198436), IntConstants.Get(198440));
            this.lblTotalMediosPago.Name = "lblTotalMediosPago";
            this.lblTotalMediosPago.Size = new Size(IntConstants.Get(198444), IntConstants.Get(198448));
            this.lblTotalMediosPago.TabIndex = IntConstants.Get(198452);
            this.lblTotalMediosPago.Text = ResourceStrings.GetString(68417);
            this.lblTotalMediosPago.TextAlign = (ContentAlignment)IntConstants.Get(198456);
            // 
            // dgvTotalesMediosPago
            // 
            this.dgvTotalesMediosPago.AllowUserToAddRows = IntConstants.Get(198460) != 0;
            this.dgvTotalesMediosPago.AllowUserToDeleteRows = IntConstants.Get(198464) != 0;
            this.dgvTotalesMediosPago.AllowUserToResizeColumns = IntConstants.Get(198468) != 0;
            this.dgvTotalesMediosPago.AllowUserToResizeRows = IntConstants.Get(198472) != 0;
            this.dgvTotalesMediosPago.AutoSizeColumnsMode = (DataGridViewAutoSizeColumnsMode)IntConstants.Get(198476);
            this.dgvTotalesMediosPago.ColumnHeadersHeightSizeMode = (DataGridViewColumnHeadersHeightSizeMode)IntConstants.Get(198480);
            this.dgvTotalesMediosPago.Location = new Point(IntConstants.Get(198484), IntConstants.Get(198488));
            this.dgvTotalesMediosPago.MultiSelect = IntConstants.Get(198492) != 0;
            this.dgvTotalesMediosPago.Name = "dgvTotalesMediosPago";
            this.dgvTotalesMediosPago.ReadOnly = IntConstants.Get(198496) != 0;
            this.dgvTotalesMediosPago.RowHeadersVisible = IntConstants.Get(198500) != 0;
            this.dgvTotalesMediosPago.ScrollBars = (ScrollBars)IntConstants.Get(198504);
            this.dgvTotalesMediosPago.SelectionMode = (DataGridViewSelectionMode)IntConstants.Get(198508);
            this.dgvTotalesMediosPago.Size = new Size(IntConstants.Get(198512), IntConstants.Get(198516));
            this.dgvTotalesMediosPago.TabIndex = IntConstants.Get(198520);
            this.dgvTotalesMediosPago.MouseClick += new MouseEventHandler(this.dgvTotalesMediosPago_MouseClick);
            // 
            // txtTotalMediosPago
            // 
            this.txtTotalMediosPago.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(198524), (FontStyle)IntConstants.Get(198528), (GraphicsUnit)IntConstants.Get(198532), (byte)IntConstants.Get(198536));
            this.txtTotalMediosPago.Location = new Point(IntConstants.Get(198540), IntConstants.Get(198544));
            this.txtTotalMediosPago.Multiline = IntConstants.Get(198548) != 0;
            this.txtTotalMediosPago.Name = "txtTotalMediosPago";
            this.txtTotalMediosPago.ReadOnly = IntConstants.Get(198552) != 0;
            this.txtTotalMediosPago.SelectTextOnFocus = IntConstants.Get(198556) != 0;
            this.txtTotalMediosPago.Size = new Size(IntConstants.Get(198560), IntConstants.Get(198564));
            this.txtTotalMediosPago.TabIndex = IntConstants.Get(198568);
            this.txtTotalMediosPago.Tag = ResourceStrings.GetString(53806);
            this.txtTotalMediosPago.TextAlign = (HorizontalAlignment)IntConstants.Get(198572);
            // 
            // btnAdelante
            // 
            this.btnAdelante.Image = Resources.adelante32x32;
            this.btnAdelante.Location = new Point(IntConstants.Get(198576), IntConstants.Get(198580));
            this.btnAdelante.Margin = new Padding(IntConstants.Get(198584));
            this.btnAdelante.Name = "btnAdelante";
            this.btnAdelante.Size = new Size(IntConstants.Get(198588), IntConstants.Get(198592));
            this.btnAdelante.TabIndex = IntConstants.Get(198596);
            this.btnAdelante.UseVisualStyleBackColor = IntConstants.Get(198600) != 0;
            this.btnAdelante.Click += new EventHandler(this.btnAdelante_Click);
            // 
            // btnAtras
            // 
            this.btnAtras.Image = (Image)resources.GetObject("btnAtras.Image");
            this.btnAtras.Location = new Point(IntConstants.Get(198604), IntConstants.Get(198608));
            this.btnAtras.Margin = new Padding(IntConstants.Get(198612));
            this.btnAtras.Name = "btnAtras";
            this.btnAtras.Size = new Size(IntConstants.Get(198616), IntConstants.Get(198620));
            this.btnAtras.TabIndex = IntConstants.Get(198624);
            this.btnAtras.UseVisualStyleBackColor = IntConstants.Get(198628) != 0;
            this.btnAtras.Click += new EventHandler(this.btnAtras_Click);
            // 
            // btnListarRecibos
            // 
            this.btnListarRecibos.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(198632), (FontStyle)IntConstants.Get(198636), (GraphicsUnit)IntConstants.Get(198640), (byte)IntConstants.Get(198644));
            this.btnListarRecibos.Image = Resources.impuestos32x32;
            this.btnListarRecibos.ImageAlign = (ContentAlignment)IntConstants.Get(198648);
            this.btnListarRecibos.Location = new Point(IntConstants.Get(198652), IntConstants.Get(198656));
            this.btnListarRecibos.Name = "btnListarRecibos";
            this.btnListarRecibos.Padding = new Padding(IntConstants.Get(198660), IntConstants.Get(198664), IntConstants.Get(198668), IntConstants.Get(198672));
            this.btnListarRecibos.Size = new Size(IntConstants.Get(198676), IntConstants.Get(198680));
            this.btnListarRecibos.TabIndex = IntConstants.Get(198684);
            this.btnListarRecibos.Text = ResourceStrings.GetString(346273);
            this.btnListarRecibos.TextAlign = (ContentAlignment)IntConstants.Get(198688);
            this.btnListarRecibos.UseVisualStyleBackColor = IntConstants.Get(198692) != 0;
            this.btnListarRecibos.Click += new EventHandler(this.btnListarRecibos_Click);
            // 
            // gbxUsuario
            // 
            this.gbxUsuario.Controls.Add(this.cmbUsuario);
            this.gbxUsuario.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(198696), (FontStyle)IntConstants.Get(198700), (GraphicsUnit)IntConstants.Get(198704), (byte)IntConstants.Get(198708));
            this.gbxUsuario.Location = new Point(IntConstants.Get(198712), IntConstants.Get(198716));
            this.gbxUsuario.Name = "gbxUsuario";
            this.gbxUsuario.Size = new Size(IntConstants.Get(198720), IntConstants.Get(198724));
            this.gbxUsuario.TabIndex = IntConstants.Get(198728);
            this.gbxUsuario.TabStop = IntConstants.Get(198732) != 0;
            this.gbxUsuario.Text = ResourceStrings.GetString(215179);
            // 
            // cmbUsuario
            // 
            this.cmbUsuario.CancelKeys = IntConstants.Get(198736) != 0;
            this.cmbUsuario.FormattingEnabled = IntConstants.Get(198740) != 0;
            this.cmbUsuario.Location = new Point(IntConstants.Get(198744), IntConstants.Get(198748));
            this.cmbUsuario.Name = "cmbUsuario";
            this.cmbUsuario.Size = new Size(IntConstants.Get(198752), IntConstants.Get(198756));
            this.cmbUsuario.TabIndex = IntConstants.Get(198760);
            // 
            // frmListarRecibos
            // 
            this.AutoScaleDimensions = new SizeF(IntConstants.FontFamilyName(198764), IntConstants.FontFamilyName(198768));
            this.AutoScaleMode = (AutoScaleMode)IntConstants.Get(198772);
            this.ClientSize = new Size(IntConstants.Get(198776), IntConstants.Get(198780));
            this.Controls.Add(this.gbxUsuario);
            this.Controls.Add(this.btnAdelante);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.btnAtras);
            this.Controls.Add(this.gbxTotalesMediosPago);
            this.Controls.Add(this.gbxRecibosGenerados);
            this.Controls.Add(this.gbxHasta);
            this.Controls.Add(this.btnListarRecibos);
            this.Controls.Add(this.gbxDesde);
            this.Font = new Font(ResourceStrings.GetString(70570), IntConstants.FontFamilyName(198784), (FontStyle)IntConstants.Get(198788), (GraphicsUnit)IntConstants.Get(198792), (byte)IntConstants.Get(198796));
            this.FormBorderStyle = (FormBorderStyle)IntConstants.Get(198800);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Padding = new Padding(IntConstants.Get(198804), IntConstants.Get(198808), IntConstants.Get(198812), IntConstants.Get(198816));
            this.MaximizeBox = IntConstants.Get(198820) != 0;
            this.MinimizeBox = IntConstants.Get(198824) != 0;
            this.Name = "frmListarRecibos";
            this.StartPosition = (FormStartPosition)IntConstants.Get(198828);
            this.Text = ResourceStrings.GetString(346377);
            this.FormClosing += new FormClosingEventHandler(this.frmListarRecibos_FormClosing);
            this.Shown += new EventHandler(this.frmListarRecibos_Shown);
            this.gbxHasta.ResumeLayout(IntConstants.Get(198832) != 0);
            this.gbxDesde.ResumeLayout(IntConstants.Get(198836) != 0);
            this.gbxRecibosGenerados.ResumeLayout(IntConstants.Get(198840) != 0);
            this.gbxRecibosGenerados.PerformLayout();
            ((ISupportInitialize)(this.dgvRecibos)).EndInit();
            this.gbxTotalesMediosPago.ResumeLayout(IntConstants.Get(198844) != 0);
            this.gbxTotalesMediosPago.PerformLayout();
            ((ISupportInitialize)(this.dgvTotalesMediosPago)).EndInit();
            this.gbxUsuario.ResumeLayout(IntConstants.Get(198848) != 0);
            this.ResumeLayout(IntConstants.Get(198852) != 0);
        }
    }
}
