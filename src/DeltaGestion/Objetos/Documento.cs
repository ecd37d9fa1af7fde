/*
 * Holds one commercial document, such as an invoice, note, receipt or delivery note, with its
 * header, amounts, CAE data and child lists, and raises PropertyChanged through a lock-free event.
 * Several setters (Regimen, Tipo_docum, Letra, Punto_venta, Punto_venta_numero) call
 * DocumentoNegocio at once to refresh the document's description and AFIP voucher code, so those
 * values depend on the order in which the fields are assigned. The printed number is built from
 * the point of sale and Impreso. The CAE barcode verifier is recomputed and saved when Cae or
 * Cae_vto change, and the barcode image and the AFIP and GS1 QR images are built on demand from
 * that state. The enums and constants give the AFIP codes, document types and column names the
 * callers use, and a JSON field holds externally imputed documents rebuilt as lightweight
 * Documento objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Threading;
using DeltaGestion.Negocio;
using DeltaGestion.Misc;
using QRCoder;

namespace DeltaGestion.Objetos
{
    public partial class Documento : INotifyPropertyChanged
    {

        #region EVENTOS
        /// <summary>
        /// Backing delegate for PropertyChanged; the accessors below replace it only through
        /// Interlocked.CompareExchange.
        /// </summary>
        private PropertyChangedEventHandler _PropertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Adds a handler without a lock: it builds the combined delegate from a snapshot and
            // retries when another thread changed the field between the read and the swap, so no
            // concurrent subscription is lost.
            add
            {
                PropertyChangedEventHandler old_PropertyChanged;
                PropertyChangedEventHandler new_PropertyChanged;
                do
                {
                    old_PropertyChanged = _PropertyChanged;
                    new_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(old_PropertyChanged, value);
                } while (Interlocked.CompareExchange(ref _PropertyChanged, new_PropertyChanged, old_PropertyChanged) != old_PropertyChanged);
            }
            // Removal works like add: Delegate.Remove on a snapshot, retried until the swap still
            // sees that snapshot; removing a handler that was never added leaves the list as it
            // was.
            remove
            {
                PropertyChangedEventHandler old_PropertyChanged;
                PropertyChangedEventHandler new_PropertyChanged;
                do
                {
                    old_PropertyChanged = _PropertyChanged;
                    new_PropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(old_PropertyChanged, value);
                } while (Interlocked.CompareExchange(ref _PropertyChanged, new_PropertyChanged, old_PropertyChanged) != old_PropertyChanged);
            }
        }
        /// <summary>
        /// Raises PropertyChanged with the property name p for bound views; does nothing when no
        /// handler is subscribed.
        /// </summary>
        private void NotifyPropertyChanged(string p)
        {
            if (_PropertyChanged != null)
                _PropertyChanged(this, new PropertyChangedEventArgs(p));
        }
        #endregion
        #region PROPIEDADES

        /// <summary>
        /// Private auto-properties like this one act as backing fields, so writing them directly
        /// skips the lookups their public setters run.
        /// </summary>
        private RegimenDocumento _regimen { get; set; }
        public RegimenDocumento Regimen
        {
            get { return _regimen; }
            // After storing the regime, refreshes the description and the AFIP voucher code. The
            // Tipo_docum, Letra and Punto_venta setters run the same lookups, so both values end
            // up matching whichever of these fields was set last.
            set
            {
                _regimen = value;
                DocumentoNegocio.ObtenerDescripcionDocumento(this);
                DocumentoNegocio.ObtenerCodigoComprobanteAFIP(this);
            }
        }

        public int Id { get; set; }

        public Int32 Id_esperado { get; set; }

        private Int16 _tipo_docum { get; set; }
        public Int16 Tipo_docum
        {
            get { return _tipo_docum; }
            set
            {
                _tipo_docum = value;

                DocumentoNegocio.ObtenerDescripcionDocumento(this);

                // Goods receipts keep their current Codigo_Comprobante_AFIP; only their
                // description is refreshed.
                if (_tipo_docum != (Int16)Documento.TipoDocum.IngresoMercaderia)
                {
                    DocumentoNegocio.ObtenerCodigoComprobanteAFIP(this);
                }
            }
        }

        public string Tipo_docum_desc { get; set; }
        public string Tipo_docum_desc_corto { get; set; }
        public string Tipo_docum_desc_titulo_listados { get; set; }

        public SexoDocumento Sexo_documento { get; set; }

        private DocumentoItem.RelacionStock _relacion_stock { get; set; }
        public DocumentoItem.RelacionStock Relacion_stock
        {
            get
            {
                // SinEspecificar is treated as not yet resolved and triggers a description lookup, which
                // may update this field, before the value is returned.
                if (_relacion_stock == DocumentoItem.RelacionStock.SinEspecificar)
                {
                    DocumentoNegocio.ObtenerDescripcionDocumento(this);
                }
                return _relacion_stock;
            }
            set
            {
                _relacion_stock = value;
            }
        }

        /// <summary>
        /// Custom short description set by SetearDescripcionCortaPersonalizada; while it is null or
        /// empty, the computed one is used instead.
        /// </summary>
        private string _descripcion_completa_corta { get; set; }
        public void SetearDescripcionCortaPersonalizada(string descripcion)
        {
            _descripcion_completa_corta = descripcion;
        }
        /// <summary>
        /// Not cached: each read with no custom text asks DocumentoNegocio again, so the result
        /// follows later changes to type, letter or point of sale. Setting an empty string goes
        /// back to the computed text.
        /// </summary>
        public string Descripcion_completa_corta
        {
            get
            {
                if (String.IsNullOrEmpty(_descripcion_completa_corta)) { return DocumentoNegocio.ObtenerDescripcionCompletaCorta(this); }
                return _descripcion_completa_corta;
            }
        }

        public int Id_documento_padre { get; set; }

        /// <summary>
        /// Recomputed by DocumentoNegocio.ObtenerCodigoComprobanteAFIP whenever Regimen, Tipo_docum
        /// (except goods receipts), Letra or Punto_venta is set, and it can also be assigned
        /// directly; the CodigoAFIP enum lists its values.
        /// </summary>
        public Int16 Codigo_Comprobante_AFIP { get; set; }
        /// <summary>The AFIP voucher code, same as Codigo_Comprobante_AFIP.</summary>
        public Int16 Tipo_docum_codigo { get { return Codigo_Comprobante_AFIP; } }
        /// <summary>
        /// Lower-case read-only alias of the same code.
        /// </summary>
        public Int16 codigoAFIP { get { return Codigo_Comprobante_AFIP; } }

        //Conceptos para factura electrónica
        public Int16 Concepto_AFIP_FE { get; set; }

        private String _letra { get; set; }
        public string Letra
        {
            get { return _letra; }
            // A letter change refreshes only the AFIP code, not the description.
            set
            {
                _letra = value;
                DocumentoNegocio.ObtenerCodigoComprobanteAFIP(this);
            }
        }
        /// <summary>
        /// Defaults to Configuracion.Parametros.Cuit in the constructor; the AFIP QR payload reads
        /// the configuration CUIT, not this field.
        /// </summary>
        public Int64 Cuit_emisor { get; set; }
        private Int16 _punto_venta_numero { get; set; }
        private PuntoVenta _punto_venta { get; set; }
        /// <summary>
        /// Resolved lazily. For account adjustments no lookup is done and an empty PuntoVenta is
        /// cached. For other types, when points of sale are loaded, the stored number picks one
        /// (see below). The getter writes the field directly, so no description or code refresh
        /// happens here.
        /// </summary>
        public PuntoVenta Punto_venta
        {
            get
            {
                Boolean forzar_referencia_punto_venta = true;

                if ((Documento.TipoDocum)Tipo_docum == Documento.TipoDocum.AjusteCuentaCredito ||
                   (Documento.TipoDocum)Tipo_docum == Documento.TipoDocum.AjusteCuentaDebito)
                {
                    forzar_referencia_punto_venta = false;
                }

                if (_punto_venta == null)
                {
                    if (forzar_referencia_punto_venta)
                    {
                        // With no points of sale loaded, this falls through to an empty
                        // PuntoVenta, which is cached and returned by later reads until a real one
                        // is set.
                        if (DatosGenerales.puntos_venta.Count > 0)
                        {
                            if (Punto_venta_numero <= 0)
                            {
                                // A number of 0 or below means unassigned: the first loaded point
                                // of sale becomes the default, and its number is stored so the
                                // formatted number uses it.
                                _punto_venta = DatosGenerales.puntos_venta[0];
                                _punto_venta_numero = _punto_venta.Numero;
                                return _punto_venta;
                            }
                            else
                            {
                                // Looks up through PuntoVentaNegocio rather than the loaded list;
                                // if that returns null, this read returns null and the next read
                                // tries again.
                                var PuntoVentaLocal = PuntoVentaNegocio.ObtenerPuntoVenta(new PuntoVenta { Numero = Punto_venta_numero }, PuntoVentaNegocio.ObtenerPuntoVentaPor.Numero);
                                _punto_venta = PuntoVentaLocal;
                                return _punto_venta;
                            }
                        }
                    }
                    _punto_venta = new PuntoVenta();
                }
                return _punto_venta;
            }
            // Setting the point of sale also syncs the stored number, refreshes the description
            // and AFIP code, and reformats the printed number, which begins with the point of sale
            // number. The value must not be null, since its Numero is read.
            set
            {
                _punto_venta = value;
                _punto_venta_numero = _punto_venta.Numero;
                DocumentoNegocio.ObtenerDescripcionDocumento(this);
                DocumentoNegocio.ObtenerCodigoComprobanteAFIP(this);
                _formatearImpreso();
            }
        }

        public Int16 Punto_venta_numero
        {
            get
            {
                return _punto_venta_numero;
            }
            // Stores the number first, so adjustments keep it even though they stop there. For
            // other types, a point of sale with that number in DatosGenerales.puntos_venta is
            // assigned through Punto_venta, which runs its refreshes; with no match Punto_venta
            // keeps its earlier value. Set Tipo_docum before this, because the adjustment check
            // reads it.
            set
            {
                _punto_venta_numero = value;

                Boolean forzar_referencia_punto_venta = true;

                if ((Documento.TipoDocum)Tipo_docum == Documento.TipoDocum.AjusteCuentaCredito ||
                   (Documento.TipoDocum)Tipo_docum == Documento.TipoDocum.AjusteCuentaDebito)
                {
                    forzar_referencia_punto_venta = false;
                    return;
                }

                if (forzar_referencia_punto_venta)
                {
                    if (DatosGenerales.puntos_venta != null)
                    {
                        if (DatosGenerales.puntos_venta.Count > 0)
                        {
                            PuntoVenta pventa = DatosGenerales.puntos_venta.Where(p => p.Numero == _punto_venta_numero).FirstOrDefault();
                            if (pventa != null)
                            {
                                Punto_venta = pventa;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Changes only the stored number: no point of sale match, no refresh and no reformatting
        /// here. Impreso_formateado picks the new number up on its next read, because it reformats
        /// each time.
        /// </summary>
        public void SetPunto_venta_numero_fixed(Int16 punto_venta_numero)
        {
            _punto_venta_numero = punto_venta_numero;
        }

        private Int32 _impreso { get; set; }
        /// <summary>The document number, same as Impreso.</summary>
        public Int32 Numero { get { return Impreso; } }
        public Int32 Impreso
        {
            get
            {
                return _impreso;
            }
            // Values of 0 or below are ignored, so a number cannot be cleared through this setter;
            // ResetearImpreso and resetearImpreso do that. A positive value is stored and
            // formatted at once.
            set
            {
                if (value > 0)
                {
                    _impreso = value;
                    _formatearImpreso();
                }
            }
        }

        /// <summary>
        /// When not empty, it replaces the built text of Impreso_formateado.
        /// </summary>
        public string Impreso_manual { get; set; }

        public DateTime Servicio_desde { get; set; }
        public DateTime Servicio_hasta { get; set; }
        public DateTime Servicio_vto { get; set; }

        private Int64 _cae { get; set; }
        public Int64 Cae
        {
            get { return _cae; }
            // Each new CAE forces the barcode digits and verifier to be recomputed and saved under
            // this Id. This happens only once Cae_vto is also set, so setting Cae and then Cae_vto
            // runs it on the second assignment.
            set
            {
                _cae = value;

                _calcular_digito_verificador(true);
            }
        }

        private DateTime _cae_vto { get; set; }
        public DateTime Cae_vto
        {
            get
            {
                return _cae_vto;
            }
            // Same forced recomputation as Cae, under the same condition that both values are set.
            set
            {
                _cae_vto = value;
                _calcular_digito_verificador(true);
            }
        }
        /// <summary>
        /// Digits for the CAE barcode and their check digit, filled by
        /// DocumentoNegocio.CalcularDigitoVerificador; the barcode encodes Cae_barras followed by
        /// Cae_verificador.
        /// </summary>
        public string Cae_barras { get; set; }
        public Int16 Cae_verificador { get; set; }
        /// <summary>
        /// Rebuilt from the current fields on every read.
        /// </summary>
        private String QR_AFIP_Contenido_v1 { get { return GenerarContenidoQR_AFIP_v1(); } }

        private byte[] _cae_barras_img { get; set; }
        public byte[] Cae_barras_img
        {
            // A null image or one under 16 bytes counts as not built. If GenerarCAEBarras has
            // nothing to encode (no CAE or no barcode digits), the old value, possibly null, is
            // returned and the next read tries again.
            get
            {
                if (_cae_barras_img == null || _cae_barras_img.Count() < 16)
                {
                    GenerarCAEBarras();
                }
                return _cae_barras_img;
            }
        }

        /// <summary>
        /// Only invoices and debit or credit notes get the AFIP QR, built anew on each read. The
        /// payload from GenerarContenidoQR_AFIP_v1 is Base64-encoded into the p parameter of the
        /// AFIP verification address and passed to QRHelper.getQR with error-correction level Q.
        /// Every other type gets null.
        /// </summary>
        public Image QRCodeAFIPv1
        {
            get
            {
                switch ((Documento.TipoDocum)Tipo_docum)
                {
                    case Documento.TipoDocum.Factura:
                    case Documento.TipoDocum.NotaCredito:
                    case Documento.TipoDocum.NotaDebito:

                        var mensaje = this.QR_AFIP_Contenido_v1;

                        return QRHelper.getQR(
                                                    String.Format(
                                                        "https://{0}.{1}.{2}/{3}",
                                                        "www",
                                                        "afip",
                                                        "gob.ar",
                                                        "fe/qr/?p=" + Utils.Base64Encode(mensaje)
                                                    ),
                                               QRCodeGenerator.ECCLevel.Q,
                                               4,
                                               false,
                                               false
                        );
                }
                return null;
            }
        }

        /// <summary>
        /// GS1 QR of the items for invoices, notes, delivery notes and orders; it is null when
        /// there are no items or for any other type. It uses level M, which keeps less redundancy
        /// than the level Q of the AFIP code.
        /// </summary>
        public Image QRCodeGS1
        {
            get
            {
                if (Items == null || Items.Count() < 1) { return null; }

                switch ((Documento.TipoDocum)Tipo_docum)
                {
                    case Documento.TipoDocum.Factura:
                    case Documento.TipoDocum.NotaCredito:
                    case Documento.TipoDocum.NotaDebito:
                    case Documento.TipoDocum.Remito:
                    case Documento.TipoDocum.Pedido:

                        return QRHelper.getQR(DocumentoNegocio.SerializarItemsGS1(this),
                                               QRCodeGenerator.ECCLevel.M,
                                               3,
                                               false,
                                               false);
                    default:
                        return null;
                }
            }
        }

        public Entidad Entidad { get; set; }
        /// <summary>
        /// Counterparty snapshot kept apart from Entidad; the AFIP QR falls back to Entidad_cuit
        /// when Entidad has no CUIT.
        /// </summary>
        public Int64 Entidad_cuit { get; set; }
        public String Entidad_rsocial { get; set; }
        public String Entidad_domicilio { get; set; }
        public String Entidad_cpostal { get; set; }
        public String Entidad_iva { get; set; }

        public String Condicion_venta { get; set; }
        public DateTime Fecha { get; set; }
        public DateTime Fecha_imputacion { get; set; }

        private bool _iva_discriminado { get; set; }
        public bool Iva_discriminado
        {
            get { return _iva_discriminado; }
            set
            {
                _iva_discriminado = value;
            }
        }

        public Decimal Gravado { get; set; }
        /// <summary>
        /// Computed by DocumentoNegocio on every read; Equals and GetHashCode depend on it.
        /// </summary>
        public Decimal Gravado_con_descuento_aplicado
        {
            get
            {
                return DocumentoNegocio.ObtenerGravadoNeto(this);
            }
        }
        public Decimal No_gravado { get; set; }
        public Decimal Exento { get; set; }
        /// <summary>
        /// Also recomputed on every read and used by Equals and GetHashCode.
        /// </summary>
        public Decimal No_gravado_con_descuento_aplicado
        {
            get
            {
                return DocumentoNegocio.CalcularNoGravadoNeto(this);
            }
        }
        public Decimal Subtotal { get; set; }
        public Decimal Subtotal_neto { get; set; }
        public Decimal Descuento { get; set; }
        public Decimal Recargo { get; set; }
        public Decimal Iva { get; set; }
        public Decimal Percepciones { get; set; }
        public Decimal Retenciones { get; set; }
        public Decimal Impuestos_internos { get; set; }

        public Decimal Total { get; set; }
        public Decimal Peso { get; set; }

        public String Transporte_rsocial { get; set; }
        public Int64 Transporte_cuit { get; set; }
        public String Transporte_domicilio { get; set; }

        public Decimal Pendiente { get; set; }
        public Decimal Dolar_sistema { get; set; }
        public bool Anulado { get; set; }
        public bool Carga_manual { get; set; }
        public bool Carga_automatica { get; set; }

        private string _imputaciones_externas_json { get; set; }
        public string Imputaciones_externas_json
        {
            // A null value reads as an empty string, which is stored so later reads see the same
            // value; it is filled only through Setear_Imputaciones_externas.
            get
            {
                if (_imputaciones_externas_json == null) { _imputaciones_externas_json = String.Empty; }
                return _imputaciones_externas_json;
            }
        }
        private List<Documento> _imputaciones_externas { get; set; }
        public List<Documento> Imputaciones_externas
        {
            // Parsed form of that JSON, created empty on first read if nothing has been parsed
            // yet.
            get
            {
                if (_imputaciones_externas == null) { _imputaciones_externas = new List<Documento>(); }
                return _imputaciones_externas;
            }
        }
        public bool Es_prueba { get; set; }

        public bool Rg_5003 { get; set; }
        public bool Rg_5614 { get; set; }

        private bool _afecta_stock { get; set; }
        /// <summary>
        /// True by default from the default constructor; the typed constructors overwrite it with
        /// their argument.
        /// </summary>
        public bool Afecta_stock
        {
            get { return _afecta_stock; }
            set
            {
                _afecta_stock = value;
            }
        }

        public DateTime Vencimiento { get; set; }
        public DateTime Ultimo_reclamo { get; set; }

        public String Cbu_informado { get; set; }

        public String Observacion { get; set; }

        public String Remito { get; set; }

        public Byte[] Cdar_barras { get; set; }

        public Int16 Respaldo { get; set; }

        public DateTime Fecha_creacion { get; set; }

        public UsuarioSistema Usuario { get; set; }
        public ServicioRecurrente Servicio_recurrente { get; set; }
        public String Usuario_nombre { get; set; }

        public UsuarioSistema Supervisor { get; set; }

        public String Supervisor_nombre { get; set; }

        private String _impreso_formateado { get; set; }
        public String Impreso_formateado
        {
            // Reformats on every read, so it reflects Impreso_manual, Impreso and
            // Punto_venta_numero as they are now, including a number set through
            // SetPunto_venta_numero_fixed.
            get
            {
                _formatearImpreso();
                return this._impreso_formateado;
            }
        }

        /// <summary>Total in the system number format.</summary>
        public String Total_formateado { get { return Total.ToString(Configuracion.FormatoNumericoSistema); } }

        public String Motivo_rechazo_autorizacion { get; set; }

        #endregion

        #region ETIQUETAS DE AYUDA
        // VALORES CODIGO AFIP
        public enum CodigoAFIP
        {
            SinCodigo = 0,
            /// <summary>
            /// These values are AFIP's voucher codes as held in Codigo_Comprobante_AFIP; each
            /// letter has its own code per kind, e.g. FacturaA 1, FacturaB 6, FacturaC 11.
            /// </summary>
            FacturaA = 1,
            FacturaB = 6,
            FacturaC = 11,
            FacturaE = 19,
            FacturaM = 51,
            NotaCreditoA = 3,
            NotaCreditoB = 8,
            NotaCreditoC = 13,
            NotaCreditoM = 53,
            NotaDebitoA = 2,
            NotaDebitoB = 7,
            NotaDebitoC = 12,
            NotaDebitoM = 52,
            TiqueFacturaA = 81,
            TiqueFacturaB = 82,
            TiqueFacturaC = 111,
            TiqueFacturaM = 118,
            TiqueNotaCreditoA = 112,
            TiqueNotaCreditoB = 113,
            TiqueNotaCreditoC = 114,
            TiqueNotaCreditoM = 119,
            TiqueNotaDebitoA = 115,
            TiqueNotaDebitoB = 116,
            TiqueNotaDebitoC = 117,
            TiqueNotaDebitoM = 120,
            /// <summary>
            /// The _FCE codes are 200 above the plain ones: FacturaA 1 becomes 201, and
            /// NotaCreditoB 8 becomes 208.
            /// </summary>
            FacturaA_FCE = 201,
            FacturaB_FCE = 206,
            FacturaC_FCE = 211,
            NotaCreditoA_FCE = 203,
            NotaCreditoB_FCE = 208,
            NotaCreditoC_FCE = 213,
            NotaDebitoA_FCE = 202,
            NotaDebitoB_FCE = 207,
            NotaDebitoC_FCE = 212,
            // Vouchers of a ticket-invoice issuer: AFIP's tique codes.
            FacturaADesdeTiqueFacturaA = TiqueFacturaA,
            /// <summary>
            /// These aliases share values with the tique codes, so Enum.ToString or a switch on the
            /// value cannot tell FacturaBDesdeTiqueFacturaB from TiqueFacturaB, and two case labels
            /// for the same pair will not compile.
            /// </summary>
            FacturaBDesdeTiqueFacturaB = TiqueFacturaB,
            FacturaCDesdeTiqueFacturaC = TiqueFacturaC,
            NotaCreditoADesdeTiqueFacturaA = TiqueNotaCreditoA,
            NotaCreditoBDesdeTiqueFacturaB = TiqueNotaCreditoB,
            NotaCreditoCDesdeTiqueFacturaC = TiqueNotaCreditoC,
            NotaDebitoADesdeTiqueFacturaA = TiqueNotaDebitoA,
            NotaDebitoBDesdeTiqueFacturaB = TiqueNotaDebitoB,
            NotaDebitoCDesdeTiqueFacturaC = TiqueNotaDebitoC,
            // Letter X vouchers are not fiscal and have no AFIP code: values outside AFIP's table.
            FacturaX = -1,
            NotaCreditoX = -2,
            NotaDebitoX = -3,
        }

        /// <summary>
        /// Concepto_AFIP_FE holds one of these values as Int16.
        /// </summary>
        public enum ConceptoAFIP
        {
            Producto = 1,
            Servicio = 2,
            ProductoServicio = 3,
            // Other names the callers use for the same values.
            Productos = Producto, ProductosYServicios = ProductoServicio, Servicios = Servicio
        }

        /// <summary>
        /// AFIP VAT rate codes; PorcentajeIVA_CodigoIVA_AFIP maps a percentage to them.
        /// </summary>
        public enum CodigoTipoIVA_AFIP
        {
            Porcentaje_0 = 3,
            Porcentaje_10_5 = 4,
            Porcentaje21 = 5,
            Porcentaje27 = 6,
            Porcentaje5 = 8,
            Porcentaje_2_5 = 9,
        }

        /// <summary>
        /// Keyed by decimal percentage. For example, 21m gives Porcentaje21 (code 5), and 10.5m
        /// gives Porcentaje_10_5 (4) because 10.5m and 10.50m compare equal. A rate missing from
        /// the table makes the indexer throw KeyNotFoundException.
        /// </summary>
        public static Dictionary<decimal, Documento.CodigoTipoIVA_AFIP> PorcentajeIVA_CodigoIVA_AFIP = new Dictionary<decimal, Documento.CodigoTipoIVA_AFIP>
        {
            { 0.00m, Documento.CodigoTipoIVA_AFIP.Porcentaje_0 },
            { 10.50m, Documento.CodigoTipoIVA_AFIP.Porcentaje_10_5 },
            { 21m, Documento.CodigoTipoIVA_AFIP.Porcentaje21 },
            { 27m, Documento.CodigoTipoIVA_AFIP.Porcentaje27 },
            { 5m, Documento.CodigoTipoIVA_AFIP.Porcentaje5 },
            { 2.5m, Documento.CodigoTipoIVA_AFIP.Porcentaje_2_5 },
        };

        /// <summary>
        /// The default constructor creates Items, Ivas and Pagos empty but leaves Tributos and
        /// Documentos_imputados null. Pagos is a BindingList, so a bound grid sees additions and
        /// removals.
        /// </summary>
        public List<DocumentoItem> Items { get; set; }
        public List<IVA> Ivas { get; set; }
        public List<DocumentoTributo> Tributos { get; set; }
        public BindingList<DocumentoPago> Pagos { get; set; }
        public List<Documento> Documentos_imputados { get; set; }

        public decimal Monto_imputado_por_padre { get; set; }

        public decimal Monto_imputado_al_hijo { get; set; }

        public bool Marcado { get; set; }

        /// <summary>
        /// Stored in Tipo_docum as Int16. The document types run from 1 to 16, and the account
        /// adjustments 98 and 99 are treated apart by the point of sale logic.
        /// </summary>
        public enum TipoDocum
        {
            Factura = 1,
            NotaCredito = 2,
            NotaDebito = 3,
            Recibo = 4,
            Remito = 5,
            Presupuesto = 6,
            IngresoMercaderia = 7,
            Pedido = 8,
            RemitoInventario = 9,
            FacturaCompra = 11,
            NotaCreditoCompra = 12,
            NotaDebitoCompra = 13,
            OrdenPago = 14,
            OrdenCompra = 15,
            PresupuestoCompra = 16,
            /// <summary>
            /// The char members that follow take their character codes, 'X' = 88 and 'Z' = 90,
            /// values no other member uses.
            /// </summary>
            AjusteCuentaCredito = 98,
            AjusteCuentaDebito = 99,
            // Fiscal printer closings, shown to the user as their letter.
            CierreX = 'X', CierreZ = 'Z',
            // Kinds of document the callers name that no type above means, so no stored document
            // has them; TODOS and SELECCIONAR are the "every type" and "none chosen" list entries.
            // Numbered apart from the types above.
            ANULACION = 18, COBRO_ACC = 20, COMPROBANTE_X = 23, CPG = 24, Caja = 25, Consignacion = 26,
            CuentaCorriente = 28, D065_Cuenta = 33, D067_Comprobante_a_Proveedor = 34, D168_Comprobante_de_Caja_Recibido = 35, DEVOL_ACC = 36, DevolucionMercaderia = 37,
            Distribucion_gasto = 39, DocumentoNoFiscal = 40, FacturaExterna = 59, INT = 66, Kardex_regularizacion_Existencias = 67, ListaPrecio = 68,
            Nodefinido = 79, NotaPedidoACliente = 89, Nota_de_Credito_N = 91, Orden = 92, Orden_produccion = 93, Ordendetrabajo = 94,
            Otro = 95, Pagares = 96, Pago_Parcial = 97, Produccion = 100, RNC = 112, RNCCRED = 113,
            RNCSINF = 114, RNCSINFCRED = 115, RecepcionFacturaElectronica = 116, RemitoInterno = 123, ResumenCuenta = 126, Revaluo = 127,
            SELECCIONAR = 128, Saldo = 129, SolicitudDevolución = 130, TODOS = 137, Tarjeta = 138, Ticket = 139,
            TransferenciaInterna = 143, UsoInterno = 144, td_FACTURA_ND = 145, td_RECIBO_CREDITO = 146, td_RECIBO_DEBITO = 147
        }

        /// <summary>
        /// Delivery-note document types.
        /// </summary>
        public static List<TipoDocum> TiposRemitos = new List<TipoDocum> { TipoDocum.Remito, TipoDocum.RemitoInventario };

        /// <summary>Document types read by the callers under these names (values of TipoDocum).</summary>
        public static class TiposDeDocumentos
        {
            public const TipoDocum Presupuesto = TipoDocum.Presupuesto;
            /// <summary>
            /// Consulta below works out to 147 + 23 = 170.
            /// </summary>
            public const TipoDocum ND = TipoDocum.NotaDebito;
            // No TipoDocum value means it; numbered after the last one.
            public const TipoDocum Consulta = (TipoDocum)((short)TipoDocum.td_RECIBO_DEBITO + 23);
        }

        /// <summary>Document types compared with Tipo_docum in the e-mail template choice.</summary>
        public static class TipoDocumento
        {
            /// <summary>
            /// These equal the plain Factura and NotaCredito types, so a ticket cannot be told
            /// apart from a normal invoice by Tipo_docum alone.
            /// </summary>
            public const short TicketFactura = (short)TipoDocum.Factura;
            public const short TicketNotaCredito = (short)TipoDocum.NotaCredito;
            public const short Recibo = (short)TipoDocum.Recibo;
        }

        /// <summary>
        /// Printed numbers: a document gets its number once it is printed or authorized (CAE), so
        /// one below the first number has not been yet.
        /// </summary>
        public static class TipoImpresion
        {
            public const int IMPRIMIO_CAE = PuntoVenta.MinImpreso;
        }

        /// <summary>Printed presentation of a document and its adjustment: none (0) is the plain one.</summary>
        public enum _presentacion_impresa { SIN_TIPO_AJUSTE = 0 }
        public enum _tipo_ajuste_presentacion_impresa { SIN_AJUSTE = 0 }

        /// <summary>Marks a document to be left out of the numbering checks; no load sets it.</summary>
        public bool Omitir { get; set; }

        // Column names of document lists built as tables; the grid shows them as headers.
        /// <summary>Document type or point of sale number that loads every one (no filter).</summary>
        public const short Todos = 0;

        /// <summary>
        /// Each value is the column name of the matching field, e.g. NRODOCUM names the "Id" column
        /// and IMPRESO_FORMATEADO the "Impreso" one.
        /// </summary>
        public const string NRODOCUM = "Id";
        public const string FECHA = "Fecha";
        public const string TIPO_DOCUM_DESC = "Documento";
        public const string LETRA = "Letra";
        public const string IMPRESO_FORMATEADO = "Impreso";
        public const string TOTAL = "Total";
        public const string PENDIENTE = "Pendiente";

        // Document types read as Tipo_docum values by the deletion switch. Every receipt is a
        // Recibo and the budget invoice a Factura; stored credit/debit notes carry the type and
        // the letter apart, so one name per type covers every letter.
        public const short Recibo = (short)TipoDocum.Recibo;
        /// <summary>
        /// The six values here differ from one another, so the deletion switch can use each one as
        /// its own case.
        /// </summary>
        public const short Factura_Presupuesto = (short)TipoDocum.Factura;
        public const short Cta_cte_debit = (short)TipoDocum.AjusteCuentaDebito;
        public const short Cta_cte_credit = (short)TipoDocum.AjusteCuentaCredito;
        public const short NCA = (short)TipoDocum.NotaCredito;
        public const short NDA = (short)TipoDocum.NotaDebito;

        /// <summary>Emission types of the point of sale a purchase is loaded under (PuntoVenta.Tipo_emision values).</summary>
        public static class TipoEmision
        {
            // Preimpresa is the one shown as "Manual".
            public const short Manual = (short)PuntoVenta.TipoEmision.Preimpresa;
            // No PuntoVenta.TipoEmision value means it; numbered after the last one.
            public const short Referencia = (short)PuntoVenta.TipoEmision.ProveedorElectronico + 1;
        }

        /// <summary>Codes of the id_estado column of documents.</summary>
        public enum Estados : short { Anulado = 1 }

        /// <summary>Form a document list applies to; Factura (0) filters nothing.</summary>
        public enum TipoAplicFormulario : short { Factura = 0 }

        /// <summary>Number of the regulation (RG) a document list is selected for.</summary>
        public enum NroRGDocumento : short { RG5067_2021 = 5067 }

        /// <summary>Approval states of supplier delivery notes.</summary>
        public const string PR_ESTADO_APROBADO_COMPLETO = "Aprobado completo";
        public const string PR_ESTADO_APROBADO_PARCIALMENTE = "Aprobado parcialmente";

        /// <summary>
        /// Femenino is 0, the value a new document's Sexo_documento starts with.
        /// </summary>
        public enum SexoDocumento
        {
            Femenino = 0,
            Masculino = 1
        }

        /// <summary>
        /// Códigos de tributos que defina AFIP.
        /// </summary>
        public enum CodigoTipoTributo_AFIP
        {
            /// <summary>
            /// The four levels are numbered 1 to 4; Otro stands apart at 99.
            /// </summary>
            Impuestos_Nacionales = 1,
            Impuestos_Provinciales = 2,
            Impuestos_Municipales = 3,
            Impuestos_Internos = 4,
            Otro = 99
        }

        /// <summary>
        /// Normal (0) is the regime of a new document, since no constructor sets Regimen.
        /// </summary>
        public enum RegimenDocumento
        {
            Normal = 0,
            MiPyME_FCE = 1,
            /// <summary>
            /// Filter value for loaders and reports: any regime.
            /// </summary>
            Todos = -1,
            // Values the callers name that neither regime above means; no stored document has them.
            // RI and CF are read as the customer's VAT condition by the ARBA export.
            CF = 2, Factura_AC = 7, Forma_libre = 8, Hibrido = 9, RI = 12, ReciboElectronico = 13,
            reacajfa = 15, rg_5321_2023 = 16
        }

        public enum EstadoRespaldo
        {
            SinAccion = 0,
            A_Respaldar = 1,
            Respaldando = 2,
            Respaldado_OK = 3,
            // A failed upload (PDF not found); no state above means it, and a later pass moves it back to A_Respaldar.
            error = 10
        }

        #endregion

        #region CONSTRUCTORES

        /// <summary>
        /// On a new object every check here is true. So a document always starts with the
        /// configured issuer CUIT, an empty Entidad, Configuracion.FechaActual as date, empty
        /// Items, Ivas and Pagos, and Afecta_stock on.
        /// </summary>
        public Documento()
        {
            if (this.Cuit_emisor == 0)
            {
                this.Cuit_emisor = Configuracion.Parametros.Cuit;
            }

            if (this.Entidad == null) { this.Entidad = new Entidad(); }
            if (this.Fecha == DateTime.MinValue) { this.Fecha = Configuracion.FechaActual; }

            if (this.Items == null) { this.Items = new List<DocumentoItem>(); }
            if (this.Ivas == null) { this.Ivas = new List<IVA>(); }
            if (this.Pagos == null) { this.Pagos = new BindingList<DocumentoPago>(); }

            this.Afecta_stock = true;
        }

        /// <summary>
        /// Loads only when id_documento &gt; 0; otherwise it stays a blank document from the
        /// default constructor. Each flag asks DocumentoNegocio.CargarDocumento to also load that
        /// part: point of sale, entity, VAT lines, items or receipt payments.
        /// </summary>
        public Documento(Int32 id_documento, Boolean CargarPuntoVenta = false, Boolean CargarEntidad = false, Boolean CargarIvas = false, Boolean CargarItems = false, Boolean CargarPagosRecibo = false)
            : this()
        {
            if (id_documento > 0)
            {
                this.Id = id_documento;
                DocumentoNegocio.CargarDocumento(this, DocumentoNegocio.Cargar.SoloIdDocum, 0, 0, null, CargarPuntoVenta, CargarEntidad, CargarIvas, CargarItems, null, CargarPagosRecibo, true);
            }
        }

        /// <summary>
        /// Sets the type first so its description and AFIP code are looked up, then replaces the
        /// default stock flag.
        /// </summary>
        public Documento(TipoDocum tipodocum, Boolean afecta_stock)
            : this()
        {
            this.Tipo_docum = (Int16)tipodocum;
            this.Afecta_stock = afecta_stock;
        }

        /// <summary>
        /// The type is set before the point of sale so the Punto_venta setter refreshes the
        /// description and code with the type already known; pventa must not be null.
        /// </summary>
        public Documento(TipoDocum tipodocum, PuntoVenta pventa, Boolean afecta_stock)
            : this()
        {
            this.Tipo_docum = (Int16)tipodocum;
            this.Punto_venta = pventa;
            this.Afecta_stock = afecta_stock;
        }

        #endregion

        #region METODOS

        /// <summary>
        /// Equal means exactly the same runtime type, the same Id and the same net taxed and
        /// untaxed amounts, both recomputed through DocumentoNegocio on each call. Two unsaved
        /// documents (Id 0) with equal amounts compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            Documento objAux = (Documento)obj;

            if (this.Id == objAux.Id)
            {
                if (this.Gravado_con_descuento_aplicado == objAux.Gravado_con_descuento_aplicado)
                {
                    if (this.No_gravado_con_descuento_aplicado == objAux.No_gravado_con_descuento_aplicado)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Combines the same three values as Equals as ((17·23 + Id hash)·23 + taxed hash)·23 +
        /// untaxed hash, so equal documents hash alike. Changing the Id or what the net amounts
        /// come from changes the hash of a document already stored as a key.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash * 23 + this.Id.GetHashCode();
            hash = hash * 23 + this.Gravado_con_descuento_aplicado.GetHashCode();
            hash = hash * 23 + this.No_gravado_con_descuento_aplicado.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Clears the number and reformats; ShallowClone needs this because the Impreso setter
        /// ignores 0.
        /// </summary>
        private void ResetearImpreso()
        {
            this._impreso = 0;
            _formatearImpreso();
        }

        /// <summary>
        /// MemberwiseClone copies every field, then identity, number and CAE data are cleared so
        /// the copy can be saved as a new document. Entidad, Punto_venta, Usuario,
        /// Documentos_imputados, the external imputations list and the PropertyChanged subscribers
        /// stay shared with the original.
        /// </summary>
        public Documento ShallowClone()
        {
            var doc = (Documento)this.MemberwiseClone();

            doc.Id = 0;
            doc.Id_documento_padre = 0;
            doc.Id_esperado = 0;

            doc.ResetearImpreso();
            // Cae is cleared before Cae_vto, so neither setter finds a positive CAE and no
            // verifier is computed or saved for the copy.
            doc.Cae = 0;
            doc.Cae_barras = null;
            doc.Cae_verificador = 0;
            // Cleared directly, so the copy's next Cae_barras_img read rebuilds the image, or
            // keeps null while there is no CAE.
            doc._cae_barras_img = null;
            doc.Cae_vto = DateTime.MinValue;

            //Items, Ivas, Percepciones
            doc.Items = new List<DocumentoItem>();
            doc.Ivas = new List<IVA>();
            doc.Tributos = new List<DocumentoTributo>();
            doc.Pagos = new BindingList<DocumentoPago>();

            // Each child line gets its own ShallowClone, so editing the copy's lines leaves the
            // original's untouched; null or empty source lists give empty lists.
            if (this.Items != null)
            {
                if (this.Items.Count > 0)
                {
                    foreach (DocumentoItem item in this.Items)
                    {
                        doc.Items.Add(item.ShallowClone());
                    }
                }
            }
            if (this.Ivas != null)
            {
                if (this.Ivas.Count > 0)
                {
                    foreach (IVA iva in this.Ivas)
                    {
                        doc.Ivas.Add(iva.ShallowClone());
                    }
                }
            }
            if (this.Tributos != null)
            {
                if (this.Tributos.Count > 0)
                {
                    foreach (DocumentoTributo dtri in this.Tributos)
                    {
                        doc.Tributos.Add(dtri.ShallowClone());
                    }
                }
            }
            if (this.Pagos != null)
            {
                if (this.Pagos.Count > 0)
                {
                    foreach (DocumentoPago dp in this.Pagos)
                    {
                        doc.Pagos.Add(dp.ShallowClone());
                    }
                }
            }

            return doc;
        }

        /// <summary>
        /// Public counterpart of ResetearImpreso with the same effect.
        /// </summary>
        public void resetearImpreso()
        {
            _impreso = 0;
            _formatearImpreso();
        }

        /// <summary>
        /// A manual number wins. Otherwise a positive Impreso gives the point of sale number and
        /// Impreso passed through Utils.agregarCerosRestantes with widths 4 and 8, joined by " - ".
        /// With no number the text is a single space, not an empty string.
        /// </summary>
        private void _formatearImpreso()
        {
            if (!String.IsNullOrEmpty(Impreso_manual))
            {
                this._impreso_formateado = Impreso_manual;
                return;
            }
            if (this.Impreso > 0)
            {
                this._impreso_formateado = Utils.agregarCerosRestantes(Punto_venta_numero.ToString(), 4) + " - "
                                            + Utils.agregarCerosRestantes(Impreso.ToString(), 8);
            }
            else
            {
                this._impreso_formateado = " ";
            }
        }

        /// <summary>
        /// Runs only with a positive CAE and a set expiry; without force, it skips when the barcode
        /// digits and verifier are already present. Each run also saves both under this.Id through
        /// DocumentoNegocio.GuardarCAEBarrasVerificador.
        /// </summary>
        private void _calcular_digito_verificador(Boolean fuerzaRecalculo = false)
        {
            if ((fuerzaRecalculo || String.IsNullOrEmpty(this.Cae_barras) || this.Cae_verificador == 0)
                && this.Cae > 0 && this.Cae_vto != DateTime.MinValue)
            {
                DocumentoNegocio.CalcularDigitoVerificador(this);
                DocumentoNegocio.GuardarCAEBarrasVerificador(this.Id, this.Cae_barras, this.Cae_verificador);
            }
        }

        /// <summary>
        /// Genera la representación del CAE para impresión en comprobantes.
        /// </summary>
        private void GenerarCAEBarras()
        {
            // Without a CAE or barcode digits it does nothing, and _cae_barras_img keeps its old
            // value.
            if (this.Cae > 0)
            {
                if (!String.IsNullOrEmpty(this.Cae_barras))
                {
                    using (BarcodeLib.Barcode BarcodeCodigoBarrasCAE = new BarcodeLib.Barcode())
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            BarcodeCodigoBarrasCAE.ImageHeight = 16;
                            bool auto_recalcular = true;
                            // Encode is tried on Cae_barras followed by the verifier, and the
                            // image it returns only serves as a check. The "(only 101 encoded)"
                            // length error triggers one forced recomputation of the verifier and a
                            // retry; any other error, or that error a second time, is rethrown.
                            do
                            {
                                try
                                {
                                    Image prueba = BarcodeCodigoBarrasCAE.Encode(
                                                    BarcodeLib.TYPE.Interleaved2of5,
                                                    this.Cae_barras + this.Cae_verificador.ToString()
                                                );
                                    break;
                                }
                                catch (Exception eba)
                                {
                                    if (auto_recalcular)
                                    {
                                        if (eba.Message.Contains("Invalid Interleaved2of5 String Length"))
                                        {
                                            if (eba.Message.Contains("(only 101 encoded)"))
                                            {
                                                auto_recalcular = false;
                                                this._calcular_digito_verificador(true);
                                                continue;
                                            }
                                        }
                                    }

                                    throw eba;
                                }
                            }
                            while (true);

                            // PNG is the default; only A4 output gets a BMP.
                            BarcodeLib.SaveTypes imgTyp = BarcodeLib.SaveTypes.PNG;
                            // Reading Punto_venta here can itself resolve a point of sale, as its
                            // getter does.
                            if (this.Punto_venta != null)
                            {
                                switch (this.Punto_venta.TamanoImpresion)
                                {
                                    case PuntoVenta.TamanosImpresionElectronica.A4:
                                        imgTyp = BarcodeLib.SaveTypes.BMP;
                                        break;
                                }
                            }

                            // Saves the barcode from the successful Encode into the stream, and
                            // those bytes become the cached image.
                            BarcodeCodigoBarrasCAE.SaveImage(ms, imgTyp);

                            this._cae_barras_img = ms.ToArray();

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the key/value payload for the AFIP QR from the configuration CUIT, point of sale,
        /// voucher code, number and total. It adds the fixed currency PES at rate 1, the receiver
        /// type and number, and the CAE as authorization of type E. The receiver CUIT is
        /// Entidad.Cuit, else Entidad_cuit, else 0.
        /// </summary>
        private String GenerarContenidoQR_AFIP_v1()
        {
            Int64 cuit_receptor = 0;
            if (this.Entidad != null)
            {
                if(this.Entidad.Cuit > 0) { cuit_receptor = this.Entidad.Cuit;  }
            }
            if (cuit_receptor == 0)
            {
                if(this.Entidad_cuit > 0) { cuit_receptor = this.Entidad_cuit; }
            }

            // 99 is the code used when there is no receiver CUIT; 80 is used only for RI or RNI
            // receivers that do have one.
            Int16 tipo_cod_receptor = 99;
            if (this.Entidad.Tipo_inscripcion == (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_Inscripto || this.Entidad.Tipo_inscripcion == (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_No_Inscripto)
            {
                if (cuit_receptor > 0)
                {
                    tipo_cod_receptor = 80;
                }
                else
                {
                    tipo_cod_receptor = 99;
                }
            }

            String carga = "\"ver\":\"1.0\"," + "\"fecha\":\"" + this.Fecha.ToString(Constantes.FechaFormatoConsulta);
            carga = carga + "\",\"cuit\":" + Configuracion.Parametros.Cuit.ToString();
            carga = carga + ",\"ptoVta\":" + Punto_venta_numero.ToString();
            carga = carga + ",\"tipoCmp\":" + Codigo_Comprobante_AFIP.ToString();
            carga = carga + ",\"nroCmp\":" + Impreso.ToString();
            // Invariant culture keeps '.' as the decimal separator whatever the system culture,
            // e.g. 1234.5 rather than 1234,5.
            carga = carga + ",\"importe\":" + Total.ToString(CultureInfo.InvariantCulture);
            carga = carga + ",\"moneda\":\"" + "PES";
            carga = carga + "\",\"ctz\":" + "1";
            carga = carga + ",\"tipoDocRec\":" + tipo_cod_receptor.ToString();
            carga = carga + ",\"nroDocRec\":" + cuit_receptor.ToString();
            carga = carga + ",\"tipoCodAut\":\"" + "E";
            carga = carga + "\",\"codAut\":" + Cae.ToString();

            return carga;
        }

        #region compatibilizadores con DBDelta v3.8.6
        /// <summary>
        /// Stores the JSON as given and parses it at once into Imputaciones_externas.
        /// </summary>
        public void Setear_Imputaciones_externas(string documentos_externos_json)
        {
            _imputaciones_externas_json = documentos_externos_json;
            LeerImputacionesExternas();
        }
        /// <summary>
        /// Wraps the list under the key "Imputaciones_externas", the shape LeerImputacionesExternas
        /// reads back; if serialization throws, the previous JSON is kept and parsed again.
        /// </summary>
        public void Setear_Imputaciones_externas(List<DocumentoExterno> documentos_externos)
        {
            var dicc_documentos_externos = new Dictionary<String, DocumentoExterno[]>();
            dicc_documentos_externos.Add("Imputaciones_externas", documentos_externos.ToArray());
            try
            {
                _imputaciones_externas_json = Newtonsoft.Json.JsonConvert.SerializeObject(dicc_documentos_externos);
            }
            catch { }
            LeerImputacionesExternas();
        }

        /// <summary>
        /// Expects an object whose Imputaciones_externas array holds Tipo_docum, Letra,
        /// Codigo_Comprobante_AFIP, Punto_venta_numero and Impreso. Each value goes through the
        /// public setters, so their lookups run as in any assignment, and an Impreso of 0 or below
        /// is ignored. Null or empty JSON gives an empty list.
        /// </summary>
        private void LeerImputacionesExternas()
        {
            var lista_documentos_externos = new List<Documento>();
            if (!String.IsNullOrEmpty(_imputaciones_externas_json))
            {
                try
                {
                    dynamic dict_imputaciones_externas = Newtonsoft.Json.JsonConvert.DeserializeObject(_imputaciones_externas_json);
                    foreach (dynamic doc_ext in dict_imputaciones_externas.Imputaciones_externas)
                    {
                        var doc = new Documento();
                        doc.Tipo_docum = doc_ext.Tipo_docum;
                        doc.Letra = doc_ext.Letra;
                        doc.Codigo_Comprobante_AFIP = doc_ext.Codigo_Comprobante_AFIP;
                        doc.Punto_venta_numero = doc_ext.Punto_venta_numero;
                        doc.Impreso = doc_ext.Impreso;
                        lista_documentos_externos.Add(doc);
                    }
                }
                catch { }
            }
            this._imputaciones_externas = lista_documentos_externos;
        }

        #endregion compatibilizadores con DBDelta v3.8.6
        #endregion METODOS
    }
}
