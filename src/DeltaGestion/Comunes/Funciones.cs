using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion
{
    public static class Funciones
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

        /// <summary>Letras del libro de IVA: la entrada en blanco (todas) y las letras que puede emitir la empresa.</summary>
        public static BindingList<string> Letras_IVA()
        {
            BindingList<string> letras = new BindingList<string> { "" };
            foreach (string letra in Negocio.DocumentoNegocio.ObtenerLetrasPosibles()) { letras.Add(letra); }
            return letras;
        }

        /// <summary>Vuelve a cargar el combo con los elementos dados.</summary>
        public static void RefreshCombos(ComboBox combo, object elementos)
        {
            combo.DataSource = null;
            combo.DataSource = elementos;
        }
    }
}
