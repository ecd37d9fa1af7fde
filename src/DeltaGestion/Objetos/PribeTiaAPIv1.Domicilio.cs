/*
 * Sends a taxpayer's address to the API as a JSON POST. If the reply reports an error with a 409
 * Conflict code, it tries once more with a new client. Any other outcome, including an exception,
 * ends the call without reporting anything.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Windows.Forms;

namespace DeltaGestion.Objetos
{
    public partial class PribeTiaAPIv1
    {
        public static void GuardarDomicilioContribuyente(long cuit, APIDomicilioContribuyente domicilio)
        {
            var CantidadIntentos = 0;
            while (true)
            {
                // The first argument is true only on the retry, so the second client is built
                // differently from the first.
                var ApiCliente = NuevoClienteAPI(CantidadIntentos > 0, 60);
                try
                {
                    var urlString = ObtenerURLEndpoint("DomicilioGuardar");
                    var datos = JsonConvert.SerializeObject(new { Cuit = cuit, Direccion = domicilio.Direccion, CodPostal = domicilio.CodPostal, Localidad = domicilio.Localidad, IdProvincia = domicilio.IdProvincia });
                    var jsonResponse = string.Empty;
                    jsonResponse = ProcesarPeticionAPIJson(ApiCliente, urlString, "POST", datos);
                    if (!string.IsNullOrEmpty(jsonResponse))
                    {
                        dynamic respuesta = ToJSON(jsonResponse);
                        if ((string)respuesta.estado == "error")
                        {
                            // The retry happens only when the first attempt fails. Setting the
                            // counter to 1 makes a second 409 fall through to the break.
                            if ((int)respuesta.cod == (int)HttpStatusCode.Conflict && CantidadIntentos == 0)
                            {
                                CantidadIntentos = 1;
                                continue;
                            }
                        }
                    }
                }
                catch
                {
                }
                // Reached on success, on any non-409 error, after the retry, or after a swallowed
                // exception.
                break;
            }
        }
    }
}
