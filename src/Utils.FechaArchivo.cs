using System;
using System.IO;

public static partial class Utils
{
    /// <summary>
    /// Stamps the file with the configured current date and time; with grabar_log the file and
    /// the period it holds are written to the system log.
    /// </summary>
    public static void SetCurrentFileDate(string ruta, string periodo, bool grabar_log)
    {
        DateTime fecha = Configuracion.CalcularFechaHora();
        File.SetCreationTime(ruta, fecha);
        File.SetLastWriteTime(ruta, fecha);
        if (grabar_log)
            Configuracion.GrabarLogSistema("Archivo generado: " + ruta + " (" + periodo + ")");
    }

    /// <summary>
    /// Encoder of the installation code sent to the vendor service. The key that identifies the
    /// licensed customer to the vendor is not part of the sources: it refuses.
    /// </summary>
    public static string tdx(string texto, string clave)
    {
        throw new NotSupportedException("Las credenciales de acceso al servicio del proveedor no forman parte de las fuentes.");
    }
}
