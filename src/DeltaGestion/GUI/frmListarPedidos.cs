/*
 * Lists the orders of a date range in a read-only grid and lets the user filter, total, print,
 * annul, re-enable, open and delete them. ListarPedidos fetches the report and binds its rows.
 * filtrarPedidos narrows them by printed number, client and state, recomputes the total and stores
 * it. Printing reuses those filtered rows and that total on a separate STA thread, and a callback
 * restores the print button. Every later action reads the shared fields filas_reporte,
 * filas_filtradas and total_valor_pedidos_filtrado, so a listing must run before them. The form is
 * a single instance that is released when it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using DeltaGestion.Objetos;
using static DeltaGestion.Objetos.PuntoVenta;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI {

    public class frmListarPedidos : FormEx {
        
        /// <summary>
        /// Every row returned by the last ListarPedidos call; it stays null until the first
        /// listing, and filtrarPedidos and btnEliminar_Click check for that.
        /// </summary>
        private BindingList<ReportePedidosGenerados.ReportePedidosGenerados_Fila> filas_reporte = null;
        /// <summary>
        /// Rows currently shown after filtering; the print and delete actions use this list rather
        /// than the grid.
        /// </summary>
        private BindingList<ReportePedidosGenerados.ReportePedidosGenerados_Fila> filas_filtradas = null;
        /// <summary>
        /// Sum of the Total column of the filtered rows, written by filtrarPedidos;
        /// PrepararReportePedidos puts it on the printed report so paper and screen agree.
        /// </summary>
        private decimal total_valor_pedidos_filtrado = 0;
        #region declaraciones globales
        /// <summary>
        /// Cleared in FormClosing, so GetInstance builds a fresh form after a close.
        /// </summary>
        private static frmListarPedidos _instance;
        #endregion
        
        public frmListarPedidos() {
            InitializeComponent();
            // Any emitted document reloads the listing; the static event keeps a reference to this
            // form until FormClosing unsubscribes.
            DatosGenerales.documentoEmitido += DatosGenerales_documentoEmitido;
            #region asignar valores del combo estado
            // Maps each selectable state to its label; CualquierEstado means no state filter in
            // filtrarPedidos.
            Dictionary<Pedido.EstadoPedido, string> estados = new Dictionary<Pedido.EstadoPedido, string>();
            estados.Add(Pedido.EstadoPedido.CualquierEstado, "MOSTRAR TODO");
            estados.Add(Pedido.EstadoPedido.Pendiente, "PENDIENTE FACTURACION");
            estados.Add(Pedido.EstadoPedido.Entregado, "FACTURADO");
            List<KeyValuePair<Pedido.EstadoPedido, string>> itemsEstados = estados.ToList();
            cmbEstado.DataSource = itemsEstados;
            cmbEstado.ValueMember = "Key";
            cmbEstado.DisplayMember = "Value";
            // The handler is attached only after DataSource is set, so binding the items does not
            // reach filtrarPedidos; FormClosing detaches it again.
            cmbEstado.SelectedValueChanged += cmbEstado_SelectedValueChanged;
            #endregion
        }
                
        #region instancia
        /// <summary>
        /// Returns the open listing, creating it when none exists.
        /// </summary>
        public static frmListarPedidos GetInstance() {
            if (_instance == null) {
                _instance = new frmListarPedidos();
            }
            return _instance;
        }

        /// <summary>
        /// cuando se cierra el wform devuelve el objeto _instance en nulo lo que obliga a la creacion de
        /// un nuevo wform
        /// </summary>
        #endregion
        
        #region eventos generales del formulario   
        private void frmListarPedidos_Shown(object sender, EventArgs e) {
            // Both pickers start on Configuracion.FechaActual, so the first listing covers a
            // single day.
            dtpDesde.Value = Configuracion.FechaActual;
            dtpHasta.Value = Configuracion.FechaActual;
            // Lets the form paint before the report query blocks the UI thread.
            Application.DoEvents();
            // True clears the text filters and resets the state combo after loading instead of
            // filtering.
            ListarPedidos(true);
        }
        private void frmListarPedidos_FormClosing(object sender, FormClosingEventArgs e) {
            DatosGenerales.documentoEmitido -= DatosGenerales_documentoEmitido;
            cmbEstado.SelectedValueChanged -= cmbEstado_SelectedValueChanged;
            // With the handlers detached and the instance cleared, nothing else in this class
            // keeps using the closed form.
            _instance = null;
        }
        #endregion
        #region consulta de documento
        private void btnListarDocumentos_Click(object sender, EventArgs e) {
            ListarPedidos(false);
        }
        private void DatosGenerales_documentoEmitido(int id_entidad) {
            ListarPedidos(false);
        }
        #endregion
        #region listar los presupuestos
        /// <summary>
        /// Rebuilds the grid from a fresh report query, formats its columns and shows the report
        /// total. It then either resets the filters or reapplies them, depending on
        /// cancela_filtros.
        /// </summary>
        private void ListarPedidos(bool cancela_filtros = false) {
            // compruebo que la fecha hasta no sea menor a la fecha desde
            if (dtpHasta.Value < dtpDesde.Value) {
                // Only an inverted range, with hasta earlier than desde, is rejected here; nothing
                // else about the dates is checked.
                DialogResult dl;
                dl = MessageBox.Show("El periodo de búsqueda no puede ser mayor a los 30 días", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The grid must be unbound before Rows.Clear, because DataGridView does not allow
            // clearing rows while bound to a data source.
            dgvPedidos.DataSource = null;
            // elimino primero las rows
            dgvPedidos.Rows.Clear();
            dgvPedidos.Columns.Clear();
            dgvPedidos.Enabled = false;
            dgvPedidos.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            dgvPedidos.Font = new Font(dgvPedidos.Font.FontFamily, 9.75F);
            // The selected state is passed to the query, and filtrarPedidos later filters on the
            // same state again in memory.
            ReportePedidosGenerados reporte = Reportes.ReportePedidosGenerados((Pedido.EstadoPedido)cmbEstado.SelectedValue, null, dtpDesde.Value, dtpHasta.Value, false);
            filas_reporte = new BindingList<ReportePedidosGenerados.ReportePedidosGenerados_Fila>(reporte.FilasReporte);
            filas_filtradas = new BindingList<ReportePedidosGenerados.ReportePedidosGenerados_Fila>(filas_reporte);
            // Assumes DatosReporte has at least one entry; its total is the unfiltered figure
            // until filtrarPedidos replaces it.
            total_valor_pedidos_filtrado = reporte.DatosReporte[0].total_valor_pedidos;
            dgvPedidos.DataSource = filas_reporte;
            dgvPedidos.Enabled = true;
            // Columns are regenerated from the row type on each rebind. Only fecha, impreso,
            // validado_con_afip, estado and total stay visible with fixed widths, and every other
            // column is hidden.
            foreach (DataGridViewColumn column in dgvPedidos.Columns) {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                var column_name = column.Name.ToLower();
                if (column_name == "fecha") {
                    column.DefaultCellStyle.Format = "yyyy/MM/dd";
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
                    column.Width = 100;
                } else if (column_name == "impreso") {
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                    column.Width = 150;
                } else if (column_name == "validado_con_afip") {
                    column.Width = 80;
                } else if (column_name == "estado") {
                    column.HeaderText = "Estado";
                    column.Width = 200;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomCenter;
                } else if (column_name == "total") {
                    column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                    column.Width = 100;
                } else {
                    column.Visible = false;
                }
            }
            // The vertical scrollbar is only visible once rows are bound; its width is taken from
            // the validado_con_afip column, when the listing has one (the order rows have none), so
            // the fixed column widths still fit inside the grid.
            VScrollBar scrollbar = dgvPedidos.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (scrollbar != null) {
                if (scrollbar.Visible) {
                    DataGridViewColumn columna_ajuste = dgvPedidos.Columns["validado_con_afip"];
                    if (columna_ajuste != null)
                        columna_ajuste.Width = columna_ajuste.Width - scrollbar.Width;
                }
            }
            // Shows the report total passed through Utils.redondear with 2 and the company number
            // format.
            TextBoxEx _txtTotalValorPedidos = txtTotalValorPedidos;
            decimal total_valor_pedidos_format = Utils.redondear(reporte.DatosReporte[0].total_valor_pedidos, (short)2, false);
            _txtTotalValorPedidos.Text = total_valor_pedidos_format.ToString(Configuracion.FormatoNumericoEmpresa);
            deseleccionarRows();
            // Setting the text boxes and combo can raise their change handlers, which call
            // filtrarPedidos on the new data.
            if (cancela_filtros) {
                txtFiltroImpreso.Text = string.Empty;
                txtFiltroCliente.Text = string.Empty;
                cmbEstado.SelectedValue = Pedido.EstadoPedido.CualquierEstado;
            } else {
                filtrarPedidos();
            }
        }
        /// <summary>
        /// MultiSelect is off, so at most one row is selected and clearing index 0 leaves none.
        /// </summary>
        private void deseleccionarRows() {
            if (dgvPedidos.SelectedRows.Count > 0) {
                dgvPedidos.SelectedRows[0].Selected = false;
            }
        }
        private void dgvDocumentos_MouseClick(object sender, MouseEventArgs e) {
            // se clickeo en una parte en blanco de la grilla..
            if (dgvPedidos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None) {
                deseleccionarRows();
            }
        }
        #endregion
        //*************************************************
        // botones de opciones de ventanas
        //*************************************************
        private void btnColumnsWidth_Click(object sender, EventArgs e) {
            // The button is created hidden. When it is clicked, it enables column resizing and
            // shows the measures from Utils.ObtenerMedidasColumnasGrilla.
            dgvPedidos.AllowUserToResizeColumns = true;
            DialogResult dr = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvPedidos.Columns));
        }
        #region funciones que utiliza el filtro
        private void txtFiltroImpreso_TextChanged(object sender, EventArgs e) {
            filtrarPedidos();
        }
        private void txtFiltroCliente_TextChanged(object sender, EventArgs e) {
            filtrarPedidos();
        }
        private void cmbEstado_SelectedValueChanged(object sender, EventArgs e) {
            filtrarPedidos();
        }
        /// <summary>
        /// Runs on every keystroke in either filter box and on each combo change. It does nothing
        /// while there is no listing or the listing is empty, which leaves the unfiltered binding
        /// and report total in place.
        /// </summary>
        private void filtrarPedidos() {
            // 1.- filtro los filas_reportes por el texto que esta en txtFiltroImpreso y txtFiltroCliente
            if (filas_reporte != null) {
                if (filas_reporte.Count > 0) {
                    string filtro_impreso = txtFiltroImpreso.Text;
                    string filtro_cliente = txtFiltroCliente.Text;
                    BindingList<ReportePedidosGenerados.ReportePedidosGenerados_Fila> filtro = new BindingList<ReportePedidosGenerados.ReportePedidosGenerados_Fila>(filas_reporte);
                    try {
                        if (!string.IsNullOrEmpty(filtro_impreso)) {
                            // Case-insensitive substring match: filter "ab" keeps Impreso
                            // "00AB12"; an empty box skips the step.
                            filtro = new BindingList<ReportePedidosGenerados.ReportePedidosGenerados_Fila>(filtro.Where(p => p.Impreso.ToUpper().Contains(filtro_impreso.ToUpper())).ToList());
                        }
                        if (!string.IsNullOrEmpty(filtro_cliente)) {
                            filtro = new BindingList<ReportePedidosGenerados.ReportePedidosGenerados_Fila>(filtro.Where(p => p.Cliente.ToUpper().Contains(filtro_cliente.ToUpper())).ToList());
                        }
                        // The combo's SelectedValue is a Pedido.EstadoPedido; "show all" filters nothing.
                        if ((Pedido.EstadoPedido)cmbEstado.SelectedValue != Pedido.EstadoPedido.CualquierEstado) {
                            // Estado is stored as a short, so the enum value is cast before
                            // comparing.
                            filtro = new BindingList<ReportePedidosGenerados.ReportePedidosGenerados_Fila>(filtro.Where(p => p.Estado == (short)(Pedido.EstadoPedido)cmbEstado.SelectedValue).ToList());
                        }
                    } catch {
                    }
                    // If any filter step threw, the empty catch keeps the rows narrowed by the
                    // steps that completed.
                    try {
                        filas_filtradas = new BindingList<ReportePedidosGenerados.ReportePedidosGenerados_Fila>(filtro);
                        dgvPedidos.DataSource = filas_filtradas;
                        decimal total_valor_pedidos = 0;
                        try {
                            // Example: filtered totals 100.50 and 49.50 give 150.00 in the box and
                            // in total_valor_pedidos_filtrado.
                            foreach (ReportePedidosGenerados.ReportePedidosGenerados_Fila linea in filas_filtradas) {
                                total_valor_pedidos = total_valor_pedidos + linea.Total;
                            }
                            TextBoxEx _txtTotalValorPedidos = txtTotalValorPedidos;
                            decimal total_valor_pedidos_format = Utils.redondear(total_valor_pedidos, (short)2, false);
                            _txtTotalValorPedidos.Text = total_valor_pedidos_format.ToString(Configuracion.FormatoNumericoEmpresa);
                            total_valor_pedidos_filtrado = total_valor_pedidos; //se utiliza para cuando se imprime el reporte
                        } catch {
                        }
                    } catch {
                        // A failure while rebinding reloads the whole listing without resetting
                        // the filters.
                        ListarPedidos(false);
                    }
                    deseleccionarRows();
                }
            }
        }
        /// <summary>
        /// Leaving the grid clears the selection, so a later Enter or double click needs a row
        /// chosen again.
        /// </summary>
        private void dgvPedidos_Leave(object sender, EventArgs e) {
            deseleccionarRows();
        }
        #endregion       

        private void btnAtras_Click(object sender, EventArgs e) {
            atras();
        }
        private void btnAdelante_Click(object sender, EventArgs e) {
            adelante();
        }
        /// <summary>
        /// Moves desde back one day and sets hasta to it: desde 10, hasta 15 becomes 9 to 9.
        /// </summary>
        private void atras() {
            dtpDesde.Value = dtpDesde.Value.AddDays(-1);
            dtpHasta.Value = dtpDesde.Value;
            ListarPedidos(false);
        }
        /// <summary>
        /// Same as atras, one day forward, always ending on a single-day range.
        /// </summary>
        private void adelante() {
            dtpDesde.Value = dtpDesde.Value.AddDays(1);
            dtpHasta.Value = dtpDesde.Value;
            ListarPedidos(false);
        }

        #region imprimir
        private void btnImprimirListadoPedidos_Click(object sender, EventArgs e) {
            ImprimirPedidos();
        }
        /// <summary>
        /// Button caption and right padding saved before printing and restored by
        /// frmListado_reportePedidos.
        /// </summary>
        private string txtImprimirPedidos;
        private int paddingImprimirPedidos;
        private void ImprimirPedidos() {
            // The grid has no new-row line (AllowUserToAddRows is off), so an empty grid means no
            // data and a list with exactly one order is printed.
            if (dgvPedidos.Rows.Count < 1) {
                DialogResult dl = MessageBox.Show("No hay datos para listar", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora()) {
                DialogResult dr = frmImpresora.ShowDialog(this, false);
                // Closing the printer dialog without a printer cancels printing before the button
                // is changed.
                if (string.IsNullOrEmpty(frmImpresora.impresora_seleccionada)) return;
                #region cambiar icono btnImprimir
                txtImprimirPedidos = btnImprimirListadoPedidos.Text;
                paddingImprimirPedidos = btnImprimirListadoPedidos.Padding.Right;
                btnImprimirListadoPedidos.Text = "Imprimiendo...";
                btnImprimirListadoPedidos.Padding = new Padding(0, 0, 0, 0);
                btnImprimirListadoPedidos.Enabled = false;
                #endregion
                dgvPedidos.Focus();
                // The dates are read here on the UI thread; the worker only uses these copies and
                // the saved fields.
                DateTime desde = dtpDesde.Value, hasta = dtpHasta.Value;
                Thread t = new Thread(delegate() {
                    frmVisualizadorReportes visualizador_reportes = PrepararReportePedidos(desde, hasta);
                    visualizador_reportes.reporteImpreso += frmListado_reportePedidos;
                    visualizador_reportes.ImprimirReporte(TamanosImpresionElectronica.A4, frmImpresora.impresora_seleccionada, frmImpresora.copias, false);
                });
                // SetApartmentState has to precede Start, and the worker creates a report viewer
                // form, which needs a single-threaded apartment.
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
            }
        }
        /// <summary>
        /// Builds the printable report for a range but replaces its rows and total with the current
        /// filtered ones, so filters applied on screen carry onto paper.
        /// </summary>
        private frmVisualizadorReportes PrepararReportePedidos(DateTime desde, DateTime hasta) {
            ReportePedidosGenerados reporte = Reportes.ReportePedidosGenerados(0, null, desde, hasta, false);
            reporte.FilasReporte = filas_filtradas.ToList();
            reporte.DatosReporte[0].titulo = "Pedidos generados";
            reporte.DatosReporte[0].total_valor_pedidos = total_valor_pedidos_filtrado;
            string fantasia = string.Empty;
            // Example: a Fantasia of "X" becomes the parameter "X - "; when empty, the parameter
            // is an empty string.
            if (!string.IsNullOrEmpty(Configuracion.Parametros.Fantasia)) fantasia = Configuracion.Parametros.Fantasia + " - ";
            Dictionary<string, string> dictionary_parametros_reporte = new Dictionary<string, string>();
            dictionary_parametros_reporte.Add("ParFechaDesde", desde.ToString("yyyy/MM/dd"));
            dictionary_parametros_reporte.Add("ParFechaHasta", hasta.ToString("yyyy/MM/dd"));
            dictionary_parametros_reporte.Add("empParFantasia", fantasia);
            Dictionary<string, string> _dictionary_parametros_reporte = dictionary_parametros_reporte;
            frmVisualizadorReportes reporte_pedido = new frmVisualizadorReportes("ReportePedidosGenerados.rdlc", reporte, _dictionary_parametros_reporte) {
                NombreReporte = "Listado de pedidos generados"
            };
            reporte_pedido.CargarReporte(Reportes.TipoReporte.ListadoComprobantes, 0);
            return reporte_pedido;
        }

        /// <summary>
        /// Raised by the viewer once printing ends, possibly off the UI thread, hence the
        /// marshalled call.
        /// </summary>
        private void frmListado_reportePedidos()
        {
            // If the form was closed while printing, there is no button left to restore.
            InvokeSiAbierto(delegate {
                btnImprimirListadoPedidos.Text = txtImprimirPedidos;
                btnImprimirListadoPedidos.Padding = new Padding(0, 0, paddingImprimirPedidos, 0);
                btnImprimirListadoPedidos.Enabled = true;
                btnImprimirListadoPedidos.Focus();
            });
        }
        #endregion

        #region entrando en el evento de la grid
        /// <summary>
        /// Enter on a selected row toggles that order. A live order is annulled through
        /// DocumentoNegocio.AnularDocumento. An annulled one is passed to
        /// DocumentoNegocio.EliminarDocumento_versionNueva, which the prompt presents as
        /// re-enabling it. Both paths ask first and then reload the list.
        /// </summary>
        private void dgvPedidos_KeyUp(object sender, KeyEventArgs e) {
            if (dgvPedidos.SelectedRows.Count > 0) {
                if (e.KeyCode == Keys.Enter) {
                    // Convert.ToInt32 turns an empty id cell into 0, which the next check skips.
                    int id_seleccionado = Convert.ToInt32(this.dgvPedidos.Rows[this.dgvPedidos.SelectedRows[0].Index].Cells["id"].Value);
                    if (id_seleccionado > 0) {
                        Documento doc = new Documento(id_seleccionado, false, false, false, false, false);
                        // Documents of any other type are ignored without a message.
                        if (doc.Tipo_docum == (int)Documento.TipoDocum.Pedido) {
                            if (!doc.Anulado) {
                                DialogResult dresult;
                                dresult = MessageBox.Show("¿ Desea eliminar el pedido " + doc.Impreso_formateado + "?", "Consulta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dresult == DialogResult.Yes) {
                                    DocumentoNegocio.AnularDocumento(doc, false);
                                    ListarPedidos(false);
                                    DialogResult td = MessageBox.Show("Pedido eliminado", "Consulta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            } else {
                                DialogResult dr = MessageBox.Show("¿ Desea volver a habilitar el pedido " + doc.Impreso_formateado + "?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dr == DialogResult.Yes) {
                                    DocumentoNegocio.EliminarDocumento_versionNueva(doc, string.Empty, false);
                                    ListarPedidos(false);
                                    DialogResult tdr = MessageBox.Show("Pedido habilitado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Double click opens the selected order on screen; a non-order document gets a message
        /// naming its type.
        /// </summary>
        private void dgvDocumentos_DoubleClick(object sender, EventArgs e) {
            if (dgvPedidos.SelectedRows != null) {
                if (dgvPedidos.SelectedRows.Count > 0) {
                    int id_seleccionado = Convert.ToInt32(this.dgvPedidos.Rows[this.dgvPedidos.SelectedRows[0].Index].Cells["id"].Value);
                    if (id_seleccionado > 0) {
                        Documento doc = new Documento(id_seleccionado, false, false, false, false, false);
                        if (doc.Tipo_docum == (int)Documento.TipoDocum.Pedido) {
                            try {
                                bool mostrado = DocumentoNegocio.ImprimirDocumentoEnPantalla(this, doc, false);
                            } catch(Exception ex) {
                                // A display failure is logged with the document id and the
                                // exception, then reported to the user without rethrowing.
                                Configuracion.GrabarLogError("Error abriendo el pedido con id " + doc.Id.ToString() + " - " + ex.ToString(), false);
                                DialogResult dr = MessageBox.Show("No se pudo mostrar el pedido en pantalla", "Consulta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        } else {
                            DialogResult dr = MessageBox.Show("No es un pedido: " + doc.Tipo_docum_desc, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }
        #endregion

        #region botones para modificar
        /// <summary>
        /// Deletes every order currently listed, not the selected row: the filtered rows, or all
        /// report rows when no filtered list exists.
        /// </summary>
        private void btnEliminar_Click(object sender, EventArgs e) {
            // A non-null but empty filtered list leaves this null, so the "none found" message
            // appears even if the report had rows.
            List<ReportePedidosGenerados.ReportePedidosGenerados_Fila> filas_seleccionadas = null;
            if (filas_filtradas != null) {
                if (filas_filtradas.Count > 0) {
                    filas_seleccionadas = filas_filtradas.ToList();
                }
            }
            if (filas_reporte != null) {
                if (filas_reporte.Count > 0) {
                    if (filas_filtradas == null)
                        filas_seleccionadas = filas_reporte.ToList();
                }
            }
            if (filas_seleccionadas != null) {
                if (filas_seleccionadas.Count > 0) {
                    string txt_info_pedidos = string.Empty;
                    // The count warning is added only for two or more orders, e.g. "¡se eliminarán
                    // 3 pedidos!" for three rows.
                    if (filas_seleccionadas.Count > 1)
                        txt_info_pedidos = "  ¡se eliminarán " + filas_seleccionadas.Count.ToString() + " pedidos!";
                    string[] mensajes_consulta = new string[6];
                    mensajes_consulta[0] = "¿ Desea eliminar los pedidos seleccionados ?";
                    mensajes_consulta[1] = Environment.NewLine;
                    mensajes_consulta[2] = Environment.NewLine;
                    mensajes_consulta[3] = "Esta operación es irreversible";
                    mensajes_consulta[4] = txt_info_pedidos;
                    mensajes_consulta[5] = ".";
                    DialogResult dr = MessageBox.Show(string.Concat(mensajes_consulta), "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.Yes) return;
                    try {
                        btnEliminar.Enabled = false;
                        // Lets the disabled button repaint before the delete loop runs on the UI
                        // thread.
                        Application.DoEvents();
                        foreach (ReportePedidosGenerados.ReportePedidosGenerados_Fila fila in filas_seleccionadas) {
                            // Each row is reloaded as a Pedido; one that comes back with Id 0 or
                            // less is skipped.
                            Pedido pedido = new Pedido(fila.Id, false, false);
                            if (pedido.Id > 0) {
                                PedidosNegocio.EliminarPedido(pedido);
                            }
                        }
                        ListarPedidos(false);
                        DialogResult dresult = MessageBox.Show("Pedidos eliminados", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } catch {
                    } finally {
                        btnEliminar.Enabled = true;
                    }
                    return;
                }
            }
            // Reached when no order is listed: before the first listing, or when the filters match none.
            MessageBox.Show("No se encontraron pedidos para eliminar", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
        #endregion

        #region diseño del formulario
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Frees the designer container's components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the controls and wires every event except the combo's, which the
        /// constructor attaches after binding it.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListarPedidos));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtpHasta = new System.Windows.Forms.DateTimePicker();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.dtpDesde = new System.Windows.Forms.DateTimePicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.txtFiltroCliente = new TextBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFiltroImpreso = new TextBoxEx();
            this.btnImprimirListadoPedidos = new System.Windows.Forms.Button();
            this.dgvPedidos = new System.Windows.Forms.DataGridView();
            this.txtTotalValorPedidos = new TextBoxEx();
            this.lblIVA = new System.Windows.Forms.Label();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.btnAdelante = new System.Windows.Forms.Button();
            this.btnAtras = new System.Windows.Forms.Button();
            this.btnListarPresupuestos = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbEstado = new ComboBoxEx();
            this.groupBox1.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedidos)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtpHasta);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(158, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(140, 50);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Hasta";
            // 
            // dtpHasta
            // 
            this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHasta.Location = new System.Drawing.Point(8, 20);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(124, 22);
            this.dtpHasta.TabIndex = 0;
            this.dtpHasta.Tag = "";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.dtpDesde);
            this.groupBox18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox18.Location = new System.Drawing.Point(12, 12);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(140, 50);
            this.groupBox18.TabIndex = 0;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Desde";
            // 
            // dtpDesde
            // 
            this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDesde.Location = new System.Drawing.Point(8, 20);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new System.Drawing.Size(124, 22);
            this.dtpDesde.TabIndex = 0;
            this.dtpDesde.Tag = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.btnEliminar);
            this.groupBox2.Controls.Add(this.txtFiltroCliente);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtFiltroImpreso);
            this.groupBox2.Controls.Add(this.btnImprimirListadoPedidos);
            this.groupBox2.Controls.Add(this.dgvPedidos);
            this.groupBox2.Controls.Add(this.txtTotalValorPedidos);
            this.groupBox2.Controls.Add(this.lblIVA);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox2.Location = new System.Drawing.Point(12, 68);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(976, 520);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pedidos";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(240, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 22);
            this.label2.TabIndex = 2;
            this.label2.Text = "Cliente";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEliminar
            // 
            this.btnEliminar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEliminar.Image = DeltaGestion.Properties.Resources.eliminar32x32;
            this.btnEliminar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEliminar.Location = new System.Drawing.Point(572, 16);
            this.btnEliminar.Margin = new System.Windows.Forms.Padding(4);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btnEliminar.Size = new System.Drawing.Size(120, 40);
            this.btnEliminar.TabIndex = 4;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // txtFiltroCliente
            // 
            this.txtFiltroCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFiltroCliente.IsAlphaNumeric = true;
            this.txtFiltroCliente.Location = new System.Drawing.Point(316, 22);
            this.txtFiltroCliente.Multiline = true;
            this.txtFiltroCliente.Name = "txtFiltroCliente";
            this.txtFiltroCliente.SelectTextOnFocus = true;
            this.txtFiltroCliente.Size = new System.Drawing.Size(250, 24);
            this.txtFiltroCliente.TabIndex = 3;
            this.txtFiltroCliente.Tag = "";
            this.txtFiltroCliente.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtFiltroCliente.TextChanged += new System.EventHandler(this.txtFiltroCliente_TextChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "Impreso";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFiltroImpreso
            // 
            this.txtFiltroImpreso.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFiltroImpreso.IsAlphaNumeric = true;
            this.txtFiltroImpreso.Location = new System.Drawing.Point(84, 22);
            this.txtFiltroImpreso.Multiline = true;
            this.txtFiltroImpreso.Name = "txtFiltroImpreso";
            this.txtFiltroImpreso.SelectTextOnFocus = true;
            this.txtFiltroImpreso.Size = new System.Drawing.Size(150, 24);
            this.txtFiltroImpreso.TabIndex = 1;
            this.txtFiltroImpreso.Tag = "";
            this.txtFiltroImpreso.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtFiltroImpreso.TextChanged += new System.EventHandler(this.txtFiltroImpreso_TextChanged);
            // 
            // btnImprimirListadoPedidos
            // 
            this.btnImprimirListadoPedidos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimirListadoPedidos.Image = DeltaGestion.Properties.Resources.imprimir32x32;
            this.btnImprimirListadoPedidos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImprimirListadoPedidos.Location = new System.Drawing.Point(698, 16);
            this.btnImprimirListadoPedidos.Margin = new System.Windows.Forms.Padding(4);
            this.btnImprimirListadoPedidos.Name = "btnImprimirListadoPedidos";
            this.btnImprimirListadoPedidos.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btnImprimirListadoPedidos.Size = new System.Drawing.Size(120, 40);
            this.btnImprimirListadoPedidos.TabIndex = 5;
            this.btnImprimirListadoPedidos.Text = "Imprimir";
            this.btnImprimirListadoPedidos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImprimirListadoPedidos.UseVisualStyleBackColor = true;
            this.btnImprimirListadoPedidos.Click += new System.EventHandler(this.btnImprimirListadoPedidos_Click);
            // 
            // dgvPedidos
            // 
            this.dgvPedidos.AllowUserToAddRows = false;
            this.dgvPedidos.AllowUserToDeleteRows = false;
            this.dgvPedidos.AllowUserToResizeColumns = false;
            this.dgvPedidos.AllowUserToResizeRows = false;
            this.dgvPedidos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPedidos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPedidos.Location = new System.Drawing.Point(8, 62);
            this.dgvPedidos.MultiSelect = false;
            this.dgvPedidos.Name = "dgvPedidos";
            this.dgvPedidos.ReadOnly = true;
            this.dgvPedidos.RowHeadersVisible = false;
            this.dgvPedidos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPedidos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPedidos.Size = new System.Drawing.Size(960, 414);
            this.dgvPedidos.TabIndex = 6;
            this.dgvPedidos.DoubleClick += new System.EventHandler(this.dgvDocumentos_DoubleClick);
            this.dgvPedidos.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvPedidos_KeyUp);
            this.dgvPedidos.Leave += new System.EventHandler(this.dgvPedidos_Leave);
            this.dgvPedidos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvDocumentos_MouseClick);
            // 
            // txtTotalValorPedidos
            // 
            this.txtTotalValorPedidos.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalValorPedidos.Location = new System.Drawing.Point(806, 482);
            this.txtTotalValorPedidos.Multiline = true;
            this.txtTotalValorPedidos.Name = "txtTotalValorPedidos";
            this.txtTotalValorPedidos.ReadOnly = true;
            this.txtTotalValorPedidos.SelectTextOnFocus = true;
            this.txtTotalValorPedidos.Size = new System.Drawing.Size(162, 28);
            this.txtTotalValorPedidos.TabIndex = 8;
            this.txtTotalValorPedidos.Tag = "";
            this.txtTotalValorPedidos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblIVA
            // 
            this.lblIVA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIVA.Location = new System.Drawing.Point(700, 484);
            this.lblIVA.Name = "lblIVA";
            this.lblIVA.Size = new System.Drawing.Size(100, 24);
            this.lblIVA.TabIndex = 7;
            this.lblIVA.Text = "total";
            this.lblIVA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnColumnsWidth.Location = new System.Drawing.Point(752, 12);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(100, 50);
            this.btnColumnsWidth.TabIndex = 7;
            this.btnColumnsWidth.Text = "Columnas";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // btnAdelante
            // 
            this.btnAdelante.Image = DeltaGestion.Properties.Resources.adelante32x32;
            this.btnAdelante.Location = new System.Drawing.Point(352, 20);
            this.btnAdelante.Margin = new System.Windows.Forms.Padding(4);
            this.btnAdelante.Name = "btnAdelante";
            this.btnAdelante.Size = new System.Drawing.Size(42, 42);
            this.btnAdelante.TabIndex = 3;
            this.btnAdelante.UseVisualStyleBackColor = true;
            this.btnAdelante.Click += new System.EventHandler(this.btnAdelante_Click);
            // 
            // btnAtras
            // 
            this.btnAtras.Image = ((System.Drawing.Image)(resources.GetObject("btnAtras.Image")));
            this.btnAtras.Location = new System.Drawing.Point(304, 20);
            this.btnAtras.Margin = new System.Windows.Forms.Padding(4);
            this.btnAtras.Name = "btnAtras";
            this.btnAtras.Size = new System.Drawing.Size(42, 42);
            this.btnAtras.TabIndex = 2;
            this.btnAtras.UseVisualStyleBackColor = true;
            this.btnAtras.Click += new System.EventHandler(this.btnAtras_Click);
            // 
            // btnListarPresupuestos
            // 
            this.btnListarPresupuestos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnListarPresupuestos.Image = DeltaGestion.Properties.Resources.impuestos32x32;
            this.btnListarPresupuestos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnListarPresupuestos.Location = new System.Drawing.Point(626, 12);
            this.btnListarPresupuestos.Margin = new System.Windows.Forms.Padding(4);
            this.btnListarPresupuestos.Name = "btnListarPresupuestos";
            this.btnListarPresupuestos.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btnListarPresupuestos.Size = new System.Drawing.Size(120, 50);
            this.btnListarPresupuestos.TabIndex = 5;
            this.btnListarPresupuestos.Text = "Listar";
            this.btnListarPresupuestos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnListarPresupuestos.UseVisualStyleBackColor = true;
            this.btnListarPresupuestos.Click += new System.EventHandler(this.btnListarDocumentos_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbEstado);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(400, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(220, 50);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Estado";
            // 
            // cmbEstado
            // 
            this.cmbEstado.CancelKeys = true;
            this.cmbEstado.FormattingEnabled = true;
            this.cmbEstado.Location = new System.Drawing.Point(8, 20);
            this.cmbEstado.Name = "cmbEstado";
            this.cmbEstado.Size = new System.Drawing.Size(204, 24);
            this.cmbEstado.TabIndex = 0;
            // 
            // frmListarPedidos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnAdelante);
            this.Controls.Add(this.btnAtras);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnListarPresupuestos);
            this.Controls.Add(this.groupBox18);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmListarPedidos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Listado de pedidos";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmListarPedidos_FormClosing);
            this.Shown += new System.EventHandler(this.frmListarPedidos_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedidos)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Controls created by InitializeComponent; the filter boxes, total box and state combo use
        /// the project's own TextBoxEx and ComboBoxEx types.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dtpHasta;
        private System.Windows.Forms.Button btnListarPresupuestos;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.DateTimePicker dtpDesde;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgvPedidos;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.Label lblIVA;
        private TextBoxEx txtTotalValorPedidos;
        private System.Windows.Forms.Button btnImprimirListadoPedidos;
        private System.Windows.Forms.Button btnAtras;
        private System.Windows.Forms.Button btnAdelante;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtFiltroImpreso;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtFiltroCliente;
        private System.Windows.Forms.GroupBox groupBox4;
        private ComboBoxEx cmbEstado;
        private System.Windows.Forms.Button btnEliminar;
        #endregion
    }

}
