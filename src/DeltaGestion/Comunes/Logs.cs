using System;

namespace DeltaGestion
{
    public static class Logs
    {
        public static class Log
        {
            /// <summary>Deja una advertencia, con la excepción que la causó, en el log del sistema.</summary>
            public static void AgregarWarning(string mensaje, Exception ex)
            {
                Configuracion.GrabarLog(string.Concat("[WARNING] ", mensaje, " ", Utils.FormatException(ex)), Configuracion.SenderLog.Sistema);
            }
        }
    }
}
