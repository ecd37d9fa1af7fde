// Types of the AFIP wsfecred (FCE MiPyME) proxy that FECredService.cs and Wsfecred.cs refer to.
// Written from their use in this tree: members only where the code reads or writes them.
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DeltaGestion.wsfecred {
    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class AuthRequestType {
        [XmlElement(Form=XmlSchemaForm.Unqualified)] public string token { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)] public string sign { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)] public long cuitRepresentada { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class ConsultarMontoObligadoRecepcionReturnType {
        [XmlElement(Form=XmlSchemaForm.Unqualified)] public consultarMontoObligadoRecepcionReturnTypeObligado obligado { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)] public decimal montoDesde { get; set; }
        [XmlIgnore] public bool montoDesdeSpecified { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public enum consultarMontoObligadoRecepcionReturnTypeObligado { S, N }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public enum SiNoSimpleType { S, N }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public enum OpcionTransferenciaSimpleType {  }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public enum EstadoCtaCteSimpleType {  }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public enum EstadoCmpSimpleType {  }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public enum RolSimpleType {  }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public enum TipoCancelacionSimpleType {  }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public enum TipoAceptacionSimpleType {  }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public enum TipoCodAutorizacionType {  }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class IdCtaCteType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class IdComprobanteType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class CodigoDescripcionType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class CodigoDescripcionStringType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class FiltroFechaType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class RetencionType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class AjusteOperacionType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class ConfirmarNotaDCType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class CuentaEnAgenteType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class CuentaCorrienteType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class EstadoCmpType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class InfoAgtDptoCltvType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class DummyResponseType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class OperacionFECredReturnType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class ConsultarCmpReturnType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class RechazarNotaDCReturnType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class ConsultarCtasCtesReturnType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class ConsultarFacturasAgtDptoCltvReturnType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class ConsultarCuentasEnAgtDptoCltvReturnType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class consultarObligadoRecepcionReturnType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class ConsultarTiposRetencionesReturnType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class ConsultarCodigoDescripcionReturnType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class ObtenerRemitosReturnType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class ConsultarHistorialEstadosComprobanteReturnType {}

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [XmlType(Namespace="http://ar.gob.afip.wsfecred/FECredService/")]
    public partial class consultarHistorialEstadosCtaCteReturnType {}

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void dummyCompletedEventHandler(object sender, dummyCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class dummyCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal dummyCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DummyResponseType Result { get { this.RaiseExceptionIfNecessary(); return ((DummyResponseType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void consultarComprobantesCompletedEventHandler(object sender, consultarComprobantesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class consultarComprobantesCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal consultarComprobantesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ConsultarCmpReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((ConsultarCmpReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void rechazarNotaDCCompletedEventHandler(object sender, rechazarNotaDCCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class rechazarNotaDCCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal rechazarNotaDCCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public RechazarNotaDCReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((RechazarNotaDCReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void consultarCtasCtesCompletedEventHandler(object sender, consultarCtasCtesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class consultarCtasCtesCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal consultarCtasCtesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ConsultarCtasCtesReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((ConsultarCtasCtesReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void consultarCtaCteCompletedEventHandler(object sender, consultarCtaCteCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class consultarCtaCteCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal consultarCtaCteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ConsultarCtaCteReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((ConsultarCtaCteReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void informarCancelacionTotalFECredCompletedEventHandler(object sender, informarCancelacionTotalFECredCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class informarCancelacionTotalFECredCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal informarCancelacionTotalFECredCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public OperacionFECredReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((OperacionFECredReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void aceptarFECredCompletedEventHandler(object sender, aceptarFECredCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class aceptarFECredCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal aceptarFECredCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public OperacionFECredReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((OperacionFECredReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void rechazarFECredCompletedEventHandler(object sender, rechazarFECredCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class rechazarFECredCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal rechazarFECredCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public OperacionFECredReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((OperacionFECredReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void informarFacturaAgtDptoCltvCompletedEventHandler(object sender, informarFacturaAgtDptoCltvCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class informarFacturaAgtDptoCltvCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal informarFacturaAgtDptoCltvCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public OperacionFECredReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((OperacionFECredReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void consultarFacturasAgtDptoCltvCompletedEventHandler(object sender, consultarFacturasAgtDptoCltvCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class consultarFacturasAgtDptoCltvCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal consultarFacturasAgtDptoCltvCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ConsultarFacturasAgtDptoCltvReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((ConsultarFacturasAgtDptoCltvReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void consultarCuentasEnAgtDptoCltvCompletedEventHandler(object sender, consultarCuentasEnAgtDptoCltvCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class consultarCuentasEnAgtDptoCltvCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal consultarCuentasEnAgtDptoCltvCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ConsultarCuentasEnAgtDptoCltvReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((ConsultarCuentasEnAgtDptoCltvReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void consultarObligadoRecepcionCompletedEventHandler(object sender, consultarObligadoRecepcionCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class consultarObligadoRecepcionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal consultarObligadoRecepcionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public consultarObligadoRecepcionReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((consultarObligadoRecepcionReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void consultarTiposRetencionesCompletedEventHandler(object sender, consultarTiposRetencionesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class consultarTiposRetencionesCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal consultarTiposRetencionesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ConsultarTiposRetencionesReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((ConsultarTiposRetencionesReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void consultarTiposMotivosRechazoCompletedEventHandler(object sender, consultarTiposMotivosRechazoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class consultarTiposMotivosRechazoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal consultarTiposMotivosRechazoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ConsultarCodigoDescripcionReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((ConsultarCodigoDescripcionReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void consultarTiposFormasCancelacionCompletedEventHandler(object sender, consultarTiposFormasCancelacionCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class consultarTiposFormasCancelacionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal consultarTiposFormasCancelacionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ConsultarCodigoDescripcionReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((ConsultarCodigoDescripcionReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void obtenerRemitosCompletedEventHandler(object sender, obtenerRemitosCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class obtenerRemitosCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal obtenerRemitosCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ObtenerRemitosReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((ObtenerRemitosReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void consultarHistorialEstadosComprobanteCompletedEventHandler(object sender, consultarHistorialEstadosComprobanteCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class consultarHistorialEstadosComprobanteCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal consultarHistorialEstadosComprobanteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ConsultarHistorialEstadosComprobanteReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((ConsultarHistorialEstadosComprobanteReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void consultarHistorialEstadosCtaCteCompletedEventHandler(object sender, consultarHistorialEstadosCtaCteCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class consultarHistorialEstadosCtaCteCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal consultarHistorialEstadosCtaCteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public consultarHistorialEstadosCtaCteReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((consultarHistorialEstadosCtaCteReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void consultarTiposAjustesOperacionCompletedEventHandler(object sender, consultarTiposAjustesOperacionCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class consultarTiposAjustesOperacionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal consultarTiposAjustesOperacionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ConsultarCodigoDescripcionReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((ConsultarCodigoDescripcionReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void consultarMontoObligadoRecepcionCompletedEventHandler(object sender, consultarMontoObligadoRecepcionCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class consultarMontoObligadoRecepcionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal consultarMontoObligadoRecepcionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ConsultarMontoObligadoRecepcionReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((ConsultarMontoObligadoRecepcionReturnType)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void modificarOpcionTransferenciaCompletedEventHandler(object sender, modificarOpcionTransferenciaCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class modificarOpcionTransferenciaCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal modificarOpcionTransferenciaCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public OperacionFECredReturnType Result { get { this.RaiseExceptionIfNecessary(); return ((OperacionFECredReturnType)(this.results[0])); } }
    }

}
