using System;
using System.Windows.Forms;

namespace DeltaGestion
{
    /// <summary>Palabras y mensajes de la interfaz.</summary>
    public static class Idioma
    {
        /// <summary>Actualiza los textos al idioma elegido: el programa tiene uno solo, así que no hay nada que actualizar.</summary>
        public static void ActualizarVersionIdioma()
        {
        }

        public static class Palabras
        {
            /// <summary>Sin tecla asignada.</summary>
            public const string PALABRA_VACIO = "";
            // Las teclas, con el nombre que da Keys.ToString() (el que se guarda en ListaPrecio.Tecla).
            public static readonly string PALABRA_ENTER = Keys.Enter.ToString();
            public static readonly string PALABRA_DELETE = Keys.Delete.ToString();
            public static readonly string PALABRA_INSERT = Keys.Insert.ToString();
            public static readonly string PALABRA_F1 = Keys.F1.ToString();
            public static readonly string PALABRA_F2 = Keys.F2.ToString();
            public static readonly string PALABRA_F3 = Keys.F3.ToString();
            public static readonly string PALABRA_F4 = Keys.F4.ToString();
            public static readonly string PALABRA_F5 = Keys.F5.ToString();
            public static readonly string PALABRA_F6 = Keys.F6.ToString();
            public static readonly string PALABRA_F7 = Keys.F7.ToString();
            public static readonly string PALABRA_F8 = Keys.F8.ToString();
            public static readonly string PALABRA_F9 = Keys.F9.ToString();
            /// <summary>Miembros de KeyValuePair para ValueMember y DisplayMember.</summary>
            public const string PALABRA_KEY = "Key";
            public const string PALABRA_VALUE = "Value";
            public const string PALABRA_MODIFICAR = "Modificar";
            public const string PALABRA_RECARGO = "Recargo";
            public const string PALABRA_DESCUENTO = "Descuento";
            public const string PALABRA_ERROR = "Error";
        }

        public static class Dialogos
        {
            public const string PULSE_OKBTN = "Pulse el botón Aceptar para guardar.";
            public const string COMPLETE_NOMBRE_LISTA = "Complete el nombre de la lista.";
            public const string ERROR_OPERACION = "No se pudo completar la operación.";
        }

        /// <summary>
        /// Textos numerados del idioma actual. La tabla de textos no forma parte de las fuentes,
        /// así que toda lectura lanza una excepción.
        /// </summary>
        public static class Current
        {
            public static string mh0151 { get { throw new NotSupportedException("Idioma.Current.mh0151: la tabla de textos del programa no forma parte de las fuentes."); } }
        }
    }
}
