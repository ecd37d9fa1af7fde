/*
 * Maps each message property of frmABM_Entidades to its number and routes it through the single
 * private Texto method, so the number in a property's name and the number it passes must match.
 */
using System;

namespace DeltaGestion
{
    /// <summary>
    /// Mensajes numerados de los formularios. La tabla de textos no forma parte de las fuentes,
    /// así que toda lectura lanza una excepción.
    /// </summary>
    public static class Traductor
    {
        public static class frmABM_Entidades
        {
            /// <summary>
            /// The number is not checked against the name. Mensaje4 passes 4, and that is what lets
            /// the exception text name the right property.
            /// </summary>
            public static string Mensaje4 { get { return Texto(4); } }
            public static string Mensaje17 { get { return Texto(17); } }
            public static string Mensaje18 { get { return Texto(18); } }
            public static string Mensaje28 { get { return Texto(28); } }
            public static string Mensaje31 { get { return Texto(31); } }
            public static string Mensaje32 { get { return Texto(32); } }
            public static string Mensaje33 { get { return Texto(33); } }
            public static string Mensaje34 { get { return Texto(34); } }
            public static string Mensaje35 { get { return Texto(35); } }
            public static string Mensaje36 { get { return Texto(36); } }
            public static string Mensaje37 { get { return Texto(37); } }
            public static string Mensaje38 { get { return Texto(38); } }
            public static string Mensaje39 { get { return Texto(39); } }

            private static string Texto(int numero)
            {
                // The message rebuilds the property name from the number, so Texto(28) reports
                // "Traductor.frmABM_Entidades.Mensaje28" and the failure points to the property
                // that was read.
                throw new NotSupportedException("Traductor.frmABM_Entidades.Mensaje" + numero + ": la tabla de textos del programa no forma parte de las fuentes.");
            }
        }
    }
}
