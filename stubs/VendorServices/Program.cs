// Stand-in server for the vendor's two SOAP-RPC services, which can't be had:
//  - the activation / installation registry behind SolsaTo: it ALWAYS refuses (codigo 1), gives no
//    token and no update; it only answers the connectivity probe (Suma5) and the date (ObtenerFecha);
//  - the electronic-invoicing service behind wsDeltaFE: ValidarFacturador answers "not paid" (1);
//    files sent to it (backups, attachments, screenshots, logs) and e-mails are stored in a folder;
//  - the vendor's REST data API (PribeTiaApi.cs), answering from a JSON data file.
// Usage: VendorServices [activation prefix] [invoicing prefix] [folder] [data API prefix] [data file];
// defaults on 127.0.0.1 (data API on 8084, data file <folder>/pribetia.json).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

static class Program
{
    static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
    static string carpeta;
    static int numerador;

    static void Main(string[] args)
    {
        string activacion = args.Length > 0 ? args[0] : "http://127.0.0.1:8081/delta_gestion/";
        string facturacion = args.Length > 1 ? args[1] : "http://127.0.0.1:8082/ws/delta_fe/";
        carpeta = args.Length > 2 ? args[2] : Path.Combine(Path.GetTempPath(), "vendor_services");
        Directory.CreateDirectory(carpeta);
        PribeTiaApi.Iniciar(args.Length > 3 ? args[3] : "http://127.0.0.1:8084/", args.Length > 4 ? args[4] : Path.Combine(carpeta, "pribetia.json"));
        HttpListener l = new HttpListener();
        l.Prefixes.Add(activacion);
        l.Prefixes.Add(facturacion);
        l.Start();
        Console.WriteLine("Escuchando en " + activacion + " y " + facturacion + "; archivos en " + carpeta);
        while (true)
        {
            HttpListenerContext ctx = l.GetContext();
            Task.Run(() => Atender(ctx));
        }
    }

    static void Atender(HttpListenerContext ctx)
    {
        string respuesta;
        try
        {
            XElement body = XDocument.Load(ctx.Request.InputStream).Root.Element(Soap + "Body");
            XElement llamada = body.Elements().First();
            respuesta = Responder(body, llamada);
            ctx.Response.StatusCode = 200;
        }
        catch (Exception ex)
        {
            respuesta = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement(ex.Message) + "</faultstring></soap:Fault>";
            ctx.Response.StatusCode = 500;
        }
        byte[] datos = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + Soap.NamespaceName +
            "\" xmlns:soapenc=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns:xsi=\"" + Xsi.NamespaceName + "\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"" +
            " xmlns:d=\"Delta\" xmlns:f=\"DeltaFE\"><soap:Body soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">" + respuesta + "</soap:Body></soap:Envelope>");
        ctx.Response.ContentType = "text/xml; charset=utf-8";
        ctx.Response.OutputStream.Write(datos, 0, datos.Length);
        ctx.Response.Close();
    }

    static string SecurityElement(string s) { return System.Security.SecurityElement.Escape(s ?? string.Empty); }

    /// <summary>Parameter of the call, following an encoded href to its multiRef element.</summary>
    static XElement Parametro(XElement body, XElement llamada, string nombre)
    {
        XElement e = llamada.Element(nombre);
        string href = (string)e?.Attribute("href");
        return href == null ? e : body.Elements().First(x => (string)x.Attribute("id") == href.TrimStart('#'));
    }

    static string Campo(XElement body, XElement objeto, string nombre)
    {
        return objeto == null ? null : Parametro(body, objeto, nombre)?.Value;
    }

    static string Resultado(string metodo, string tipo, string contenido)
    {
        return "<" + metodo + "Response><result xsi:type=\"" + tipo + "\">" + contenido + "</result></" + metodo + "Response>";
    }

    static string Respuesta(string metodo, int codigo, string texto)
    {
        return metodo.StartsWith("DFE_")
            ? Resultado(metodo, "f:DeltaRespuesta", "<respuestaCodigo xsi:type=\"xsd:int\">" + codigo + "</respuestaCodigo><respuestaTexto xsi:type=\"xsd:string\">" +
                SecurityElement(texto) + "</respuestaTexto><respuestaMensaje xsi:type=\"xsd:string\"></respuestaMensaje>")
            : Resultado(metodo, "d:dsDeltaRespuesta", "<codigo xsi:type=\"xsd:int\">" + codigo + "</codigo><texto xsi:type=\"xsd:string\">" + SecurityElement(texto) + "</texto>");
    }

    /// <summary>Writes the file carried by an upload into the folder of its kind; the answer code is its number.</summary>
    static string Guardar(XElement body, XElement llamada, string metodo, string parametro)
    {
        XElement dato = Parametro(body, llamada, parametro);
        int n = Interlocked.Increment(ref numerador);
        string nombre = Path.GetFileName(Campo(body, dato, "nombre_archivo") ?? "archivo");
        string destino = Path.Combine(carpeta, metodo);
        Directory.CreateDirectory(destino);
        string contenido = Campo(body, dato, "archivo");
        File.WriteAllBytes(Path.Combine(destino, n + "_" + string.Concat(nombre.Split(Path.GetInvalidFileNameChars()))),
            string.IsNullOrEmpty(contenido) ? new byte[0] : Convert.FromBase64String(contenido));
        return Respuesta(metodo, n, "Recibido");
    }

    static string Responder(XElement body, XElement llamada)
    {
        string metodo = llamada.Name.LocalName;
        switch (metodo)
        {
            case "DWSds_Suma5":
            case "DFE_Suma5":
                return Resultado(metodo, "xsd:int", (int.Parse(Campo(body, llamada, "Numero")) + 5).ToString());
            case "DFE_Ping":
                return Resultado(metodo, "xsd:int", Campo(body, llamada, "numero"));
            case "DWSds_ObtenerFecha":
                return Resultado(metodo, "xsd:dateTime", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local));
            case "DWSds_ObtenerActualizacionSiguiente":
                return "<" + metodo + "Response><result xsi:nil=\"true\"/></" + metodo + "Response>";
            case "DFE_AutorizarComputadora":
                return Resultado(metodo, "xsd:int", "0");
            case "DFE_ValidarFacturador":
                return Respuesta(metodo, 1, "El servicio de factura electrónica no está abonado.");
            case "DFE_RespaldarDocumento": return Guardar(body, llamada, metodo, "documento");
            case "DFE_GuardarRespaldo": return Guardar(body, llamada, metodo, "respaldo");
            case "DFE_AdjuntarArchivo": return Guardar(body, llamada, metodo, "adjunto");
            case "DFE_SubirScreenshot": return Guardar(body, llamada, metodo, "screenshot");
            case "DFE_SubirLogReporte": return Guardar(body, llamada, metodo, "log_reporte");
            case "DFE_EnviarCorreoElectronico":
            case "DFE_EnviarDocumentoPorEmail":
            case "DFE_EnviarDocumentoPorEmail2023":
            case "DFE_RegistrarActividad":
            case "DFE_ReportarLog":
            case "DFE_ActualizarDatos":
            {
                // The call is kept as it came, one file per call, under the folder of its kind; code 1 is "done".
                int n = Interlocked.Increment(ref numerador);
                string destino = Path.Combine(carpeta, metodo);
                Directory.CreateDirectory(destino);
                File.WriteAllText(Path.Combine(destino, n + ".xml"), body.ToString());
                return Respuesta(metodo, 1, "Recibido");
            }
            default:
                if (metodo.StartsWith("DWSds_")) return Respuesta(metodo, 1, "Activación rechazada.");
                throw new InvalidOperationException("Operación desconocida: " + metodo);
        }
    }
}
