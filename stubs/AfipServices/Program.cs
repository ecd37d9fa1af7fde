// Stand-in server for AFIP's web services, which can't be reached from here (SOAP 1.1, document/literal):
//  - WSAA (loginCms): a sign-in service. It reads the service and uniqueId of the login ticket request
//    carried in the CMS (the signature is not checked) and returns a login ticket: the token names the
//    service and the ticket's expiry (12 hours), the sign is an HMAC of the token under this server's key;
//  - WSFEv1 (FECompUltimoAutorizado, FECAESolicitar, FECompConsultar): checks the ticket, numbers the
//    documents it authorizes per CUIT, point of sale and type, gives each the next number a CAE and a
//    CAE expiry (document date + 10 days) computed from the request, and answers what it authorized;
//    authorized documents are kept in <folder>/comprobantes.csv;
//  - padrón A5 (getPersona_v2): answers the fiscal address from a CSV file written by the caller, read
//    at each call: idPersona;direccion;codPostal;localidad;idProvincia;descripcionProvincia (a header first).
// Usage: AfipServices [prefix] [padrón CSV] [folder]; defaults http://127.0.0.1:8085/, <folder>/padron.csv,
// /tmp/afip_services. The operation is told by the SOAP body, so any path under the prefix serves.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

/// <summary>
/// Serves fake AFIP SOAP calls over HttpListener, handing each request to its own task and choosing
/// the operation from the local name of the first element in the SOAP body. Tickets carry an HMAC
/// made with a random key kept in clave.bin, so they stay valid across restarts. Authorized
/// documents are shared across tasks in one dictionary, reloaded from comprobantes.csv at start and
/// guarded by a lock. Any exception becomes a SOAP fault with status 500.
/// </summary>
static class Program
{
    static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    static readonly XNamespace Wsaa = "http://wsaa.view.sua.dvadac.desein.afip.gov";
    static readonly XNamespace Fe = "http://ar.gov.afip.dif.FEV1/";
    static readonly XNamespace A5 = "http://a5.soap.ws.server.puc.sr/";
    static string carpeta, padron;
    static byte[] clave;
    static int emitidos;
    // Authorized documents by "cuit;ptovta;tipo;numero": the stored line.
    static readonly Dictionary<string, string[]> comprobantes = new Dictionary<string, string[]>();

    static void Main(string[] args)
    {
        string prefijo = args.Length > 0 ? args[0] : "http://127.0.0.1:8085/";
        carpeta = args.Length > 2 ? args[2] : Path.Combine(Path.GetTempPath(), "afip_services");
        padron = args.Length > 1 ? args[1] : Path.Combine(carpeta, "padron.csv");
        Directory.CreateDirectory(carpeta);
        string archivoClave = Path.Combine(carpeta, "clave.bin");
        if (!File.Exists(archivoClave))
        {
            byte[] nueva = new byte[32];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(nueva);
            File.WriteAllBytes(archivoClave, nueva);
        }
        clave = File.ReadAllBytes(archivoClave);
        string registro = Path.Combine(carpeta, "comprobantes.csv");
        if (File.Exists(registro))
            foreach (string linea in File.ReadAllLines(registro).Where(l => l.Length > 0))
            {
                string[] c = linea.Split(';');
                comprobantes[string.Join(";", c.Take(4))] = c;
            }
        HttpListener l = new HttpListener();
        l.Prefixes.Add(prefijo);
        l.Start();
        Console.WriteLine("Escuchando en " + prefijo + "; padrón " + padron + "; registro en " + carpeta);
        while (true)
        {
            HttpListenerContext ctx = l.GetContext();
            Task.Run(() => Atender(ctx));
        }
    }

    static void Atender(HttpListenerContext ctx)
    {
        XElement respuesta;
        try
        {
            XElement llamada = XDocument.Load(ctx.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
            respuesta = Responder(llamada);
            ctx.Response.StatusCode = 200;
        }
        catch (Exception ex)
        {
            respuesta = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message));
            ctx.Response.StatusCode = 500;
        }
        byte[] datos = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", respuesta)).ToString(SaveOptions.DisableFormatting));
        ctx.Response.ContentType = "text/xml; charset=utf-8";
        ctx.Response.OutputStream.Write(datos, 0, datos.Length);
        ctx.Response.Close();
    }

    /// <summary>Text of the child element of that local name (requests may qualify it or not).</summary>
    static string V(XElement e, string nombre)
    {
        return e?.Elements().FirstOrDefault(x => x.Name.LocalName == nombre)?.Value;
    }

    static XElement H(XElement e, string nombre)
    {
        return e?.Elements().FirstOrDefault(x => x.Name.LocalName == nombre);
    }

    static double D(XElement e, string nombre)
    {
        string v = V(e, nombre);
        return string.IsNullOrEmpty(v) ? 0 : XmlConvert.ToDouble(v);
    }

    static XElement F(string nombre, params object[] contenido) { return new XElement(Fe + nombre, contenido); }

    static string Firmar(string token)
    {
        using (HMACSHA256 h = new HMACSHA256(clave)) return Convert.ToBase64String(h.ComputeHash(Encoding.ASCII.GetBytes(token)));
    }

    /// <summary>Why the ticket is not good for the service, or null when it is.</summary>
    static string ValidarTicket(string token, string sign, string servicio)
    {
        if (string.IsNullOrEmpty(token) || sign != Firmar(token)) return "ValidacionDeToken: token o firma inválidos.";
        XElement id = XElement.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(token))).Element("id");
        if ((string)id.Attribute("service") != servicio) return "ValidacionDeToken: el ticket no es para el servicio " + servicio + ".";
        if (XmlConvert.ToDateTime((string)id.Attribute("exp_time"), XmlDateTimeSerializationMode.Local) < DateTime.Now) return "ValidacionDeToken: el ticket venció.";
        return null;
    }

    static XElement Responder(XElement llamada)
    {
        switch (llamada.Name.LocalName)
        {
            case "loginCms": return LoginCms(V(llamada, "in0"));
            case "FECompUltimoAutorizado":
            case "FECAESolicitar":
            case "FECompConsultar":
            {
                string metodo = llamada.Name.LocalName;
                XElement auth = H(llamada, "Auth");
                string error = ValidarTicket(V(auth, "Token"), V(auth, "Sign"), "wsfe");
                long cuit = long.Parse(V(auth, "Cuit") ?? "0");
                XElement resultado = error != null ? F(metodo + "Result", Errores(600, error))
                    : metodo == "FECompUltimoAutorizado" ? UltimoAutorizado(cuit, int.Parse(V(llamada, "PtoVta")), int.Parse(V(llamada, "CbteTipo")))
                    : metodo == "FECAESolicitar" ? Solicitar(cuit, H(llamada, "FeCAEReq"))
                    : Consultar(cuit, H(llamada, "FeCompConsReq"));
                return F(metodo + "Response", resultado);
            }
            case "getPersona_v2":
            {
                string error = ValidarTicket(V(llamada, "token"), V(llamada, "sign"), "ws_sr_padron_a5");
                if (error != null) throw new InvalidOperationException(error);
                return GetPersona(V(llamada, "idPersona"));
            }
            default:
                throw new InvalidOperationException("Operación desconocida: " + llamada.Name.LocalName);
        }
    }

    static XElement LoginCms(string in0)
    {
        string cms = Encoding.ASCII.GetString(Convert.FromBase64String(in0 ?? string.Empty));
        int desde = cms.IndexOf("<loginTicketRequest", StringComparison.Ordinal);
        int hasta = cms.IndexOf("</loginTicketRequest>", StringComparison.Ordinal);
        // The request XML is found by text search in the decoded bytes, not by parsing the CMS
        // structure as WSAA does.
        if (desde < 0 || hasta < desde) throw new InvalidOperationException("cms.bad: el CMS no trae un loginTicketRequest.");
        XElement pedido = XElement.Parse(cms.Substring(desde, hasta - desde + "</loginTicketRequest>".Length));
        string servicio = (string)pedido.Element("service");
        if (string.IsNullOrEmpty(servicio)) throw new InvalidOperationException("xml.bad: falta el servicio.");
        DateTime ahora = DateTime.Now;
        string generado = XmlConvert.ToString(ahora, XmlDateTimeSerializationMode.Local);
        string vence = XmlConvert.ToString(ahora.AddHours(12), XmlDateTimeSerializationMode.Local);
        string token = Convert.ToBase64String(Encoding.UTF8.GetBytes(new XElement("sso", new XElement("id", new XAttribute("service", servicio),
            new XAttribute("unique_id", (string)pedido.Element("header")?.Element("uniqueId") ?? "0"), new XAttribute("gen_time", generado), new XAttribute("exp_time", vence))).ToString(SaveOptions.DisableFormatting)));
        XElement ticket = new XElement("loginTicketResponse", new XAttribute("version", "1.0"),
            new XElement("header", new XElement("source", "CN=wsaa, O=AFIP, C=AR"), new XElement("destination", "service=" + servicio),
                new XElement("uniqueId", (uint)System.Threading.Interlocked.Increment(ref emitidos)),
                new XElement("generationTime", generado), new XElement("expirationTime", vence)),
            new XElement("credentials", new XElement("token", token), new XElement("sign", Firmar(token))));
        return new XElement(Wsaa + "loginCmsResponse", new XElement(Wsaa + "loginCmsReturn", ticket.ToString(SaveOptions.DisableFormatting)));
    }

    static XElement Errores(int codigo, string mensaje)
    {
        return F("Errors", F("Err", F("Code", codigo), F("Msg", mensaje)));
    }

    static long Ultimo(long cuit, int ptoVta, int tipo)
    {
        string serie = cuit + ";" + ptoVta + ";" + tipo + ";";
        return comprobantes.Keys.Where(k => k.StartsWith(serie, StringComparison.Ordinal)).Select(k => long.Parse(k.Substring(serie.Length))).DefaultIfEmpty(0).Max();
    }

    static XElement UltimoAutorizado(long cuit, int ptoVta, int tipo)
    {
        lock (comprobantes)
            return F("FECompUltimoAutorizadoResult", F("PtoVta", ptoVta), F("CbteTipo", tipo), F("CbteNro", Ultimo(cuit, ptoVta, tipo)));
    }

    static readonly string[] Importes = { "ImpTotal", "ImpTotConc", "ImpNeto", "ImpOpEx", "ImpTrib", "ImpIVA" };

    static XElement Solicitar(long cuit, XElement pedido)
    {
        XElement cab = H(pedido, "FeCabReq");
        int ptoVta = int.Parse(V(cab, "PtoVta")), tipo = int.Parse(V(cab, "CbteTipo"));
        XElement respuestas = F("FeDetResp");
        lock (comprobantes)
        {
            foreach (XElement det in H(pedido, "FeDetReq")?.Elements() ?? Enumerable.Empty<XElement>())
            {
                long desde = long.Parse(V(det, "CbteDesde")), hasta = long.Parse(V(det, "CbteHasta"));
                string fecha = V(det, "CbteFch");
                if (string.IsNullOrEmpty(fecha)) fecha = DateTime.Today.ToString("yyyyMMdd");
                XElement obs = F("Observaciones");
                if (desde != hasta || desde != Ultimo(cuit, ptoVta, tipo) + 1)
                    obs.Add(F("Obs", F("Code", 10016), F("Msg", "El número del comprobante no se corresponde con el próximo a autorizar (" + (Ultimo(cuit, ptoVta, tipo) + 1) + ").")));
                // Only numbering and the sum of the amounts are checked here, while WSFEv1
                // validates many more fields of each document.
                if (Math.Abs(D(det, "ImpTotal") - Importes.Skip(1).Sum(i => D(det, i))) > 0.01)
                    obs.Add(F("Obs", F("Code", 10048), F("Msg", "ImpTotal debe ser la suma de ImpTotConc, ImpNeto, ImpOpEx, ImpTrib e ImpIVA.")));
                string cae = string.Empty, vence = string.Empty;
                if (!obs.HasElements)
                {
                    // The CAE is drawn from everything that identifies the document; it expires ten days after the document's date.
                    string datos = string.Join(";", new[] { cuit.ToString(), ptoVta.ToString(), tipo.ToString(), desde.ToString(), V(det, "Concepto"), V(det, "DocTipo"), V(det, "DocNro"), fecha }
                        .Concat(Importes.Select(i => XmlConvert.ToString(D(det, i)))));
                    // Here the CAE is derived from a hash of the document's data rather than
                    // issued by AFIP, so identical data always gives the same CAE. It is a
                    // 14-digit number between 10000000000000 and 99999999999999.
                    using (SHA256 sha = SHA256.Create())
                        cae = (BitConverter.ToUInt64(sha.ComputeHash(Encoding.UTF8.GetBytes(datos)), 0) % 90000000000000UL + 10000000000000UL).ToString();
                    vence = DateTime.ParseExact(fecha, "yyyyMMdd", CultureInfo.InvariantCulture).AddDays(10).ToString("yyyyMMdd");
                    string[] linea = datos.Split(';').Concat(new[] { cae, vence }).ToArray();
                    comprobantes[string.Join(";", linea.Take(4))] = linea;
                    File.AppendAllText(Path.Combine(carpeta, "comprobantes.csv"), string.Join(";", linea) + Environment.NewLine);
                }
                respuestas.Add(F("FECAEDetResponse", F("Concepto", V(det, "Concepto")), F("DocTipo", V(det, "DocTipo")), F("DocNro", V(det, "DocNro")),
                    F("CbteDesde", desde), F("CbteHasta", hasta), F("CbteFch", fecha), F("Resultado", obs.HasElements ? "R" : "A"),
                    obs.HasElements ? obs : null, F("CAE", cae), F("CAEFchVto", vence)));
            }
        }
        return F("FECAESolicitarResult", respuestas);
    }

    static XElement Consultar(long cuit, XElement pedido)
    {
        string[] c;
        lock (comprobantes)
            comprobantes.TryGetValue(string.Join(";", cuit, V(pedido, "PtoVta"), V(pedido, "CbteTipo"), V(pedido, "CbteNro")), out c);
        if (c == null) return F("FECompConsultarResult", Errores(602, "No existen datos en nuestros registros para los parámetros ingresados."));
        // Stored line: cuit;ptovta;tipo;numero;concepto;doctipo;docnro;fecha;six amounts;cae;vence.
        return F("FECompConsultarResult", F("ResultGet", F("Concepto", c[4]), F("DocTipo", c[5]), F("DocNro", c[6]), F("CbteDesde", c[3]), F("CbteHasta", c[3]),
            F("CbteFch", c[7]), Importes.Select((i, n) => F(i, c[8 + n])), F("Resultado", "A"), F("CodAutorizacion", c[14]), F("EmisionTipo", "CAE"),
            F("FchVto", c[15]), F("PtoVta", c[1]), F("CbteTipo", c[2])));
    }

    static XElement GetPersona(string idPersona)
    {
        // Here the padrón is a local file read on each call, not AFIP's registry, and only the
        // fiscal address is answered, while getPersona_v2 also returns names and other general
        // data.
        string[] c = File.Exists(padron) ? File.ReadAllLines(padron).Skip(1).Select(l => l.Split(';')).FirstOrDefault(x => x.Length >= 6 && x[0].Trim() == idPersona) : null;
        if (c == null) throw new InvalidOperationException("No existe persona con ese Id");
        return new XElement(A5 + "getPersona_v2Response", new XElement("personaReturn", new XElement("datosGenerales", new XElement("domicilioFiscal",
            new XElement("codPostal", c[2]), new XElement("descripcionProvincia", c[5]), new XElement("direccion", c[1]),
            new XElement("idProvincia", c[4]), new XElement("localidad", c[3])))));
    }
}
