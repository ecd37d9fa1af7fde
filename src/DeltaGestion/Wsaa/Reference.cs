// Client proxy for AFIP WSAA (LoginCms), written for the one call this program makes.
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace DeltaGestion.Wsaa {
    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    [WebServiceBinding(Name="LoginCmsSoapBinding", Namespace="https://wsaa.view.sua.dvadac.desein.afip.gov")]
    public partial class LoginCMSService : SoapHttpClientProtocol {
        [SoapDocumentMethod("", RequestNamespace="http://wsaa.view.sua.dvadac.desein.afip.gov", ResponseNamespace="http://wsaa.view.sua.dvadac.desein.afip.gov", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("loginCmsReturn")]
        public string loginCms(string in0) {
            object[] results = this.Invoke("loginCms", new object[] { in0 });
            return ((string)(results[0]));
        }
    }
}
