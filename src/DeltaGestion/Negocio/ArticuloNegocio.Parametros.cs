namespace DeltaGestion.Negocio
{
    public partial class ArticuloNegocio
    {
        private enum ParametrosSistema
        {
            NO_VENDER_SI_TC_ES_CERO
        }

        /// <summary>
        /// Parámetros de sistema por clave. Ninguno se guarda en ningún lado: todos leen sin valor (null).
        /// </summary>
        private static class Parametro
        {
            public static object ObtenerValor(ParametrosSistema parametro)
            {
                return null;
            }
        }
    }
}
