using System;

namespace DeltaGestion
{
    public static class Strings
    {
        // Tipos de las columnas de las tablas en memoria: por nombre (para Type.GetType) o como tipo.
        public const string lngClass = "System.Int64";
        public const string decClass = "System.Decimal";
        public static readonly Type strClass = typeof(string);

        // Claves de las asociaciones de importación de productos en la configuración guardada.
        public const string K_AsociacionImportacionProductosMonedas = "AsociacionImportacionProductosMonedas";
        public const string K_AsociacionImportacionProductosListaManualID = "AsociacionImportacionProductosListaManualID";

        public const string Message_caption = "Importación de productos";
        public const string Message_Desasociacion_Moneda = "¿Desea quitar la asociación de la moneda ";
        public const string Message_Desasociacion_Pregunta = "?";
    }
}
