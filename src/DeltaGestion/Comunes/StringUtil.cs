using System;

namespace DeltaGestion
{
    public static class StringUtil
    {
        /// <summary>Columnas de las grillas de asociación de campos de importación (el nombre es el de la columna).</summary>
        public enum ColumnasGrillaConfiguracion
        {
            CODIGO_IMPORTACION,
            CODIGO_LOCAL,
            VALOR_LOCAL,
        }

        /// <summary>
        /// Texto guardado con el código <paramref name="codigo"/> en la tabla de textos del programa.
        /// Esa tabla no forma parte de las fuentes, así que toda consulta lanza una excepción.
        /// </summary>
        public static string snp(string codigo)
        {
            throw new NotSupportedException("StringUtil.snp(\"" + codigo + "\"): la tabla de textos del programa no forma parte de las fuentes.");
        }
    }
}
