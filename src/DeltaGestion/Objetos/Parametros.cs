using System.Drawing;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Selection colours of the editable tables; never configured, so empty (the grid's own
    /// selection colours).
    /// </summary>
    public static class Parametros
    {
        public static Color ColorEditarFilaTabla = Color.Empty;
        public static Color ColorEditarLetraTabla = Color.Empty;
        public static Color ColorBackSeleccionTabla = Color.Empty;
        public static Color ColorLetraSeleccionTabla = Color.Empty;
    }
}
