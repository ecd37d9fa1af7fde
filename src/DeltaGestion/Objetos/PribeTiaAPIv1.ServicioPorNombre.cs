/*
 * Fetches a service's status from the remote API by its name and copies the returned fields onto
 * the object passed in, then returns that same object. The loop allows at most one retry, taken
 * only when the reply is NOK with code 1, and the retry flag is passed to NuevoClienteAPI when the
 * next client is built. On any other outcome, including a swallowed exception, the object comes
 * back with whatever values it already held.
 */
using System;
using System.Net;
using System.Web;

namespace DeltaGestion.Objetos
{
    public partial class PribeTiaAPIv1
    {
        public static APIEstadoServicio ObtenerEstadoServicio(APIEstadoServicio servicio, APIEstadoServicio.ObtenerPor obtener_por)
        {
            // Set at most once, so the loop makes two passes at most.
            bool reintentar = false;
            do
            {
                WebClient cliente = NuevoClienteAPI(reintentar);
                switch (obtener_por)
                {
                    case APIEstadoServicio.ObtenerPor.Nombre:
                        try
                        {
                            string direccion = "Servicios/obtener_estado_servicio.p?nombre=" + servicio.Nombre;
                            string contenido = "";
                            contenido = cliente.DownloadString(direccion);
                            if (!String.IsNullOrEmpty(contenido))
                            {
                                dynamic json = Newtonsoft.Json.JsonConvert.DeserializeObject(contenido);
                                string estatus = (string)json.estado;
                                if (estatus == "OK")
                                {
                                    servicio.Id = (int)json.servicio.id;
                                    servicio.Nombre = (string)json.servicio.nombre;
                                    servicio.Estado = (short)json.servicio.estado;
                                    servicio.Comentarios = (string)json.servicio.comentarios;
                                    servicio.Ultima_actualizacion = Utils.StringMySQLTimeStamp2DateTime((string)json.servicio.ultima_actualizacion);
                                }
                                else if (estatus == "NOK")
                                {
                                    if ((int)json.codigo == 1 && !reintentar)
                                    {
                                        reintentar = true;
                                        // Inside the switch, continue targets the do loop, and
                                        // while(true) sends control back to build a new client.
                                        continue;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        break;
                    default:
                        break;
                }
                // Every path except the retry leaves the loop here.
                break;
            } while (true);
            return servicio;
        }
    }
}
