/*
 * Lists the remitos issued between two dates in a grid, with live text filters on the printed
 * number and on the client, one-week jumps, printing of the listing, and a Delete-key
 * annul-then-delete flow. ListarRemitos fetches a fresh report, binds and formats the grid and
 * then hands over to filtrarRemitos, which builds the filtered row list and the weight and amount
 * totals. Those filtered totals are kept in fields that PrepararReporteDocumentos later copies
 * into the printed report, so printing reflects the current filters. One form is shared through
 * GetInstance; closing it drops that instance and its subscription to the emitted-document event.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.Objetos;
using System.Collections;
using DeltaGestion.Negocio;
using System.ComponentModel;

namespace DeltaGestion.GUI
{
    public class frmListarRemitos : FormEx
    {
        /// <summary>
        /// Full set of rows from the last fetch; filtrarRemitos always starts from this list, so
        /// clearing a filter brings rows back without querying again.
        /// </summary>
        BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> filas_reporte;
        /// <summary>
        /// Rows that passed the current filters and are the grid's data source after filtering.
        /// </summary>
        BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> filas_filtradas;
        /// <summary>
        /// Amount and weight totals of the filtered rows; set from the report totals on fetch and
        /// recomputed by filtrarRemitos, then written into the printed report.
        /// </summary>
        decimal saldo_filtrado, peso_filtrado;
        /// <summary>
        /// Group box title as designed, saved once so each listing builds its totals caption from
        /// it instead of appending to the previous caption.
        /// </summary>
        string gbxDocumentosDescripcion = String.Empty;
        /// <summary>
        /// Single shared form returned by GetInstance; cleared on closing so the next call builds a
        /// new form.
        /// </summary>
        static frmListarRemitos _instance;
        ReporteDocumentosGenerados reporte;
        /// <summary>
        /// Set by ListarRemitos when some point of sale accepts a receipt printer; the printer
        /// dialog then proposes its size and printer.
        /// </summary>
        bool _proponeComandera;
        /// <summary>
        /// Paper size and printer of the first point of sale that accepts a receipt printer; only
        /// updated when one is found.
        /// </summary>
        PuntoVenta.TamanosImpresionElectronica tamano_comandera;
        string impresora_propuesta = String.Empty;
        /// <summary>
        /// Print button caption and right padding saved before the button is emptied for printing,
        /// and restored when the report reports it was printed.
        /// </summary>
        string txtImprimirDocumentos;
        int paddingImprimirDocumentos;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dtpHasta;
        private System.Windows.Forms.Button btnListarRemitos;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.DateTimePicker dtpDesde;
        private System.Windows.Forms.GroupBox gbxDocumentos;
        private System.Windows.Forms.DataGridView dgvDocumentos;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.Button btnImprimirListadoRemitos;
        private System.Windows.Forms.Button btnAtras;
        private System.Windows.Forms.Button btnAdelante;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtFiltroImpreso;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtFiltroCliente;
        private TextBoxEx txtPesoTotal;
        private System.Windows.Forms.Label lblPesoTotal;

        /// <summary>
        /// Builds the controls, then applies grid options, optional custom colours and the
        /// subscription that refreshes the list whenever a document is emitted elsewhere.
        /// </summary>
        public frmListarRemitos()
        {
            InitializeComponent();

            dgvDocumentos.AllowUserToOrderColumns = true;
            dgvDocumentos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            try
            {
                // DoubleBuffered is not public on DataGridView, so it is set through reflection to
                // reduce flicker while redrawing; any failure is ignored and the grid simply stays
                // unbuffered.
                typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, dgvDocumentos, new object[] { true });

            }
            catch { }

            //COLORES
            if (Configuracion.UsaColoresDefecto == false)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnListarRemitos.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                //Colores de la grilla
                dgvDocumentos.EnableHeadersVisualStyles = false;
                dgvDocumentos.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvDocumentos.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;

                this.btnImprimirListadoRemitos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnAtras.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                this.btnAdelante.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            // The handler is removed again in frmListarRemitos_FormClosing; the event lives on
            // DatosGenerales, so a closed form would otherwise keep being refreshed.
            DatosGenerales.documentoEmitido += new DatosGenerales._DocumentoEmitido(DatosGenerales_documentoEmitido);
            // Read after InitializeComponent, so this holds the designed title before any totals
            // are added.
            gbxDocumentosDescripcion = gbxDocumentos.Text;
        }
 
            
        /// <summary>
        /// Returns the open form if there is one, otherwise creates it;
        /// frmListarRemitos_FormClosing sets _instance back to null.
        /// </summary>
        public static frmListarRemitos GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmListarRemitos();
            }
            return _instance;
        }

        /// <summary>
        /// Opens on today's date for both ends and lists with both filters cleared.
        /// </summary>
        private void frmListarRemitos_Shown(object sender, EventArgs e)
        {
            dtpDesde.Value = Configuracion.FechaActual;
            dtpHasta.Value = Configuracion.FechaActual;
            Idioma.ActualizarVersionIdioma();


            ListarRemitos(true);
        }

        private void frmListarRemitos_FormClosing(object sender, FormClosingEventArgs e)
        {
            DatosGenerales.documentoEmitido -= new DatosGenerales._DocumentoEmitido(DatosGenerales_documentoEmitido);
            _instance = null;
        }

        private void btnListarDocumentos_Click(object sender, EventArgs e)
        {
            ListarRemitos();
        }

        /// <summary>
        /// Any emitted document triggers a full refetch that keeps the typed filters, since
        /// ListarRemitos is called with cancela_filtros false.
        /// </summary>
        void DatosGenerales_documentoEmitido(int id_entidad)
        {
            ListarRemitos();
        }

        /// <summary>
        /// Refetches remitos for the chosen dates and rebuilds the grid. With cancela_filtros true
        /// the filter boxes are emptied; with false the current filters are reapplied. When Hasta
        /// is earlier than Desde only a notice is shown and the grid and fields keep their previous
        /// content.
        /// </summary>
        private void ListarRemitos(bool cancela_filtros = false)
        {
            if (dtpHasta.Value < dtpDesde.Value)
            {

                MessageBox.Show("Debe seleccionar un lapso menor a un año.", "Aviso!",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The source is detached before rows and columns are cleared, then
                // AutoGenerateColumns rebuilds the columns from the row type's properties on
                // rebinding.
                dgvDocumentos.DataSource = null;
                dgvDocumentos.Rows.Clear();
                dgvDocumentos.Columns.Clear();

                dgvDocumentos.AutoGenerateColumns = true;

                dgvDocumentos.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgvDocumentos.Font = new System.Drawing.Font(dgvDocumentos.Font.FontFamily, 8.25F);

                List<Objetos.Documento.TipoDocum> lista_tipos_docum = new List<Objetos.Documento.TipoDocum>();
                lista_tipos_docum.Add(Objetos.Documento.TipoDocum.Remito);
                _proponeComandera = false;
                // Stops at the first point of sale that accepts a receipt printer; if none does,
                // or the list is empty, _proponeComandera ends false and the size and printer
                // fields are left as they were.
                foreach (PuntoVenta pv in DatosGenerales.puntos_venta)
                {
                    _proponeComandera = PuntoVentaNegocio.AceptaComandera(pv);
                    if (_proponeComandera == true)
                    {
                        tamano_comandera = pv.TamanoImpresion;
                        impresora_propuesta = pv.Impresora_local;
                        break;
                    }
                }

                // Only the Remito type is requested, for the range between the two pickers.
                reporte = Reportes.ReporteDocumentosGenerados(null, lista_tipos_docum, dtpDesde.Value, dtpHasta.Value, false, null, 1, true, null);

                filas_reporte = new BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(reporte.FilasReporte);
                filas_filtradas = new BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(filas_reporte);

                // The first DatosReporte entry carries the report totals; they seed the filtered
                // totals so a listing with no active filter already has the figures printing uses.
                saldo_filtrado = reporte.DatosReporte[0].total_documentos;
                peso_filtrado = reporte.DatosReporte[0].total_peso;
                gbxDocumentos.Text = gbxDocumentosDescripcion + " Totales ("
                    + reporte.DatosReporte[0].cantidad_documentos.ToString("0")
                    + " documentos - Kilos:"
                    + reporte.DatosReporte[0].total_unidades.ToString(Configuracion.FormatoNumericoEmpresa);

                txtPesoTotal.Text = peso_filtrado.ToString(Configuracion.FormatoNumericoEmpresa);

                dgvDocumentos.DataSource = filas_reporte;

                dgvDocumentos.AutoGenerateColumns = true;



                // Columns are matched by the property name generated from the row type; only the
                // listed ones get widths, formats or alignment, and all others are made read-only.
                foreach (DataGridViewColumn columna in dgvDocumentos.Columns)
                {
                    columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                    string nombre_campo = columna.Name;

                    switch (nombre_campo)
                    {
                        case "nro_docum":
                            columna.DefaultCellStyle.Format = "N0";
                            columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            columna.Width = 50;
                            break;

                        case "lente":
                            columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            columna.Width = 30;
                            break;

                        case "observaciones_vehiculo":
                            columna.Width = 50;
                            break;

                        case "vidrios_usados":
                            columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                            columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            columna.Width = 50;
                            break;

                        case "vidrios_laterales":
                            columna.Width = 30;
                            columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            break;

                        case "Total":
                            columna.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                            columna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            columna.Width = 80;
                            break;

                        default:
                            columna.ReadOnly = true;
                            break;
                    }
                }

                //Si tiene barra vertical de scroll se resta su ancho a la columna observaciones
                VScrollBar vScrollBar = dgvDocumentos.Controls.OfType<VScrollBar>().FirstOrDefault(); ;
                // The grid only shows a vertical scrollbar, so when it is visible its width is
                // taken from the observations column to keep the columns inside the grid; for
                // example a 50-pixel column and a 17-pixel bar leave 33.
                if (vScrollBar != null)
                {
                    if (vScrollBar.Visible == true)
                    {
                        DataGridViewColumn columna_observaciones = dgvDocumentos.Columns["observaciones_vehiculo"];
                        columna_observaciones.Width = columna_observaciones.Width - vScrollBar.Size.Width;
                    }
                }
                deseleccionarRows();

                // Emptying a box that held text raises its TextChanged handler, which runs
                // filtrarRemitos with no filter; boxes that were already empty raise nothing and
                // the grid stays bound to filas_reporte.
                if (cancela_filtros == true)
                {
                    txtFiltroImpreso.Text = String.Empty;
                    txtFiltroCliente.Text = String.Empty;
                }
                else
                {
                    filtrarRemitos();
                }
            }
        }

        /// <summary>
        /// MultiSelect is off in the designer, so at most one row is selected and unselecting the
        /// first clears the selection.
        /// </summary>
        void deseleccionarRows()
        {
            if (dgvDocumentos.SelectedRows.Count > 0)
            {
                dgvDocumentos.SelectedRows[0].Selected = false;
            }
        }

        /// <summary>
        /// A click on the empty area of the grid, outside any cell or header, clears the selection.
        /// </summary>
        private void dgvDocumentos_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvDocumentos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows();
            }
        }

        /// <summary>
        /// The button is hidden in the designer; when shown, it lets columns be resized and
        /// displays their current measures as text.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            dgvDocumentos.AllowUserToResizeColumns = true;
            DialogResult respuesta = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvDocumentos.Columns));
        }

        private void txtFiltroImpreso_TextChanged(object sender, EventArgs e)
        {
            filtrarRemitos();
        }

        private void txtFiltroCliente_TextChanged(object sender, EventArgs e)
        {
            filtrarRemitos();
        }

        private void cmbEstado_SelectedValueChanged(object sender, EventArgs e)
        {
            filtrarRemitos();
        }

        /// <summary>
        /// Rebuilds the grid from filas_reporte with both filters and recomputes the totals.
        /// Nothing happens while filas_reporte is null, since the type test is false, or empty, in
        /// which case the earlier totals stay on screen.
        /// </summary>
        private void filtrarRemitos()
        {
            if (filas_reporte is BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>)
            {
                if (filas_reporte.Count > 0)
                {
                    string impreso = txtFiltroImpreso.Text;
                    string cliente = txtFiltroCliente.Text;

                    BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila> filas = new BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(filas_reporte);
                    try
                    {
                        if (!String.IsNullOrEmpty(impreso))
                        {
                            // A row matches when its printed number contains the typed text,
                            // compared with case; the equality test is already covered by
                            // Contains.
                            filas =
                                new BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(
                                    filas.Where(p => p.Impreso == impreso || p.Impreso.Contains(impreso)).ToList());
                        }

                        // Client matching is case-insensitive because both sides are lowered; for
                        // example typing "gar" keeps a client named "GARCIA".
                        if (!String.IsNullOrEmpty(cliente))
                        {
                            filas =
                                new BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(
                                    filas.Where(p => p.Cliente.ToLower().Contains(cliente.ToLower())).ToList());
                        }
                    }
                    catch { }

                    try
                    {
                        filas_filtradas = new BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>(filas);
                        dgvDocumentos.DataSource = filas_filtradas;

                        // These locals shadow the fields while summing and are copied to them only
                        // after the whole loop succeeds; for example rows with Total 100 and 50.5
                        // and Peso 10 and 2.5 give 150.5 and 12.5.
                        decimal saldo_filtrado = 0;
                        decimal peso_filtrado = 0;

                        try
                        {
                            foreach (ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila fila in filas_filtradas)
                            {
                                saldo_filtrado += fila.Total;
                                peso_filtrado += fila.Peso;
                            }

                            this.saldo_filtrado = saldo_filtrado;
                            this.peso_filtrado = peso_filtrado;
                            txtPesoTotal.Text = this.peso_filtrado.ToString(Configuracion.FormatoNumericoEmpresa);
                        }
                        catch { }
                    }
                    catch
                    {
                        // If binding the filtered list fails, the whole listing is fetched again
                        // with the filters cleared.
                        ListarRemitos(true);
                    }
                    deseleccionarRows();

                }
            }
        }

        private void dgvDocumentos_Leave(object sender, EventArgs e)
        {
            deseleccionarRows();
        }

        private void btnAtras_Click(object sender, EventArgs e)
        {
            atras();
        }

        private void btnAdelante_Click(object sender, EventArgs e)
        {
            adelante();
        }

        /// <summary>
        /// Moves Desde back seven days and sets Hasta to the same day, so the result is a one-day
        /// listing; for example Desde on the 10th gives both dates on the 3rd.
        /// </summary>
        void atras()
        {
            dtpDesde.Value = dtpDesde.Value.AddDays(-7);
            dtpHasta.Value = dtpDesde.Value;
            ListarRemitos(true);
        }

        /// <summary>
        /// Same as atras but seven days ahead; Hasta is set after Desde, so the range check in
        /// ListarRemitos sees both new values.
        /// </summary>
        void adelante()
        {
            dtpDesde.Value = dtpDesde.Value.AddDays(7);
            dtpHasta.Value = dtpDesde.Value;
            ListarRemitos(true);
        }

        private void btnImprimirListadoRemitos_Click(object sender, EventArgs e)
        {
            ImprimirListadoRemitos();
        }

        /// <summary>
        /// Utiliza el reporteador para imprimir el listado.
        /// </summary>
        void ImprimirListadoRemitos()
        {
            // Counts rows in the grid, so a filter that hides every row also blocks printing.
            if (dgvDocumentos.Rows.Count < 1)
            {
                DialogResult ret =
                    MessageBox.Show("¡No hay datos en el listado para imprimir!", "Atención",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }
            else
            {
                frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora();
                try
                {
                    if (_proponeComandera)
                    {
                        frmImpresora.seleccionar_tamano = true;
                        frmImpresora.tamano_impresion_propuesto = tamano_comandera;
                        frmImpresora.impresora_propuesta = impresora_propuesta;
                    }
                    // An empty chosen printer means the dialog was dismissed; the method returns
                    // before the button is touched, so nothing needs restoring.
                    DialogResult ret = frmImpresora.ShowDialog(this, true);
                    if (String.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
                    {
                        return;
                    }
                    //Antes de vaciar los controles guardo los valores
                    txtImprimirDocumentos = btnImprimirListadoRemitos.Text;
                    paddingImprimirDocumentos = btnImprimirListadoRemitos.Padding.Right;

                    //Vacio los controles
                    btnImprimirListadoRemitos.Text = "";
                    btnImprimirListadoRemitos.Padding = new Padding(0, 0, 0, 0);
                    btnImprimirListadoRemitos.Enabled = false;
                    dgvDocumentos.Focus();

                    // The dates are read here on the UI thread, so the worker thread never reads
                    // the pickers.
                    DateTime desde = dtpDesde.Value;
                    DateTime hasta = dtpHasta.Value;

                    // Preparing and printing run on a separate thread so the form stays
                    // responsive; it is set to STA before Start because the report viewer is a
                    // form.
                    System.Threading.Thread t = new System.Threading.Thread(delegate()
                    {
                        frmVisualizadorReportes frmvis = PrepararReporteDocumentos(desde, hasta,
                                                                                   frmImpresora.tamano_impresion);
                        frmvis.reporteImpreso += frmListado_reporteDocumentos;
                        frmvis.ImprimirReporte(frmImpresora.tamano_impresion, frmImpresora.impresora_seleccionada,
                                               (short)frmImpresora.copias, false);
                    });

                    t.SetApartmentState(System.Threading.ApartmentState.STA);
                    t.Start();
                }
                finally
                {
                    // The dialog is disposed when the method leaves, whether it returned early or
                    // started the print thread.
                    if (frmImpresora != null)
                    {
                        frmImpresora.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Puts the title and the filtered totals into the first report entry, adds the dates as
        /// dd/MM/yyyy and the trade name as parameters, and picks the layout from the paper size;
        /// unlisted sizes use the A4 layout.
        /// </summary>
        frmVisualizadorReportes PrepararReporteDocumentos(DateTime desde, DateTime hasta, PuntoVenta.TamanosImpresionElectronica tamano_impresion)
        {
            reporte.DatosReporte[0].titulo = "Listado de Remitos de Clientes";
            reporte.DatosReporte[0].total_documentos = saldo_filtrado;
            reporte.DatosReporte[0].total_peso = peso_filtrado;

            string nombre_fantasia = String.Empty;
            if (String.IsNullOrEmpty(Configuracion.Parametros.Fantasia) == false)
            {
                nombre_fantasia = Configuracion.Parametros.Fantasia;
            }

            //Los filtros que se le aplicaron al reporte.
            Dictionary<string, string> filtros = new Dictionary<string, string>();
            filtros["Desde"] = desde.ToString("dd/MM/yyyy");
            filtros["Hasta"] = hasta.ToString("dd/MM/yyyy");
            filtros["nombre_fantasia"] = nombre_fantasia;

            frmVisualizadorReportes frmVR = null;
            switch (tamano_impresion)
            {
                case PuntoVenta.TamanosImpresionElectronica.SinEspecificar:
                case PuntoVenta.TamanosImpresionElectronica.A4:
                    // For A4 or unspecified size a non-empty trade name gets the listing title
                    // appended; an empty one stays empty.
                    if (String.IsNullOrEmpty(nombre_fantasia) == false)
                        nombre_fantasia = nombre_fantasia + "Listado de Remitos";

                    filtros["nombre_fantasia"] = nombre_fantasia;
                    frmVR = new frmVisualizadorReportes("ListadoRemitos", reporte, (IEnumerable)null, filtros);
                    break;

                case PuntoVenta.TamanosImpresionElectronica.Comandera80:
                    frmVR = new frmVisualizadorReportes("ListadoRemitos_Comandera80", reporte, (IEnumerable)null, filtros);
                    break;

                case PuntoVenta.TamanosImpresionElectronica.Comandera58:
                    frmVR = new frmVisualizadorReportes("ListadoRemitos_Comandera58", reporte, (IEnumerable)null, filtros);
                    break;

                default:
                    frmVR = new frmVisualizadorReportes("ListadoRemitos", reporte, (IEnumerable)null, filtros);
                    break;
            }
            frmVR.NombreReporte = "Reporte Remitos Listado";
            frmVR.CargarReporte(Reportes.TipoReporte.ListadoComprobantes, 1);
            return frmVR;
        }
        /// <summary>
        /// Raised when the viewer reports the listing as printed, ending the disabled state set in
        /// ImprimirListadoRemitos.
        /// </summary>
        void frmListado_reporteDocumentos()
        {

            // This handler is raised from the printing thread, so the button is restored through
            // Invoke on the UI thread; touching it directly from the worker would cross threads.
            // If the form was closed while printing, there is no button left to restore.
            InvokeSiAbierto(delegate {
                btnImprimirListadoRemitos.Text = txtImprimirDocumentos;
                btnImprimirListadoRemitos.Padding = new Padding(0, 0, paddingImprimirDocumentos, 0);
                btnImprimirListadoRemitos.Enabled = true;
                btnImprimirListadoRemitos.Focus();
            });
        }

        /// <summary>
        /// Delete on a selected row acts only on documents of type 3 with an id above zero. A
        /// document not yet annulled is annulled; one already annulled is deleted, so two confirmed
        /// presses annul and then remove it. The list is refetched with the filters kept.
        /// </summary>
        private void dgvRemitos_KeyUp(object sender, KeyEventArgs e)
        {
            if (dgvDocumentos.SelectedRows.Count > 0)
            {
                if (e.KeyCode == Keys.Delete)
                {

                    // The id is read from the bound "id" column of the selected row.
                    int id_docum = Convert.ToInt32(dgvDocumentos.Rows[dgvDocumentos.SelectedRows[0].Index].Cells["id"].Value);
                    if (id_docum > 0)
                    {
                        Objetos.Documento documento = new Objetos.Documento(id_docum, true, false, false, false, false);

                        if (documento.Tipo_docum == 3)
                        {
                            if (documento.Anulado == false)
                            {
                                if (MessageBox.Show("Confirma la anulación del documento: " + documento.Impreso_formateado + "?", "Confirmar Operación.", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    DocumentoNegocio.AnularDocumento(documento, true);
                                    ListarRemitos();
                                    DialogResult respuesta = MessageBox.Show("El documento ha sido anulado.", "Confirmar Operación.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {

                                if (MessageBox.Show("Confirma la eliminación del documento: " + documento.Impreso_formateado + "?", "Confirmar Operación.", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    DocumentoNegocio.EliminarDocumento_versionNueva(documento, "Eliminado desde el listado de remitos.", true);
                                    ListarRemitos();
                                    DialogResult respuesta = MessageBox.Show("El documento ha sido eliminado.", "Confirmar Operación.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the selected type 3 document on screen; other types only show their type
        /// description.
        /// </summary>
        private void dgvDocumentos_DoubleClick(object sender, EventArgs e)
        {
            if (dgvDocumentos.SelectedRows != null)
            {
                if (dgvDocumentos.SelectedRows.Count > 0)
                {
                    int id_docum = Convert.ToInt32(dgvDocumentos.Rows[dgvDocumentos.SelectedRows[0].Index].Cells["id"].Value);
                    if (id_docum > 0)
                    {
                        Objetos.Documento documento = new Objetos.Documento(id_docum, true, true, false, false, false);

                        if (documento.Tipo_docum == 3)
                        {
                            try
                            {
                                // The handler is attached only for this call and removed in
                                // finally, so repeated double clicks never leave several
                                // subscriptions behind.
                                DocumentoNegocio.DocumentoProcesado += new DocumentoNegocio.DelegadoDocumento(DocumentoNegocio_DocumentoProcesado);
                                bool ok = DocumentoNegocio.ImprimirDocumentoEnPantalla(this, documento, false);
                            }
                            catch (Exception ex)
                            {
                                // Errors are logged with the document id and reported, and the
                                // handler is still detached.
                                Configuracion.GrabarLogError("Abrir documento desde listado. Documento ID: " +
                                                           documento.Id.ToString() + " - " + ex.Message, true);
                                DialogResult ret =
                                    MessageBox.Show("Error al intentar imprimir documento.",
                                                    Mensajes.msgTituloError,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
                            }
                            finally
                            {
                                DocumentoNegocio.DocumentoProcesado -= new DocumentoNegocio.DelegadoDocumento(DocumentoNegocio_DocumentoProcesado);
                            }
                        }
                        else
                        {
                            DialogResult respuesta = MessageBox.Show("Este documento es del tipo: " + documento.Tipo_docum_desc, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes after a document opened from the grid is processed and reselects the row at
        /// the same position. With no selection row 0 is used; if the new list is shorter, for
        /// example row 5 of a now four-row list, nothing is selected.
        /// </summary>
        private void DocumentoNegocio_DocumentoProcesado(Objetos.Documento documento)
        {
            int rowindex = 0;
            if (dgvDocumentos.SelectedRows != null)
            {
                if (dgvDocumentos.SelectedRows.Count > 0)
                    rowindex = dgvDocumentos.SelectedRows[0].Index;
            }

            ListarRemitos();

            if (rowindex >= 0)
            {
                if (dgvDocumentos.Rows != null)
                {
                    if (dgvDocumentos.Rows.Count > rowindex)
                    {
                        dgvDocumentos.Rows[rowindex].Selected = true;

                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers used above: TextChanged on both filter boxes,
        /// DoubleClick, KeyUp, Leave and MouseClick on the grid, the buttons' Click events, and the
        /// form's Shown and FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListarRemitos));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtpHasta = new System.Windows.Forms.DateTimePicker();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.dtpDesde = new System.Windows.Forms.DateTimePicker();
            this.gbxDocumentos = new System.Windows.Forms.GroupBox();
            this.txtPesoTotal = new TextBoxEx();
            this.lblPesoTotal = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFiltroCliente = new TextBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFiltroImpreso = new TextBoxEx();
            this.btnImprimirListadoRemitos = new System.Windows.Forms.Button();
            this.dgvDocumentos = new System.Windows.Forms.DataGridView();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.btnAdelante = new System.Windows.Forms.Button();
            this.btnAtras = new System.Windows.Forms.Button();
            this.btnListarRemitos = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.gbxDocumentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentos)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtpHasta);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(168, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(150, 55);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Hasta";
            // 
            // dtpHasta
            // 
            this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHasta.Location = new System.Drawing.Point(10, 22);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(130, 22);
            this.dtpHasta.TabIndex = 0;
            this.dtpHasta.Tag = "";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.dtpDesde);
            this.groupBox18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox18.Location = new System.Drawing.Point(12, 12);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(150, 55);
            this.groupBox18.TabIndex = 0;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Desde";
            // 
            // dtpDesde
            // 
            this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDesde.Location = new System.Drawing.Point(10, 22);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new System.Drawing.Size(130, 22);
            this.dtpDesde.TabIndex = 0;
            this.dtpDesde.Tag = "";
            // 
            // gbxDocumentos
            // 
            this.gbxDocumentos.Controls.Add(this.txtPesoTotal);
            this.gbxDocumentos.Controls.Add(this.lblPesoTotal);
            this.gbxDocumentos.Controls.Add(this.label2);
            this.gbxDocumentos.Controls.Add(this.txtFiltroCliente);
            this.gbxDocumentos.Controls.Add(this.label1);
            this.gbxDocumentos.Controls.Add(this.txtFiltroImpreso);
            this.gbxDocumentos.Controls.Add(this.btnImprimirListadoRemitos);
            this.gbxDocumentos.Controls.Add(this.dgvDocumentos);
            this.gbxDocumentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.gbxDocumentos.Location = new System.Drawing.Point(12, 73);
            this.gbxDocumentos.Name = "gbxDocumentos";
            this.gbxDocumentos.Size = new System.Drawing.Size(976, 535);
            this.gbxDocumentos.TabIndex = 5;
            this.gbxDocumentos.TabStop = false;
            this.gbxDocumentos.Text = "Remitos";
            // 
            // txtPesoTotal
            // 
            this.txtPesoTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPesoTotal.Location = new System.Drawing.Point(806, 502);
            this.txtPesoTotal.Multiline = false;
            this.txtPesoTotal.Name = "txtPesoTotal";
            this.txtPesoTotal.ReadOnly = true;
            this.txtPesoTotal.SelectTextOnFocus = false;
            this.txtPesoTotal.Size = new System.Drawing.Size(164, 22);
            this.txtPesoTotal.TabIndex = 7;
            this.txtPesoTotal.Tag = "";
            this.txtPesoTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPesoTotal
            // 
            this.lblPesoTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPesoTotal.Location = new System.Drawing.Point(700, 502);
            this.lblPesoTotal.Name = "lblPesoTotal";
            this.lblPesoTotal.Size = new System.Drawing.Size(100, 22);
            this.lblPesoTotal.TabIndex = 6;
            this.lblPesoTotal.Text = "Peso total:";
            this.lblPesoTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(238, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 22);
            this.label2.TabIndex = 2;
            this.label2.Text = "Cliente:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFiltroCliente
            // 
            this.txtFiltroCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFiltroCliente.IsAlphaNumeric = true;
            this.txtFiltroCliente.Location = new System.Drawing.Point(314, 22);
            this.txtFiltroCliente.Multiline = false;
            this.txtFiltroCliente.Name = "txtFiltroCliente";
            this.txtFiltroCliente.SelectTextOnFocus = true;
            this.txtFiltroCliente.Size = new System.Drawing.Size(250, 22);
            this.txtFiltroCliente.TabIndex = 3;
            this.txtFiltroCliente.Tag = "";
            this.txtFiltroCliente.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtFiltroCliente.TextChanged += new System.EventHandler(this.txtFiltroCliente_TextChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "Impreso:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFiltroImpreso
            // 
            this.txtFiltroImpreso.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFiltroImpreso.IsAlphaNumeric = true;
            this.txtFiltroImpreso.Location = new System.Drawing.Point(82, 22);
            this.txtFiltroImpreso.Multiline = false;
            this.txtFiltroImpreso.Name = "txtFiltroImpreso";
            this.txtFiltroImpreso.SelectTextOnFocus = true;
            this.txtFiltroImpreso.Size = new System.Drawing.Size(150, 22);
            this.txtFiltroImpreso.TabIndex = 1;
            this.txtFiltroImpreso.Tag = "";
            this.txtFiltroImpreso.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtFiltroImpreso.TextChanged += new System.EventHandler(this.txtFiltroImpreso_TextChanged);
            // 
            // btnImprimirListadoRemitos
            // 
            this.btnImprimirListadoRemitos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimirListadoRemitos.Image = DeltaGestion.Properties.Resources.imprimir32x32;
            this.btnImprimirListadoRemitos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImprimirListadoRemitos.Location = new System.Drawing.Point(840, 15);
            this.btnImprimirListadoRemitos.Margin = new System.Windows.Forms.Padding(4);
            this.btnImprimirListadoRemitos.Name = "btnImprimirListadoRemitos";
            this.btnImprimirListadoRemitos.Padding = new System.Windows.Forms.Padding(5, 0, 10, 0);
            this.btnImprimirListadoRemitos.Size = new System.Drawing.Size(130, 40);
            this.btnImprimirListadoRemitos.TabIndex = 4;
            this.btnImprimirListadoRemitos.Text = "Imprimir";
            this.btnImprimirListadoRemitos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImprimirListadoRemitos.UseVisualStyleBackColor = true;
            this.btnImprimirListadoRemitos.Click += new System.EventHandler(this.btnImprimirListadoRemitos_Click);
            // 
            // dgvDocumentos
            // 
            this.dgvDocumentos.AllowUserToAddRows = false;
            this.dgvDocumentos.AllowUserToDeleteRows = false;
            this.dgvDocumentos.AllowUserToResizeColumns = false;
            this.dgvDocumentos.AllowUserToResizeRows = false;
            this.dgvDocumentos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvDocumentos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocumentos.Location = new System.Drawing.Point(6, 60);
            this.dgvDocumentos.MultiSelect = false;
            this.dgvDocumentos.Name = "dgvDocumentos";
            this.dgvDocumentos.ReadOnly = true;
            this.dgvDocumentos.RowHeadersVisible = false;
            this.dgvDocumentos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDocumentos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocumentos.Size = new System.Drawing.Size(964, 435);
            this.dgvDocumentos.TabIndex = 5;
            this.dgvDocumentos.DoubleClick += new System.EventHandler(this.dgvDocumentos_DoubleClick);
            this.dgvDocumentos.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvRemitos_KeyUp);
            this.dgvDocumentos.Leave += new System.EventHandler(this.dgvDocumentos_Leave);
            this.dgvDocumentos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvDocumentos_MouseClick);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnColumnsWidth.Location = new System.Drawing.Point(880, 30);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(100, 30);
            this.btnColumnsWidth.TabIndex = 6;
            this.btnColumnsWidth.Text = "Anchos";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // btnAdelante
            // 
            this.btnAdelante.Image = DeltaGestion.Properties.Resources.adelante32x32;
            this.btnAdelante.Location = new System.Drawing.Point(506, 17);
            this.btnAdelante.Margin = new System.Windows.Forms.Padding(4);
            this.btnAdelante.Name = "btnAdelante";
            this.btnAdelante.Size = new System.Drawing.Size(50, 50);
            this.btnAdelante.TabIndex = 4;
            this.btnAdelante.UseVisualStyleBackColor = true;
            this.btnAdelante.Click += new System.EventHandler(this.btnAdelante_Click);
            // 
            // btnAtras
            // 
            this.btnAtras.Image = ((System.Drawing.Image)(resources.GetObject("btnAtras.Image")));
            this.btnAtras.Location = new System.Drawing.Point(450, 17);
            this.btnAtras.Margin = new System.Windows.Forms.Padding(4);
            this.btnAtras.Name = "btnAtras";
            this.btnAtras.Size = new System.Drawing.Size(50, 50);
            this.btnAtras.TabIndex = 3;
            this.btnAtras.UseVisualStyleBackColor = true;
            this.btnAtras.Click += new System.EventHandler(this.btnAtras_Click);
            // 
            // btnListarRemitos
            // 
            this.btnListarRemitos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnListarRemitos.Image = DeltaGestion.Properties.Resources.impuestos32x32;
            this.btnListarRemitos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnListarRemitos.Location = new System.Drawing.Point(324, 17);
            this.btnListarRemitos.Margin = new System.Windows.Forms.Padding(4);
            this.btnListarRemitos.Name = "btnListarRemitos";
            this.btnListarRemitos.Padding = new System.Windows.Forms.Padding(5, 0, 10, 0);
            this.btnListarRemitos.Size = new System.Drawing.Size(120, 50);
            this.btnListarRemitos.TabIndex = 2;
            this.btnListarRemitos.Text = "Listar";
            this.btnListarRemitos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnListarRemitos.UseVisualStyleBackColor = true;
            this.btnListarRemitos.Click += new System.EventHandler(this.btnListarDocumentos_Click);
            // 
            // frmListarRemitos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 620);
            this.Controls.Add(this.btnAdelante);
            this.Controls.Add(this.btnAtras);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.gbxDocumentos);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnListarRemitos);
            this.Controls.Add(this.groupBox18);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmListarRemitos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Listado de Remitos";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmListarRemitos_FormClosing);
            this.Shown += new System.EventHandler(this.frmListarRemitos_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.gbxDocumentos.ResumeLayout(false);
            this.gbxDocumentos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentos)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
