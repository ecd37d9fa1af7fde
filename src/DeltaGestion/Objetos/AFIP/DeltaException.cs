using System;

namespace DeltaGestion.Objetos.AFIP
{
    /// <summary>
    /// Errors raised while printing on the Hasar fiscal printer (HasarNT).
    /// </summary>
    internal enum DeltaExceptionTypes
    {
        HasarConexionNoEstablecida,
        HasarDatosCliente,
        HasarTransporteRazonSocialVacia,
        HasarTransporteNroCUITVacio,
        HasarAperturaDocumento
    }

    /// <summary>
    /// Builds the exceptions HasarNT throws: one message per error type, followed by the type and
    /// text of the printer error that caused it when there is one.
    /// </summary>
    internal static class DeltaException
    {
        public static Exception GetException(string mensaje)
        {
            return new Exception(mensaje);
        }

        public static Exception GetException(DeltaExceptionTypes tipo)
        {
            return new Exception(Mensaje(tipo));
        }

        public static Exception GetException(DeltaExceptionTypes tipo, Type tipo_error, string detalle)
        {
            return new Exception(Mensaje(tipo) + Environment.NewLine + tipo_error.Name + ": " + detalle);
        }

        private static string Mensaje(DeltaExceptionTypes tipo)
        {
            switch (tipo)
            {
                case DeltaExceptionTypes.HasarConexionNoEstablecida:
                    return "No hay conexión establecida con la impresora fiscal.";
                case DeltaExceptionTypes.HasarDatosCliente:
                    return "La impresora fiscal rechazó los datos del cliente.";
                case DeltaExceptionTypes.HasarTransporteRazonSocialVacia:
                    return "Falta la razón social del transporte.";
                case DeltaExceptionTypes.HasarTransporteNroCUITVacio:
                    return "Falta el número de CUIT del transporte.";
                default:
                    return "La impresora fiscal no pudo abrir el documento.";
            }
        }
    }
}
