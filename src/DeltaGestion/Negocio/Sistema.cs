using System;

namespace DeltaGestion.Negocio
{
    // Settings read by the update check (ThreadsConcurrentesNegocio.Actualizaciones); each keeps its unset value.
    internal static class Sistema
    {
        public static bool LogDebug = false;
        public static int TiempoActualizacionUpdates = 0;
        public static int LimiteSegundosEsperaConcurrente = 0;
        public static string ActiveDataAccessGetter = null;
    }

    // Activity names reported to DeltaWebService.RegistrarActividad by the update check.
    internal static class URLs
    {
        public const string ACTUALIZACIONES = "Actualizaciones";
        public const string CANCELAR_THREAD = "CancelarThread";
    }

    // Texts used by the service status check (ThreadsConcurrentesNegocio.EstadoServicios).
    internal static class FrasesSistemas
    {
        public const string MSG_ERROR_LISTA_ESTADO_SERVICIOS = "No se obtuvo la lista de estados de los servicios.";
        public const string MSG_ERROR_ESTADO_SERVICIOS = "Error al obtener el estado de los servicios: ";
        public const string ExcepcionInternalServerErrorMessage = "Internal Server Error";
        public const string ACCESO_INTERNET = "Acceso a Internet";
        public const string FACTURACION_ELECTRONICA_AFIP = "Facturación Electrónica AFIP";
        public const string ADVERTENCIA = "ADVERTENCIA: ";
        public const string SEPARADOR = "/";
        public const string MSG_FCAE_EXTENDER_PERIODO = " - Debe extender el período de facturación electrónica.";
        public const string MONEDA_DOLARES_CODIGO = "USD";
    }

    // Time text for the logs of ThreadsConcurrentesNegocio.
    internal static class Timespan
    {
        /// <summary>Milliseconds as hours:minutes:seconds.ticks, e.g. 5000 gives "00:00:05.0000000".</summary>
        public static string FormatoHorasMinutosSegundosTicks(int milisegundos)
        {
            return TimeSpan.FromMilliseconds(milisegundos).ToString(@"hh\:mm\:ss\.fffffff");
        }
    }

    // Error raised by the business checks (DocumentoNegocio.CalcularDigitoVerificador).
    internal class DeltaGestionExcepcion : Exception
    {
        public DeltaGestionExcepcion(string mensaje) : base(mensaje) { }
    }
}
