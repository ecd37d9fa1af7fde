/*
 * Sets up the window for a new remito (document type 110). The constructor applies configured
 * colours, turns on double buffering for the grid and shrinks the layout to fit the MDI parent. It
 * then picks a non-fiscal point of sale, subscribes to configuration and data-change events and
 * calls prepararFormulario. When the form is shown, frmNuevoRemito_Shown either starts editing,
 * focuses the save button or types a first article code, depending on the document's state.
 * DocumentoEditado listeners live in a delegate field that is updated with lock-free
 * compare-and-swap loops, and a point-of-sale reload can close the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using DeltaGestion.Objetos;
using System.Threading;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito : FormEx
    {
        /// <summary>
        /// Backing field for DocumentoEditado, holding the combined multicast delegate. It is null
        /// while nobody is subscribed and becomes null again when the last handler is removed.
        /// </summary>
        private _DocumentoEditado documentoEditadoHandlers;
        public event _DocumentoEditado DocumentoEditado
        {
            // Another thread can add or remove between the read and the write. The loop rebuilds
            // the combination from the newest value until the swap succeeds, so no subscription is
            // lost.
            add
            {
                _DocumentoEditado actual = documentoEditadoHandlers;
                _DocumentoEditado anterior;
                do
                {
                    anterior = actual;
                    _DocumentoEditado combinado = (_DocumentoEditado)Delegate.Combine(anterior, value);
                    // CompareExchange returns what the field held before the call. If that equals
                    // anterior, the combined delegate was stored and the loop ends; otherwise
                    // actual is the newer value to retry with.
                    actual = Interlocked.CompareExchange(ref documentoEditadoHandlers, combinado, anterior);
                }
                while (actual != anterior);
            }
            // Same retry pattern as add. If value was never subscribed, Delegate.Remove returns
            // the list unchanged and the swap writes the same delegate back.
            remove
            {
                _DocumentoEditado actual = documentoEditadoHandlers;
                _DocumentoEditado anterior;
                do
                {
                    anterior = actual;
                    _DocumentoEditado restante = (_DocumentoEditado)Delegate.Remove(anterior, value);
                    actual = Interlocked.CompareExchange(ref documentoEditadoHandlers, restante, anterior);
                }
                while (actual != anterior);
            }
        }

        private bool editando = false;
        private bool modo_barcode = false;
        private bool modo_barcode_balanza = false;
        /// <summary>
        /// Starts at 0 before any CUIT has been stored in it.
        /// </summary>
        private Int64 _ultimoCUITConsultado = 0;
        /// <summary>
        /// Static, so shared by every instance of the form. The constructor uses it as the format
        /// string for both the window title and the details group box, with the document type
        /// description as argument {0}.
        /// </summary>
        private static string emision_t;
        /// <summary>
        /// Grid column names, static and therefore shared by every open instance of this form.
        /// </summary>
        private static string columna_id_articulo;
        private static string columna_stock_afectado;
        private static string columna_codigo;
        private static string columna_descripcion;
        private static string columna_cantidad;
        private static string columna_unidad_medida;
        private static string columna_precio;
        private static string columna_iva;
        private static string columna_imp_internos_porcentual;
        private static string columna_imp_internos_monto;
        private static string columna_imp_internos_valor_neto;
        private static string columna_peso_total;
        private static string columna_item_pedido_asociado;
        private static string columna_item_peso;
        private static string columna_moneda_factor;
        /// <summary>
        /// ToList gives this form its own list. The RemoveAt(0) in the constructor then drops the
        /// first entry only from this copy, not from the configured collection.
        /// </summary>
        private List<KeyValuePair<sbyte, string>> InscripcionesTributarias = Configuracion.InscripcionTributaria_AR.ToList();

        private bool cerrar_confirmado;
        private bool _calculoEnCurso;
        private List<PuntoVenta> puntos_de_venta = new List<PuntoVenta>();
        public bool genero_documento = false;
        /// <summary>
        /// The document being built. The constructor sets its point of sale and type code before
        /// prepararFormulario runs.
        /// </summary>
        private Documento NuevoRemito = new Documento();
        private string _codigoPrimerArticulo = string.Empty;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgvDocumento;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnGrabarDocumento;
        private System.Windows.Forms.Label lblPuntoVenta;
        private System.Windows.Forms.PictureBox picPuntoVenta;
        private System.Windows.Forms.Button btnPuntoVenta;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuBuscarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pedidoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buscarFacturaToolStripMenuItem;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ToolStripMenuItem buscarPresupuestoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comportamientoCódigoDeBarrasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem datosAdicionalesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem observacionesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comportamientoTecladoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem impresiónDeDatosAdicionalesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comportamientoRemitoConfirmacionesToolStripMenuItem;
        private System.Windows.Forms.Label lblTransporte;
        private System.Windows.Forms.Label lblTotalItems;
        private System.Windows.Forms.Label lblTotalUnidades;
        private System.Windows.Forms.Label lblTotalPeso;
        private System.Windows.Forms.Button btnBuscarTransporte;
        private System.Windows.Forms.Button btnTransportePropio;

        /// <summary>
        /// Of the parameters, only codigo_primer_articulo is stored in the constructor, and only at
        /// the very end. frmNuevoRemito_Shown reads it later.
        /// </summary>
        public frmNuevoRemito(Documento documentoImputado = null, bool esEdicion = false, string codigo_primer_articulo = null, bool imputar_nuevos_precios = false)
        {
            InitializeComponent();
            // Custom colours are applied only when the defaults are turned off. With default
            // colours the controls keep their designer colours.
            if (!Configuracion.UsaColoresDefecto)
            {
                this.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                menuStrip1.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                gbxPuntoVenta.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnCancelar.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnPuntoVenta.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnTransportePropio.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnBuscarTransporte.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                btnGrabarDocumento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotalItems.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotalUnidades.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                txtTotalPeso.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                chkA4Completa.BackColor = Configuracion.Colores.BackColorPrincipalControles;
                dgvDocumento.BackgroundColor = Configuracion.Colores.BackColorPrincipalGrillaFacturador;
                // Bold menus are nested inside the custom-colour branch, so MenuesNegrita has no
                // effect when default colours are in use.
                if (Configuracion.Textos.MenuesNegrita)
                {
                    Font mnuTipo = new Font(menuStrip1.Font.FontFamily, menuStrip1.Font.Size, FontStyle.Bold, menuStrip1.Font.Unit);
                    menuStrip1.Font = mnuTipo;
                }
            }

            try
            {
                // DoubleBuffered is not public on DataGridView, so it is set through reflection to
                // reduce redraw flicker. Any failure is swallowed and the grid simply draws
                // without buffering.
                typeof(DataGridView).InvokeMember("DoubleBuffered", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic, null, dgvDocumento, new object[] { true });
            }
            catch
            { }

            MaximizeBox = false;

            // dif is the height the form must lose to fit. With dif = 40, the grid and details box
            // shrink by 40, the listed controls move up by 40 and the form ends 40 pixels shorter.
            Int32 dif = Utils.AjustarMDIChildMDIParent(Configuracion.MainHeight, this.Height, 716);

            if (dif > 0)
            {
                dgvDocumento.Height = dgvDocumento.Height - dif;
                gbxDetalles.Height = gbxDetalles.Height - dif;
                List<Control> contAux = new List<Control>();
                contAux.Add(gbxTotales);
                contAux.Add(btnCancelar);
                contAux.Add(gbxPuntoVenta);
                contAux.Add(btnPuntoVenta);
                contAux.Add(btnGrabarDocumento);
                // A negative vertical offset moves the bottom controls up into the space freed by
                // the shorter grid.
                Utils.MoverControles(contAux, 0, -dif);
                this.Height = this.Height - dif;
            }

            InscripcionesTributarias.RemoveAt(0);

            if (DatosGenerales.puntos_venta != null)
            {
                if (DatosGenerales.puntos_venta.Count > 0)
                {
                    // Keeps every point of sale whose emission is anything other than FISCALIZADA.
                    // If the global list is null or empty, puntos_de_venta stays the empty list it
                    // was initialised with.
                    puntos_de_venta = DatosGenerales.puntos_venta.Where(p => (p.Tipo_emision == EMISION.FISCALIZADA ? true : false) == false).ToList();
                }
            }

            var punto_venta = puntos_de_venta.Where(p => p.Tipo_emision == EMISION.NO_FISCALIZADA).FirstOrDefault();

            // Falls back to the blank point of sale when no NO_FISCALIZADA point exists, then runs
            // the same search again over the extended list.
            if (punto_venta == null)
            {
                puntos_de_venta.Add(DatosGenerales.punto_venta_blanco);
                punto_venta = puntos_de_venta.Where(p => p.Tipo_emision == EMISION.NO_FISCALIZADA).FirstOrDefault();
            }

            // Only the chosen point's Id is passed on; a fresh PuntoVenta is built from it rather
            // than reusing the list entry.
            NuevoRemito.Punto_venta = new PuntoVenta(punto_venta.Id);
            // These handlers are attached to static events. DatosGenerales_datosModificados reacts
            // to point-of-sale changes and can close the form.
            Configuracion.parametrosCargados += new Configuracion._parametrosCargados(Configuracion_parametrosCargados);
            DatosGenerales.datosModificados += new DatosGenerales._datosModificados(DatosGenerales_datosModificados);

            this.txtCodProv.GotFocus += new EventHandler(txtCodProv_GotFocus);
            this.txtCodPais.GotFocus += new EventHandler(txtCodPais_GotFocus);

            // The titles are formatted only after the type is assigned, and both insert
            // NuevoRemito.Tipo_docum_desc into emision_t.
            NuevoRemito.Tipo_docum = 110;
            this.Text = string.Format(emision_t, NuevoRemito.Tipo_docum_desc);
            gbxDetalles.Text = string.Format(emision_t, NuevoRemito.Tipo_docum_desc);

            // The point-of-sale picker is hidden, so the remito keeps the point chosen above.
            gbxPuntoVenta.Visible = false;
            btnPuntoVenta.Visible = false;

            prepararFormulario();
            _codigoPrimerArticulo = codigo_primer_articulo;
        }

        /// <summary>
        /// Removes from the imputed list the first entry whose Id, type and point-of-sale Id all
        /// match docu_asociado. Unsaved documents (Id 0 or less), a null or empty list and a
        /// missing match all leave the list unchanged.
        /// </summary>
        public void DesimputadorDocumentoAsociado(Documento docu_asociado)
        {
            if (docu_asociado.Id > 0)
            {
                if (NuevoRemito.Documentos_imputados != null)
                {
                    if (NuevoRemito.Documentos_imputados.Count() > 0)
                    {
                        var docu_a_quitar = NuevoRemito.Documentos_imputados.Where(d => d.Id == docu_asociado.Id && d.Tipo_docum == docu_asociado.Tipo_docum && d.Punto_venta.Id == docu_asociado.Punto_venta.Id).FirstOrDefault();
                        if (docu_a_quitar != null)
                        {
                            bool removido = NuevoRemito.Documentos_imputados.Remove(docu_a_quitar);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evento que se ejecuta cuando se esta cargando la ventana
        /// </summary>
        private void frmNuevoRemito_Load(object sender, EventArgs e)
        {
            // Clears the confirmation flag only for MDI children; otherwise it keeps whatever
            // value it already has.
            if (this.IsMdiChild)
            {
                cerrar_confirmado = false;
            }
        }

        /// <summary>
        /// Evento que se ejecuta luego de que la ventana se haya cargado
        /// </summary>
        private void frmNuevoRemito_Shown(object sender, EventArgs e)
        {
            // Only a new, unsaved remito (Id 0) has its emission type refreshed when shown.
            if (NuevoRemito.Id == 0) actualizarTipoEmision();

            if (NuevoRemito.Documentos_imputados != null)
            {
                if (NuevoRemito.Documentos_imputados.Count() > 0)
                {
                    // A remito built from imputed documents whose total is 0 gets no item
                    // selection, and focus goes straight to the save button.
                    if (NuevoRemito.Total == 0)
                    {
                        deseleccionarItems();
                        btnGrabarDocumento.Focus();
                    }
                }
            }

            // An existing remito selects the first grid row and starts editing there, provided the
            // grid has rows.
            if (NuevoRemito.Id > 0)
            {
                if (dgvDocumento.Rows != null)
                {
                    if (dgvDocumento.Rows.Count > 0)
                    {
                        dgvDocumento.Rows[0].Selected = true;
                        comenzarEdicion(true);
                    }
                }
            }

            // When a first article code was passed in, editing starts, the code is written into
            // row 0 of the codigo column and a TAB is sent and waited on. The grid then leaves the
            // cell as if the user had typed the code.
            if (!string.IsNullOrEmpty(_codigoPrimerArticulo))
            {
                editarItems();
                dgvDocumento["codigo", 0].Value = _codigoPrimerArticulo;
                SendKeys.SendWait("{TAB}");
            }
            actualizarTextoVentana();

        }
        /// <summary>
        /// Only point-of-sale changes matter here. A point that is saved (Id above 0) and not
        /// NO_FISCALIZADA is rebuilt from its Id to pick up the new data.
        /// </summary>
        private void DatosGenerales_datosModificados(DatosGenerales.TipoDeDato dato)
        {
            if (dato == DatosGenerales.TipoDeDato.PuntosDeVenta)
            {
                if (NuevoRemito != null)
                {
                    if (NuevoRemito.Punto_venta != null)
                    {
                        if (NuevoRemito.Punto_venta.Id > 0 && NuevoRemito.Punto_venta.Tipo_emision != EMISION.NO_FISCALIZADA)
                        {
                            NuevoRemito.Punto_venta = new PuntoVenta(NuevoRemito.Punto_venta.Id);

                            // A reloaded point of sale numbered below 1 is treated as missing.
                            // The form then closes with cerrar_confirmado set, so closing skips
                            // the usual confirmation.
                            if (NuevoRemito.Punto_venta.Numero < 1)
                            {
                                DialogResult Resultado = MessageBox.Show("Hubo un error al cargar los datos con la base de datos. El Punto de Venta no existe. Se cancelan los datos para evitar errores.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                cerrar_confirmado = true;
                                this.Close();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the save button loses focus, its back colour returns to the configured colour, or
        /// SystemColors.Control under default colours, and its fore colour to the control default.
        /// </summary>
        private void btnGrabarDocumento_LostFocus(object sender, EventArgs e)
        {
            if (!Configuracion.UsaColoresDefecto)
            {
                btnGrabarDocumento.BackColor = Configuracion.Colores.BackColorPrincipalControles;
            }
            else
            {
                btnGrabarDocumento.BackColor = SystemColors.Control;
            }
            btnGrabarDocumento.ForeColor = DefaultForeColor;
        }

        /// <summary>
        /// While the save button has focus it uses Control.DefaultBackColor.
        /// btnGrabarDocumento_LostFocus restores the normal colours afterwards.
        /// </summary>
        private void btnGrabarDocumento_GotFocus(object sender, EventArgs e)
        {
            btnGrabarDocumento.BackColor = DefaultBackColor;
        }
    }
}
