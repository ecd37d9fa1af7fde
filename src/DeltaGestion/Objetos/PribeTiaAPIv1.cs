/*
 * Fetches pending actions from the web service's check_actions endpoint and turns each entry of
 * the reply's acciones array into an APIAccion. The client flag comes from the global
 * configuration but is forced off in multipuesto mode. If any step throws while the flag is off,
 * the request is repeated once with it on. Later failures are swallowed, so callers get a list,
 * possibly empty, instead of an exception.
 */
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Define las funciones para la comunicación con el webservice del sistema PMS1.
    /// </summary>
    public partial class PribeTiaAPIv1
    {
        /// <summary>
        /// Obtiene la lista de acciones a ser ejecutadas en esta computadora.
        /// </summary>
        public static List<APIAccion> ObtenerAccionesPendientes(bool multipuesto = false)
        {
            List<APIAccion> retVal = new List<APIAccion>();

            bool internet = GlobalVar.cfg.pedidosInternet;
            if (multipuesto) internet = false;

            // The catch jumps back here at most once, because it does so only while internet is
            // false and sets it to true first.
            ReintentarAccionesPendientes:

            WebClient client = NuevoClienteAPI(internet, GlobalVar.cfg.pedidosInternetPort);

            try
            {
                string mURL = Properties.Settings.Default.SiPSAPI_BASE_URL + "pms1/api/check_actions.php";
                // Adds a bare query key with no value.
                if (multipuesto == true) mURL += "?multipuesto";

                string jsonRecv = string.Empty;
                jsonRecv = client.DownloadString(mURL);

                // An empty or whitespace-only reply returns an empty list without error.
                if (!string.IsNullOrWhiteSpace(jsonRecv))
                {
                    //PARSEAR EL STRING A DINAMIC OBJECT
                    dynamic jsonParsed = JsonConvert.DeserializeObject(jsonRecv);

                    string formato = jsonParsed.formato;
                    // A reply whose formato field has any other value is ignored, so the list
                    // stays empty.
                    if ((formato == "pms_json_check_actions"))
                    {
                        IEnumerable<dynamic> jItems = jsonParsed.acciones;

                        foreach (dynamic jItem in jItems)
                        {
                            int IDACCION = jItem.id;
                            string TIPOINFO = jItem.tipo_info;
                            string DETALLEINFO = jItem.detalle_info;
                            string TIPOACCION = jItem.tipo_accion;

                            retVal.Add(new APIAccion(IDACCION, TIPOINFO, DETALLEINFO, TIPOACCION));
                        }
                    }
                }
            }
            catch 
            {
                if (!internet)
                {
                    internet = true;
                    goto ReintentarAccionesPendientes;
                }
            }
            return retVal;
        }
    }
}
