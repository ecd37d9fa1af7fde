/*
 * A Windows Forms screen lists sales documents, or budgets, grouped by article over a date range
 * and a point of sale. It can also print the listing and export it to an .xls workbook. The
 * constructor chooses the document types and the budget mode. After that, the Shown event, the
 * point-of-sale combo, the sort radio buttons, the cancelled-budgets checkbox and the shared
 * documentoEmitido event all lead into ListarDocumentos, which rebuilds the report and the grid.
 * The report kept in the reporte field is shared: printing reads it from a background STA thread,
 * and the Excel export fetches it again and overwrites the field. Budget mode is recognised
 * everywhere by a list of exactly three types whose first entry is Presupuesto.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using Microsoft.Reporting.WinForms;
using System.Drawing.Printing;
using ExcelLibrary.SpreadSheet;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Listing form whose grid, totals, printout and export all come from one
    /// ReporteDocumentosGeneradosAgrupados. Printing is refused until a listing has produced grid
    /// columns.
    /// </summary>
    public class frmListarDocumentosPorArticulo : FormEx
    {
        /// <summary>
        /// Keeps the group box caption as it stands at the end of the constructor, that is, after
        /// any renaming for budget mode.
        /// </summary>
        private string gbxDocumentosDescripcion = string.Empty;
        private static frmListarDocumentosPorArticulo _instance;
        /// <summary>
        /// Last report built by ListarDocumentos or ExportarExcel. It is null after a failed fetch
        /// in ListarDocumentos. After a listing, the Columna_3 and Columna_4 strings of its rows
        /// hold text already reformatted with the company number format.
        /// </summary>
        private ReporteDocumentosGeneradosAgrupados reporte;
        /// <summary>
        /// Document types passed to the report queries. After the constructor it is never null or
        /// empty.
        /// </summary>
        private List<Documento.TipoDocum> documentos_buscados;
        /// <summary>
        /// Set by ListarDocumentos from the chosen point of sale. When true, ImprimirDocumentos
        /// offers the paper size and printer below in the printer dialog.
        /// </summary>
        private bool _proponeComandera = false;
        private PuntoVenta.TamanosImpresionElectronica tamano_comandera;
        /// <summary>
        /// Name of the row property the report is sorted by. "Columna_4" matches rdbPorGravado,
        /// which the designer checks by default; budget mode switches it to "Columna_3" together
        /// with rdbPorCantidad.
        /// </summary>
        private string columna_orden = "Columna_4";
        private string impresora_propuesta = string.Empty;
        /// <summary>
        /// Caption and right padding of the print button saved before it shows "Imprimiendo...".
        /// ReactivarBotonImprimir puts them back.
        /// </summary>
        private string txtImprimirDocumentos;
        private int paddingImprimirDocumentos;

        private IContainer components = null;
        private GroupBox gbxHasta;
        private DateTimePicker dtpHasta;
        private Button btnListar;
        private GroupBox gbxDesde;
        private DateTimePicker dtpDesde;
        private GroupBox gbxDocumentos;
        private DataGridView dgvDocumentos;
        private Button btnColumnsWidth;
        private Label lblGravado;
        private TextBoxEx txtGravado;
        private Button btnImprimirListadoDocumentos;
        private GroupBox gbxPuntoVenta;
        private ComboBoxEx cmbPuntoVenta;
        private Button btnExportalExcel;
        private Label lblObteniendoInformacion;
        private RadioButton rdbPorGravado;
        private RadioButton rdbPorCantidad;
        private RadioButton rdbPorCodigo;
        private TextBoxEx txtCantidad;
        private Label lblCantidad;
        private CheckBox chkIncluirPresupuestosCancelados;

        public frmListarDocumentosPorArticulo(List<Documento.TipoDocum> _documentos_buscados)
        {
            // Must run first, because every following line reads or changes controls created by
            // the designer code.
            InitializeComponent();

            // Cross-thread checks are turned off because the printing thread reads the date
            // pickers while it prepares the report.
            CheckForIllegalCrossThreadCalls = false;
            dgvDocumentos.AutoGenerateColumns = true;
            dgvDocumentos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;

            // DoubleBuffered is a protected property, so it is set through reflection to reduce
            // flicker when the grid is reloaded. If that fails, the grid simply works unbuffered.
            try { typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, dgvDocumentos, new object[] { true }); }
            catch { }

            // A null or empty list falls back to invoices, credit notes and debit notes. This is
            // the set used by both GetInstance overloads when they pass nothing.
            if (_documentos_buscados == null || _documentos_buscados.Count < 1)
            {
                List<Documento.TipoDocum> documentos = new List<Documento.TipoDocum>();
                documentos.Add(Documento.TipoDocum.Factura);
                documentos.Add(Documento.TipoDocum.NotaCredito);
                documentos.Add(Documento.TipoDocum.NotaDebito);
                _documentos_buscados = documentos;
            }
            documentos_buscados = _documentos_buscados;
            // Utils fills both date pickers before the first listing, which runs on Shown.
            Utils.SetearRangoFechaMesAnterior(dtpDesde, dtpHasta);

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnListar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvDocumentos.EnableHeadersVisualStyles = false;
                dgvDocumentos.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvDocumentos.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                lblObteniendoInformacion.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                btnImprimirListadoDocumentos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnExportalExcel.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtGravado.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtCantidad.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            List<Documento.TipoDocum> tipos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(this.documentos_buscados);
            // Budget mode: exactly three types with Presupuesto first. Setting the radio buttons
            // here raises no listing, because their CheckedChanged handlers are attached only
            // further down. Sorting moves to Columna_3 so that it agrees with the checked
            // rdbPorCantidad button, and only in this mode does the cancelled-budgets checkbox
            // become visible.
            if (documentos_buscados.Count == 3)
                if ((int)documentos_buscados[0] == (int)Documento.TipoDocum.Presupuesto)
                {
                    this.Text = "Presupuestos";
                    gbxDocumentos.Text = "Presupuestos";
                    rdbPorGravado.Text = "Por Importe";
                    rdbPorCantidad.Checked = true;
                    rdbPorGravado.Checked = false;
                    columna_orden = "Columna_3";
                    chkIncluirPresupuestosCancelados.Visible = true;
                }
            // The combo is bound before its SelectedValueChanged handler is attached, so binding
            // and selecting index 0 do not start a listing before the form is shown.
            CargarPuntosVenta();

            rdbPorCodigo.CheckedChanged += rdbOrdenarPor_CheckedChanged;
            rdbPorCantidad.CheckedChanged += rdbOrdenarPor_CheckedChanged;
            rdbPorGravado.CheckedChanged += rdbOrdenarPor_CheckedChanged;
            chkIncluirPresupuestosCancelados.CheckedChanged += ChkIncluirPresupuestosCancelados_CheckedChanged;

            cmbPuntoVenta.SelectedValueChanged += cmbPuntoVenta_SelectedValueChanged;

            // documentoEmitido is a static event, so the subscription would outlive the form.
            // FormClosing detaches it again.
            DatosGenerales.documentoEmitido += DatosGenerales_documentoEmitido;

            gbxDocumentosDescripcion = gbxDocumentos.Text;
        }

        #region Métodos y funciones

        #region Instances
        /// <summary>
        /// Always builds a new form. A null or empty list gives the default types chosen in the
        /// constructor.
        /// </summary>
        public static frmListarDocumentosPorArticulo GetInstance(List<Documento.TipoDocum> _documentos_buscados = null)
        {
            return new frmListarDocumentosPorArticulo(_documentos_buscados);
        }

        /// <summary>
        /// Which sales the listing covers; Todas takes the default types (invoices, credit and
        /// debit notes).
        /// </summary>
        public enum ListadoVentasArticulo_Tipo { Todas }

        /// <summary>
        /// The only value is Todas, and the argument is not read: the form always gets the default
        /// document types.
        /// </summary>
        public static frmListarDocumentosPorArticulo GetInstance(ListadoVentasArticulo_Tipo tipo)
        {
            return new frmListarDocumentosPorArticulo(null);
        }

        #endregion
        #region Eventos

        /// <summary>
        /// A listing runs only when SelectedValue is a boxed short, meaning a point Numero. Other
        /// values seen while the combo is being bound are ignored.
        /// </summary>
        private void cmbPuntoVenta_SelectedValueChanged(object sender, EventArgs e)
        {
            if ((cmbPuntoVenta.SelectedValue as short?) != null)
            {
                ListarDocumentos();
            }
        }

        /// <summary>
        /// DoEvents lets the form paint itself before ListarDocumentos blocks the UI thread with
        /// the first query.
        /// </summary>
        private void frmListarDocumentosPorArticulo_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            ListarDocumentos();
        }

        /// <summary>
        /// Detaches both handlers attached in the constructor, so that neither an emitted document
        /// nor a combo change lists into a closing form.
        /// </summary>
        private void frmListarDocumentosPorArticulo_FormClosing(object sender, FormClosingEventArgs e)
        {
            DatosGenerales.documentoEmitido -= DatosGenerales_documentoEmitido;
            cmbPuntoVenta.SelectedValueChanged -= cmbPuntoVenta_SelectedValueChanged;
            _instance = null;
        }
        #endregion

        private void CargarPuntosVenta()
        {
            List<PuntoVenta> lst = new List<PuntoVenta>();
            lst.Add(new PuntoVenta { Numero_en_letras = "Todos" });

            lst.AddRange(DatosGenerales.puntos_venta);

            cmbPuntoVenta.DataSource = lst;
            cmbPuntoVenta.DisplayMember = "Descripcion";
            cmbPuntoVenta.ValueMember = "Numero";

            cmbPuntoVenta.SelectedIndex = 0;
        }

        #endregion

        #region Eventos

        /// <summary>
        /// While the form is subscribed, each emitted document triggers a full relisting with the
        /// current filters.
        /// </summary>
        private void DatosGenerales_documentoEmitido(int id_entidad)
        {
            ListarDocumentos();
        }
        #endregion

        #region Métodos

        #region Botons

        private void btnListar_Click(object sender, EventArgs e)
        {
            ListarDocumentos();

        }


        /// <summary>
        /// Queries the report synchronously on the UI thread and binds its rows to the grid. It
        /// then formats the columns and fills both total boxes. It returns early, leaving the grid
        /// empty, when the dates are reversed or the query fails.
        /// </summary>
        private void ListarDocumentos()
        {

            // Equal dates are accepted. Only a start date later than the end date stops the
            // listing.
            if (dtpDesde.Value > dtpHasta.Value)
            {
                MessageBox.Show(this, "La fecha desde no puede ser mayor a la fecha hasta", "¡Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // DataSource is cleared first because Rows.Clear throws on a data-bound grid. Columns
            // are cleared so that auto-generation rebuilds them from the new rows.
            dgvDocumentos.DataSource = null;
            dgvDocumentos.Rows.Clear();
            dgvDocumentos.Columns.Clear();
            dgvDocumentos.ColumnHeadersVisible = false;
            dgvDocumentos.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            dgvDocumentos.Font = new Font(dgvDocumentos.Font.FontFamily, 9F);
            List<Documento.TipoDocum> documentos = new List<Documento.TipoDocum>();
            documentos = documentos_buscados;

            Int16 puntoVenta = (short)cmbPuntoVenta.SelectedValue;
            if (puntoVenta > 0)
            {
                PuntoVenta pv = new PuntoVenta(puntoVenta);
                _proponeComandera = PuntoVentaNegocio.AceptaComandera(pv);
                tamano_comandera = pv.TamanoImpresion;
                impresora_propuesta = pv.Impresora_local;
            }
            else
            {
                _proponeComandera = false;
                foreach (PuntoVenta pv in DatosGenerales.puntos_venta)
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
            _proponeComandera = false;

            txtGravado.Text = string.Empty;
            txtCantidad.Text = string.Empty;

            // The label has the same position and size as the grid, so it covers the grid while
            // the query runs. The sort and checkbox controls are disabled so that their events
            // cannot start a second listing during DoEvents.
            lblObteniendoInformacion.Visible = true;
            chkIncluirPresupuestosCancelados.Enabled = false;
            rdbPorCodigo.Enabled = false;
            rdbPorCantidad.Enabled = false;
            rdbPorGravado.Enabled = false;

            Application.DoEvents();

            try
            {
                // Budgets pass the negated checkbox: cancelled budgets are left out unless the box
                // is checked. Other documents always pass false in that position.
                if (documentos != null && documentos.Count == 3 && (int)documentos[0] == (int)Documento.TipoDocum.Presupuesto)
                {
                    reporte = Reportes.ReportePresupuestosGeneradosAgrupados(ReporteDocumentosGeneradosAgrupados.AgrupadoPor.Articulos, documentos, dtpDesde.Value, dtpHasta.Value, !chkIncluirPresupuestosCancelados.Checked, null, puntoVenta, true, null, columna_orden, false);
                }
                else
                {
                    reporte = Reportes.ReporteDocumentosGeneradosAgrupados(ReporteDocumentosGeneradosAgrupados.AgrupadoPor.Articulos, documentos, dtpDesde.Value, dtpHasta.Value, false, null, puntoVenta, true, null, columna_orden, false, false);
                }
            }
            catch (Exception ex)
            {
                // A failed query leaves reporte null, so the check below hides the overlay and
                // stops before anything is bound.
                reporte = null;
                MessageBox.Show(this, "No se pudo obtener la información: " + ex.Message, "¡Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            chkIncluirPresupuestosCancelados.Enabled = true;
            rdbPorCodigo.Enabled = true;
            rdbPorCantidad.Enabled = true;
            rdbPorGravado.Enabled = true;
            Application.DoEvents();
            if (reporte == null)
            {
                lblObteniendoInformacion.Visible = false;
                return;
            }
            reporte.DatosReporte[0].titulo = "Documentos";
            if (documentos_buscados.Count == 3)
                if ((int)documentos_buscados[0] == (int)Documento.TipoDocum.Presupuesto)
                {
                    reporte.DatosReporte[0].titulo = "Presupuestos";
                }


            foreach (ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila fila in reporte.FilasReporte)
            {
                Double totalImporte = Convert.ToDouble(fila.Columna_3);
                Double totalCantidad = Convert.ToDouble(fila.Columna_4);
                fila.Columna_3 = totalImporte.ToString(Configuracion.FormatoNumericoEmpresa);
                fila.Columna_4 = totalCantidad.ToString(Configuracion.FormatoNumericoEmpresa);
            }

            // AutoGenerateColumns creates one column per public row property. The loop keeps
            // Columna_1 to Columna_4 with the report headers and hides every other column.
            dgvDocumentos.DataSource = reporte.FilasReporte;
            lblObteniendoInformacion.Visible = false;
            dgvDocumentos.ColumnHeadersVisible = true;
            foreach (DataGridViewColumn col in dgvDocumentos.Columns)
            {
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                string name = col.Name;
                if (name.Equals("Columna_1"))
                {
                    col.HeaderText = reporte.Header_Columna_1;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.Width = 20;
                }
                else if (name.Equals("Columna_2"))
                {
                    col.HeaderText = reporte.Header_Columna_2;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    col.Width = 30;
                }
                else if (name.Equals("Columna_3"))
                {
                    col.HeaderText = reporte.Header_Columna_3;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    col.Width = 25;
                }
                else if (name.Equals("Columna_4"))
                {
                    col.HeaderText = reporte.Header_Columna_4;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    col.Width = 25;
                }
                else
                    col.Visible = false;
            }
            // When the vertical scroll bar is visible, Columna_2 is narrowed by its width. For
            // example, a width of 30 with a 17-pixel bar leaves 13.
            VScrollBar vsb = dgvDocumentos.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (vsb != null)
            {
                if (vsb.Visible)
                {
                    DataGridViewColumn col = dgvDocumentos.Columns["Columna_2"];
                    col.Width = col.Width - vsb.Width;
                }
            }

            // Both totals are rounded to two decimals and shown in the system number format. The
            // taxed box takes total_documentos and the quantity box takes total_cantidad.
            txtGravado.Text = Utils.redondear(reporte.DatosReporte[0].total_documentos, (short)2, false).ToString(Configuracion.FormatoNumericoSistema);
            txtCantidad.Text = Utils.redondear(reporte.DatosReporte[0].total_cantidad, (short)2, false).ToString(Configuracion.FormatoNumericoSistema);

            deseleccionarRows();
        }

        private void deseleccionarRows()
        {
            if (dgvDocumentos.SelectedRows.Count > 0)
            {
                dgvDocumentos.ClearSelection();
            }
        }
        #endregion

        #region DataGridView


        /// <summary>
        /// A click on an empty area of the grid, outside any cell or header, clears the selection.
        /// </summary>
        private void dgvDocumentos_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvDocumentos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows();
            }
        }

        /// <summary>
        /// The button is hidden in the designer. When used, it switches the grid to fill mode and
        /// passes the current column widths to Utils.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            dgvDocumentos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DialogResult dr = Utils.FormatColumnasGrilla(Utils.ObtenerMedidasColumnasGrilla(dgvDocumentos.Columns));
        }

        private void dgvDocumentos_Leave(object sender, EventArgs e)
        {
            deseleccionarRows();
        }

        #endregion

        #region Reporte Documentos

        private void btnImprimirListadoDocumentos_Click(object sender, EventArgs e)
        {
            ImprimirDocumentos();
        }

        /// <summary>
        /// Asks for a printer and then prints on a separate thread. The button shows
        /// "Imprimiendo..." and stays disabled until the viewer raises reporteImpreso. An empty
        /// selected printer name means the dialog was dismissed, and nothing happens.
        /// </summary>
        private void ImprimirDocumentos()
        {
            // Grid columns exist only after a successful listing, so having none means there is
            // nothing to print yet.
            if (dgvDocumentos.Columns.Count < 1)
            {
                DialogResult drMensaje = MessageBox.Show("Debe consulta información haciendo clic en el botón \"Listar\" antes de poder imprimir. Realice las modificaciones necesarias y oprima \"Listar\" ", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The dates are read here on the UI thread before the printing thread starts.
            DateTime fechadesde = dtpDesde.Value;
            DateTime fechahasta = dtpHasta.Value;

            using (frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora())
            {
                if (_proponeComandera)
                {
                    frmImpresora.seleccionar_tamano = true;
                    frmImpresora.tamano_impresion_propuesto = tamano_comandera;
                    frmImpresora.impresora_propuesta = impresora_propuesta;
                }
                DialogResult dr = frmImpresora.ShowDialog(this, false);
                if (!string.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
                {
                    txtImprimirDocumentos = btnImprimirListadoDocumentos.Text;
                    paddingImprimirDocumentos = btnImprimirListadoDocumentos.Padding.Right;
                    btnImprimirListadoDocumentos.Text = "Imprimiendo...";
                    btnImprimirListadoDocumentos.Padding = new Padding(7, 0, 0, 0);
                    btnImprimirListadoDocumentos.Enabled = false;

                    bool contieneFilas = dgvDocumentos.Rows.Count > 0;

                    // Ejecutar reporte en otro hilo
                    Thread thread = new Thread(delegate()
                    {                        
                        // The completion handler is attached before ImprimirReporte, so the button
                        // is restored once printing reports that it has finished.
                        frmVisualizadorReportes reporte = PrepararReporteDocumentos(fechadesde, fechahasta, frmImpresora.tamano_impresion);
                        reporte.reporteImpreso += new frmVisualizadorReportes._reporteImpreso(frmListado_reporteDocumentos);
                        reporte.ImprimirReporte(frmImpresora.tamano_impresion, frmImpresora.impresora_seleccionada, frmImpresora.copias, false);
                    });

                    // The thread is given an STA apartment, which Windows Forms components created
                    // on it require.
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                }
            }

        }

        /// <summary>
        /// Runs on the printing thread. It builds the viewer from the shared reporte, a dictionary
        /// of layout parameters and a report name that depends on budget mode. CargarReporte must
        /// run before the viewer is returned and printed.
        /// </summary>
        private frmVisualizadorReportes PrepararReporteDocumentos(DateTime desde, DateTime hasta, PuntoVenta.TamanosImpresionElectronica tamano_impresion)
        {
            string razon_social = string.Empty;
            string fantasia = string.Empty;
            // Both company names stay empty unless Fantasia is configured.
            if(!string.IsNullOrEmpty(Configuracion.Parametros.Fantasia))
            {
                razon_social = Configuracion.Parametros.Fantasia;
                fantasia = Configuracion.Parametros.Rsocial;
            }
                
            Dictionary<string, string> diccionario = new Dictionary<string, string>();

            // Dates are passed to the layout as dd/MM/yyyy text, for example "05/03/2024".
            diccionario["FechaDesde"] = dtpDesde.Value.ToString("dd/MM/yyyy");
            diccionario["FechaHasta"] = dtpHasta.Value.ToString("dd/MM/yyyy");
            diccionario["RazonSocial"] = razon_social;
            diccionario["Fantasia"] = fantasia;
            diccionario["Columna_1"] = reporte.Header_Columna_1;
            diccionario["Columna_2"] = reporte.Header_Columna_2;
            diccionario["Columna_3"] = reporte.Header_Columna_3;
            diccionario["Columna_4"] = reporte.Header_Columna_4;

            frmVisualizadorReportes frmReportes = null;
            if ((uint)tamano_impresion <= 2U)
                frmReportes = new frmVisualizadorReportes("Delta.Reportes.FacturarReportes.LayoutListadoDocumentosGeneradosPorArticulo.rdlc", reporte, (IEnumerable)null, diccionario);
            else
                frmReportes = new frmVisualizadorReportes("Delta.Reportes.FacturarReportes.LayoutListadoDocumentosGeneradosPorArticulo.rdlc", reporte, (IEnumerable)null, diccionario);
            frmReportes.NombreReporte = "Listado Documentos Generados Por Artículo";
            if (documentos_buscados.Count == 3)
                if ((int)documentos_buscados[0] == (int)Documento.TipoDocum.Presupuesto)
                {
                    frmReportes.NombreReporte = "Listado Presupuestos Generados Por Artículo";
                }

            frmReportes.CargarReporte(Reportes.TipoReporte.ListadoComprobantes, 0);

            return frmReportes;
        }

        /// <summary>
        /// Raised on the printing thread. The button reset is handed to InvokeSiAbierto from FormEx
        /// instead of touching the control directly from that thread.
        /// </summary>
        private void frmListado_reporteDocumentos()
        {
            InvokeSiAbierto(ReactivarBotonImprimir);
        }

        /// <summary>
        /// Restores the caption and the right padding saved in ImprimirDocumentos, then re-enables
        /// the button and gives it focus.
        /// </summary>
        private void ReactivarBotonImprimir()
        {
            btnImprimirListadoDocumentos.Text = txtImprimirDocumentos;
            btnImprimirListadoDocumentos.Padding = new Padding(0, 0, paddingImprimirDocumentos, 0);
            btnImprimirListadoDocumentos.Enabled = true;
            btnImprimirListadoDocumentos.Focus();
        }

        #endregion

        #region Excel

        private void btnExportalExcel_Click(object sender, EventArgs e)
        {
            ExportarExcel();
        }

        /// <summary>
        /// Asks for a target .xls file and removes any existing file at that path. It then queries
        /// the report again and writes headers, one row per article and a totals row into a single
        /// worksheet. The export button is disabled while the workbook is written and enabled again
        /// on every exit path.
        /// </summary>
        private void ExportarExcel()
        {
            DateTime desde = dtpDesde.Value;
            DateTime hasta = dtpHasta.Value;

            String nomPrestador = "";
            Int16 numPV = (short)cmbPuntoVenta.SelectedValue;

            // Only the months are compared. A range from 15 March to 10 March of the next year
            // still counts as one month and takes the month name.
            if (desde.Month.Equals(hasta.Month))
            {
                // Month numbers start at 1, so March (3) reads index 2 of the month list.
                nomPrestador = Utils.ObtenerMesesDelAño()[desde.Month - 1];
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            String filter = "Documentos Gravados por Mes";
            if (documentos_buscados != null)
                if (documentos_buscados.Count == 3)
                    if ((int)documentos_buscados[0] == (int)Documento.TipoDocum.Presupuesto)
                    {
                        filter = "Presupuestos Gravados por Mes";
                    }

            if (string.IsNullOrEmpty(nomPrestador))
            {
                // The text before the bar is the file-type description shown in the dialog, and
                // "*.xls" is the pattern it filters on.
                saveFileDialog.Filter = filter + " - " +
                            Configuracion.Parametros.Rsocial + ", " +
                            Utils.DateTime2ArgDate(Configuracion.FechaActual) + "|*.xls";
            }
            else
            {
                saveFileDialog.Filter = filter + " - " +
                            Configuracion.Parametros.Rsocial + ", " +
                            nomPrestador + ", " +
                            desde.Year.ToString() + "|*.xls";
            }

            saveFileDialog.Title = "Especificar ubicación y nombre del archivo a exportar";
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                DialogResult dr = MessageBox.Show(this, "Proceso cancelado por el usuario. ¿Desea volver a la pantalla anterior?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                btnExportalExcel.Enabled = true;
                return;
            }
            string ubicacion = saveFileDialog.FileName;
            // An existing file is deleted first. If it is still there afterwards, for example
            // because it is open elsewhere, the export stops with a warning.
            if (File.Exists(ubicacion))
            {
                bool respuesta = Utils.BorrarArchivo(ubicacion, true, false, false);
                if (File.Exists(ubicacion))
                {
                    DialogResult dr = MessageBox.Show("No se puede exportar la tabla si el Excel donde se desea plasmar está abierto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnExportalExcel.Enabled = true;
                    return;
                }
            }

            // Same query and arguments as ListarDocumentos, but the result replaces reporte with
            // rows that have not been reformatted. The grid keeps showing the earlier rows.
            if (documentos_buscados != null && documentos_buscados.Count == 3 && (int)documentos_buscados[0] == (int)Documento.TipoDocum.Presupuesto)
            {
                reporte = Reportes.ReportePresupuestosGeneradosAgrupados(ReporteDocumentosGeneradosAgrupados.AgrupadoPor.Articulos, documentos_buscados, dtpDesde.Value, dtpHasta.Value, !chkIncluirPresupuestosCancelados.Checked, null, numPV, true, null, columna_orden, false);
            }
            else
            {
                reporte = Reportes.ReporteDocumentosGeneradosAgrupados(ReporteDocumentosGeneradosAgrupados.AgrupadoPor.Articulos, documentos_buscados, dtpDesde.Value, dtpHasta.Value, false, null, numPV, true, null, columna_orden, false, false);
            }

            // A report with no rows stops the export before any file is written.
            if (reporte.FilasReporte == null || reporte.FilasReporte.Count() == 0)
            {
                DialogResult dr = MessageBox.Show("Expirado el tiempo de espera de la coexión con el servidor, intente exportar a Excel nuevamente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                btnExportalExcel.Enabled = true;
                return;
            }
            else
            {
                btnExportalExcel.Enabled = false;
            }

            Application.DoEvents();
            Workbook workbook = new Workbook();
            Worksheet worksheet = null;
            if (string.IsNullOrEmpty(nomPrestador))
            {
                worksheet = new Worksheet(filter + " - Listado");
            }
            else
            {
                worksheet = new Worksheet(filter + " - " + nomPrestador + ", " + desde.Year.ToString());
            }
            //0=Codigo,1=Descripcion,2=Cantidad,3=Total

            ushort ancho = (ushort)100;

            // Number format built from the configured count of decimals and used for every numeric
            // cell below.
            String decimales = Utils.ObtenerFormatoDecimal(Configuracion.Parametros.Decimales_n);

            // Column widths by header: 200, 300, 100, 200 and 100. Dictionary.Add throws if two
            // headers are equal.
            Dictionary<string, ushort> columnasAncho = new Dictionary<string, ushort>();
            columnasAncho.Add(reporte.Header_Columna_1, (ushort)(ancho * 2));
            columnasAncho.Add(reporte.Header_Columna_2, (ushort)(ancho * 3));
            columnasAncho.Add(reporte.Header_Columna_3, (ushort)ancho);
            columnasAncho.Add(reporte.Header_Columna_4, (ushort)(ancho * 2));
            columnasAncho.Add(reporte.Header_Columna_5, (ushort)ancho);

            ushort contadorColumnas = 0;
            // Row 0 receives the headers in the order the keys are listed. Data cells find their
            // column with Array.IndexOf over the same key array, so each value lands under its own
            // header.
            foreach (String k in columnasAncho.Keys)
            {
                worksheet.Cells[0, contadorColumnas] = new Cell(k);
                worksheet.Cells.ColumnWidth[contadorColumnas] = columnasAncho[k];
                contadorColumnas += 1;
            }
            int i = 0;
            String[] columnasArray = columnasAncho.Keys.ToArray();
            foreach (ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila filaActual in reporte.FilasReporte)
            {
                double celdaColumna3, celdaColumna4;
                // A value that does not parse leaves 0, which is written as zero in the decimal
                // format.
                bool A3 = double.TryParse(filaActual.Columna_3, out celdaColumna3);
                bool A4 = double.TryParse(filaActual.Columna_4, out celdaColumna4);
                worksheet.Cells[1 + i, Array.IndexOf(columnasArray, reporte.Header_Columna_1)] = new Cell(filaActual.Columna_1);
                worksheet.Cells[1 + i, Array.IndexOf(columnasArray, reporte.Header_Columna_2)] = new Cell(filaActual.Columna_2);
                worksheet.Cells[1 + i, Array.IndexOf(columnasArray, reporte.Header_Columna_3)] = new Cell(celdaColumna3.ToString(decimales));
                worksheet.Cells[1 + i, Array.IndexOf(columnasArray, reporte.Header_Columna_4)] = new Cell(celdaColumna4.ToString(decimales));
                i += 1;
            }

            // Fila de totales
            i = i + 2;
            // The totals go two rows below the last data row. With five articles in rows 1 to 5, i
            // ends at 5 and the totals land in row 7, leaving row 6 blank.
            worksheet.Cells[i, Array.IndexOf(columnasArray, reporte.Header_Columna_2)] = new Cell("TOTALES");
            worksheet.Cells[i, Array.IndexOf(columnasArray, reporte.Header_Columna_3)] = new Cell(reporte.DatosReporte[0].total_cantidad.ToString(decimales));
            worksheet.Cells[i, Array.IndexOf(columnasArray, reporte.Header_Columna_4)] = new Cell(reporte.DatosReporte[0].total_documentos.ToString(decimales));
            
            // Writes an empty cell in column 0 every second row until the sheet's row collection
            // reaches 100 rows.
            while(worksheet.Cells.Rows.Count < 100)
            {
                i = i + 2;
                worksheet.Cells[i, 0] = new Cell("");
            }


            workbook.Worksheets.Add(worksheet);
            try
            {
                // If saving fails, the full exception text is shown and any partially written file
                // is deleted.
                workbook.Save(ubicacion);
                DialogResult result = MessageBox.Show(this, "Archivo Exportado a Excel exitosamente:\n" + ubicacion + ".\n¿Abrir el archivo?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                DialogResult dr = MessageBox.Show(this, ex.ToString(), "Error al exportar a Excel.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (File.Exists(ubicacion))
                {
                    bool respuesta = Utils.BorrarArchivo(ubicacion, true, false, false);
                }

            }
            // Reached after both a successful and a failed save, so the button always comes back.
            btnExportalExcel.Enabled = true;
        }
        #endregion

        #endregion

        /// <summary>
        /// CheckedChanged fires both for the button losing the check and for the button gaining it.
        /// A sender whose column already equals columna_orden returns early, so only a real change
        /// of sort order runs a new query. Exceptions from the relisting are swallowed.
        /// </summary>
        private void rdbOrdenarPor_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                string orden = string.Empty;
                switch (((RadioButton)sender).Name)
                {
                    case "rdbPorCodigo":
                        orden = "Columna_1";
                        break;
                    case "rdbPorCantidad":
                        orden = "Columna_3";
                        break;
                    case "rdbPorGravado":
                        orden = "Columna_4";
                        break;
                }
                if (columna_orden.Equals(orden))
                    return;
                columna_orden = orden;
                ListarDocumentos();
            }
            catch { }
        }

        private void ChkIncluirPresupuestosCancelados_CheckedChanged(object sender, EventArgs e)
        {
            // The listing is queued with BeginInvoke, so it runs after the CheckedChanged event
            // has finished rather than inside it.
            BeginInvoke(new MethodInvoker(delegate()
            {
                // Lists on the UI thread once the checkbox event has finished. Exceptions are
                // swallowed so a failure there cannot end the process.
                try { ListarDocumentos(); }
                catch { }
            }));
        }

        /// <summary>
        /// Disposes the designer component container and then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid and the "Obteniendo información..." label share one position
        /// and size so that the label can cover the grid. The column-width button and the
        /// cancelled-budgets checkbox start hidden, and rdbPorGravado starts checked, matching the
        /// initial columna_orden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListarDocumentosPorArticulo));
            this.gbxHasta = new GroupBox();
            this.dtpHasta = new DateTimePicker();
            this.gbxDesde = new GroupBox();
            this.dtpDesde = new DateTimePicker();
            this.gbxDocumentos = new GroupBox();
            this.rdbPorGravado = new RadioButton();
            this.rdbPorCantidad = new RadioButton();
            this.rdbPorCodigo = new RadioButton();
            this.lblObteniendoInformacion = new Label();
            this.dgvDocumentos = new DataGridView();
            this.btnImprimirListadoDocumentos = new Button();
            this.btnColumnsWidth = new Button();
            this.txtGravado = new TextBoxEx();
            this.lblGravado = new Label();
            this.btnListar = new Button();
            this.gbxPuntoVenta = new GroupBox();
            this.cmbPuntoVenta = new ComboBoxEx();
            this.btnExportalExcel = new Button();
            this.txtCantidad = new TextBoxEx();
            this.lblCantidad = new Label();
            this.chkIncluirPresupuestosCancelados = new CheckBox();
            this.gbxHasta.SuspendLayout();
            this.gbxDesde.SuspendLayout();
            this.gbxDocumentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentos)).BeginInit();
            this.gbxPuntoVenta.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxHasta
            // 
            this.gbxHasta.Controls.Add(this.dtpHasta);
            this.gbxHasta.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbxHasta.Location = new Point(150, 12);
            this.gbxHasta.Name = "gbxHasta";
            this.gbxHasta.Size = new Size(130, 50);
            this.gbxHasta.TabIndex = 1;
            this.gbxHasta.TabStop = false;
            this.gbxHasta.Text = "Hasta";
            // 
            // dtpHasta
            // 
            this.dtpHasta.Format = DateTimePickerFormat.Short;
            this.dtpHasta.Location = new Point(10, 20);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new Size(110, 20);
            this.dtpHasta.TabIndex = 0;
            this.dtpHasta.Tag = "";
            // 
            // gbxDesde
            // 
            this.gbxDesde.Controls.Add(this.dtpDesde);
            this.gbxDesde.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbxDesde.Location = new Point(12, 12);
            this.gbxDesde.Name = "gbxDesde";
            this.gbxDesde.Size = new Size(130, 50);
            this.gbxDesde.TabIndex = 0;
            this.gbxDesde.TabStop = false;
            this.gbxDesde.Text = "Desde";
            // 
            // dtpDesde
            // 
            this.dtpDesde.Format = DateTimePickerFormat.Short;
            this.dtpDesde.Location = new Point(10, 20);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new Size(110, 20);
            this.dtpDesde.TabIndex = 0;
            this.dtpDesde.Tag = "";
            // 
            // gbxDocumentos
            // 
            this.gbxDocumentos.Controls.Add(this.rdbPorGravado);
            this.gbxDocumentos.Controls.Add(this.rdbPorCantidad);
            this.gbxDocumentos.Controls.Add(this.rdbPorCodigo);
            this.gbxDocumentos.Controls.Add(this.lblObteniendoInformacion);
            this.gbxDocumentos.Controls.Add(this.dgvDocumentos);
            this.gbxDocumentos.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.gbxDocumentos.Location = new Point(12, 68);
            this.gbxDocumentos.Name = "gbxDocumentos";
            this.gbxDocumentos.Size = new Size(776, 420);
            this.gbxDocumentos.TabIndex = 4;
            this.gbxDocumentos.TabStop = false;
            this.gbxDocumentos.Text = "Listado Documentos Generados Por Artículo";
            // 
            // rdbPorGravado
            // 
            this.rdbPorGravado.AutoSize = true;
            this.rdbPorGravado.Checked = true;
            this.rdbPorGravado.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.rdbPorGravado.Location = new Point(220, 19);
            this.rdbPorGravado.Name = "rdbPorGravado";
            this.rdbPorGravado.Size = new Size(84, 17);
            this.rdbPorGravado.TabIndex = 2;
            this.rdbPorGravado.TabStop = true;
            this.rdbPorGravado.Text = "Por Gravado";
            this.rdbPorGravado.UseVisualStyleBackColor = true;
            // 
            // rdbPorCantidad
            // 
            this.rdbPorCantidad.AutoSize = true;
            this.rdbPorCantidad.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.rdbPorCantidad.Location = new Point(110, 19);
            this.rdbPorCantidad.Name = "rdbPorCantidad";
            this.rdbPorCantidad.Size = new Size(85, 17);
            this.rdbPorCantidad.TabIndex = 1;
            this.rdbPorCantidad.Text = "Por Cantidad";
            this.rdbPorCantidad.UseVisualStyleBackColor = true;
            // 
            // rdbPorCodigo
            // 
            this.rdbPorCodigo.AutoSize = true;
            this.rdbPorCodigo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.rdbPorCodigo.Location = new Point(10, 19);
            this.rdbPorCodigo.Name = "rdbPorCodigo";
            this.rdbPorCodigo.Size = new Size(76, 17);
            this.rdbPorCodigo.TabIndex = 0;
            this.rdbPorCodigo.Text = "Por Código";
            this.rdbPorCodigo.UseVisualStyleBackColor = true;
            // 
            // lblObteniendoInformacion
            // 
            this.lblObteniendoInformacion.BackColor = SystemColors.Window;
            this.lblObteniendoInformacion.Location = new Point(10, 45);
            this.lblObteniendoInformacion.Name = "lblObteniendoInformacion";
            this.lblObteniendoInformacion.Size = new Size(756, 365);
            this.lblObteniendoInformacion.TabIndex = 4;
            this.lblObteniendoInformacion.Text = "Obteniendo información...";
            this.lblObteniendoInformacion.TextAlign = ContentAlignment.MiddleCenter;
            this.lblObteniendoInformacion.Visible = false;
            // 
            // dgvDocumentos
            // 
            this.dgvDocumentos.AllowUserToAddRows = false;
            this.dgvDocumentos.AllowUserToDeleteRows = false;
            this.dgvDocumentos.AllowUserToResizeColumns = false;
            this.dgvDocumentos.AllowUserToResizeRows = false;
            this.dgvDocumentos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDocumentos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocumentos.Location = new Point(10, 45);
            this.dgvDocumentos.MultiSelect = false;
            this.dgvDocumentos.Name = "dgvDocumentos";
            this.dgvDocumentos.ReadOnly = true;
            this.dgvDocumentos.RowHeadersVisible = false;
            this.dgvDocumentos.ScrollBars = ScrollBars.Vertical;
            this.dgvDocumentos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocumentos.Size = new Size(756, 365);
            this.dgvDocumentos.TabIndex = 3;
            this.dgvDocumentos.Leave += new EventHandler(this.dgvDocumentos_Leave);
            this.dgvDocumentos.MouseClick += new MouseEventHandler(this.dgvDocumentos_MouseClick);
            // 
            // btnImprimirListadoDocumentos
            // 
            this.btnImprimirListadoDocumentos.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimirListadoDocumentos.Image = DeltaGestion.Properties.Resources.imprimir32x32;
            this.btnImprimirListadoDocumentos.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnImprimirListadoDocumentos.Location = new Point(562, 524);
            this.btnImprimirListadoDocumentos.Margin = new Padding(0);
            this.btnImprimirListadoDocumentos.Name = "btnImprimirListadoDocumentos";
            this.btnImprimirListadoDocumentos.Padding = new Padding(0, 0, 10, 0);
            this.btnImprimirListadoDocumentos.Size = new Size(110, 45);
            this.btnImprimirListadoDocumentos.TabIndex = 9;
            this.btnImprimirListadoDocumentos.Text = "Imprimir";
            this.btnImprimirListadoDocumentos.TextAlign = ContentAlignment.MiddleRight;
            this.btnImprimirListadoDocumentos.UseVisualStyleBackColor = true;
            this.btnImprimirListadoDocumentos.Click += new EventHandler(this.btnImprimirListadoDocumentos_Click);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.btnColumnsWidth.Location = new Point(708, 12);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new Size(80, 23);
            this.btnColumnsWidth.TabIndex = 12;
            this.btnColumnsWidth.Text = "Columnas";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new EventHandler(this.btnColumnsWidth_Click);
            // 
            // txtGravado
            // 
            this.txtGravado.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtGravado.Location = new Point(406, 494);
            this.txtGravado.Multiline = true;
            this.txtGravado.Name = "txtGravado";
            this.txtGravado.ReadOnly = true;
            this.txtGravado.SelectTextOnFocus = true;
            this.txtGravado.Size = new Size(150, 22);
            this.txtGravado.TabIndex = 8;
            this.txtGravado.Tag = "";
            this.txtGravado.TextAlign = HorizontalAlignment.Right;
            // 
            // lblGravado
            // 
            this.lblGravado.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblGravado.Location = new Point(290, 497);
            this.lblGravado.Name = "lblGravado";
            this.lblGravado.Size = new Size(110, 20);
            this.lblGravado.TabIndex = 7;
            this.lblGravado.Text = "Total Gravado:";
            this.lblGravado.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnListar
            // 
            this.btnListar.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnListar.Image = DeltaGestion.Properties.Resources.impuestos32x32;
            this.btnListar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnListar.Location = new Point(496, 12);
            this.btnListar.Margin = new Padding(0);
            this.btnListar.Name = "btnListar";
            this.btnListar.Padding = new Padding(0, 0, 10, 0);
            this.btnListar.Size = new Size(110, 50);
            this.btnListar.TabIndex = 3;
            this.btnListar.Text = "Listar";
            this.btnListar.TextAlign = ContentAlignment.MiddleRight;
            this.btnListar.UseVisualStyleBackColor = true;
            this.btnListar.Click += new EventHandler(this.btnListar_Click);
            // 
            // gbxPuntoVenta
            // 
            this.gbxPuntoVenta.Controls.Add(this.cmbPuntoVenta);
            this.gbxPuntoVenta.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbxPuntoVenta.Location = new Point(288, 12);
            this.gbxPuntoVenta.Name = "gbxPuntoVenta";
            this.gbxPuntoVenta.Size = new Size(200, 50);
            this.gbxPuntoVenta.TabIndex = 2;
            this.gbxPuntoVenta.TabStop = false;
            this.gbxPuntoVenta.Text = "Punto de Venta";
            // 
            // cmbPuntoVenta
            // 
            this.cmbPuntoVenta.CancelKeys = false;
            this.cmbPuntoVenta.FormattingEnabled = true;
            this.cmbPuntoVenta.Location = new Point(10, 19);
            this.cmbPuntoVenta.Name = "cmbPuntoVenta";
            this.cmbPuntoVenta.Size = new Size(180, 21);
            this.cmbPuntoVenta.TabIndex = 0;
            // 
            // btnExportalExcel
            // 
            this.btnExportalExcel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnExportalExcel.Image = DeltaGestion.Properties.Resources.impuestos32x32;
            this.btnExportalExcel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnExportalExcel.Location = new Point(678, 524);
            this.btnExportalExcel.Name = "btnExportalExcel";
            this.btnExportalExcel.Padding = new Padding(0, 0, 10, 0);
            this.btnExportalExcel.Size = new Size(110, 45);
            this.btnExportalExcel.TabIndex = 10;
            this.btnExportalExcel.Text = "Exportar a Excel";
            this.btnExportalExcel.TextAlign = ContentAlignment.MiddleRight;
            this.btnExportalExcel.UseVisualStyleBackColor = true;
            this.btnExportalExcel.Click += new EventHandler(this.btnExportalExcel_Click);
            // 
            // txtCantidad
            // 
            this.txtCantidad.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCantidad.Location = new Point(118, 494);
            this.txtCantidad.Multiline = true;
            this.txtCantidad.Name = "txtCantidad";
            this.txtCantidad.ReadOnly = true;
            this.txtCantidad.SelectTextOnFocus = true;
            this.txtCantidad.Size = new Size(150, 22);
            this.txtCantidad.TabIndex = 6;
            this.txtCantidad.Tag = "";
            this.txtCantidad.TextAlign = HorizontalAlignment.Right;
            // 
            // lblCantidad
            // 
            this.lblCantidad.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblCantidad.Location = new Point(12, 497);
            this.lblCantidad.Name = "lblCantidad";
            this.lblCantidad.Size = new Size(100, 20);
            this.lblCantidad.TabIndex = 5;
            this.lblCantidad.Text = "Total Cantidad:";
            this.lblCantidad.TextAlign = ContentAlignment.MiddleRight;
            // 
            // chkIncluirPresupuestosCancelados
            // 
            this.chkIncluirPresupuestosCancelados.AutoSize = true;
            this.chkIncluirPresupuestosCancelados.Location = new Point(614, 30);
            this.chkIncluirPresupuestosCancelados.Name = "chkIncluirPresupuestosCancelados";
            this.chkIncluirPresupuestosCancelados.Size = new Size(170, 17);
            this.chkIncluirPresupuestosCancelados.TabIndex = 11;
            this.chkIncluirPresupuestosCancelados.Text = "Incluir presupuestos cancelados";
            this.chkIncluirPresupuestosCancelados.UseVisualStyleBackColor = true;
            this.chkIncluirPresupuestosCancelados.Visible = false;
            // 
            // frmListarDocumentosPorArticulo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 580);
            this.Controls.Add(this.chkIncluirPresupuestosCancelados);
            this.Controls.Add(this.txtCantidad);
            this.Controls.Add(this.lblCantidad);
            this.Controls.Add(this.btnExportalExcel);
            this.Controls.Add(this.gbxPuntoVenta);
            this.Controls.Add(this.btnImprimirListadoDocumentos);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.gbxDocumentos);
            this.Controls.Add(this.gbxHasta);
            this.Controls.Add(this.txtGravado);
            this.Controls.Add(this.btnListar);
            this.Controls.Add(this.lblGravado);
            this.Controls.Add(this.gbxDesde);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new Padding(0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmListarDocumentosPorArticulo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Documentos Generados Por Artículo";
            this.FormClosing += new FormClosingEventHandler(this.frmListarDocumentosPorArticulo_FormClosing);
            this.Shown += new EventHandler(this.frmListarDocumentosPorArticulo_Shown);
            this.gbxHasta.ResumeLayout(false);
            this.gbxDesde.ResumeLayout(false);
            this.gbxDocumentos.ResumeLayout(false);
            this.gbxDocumentos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentos)).EndInit();
            this.gbxPuntoVenta.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
