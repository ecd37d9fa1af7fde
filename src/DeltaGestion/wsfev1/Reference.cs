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

    // Response types and event handlers that other code names (casts only).
    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class CbteTipoResponse { }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class DocTipoResponse { }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class CondicionIvaReceptorResponse { }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [XmlType(Namespace="http://ar.gov.afip.dif.FEV1/")]
    public partial class FECAEAGetResponse { }

    public delegate void FECompConsultarCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void FEParamGetActividadesCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void FEParamGetPtosVentaCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void FEParamGetTiposDocCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
}
