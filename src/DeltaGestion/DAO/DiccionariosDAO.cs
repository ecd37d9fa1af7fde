using System.Collections.Generic;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Formas cortas con que los DAO arman los diccionarios de campos, condiciones y joins para DAODB.ArmarQuery.
    /// </summary>
    static class DiccionariosDAO
    {
        /// <summary>Asigna (agrega o reemplaza) el valor de la clave.</summary>
        public static void set(this Dictionary<string, string> diccionario, string clave, string valor)
        {
            diccionario[clave] = valor;
        }

        public static void add(this List<Dictionary<string, string>> lista, Dictionary<string, string> diccionario)
        {
            lista.Add(diccionario);
        }

        /// <summary>Asigna la lista de diccionarios (condiciones de un join) a la tabla.</summary>
        public static void agregarDiccionarioEnClave(this Dictionary<string, List<Dictionary<string, string>>> diccionario, string clave,
            List<Dictionary<string, string>> lista)
        {
            diccionario[clave] = lista;
        }
    }
}
