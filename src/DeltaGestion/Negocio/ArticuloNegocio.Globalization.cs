namespace DeltaGestion.Negocio
{
    public partial class ArticuloNegocio
    {
        /// <summary>
        /// Tratamiento de textos para comparar nombres (nulo como vacío).
        /// </summary>
        private static class Globalization
        {
            public static string ToLower(string texto)
            {
                return (texto ?? string.Empty).ToLower();
            }

            public static string Trim(string texto)
            {
                return (texto ?? string.Empty).Trim();
            }
        }
    }
}
