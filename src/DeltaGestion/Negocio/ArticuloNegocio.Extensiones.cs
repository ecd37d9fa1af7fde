using System;
using System.Globalization;

namespace DeltaGestion.Negocio
{
    internal static class ArticuloNegocioExtensiones
    {
        /// <summary>
        /// Valor de una celda como decimal: false y 0 cuando es nulo o no es un número.
        /// </summary>
        public static bool tryParseDecimal(this object valor, out decimal resultado)
        {
            resultado = 0;
            if (valor == null || valor == DBNull.Value)
            {
                return false;
            }
            return decimal.TryParse(Convert.ToString(valor, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out resultado);
        }
    }

    public partial class ArticuloNegocio
    {
        /// <summary>
        /// Filtros de la cuadrícula de artículos. No se guardan en ningún lado: leen sin marcar.
        /// </summary>
        private static class CuadriculaArticulos
        {
            public static bool mostrarControlaStock = false;
            public static bool mostrarNoControlaStock = false;
        }
    }
}
