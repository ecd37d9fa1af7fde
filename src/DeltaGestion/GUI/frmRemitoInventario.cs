/*
 * Runs a window for entering an inventory delivery note: it builds a Remito document on the single
 * white-paper point of sale and sets up an item grid with code, description, quantity, unit and a
 * hidden article id. The constructor applies configured colours, shrinks the layout to fit the
 * main window, subscribes to two static events, then calls prepararFormulario and doShown, which
 * reset the document and grid. Closing goes through FormClosing, which cancels a user close until
 * CerrarFormulario has set cerrar_confirmado, then calls Close again. ParametrosEmpresa_FormClosed
 * removes the static subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{    
    public partial class frmRemitoInventario : FormEx
    {
        public delegate void _DocumentoEditado(Documento documento);
        public event _DocumentoEditado DocumentoEditado;

        bool editando = false;
        bool modo_barcode = false;

        // Column names; the grid code reads "id", "cant1" and "unidad" directly.
        private static string columna_id_articulo = "id";
        private static string columna_codigo = "codigo";
        private static string columna_descripcion = "descripcion";
        private static string columna_cantidad = "cant1";
        private static string columna_unidad_medida = "unidad";

        /// <summary>
        /// True once closing has been agreed to or needs no question; FormClosing lets a user close
        /// through only while this is true.
        /// </summary>
        private bool cerrar_confirmado = false;

        private bool _calculoEnCurso = false;        
        /// <summary>
        /// Replaced in the constructor by a list holding only the white-paper point of sale;
        /// prepararFormulario reads entry 0, so the list must not be empty.
        /// </summary>
        private List<PuntoVenta> puntos_de_venta = new List<PuntoVenta>();
        public bool genero_documento;
        /// <summary>
        /// prepararFormulario replaces this with a fresh Documento on every reset; the first
        /// instance only carries Tipo_docum into that call.
        /// </summary>
        private Documento NuevoDocumento = new Documento();

        private System.ComponentModel.IContainer components = null;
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
        
        #region Creación y apertura de la ventana

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public frmRemitoInventario(bool esEdicion = false)
        {
            // The property is static, so this turns off the cross-thread check for every control
            // in the application, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;

            InitializeComponent();

            // Custom colours apply only when default colours are off, and the bold menu font also
            // needs MenuesNegrita.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                menuStrip1.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxDetalles.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnGrabarDocumento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                chkA4Completa.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvDocumento.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;

                if (Configuracion.Textos.MenuesNegrita)
                {
                    var fuenteMenu = new System.Drawing.Font(menuStrip1.Font.FontFamily, menuStrip1.Font.Size, System.Drawing.FontStyle.Bold, menuStrip1.Font.Unit);
                    menuStrip1.Font = fuenteMenu;
                }
            }

            // A positive offset shrinks the layout; for example, 40 makes the grid and details box
            // 40 px shorter, moves the save button up 40 px and makes the form 40 px shorter. The
            // cancel button is not moved.
            var intDesplazamientoY = Utils.AjustarMDIChildMDIParent(Configuracion.MainHeight, this.Size.Height);

            if (intDesplazamientoY > 0)
            {
                dgvDocumento.Size = new System.Drawing.Size(dgvDocumento.Size.Width, dgvDocumento.Size.Height - intDesplazamientoY);

                gbxDetalles.Size = new System.Drawing.Size(gbxDetalles.Size.Width, gbxDetalles.Size.Height - intDesplazamientoY);

                var controlesMargenInferior = new List<Control>();
                controlesMargenInferior.Add(btnGrabarDocumento);

                Utils.MoverControles(controlesMargenInferior, 0, -intDesplazamientoY);

                this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - intDesplazamientoY);
            }

            // This local shadows the field and is then assigned to it.
            var puntos_de_venta = new List<PuntoVenta>();
            puntos_de_venta.Add(DatosGenerales.punto_venta_blanco);
            this.puntos_de_venta = puntos_de_venta;

            // Configuracion and DatosGenerales are accessed by class name, so these static events
            // keep a reference to this form until ParametrosEmpresa_FormClosed removes both
            // handlers.
            Configuracion.parametrosCargados += Configuracion_parametrosCargados;
            DatosGenerales.datosModificados += DatosGenerales_datosModificados;

            // Inicializa el tipo_docum en Remito
            NuevoDocumento.Tipo_docum = (short)Documento.TipoDocum.Remito;

            // prepararFormulario builds the new document from NuevoDocumento.Tipo_docum, so the
            // type has to be set before this call.
            prepararFormulario();

            txtImpresoManual.Visible = (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.Remito);

            // Runs inside the constructor, before the form is displayed. Application.DoEvents
            // inside it processes pending window messages first.
            doShown();
        }

        private void frmRemitoInventario_Load(object sender, EventArgs e)
        {
            // In the designer the close is pre-confirmed, so FormClosing never runs the question.
            if (this.DesignMode)
            {
                cerrar_confirmado = true;
            }
        }

        private void frmRemitoInventario_Shown(object sender, EventArgs e)
        {
            txtImpresoManual.Visible = (NuevoDocumento.Tipo_docum == (short)Documento.TipoDocum.Remito);
            editarItems();
        }

        private void doShown()
        {
            Application.DoEvents();

            // Id 0 marks a document not yet saved; only those get their emission type updated.
            if (NuevoDocumento.Id == 0)
            {
                actualizarTipoEmision();
            }

            // Deselects items and focuses the save button only when there are imputed documents
            // (non-null, at least one) and the total is not zero.
            if (NuevoDocumento.Documentos_imputados != null)
            {
                if (NuevoDocumento.Documentos_imputados.Count > 0)
                {
                    if (NuevoDocumento.Total != 0)
                    {
                        deseleccionarItems();
                        btnGrabarDocumento.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Reacts only to point-of-sale changes; other data types are ignored.
        /// </summary>
        private void DatosGenerales_datosModificados(DatosGenerales.TipoDeDato dato)
        {
            if (dato == DatosGenerales.TipoDeDato.PuntosVenta)
            {
                // Only a saved point of sale that is not a white-paper (quote) one is reloaded; a
                // reloaded number below 1 means it is no longer usable, so the window closes without
                // asking.
                if ((NuevoDocumento != null) && (NuevoDocumento.Punto_venta != null) && (NuevoDocumento.Punto_venta.Id != 0) && (NuevoDocumento.Punto_venta.Tipo_emision != (short)PuntoVenta.TipoEmision.PapelBlanco))
                {
                    // Reloading by Id picks up the point of sale's current data, including its
                    // number.
                    NuevoDocumento.Punto_venta = new PuntoVenta(NuevoDocumento.Punto_venta.Id);
                    if (NuevoDocumento.Punto_venta.Numero < 1)
                    {
                        var resultado = Utils.MostrarMensaje("Se cerrará la ventana por cambios en la configuración.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Setting the flag before Close lets FormClosing pass without the
                        // unsaved-data question.
                        cerrar_confirmado = true;
                        this.Close();
                    }
                }
            }
        }
        #endregion

        #region Funciones y eventos del formulario
        private void btnGrabarDocumento_LostFocus(object sender, EventArgs e)
        {
            // Focus highlighting overrides any configured button colour: LightCyan while focused,
            // system colours after leaving.
            btnGrabarDocumento.BackColor = SystemColors.Control;
            btnGrabarDocumento.ForeColor = SystemColors.ControlText;
        }

        private void btnGrabarDocumento_GotFocus(object sender, EventArgs e)
        {
            btnGrabarDocumento.BackColor = Color.LightCyan;
        }

        // Prepara los parametros de la grilla de detalles para la alta de documentos
        private void prepararGrillaDetalles()
        {
            // Clearing first lets repeated resets rebuild the columns instead of duplicating them.
            dgvDocumento.Columns.Clear();
            // With no user-added or user-deleted rows, items reach the grid only through code, and
            // RowCount counts only real items.
            dgvDocumento.AllowUserToAddRows = false;
            dgvDocumento.AllowUserToDeleteRows = false;
            dgvDocumento.AllowUserToResizeColumns = false;
            dgvDocumento.AllowUserToResizeRows = false;
            dgvDocumento.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            int colCodigo = dgvDocumento.Columns.Add(columna_codigo, "Código");
            int colDescripcion = dgvDocumento.Columns.Add(columna_descripcion, "Descripción");
            int colCantidad = dgvDocumento.Columns.Add(columna_cantidad, "Cantidad");
            int colUnidadMedida = dgvDocumento.Columns.Add(columna_unidad_medida, "U. Medida");
            int colIdArticulo = dgvDocumento.Columns.Add(columna_id_articulo, columna_id_articulo);

            // The article id stays hidden and typed as int, so it can be read from each row
            // without showing it.
            dgvDocumento.Columns[columna_id_articulo].Visible = false;
            dgvDocumento.Columns[columna_id_articulo].ValueType = typeof(int);

            dgvDocumento.Columns[columna_codigo].Width = 90;
            dgvDocumento.Columns[columna_descripcion].Width = 180;
            dgvDocumento.Columns[columna_cantidad].Width = 70;
            dgvDocumento.Columns[columna_unidad_medida].Width = 70;

            // Quantity holds decimals shown in the company number format. Description and unit are
            // read-only, leaving code and quantity as the visible editable cells.
            dgvDocumento.Columns[columna_cantidad].ValueType = typeof(decimal);
            dgvDocumento.Columns[columna_cantidad].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;

            dgvDocumento.Columns[columna_unidad_medida].ReadOnly = true;
            dgvDocumento.Columns[columna_descripcion].ReadOnly = true;

            dgvDocumento.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }
        #endregion

        private void Configuracion_parametrosCargados(bool cierraSesion = false)
        {
        }

        private void prepararFormulario()
        {
            // Handlers are detached while the form is reset, so setting chkA4Completa.Checked from
            // configuration does not raise CheckedChanged. Removing before adding also keeps each
            // handler attached once, however often this runs.
            btnGrabarDocumento.GotFocus -= new System.EventHandler(btnGrabarDocumento_GotFocus);
            btnGrabarDocumento.LostFocus -= new System.EventHandler(btnGrabarDocumento_LostFocus);
            chkA4Completa.CheckedChanged -= new System.EventHandler(chkA4Completa_CheckedChanged);

            // Se establece automáticamente el punto de venta del tipo blanco
            var PV = puntos_de_venta[0].Id;
            // The point of sale is rebuilt from the stored id of the first entry, and the document
            // keeps the type set earlier.
            NuevoDocumento = new Documento((Documento.TipoDocum)NuevoDocumento.Tipo_docum, new PuntoVenta(PV), false);
            CleanForm(this, true);

            chkA4Completa.Checked = Configuracion.FacturadorPresupuestoA4Completa;

            btnGrabarDocumento.GotFocus += new System.EventHandler(btnGrabarDocumento_GotFocus);
            btnGrabarDocumento.LostFocus += new System.EventHandler(btnGrabarDocumento_LostFocus);
            chkA4Completa.CheckedChanged += new System.EventHandler(chkA4Completa_CheckedChanged);

            // The grid is rebuilt after the controls are cleaned, then totals are recalculated for
            // the empty document.
            prepararGrillaDetalles();

            calcularTotales();
        }

        #region Funciones privadas
        /// <summary>
        /// Muestra un mensaje para saber si quiere cerrar la ventana.
        /// </summary>
        /// <param name="sinReset">Especifica si la ventana debe cerrarse.</param>
        private void CerrarFormulario(bool sinReset = false, bool preguntarSiempre = false)
        {
            // Reset first, so a No answer leaves the close unconfirmed.
            cerrar_confirmado = false;
            // The grid never allows added rows, so RowCount counts only real items; an empty grid
            // closes without asking, one or more items ask first.
            if (dgvDocumento.RowCount > 0 || preguntarSiempre)
            {
                if (Utils.MostrarMensaje("¿Desea salir sin guardar los datos?", "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    cerrar_confirmado = true;
                    // On Yes: sinReset or preguntarSiempre closes the form; otherwise an unsaved
                    // document (Id 0) resets the form and keeps it open, and a saved one sets
                    // DialogResult OK.
                    if (sinReset)
                    {
                        this.Close();
                    }
                    else if (preguntarSiempre)
                    {
                        this.Close();
                    }
                    else
                    {
                        if (NuevoDocumento.Id == 0)
                        {
                            prepararFormulario();
                        }
                        else
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                }
                else
                {
                    // Answering No clears DialogResult, so a modal dialog stays open.
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                // An empty grid with no forced question closes directly.
                cerrar_confirmado = true;
                this.Close();
            }
        }
        #endregion

        #region Control del formulario        
        private void frmRemitoInventario_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DesignMode)
            {
                // In the designer the first close is cancelled and marks the flag, so the next
                // close passes.
                if (!cerrar_confirmado)
                {
                    e.Cancel = true;
                    cerrar_confirmado = true;
                }
                return;
            }

            // Only user closes are intercepted; other close reasons pass. Example: the user clicks
            // X with two items, the close is cancelled and the question shown; on Yes the flag is
            // set and Close re-enters here and passes.
            if (e.CloseReason == CloseReason.UserClosing && !cerrar_confirmado)
            {
                e.Cancel = true;
                CerrarFormulario(true);
            }
        }

        private void ParametrosEmpresa_FormClosed(object sender, FormClosedEventArgs e)
        {
            Configuracion.parametrosCargados -= Configuracion_parametrosCargados;
            DatosGenerales.datosModificados -= DatosGenerales_datosModificados;
        }
        #endregion

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Passing sinReset true makes Cancel close the window after confirmation instead of
            // resetting the form.
            CerrarFormulario(true);
        }
    }
}
#pragma warning restore 1591
