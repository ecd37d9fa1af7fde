// Client proxy for AFIP WSFEv1 (electronic invoicing), written for the members this program calls.
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace DeltaGestion.wsfev1 {
    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    [WebServiceBinding(Name="ServiceSoap", Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class Service : SoapHttpClientProtocol {
        [SoapDocumentMethod("http://ar.gov.afip.dif.FEV1/FECompUltimoAutorizado", RequestNamespace="http://ar.gov.afip.dif.FEV1/", ResponseNamespace="http://ar.gov.afip.dif.FEV1/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public FERecuperaLastCbteResponse FECompUltimoAutorizado(FEAuthRequest Auth, int PtoVta, int CbteTipo) {
            object[] results = this.Invoke("FECompUltimoAutorizado", new object[] { Auth, PtoVta, CbteTipo });
            return ((FERecuperaLastCbteResponse)(results[0]));
        }

        [SoapDocumentMethod("http://ar.gov.afip.dif.FEV1/FEParamGetCondicionIvaReceptor", RequestNamespace="http://ar.gov.afip.dif.FEV1/", ResponseNamespace="http://ar.gov.afip.dif.FEV1/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public CondicionIvaReceptorResponse FEParamGetCondicionIvaReceptor(FEAuthRequest Auth, string ClaseCmp) {
            object[] results = this.Invoke("FEParamGetCondicionIvaReceptor", new object[] { Auth, ClaseCmp });
            return ((CondicionIvaReceptorResponse)(results[0]));
        }

        [SoapDocumentMethod("http://ar.gov.afip.dif.FEV1/FECompConsultar", RequestNamespace="http://ar.gov.afip.dif.FEV1/", ResponseNamespace="http://ar.gov.afip.dif.FEV1/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public FECompConsultaResponse FECompConsultar(FEAuthRequest Auth, FECompConsultaReq FeCompConsReq) {
            object[] results = this.Invoke("FECompConsultar", new object[] { Auth, FeCompConsReq });
            return ((FECompConsultaResponse)(results[0]));
        }

        [SoapDocumentMethod("http://ar.gov.afip.dif.FEV1/FECAESolicitar", RequestNamespace="http://ar.gov.afip.dif.FEV1/", ResponseNamespace="http://ar.gov.afip.dif.FEV1/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public FECAEResponse FECAESolicitar(FEAuthRequest Auth, FECAERequest FeCAEReq) {
            object[] results = this.Invoke("FECAESolicitar", new object[] { Auth, FeCAEReq });
            return ((FECAEResponse)(results[0]));
        }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class FEAuthRequest {
        public string Token { get; set; }
        public string Sign { get; set; }
        public long Cuit { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class FERecuperaLastCbteResponse {
        public int CbteNro { get; set; }
        public Err[] Errors { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class Err {
        public int Code { get; set; }
        public string Msg { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class FECompConsultaReq {
        public int CbteTipo { get; set; }
        public long CbteNro { get; set; }
        public int PtoVta { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class FECompConsultaResponse {
        public FECompConsResponse ResultGet { get; set; }
        public Err[] Errors { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class FECompConsResponse {
        public int Concepto { get; set; }
        public int DocTipo { get; set; }
        public long DocNro { get; set; }
        public string CbteFch { get; set; }
        public double ImpTotal { get; set; }
        public double ImpTotConc { get; set; }
        public double ImpNeto { get; set; }
        public double ImpOpEx { get; set; }
        public double ImpTrib { get; set; }
        public double ImpIVA { get; set; }
        public string Resultado { get; set; }
        public string CodAutorizacion { get; set; }
        public string FchVto { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class FECAERequest {
        public FECAECabRequest FeCabReq { get; set; }
        public FECAEDetRequest[] FeDetReq { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class FECAECabRequest {
        public int CantReg { get; set; }
        public int PtoVta { get; set; }
        public int CbteTipo { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class FECAEDetRequest {
        public int Concepto { get; set; }
        public int DocTipo { get; set; }
        public long DocNro { get; set; }
        public long CbteDesde { get; set; }
        public long CbteHasta { get; set; }
        public string CbteFch { get; set; }
        public double ImpTotal { get; set; }
        public double ImpTotConc { get; set; }
        public double ImpNeto { get; set; }
        public double ImpOpEx { get; set; }
        public double ImpTrib { get; set; }
        public double ImpIVA { get; set; }
        public string FchServDesde { get; set; }
        public string FchServHasta { get; set; }
        public string FchVtoPago { get; set; }
        public string MonId { get; set; }
        public double MonCotiz { get; set; }
        public CbteAsoc[] CbtesAsoc { get; set; }
        public Tributo[] Tributos { get; set; }
        public AlicIva[] Iva { get; set; }
        public Opcional[] Opcionales { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class CbteAsoc {
        public int Tipo { get; set; }
        public int PtoVta { get; set; }
        public long Nro { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class Tributo {
        public short Id { get; set; }
        public string Desc { get; set; }
        public double BaseImp { get; set; }
        public double Alic { get; set; }
        public double Importe { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class AlicIva {
        public int Id { get; set; }
        public double BaseImp { get; set; }
        public double Importe { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class Opcional {
        public string Id { get; set; }
        public string Valor { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class FECAEResponse {
        public FECAEDetResponse[] FeDetResp { get; set; }
        public Err[] Errors { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class FECAEDetResponse {
        public string Resultado { get; set; }
        public Obs[] Observaciones { get; set; }
        public string CAE { get; set; }
        public string CAEFchVto { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class Obs {
        public int Code { get; set; }
        public string Msg { get; set; }
    }

    // Response types and event handlers that other code names (casts only).
    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class CbteTipoResponse { }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class DocTipoResponse { }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class CondicionIvaReceptorResponse {
        public CondicionIvaReceptor[] ResultGet { get; set; }
        public Err[] Errors { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class CondicionIvaReceptor {
        public int Id { get; set; }
        public string Desc { get; set; }
        public string Cmp_Clase { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class FECAEAGetResponse { }

    public delegate void FECompConsultarCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void FEParamGetActividadesCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void FEParamGetPtosVentaCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void FEParamGetTiposDocCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
}
