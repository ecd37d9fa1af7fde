using System.ComponentModel;
using System.Drawing;

namespace DeltaGestion
{
    public partial class TextBoxEx
    {
        /// <summary>
        /// Colour that marks a value that is not valid: the same one FormEx uses for a required
        /// field left empty.
        /// </summary>
        [Browsable(false)]
        public Color BackColorCampoInvalido
        {
            get { return Configuracion.Colores.BackColorNotNull; }
        }
    }
}
