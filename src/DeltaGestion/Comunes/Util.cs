using System.Windows.Forms;

namespace DeltaGestion
{
    public static class Util
    {
        /// <summary>true si el texto es un número Int32; el valor queda en <paramref name="valor"/> (0 si no lo es).</summary>
        public static bool IsNumericInt32(string texto, out int valor)
        {
            return int.TryParse(texto, out valor);
        }

        /// <summary>true si el texto es un número Int16; el valor queda en <paramref name="valor"/> (0 si no lo es).</summary>
        public static bool IsNumericInt16(string texto, out short valor)
        {
            return short.TryParse(texto, out valor);
        }

        public static void AssignDecimal(ref decimal destino, decimal valor)
        {
            destino = valor;
        }

        public static string FormatearNumerico(ref decimal valor, string formato)
        {
            return valor.ToString(formato);
        }

        /// <summary>Cierra el formulario (y con él los formularios que le pertenecen).</summary>
        public static void cerrarFormularios(Form formulario)
        {
            formulario.Close();
        }
    }
}
