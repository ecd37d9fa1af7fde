/*
 * Builds the authenticated WebClient used for calls to the remote API. ObtenerCredenciales derives
 * a password from the company name, or from the current point of sale's key when several exist.
 * NuevoClienteAPI puts that password, the Cuit and a machine-derived value into request headers.
 * It then sets the proxy from Configuracion. Both methods read static configuration directly, so
 * Configuracion.Parametros, and DatosGenerales.puntos_venta where used, must already be loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Xml.XPath;
using System.Management;
using System.ServiceProcess;
using Microsoft.Reporting.WinForms;
using System.Net.Sockets;
using System.Net;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using System.Security.Cryptography;
using System.Net.Mime;
using ExcelDataReader;

namespace DeltaGestion.Objetos
{
    public partial class PribeTiaAPIv1
    {

        private static string api_url = "https://api.vendor.example/";
        private static string access_token = "";

        public PribeTiaAPIv1()
        {

        }

        /// <summary>
        /// Passing true skips the point-of-sale lookup, so the password always comes from the
        /// company name alone.
        /// </summary>
        private static PribeTiaAPICliente ObtenerCredenciales(bool ignorar_clave_pventa = false)
        {
            string clave = Codigos.Codificar(Configuracion.Parametros.Rsocial);

            // Keeps only the text before the first hyphen; for example "AB-CD" becomes "AB".
            if(clave.Contains('-'))
            {
                string tmp = clave;
                char[] separador = "-".ToCharArray();
                separador[0] = '-';
                clave = tmp.Split(separador)[0];
            }

            clave = Codigos.dText(clave);
            clave = Utils.HashMD5("rsc:" + clave);

            // The point-of-sale key only replaces the company-derived password when more than one
            // point of sale is loaded and one has Numero equal to this computer's IDordenador.
            // Otherwise the "rsc:" hash is kept.
            if (!ignorar_clave_pventa)
            {
                if (DatosGenerales.puntos_venta != null)
                {
                    if (DatosGenerales.puntos_venta.Count() > 1)
                    {
                        PuntoVenta pv = DatosGenerales.puntos_venta.Where(p => p.Numero == Configuracion.Parametros.IDordenador).FirstOrDefault();
                        if (pv != null)
                        {
                            clave = Codigos.Codificar(Utils.HashMD5(Utils.dText(pv.Clave_electronica)));
                        }
                    }
                }
            }

            return new PribeTiaAPICliente(Configuracion.Parametros.Cuit, clave);

        }


        private static WebClient NuevoClienteAPI(bool password_alternativo = false, int timeout =10)
        {

            
            DeltaWebClient client = new DeltaWebClient(timeout);
            // password_alternativo feeds ignorar_clave_pventa, so true selects the company-wide
            // password.
            PribeTiaAPICliente credenciales = ObtenerCredenciales(password_alternativo);
            
            client.Headers[HttpRequestHeader.UserAgent] = "DeltaGestionWPF";
            // The Cuit goes in Authorization and the derived password in x-b. x-u combines the
            // machine's serial number list with the Cuit.
            client.Headers["Authorization"] = credenciales.Cuit;
            client.Headers["x-b"] = credenciales.Password;
            client.Headers["x-u"] = Utils.tdx(Utils.get_ci(Utils.GetSerialNumberList(), Configuracion.Parametros.Cuit), "key");
            client.Headers[HttpRequestHeader.ContentType] = "application/json";

            if (Configuracion.Proxy_Activo)
            {

                List<string> scode = new List<string>();
                scode.Add("407");
                scode.Add("Proxy Authentication Required");

                //BypassOnLocal CON TRUE (no usa el proxy cuando se trata de acceder a direcciones 'locales' como por ej: localhost)
                client.Proxy = new WebProxy
                    (
                        $"{Configuracion.Proxy_Host}:{Configuracion.Proxy_Puerto}",
                        true,
                        scode.ToArray()
                    ); 

                // Without custom credentials the proxy is sent the logged-on Windows user's
                // default credentials.
                if (Configuracion.Proxy_Usar_Credenciales_Personalizadas)
                {
                    NetworkCredential proxy_credentials = new NetworkCredential();
                    proxy_credentials.UserName = Configuracion.Proxy_Usuario; //DOMINIO\NOMBRE USUARIO
                    // The stored proxy password is passed through Utils.dText before use, not sent
                    // as stored.
                    proxy_credentials.Password = Utils.dText(Configuracion.Proxy_Password);
                    proxy_credentials.Domain = Configuracion.Proxy_Dominio; //DOMINIO
                    client.Proxy.Credentials = proxy_credentials; //asigna las credenciales al web request
                }
                else
                {
                    client.Proxy.Credentials = CredentialCache.DefaultCredentials; //asigna las credenciales por defecto
                }


            }
            else
            {
                // When no proxy is configured, the system-wide default proxy is used.
                client.Proxy = WebRequest.DefaultWebProxy;
            }



            return client;
        }
    }
}
