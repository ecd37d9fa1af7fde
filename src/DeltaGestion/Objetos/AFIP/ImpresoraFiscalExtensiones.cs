using System;

namespace DeltaGestion.Objetos.AFIP
{
    internal static class ImpresoraFiscalExtensiones
    {
        /// <summary>
        /// The full text of the error (messages, inner errors and stack), between encabezado and pie.
        /// </summary>
        public static string ToStringCompleto(this Exception error, string encabezado, string pie)
        {
            return encabezado + Utils.ArmarTextoDeExcepcion(error) + pie;
        }

        /// <summary>The day part only, with the time of day at 00:00:00.</summary>
        public static DateTime Fecha(this DateTime fecha)
        {
            return fecha.Date;
        }

        /// <summary>Date and time as dd/MM/yyyy HH:mm:ss.</summary>
        public static string FormatFechaHoraSinGuiones(this DateTime fecha)
        {
            return fecha.ToString("dd/MM/yyyy HH:mm:ss");
        }
    }
}
