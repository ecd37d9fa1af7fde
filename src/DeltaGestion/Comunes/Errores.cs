using System;

namespace DeltaGestion
{
    /// <summary>
    /// Mensajes de error numerados del programa. La tabla de mensajes no forma parte de las
    /// fuentes, así que toda lectura lanza una excepción.
    /// </summary>
    public static class Errores
    {
        public static string ERROR1616 { get { return ObtenerError(1616); } }
        public static string ERROR1796 { get { return ObtenerError(1796); } }

        public static string ObtenerError(int numero)
        {
            throw new NotSupportedException("Errores.ObtenerError(" + numero + "): la tabla de mensajes de error del programa no forma parte de las fuentes.");
        }
    }
}
