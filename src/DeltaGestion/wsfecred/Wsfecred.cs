using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace DeltaGestion.wsfecred {
        [GeneratedCode("System.Xml", "4.8.4084.0")]
        [Serializable]
        [DebuggerStepThrough]
        [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
        [DesignerCategory("code")]
        public class ComprobanteType {
        private long cuitEmisorField;

        private string razonSocialEmiField;

        private short codTipoCmpField;

        private int ptovtaField;

        private long nroCmpField;

        private long cuitReceptorField;

        private string razonSocialRecepField;

        private TipoCodAutorizacionType tipoCodAutoField;

        private long codAutorizacionField;

        private System.DateTime fechaEmisionField;

        private System.DateTime fechaPuestaDispoField;

        private bool fechaPuestaDispoFieldSpecified;

        private System.DateTime fechaVenPagoField;

        private bool fechaVenPagoFieldSpecified;

        private System.DateTime fechaVenAcepField;

        private bool fechaVenAcepFieldSpecified;

        private decimal importeTotalField;

        private string codMonedaField;

        private decimal cotizacionMonedaField;
        
        private string cBUEmisorField;
        
        private string aliasEmisorField;

        private SiNoSimpleType esAnulacionField;

        private bool esAnulacionFieldSpecified;

        private SiNoSimpleType esPostAceptacionField;

        private bool esPostAceptacionFieldSpecified;

        private IdComprobanteType idComprobanteAsociadoField;

        private string[] referenciasComercialesField;

        private SubtotalIVAType[] arraySubtotalesIVAField;

        private OtroTributoType[] arrayOtrosTributosField;

        private ItemType[] arrayItemsField;

        private string datosGeneralesField;

        private string datosComercialesField;

        private string leyendaComercialField;

        private long codCtaCteField;

        private EstadoCmpType estadoField;

        private TipoAceptacionSimpleType tipoAcepField;

        private bool tipoAcepFieldSpecified;

        private System.DateTime fechaHoraAcepField;

        private bool fechaHoraAcepFieldSpecified;

        private MotivoRechazoType[] arrayMotivosRechazoField;

        private OpcionTransferenciaSimpleType opcionTransferenciaField;

        private bool opcionTransferenciaFieldSpecified;

        private InfoTransferenciaType infoTransferenciaField;

        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long cuitEmisor {
            get {
                return this.cuitEmisorField;
            }
            set {
                this.cuitEmisorField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string razonSocialEmi {
            get {
                return this.razonSocialEmiField;
            }
            set {
                this.razonSocialEmiField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short codTipoCmp {
            get {
                return this.codTipoCmpField;
            }
            set {
                this.codTipoCmpField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ptovta {
            get {
                return this.ptovtaField;
            }
            set {
                this.ptovtaField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long nroCmp {
            get {
                return this.nroCmpField;
            }
            set {
                this.nroCmpField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long cuitReceptor {
            get {
                return this.cuitReceptorField;
            }
            set {
                this.cuitReceptorField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string razonSocialRecep {
            get {
                return this.razonSocialRecepField;
            }
            set {
                this.razonSocialRecepField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TipoCodAutorizacionType tipoCodAuto {
            get {
                return this.tipoCodAutoField;
            }
            set {
                this.tipoCodAutoField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long codAutorizacion {
            get {
                return this.codAutorizacionField;
            }
            set {
                this.codAutorizacionField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")]
        public System.DateTime fechaEmision {
            get {
                return this.fechaEmisionField;
            }
            set {
                this.fechaEmisionField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")]
        public System.DateTime fechaPuestaDispo {
            get {
                return this.fechaPuestaDispoField;
            }
            set {
                this.fechaPuestaDispoField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool fechaPuestaDispoSpecified {
            get {
                return this.fechaPuestaDispoFieldSpecified;
            }
            set {
                this.fechaPuestaDispoFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")]
        public System.DateTime fechaVenPago {
            get {
                return this.fechaVenPagoField;
            }
            set {
                this.fechaVenPagoField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool fechaVenPagoSpecified {
            get {
                return this.fechaVenPagoFieldSpecified;
            }
            set {
                this.fechaVenPagoFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")]
        public System.DateTime fechaVenAcep {
            get {
                return this.fechaVenAcepField;
            }
            set {
                this.fechaVenAcepField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool fechaVenAcepSpecified {
            get {
                return this.fechaVenAcepFieldSpecified;
            }
            set {
                this.fechaVenAcepFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal importeTotal {
            get {
                return this.importeTotalField;
            }
            set {
                this.importeTotalField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string codMoneda {
            get {
                return this.codMonedaField;
            }
            set {
                this.codMonedaField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal cotizacionMoneda {
            get {
                return this.cotizacionMonedaField;
            }
            set {
                this.cotizacionMonedaField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CBUEmisor {
            get {
                return this.cBUEmisorField;
            }
            set {
                this.cBUEmisorField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AliasEmisor {
            get {
                return this.aliasEmisorField;
            }
            set {
                this.aliasEmisorField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiNoSimpleType esAnulacion {
            get {
                return this.esAnulacionField;
            }
            set {
                this.esAnulacionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool esAnulacionSpecified {
            get {
                return this.esAnulacionFieldSpecified;
            }
            set {
                this.esAnulacionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiNoSimpleType esPostAceptacion {
            get {
                return this.esPostAceptacionField;
            }
            set {
                this.esPostAceptacionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool esPostAceptacionSpecified {
            get {
                return this.esPostAceptacionFieldSpecified;
            }
            set {
                this.esPostAceptacionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IdComprobanteType idComprobanteAsociado {
            get {
                return this.idComprobanteAsociadoField;
            }
            set {
                this.idComprobanteAsociadoField = value;
            }
        }
        
        [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("texto", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] referenciasComerciales {
            get {
                return this.referenciasComercialesField;
            }
            set {
                this.referenciasComercialesField = value;
            }
        }
        
        [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("subtotalIVA", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public SubtotalIVAType[] arraySubtotalesIVA {
            get {
                return this.arraySubtotalesIVAField;
            }
            set {
                this.arraySubtotalesIVAField = value;
            }
        }
        
        [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("otroTributo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public OtroTributoType[] arrayOtrosTributos {
            get {
                return this.arrayOtrosTributosField;
            }
            set {
                this.arrayOtrosTributosField = value;
            }
        }
        
        [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public ItemType[] arrayItems {
            get {
                return this.arrayItemsField;
            }
            set {
                this.arrayItemsField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string datosGenerales {
            get {
                return this.datosGeneralesField;
            }
            set {
                this.datosGeneralesField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string datosComerciales {
            get {
                return this.datosComercialesField;
            }
            set {
                this.datosComercialesField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string leyendaComercial {
            get {
                return this.leyendaComercialField;
            }
            set {
                this.leyendaComercialField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long codCtaCte {
            get {
                return this.codCtaCteField;
            }
            set {
                this.codCtaCteField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public EstadoCmpType estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TipoAceptacionSimpleType tipoAcep {
            get {
                return this.tipoAcepField;
            }
            set {
                this.tipoAcepField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool tipoAcepSpecified {
            get {
                return this.tipoAcepFieldSpecified;
            }
            set {
                this.tipoAcepFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime fechaHoraAcep {
            get {
                return this.fechaHoraAcepField;
            }
            set {
                this.fechaHoraAcepField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool fechaHoraAcepSpecified {
            get {
                return this.fechaHoraAcepFieldSpecified;
            }
            set {
                this.fechaHoraAcepFieldSpecified = value;
            }
        }
        
        [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("motivoRechazo", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public MotivoRechazoType[] arrayMotivosRechazo {
            get {
                return this.arrayMotivosRechazoField;
            }
            set {
                this.arrayMotivosRechazoField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OpcionTransferenciaSimpleType opcionTransferencia {
            get {
                return this.opcionTransferenciaField;
            }
            set {
                this.opcionTransferenciaField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool opcionTransferenciaSpecified {
            get {
                return this.opcionTransferenciaFieldSpecified;
            }
            set {
                this.opcionTransferenciaFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public InfoTransferenciaType infoTransferencia {
            get {
                return this.infoTransferenciaField;
            }
            set {
                this.infoTransferenciaField = value;
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public class SubtotalIVAType {
        
        private short codigoField;
        
        private decimal baseImponibleField;
        
        private decimal importeField;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal baseImponible {
            get {
                return this.baseImponibleField;
            }
            set {
                this.baseImponibleField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal importe {
            get {
                return this.importeField;
            }
            set {
                this.importeField = value;
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public class OtroTributoType {
        
        private short codigoField;
        
        private string detalleField;
        
        private decimal baseImponibleField;
        
        private decimal importeField;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string detalle {
            get {
                return this.detalleField;
            }
            set {
                this.detalleField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal baseImponible {
            get {
                return this.baseImponibleField;
            }
            set {
                this.baseImponibleField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal importe {
            get {
                return this.importeField;
            }
            set {
                this.importeField = value;
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public class ItemType {
        
        private int ordenField;
        
        private int unidadesMtxField;
        
        private bool unidadesMtxFieldSpecified;
        
        private string codigoMtxField;

        private string codigoField;
        
        private string descripcionField;
        
        private string codNomMercosurField;
        
        private decimal cantidadField;
        
        private bool cantidadFieldSpecified;
        
        private short codigoUnidadMedidaField;
        
        private bool codigoUnidadMedidaFieldSpecified;
        
        private decimal precioUnitarioField;
        
        private bool precioUnitarioFieldSpecified;
        
        private decimal importeBonificacionField;
        
        private bool importeBonificacionFieldSpecified;
        
        private short codigoCondicionIVAField;
        
        private decimal importeIVAField;
        
        private bool importeIVAFieldSpecified;
        
        private decimal importeItemField;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int orden {
            get {
                return this.ordenField;
            }
            set {
                this.ordenField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int unidadesMtx {
            get {
                return this.unidadesMtxField;
            }
            set {
                this.unidadesMtxField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool unidadesMtxSpecified {
            get {
                return this.unidadesMtxFieldSpecified;
            }
            set {
                this.unidadesMtxFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string codigoMtx {
            get {
                return this.codigoMtxField;
            }
            set {
                this.codigoMtxField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string codNomMercosur {
            get {
                return this.codNomMercosurField;
            }
            set {
                this.codNomMercosurField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal cantidad {
            get {
                return this.cantidadField;
            }
            set {
                this.cantidadField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool cantidadSpecified {
            get {
                return this.cantidadFieldSpecified;
            }
            set {
                this.cantidadFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short codigoUnidadMedida {
            get {
                return this.codigoUnidadMedidaField;
            }
            set {
                this.codigoUnidadMedidaField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool codigoUnidadMedidaSpecified {
            get {
                return this.codigoUnidadMedidaFieldSpecified;
            }
            set {
                this.codigoUnidadMedidaFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal precioUnitario {
            get {
                return this.precioUnitarioField;
            }
            set {
                this.precioUnitarioField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool precioUnitarioSpecified {
            get {
                return this.precioUnitarioFieldSpecified;
            }
            set {
                this.precioUnitarioFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal importeBonificacion {
            get {
                return this.importeBonificacionField;
            }
            set {
                this.importeBonificacionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool importeBonificacionSpecified {
            get {
                return this.importeBonificacionFieldSpecified;
            }
            set {
                this.importeBonificacionFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short codigoCondicionIVA {
            get {
                return this.codigoCondicionIVAField;
            }
            set {
                this.codigoCondicionIVAField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal importeIVA {
            get {
                return this.importeIVAField;
            }
            set {
                this.importeIVAField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool importeIVASpecified {
            get {
                return this.importeIVAFieldSpecified;
            }
            set {
                this.importeIVAFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal importeItem {
            get {
                return this.importeItemField;
            }
            set {
                this.importeItemField = value;
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public class MotivoRechazoType {
        
        private short codMotivoField;
        
        private string descMotivoField;
        
        private string justificacionField;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short codMotivo {
            get {
                return this.codMotivoField;
            }
            set {
                this.codMotivoField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string descMotivo {
            get {
                return this.descMotivoField;
            }
            set {
                this.descMotivoField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string justificacion {
            get {
                return this.justificacionField;
            }
            set {
                this.justificacionField = value;
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public class InfoTransferenciaType {
        private object itemField;

        [XmlElementAttribute("infoAgtDptoCltv", typeof(InfoAgtDptoCltvType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElementAttribute("infoSCA", typeof(InfoSCAType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public class InfoSCAType {
        private System.DateTime fechaAceptacionFacturaField;
        
        private SiNoSimpleType informaCBUReceptorField;
        
        private string cBUReceptorField;
        
        private SiNoSimpleType cBUValidadaField;
        
        private bool cBUValidadaFieldSpecified;
        
        private System.DateTime fechaLecturaSCAField;
        
        private bool fechaLecturaSCAFieldSpecified;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")]
        public System.DateTime fechaAceptacionFactura {
            get {
                return this.fechaAceptacionFacturaField;
            }
            set {
                this.fechaAceptacionFacturaField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiNoSimpleType informaCBUReceptor {
            get {
                return this.informaCBUReceptorField;
            }
            set {
                this.informaCBUReceptorField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CBUReceptor {
            get {
                return this.cBUReceptorField;
            }
            set {
                this.cBUReceptorField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiNoSimpleType CBUValidada {
            get {
                return this.cBUValidadaField;
            }
            set {
                this.cBUValidadaField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool CBUValidadaSpecified {
            get {
                return this.cBUValidadaFieldSpecified;
            }
            set {
                this.cBUValidadaFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime fechaLecturaSCA {
            get {
                return this.fechaLecturaSCAField;
            }
            set {
                this.fechaLecturaSCAField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool fechaLecturaSCASpecified {
            get {
                return this.fechaLecturaSCAFieldSpecified;
            }
            set {
                this.fechaLecturaSCAFieldSpecified = value;
            }
        }
    }
    
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public class ConsultarCtaCteReturnType {
        private CuentaCorrienteType ctaCteField;
        
        private CodigoDescripcionType eventoField;
        
        private CodigoDescripcionType[] arrayObservacionesField;
        
        private CodigoDescripcionType[] arrayErroresField;
        
        private CodigoDescripcionStringType[] arrayErroresFormatoField;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CuentaCorrienteType ctaCte {
            get {
                return this.ctaCteField;
            }
            set {
                this.ctaCteField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CodigoDescripcionType evento {
            get {
                return this.eventoField;
            }
            set {
                this.eventoField = value;
            }
        }
        
        [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("codigoDescripcion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public CodigoDescripcionType[] arrayObservaciones {
            get {
                return this.arrayObservacionesField;
            }
            set {
                this.arrayObservacionesField = value;
            }
        }
        
        [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("codigoDescripcion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public CodigoDescripcionType[] arrayErrores {
            get {
                return this.arrayErroresField;
            }
            set {
                this.arrayErroresField = value;
            }
        }
        
        [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItemAttribute("codigoDescripcionString", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public CodigoDescripcionStringType[] arrayErroresFormato {
            get {
                return this.arrayErroresFormatoField;
            }
            set {
                this.arrayErroresFormatoField = value;
            }
        }
    }
}
