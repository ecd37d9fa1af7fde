/*
 * Static helpers that decrypt a file in a hybrid RSA/AES format, check administrator rights,
 * install, remove, query, start and stop Windows services, fetch a web page, cut a name out of its
 * HTML and compute an MD5 file checksum. DecryptFile reads a header holding an RSA-encrypted AES
 * key and an IV, unwraps the key with an RSA key loaded from the internal resource "RSAKey", then
 * streams the remaining bytes through an AES-CBC decryptor. The service installers launch an
 * executable or sc.exe elevated and wait for it. InstalarServicioPropio then uses
 * ServicioInstalado, ServicioCorriendo and CorrerServicio to start the new service.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Web;
using System.IO;
using System.Text;
using System.Windows;



using Microsoft.Win32;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Management;
using System.Net.NetworkInformation;
using System.Net;
using System.ServiceProcess;
using System.Security.Principal;
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Schema;
using System.Security;

public static partial class Utils {
    /// <summary>
    /// Input layout: bytes 0-2 hold the encrypted-key length, bytes 3-5 the IV length, then the
    /// RSA-encrypted key, then the IV, then the ciphertext. The output file is created or
    /// truncated. Errors from opening, RSA decryption or padding checks propagate to the caller.
    /// </summary>
    public static void DecryptFile( string inFile, string outFile ) {
        RijndaelManaged rijndaelManaged = new RijndaelManaged();
        rijndaelManaged.KeySize = 256;
        rijndaelManaged.BlockSize = 128;
        rijndaelManaged.Mode = CipherMode.CBC;
        RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider( RSAKeySize );
        rsaCryptoServiceProvider.FromXmlString( new StreamReader( obtenerStreamInterno( "RSAKey", "" ) ).ReadToEnd() );
        rsaCryptoServiceProvider.PersistKeyInCsp = true;
        byte[] keyLengthBytes = new byte[4];
        byte[] ivLengthBytes = new byte[4];
        FileStream fileStream = File.Open( inFile, FileMode.Open );
        try {

            fileStream.Seek( 0, SeekOrigin.End );
            fileStream.Seek( 0, SeekOrigin.Begin );
            // Only three bytes go into each four-byte array, so the top byte stays zero and
            // BitConverter reads a little-endian 24-bit value; bytes 00 01 00 give 256.
            fileStream.Read( keyLengthBytes, 0, 3 );
            fileStream.Seek( 3L, SeekOrigin.Begin );
            fileStream.Read( ivLengthBytes, 0, 3 );
            int keyLength = BitConverter.ToInt32( keyLengthBytes, 0 );
            int ivLength = BitConverter.ToInt32( ivLengthBytes, 0 );
            // The encrypted payload starts after both 3-byte prefixes and both blobs; with
            // keyLength 256 and ivLength 16 that is 256 + 16 + 6 = 278.
            int dataOffset = keyLength + ivLength + 3 + 3;
            long pos = fileStream.Position;
            byte[] encryptedKey = new byte[keyLength];
            byte[] iv = new byte[ivLength];
            fileStream.Seek( 6L, SeekOrigin.Begin );
            fileStream.Read( encryptedKey, 0, keyLength );
            fileStream.Seek( 6L + keyLength, SeekOrigin.Begin );
            fileStream.Read( iv, 0, ivLength );
            // The true argument selects OAEP padding, so the key blob must have been wrapped with
            // OAEP.
            byte[] rgbKey = rsaCryptoServiceProvider.Decrypt( encryptedKey, true );
            ICryptoTransform transform = rijndaelManaged.CreateDecryptor( rgbKey, iv );
            FileStream outStream = File.Open( outFile, FileMode.Create );
            try {
                int totalBytes = 8;
                int bytesRead = 8;
                // With KeySize 256 the buffer is 256 / 8 = 32 bytes, two AES blocks per read; this
                // size only affects chunking, not the result.
                int bufferSize = rijndaelManaged.KeySize / 8;
                byte[] buffer = new byte[bufferSize];
                fileStream.Seek( dataOffset, SeekOrigin.Begin );
                CryptoStream cryptoStream = new CryptoStream( outStream, transform, CryptoStreamMode.Write );
                try {
                    // The last pass writes a zero-length chunk when Read returns 0.
                    // FlushFinalBlock then processes the final block and removes the padding.
                    do {
                        bytesRead = fileStream.Read( buffer, 0, bufferSize );
                        totalBytes += bytesRead;
                        cryptoStream.Write( buffer, 0, bytesRead );
                    }
                    while ( bytesRead > 0 );
                    cryptoStream.FlushFinalBlock();
                    cryptoStream.Close();

                }
                finally {
                    if ( cryptoStream != null ) {
                        cryptoStream.Dispose();
                    }
                }
                outStream.Close();
            }
            finally {
                if ( outStream != null ) {
                    outStream.Dispose();
                }
            }
            fileStream.Close();
        }
        finally {
            if ( fileStream != null ) {
                fileStream.Dispose();
            }
        }
    }





    /// <summary>
    /// Returns true only when the current token is in the built-in Administrators role; under UAC a
    /// non-elevated process gets false.
    /// </summary>
    public static bool PermisosAdministrativos() {
        return new WindowsPrincipal( WindowsIdentity.GetCurrent() ).IsInRole( WindowsBuiltInRole.Administrator );
    }

    /// <summary>
    /// Matches ServiceName exactly and case-sensitively; display names are not compared.
    /// </summary>
    public static bool ServicioInstalado( string nombreServicio ) {
        return ( from s in ServiceController.GetServices()
                 select s ).FirstOrDefault( s => s.ServiceName == nombreServicio ) != null;
    }

    /// <summary>
    /// Runs the executable with the "install" argument through the shell with the "runas" verb,
    /// which can show a UAC prompt. If the start fails or the prompt is declined, the method
    /// returns silently. When a name is given, it waits 3 s for registration. If the service is
    /// then installed but not running, it waits another 5 s and starts it. Any error in that part
    /// is swallowed.
    /// </summary>
    public static void InstalarServicioPropio( string ejecutableServicio, string nombreServicio = "" ) {
        ProcessStartInfo procStartInfo = new ProcessStartInfo( ejecutableServicio, "install" );
        procStartInfo.UseShellExecute = true;
        procStartInfo.CreateNoWindow = true;
        procStartInfo.Verb = "runas";

        try {
            Process.Start( procStartInfo ).WaitForExit();
        }
        catch { 
            return; 
        }
        if ( !string.IsNullOrWhiteSpace( nombreServicio ) ) {
            try {
                System.Threading.Thread.Sleep( 3000 );
                if ( ServicioInstalado( nombreServicio ) ) {
                    if ( !ServicioCorriendo( nombreServicio ) ) {
                        System.Threading.Thread.Sleep( 5000 );
                        CorrerServicio( nombreServicio );
                    }
                }
            }
            catch { 
            }
        }
    }

    /// <summary>
    /// Same elevated launch with the "uninstall" argument. Failures are ignored, and nothing checks
    /// that the service was actually removed.
    /// </summary>
    public static void DesinstalarServicioPropio( string ejecutableServicio) {

        ProcessStartInfo procStartInfo = new ProcessStartInfo( ejecutableServicio, "uninstall" );
        procStartInfo.UseShellExecute = true;
        procStartInfo.CreateNoWindow = true;
        procStartInfo.Verb = "runas";

        try {
            Process.Start( procStartInfo ).WaitForExit();
        }
        catch { 
        }
    }

    /// <summary>
    /// A blank name throws. Otherwise it runs "sc delete" twice, first with the bare name and then
    /// with the name in quotes, so names containing spaces are handled too. If the first launch
    /// fails, the method returns before the second. Exit codes are not read.
    /// </summary>
    public static void DesinstalarServicio( string nombreServicio ) {
        if ( string.IsNullOrWhiteSpace( nombreServicio ) ) {
            throw new Exception( "El servicio no esta instalado." );
        }

        string comando = string.Empty;

        comando = string.Format( "delete {0}", nombreServicio );
        ProcessStartInfo procStartInfo = new ProcessStartInfo( "sc.exe", comando );
        procStartInfo.UseShellExecute = true;
        procStartInfo.CreateNoWindow = true;
        procStartInfo.Verb = "runas";

        try {
            Process.Start( procStartInfo ).WaitForExit();
        }
        catch { 
            return; 
        }
        comando = string.Format( "delete \"{0}\"", nombreServicio );
        procStartInfo = new ProcessStartInfo( "sc.exe", comando );
        procStartInfo.UseShellExecute = true;
        procStartInfo.CreateNoWindow = true;
        procStartInfo.Verb = "runas";

        try {
            Process.Start( procStartInfo ).WaitForExit();
        }
        catch {
        }
    }

    /// <summary>
    /// Each status helper builds a new ServiceController and compares a single state. Transitional
    /// states such as StartPending yield false. Reading Status for an unknown service name throws.
    /// </summary>
    public static bool ServicioCorriendo( string nombreServicio ) {
        bool result = false;
        if ( new ServiceController( nombreServicio ).Status == ServiceControllerStatus.Running ) {
            result = true;
        }
        return result;
    }

    public static bool ServicioDetenido( string nombreServicio ) {
        bool result = false;
        if ( new ServiceController( nombreServicio ).Status == ServiceControllerStatus.Stopped ) {
            result = true;
        }
        return result;
    }

    public static bool ServicioDeteniendose( string nombreServicio ) {
        bool result = false;
        if ( new ServiceController( nombreServicio ).Status == ServiceControllerStatus.StopPending ) {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Start and Stop return once the request is sent, without waiting for the new state. Both
    /// throw if the service cannot take the request in its current state.
    /// </summary>
    public static void CorrerServicio( string nombreServicio ) {
        using ( ServiceController serviceController = new ServiceController( nombreServicio ) ) {
            serviceController.Start();
        }        
    }

    public static void DetenerServicio( string nombreServicio ) {
        using ( ServiceController serviceController = new ServiceController( nombreServicio ) ) {
            serviceController.Stop();
        }        
    }

    /// <summary>
    /// Reads ImagePath from the service's registry key and strips every double quote, so "C:\a
    /// b\s.exe" -x becomes C:\a b\s.exe -x with its arguments kept. A missing key throws inside the
    /// try, and the method returns an empty string.
    /// </summary>
    public static string ObtenerRutaServicio(string nombreServicio) {
        string result = String.Empty;
        try {
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey( @"SYSTEM\CurrentControlSet\Services\" + nombreServicio );
            if ( registryKey.GetValue( "ImagePath" ) != null ) {
                result = registryKey.GetValue( "ImagePath" ).ToString();
            }
            result = result.Replace( @"""", "" );
        }
        catch { 
        }
        return result;
    }

    //Funciones propias de librería de Extensiones

    public static string obtenerHTMLdesdeURL( string url ) {
        // Most error statuses make GetResponse throw a WebException. Any other non-200 response
        // returns an empty string. The body is decoded with the response's declared charset, or
        // with StreamReader's default when none is given.
        string resultado = string.Empty;
        HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create( url );
        httpWebRequest.Accept = "text/html";
        httpWebRequest.UserAgent = "Code Sample Web Client";

        HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

        if ( httpWebResponse.StatusCode == HttpStatusCode.OK ) {
            Stream streamResponse = httpWebResponse.GetResponseStream();
            StreamReader streamReader;
            if ( httpWebResponse.CharacterSet == null ) {
                streamReader = new StreamReader( streamResponse );
            }
            else {
                streamReader = new StreamReader( streamResponse, Encoding.GetEncoding( httpWebResponse.CharacterSet ) );
            }

            resultado = streamReader.ReadToEnd();

            httpWebResponse.Close();
            streamReader.Close();
        }

        return resultado;
    }

    /// <summary>
    /// Only the source "informemultiburo.com" is handled; any other value returns an empty string.
    /// For that source it takes the text between the first "&lt;h1&gt;" and the first
    /// "&lt;small&gt;", then keeps the first space-separated word, so "&lt;h1&gt;ACME SA
    /// &lt;small&gt;" gives "ACME". If either tag is missing, Substring throws.
    /// </summary>
    public static string parsearRSocial( string cuit, string html, string fuente = "informemultiburo.com" ) {
        string resultado = string.Empty;
        int inicio = 0;
        int fin = 0;

        if ( fuente == "informemultiburo.com" ) {
            string strInicio = "<h1>";
            string strFin = "<small>";
            inicio = html.IndexOf( strInicio );
            fin = html.IndexOf( strFin );
            html = html.Substring( inicio + strInicio.Length, fin - inicio - strInicio.Length );

            char[] separadores = new char[1];
            // Character code 32 is the space.
            separadores[0] = (char)32;
            resultado = html.Split( separadores )[0].Trim();
        }

        return resultado;
    }

    /// <summary>
    /// Hashes the file with MD5 through an 8 MiB read buffer and returns the digest as 32 uppercase
    /// hex characters without dashes.
    /// </summary>
    public static string getFileChecksum( string file_path ) {
        using ( MD5 md5 = MD5.Create() ) {

            using ( BufferedStream bs = new BufferedStream( File.OpenRead( file_path ), 8388608 ) ) {
                return System.BitConverter.ToString( md5.ComputeHash( bs ) ).Replace( "-", "" );
            }
        }
    }

}
