using System;
using System.Net;
using Newtonsoft.Json;

namespace DeltaGestion
{
    /// <summary>
    /// JSON helper used by the vendor API client: reads a reply into a dynamic object.
    /// </summary>
    public static class JSON
    {
        public static dynamic DeserializeDynamic(string json)
        {
            return JsonConvert.DeserializeObject(json);
        }
    }
}

namespace DeltaGestion.Objetos
{
    public partial class PribeTiaAPIv1
    {
        /// <summary>
        /// Encoders of the credentials sent to the vendor service. The key that identifies the
        /// licensed customer to the vendor is not part of the sources: Codificar refuses.
        /// </summary>
        private static class Codigos
        {
            public static string Codificar(string texto)
            {
                throw new NotSupportedException("Las credenciales de acceso al servicio del proveedor no forman parte de las fuentes.");
            }

            public static string dText(string texto)
            {
                return Utils.dText(texto);
            }
        }

        /// <summary>
        /// Order settings of the service client; never stored, so they read as unset.
        /// </summary>
        private static class GlobalVar
        {
            public static readonly Cfg cfg = new Cfg();

            public sealed class Cfg
            {
                public bool pedidosInternet { get; set; }

                public int pedidosInternetPort { get; set; }
            }
        }

        private static class Conexiones
        {
            /// <summary>
            /// Number of the active branch, 0 when none is active.
            /// </summary>
            public static int NROSUCURSAL
            {
                get { return global::Configuracion.SucursalActiva != null ? global::Configuracion.SucursalActiva.Numero : 0; }
            }
        }

        /// <summary>
        /// Coded addresses of the vendor service: the table is hidden data.
        /// </summary>
        private static class Externo
        {
            public static string ObtenerValor(string clave)
            {
                throw new NotSupportedException("Los datos ocultos (" + clave + ") no forman parte de las fuentes.");
            }
        }

        private static class VB6
        {
            public const string vbCrLf = "\r\n";
        }

        private static readonly bool EntornoWeb = false;

        private static string DescargarPaginaWEB(WebClient cliente, string url)
        {
            return cliente.DownloadString(url);
        }

        private static string HttpPostPool(WebClient cliente, string json)
        {
            return cliente.UploadString(api_url, "POST", json);
        }

        private static string ObtenerURLEndpoint(string nombre)
        {
            return api_url + nombre;
        }

        private static string ProcesarPeticionAPIJson(WebClient cliente, string url, string metodo, string datos)
        {
            return cliente.UploadString(url, metodo, datos);
        }

        private static dynamic ToJSON(string json)
        {
            return JsonConvert.DeserializeObject(json);
        }

        /// <summary>
        /// Sends the state of a remote action back to the service; true when the service accepts it.
        /// </summary>
        public static bool ActualizarEstadoAccion(APIAccion accion)
        {
            try
            {
                WebClient client = NuevoClienteAPI();
                string mURL = Properties.Settings.Default.SiPSAPI_BASE_URL + "pms1/api/update_action.php";
                string datos = JsonConvert.SerializeObject(new { id = accion.Id, estado = accion.Estado, resultado = accion.Resultado });
                string jsonRecv = client.UploadString(mURL, "POST", datos);
                if (string.IsNullOrWhiteSpace(jsonRecv))
                    return false;
                dynamic respuesta = JsonConvert.DeserializeObject(jsonRecv);
                return (string)respuesta.estado == "OK";
            }
            catch
            {
                return false;
            }
        }
    }
}
