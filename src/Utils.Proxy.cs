using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.Management;
using System.ServiceProcess;
using System.Web.Services.Protocols;
using System.Net.Security;
using System.Threading;
using System.IO;

public static partial class Utils
{
    /// <summary>
    /// Calcula el hash CSHA256 de un archivo forzando a que sea compatible con cifrados FIPS.
    /// </summary>
    /// <param name="file_path">Ruta del archivo a calcular el hash CSHA256</param>
    /// <returns>Hash del archivo</returns>
    public static string getFileCSHA256CheckSum(string file_path)
    {
        // The stream is opened with a 6800-byte buffer and is always closed in the finally block,
        // even when hashing throws; a missing file throws before the try.
        var bufferedStream = new BufferedStream(File.OpenRead(file_path), 6800);
        try
        {
            // BitConverter gives "AB-CD-..." pairs; removing dashes leaves 64 uppercase hex
            // characters for the 32-byte SHA-256 digest.
            return BitConverter.ToString(new SHA256CryptoServiceProvider().ComputeHash(bufferedStream)).Replace("-", string.Empty);
        }
        finally
        {
            if (bufferedStream != null)
                bufferedStream.Close();
        }
    }

    /// <summary>
    /// Setea parametros de proxy a WebService para hacer request.
    /// </summary>
    /// <param name="ws">WebService</param>
    /// <param name="timeout_segundos">(opcional)Tiempo de espera de request, en segundos - default 120</param>
    public static void SetearProxyWebService(SoapHttpClientProtocol ws, int timeout_segundos = 120)
    {
        if (Configuracion.Proxy_Activo == true) // Uso proxy seteado
        {
            // Hosts on this list bypass the proxy; WebProxy treats each entry as a regular
            // expression matched against the request URI.
            List<string> excepciones = new List<string>();
            excepciones.Add("bancoprovincia.com.ar"); // Excluimos el proxy en cualquier servicio de bapro.
            excepciones.Add("transporte.com.ar"); // Excluimos el proxy en cualquier servicio de transporte (PosnetOnline). 
            // The second argument true makes local addresses skip the proxy as well.
            ws.Proxy = new WebProxy(Configuracion.Proxy_Host + ":" + Configuracion.Proxy_Puerto.ToString(), true, excepciones.ToArray());

            // Only the host and port are written to the system log; the credentials are never
            // included.
            string[] textos = { "URL WS generico: ", ws.Url, ". Proxy para WS: Host ", Configuracion.Proxy_Host, ". Puerto: ", Configuracion.Proxy_Puerto.ToString() };
            Configuracion.GrabarLogSistema(string.Concat(textos));

            // Credenciales proxy
            if (Configuracion.Proxy_Usar_Credenciales_Personalizadas == true)
            {
                NetworkCredential credenciales = new NetworkCredential();
                credenciales.UserName = Configuracion.Proxy_Usuario;
                // The stored proxy password is kept encoded and goes through dText before it is
                // used.
                credenciales.Password = dText(Configuracion.Proxy_Password); // desencriptamos password
                credenciales.Domain = Configuracion.Proxy_Dominio;
                ws.Proxy.Credentials = credenciales; // Credenciales para conectarse al proxy seteado.
            }
            else
            {
                // Without custom credentials, the proxy authenticates as the current Windows user.
                ws.Proxy.Credentials = CredentialCache.DefaultCredentials;
            }
        }
        else // No tiene proxy seteado
            ws.Proxy = WebRequest.DefaultWebProxy;

        // Timeout is in milliseconds, so the default of 120 seconds becomes 120000 ms. Large
        // values can overflow int.
        ws.Timeout = timeout_segundos * 1000;
    }

    /// <summary>
    /// Setea parametros de proxy a WebClient para hacer request.
    /// </summary>
    /// <param name="client">Objeto WebClient</param>
    public static void SetearProxyWebClient(WebClient client)
    {
        if (Configuracion.Proxy_Activo == true) // Uso proxy seteado
        {
            List<string> excepciones = new List<string>();
            excepciones.Add("bancoprovincia.com.ar"); // Excluimos el proxy en cualquier servicio de bapro.
            excepciones.Add("transporte.com.ar"); // Excluimos el proxy en cualquier servicio de transporte (PosnetOnline). 
            // This uses the same bypass rules as the SOAP client, so the two kinds of client route
            // traffic the same way.
            client.Proxy = new WebProxy(Configuracion.Proxy_Host + ":" + Configuracion.Proxy_Puerto.ToString(), true, excepciones.ToArray());
            Configuracion.GrabarLogSistema("Proxy para WebClient: Host " + Configuracion.Proxy_Host +  ". Puerto: " + Configuracion.Proxy_Puerto.ToString());

            // Credenciales proxy
            if (Configuracion.Proxy_Usar_Credenciales_Personalizadas == true)
            {
                NetworkCredential credenciales = new NetworkCredential();
                credenciales.UserName = Configuracion.Proxy_Usuario;
                credenciales.Password = dText(Configuracion.Proxy_Password); // desencriptamos password
                credenciales.Domain = Configuracion.Proxy_Dominio;
                client.Proxy.Credentials = credenciales; // Credenciales para conectarse al proxy seteado.
            }
            else
                client.Proxy.Credentials = CredentialCache.DefaultCredentials;
        }
        else // No tiene proxy seteado
            client.Proxy = WebRequest.DefaultWebProxy;
    }

    /// <summary>
    /// Remueve caracteres inválidos de un nombre de archivo.
    /// </summary>
    /// <param name="nombre_archivo">Nombre de archivo a limpiar</param>
    /// <returns>Nombre de archivo sanitizado</returns>
    public static string RemoverInvalidosNombreArchivo(string nombre_archivo)
    {
        // Path.GetInvalidFileNameChars is called for each character; the result keeps the original
        // order of the remaining characters.
        return new string(nombre_archivo.Where(x => !Path.GetInvalidFileNameChars().Contains(x)).ToArray());
    }

    /// <summary>
    /// Acorta el nombre de un archivo
    /// </summary>
    /// <param name="nombre_archivo">Archivo a generar</param>
    /// <param name="max_length">Cantidad máxima de caracteres</param>
    /// <returns>Nombre del archivo con tamaño máximo</returns>
    public static string AcortarNombreArchivo(string nombre_archivo, int max_length = 254)
    {
        if (nombre_archivo.Length <= max_length)
            return nombre_archivo;

        // This keeps the first max_length-1 characters and then appends the last one, so the
        // result is exactly max_length long. For example, "abcdef" with max 4 gives "abc"+"f" =
        // "abcf".
        string comienzo = new string(nombre_archivo.Take(max_length - 1).ToArray());
        string final = nombre_archivo.Substring(nombre_archivo.Length - 1);
        return comienzo + final;
    }
}
