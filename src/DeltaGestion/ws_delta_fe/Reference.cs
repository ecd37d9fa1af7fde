#pragma warning disable 1591

namespace DeltaGestion.ws_delta_fe {
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="DeltaFE")]
    public partial class DFEIva {
        
        private double nro_impuestoField;
        
        private bool nro_impuestoFieldSpecified;
        
        private double base_impField;
        
        private bool base_impFieldSpecified;
        
        private double importeField;
        
        private bool importeFieldSpecified;
        
        /// <remarks/>
        public double nro_impuesto {
            get {
                return this.nro_impuestoField;
            }
            set {
                this.nro_impuestoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nro_impuestoSpecified {
            get {
                return this.nro_impuestoFieldSpecified;
            }
            set {
                this.nro_impuestoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double base_imp {
            get {
                return this.base_impField;
            }
            set {
                this.base_impField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool base_impSpecified {
            get {
                return this.base_impFieldSpecified;
            }
            set {
                this.base_impFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double importe {
            get {
                return this.importeField;
            }
            set {
                this.importeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool importeSpecified {
            get {
                return this.importeFieldSpecified;
            }
            set {
                this.importeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="DeltaFE")]
    public partial class DFEDetalle {
        
        private string codigoField;
        
        private string descripcionField;
        
        private double cantidadField;
        
        private bool cantidadFieldSpecified;
        
        private string unidadField;
        
        private double precio_unitarioField;
        
        private bool precio_unitarioFieldSpecified;
        
        private double bonificacion_porcentajeField;
        
        private bool bonificacion_porcentajeFieldSpecified;
        
        private double bonificacion_importeField;
        
        private bool bonificacion_importeFieldSpecified;
        
        private int alicuota_iva_idField;
        
        private bool alicuota_iva_idFieldSpecified;
        
        private double subtotalField;
        
        private bool subtotalFieldSpecified;
        
        private string[] alicuota_impField;
        
        /// <remarks/>
        public string codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        /// <remarks/>
        public string descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        /// <remarks/>
        public double cantidad {
            get {
                return this.cantidadField;
            }
            set {
                this.cantidadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cantidadSpecified {
            get {
                return this.cantidadFieldSpecified;
            }
            set {
                this.cantidadFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string unidad {
            get {
                return this.unidadField;
            }
            set {
                this.unidadField = value;
            }
        }
        
        /// <remarks/>
        public double precio_unitario {
            get {
                return this.precio_unitarioField;
            }
            set {
                this.precio_unitarioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool precio_unitarioSpecified {
            get {
                return this.precio_unitarioFieldSpecified;
            }
            set {
                this.precio_unitarioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double bonificacion_porcentaje {
            get {
                return this.bonificacion_porcentajeField;
            }
            set {
                this.bonificacion_porcentajeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bonificacion_porcentajeSpecified {
            get {
                return this.bonificacion_porcentajeFieldSpecified;
            }
            set {
                this.bonificacion_porcentajeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double bonificacion_importe {
            get {
                return this.bonificacion_importeField;
            }
            set {
                this.bonificacion_importeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bonificacion_importeSpecified {
            get {
                return this.bonificacion_importeFieldSpecified;
            }
            set {
                this.bonificacion_importeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int alicuota_iva_id {
            get {
                return this.alicuota_iva_idField;
            }
            set {
                this.alicuota_iva_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alicuota_iva_idSpecified {
            get {
                return this.alicuota_iva_idFieldSpecified;
            }
            set {
                this.alicuota_iva_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double subtotal {
            get {
                return this.subtotalField;
            }
            set {
                this.subtotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subtotalSpecified {
            get {
                return this.subtotalFieldSpecified;
            }
            set {
                this.subtotalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alicuota_imp")]
        public string[] alicuota_imp {
            get {
                return this.alicuota_impField;
            }
            set {
                this.alicuota_impField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="DeltaFE")]
    public partial class DFEDestinatarioEmail {
        
        private string emailField;
        
        private string nombreField;
        
        /// <remarks/>
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="DeltaFE")]
    public partial class SCDato {
        
        private string nombreField;
        
        private string valorField;
        
        /// <remarks/>
        public string nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        /// <remarks/>
        public string valor {
            get {
                return this.valorField;
            }
            set {
                this.valorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="wsDeltaFEBinding", Namespace="DeltaFE")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(DFEIva))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(DFEDetalle))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(DFEDestinatarioEmail))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SCDato))]
    public class wsDeltaFE : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback DFE_ValidarFacturadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_ActualizarDatosOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_RespaldarDocumentoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_GuardarRespaldoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_AdjuntarArchivoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_EnviarCorreoElectronicoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_EnviarDocumentoPorEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_EnviarDocumentoPorEmail2023OperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_AutorizarComputadoraOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_SubirScreenshotOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_SubirLogReporteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_RegistrarActividadOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_ReportarLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_ConsultarVersionActualOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_PingOperationCompleted;
        
        private System.Threading.SendOrPostCallback DFE_Suma5OperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public wsDeltaFE() {
            this.Url = global::DeltaGestion.Properties.Settings.Default.Solsato_delta_fe_SCFeWs;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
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
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event DFE_ValidarFacturadorCompletedEventHandler DFE_ValidarFacturadorCompleted;

        /// <remarks/>
        public event DFE_ActualizarDatosCompletedEventHandler DFE_ActualizarDatosCompleted;

        /// <remarks/>
        public event DFE_RespaldarDocumentoCompletedEventHandler DFE_RespaldarDocumentoCompleted;

        /// <remarks/>
        public event DFE_GuardarRespaldoCompletedEventHandler DFE_GuardarRespaldoCompleted;

        /// <remarks/>
        public event DFE_AdjuntarArchivoCompletedEventHandler DFE_AdjuntarArchivoCompleted;

        /// <remarks/>
        public event DFE_EnviarCorreoElectronicoCompletedEventHandler DFE_EnviarCorreoElectronicoCompleted;

        /// <remarks/>
        public event DFE_EnviarDocumentoPorEmailCompletedEventHandler DFE_EnviarDocumentoPorEmailCompleted;

        /// <remarks/>
        public event DFE_EnviarDocumentoPorEmail2023CompletedEventHandler DFE_EnviarDocumentoPorEmail2023Completed;

        /// <remarks/>
        public event DFE_AutorizarComputadoraCompletedEventHandler DFE_AutorizarComputadoraCompleted;

        /// <remarks/>
        public event DFE_SubirScreenshotCompletedEventHandler DFE_SubirScreenshotCompleted;

        /// <remarks/>
        public event DFE_SubirLogReporteCompletedEventHandler DFE_SubirLogReporteCompleted;

        /// <remarks/>
        public event DFE_RegistrarActividadCompletedEventHandler DFE_RegistrarActividadCompleted;

        /// <remarks/>
        public event DFE_ReportarLogCompletedEventHandler DFE_ReportarLogCompleted;

        /// <remarks/>
        public event DFE_ConsultarVersionActualCompletedEventHandler DFE_ConsultarVersionActualCompleted;

        /// <remarks/>
        public event DFE_PingCompletedEventHandler DFE_PingCompleted;

        /// <remarks/>
        public event DFE_Suma5CompletedEventHandler DFE_Suma5Completed;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.ValidarFacturador", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public DeltaRespuesta DFE_ValidarFacturador(DeltaFacturador DeltaFacturador) {
            object[] results = this.Invoke("DFE_ValidarFacturador", new object[] {
                        DeltaFacturador});
            return ((DeltaRespuesta)(results[0]));
        }

        /// <remarks/>
        public void DFE_ValidarFacturadorAsync(DeltaFacturador DeltaFacturador) {
            this.DFE_ValidarFacturadorAsync(DeltaFacturador, null);
        }

        /// <remarks/>
        public void DFE_ValidarFacturadorAsync(DeltaFacturador DeltaFacturador, object userState) {
            if ((this.DFE_ValidarFacturadorOperationCompleted == null)) {
                this.DFE_ValidarFacturadorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_ValidarFacturadorOperationCompleted);
            }
            this.InvokeAsync("DFE_ValidarFacturador", new object[] {
                        DeltaFacturador}, this.DFE_ValidarFacturadorOperationCompleted, userState);
        }
        
        private void OnDFE_ValidarFacturadorOperationCompleted(object arg) {
            if ((this.DFE_ValidarFacturadorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_ValidarFacturadorCompleted(this, new DFE_ValidarFacturadorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.ActualizarDatos", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public DeltaRespuesta DFE_ActualizarDatos(DeltaFacturador DeltaFacturador, string rsocial) {
            object[] results = this.Invoke("DFE_ActualizarDatos", new object[] {
                        DeltaFacturador,
                        rsocial});
            return ((DeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_ActualizarDatosAsync(DeltaFacturador DeltaFacturador, string rsocial) {
            this.DFE_ActualizarDatosAsync(DeltaFacturador, rsocial, null);
        }
        
        /// <remarks/>
        public void DFE_ActualizarDatosAsync(DeltaFacturador DeltaFacturador, string rsocial, object userState) {
            if ((this.DFE_ActualizarDatosOperationCompleted == null)) {
                this.DFE_ActualizarDatosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_ActualizarDatosOperationCompleted);
            }
            this.InvokeAsync("DFE_ActualizarDatos", new object[] {
                        DeltaFacturador,
                        rsocial}, this.DFE_ActualizarDatosOperationCompleted, userState);
        }
        
        private void OnDFE_ActualizarDatosOperationCompleted(object arg) {
            if ((this.DFE_ActualizarDatosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_ActualizarDatosCompleted(this, new DFE_ActualizarDatosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.RespaldarDocumento", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public DeltaRespuesta DFE_RespaldarDocumento(DeltaFacturador DeltaFacturador, DFEDocumento documento) {
            object[] results = this.Invoke("DFE_RespaldarDocumento", new object[] {
                        DeltaFacturador,
                        documento});
            return ((DeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_RespaldarDocumentoAsync(DeltaFacturador DeltaFacturador, DFEDocumento documento) {
            this.DFE_RespaldarDocumentoAsync(DeltaFacturador, documento, null);
        }
        
        /// <remarks/>
        public void DFE_RespaldarDocumentoAsync(DeltaFacturador DeltaFacturador, DFEDocumento documento, object userState) {
            if ((this.DFE_RespaldarDocumentoOperationCompleted == null)) {
                this.DFE_RespaldarDocumentoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_RespaldarDocumentoOperationCompleted);
            }
            this.InvokeAsync("DFE_RespaldarDocumento", new object[] {
                        DeltaFacturador,
                        documento}, this.DFE_RespaldarDocumentoOperationCompleted, userState);
        }
        
        private void OnDFE_RespaldarDocumentoOperationCompleted(object arg) {
            if ((this.DFE_RespaldarDocumentoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_RespaldarDocumentoCompleted(this, new DFE_RespaldarDocumentoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.GuardarRespaldo", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public DeltaRespuesta DFE_GuardarRespaldo(DeltaFacturador DeltaFacturador, DFERespaldo respaldo) {
            object[] results = this.Invoke("DFE_GuardarRespaldo", new object[] {
                        DeltaFacturador,
                        respaldo});
            return ((DeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_GuardarRespaldoAsync(DeltaFacturador DeltaFacturador, DFERespaldo respaldo) {
            this.DFE_GuardarRespaldoAsync(DeltaFacturador, respaldo, null);
        }
        
        /// <remarks/>
        public void DFE_GuardarRespaldoAsync(DeltaFacturador DeltaFacturador, DFERespaldo respaldo, object userState) {
            if ((this.DFE_GuardarRespaldoOperationCompleted == null)) {
                this.DFE_GuardarRespaldoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_GuardarRespaldoOperationCompleted);
            }
            this.InvokeAsync("DFE_GuardarRespaldo", new object[] {
                        DeltaFacturador,
                        respaldo}, this.DFE_GuardarRespaldoOperationCompleted, userState);
        }
        
        private void OnDFE_GuardarRespaldoOperationCompleted(object arg) {
            if ((this.DFE_GuardarRespaldoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_GuardarRespaldoCompleted(this, new DFE_GuardarRespaldoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.AdjuntarArchivo", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public DeltaRespuesta DFE_AdjuntarArchivo(DeltaFacturador DeltaFacturador, DFEAdjunto adjunto) {
            object[] results = this.Invoke("DFE_AdjuntarArchivo", new object[] {
                        DeltaFacturador,
                        adjunto});
            return ((DeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_AdjuntarArchivoAsync(DeltaFacturador DeltaFacturador, DFEAdjunto adjunto) {
            this.DFE_AdjuntarArchivoAsync(DeltaFacturador, adjunto, null);
        }
        
        /// <remarks/>
        public void DFE_AdjuntarArchivoAsync(DeltaFacturador DeltaFacturador, DFEAdjunto adjunto, object userState) {
            if ((this.DFE_AdjuntarArchivoOperationCompleted == null)) {
                this.DFE_AdjuntarArchivoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_AdjuntarArchivoOperationCompleted);
            }
            this.InvokeAsync("DFE_AdjuntarArchivo", new object[] {
                        DeltaFacturador,
                        adjunto}, this.DFE_AdjuntarArchivoOperationCompleted, userState);
        }
        
        private void OnDFE_AdjuntarArchivoOperationCompleted(object arg) {
            if ((this.DFE_AdjuntarArchivoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_AdjuntarArchivoCompleted(this, new DFE_AdjuntarArchivoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.EnviarCorreoElectronico", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public DeltaRespuesta DFE_EnviarCorreoElectronico(DeltaFacturador DeltaFacturador, DFECorreoElectronico correo) {
            object[] results = this.Invoke("DFE_EnviarCorreoElectronico", new object[] {
                        DeltaFacturador,
                        correo});
            return ((DeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_EnviarCorreoElectronicoAsync(DeltaFacturador DeltaFacturador, DFECorreoElectronico correo) {
            this.DFE_EnviarCorreoElectronicoAsync(DeltaFacturador, correo, null);
        }
        
        /// <remarks/>
        public void DFE_EnviarCorreoElectronicoAsync(DeltaFacturador DeltaFacturador, DFECorreoElectronico correo, object userState) {
            if ((this.DFE_EnviarCorreoElectronicoOperationCompleted == null)) {
                this.DFE_EnviarCorreoElectronicoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_EnviarCorreoElectronicoOperationCompleted);
            }
            this.InvokeAsync("DFE_EnviarCorreoElectronico", new object[] {
                        DeltaFacturador,
                        correo}, this.DFE_EnviarCorreoElectronicoOperationCompleted, userState);
        }
        
        private void OnDFE_EnviarCorreoElectronicoOperationCompleted(object arg) {
            if ((this.DFE_EnviarCorreoElectronicoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_EnviarCorreoElectronicoCompleted(this, new DFE_EnviarCorreoElectronicoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.EnviarDocumentoPorEmail", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public DeltaRespuesta DFE_EnviarDocumentoPorEmail(DeltaFacturador DeltaFacturador, DFEDocumento documento, string email_dest, string email_asunto, string email_mensaje) {
            object[] results = this.Invoke("DFE_EnviarDocumentoPorEmail", new object[] {
                        DeltaFacturador,
                        documento,
                        email_dest,
                        email_asunto,
                        email_mensaje});
            return ((DeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_EnviarDocumentoPorEmailAsync(DeltaFacturador DeltaFacturador, DFEDocumento documento, string email_dest, string email_asunto, string email_mensaje) {
            this.DFE_EnviarDocumentoPorEmailAsync(DeltaFacturador, documento, email_dest, email_asunto, email_mensaje, null);
        }
        
        /// <remarks/>
        public void DFE_EnviarDocumentoPorEmailAsync(DeltaFacturador DeltaFacturador, DFEDocumento documento, string email_dest, string email_asunto, string email_mensaje, object userState) {
            if ((this.DFE_EnviarDocumentoPorEmailOperationCompleted == null)) {
                this.DFE_EnviarDocumentoPorEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_EnviarDocumentoPorEmailOperationCompleted);
            }
            this.InvokeAsync("DFE_EnviarDocumentoPorEmail", new object[] {
                        DeltaFacturador,
                        documento,
                        email_dest,
                        email_asunto,
                        email_mensaje}, this.DFE_EnviarDocumentoPorEmailOperationCompleted, userState);
        }
        
        private void OnDFE_EnviarDocumentoPorEmailOperationCompleted(object arg) {
            if ((this.DFE_EnviarDocumentoPorEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_EnviarDocumentoPorEmailCompleted(this, new DFE_EnviarDocumentoPorEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.EnviarDocumentoPorEmail2023", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public DeltaRespuesta DFE_EnviarDocumentoPorEmail2023(DeltaFacturador DeltaFacturador, DFEDocumento documento, DFEDestinatarioEmail[] destinatarios, string email_asunto, string email_mensaje, SCDato[] email_parametros, string template) {
            object[] results = this.Invoke("DFE_EnviarDocumentoPorEmail2023", new object[] {
                        DeltaFacturador,
                        documento,
                        destinatarios,
                        email_asunto,
                        email_mensaje,
                        email_parametros,
                        template});
            return ((DeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_EnviarDocumentoPorEmail2023Async(DeltaFacturador DeltaFacturador, DFEDocumento documento, DFEDestinatarioEmail[] destinatarios, string email_asunto, string email_mensaje, SCDato[] email_parametros, string template) {
            this.DFE_EnviarDocumentoPorEmail2023Async(DeltaFacturador, documento, destinatarios, email_asunto, email_mensaje, email_parametros, template, null);
        }
        
        /// <remarks/>
        public void DFE_EnviarDocumentoPorEmail2023Async(DeltaFacturador DeltaFacturador, DFEDocumento documento, DFEDestinatarioEmail[] destinatarios, string email_asunto, string email_mensaje, SCDato[] email_parametros, string template, object userState) {
            if ((this.DFE_EnviarDocumentoPorEmail2023OperationCompleted == null)) {
                this.DFE_EnviarDocumentoPorEmail2023OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_EnviarDocumentoPorEmail2023OperationCompleted);
            }
            this.InvokeAsync("DFE_EnviarDocumentoPorEmail2023", new object[] {
                        DeltaFacturador,
                        documento,
                        destinatarios,
                        email_asunto,
                        email_mensaje,
                        email_parametros,
                        template}, this.DFE_EnviarDocumentoPorEmail2023OperationCompleted, userState);
        }
        
        private void OnDFE_EnviarDocumentoPorEmail2023OperationCompleted(object arg) {
            if ((this.DFE_EnviarDocumentoPorEmail2023Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_EnviarDocumentoPorEmail2023Completed(this, new DFE_EnviarDocumentoPorEmail2023CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.AutorizarComputadora", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public int DFE_AutorizarComputadora(DeltaFacturador DeltaFacturador) {
            object[] results = this.Invoke("DFE_AutorizarComputadora", new object[] {
                        DeltaFacturador});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_AutorizarComputadoraAsync(DeltaFacturador DeltaFacturador) {
            this.DFE_AutorizarComputadoraAsync(DeltaFacturador, null);
        }
        
        /// <remarks/>
        public void DFE_AutorizarComputadoraAsync(DeltaFacturador DeltaFacturador, object userState) {
            if ((this.DFE_AutorizarComputadoraOperationCompleted == null)) {
                this.DFE_AutorizarComputadoraOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_AutorizarComputadoraOperationCompleted);
            }
            this.InvokeAsync("DFE_AutorizarComputadora", new object[] {
                        DeltaFacturador}, this.DFE_AutorizarComputadoraOperationCompleted, userState);
        }
        
        private void OnDFE_AutorizarComputadoraOperationCompleted(object arg) {
            if ((this.DFE_AutorizarComputadoraCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_AutorizarComputadoraCompleted(this, new DFE_AutorizarComputadoraCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.SubirScreenshot", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public DeltaRespuesta DFE_SubirScreenshot(DeltaFacturador DeltaFacturador, DFEScreenshot screenshot) {
            object[] results = this.Invoke("DFE_SubirScreenshot", new object[] {
                        DeltaFacturador,
                        screenshot});
            return ((DeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_SubirScreenshotAsync(DeltaFacturador DeltaFacturador, DFEScreenshot screenshot) {
            this.DFE_SubirScreenshotAsync(DeltaFacturador, screenshot, null);
        }
        
        /// <remarks/>
        public void DFE_SubirScreenshotAsync(DeltaFacturador DeltaFacturador, DFEScreenshot screenshot, object userState) {
            if ((this.DFE_SubirScreenshotOperationCompleted == null)) {
                this.DFE_SubirScreenshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_SubirScreenshotOperationCompleted);
            }
            this.InvokeAsync("DFE_SubirScreenshot", new object[] {
                        DeltaFacturador,
                        screenshot}, this.DFE_SubirScreenshotOperationCompleted, userState);
        }
        
        private void OnDFE_SubirScreenshotOperationCompleted(object arg) {
            if ((this.DFE_SubirScreenshotCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_SubirScreenshotCompleted(this, new DFE_SubirScreenshotCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.SubirLogReporte", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public DeltaRespuesta DFE_SubirLogReporte(DeltaFacturador DeltaFacturador, DFELogReporte log_reporte) {
            object[] results = this.Invoke("DFE_SubirLogReporte", new object[] {
                        DeltaFacturador,
                        log_reporte});
            return ((DeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_SubirLogReporteAsync(DeltaFacturador DeltaFacturador, DFELogReporte log_reporte) {
            this.DFE_SubirLogReporteAsync(DeltaFacturador, log_reporte, null);
        }
        
        /// <remarks/>
        public void DFE_SubirLogReporteAsync(DeltaFacturador DeltaFacturador, DFELogReporte log_reporte, object userState) {
            if ((this.DFE_SubirLogReporteOperationCompleted == null)) {
                this.DFE_SubirLogReporteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_SubirLogReporteOperationCompleted);
            }
            this.InvokeAsync("DFE_SubirLogReporte", new object[] {
                        DeltaFacturador,
                        log_reporte}, this.DFE_SubirLogReporteOperationCompleted, userState);
        }
        
        private void OnDFE_SubirLogReporteOperationCompleted(object arg) {
            if ((this.DFE_SubirLogReporteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_SubirLogReporteCompleted(this, new DFE_SubirLogReporteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.RegistrarActividad", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public DeltaRespuesta DFE_RegistrarActividad(DeltaFacturador DeltaFacturador, string actividad, string actividad_valor, string actividad_respuesta) {
            object[] results = this.Invoke("DFE_RegistrarActividad", new object[] {
                        DeltaFacturador,
                        actividad,
                        actividad_valor,
                        actividad_respuesta});
            return ((DeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_RegistrarActividadAsync(DeltaFacturador DeltaFacturador, string actividad, string actividad_valor, string actividad_respuesta) {
            this.DFE_RegistrarActividadAsync(DeltaFacturador, actividad, actividad_valor, actividad_respuesta, null);
        }
        
        /// <remarks/>
        public void DFE_RegistrarActividadAsync(DeltaFacturador DeltaFacturador, string actividad, string actividad_valor, string actividad_respuesta, object userState) {
            if ((this.DFE_RegistrarActividadOperationCompleted == null)) {
                this.DFE_RegistrarActividadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_RegistrarActividadOperationCompleted);
            }
            this.InvokeAsync("DFE_RegistrarActividad", new object[] {
                        DeltaFacturador,
                        actividad,
                        actividad_valor,
                        actividad_respuesta}, this.DFE_RegistrarActividadOperationCompleted, userState);
        }
        
        private void OnDFE_RegistrarActividadOperationCompleted(object arg) {
            if ((this.DFE_RegistrarActividadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_RegistrarActividadCompleted(this, new DFE_RegistrarActividadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.ReportarLog", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public DeltaRespuesta DFE_ReportarLog(DeltaFacturador DeltaFacturador, [System.Xml.Serialization.SoapElementAttribute(DataType="date")] System.DateTime fecha_log, string contenido_log) {
            object[] results = this.Invoke("DFE_ReportarLog", new object[] {
                        DeltaFacturador,
                        fecha_log,
                        contenido_log});
            return ((DeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_ReportarLogAsync(DeltaFacturador DeltaFacturador, System.DateTime fecha_log, string contenido_log) {
            this.DFE_ReportarLogAsync(DeltaFacturador, fecha_log, contenido_log, null);
        }
        
        /// <remarks/>
        public void DFE_ReportarLogAsync(DeltaFacturador DeltaFacturador, System.DateTime fecha_log, string contenido_log, object userState) {
            if ((this.DFE_ReportarLogOperationCompleted == null)) {
                this.DFE_ReportarLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_ReportarLogOperationCompleted);
            }
            this.InvokeAsync("DFE_ReportarLog", new object[] {
                        DeltaFacturador,
                        fecha_log,
                        contenido_log}, this.DFE_ReportarLogOperationCompleted, userState);
        }
        
        private void OnDFE_ReportarLogOperationCompleted(object arg) {
            if ((this.DFE_ReportarLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_ReportarLogCompleted(this, new DFE_ReportarLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.ConsultarVersionActual", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public DeltaRespuesta DFE_ConsultarVersionActual() {
            object[] results = this.Invoke("DFE_ConsultarVersionActual", new object[0]);
            return ((DeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_ConsultarVersionActualAsync() {
            this.DFE_ConsultarVersionActualAsync(null);
        }
        
        /// <remarks/>
        public void DFE_ConsultarVersionActualAsync(object userState) {
            if ((this.DFE_ConsultarVersionActualOperationCompleted == null)) {
                this.DFE_ConsultarVersionActualOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_ConsultarVersionActualOperationCompleted);
            }
            this.InvokeAsync("DFE_ConsultarVersionActual", new object[0], this.DFE_ConsultarVersionActualOperationCompleted, userState);
        }
        
        private void OnDFE_ConsultarVersionActualOperationCompleted(object arg) {
            if ((this.DFE_ConsultarVersionActualCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_ConsultarVersionActualCompleted(this, new DFE_ConsultarVersionActualCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.Ping", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public int DFE_Ping(int numero) {
            object[] results = this.Invoke("DFE_Ping", new object[] {
                        numero});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_PingAsync(int numero) {
            this.DFE_PingAsync(numero, null);
        }
        
        /// <remarks/>
        public void DFE_PingAsync(int numero, object userState) {
            if ((this.DFE_PingOperationCompleted == null)) {
                this.DFE_PingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_PingOperationCompleted);
            }
            this.InvokeAsync("DFE_Ping", new object[] {
                        numero}, this.DFE_PingOperationCompleted, userState);
        }
        
        private void OnDFE_PingOperationCompleted(object arg) {
            if ((this.DFE_PingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_PingCompleted(this, new DFE_PingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://fe.example/ws/delta_fe/index.php/DFE_.Suma5", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public int DFE_Suma5(int Numero) {
            object[] results = this.Invoke("DFE_Suma5", new object[] {
                        Numero});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DFE_Suma5Async(int Numero) {
            this.DFE_Suma5Async(Numero, null);
        }
        
        /// <remarks/>
        public void DFE_Suma5Async(int Numero, object userState) {
            if ((this.DFE_Suma5OperationCompleted == null)) {
                this.DFE_Suma5OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDFE_Suma5OperationCompleted);
            }
            this.InvokeAsync("DFE_Suma5", new object[] {
                        Numero}, this.DFE_Suma5OperationCompleted, userState);
        }
        
        private void OnDFE_Suma5OperationCompleted(object arg) {
            if ((this.DFE_Suma5Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DFE_Suma5Completed(this, new DFE_Suma5CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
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

#pragma warning restore 1591
