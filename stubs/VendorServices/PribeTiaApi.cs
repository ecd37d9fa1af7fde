// Stand-in for the vendor's REST/JSON data API (read by PribeTiaAPIv1), which can't be had. It answers from
// a JSON data file given to it, read at each call, and writes back what the program sends:
//  {"contribuyentes":[{"Cuit":..,"RazonSocial":..,"ImpuestoContribuyente":..,"DomicilioFiscal":{"Calle":..,
//    "CodigoPostal":..,"Localidad":..,"IdProvincia":..,"FechaEmisionQR":..}}],
//   "monedas":[{"Moneda":..,"Compra":..,"Venta":..}],
//   "servicios":[{"id":..,"nombre":..,"estado":..,"comentarios":..,"ultima_actualizacion":"yyyy-MM-dd HH:mm:ss"}],
//   "acciones":[{"id":..,"tipo_info":..,"detalle_info":..,"tipo_accion":..,"estado":1}]}
// Routes: POST / {"c":"getC","cuit":..} (taxpayer look-up); POST DomicilioGuardar; GET api/v1/azure/monedas;
// GET Servicios/obtener_estado_servicio.p?nombre=; GET pms1/api/check_actions.php; POST pms1/api/update_action.php.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

static class PribeTiaApi
{
    static readonly JavaScriptSerializer Json = new JavaScriptSerializer();
    static string archivo;

    public static void Iniciar(string prefijo, string datos)
    {
        archivo = datos;
        HttpListener l = new HttpListener();
        l.Prefixes.Add(prefijo);
        l.Start();
        Console.WriteLine("API de datos en " + prefijo + "; datos en " + archivo);
        Task.Run(() => { while (true) { HttpListenerContext ctx = l.GetContext(); Task.Run(() => Atender(ctx)); } });
    }

    static IEnumerable<Dictionary<string, object>> Lista(Dictionary<string, object> datos, string nombre)
    {
        object lista;
        return datos.TryGetValue(nombre, out lista) && lista is IEnumerable ? ((IEnumerable)lista).OfType<Dictionary<string, object>>() : Enumerable.Empty<Dictionary<string, object>>();
    }

    static Dictionary<string, object> Buscar(Dictionary<string, object> datos, string lista, string campo, object valor)
    {
        return Lista(datos, lista).FirstOrDefault(x => x.ContainsKey(campo) && Convert.ToString(x[campo]) == Convert.ToString(valor));
    }

    static void Atender(HttpListenerContext ctx)
    {
        object respuesta;
        try
        {
        lock (Json)
        {
            Dictionary<string, object> datos = File.Exists(archivo) ? Json.Deserialize<Dictionary<string, object>>(File.ReadAllText(archivo)) : new Dictionary<string, object>();
            string ruta = ctx.Request.Url.AbsolutePath.TrimEnd('/');
            Dictionary<string, object> pedido = null;
            if (ctx.Request.HttpMethod == "POST")
                using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) pedido = Json.Deserialize<Dictionary<string, object>>(r.ReadToEnd());
            if (ruta.EndsWith("/api/v1/azure/monedas"))
                respuesta = new { Estado = "OK", Moneda = Lista(datos, "monedas") };
            else if (ruta.EndsWith("/Servicios/obtener_estado_servicio.p"))
            {
                Dictionary<string, object> s = Buscar(datos, "servicios", "nombre", ctx.Request.QueryString["nombre"]);
                respuesta = s != null ? (object)new { estado = "OK", servicio = s } : new { estado = "NOK", codigo = 2, mensaje = "Servicio desconocido" };
            }
            else if (ruta.EndsWith("/pms1/api/check_actions.php"))
                respuesta = new { formato = "pms_json_check_actions", acciones = Lista(datos, "acciones").Where(a => !a.ContainsKey("estado") || Convert.ToInt32(a["estado"]) == 1) };
            else if (ruta.EndsWith("/pms1/api/update_action.php"))
            {
                Dictionary<string, object> a = Buscar(datos, "acciones", "id", pedido["id"]);
                if (a != null) { a["estado"] = pedido["estado"]; a["resultado"] = pedido["resultado"]; }
                respuesta = new { estado = a != null ? "OK" : "NOK" };
            }
            else if (ruta.EndsWith("/DomicilioGuardar"))
            {
                Dictionary<string, object> c = Buscar(datos, "contribuyentes", "Cuit", pedido["Cuit"]);
                if (c != null)
                    c["DomicilioFiscal"] = new Dictionary<string, object> { { "Calle", pedido["Direccion"] }, { "CodigoPostal", pedido["CodPostal"] },
                        { "Localidad", pedido["Localidad"] }, { "IdProvincia", pedido["IdProvincia"] }, { "FechaEmisionQR", DateTime.Now.ToString("s") } };
                respuesta = c != null ? (object)new { estado = "ok" } : new { estado = "error", cod = 404 };
            }
            else if (pedido != null && Convert.ToString(pedido["c"]) == "getC")
            {
                Dictionary<string, object> c = Buscar(datos, "contribuyentes", "Cuit", pedido["cuit"]);
                respuesta = c != null ? (object)new { Estado = "OK", PersonaContribuyente = c } : new { Estado = "ER", ErrorCode = 404, Mensaje = "CUIT no encontrado" };
            }
            else
            {
                ctx.Response.StatusCode = 404;
                respuesta = new { Estado = "ER", ErrorCode = 404, Mensaje = "Ruta desconocida: " + ruta };
            }
            if (pedido != null && File.Exists(archivo)) File.WriteAllText(archivo, Json.Serialize(datos));
        }
        }
        catch (Exception ex)
        {
            ctx.Response.StatusCode = 500;
            respuesta = new { Estado = "ER", ErrorCode = 500, Mensaje = ex.Message };
        }
        byte[] salida = Encoding.UTF8.GetBytes(Json.Serialize(respuesta));
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.OutputStream.Write(salida, 0, salida.Length);
        ctx.Response.Close();
    }
}
