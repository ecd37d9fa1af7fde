/// <summary>
/// Fixed names the configuration is built from: folders under the program folder, log file names,
/// the MySQL files and service, firewall rules and the registry keys of the configuration.
/// </summary>
public static class _Constantes
{
    // Registry: HKCU\Software\DeltaGestion\<identificador_configuracion> (the backup exports HKCU\Software\DeltaGestion).
    public const string ID_App_vieja = @"Software";
    public const string ID_Version = "DeltaGestion";
    public const string ID_App = ID_App_vieja + @"\" + ID_Version + @"\";
    public const string Registro_ID_cffgen = "";
    public const string Registro_ID_cffgen_ppal = ID_App + Registro_ID_cffgen;

    /// <summary>
    /// Host of the database server; read from the LocalIP setting (app.config), this machine by default.
    /// </summary>
    public static string LocalIP
    {
        get { return DeltaGestion.Properties.Settings.Default.LocalIP; }
    }

    // Folders under CarpetaSistema.
    public const string Directorio_DLLs = "DLLs";
    public const string Directorio_Temporal = "Temporal";
    public const string Directorio_PDFs = "PDF";
    public const string Directorio_Log_Ruta_Relativa = "Log";
    public const string Formato_Fecha_Ajuste_Archivos = "yyyy-MM-dd";

    // Log files inside CarpetaLog.
    public const string Nombre_Log_Sistema = "Sistema.log";
    public const string Nombre_Log_Asistente = "Asistente.log";
    public const string Nombre_Log_Impresora_Fiscal = "ImpresoraFiscal.log";
    public const string Nombre_Log_Errores = "Errores.log";
    public const string Nombre_Log_Actualizador = "Actualizador.log";
    public const string Nombre_Log_Facturador = "Facturador.log";
    public const string Nombre_Log_BaseDatos = "BaseDatos.log";

    // Executables and embedded resources.
    public const string ExeDelta = "Delta.exe";
    public const string ExeDelta_Alt = "-Delta.exe";
    public const string DllResourceName_Hasar_Viejo = "fiscal.ocx";

    // MySQL server shipped with the program.
    public const string MySQLServiceFile = "mysqld.exe";
    public const string MySQLConsoleFile = "mysql.exe";
    public const string MySQLFile = "mysql.exe";
    public const string MySQLDumpFile = "mysqldump.exe";
    public const string MySQLZip = "mysql.zip";
    public const string MySQLDumpZip = "mysqldump.zip";
    public const string DbScriptID = "delta_genesis.sql";
    public const string ServiceName = "Mysql";

    public const string FirewallRule_App = "Delta MySQL";
    public const string FirewallRule_FW = "Delta MySQL Puerto";

    public const string ERROR_PARAMETROS_Incoherentes = "Los parámetros de empresa no coinciden con el CUIT ";
}
