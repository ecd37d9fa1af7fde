namespace DeltaGestion.DAO
{
    /// <summary>
    /// Nombres de columnas de las tablas usadas con el prefijo i
    /// </summary>
    static class db
    {
        public static class Email
        {
            public const string iID = "id";
            public const string iID_documento = "id_documento";
            public const string iDestino = "destino";
            public const string iAsunto = "asunto";
            public const string iMensaje = "mensaje";
            public const string iRuta_adjunto = "ruta_adjunto";
            public const string iEnvia_destinos_entidad = "envia_destinos_entidad";
            public const string iEstado = "estado";
        }

        /// <summary>
        /// Columna con el id del documento en sus tablas asociadas
        /// </summary>
        public static class Documentos
        {
            public const string iID = "documento_id";
        }

        /// <summary>
        /// Columnas de IVA en la tabla de impuestos del documento (documentos_impuestos)
        /// </summary>
        public static class DocumentosIVA
        {
            public const string iPorcentaje = "porcentaje";
            public const string iBase = "neto";
            public const string iValor = "importe";
        }
    }

    static class ConstantesGestion
    {
        public const string nombreTablaEmail = "emails";
    }
}
