namespace DeltaGestion.wsfecred {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FECredServiceSOAP", Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public class FECredService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback dummyOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarComprobantesOperationCompleted;
        
        private System.Threading.SendOrPostCallback rechazarNotaDCOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarCtasCtesOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarCtaCteOperationCompleted;
        
        private System.Threading.SendOrPostCallback informarCancelacionTotalFECredOperationCompleted;
        
        private System.Threading.SendOrPostCallback aceptarFECredOperationCompleted;
        
        private System.Threading.SendOrPostCallback rechazarFECredOperationCompleted;
        
        private System.Threading.SendOrPostCallback informarFacturaAgtDptoCltvOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarFacturasAgtDptoCltvOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarCuentasEnAgtDptoCltvOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarObligadoRecepcionOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarTiposRetencionesOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarTiposMotivosRechazoOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarTiposFormasCancelacionOperationCompleted;
        
        private System.Threading.SendOrPostCallback obtenerRemitosOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarHistorialEstadosComprobanteOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarHistorialEstadosCtaCteOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarTiposAjustesOperacionOperationCompleted;
        
        private System.Threading.SendOrPostCallback consultarMontoObligadoRecepcionOperationCompleted;
        
        private System.Threading.SendOrPostCallback modificarOpcionTransferenciaOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public FECredService() {
            this.Url = global::DeltaGestion.Properties.Settings.Default.Delta_wsfecred_FECredService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event dummyCompletedEventHandler dummyCompleted;
        
        public event consultarComprobantesCompletedEventHandler consultarComprobantesCompleted;
        
        public event rechazarNotaDCCompletedEventHandler rechazarNotaDCCompleted;
        
        public event consultarCtasCtesCompletedEventHandler consultarCtasCtesCompleted;
        
        public event consultarCtaCteCompletedEventHandler consultarCtaCteCompleted;
        
        public event informarCancelacionTotalFECredCompletedEventHandler informarCancelacionTotalFECredCompleted;
        
        public event aceptarFECredCompletedEventHandler aceptarFECredCompleted;
        
        public event rechazarFECredCompletedEventHandler rechazarFECredCompleted;
        
        public event informarFacturaAgtDptoCltvCompletedEventHandler informarFacturaAgtDptoCltvCompleted;
        
        public event consultarFacturasAgtDptoCltvCompletedEventHandler consultarFacturasAgtDptoCltvCompleted;
        
        public event consultarCuentasEnAgtDptoCltvCompletedEventHandler consultarCuentasEnAgtDptoCltvCompleted;
        
        public event consultarObligadoRecepcionCompletedEventHandler consultarObligadoRecepcionCompleted;
        
        public event consultarTiposRetencionesCompletedEventHandler consultarTiposRetencionesCompleted;
        
        public event consultarTiposMotivosRechazoCompletedEventHandler consultarTiposMotivosRechazoCompleted;
        
        public event consultarTiposFormasCancelacionCompletedEventHandler consultarTiposFormasCancelacionCompleted;
        
        public event obtenerRemitosCompletedEventHandler obtenerRemitosCompleted;
        
        public event consultarHistorialEstadosComprobanteCompletedEventHandler consultarHistorialEstadosComprobanteCompleted;
        
        public event consultarHistorialEstadosCtaCteCompletedEventHandler consultarHistorialEstadosCtaCteCompleted;
        
        public event consultarTiposAjustesOperacionCompletedEventHandler consultarTiposAjustesOperacionCompleted;
        
        public event consultarMontoObligadoRecepcionCompletedEventHandler consultarMontoObligadoRecepcionCompleted;
        
        public event modificarOpcionTransferenciaCompletedEventHandler modificarOpcionTransferenciaCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/dummy", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("dummyResponse", Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
        public DummyResponseType dummy() {
            object[] results = this.Invoke("dummy", new object[0]);
            return ((DummyResponseType)(results[0]));
        }
        
        public void dummyAsync() {
            this.dummyAsync(null);
        }
        
        public void dummyAsync(object userState) {
            if ((this.dummyOperationCompleted == null)) {
                this.dummyOperationCompleted = new System.Threading.SendOrPostCallback(this.OndummyOperationCompleted);
            }
            this.InvokeAsync("dummy", new object[0], this.dummyOperationCompleted, userState);
        }
        
        private void OndummyOperationCompleted(object arg) {
            if ((this.dummyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dummyCompleted(this, new dummyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/consultarComprobantes", RequestElementName="consultarComprobantesRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("consultarCmpReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConsultarCmpReturnType consultarComprobantes([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] RolSimpleType rolCUITRepresentada, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long CUITContraparte, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool CUITContraparteSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] short codTipoCmp, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool codTipoCmpSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] EstadoCmpSimpleType estadoCmp, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool estadoCmpSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] FiltroFechaType fecha, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long codCtaCte, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool codCtaCteSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] EstadoCtaCteSimpleType estadoCtaCte, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool estadoCtaCteSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] short nroPagina, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool nroPaginaSpecified) {
            object[] results = this.Invoke("consultarComprobantes", new object[] {
                        authRequest,
                        rolCUITRepresentada,
                        CUITContraparte,
                        CUITContraparteSpecified,
                        codTipoCmp,
                        codTipoCmpSpecified,
                        estadoCmp,
                        estadoCmpSpecified,
                        fecha,
                        codCtaCte,
                        codCtaCteSpecified,
                        estadoCtaCte,
                        estadoCtaCteSpecified,
                        nroPagina,
                        nroPaginaSpecified});
            return ((ConsultarCmpReturnType)(results[0]));
        }
        
        public void consultarComprobantesAsync(AuthRequestType authRequest, RolSimpleType rolCUITRepresentada, long CUITContraparte, bool CUITContraparteSpecified, short codTipoCmp, bool codTipoCmpSpecified, EstadoCmpSimpleType estadoCmp, bool estadoCmpSpecified, FiltroFechaType fecha, long codCtaCte, bool codCtaCteSpecified, EstadoCtaCteSimpleType estadoCtaCte, bool estadoCtaCteSpecified, short nroPagina, bool nroPaginaSpecified) {
            this.consultarComprobantesAsync(authRequest, rolCUITRepresentada, CUITContraparte, CUITContraparteSpecified, codTipoCmp, codTipoCmpSpecified, estadoCmp, estadoCmpSpecified, fecha, codCtaCte, codCtaCteSpecified, estadoCtaCte, estadoCtaCteSpecified, nroPagina, nroPaginaSpecified, null);
        }
        
        public void consultarComprobantesAsync(AuthRequestType authRequest, RolSimpleType rolCUITRepresentada, long CUITContraparte, bool CUITContraparteSpecified, short codTipoCmp, bool codTipoCmpSpecified, EstadoCmpSimpleType estadoCmp, bool estadoCmpSpecified, FiltroFechaType fecha, long codCtaCte, bool codCtaCteSpecified, EstadoCtaCteSimpleType estadoCtaCte, bool estadoCtaCteSpecified, short nroPagina, bool nroPaginaSpecified, object userState) {
            if ((this.consultarComprobantesOperationCompleted == null)) {
                this.consultarComprobantesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconsultarComprobantesOperationCompleted);
            }
            this.InvokeAsync("consultarComprobantes", new object[] {
                        authRequest,
                        rolCUITRepresentada,
                        CUITContraparte,
                        CUITContraparteSpecified,
                        codTipoCmp,
                        codTipoCmpSpecified,
                        estadoCmp,
                        estadoCmpSpecified,
                        fecha,
                        codCtaCte,
                        codCtaCteSpecified,
                        estadoCtaCte,
                        estadoCtaCteSpecified,
                        nroPagina,
                        nroPaginaSpecified}, this.consultarComprobantesOperationCompleted, userState);
        }
        
        private void OnconsultarComprobantesOperationCompleted(object arg) {
            if ((this.consultarComprobantesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.consultarComprobantesCompleted(this, new consultarComprobantesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/rechazarNotaDC", RequestElementName="rechazarNotaDCRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("rechazarNotaDCReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RechazarNotaDCReturnType rechazarNotaDC([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] IdComprobanteType idComprobante, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("motivoRechazo", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] MotivoRechazoType[] arrayMotivosRechazo) {
            object[] results = this.Invoke("rechazarNotaDC", new object[] {
                        authRequest,
                        idComprobante,
                        arrayMotivosRechazo});
            return ((RechazarNotaDCReturnType)(results[0]));
        }
        
        public void rechazarNotaDCAsync(AuthRequestType authRequest, IdComprobanteType idComprobante, MotivoRechazoType[] arrayMotivosRechazo) {
            this.rechazarNotaDCAsync(authRequest, idComprobante, arrayMotivosRechazo, null);
        }
        
        public void rechazarNotaDCAsync(AuthRequestType authRequest, IdComprobanteType idComprobante, MotivoRechazoType[] arrayMotivosRechazo, object userState) {
            if ((this.rechazarNotaDCOperationCompleted == null)) {
                this.rechazarNotaDCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrechazarNotaDCOperationCompleted);
            }
            this.InvokeAsync("rechazarNotaDC", new object[] {
                        authRequest,
                        idComprobante,
                        arrayMotivosRechazo}, this.rechazarNotaDCOperationCompleted, userState);
        }
        
        private void OnrechazarNotaDCOperationCompleted(object arg) {
            if ((this.rechazarNotaDCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.rechazarNotaDCCompleted(this, new rechazarNotaDCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/consultarCtasCtes", RequestElementName="consultarCtasCtesRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("consultarCtasCtesReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConsultarCtasCtesReturnType consultarCtasCtes([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] RolSimpleType rolCUITRepresentada, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long CUITContraparte, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool CUITContraparteSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] FiltroFechaType fecha, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] EstadoCtaCteSimpleType estadoCtaCte, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool estadoCtaCteSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] short nroPagina, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool nroPaginaSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] OpcionTransferenciaSimpleType opcionTransferencia, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool opcionTransferenciaSpecified) {
            object[] results = this.Invoke("consultarCtasCtes", new object[] {
                        authRequest,
                        rolCUITRepresentada,
                        CUITContraparte,
                        CUITContraparteSpecified,
                        fecha,
                        estadoCtaCte,
                        estadoCtaCteSpecified,
                        nroPagina,
                        nroPaginaSpecified,
                        opcionTransferencia,
                        opcionTransferenciaSpecified});
            return ((ConsultarCtasCtesReturnType)(results[0]));
        }
        
        public void consultarCtasCtesAsync(AuthRequestType authRequest, RolSimpleType rolCUITRepresentada, long CUITContraparte, bool CUITContraparteSpecified, FiltroFechaType fecha, EstadoCtaCteSimpleType estadoCtaCte, bool estadoCtaCteSpecified, short nroPagina, bool nroPaginaSpecified, OpcionTransferenciaSimpleType opcionTransferencia, bool opcionTransferenciaSpecified) {
            this.consultarCtasCtesAsync(authRequest, rolCUITRepresentada, CUITContraparte, CUITContraparteSpecified, fecha, estadoCtaCte, estadoCtaCteSpecified, nroPagina, nroPaginaSpecified, opcionTransferencia, opcionTransferenciaSpecified, null);
        }
        
        public void consultarCtasCtesAsync(AuthRequestType authRequest, RolSimpleType rolCUITRepresentada, long CUITContraparte, bool CUITContraparteSpecified, FiltroFechaType fecha, EstadoCtaCteSimpleType estadoCtaCte, bool estadoCtaCteSpecified, short nroPagina, bool nroPaginaSpecified, OpcionTransferenciaSimpleType opcionTransferencia, bool opcionTransferenciaSpecified, object userState) {
            if ((this.consultarCtasCtesOperationCompleted == null)) {
                this.consultarCtasCtesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconsultarCtasCtesOperationCompleted);
            }
            this.InvokeAsync("consultarCtasCtes", new object[] {
                        authRequest,
                        rolCUITRepresentada,
                        CUITContraparte,
                        CUITContraparteSpecified,
                        fecha,
                        estadoCtaCte,
                        estadoCtaCteSpecified,
                        nroPagina,
                        nroPaginaSpecified,
                        opcionTransferencia,
                        opcionTransferenciaSpecified}, this.consultarCtasCtesOperationCompleted, userState);
        }
        
        private void OnconsultarCtasCtesOperationCompleted(object arg) {
            if ((this.consultarCtasCtesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.consultarCtasCtesCompleted(this, new consultarCtasCtesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/consultarCtaCte", RequestElementName="consultarCtaCteRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("consultarCtaCteReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConsultarCtaCteReturnType consultarCtaCte([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] IdCtaCteType idCtaCte) {
            object[] results = this.Invoke("consultarCtaCte", new object[] {
                        authRequest,
                        idCtaCte});
            return ((ConsultarCtaCteReturnType)(results[0]));
        }
        
        public void consultarCtaCteAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte) {
            this.consultarCtaCteAsync(authRequest, idCtaCte, null);
        }
        
        public void consultarCtaCteAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, object userState) {
            if ((this.consultarCtaCteOperationCompleted == null)) {
                this.consultarCtaCteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconsultarCtaCteOperationCompleted);
            }
            this.InvokeAsync("consultarCtaCte", new object[] {
                        authRequest,
                        idCtaCte}, this.consultarCtaCteOperationCompleted, userState);
        }
        
        private void OnconsultarCtaCteOperationCompleted(object arg) {
            if ((this.consultarCtaCteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.consultarCtaCteCompleted(this, new consultarCtaCteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/informarCancelacionTotalFECred", RequestElementName="informarCancelacionTotalFECredRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("operacionFECredReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OperacionFECredReturnType informarCancelacionTotalFECred([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] IdCtaCteType idCtaCte, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("codigoDescripcion", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] CodigoDescripcionType[] arrayFormasCancelacion, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] decimal importeCancelacion) {
            object[] results = this.Invoke("informarCancelacionTotalFECred", new object[] {
                        authRequest,
                        idCtaCte,
                        arrayFormasCancelacion,
                        importeCancelacion});
            return ((OperacionFECredReturnType)(results[0]));
        }
        
        public void informarCancelacionTotalFECredAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, CodigoDescripcionType[] arrayFormasCancelacion, decimal importeCancelacion) {
            this.informarCancelacionTotalFECredAsync(authRequest, idCtaCte, arrayFormasCancelacion, importeCancelacion, null);
        }
        
        public void informarCancelacionTotalFECredAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, CodigoDescripcionType[] arrayFormasCancelacion, decimal importeCancelacion, object userState) {
            if ((this.informarCancelacionTotalFECredOperationCompleted == null)) {
                this.informarCancelacionTotalFECredOperationCompleted = new System.Threading.SendOrPostCallback(this.OninformarCancelacionTotalFECredOperationCompleted);
            }
            this.InvokeAsync("informarCancelacionTotalFECred", new object[] {
                        authRequest,
                        idCtaCte,
                        arrayFormasCancelacion,
                        importeCancelacion}, this.informarCancelacionTotalFECredOperationCompleted, userState);
        }
        
        private void OninformarCancelacionTotalFECredOperationCompleted(object arg) {
            if ((this.informarCancelacionTotalFECredCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.informarCancelacionTotalFECredCompleted(this, new informarCancelacionTotalFECredCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/aceptarFECred", RequestElementName="aceptarFECredRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("operacionFECredReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OperacionFECredReturnType aceptarFECred([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] IdCtaCteType idCtaCte, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("confirmarNota", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ConfirmarNotaDCType[] arrayConfirmarNotasDC, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("codigoDescripcion", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] CodigoDescripcionType[] arrayFormasCancelacion, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("retencion", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] RetencionType[] arrayRetenciones, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("ajuste", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AjusteOperacionType[] arrayAjustesOperacion, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] TipoCancelacionSimpleType tipoCancelacion, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool tipoCancelacionSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] decimal importeCancelado, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool importeCanceladoSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] decimal importeTotalRetPesos, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool importeTotalRetPesosSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] decimal importeEmbargoPesos, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool importeEmbargoPesosSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] decimal saldoAceptado, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string codMoneda, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] decimal cotizacionMonedaUlt, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SiNoSimpleType informaCBU, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool informaCBUSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string CBUComprador) {
            object[] results = this.Invoke("aceptarFECred", new object[] {
                        authRequest,
                        idCtaCte,
                        arrayConfirmarNotasDC,
                        arrayFormasCancelacion,
                        arrayRetenciones,
                        arrayAjustesOperacion,
                        tipoCancelacion,
                        tipoCancelacionSpecified,
                        importeCancelado,
                        importeCanceladoSpecified,
                        importeTotalRetPesos,
                        importeTotalRetPesosSpecified,
                        importeEmbargoPesos,
                        importeEmbargoPesosSpecified,
                        saldoAceptado,
                        codMoneda,
                        cotizacionMonedaUlt,
                        informaCBU,
                        informaCBUSpecified,
                        CBUComprador});
            return ((OperacionFECredReturnType)(results[0]));
        }
        
        public void aceptarFECredAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, ConfirmarNotaDCType[] arrayConfirmarNotasDC, CodigoDescripcionType[] arrayFormasCancelacion, RetencionType[] arrayRetenciones, AjusteOperacionType[] arrayAjustesOperacion, TipoCancelacionSimpleType tipoCancelacion, bool tipoCancelacionSpecified, decimal importeCancelado, bool importeCanceladoSpecified, decimal importeTotalRetPesos, bool importeTotalRetPesosSpecified, decimal importeEmbargoPesos, bool importeEmbargoPesosSpecified, decimal saldoAceptado, string codMoneda, decimal cotizacionMonedaUlt, SiNoSimpleType informaCBU, bool informaCBUSpecified, string CBUComprador) {
            this.aceptarFECredAsync(authRequest, idCtaCte, arrayConfirmarNotasDC, arrayFormasCancelacion, arrayRetenciones, arrayAjustesOperacion, tipoCancelacion, tipoCancelacionSpecified, importeCancelado, importeCanceladoSpecified, importeTotalRetPesos, importeTotalRetPesosSpecified, importeEmbargoPesos, importeEmbargoPesosSpecified, saldoAceptado, codMoneda, cotizacionMonedaUlt, informaCBU, informaCBUSpecified, CBUComprador, null);
        }
        
        public void aceptarFECredAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, ConfirmarNotaDCType[] arrayConfirmarNotasDC, CodigoDescripcionType[] arrayFormasCancelacion, RetencionType[] arrayRetenciones, AjusteOperacionType[] arrayAjustesOperacion, TipoCancelacionSimpleType tipoCancelacion, bool tipoCancelacionSpecified, decimal importeCancelado, bool importeCanceladoSpecified, decimal importeTotalRetPesos, bool importeTotalRetPesosSpecified, decimal importeEmbargoPesos, bool importeEmbargoPesosSpecified, decimal saldoAceptado, string codMoneda, decimal cotizacionMonedaUlt, SiNoSimpleType informaCBU, bool informaCBUSpecified, string CBUComprador, object userState) {
            if ((this.aceptarFECredOperationCompleted == null)) {
                this.aceptarFECredOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaceptarFECredOperationCompleted);
            }
            this.InvokeAsync("aceptarFECred", new object[] {
                        authRequest,
                        idCtaCte,
                        arrayConfirmarNotasDC,
                        arrayFormasCancelacion,
                        arrayRetenciones,
                        arrayAjustesOperacion,
                        tipoCancelacion,
                        tipoCancelacionSpecified,
                        importeCancelado,
                        importeCanceladoSpecified,
                        importeTotalRetPesos,
                        importeTotalRetPesosSpecified,
                        importeEmbargoPesos,
                        importeEmbargoPesosSpecified,
                        saldoAceptado,
                        codMoneda,
                        cotizacionMonedaUlt,
                        informaCBU,
                        informaCBUSpecified,
                        CBUComprador}, this.aceptarFECredOperationCompleted, userState);
        }
        
        private void OnaceptarFECredOperationCompleted(object arg) {
            if ((this.aceptarFECredCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.aceptarFECredCompleted(this, new aceptarFECredCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/rechazarFECred", RequestElementName="rechazarFECredRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("operacionFECredReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OperacionFECredReturnType rechazarFECred([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] IdCtaCteType idCtaCte, [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("motivoRechazo", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] MotivoRechazoType[] arrayMotivosRechazo) {
            object[] results = this.Invoke("rechazarFECred", new object[] {
                        authRequest,
                        idCtaCte,
                        arrayMotivosRechazo});
            return ((OperacionFECredReturnType)(results[0]));
        }
        
        public void rechazarFECredAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, MotivoRechazoType[] arrayMotivosRechazo) {
            this.rechazarFECredAsync(authRequest, idCtaCte, arrayMotivosRechazo, null);
        }
        
        public void rechazarFECredAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, MotivoRechazoType[] arrayMotivosRechazo, object userState) {
            if ((this.rechazarFECredOperationCompleted == null)) {
                this.rechazarFECredOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrechazarFECredOperationCompleted);
            }
            this.InvokeAsync("rechazarFECred", new object[] {
                        authRequest,
                        idCtaCte,
                        arrayMotivosRechazo}, this.rechazarFECredOperationCompleted, userState);
        }
        
        private void OnrechazarFECredOperationCompleted(object arg) {
            if ((this.rechazarFECredCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.rechazarFECredCompleted(this, new rechazarFECredCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/informarFacturaAgtDptoCltv", RequestElementName="informarFacturaAgtDptoCltvRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("operacionFECredReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OperacionFECredReturnType informarFacturaAgtDptoCltv([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] IdCtaCteType idCtaCte, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] CuentaEnAgenteType ctaAgente) {
            object[] results = this.Invoke("informarFacturaAgtDptoCltv", new object[] {
                        authRequest,
                        idCtaCte,
                        ctaAgente});
            return ((OperacionFECredReturnType)(results[0]));
        }
        
        public void informarFacturaAgtDptoCltvAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, CuentaEnAgenteType ctaAgente) {
            this.informarFacturaAgtDptoCltvAsync(authRequest, idCtaCte, ctaAgente, null);
        }
        
        public void informarFacturaAgtDptoCltvAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, CuentaEnAgenteType ctaAgente, object userState) {
            if ((this.informarFacturaAgtDptoCltvOperationCompleted == null)) {
                this.informarFacturaAgtDptoCltvOperationCompleted = new System.Threading.SendOrPostCallback(this.OninformarFacturaAgtDptoCltvOperationCompleted);
            }
            this.InvokeAsync("informarFacturaAgtDptoCltv", new object[] {
                        authRequest,
                        idCtaCte,
                        ctaAgente}, this.informarFacturaAgtDptoCltvOperationCompleted, userState);
        }
        
        private void OninformarFacturaAgtDptoCltvOperationCompleted(object arg) {
            if ((this.informarFacturaAgtDptoCltvCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.informarFacturaAgtDptoCltvCompleted(this, new informarFacturaAgtDptoCltvCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/consultarFacturasAgtDptoCltv", RequestElementName="consultarFacturasAgtDptoCltvRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("consultarFacturasAgtDptoCltvReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConsultarFacturasAgtDptoCltvReturnType consultarFacturasAgtDptoCltv([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] IdCtaCteType idCtaCte, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] FiltroFechaType filtroFecha) {
            object[] results = this.Invoke("consultarFacturasAgtDptoCltv", new object[] {
                        authRequest,
                        idCtaCte,
                        filtroFecha});
            return ((ConsultarFacturasAgtDptoCltvReturnType)(results[0]));
        }
        
        public void consultarFacturasAgtDptoCltvAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, FiltroFechaType filtroFecha) {
            this.consultarFacturasAgtDptoCltvAsync(authRequest, idCtaCte, filtroFecha, null);
        }
        
        public void consultarFacturasAgtDptoCltvAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, FiltroFechaType filtroFecha, object userState) {
            if ((this.consultarFacturasAgtDptoCltvOperationCompleted == null)) {
                this.consultarFacturasAgtDptoCltvOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconsultarFacturasAgtDptoCltvOperationCompleted);
            }
            this.InvokeAsync("consultarFacturasAgtDptoCltv", new object[] {
                        authRequest,
                        idCtaCte,
                        filtroFecha}, this.consultarFacturasAgtDptoCltvOperationCompleted, userState);
        }
        
        private void OnconsultarFacturasAgtDptoCltvOperationCompleted(object arg) {
            if ((this.consultarFacturasAgtDptoCltvCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.consultarFacturasAgtDptoCltvCompleted(this, new consultarFacturasAgtDptoCltvCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/consultarCuentasEnAgtDptoCltv", RequestElementName="consultarCuentasEnAgtDptoCltvRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("consultarCuentasEnAgtDptoCltvReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConsultarCuentasEnAgtDptoCltvReturnType consultarCuentasEnAgtDptoCltv([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest) {
            object[] results = this.Invoke("consultarCuentasEnAgtDptoCltv", new object[] {
                        authRequest});
            return ((ConsultarCuentasEnAgtDptoCltvReturnType)(results[0]));
        }
        
        public void consultarCuentasEnAgtDptoCltvAsync(AuthRequestType authRequest) {
            this.consultarCuentasEnAgtDptoCltvAsync(authRequest, null);
        }
        
        public void consultarCuentasEnAgtDptoCltvAsync(AuthRequestType authRequest, object userState) {
            if ((this.consultarCuentasEnAgtDptoCltvOperationCompleted == null)) {
                this.consultarCuentasEnAgtDptoCltvOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconsultarCuentasEnAgtDptoCltvOperationCompleted);
            }
            this.InvokeAsync("consultarCuentasEnAgtDptoCltv", new object[] {
                        authRequest}, this.consultarCuentasEnAgtDptoCltvOperationCompleted, userState);
        }
        
        private void OnconsultarCuentasEnAgtDptoCltvOperationCompleted(object arg) {
            if ((this.consultarCuentasEnAgtDptoCltvCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.consultarCuentasEnAgtDptoCltvCompleted(this, new consultarCuentasEnAgtDptoCltvCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/consultarObligadoRecepcion", RequestElementName="consultarObligadoRecepcionRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("consultarObligadoRecepcionReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public consultarObligadoRecepcionReturnType consultarObligadoRecepcion([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long cuitConsultada) {
            object[] results = this.Invoke("consultarObligadoRecepcion", new object[] {
                        authRequest,
                        cuitConsultada});
            return ((consultarObligadoRecepcionReturnType)(results[0]));
        }
        
        public void consultarObligadoRecepcionAsync(AuthRequestType authRequest, long cuitConsultada) {
            this.consultarObligadoRecepcionAsync(authRequest, cuitConsultada, null);
        }
        
        public void consultarObligadoRecepcionAsync(AuthRequestType authRequest, long cuitConsultada, object userState) {
            if ((this.consultarObligadoRecepcionOperationCompleted == null)) {
                this.consultarObligadoRecepcionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconsultarObligadoRecepcionOperationCompleted);
            }
            this.InvokeAsync("consultarObligadoRecepcion", new object[] {
                        authRequest,
                        cuitConsultada}, this.consultarObligadoRecepcionOperationCompleted, userState);
        }
        
        private void OnconsultarObligadoRecepcionOperationCompleted(object arg) {
            if ((this.consultarObligadoRecepcionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.consultarObligadoRecepcionCompleted(this, new consultarObligadoRecepcionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/consultarTiposRetenciones", RequestElementName="consultarTiposRetencionesRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("consultarTiposRetencionesReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConsultarTiposRetencionesReturnType consultarTiposRetenciones([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest) {
            object[] results = this.Invoke("consultarTiposRetenciones", new object[] {
                        authRequest});
            return ((ConsultarTiposRetencionesReturnType)(results[0]));
        }
        
        public void consultarTiposRetencionesAsync(AuthRequestType authRequest) {
            this.consultarTiposRetencionesAsync(authRequest, null);
        }
        
        public void consultarTiposRetencionesAsync(AuthRequestType authRequest, object userState) {
            if ((this.consultarTiposRetencionesOperationCompleted == null)) {
                this.consultarTiposRetencionesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconsultarTiposRetencionesOperationCompleted);
            }
            this.InvokeAsync("consultarTiposRetenciones", new object[] {
                        authRequest}, this.consultarTiposRetencionesOperationCompleted, userState);
        }
        
        private void OnconsultarTiposRetencionesOperationCompleted(object arg) {
            if ((this.consultarTiposRetencionesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.consultarTiposRetencionesCompleted(this, new consultarTiposRetencionesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/consultarTiposMotivosRechazo", RequestElementName="consultarTiposMotivosRechazoRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("codigoDescripcionReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConsultarCodigoDescripcionReturnType consultarTiposMotivosRechazo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest) {
            object[] results = this.Invoke("consultarTiposMotivosRechazo", new object[] {
                        authRequest});
            return ((ConsultarCodigoDescripcionReturnType)(results[0]));
        }
        
        public void consultarTiposMotivosRechazoAsync(AuthRequestType authRequest) {
            this.consultarTiposMotivosRechazoAsync(authRequest, null);
        }
        
        public void consultarTiposMotivosRechazoAsync(AuthRequestType authRequest, object userState) {
            if ((this.consultarTiposMotivosRechazoOperationCompleted == null)) {
                this.consultarTiposMotivosRechazoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconsultarTiposMotivosRechazoOperationCompleted);
            }
            this.InvokeAsync("consultarTiposMotivosRechazo", new object[] {
                        authRequest}, this.consultarTiposMotivosRechazoOperationCompleted, userState);
        }
        
        private void OnconsultarTiposMotivosRechazoOperationCompleted(object arg) {
            if ((this.consultarTiposMotivosRechazoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.consultarTiposMotivosRechazoCompleted(this, new consultarTiposMotivosRechazoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/consultarTiposFormasCancelacion", RequestElementName="consultarTiposFormasCancelacionRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("codigoDescripcionReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConsultarCodigoDescripcionReturnType consultarTiposFormasCancelacion([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest) {
            object[] results = this.Invoke("consultarTiposFormasCancelacion", new object[] {
                        authRequest});
            return ((ConsultarCodigoDescripcionReturnType)(results[0]));
        }
        
        public void consultarTiposFormasCancelacionAsync(AuthRequestType authRequest) {
            this.consultarTiposFormasCancelacionAsync(authRequest, null);
        }
        
        public void consultarTiposFormasCancelacionAsync(AuthRequestType authRequest, object userState) {
            if ((this.consultarTiposFormasCancelacionOperationCompleted == null)) {
                this.consultarTiposFormasCancelacionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconsultarTiposFormasCancelacionOperationCompleted);
            }
            this.InvokeAsync("consultarTiposFormasCancelacion", new object[] {
                        authRequest}, this.consultarTiposFormasCancelacionOperationCompleted, userState);
        }
        
        private void OnconsultarTiposFormasCancelacionOperationCompleted(object arg) {
            if ((this.consultarTiposFormasCancelacionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.consultarTiposFormasCancelacionCompleted(this, new consultarTiposFormasCancelacionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/obtenerRemitos", RequestElementName="obtenerRemitosRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("obtenerRemitosReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObtenerRemitosReturnType obtenerRemitos([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] IdComprobanteType idComprobante) {
            object[] results = this.Invoke("obtenerRemitos", new object[] {
                        authRequest,
                        idComprobante});
            return ((ObtenerRemitosReturnType)(results[0]));
        }
        
        public void obtenerRemitosAsync(AuthRequestType authRequest, IdComprobanteType idComprobante) {
            this.obtenerRemitosAsync(authRequest, idComprobante, null);
        }
        
        public void obtenerRemitosAsync(AuthRequestType authRequest, IdComprobanteType idComprobante, object userState) {
            if ((this.obtenerRemitosOperationCompleted == null)) {
                this.obtenerRemitosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnobtenerRemitosOperationCompleted);
            }
            this.InvokeAsync("obtenerRemitos", new object[] {
                        authRequest,
                        idComprobante}, this.obtenerRemitosOperationCompleted, userState);
        }
        
        private void OnobtenerRemitosOperationCompleted(object arg) {
            if ((this.obtenerRemitosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.obtenerRemitosCompleted(this, new obtenerRemitosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/consultarHistorialEstadosComprobante", RequestElementName="consultarHistorialEstadosComprobanteRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("consultarHistorialEstadosComprobanteReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConsultarHistorialEstadosComprobanteReturnType consultarHistorialEstadosComprobante([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] IdComprobanteType idComprobante) {
            object[] results = this.Invoke("consultarHistorialEstadosComprobante", new object[] {
                        authRequest,
                        idComprobante});
            return ((ConsultarHistorialEstadosComprobanteReturnType)(results[0]));
        }
        
        public void consultarHistorialEstadosComprobanteAsync(AuthRequestType authRequest, IdComprobanteType idComprobante) {
            this.consultarHistorialEstadosComprobanteAsync(authRequest, idComprobante, null);
        }
        
        public void consultarHistorialEstadosComprobanteAsync(AuthRequestType authRequest, IdComprobanteType idComprobante, object userState) {
            if ((this.consultarHistorialEstadosComprobanteOperationCompleted == null)) {
                this.consultarHistorialEstadosComprobanteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconsultarHistorialEstadosComprobanteOperationCompleted);
            }
            this.InvokeAsync("consultarHistorialEstadosComprobante", new object[] {
                        authRequest,
                        idComprobante}, this.consultarHistorialEstadosComprobanteOperationCompleted, userState);
        }
        
        private void OnconsultarHistorialEstadosComprobanteOperationCompleted(object arg) {
            if ((this.consultarHistorialEstadosComprobanteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.consultarHistorialEstadosComprobanteCompleted(this, new consultarHistorialEstadosComprobanteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/consultarHistorialEstadosCtaCte", RequestElementName="consultarHistorialEstadosCtaCteRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("consultarHistorialEstadosCtaCteReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public consultarHistorialEstadosCtaCteReturnType consultarHistorialEstadosCtaCte([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] IdCtaCteType idCtaCte) {
            object[] results = this.Invoke("consultarHistorialEstadosCtaCte", new object[] {
                        authRequest,
                        idCtaCte});
            return ((consultarHistorialEstadosCtaCteReturnType)(results[0]));
        }
        
        public void consultarHistorialEstadosCtaCteAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte) {
            this.consultarHistorialEstadosCtaCteAsync(authRequest, idCtaCte, null);
        }
        
        public void consultarHistorialEstadosCtaCteAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, object userState) {
            if ((this.consultarHistorialEstadosCtaCteOperationCompleted == null)) {
                this.consultarHistorialEstadosCtaCteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconsultarHistorialEstadosCtaCteOperationCompleted);
            }
            this.InvokeAsync("consultarHistorialEstadosCtaCte", new object[] {
                        authRequest,
                        idCtaCte}, this.consultarHistorialEstadosCtaCteOperationCompleted, userState);
        }
        
        private void OnconsultarHistorialEstadosCtaCteOperationCompleted(object arg) {
            if ((this.consultarHistorialEstadosCtaCteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.consultarHistorialEstadosCtaCteCompleted(this, new consultarHistorialEstadosCtaCteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/consultarTiposAjustesOperacion", RequestElementName="consultarTiposAjustesOperacionRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("codigoDescripcionReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConsultarCodigoDescripcionReturnType consultarTiposAjustesOperacion([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest) {
            object[] results = this.Invoke("consultarTiposAjustesOperacion", new object[] {
                        authRequest});
            return ((ConsultarCodigoDescripcionReturnType)(results[0]));
        }
        
        public void consultarTiposAjustesOperacionAsync(AuthRequestType authRequest) {
            this.consultarTiposAjustesOperacionAsync(authRequest, null);
        }
        
        public void consultarTiposAjustesOperacionAsync(AuthRequestType authRequest, object userState) {
            if ((this.consultarTiposAjustesOperacionOperationCompleted == null)) {
                this.consultarTiposAjustesOperacionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconsultarTiposAjustesOperacionOperationCompleted);
            }
            this.InvokeAsync("consultarTiposAjustesOperacion", new object[] {
                        authRequest}, this.consultarTiposAjustesOperacionOperationCompleted, userState);
        }
        
        private void OnconsultarTiposAjustesOperacionOperationCompleted(object arg) {
            if ((this.consultarTiposAjustesOperacionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.consultarTiposAjustesOperacionCompleted(this, new consultarTiposAjustesOperacionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/consultarMontoObligadoRecepcion", RequestElementName="consultarMontoObligadoRecepcionRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("consultarMontoObligadoRecepcionReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConsultarMontoObligadoRecepcionReturnType consultarMontoObligadoRecepcion([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long cuitConsultada, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")] System.DateTime fechaEmision) {
            object[] results = this.Invoke("consultarMontoObligadoRecepcion", new object[] {
                        authRequest,
                        cuitConsultada,
                        fechaEmision});
            return ((ConsultarMontoObligadoRecepcionReturnType)(results[0]));
        }
        
        public void consultarMontoObligadoRecepcionAsync(AuthRequestType authRequest, long cuitConsultada, System.DateTime fechaEmision) {
            this.consultarMontoObligadoRecepcionAsync(authRequest, cuitConsultada, fechaEmision, null);
        }
        
        public void consultarMontoObligadoRecepcionAsync(AuthRequestType authRequest, long cuitConsultada, System.DateTime fechaEmision, object userState) {
            if ((this.consultarMontoObligadoRecepcionOperationCompleted == null)) {
                this.consultarMontoObligadoRecepcionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconsultarMontoObligadoRecepcionOperationCompleted);
            }
            this.InvokeAsync("consultarMontoObligadoRecepcion", new object[] {
                        authRequest,
                        cuitConsultada,
                        fechaEmision}, this.consultarMontoObligadoRecepcionOperationCompleted, userState);
        }
        
        private void OnconsultarMontoObligadoRecepcionOperationCompleted(object arg) {
            if ((this.consultarMontoObligadoRecepcionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.consultarMontoObligadoRecepcionCompleted(this, new consultarMontoObligadoRecepcionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ar.gob.afip.wsfecred/FECredService/modificarOpcionTransferencia", RequestElementName="modificarOpcionTransferenciaRequest", RequestNamespace="http://ar.gob.afip.wsfecred/FECredService/", ResponseNamespace="http://ar.gob.afip.wsfecred/FECredService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("operacionFECredReturn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OperacionFECredReturnType modificarOpcionTransferencia([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AuthRequestType authRequest, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] IdCtaCteType idCtaCte, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] OpcionTransferenciaSimpleType opcionTransferencia) {
            object[] results = this.Invoke("modificarOpcionTransferencia", new object[] {
                        authRequest,
                        idCtaCte,
                        opcionTransferencia});
            return ((OperacionFECredReturnType)(results[0]));
        }
        
        public void modificarOpcionTransferenciaAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, OpcionTransferenciaSimpleType opcionTransferencia) {
            this.modificarOpcionTransferenciaAsync(authRequest, idCtaCte, opcionTransferencia, null);
        }
        
        public void modificarOpcionTransferenciaAsync(AuthRequestType authRequest, IdCtaCteType idCtaCte, OpcionTransferenciaSimpleType opcionTransferencia, object userState) {
            if ((this.modificarOpcionTransferenciaOperationCompleted == null)) {
                this.modificarOpcionTransferenciaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmodificarOpcionTransferenciaOperationCompleted);
            }
            this.InvokeAsync("modificarOpcionTransferencia", new object[] {
                        authRequest,
                        idCtaCte,
                        opcionTransferencia}, this.modificarOpcionTransferenciaOperationCompleted, userState);
        }
        
        private void OnmodificarOpcionTransferenciaOperationCompleted(object arg) {
            if ((this.modificarOpcionTransferenciaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.modificarOpcionTransferenciaCompleted(this, new modificarOpcionTransferenciaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
