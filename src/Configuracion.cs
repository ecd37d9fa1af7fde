using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;

public partial class Configuracion
{
    #region CONFIG_ACTUAL

    /// <summary>
    /// Dates earlier than this are the lower bound for accepted dates.
    /// </summary>
    public static DateTime       fecha_minima_aceptable     = new DateTime(2016, 05, 01);
    public static bool           low_level_log              = false;
    public static bool           CancelaVerificacionFechaGlobal;
    public static bool           GrabaLogFacturador;
    public static bool           sistemaMalCerrado          = false;
    public static bool           informaCierre              = false;
    public static bool           tengoInternet              = false;

    public static bool           respaldoActivo             = false;

    private static bool          _protocoloSSLManual        = false;
    private static SecurityProtocolType _protocoloSSL;
    #endregion

    #region   --------------   VARIABLES RELACIONADAS CON EL INSTALADOR   --------------

    public static string nombre_producto   = "DELTÀ";
    public static int    version_base      = 1;
    public static int    version_bugfix    = 36;
    public static string RespuestaArgumentoWAY;
    public static bool RecibeUpdates = true;
    public static int version_base_licencia = 0;

    #endregion

    #region CONFIG_ACTUAL

    public static int    identificador_configuracion;
    /// <summary>
    /// Computed once when the type is first touched. It feeds the log paths below, so it must be
    /// declared before CarpetaLog.
    /// </summary>
    public static string NombreMaquina              = Utils.ObtenerNombreMaquina();

    public static string IdentificadorSistema       = string.Empty;

    public static int    MainWidth;
    public static int    MainHeight;
    public static string NameSpace            = string.Empty;
    /// <summary>
    /// Captured once at type load. It does not advance by itself, and the log folder and the
    /// GuardarParametros label depend on it.
    /// </summary>
    public static DateTime FechaActual = DateTime.Now;



    private static bool  _ActualizacionPendiente    = false;

    public static string NombreLogSistema;
    public static string NombreLogAsistente;
    public static string NombreLogImpresoraFiscal;
    public static string NombreLogErrores;
    public static string NombreLogActualizador;
    public static string NombreLogFacturador;
    public static string NombreLogBaseDatos;

    public static string PrefijoProcessID           = "PID-";

    public static string Texto_RG5003               = "IVA: Responsable Inscripto  |  Operación Sujeta a Retención de Impuesto a las Ganancias RG 5003";

    /// <summary>
    /// Static initializers run in text order. Every folder below depends on CarpetaSistema being
    /// declared first.
    /// </summary>
    public static string CarpetaSistema             = Utils.DirectorioActualSinBarraFinal(Application.ExecutablePath);
    public static string CarpetaDLLs                = Utils.PathCombinar(CarpetaSistema, _Constantes.Directorio_DLLs);
    public static string CarpetaTemporal            = Utils.PathCombinar(CarpetaSistema, _Constantes.Directorio_Temporal);
    public static string CarpetaPDF                 = Utils.PathCombinar(CarpetaSistema, _Constantes.Directorio_PDFs);
    /// <summary>
    /// The log folder is fixed at type load from the machine name and the FechaActual formatted
    /// date. It changes only when ActualizarCarpetaLog runs.
    /// </summary>
    public static string CarpetaLog                 = Utils.PathCombinar(CarpetaSistema, _Constantes.Directorio_Log_Ruta_Relativa, NombreMaquina, FechaActual.ToString(_Constantes.Formato_Fecha_Ajuste_Archivos));
    public static string ArchivoLogSistema          = Utils.PathCombinar(CarpetaLog, _Constantes.Nombre_Log_Sistema);
    public static string ArchivoLogAsistente        = Utils.PathCombinar(CarpetaLog, _Constantes.Nombre_Log_Asistente);
    public static string ArchivoLogImpresoraFiscal  = Utils.PathCombinar(CarpetaLog, _Constantes.Nombre_Log_Impresora_Fiscal);
    public static string ArchivoLogErrores          = Utils.PathCombinar(CarpetaLog, _Constantes.Nombre_Log_Errores);
    public static string ArchivoLogActualizador     = Utils.PathCombinar(CarpetaLog, _Constantes.Nombre_Log_Actualizador);
    public static string ArchivoLogFacturador       = Utils.PathCombinar(CarpetaLog, _Constantes.Nombre_Log_Facturador);
    public static string ArchivoLogBaseDatos        = Utils.PathCombinar(CarpetaLog, _Constantes.Nombre_Log_BaseDatos);

    public static string ListaPrecioMaestraNombre   = "LISTA DE PRECIOS MAESTRA";
    public static string ListaPrecioMaestraTecla    = "F12";

    public static string DirectorioServicios        = CarpetaSistema;

    public static string ArchivoQueriesUpdate       = "DELTA_query_intranet.txt";

    /// <summary>
    /// An amount cap used for cash invoices to final consumers.
    /// </summary>
    public static decimal FacturasMontoMaximoEfectivoCF = 0;
    /// <summary>
    /// An amount cap used for electronic invoices to final consumers.
    /// </summary>
    public static decimal FacturasMontoMaximoElectronicoCF = 5000;

    /// <summary>
    /// The number of vouchers sent per request.
    /// </summary>
    public static int AFIP_FE_MaxCompTotXRequest = 1;

    /// <summary>
    /// The maximum number of characters allowed in an item description.
    /// </summary>
    public static int Caracteres_Maximos_Articulo_Descripcion = 150;

    public static long AFIP_CUIT_Test;
    public static string AFIP_Cert_Password_Test;
    public static string AFIP_FE_Login_Test_URL;
    public static string AFIP_FE_WS_Test_URL;
    public static string AFIP_FCEMP_WS_Test_URL;
    public static string AFIP_PersonaService_WS_Test_URL;

    public static string AFIP_Cert_Password_Produccion;
    public static string AFIP_FE_Login_Produccion_URL;
    public static string AFIP_FE_WS_Produccion_URL;
    public static string AFIP_FCEMP_WS_Produccion_URL;
    public static string AFIP_PersonaService_WS_Produccion_URL;
    public static string AFIP_LoginTicket_Produccion_Propio;
    public static string AFIP_CRTKEY_Propio_Password;

    private static string _registroDelta;
    private static string _registroGestion;

    public static string EjecutableSistema = _Constantes.ExeDelta;
    public static string EjecutableSistemaNuevo = _Constantes.ExeDelta_Alt;
    public static string EjecutableAsistente;

    public static string DLL_Hasar_Vieja_Tecnologia = _Constantes.DllResourceName_Hasar_Viejo;

    #endregion



    #region VARIABLES PARA EL ASISTENTE

    public static bool    DB_Base_por_argumento     = false;

    /// <summary>
    /// The default port. DB_Puerto_Respaldo is the alternative, and DB_Puerto_seleccionado stays 0
    /// until one is chosen.
    /// </summary>
    public static int    DB_Puerto_Defecto          = 10232;
    public static int    DB_Puerto_Respaldo         = 10212;
    public static string DB_Base                    = "delta_genesis";
    public static string DB_Usuario                 = "delta";
    public static string DB_Password                = "delta";
    public static int    DB_Puerto_seleccionado     = 0;

    public static string DB_EjecutableServicio      = _Constantes.MySQLServiceFile;
    public static string DB_EjecutableConsola       = _Constantes.MySQLConsoleFile;
    public static string DB_MySQLZip                = _Constantes.MySQLZip;
    public static string DB_MySQLDumpZip            = _Constantes.MySQLDumpZip;
    public static string DB_EjecutableMySQL         = _Constantes.MySQLFile;
    public static string DB_EjecutableMySQLDump     = _Constantes.MySQLDumpFile;
    public static string DB_SQL_Init                = _Constantes.DbScriptID;

    public static string DB_NombreServicio          = _Constantes.ServiceName;
    public static string DB_RutaMySQL               = "MYSQL";

    public static string DB_NombreReglaFirewallEjecutable = _Constantes.FirewallRule_App;
    public static string DB_NombreReglaFirewallPuerto     = _Constantes.FirewallRule_FW;

    #endregion

    #region ARGUMENTOS

    public static string Argumento_DB_Base          = "DB_Base";
    public static string Argumento_Asistente        = "asistente";
    public static string Argumento_Identificador_Configuracion = "asistente_id";
    public static string Argumento_UsuarioWindows   = "WindowsUser";
    public static string Argumento_Puerto           = "P";
    public static string Argumento_CUITInicio       = "CUIT_Log";
    public static string Argumento_Registrar_DLL    = "RegisterDLL";
    public static string Argumento_Asistente_Bypass_Check = "BypassFullCheckAsistente";
    public static string Argumento_BorrarArchivo    = "BorrarArchivo";
    public static string Argumento_WhoAreYou        = "DoYouSpeakNodejs";
    public static string Argumento_LowLevelLog      = "LowLevelLog";
    public static string Argumento_TimeoutCOM       = "timeoutCOM:";
    public static string Argumento_BaudiosCOM       = "baudiosCOM:";

    /// <summary>
    /// The separator used when dictionaries are written as text.
    /// </summary>
    private static string Delimitador_Diccionario   = " | ";

    #endregion

    #region CONFIG  Proxy
    
    public static bool Proxy_Activo = false;
    public static string Proxy_Host = string.Empty;
    public static int Proxy_Puerto = 8080;
    public static bool Proxy_Usar_Credenciales_Personalizadas = false;
    public static string Proxy_Usuario = string.Empty;
    public static string Proxy_Password = string.Empty;
    public static string Proxy_Dominio = string.Empty;

    #endregion


    #region CONFIG POR SESION   y ..

    public static string UltimaVersionUsada         = string.Empty;

    /// <summary>
    /// MaxValue means no date has been set yet.
    /// </summary>
    public static DateTime    ACTDate = DateTime.MaxValue;
    public static int    MFact;
    public static short  CME;
    public static string msactv = string.Empty;

    public static bool   LogueaActivacion           = false;
    public static bool   LogueaIdentificador        = false;

    public static bool   IngresoAutomatico          = false;

    public static bool   FuerzaFacturaFiscal        = false;
    public static bool   FuerzaTiqueFiscal          = false;

    public static bool   Replica_Activa             = false;

    public static bool   UsaColoresDefecto          = false;

    public static bool   FacturarMonedaLocal        = false;

    public static bool   ImportadorEntidadesConcatenarSaltoLinea;
    public static bool   ImportadorEntidadesConcatenarEspacio;
    public static bool   ImportadorEntidadesNoConcatenarVacias;
    public static bool   ImportadorEntidadesNoInsertar;

    public static bool   AbortarThreadsFinalizados = false;

    public static string NombreBase                 = string.Empty;
    public static string Replica_Host               = string.Empty;
    public static int    Replica_Puerto             = 0;

    /// <summary>
    /// Refreshed from Parametros.Pais each time CargarParametros runs.
    /// </summary>
    public static sbyte  Pais                       = 0;

    public static string ImpresoraDefecto           = string.Empty;
    public static int    ImpresoraCopiasDefecto     = 0;

    public static int    ID_BalanzaConfigurada      = 0;

    #endregion

    #region CONFIG POR USUARIOS (tambien registro)

    public static int   IDEmpresaDefecto           = 0;
    public static int   IDSucursalDefecto          = 0;

    public static bool  NoPreguntarBase            = false;
    public static bool  RespaldoLocal;
    public static bool  RespaldoRemoto;

    #endregion

    #region CONFIGURACION INTERNA DEL SISTEMA

    /// <summary>
    /// Keyed by short. It is shared process-wide and is not synchronized.
    /// </summary>
    public static Dictionary<short, string> KeysSistema = new Dictionary<short, string>();

    #endregion

    #region VARIABLES DE CONFIGURACION POR SESION

    public static bool       SesionIniciada                        = false;

    public static DeltaGestion.Objetos.UsuarioSistema        UsuarioActivo                         = null;
    private static DeltaGestion.Objetos.Sucursal   _sucursalActiva                      = null;
    private static DeltaGestion.Objetos.Sucursal   _ultimaSucursalActiva                = null;
    private static DeltaGestion.Objetos.Sucursal   _siguienteSucursalActiva             = null;


    /// <summary>
    /// Point-of-sale settings are keyed by point-of-sale number. Missing keys are not defaulted
    /// here.
    /// </summary>
    public static Dictionary<short, string> PuntosVenta_Impresoras        = new Dictionary<short, string>();
    public static Dictionary<short, short>  PuntosVenta_PuertosCOM         = new Dictionary<short, short>();
    public static Dictionary<short, short>  PuntosVenta_ImpresionAut       = new Dictionary<short, short>();
    public static Dictionary<short, short>  PuntosVenta_EmailAut           = new Dictionary<short, short>();
    public static Dictionary<short, short>  PuntosVenta_AutInmediata       = new Dictionary<short, short>();

    public static Dictionary<short, short>  PuntosVenta_TamanoHoja         = new Dictionary<short, short>();
    public static Dictionary<short, short>  PuntosVenta_ImprimeLogo        = new Dictionary<short, short>();

    public static Dictionary<short, short>  PuntosVenta_ModoPrueba         = new Dictionary<short, short>();

    public static Dictionary<short, short>  PuntosVenta_GrabaLog           = new Dictionary<short, short>();

    #endregion

    #region VARIABLES PARA FACTURAR POR LOTE

    /// <summary>
    /// Batch invoicing settings are keyed by int. Each dictionary holds one setting per key.
    /// </summary>
    public static Dictionary<int,  int>     FacLotePedidos_IDClienteDefecto = new Dictionary<int, int>();
    public static Dictionary<int,  bool>    FacLotePedidos_DividirFacturas  = new Dictionary<int, bool>();
    public static Dictionary<int,  decimal> FacLotePedidos_ImporteMaximo    = new Dictionary<int, decimal>();
    public static Dictionary<int,  bool>    FacLotePedidos_AsociarPago      = new Dictionary<int, bool>();
    public static Dictionary<int,  short>   FacLotePedidos_IDMedioPagoAsociado = new Dictionary<int, short>();
    public static Dictionary<int,  short>   FacLotePedidos_IDPuntoVenta     = new Dictionary<int, short>();
    public static Dictionary<int,  short>   FacLotePedidos_PedidosMismoCliente = new Dictionary<int, short>();

    #endregion

    #region VARIABLES PARA IMPOPRTAR DESDE EXCEL

    /// <summary>
    /// Paths to the Excel files last used for each import type.
    /// </summary>
    public static List<string> RutasExcelPedidos = new List<string>();
    public static List<string> RutasExcelArticulos = new List<string>();
    public static List<string> RutasExcelEntidades = new List<string>();
    public static List<string> RutasExcelRubros = new List<string>();

    public static List<string> RutasExcelMarcas = new List<string>();
    public static List<string> RutasExcelRepresentantes = new List<string>();
    public static List<string> RutasExcelComprobantesCompra = new List<string>();
       
    /// <summary>
    /// Maps a column label to a column index for each import type.
    /// </summary>
    public static Dictionary<string,  short>      ColumnasExcelPedidos = new Dictionary<string, short>();
    public static Dictionary<string,  short>      ColumnasExcelArticulos = new Dictionary<string, short>();
    public static Dictionary<string, short>      ColumnasExcelEntidades = new Dictionary<string, short>();
    public static Dictionary<string,  short>      ColumnasExcelRubros = new Dictionary<string, short>();

    public static Dictionary<string, short>      ColumnasExcelMarcas = new Dictionary<string, short>();
    public static Dictionary<string, short>      ColumnasExcelRepresentantes = new Dictionary<string, short>();
    public static Dictionary<string, short>      ColumnasExcelComprobantesCompra = new Dictionary<string, short>();

    public static Dictionary<string,  string>     AsociacionImportacionEntidadTipoInscripciones = new Dictionary<string, string>();
    public static Dictionary<string,  string>     AsociacionImportacionEntidadCondicionesVenta = new Dictionary<string, string>();
    public static Dictionary<string, string>     AsociacionImportacionEntidadProvincias = new Dictionary<string, string>();
    public static Dictionary<string, string>     AsociacionImportacionEntidadPaises = new Dictionary<string, string>();
    public static Dictionary<string,  string>     AsociacionImportacionEntidadListasPrecio = new Dictionary<string, string>();
    public static Dictionary<string,  string>     AsociacionImportacionEntidadColumnasConcatenadas = new Dictionary<string, string>();

    public static Dictionary<string,  string>     AsociacionImportacionProductosMonedas = new Dictionary<string, string>();
    public static Dictionary<string,  string>     AsociacionImportacionProductosManejoStock = new Dictionary<string, string>();
    public static Dictionary<string,  string>     AsociacionImportacionProductosTipoImpInterno = new Dictionary<string, string>();
    public static Dictionary<string,  string>     AsociacionImportacionProductosIndPesables = new Dictionary<string, string>();

    public static Dictionary<string,  string>     AsociacionImportacionComprobantesCompraTiposDocumento = new Dictionary<string, string>();
    public static Dictionary<string,  string>     AsociacionImportacionComprobantesCompraCondicionesVenta = new Dictionary<string, string>();

    public static int                             AsociacionImportacionProductosListaManualID = 0;
    
    #endregion

    #region CONFIGURACIONES PARA BUSQUEDAS POR DEFECTO

    public static string filtroDefectoBusquedaEntidades = string.Empty;
    public static string filtroDefectoBusquedaArticulos = string.Empty;
    public static string filtroDefectoModificarArticulos = string.Empty;

    public static string ARBAExportPercepLoteDefecto = string.Empty;

    #endregion

    #region CONFIGURACIONES INDIVIDUALES

    public static string RutaExcelPedidosSeleccionada = string.Empty;
    public static string RutaExcelArticulosSeleccionada = string.Empty;
    public static string RutaExcelEntidadesSeleccionada = string.Empty;
    public static string RutaExcelRubrosSeleccionada = string.Empty;
    public static string RutaExcelMarcasSeleccionada = string.Empty;
    public static string RutaExcelRepresentantesSeleccionada = string.Empty;
    public static string RutaExcelComprobantesCompra = string.Empty;

    public static int IndexFilaExcelPedidos = 0;
    public static int IndexFilaExcelArticulos = 0;
    public static int IndexFilaExcelEntidades = 0;
    public static int IndexFilaExcelComprobantesCompra = 0;

    public static int IndexFilaExcelEntidadesInscripDefecto = 0;
    public static int IndexFilaExcelEntidadesCondVentaDefecto = 0;
    public static int IndexFilaExcelEntidadesPaisDefecto = 0;
    public static int IndexFilaExcelEntidadesProvinciaDefecto = 0;
    public static int IndexFilaExcelEntidadesListaDefecto = 0;
    public static int IndexFilaExcelRubros = 0;
    public static int IndexFilaExcelMarcas = 0;
    public static int IndexFilaExcelRepresentantes = 0;

    public static int IndexMonedaArticulos = 0;
    public static int IndexIVAArticulos = 0;

    public static int IndexComprobantesCompraTipo = 0;
    public static int IndexComprobantesCompraLetra = 0;
    public static int IndexComprobantesCompraCondVenta = 0;

    public static bool ExcelArticulosIncluyeIVA = false;
    public static bool ExcelArticulosControlaStock = false;
    public static bool ExcelArticulosEsPesable = false;
    public static bool ExcelArticulosImpIntPorcentual = false;

    public static bool ExcelPedidosIncluyeIVA = false;
    public static bool ExcelComprobantesCompraIncluyeIVA = false;
    public static bool ExcelComprobantesCompraSinDeuda = false;

    public static bool FacturadorPreciosManualIncluyenIVA = false;
    public static bool FacturadorPresupuestoPreciosManualIncluyenIVA = false;
    public static bool FacturadorPresupuestoIncluyeImpuestos = false;
    public static bool FacturadorPresupuestoA4Completa = false;
    public static bool FacturadorPedidoIncluyeImpuestos = false;
    public static bool FacturadorPedidoConservaPrecios = false;
    public static bool FacturadorPedidoPreciosManualIncluyenIVA = false;
    public static bool IngresoComprasPreciosManualIncluyenIVA = false;
    public static bool IngresoComprasAfectaStock = false;

    public static bool ListaDePreciosMuestraNombre = false;
    public static bool FacturadorPedidoA4Completa = false;

    #endregion

    #region CONFIGURACIONES INDIVIDUALES DE EXPORTACION

    public static string SIAPExportacionVentas = string.Empty;
    public static string SIAPExportacionAlicuotasV = string.Empty;

    public static string RespaldoManualRutaDefecto = string.Empty;

    public static string IIBB_BuenosAires_Percepcion_RutaPadron = string.Empty;
    public static string IIBB_BuenosAires_Retencion_RutaPadron = string.Empty;

    public static string ARBAExportacionPercepciones = string.Empty;
    public static string ARBAExportacionRetenciones = string.Empty;

    public static string MisComprobantesAFIPRutaExportacion = string.Empty;

    public static string RutaReporteElectronicoFiscal = string.Empty;

    #endregion

    #region CONFIGURACIONES INDIVIDUALES DE FACTURACION

    public static bool Barcode_NoConfirmar_Descripcion = false;
    public static bool Barcode_NoConfirmar_Cantidad = false;
    public static bool Barcode_NoConfirmar_Precio = false;
    public static bool Barcode_NoConfirmar_UnidadMedida = false;
    public static bool Barcode_NoConfirmar_DescuentoUnitario = false;
    public static bool Barcode_NoConfirmar_Peso = false;
    public static bool Barcode_AgruparItems = false;

    public static bool FacturadorTeclado_NoConfirmar_Descripcion = false;
    public static bool FacturadorTeclado_NoConfirmar_Cantidad = false;
    public static bool FacturadorTeclado_NoConfirmar_Precio = false;
    public static bool FacturadorTeclado_NoConfirmar_UnidadMedida = false;
    public static bool FacturadorTeclado_NoConfirmar_DescuentoUnitario = false;
    public static bool FacturadorTeclado_NoConfirmar_Peso = false;
    public static bool FacturadorTeclado_ConfirmarTotal = false;

    public static bool FacturadorArticulos_ConfirmarListaPrecio = false;
    public static bool FacturadorArticulos_ConfirmarImpresion = false;

    public static bool FacturadorConfirmarFechasPeriodosMensuales = false;

    public static bool FacturadorReciboConfirmaTotalidadAbonada = false;

    public static bool PresupuestosNoConfirmarFechaVencimiento = false;
    public static bool PresupuestosNoConfirmarImpresion = false;
    public static bool PresupuestosNoConfirmarEnvioEmail = false;

    #endregion



    #region SOPORTE EN UN FORM

    public delegate void _parametrosCargados(bool cierraSesion);

    private static _parametrosCargados _eventoParametrosCargados;

    public delegate void _cambioEnActualizacion();
    private static _cambioEnActualizacion _eventoCambioEnActualizacion;

    #endregion

    
    
    

    #region VERSION ACTUAL   llegada en UPDATE 


    /// <summary>
    /// Maps each shipped file name to the label shown for it. The keys must match the file names
    /// exactly.
    /// </summary>
    public static Dictionary<string, string> Lista_DLLs = new Dictionary<string, string>()
    {
        {"Delta.exe", "Sistema"},
        {"IntegradorDU.exe", "Asistente"},
        {"ImpresoraDU.exe", "Integrador Fiscal Argentina"},
        {"Login.exe", "Expirador / Activador"},
        {"uAutoUpdate_v2.1.1.4.dll", "Actualizador"}
    };





    #endregion

    #region validador

    public static string DB_IPHostMySQL             = _Constantes.LocalIP;
    /// <summary>
    /// The value is in seconds if the connector follows the usual MySQL convention.
    /// </summary>
    public static int    DB_ConnTimeout             = 3600;

    /// <summary>
    /// Stored as an int with the TiposConexión values: 0 means not configured, 1 local, 2 remote.
    /// </summary>
    public static int    TipoConexion               = (int)TiposConexión.SinConfigurar;   //    LOCAL=1       REMOTO=2

    /// <summary>
    /// Uses the ValoresRespaldoRemotoAutomatico codes: 21 means on and 99 means off.
    /// </summary>
    public static int    ValorRespaldoRemotoAutomatico = (int)ValoresRespaldoRemotoAutomatico.Desactivado;//    ON=21       OFF=99
    public static bool   MuestraOpcionCertificadoAFIP= false;

    /// <summary>
    /// The wait time and baud rate for the COM port. They can be changed through the timeoutCOM:
    /// and baudiosCOM: arguments.
    /// </summary>
    public static int    EsperaCOM                  = 300;
    public static int    BaudiosCOM                 = 9600;

    #endregion



    #region PARAMETROS DE EMPRESA HARDCODEADOS

    /// <summary>
    /// Keys are the public field names read by reflection in GuardarConfiguracion. Values are the
    /// registry value names. A key without a matching public static field is skipped when saving.
    /// </summary>
    private static Dictionary<string, string> _VariablesClave = new Dictionary<string, string>()
    {
        #region Cuit

        {"Cuit", "Cuit"},

        {"Ultimo_sync_error_fecha", "Ultimo_sync_error_fecha"},
        {"Ultimo_sync_error_numero", "Ultimo_sync_error_numero"},
        {"Ultimo_sync_error_tabla", "Ultimo_sync_error_tabla"},
        {"Ultimo_sync_error_texto", "Ultimo_sync_error_texto"},

        {"Actualizaciones_autorizadas", "Actualizaciones_autorizadas"},
        {"Actualiz_autorizadas_desde", "Actualiz_autorizadas_desde"},
        {"Actualiz_autorizadas_hasta", "Actualiz_autorizadas_hasta"},

        #endregion

        {"Razon_social", "Razon_social"},
        {"Fecha_inicioactividades", "Fecha_inicioactividades"},
        {"Ingresos_brutos", "Ingresos_brutos"},

        {"Nombre_lista_maestra", "Nombre_lista_maestra"},
        {"TerminalParallaPOS", "TerminalParallaPOS"},
        {"SucursalParallaPOS", "SucursalParallaPOS"},
        {"CorreoParallaPOS", "CorreoParallaPOS"},

        #region Facturador

        {"Mail_server_smtp", "Mail_server_smtp"},
        {"Mail_puerto", "Mail_puerto"},
        {"Mail_ssl", "Mail_ssl"},
        {"Mail_responder_a", "Mail_responder_a"},
        {"Mail_cuenta", "Mail_cuenta"},
        {"Mail_password", "Mail_password"},
        {"Mail_texto_boton_enviar_por_mail", "Mail_texto_boton_enviar_por_mail"},
        {"Mail_texto_asunto", "Mail_texto_asunto"},
        {"Mail_texto_mensaje_utiliza_comandos", "Mail_texto_mensaje_utiliza_comandos"},
        {"Mail_texto_mensaje", "Mail_texto_mensaje"},

        {"Facturar_comportamiento_precio", "Facturar_comportamiento_precio"},
        {"Facturar_comportamiento_precio_ofertas", "Facturar_comportamiento_precio_ofertas"},
        {"Facturar_comportamiento_alicuotas", "Facturar_comportamiento_alicuotas"},
        {"Facturar_comportamiento_impresiones", "Facturar_comportamiento_impresiones"},
        {"Facturar_comportamiento_envioemail", "Facturar_comportamiento_envioemail"},
        {"Facturar_comportamiento_envioautseg", "Facturar_comportamiento_envioautseg"},
        {"Facturar_comportamiento_recalcprecios", "Facturar_comportamiento_recalcprecios"},
        {"Facturar_comportamiento_cuentacorriente", "Facturar_comportamiento_cuentacorriente"},
        {"Facturar_comportamiento_impresionautseg", "Facturar_comportamiento_impresionautseg"},
        {"Facturar_comportamiento_idpuntoventa", "Facturar_comportamiento_idpuntoventa"},
        {"Facturar_comportamiento_idmedio_defecto_efectivo", "Facturar_comportamiento_idmedio_defecto_efectivo"},
        {"Facturar_comportamiento_idmedio_defecto_electronico", "Facturar_comportamiento_idmedio_defecto_electronico"},
        {"Facturar_comportamiento_idlista_defecto_cte_inscripto", "Facturar_comportamiento_idlista_defecto_cte_inscripto"},
        {"Facturar_comportamiento_idlista_defecto_cte_nig", "Facturar_comportamiento_idlista_defecto_cte_nig"},

        {"Facturar_comportamiento_email_para_copia", "Facturar_comportamiento_email_para_copia"},
        {"Facturar_comportamiento_email_copia_ocultar", "Facturar_comportamiento_email_copia_ocultar"},

        {"Facturar_texto_encabezado_linea_1", "Facturar_texto_encabezado_linea_1"},
        {"Facturar_texto_encabezado_linea_2", "Facturar_texto_encabezado_linea_2"},
        {"Facturar_texto_encabezado_linea_3", "Facturar_texto_encabezado_linea_3"},

        {"Facturar_texto_final_ctacte_lineatotal", "Facturar_texto_final_ctacte_lineatotal"},
        {"Facturar_texto_final_ctacte_lineasaldo", "Facturar_texto_final_ctacte_lineasaldo"},
        {"Facturar_texto_final_ctacte_lineadisponible", "Facturar_texto_final_ctacte_lineadisponible"},
        {"Facturar_texto_final_ctacte_lineavencimiento", "Facturar_texto_final_ctacte_lineavencimiento"},

        {"Facturar_texto_final_linea_1", "Facturar_texto_final_linea_1"},
        {"Facturar_texto_final_linea_2", "Facturar_texto_final_linea_2"},
        {"Facturar_texto_final_linea_3", "Facturar_texto_final_linea_3"},

        {"Facturar_texto_final_pie_pagina", "Facturar_texto_final_pie_pagina"},

        {"Facturar_N_Copias_Descripcion_Primera", "Facturar_N_Copias_Descripcion_Primera"},
        {"Facturar_N_Copias_Descripcion_Segunda", "Facturar_N_Copias_Descripcion_Segunda"},
        {"Facturar_N_Copias_Descripcion_Tercera", "Facturar_N_Copias_Descripcion_Tercera"},
        {"Facturar_N_Copias_Descripcion_Cuarta", "Facturar_N_Copias_Descripcion_Cuarta"},
        {"Facturar_N_Copias_Descripcion_Quinta", "Facturar_N_Copias_Descripcion_Quinta"},

        {"Pres_Texto_Condiciones_A", "Pres_Texto_Condiciones_A"},
        {"Pres_Texto_Pie_A", "Pres_Texto_Pie_A"},
        {"Pres_Texto_Pie_Facturador_A", "Pres_Texto_Pie_Facturador_A"},
        {"Pres_Texto_Condiciones_B", "Pres_Texto_Condiciones_B"},
        {"Pres_Texto_Pie_B", "Pres_Texto_Pie_B"},
        {"Pres_Texto_Pie_Facturador_B", "Pres_Texto_Pie_Facturador_B"},
        {"Pres_Texto_Condiciones_C", "Pres_Texto_Condiciones_C"},
        {"Pres_Texto_Pie_C", "Pres_Texto_Pie_C"},
        {"Pres_Texto_Pie_Facturador_C", "Pres_Texto_Pie_Facturador_C"},
        {"Pres_Texto_Condiciones_D", "Pres_Texto_Condiciones_D"},
        {"Pres_Texto_Pie_D", "Pres_Texto_Pie_D"},
        {"Pres_Texto_Pie_Facturador_D", "Pres_Texto_Pie_Facturador_D"},
        {"Pres_Texto_Condiciones_E", "Pres_Texto_Condiciones_E"},
        {"Pres_Texto_Pie_E", "Pres_Texto_Pie_E"},
        {"Pres_Texto_Pie_Facturador_E", "Pres_Texto_Pie_Facturador_E"},

        {"Comprobantes_sincronizar_nuevos", "Comprobantes_sincronizar_nuevos"},
        {"Comprobantes_borrar_desactivados", "Comprobantes_borrar_desactivados"},

        {"Coeficiente_redondeo", "Coeficiente_redondeo"},
        {"Coeficiente_exacto", "Coeficiente_exacto"},

        {"Backup_ultima_realizacion", "Backup_ultima_realizacion"},
        {"Backup_tablas_ordenadas", "Backup_tablas_ordenadas"},
        {"Backup_tablas_excluidas", "Backup_tablas_excluidas"},

        #endregion

        #region facturacion electronica

        {"FE_certificado_nombre_archivo", "FE_certificado_nombre_archivo"},
        {"FE_certificado_ruta_archivo", "FE_certificado_ruta_archivo"},
        {"FE_certificado_password", "FE_certificado_password"},
        {"FE_certificado_ultima_password_usada", "FE_certificado_ultima_password_usada"},
        {"FE_certificado_path_clave_privada", "FE_certificado_path_clave_privada"},
        {"FE_certificado_path_clave_publica", "FE_certificado_path_clave_publica"},
        {"Precios_redondear_tipo", "Precios_redondear_tipo"},
        {"Precios_redondear_coeficiente", "Precios_redondear_coeficiente"},
        {"Precios_decimales_coeficiente", "Precios_decimales_coeficiente"},
        {"Precios_decimales_cantidad", "Precios_decimales_cantidad"},
        {"Afip_Url_Certificado_Homologacion", "Afip_Url_Certificado_Homologacion"},
        {"Afip_Url_Certificado_Produccion", "Afip_Url_Certificado_Produccion"},
        
        {"FE_ImportesMinimos", "FE_ImportesMinimos"},
        {"FE_Proxy_para_AFIP", "FE_Proxy_para_AFIP"},

        #endregion

        #region decimales 

        {"Decimales_p", "Decimales_p"},
        {"Decimales_n", "Decimales_n"},

        #endregion

        #region Configuracion de esta PC (campos de Configuracion que se guardan antes de GuardarConfiguracion)

        {"TipoConexion", "TipoConexion"}, {"DB_IPHostMySQL", "DB_IPHostMySQL"}, {"DB_Usuario", "DB_Usuario"}, {"DB_Password", "DB_Password"}, {"NoPreguntarBase", "NoPreguntarBase"},
        {"Replica_Activa", "Replica_Activa"}, {"Replica_Host", "Replica_Host"}, {"Replica_Puerto", "Replica_Puerto"},
        {"IngresoAutomatico", "IngresoAutomatico"}, {"IDEmpresaDefecto", "IDEmpresaDefecto"}, {"IDSucursalDefecto", "IDSucursalDefecto"}, {"KeysSistema", "KeysSistema"}, {"UltimaVersionUsada", "UltimaVersionUsada"}, {"sistemaMalCerrado", "sistemaMalCerrado"}, {"informaCierre", "informaCierre"},
        {"ValorRespaldoRemotoAutomatico", "ValorRespaldoRemotoAutomatico"}, {"RespaldoLocal", "RespaldoLocal"}, {"RespaldoRemoto", "RespaldoRemoto"}, {"RespaldoManualRutaDefecto", "RespaldoManualRutaDefecto"},
        {"Proxy_Activo", "Proxy_Activo"}, {"Proxy_Host", "Proxy_Host"}, {"Proxy_Puerto", "Proxy_Puerto"}, {"Proxy_Usar_Credenciales_Personalizadas", "Proxy_Usar_Credenciales_Personalizadas"}, {"Proxy_Usuario", "Proxy_Usuario"}, {"Proxy_Password", "Proxy_Password"}, {"Proxy_Dominio", "Proxy_Dominio"},
        {"PuntosVenta_GrabaLog", "PuntosVenta_GrabaLog"},
        {"PuntosVenta_Impresoras", "PuntosVenta_Impresoras"}, {"PuntosVenta_ImpresionAut", "PuntosVenta_ImpresionAut"}, {"PuntosVenta_EmailAut", "PuntosVenta_EmailAut"}, {"PuntosVenta_AutInmediata", "PuntosVenta_AutInmediata"}, {"PuntosVenta_TamanoHoja", "PuntosVenta_TamanoHoja"}, {"PuntosVenta_ImprimeLogo", "PuntosVenta_ImprimeLogo"}, {"PuntosVenta_ModoPrueba", "PuntosVenta_ModoPrueba"},
        {"FacLotePedidos_IDClienteDefecto", "FacLotePedidos_IDClienteDefecto"}, {"FacLotePedidos_DividirFacturas", "FacLotePedidos_DividirFacturas"}, {"FacLotePedidos_ImporteMaximo", "FacLotePedidos_ImporteMaximo"}, {"FacLotePedidos_AsociarPago", "FacLotePedidos_AsociarPago"}, {"FacLotePedidos_IDMedioPagoAsociado", "FacLotePedidos_IDMedioPagoAsociado"}, {"FacLotePedidos_IDPuntoVenta", "FacLotePedidos_IDPuntoVenta"}, {"FacLotePedidos_PedidosMismoCliente", "FacLotePedidos_PedidosMismoCliente"},
        {"RutasExcelMarcas", "RutasExcelMarcas"}, {"ColumnasExcelEntidades", "ColumnasExcelEntidades"}, {"ColumnasExcelMarcas", "ColumnasExcelMarcas"}, {"RutaExcelMarcasSeleccionada", "RutaExcelMarcasSeleccionada"}, {"IndexFilaExcelMarcas", "IndexFilaExcelMarcas"}, {"AsociacionImportacionEntidadColumnasConcatenadas", "AsociacionImportacionEntidadColumnasConcatenadas"},
        {"ExcelArticulosIncluyeIVA", "ExcelArticulosIncluyeIVA"}, {"ExcelArticulosControlaStock", "ExcelArticulosControlaStock"}, {"ExcelArticulosEsPesable", "ExcelArticulosEsPesable"}, {"ExcelArticulosImpIntPorcentual", "ExcelArticulosImpIntPorcentual"}, {"ExcelPedidosIncluyeIVA", "ExcelPedidosIncluyeIVA"}, {"ExcelComprobantesCompraIncluyeIVA", "ExcelComprobantesCompraIncluyeIVA"}, {"ExcelComprobantesCompraSinDeuda", "ExcelComprobantesCompraSinDeuda"},
        {"FacturadorPresupuestoA4Completa", "FacturadorPresupuestoA4Completa"}, {"FacturadorPedidoA4Completa", "FacturadorPedidoA4Completa"}, {"PresupuestosNoConfirmarFechaVencimiento", "PresupuestosNoConfirmarFechaVencimiento"}, {"PresupuestosNoConfirmarImpresion", "PresupuestosNoConfirmarImpresion"}, {"PresupuestosNoConfirmarEnvioEmail", "PresupuestosNoConfirmarEnvioEmail"},
        {"FacturadorTeclado_NoConfirmar_Descripcion", "FacturadorTeclado_NoConfirmar_Descripcion"}, {"FacturadorTeclado_NoConfirmar_Cantidad", "FacturadorTeclado_NoConfirmar_Cantidad"}, {"FacturadorTeclado_NoConfirmar_Precio", "FacturadorTeclado_NoConfirmar_Precio"}, {"FacturadorTeclado_NoConfirmar_UnidadMedida", "FacturadorTeclado_NoConfirmar_UnidadMedida"}, {"FacturadorTeclado_NoConfirmar_DescuentoUnitario", "FacturadorTeclado_NoConfirmar_DescuentoUnitario"}, {"FacturadorTeclado_NoConfirmar_Peso", "FacturadorTeclado_NoConfirmar_Peso"},
        {"DeudaPor", "DeudaPor"}, {"UltimoFiltroDias", "UltimoFiltroDias"}, {"ReporteDeudaOrdenEntidades1", "ReporteDeudaOrdenEntidades1"}, {"ReporteDeudaOrdenEntidades2", "ReporteDeudaOrdenEntidades2"},
        {"ReporteDeudaOrdenEntidades3", "ReporteDeudaOrdenEntidades3"}, {"ReporteFiltrosDeudaDesde", "ReporteFiltrosDeudaDesde"},
        {"RutasExcelPedidos", "RutasExcelPedidos"}, {"RutasExcelArticulos", "RutasExcelArticulos"}, {"RutasExcelEntidades", "RutasExcelEntidades"}, {"RutasExcelRubros", "RutasExcelRubros"}, {"RutasExcelRepresentantes", "RutasExcelRepresentantes"}, {"RutasExcelComprobantesCompra", "RutasExcelComprobantesCompra"},
        {"ColumnasExcelPedidos", "ColumnasExcelPedidos"}, {"ColumnasExcelArticulos", "ColumnasExcelArticulos"}, {"ColumnasExcelRubros", "ColumnasExcelRubros"}, {"ColumnasExcelRepresentantes", "ColumnasExcelRepresentantes"}, {"ColumnasExcelComprobantesCompra", "ColumnasExcelComprobantesCompra"},
        {"AsociacionImportacionEntidadTipoInscripciones", "AsociacionImportacionEntidadTipoInscripciones"}, {"AsociacionImportacionEntidadCondicionesVenta", "AsociacionImportacionEntidadCondicionesVenta"}, {"AsociacionImportacionEntidadProvincias", "AsociacionImportacionEntidadProvincias"}, {"AsociacionImportacionEntidadPaises", "AsociacionImportacionEntidadPaises"}, {"AsociacionImportacionEntidadListasPrecio", "AsociacionImportacionEntidadListasPrecio"},
        {"AsociacionImportacionProductosMonedas", "AsociacionImportacionProductosMonedas"}, {"AsociacionImportacionProductosManejoStock", "AsociacionImportacionProductosManejoStock"}, {"AsociacionImportacionProductosTipoImpInterno", "AsociacionImportacionProductosTipoImpInterno"}, {"AsociacionImportacionProductosIndPesables", "AsociacionImportacionProductosIndPesables"}, {"AsociacionImportacionProductosListaManualID", "AsociacionImportacionProductosListaManualID"},
        {"AsociacionImportacionComprobantesCompraTiposDocumento", "AsociacionImportacionComprobantesCompraTiposDocumento"},
        {"filtroDefectoBusquedaEntidades", "filtroDefectoBusquedaEntidades"}, {"filtroDefectoBusquedaArticulos", "filtroDefectoBusquedaArticulos"}, {"filtroDefectoModificarArticulos", "filtroDefectoModificarArticulos"}, {"ARBAExportPercepLoteDefecto", "ARBAExportPercepLoteDefecto"},
        {"RutaExcelPedidosSeleccionada", "RutaExcelPedidosSeleccionada"}, {"RutaExcelArticulosSeleccionada", "RutaExcelArticulosSeleccionada"}, {"RutaExcelEntidadesSeleccionada", "RutaExcelEntidadesSeleccionada"}, {"RutaExcelRubrosSeleccionada", "RutaExcelRubrosSeleccionada"}, {"RutaExcelRepresentantesSeleccionada", "RutaExcelRepresentantesSeleccionada"}, {"RutaExcelComprobantesCompra", "RutaExcelComprobantesCompra"},
        {"IndexFilaExcelPedidos", "IndexFilaExcelPedidos"}, {"IndexFilaExcelArticulos", "IndexFilaExcelArticulos"}, {"IndexFilaExcelEntidades", "IndexFilaExcelEntidades"}, {"IndexFilaExcelComprobantesCompra", "IndexFilaExcelComprobantesCompra"},
        {"IndexFilaExcelEntidadesInscripDefecto", "IndexFilaExcelEntidadesInscripDefecto"}, {"IndexFilaExcelEntidadesCondVentaDefecto", "IndexFilaExcelEntidadesCondVentaDefecto"}, {"IndexFilaExcelEntidadesPaisDefecto", "IndexFilaExcelEntidadesPaisDefecto"}, {"IndexFilaExcelEntidadesProvinciaDefecto", "IndexFilaExcelEntidadesProvinciaDefecto"}, {"IndexFilaExcelEntidadesListaDefecto", "IndexFilaExcelEntidadesListaDefecto"},
        {"IndexFilaExcelRubros", "IndexFilaExcelRubros"}, {"IndexFilaExcelRepresentantes", "IndexFilaExcelRepresentantes"}, {"IndexMonedaArticulos", "IndexMonedaArticulos"}, {"IndexIVAArticulos", "IndexIVAArticulos"},
        {"IndexComprobantesCompraTipo", "IndexComprobantesCompraTipo"}, {"IndexComprobantesCompraLetra", "IndexComprobantesCompraLetra"}, {"IndexComprobantesCompraCondVenta", "IndexComprobantesCompraCondVenta"},
        {"IngresoComprasPreciosManualIncluyenIVA", "IngresoComprasPreciosManualIncluyenIVA"}, {"IngresoComprasAfectaStock", "IngresoComprasAfectaStock"}, {"ListaDePreciosMuestraNombre", "ListaDePreciosMuestraNombre"},
        {"FacturadorPreciosManualIncluyenIVA", "FacturadorPreciosManualIncluyenIVA"}, {"FacturadorPresupuestoPreciosManualIncluyenIVA", "FacturadorPresupuestoPreciosManualIncluyenIVA"}, {"FacturadorPresupuestoIncluyeImpuestos", "FacturadorPresupuestoIncluyeImpuestos"}, {"FacturadorPedidoPreciosManualIncluyenIVA", "FacturadorPedidoPreciosManualIncluyenIVA"},
        {"FacturadorTeclado_ConfirmarTotal", "FacturadorTeclado_ConfirmarTotal"}, {"FacturadorArticulos_ConfirmarListaPrecio", "FacturadorArticulos_ConfirmarListaPrecio"}, {"FacturadorArticulos_ConfirmarImpresion", "FacturadorArticulos_ConfirmarImpresion"}, {"FacturadorConfirmarFechasPeriodosMensuales", "FacturadorConfirmarFechasPeriodosMensuales"},
        {"Barcode_NoConfirmar_Descripcion", "Barcode_NoConfirmar_Descripcion"}, {"Barcode_NoConfirmar_Cantidad", "Barcode_NoConfirmar_Cantidad"}, {"Barcode_NoConfirmar_Precio", "Barcode_NoConfirmar_Precio"}, {"Barcode_NoConfirmar_UnidadMedida", "Barcode_NoConfirmar_UnidadMedida"}, {"Barcode_NoConfirmar_DescuentoUnitario", "Barcode_NoConfirmar_DescuentoUnitario"}, {"Barcode_AgruparItems", "Barcode_AgruparItems"},
        {"SIAPExportacionVentas", "SIAPExportacionVentas"}, {"IIBB_BuenosAires_Percepcion_RutaPadron", "IIBB_BuenosAires_Percepcion_RutaPadron"}, {"IIBB_BuenosAires_Retencion_RutaPadron", "IIBB_BuenosAires_Retencion_RutaPadron"}, {"ARBAExportacionPercepciones", "ARBAExportacionPercepciones"}, {"ARBAExportacionRetenciones", "ARBAExportacionRetenciones"}, {"MisComprobantesAFIPRutaExportacion", "MisComprobantesAFIPRutaExportacion"}, {"RutaReporteElectronicoFiscal", "RutaReporteElectronicoFiscal"}, {"RutaReportes", "RutaReportes"},

        #endregion
    };

    #endregion

    #region VARIABLES DE NEGOCIO

    /// <summary>
    /// A single shared instance. CargarParametros fills it in place, and GuardarParametros and
    /// GuardarParametrosComportamientos persist it.
    /// </summary>
    public static DeltaGestion.Objetos.ParametrosEmpresa Parametros              = new DeltaGestion.Objetos.ParametrosEmpresa();

    #endregion



    #region SIMILARES A CLASE PARAMETROS FISCALIZACION

    public static Dictionary<sbyte, string> InscripcionTributaria_AR = new Dictionary<sbyte, string>()
    {
        { (sbyte)_InscripcionTributariaID_AR.Sin_Especificar,            "Sin especificar" },
        { (sbyte)_InscripcionTributariaID_AR.Responsable_Inscripto,      "Responsable inscripto" },
        { (sbyte)_InscripcionTributariaID_AR.Responsable_Monotributo,    "Responsable monotributo" },
        { (sbyte)_InscripcionTributariaID_AR.Consumidor_Final,           "Consumidor final" },
        { (sbyte)_InscripcionTributariaID_AR.Responsable_Exento,         "Responsable exento" },
        { (sbyte)_InscripcionTributariaID_AR.Responsable_No_Inscripto,   "Responsable no inscripto" },
        { (sbyte)_InscripcionTributariaID_AR.No_Responsable,             "No responsable" },
    };

    /// <summary>
    /// Order matters for code that indexes into this array by position.
    /// </summary>
    public static string[] Letras_Documentos_AR = new string[] { "A", "B", "C", "E", "M", "R", "S", "T" };

    public static Dictionary<short, string> ImpresorasFiscales_AR = new Dictionary<short, string>()
    {
        { (short)_ImpresorasFiscales_AR.Sin_Especificar,                "Sin especificar" },
        { (short)_ImpresorasFiscales_AR.Hasar_NuevaTecnologia,          "HASAR Nueva tecnología (H1600)" },
        { (short)_ImpresorasFiscales_AR.Hasar_ViejaTecnologia,          "HASAR Vieja tecnología (SMH/P-41AF)" },
        { (short)_ImpresorasFiscales_AR.Epson_NuevaTecnologia,          "EPSON Nueva tecnología (TM-T900FA)" },
    };

    public static Dictionary<short, string> ModelosImpresionElectronica_AR = new Dictionary<short, string>()
    {
        { (short)_ModelosImpresionElectronica_AR.Standard,              "Standard" },
        { (short)_ModelosImpresionElectronica_AR.Con_Saldo,             "Con Saldo" },
    };

    public static Dictionary<sbyte, string> Paises_Sistema = new Dictionary<sbyte, string>()
    {
        { (sbyte)Paises_SistemaID.Sin_Especificar, "Sin especificar" },
        { (sbyte)Paises_SistemaID.Argentina,       "Argentina"},
        { (sbyte)Paises_SistemaID.Uruguay,         "Uruguay"},
    };


    public static string FormatoNumericoSistema = "#,##0.00";
    /// <summary>
    /// This is only the starting value. CargarParametros replaces it with the company's decimal
    /// count appended.
    /// </summary>
    public static string FormatoNumericoEmpresa = FormatoNumericoSistema;
    public static string FormatoPorcentual      = "#,##0";
    public static string FormatoPorcentualCorto  = "#,#";
    public static string FormatoSinCero         = "#,##0.#";


    public static int MaxCaractsRSocial         = 30;

    #endregion

    public static SecurityProtocolType ProtocoloSSL
    {
        get
        {
            // Once the setter has run, the manually chosen protocol always wins over the computed
            // default.
            if (_protocoloSSLManual)
                return _protocoloSSL;
            else
                try
                {
                    // The default is a bitwise OR of several protocol flags, built on every read.
                    // Nothing is cached here.
                    return (SecurityProtocolType)(12 | (48 | 192));
                }
                catch
                {
                    // This fallback value is used only if building the combined flags throws.
                    return SecurityProtocolType.Tls12;
                }
        }

        set
        {
            // Setting this property also applies it process-wide through ServicePointManager. The
            // manual flag stays set for the rest of the process.
            _protocoloSSLManual = true;
            _protocoloSSL = value;
            ServicePointManager.SecurityProtocol = _protocoloSSL;
        }
    }

    /// <summary>
    /// Zero until ProcessID is first read.
    /// </summary>
    private static int _processID { get ; set; }
    public static int ProcessID
    {
        get
        {
            // Lazy cache. The process id is read once and reused afterwards. Any value below 1
            // counts as "not loaded yet".
            if (_processID < 1) 
                _processID = Process.GetCurrentProcess().Id;
            return _processID;
        }
        
    }

    public static string ProcessID_str
        {
        get
            { 
                // Example: for process 4120 this yields "PID-4120 - ", which is a ready-to-use log
                // line prefix.
                return string.Concat(PrefijoProcessID, ProcessID.ToString(), " - ");
            }
        }

    public static bool ActualizacionPendiente
    {
        get
        {
            return _ActualizacionPendiente;
        }

        set
        {
            // The value is stored before subscribers are notified, so handlers reading
            // ActualizacionPendiente already see the new state.
            _ActualizacionPendiente = value;

            try
            {
                // Exceptions thrown by any subscriber are swallowed, so a failing handler cannot
                // stop the setter. It does stop the handlers after it in the invocation list.
                if (_eventoCambioEnActualizacion != null)
                    _eventoCambioEnActualizacion();
            }
            catch
            {
                //  sin accion.
            }
        }
            
    }

    /// <summary>
    /// Both properties always return "0".
    /// </summary>
    public static string Argumento_Version_Base { get { return "0"; } }
    public static string Argumento_Version_BugFix { get { return "0"; } }

    public static DeltaGestion.Objetos.Sucursal SucursalActiva
    {
        get
        {
            return _sucursalActiva;
        }

        set
        {
            // The current branch may be set to null or to a branch with a negative Id. Only a
            // non-null branch with Id of zero or more is remembered as the last active one.
            _sucursalActiva = value;

            if (value != null && value.Id > -1)
                _ultimaSucursalActiva = value;
        }
    }

    public static DeltaGestion.Objetos.Sucursal UltimaSucursalActiva
    {
        get
        {
            return _ultimaSucursalActiva;
        }
    }

    public static DeltaGestion.Objetos.Sucursal SiguienteSucursalActiva
    {
        get
        {
            // Read-once value. The first successful get returns a fresh Sucursal built from the
            // stored Id and then clears the field, so a second get returns null until something is
            // set again.
            if (_siguienteSucursalActiva == null || _siguienteSucursalActiva.Id.es_anulado())
                return null;
            else
            {
                // A new object is built from the Id alone, so the caller gets a Sucursal that does
                // not share the instance that was set.
                DeltaGestion.Objetos.Sucursal tmp = new DeltaGestion.Objetos.Sucursal(_siguienteSucursalActiva.Id);
                _siguienteSucursalActiva = null;

                return tmp;
            }
        }

        set
        {
            _siguienteSucursalActiva = value;
        }
    }

    #region Valores usados por el resto del sistema

    /// <summary>
    /// Separators used when dictionaries and lists are written to the registry as text.
    /// </summary>
    private static string _SEPARADOR { get { return Delimitador_Diccionario; } }
    private static readonly string _SALTO_LINEA = Environment.NewLine;

    public static bool   mostrarDetalleLog          = false;
    public static bool   LogLowLevel                { get { return low_level_log; } }
    public static bool   modoDesarrollo             = false;
    public static bool   LogImpresoraExtendido      = false;
    public static bool   NoLogearImpresoras         = false;
    public static int    CodigoLogs                 = 0;
    public static bool   LOW_LOW_LEVEL_LOG          = false;
    public static bool   LOG_INTERNET               = false;
    public static bool   FlagCajas                  = false;
    public static bool   BusquedaLogFacturador      = false;
    public static bool   MostrarTodaBusquedaLogFacturador = false;

    /// <summary>
    /// Numbers written to the database and parsed as integers do not depend on the PC's culture.
    /// </summary>
    public static System.Globalization.CultureInfo CInfo = System.Globalization.CultureInfo.InvariantCulture;
    public static System.Globalization.NumberFormatInfo FormatoNumericoSistemaNoDecimal = System.Globalization.CultureInfo.InvariantCulture.NumberFormat;
    public static short  CANT_DECIMALES_SUBTOTALES  = 2;
    public static bool   REDONDEAR_IMPORTES_A_PAR   = false;

    public static bool   modoVentas                 = false;
    public static bool   modoColacta                = false;
    public static bool   modoContaplius             = false;
    public static bool   modoPrueba                 = false;
    public static bool   mostrarOpcionesConApiAfip  = true;
    public static bool   Escritorio16               = false;
#if DEBUG
    public static bool   RunningOnDebugConfiguration = true;
#else
    public static bool   RunningOnDebugConfiguration = false;
#endif
    /// <summary>
    /// Activity code reported by the installation check; null reports none.
    /// </summary>
    public static string executeRunningPath         = null;

    public static string DB_Usuario_Identificacion  { get { return DB_Usuario; } }

    public static string ETIQUETA_INSTALACION       = string.Empty;
    public static int    NUMERO_INSTALACION         = 0;
    public static string MedioIvg                   = string.Empty;

    /// <summary>
    /// Days after which a point of sale without a weekly report is flagged.
    /// </summary>
    public static double DiasIS                     = 7;
    /// <summary>
    /// Minimum age, in years, of a holder that may open a credit account.
    /// </summary>
    public static int    NumeroAnosEntreFechas      = 18;
    public static string tituloMensajeError         = "Error";

    /// <summary>
    /// Waits in milliseconds.
    /// </summary>
    public static int    TIEMPO_ESPERA_REINICIO_CONEXION_BBDD = 5000;
    public static int    TIEMPO_RETARDO_2_SEGUNDOS  = 2000;
    public static int    TIEMPO_RETARDO_3_SEGUNDOS  = 3000;
    public static int    TIEMPO_RETARDO_30_SEGUNDOS = 30000;

    public static int    respaldo_remoto_ninguno    = (int)ValoresRespaldoRemotoAutomatico.Desactivado;

    public enum tipoDatabase : int
    {
        SQLite = 0,
    }

    public static string getUsuarioConc(string usuario, string separador, string nombre, string final)
    {
        return string.Concat(usuario, separador, nombre, final);
    }

    public static string getLogManager(string origen, string metodo, string mensaje)
    {
        return string.Concat(origen, " | ", metodo, " | ", mensaje);
    }

    /// <summary>
    /// Numbers the configuration of the current database, so each database keeps its own
    /// registry key.
    /// </summary>
    private static void calcularIdentificador()
    {
        int id = 0;
        foreach (char c in DB_Base.ToLowerInvariant())
            id = (id * 31 + c) % 1000000;

        identificador_configuracion = (id > 0 ? id : 1);
    }

    #endregion

    #region    Cargar Configuracion

    /// <summary>
    /// Reader matching GuardarConfiguracion: every value named in _VariablesClave that exists
    /// under this configuration's registry key is written back to the public static field of the
    /// same name. Missing values keep the field's current value.
    /// </summary>
    public static void CargarConfiguracion(int identificador = 0, string nombre_de_usuario = null)
    {
        if (identificador > 0)
            identificador_configuracion = identificador;

        if (identificador_configuracion == 0)
            calcularIdentificador();

        if (IdentificadorSistema.es_Nulo())
            IdentificadorSistema = NombreMaquina;

        Microsoft.Win32.RegistryKey rk;
        try
        {
            rk = leerRegistro(nombre_de_usuario);
        }
        catch (Exception ex)
        {
            GrabarLogError("No se pudo leer la configuracion del registro: " + ex.Message);
            return;
        }

        Type Tipo = typeof(Configuracion);

        foreach (string variable in _VariablesClave.Keys)
        {
            try
            {
                object guardado = rk.GetValue(_VariablesClave[variable]);
                System.Reflection.FieldInfo campo = Tipo.GetField(variable);

                if (guardado != null && campo != null)
                    campo.SetValue(null, ValorDesdeRegistro(guardado.ToString(), campo.FieldType));
            }
            catch
            {
                //  sin accion.
            }
        }

        rk.Close();
    }

    /// <summary>
    /// Turns the text written by GuardarConfiguracion back into a value of the field's type.
    /// </summary>
    private static object ValorDesdeRegistro(string texto, Type tipo)
    {
        if (tipo == typeof(string))
            return texto;

        if (tipo == typeof(bool))
            return texto == "1" || texto.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase);

        if (tipo == typeof(List<string>))
            return new List<string>(texto.Split(new string[] { _SALTO_LINEA }, StringSplitOptions.RemoveEmptyEntries));

        if (tipo.IsGenericType && tipo.GetGenericTypeDefinition() == typeof(Dictionary<,>))
        {
            Type[] tipos = tipo.GetGenericArguments();
            System.Collections.IDictionary valores = (System.Collections.IDictionary)Activator.CreateInstance(tipo);

            foreach (string linea in texto.Split(new string[] { _SALTO_LINEA }, StringSplitOptions.RemoveEmptyEntries))
            {
                int posicion = linea.IndexOf(_SEPARADOR);
                if (posicion < 0)
                    continue;

                valores[ValorDesdeRegistro(linea.Substring(0, posicion), tipos[0])] = ValorDesdeRegistro(linea.Substring(posicion + _SEPARADOR.Length), tipos[1]);
            }

            return valores;
        }

        return Convert.ChangeType(texto, tipo);
    }

    #endregion

    #region    Guardar / Borrar Configuracion

    /// <summary>
    /// Writes every key named in _VariablesClave as a value under this configuration's registry
    /// key. It uses reflection on the public static fields of Configuracion with the same name.
    /// </summary>
    public static void GuardarConfiguracion(int identificador = 0, string nombre_de_usuario = null)
    {
        // Only a positive identificador replaces the current one. Zero or a negative value keeps
        // the existing identificador_configuracion.
        if (identificador > 0)
            identificador_configuracion = identificador;

        //  verifico que no sea nulo el identificador.
        if (identificador_configuracion == 0)
            calcularIdentificador();

        //  Registro el identificador de Configuracion
        Microsoft.Win32.RegistryKey rk = ObtenerRamaRegistroUsuario(nombre_de_usuario).OpenSubKey(_Constantes.ID_App + identificador_configuracion.ToString(), true);
        // If the key does not exist, leerRegistro creates the branch chain and the key is opened
        // again for writing.
        if (rk == null)
        {
            leerRegistro(nombre_de_usuario).Close();
            rk = ObtenerRamaRegistroUsuario(nombre_de_usuario).OpenSubKey(_Constantes.ID_App + identificador_configuracion.ToString(), true);
        }

        //  TIPO de la clase actual
        Type Tipo = typeof(Configuracion);

        //  RECORRO TODOS LOS REGISTROS CON EL TIPO DE DATO DEL FIELD

        foreach (string variable in _VariablesClave.Keys)
        {
            try
            {

                // Each key must match a public static field name exactly. A missing field makes
                // GetField return null and throw. The catch below then skips that key silently.
                object valor = Tipo.GetField(variable).GetValue(Tipo);

                #region Convertir a string  /  EX Dictionary 

                // Booleans are stored as 1 or 0 rather than True or False.
                if (valor.GetType() == typeof(bool))
                    if (((bool)valor) == true)
                        valor = 1;
                    else
                        valor = 0;

                else if (valor.GetType() == typeof(Dictionary<short, string>))
                {
                    string valores = string.Empty;
                    foreach (KeyValuePair<short, string> entrada in (Dictionary<short, string>)valor)
                        valores = string.Concat(valores, entrada.Key.ToString(), _SEPARADOR, entrada.Value, _SALTO_LINEA);

                    valor = valores;
                }
                else if (valor.GetType() == typeof(Dictionary<short, short>))
                {
                    string valores = string.Empty;
                    foreach (KeyValuePair<short, short> entrada in (Dictionary<short, short>)valor)
                        valores = string.Concat(valores, entrada.Key.ToString(), _SEPARADOR, entrada.Value.ToString(), _SALTO_LINEA);

                    valor = valores;
                }
                else if (valor.GetType() == typeof(Dictionary<string, short>))
                {
                    string valores = string.Empty;
                    foreach (KeyValuePair<string, short> entrada in (Dictionary<string, short>)valor)
                        valores = string.Concat(valores, entrada.Key, _SEPARADOR, entrada.Value.ToString(), _SALTO_LINEA);

                    valor = valores;
                }
                else if (valor.GetType() == typeof(Dictionary<string, string>))
                {
                    string valores = string.Empty;
                    foreach (KeyValuePair<string, string> entrada in (Dictionary<string, string>)valor)
                        valores = string.Concat(valores, entrada.Key, _SEPARADOR, entrada.Value, _SALTO_LINEA);

                    valor = valores;
                }
                else if (valor.GetType() == typeof(Dictionary<int, int>))
                {
                    string valores = string.Empty;
                    foreach (KeyValuePair<int, int> entrada in (Dictionary<int, int>)valor)
                        valores = string.Concat(valores, entrada.Key.ToString(), _SEPARADOR, entrada.Value.ToString(), _SALTO_LINEA);

                    valor = valores;
                }
                else if (valor.GetType() == typeof(Dictionary<int, decimal>))
                {
                    string valores = string.Empty;
                    foreach (KeyValuePair<int, decimal> entrada in (Dictionary<int, decimal>)valor)
                        valores = string.Concat(valores, entrada.Key.ToString(), _SEPARADOR, entrada.Value.ToString(), _SALTO_LINEA);

                    valor = valores;
                }
                else if (valor.GetType() == typeof(Dictionary<int, short>))
                {
                    string valores = string.Empty;
                    foreach (KeyValuePair<int, short> entrada in (Dictionary<int, short>)valor)
                        valores = string.Concat(valores, entrada.Key.ToString(), _SEPARADOR, entrada.Value.ToString(), _SALTO_LINEA);

                    valor = valores;
                }
                else if (valor.GetType() == typeof(Dictionary<int, bool>))
                {
                    string valores = string.Empty;
                    foreach (KeyValuePair<int, bool> entrada in (Dictionary<int, bool>)valor)
                    {
                        // Boolean dictionary values follow the same 1 or 0 rule as plain booleans.
                        short val = 0;
                        if (entrada.Value == true)
                            val = 1;

                        valores = string.Concat(valores, entrada.Key.ToString(), _SEPARADOR, val.ToString(), _SALTO_LINEA);
                    }

                    valor = valores;
                }
                else if (valor.GetType() == typeof(List<string>))
                {
                    // Lists are stored one item per line, with no separator, so items must not
                    // contain _SALTO_LINEA.
                    string valores = string.Empty;
                    foreach (string elemento in (List<string>)valor)
                        valores = string.Concat(valores, elemento, _SALTO_LINEA);

                    valor = valores;
                }



                #endregion

                // Null fields are skipped, so an existing registry value for them stays unchanged.
                // Any write failure, including a null rk, is swallowed per key.
                if (valor != null)
                    rk.SetValue(_VariablesClave[variable], valor);
            }
            catch
            {
                //  sin accion.
            }
        }

        // The key opened above is closed only when it was found. The branch returned by
        // ObtenerRamaRegistroUsuario is not closed here.
        if (rk != null)
            rk.Close();
    }

    /// <summary>
    /// Persists only the behavior part of the shared Parametros instance.
    /// </summary>
    public static void GuardarParametrosComportamientos()
    {
        DeltaGestion.Negocio.ParametrosEmpresaNegocio.ActualizarComportamientos(Parametros)  ;
    }

    public static void BorrarConfiguracionActual(string nombre_de_usuario = null)
    {
        // The true flag makes DeleteSubKey throw when the key for the current identificador does
        // not exist. The key must also have no subkeys.
        ObtenerRamaRegistroUsuario(nombre_de_usuario).DeleteSubKey(_Constantes.ID_App + identificador_configuracion.ToString(), true);
    }

    #endregion
    
    #region Parametros     (de fiscalizacion, de empresa, comportamientos, etc)

    public static event _parametrosCargados parametrosCargados
    {
        add
        {
            _parametrosCargados actual = _eventoParametrosCargados;
            _parametrosCargados anterior;
            do
            {
                anterior = actual;
                _parametrosCargados combinado = (_parametrosCargados)Delegate.Combine(anterior, value);
                // Lock-free subscription. The combined delegate is published only if no other
                // thread swapped the field since it was read. Otherwise the loop retries with the
                // newer value, so concurrent subscribers are never lost.
                actual = System.Threading.Interlocked.CompareExchange(ref _eventoParametrosCargados, combinado, anterior);
            }
            while (!ReferenceEquals(actual, anterior));
        }
        remove
        {
            _parametrosCargados actual = _eventoParametrosCargados;
            _parametrosCargados anterior;
            do
            {
                anterior = actual;
                // Same compare-and-swap retry as in add. Removing a handler that was never added
                // leaves the list unchanged, and the loop still ends after one pass.
                _parametrosCargados combinado = (_parametrosCargados)Delegate.Remove(anterior, value);
                actual = System.Threading.Interlocked.CompareExchange(ref _eventoParametrosCargados, combinado, anterior);
            }
            while (!ReferenceEquals(actual, anterior));
        }
    }

    public static event _cambioEnActualizacion cambioEnActualizacion
    {
        add
        {
            _cambioEnActualizacion actual = _eventoCambioEnActualizacion;
            _cambioEnActualizacion anterior;
            do
            {
                anterior = actual;
                // Same lock-free pattern as parametrosCargados, applied to the update-pending
                // notification list.
                _cambioEnActualizacion combinado = (_cambioEnActualizacion)Delegate.Combine(anterior, value);
                actual = System.Threading.Interlocked.CompareExchange(ref _eventoCambioEnActualizacion, combinado, anterior);
            }
            while (!ReferenceEquals(actual, anterior));
        }
        remove
        {
            _cambioEnActualizacion actual = _eventoCambioEnActualizacion;
            _cambioEnActualizacion anterior;
            do
            {
                anterior = actual;
                // Same compare-and-swap retry on removal. The loop ends when the field still holds
                // the delegate this thread read.
                _cambioEnActualizacion combinado = (_cambioEnActualizacion)Delegate.Remove(anterior, value);
                actual = System.Threading.Interlocked.CompareExchange(ref _eventoCambioEnActualizacion, combinado, anterior);
            }
            while (!ReferenceEquals(actual, anterior));
        }
    }

    /// <summary>
    /// Loads company parameters. With a known Id_empresa it does a full load. With only a CUIT it
    /// does a reduced load that must resolve the Id. Then it derives the country and number formats
    /// and optionally raises parametrosCargados.
    /// </summary>
    public static void CargarParametros(bool disparaEvento = true, bool cierraSesion = false, bool seleccion_minima = false)
    {
        if (Parametros.Id_empresa > -1)
        {
            // The result is not used. The loader is relied on to fill the Parametros instance it
            // receives.
            DeltaGestion.Negocio.ParametrosEmpresaNegocio.CargarParametros(Parametros, DeltaGestion.Negocio.ParametrosEmpresaNegocio.Cargar.Completa, seleccion_minima);
        }
        else if (Parametros.Cuit > 0)
        {
            DeltaGestion.Negocio.ParametrosEmpresaNegocio.CargarParametros(Parametros, DeltaGestion.Negocio.ParametrosEmpresaNegocio.Cargar.Reducida, seleccion_minima);

            #region Control validador post-carga // ApplicationException
            // After a reduced load by CUIT, a still-negative Id means no company matched, so the
            // operation is aborted with an ApplicationException.
            if (Parametros.Id_empresa < 0)
                throw new ApplicationException(_Constantes.ERROR_PARAMETROS_Incoherentes + Parametros.Cuit.ToString() + ".  Se cancelara la operacion");
            #endregion
        }

        // Country and formats are refreshed even when neither branch above ran, using whatever
        // Parametros holds at that moment.
        Pais = Parametros.Pais;
        // The decimal count is appended as digits to the base format. Example: Decimales_n = 2
        // gives "#,##0.002".
        FormatoNumericoEmpresa = FormatoNumericoSistema + Parametros.Decimales_n.ToString();
        // The percentage format is reset on every call, so a previous load with decimals does not
        // leak into one without.
        FormatoPorcentual = "#,##0";

        #region Decimales de porcentajes

        if (Parametros.Decimales_p > 0)
        {
            FormatoPorcentual = "#,##0.";

            // One "#" per decimal. Example: Decimales_p = 2 gives "#,##0.##;;#,##0", where the
            // third section formats zero without a decimal part.
            for (int i = 0; i < Parametros.Decimales_p; i += 1)
                FormatoPorcentual = FormatoPorcentual + "#";

            FormatoPorcentual = FormatoPorcentual + ";;#,##0";
        }

        #endregion

        try
        {
            // For this specific CUIT the master price list gets a fixed name. The next step still
            // overrides it when the company defines its own name.
            if (Parametros.Cuit == 20000000001)
                ListaPrecioMaestraNombre = "COMERCIO EJEMPLO";

            //  General
            if (!Parametros.Nombre_lista_maestra.es_Nulo())
                ListaPrecioMaestraNombre = Parametros.Nombre_lista_maestra;
        }
        catch
        {
            //  sin accion
        }

        // The event fires only when requested. A handler's exception propagates to the caller of
        // CargarParametros.
        if (disparaEvento && _eventoParametrosCargados != null)
            _eventoParametrosCargados(cierraSesion);
        }

    public static void GuardarParametros(bool valores_defecto = false)
    {
        // Used as the label when no active user with a name is set.
        string usuario = "pausa";
        if (UsuarioActivo != null)
            if (!UsuarioActivo.Usuario_nombre.es_Nulo())
                usuario = UsuarioActivo.Usuario_nombre;

        // The user, machine and date label is built but not passed to the save call below.
        usuario = string.Concat(usuario, "_", NombreMaquina, "_", FechaActual.ToString(_Constantes.Formato_Fecha_Ajuste_Archivos));

        // valores_defecto is passed through unchanged to the loader's save routine.
        DeltaGestion.Negocio.ParametrosEmpresaNegocio.GuardarParametros(Parametros, valores_defecto);
    }

    #endregion



    #region Aux privadas

    /// <summary>
    /// Ensures the registry chain exists (app key, general config key, then this configuration's
    /// key) and returns this configuration's key read-only.
    /// </summary>
    private static Microsoft.Win32.RegistryKey leerRegistro(string nombre_de_usuario = null)
    {
        // Logged to the database log only while LogueaIdentificador is on.
        if (LogueaIdentificador) GrabarLog("leerRegistro " + identificador_configuracion.ToString(), Configuracion.SenderLog.BaseDatos);

        //  si es null porque no se encontro ninguna BASE cargada en la PC.
        if (Configuracion.identificador_configuracion == 0)
            calcularIdentificador();

        Microsoft.Win32.RegistryKey rama_padre = ObtenerRamaRegistroUsuario(nombre_de_usuario);

        Microsoft.Win32.RegistryKey rama_app = rama_padre.OpenSubKey(_Constantes.ID_App, true);
        if (rama_app == null)
        {
            // When the app key is missing, it is created by adding a subkey under the older app
            // key. That key must already exist, or this line throws.
            rama_padre.OpenSubKey(_Constantes.ID_App_vieja, true).CreateSubKey(_Constantes.ID_Version).Close();
            rama_app = rama_padre.OpenSubKey(_Constantes.ID_App, true);
        }

        Microsoft.Win32.RegistryKey rama_cffgen = rama_padre.OpenSubKey(_Constantes.Registro_ID_cffgen_ppal, true);

        if (rama_cffgen == null)
        {
            // The subkey is created under rama_app and then reopened through the full path from
            // rama_padre.
            rama_app.CreateSubKey(_Constantes.Registro_ID_cffgen);
            rama_cffgen = rama_padre.OpenSubKey(_Constantes.Registro_ID_cffgen_ppal, true);
        }

        Microsoft.Win32.RegistryKey rama_configuracion = rama_padre.OpenSubKey(_Constantes.ID_App + Configuracion.identificador_configuracion.ToString(), false);

        if (rama_configuracion == null)
        {
            // The per-configuration key is created as a child of the general config key and
            // reopened through rama_padre using the app prefix plus the identificador.
            rama_cffgen.CreateSubKey(Configuracion.identificador_configuracion.ToString());
            rama_configuracion = rama_padre.OpenSubKey(_Constantes.ID_App + Configuracion.identificador_configuracion.ToString(), false);
        }

        // The intermediate keys are closed here. The configuration key is returned open, and the
        // caller must close it.
        rama_app.Close();
        rama_cffgen.Close();

        return rama_configuracion;
    }

    /// <summary>
    /// Returns HKEY_CURRENT_USER unless a user name is given that resolves to a SID with a loaded
    /// hive under HKEY_USERS. Every failure along the way falls back to the current user.
    /// </summary>
    private static Microsoft.Win32.RegistryKey ObtenerRamaRegistroUsuario(string nombre_de_usuario)
    {
        Microsoft.Win32.RegistryKey rama_padre = Microsoft.Win32.Registry.CurrentUser;

        if (!nombre_de_usuario.es_Nulo())
        {
            string sid = null;

            try
            {
                // Translation fails for unknown accounts. The failure is ignored and leaves sid
                // null, so the current-user branch is kept.
                sid = new System.Security.Principal.NTAccount(nombre_de_usuario).Translate(typeof(System.Security.Principal.SecurityIdentifier)).ToString();
            }
            catch
            {
                //  sin accion
            }

            if (!sid.es_Nulo())
            {
                try
                {
                    // The hive is opened read-only. GuardarConfiguracion then asks for a writable
                    // subkey beneath it.
                    rama_padre = Microsoft.Win32.Registry.Users.OpenSubKey(sid, false);
                    // A missing hive (for example, a user not logged on) is turned into an
                    // exception so that the catch restores the current-user branch.
                    if (rama_padre == null)
                        throw new Exception();
                }
                catch
                {
                    //  sin accion
                    rama_padre = Microsoft.Win32.Registry.CurrentUser;
                }
            }
        }

        return rama_padre;
    }

    #endregion

    #region Log

    /// <summary>
    /// Rebuilds the per-machine, per-date log folder from FechaActual and creates it if needed.
    /// FechaActual must be updated first for the folder to change day.
    /// </summary>
    public static void ActualizarCarpetaLog()
    {
        Configuracion.CarpetaLog = Utils.PathCombinar(Configuracion.CarpetaSistema, _Constantes.Directorio_Log_Ruta_Relativa, NombreMaquina, FechaActual.ToString(_Constantes.Formato_Fecha_Ajuste_Archivos));
        if (!Configuracion.CarpetaLog.es_DirectorioValido()) System.IO.Directory.CreateDirectory(Configuracion.CarpetaLog);

        // Only these five paths are rebuilt. ArchivoLogFacturador and ArchivoLogBaseDatos keep the
        // folder computed at type load.
        Configuracion.ArchivoLogSistema = Utils.PathCombinar(Configuracion.CarpetaLog, _Constantes.Nombre_Log_Sistema);
        Configuracion.ArchivoLogAsistente = Utils.PathCombinar(Configuracion.CarpetaLog, _Constantes.Nombre_Log_Asistente);
        Configuracion.ArchivoLogImpresoraFiscal = Utils.PathCombinar(Configuracion.CarpetaLog, _Constantes.Nombre_Log_Impresora_Fiscal);
        Configuracion.ArchivoLogErrores = Utils.PathCombinar(Configuracion.CarpetaLog, _Constantes.Nombre_Log_Errores);
        Configuracion.ArchivoLogActualizador = Utils.PathCombinar(Configuracion.CarpetaLog, _Constantes.Nombre_Log_Actualizador);
    }

    public static void GrabarLogSistema(string log, bool salto_de_linea_al_comienzo = false)
    {
        GrabarLog(log, Configuracion.SenderLog.Sistema, salto_de_linea_al_comienzo: salto_de_linea_al_comienzo);
    }

    public static void LowLevelLog(string log, bool salto_de_linea_al_comienzo = false, Configuracion.SenderLog sender = Configuracion.SenderLog.Sistema)
    {
        // Writes only while low_level_log is on. The flag can be turned on through the LowLevelLog
        // argument.
        if (Configuracion.low_level_log)
            GrabarLog(log, sender, salto_de_linea_al_comienzo: salto_de_linea_al_comienzo);
    }

    public static void GrabarLogImpresora(string log, bool salto_de_linea_al_comienzo = false)
    {
        GrabarLog(log, Configuracion.SenderLog.ImpresoraFiscal, salto_de_linea_al_comienzo: salto_de_linea_al_comienzo);
    }

    public static void GrabarLogError(string log, bool salto_de_linea_al_comienzo = false)
    {
        GrabarLog(log, Configuracion.SenderLog.Error, salto_de_linea_al_comienzo: salto_de_linea_al_comienzo);
    }

    public static void GrabarLogActualizador(string log, bool salto_de_linea_al_comienzo = false)
    {
        GrabarLog(log, Configuracion.SenderLog.Actualizador, salto_de_linea_al_comienzo: salto_de_linea_al_comienzo);
    }

    public static void GrabarLogFacturador(string log, bool salto_de_linea_al_comienzo = false, bool forzarEscritura = false)
    {
        // Non-short-circuit OR. It writes when the facturador log is enabled or when the caller
        // forces it.
        if (GrabaLogFacturador | forzarEscritura)
            GrabarLog(log, Configuracion.SenderLog.Facturador, salto_de_linea_al_comienzo: salto_de_linea_al_comienzo);
    }

    public static void GrabarLogBaseDatos(string log, bool salto_de_linea_al_comienzo = false)
    {
        GrabarLog(log, Configuracion.SenderLog.BaseDatos, salto_de_linea_al_comienzo: salto_de_linea_al_comienzo);
    }






    /// <summary>
    /// Central log writer. It picks the target file from the sender and passes the text to
    /// Utils.GrabarLog. It pauses the calling thread only when the final sleep value is positive.
    /// For an unknown sender, the file path stays an empty string.
    /// </summary>
    public static void GrabarLog(string log, SenderLog sender = Configuracion.SenderLog.Asistente, int sleep = 0, bool salto_de_linea_al_comienzo = false, DateTime? fecha_log = null, bool graba_error = true)
    {
        bool sleep_forzado = false;
        string archivo_comun = string.Empty;
        switch (sender)
        {
            case Configuracion.SenderLog.Asistente:
                archivo_comun = Configuracion.ArchivoLogAsistente;
                // A caller's sleep of zero becomes -1 here, so the Asistente sender never pauses
                // by default. Any positive sleep the caller passes is still honored.
                if (sleep == 0) sleep = -1;
                break;
            case Configuracion.SenderLog.Sistema:
                archivo_comun = Configuracion.ArchivoLogSistema;
                // A caller's sleep of zero becomes 1 ms for the Sistema sender, so every default
                // call to GrabarLogSistema pauses for one millisecond after writing.
                if (sleep == 0) sleep = +1;
                break;
            case Configuracion.SenderLog.ImpresoraFiscal:
                archivo_comun = Configuracion.ArchivoLogImpresoraFiscal;
                // Like Asistente, the printer log does not pause by default. The other senders
                // keep whatever sleep the caller passed.
                if (sleep == 0) sleep = -1;
                break;
            case Configuracion.SenderLog.Error:
                archivo_comun = Configuracion.ArchivoLogErrores;
                break;
            case Configuracion.SenderLog.Actualizador:
                archivo_comun = Configuracion.ArchivoLogActualizador;
                break;
            case Configuracion.SenderLog.Facturador:
                archivo_comun = Configuracion.ArchivoLogFacturador;
                break;
            case Configuracion.SenderLog.BaseDatos:
                archivo_comun = Configuracion.ArchivoLogBaseDatos;
                break;
            default:
                break;
        }

        // The pause happens after the write. sleep_forzado is always passed as false from this
        // method.
        Utils.GrabarLog(log, archivo_comun, salto_de_linea_al_comienzo, fecha_log, graba_error, sleep_forzado);

        // Negative values, including the -1 defaults set above, skip the pause entirely.
        if (sleep > 0) System.Threading.Thread.Sleep(sleep);
    }

    #endregion

    /// <summary>
    /// Writes the line to the sender's file, preceded by its severity.
    /// </summary>
    public static void GrabarLog(string log, SenderLog sender, GravedadLog gravedad)
    {
        GrabarLog(string.Concat("[", gravedad.ToString(), "] ", log), sender);
    }

    #region TIPOFICADORESClases internas con los colores de algunos controles generales

    /// <summary>
    /// The numeric values select the target file in GrabarLog. Only the case labels there matter,
    /// not the numbers themselves.
    /// </summary>
    public enum SenderLog : int
    {
        Asistente = 0,
        Sistema = 1,
        ImpresoraFiscal = 2,
        Actualizador = 3,
        Error = 4,
        Facturador = 5,
        BaseDatos = 6,

        // Other names the callers use; each writes to the file of the sender it equals.
        INICIO = Sistema,
        ENTORNO = Sistema,
        Aplicación = Sistema,
        SistemaGestion = Sistema,
        ThreadsConcurrentes = Sistema,
        SENDER_INTERNET = Sistema,
        cliente = Sistema,
        log_activacion = Sistema,
        Impresora = ImpresoraFiscal,
        IMPRESORAS_FISCALES = ImpresoraFiscal,
        EPSON_NT = ImpresoraFiscal,
        HasarEmi = ImpresoraFiscal,
        PROBLEMAIMPRESION = ImpresoraFiscal,
        Presupuestos = Facturador,
        SERVIDOR = BaseDatos,
    }

    /// <summary>
    /// Colors start empty (Color.Empty) until they are assigned.
    /// </summary>
    public static class Colores
    {
        public static System.Drawing.Color BackColorPrincipalControles = new System.Drawing.Color();
        public static System.Drawing.Color BackColorPrincipalControlesDeshabilitados = new System.Drawing.Color();
        public static System.Drawing.Color BackColorPrincipalMenues = new System.Drawing.Color();
        public static System.Drawing.Color BackColorPrincipalMenuesDeshabilitados = new System.Drawing.Color();
        public static System.Drawing.Color ForeColorPrincipalMenues = new System.Drawing.Color();
        public static System.Drawing.Color BackColorPrincipalGrillaFacturador = new System.Drawing.Color();
        public static System.Drawing.Color BackColorPrincipalGrillasGenerales = new System.Drawing.Color();
        public static System.Drawing.Color BackColorNotNull = new System.Drawing.Color();
        public static System.Drawing.Color BackColorControlSinFoco = new System.Drawing.Color();
        public static System.Drawing.Color BackColorControlObligatorios = new System.Drawing.Color();
        public static System.Drawing.Color BackColorFocus = new System.Drawing.Color();
        public static System.Drawing.Color ForeColorPrincipalControles = new System.Drawing.Color();
        public static System.Drawing.Color HoverBackColorPrincipalBotones = new System.Drawing.Color();
        /// <summary>Tag of the controls that become editable while a new record is edited.</summary>
        public const string ControlesNuevo = "ControlesNuevo";
    }

    public static class Textos
    {
        public static bool MenuesNegrita = true;
    }

    public enum TiposConexión : int
    {
        SinConfigurar = 0,
        ServidorLocal = 1,
        ServidorRemoto = 2
    }

    /// <summary>
    /// The codes are stored in ValorRespaldoRemotoAutomatico as raw ints, so changing them alters
    /// the meaning of stored values.
    /// </summary>
    public enum ValoresRespaldoRemotoAutomatico : int
    {
        Activado = 21,
        Desactivado = 99
    }

    public enum Paises_SistemaID : int
    {
        Sin_Especificar = 0,

        Argentina       = 1,
        Uruguay         = 2,
    }


    #region Tipificadores para asegurar string con funcionalidades propias.

    #region AFIP

    public enum _ImpresorasFiscales_AR : int
    {
        Sin_Especificar   = 0,

        Hasar_NuevaTecnologia          = 1,
        Hasar_ViejaTecnologia = 2,
        Epson_NuevaTecnologia = 3,
    }

    /// <summary>
    /// The values 97 and 98 have no entry in InscripcionTributaria_AR, so a lookup of them there
    /// finds nothing.
    /// </summary>
    public enum _InscripcionTributariaID_AR : int
    {
        Sin_Especificar       = 0,

        Responsable_Inscripto   = 1,
        Responsable_Monotributo = 2,
        Consumidor_Final        = 3,
        Responsable_Exento      = 4,

        Responsable_No_Inscripto = 5,
        No_Responsable           = 6,

        ClienteDelExterior = 97,
        ProveedorDelExterior = 98,

        // Other names the callers use for the same values.
        Consumidor_final = Consumidor_Final, CF = Consumidor_Final, Monotributo = Responsable_Monotributo,
    }

    public enum _ModelosImpresionElectronica_AR : int
    {
        Standard        = 1,
        Con_Saldo       = 2,
    }

    #endregion
    #endregion
    #endregion
    }

/// <summary>
/// Severity written at the start of a log line.
/// </summary>
public enum GravedadLog
{
    INFO,
    FATAL,
}

/// <summary>
/// Checks used by Configuracion.
/// </summary>
public static class ConfiguracionExtensiones
{
    public static bool es_Nulo(this string valor)
    {
        return string.IsNullOrWhiteSpace(valor);
    }

    /// <summary>
    /// A negative id marks an item that was cleared.
    /// </summary>
    public static bool es_anulado(this int valor)
    {
        return valor < 0;
    }

    public static bool es_DirectorioValido(this string ruta)
    {
        return !string.IsNullOrEmpty(ruta) && System.IO.Directory.Exists(ruta);
    }
}
