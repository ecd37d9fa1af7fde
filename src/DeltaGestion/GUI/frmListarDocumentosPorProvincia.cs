/*
 * Shows the invoices issued between two dates, grouped by province, in a grid with net and tax
 * totals, and can print or export the same report to an XLS sheet. The grid is filled only by
 * ListarDocumentos. That method runs on the first showing, on the Listar button, on a change of
 * letter or point of sale, and on a document-emitted notification from DatosGenerales. The last
 * report built is kept in the reporte field and shared by the grid, the print path and the export,
 * and the export rebuilds it from the current filters before writing. Printing prepares and prints
 * the report on a separate STA thread, then restores the print button when the viewer raises
 * reporteImpreso.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// Report form whose grid columns are generated from the properties of the report's row
    /// objects; one open copy is handed out through GetInstance.
    /// </summary>
    public class frmListarDocumentosPorProvincia : FormEx
    {
        #region Constructor y variables

        /// <summary>
        /// The single open instance. The FormClosing handler clears it, so the next GetInstance
        /// call builds a fresh form instead of returning a closed one.
        /// </summary>
        private static frmListarDocumentosPorProvincia _instance;
        /// <summary>
        /// Caption of the documents group box, captured at the end of the constructor once
        /// InitializeComponent has set it.
        /// </summary>
        private string gbxDocumentosDescripcion;

        /// <summary>
        /// The last report built, by ListarDocumentos or by ExportarExcel. Printing reads its
        /// headers and rows, so a print that follows an export uses the export's report.
        /// </summary>
        private Objetos.ReporteDocumentosGeneradosAgrupados reporte;
        /// <summary>
        /// Document types passed to every report query; the constructor sets it to Factura only.
        /// </summary>
        private List<Objetos.Documento.TipoDocum> documentos_buscados;
        private List<string> letras_documentos;
        private Boolean _proponeComandera;
        /// <summary>
        /// Print size and printer taken from a point of sale that accepts a comandera. They are
        /// proposed to the printer dialog only while _proponeComandera is true.
        /// </summary>
        private Objetos.PuntoVenta.TamanosImpresionElectronica tamano_comandera;
        private string impresora_propuesta;

        public frmListarDocumentosPorProvincia()
        {
            gbxDocumentosDescripcion = String.Empty;
            impresora_propuesta = String.Empty;

            InitializeComponent();

            // Columns are generated from the public properties of the report rows;
            // ListarDocumentos then renames or hides them.
            dgvDocumentos.AutoGenerateColumns = true;
            dgvDocumentos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            try
            {
                // DoubleBuffered is not public on DataGridView, so it is set through reflection to
                // reduce flicker on refills. Any failure is swallowed and only loses the
                // buffering.
                typeof(DataGridView).InvokeMember("DoubleBuffered",
                    BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty,
                    null, dgvDocumentos, new object[] { true });
            }
            catch { }

            Utils.SetearRangoFechaMesAnterior(dtpDesde, dtpHasta);

            // The custom palette applies only when the configuration turns default colours off.
            // Header visual styles are disabled so the grid's own styling takes effect.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnListar.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                dgvDocumentos.EnableHeadersVisualStyles = false;
                dgvDocumentos.DefaultCellStyle.BackColor =
                    Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvDocumentos.BackgroundColor =
                    Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                lblObteniendoInformacion.BackColor =
                    Configuracion.Colores.BackColorPrincipalGrillaFacturador;

                btnImprimirListadoDocumentos.BackColor =
                    Configuracion.Colores.BackColorPrincipalControles;
                btnExportalExcel.BackColor =
                    Configuracion.Colores.BackColorPrincipalControles;
                txtGravado.BackColor =
                    Configuracion.Colores.BackColorPrincipalControles;
                txtIIBB.BackColor =
                    Configuracion.Colores.BackColorPrincipalControles;
            }

            List<Objetos.Documento.TipoDocum> docs = new List<Objetos.Documento.TipoDocum>();
            docs.Add(Objetos.Documento.TipoDocum.Factura);
            documentos_buscados = docs;
            List<Objetos.Documento.TipoDocum> tdocsomit =
                Negocio.DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(documentos_buscados);
            
            // Both combos are filled before their SelectedValueChanged handlers are attached.
            // Setting DataSource and SelectedIndex = 0 here therefore does not start a listing
            // before the form is shown.
            CargarLetras();
            CargarPuntosVenta();

            cmbLetra.SelectedValueChanged += new EventHandler(cmbLetra_SelectedValueChanged);
            cmbPuntoVenta.SelectedValueChanged += new EventHandler(cmbPuntoVenta_SelectedValueChanged);

            // Relists whenever a document is emitted. The FormClosing handler removes this
            // subscription so a closed form is neither refreshed nor kept referenced by
            // DatosGenerales.
            DatosGenerales.documentoEmitido += new DatosGenerales._DocumentoEmitido(DatosGenerales_documentoEmitido);

            gbxDocumentosDescripcion = gbxDocumentos.Text;
        }
        /// <summary>
        /// Returns the open form, or creates one when there is none. There is no locking, so
        /// callers are expected to be on the UI thread.
        /// </summary>
        public static frmListarDocumentosPorProvincia GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmListarDocumentosPorProvincia();
            }
            return _instance;
        }

        /// <summary>
        /// Relists on every letter change. The null check skips the moment when the selection is
        /// empty, such as while the data source is being replaced.
        /// </summary>
        private void cmbLetra_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbLetra.SelectedItem != null)
            {
                ListarDocumentos();
            }
        }
        private void cmbPuntoVenta_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbPuntoVenta.SelectedItem != null)
            {
                ListarDocumentos();
            }
        }

        /// <summary>
        /// DoEvents lets the form paint before ListarDocumentos blocks the UI thread with the
        /// query.
        /// </summary>
        private void frmListarDocumentosPorProvincia_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            ListarDocumentos();
        }
        /// <summary>
        /// Undoes every subscription made in the constructor and clears the singleton, so
        /// GetInstance creates a new form after this one closes.
        /// </summary>
        private void frmListarDocumentosPorProvincia_FormClosing(object sender, FormClosingEventArgs e)
        {
            DatosGenerales.documentoEmitido -= DatosGenerales_documentoEmitido;
            cmbLetra.SelectedValueChanged -= new EventHandler(cmbLetra_SelectedValueChanged);
            cmbPuntoVenta.SelectedValueChanged -= new EventHandler(cmbPuntoVenta_SelectedValueChanged);
            _instance = null;
        }

        /// <summary>
        /// The first entry, TODAS, means no letter filter; ListarDocumentos and ExportarExcel
        /// compare the selected text against it.
        /// </summary>
        private void CargarLetras()
        {
            letras_documentos = new List<string>();
            letras_documentos.Add("TODAS");
            letras_documentos.AddRange(Negocio.DocumentoNegocio.ObtenerLetrasPosibles());
            cmbLetra.DataSource = letras_documentos;
            cmbLetra.SelectedIndex = 0;
        }
        private void CargarPuntosVenta()
        {
            List<Objetos.PuntoVenta> lstPVsource = new List<Objetos.PuntoVenta>();
            lstPVsource.Add(new Objetos.PuntoVenta() { Numero_en_letras = "TODOS" });
            lstPVsource.AddRange(DatosGenerales.puntos_venta);
            cmbPuntoVenta.DataSource = lstPVsource;
            cmbPuntoVenta.ValueMember = "Id";
            cmbPuntoVenta.DisplayMember = "Numero_en_letras";
            cmbPuntoVenta.SelectedIndex = 0;
        }
        private void DatosGenerales_documentoEmitido(int id_entidad)
        {
            ListarDocumentos();
        }

        private void btnListar_Click(object sender, EventArgs e)
        {
            ListarDocumentos();
        }

        /// <summary>
        /// Rebuilds the grid in this order: check the date range, read the letter and point-of-sale
        /// filters, work out the proposed printer, query the report grouped by provinces, relabel
        /// the generic columns and show the two totals. Everything runs synchronously on the UI
        /// thread.
        /// </summary>
        private void ListarDocumentos()
        {
            // An inverted range is rejected before the grid is touched, so the previous listing
            // stays visible.
            if (dtpHasta.Value < dtpDesde.Value)
            {
                DialogResult devolver = MessageBox.Show("El desde no puede ser mayor al Hasta", "Delta",
                   MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The source is detached and the rows and columns dropped so that AutoGenerateColumns
            // builds a fresh column set from the new rows.
            dgvDocumentos.DataSource = null;
            dgvDocumentos.Rows.Clear();
            dgvDocumentos.Columns.Clear();
            dgvDocumentos.Enabled = false;
            dgvDocumentos.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvDocumentos.Font = new Font(dgvDocumentos.Font.FontFamily, 9F);

            //Leo la letra
            List<Objetos.Documento.TipoDocum> filtro_docs = documentos_buscados;
            // A null letter means every letter. Selecting TODAS sends null, while selecting a
            // letter sends that letter's text.
            String letra_buscada = null;
            if (!cmbLetra.SelectedItem.ToString().Equals("TODAS"))
            {
                letra_buscada = cmbLetra.SelectedItem.ToString();
            }

            //Leo el punto de venta
            short pdv = Convert.ToInt16(cmbPuntoVenta.SelectedValue);
            // A positive number takes its settings from that point of sale. Otherwise each
            // configured point is checked in order, and the first that accepts a comandera
            // supplies the size and printer. If none accepts one, the previously stored size and
            // printer are left as they were.
            if (pdv > 0)
            {
                Objetos.PuntoVenta punto_venta = new Objetos.PuntoVenta(pdv);
                this._proponeComandera = Negocio.PuntoVentaNegocio.AceptaComandera(punto_venta);
                this.tamano_comandera = punto_venta.TamanoImpresion;
                this.impresora_propuesta = punto_venta.Impresora_local;
            }
            else
            {
                this._proponeComandera = false;
                foreach (Objetos.PuntoVenta oPuntoVenta in DatosGenerales.puntos_venta)
                {
                    this._proponeComandera = Negocio.PuntoVentaNegocio.AceptaComandera(oPuntoVenta);
                    if (this._proponeComandera)
                    {
                        this.tamano_comandera = oPuntoVenta.TamanoImpresion;
                        this.impresora_propuesta = oPuntoVenta.Impresora_local;
                        break;
                    }
                }
            }
            this._proponeComandera = false;

            txtGravado.Text = string.Empty;
            txtIIBB.Text = string.Empty;

            // DoEvents paints the "obtaining information" label before the blocking query starts.
            lblObteniendoInformacion.Visible = true;
            Application.DoEvents();

            //Listo los documentos
            reporte = Objetos.Reportes.ReporteDocumentosGeneradosAgrupados(
                Objetos.ReporteDocumentosGeneradosAgrupados.AgrupadoPor.Provincias,
                filtro_docs, dtpDesde.Value, dtpHasta.Value,
                true, letra_buscada, pdv, false, null, null, false, false);

            // DatosReporte[0] is read here and again for the totals without any check, so the
            // report must contain at least one data block.
            reporte.DatosReporte[0].titulo = "Período";

            dgvDocumentos.DataSource = reporte.FilasReporte;

            lblObteniendoInformacion.Visible = false;
            dgvDocumentos.Enabled = true;

            // Matching is on HeaderText, which at this point still holds the generated property
            // name. Columna_1 to Columna_5 take the report's header texts and right alignment, and
            // every other generated column is hidden. Only Columna_4 gets the grouped format:
            // 1234.5 shows as 1,234.50 and 2.125 as 2.125, with separators from the current
            // culture.
            foreach (DataGridViewColumn c in dgvDocumentos.Columns)
            {
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                String name = c.HeaderText;

                if (name.Equals("Columna_1"))
                {
                    c.HeaderText = reporte.Header_Columna_1;
                    c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    continue;
                }
                if (name.Equals("Columna_2"))
                {
                    c.HeaderText = reporte.Header_Columna_2;
                    c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    continue;
                }
                if (name.Equals("Columna_3"))
                {
                    c.HeaderText = reporte.Header_Columna_3;
                    c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    continue;
                }
                if (name.Equals("Columna_4"))
                {
                    c.HeaderText = reporte.Header_Columna_4;
                    c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    c.DefaultCellStyle.Format = "#,##0.00#";
                    continue;
                }
                if (name.Equals("Columna_5"))
                {
                    c.HeaderText = reporte.Header_Columna_5;
                    c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    continue;
                }
                c.Visible = false;
            }
            // While the vertical scrollbar is visible, Columna_2 gives up its width. For example,
            // 200 px minus a 17 px bar leaves 183, so the columns still fit the grid. The column
            // lookup requires that a Columna_2 was generated.
            VScrollBar vert = dgvDocumentos.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (vert != null)
            {
                if (vert.Visible)
                {
                    DataGridViewColumn oColumn = dgvDocumentos.Columns["Columna_2"];
                    oColumn.Width = oColumn.Width - vert.Width;
                }
            }
            // Both totals come from the report's first data block, rounded to two decimals and
            // formatted with the system numeric format.
            txtGravado.Text = Utils.redondear
                (reporte.DatosReporte[0].total_documentos, 2, false).ToString(Configuracion.FormatoNumericoSistema);
            txtIIBB.Text = Utils.redondear
                (reporte.DatosReporte[0].total_impuestos, 2, false).ToString(Configuracion.FormatoNumericoSistema);

            deseleccionarRows();
        }
        /// <summary>
        /// The first row's selection is cleared only when there are at least two rows; a single-row
        /// grid keeps its row selected.
        /// </summary>
        private void deseleccionarRows()
        {
            if (dgvDocumentos.Rows.Count > 1)
            {
                dgvDocumentos.Rows[0].Selected = false;
            }
        }
        /// <summary>
        /// A click on empty grid area drops the first-row selection.
        /// </summary>
        private void dgvDocumentos_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvDocumentos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows();
            }
        }
        #endregion

        #region Columnas de Grilla

        /// <summary>
        /// Makes the columns resizable and shows their measurements as produced by Utils; the
        /// designer keeps this button hidden.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            dgvDocumentos.AllowUserToResizeColumns = true;
            DialogResult devolver = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvDocumentos.Columns));
        }

        private void dgvDocumentos_Leave(object sender, EventArgs e)
        {
            deseleccionarRows();
        }
        #endregion

        #region Imprimir

        private void btnImprimirListadoDocumentos_Click(object sender, EventArgs e)
        {
            ImprimirDocumentos();
        }
        /// <summary>
        /// Asks for a printer, then prepares and prints the current report on a separate thread
        /// while the button reads Cancelar. The viewer's reporteImpreso event later restores the
        /// button.
        /// </summary>
        private void ImprimirDocumentos()
        {
            // AllowUserToAddRows is off, so an empty listing has zero rows and stops here.
            if (dgvDocumentos.Rows.Count < 1)
            {
                DialogResult devolver = MessageBox.Show("No hay datos para imprimir", "Delta",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            using (frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora())
            {
                // The dialog offers a size choice, with the stored size and printer preselected,
                // only when a comandera is proposed.
                if (_proponeComandera)
                {
                    frmImpresora.seleccionar_tamano = true;
                    frmImpresora.tamano_impresion_propuesto = this.tamano_comandera;
                    frmImpresora.impresora_propuesta = this.impresora_propuesta;
                }
                DialogResult devolver_frmImpresora = frmImpresora.ShowDialog(this, false);
                // An empty printer name means no printer was chosen, and nothing else is changed.
                if (String.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
                {
                    return;
                }

                // Caption and right padding are saved before relabelling so that
                // listado_reporteDocumentos can put them back.
                txtImprimirDocumentos = btnImprimirListadoDocumentos.Text;
                paddingImprimirDocumentos = btnImprimirListadoDocumentos.Padding.Right;
                btnImprimirListadoDocumentos.Text = "Cancelar";
                btnImprimirListadoDocumentos.Padding = new Padding(2, 0, 2, 0);
                btnImprimirListadoDocumentos.Enabled = true;

                bool foco = dgvDocumentos.Focus();

                // The dates are read on the UI thread before the worker starts.
                DateTime desde = dtpDesde.Value;
                DateTime hasta = dtpHasta.Value;
                Thread traspaso = new Thread(() =>
                {
                    frmVisualizadorReportes frmAux = PrepararReporteDocumentos
                        (desde, hasta, frmImpresora.tamano_impresion);
                    frmAux.reporteImpreso += new frmVisualizadorReportes._reporteImpreso(frmListado_reporteDocumentos);
                    frmAux.ImprimirReporte(frmImpresora.tamano_impresion,
                        frmImpresora.impresora_seleccionada, frmImpresora.copias, false);
                });
                // The viewer is a Windows Forms form, so the worker thread must use a
                // single-threaded apartment.
                traspaso.SetApartmentState(ApartmentState.STA);
                traspaso.Start();
            }
        }
        /// <summary>
        /// Builds the report viewer. Its parameters are the dates in the Utils date format, the
        /// Logo and Cuit_Fantasia pair, and the report's column headers.
        /// </summary>
        private frmVisualizadorReportes PrepararReporteDocumentos
            (DateTime desde, DateTime hasta, Objetos.PuntoVenta.TamanosImpresionElectronica tamano_impresion)
        {
            String fantasia = String.Empty;
            String cuit = String.Empty;
            // When Configuracion.Parametros.Fantasia is set, Logo carries it and Cuit_Fantasia the
            // CUIT label; otherwise both stay empty strings.
            if (!String.IsNullOrEmpty(Configuracion.Parametros.Fantasia))
            {
                fantasia = Configuracion.Parametros.Fantasia;
                cuit = "CUIT : ";
            }
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("Desde", Utils.DateTime2ArgDate(dtpDesde.Value));
            param.Add("Hasta", Utils.DateTime2ArgDate(dtpHasta.Value));
            param.Add("Logo", fantasia);
            param.Add("Cuit_Fantasia", cuit);
            param.Add("Header_Columna_1", reporte.Header_Columna_1);
            param.Add("Header_Columna_2", reporte.Header_Columna_2);
            param.Add("Header_Columna_3", reporte.Header_Columna_3);
            param.Add("Header_Columna_4", reporte.Header_Columna_4);
            param.Add("Header_Columna_5", reporte.Header_Columna_5);
            param.Add("Header_Columna_6", reporte.Header_Columna_5);
            param.Add("Header_Columna_7", reporte.Header_Columna_5);

            frmVisualizadorReportes frm = null;
            if ((Int16)tamano_impresion <= 13)
            {
                frm = new frmVisualizadorReportes
                ("ImprimirA5", reporte, null, param);
            }
            else
            {
                frm = new frmVisualizadorReportes
                ("ImprimirA5", reporte, null, param);
            }
            // The name and report type are set on the viewer, then CargarReporte loads the report.
            frm.NombreReporte = "Listado de Documentos";
            frm.CargarReporte(Objetos.Reportes.TipoReporte.ListadoComprobantes, 1);
            return frm;
        }
        /// <summary>
        /// Handles the viewer's reporteImpreso event, which is raised from the printing thread. The
        /// button restore goes through InvokeSiAbierto rather than touching the controls directly.
        /// </summary>
        private void frmListado_reporteDocumentos()
        {
            InvokeSiAbierto(listado_reporteDocumentos);
        }
        /// <summary>
        /// Restores the caption and right padding saved in ImprimirDocumentos. With the designer
        /// padding of 3,3,6,3, this gives the same padding back.
        /// </summary>
        private void listado_reporteDocumentos()
        {
            btnImprimirListadoDocumentos.Text = txtImprimirDocumentos;
            btnImprimirListadoDocumentos.Padding = new Padding(3, 3, paddingImprimirDocumentos, 3);
            btnImprimirListadoDocumentos.Enabled = true;
            bool foco = btnImprimirListadoDocumentos.Focus();
        }
        #endregion

        #region Exportar a Excel

        private void btnExportalExcel_Click(object sender, EventArgs e)
        {
            ExportarExcel();
        }
        /// <summary>
        /// Writes an XLS file of the report in this order: choose a file name, clear any existing
        /// file, rebuild the report from the current filters, write the header row, the data rows
        /// and a totals row, then save.
        /// </summary>
        private void ExportarExcel()
        {
            DateTime desde = dtpDesde.Value;
            DateTime hasta = dtpHasta.Value;
            String mes_o_periodo = String.Empty;
            String letra_buscada = null;
            if (!cmbLetra.SelectedItem.ToString().Equals("TODAS"))
            {
                letra_buscada = cmbLetra.SelectedItem.ToString();
            }
            short pdv = Convert.ToInt16(cmbPuntoVenta.SelectedValue);
            // Only the month numbers are compared. When they match, the month name is taken from
            // the list at index Month - 1 (a March start takes index 2) and goes into both the
            // file name and the sheet name.
            if (Equals(desde.Month, hasta.Month))
            {
                mes_o_periodo = Utils.ObtenerMesesDelAño().ElementAt(desde.Month - 1);
            }

            SaveFileDialog save = new SaveFileDialog();
            // Without a month name the file name carries the current configured date; with one it
            // carries the month and the start year.
            if (String.IsNullOrEmpty(mes_o_periodo))
            {
                save.FileName = "Listado_Documentos " + Configuracion.Parametros.Rsocial +
                    " " + Utils.DateTime2ArgDate(Configuracion.FechaActual) + ".xls";
            }
            else
            {
                save.FileName = "Listado_Documentos " + Configuracion.Parametros.Rsocial +
                    " " + mes_o_periodo + " " + desde.Year.ToString() + ".xls";
            }
            save.Filter = "XLS File (*.xls)|*.xls";
            if (save.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                DialogResult cancelado = MessageBox.Show(this, "Exportación cancelada", "Delta",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnExportalExcel.Enabled = true;
                return;
            }
            String path = save.FileName;
            // Any existing file is deleted first. If it still exists afterwards, the user is asked
            // to close it and the export stops.
            if (File.Exists(path))
            {
                Utils.BorrarArchivo(path, false, 3, 500);

                if (File.Exists(path))
                {
                    DialogResult devolver = MessageBox.Show("No se pudo Borrar el Archivo existente..." +
                        Environment.NewLine +
                        "Cierre el archivo XLS seleccionado primero " +
                        Environment.NewLine + "e intente nuevamente.", "Delta",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnExportalExcel.Enabled = true;
                    return;
                }
            }

            // The report is rebuilt from the current filters instead of reusing the grid's report.
            // It replaces reporte, which later prints use.
            reporte = Objetos.Reportes.ReporteDocumentosGeneradosAgrupados(
                Objetos.ReporteDocumentosGeneradosAgrupados.AgrupadoPor.Provincias,
                documentos_buscados, dtpDesde.Value, dtpHasta.Value,
                true, letra_buscada, pdv, false, null, null, false, false);

            // An empty or null row set ends the export before any workbook is built, so no file is
            // written.
            if (reporte.FilasReporte == null || reporte.FilasReporte.Count() == 0)
            {
                DialogResult devolver = MessageBox.Show("No hay información para exportar!",
                        "Delta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            btnExportalExcel.Enabled = false;

            Application.DoEvents();

            var excelBook = new ExcelLibrary.SpreadSheet.Workbook();
            ExcelLibrary.SpreadSheet.Worksheet worksheet = null;
            if (String.IsNullOrEmpty(mes_o_periodo))
            {
                worksheet = new ExcelLibrary.SpreadSheet.Worksheet("Listado");
            }
            else
            {
                worksheet = new ExcelLibrary.SpreadSheet.Worksheet("Listado_Documentos " + mes_o_periodo +
                    " " + desde.Year.ToString());
            }

            // Widths are keyed by header text: 257 / 2 gives 128 by integer division for the first
            // column, 514 for the second and 257 for the rest. The headers must be distinct and
            // non-null because Dictionary.Add throws otherwise.
            UInt16 columnWidthSize = 257;
            String currencyFormat = "$ #,##0.00#";
            Dictionary<String, UInt16> columnsWithSizes = new Dictionary<string, UInt16>();
            columnsWithSizes.Add(reporte.Header_Columna_1, (UInt16)(columnWidthSize / 2));
            columnsWithSizes.Add(reporte.Header_Columna_2, (UInt16)(columnWidthSize * 2));
            columnsWithSizes.Add(reporte.Header_Columna_3, columnWidthSize);
            columnsWithSizes.Add(reporte.Header_Columna_4, columnWidthSize);
            columnsWithSizes.Add(reporte.Header_Columna_5, columnWidthSize);

            UInt16 columnIndex = 0;
            // Row 0 holds the headers, one column per key, each with its width.
            foreach (var key in columnsWithSizes.Keys)
            {
                worksheet.Cells[0, columnIndex] =
                    new ExcelLibrary.SpreadSheet.Cell(key);
                worksheet.Cells.ColumnWidth[columnIndex] = columnsWithSizes[key];
                columnIndex += (UInt16)1;
            }
            Int32 rowCount = 1;
            // IndexOf maps a header to its column. It matches the header loop's order because both
            // walk the same Keys collection.
            var columnsArray = columnsWithSizes.Keys.ToArray();
            foreach (Objetos.ReporteDocumentosGeneradosAgrupados.ReporteDocumentosGeneradosAgrupados_Fila row in reporte.FilasReporte)
            {
                Decimal campo_decimal1 = 0;
                Boolean esnumerico1 = Decimal.TryParse(row.Columna_1, out campo_decimal1);
                Decimal campo_decimal2 = 0;
                Boolean esnumerico2 = Decimal.TryParse(row.Columna_2, out campo_decimal2);
                Decimal campo_decimal3 = 0;
                Boolean esnumerico3 = Decimal.TryParse(row.Columna_3, out campo_decimal3);
                Decimal campo_decimal4 = 0;
                Boolean esnumerico4 = Decimal.TryParse(row.Columna_4, out campo_decimal4);
                Decimal campo_decimal5 = 0;
                Boolean esnumerico5 = Decimal.TryParse(row.Columna_5, out campo_decimal5);

                // A value is written as text when it parses to 0 but its text is not exactly "0".
                // A province name fails parsing and stays text, 1500.5 becomes a currency cell,
                // and "0.00" parses to 0 but is kept as text. Parsing follows the current culture.
                if (campo_decimal1 == 0 && row.Columna_1 != "0")
                    worksheet.Cells[rowCount, Array.IndexOf(columnsArray, reporte.Header_Columna_1)] =
                    new ExcelLibrary.SpreadSheet.Cell(row.Columna_1);
                else
                    worksheet.Cells[rowCount, Array.IndexOf(columnsArray, reporte.Header_Columna_1)] =
                    new ExcelLibrary.SpreadSheet.Cell(campo_decimal1, currencyFormat);

                if (campo_decimal2 == 0 && row.Columna_2 != "0")
                    worksheet.Cells[rowCount, Array.IndexOf(columnsArray, reporte.Header_Columna_2)] =
                    new ExcelLibrary.SpreadSheet.Cell(row.Columna_2);
                else
                    worksheet.Cells[rowCount, Array.IndexOf(columnsArray, reporte.Header_Columna_2)] =
                    new ExcelLibrary.SpreadSheet.Cell(campo_decimal2, currencyFormat);

                if (campo_decimal3 == 0 && row.Columna_3 != "0")
                    worksheet.Cells[rowCount, Array.IndexOf(columnsArray, reporte.Header_Columna_3)] =
                    new ExcelLibrary.SpreadSheet.Cell(row.Columna_3);
                else
                    worksheet.Cells[rowCount, Array.IndexOf(columnsArray, reporte.Header_Columna_3)] =
                    new ExcelLibrary.SpreadSheet.Cell(campo_decimal3, currencyFormat);

                if (campo_decimal4 == 0 && row.Columna_4 != "0")
                    worksheet.Cells[rowCount, Array.IndexOf(columnsArray, reporte.Header_Columna_4)] =
                    new ExcelLibrary.SpreadSheet.Cell(row.Columna_4);
                else
                    worksheet.Cells[rowCount, Array.IndexOf(columnsArray, reporte.Header_Columna_4)] =
                    new ExcelLibrary.SpreadSheet.Cell(campo_decimal4, currencyFormat);

                if (campo_decimal5 == 0 && row.Columna_5 != "0")
                    worksheet.Cells[rowCount, Array.IndexOf(columnsArray, reporte.Header_Columna_5)] =
                    new ExcelLibrary.SpreadSheet.Cell(row.Columna_5);
                else
                    worksheet.Cells[rowCount, Array.IndexOf(columnsArray, reporte.Header_Columna_5)] =
                    new ExcelLibrary.SpreadSheet.Cell(campo_decimal5, currencyFormat);

                rowCount += 1;
            }

            // Skipping a row leaves a blank line before the totals. With three data rows in rows 1
            // to 3, rowCount is 4 after the loop and the totals land on row 5.
            rowCount += 1;
            // The "TOTALES: " label goes in column 2, next to the net total in column 3 and
            // the tax total in column 5.
            worksheet.Cells[rowCount, Array.IndexOf(columnsArray, reporte.Header_Columna_2)] =
                new ExcelLibrary.SpreadSheet.Cell("TOTALES: ");
            worksheet.Cells[rowCount, Array.IndexOf(columnsArray, reporte.Header_Columna_3)] =
                new ExcelLibrary.SpreadSheet.Cell(reporte.DatosReporte[0].total_documentos, currencyFormat);
            worksheet.Cells[rowCount, Array.IndexOf(columnsArray, reporte.Header_Columna_5)] =
                new ExcelLibrary.SpreadSheet.Cell(reporte.DatosReporte[0].total_impuestos, currencyFormat);

            excelBook.Worksheets.Add(worksheet);
            // If saving fails, any partial file is removed with the same deletion helper used
            // earlier.
            try
            {
                excelBook.Save(path);
                MessageBox.Show("El archivo fue guardado exitosamente", "Delta",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception err)
            {
                MessageBox.Show("Error al Guardar archivo XLS" + Environment.NewLine +
                    Environment.NewLine +
                    err.Message, "Delta - Excepcion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (File.Exists(path))
                {
                    Utils.BorrarArchivo(path, false, 3, 500);
                }
            }
            // The button is disabled only after the no-data check, so every path that reaches the
            // disable also re-enables it here.
            btnExportalExcel.Enabled = true;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. It also wires the grid's Leave and MouseClick, the buttons' Click
        /// handlers, and the form's FormClosing and Shown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListarDocumentosPorProvincia));
            this.gbxHasta = new System.Windows.Forms.GroupBox();
            this.dtpHasta = new System.Windows.Forms.DateTimePicker();
            this.gbxDesde = new System.Windows.Forms.GroupBox();
            this.dtpDesde = new System.Windows.Forms.DateTimePicker();
            this.gbxDocumentos = new System.Windows.Forms.GroupBox();
            this.lblObteniendoInformacion = new System.Windows.Forms.Label();
            this.dgvDocumentos = new System.Windows.Forms.DataGridView();
            this.txtIIBB = new DeltaGestion.TextBoxEx();
            this.lblIIBB = new System.Windows.Forms.Label();
            this.btnImprimirListadoDocumentos = new System.Windows.Forms.Button();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.txtGravado = new DeltaGestion.TextBoxEx();
            this.lblGravado = new System.Windows.Forms.Label();
            this.btnListar = new System.Windows.Forms.Button();
            this.gbxPuntoVenta = new System.Windows.Forms.GroupBox();
            this.cmbPuntoVenta = new DeltaGestion.ComboBoxEx();
            this.gbxLetra = new System.Windows.Forms.GroupBox();
            this.cmbLetra = new DeltaGestion.ComboBoxEx();
            this.btnExportalExcel = new System.Windows.Forms.Button();
            this.gbxHasta.SuspendLayout();
            this.gbxDesde.SuspendLayout();
            this.gbxDocumentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentos)).BeginInit();
            this.gbxPuntoVenta.SuspendLayout();
            this.gbxLetra.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxHasta
            // 
            this.gbxHasta.Controls.Add(this.dtpHasta);
            this.gbxHasta.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxHasta.Location = new System.Drawing.Point(16, 13);
            this.gbxHasta.Name = "gbxHasta";
            this.gbxHasta.Size = new System.Drawing.Size(240, 62);
            this.gbxHasta.TabIndex = 19;
            this.gbxHasta.TabStop = false;
            this.gbxHasta.Text = "Hasta:";
            // 
            // dtpHasta
            // 
            this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHasta.Location = new System.Drawing.Point(7, 22);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(223, 26);
            this.dtpHasta.TabIndex = 13;
            this.dtpHasta.Tag = "";
            // 
            // gbxDesde
            // 
            this.gbxDesde.Controls.Add(this.dtpDesde);
            this.gbxDesde.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDesde.Location = new System.Drawing.Point(265, 13);
            this.gbxDesde.Name = "gbxDesde";
            this.gbxDesde.Size = new System.Drawing.Size(240, 62);
            this.gbxDesde.TabIndex = 20;
            this.gbxDesde.TabStop = false;
            this.gbxDesde.Text = "Desde:";
            // 
            // dtpDesde
            // 
            this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDesde.Location = new System.Drawing.Point(7, 22);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new System.Drawing.Size(223, 26);
            this.dtpDesde.TabIndex = 13;
            this.dtpDesde.Tag = "";
            // 
            // gbxDocumentos
            // 
            this.gbxDocumentos.Controls.Add(this.lblObteniendoInformacion);
            this.gbxDocumentos.Controls.Add(this.dgvDocumentos);
            this.gbxDocumentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.gbxDocumentos.Location = new System.Drawing.Point(15, 84);
            this.gbxDocumentos.Name = "gbxDocumentos";
            this.gbxDocumentos.Size = new System.Drawing.Size(792, 267);
            this.gbxDocumentos.TabIndex = 21;
            this.gbxDocumentos.TabStop = false;
            this.gbxDocumentos.Text = "Documentos Generados:";
            // 
            // lblObteniendoInformacion
            // 
            this.lblObteniendoInformacion.BackColor = System.Drawing.Color.White;
            this.lblObteniendoInformacion.Location = new System.Drawing.Point(5, 26);
            this.lblObteniendoInformacion.Name = "lblObteniendoInformacion";
            this.lblObteniendoInformacion.Size = new System.Drawing.Size(780, 12);
            this.lblObteniendoInformacion.TabIndex = 22;
            this.lblObteniendoInformacion.Text = "Obteniendo Información..";
            this.lblObteniendoInformacion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblObteniendoInformacion.Visible = false;
            // 
            // dgvDocumentos
            // 
            this.dgvDocumentos.AllowUserToAddRows = false;
            this.dgvDocumentos.AllowUserToDeleteRows = false;
            this.dgvDocumentos.AllowUserToResizeColumns = false;
            this.dgvDocumentos.AllowUserToResizeRows = false;
            this.dgvDocumentos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDocumentos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDocumentos.Location = new System.Drawing.Point(7, 21);
            this.dgvDocumentos.MultiSelect = false;
            this.dgvDocumentos.Name = "dgvDocumentos";
            this.dgvDocumentos.ReadOnly = true;
            this.dgvDocumentos.RowHeadersVisible = false;
            this.dgvDocumentos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDocumentos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDocumentos.Size = new System.Drawing.Size(778, 239);
            this.dgvDocumentos.TabIndex = 20;
            this.dgvDocumentos.Leave += new System.EventHandler(this.dgvDocumentos_Leave);
            this.dgvDocumentos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvDocumentos_MouseClick);
            // 
            // txtIIBB
            // 
            this.txtIIBB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIIBB.Location = new System.Drawing.Point(439, 368);
            this.txtIIBB.Multiline = true;
            this.txtIIBB.Name = "txtIIBB";
            this.txtIIBB.ReadOnly = true;
            this.txtIIBB.SelectTextOnFocus = false;
            this.txtIIBB.Size = new System.Drawing.Size(160, 26);
            this.txtIIBB.TabIndex = 25;
            this.txtIIBB.Tag = "";
            this.txtIIBB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblIIBB
            // 
            this.lblIIBB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIIBB.Location = new System.Drawing.Point(343, 369);
            this.lblIIBB.Name = "lblIIBB";
            this.lblIIBB.Size = new System.Drawing.Size(143, 20);
            this.lblIIBB.TabIndex = 26;
            this.lblIIBB.Text = "Importe Impuestos:";
            this.lblIIBB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnImprimirListadoDocumentos
            // 
            this.btnImprimirListadoDocumentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimirListadoDocumentos.Image = global::DeltaGestion.Properties.Resources.imprimir32x32;
            this.btnImprimirListadoDocumentos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImprimirListadoDocumentos.Location = new System.Drawing.Point(671, 465);
            this.btnImprimirListadoDocumentos.Margin = new System.Windows.Forms.Padding(4);
            this.btnImprimirListadoDocumentos.Name = "btnImprimirListadoDocumentos";
            this.btnImprimirListadoDocumentos.Padding = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.btnImprimirListadoDocumentos.Size = new System.Drawing.Size(136, 30);
            this.btnImprimirListadoDocumentos.TabIndex = 24;
            this.btnImprimirListadoDocumentos.Text = "&Imprimir";
            this.btnImprimirListadoDocumentos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImprimirListadoDocumentos.UseVisualStyleBackColor = true;
            this.btnImprimirListadoDocumentos.Click += new System.EventHandler(this.btnImprimirListadoDocumentos_Click);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnColumnsWidth.Location = new System.Drawing.Point(18, 465);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(181, 30);
            this.btnColumnsWidth.TabIndex = 23;
            this.btnColumnsWidth.Text = "Ver medidas Columnas";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // txtGravado
            // 
            this.txtGravado.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGravado.Location = new System.Drawing.Point(642, 368);
            this.txtGravado.Multiline = true;
            this.txtGravado.Name = "txtGravado";
            this.txtGravado.ReadOnly = true;
            this.txtGravado.SelectTextOnFocus = false;
            this.txtGravado.Size = new System.Drawing.Size(165, 26);
            this.txtGravado.TabIndex = 22;
            this.txtGravado.Tag = "";
            this.txtGravado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblGravado
            // 
            this.lblGravado.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGravado.Location = new System.Drawing.Point(338, 369);
            this.lblGravado.Name = "lblGravado";
            this.lblGravado.Size = new System.Drawing.Size(94, 20);
            this.lblGravado.TabIndex = 21;
            this.lblGravado.Text = "Gravado:";
            this.lblGravado.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnListar
            // 
            this.btnListar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnListar.Image = global::DeltaGestion.Properties.Resources.impuestos32x32;
            this.btnListar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnListar.Location = new System.Drawing.Point(297, 465);
            this.btnListar.Margin = new System.Windows.Forms.Padding(4);
            this.btnListar.Name = "btnListar";
            this.btnListar.Padding = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.btnListar.Size = new System.Drawing.Size(183, 30);
            this.btnListar.TabIndex = 22;
            this.btnListar.Text = "&Listar";
            this.btnListar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnListar.UseVisualStyleBackColor = true;
            this.btnListar.Click += new System.EventHandler(this.btnListar_Click);
            // 
            // gbxPuntoVenta
            // 
            this.gbxPuntoVenta.Controls.Add(this.cmbPuntoVenta);
            this.gbxPuntoVenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxPuntoVenta.Location = new System.Drawing.Point(514, 13);
            this.gbxPuntoVenta.Name = "gbxPuntoVenta";
            this.gbxPuntoVenta.Size = new System.Drawing.Size(99, 62);
            this.gbxPuntoVenta.TabIndex = 23;
            this.gbxPuntoVenta.TabStop = false;
            this.gbxPuntoVenta.Text = "Punto Venta";
            // 
            // cmbPuntoVenta
            // 
            this.cmbPuntoVenta.CancelKeys = false;
            this.cmbPuntoVenta.FormattingEnabled = true;
            this.cmbPuntoVenta.Location = new System.Drawing.Point(7, 26);
            this.cmbPuntoVenta.Name = "cmbPuntoVenta";
            this.cmbPuntoVenta.Size = new System.Drawing.Size(86, 27);
            this.cmbPuntoVenta.TabIndex = 1;
            // 
            // gbxLetra
            // 
            this.gbxLetra.Controls.Add(this.cmbLetra);
            this.gbxLetra.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxLetra.Location = new System.Drawing.Point(622, 13);
            this.gbxLetra.Name = "gbxLetra";
            this.gbxLetra.Size = new System.Drawing.Size(99, 62);
            this.gbxLetra.TabIndex = 23;
            this.gbxLetra.TabStop = false;
            this.gbxLetra.Text = "Letra:";
            // 
            // cmbLetra
            // 
            this.cmbLetra.CancelKeys = false;
            this.cmbLetra.FormattingEnabled = true;
            this.cmbLetra.Location = new System.Drawing.Point(7, 26);
            this.cmbLetra.Name = "cmbLetra";
            this.cmbLetra.Size = new System.Drawing.Size(86, 27);
            this.cmbLetra.TabIndex = 21;
            // 
            // btnExportalExcel
            // 
            this.btnExportalExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportalExcel.Image = global::DeltaGestion.Properties.Resources.impuestos32x32;
            this.btnExportalExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExportalExcel.Location = new System.Drawing.Point(484, 465);
            this.btnExportalExcel.Name = "btnExportalExcel";
            this.btnExportalExcel.Padding = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.btnExportalExcel.Size = new System.Drawing.Size(183, 30);
            this.btnExportalExcel.TabIndex = 23;
            this.btnExportalExcel.Text = "Exportar &Excel";
            this.btnExportalExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExportalExcel.UseVisualStyleBackColor = true;
            this.btnExportalExcel.Click += new System.EventHandler(this.btnExportalExcel_Click);
            // 
            // frmListarDocumentosPorProvincia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(822, 511);
            this.Controls.Add(this.btnExportalExcel);
            this.Controls.Add(this.txtIIBB);
            this.Controls.Add(this.lblIIBB);
            this.Controls.Add(this.gbxPuntoVenta);
            this.Controls.Add(this.btnImprimirListadoDocumentos);
            this.Controls.Add(this.gbxLetra);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.gbxDocumentos);
            this.Controls.Add(this.gbxHasta);
            this.Controls.Add(this.txtGravado);
            this.Controls.Add(this.btnListar);
            this.Controls.Add(this.lblGravado);
            this.Controls.Add(this.gbxDesde);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmListarDocumentosPorProvincia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Documentos Generados - por Provincia";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmListarDocumentosPorProvincia_FormClosing);
            this.Shown += new System.EventHandler(this.frmListarDocumentosPorProvincia_Shown);
            this.gbxHasta.ResumeLayout(false);
            this.gbxDesde.ResumeLayout(false);
            this.gbxDocumentos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentos)).EndInit();
            this.gbxPuntoVenta.ResumeLayout(false);
            this.gbxLetra.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Designer Variables
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbxHasta;
        private System.Windows.Forms.DateTimePicker dtpHasta;
        private System.Windows.Forms.Button btnListar;
        private System.Windows.Forms.GroupBox gbxDesde;
        private System.Windows.Forms.DateTimePicker dtpDesde;
        private System.Windows.Forms.GroupBox gbxDocumentos;
        private System.Windows.Forms.DataGridView dgvDocumentos;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.Label lblGravado;
        private TextBoxEx txtGravado;
        private System.Windows.Forms.Button btnImprimirListadoDocumentos;
        private System.Windows.Forms.GroupBox gbxPuntoVenta;
        private ComboBoxEx cmbPuntoVenta;
        private System.Windows.Forms.GroupBox gbxLetra;
        private ComboBoxEx cmbLetra;
        private TextBoxEx txtIIBB;
        private System.Windows.Forms.Label lblIIBB;
        private System.Windows.Forms.Button btnExportalExcel;
        private System.Windows.Forms.Label lblObteniendoInformacion;
        /// <summary>
        /// Print button caption and right padding saved while printing and restored by
        /// listado_reporteDocumentos.
        /// </summary>
        private String txtImprimirDocumentos;
        private int paddingImprimirDocumentos;
        #endregion
    }
}
