/*
 * Declares, nested inside the partial DocumentoNegocio class, the small types its document code
 * passes around. They are a holder for the result of an authorization attempt, the icon enum that
 * holder carries, two enums that choose how documents and payments are loaded, and two callback
 * delegates. The enums add many extra names whose value equals an existing member. An extra name
 * and its target are therefore the same value at run time and compare equal.
 */
namespace DeltaGestion.Negocio 
{ 
    using DeltaGestion; 
	using DeltaGestion.GUI;
    using System.Windows.Forms; 
    using DeltaGestion.Objetos; 
    using System.Xml.XPath;
    using System.Net.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Cryptography;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json.Serialization;


    /// <summary> 
    /// Clase DocumentoNegocio. Almacena todas las funcionalidades que se pueden hacer en Documento. 
    /// </summary> 
    internal sealed partial class DocumentoNegocio 
    {

        /// <summary> 
        /// Capturar los posibles errores de autorizacion de Factura B y C en Afip 
        /// </summary> 
        public sealed class ResultadoAutorizacion
        {
            /// <summary>
            /// Determina si el resuldato de la autorizacion se debe guardar en campo resultado de Documento.
            /// </summary>
            public bool persiste { get; set; }

            /// <summary>
            /// Resultado de la autorizacion del documento.
            /// </summary>
            public string resultado { get; set; }

            /// <summary>
            /// Origen del resultado de la autorizacion = WS: webservice - APP: aplicacion.
            /// </summary>
            public string origen_resultado { get; set; }

            /// <summary>
            /// Left unset, this is Ok, the enum's zero value, so a result built without setting an
            /// icon reads as a success icon.
            /// </summary>
            public IconoResultadoAutorizacion icono { get; set; }
        }

        /// <summary>
        /// Only four distinct values exist, 0 to 3, and every name after Ninguno reuses one of
        /// them. A switch over this enum can hold only one case label per value: a label for Rojo
        /// beside one for Error does not compile.
        /// </summary>
        public enum IconoResultadoAutorizacion
        {
            Ok,
            Error,
            Advertencia,
            /// <summary>
            /// Ninguno is 3, and Azul takes this same value, so a check for "no icon" matches both
            /// names.
            /// </summary>
            Ninguno,
            // Names the callers use for the same icons.
            Info = Ok, Informacion = Ok, Information = Ok, Verde = Ok,
            Rojo = Error,
            /// <summary>
            /// Atencion and Exclamation both equal Advertencia (2), so they show the same icon as
            /// Advertencia.
            /// </summary>
            Atencion = Advertencia, Exclamation = Advertencia,
            Azul = Ninguno
        }

        /// <summary> 
        /// Cargar Documentos a partir de distintos filtros. 
        /// <see cref="Cargar"/> 
        /// <see cref="DocumentoFiltroBusqueda"/> 
        /// </summary> 
        public enum Cargar
        {
            /// <summary>
            /// Implicit numbering runs from Por_Entidad_ID at 0 to Sin_Detalle_y_Omitidos at 30,
            /// and default(Cargar) is Por_Entidad_ID.
            /// </summary>
            Por_Entidad_ID,
            Por_Entidad_CUIT,
            Por_Entidad_CUIT_PVenta_Impreso,
            Por_ID,
            Por_CAE,
            Por_Datos_Tipo_PVenta_Letra_Numero_Regimen,
            Por_ID_Documento_Padre,
            Por_Relacion_Hijos_Del_Documento,
            Por_Relacion_Padres_Del_Documento,
            Entre_Fechas,
            Primero_Ingresado,
            Ultimo_Ingresado,
            Ultimo_PorPuntoVenta,
            Saldo_Pendiente,
            Saldo_Pendiente_FechaVenc,
            Monto_Total,
            NoAsociados,
            Por_Autorizacion_Pendiente,
            Por_Autorizado_PorPuntoVenta,
            Por_Respaldo_Pendiente,
            Por_Respaldo_EnProceso,
            Todos,
            PorTipoDocumRangoFechaPreEmisionOrConCae,
            NumeroOrden,
            EN_BASE_LOCAL_SIN_PUNTO_DE_VENTA,
            ParaReportes,
            PorNumero,
            ConDomicilioCliente,
            ConDomicilioClienteYOmitidos,
            Sin_Detalle,
            Sin_Detalle_y_Omitidos,
            // Names the callers use for the same loads.
            Recibos = Entre_Fechas, Recibos_Tipo_Comprobante = Entre_Fechas,
            /// <summary>
            /// Each extra name takes the numeric value of its target. Cargar.SoloTotales and
            /// Cargar.JustCabecera both equal Por_ID (3), so they reach exactly the same branch
            /// wherever Cargar is switched on or compared.
            /// </summary>
            PorId = Por_ID, Id = Por_ID, por_id = Por_ID, PorCAE = Por_CAE, PorEntidadCUITPVentaImpreso = Por_Entidad_CUIT_PVenta_Impreso, PorPventaTipoDocLetraImpreso = Por_Datos_Tipo_PVenta_Letra_Numero_Regimen, PrimeroInsertado = Primero_Ingresado, UltimoInsertado = Ultimo_Ingresado, ultimo_procesado_por_pvta = Ultimo_PorPuntoVenta, TIPO_LETRA_PV_NUMERO = Ultimo_PorPuntoVenta, TODOS = Todos, SoloPorFechas = Entre_Fechas, PendientesAutorizacionElectronica = Por_Autorizacion_Pendiente, TODOS_PENDIENTES_POR_PUNTO_VENTA = Por_Autorizacion_Pendiente, POR_ENTIDAD = Por_Entidad_ID, DocumentosPorDeudaPendientePorFechaEmision = Saldo_Pendiente, DocumentosPorDeudaPendientePorVencimiento = Saldo_Pendiente_FechaVenc, PorIdReciboNoAnulado = Por_Relacion_Hijos_Del_Documento, SoloIdDocum = Por_ID, Basico = Ultimo_Ingresado,
            POR_CODIGO_AFIP = Por_CAE, JustCabecera = Por_ID, SoloTotales = Por_ID, Minimo = Por_ID, CARGAR_ITEMS = Por_ID, POR_LETRA = Ultimo_PorPuntoVenta, POR_FECHA = Ultimo_PorPuntoVenta, DatosComprobante = Por_Entidad_CUIT_PVenta_Impreso, AMBOS_DETALLES = Por_Entidad_CUIT_PVenta_Impreso, TODO = Por_Entidad_CUIT_PVenta_Impreso,
            /// <summary>
            /// These seven names, along with Recibos, Recibos_Tipo_Comprobante, SoloPorFechas and
            /// FormaPago, all collapse onto Entre_Fechas (9). A caller passing Clientes or
            /// Proveedores gets the same load as one passing Entre_Fechas.
            /// </summary>
            TipoDocumYLetra = Entre_Fechas, Cabecera = Entre_Fechas, SoloEncabezado = Entre_Fechas, SoloUsuario = Entre_Fechas, TodosConPermisos = Entre_Fechas, Clientes = Entre_Fechas, Proveedores = Entre_Fechas,
            Reportes = Por_Entidad_ID, NUMEROS = Por_Entidad_ID, Entidad = Por_Entidad_ID, Por_EntidadYFechaYTipo = Por_Entidad_ID, CCEntidades = Por_Entidad_ID, CUENTA_CORRIENTE_CLIENTE = Por_Entidad_ID,
            JustDocumentosPadresDeId = Por_Relacion_Padres_Del_Documento, JustDocumentosHijosDeId = Por_Relacion_Hijos_Del_Documento, Padre = Por_ID_Documento_Padre,
            ImputacionReciboSalVar = Por_Relacion_Padres_Del_Documento, PadreSalVar = Por_ID_Documento_Padre, PorDocumentoImputado = Por_Relacion_Padres_Del_Documento,
            ImputacionesOrdenDePago = Por_Relacion_Hijos_Del_Documento, DestinoImputacion = Por_Relacion_Hijos_Del_Documento,
            /// <summary>
            /// All three names equal Saldo_Pendiente (13), so filtering by due date needs
            /// Saldo_Pendiente_FechaVenc (14), not one of these.
            /// </summary>
            CargaSoloDocumentosNoPagados = Saldo_Pendiente, DOCUMENTOS_PENDIENTES = Saldo_Pendiente, DocumentosPendientesImputarCompletasEntreFechas = Saldo_Pendiente,
            /// <summary>
            /// Hijo equals Por_ID_Documento_Padre (6), the same value as Padre, so code receiving
            /// the value cannot tell the two names apart.
            /// </summary>
            CargaMinima = Por_Relacion_Hijos_Del_Documento, Hijo = Por_ID_Documento_Padre, FormaPago = Entre_Fechas, Por_rsocialNoEnEntidades = NoAsociados, EN_BASE_LOCAL_PUNTO_DE_VENTA = Ultimo_PorPuntoVenta, Documentos = Por_Relacion_Padres_Del_Documento
        }

        /// <summary>
        /// Payment loads have two values: Por_ID at 0 and Por_UltimoPago_Por_MedioPago at 1. Id and
        /// PorIdPAgo equal the first, and EntidadEnCuenta and Siguiente equal the second.
        /// </summary>
        public enum CargarPago
        {
            Por_ID,
            Por_UltimoPago_Por_MedioPago,
            // Names the callers use for the same loads.
            Id = Por_ID, PorIdPAgo = Por_ID, EntidadEnCuenta = Por_UltimoPago_Por_MedioPago, Siguiente = Por_UltimoPago_Por_MedioPago
        }

        /// <summary>
        /// Callback type that takes a Documento and returns nothing; any matching method or lambda
        /// can be assigned to it or combined with +=.
        /// </summary>
        public delegate void DelegadoDocumento(Documento documento);

        /// <summary>
        /// Callback that receives a new state as plain text; nothing here limits what the string
        /// may contain.
        /// </summary>
        public delegate void DelegadoNuevoEstado(string estado);
    }
}
