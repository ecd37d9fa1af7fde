/*
 * Helpers for installing components, checking whether database engines are present, unpacking and
 * building ZIP archives, and deleting files or folders with retries. Both DescomprimirArchivoZIP
 * overloads open a ZipStorer and share DescomprimirZipStorer, which walks the central directory
 * and extracts the entries that pass its filters. The install and detection helpers rely on
 * Configuracion for logging and default folders and on Utils.DirectorioInstalacionDelta for where
 * installers are extracted. The delete helpers poll the file system, so they block the calling
 * thread while retrying.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using System.Security.Cryptography;

static public partial class Utils
{

    //-------------------------------------------------------------------------------------
    static public void EjecutarPowerShell(string argumentos)
    {
        // The caller's arguments are appended after the execution policy and profile switches, so
        // they must start with a PowerShell parameter such as -Command or -File.
        argumentos = "-ExecutionPolicy Bypass -noprofile " + argumentos;

        Process process;

        ProcessStartInfo startInfo = new ProcessStartInfo("powershell.exe", argumentos);
        // From Windows 10 on, the process is started directly with no console window; on older
        // versions the shell starts it and the hidden window style applies.
        startInfo.UseShellExecute = Environment.OSVersion.Version.Major < 10;
        startInfo.CreateNoWindow = Environment.OSVersion.Version.Major >= 10;
        startInfo.WindowStyle = ProcessWindowStyle.Hidden;

        // The process is not waited on, and any failure to start it is ignored, so the caller gets
        // no sign of success.
        try
        {
            process = Process.Start(startInfo);
        }
        catch (Exception ex)
        {
        }
    }

    // -------------------------------------------------------------------------------------
    static public void InstalarConector(string nombre)
    {
        // The name is matched case-sensitively; only "Odbc" and "ODBC" do anything, and each
        // installs a different package.
        if (!nombre.Equals("Odbc") && !nombre.Equals("ODBC"))
            return;

        if (nombre.Equals("Odbc"))
        {
            try
            {
                string recurso = "mysql-connector-odbc-5.3.11-winx64.msi";
                string rutaArchivo = Path.Combine(Utils.DirectorioInstalacionDelta(), recurso);
                extraerRecurso(recurso, rutaArchivo, string.Empty);
                // The extracted installer path is handed to registrarDLL; any failure is rethrown
                // with the original message followed by the ODBC text.
                registrarDLL(rutaArchivo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + "El conector ODBC no se pudo instalar ");
            }
            return;
        }

        //
        // https://stackoverflow.com/questions/5227260/silent-install-of-msi-with-msiexec
        //   /n: Don't allow setup type selection.
        //   /q: Quiet mode, no user interface.

        string msi = (Environment.Is64BitOperatingSystem ? "ACE2010X64.msi" : "ACE2010.msi");
        // "ODBC" falls through to here: the ACE installer matching the OS bitness is extracted
        // next to the program and run silently.
        string rutaMsi = Path.Combine(Utils.DirectorioInstalacionDelta(), msi);
        bool extraido = extraerRecurso(msi, rutaMsi, string.Empty);
        Process proceso = Process.Start(rutaMsi, @"/n /q");
        // Polls every 500 ms while pumping window messages, so the UI stays responsive until the
        // installer exits.
        while (!proceso.HasExited)
        {
            System.Windows.Forms.Application.DoEvents();
            System.Threading.Thread.Sleep(500);
        }
    }

    // -------------------------------------------------------------------------------------
    static public bool LocalDBInstalado()
    {
        // NO COMPILAR EN MODO x64

        bool instalado = false;

        // Checks for the SQL Server folder under the current process's Program Files first, then
        // under the 64-bit Program Files, then in the registry.
        if (Directory.Exists(Path.Combine(Environment.GetEnvironmentVariable("ProgramFiles"), "Microsoft SQL Server")))
            instalado = true;

        if (!instalado)
            if (Directory.Exists(Path.Combine(Environment.GetEnvironmentVariable("ProgramW6432"), "Microsoft SQL Server")))
                instalado = true;

        if (!instalado)
        {
            // On a 64-bit OS the 32-bit registry view is opened explicitly.
            RegistryView vista = (Environment.Is64BitOperatingSystem ? RegistryView.Registry32 : RegistryView.Default);

            using (RegistryKey clave = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, vista).OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Microsoft SQL Server", false))
                if (clave != null)
                    instalado = true;
        }

        if (!instalado)
        {
            RegistryView vista = (Environment.Is64BitOperatingSystem ? RegistryView.Registry32 : RegistryView.Default);

            // Second registry check lists the subkeys of Microsoft and matches the SQL Server key
            // name ignoring case.
            using (RegistryKey clave = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, vista).OpenSubKey("SOFTWARE").OpenSubKey("Microsoft"))
                if (clave != null && clave.GetSubKeyNames().Contains("Microsoft SQL Server", StringComparer.OrdinalIgnoreCase))
                    instalado = true;
        }

        return instalado;
    }

    //-------------------------------------------------------------------------------------
    static public bool DeltaMySQLExiste(string directorio_servicios)
    {
        // Returns true only when both mysqld.exe and mysql.exe exist in the bin folder; each check
        // is logged before it runs.
        bool existente = true;

        string carpeta = Path.Combine(directorio_servicios, "MySQL_Server_5.7", "bin");
        string archivo1 = Path.Combine(carpeta, "mysqld.exe");
        string archivo2 = Path.Combine(carpeta, "mysql.exe");

        string log = "Verificando existencia del motor MySQL en: " + archivo1;
        Configuracion.GrabarLog(log, Configuracion.SenderLog.Sistema, 0);

        if (!File.Exists(archivo1))
            existente = false;

        string log2 = "Verificando existencia del motor MySQL en: " + archivo2;
        Configuracion.GrabarLog(log2, Configuracion.SenderLog.Sistema, 0);

        if (!File.Exists(archivo2))
            existente = false;

        return existente;
    }

    //-------------------------------------------------------------------------------------
    // Extraer todo el contenido de un archivo ZIP:
    //			DescomprimirArchivoZIP( @"C:\Datos.zip", "C:\Destino" );
    // Extraer un archivo específico del ZIP:
    // Ejemplo: DescomprimirArchivoZIP( @"C:\Datos.zip", "C:\Destino", @"Carpeta2/1.log" );
    // Ejemplo: DescomprimirArchivoZIP( @"C:\Datos.zip", "C:\Destino", @"LogAsistente.txt" );
    static public bool DescomprimirArchivoZIP(Stream streamArchivo, string carpetaDestino = "", string archivoEspecifico = null, Configuracion.SenderLog iniciador = Configuracion.SenderLog.Sistema)
    {
        // True only when at least one entry was extracted; any exception while opening or
        // extracting gives false, as does a specific file name that matches no entry.
        bool resultado = false;

        // An empty destination falls back to the services directory.
        if (string.IsNullOrEmpty(carpetaDestino))
            carpetaDestino = Configuracion.DirectorioServicios;

        string log = "Descomprimiendo archivo ZIP en: " + carpetaDestino;
        Configuracion.GrabarLog(log, iniciador, 0);

        try
        {

            using (ZipStorer archivoZIP = ZipStorer.Open(streamArchivo, FileAccess.Read))
            {
                int extraidos = DescomprimirZipStorer(archivoZIP, carpetaDestino, archivoEspecifico);
                archivoZIP.Close();
                if (extraidos > 0)
                    resultado = true;
            }

        }
        catch
        {
        }
        
        return resultado;
    }

    //-------------------------------------------------------------------------------------
    static public bool DescomprimirArchivoZIP(string rutaArchivo, 
        string carpetaDestino = "", 
        string archivoEspecifico = null, 
        List<string> archivos_descomprimidos = null,
        Configuracion.SenderLog iniciador = Configuracion.SenderLog.Asistente,
        List<string> extensiones_ignoradas = null )
    {
        // Same as the stream overload, but opens the archive from a path and passes on the list of
        // extracted names and the ignored extensions; its default log sender is Asistente.
        bool resultado = false;

        if (string.IsNullOrEmpty(carpetaDestino))
            carpetaDestino = Configuracion.DirectorioServicios;

        string log = "Descomprimiendo " + rutaArchivo + " en: " + carpetaDestino;
        Configuracion.GrabarLog(log, iniciador, 0);

        try
        {

            using (ZipStorer archivoZIP = ZipStorer.Open(rutaArchivo, FileAccess.Read))
            {
                int extraidos = DescomprimirZipStorer(archivoZIP, carpetaDestino, archivoEspecifico, archivos_descomprimidos, extensiones_ignoradas);
                archivoZIP.Close();
                if (extraidos > 0)
                    resultado = true;
            }

        }
        catch
        {
        }
        
        return resultado;
    }

    //-------------------------------------------------------------------------------------
    static private int DescomprimirZipStorer(ZipStorer archivoZIP, string carpetaDestino, string archivoEspecifico,
        List<string> archivos_descomprimidos = null,
        List<string> extensiones_ignoradas = null )
    {
        // Read the central directory collection
        List<ZipStorer.ZipFileEntry> directorioZip = archivoZIP.ReadCentralDir();

        // Look for the desired file
        string path;
        int extraidos = 0;
        // The base folder is made absolute and given a trailing separator, so that a sibling such
        // as C:\DestinoOtro does not pass a prefix test against C:\Destino\.
        string carpetaBase = Path.GetFullPath(string.IsNullOrEmpty(carpetaDestino) ? "." : carpetaDestino);
        if (!carpetaBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            carpetaBase += Path.DirectorySeparatorChar;
        foreach (ZipStorer.ZipFileEntry entrada in directorioZip)
        {
            // With a specific file requested, only entries whose stored name matches it exactly,
            // including case and forward slashes, are extracted.
            if (!string.IsNullOrEmpty(archivoEspecifico))
            {
                if (!entrada.FilenameInZip.Equals(archivoEspecifico))
                    continue;
            }

            if (extensiones_ignoradas != null)
            {
                if (extensiones_ignoradas.Count > 0)
                {
                    // The extension is taken as the last four characters of the stored name, so
                    // list entries must look like ".txt" with the dot.
                    string extension = entrada.FilenameInZip.Substring(entrada.FilenameInZip.Length - 4);
                    if (extensiones_ignoradas.Contains(extension))
                        continue;
                }
            }

            // Example: destination C:\Destino and entry "Carpeta2/1.log" give folder
            // C:\Destino\Carpeta2 and file C:\Destino\Carpeta2\1.log.
            path = Path.Combine(carpetaDestino, Path.GetDirectoryName(entrada.FilenameInZip));
            string rutaCompleta = Path.GetFullPath(Path.Combine(path, Path.GetFileName(entrada.FilenameInZip)));
            string carpetaCompleta = Path.GetFullPath(path);
            if (!carpetaCompleta.EndsWith(Path.DirectorySeparatorChar.ToString()))
                carpetaCompleta += Path.DirectorySeparatorChar;
            // Entries whose resolved file or folder lands outside the base folder are skipped;
            // "../x.txt" with destination C:\Destino resolves to C:\x.txt and is not extracted.
            if (!rutaCompleta.StartsWith(carpetaBase, StringComparison.OrdinalIgnoreCase) ||
                !carpetaCompleta.StartsWith(carpetaBase, StringComparison.OrdinalIgnoreCase))
                continue;

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            // The stored name is recorded before extraction is attempted.
            if (archivos_descomprimidos != null)
                archivos_descomprimidos.Add(entrada.FilenameInZip);

            bool ok = archivoZIP.ExtractFile(entrada, Path.Combine(path, Path.GetFileName(entrada.FilenameInZip)));
            // The count goes up for every entry reaching this point, whatever ExtractFile
            // returned.
            extraidos += 1;
        }
        return extraidos;
    }

    //---------------------------------------------------------------------------
    static public void ComprimirZIP(List<string> archivos_a_comprimir,
                                     string ruta_destino_zip,
                                     string descripcion_zip = null,
                                     bool alertaError = true)
    {
        if (descripcion_zip == null)
            descripcion_zip = string.Empty;

        try
        {
            using (ZipStorer zip = ZipStorer.Create(ruta_destino_zip, descripcion_zip))
            {
                // Entry names are written as UTF-8.
                zip.EncodeUTF8 = true;

                foreach (string path_archivo in archivos_a_comprimir)
                {
                    ZipStorer.Compression metodo = ZipStorer.Compression.Deflate;
                    // Each file is stored at the archive root under its file name only,
                    // Deflate-compressed, with no per-file comment.
                    zip.AddFile(metodo, path_archivo, Path.GetFileName(path_archivo), "");
                }
            }
        }
        catch (Exception ex)
        {
            // With alertaError the message is shown and the method returns normally; otherwise the
            // exception goes back to the caller.
            if (alertaError)
            {
                DialogResult resultado = MessageBox.Show(ex.Message);
            }
            else
                throw ex;
        }
    }

    //-------------------------------------------------------------------------------------
    static public bool BorrarArchivo(string ruta_archivo, bool graba_log = false, int intentos = 5, int espera = 250)
    {
        if (graba_log)
            Configuracion.GrabarLogSistema("Borrando archivo en: " + ruta_archivo);

        int k = 0;
        // Each pass tries one delete; with the defaults 5 and 250, a locked file gets up to five
        // attempts with four 250 ms waits between them.
        while (File.Exists(ruta_archivo))
        {
            try
            {
                ++k;
                File.Delete(ruta_archivo);
                break;
            }
            catch (Exception ex)
            {
                // Every failed attempt is logged, even when graba_log is false.
                Configuracion.GrabarLogSistema("Error (" + k.ToString() + ") en BorrarArchivo(): " + ex.Message);
            }

            if (k == intentos) break;
            System.Threading.Thread.Sleep(espera);
        }

        // Devolver true si el archivo no existe
        if (!File.Exists(ruta_archivo))
        {
            if (graba_log)
                Configuracion.GrabarLogSistema("Fin de borrado");
            return true;
        }

        // No ha sido borrado
        if (graba_log)
            Configuracion.GrabarLogSistema("Intento (" + k.ToString() + ") de borrado fallido en: " + ruta_archivo);
        return false;
    }

    //-------------------------------------------------------------------------------------
    static public bool BorrarCarpeta(string ruta_carpeta, bool graba_log = false, int intentos = 5, int espera = 250)
    {
        if (graba_log)
            Configuracion.GrabarLogSistema("Borrando carpeta en: " + ruta_carpeta);

        int k = 0;
        // Deletes the folder and everything in it; the wait comes after every failed attempt
        // except the last.
        while (Directory.Exists(ruta_carpeta))
        {
            try
            {
                ++k;
                Directory.Delete(ruta_carpeta, true);
                break;
            }
            catch (Exception ex)
            {
                // Only the final failure is logged, and only when graba_log is set.
                if (k == intentos)
                {
                    if (graba_log)
                        Configuracion.GrabarLogSistema("Error (" + k.ToString() + ") en BorrarCarpeta(): " + ex.Message);
                    break;
                }
            }

            System.Threading.Thread.Sleep(espera);
        }

        // Devolver true si la carpeta no existe
        if (!Directory.Exists(ruta_carpeta))
        {
            if (graba_log)
                Configuracion.GrabarLogSistema("Carpeta borrada");
            return true;
        }

        // La carpeta no ha sido borrada
        if (graba_log)
            Configuracion.GrabarLogSistema("La carpeta sigue existiendo");
        return false;
    }

}
