/*
 * Lists purchase documents (purchase invoices, purchase debit notes and purchase credit notes)
 * between two dates, optionally narrowed to one letter, in a grid with their total and count.
 * ListarDocumentos is the single refresh path: the Shown event, the list button, a letter change,
 * the previous and next day buttons and the global documentoEmitido event all call it, and it
 * keeps the resulting report in a field. Printing reuses that stored report on a separate STA
 * thread, and a callback restores the print button when printing ends. GetInstance keeps one form
 * at a time, and closing it unsubscribes its handlers and clears the instance. Double-click and
 * the action button load the selected row's document by its hidden number to show or copy it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using static DeltaGestion.Objetos.PuntoVenta;

namespace DeltaGestion.GUI
{
    public class frmListarCompras : FormEx
    {
        /// <summary>
        /// Holds the group box caption as it stands at the end of the constructor, so each listing
        /// appends the count to that original text instead of stacking onto the previous count.
        /// </summary>
        private string gbxDocumentosDescripcion = string.Empty;
        /// <summary>
        /// Shared form, set by GetInstance and cleared in FormClosing so the next call builds a
        /// fresh form after this one closes.
        /// </summary>
        private static frmListarCompras _instance;
        /// <summary>
        /// Last report produced by ListarDocumentos; printing renders this object, so a print
        /// reflects the most recent listing rather than running a new query.
        /// </summary>
        private ReporteDocumentosGenerados reporte;
        /// <summary>
        /// The three purchase document types set in the constructor; every listing passes this same
        /// list to the report.
        /// </summary>
        private List<Documento.TipoDocum> documentos_buscados;
        /// <summary>
        /// Data source of the letter combo; index 0 is the "all" entry, which makes
        /// ListarDocumentos pass an empty letter.
        /// </summary>
        private List<string> letras_documentos;

        /// <summary>
        /// Read only in ImprimirDocumentos: when true, the printer dialog opens with size selection
        /// enabled and the size and printer below proposed.
        /// </summary>
        private bool _proponeComandera = false;
        private TamanosImpresionElectronica tamano_comandera;
        private string impresora_propuesta = string.Empty;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbxHasta;
        private System.Windows.Forms.DateTimePicker dtpHasta;
        private System.Windows.Forms.Button btnListar;
        private System.Windows.Forms.GroupBox gbxDesde;
        private System.Windows.Forms.DateTimePicker dtpDesde;
        private System.Windows.Forms.GroupBox gbxDocumentos;
        private System.Windows.Forms.DataGridView dgvDocumentos;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.Label lblIVA;
        private TextBoxEx txtTotalDocumentos;
        private System.Windows.Forms.Button btnImprimirListadoDocumentos;
        private System.Windows.Forms.Button btnAtras;
        private System.Windows.Forms.Button btnAdelante;
        private System.Windows.Forms.GroupBox gbxLetra;
        private ComboBoxEx cmbLetra;
        
        public frmListarCompras()
        {
            InitializeComponent();

            dgvDocumentos.RowHeadersVisible = false;
            dgvDocumentos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            try
            {
                // Sets the grid's non-public DoubleBuffered property through reflection to reduce
                // flicker while the grid is rebuilt; if the call fails the exception is swallowed
                // and the grid stays unbuffered.
                typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, dgvDocumentos, new object[] { true });
            }
            catch
            {
            }

            if (!Configuracion.UsaColoresDefecto)
            {
                BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnListar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                // Header visual styles must be off for the custom header back color on the next
                // line to be drawn instead of the theme colors.
                dgvDocumentos.EnableHeadersVisualStyles = false;
                dgvDocumentos.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador; 
                dgvDocumentos.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                btnImprimirListadoDocumentos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAtras.BackColor = Configuracion.Colores.BackColorPrincipalControles; 
                btnAdelante.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotalDocumentos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }

            documentos_buscados = new List<Documento.TipoDocum>();
            documentos_buscados.Add(Documento.TipoDocum.FacturaCompra);
            documentos_buscados.Add(Documento.TipoDocum.NotaDebitoCompra);
            documentos_buscados.Add(Documento.TipoDocum.NotaCreditoCompra);
            List<Documento.TipoDocum> documentos_omitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(documentos_buscados);

            // The letters are loaded and index 0 selected before the SelectedValueChanged handler
            // is attached, so filling the combo does not trigger a listing; the first listing
            // comes from the Shown event.
            CargarLetras();
            cmbLetra.SelectedValueChanged += new EventHandler(cmbLetra_SelectedValueChanged);
            
            // Subscribes to a static event so the grid refreshes whenever a document is emitted;
            // FormClosing removes this handler, otherwise the static event would keep calling a
            // closed form.
            DatosGenerales.documentoEmitido += new DatosGenerales._DocumentoEmitido(DatosGenerales_documentoEmitido);
            gbxDocumentosDescripcion = this.gbxDocumentos.Text;
        }

        /// <summary>
        /// Returns the existing form or creates one; because FormClosing resets _instance, a closed
        /// form is never handed out again.
        /// </summary>
        public static frmListarCompras GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmListarCompras();
            }
            return _instance;
        }

        private void cmbLetra_SelectedValueChanged(object sender, EventArgs e)
        {
            // A listing runs only when the selected value is a string; a null or non-string
            // selection is ignored.
            if ((cmbLetra.SelectedValue as string) != null)
            {
                ListarDocumentos();
            }
        }

        private void frmListarCompras_Shown(object sender, EventArgs e)
        {
            // Both pickers start on the configured current date, so the first listing covers a
            // single day; DoEvents lets the form paint before the query runs on the UI thread.
            dtpDesde.Value = Configuracion.FechaActual;
            dtpHasta.Value = Configuracion.FechaActual;
            Application.DoEvents();
            ListarDocumentos();
        }

        private void frmListarCompras_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removing with a new delegate works because delegates compare equal by target and
            // method; this drops the static event's reference to the form.
            DatosGenerales.documentoEmitido -= new DatosGenerales._DocumentoEmitido(DatosGenerales_documentoEmitido);
            cmbLetra.SelectedValueChanged -= new EventHandler(cmbLetra_SelectedValueChanged);
            _instance = null;
        }

        private void CargarLetras()
        {
            // Builds a new list on each call, with the "all" title first and the four letter items
            // after it, then binds it and selects the first entry.
            letras_documentos = new List<string>();
            letras_documentos.Add(Constant_GUI.TITULO_LETRA_TODOS);
            List<string> lista_items = new List<string>();
            lista_items.Add(Constant_GUI.ITEM_LETRA_A);
            lista_items.Add(Constant_GUI.ITEM_LETRA_B);
            lista_items.Add(Constant_GUI.ITEM_LETRA_R);
            lista_items.Add(Constant_GUI.ITEM_LETRA_X);
            letras_documentos.AddRange(lista_items);
            cmbLetra.DataSource = letras_documentos;
            cmbLetra.SelectedIndex = 0;
        }

        private void DatosGenerales_documentoEmitido(Int32 id_entidad)
        {
            ListarDocumentos();
        }

        private void btnListar_Click(object sender, EventArgs e)
        {
            ListarDocumentos();
        }

        private void ListarDocumentos()
        {
            // An end date earlier than the start date shows an error and returns before anything
            // is cleared, so the grid keeps the previous listing.
            if (dtpHasta.Value < dtpDesde.Value)
            {
                DialogResult dlgResult = MessageBox.Show(Constant_GUI.TITULO_VALIDACION_FECHAS_ERRONEAS, Constant_GUI.VALIDACION_FECHAS_ERRONEAS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            // DataSource is reset before rows and columns are cleared, so the columns generated
            // from the previous report are discarded and rebuilt from the new rows.
            dgvDocumentos.DataSource = null;
            dgvDocumentos.Rows.Clear();
            dgvDocumentos.Columns.Clear();

            // The grid stays disabled while it is rebound and is enabled again once the new
            // DataSource is set.
            dgvDocumentos.Enabled = false;
            dgvDocumentos.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvDocumentos.Font = new Font(dgvDocumentos.Font.FontFamily, 9.75F);
            List<Documento.TipoDocum> documentos_a_buscar = new List<Documento.TipoDocum>();
            string letra = string.Empty;
            // The new list above is replaced by the shared type list; letra stays empty when the
            // "all" entry is chosen and otherwise carries the selected letter.
            documentos_a_buscar = documentos_buscados;
            if (!string.Equals(cmbLetra.SelectedValue.ToString(), Constant_GUI.TITULO_LETRA_TODOS))
            {
                letra = (string)cmbLetra.SelectedValue;
            }

            reporte = Reportes.ReporteDocumentosGenerados(null, documentos_a_buscar, dtpDesde.Value, dtpHasta.Value
                                                      , false, letra, Constant_GUI.PUNTO_VENTA_TODOS, false
                                                      , string.Empty);
            // The report title is replaced with the purchases listing title; this and the later
            // reads of DatosReporte[0] require at least one entry.
            reporte.DatosReporte[0].titulo = Constant_GUI.TITULO_LISTADO_COMPRAS;

            dgvDocumentos.DataSource = reporte.FilasReporte;
            dgvDocumentos.Enabled = true;

            // Each column gets AutoSizeMode None so the fixed widths hold even though the designer
            // sets the grid to Fill; the six named columns take 90, 260, 50, 70, 110 and 120,
            // which add to 700 of the grid's 760 pixels, and every other column is hidden,
            // including the document number read on double-click.
            foreach (DataGridViewColumn c in dgvDocumentos.Columns)
            {
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                if (c.Name == Constant_GUI.GRILLA_COLUMN_FECHA_EMISION)
                {
                    c.DefaultCellStyle.Format = Constant_GUI.FORMATO_FECHA;
                    c.Width = 90;
                }
                else if (c.Name == Constant_GUI.GRILLA_COLUMN_TIPO_DOCUMENTO)
                {
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    c.Width = 260;
                }
                else if (c.Name == Constant_GUI.GRILLA_COLUMN_LETRA)
                {
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    c.Width = 50;
                }
                else if (c.Name == Constant_GUI.GRILLA_COLUMN_PUNTO_VENTA)
                {
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    c.Width = 70;
                }
                else if (c.Name == Constant_GUI.GRILLA_COLUMN_NUMERO_COMPROBANTE)
                {
                    c.Width = 110;
                }
                else if (c.Name == Constant_GUI.GRILLA_COLUMN_TOTAL)
                {
                    c.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    c.Width = 120;
                }
                else
                {
                    c.Visible = false;
                }
            }

            // The grid only allows a vertical scrollbar; when it shows, its width comes out of the
            // NUMERO_COMPROBANTE column, so a 17-pixel bar shrinks that column from 110 to 93 and
            // the row still fits.
            VScrollBar vs = dgvDocumentos.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (vs != null)
            {
                if (vs.Visible)
                {
                    DataGridViewColumn column = dgvDocumentos.Columns[Constant_GUI.GRILLA_COLUMN_NUMERO_COMPROBANTE];
                    column.Width -= vs.Width;
                }
            }

            // The total is rounded by Utils.redondear and shown in the system number format; the
            // caption is the saved original text plus the header constant and the document count.
            txtTotalDocumentos.Text = Utils.redondear(reporte.DatosReporte[0].total_documentos).ToString(Configuracion.FormatoNumericoSistema);
            gbxDocumentos.Text = gbxDocumentosDescripcion + Constant_GUI.TITULO_ENCABEZADO_DOCUMENTOS_GENERADOS + reporte.DatosReporte[0].cantidad_documentos.ToString(Constant_GUI.FORMATO_CANTIDAD_DOCUMENTOS);

            // Binding a DataGridView selects the first row by default; clearing it leaves no row
            // highlighted after a listing.
            deseleccionarRows();
        }

        private void deseleccionarRows()
        {
            // With MultiSelect off at most one row is selected, so clearing the first selected row
            // clears the whole selection.
            if (dgvDocumentos.SelectedRows.Count > 0)
            {
                dgvDocumentos.SelectedRows[0].Selected = false;
            }
        }

        private void dgvDocumentos_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on grid space that hits no cell, header or scrollbar clears the selection.
            if (dgvDocumentos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows();
            }
        }

        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            // After one click the columns stay resizable for the life of the form; the message
            // shows the measures Utils builds from the current columns.
            dgvDocumentos.AllowUserToResizeColumns = true;
            DialogResult r = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvDocumentos.Columns));
        }

        private void dgvDocumentos_Leave(object sender, EventArgs e)
        {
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
        /// Moves the start date back one day and collapses the end date onto it, so any range
        /// becomes a single day: a 10 to 15 range becomes 9 to 9. The end date is set after the
        /// start date, so the order check in ListarDocumentos passes.
        /// </summary>
        private void atras()
        {
            dtpDesde.Value = dtpDesde.Value.AddDays(-1);
            dtpHasta.Value = dtpDesde.Value;
            ListarDocumentos();
        }

        /// <summary>
        /// Same steps one day forward: a 10 to 15 range becomes 11 to 11.
        /// </summary>
        private void adelante()
        {
            dtpDesde.Value = dtpDesde.Value.AddDays(1);
            dtpHasta.Value = dtpDesde.Value;
            ListarDocumentos();
        }

        private void btnImprimirListadoDocumentos_Click(object sender, EventArgs e)
        {
            ImprimirDocumentos();
        }

        /// <summary>
        /// Button text and right padding saved before printing starts; frmListado_reporteDocumentos
        /// puts them back when the report signals it was printed.
        /// </summary>
        string txtImprimirDocumentos;
        int paddingImprimirDocumentos;
        private void ImprimirDocumentos()
        {
            // Fewer grid rows than CANTIDAD_MINIMA_ROWS_GRILLA shows an error, and no printer
            // dialog opens.
            if (dgvDocumentos.Rows.Count < Constant.CANTIDAD_MINIMA_ROWS_GRILLA)
            {
                DialogResult dlgResult = MessageBox.Show(Constant_GUI.TITULO_VALIDACION_IMPRESION_SIN_DOCUMENTOS, Constant_GUI.VALIDACION_IMPRESION_SIN_DOCUMENTOS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora();
            try
            {
                if (_proponeComandera)
                {
                    frmImpresora.seleccionar_tamano = true;
                    frmImpresora.tamano_impresion_propuesto = tamano_comandera;
                    frmImpresora.impresora_propuesta = impresora_propuesta;
                }
                DialogResult dr = frmImpresora.ShowDialog(this, true);
                // An empty printer selection ends here without printing; the finally block still
                // disposes the dialog.
                if (string.IsNullOrEmpty(frmImpresora.impresora_seleccionada)) return;

                // The button switches to the spooling text with zero padding and auto size while
                // the print runs in the background.
                txtImprimirDocumentos = btnImprimirListadoDocumentos.Text;
                paddingImprimirDocumentos = btnImprimirListadoDocumentos.Padding.Right;
                btnImprimirListadoDocumentos.Text = Constant_GUI.TITULO_LABEL_IMPRIMIR_SPOOL;
                btnImprimirListadoDocumentos.Padding = new Padding(Constant.VALOR_CERO_INT32, Constant.VALOR_CERO_INT32, Constant.VALOR_CERO_INT32, Constant.VALOR_CERO_INT32);
                btnImprimirListadoDocumentos.AutoSize = true;
                bool foco = dgvDocumentos.Focus();

                // The dates are copied on the UI thread so the printing thread does not read the
                // pickers.
                DateTime desde = dtpDesde.Value, hasta = dtpHasta.Value;

                // The preview form is built, hooked to the printed callback and printed on this
                // thread, using the size, printer and copies from the dialog; the UI thread
                // returns right after Start.
                System.Threading.Thread t = new System.Threading.Thread(delegate()
                {
                    frmVisualizadorReportes formVistaPrevia = PrepararReporteDocumentos(desde, hasta, frmImpresora.tamano_impresion);
                    formVistaPrevia.reporteImpreso += new frmVisualizadorReportes._reporteImpreso(frmListado_reporteDocumentos);
                    formVistaPrevia.ImprimirReporte(frmImpresora.tamano_impresion, frmImpresora.impresora_seleccionada,
                                                    frmImpresora.copias, false);
                });

                // The apartment state must be set before Start, since the report form is created
                // on this thread and Windows Forms needs a single-threaded apartment.
                t.SetApartmentState(System.Threading.ApartmentState.STA);
                t.Start();
            }
            finally
            {
                if (frmImpresora != null)
                {
                    frmImpresora.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds the preview form for the stored report; the dates only go into the filter header
        /// in ISO format, and the rows come from the last listing rather than from a new query.
        /// </summary>
        private frmVisualizadorReportes PrepararReporteDocumentos(DateTime desde, DateTime hasta
                                                                  , TamanosImpresionElectronica tamano_impresion)
        {
            string fantasia = string.Empty;
            string nombre = string.Empty;
            // The fantasy name and its label are filled only when Fantasia is configured;
            // otherwise both entries are added empty, so the dictionary always holds four keys.
            if (!string.IsNullOrEmpty(Configuracion.Parametros.Fantasia))
            {
                fantasia = Configuracion.Parametros.Fantasia;
                nombre = Constant_GUI.TITULO_FILTRO_FANTASIA;
            }

            Dictionary<string, string> filtros = new Dictionary<string, string>();
            filtros.Add(Constant_GUI.TITULO_FILTRO_DESDE, desde.ToString(Constant.FORMATO_FECHA_ISO));
            filtros.Add(Constant_GUI.TITULO_FILTRO_HASTA, hasta.ToString(Constant.FORMATO_FECHA_ISO));
            filtros.Add(Constant_GUI.TITULO_FILTRO_FANTASIA, fantasia);
            filtros.Add(Constant_GUI.TITULO_FILTRO_NOMBRE, nombre);
            
            frmVisualizadorReportes formVistaPrevia;
            // A4 uses the list layout. Any other size falls back to the search layout.
            switch (tamano_impresion)
            {
                case TamanosImpresionElectronica.A4:
                    formVistaPrevia = new frmVisualizadorReportes(Constant_GUI.TITULO_LISTADO_DOCUMENTOS_LISTA, reporte, null, filtros);
                    break;
                default:
                    formVistaPrevia = new frmVisualizadorReportes(Constant_GUI.TITULO_LISTADO_DOCUMENTOS_BUSCAR, reporte, null, filtros);
                    break;
            }

            // The report name is set before CargarReporte loads the listing type, and the form is
            // returned loaded but not shown.
            formVistaPrevia.NombreReporte = Constant_GUI.TITULO_FORM_VISTA_PREVIA_LISTADO_DOCUMENTOS;
            formVistaPrevia.CargarReporte(Reportes.TipoReporte.ListadoComprobantes, Constant.VALOR_CERO_INT32);
            return formVistaPrevia;
        }

        /// <summary>
        /// Raised from the printing thread, so the button changes are passed to InvokeSiAbierto
        /// instead of being made here; only the right padding is restored, with the other sides
        /// zero.
        /// </summary>
        private void frmListado_reporteDocumentos()
        {
            // delegado
            InvokeSiAbierto(delegate
            {
                btnImprimirListadoDocumentos.Text = txtImprimirDocumentos;
                btnImprimirListadoDocumentos.Padding = new Padding(Constant.VALOR_CERO_INT32, Constant.VALOR_CERO_INT32, paddingImprimirDocumentos, Constant.VALOR_CERO_INT32);
                btnImprimirListadoDocumentos.AutoSize = false;
                bool foco = btnImprimirListadoDocumentos.Focus();
            });
        }

        private void dgvDocumentos_DoubleClick(object sender, EventArgs e)
        {
            if (dgvDocumentos.SelectedRows != null)
            {
                if (dgvDocumentos.SelectedRows.Count > 0)
                {
                    // Reads the hidden document-number column of the selected row; a value of zero
                    // or less is ignored, and a value that is not an int makes the cast throw.
                    int nro_documento_copiar = (int)dgvDocumentos[Constant_GUI.GRILLA_COLUMN_NRO_DOCUMENTO, dgvDocumentos.SelectedRows[Constant.VALOR_CERO_INT32].Index].Value;
                    if (nro_documento_copiar > Constant.VALOR_CERO_INT32)
                    {
                        Documento doc = new Documento(nro_documento_copiar, false, false, false, false, false);
                        // Only these four types are shown on screen; an exception while showing is
                        // logged with the document id and stack trace, and the user gets a generic
                        // error. Any other type gets an informational message with its type
                        // description.
                        switch (doc.Tipo_docum)
                        {
                            case (short)Documento.TipoDocum.Factura:
                            case (short)Documento.TipoDocum.Recibo:
                            case (short)Documento.TipoDocum.NotaCredito:
                            case (short)Documento.TipoDocum.NotaDebito:
                                try
                                {
                                    bool impreso = DocumentoNegocio.ImprimirDocumentoEnPantalla(this, doc, false);
                                }
                                catch (Exception ex)
                                {
                                    string mensaje = Constant_GUI.EXCEPCION_AL_ABRIR_DOCUMENTO + doc.Id
                                                     + Constant_GUI.EXCEPCION_AL_ABRIR_DOCUMENTO_CONTINUACION + ex.StackTrace;
                                    Configuracion.GrabarLogError(mensaje, true);
                                    DialogResult dlgResult = MessageBox.Show(Constant_GUI.MENSAJE_NOTIFICACION_ERROR_INESPERADO
                                                                              , Constant_GUI.TITULO_LABEL_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                break;
                            default:
                                MessageBox.Show(string.Format(Constant_GUI.MENSAJE_ERROR_ACCION_INEXISTENTE, doc.Tipo_docum_desc)
                                                                , Constant_GUI.TITULO_MENSAJE_ADVERTENCIA, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                        }
                    }
                }
            }
        }

        private void btnAccion_Click(object sender, EventArgs e)
        {
            EjecutarBotonAccion();
        }

        private void EjecutarBotonAccion()
        {
            try
            {
                if (dgvDocumentos.SelectedRows != null)
                {
                    if (dgvDocumentos.SelectedRows.Count > Constant.VALOR_CERO_INT32)
                    {
                        // Only an A invoice opens a new document form built from the selected one.
                        // Other types do nothing, and all exceptions are swallowed.
                        int nro_documento_copiar = (int)dgvDocumentos[Constant_GUI.GRILLA_COLUMN_NRO_DOCUMENTO, dgvDocumentos.SelectedRows[Constant.VALOR_CERO_INT32].Index].Value;
                        if (nro_documento_copiar > Constant.VALOR_CERO_INT32)
                        {
                            Documento doc = new Documento(nro_documento_copiar, false, false, false, false, false);
                            switch (doc.Tipo_docum)
                            {
                                case (short)Documento.TipoDocum.Factura when doc.Letra == "A":
                                    // The new form becomes an MDI child of the main window, gets
                                    // the loaded document through DesimputadorDocumentoAsociado
                                    // and is placed by Utils.MDIForm before it is shown.
                                    frmNuevoDocumento frm = new frmNuevoDocumento(Documento.TipoDocum.Factura, doc, false, null, false, false);
                                    frm.MdiParent = DatosGenerales.mainPrincipal;
                                    frm.StartPosition = FormStartPosition.CenterScreen;
                                    frm.Confirmar_fechas_servicio = false;
                                    frm.DesimputadorDocumentoAsociado(doc);
                                    Utils.MDIForm(DatosGenerales.mainPrincipal, frm, 0, frmMain.espacioVertical, false);
                                    frm.Show();
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes components only when disposing and non-null, then lets the base form dispose.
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
        /// The grid is read-only, with full-row single selection and only a vertical scrollbar; the
        /// Shown and FormClosing handlers wired here start the first listing and remove the
        /// subscriptions.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListarCompras));
            this.gbxHasta = new System.Windows.Forms.GroupBox();
            this.dtpHasta = new System.Windows.Forms.DateTimePicker();
            this.gbxDesde = new System.Windows.Forms.GroupBox();
            this.dtpDesde = new System.Windows.Forms.DateTimePicker();
            this.gbxDocumentos = new System.Windows.Forms.GroupBox();
            this.btnImprimirListadoDocumentos = new System.Windows.Forms.Button();
            this.btnAdelante = new System.Windows.Forms.Button();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.btnAtras = new System.Windows.Forms.Button();
            this.dgvDocumentos = new System.Windows.Forms.DataGridView();
            this.txtTotalDocumentos = new TextBoxEx();
            this.lblIVA = new System.Windows.Forms.Label();
            this.btnListar = new System.Windows.Forms.Button();
            this.gbxLetra = new System.Windows.Forms.GroupBox();
            this.cmbLetra = new ComboBoxEx();
            this.gbxHasta.SuspendLayout();
            this.gbxDesde.SuspendLayout();
            this.gbxDocumentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentos)).BeginInit();
            this.gbxLetra.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxHasta
            // 
            this.gbxHasta.Controls.Add(this.dtpHasta);
            this.gbxHasta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxHasta.Location = new System.Drawing.Point(166, 12);
            this.gbxHasta.Name = "gbxHasta";
            this.gbxHasta.Size = new System.Drawing.Size(148, 56);
            this.gbxHasta.TabIndex = 1;
            this.gbxHasta.TabStop = false;
            this.gbxHasta.Text = "";
            // 
            // dtpHasta
            // 
            this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHasta.Location = new System.Drawing.Point(8, 22);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(132, 22);
            this.dtpHasta.TabIndex = 0;
            this.dtpHasta.Tag = "";
            // 
            // gbxDesde
            // 
            this.gbxDesde.Controls.Add(this.dtpDesde);
            this.gbxDesde.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDesde.Location = new System.Drawing.Point(12, 12);
            this.gbxDesde.Name = "gbxDesde";
            this.gbxDesde.Size = new System.Drawing.Size(148, 56);
            this.gbxDesde.TabIndex = 0;
            this.gbxDesde.TabStop = false;
            this.gbxDesde.Text = "";
            // 
            // dtpDesde
            // 
            this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDesde.Location = new System.Drawing.Point(8, 22);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new System.Drawing.Size(132, 22);
            this.dtpDesde.TabIndex = 0;
            this.dtpDesde.Tag = "";
            // 
            // gbxDocumentos
            // 
            this.gbxDocumentos.Controls.Add(this.btnImprimirListadoDocumentos);
            this.gbxDocumentos.Controls.Add(this.btnAdelante);
            this.gbxDocumentos.Controls.Add(this.btnColumnsWidth);
            this.gbxDocumentos.Controls.Add(this.btnAtras);
            this.gbxDocumentos.Controls.Add(this.dgvDocumentos);
            this.gbxDocumentos.Controls.Add(this.txtTotalDocumentos);
            this.gbxDocumentos.Controls.Add(this.lblIVA);
            this.gbxDocumentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.gbxDocumentos.Location = new System.Drawing.Point(12, 74);
            this.gbxDocumentos.Name = "gbxDocumentos";
            this.gbxDocumentos.Size = new System.Drawing.Size(776, 474);
            this.gbxDocumentos.TabIndex = 4;
            this.gbxDocumentos.TabStop = false;
            this.gbxDocumentos.Text = "";
            // 
            // btnImprimirListadoDocumentos
            // 
            this.btnImprimirListadoDocumentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimirListadoDocumentos.Image = DeltaGestion.Properties.Resources.imprimir32x32;
            this.btnImprimirListadoDocumentos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImprimirListadoDocumentos.Location = new System.Drawing.Point(586, 20);
            this.btnImprimirListadoDocumentos.Margin = new System.Windows.Forms.Padding(4);
            this.btnImprimirListadoDocumentos.Name = "btnImprimirListadoDocumentos";
            this.btnImprimirListadoDocumentos.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnImprimirListadoDocumentos.Size = new System.Drawing.Size(182, 44);
            this.btnImprimirListadoDocumentos.TabIndex = 3;
            this.btnImprimirListadoDocumentos.Text = "";
            this.btnImprimirListadoDocumentos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImprimirListadoDocumentos.UseVisualStyleBackColor = true;
            this.btnImprimirListadoDocumentos.Click += new System.EventHandler(this.btnImprimirListadoDocumentos_Click);
            // 
            // btnAdelante
            // 
            this.btnAdelante.Image = DeltaGestion.Properties.Resources.adelante32x32;
            this.btnAdelante.Location = new System.Drawing.Point(58, 20);
            this.btnAdelante.Margin = new System.Windows.Forms.Padding(4);
            this.btnAdelante.Name = "btnAdelante";
            this.btnAdelante.Size = new System.Drawing.Size(44, 44);
            this.btnAdelante.TabIndex = 1;
            this.btnAdelante.UseVisualStyleBackColor = true;
            this.btnAdelante.Click += new System.EventHandler(this.btnAdelante_Click);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnColumnsWidth.Location = new System.Drawing.Point(110, 30);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(30, 24);
            this.btnColumnsWidth.TabIndex = 2;
            this.btnColumnsWidth.Text = "";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // btnAtras
            // 
            this.btnAtras.Image = ((System.Drawing.Image)(resources.GetObject("btnAtras.Image")));
            this.btnAtras.Location = new System.Drawing.Point(8, 20);
            this.btnAtras.Margin = new System.Windows.Forms.Padding(4);
            this.btnAtras.Name = "btnAtras";
            this.btnAtras.Size = new System.Drawing.Size(44, 44);
            this.btnAtras.TabIndex = 0;
            this.btnAtras.UseVisualStyleBackColor = true;
            this.btnAtras.Click += new System.EventHandler(this.btnAtras_Click);
            // 
            // dgvDocumentos
            // 
            this.dgvDocumentos.AllowUserToAddRows = false;
            this.dgvDocumentos.AllowUserToDeleteRows = false;
            this.dgvDocumentos.AllowUserToResizeColumns = false;
            this.dgvDocumentos.AllowUserToResizeRows = false;
            this.dgvDocumentos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDocumentos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocumentos.Location = new System.Drawing.Point(8, 72);
            this.dgvDocumentos.MultiSelect = false;
            this.dgvDocumentos.Name = "dgvDocumentos";
            this.dgvDocumentos.ReadOnly = true;
            this.dgvDocumentos.RowHeadersVisible = false;
            this.dgvDocumentos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDocumentos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocumentos.Size = new System.Drawing.Size(760, 350);
            this.dgvDocumentos.TabIndex = 4;
            this.dgvDocumentos.DoubleClick += new System.EventHandler(this.dgvDocumentos_DoubleClick);
            this.dgvDocumentos.Leave += new System.EventHandler(this.dgvDocumentos_Leave);
            this.dgvDocumentos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvDocumentos_MouseClick);
            // 
            // txtTotalDocumentos
            // 
            this.txtTotalDocumentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalDocumentos.Location = new System.Drawing.Point(586, 432);
            this.txtTotalDocumentos.Multiline = true;
            this.txtTotalDocumentos.Name = "txtTotalDocumentos";
            this.txtTotalDocumentos.ReadOnly = true;
            this.txtTotalDocumentos.SelectTextOnFocus = true;
            this.txtTotalDocumentos.Size = new System.Drawing.Size(182, 26);
            this.txtTotalDocumentos.TabIndex = 6;
            this.txtTotalDocumentos.Tag = "";
            this.txtTotalDocumentos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblIVA
            // 
            this.lblIVA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIVA.Location = new System.Drawing.Point(470, 432);
            this.lblIVA.Name = "lblIVA";
            this.lblIVA.Size = new System.Drawing.Size(110, 26);
            this.lblIVA.TabIndex = 5;
            this.lblIVA.Text = Constant_GUI.GRILLA_COLUMN_TOTAL;
            this.lblIVA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnListar
            // 
            this.btnListar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnListar.Image = DeltaGestion.Properties.Resources.impuestos32x32;
            this.btnListar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnListar.Location = new System.Drawing.Point(428, 18);
            this.btnListar.Margin = new System.Windows.Forms.Padding(4);
            this.btnListar.Name = "btnListar";
            this.btnListar.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.btnListar.Size = new System.Drawing.Size(140, 50);
            this.btnListar.TabIndex = 3;
            this.btnListar.Text = "";
            this.btnListar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnListar.UseVisualStyleBackColor = true;
            this.btnListar.Click += new System.EventHandler(this.btnListar_Click);
            // 
            // gbxLetra
            // 
            this.gbxLetra.Controls.Add(this.cmbLetra);
            this.gbxLetra.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxLetra.Location = new System.Drawing.Point(320, 12);
            this.gbxLetra.Name = "gbxLetra";
            this.gbxLetra.Size = new System.Drawing.Size(100, 56);
            this.gbxLetra.TabIndex = 2;
            this.gbxLetra.TabStop = false;
            this.gbxLetra.Text = Constant_GUI.GRILLA_COLUMN_LETRA;
            // 
            // cmbLetra
            // 
            this.cmbLetra.CancelKeys = true;
            this.cmbLetra.FormattingEnabled = true;
            this.cmbLetra.Location = new System.Drawing.Point(8, 22);
            this.cmbLetra.Name = "cmbLetra";
            this.cmbLetra.Size = new System.Drawing.Size(84, 24);
            this.cmbLetra.TabIndex = 0;
            // 
            // frmListarCompras
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.gbxLetra);
            this.Controls.Add(this.gbxDocumentos);
            this.Controls.Add(this.gbxHasta);
            this.Controls.Add(this.btnListar);
            this.Controls.Add(this.gbxDesde);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmListarCompras";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmListarCompras_FormClosing);
            this.Shown += new System.EventHandler(this.frmListarCompras_Shown);
            this.gbxHasta.ResumeLayout(false);
            this.gbxDesde.ResumeLayout(false);
            this.gbxDocumentos.ResumeLayout(false);
            this.gbxDocumentos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentos)).EndInit();
            this.gbxLetra.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
