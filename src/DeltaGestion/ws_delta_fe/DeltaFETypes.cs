// Data classes and event types of the wsDeltaFE proxy (Reference.cs) that the proxy and its callers use.
// Fields are the ones the callers and the DeltaFE wrapper read or write.
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace DeltaGestion.ws_delta_fe {
    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [SoapType(Namespace="DeltaFE")]
    public partial class DeltaFacturador {
        public long cuit { get; set; }
        public string clave_fe { get; set; }
        public bool es_prueba { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [SoapType(Namespace="DeltaFE")]
    public partial class DeltaRespuesta {
        public int respuestaCodigo { get; set; }
        public string respuestaTexto { get; set; }
        public string respuestaMensaje { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [SoapType(Namespace="DeltaFE")]
    public partial class DFEDocumento {
        public long cuit_emisor { get; set; }
        public int tipo_comprobante { get; set; }
        public int punto_venta { get; set; }
        public string descripcion { get; set; }
        [SoapElement(DataType = "date")] public DateTime fecha { get; set; }
        public double total { get; set; }
        public string nombre_archivo { get; set; }
        public byte[] archivo { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [SoapType(Namespace="DeltaFE")]
    public partial class DFERespaldo {
        public int id { get; set; }
        public long cuit { get; set; }
        public string producto { get; set; }
        public int tipo { get; set; }
        public DateTime fecha { get; set; }
        public string nombre_archivo { get; set; }
        public byte[] archivo { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [SoapType(Namespace="DeltaFE")]
    public partial class DFEAdjunto {
        public int id { get; set; }
        public long cuit { get; set; }
        public string producto { get; set; }
        public int tipo { get; set; }
        public DateTime fecha { get; set; }
        public string nombre_archivo { get; set; }
        public byte[] archivo { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [SoapType(Namespace="DeltaFE")]
    public partial class DFEScreenshot {
        public int id { get; set; }
        public long cuit { get; set; }
        public string producto { get; set; }
        public int tipo { get; set; }
        public DateTime fecha { get; set; }
        public string nombre_archivo { get; set; }
        public string informacion { get; set; }
        public byte[] archivo { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [SoapType(Namespace="DeltaFE")]
    public partial class DFELogReporte {
        public int origen { get; set; }
        public int id { get; set; }
        public long cuit { get; set; }
        public string producto { get; set; }
        public int tipo { get; set; }
        public DateTime fecha { get; set; }
        public string nombre_archivo { get; set; }
        public string informacion { get; set; }
        public byte[] archivo { get; set; }
    }

    [GeneratedCode("System.Xml", "4.8.4084.0")] [Serializable] [DebuggerStepThrough] [DesignerCategory("code")]
    [SoapType(Namespace="DeltaFE")]
    public partial class DFECorreoElectronico {
        public string destino { get; set; }
        public string asunto { get; set; }
        public string mensaje { get; set; }
        public int id_archivo_adjunto { get; set; }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_ValidarFacturadorCompletedEventHandler(object sender, DFE_ValidarFacturadorCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_ValidarFacturadorCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_ValidarFacturadorCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DeltaRespuesta Result { get { this.RaiseExceptionIfNecessary(); return ((DeltaRespuesta)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_ActualizarDatosCompletedEventHandler(object sender, DFE_ActualizarDatosCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_ActualizarDatosCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_ActualizarDatosCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DeltaRespuesta Result { get { this.RaiseExceptionIfNecessary(); return ((DeltaRespuesta)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_RespaldarDocumentoCompletedEventHandler(object sender, DFE_RespaldarDocumentoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_RespaldarDocumentoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_RespaldarDocumentoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DeltaRespuesta Result { get { this.RaiseExceptionIfNecessary(); return ((DeltaRespuesta)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_GuardarRespaldoCompletedEventHandler(object sender, DFE_GuardarRespaldoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_GuardarRespaldoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_GuardarRespaldoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DeltaRespuesta Result { get { this.RaiseExceptionIfNecessary(); return ((DeltaRespuesta)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_AdjuntarArchivoCompletedEventHandler(object sender, DFE_AdjuntarArchivoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_AdjuntarArchivoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_AdjuntarArchivoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DeltaRespuesta Result { get { this.RaiseExceptionIfNecessary(); return ((DeltaRespuesta)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_EnviarCorreoElectronicoCompletedEventHandler(object sender, DFE_EnviarCorreoElectronicoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_EnviarCorreoElectronicoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_EnviarCorreoElectronicoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DeltaRespuesta Result { get { this.RaiseExceptionIfNecessary(); return ((DeltaRespuesta)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_EnviarDocumentoPorEmailCompletedEventHandler(object sender, DFE_EnviarDocumentoPorEmailCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_EnviarDocumentoPorEmailCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_EnviarDocumentoPorEmailCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DeltaRespuesta Result { get { this.RaiseExceptionIfNecessary(); return ((DeltaRespuesta)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_EnviarDocumentoPorEmail2023CompletedEventHandler(object sender, DFE_EnviarDocumentoPorEmail2023CompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_EnviarDocumentoPorEmail2023CompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_EnviarDocumentoPorEmail2023CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DeltaRespuesta Result { get { this.RaiseExceptionIfNecessary(); return ((DeltaRespuesta)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_AutorizarComputadoraCompletedEventHandler(object sender, DFE_AutorizarComputadoraCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_AutorizarComputadoraCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_AutorizarComputadoraCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_SubirScreenshotCompletedEventHandler(object sender, DFE_SubirScreenshotCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_SubirScreenshotCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_SubirScreenshotCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DeltaRespuesta Result { get { this.RaiseExceptionIfNecessary(); return ((DeltaRespuesta)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_SubirLogReporteCompletedEventHandler(object sender, DFE_SubirLogReporteCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_SubirLogReporteCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_SubirLogReporteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DeltaRespuesta Result { get { this.RaiseExceptionIfNecessary(); return ((DeltaRespuesta)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_RegistrarActividadCompletedEventHandler(object sender, DFE_RegistrarActividadCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_RegistrarActividadCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_RegistrarActividadCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DeltaRespuesta Result { get { this.RaiseExceptionIfNecessary(); return ((DeltaRespuesta)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_ReportarLogCompletedEventHandler(object sender, DFE_ReportarLogCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_ReportarLogCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_ReportarLogCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DeltaRespuesta Result { get { this.RaiseExceptionIfNecessary(); return ((DeltaRespuesta)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_ConsultarVersionActualCompletedEventHandler(object sender, DFE_ConsultarVersionActualCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_ConsultarVersionActualCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_ConsultarVersionActualCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DeltaRespuesta Result { get { this.RaiseExceptionIfNecessary(); return ((DeltaRespuesta)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_PingCompletedEventHandler(object sender, DFE_PingCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_PingCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_PingCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }

    [GeneratedCode("System.Web.Services", "4.8.4084.0")]
    public delegate void DFE_Suma5CompletedEventHandler(object sender, DFE_Suma5CompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.4084.0")] [DebuggerStepThrough] [DesignerCategory("code")]
    public partial class DFE_Suma5CompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        internal DFE_Suma5CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }

}
