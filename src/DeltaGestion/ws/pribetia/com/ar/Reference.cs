using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace DeltaGestion.ws.pribetia.com.ar
{
    [Serializable]
    [DesignerCategory("code")]
    [SoapType(Namespace = "Delta")]
    [GeneratedCode("System.Xml", "4.8.3752.0")]
    [DebuggerStepThrough]
    public class UsuarioDelta
    {
        public UsuarioDelta()
        {
        }

        public int id { get; set; }
        public string nombre { get; set; }
        public string apellido { get; set; }
        public string usuario { get; set; }
        public string clave { get; set; }
        public int activo { get; set; }
        public DateTime ultima_sesion { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.8.3752.0")]
    [SoapType(Namespace = "Delta")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class ActualizacionDelta
    {
        public ActualizacionDelta()
        {
        }

        public int id { get; set; }
        public string producto { get; set; }
        public int version_base { get; set; }
        public int version_bugfix { get; set; }
        [SoapElement(DataType = "date")]
        public DateTime fecha { get; set; }
        public string changelog { get; set; }
        public string url_descarga { get; set; }
        public string checksum { get; set; }
    }

    [Serializable]
    [DebuggerStepThrough]
    [SoapType(Namespace = "Delta")]
    [GeneratedCode("System.Xml", "4.8.3752.0")]
    [DesignerCategory("code")]
    public class dsDeltaActividad
    {
        public dsDeltaActividad()
        {
        }

        public string version { get; set; }
        public string actividad { get; set; }
        public string valor { get; set; }
        public string respuesta { get; set; }
    }

    [Serializable]
    [SoapType(Namespace = "Delta")]
    [GeneratedCode("System.Xml", "4.8.3752.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class TokenData
    {
        public TokenData()
        {
        }

        public string token { get; set; }
        public int usuario_id { get; set; }
        public int cliente_id { get; set; }
        public int temp_id { get; set; }
        public string version { get; set; }
        public string nombre_usuario { get; set; }
        public string nombre_pc { get; set; }
        public string hwid { get; set; }
        public string owner { get; set; }
    }

    [Serializable]
    [SoapType(Namespace = "Delta")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.8.3752.0")]
    public class ActivacionDelta
    {
        public ActivacionDelta()
        {
        }

        public int id { get; set; }
        public int id_cliente { get; set; }
        public int id_usuario_activador { get; set; }
        [SoapElement(DataType = "date")]
        public DateTime fecha { get; set; }
        public string etiqueta_instalacion { get; set; }
        public string codigo_activacion { get; set; }
        [SoapElement(DataType = "date")]
        public DateTime activacion_hasta { get; set; }
        public int max_facturas { get; set; }
        public bool recibe_updates { get; set; }
        public int version_base { get; set; }
        public int activacion_error_n { get; set; }
    }

    [Serializable]
    [SoapType(Namespace = "Delta")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.8.3752.0")]
    public class ClienteDelta
    {
        public ClienteDelta()
        {
        }

        public int id { get; set; }
        public int temp_id { get; set; }
        public long cuit { get; set; }
        public string rsocial { get; set; }
        public string domicilio { get; set; }
        public string cpostal { get; set; }
        public string localidad { get; set; }
        public string provincia { get; set; }
        public string clave_fe { get; set; }
        public int estado { get; set; }
        public int instalaciones_maximas { get; set; }
        public int instalaciones_disponibles { get; set; }
        public ActivacionDelta[] instalaciones { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.8.3752.0")]
    [DesignerCategory("code")]
    [SoapType(Namespace = "Delta")]
    [DebuggerStepThrough]
    public class dsDeltaDato
    {
        public dsDeltaDato()
        {
        }

        [SoapElement("n")]
        public string Name { get; set; }
        [SoapElement("v")]
        public string Value { get; set; }
    }

    [Serializable]
    [SoapType(Namespace = "Delta")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.8.3752.0")]
    [DesignerCategory("code")]
    public class dsDeltaRespuesta
    {
        public dsDeltaRespuesta()
        {
        }

        public int codigo { get; set; }
        public string texto { get; set; }
        public dsDeltaDato[] datos { get; set; }
        public UsuarioDelta usuario { get; set; }
        public ClienteDelta cliente { get; set; }
        public ActivacionDelta activacion { get; set; }
        public string token { get; set; }
    }

    [DesignerCategory("code")]
    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    [DebuggerStepThrough]
    public class DWSds_ValidarUsuarioCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_ValidarUsuarioCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public dsDeltaRespuesta Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (dsDeltaRespuesta)this.results[0];
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    [DesignerCategory("code")]
    public class DWSds_SolicitarTokenClienteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_SolicitarTokenClienteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public dsDeltaRespuesta Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (dsDeltaRespuesta)this.results[0];
            }
        }
    }

    [DesignerCategory("code")]
    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    [DebuggerStepThrough]
    public class DWSds_ObtenerClientePorCUITCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_ObtenerClientePorCUITCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public dsDeltaRespuesta Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (dsDeltaRespuesta)this.results[0];
            }
        }
    }

    [DesignerCategory("code")]
    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    [DebuggerStepThrough]
    public class DWSds_GuardarClienteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_GuardarClienteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public dsDeltaRespuesta Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (dsDeltaRespuesta)this.results[0];
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public class DWSds_ActualizarRSocialClienteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_ActualizarRSocialClienteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public dsDeltaRespuesta Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (dsDeltaRespuesta)this.results[0];
            }
        }
    }

    [DesignerCategory("code")]
    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    [DebuggerStepThrough]
    public class DWSds_ActualizarInstMaximasCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_ActualizarInstMaximasCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public dsDeltaRespuesta Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (dsDeltaRespuesta)this.results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class DWSds_ActivarInstalacionCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_ActivarInstalacionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public dsDeltaRespuesta Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (dsDeltaRespuesta)this.results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class DWSds_ConsultarActivacionEtiquetaCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_ConsultarActivacionEtiquetaCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public dsDeltaRespuesta Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (dsDeltaRespuesta)this.results[0];
            }
        }
    }

    [DesignerCategory("code")]
    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    [DebuggerStepThrough]
    public class DWSds_RegistrarActualizacionEtiquetaCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_RegistrarActualizacionEtiquetaCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public dsDeltaRespuesta Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (dsDeltaRespuesta)this.results[0];
            }
        }
    }

    [DesignerCategory("code")]
    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    [DebuggerStepThrough]
    public class DWSds_EliminarActivacionPorIDCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_EliminarActivacionPorIDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public dsDeltaRespuesta Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (dsDeltaRespuesta)this.results[0];
            }
        }
    }

    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    public class DWSds_RegistrarActividadCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_RegistrarActividadCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public dsDeltaRespuesta Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (dsDeltaRespuesta)this.results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class DWSds_ObtenerFechaCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_ObtenerFechaCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public DateTime Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (DateTime)this.results[0];
            }
        }
    }

    [DesignerCategory("code")]
    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    [DebuggerStepThrough]
    public class DWSds_Suma5CompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_Suma5CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (int)this.results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "4.8.3752.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class DWSds_ObtenerActualizacionSiguienteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DWSds_ObtenerActualizacionSiguienteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ActualizacionDelta Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (ActualizacionDelta)this.results[0];
            }
        }
    }
}
