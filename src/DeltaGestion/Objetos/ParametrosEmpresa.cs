/*
 * Holds a company's settings in memory. Both keyed constructors first run the parameterless one,
 * which sets the four copy titles to empty text and seeds Rg_5614 from a value read through
 * Support.IntConstants. Only then, for a positive id or CUIT, do they store that key and pass the
 * object to ParametrosEmpresaNegocio.CargarParametros with the matching lookup mode, so loading
 * starts from those defaults. A zero or negative key leaves an object that was never loaded.
 * Besides plain settings, the class exposes fixed column names and list-price codes as read-only
 * strings.
 */
using System;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public partial class ParametrosEmpresa
    {
        public ParametrosEmpresa()
        {
            // The titles start as empty text rather than null and stay that way unless loading
            // replaces them.
            PRNCopia1_Titulo = String.Empty;
            PRNCopia2_Titulo = String.Empty;
            PRNCopia3_Titulo = String.Empty;
            PRNCopia4_Titulo = String.Empty;
            // A nonzero value from Support.IntConstants turns the flag on and zero leaves it off;
            // loading may still change it afterwards.
            Rg_5614 = Support.IntConstants.Get(23244) != 0;
        }

        /// <summary>
        /// Loads only for an id above zero; 0 or a negative id gives an object with just the
        /// defaults and Id_empresa 0. The third argument of CargarParametros is another flag read
        /// through Support.IntConstants, with nonzero meaning true.
        /// </summary>
        public ParametrosEmpresa(int id_empressa) : this()
        {
            if (id_empressa > 0)
            {
                // Stored before the call, so the loader receives the key on the object it is asked
                // to fill.
                Id_empresa = id_empressa;
                ParametrosEmpresaNegocio.CargarParametros(this, ParametrosEmpresaNegocio.Cargar.PorIdEmpresa, Support.IntConstants.Get(23256) != 0);
            }
        }

        /// <summary>
        /// Same pattern keyed by CUIT: a positive number is stored in Cuit and loaded in PorCUIT
        /// mode, and anything else keeps the defaults with Cuit 0.
        /// </summary>
        public ParametrosEmpresa(long cuit) : this()
        {
            if (cuit > 0)
            {
                Cuit = cuit;
                ParametrosEmpresaNegocio.CargarParametros(this, ParametrosEmpresaNegocio.Cargar.PorCUIT, Support.IntConstants.Get(23268) != 0);
            }
        }

        /// <summary>
        /// Stays 0 when the object is built by the parameterless or CUIT constructor, unless
        /// loading sets it.
        /// </summary>
        public int Id_empresa { get; set; }
        /// <summary>Ticket footer width in characters (40-column ticket when never stored) and the
        /// characters kept for the amount.</summary>
        public int Ticket_pie_caracts_t { get; set; } = 40;
        /// <summary>
        /// Starts at 0, unlike Ticket_pie_caracts_t, which starts at 40.
        /// </summary>
        public int Ticket_pie_caracts_n { get; set; }
        /// <summary>Settings of the default customer; never stored, so it reads as not exempt.</summary>
        public ClienteDefectoParametros ClienteDefecto { get; } = new ClienteDefectoParametros();
        /// <summary>
        /// Holds a single flag. One instance is created per ParametrosEmpresa and exposed
        /// read-only, so callers can change EsExtento but cannot replace the object.
        /// </summary>
        public class ClienteDefectoParametros
        {
            public bool EsExtento { get; set; }
        }
        /// <summary>
        /// Int64 because a CUIT has 11 digits, which is more than Int32 can hold; 0 means no CUIT
        /// was given.
        /// </summary>
        public Int64 Cuit { get; set; }
        public sbyte Inscripcion { get; set; }
        public string Rsocial { get; set; }
        public DateTime Inicio_actividades { get; set; }
        public string Ingresos_brutos { get; set; }
        public string Fantasia { get; set; }
        public string Domicilio { get; set; }
        public string Localidad { get; set; }
        public string Provincia { get; set; }
        public sbyte Pais { get; set; }
        public Int16 Decimales_n { get; set; }
        public Int16 Decimales_p { get; set; }
        public Int16 Id_pventa_defecto { get; set; }
        /// <summary>
        /// These dates hold DateTime.MinValue until something assigns them.
        /// </summary>
        public DateTime Ultimo_respaldo_automatico { get; set; }
        public DateTime Ultimo_respaldo_manual { get; set; }
        public DateTime Ultima_fecha_sistema { get; set; }
        public DateTime Ultima_fecha_correlatividad { get; set; }
        public Boolean ReescribirMySQLDump{ get; set; }
        public Boolean No_confirmar_recibo_automatico { get; set; }
        public Boolean No_seleccionar_cond_venta_presupuesto { get; set; }
        public Boolean No_seleccionar_cond_venta_factura { get; set; }
        public Int16 Prefijo_ean { get; set; }
        public Int16 Pais_ean { get; set; }
        public Boolean PresupuestosImprimirCodigoCliente { get; set; }
        public Boolean PresupuestosImprimirTelefonoCliente { get; set; }
        public Boolean PresupuestosImprimirUnidades { get; set; }
        public Boolean PresupuestosImprimirVencimiento { get; set; }
        public Boolean Imprimir_DuplicadoPR { get; set; }
        public Boolean Imprimir_TriplicadoPR { get; set; }
        public Boolean Imprimir_CuadriplicadoPR { get; set; }
        public Boolean PresupuestosImprimirDuplicadoMitadA4 { get; set; }
        public Int16 Presupuesto_dias { get; set; }
        public Boolean PresupuestoReservaStock { get; set; }
        public Boolean PresupuestoImprimeReservaStock { get; set; }
        public Boolean FacturasImprimirCodigoCliente { get; set; }
        public Boolean FacturasImprimirTelefonoCliente { get; set; }
        public Boolean FacturasImprimirUnidades { get; set; }
        public Boolean RemitosImprimirCodigoCliente { get; set; }
        public Boolean RemitosImprimirTelefonoCliente { get; set; }
        public Boolean RemitoEliminaPRImputado { get; set; }
        public Boolean DocumentosImprimirMarca { get; set; }
        public Boolean FacturaImprimirMedioPago { get; set; }
        public Boolean DocumentosImprimirDescuentoGral { get; set; }

        /// <summary>
        /// Starts false; of these two flags, the constructor seeds only Rg_5614.
        /// </summary>
        public Boolean Rg_5003 { get; set; }
        public Boolean Rg_5614 { get; set; }

        public Boolean VerificarDomicilioCUIT { get; set; }
        public Boolean Libro_iva_por_totales { get; set; }

        public string Nombre_lista_maestra { get; set; }
        public Boolean Facturacion_recurrentes_automatica { get; set; }

        /// <summary>
        /// IMPRIMIR
        /// </summary>
        public string PRNCopia1_Titulo { get; set; }
        public string PRNCopia2_Titulo { get; set; }
        public string PRNCopia3_Titulo { get; set; }
        public string PRNCopia4_Titulo { get; set; }

        /// <summary>
        /// PERCEPCIONES
        /// </summary>
        public Boolean Percibe_iva { get; set; }
        /// <summary>
        /// The decimal amounts here start at 0 and Percibe_iva starts false until loaded.
        /// </summary>
        public decimal Percepcion_iva_21 { get; set; }
        public decimal Percepcion_iva_105 { get; set; }
        public decimal Percepcion_iva_min { get; set; }
        public Boolean Uif_validar_monto { get; set; }
        public decimal Uif_monto { get; set; }
        public Int16 Uif_cant_ventas { get; set; }
        public Int16 Uif_cant_dias { get; set; }

        /// TEMPLATE DE EMAIL
        public string Template_email_factura { get; set; }
        /// <summary>
        /// The templates are null until set; nothing in this class gives them a default.
        /// </summary>
        public string Template_email_factura_servicio { get; set; }
        public string Template_email_notacredito { get; set; }     
        public string Template_email_recibo { get; set; }

        
        public bool No_recuperar_documentos_electronicos_faltantes { get; set; }

        /// <summary>
        /// Which related data is loaded with a customer or carrier picked for billing; all on,
        /// like the loaders' own defaults.
        /// </summary>
        public bool Carga_datos_facturacion_telefonos { get; set; } = true;
        public bool Carga_datos_facturacion_provincia { get; set; } = true;
        public bool Carga_datos_facturacion_pais { get; set; } = true;
        public bool Carga_datos_facturacion_condicion_venta { get; set; } = true;
        public bool Carga_datos_facturacion_lista_precio { get; set; } = true;
        public bool Carga_datos_facturacion_zona_venta { get; set; } = true;

        /// <summary>
        /// Company settings with no column of their own: each starts unset (off, 0, or no
        /// format, which writes numbers in general format).
        /// </summary>
        public int Discriminar_iva { get; set; }
        public int Discriminar_itns { get; set; }
        public short Trunca_decimales { get; set; }
        public string Formato_decimales { get; set; }
        public bool Con_decimales { get; set; }
        public bool INS_utilizar_redondeo { get; set; }
        public bool UsaEntero { get; set; }
        public bool Utilizar_truncamiento { get; set; }
        public bool REDONDEAR_CON_DECIMALES { get; set; }
        public bool Mostrar_tour_2 { get; set; }
        public bool Codigo_primario { get; set; }
        public bool Alternativo_primario { get; set; }
        /// <summary>
        /// 0 unless set; this is separate from the fixed CUIT that PuntoVenta.Modo_prueba applies.
        /// </summary>
        public long Cuit_prueba { get; set; }
        public decimal UtilidadDefecto { get; set; }
        public int actualizar_precios_potenciado { get; set; }
        /// <summary>Point of sale number of this computer; unset (0).</summary>
        public short IDordenador { get; set; }
        /// <summary>Length limit of a description with its brand appended (the default of Utils.ConcatenarMarca).</summary>
        public int DocumentosImprimirMarcaModo { get; set; } = 60;
        /// <summary>Stock flag of the documents rebuilt from stock movement rows; unset.</summary>
        public bool CodigoTango_COMPRA_recepcion { get; set; }

        // Columns of the article rows loaded by ArticuloDAO (articulos.*, articulos_barcodes.barcode).
        public string ARTICULO_ID { get { return "id"; } }
        public string ARTICULO_CODIGO { get { return "codigo"; } }
        public string ARTICULO_DESCRIPCION { get { return "descripcion"; } }
        public string ARTICULO_PRECIO_VENTA { get { return "precio_venta"; } }
        public string ARTICULO_PESO { get { return "peso"; } }
        public string ARTICULOCODIGOBARRAS_CODIGO { get { return "barcode"; } }

        // Columns of the manual price rows (articulos_precios_manuales), named after the
        // ListaPrecio fields they fill.
        public string LISTAP_ID { get { return "id_articulo"; } }
        public string LISTAP_2_1_DETALLE { get { return "nombre"; } }
        public string LISTAP_2_2_DETALLE { get { return "tecla"; } }
        public string LISTAP_2_MANUAL_KEY { get { return "id_precio_lista"; } }
        public string LISTAREF_PRECIO2 { get { return "precio_fijo"; } }

        // Values of a manual price list, as text of the ListaPrecio enums.
        public string LISTAP_TIPO_MANUAL_VAL { get { return ((int)ListaPrecio.TipoLista.Manual).ToString(); } }
        /// <summary>
        /// Same text as LISTAP_TIPO_MANUAL_VAL, since both come from TipoLista.Manual.
        /// </summary>
        public string LISTAP_TIPO_LISTA1 { get { return ((int)ListaPrecio.TipoLista.Manual).ToString(); } }
        /// <summary>
        /// Built from TipoPrecio.Porcentual, so comparing against this text matches percentage-type
        /// prices.
        /// </summary>
        public string LISTAP_TIPO_PRECIO_FINAL { get { return ((int)ListaPrecio.TipoPrecio.Porcentual).ToString(); } }
        public string LISTAP_TIPO_PRECIO_FIJO { get { return ((int)ListaPrecio.TipoPrecio.PrecioFijo).ToString(); } }
    }
}
