/*
 * Lets the user apply part or all of a pending credit document of one entity against a pending
 * debit document of the same entity. When the form is shown, debits are loaded through
 * DocumentoNegocio first. Credits load only if debits were found, either from the same query or
 * from a list the caller passed in. ImputarDocumentos checks that one row is selected in each grid
 * or starts auto mode. ImputarSeleccion reloads both documents by Id, gets and checks the amount,
 * lowers both pending balances, saves both documents and relates them. In auto mode
 * ImputarSeleccion runs on a worker thread and calls itself on the first row of each grid until a
 * grid empties, reporting through NuevoEstado and TareaFinalizada to a frmTrabajando dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using System.Reflection;

namespace DeltaGestion.GUI {
    public partial class frmImputarDocumentos : FormEx {
        /// <summary>
        /// Within this form, a handler is attached only in auto mode, to
        /// frmTrabajando.actualizarEstado. ImputarSeleccion raises the event with a status text
        /// just before saving each pair.
        /// </summary>
        public delegate void DelegadoNuevoEstado(string estado);
        public event DelegadoNuevoEstado NuevoEstado;
        /// <summary>
        /// Raised once, with a null sender, when auto mode has no pair left to process. In auto
        /// mode it notifies the frmTrabajando dialog through its tareaFinalizada handler.
        /// </summary>
        public delegate void DelegadoTareaFinalizada(object sender);
        public event DelegadoTareaFinalizada TareaFinalizada;

        /// <summary>
        /// Its Id filters both document queries. It is also assigned as Entidad of both reloaded
        /// documents before they are saved.
        /// </summary>
        private Entidad _entidadActual;
        /// <summary>
        /// A null value means credits are queried from the database. A non-null value replaces that
        /// query on every reload, and an empty list also switches the constructor to the reduced
        /// layout.
        /// </summary>
        private List<Documento> _creditosImputables;
        /// <summary>
        /// Set only when the caller passed an empty credit list. While it is true, the F4 shortcut
        /// does nothing.
        /// </summary>
        private bool _version_reducida;

        /// <summary>
        /// The optional creditos_imputables argument decides where credits come from and whether
        /// the reduced layout is used.
        /// </summary>
        public frmImputarDocumentos(Entidad entidad, List<Documento> creditos_imputables = null) {
            InitializeComponent();

            KeyPreview = true;
            // Turning this off lets the auto-mode worker thread read check boxes, grid rows and
            // selections of this form without WinForms raising its cross-thread
            // InvalidOperationException.
            CheckForIllegalCrossThreadCalls = false;

            _entidadActual = entidad;
            _creditosImputables = creditos_imputables;

            dgvCreditos.RowHeadersVisible = false;
            dgvCreditos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            try {
                // DoubleBuffered is not public on DataGridView, so it is set through reflection.
                // Any failure is swallowed and the grid then just draws without double buffering.
                typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dgvCreditos, true, null);
            } catch { }

            dgvDebitos.RowHeadersVisible = false;
            dgvDebitos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            try {
                typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dgvDebitos, true, null);
            } catch { }

            DoubleBuffered = true;

            // Custom colors are applied only when the configuration does not ask for the system
            // defaults.
            if (!Configuracion.UsaColoresDefecto) {
                BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnImputacion.BackColor = Configuracion.Colores.BackColorPrincipalControles;

                dgvDebitos.EnableHeadersVisualStyles = false;
                dgvDebitos.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvDebitos.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;

                dgvCreditos.EnableHeadersVisualStyles = false;
                dgvCreditos.ColumnHeadersDefaultCellStyle.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                dgvCreditos.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillasGenerales;
            }
            if (_creditosImputables != null) {
                // Reduced layout: the width is cut to the credit group box's X, which hides that
                // box. The button moves up to the explanation label's Y, and the height shrinks by
                // the distance moved. For example, the button at Y 314 and the label at Y 300 make
                // the form 14 pixels shorter.
                if (_creditosImputables.Count == 0) {
                    Width = gbxCreditos.Location.X;
                    gbxCreditos.Visible = false;

                    int y = btnImputacion.Location.Y;
                    btnImputacion.Location = new Point(btnImputacion.Location.X, lblExplicacion.Location.Y);
                    lblExplicacion.Visible = false;

                    Height = Height - (y - btnImputacion.Location.Y);

                    _version_reducida = true;
                }
            }
        }

        /// <summary>
        /// DoEvents lets the form paint before the loads run, because they block the UI thread.
        /// </summary>
        private void frmImputarDocumentos_Shown(object sender, EventArgs e) {
            Application.DoEvents();

            CargarImputables();
        }

        /// <summary>
        /// Credits are loaded only when debits were found, since CargarDebitosImputables closes the
        /// form otherwise. After an imputation this runs with false, so an empty result closes the
        /// form without a warning.
        /// </summary>
        private void CargarImputables(bool alerta_no_encontrado = true) {
            ResetearGrillas();
            if (CargarDebitosImputables(alerta_no_encontrado)) {
                CargarCreditosImputables(alerta_no_encontrado);
            }
        }

        /// <summary>
        /// Columns are cleared as well as the data source. Each bind regenerates the columns, and
        /// FormatearGrilla formats them again.
        /// </summary>
        private void ResetearGrillas() {
            dgvDebitos.DataSource = null;
            dgvDebitos.Columns.Clear();

            dgvCreditos.DataSource = null;
            dgvCreditos.Columns.Clear();
        }

        private bool CargarDebitosImputables(bool alerta_no_encontrado = true) {
            // The list starts from every document type and the credit-like types are removed. It
            // is then converted to the omitted types, because CargarDocumentos takes the types to
            // leave out.
            List<Documento.TipoDocum> dtis = DocumentoNegocio.CargarTipoDocums();
            dtis.Remove(Documento.TipoDocum.NotaCredito);
            dtis.Remove(Documento.TipoDocum.RemitoInterno);
            dtis.Remove(Documento.TipoDocum.Orden);
            dtis.Remove(Documento.TipoDocum.Recibo);
            dtis.Remove(Documento.TipoDocum.Remito);
            List<Documento.TipoDocum> dtis_omitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(dtis);

            bool detener_carga = false;
            lblCargandoDebitos.Visible = true;
            // Replaces the bound list on every load. Auto mode later removes entries from this
            // same list instance.
            debitos_imputables = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.DocumentosPendientesImputarCompletasEntreFechas, _entidadActual.Id, null, null, dtis_omitidos, 0, tipo_emision: Configuracion.TipoEmisionPorDefecto);
            // When _por_fecha_vto is set, rows are sorted by Vencimiento ascending. Auto mode
            // always takes the first row, so it then applies credits to the earliest due debit
            // first.
            if (_por_fecha_vto) debitos_imputables = debitos_imputables.OrderBy(d => d.Vencimiento).ToList();
            lblCargandoDebitos.Visible = false;
            // With no debits the form closes. Returning false stops CargarImputables from loading
            // credits.
            if (debitos_imputables.Count < 1) {
                if (alerta_no_encontrado) {
                    DialogResult result = MessageBox.Show(Textos.DocNoEncontradosConPendeDescImput, Textos.Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Close();
                return false;
            } else {
                FormatearGrilla(dgvDebitos, "Debitos");
            }
            return true;
        }

        private void CargarCreditosImputables(bool alerta_no_encontrado = true) {
            List<Documento.TipoDocum> dtis = DocumentoNegocio.CargarTipoDocums();
            // Mirror of the debit filter: debit-like types are removed here, so only credit-like
            // types remain accepted.
            dtis.Remove(Documento.TipoDocum.Factura);
            dtis.Remove(Documento.TipoDocum.FacturaCompra);
            dtis.Remove(Documento.TipoDocum.NotaDebito);
            dtis.Remove(Documento.TipoDocum.Presupuesto);
            List<Documento.TipoDocum> dtis_omitidos = DocumentoNegocio.ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(dtis);

            bool detener_carga = false;
            lblCargandoCreditos.Visible = true;
            // The caller's list is assigned by reference. Removals made in auto mode therefore
            // also remove entries from the list the caller passed.
            if(_creditosImputables == null) { 
                creditos_imputables = DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.DocumentosPendientesImputarCompletasEntreFechas, _entidadActual.Id, null, null, dtis_omitidos, 0, tipo_emision: Configuracion.TipoEmisionPorDefecto);
            } else {
                creditos_imputables = _creditosImputables;
            }
            lblCargandoCreditos.Visible = false;
            // Like the debit case, an empty credit list shows the warning (unless suppressed) and
            // closes the form.
            if (creditos_imputables.Count < 1) {
                if (alerta_no_encontrado) {
                    DialogResult result = MessageBox.Show(Textos.DocNoEncontradosConPendeDescImput, Textos.Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Close();
                return;
            } else {
                FormatearGrilla(dgvCreditos, "Creditos", true);
                // When the caller passed exactly one credit, that row is selected and the debit
                // selection is left as binding set it. Otherwise the debit selection is cleared
                // and the first credit gets selection and focus.
                if(_creditosImputables != null) { 
                    if(_creditosImputables.Count == 1) {
                        dgvCreditos.Rows[0].Selected = true;
                        return;
                    }
                }
                deseleccionarRowsGrillas(dgvDebitos);
                seleccionarPrimerCredito();
            }
        }

        /// <summary>
        /// The string picks which list is bound. Any value other than "Debitos" or "Creditos"
        /// leaves DataSource unchanged. Columns are generated when AutoGenerateColumns turns true
        /// after the source is set.
        /// </summary>
        private void FormatearGrilla(DataGridView grilla, string debitos_creditos, bool esCredito = false) {
            grilla.AutoGenerateColumns = false;
            if (debitos_creditos.Equals("Debitos")) {
                grilla.DataSource = debitos_imputables;
            } else if (debitos_creditos.Equals("Creditos")) {
                grilla.DataSource = creditos_imputables;
            }
            grilla.AutoGenerateColumns = true;
            // Only Letra, Impreso_formateado, Fecha_comprobante, Id and Fecha stay visible. Every
            // other generated property column is hidden.
            foreach (DataGridViewColumn col in grilla.Columns) {
                String nombre = col.Name;
                if (nombre.Equals("Letra")) {
                    col.Width = 30;
                } else if (nombre.Equals("Impreso_formateado")) {
                    col.HeaderText = "N°";
                    col.Width = 85;
                } else if (nombre.Equals("Fecha_comprobante")) {
                    col.Width = 95;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                } else if (nombre.Equals("Id")) {
                    col.HeaderText = "Código";
                    col.Width = 80;
                } else if (nombre.Equals("Fecha")) {
                    // The same Fecha property is labelled "F Aplica" in the credit grid.
                    if (esCredito) {
                        col.HeaderText = "F Aplica";
                    } else {
                        col.HeaderText = "Fecha";
                    }
                    col.Width = 95;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.DefaultCellStyle.Padding = new Padding(0);
                    // "d" shows the value as a short date in the current culture.
                    col.DefaultCellStyle.Format = "d";
                } else {
                    col.Visible = false;
                }
            }
            // Fixes the visible column order. These indexers throw if the bound Documento type has
            // no property with one of these names.
            grilla.Columns["Letra"].DisplayIndex = 0;
            grilla.Columns["Impreso_formateado"].DisplayIndex = 1;
            grilla.Columns["Fecha_comprobante"].DisplayIndex = 2;
            grilla.Columns["Id"].DisplayIndex = 3;
            grilla.Columns["Fecha"].DisplayIndex = 4;
            // The Id column ends up narrower after each format if the scroll bar is visible.
            RevisarScrollBarDeseleccionarScrollearGrillas(grilla);
        }

        /// <summary>
        /// The designer sets this button invisible. When clicked, it allows column resizing and
        /// shows the current column widths of both grids from Utils.ObtenerMedidasColumnasGrilla.
        /// </summary>
        private void btnColumnsWidth_Click(object sender, EventArgs e) {
            dgvDebitos.AllowUserToResizeColumns = true;
            dgvCreditos.AllowUserToResizeColumns = true;

            MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvDebitos.Columns));
            MessageBox.Show(Utils.ObtenerMedidasColumnasGrilla(dgvCreditos.Columns));
        }

        /// <summary>
        /// A click on empty grid area, outside cells and headers, clears the selection and scrolls
        /// back to the top row.
        /// </summary>
        private void dgvDebitos_MouseClick(object sender, MouseEventArgs e) {
            if (dgvDebitos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None) {
                RevisarScrollBarDeseleccionarScrollearGrillas(dgvDebitos);
            }
        }

        private void dgvCreditos_MouseClick(object sender, MouseEventArgs e) {
            if (dgvCreditos.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None) {
                RevisarScrollBarDeseleccionarScrollearGrillas(dgvCreditos);
            }
        }

        /// <summary>
        /// When the vertical scroll bar shows, the "Id" column narrows by its width so no
        /// horizontal overflow appears. Each call narrows it again.
        /// </summary>
        private void RevisarScrollBarDeseleccionarScrollearGrillas(DataGridView dgvDocumentos) {
            // The vertical scroll bar is a child control of the grid, so it is found among the
            // grid's Controls.
            VScrollBar scrollBar = dgvDocumentos.Controls.OfType<VScrollBar>().FirstOrDefault();

            if (scrollBar != null) {
                if (scrollBar.Visible) {
                    DataGridViewColumn col = dgvDocumentos.Columns["Id"];
                    col.Width = col.Width - scrollBar.Width;
                    // Only the right padding is set to zero. The other three sides keep their
                    // current values.
                    col.DefaultCellStyle.Padding = new Padding(
                        col.DefaultCellStyle.Padding.Left,
                        col.DefaultCellStyle.Padding.Top,
                        0,
                        col.DefaultCellStyle.Padding.Bottom
                        );
                }
            }

            deseleccionarRowsGrillas(dgvDocumentos);

            // The top row is set only when rows exist, since an empty grid has no row index 0.
            if (dgvDocumentos.Rows.Count > 0) {
                dgvDocumentos.FirstDisplayedScrollingRowIndex = 0;
            }
        }

        /// <summary>
        /// MultiSelect is off in the designer, so clearing the first selected row clears the whole
        /// selection.
        /// </summary>
        private void deseleccionarRowsGrillas(DataGridView dgvDocumentos) {
            if (dgvDocumentos.SelectedRows.Count > 0) {
                dgvDocumentos.SelectedRows[0].Selected = false;
            }
        }

        private void btnImputacion_Click(object sender, EventArgs e) {
            ImputarDocumentos();
        }

        private void ImputarDocumentos() {
            bool imputar_total = chkImputarTotal.Checked;
            bool no_confirmar_imputacion = chkNoConfirmarImputacion.Checked;
            bool no_alertar_imputacion = chkNoAlertarImputacion.Checked;
            bool chk_auto_imputar = chkAutoImputar.Checked;

            // Auto mode starts only when both grids have rows. Otherwise it falls through to the
            // manual one-row-each checks.
            if (chk_auto_imputar) {
                if(dgvCreditos.Rows.Count > 0) {
                    if (dgvDebitos.Rows.Count > 0) {
                        seleccionarPrimerCredito();
                        seleccionarPrimerDebito();

                        // Setting both events to null drops earlier subscribers, so a second run
                        // does not add a second set of handlers.
                        NuevoEstado = null;
                        TareaFinalizada = null;
                        frmTrabajando frm = new frmTrabajando("Imputando comprobantes...", 1, false);
                        NuevoEstado += frm.actualizarEstado;
                        TareaFinalizada += frm.tareaFinalizada;
                        // The worker waits 500 ms before its first pair while the UI thread goes
                        // on into ShowDialog.
                        new System.Threading.Thread(() => {
                            System.Threading.Thread.Sleep(500);
                            ImputarSeleccion();
                        }).Start();
                        // ShowDialog keeps pumping messages, so the worker's Invoke calls run
                        // while the dialog is open.
                        DialogResult result = frm.ShowDialog(null, true);
                        return;
                    }
                }
            }
            // Equals compares the boxed counts by value, so this passes only when exactly one
            // debit row is selected.
            if (!Equals(dgvDebitos.SelectedRows.Count, 1)) {
                DialogResult dialogResult = MessageBox.Show(Textos.DeboSeleccionarUnDebitoAImputar, Textos.Titulo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!Equals(dgvCreditos.SelectedRows.Count, 1)) {
                DialogResult dialogResult = MessageBox.Show(Textos.DeboSeleccionarUnCreditoAImputar, Textos.Titulo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ImputarSeleccion();

        }

        /// <summary>
        /// Runs on the UI thread in manual mode and on the worker thread in auto mode. The check
        /// box states are read again on each call, including each recursive auto-mode call.
        /// </summary>
        private void ImputarSeleccion() {
            bool imputar_total = chkImputarTotal.Checked;
            bool no_confirmar_imputacion = chkNoConfirmarImputacion.Checked;
            bool no_alertar_imputacion = chkNoAlertarImputacion.Checked;
            bool chk_auto_imputar = chkAutoImputar.Checked;

            Documento documento_imputado;
            Documento documento_credito;

            // Both documents are reloaded by the id in the "Id" column, so balances come from
            // the stored data rather than from the grid rows.
            documento_imputado = new Documento((int)dgvDebitos["Id", dgvDebitos.SelectedRows[0].Index].Value,
                    CargarPagosRecibo: true);
            documento_credito = new Documento((int)dgvCreditos["Id", dgvCreditos.SelectedRows[0].Index].Value,
                    CargarPagosRecibo: true);

            documento_imputado.Entidad = _entidadActual;
            documento_credito.Entidad = _entidadActual;

            decimal imputacion_propuesta = 0;
            // The proposed amount is the smaller of the two pending balances. For example, credit
            // 500 and debit 300 give 300; with equal balances the credit's value is taken.
            if (documento_credito.Pendiente > documento_imputado.Pendiente) {
                imputacion_propuesta = documento_imputado.Pendiente;
            } else {
                imputacion_propuesta = documento_credito.Pendiente;
            }
            frmImputarSaldo frm = new frmImputarSaldo(imputacion_propuesta);

            // Auto mode forces the amount dialog and the confirmation back on for every pair,
            // whatever the check boxes say; the success alert is shown once, after the last pair.
            if (chk_auto_imputar) {
                imputar_total = false;
                no_confirmar_imputacion = false;
                no_alertar_imputacion = true;
            }
            // With "Imputar Total" the amount dialog is skipped and the proposal is taken as
            // confirmed.
            if (imputar_total) {
                frm.imputacion_confirmada = imputacion_propuesta;
                frm.confirmo_imputacion = true;
            } else {
                // The amount dialog is centered by hand over this form, using its Top, Left, Width
                // and Height.
                frm.StartPosition = FormStartPosition.Manual;
                frm.Top = this.Top + (this.Height / 2 - frm.Height / 2);
                frm.Left = this.Left + (this.Width / 2 - frm.Width / 2);
                DialogResult dialogResult = frm.ShowDialog();
            }


            if (!frm.confirmo_imputacion) {
                return;
            }

            // The checks run in order: zero, then more than the credit's pending balance, then
            // more than the debit's. For example, credit 500, debit 300 and an amount of 400 pass
            // the credit check and stop at ImpMayorDeb.
            if (frm.imputacion_confirmada == 0) {
                DialogResult dr = MessageBox.Show(Textos.ImpCero, Textos.Atencion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else if (frm.imputacion_confirmada > documento_credito.Pendiente) {
                DialogResult dr = MessageBox.Show(Textos.ImpMayorCred, Textos.Atencion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else if (frm.imputacion_confirmada > documento_imputado.Pendiente) {
                DialogResult dr = MessageBox.Show(Textos.ImpMayorDeb, Textos.Atencion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            decimal imputacion_confirmada = frm.imputacion_confirmada;

            // The question lists the amount in the company number format, then the credit's type,
            // letter and number, and then the debit's. Any answer other than Yes cancels with a
            // notice.
            if (!no_confirmar_imputacion) {
                DialogResult confirmacion = MessageBox.Show(Textos.ConfirmaImputarEl + imputacion_confirmada.ToString(Configuracion.FormatoNumericoEmpresa) + " " +
                        Textos.DelDeb + " " + documento_credito.Tipo_docum_desc + " " + documento_credito.Letra + " " + documento_credito.Impreso_formateado +
                        Environment.NewLine + " " + Textos.Del + " " + documento_imputado.Tipo_docum_desc + " " + documento_imputado.Letra + " " + documento_imputado.Impreso_formateado + "?",
                    Textos.Aviso, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (confirmacion != DialogResult.Yes) {
                    MessageBox.Show(Textos.ImputacionCancelada, Textos.Atencion, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // Within this form, a subscriber is present only after auto mode attached the progress
            // dialog.
            if (NuevoEstado != null) {
                NuevoEstado(Textos.ImputandoDocuBar + documento_credito.Descripcion_completa_corta);
            }

            // The debit is saved first, then the two documents are related with the amount, and
            // then the credit is lowered and saved. For example, debit 300, credit 500 and amount
            // 300 leave the debit at 0 and the credit at 200.
            documento_imputado.Pendiente = documento_imputado.Pendiente - imputacion_confirmada;
            DocumentoNegocio.GuardarDocumento(documento_imputado);

            DocumentoNegocio.RelacionarDocumentos(documento_credito, documento_imputado, imputacion_confirmada);
            documento_credito.Pendiente = documento_credito.Pendiente - imputacion_confirmada;
            DocumentoNegocio.GuardarDocumento(documento_credito);

            // Set after every saved imputation and never cleared within this form.
            hubo_cambios = true;

            // In manual mode this alert also reloads both grids from the database.
            if (!no_alertar_imputacion) {
                alertarImputacionCorrecta();
            }

            if (chk_auto_imputar) {
                if (hubo_cambios) {
                    if (dgvCreditos.Rows.Count > 0) {
                        if (dgvDebitos.Rows.Count > 0) {
                            try {
                                // Documents whose pending balance reached zero are removed from
                                // the bound lists. They are matched by Id because the reloaded
                                // objects are different instances from the list entries.
                                if (documento_credito.Pendiente == 0) {
                                    Documento doc_credito_eliminar = creditos_imputables.FirstOrDefault(d => d.Id == documento_credito.Id);
                                    if (doc_credito_eliminar != null) {
                                        bool res = creditos_imputables.Remove(doc_credito_eliminar);
                                    }
                                }
                                if (documento_imputado.Pendiente == 0) {
                                    Documento doc_debito_eliminar = debitos_imputables.FirstOrDefault(d => d.Id == documento_imputado.Id);
                                    if (doc_debito_eliminar != null) {
                                        bool res = debitos_imputables.Remove(doc_debito_eliminar);
                                    }
                                }
                                try {
                                    // The grids are rebound on the UI thread. The null assignment
                                    // comes first because List<T> raises no change notifications,
                                    // so assigning the same instance alone may not refresh the
                                    // rows.
                                    this.Invoke(new MethodInvoker(() => {
                                        dgvCreditos.DataSource = null;
                                        dgvDebitos.DataSource = null;
                                        dgvCreditos.DataSource = creditos_imputables;
                                        dgvDebitos.DataSource = debitos_imputables;

                                        Application.DoEvents();
                                    }));
                                } catch {
                                }
                            } catch (Exception de) {
                                Ex(de);
                            }
                        }
                    }
                }
                // While both grids still have rows, the first row of each is selected and the
                // method calls itself, one nested call per pair. For example, credit 500 against
                // debits 300 and 400: the first debit is removed and the credit keeps 200, then
                // the second pass applies 200 and removes the credit, which ends the run.
                if (dgvCreditos.Rows.Count > 0) {
                    if (dgvDebitos.Rows.Count > 0) {
                        seleccionarPrimerCredito();
                        seleccionarPrimerDebito();

                        ImputarSeleccion();
                        return;
                    }
                }
                // Once no pair is left, the progress dialog is notified. The final alert and
                // reload then run on the UI thread through Invoke.
                if (TareaFinalizada != null) {
                    TareaFinalizada(null);
                }
                this.Invoke(new MethodInvoker(() => {
                    alertarImputacionCorrecta();
                }));
            }
        }

        /// <summary>
        /// After the message, both grids are reloaded without warnings. If no debits remain, that
        /// reload closes the form.
        /// </summary>
        private void alertarImputacionCorrecta() {
            DialogResult dialogResult = MessageBox.Show(this, Textos.AlertaImputacionCorrecta, Textos.Atencion, MessageBoxButtons.OK, MessageBoxIcon.Information);
            ResetearGrillas();
            CargarImputables(false);
        }

        /// <summary>
        /// F4 acts on the selection. With both rows selected it imputes. With only a debit selected
        /// it selects the first credit, and with only a credit selected it selects the first debit.
        /// With nothing selected it does nothing.
        /// </summary>
        private void dgvCreditosDebitos_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F4) {
                if (!_version_reducida) {
                    // Keeps the grid from also handling the F4 keystroke.
                    e.SuppressKeyPress = true;

                    if (hayDebitos()) {
                        if (hayCreditos()) {
                            if (debitoSeleccionado()) {
                                if (creditoSeleccionado()) {
                                    ImputarDocumentos();
                                    return;
                                }
                            }
                            if (debitoSeleccionado()) {
                                if (!creditoSeleccionado()) {
                                    seleccionarPrimerCredito();
                                    return;
                                }
                            }
                            if (!debitoSeleccionado()) {
                                if (creditoSeleccionado()) {
                                    seleccionarPrimerDebito();
                                }
                            }
                        }
                    }
                }
            }
        }

        private bool hayCreditos() {
            return dgvCreditos.Rows.Count > 0 ? true : false;
        }
        private bool hayDebitos() {
            return dgvDebitos.Rows.Count > 0 ? true : false;
        }

        /// <summary>
        /// Rows[0] needs at least one row. Every caller checks first or calls it right after
        /// binding a non-empty list.
        /// </summary>
        private void seleccionarPrimerCredito() {
            deseleccionarRowsGrillas(dgvCreditos);
            if (dgvCreditos.Rows.Count > 0) {
                dgvCreditos.FirstDisplayedScrollingRowIndex = 0;
            }
            dgvCreditos.Rows[0].Selected = true;
            dgvCreditos.Focus();
        }

        private void seleccionarPrimerDebito() {
            deseleccionarRowsGrillas(dgvDebitos);
            if (dgvDebitos.Rows.Count > 0) {
                dgvDebitos.FirstDisplayedScrollingRowIndex = 0;
            }
            dgvDebitos.Rows[0].Selected = true;
            dgvDebitos.Focus();
        }

        /// <summary>
        /// True only for exactly one selected row, which is the most MultiSelect off allows.
        /// </summary>
        private bool creditoSeleccionado() {
            if (dgvCreditos.SelectedRows != null) {
                if (dgvCreditos.SelectedRows.Count == 1) {
                    return true;
                }
            }
            return false;
        }

        private bool debitoSeleccionado() {
            if (dgvDebitos.SelectedRows != null) {
                if (dgvDebitos.SelectedRows.Count == 1) {
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmImputarDocumentos));
            this.gbxDebitos = new GroupBox();
            this.lblCargandoDebitos = new System.Windows.Forms.Label();
            this.dgvDebitos = new System.Windows.Forms.DataGridView();
            this.gbxCreditos = new GroupBox();
            this.lblCargandoCreditos = new System.Windows.Forms.Label();
            this.dgvCreditos = new System.Windows.Forms.DataGridView();
            this.lblExplicacion = new System.Windows.Forms.Label();
            this.btnImputacion = new Button();
            this.btnColumnsWidth = new Button();
            this.chkImputarTotal = new CheckBoxEx();
            this.chkNoConfirmarImputacion = new CheckBoxEx();
            this.chkNoAlertarImputacion = new CheckBoxEx();
            this.chkAutoImputar = new CheckBoxEx();
            this.gbxDebitos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDebitos)).BeginInit();
            this.gbxCreditos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCreditos)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxDebitos
            // 
            this.gbxDebitos.Controls.Add(this.lblCargandoDebitos);
            this.gbxDebitos.Controls.Add(this.dgvDebitos);
            this.gbxDebitos.Location = new System.Drawing.Point(12, -1);
            this.gbxDebitos.Name = "gbxDebitos";
            this.gbxDebitos.Size = new System.Drawing.Size(335, 300);
            this.gbxDebitos.TabIndex = 0;
            this.gbxDebitos.Text = "Debitos a imputar";
            this.gbxDebitos.TabStop = false;
            // 
            // lblCargandoDebitos
            // 
            this.lblCargandoDebitos.Location = new System.Drawing.Point(13, 90);
            this.lblCargandoDebitos.Name = "lblCargandoDebitos";
            this.lblCargandoDebitos.Size = new System.Drawing.Size(210, 56);
            this.lblCargandoDebitos.TabIndex = 8;
            this.lblCargandoDebitos.Text = "Cargando\r\nDebitos Imputables\r\n  . . .\r\n";
            this.lblCargandoDebitos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCargandoDebitos.Visible = false;
            // 
            // dgvDebitos
            // 
            this.dgvDebitos.AllowUserToAddRows = false;
            this.dgvDebitos.AllowUserToDeleteRows = false;
            this.dgvDebitos.AllowUserToResizeColumns = false;
            this.dgvDebitos.AllowUserToResizeRows = false;
            this.dgvDebitos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDebitos.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvDebitos.Location = new System.Drawing.Point(6, 19);
            this.dgvDebitos.MultiSelect = false;
            this.dgvDebitos.Name = "dgvDebitos";
            this.dgvDebitos.ReadOnly = true;
            this.dgvDebitos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDebitos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDebitos.Size = new System.Drawing.Size(323, 275);
            this.dgvDebitos.TabIndex = 1;
            this.dgvDebitos.KeyDown += new KeyEventHandler(this.dgvCreditosDebitos_KeyDown);
            this.dgvDebitos.MouseClick += new MouseEventHandler(this.dgvDebitos_MouseClick);
            // 
            // gbxCreditos
            // 
            this.gbxCreditos.Controls.Add(this.lblCargandoCreditos);
            this.gbxCreditos.Controls.Add(this.dgvCreditos);
            this.gbxCreditos.Location = new System.Drawing.Point(350, -1);
            this.gbxCreditos.Name = "gbxCreditos";
            this.gbxCreditos.Size = new System.Drawing.Size(335, 300);
            this.gbxCreditos.TabIndex = 1;
            this.gbxCreditos.Text = "Creditos aplicados";
            this.gbxCreditos.TabStop = false;
            // 
            // lblCargandoCreditos
            // 
            this.lblCargandoCreditos.Location = new System.Drawing.Point(13, 90);
            this.lblCargandoCreditos.Name = "lblCargandoCreditos";
            this.lblCargandoCreditos.Size = new System.Drawing.Size(222, 56);
            this.lblCargandoCreditos.TabIndex = 8;
            this.lblCargandoCreditos.Text = "Cargando\r\nCreditos Imputables\r\n  . . .\r\n";
            this.lblCargandoCreditos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCargandoCreditos.Visible = false;
            // 
            // dgvCreditos
            // 
            this.dgvCreditos.AllowUserToAddRows = false;
            this.dgvCreditos.AllowUserToDeleteRows = false;
            this.dgvCreditos.AllowUserToResizeColumns = false;
            this.dgvCreditos.AllowUserToResizeRows = false;
            this.dgvCreditos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCreditos.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvCreditos.Location = new System.Drawing.Point(6, 19);
            this.dgvCreditos.MultiSelect = false;
            this.dgvCreditos.Name = "dgvCreditos";
            this.dgvCreditos.ReadOnly = true;
            this.dgvCreditos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvCreditos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCreditos.Size = new System.Drawing.Size(323, 275);
            this.dgvCreditos.TabIndex = 2;
            this.dgvCreditos.KeyDown += new KeyEventHandler(this.dgvCreditosDebitos_KeyDown);
            this.dgvCreditos.MouseClick += new MouseEventHandler(this.dgvCreditos_MouseClick);
            // 
            // lblExplicacion
            // 
            this.lblExplicacion.Location = new System.Drawing.Point(23, 300);
            this.lblExplicacion.Name = "lblExplicacion";
            this.lblExplicacion.Size = new System.Drawing.Size(697, 13);
            this.lblExplicacion.TabIndex = 9;
            this.lblExplicacion.Text = resources.GetString("lblExplicacion.Text");
            // 
            // btnImputacion
            // 
            this.btnImputacion.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnImputacion.Image = ((System.Drawing.Image)(resources.GetObject("btnImputacion.Image")));
            this.btnImputacion.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnImputacion.Location = new System.Drawing.Point(296, 314);
            this.btnImputacion.Margin = new System.Windows.Forms.Padding(4);
            this.btnImputacion.Name = "btnImputacion";
            this.btnImputacion.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImputacion.Size = new System.Drawing.Size(131, 104);
            this.btnImputacion.TabIndex = 3;
            this.btnImputacion.Tag = "";
            this.btnImputacion.Text = "";
            this.btnImputacion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnImputacion.UseVisualStyleBackColor = true;
            this.btnImputacion.Click += new System.EventHandler(this.btnImputacion_Click);
            // 
            // btnColumnsWidth
            // 
            this.btnColumnsWidth.Location = new System.Drawing.Point(588, 326);
            this.btnColumnsWidth.Margin = new System.Windows.Forms.Padding(4);
            this.btnColumnsWidth.Name = "btnColumnsWidth";
            this.btnColumnsWidth.Size = new System.Drawing.Size(106, 26);
            this.btnColumnsWidth.TabIndex = 9;
            this.btnColumnsWidth.Text = "Columnas";
            this.btnColumnsWidth.UseVisualStyleBackColor = true;
            this.btnColumnsWidth.Visible = false;
            this.btnColumnsWidth.Click += new System.EventHandler(this.btnColumnsWidth_Click);
            // 
            // chkImputarTotal
            // 
            this.chkImputarTotal.AutoSize = true;
            this.chkImputarTotal.Location = new System.Drawing.Point(32, 313);
            this.chkImputarTotal.Name = "chkImputarTotal";
            this.chkImputarTotal.Size = new System.Drawing.Size(264, 16);
            this.chkImputarTotal.TabIndex = 4;
            this.chkImputarTotal.Text = "Imputar Total";
            this.chkImputarTotal.UseVisualStyleBackColor = true;
            // 
            // chkNoConfirmarImputacion
            // 
            this.chkNoConfirmarImputacion.AutoSize = true;
            this.chkNoConfirmarImputacion.Location = new System.Drawing.Point(32, 333);
            this.chkNoConfirmarImputacion.Name = "chkNoConfirmarImputacion";
            this.chkNoConfirmarImputacion.Size = new System.Drawing.Size(264, 16);
            this.chkNoConfirmarImputacion.TabIndex = 5;
            this.chkNoConfirmarImputacion.Text = "No confirmar la imputación";
            this.chkNoConfirmarImputacion.UseVisualStyleBackColor = true;
            // 
            // chkNoAlertarImputacion
            // 
            this.chkNoAlertarImputacion.AutoSize = true;
            this.chkNoAlertarImputacion.Location = new System.Drawing.Point(32, 353);
            this.chkNoAlertarImputacion.Name = "chkNoAlertarImputacion";
            this.chkNoAlertarImputacion.Size = new System.Drawing.Size(264, 16);
            this.chkNoAlertarImputacion.TabIndex = 6;
            this.chkNoAlertarImputacion.Text = "No alertar la imputación";
            this.chkNoAlertarImputacion.UseVisualStyleBackColor = true;
            // 
            // chkAutoImputar
            // 
            this.chkAutoImputar.AutoSize = true;
            this.chkAutoImputar.Location = new System.Drawing.Point(32, 373);
            this.chkAutoImputar.Name = "chkAutoImputar";
            this.chkAutoImputar.Size = new System.Drawing.Size(264, 16);
            this.chkAutoImputar.TabIndex = 7;
            this.chkAutoImputar.Text = "Auto imputar";
            this.chkAutoImputar.UseVisualStyleBackColor = true;
            // 
            // frmImputarDocumentos
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 430);
            this.Controls.Add(this.chkAutoImputar);
            this.Controls.Add(this.chkNoAlertarImputacion);
            this.Controls.Add(this.chkNoConfirmarImputacion);
            this.Controls.Add(this.chkImputarTotal);
            this.Controls.Add(this.btnColumnsWidth);
            this.Controls.Add(this.btnImputacion);
            this.Controls.Add(this.lblExplicacion);
            this.Controls.Add(this.gbxCreditos);
            this.Controls.Add(this.gbxDebitos);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImputarDocumentos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Imputar Documentos";
            this.Shown += new System.EventHandler(this.frmImputarDocumentos_Shown);
            this.gbxDebitos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDebitos)).EndInit();
            this.gbxCreditos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCreditos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbxDebitos;
        private System.Windows.Forms.GroupBox gbxCreditos;
        private System.Windows.Forms.DataGridView dgvDebitos;
        private System.Windows.Forms.DataGridView dgvCreditos;
        private System.Windows.Forms.Label lblCargandoDebitos;
        private System.Windows.Forms.Label lblCargandoCreditos;
        private System.Windows.Forms.Label lblExplicacion;
        private System.Windows.Forms.Button btnImputacion;
        private System.Windows.Forms.Button btnColumnsWidth;
        private CheckBoxEx chkImputarTotal;
        private CheckBoxEx chkNoConfirmarImputacion;
        private CheckBoxEx chkNoAlertarImputacion;
        private CheckBoxEx chkAutoImputar;
        #endregion


        /// <summary>
        /// Public, so code holding the form can read whether any imputation was saved while it was
        /// open.
        /// </summary>
        public bool hubo_cambios = false;

        /// <summary>
        /// Bound to dgvDebitos and replaced on each load. Auto mode removes fully applied debits
        /// from it in place.
        /// </summary>
        private List<Documento> debitos_imputables = new List<Documento>();
        /// <summary>
        /// Bound to dgvCreditos. It can be the caller's own list instance, and auto mode removes
        /// fully applied credits from it.
        /// </summary>
        private List<Documento> creditos_imputables = new List<Documento>();


    }
}
