using System;

namespace DeltaGestion
{
    public static class DeltaHelper
    {
        /// <summary>
        /// Valor número <paramref name="numero"/> del grupo de parámetros <paramref name="grupo"/>
        /// del programa. Esa tabla no forma parte de las fuentes, así que toda consulta lanza una excepción.
        /// </summary>
        public static object GetParametro(string grupo, int numero)
        {
            throw new NotSupportedException("DeltaHelper.GetParametro(\"" + grupo + "\", " + numero + "): la tabla de parámetros del programa no forma parte de las fuentes.");
        }
    }
}
