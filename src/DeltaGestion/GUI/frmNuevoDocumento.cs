/*
 * Declares the fields of the frmNuevoDocumento form, which derives from FormEx: per-instance
 * flags, decimals and collections, static strings shared by every instance, a few public fields
 * that outside code can read or set, and Windows Forms controls. Nothing here runs beyond the
 * initializers. The discount and surcharge amounts, the imputed pending balance and several flags
 * are set explicitly to zero or false, and components is set to null. Every other field starts at
 * its type's default.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        /// <summary>
        /// Both references start null because class fields default to null, so any code that reads
        /// them before they are assigned has to allow for null.
        /// </summary>
        private _DocumentoGrabado documentoGrabado;
        private _DocumentoEditado documentoEditado;

        #region "Atributos"
        private string _nombreModulo;
        private bool editando;
        private bool tipo_documento_acepta_recibo;
        private bool documento_incluye_impuestos;
        private bool se_genero_pago_automatico;
        private bool vencimiento_consultado;
        private bool modo_barcode;
        private bool modo_barcode_balanza;
        private long _ultimoCUITConsultado;
        private decimal factor_cambio_facturador;

        /// <summary>
        /// This is static, so one value is shared by every open instance of the form and outlives
        /// any single instance. It is the only static string here that has an initializer.
        /// </summary>
        private static string emision_t = "";
        /// <summary>
        /// The column strings are static and start null. Every instance of the form sees the same
        /// values, so assigning one in any instance changes it for all of them.
        /// </summary>
        private static string columna_id_articulo;
        private static string columna_stock_afectado;
        private static string columna_codigo;
        private static string columna_descripcion;
        private static string columna_cantidad;
        private static string columna_unidad_medida;
        private static string columna_precio;
        private static string columna_descuento;
        private static string columna_iva;
        private static string columna_imp_internos_porcentual;
        private static string columna_imp_internos_monto;
        private static string columna_imp_internos_valor_neto;
        private static string columna_total;
        private static string columna_item_pedido_asociado;
        private static string columna_promo_recargo;
        private static string columna_moneda_factor;

        private string _btnDescuentoText;
        private Padding _btnDescuentoPadding;

        /// <summary>
        /// This is a list of pairs keyed by sbyte, so keys range from -128 to 127. Unlike a
        /// dictionary, the list accepts duplicate keys and keeps insertion order, so a lookup by
        /// key has to scan the list.
        /// </summary>
        private List<KeyValuePair<sbyte, string>> InscripcionesTributarias;

        /// <summary>
        /// Zero is written out, but it is the same as the decimal default, so all four amounts read
        /// as zero until something assigns them.
        /// </summary>
        private decimal descuento_porcentual = 0;
        private decimal descuento_fijo = 0;
        private decimal recargo_porcentual = 0;
        private decimal recargo_fijo = 0;
        private bool esta_en_padron_iibb;
        private decimal alicuota_percepcion_iibb;
        private decimal total_percepciones_iibb;
        /// <summary>
        /// Decimal keys compare by numeric value, so 21m and 21.00m reach the same entry. Reading a
        /// missing key through the indexer throws KeyNotFoundException, while TryGetValue does not.
        /// Both dictionaries start null until they are created.
        /// </summary>
        private Dictionary<decimal, decimal> total_percepciones_iva;
        private Dictionary<decimal, decimal> calculo_gravado_percep_iva_siempre_discriminado;
        /// <summary>
        /// Keys are ints and values are decimals. The field starts null, so it must be constructed
        /// before any Add or indexer call.
        /// </summary>
        private Dictionary<int, decimal> pesos_items_abm;
        private List<Provincia> provincias_agentes;
        private bool omitir_individuales;
        private bool cerrar_confirmado;
        /// <summary>
        /// This and the flags just after it are written out as false, the same as the bool default.
        /// The flags declared earlier without an initializer also start false.
        /// </summary>
        private bool _calculoEnCurso = false;
        private bool _modificandoCeldaInternamente;
        private bool _omitir_revision_alicuota;
        private bool _omitir_solicitud_fechas;
        private bool _anteriorTipoFacturaEraServicio = false;
        private bool _facturaServicioTriggered = false;
        private bool _alertar_fecha_servicios = false;
        private bool _confirmar_fecha_servicios_mensual = false;
        private bool _elegir_cond_venta_manualmente = false;

        /// <summary>
        /// This is public and has no property wrapper, so any code holding a reference to the form
        /// can change it at any time without validation.
        /// </summary>
        public bool Confirmar_fechas_servicio;

        public bool Imputar_con_nuevos_precios;
        private List<PuntoVenta> puntos_de_venta;
        private decimal saldo_pendiente_imputados = 0;
        /// <summary>
        /// This is public and starts false. It stays false until some code assigns it.
        /// </summary>
        public bool genero_documento = false;

        public ModoDescuentoRecargo modoDescuentoRecargo;
        public frmDescuentoDocumento.TipoDescuento tipoDescuento;
        public frmRecargoDocumento.TipoRecargo tipoRecargo;
        /// <summary>
        /// This is fully qualified but names the same DeltaGestion.Objetos namespace that the using
        /// directive already imports.
        /// </summary>
        private DeltaGestion.Objetos.ListaPrecio promo_recargo_aplicada;

        /// <summary>
        /// Objetos resolves relative to the enclosing DeltaGestion namespace, so this is
        /// DeltaGestion.Objetos.Documento.
        /// </summary>
        private Objetos.Documento NuevoDocumento;

        private string _codigoPrimerArticulo;

        private Dictionary<int, decimal> precios_items;
        private Dictionary<int, decimal> totales_items;
        /// <summary>
        /// Keys are long values, the same type as _ultimoCUITConsultado and ultima_cuit_alicuota,
        /// so values up to Int64.MaxValue fit without overflow.
        /// </summary>
        private Dictionary<long, int> cuits_entrega_provincia;
        private long ultima_cuit_alicuota;
        private List<IVA> ivas_sistema;
        #endregion

        /// <summary>
        /// This container starts null. The control fields below also start null and stay null until
        /// they are assigned.
        /// </summary>
        private IContainer components = null;
        private GroupBox gbxDetalles;
        private TextBoxEx txtDomicilio;
        private Label label3;
        private TextBoxEx txtCodCliente;
        private TextBoxEx txtCUIT;
        private TextBoxEx txtRSocial;
        private Button btnCancelar;
        private GroupBox gbxCliente;
        private TextBoxEx txtCodPais;
        private Label label8;
        private ComboBoxEx cmbPais;
        private TextBoxEx txtCodProv;
        private Label label7;
        private ComboBoxEx cmbProvincia;
        private TextBoxEx txtCodPost;
        private Label label6;
        private ComboBoxEx cmbLocalidad;
        private Label label5;
        private ComboBoxEx cmbCondicionVenta;
        private Label label4;
        private Label label2;
        private Label label1;
        private GroupBox gbxTotales;
        private Button btnDescuento;
        private TextBoxEx txtTotal;
        private Label label12;
        private Label lblDescuento;
        private TextBoxEx txtIVA;
        private Label label10;
        private TextBoxEx txtSubtotal;
        private Label lblPercepciones;
        private TextBoxEx txtDescuento;
        private Button btnGrabarDocumento;
        private TextBoxEx txtPercepciones;
        private Label label13;
        private Label label15;
        private TextBoxEx txtGravado;
        private Label label14;
        private TextBoxEx txtNoGravado;
        private Label label16;
        private ComboBoxEx cmbListaPrecio;
        private Button btnRecibo;
        private GroupBox gbxPuntoVenta;
        private Label lblPuntoVenta;
        private PictureBox picPuntoVenta;
        private Button btnPuntoVenta;
        private GroupBox gbxTipoProducto;
        private RadioButton rdbProductoServicio;
        private RadioButton rdbServicio;
        private RadioButton rdbProducto;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuBuscarToolStripMenuItem;
        private ToolStripMenuItem pedidoToolStripMenuItem;
        private ToolStripMenuItem buscarFacturaToolStripMenuItem;
        private Label label17;
        private CheckBox chkPreciosIVAIncluido;
        private CheckBox chkPresupuestoIncluyeImpuestos;
        private ToolStripMenuItem vencimientoToolStripMenuItem;
        private ToolStripMenuItem buscarPresupuestoToolStripMenuItem;
        private CheckBox chkA4Completa;
        private ComboBoxEx cmbEntregaRetira;
        private ToolStripMenuItem masOpcionesToolStripMenuItem;
        private ToolStripMenuItem comportamientoCódigoDeBarrasToolStripMenuItem;
        private ToolStripMenuItem datosAdicionalesToolStripMenuItem;
        private ToolStripMenuItem observacionesToolStripMenuItem;
        private ToolStripMenuItem remitosAsociadosToolStripMenuItem;
        private ToolStripMenuItem cBUEmisorToolStripMenuItem;
        private ComboBoxEx cmbCondicionFiscal;
        private ToolStripMenuItem comportamientoTecladoToolStripMenuItem;
        private ToolStripMenuItem comportamientoPresupuestoConfirmacionesToolStripMenuItem;
        private Label lblTotalUnidades;
        private Button btnDsctoRecargo;
        private ToolStripMenuItem impresiónDeDatosAdicionalesToolStripMenuItem;
        private ToolStripMenuItem comportamientoFacturaConfirmacionesToolStripMenuItem;
        private ToolStripSeparator lineaSeparadoraDatosAdicionales1;
        private ToolStripMenuItem imputarComprobanteExternoToolStripMenuItem;
        private ToolStripMenuItem buscarRemitoToolStripMenuItem;
        private ToolStripMenuItem promosYRecargosToolStripMenuItem;
        private ToolStripSeparator toolStripLineaMasOpciones1;
        private ToolStripSeparator toolStripLineaMasOpciones2;
        private ToolStripMenuItem configuraciónDuplicadosPToolStripMenuItem;
        private Label lblF8;
        private Label lblF7;
        private Label lblF9;
        private Label lblF6;
        private Label lblTotalPagos;
        /// <summary>
        /// dgvDocumento is the only grid field declared, and its type is DataGridViewExt rather
        /// than the standard DataGridView.
        /// </summary>
        private DataGridViewExt dgvDocumento;
        private ToolStripMenuItem factorCambioToolStripMenuItem;
        private ToolStripMenuItem comportamientoPresupuestoToolStripMenuItem;
    }
}
