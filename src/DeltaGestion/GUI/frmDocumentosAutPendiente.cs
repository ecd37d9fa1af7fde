/*
 * A Windows form that lists pending documents in a grid with a check-box column and acts on the
 * rows the user ticks. Selected documents can be authorized in batches, through DocumentoNegocio,
 * or removed one by one. Both actions run on a worker thread while a modal frmTrabajando dialog
 * shows progress, and the NuevoEstado and TareaFinalizada events link that worker to the dialog.
 * The grid's Seleccionado cells hold the selection that both actions read. The list loads when the
 * form is first shown and is reloaded without an alert after each action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    /// <summary>
    /// A single shared instance is handed out through the GetInstance overloads and released when
    /// the form closes.
    /// </summary>
    public class frmDocumentosAutPendiente : FormEx
    {
        /// <summary>
        /// Holds the open form between GetInstance calls. It is set back to null in FormClosing, so
        /// the next call builds a fresh form.
        /// </summary>
        private static frmDocumentosAutPendiente _instance;
        /// <summary>Date format of the grid and the zero count of the authorization run.</summary>
        private static class ModGlobal
        {
            public const string FORMATO_FECHA_ARGENTINA = "dd/MM/yyyy";
            public const int ZERO = 0;
        }
        /// <summary>
        /// The worker thread raises NuevoEstado with a status text and TareaFinalizada when it
        /// ends. Each action subscribes a fresh frmTrabajando to both events before starting its
        /// thread.
        /// </summary>
        public delegate void DelegadoNuevoEstado(string estado);
        public event DelegadoNuevoEstado NuevoEstado;
        public delegate void DelegadoTareaFinalizada(object sender);
        public event DelegadoTareaFinalizada TareaFinalizada;
        /// <summary>
        /// The list bound to the grid. It is replaced on every reload, and its Count drives which
        /// buttons are enabled.
        /// </summary>
        private List<Documento> documentos_pendientes;
        private PuntoVenta.TipoEmision tipo_emision;
        /// <summary>
        /// Stays zero unless the point-of-sale constructor runs. A value above zero switches the
        /// load to that point of sale with every emission type.
        /// </summary>
        private Int16 id_punto_venta;
        /// <summary>
        /// Holds the select-all button's idle caption. The toggle compares the current caption with
        /// it to decide whether to select or deselect all rows.
        /// </summary>
        private string txtBtnSeleccionar;
        /// <summary>
        /// The Id column is hidden by the column setup but is still read to load each selected
        /// document.
        /// </summary>
        private const string columna_id_documento = "Id";
        private const string columna_fecha = "Fecha";
        private const string columna_cliente = "Entidad_rsocial";
        private const string columna_documento = "Tipo_docum_desc";
        private const string columna_letra = "Letra";
        private const string columna_total = "Total";
        private const string columna_seleccionar = "Seleccionado";
        /// <summary>
        /// The title and text of the empty-list notice. The point-of-sale constructor can replace
        /// them.
        /// </summary>
        private string sin_documentos_titulo;
        private string sin_documentos_msg;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbxDocumentosPendientes;
        private System.Windows.Forms.Button btnSeleccionarTodos;
        private System.Windows.Forms.Button btnAutorizarSeleccionados;
        private System.Windows.Forms.Button btnColumnsWidth;
        private System.Windows.Forms.DataGridView dgvDocumentosPendientes;
        private System.Windows.Forms.Button btnCancelar;
        /// <summary>
        /// Controls exist only after InitializeComponent, so the color settings and the caption
        /// capture must come after that call.
        /// </summary>
        public frmDocumentosAutPendiente()
        {
            tipo_emision = PuntoVenta.TipoEmision.Electronica;
            sin_documentos_titulo = "Sin documentos";
            sin_documentos_msg = "No hay documentos pendientes que autorizar";
            InitializeComponent();
            if(!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvDocumentosPendientes.EnableHeadersVisualStyles = false;
                dgvDocumentosPendientes.DefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvDocumentosPendientes.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
                btnSeleccionarTodos.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnAutorizarSeleccionados.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            // The caption is captured after InitializeComponent so that the toggle compares
            // against the designer text. The point-of-sale constructor captures it again after
            // renaming the button.
            txtBtnSeleccionar = btnSeleccionarTodos.Text;
            dgvDocumentosPendientes.RowHeadersVisible = false;
            dgvDocumentosPendientes.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            try
            {
                // DoubleBuffered is not public on DataGridView, so it is set through reflection.
                // Any failure is swallowed by the empty catch, and the form still opens without
                // it.
                typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, dgvDocumentosPendientes, new object[] { true });
            }
            catch { }
        }
        /// <summary>
        /// Runs the parameterless constructor first, then replaces the default Electronica emission
        /// type used when no point of sale is set.
        /// </summary>
        public frmDocumentosAutPendiente(PuntoVenta.TipoEmision tipo_emision) : this()
        {
            this.tipo_emision = tipo_emision;
        }
        /// <summary>
        /// Runs the parameterless constructor first, then loads the point of sale. If its emission
        /// type is Electronica, the constructor relabels the form, the buttons and the empty-list
        /// texts and widens the authorize button by 20 pixels.
        /// </summary>
        public frmDocumentosAutPendiente(Int16 pventa_id) : this()
        {
            id_punto_venta = pventa_id;
            PuntoVenta pvObj = new PuntoVenta(id_punto_venta);
            if (pvObj.Tipo_emision == (short)PuntoVenta.TipoEmision.Electronica)
            {
                this.Text = "Documentos electrónicos a autorizar";
                btnSeleccionarTodos.Text = "Autorizar todos";
                // Captures the caption again after the rename so that the select-all toggle still
                // matches.
                txtBtnSeleccionar = btnSeleccionarTodos.Text;
                gbxDocumentosPendientes.Text = "Documentos electrónicos a autorizar";
                btnAutorizarSeleccionados.Text = "Autorizar seleccionados" + Environment.NewLine + "Hasar";
                btnAutorizarSeleccionados.Width = btnAutorizarSeleccionados.Width + 20;
                btnCancelar.Text = "Cancelar" + Environment.NewLine + "credito CAE";
                sin_documentos_titulo = "Sin documentos electrónicos";
                sin_documentos_msg = "No hay documentos electrónicos pendientes que autorizar.";
            }
        }
        /// <summary>
        /// Returns the existing form if there is one; otherwise builds it with the default
        /// settings.
        /// </summary>
        public static frmDocumentosAutPendiente GetInstance()
        {
            if (_instance == null)
            {
                _instance = new frmDocumentosAutPendiente();
            }
            return _instance;
        }
        /// <summary>
        /// If a form already exists, tipo_emision is ignored and the existing form is returned
        /// unchanged.
        /// </summary>
        public static frmDocumentosAutPendiente GetInstance(PuntoVenta.TipoEmision tipo_emision)
        {
            if (_instance == null)
            {
                _instance = new frmDocumentosAutPendiente(tipo_emision);
            }
            return _instance;
        }
        /// <summary>
        /// As with the other overloads, pventa_id only matters when no form exists yet.
        /// </summary>
        public static frmDocumentosAutPendiente GetInstance(Int16 pventa_id)
        {
            if (_instance == null)
            {
                _instance = new frmDocumentosAutPendiente(pventa_id);
            }
            return _instance;
        }
        private void frmDocumentosAutPendiente_Shown(object sender, EventArgs e)
        {
            // Processes pending messages so that the form can paint before the possibly slow load
            // begins.
            Application.DoEvents();
            cargarDocumentosPendientes(true);
        }
        /// <summary>
        /// Loads the pending documents, binds them, sets up the visible columns, and enables or
        /// disables the action buttons by count. alertarSinDocumentos is false after an action, so
        /// an emptied list does not raise the notice again.
        /// </summary>
        private void cargarDocumentosPendientes(bool alertarSinDocumentos = true)
        {
            if (id_punto_venta > 0)
            {
                documentos_pendientes = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.TODOS_PENDIENTES_POR_PUNTO_VENTA, 0, null, null, null, 0m, false, id_punto_venta, PuntoVenta.TipoEmision.Todos, false, false, false, false, null, false, Documento.RegimenDocumento.Todos, false, 0, null);
            }
            else
            {
                documentos_pendientes = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.TODOS_PENDIENTES_POR_PUNTO_VENTA, 0, null, null, null, 0m, false, 0, tipo_emision, false, false, false, false, null, false, Documento.RegimenDocumento.Todos, false, 0, null);
            }
            dgvDocumentosPendientes.DataSource = documentos_pendientes;
            // Bound columns carry the property names. Only the six named ones are shown and
            // titled; every other column, including Id, is hidden but stays readable.
            foreach (DataGridViewColumn column in dgvDocumentosPendientes.Columns)
            {
                string column_name = column.Name;
                if (column_name.Equals(columna_fecha))
                {
                    column.HeaderText = columna_fecha;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column.DefaultCellStyle.Format = ModGlobal.FORMATO_FECHA_ARGENTINA;
                    column.Width = 90;
                }
                else if (column_name.Equals(columna_documento))
                {
                    column.HeaderText = "Documento";
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column.Width = 160;
                }
                else if (column_name.Equals(columna_cliente))
                {
                    column.HeaderText = "Cliente";
                    column.Width = 300;
                }
                else if (column_name.Equals(columna_letra))
                {
                    column.HeaderText = columna_letra;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column.Width = 50;
                }
                else if (column_name.Equals(columna_total))
                {
                    column.HeaderText = columna_total;
                    column.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    column.Width = 100;
                }
                else if (column_name.Equals(columna_seleccionar))
                {
                    column.HeaderText = "Sel.";
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column.Width = 40;
                }
                else
                {
                    column.Visible = false;
                }
            }
            // When the grid's vertical scroll bar is visible, the Documento column is narrowed by
            // the bar's width. For example, a 17-pixel bar takes the column from 160 to 143
            // pixels, so the columns still fit without a horizontal scroll bar.
            VScrollBar vscroll = dgvDocumentosPendientes.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (vscroll != null)
            {
                if (vscroll.Visible)
                {
                    DataGridViewColumn columnaDocumento = dgvDocumentosPendientes.Columns[columna_documento];
                    columnaDocumento.Width = columnaDocumento.Width - vscroll.Width;
                }
            }
            // Binding can leave the first row highlighted. Clearing it keeps the check boxes as
            // the only visible selection.
            deseleccionarRows();
            // With no rows, all three action buttons are disabled.
            if(documentos_pendientes.Count > 0)
            {
                btnSeleccionarTodos.Enabled = true;
                btnAutorizarSeleccionados.Enabled = true;
                btnCancelar.Enabled = true;
            }
            else
            {
                btnSeleccionarTodos.Enabled = false;
                btnAutorizarSeleccionados.Enabled = false;
                btnCancelar.Enabled = false;
                if (alertarSinDocumentos)
                {
                    DialogResult dr = MessageBox.Show(sin_documentos_msg, sin_documentos_titulo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Clears the highlight on row 0 only, and does nothing on an empty grid.
        /// </summary>
        private void deseleccionarRows()
        {
            if (dgvDocumentosPendientes.Rows.Count > 0)
            {
                dgvDocumentosPendientes.Rows[0].Selected = false;
            }
        }
        /// <summary>
        /// The grid is ReadOnly and edits only programmatically, so a click in the Sel. column
        /// flips the value here. Convert.ToBoolean turns a null cell into false, so an unset box
        /// becomes true. Header clicks have RowIndex -1 and are ignored.
        /// </summary>
        private void dgvDocumentosPendientes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && dgvDocumentosPendientes.Columns[e.ColumnIndex].Name.Equals(columna_seleccionar))
            {
                dgvDocumentosPendientes.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (Convert.ToBoolean(dgvDocumentosPendientes.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == true ? false : true);
                deseleccionarRows();
            }
            dgvDocumentosPendientes.Refresh();
        }
        private void frmDocumentosAutPendiente_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }
        /// <summary>
        /// A click on empty grid space clears the row-0 highlight.
        /// </summary>
        private void dgvDocumentosPendientes_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvDocumentosPendientes.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                deseleccionarRows();
            }
        }
        /// <summary>
        /// Acts as a toggle keyed on the caption. While it shows the idle text, it ticks every row
        /// and switches to the deselect caption; otherwise it unticks every row and restores the
        /// idle text.
        /// </summary>
        private void btnAutorizarTodos_Click(object sender, EventArgs e)
        {
            if (txtBtnSeleccionar.Equals(btnSeleccionarTodos.Text))
            {
                seleccionarTodos();
                btnSeleccionarTodos.Text = "Deseleccionar todos";
            }
            else
            {
                deseleccionarTodos();
                btnSeleccionarTodos.Text = txtBtnSeleccionar;
            }
            dgvDocumentosPendientes.Refresh();
        }
        /// <summary>
        /// Writes true into the Seleccionado cell of every row, including rows scrolled out of
        /// view.
        /// </summary>
        private void seleccionarTodos()
        {
            foreach (DataGridViewRow row in dgvDocumentosPendientes.Rows)
            {
                dgvDocumentosPendientes.Rows[row.Index].Cells[columna_seleccionar].Value = true;
            }
        }
        private void deseleccionarTodos()
        {
            foreach (DataGridViewRow row in dgvDocumentosPendientes.Rows)
            {
                dgvDocumentosPendientes.Rows[row.Index].Cells[columna_seleccionar].Value = false;
            }
        }
        private void btnAutorizarSeleccionados_Click(object sender, EventArgs e)
        {
            AutorizarSeleccionados();
        }
        /// <summary>
        /// Checks that at least one row is ticked, loads the ticked documents into batches on a
        /// worker thread while the progress dialog blocks, then authorizes the batches. It counts
        /// and reports the results and reloads the grid.
        /// </summary>
        private void AutorizarSeleccionados()
        {
            bool hayDocumentosSeleccionadosParaAutorizar = false;
            // A quick check on the UI thread. Returns before any dialog or thread is created when
            // nothing is ticked.
            for (int i = 0; i < dgvDocumentosPendientes.RowCount; i++)
            {
                if (Convert.ToBoolean(dgvDocumentosPendientes.Rows[i].Cells[columna_seleccionar].Value) == true)
                {
                    hayDocumentosSeleccionadosParaAutorizar = true;
                    break;
                }
            }
            if (!hayDocumentosSeleccionadosParaAutorizar)
            {
                DialogResult dr = MessageBox.Show("No hay documentos seleccionados para autorizar.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            btnAutorizarSeleccionados.Enabled = false;
            frmTrabajando trabajando = new frmTrabajando("Autorizando documentos", -1, true);
            this.NuevoEstado += new DelegadoNuevoEstado(trabajando.actualizarEstado);
            this.TareaFinalizada += new DelegadoTareaFinalizada(trabajando.tareaFinalizada);
            // These locals are captured by the worker delegate and written there. They are read
            // only after ShowDialog returns, which happens once the worker has raised
            // TareaFinalizada.
            int total_documentos_a_autorizar = 0;
            List<List<Documento>> lotes_a_autorizar = new List<List<Documento>>();
            string error_lectura = null;
            ThreadStart tarAction = delegate ()
            {
                short lote_actual = 0;
                lotes_a_autorizar.Add(new List<Documento>());
                try
                {
                for (int i = 0; i < dgvDocumentosPendientes.RowCount; i++)
                {
                    if (dgvDocumentosPendientes.Rows[i].Cells[columna_seleccionar].Value != null)
                    {
                        if (Convert.ToBoolean(dgvDocumentosPendientes.Rows[i].Cells[columna_seleccionar].Value) == true)
                        {
                            // A new batch starts only when the current one already has 250
                            // documents. For example, 600 ticked rows give batches of 250, 250 and
                            // 100, while exactly 250 give a single batch.
                            if (lotes_a_autorizar[lote_actual].Count == 250)
                            {
                                ++lote_actual;
                                lotes_a_autorizar.Add(new List<Documento>());
                            }
                            // Each ticked row is reloaded as a Documento from its hidden Id value.
                            lotes_a_autorizar[lote_actual].Add(new Documento(Convert.ToInt32(dgvDocumentosPendientes.Rows[i].Cells[columna_id_documento].Value), true, true, true, true, true));
                            ++total_documentos_a_autorizar;
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    // A failure stops the loop, and its message ends the action after the dialog
                    // closes. Any batches built so far are not authorized.
                    error_lectura = ex.Message;
                }
                // Signalling the end closes the progress dialog and lets ShowDialog return, also
                // when loading a document threw.
                lanzarTareaFinalizada();
                // The worker aborts itself here only when the Configuracion setting asks for it.
                if (Configuracion.AbortarThreadsFinalizados)
                {
                    Thread.CurrentThread.Abort();
                }
            };
            Thread tarAutorizarDocumentos = new Thread(tarAction);
            tarAutorizarDocumentos.Start();
            // Blocks on the UI thread until the worker's TareaFinalizada closes the dialog.
            DialogResult dialog_result_trabajando = trabajando.ShowDialog(null, true);
            if (error_lectura != null)
            {
                // On a load failure, the grid is reloaded silently and the message is shown. No
                // authorization call is made.
                cargarDocumentosPendientes(false);
                MessageBox.Show(error_lectura, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int documentos_autorizados = 0;
            string errores_autorizacion = string.Empty;
            List<Documento> ldocs_autorizados_resto_autorizacion = new List<Documento>();
            try
            {
                // More than one batch uses the overload that takes the list of batches; otherwise
                // the single batch goes to the per-list overload. One of these calls always runs,
                // since the first batch is created before the loop.
                if (lotes_a_autorizar.Count > 1)
                {
                    ldocs_autorizados_resto_autorizacion = DocumentoNegocio.AutorizarDocumentosPendientes(lotes_a_autorizar, false, false, false, false);
                }
                else
                {
                    ldocs_autorizados_resto_autorizacion = DocumentoNegocio.AutorizarDocumentosPendientes(lotes_a_autorizar[0], 0, false, false, false, false, false);
                }
            }
            catch (Exception ex)
            {
                errores_autorizacion = String.Concat(
                    new string[]
                    {
                        errores_autorizacion,
                        "Se han produccido los siguientes errores durante el proceso de autorización: ",
                        Environment.NewLine,
                        ex.Message,
                        Environment.NewLine,
                        Environment.NewLine
                    }
                );
            }
            // A document counts as authorized only when Impreso is above 0 and it has no rejection
            // reason. Any document with a reason is added to the report with its type, letter,
            // client, total and reason. A document with Impreso 0 and no reason is neither counted
            // nor reported.
            foreach (Documento doc_autorizado_resto_autorizacion in ldocs_autorizados_resto_autorizacion)
            {
                if (doc_autorizado_resto_autorizacion.Impreso > 0)
                {
                    if (String.IsNullOrEmpty(doc_autorizado_resto_autorizacion.Motivo_rechazo_autorizacion))
                    {
                        ++documentos_autorizados;
                        continue;
                    }
                }
                if (!String.IsNullOrEmpty(doc_autorizado_resto_autorizacion.Motivo_rechazo_autorizacion))
                {
                    errores_autorizacion = String.Concat(
                        new string[]
                        {
                            errores_autorizacion,
                            doc_autorizado_resto_autorizacion.Tipo_docum_desc,
                            " ",
                            doc_autorizado_resto_autorizacion.Letra,
                            " ",
                            doc_autorizado_resto_autorizacion.Entidad_rsocial,
                            " $",
                            doc_autorizado_resto_autorizacion.Total.ToString("N2"),
                            " - Motivo: ",
                            Environment.NewLine,
                            doc_autorizado_resto_autorizacion.Motivo_rechazo_autorizacion,
                            Environment.NewLine,
                            Environment.NewLine
                        }
                    );
                }
            }
            // Reloads without the empty-list notice and resets the toggle caption, since the
            // reloaded rows come back unticked.
            cargarDocumentosPendientes(false);
            btnSeleccionarTodos.Text = txtBtnSeleccionar;
            // Chooses the summary from the two counts. For example, 0 of 0 gives the no-selection
            // notice, 5 of 5 gives success, 3 of 5 gives "Se han autorizado 3 documentos", and 0
            // of 5 gives the none-authorized notice.
            if (documentos_autorizados == ModGlobal.ZERO && total_documentos_a_autorizar == ModGlobal.ZERO)
            {
                DialogResult dr = MessageBox.Show("No hay documentos seleccionados para autorizar.", "Sin documentos", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (documentos_autorizados == total_documentos_a_autorizar)
            {
                DialogResult dr = MessageBox.Show("Documentos autorizados correctamente.", "Sin documentos", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }            
            else if(documentos_autorizados > 0)
            {
                if (documentos_autorizados == 1)
                {
                    DialogResult dr = MessageBox.Show("Se ha autorizado 1 documento.", "Sin documentos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    DialogResult dr = MessageBox.Show(String.Concat("Se han autorizado ", documentos_autorizados.ToString(), " documentos"), "Sin documentos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (documentos_autorizados == 0 && total_documentos_a_autorizar > ModGlobal.ZERO)
            {
                DialogResult dr = MessageBox.Show("No se ha autorizado ninguno de los documentos a autorizar.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The collected reasons and errors are shown in a separate report dialog after the
            // summary.
            if (!String.IsNullOrEmpty(errores_autorizacion))
            {
                frmInformeMensaje errores = new frmInformeMensaje(errores_autorizacion, "Errores de autorización", 0);
                DialogResult dr = errores.ShowDialog(null, true);
            }
        }
        /// <summary>
        /// The button is hidden in the designer. When clicked, it enables column resizing and shows
        /// the widths from Utils.ObtenerMedidasColumnasGrilla.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e)
        {
            dgvDocumentosPendientes.AllowUserToResizeColumns = true;
            DialogResult result_bc = MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvDocumentosPendientes.Columns));
        }
        /// <summary>
        /// Called from the worker thread. It raises NuevoEstado only when a handler is attached.
        /// </summary>
        private void EmitirEstado(string estado)
        {
            if (NuevoEstado != null)
            {
                NuevoEstado(estado);
            }
        }
        /// <summary>
        /// Passes null as the sender. Each subscribed frmTrabajando receives it through its
        /// tareaFinalizada method.
        /// </summary>
        private void lanzarTareaFinalizada()
        {
            if(TareaFinalizada != null)
            {
                TareaFinalizada(null);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            CancelarSeleccionados();
        }
        /// <summary>
        /// Checks that at least one row is ticked and asks for OK/Cancel confirmation. A worker
        /// thread then loads and removes each ticked document in turn, reporting each one to the
        /// progress dialog.
        /// </summary>
        private void CancelarSeleccionados()
        {
            bool hayDocumentosSeleccionadosParaCancelar = false;
            for (int i = 0; i < dgvDocumentosPendientes.RowCount; i++)
            {
                if (Convert.ToBoolean(dgvDocumentosPendientes.Rows[i].Cells[columna_seleccionar].Value) == true)
                {
                    hayDocumentosSeleccionadosParaCancelar = true;
                    break;
                }
            }
            if (!hayDocumentosSeleccionadosParaCancelar)
            {
                DialogResult dr = MessageBox.Show("No hay documentos seleccionados para autorizar.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Any answer other than OK leaves the grid and the documents untouched.
            DialogResult dialog = MessageBox.Show("Se procederá a cancelar (solicitar CAE) los documentos seleccionados.", "Baja/Cancelación de documentos", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if(dialog != DialogResult.OK)
            {
                return;
            }
            btnCancelar.Enabled = false;
            frmTrabajando trabajando = new frmTrabajando("Dando de baja documentos", -1, true);
            this.NuevoEstado += new DelegadoNuevoEstado(trabajando.actualizarEstado);
            this.TareaFinalizada += new DelegadoTareaFinalizada(trabajando.tareaFinalizada);
            string error_baja = null;
            ThreadStart tarAction = delegate ()
            {
                try
                {
                for (int i = 0; i < dgvDocumentosPendientes.RowCount; i++)
                {
                    if (dgvDocumentosPendientes.Rows[i].Cells[columna_seleccionar].Value != null)
                    {
                        if (Convert.ToBoolean(dgvDocumentosPendientes.Rows[i].Cells[columna_seleccionar].Value) == true)
                        {
                            // Builds a status line from the document's type, letter and
                            // Impreso_formateado, then calls EliminarDocumento_versionNueva with a
                            // fixed reason text.
                            Documento documento = new Documento(Convert.ToInt32(dgvDocumentosPendientes.Rows[i].Cells[columna_id_documento].Value), false, false, false, false, false);
                            string[] strMsgMostrar = { "Eliminando el documento ", "", " ", "", " ", "" };
                            strMsgMostrar[1] = documento.Tipo_docum_desc;
                            strMsgMostrar[3] = documento.Letra;
                            strMsgMostrar[5] = documento.Impreso_formateado;

                            EmitirEstado(String.Concat(strMsgMostrar));
                            DocumentoNegocio.EliminarDocumento_versionNueva(documento, "Documento cancelado", true);
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    // The first exception stops the loop. Documents already processed stay
                    // processed, and the message is shown after the dialog closes.
                    error_baja = ex.Message;
                }
                lanzarTareaFinalizada();
                if (Configuracion.AbortarThreadsFinalizados)
                {
                    Thread.CurrentThread.Abort();
                }
            };
            Thread tarBajaDocumentos = new Thread(tarAction);
            tarBajaDocumentos.Start();
            DialogResult dialog_result_trabajando = trabajando.ShowDialog(null, true);
            // The success message is shown once the dialog closes, whatever
            // EliminarDocumento_versionNueva did for each document, unless a load or removal threw.
            cargarDocumentosPendientes(false);
            // The grid is reloaded before the error check, so it reflects whatever was removed
            // before a failure.
            if (error_baja != null)
            {
                MessageBox.Show(error_baja, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult dr_baja = MessageBox.Show("Documento/s dados de baja satisfactoriamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Disposes the designer component container along with the form.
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
        /// Builds the controls, then wires the grid's click handlers and the form's Shown and
        /// FormClosing handlers, which drive the load and the instance reset.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentosAutPendiente));
            this.gbxDocumentosPendientes = new System.Windows.Forms.GroupBox();
            this.dgvDocumentosPendientes = new System.Windows.Forms.DataGridView();
            this.btnAutorizarSeleccionados = new System.Windows.Forms.Button();
            this.btnSeleccionarTodos = new System.Windows.Forms.Button();
            this.btnColumnsWidth = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.gbxDocumentosPendientes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentosPendientes)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxDocumentosPendientes
            // 
            this.gbxDocumentosPendientes.Controls.Add(this.dgvDocumentosPendientes);
            this.gbxDocumentosPendientes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxDocumentosPendientes.Location = new System.Drawing.Point(12, 12);
            this.gbxDocumentosPendientes.Name = "gbxDocumentosPendientes";
            this.gbxDocumentosPendientes.Size = new System.Drawing.Size(760, 380);
            this.gbxDocumentosPendientes.TabIndex = 0;
            this.gbxDocumentosPendientes.TabStop = false;
            this.gbxDocumentosPendientes.Text = "Documentos a autorizar";
            // 
            // dgvDocumentosPendientes
            // 
            this.dgvDocumentosPendientes.AllowUserToAddRows = false;
            this.dgvDocumentosPendientes.AllowUserToDeleteRows = false;
            this.dgvDocumentosPendientes.AllowUserToResizeColumns = false;
            this.dgvDocumentosPendientes.AllowUserToResizeRows = false;
            this.dgvDocumentosPendientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocumentosPendientes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvDocumentosPendientes.Location = new System.Drawing.Point(6, 21);
            this.dgvDocumentosPendientes.MultiSelect = false;
            this.dgvDocumentosPendientes.Name = "dgvDocumentosPendientes";
            this.dgvDocumentosPendientes.ReadOnly = true;
            this.dgvDocumentosPendientes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDocumentosPendientes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocumentosPendientes.Size = new System.Drawing.Size(748, 353);
            this.dgvDocumentosPendientes.TabIndex = 0;
            this.dgvDocumentosPendientes.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocumentosPendientes_CellContentClick);
            this.dgvDocumentosPendientes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvDocumentosPendientes_MouseClick);
            // 
            // btnAutorizarSeleccionados
            // 
            this.btnAutorizarSeleccionados.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAutorizarSeleccionados.Image = DeltaGestion.Properties.Resources.autorizar_por_lote32x32;
            this.btnAutorizarSeleccionados.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAutorizarSeleccionados.Location = new System.Drawing.Point(198, 398);
            this.btnAutorizarSeleccionados.Name = "btnAutorizarSeleccionados";
            this.btnAutorizarSeleccionados.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnAutorizarSeleccionados.Size = new System.Drawing.Size(200, 50);
            this.btnAutorizarSeleccionados.TabIndex = 2;
            this.btnAutorizarSeleccionados.Text = "Autorizar seleccionados";
            this.btnAutorizarSeleccionados.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAutorizarSeleccionados.UseVisualStyleBackColor = true;
            this.btnAutorizarSeleccionados.Click += new System.EventHandler(this.btnAutorizarSeleccionados_Click);
            // 
            // btnSeleccionarTodos
            // 
            this.btnSeleccionarTodos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeleccionarTodos.Image = DeltaGestion.Properties.Resources.checklist32x32;
            this.btnSeleccionarTodos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSeleccionarTodos.Location = new System.Drawing.Point(12, 398);
            this.btnSeleccionarTodos.Name = "btnSeleccionarTodos";
            this.btnSeleccionarTodos.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnSeleccionarTodos.Size = new System.Drawing.Size(180, 50);
            this.btnSeleccionarTodos.TabIndex = 1;
            this.btnSeleccionarTodos.Text = "Seleccionar todos";
            this.btnSeleccionarTodos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSeleccionarTodos.UseVisualStyleBackColor = true;
            this.btnSeleccionarTodos.Click += new System.EventHandler(this.btnAutorizarTodos_Click);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnColumnsWidth.Location = new System.Drawing.Point(700, 410);
            this.btnColumnsWidth.Margin = new System.Windows.Forms.Padding(4);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(72, 23);
            this.btnColumnsWidth.TabIndex = 4;
            this.btnColumnsWidth.Text = "Anchos";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Image = DeltaGestion.Properties.Resources.cancelar32x32_2;
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new System.Drawing.Point(404, 398);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnCancelar.Size = new System.Drawing.Size(200, 50);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar seleccionados";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmDocumentosAutPendiente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.btnAutorizarSeleccionados);
            this.Controls.Add(this.btnSeleccionarTodos);
            this.Controls.Add(this.gbxDocumentosPendientes);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Padding = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDocumentosAutPendiente";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Documentos pendientes de autorización";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDocumentosAutPendiente_FormClosing);
            this.Shown += new System.EventHandler(this.frmDocumentosAutPendiente_Shown);
            this.gbxDocumentosPendientes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocumentosPendientes)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
