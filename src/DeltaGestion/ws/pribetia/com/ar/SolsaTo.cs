namespace DeltaGestion.ws.pribetia.com.ar {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SolsaToBinding", Namespace="Delta")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(dsDeltaDato))]
    public class SolsaTo : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback DWSds_ValidarUsuarioOperationCompleted;
        
        private System.Threading.SendOrPostCallback DWSds_SolicitarTokenClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DWSds_ObtenerClientePorCUITOperationCompleted;
        
        private System.Threading.SendOrPostCallback DWSds_GuardarClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DWSds_ActualizarRSocialClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DWSds_ActualizarInstMaximasOperationCompleted;
        
        private System.Threading.SendOrPostCallback DWSds_ActivarInstalacionOperationCompleted;
        
        private System.Threading.SendOrPostCallback DWSds_ConsultarActivacionEtiquetaOperationCompleted;
        
        private System.Threading.SendOrPostCallback DWSds_RegistrarActualizacionEtiquetaOperationCompleted;
        
        private System.Threading.SendOrPostCallback DWSds_EliminarActivacionPorIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback DWSds_RegistrarActividadOperationCompleted;
        
        private System.Threading.SendOrPostCallback DWSds_ObtenerFechaOperationCompleted;
        
        private System.Threading.SendOrPostCallback DWSds_Suma5OperationCompleted;
        
        private System.Threading.SendOrPostCallback DWSds_ObtenerActualizacionSiguienteOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public SolsaTo() {
            this.Url = global::DeltaGestion.Properties.Settings.Default.Solsato_pribetia_com_ar_SolsaTo;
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
        
        /// <remarks/>
        public event DWSds_ValidarUsuarioCompletedEventHandler DWSds_ValidarUsuarioCompleted;
        
        /// <remarks/>
        public event DWSds_SolicitarTokenClienteCompletedEventHandler DWSds_SolicitarTokenClienteCompleted;
        
        /// <remarks/>
        public event DWSds_ObtenerClientePorCUITCompletedEventHandler DWSds_ObtenerClientePorCUITCompleted;
        
        /// <remarks/>
        public event DWSds_GuardarClienteCompletedEventHandler DWSds_GuardarClienteCompleted;
        
        /// <remarks/>
        public event DWSds_ActualizarRSocialClienteCompletedEventHandler DWSds_ActualizarRSocialClienteCompleted;
        
        /// <remarks/>
        public event DWSds_ActualizarInstMaximasCompletedEventHandler DWSds_ActualizarInstMaximasCompleted;
        
        /// <remarks/>
        public event DWSds_ActivarInstalacionCompletedEventHandler DWSds_ActivarInstalacionCompleted;
        
        /// <remarks/>
        public event DWSds_ConsultarActivacionEtiquetaCompletedEventHandler DWSds_ConsultarActivacionEtiquetaCompleted;
        
        /// <remarks/>
        public event DWSds_RegistrarActualizacionEtiquetaCompletedEventHandler DWSds_RegistrarActualizacionEtiquetaCompleted;
        
        /// <remarks/>
        public event DWSds_EliminarActivacionPorIDCompletedEventHandler DWSds_EliminarActivacionPorIDCompleted;
        
        /// <remarks/>
        public event DWSds_RegistrarActividadCompletedEventHandler DWSds_RegistrarActividadCompleted;
        
        /// <remarks/>
        public event DWSds_ObtenerFechaCompletedEventHandler DWSds_ObtenerFechaCompleted;
        
        /// <remarks/>
        public event DWSds_Suma5CompletedEventHandler DWSds_Suma5Completed;
        
        /// <remarks/>
        public event DWSds_ObtenerActualizacionSiguienteCompletedEventHandler DWSds_ObtenerActualizacionSiguienteCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_ValidarUsuario", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public dsDeltaRespuesta DWSds_ValidarUsuario(UsuarioDelta UsuarioDelta, string version) {
            object[] results = this.Invoke("DWSds_ValidarUsuario", new object[] {
                        UsuarioDelta,
                        version});
            return ((dsDeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_ValidarUsuarioAsync(UsuarioDelta UsuarioDelta, string version) {
            this.DWSds_ValidarUsuarioAsync(UsuarioDelta, version, null);
        }
        
        /// <remarks/>
        public void DWSds_ValidarUsuarioAsync(UsuarioDelta UsuarioDelta, string version, object userState) {
            if ((this.DWSds_ValidarUsuarioOperationCompleted == null)) {
                this.DWSds_ValidarUsuarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_ValidarUsuarioOperationCompleted);
            }
            this.InvokeAsync("DWSds_ValidarUsuario", new object[] {
                        UsuarioDelta,
                        version}, this.DWSds_ValidarUsuarioOperationCompleted, userState);
        }
        
        private void OnDWSds_ValidarUsuarioOperationCompleted(object arg) {
            if ((this.DWSds_ValidarUsuarioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_ValidarUsuarioCompleted(this, new DWSds_ValidarUsuarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_SolicitarTokenCliente" +
            "", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public dsDeltaRespuesta DWSds_SolicitarTokenCliente(ClienteDelta ClienteDelta) {
            object[] results = this.Invoke("DWSds_SolicitarTokenCliente", new object[] {
                        ClienteDelta});
            return ((dsDeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_SolicitarTokenClienteAsync(ClienteDelta ClienteDelta) {
            this.DWSds_SolicitarTokenClienteAsync(ClienteDelta, null);
        }
        
        /// <remarks/>
        public void DWSds_SolicitarTokenClienteAsync(ClienteDelta ClienteDelta, object userState) {
            if ((this.DWSds_SolicitarTokenClienteOperationCompleted == null)) {
                this.DWSds_SolicitarTokenClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_SolicitarTokenClienteOperationCompleted);
            }
            this.InvokeAsync("DWSds_SolicitarTokenCliente", new object[] {
                        ClienteDelta}, this.DWSds_SolicitarTokenClienteOperationCompleted, userState);
        }
        
        private void OnDWSds_SolicitarTokenClienteOperationCompleted(object arg) {
            if ((this.DWSds_SolicitarTokenClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_SolicitarTokenClienteCompleted(this, new DWSds_SolicitarTokenClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_ObtenerClientePorCUIT" +
            "", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public dsDeltaRespuesta DWSds_ObtenerClientePorCUIT(long cuit, TokenData token_data) {
            object[] results = this.Invoke("DWSds_ObtenerClientePorCUIT", new object[] {
                        cuit,
                        token_data});
            return ((dsDeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_ObtenerClientePorCUITAsync(long cuit, TokenData token_data) {
            this.DWSds_ObtenerClientePorCUITAsync(cuit, token_data, null);
        }
        
        /// <remarks/>
        public void DWSds_ObtenerClientePorCUITAsync(long cuit, TokenData token_data, object userState) {
            if ((this.DWSds_ObtenerClientePorCUITOperationCompleted == null)) {
                this.DWSds_ObtenerClientePorCUITOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_ObtenerClientePorCUITOperationCompleted);
            }
            this.InvokeAsync("DWSds_ObtenerClientePorCUIT", new object[] {
                        cuit,
                        token_data}, this.DWSds_ObtenerClientePorCUITOperationCompleted, userState);
        }
        
        private void OnDWSds_ObtenerClientePorCUITOperationCompleted(object arg) {
            if ((this.DWSds_ObtenerClientePorCUITCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_ObtenerClientePorCUITCompleted(this, new DWSds_ObtenerClientePorCUITCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_GuardarCliente", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public dsDeltaRespuesta DWSds_GuardarCliente(ClienteDelta cliente, TokenData token_data) {
            object[] results = this.Invoke("DWSds_GuardarCliente", new object[] {
                        cliente,
                        token_data});
            return ((dsDeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_GuardarClienteAsync(ClienteDelta cliente, TokenData token_data) {
            this.DWSds_GuardarClienteAsync(cliente, token_data, null);
        }
        
        /// <remarks/>
        public void DWSds_GuardarClienteAsync(ClienteDelta cliente, TokenData token_data, object userState) {
            if ((this.DWSds_GuardarClienteOperationCompleted == null)) {
                this.DWSds_GuardarClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_GuardarClienteOperationCompleted);
            }
            this.InvokeAsync("DWSds_GuardarCliente", new object[] {
                        cliente,
                        token_data}, this.DWSds_GuardarClienteOperationCompleted, userState);
        }
        
        private void OnDWSds_GuardarClienteOperationCompleted(object arg) {
            if ((this.DWSds_GuardarClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_GuardarClienteCompleted(this, new DWSds_GuardarClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_ActualizarRSocialCl" +
            "iente", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public dsDeltaRespuesta DWSds_ActualizarRSocialCliente(ClienteDelta cliente, TokenData token_data) {
            object[] results = this.Invoke("DWSds_ActualizarRSocialCliente", new object[] {
                        cliente,
                        token_data});
            return ((dsDeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_ActualizarRSocialClienteAsync(ClienteDelta cliente, TokenData token_data) {
            this.DWSds_ActualizarRSocialClienteAsync(cliente, token_data, null);
        }
        
        /// <remarks/>
        public void DWSds_ActualizarRSocialClienteAsync(ClienteDelta cliente, TokenData token_data, object userState) {
            if ((this.DWSds_ActualizarRSocialClienteOperationCompleted == null)) {
                this.DWSds_ActualizarRSocialClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_ActualizarRSocialClienteOperationCompleted);
            }
            this.InvokeAsync("DWSds_ActualizarRSocialCliente", new object[] {
                        cliente,
                        token_data}, this.DWSds_ActualizarRSocialClienteOperationCompleted, userState);
        }
        
        private void OnDWSds_ActualizarRSocialClienteOperationCompleted(object arg) {
            if ((this.DWSds_ActualizarRSocialClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_ActualizarRSocialClienteCompleted(this, new DWSds_ActualizarRSocialClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_ActualizarInstMaxi" +
            "mas", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public dsDeltaRespuesta DWSds_ActualizarInstMaximas(ClienteDelta cliente, TokenData token_data) {
            object[] results = this.Invoke("DWSds_ActualizarInstMaximas", new object[] {
                        cliente,
                        token_data});
            return ((dsDeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_ActualizarInstMaximasAsync(ClienteDelta cliente, TokenData token_data) {
            this.DWSds_ActualizarInstMaximasAsync(cliente, token_data, null);
        }
        
        /// <remarks/>
        public void DWSds_ActualizarInstMaximasAsync(ClienteDelta cliente, TokenData token_data, object userState) {
            if ((this.DWSds_ActualizarInstMaximasOperationCompleted == null)) {
                this.DWSds_ActualizarInstMaximasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_ActualizarInstMaximasOperationCompleted);
            }
            this.InvokeAsync("DWSds_ActualizarInstMaximas", new object[] {
                        cliente,
                        token_data}, this.DWSds_ActualizarInstMaximasOperationCompleted, userState);
        }
        
        private void OnDWSds_ActualizarInstMaximasOperationCompleted(object arg) {
            if ((this.DWSds_ActualizarInstMaximasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_ActualizarInstMaximasCompleted(this, new DWSds_ActualizarInstMaximasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_ActivarInstalacio" +
            "n", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public dsDeltaRespuesta DWSds_ActivarInstalacion(string etiqueta, string activacion_fecha, int max_facturas, bool recibe_updates, int version_base, int activacion_error_numero, TokenData token_data, bool intenta_actualizar_existente) {
            object[] results = this.Invoke("DWSds_ActivarInstalacion", new object[] {
                        etiqueta,
                        activacion_fecha,
                        max_facturas,
                        recibe_updates,
                        version_base,
                        activacion_error_numero,
                        token_data,
                        intenta_actualizar_existente});
            return ((dsDeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_ActivarInstalacionAsync(string etiqueta, string activacion_fecha, int max_facturas, bool recibe_updates, int version_base, int activacion_error_numero, TokenData token_data, bool intenta_actualizar_existente) {
            this.DWSds_ActivarInstalacionAsync(etiqueta, activacion_fecha, max_facturas, recibe_updates, version_base, activacion_error_numero, token_data, intenta_actualizar_existente, null);
        }
        
        /// <remarks/>
        public void DWSds_ActivarInstalacionAsync(string etiqueta, string activacion_fecha, int max_facturas, bool recibe_updates, int version_base, int activacion_error_numero, TokenData token_data, bool intenta_actualizar_existente, object userState) {
            if ((this.DWSds_ActivarInstalacionOperationCompleted == null)) {
                this.DWSds_ActivarInstalacionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_ActivarInstalacionOperationCompleted);
            }
            this.InvokeAsync("DWSds_ActivarInstalacion", new object[] {
                        etiqueta,
                        activacion_fecha,
                        max_facturas,
                        recibe_updates,
                        version_base,
                        activacion_error_numero,
                        token_data,
                        intenta_actualizar_existente}, this.DWSds_ActivarInstalacionOperationCompleted, userState);
        }
        
        private void OnDWSds_ActivarInstalacionOperationCompleted(object arg) {
            if ((this.DWSds_ActivarInstalacionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_ActivarInstalacionCompleted(this, new DWSds_ActivarInstalacionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_ConsultarActivacion" +
            "Etiqueta", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public dsDeltaRespuesta DWSds_ConsultarActivacionEtiqueta(string etiqueta, TokenData token_data) {
            object[] results = this.Invoke("DWSds_ConsultarActivacionEtiqueta", new object[] {
                        etiqueta,
                        token_data});
            return ((dsDeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_ConsultarActivacionEtiquetaAsync(string etiqueta, TokenData token_data) {
            this.DWSds_ConsultarActivacionEtiquetaAsync(etiqueta, token_data, null);
        }
        
        /// <remarks/>
        public void DWSds_ConsultarActivacionEtiquetaAsync(string etiqueta, TokenData token_data, object userState) {
            if ((this.DWSds_ConsultarActivacionEtiquetaOperationCompleted == null)) {
                this.DWSds_ConsultarActivacionEtiquetaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_ConsultarActivacionEtiquetaOperationCompleted);
            }
            this.InvokeAsync("DWSds_ConsultarActivacionEtiqueta", new object[] {
                        etiqueta,
                        token_data}, this.DWSds_ConsultarActivacionEtiquetaOperationCompleted, userState);
        }
        
        private void OnDWSds_ConsultarActivacionEtiquetaOperationCompleted(object arg) {
            if ((this.DWSds_ConsultarActivacionEtiquetaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_ConsultarActivacionEtiquetaCompleted(this, new DWSds_ConsultarActivacionEtiquetaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_RegistrarActualiza" +
            "cionEtiqueta", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public dsDeltaRespuesta DWSds_RegistrarActualizacionEtiqueta(string etiqueta, string cod_insta, bool es_nueva_instalacion, TokenData token_data) {
            object[] results = this.Invoke("DWSds_RegistrarActualizacionEtiqueta", new object[] {
                        etiqueta,
                        cod_insta,
                        es_nueva_instalacion,
                        token_data});
            return ((dsDeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_RegistrarActualizacionEtiquetaAsync(string etiqueta, string cod_insta, bool es_nueva_instalacion, TokenData token_data) {
            this.DWSds_RegistrarActualizacionEtiquetaAsync(etiqueta, cod_insta, es_nueva_instalacion, token_data, null);
        }
        
        /// <remarks/>
        public void DWSds_RegistrarActualizacionEtiquetaAsync(string etiqueta, string cod_insta, bool es_nueva_instalacion, TokenData token_data, object userState) {
            if ((this.DWSds_RegistrarActualizacionEtiquetaOperationCompleted == null)) {
                this.DWSds_RegistrarActualizacionEtiquetaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_RegistrarActualizacionEtiquetaOperationCompleted);
            }
            this.InvokeAsync("DWSds_RegistrarActualizacionEtiqueta", new object[] {
                        etiqueta,
                        cod_insta,
                        es_nueva_instalacion,
                        token_data}, this.DWSds_RegistrarActualizacionEtiquetaOperationCompleted, userState);
        }
        
        private void OnDWSds_RegistrarActualizacionEtiquetaOperationCompleted(object arg) {
            if ((this.DWSds_RegistrarActualizacionEtiquetaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_RegistrarActualizacionEtiquetaCompleted(this, new DWSds_RegistrarActualizacionEtiquetaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_EliminarActivacio" +
            "nPorID", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public dsDeltaRespuesta DWSds_EliminarActivacionPorID(int id_activacion, TokenData token_data) {
            object[] results = this.Invoke("DWSds_EliminarActivacionPorID", new object[] {
                        id_activacion,
                        token_data});
            return ((dsDeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_EliminarActivacionPorIDAsync(int id_activacion, TokenData token_data) {
            this.DWSds_EliminarActivacionPorIDAsync(id_activacion, token_data, null);
        }
        
        /// <remarks/>
        public void DWSds_EliminarActivacionPorIDAsync(int id_activacion, TokenData token_data, object userState) {
            if ((this.DWSds_EliminarActivacionPorIDOperationCompleted == null)) {
                this.DWSds_EliminarActivacionPorIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_EliminarActivacionPorIDOperationCompleted);
            }
            this.InvokeAsync("DWSds_EliminarActivacionPorID", new object[] {
                        id_activacion,
                        token_data}, this.DWSds_EliminarActivacionPorIDOperationCompleted, userState);
        }
        
        private void OnDWSds_EliminarActivacionPorIDOperationCompleted(object arg) {
            if ((this.DWSds_EliminarActivacionPorIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_EliminarActivacionPorIDCompleted(this, new DWSds_EliminarActivacionPorIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_RegistrarActividad" +
            "", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public dsDeltaRespuesta DWSds_RegistrarActividad(dsDeltaActividad Actividad, TokenData token_data) {
            object[] results = this.Invoke("DWSds_RegistrarActividad", new object[] {
                        Actividad,
                        token_data});
            return ((dsDeltaRespuesta)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_RegistrarActividadAsync(dsDeltaActividad Actividad, TokenData token_data) {
            this.DWSds_RegistrarActividadAsync(Actividad, token_data, null);
        }
        
        /// <remarks/>
        public void DWSds_RegistrarActividadAsync(dsDeltaActividad Actividad, TokenData token_data, object userState) {
            if ((this.DWSds_RegistrarActividadOperationCompleted == null)) {
                this.DWSds_RegistrarActividadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_RegistrarActividadOperationCompleted);
            }
            this.InvokeAsync("DWSds_RegistrarActividad", new object[] {
                        Actividad,
                        token_data}, this.DWSds_RegistrarActividadOperationCompleted, userState);
        }
        
        private void OnDWSds_RegistrarActividadOperationCompleted(object arg) {
            if ((this.DWSds_RegistrarActividadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_RegistrarActividadCompleted(this, new DWSds_RegistrarActividadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_ObtenerFecha", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public System.DateTime DWSds_ObtenerFecha(string version, long cuit) {
            object[] results = this.Invoke("DWSds_ObtenerFecha", new object[] {
                        version,
                        cuit});
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_ObtenerFechaAsync(string version, long cuit) {
            this.DWSds_ObtenerFechaAsync(version, cuit, null);
        }
        
        /// <remarks/>
        public void DWSds_ObtenerFechaAsync(string version, long cuit, object userState) {
            if ((this.DWSds_ObtenerFechaOperationCompleted == null)) {
                this.DWSds_ObtenerFechaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_ObtenerFechaOperationCompleted);
            }
            this.InvokeAsync("DWSds_ObtenerFecha", new object[] {
                        version,
                        cuit}, this.DWSds_ObtenerFechaOperationCompleted, userState);
        }
        
        private void OnDWSds_ObtenerFechaOperationCompleted(object arg) {
            if ((this.DWSds_ObtenerFechaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_ObtenerFechaCompleted(this, new DWSds_ObtenerFechaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_Suma5", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public int DWSds_Suma5(int Numero) {
            object[] results = this.Invoke("DWSds_Suma5", new object[] {
                        Numero});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_Suma5Async(int Numero) {
            this.DWSds_Suma5Async(Numero, null);
        }
        
        /// <remarks/>
        public void DWSds_Suma5Async(int Numero, object userState) {
            if ((this.DWSds_Suma5OperationCompleted == null)) {
                this.DWSds_Suma5OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_Suma5OperationCompleted);
            }
            this.InvokeAsync("DWSds_Suma5", new object[] {
                        Numero}, this.DWSds_Suma5OperationCompleted, userState);
        }
        
        private void OnDWSds_Suma5OperationCompleted(object arg) {
            if ((this.DWSds_Suma5Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_Suma5Completed(this, new DWSds_Suma5CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ws.vendor.example/delta_gestion/index.php/DWS.ds_ObtenerActualizac" +
            "ionSiguiente", RequestNamespace="", ResponseNamespace="")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public ActualizacionDelta DWSds_ObtenerActualizacionSiguiente(string Producto, int VersionBase, int VersionBugFix, long ClienteCUIT) {
            object[] results = this.Invoke("DWSds_ObtenerActualizacionSiguiente", new object[] {
                        Producto,
                        VersionBase,
                        VersionBugFix,
                        ClienteCUIT});
            return ((ActualizacionDelta)(results[0]));
        }
        
        /// <remarks/>
        public void DWSds_ObtenerActualizacionSiguienteAsync(string Producto, int VersionBase, int VersionBugFix, long ClienteCUIT) {
            this.DWSds_ObtenerActualizacionSiguienteAsync(Producto, VersionBase, VersionBugFix, ClienteCUIT, null);
        }
        
        /// <remarks/>
        public void DWSds_ObtenerActualizacionSiguienteAsync(string Producto, int VersionBase, int VersionBugFix, long ClienteCUIT, object userState) {
            if ((this.DWSds_ObtenerActualizacionSiguienteOperationCompleted == null)) {
                this.DWSds_ObtenerActualizacionSiguienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDWSds_ObtenerActualizacionSiguienteOperationCompleted);
            }
            this.InvokeAsync("DWSds_ObtenerActualizacionSiguiente", new object[] {
                        Producto,
                        VersionBase,
                        VersionBugFix,
                        ClienteCUIT}, this.DWSds_ObtenerActualizacionSiguienteOperationCompleted, userState);
        }
        
        private void OnDWSds_ObtenerActualizacionSiguienteOperationCompleted(object arg) {
            if ((this.DWSds_ObtenerActualizacionSiguienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DWSds_ObtenerActualizacionSiguienteCompleted(this, new DWSds_ObtenerActualizacionSiguienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
