/*
 * Calls a JSON web API whose base endpoint, login credentials and cached token come from API
 * parameters loaded for the configured company. SincronizarEntidades posts entities after
 * AgregarAutenticacion attaches a Bearer token. When the stored token fails validation,
 * AgregarAutenticacion logs in through ObtenerToken and saves the new token. Each call builds a
 * fresh client from NuevoClienteAPI, which applies UTF-8 JSON headers, a timeout in seconds and
 * any configured proxy. DocumentosTrazabilidad copies identifying fields of a Documento into a
 * traceability record.
 */
using DeltaGestion.Negocio;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace DeltaGestion.Objetos
{
    public class DeltaGestionAPIv2
    {
        /// <summary>
        /// Body item for the entities endpoint; Newtonsoft writes these lowercase property names as
        /// the JSON keys.
        /// </summary>
        public class DeltaGestionAPIv2_Entity
        {
            public DeltaGestionAPIv2_Entity()
            {
            }

            public int erp_id { get; set; }
            public string code { get; set; }
            public long tax_id { get; set; }
            public string legal_name { get; set; }
            public string trade_name { get; set; }
        }

        public DeltaGestionAPIv2()
        {
            // This object is shared state for every call: endpoint, user, password and token all
            // come from it, and AgregarAutenticacion updates its token in place.
            parametrosAPI = ParametrosAPINegocio.ObtenerParametrosAPI(new ParametrosAPI(), ParametrosAPINegocio.ObtenerParametrosAPIPor.ID, Configuracion.Parametros.Id_empresa);
        }

        private ParametrosAPI parametrosAPI { get; set; }


        /// <summary>
        /// Returns the response's tk value only when its error field equals "false"; a failed login
        /// or any exception yields an empty string.
        /// </summary>
        public string ObtenerToken(string usuario, string clave)
        {
            var webClient = NuevoClienteAPI(30);
            string token = String.Empty;

            try
            {
                // The base endpoint is concatenated directly, so it must end with a slash for
                // "login" to form a separate path segment.
                var endpointLogin = $"{parametrosAPI.Endpoint}login";

                var request = JsonConvert.SerializeObject(new { username = usuario, password = clave });
                dynamic response = JsonConvert.DeserializeObject(webClient.UploadString(endpointLogin, "POST", request));

                if (response.error == "false")
                    token = response.tk;
            }
            catch (Exception)
            { }

            return token;
        }

        /// <summary>
        /// Returns true only when the response's error field casts to false; any exception is
        /// logged and returns false.
        /// </summary>
        public bool SincronizarEntidades(List<DeltaGestionAPIv2_Entity> entities)
        {
            bool resultado = false;
            var apiClient = NuevoClienteAPI();
            // Must run before the upload because it adds the Authorization header to this same
            // client.
            AgregarAutenticacion(apiClient);

            try
            {
                var endpointEntities = $"{parametrosAPI.Endpoint}entities";

                var request = JsonConvert.SerializeObject(entities);
                dynamic response = JsonConvert.DeserializeObject(apiClient.UploadString(endpointEntities, "POST", request));

                // A null response makes the bool cast throw, which lands in the catch and returns
                // false.
                if ((bool)response?.error == false)
                    resultado = true;
            }
            catch (Exception ex)
            {
                Configuracion.GrabarLogError($"TrySyncEntities Exception: {ex}");
            }

            return resultado;
        }

        private void AgregarAutenticacion(WebClient clienteAPI)
        {
            var token = new JWToken(parametrosAPI.Token);

            // A new token is stored and persisted only when login returns a non-empty token that
            // itself validates; otherwise the old token stays.
            if (!token.IsTokenValid)
            {
                var newToken = ObtenerToken(parametrosAPI.Usuario, parametrosAPI.Clave);
                if (!String.IsNullOrEmpty(newToken))
                {
                    var tokenValido = new JWToken(newToken);
                    if (tokenValido.IsTokenValid)
                    {
                        parametrosAPI.Token = newToken;
                        ParametrosAPINegocio.ActualizarToken(parametrosAPI);
                    }
                }
            }

            // Any non-empty stored token is sent, even one that failed validation; with an empty
            // token no header is added.
            if (!String.IsNullOrEmpty(parametrosAPI.Token))
                clienteAPI.Headers.Add("Authorization", $"Bearer {parametrosAPI.Token}");
        }

        /// <summary>
        /// Default timeout is 10 seconds; ObtenerToken passes 30.
        /// </summary>
        private static WebClient NuevoClienteAPI(int timeout = 10)
        {
            DeltaWebClient wc = new DeltaWebClient(timeout);
            wc.Encoding = System.Text.Encoding.UTF8;
            wc.Headers.Add(HttpRequestHeader.ContentType, "application/json; charset=utf-8");

            // A null proxy sends requests directly instead of through the system default proxy.
            wc.Proxy = null;
            if (Configuracion.Proxy_Activo)
            {
                List<string> proxy_bypass_list = new List<string>();
                proxy_bypass_list.Add("localhost");
                proxy_bypass_list.Add("127.0.0.1");
                string[] proxy_bypass = proxy_bypass_list.ToArray();

                // Host and port are joined with a colon; the true flag also bypasses the proxy for
                // local addresses.
                wc.Proxy = new WebProxy(Configuracion.Proxy_Host + ":" + Configuracion.Proxy_Puerto.ToString(), true, proxy_bypass);

                if (Configuracion.Proxy_Usar_Credenciales_Personalizadas)
                {
                    NetworkCredential credenciales = new NetworkCredential();
                    credenciales.UserName = Configuracion.Proxy_Usuario;
                    // The stored proxy password passes through Utils.dText before use.
                    credenciales.Password = Utils.dText(Configuracion.Proxy_Password);
                    credenciales.Domain = Configuracion.Proxy_Dominio;

                    wc.Proxy.Credentials = credenciales;
                }
                else
                {
                    // Without custom credentials, the running process's default credentials
                    // authenticate to the proxy.
                    wc.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }
            }

            return wc;
        }
    }

    /// <summary>
    /// The timeout is kept in seconds and applied to each request WebClient creates.
    /// </summary>
    public class DeltaWebClient : WebClient
    {
        public DeltaWebClient(int timeout = 30)
        {
            this.Timeout = timeout;
        }

        public int Timeout { get; set; }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest lWebRequest = base.GetWebRequest(uri);
            // Converts seconds to milliseconds, e.g. 10 becomes 10000.
            lWebRequest.Timeout = this.Timeout * 1000;
            return lWebRequest;
        }
    }

    public class DocumentosTrazabilidad
    {
        public DocumentosTrazabilidad()
        {
        }

        public DocumentosTrazabilidad(Documento docu) : this()
        {
            // A null document leaves every field at its default.
            if (docu == null)
                return;

            Fecha_docum = docu.Fecha;
            Id_docum = docu.Id;
            Tipo_docum = docu.Tipo_docum;

            // Without a point of sale, Id_punto_venta stays 0.
            if (docu.Punto_venta != null)
                Id_punto_venta = docu.Punto_venta.Id;


            Punto_venta_numero = docu.Punto_venta_numero;
            Letra = docu.Letra;
            Impreso = docu.Impreso;

        }

        public enum TipoAccion
        {
            Crear,
            Eliminar,
            Modificar,
            // Other names the callers use for the same values.
            DocumentoEliminado = Eliminar
        }

        public int Id { get; set; }
        public DateTime Fecha { get; set; }
        public DateTime Fecha_docum { get; set; }
        public int Id_docum { get; set; }
        public Int16 Tipo_docum { get; set; }
        public Int16 Id_punto_venta { get; set; }
        public Int16 Punto_venta_numero { get; set; }
        public string Letra { get; set; }
        public int Impreso { get; set; }
        public string Accion { get; set; }
        public string Descripcion { get; set; }

    }

}
