using System;

/// <summary>
/// Values of Configuracion read by the fiscal printer drivers and the IIBB register import.
/// </summary>
public partial class Configuracion
{
    /// <summary>Days back from the current date within which a stored Z closing is accepted.</summary>
    public const int DIAS_OBTENCION_COMPROBANTE_ACEPTADO = 3;

    /// <summary>Pause (ms) after each Hasar log line; none.</summary>
    public const int LOG_IMPRESORA_HASAR = 0;

    /// <summary>Kinds of log line; the value is passed as the pause of GrabarLog.</summary>
    public enum TipoLog : int
    {
        ERROR = 0,
    }

    /// <summary>The configured current date with the time of day of this moment.</summary>
    public static DateTime CalcularFechaHora()
    {
        return FechaActual.Date.Add(DateTime.Now.TimeOfDay);
    }
}
