/*
 * Runs a Windows Forms screen for entering a document of goods: a grid of code, description,
 * quantity and unit lines, a manual-print field and a save button. The constructor themes and
 * shrinks the layout, fixes the document type to Recibo with a single point of sale, then calls
 * prepararFormulario, which rebuilds NuevoDocumento and the grid and is reused later to reset the
 * form. Closing is gated by the cerrar_confirmado flag: FormClosing cancels any user close that is
 * not yet confirmed and sends it through CerrarFormulario, which asks for confirmation when the
 * grid has rows. A change to the encargados data reloads the point of sale and can force the form
 * shut.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmIngresoMercaderia : FormEx
    {
        public frmIngresoMercaderia(Boolean esEdicion = false)
        {
            InitializeComponent();

            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                menuStrip1.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxDetalles.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnLeerQR.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnGrabarDocumento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                chkA4Completa.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvDocumento.BackColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;

                if (Configuracion.Textos.MenuesNegrita)
                {
                    Font f = new Font(menuStrip1.Font.FontFamily, menuStrip1.Font.Size, FontStyle.Bold, menuStrip1.Font.Unit);
                    menuStrip1.Font = f;
                }
            }

            Int32 maximaAlturaPermitida = Utils.AjustarMDIChildMDIParent(Configuracion.MainHeight, this.Height, 1);

            // The layout shrinks whenever the value returned is positive. The grid, the group box
            // and the form each lose that many pixels, and the save button moves up by the same
            // amount.
            if (maximaAlturaPermitida > 0)
            {
                dgvDocumento.Height -= maximaAlturaPermitida;
                gbxDetalles.Height -= maximaAlturaPermitida;

                List<Control> controles_afectados_actual = new List<Control>();
                controles_afectados_actual.Add(btnGrabarDocumento);

                Utils.MoverControles(controles_afectados_actual, 0, -maximaAlturaPermitida);

                this.Height -= maximaAlturaPermitida;
            }

            // The list gets exactly one entry, the blank point of sale, before prepararFormulario
            // runs; that method reads ElementAt(0), which would throw on an empty list.
            List<DeltaGestion.Objetos.PuntoVenta> punto_ventas = new List<Objetos.PuntoVenta>();
            punto_ventas.Add(DatosGenerales.punto_venta_blanco);
            this.puntos_de_venta = punto_ventas;

            // The data handler can close this form when the reloaded point of sale has no valid
            // number.
            Configuracion.parametrosCargados += new Configuracion._parametrosCargados(Configuracion_parametrosCargados);
            DatosGenerales.datosModificados += new DatosGenerales._datosModificados(DatosGenerales_datosModificados);

            // The type is set on the initial document first because prepararFormulario copies
            // NuevoDocumento.Tipo_docum into the document it rebuilds, so every reset keeps
            // Recibo.
            NuevoDocumento.Tipo_docum = (Int16)DeltaGestion.Objetos.Documento.TipoDocum.Recibo;

            Int16 tipo_documento = NuevoDocumento.Tipo_docum;

            prepararFormulario();

            txtImpresoManual.Enabled = (Configuracion.DocumentosPredefinidosPermitirImpresoManual);

            // doShown runs once here, after the document has been rebuilt, not from the Shown
            // event.
            doShown();
        }

        /// <summary>
        /// Backing delegate for DocumentoEditado, changed only through the accessors below.
        /// </summary>
        private _DocumentoEditado documentoEditadoHandlers;

        public event _DocumentoEditado DocumentoEditado
        {
            add
            {
                _DocumentoEditado DocumentoEditadoPrev;
                _DocumentoEditado DocumentoEditadoActual = documentoEditadoHandlers;

                // Lock-free subscribe: combine onto a snapshot and publish with CompareExchange
                // only if the field still equals that snapshot; otherwise retry with the newer
                // value, so concurrent subscriptions are not lost.
                do
                {
                    DocumentoEditadoPrev = DocumentoEditadoActual;
                    _DocumentoEditado currentDelegate = (_DocumentoEditado)Delegate.Combine(DocumentoEditadoPrev, value);
                    DocumentoEditadoActual = System.Threading.Interlocked.CompareExchange<_DocumentoEditado>(ref documentoEditadoHandlers, currentDelegate, DocumentoEditadoPrev);

                } while (DocumentoEditadoActual != DocumentoEditadoPrev);
            }
            remove
            {
                _DocumentoEditado DocumentoEditadoPrev;
                _DocumentoEditado DocumentoEditadoActual = documentoEditadoHandlers;

                // Same retry loop for unsubscribing; Delegate.Remove returns the list unchanged
                // when the handler is absent, so that case exits after one pass.
                do
                {
                    DocumentoEditadoPrev = DocumentoEditadoActual;
                    _DocumentoEditado currentDelegate = (_DocumentoEditado)Delegate.Remove(DocumentoEditadoPrev, value);
                    DocumentoEditadoActual = System.Threading.Interlocked.CompareExchange<_DocumentoEditado>(ref documentoEditadoHandlers, currentDelegate, DocumentoEditadoPrev);
                } while (DocumentoEditadoActual != DocumentoEditadoPrev);
            }
        }

        private Boolean editando = false;
        private Boolean modo_barcode = false;
        /// <summary>
        /// Each column name doubles as its header text and as the key for the Columns[...] lookups.
        /// </summary>
        private static String columna_id_articulo = "Id";
        private static String columna_codigo = "Código";
        private static String columna_descripcion = "Descripción";
        private static String columna_cantidad = "Cant.";

        private static String columna_unidad_medida = "Unidad";

        /// <summary>
        /// True once a close has been approved; FormClosing lets a user close through only while
        /// this is set.
        /// </summary>
        private bool cerrar_confirmado = false;
        private Boolean _calculoEnCurso = false;

        private List<DeltaGestion.Objetos.PuntoVenta> puntos_de_venta = new List<DeltaGestion.Objetos.PuntoVenta>();

        public Boolean genero_documento = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgvDocumento;
        private System.Windows.Forms.GroupBox gbxDetalles;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnGrabarDocumento;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.CheckBox chkA4Completa;
        private System.Windows.Forms.ToolStripMenuItem configurarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comportamientoCódigoDeBarrasToolStripMenuItem;
        private System.Windows.Forms.GroupBox gbxDatos;
        private TextBoxEx txtImpresoManual;
        private System.Windows.Forms.Label lblImpresoManual;
        private System.Windows.Forms.Button btnLeerQR;

        private void frmIngresoMercaderia_Load(object sender, EventArgs e)
        {
            // A form already disposed at load gets its close marked as confirmed, so FormClosing
            // will not block it.
            if (this.IsDisposed)
            {
                cerrar_confirmado = true;
            }
        }

        private void frmIngresoMercaderia_Shown(object sender, EventArgs e)
        {
            // Reapplies the manual-print setting on each show, then starts item editing.
            txtImpresoManual.Enabled = (Configuracion.DocumentosPredefinidosPermitirImpresoManual);

            editarItems();
        }

        private void doShown()
        {
            // Only a new, unsaved document (Id 0) refreshes its emission type.
            if (NuevoDocumento.Id == 0)
            {
                actualizarTipoEmision();
            }

            if (NuevoDocumento.Documentos_imputados != null)
            {
                if (NuevoDocumento.Documentos_imputados.Count > 0)
                {
                    // A document with imputed documents but a zero total, e.g. two imputed and
                    // Total 0, gets its items deselected and focus on the save button.
                    if (NuevoDocumento.Total == 0)
                    {
                        deseleccionarItems();
                        btnGrabarDocumento.Focus();
                    }
                }
            }
        }

        DeltaGestion.Objetos.Documento NuevoDocumento = new DeltaGestion.Objetos.Documento();

        private void DatosGenerales_datosModificados(DatosGenerales.TipoDeDato dato)
        {
            // Only encargados changes matter; the guards skip a missing document or point of sale,
            // Id 0, or emission type 'D'.
            if (dato == DatosGenerales.TipoDeDato.encargados)
            {
                if (NuevoDocumento == null) { return; }
                if (NuevoDocumento.Punto_venta == null) { return; }
                if (NuevoDocumento.Punto_venta.Id == 0) { return; }
                if (NuevoDocumento.Punto_venta.Tipo_emision == 'D') { return; }

                // The point of sale is reloaded by Id so its Numero reflects the changed data.
                NuevoDocumento.Punto_venta = new DeltaGestion.Objetos.PuntoVenta(NuevoDocumento.Punto_venta.Id);

                if (NuevoDocumento.Punto_venta.Numero < Convert.ToInt16(1))
                {
                    System.Windows.Forms.DialogResult resultado_salir = MessageBox.Show(this, Support.ResourceStrings.GetString(330027), Support.ResourceStrings.GetString(152323), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Set before Close so FormClosing does not cancel this forced close.
                    cerrar_confirmado = true;

                    this.Close();
                }
            }
        }

        private void btnGrabarDocumento_LostFocus(object sender, EventArgs e)
        {
            // Focus colours mark the save button; leaving it also resets the text to black.
            btnGrabarDocumento.BackColor = Color.PeachPuff;
            btnGrabarDocumento.ForeColor = Color.Black;
        }

        private void btnGrabarDocumento_GotFocus(object sender, EventArgs e)
        {
            btnGrabarDocumento.BackColor = Color.DarkSlateGray;
        }

        private void prepararGrillaDetalles()
        {
            // Clearing the columns first lets prepararFormulario call this on every reset without
            // duplicating columns.
            dgvDocumento.Columns.Clear();

            dgvDocumento.ReadOnly = false;
            dgvDocumento.AllowUserToResizeRows = false;
            dgvDocumento.AllowUserToResizeColumns = true;

            dgvDocumento.RowHeadersVisible = false;

            dgvDocumento.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;

            dgvDocumento.Columns.Add(columna_codigo, columna_codigo);
            dgvDocumento.Columns.Add(columna_descripcion, columna_descripcion);
            dgvDocumento.Columns.Add(columna_cantidad, columna_cantidad);
            dgvDocumento.Columns.Add(columna_unidad_medida, columna_unidad_medida);
            dgvDocumento.Columns.Add(columna_id_articulo, columna_id_articulo);

            // The hidden Id column holds the article key as Int32; only Código and Cant. stay
            // editable, since Descripción and Unidad are read-only below.
            dgvDocumento.Columns[columna_id_articulo].Visible = false;
            dgvDocumento.Columns[columna_id_articulo].ValueType = typeof(Int32);

            dgvDocumento.Columns[columna_codigo].Width = 100;
            dgvDocumento.Columns[columna_descripcion].Width = 350;
            dgvDocumento.Columns[columna_cantidad].Width = 80;
            dgvDocumento.Columns[columna_unidad_medida].Width = 80;

            // Typing Cant. as Decimal makes edits parse as numbers and display in the company's
            // numeric format.
            dgvDocumento.Columns[columna_cantidad].ValueType = typeof(Decimal);
            dgvDocumento.Columns[columna_cantidad].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;

            dgvDocumento.Columns[columna_unidad_medida].ReadOnly = true;

            dgvDocumento.Columns[columna_descripcion].ReadOnly = true;

            dgvDocumento.SelectionMode = DataGridViewSelectionMode.CellSelect;
        }

        private void Configuracion_parametrosCargados(bool cierraSesion = false)
        {
        }

        private void prepararFormulario()
        {
            // Handlers are detached first so setting chkA4Completa.Checked below does not fire
            // CheckedChanged, and reattaching cannot add them twice.
            btnGrabarDocumento.GotFocus -= new EventHandler(btnGrabarDocumento_GotFocus);
            btnGrabarDocumento.LostFocus -= new EventHandler(btnGrabarDocumento_LostFocus);
            chkA4Completa.CheckedChanged -= new EventHandler(chkA4Completa_CheckedChanged);

            var punto_venta_id = puntos_de_venta.ElementAt(0).Id;

            // The rebuilt document keeps the previous type and a fresh point of sale built from
            // the first list entry.
            NuevoDocumento = new DeltaGestion.Objetos.Documento((DeltaGestion.Objetos.Documento.TipoDocum)NuevoDocumento.Tipo_docum, new DeltaGestion.Objetos.PuntoVenta(punto_venta_id), false);

            CleanForm(this, false);

            Int16 tipo_documento = NuevoDocumento.Tipo_docum;

            chkA4Completa.Checked = Configuracion.FacturadorPresupuestoA4Completa;

            btnGrabarDocumento.GotFocus += new EventHandler(btnGrabarDocumento_GotFocus);
            btnGrabarDocumento.LostFocus += new EventHandler(btnGrabarDocumento_LostFocus);
            chkA4Completa.CheckedChanged += new EventHandler(chkA4Completa_CheckedChanged);

            // The grid is rebuilt before totals are calculated from it.
            prepararGrillaDetalles();
            calcularTotales();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            CerrarFormulario(false, false);
        }

        /// <summary>
        /// Asks for confirmation only when the grid has rows or preguntarSiempre is set; an empty
        /// grid closes at once.
        /// </summary>
        private void CerrarFormulario(Boolean sinReset = false, Boolean preguntarSiempre = false)
        {
            // Cleared so a rejected dialog leaves the form unconfirmed.
            cerrar_confirmado = false;

            if (dgvDocumento.Rows.Count > 0 || preguntarSiempre)
            {
                if (MessageBox.Show(this, Support.ResourceStrings.GetString(330132), Support.ResourceStrings.GetString(163887), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    cerrar_confirmado = true;

                    if (sinReset)
                    {
                        this.Close();
                        return;
                    }

                    if (preguntarSiempre)
                    {
                        this.Close();
                        return;
                    }

                    // On Yes with neither flag set, a new document (Id 0) is reset in place and
                    // the form stays open; a saved one ends with DialogResult Cancel, which closes
                    // a form shown with ShowDialog.
                    if (NuevoDocumento.Id == 0)
                    {
                        prepararFormulario();
                    }
                    else
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    }
                }
                else
                {
                    // On No, DialogResult None keeps the form open.
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                }
            }
            else
            {
                cerrar_confirmado = true;
                this.Close();
            }
        }

        /// <summary>
        /// Intercepts every close so it either carries cerrar_confirmado or passes through
        /// CerrarFormulario.
        /// </summary>
        private void frmIngresoMercaderia_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.IsDisposed)
            {
                if (!cerrar_confirmado)
                {
                    // For a disposed form, the first unconfirmed close is cancelled once and the
                    // flag is then set so the next attempt passes.
                    e.Cancel = true;
                    cerrar_confirmado = true;
                }
            }
            else if (e.CloseReason == CloseReason.UserClosing)
            {
                if (!cerrar_confirmado)
                {
                    e.Cancel = true;
                    // The user close is cancelled and redirected; when CerrarFormulario calls
                    // Close with the flag set, the nested FormClosing passes. For example, the
                    // close box with three rows and Yes on a new document resets the form instead
                    // of closing it.
                    CerrarFormulario(false, false);
                }
            }
        }
    }
}
