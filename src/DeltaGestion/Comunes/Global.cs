namespace DeltaGestion
{
    /// <summary>
    /// Valores fijos con nombre que usan los formularios de documentos.
    /// </summary>
    public static class Global
    {
        /// <summary>Id de un registro todavía sin asignar; los ids válidos son mayores.</summary>
        public const int ID_INDETERMINADO = 0;
        /// <summary>Id que devuelve una búsqueda sin resultado; los encontrados son mayores.</summary>
        public const int ID_R_NO_ENCONTRADO = 0;
        /// <summary>Índice del segundo elemento de una lista.</summary>
        public const int ID_SEGUNDO_ITEM = 1;
        /// <summary>Cantidad de dígitos de una CUIT.</summary>
        public const int LONGITUD_CUIT = 11;
        /// <summary>Las CUIT válidas son mayores que este valor.</summary>
        public const long CUIT_MINIMA = 0;
        public const string TITULO_MENSAJE_CONFIRMACION = "Confirmación";
    }
}
