// Client proxy for AFIP padrón A5 (ws_sr_padron_a5), written for the members this program calls.
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DeltaGestion.wsPersonaServiceA5 {
    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    [WebServiceBinding(Name="PersonaServiceA5PortBinding", Namespace="http://a5.soap.ws.server.puc.sr/")]
    public partial class PersonaServiceA5 : SoapHttpClientProtocol {
        [SoapDocumentMethod("", RequestNamespace="http://a5.soap.ws.server.puc.sr/", ResponseNamespace="http://a5.soap.ws.server.puc.sr/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("personaReturn", Form=XmlSchemaForm.Unqualified)]
        public personaReturn getPersona_v2([XmlElement(Form=XmlSchemaForm.Unqualified)] string token, [XmlElement(Form=XmlSchemaForm.Unqualified)] string sign, [XmlElement(Form=XmlSchemaForm.Unqualified)] long cuitRepresentada, [XmlElement(Form=XmlSchemaForm.Unqualified)] long idPersona) {
            object[] results = this.Invoke("getPersona_v2", new object[] { token, sign, cuitRepresentada, idPersona });
            return ((personaReturn)(results[0]));
        }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://a5.soap.ws.server.puc.sr/")]
    public partial class personaReturn {
        [XmlElement(Form=XmlSchemaForm.Unqualified)] public datosGenerales datosGenerales { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://a5.soap.ws.server.puc.sr/")]
    public partial class datosGenerales {
        [XmlElement(Form=XmlSchemaForm.Unqualified)] public domicilio domicilioFiscal { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://a5.soap.ws.server.puc.sr/")]
    public partial class domicilio {
        [XmlElement(Form=XmlSchemaForm.Unqualified)] public string codPostal { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)] public string descripcionProvincia { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)] public string direccion { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)] public int idProvincia { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)] public string localidad { get; set; }
    }

    // Named by other code (cast only).
    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [XmlType(Namespace="http://a5.soap.ws.server.puc.sr/")]
    public partial class personaListReturn { }
}
