using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion
{
    public static partial class Funciones
    {
        public static class ControlesABM
        {
            public static void AsignarColorFondoControlesADM(Control control, Color color)
            {
                control.BackColor = color;
            }
        }

        public static class Utils
        {
            public static int ConvertirAInt(object valor)
            {
                return Convert.ToInt32(valor);
            }
        }

        public static DialogResult MostrarMensaje(IWin32Window owner, string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
        {
            return MessageBox.Show(owner, texto, titulo, botones, icono);
        }

        /// <summary>Reglas de localización del formulario: el programa tiene un solo idioma, no hay ninguna que aplicar.</summary>
        public static void ApplyLocalizationRules(Form formulario)
        {
        }

        /// <summary>Vuelve a cargar el combo con los elementos dados.</summary>
        public static void RefreshCombos(ComboBox combo, object elementos)
        {
            combo.DataSource = null;
            combo.DataSource = elementos;
        }
    }
}
