using System;
using System.Web.Services.Protocols;

public static partial class Utils
{
    /// <summary>Removes the tag's text from the name.</summary>
    public static string QuitarTag(DeltaGestion.TagsComunes tag, string nombre)
    {
        return nombre.Replace(Configuracion.GetTag(tag), string.Empty).Trim();
    }

    /// <summary>Proxy setup with the default timeout; with log, the web service address is logged.</summary>
    public static void SetearProxyWebService(SoapHttpClientProtocol ws, bool log)
    {
        SetearProxyWebService(ws);
        if (log) Configuracion.GrabarLogSistema("Proxy WS: " + ws.Url);
    }
}
