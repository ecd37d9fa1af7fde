using System.Drawing;

namespace DeltaGestion.GUI
{
    // Names the detail loading of LeerDocumentoConsultado uses.
    public partial class frmConsultarRemito
    {
        // Cells of each detail row, in the order the row values are added: Codigo, Descripcion,
        // Cantidad, Unidad_medida, Peso.
        private const int TOTALUNIDADES = 2;
        private const int TOTALPESO = 4;

        // Colour of a detail cell whose units or weight add up to zero.
        private static Color BackColorItemInvalido { get { return Configuracion.Colores.BackColorNotNull; } }
    }
}
