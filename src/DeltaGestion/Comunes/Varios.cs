using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DeltaGestion
{
    public static class Varios
    {
        /// <summary>
        /// Texto número <paramref name="numero"/> de la tabla de mensajes del programa. Esa tabla
        /// no forma parte de las fuentes, así que toda consulta lanza una excepción.
        /// </summary>
        public static string retornarMensaje(int numero)
        {
            throw new NotSupportedException("Varios.retornarMensaje(" + numero + "): la tabla de mensajes del programa no forma parte de las fuentes.");
        }

        /// <summary>Reemplaza los elementos del combo por los textos de la lista.</summary>
        public static void CargarCombo(ComboBox combo, List<string> elementos)
        {
            combo.Items.Clear();
            combo.Items.AddRange(elementos.ToArray());
        }
    }
}
