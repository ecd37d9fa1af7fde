using System;

/// <summary>
/// Values of Configuracion read by the business layer and DAO; never stored, so they read as unset.
/// </summary>
public partial class Configuracion
{
    /// <summary>Range of the stock movements listing; unset, so it covers every date.</summary>
    public static DateTime FechaInicioStockMovimientos = DateTime.MinValue;
    public static DateTime FechaFinStockMovimientos = DateTime.MaxValue;

    /// <summary>Forced layouts for the A4 copy of a quote: report file names, hidden data.</summary>
    public static string CopiaA4 { get { return Oculto("CopiaA4"); } }
    public static string COPIA_PRESUPUESTO_A4_MITAD { get { return Oculto("COPIA_PRESUPUESTO_A4_MITAD"); } }
    public static string COPIA_PRESUPUESTO_A4_DUPLICADO { get { return Oculto("COPIA_PRESUPUESTO_A4_DUPLICADO"); } }

    private static string Oculto(string nombre)
    {
        throw new NotSupportedException("Configuracion." + nombre + ": the report file names are hidden data, not part of the sources.");
    }

    /// <summary>Fiscal printer flags handed to ImpresoraFiscal; unset.</summary>
    public static bool ErroresImpresora;
    public static bool NoPermitirImpresionFiscalUltimoDocCorrupto;
    public static bool ImpresoraFiscalFisica;
    public static bool ImpresoraFiscalElectronica;

    public static bool REDONDEO_CON_CEROS_DECIMALES;

    /// <summary>Logs the web service proxy setup; unset.</summary>
    public static bool LOG_PROXY;

    /// <summary>Pause of the system date check thread, in milliseconds (one minute).</summary>
    public static int TimeoutFechaSistema = 60000;

    /// <summary>Text of a common tag: its name.</summary>
    public static string GetTag(DeltaGestion.TagsComunes tag)
    {
        return tag.ToString();
    }

    /// <summary>Patch level of the system and of the local install; unset, so equal.</summary>
    public static class Globales
    {
        public static string SistemaParc = string.Empty;
        public static string SistemaLocalParc = string.Empty;
    }
}
