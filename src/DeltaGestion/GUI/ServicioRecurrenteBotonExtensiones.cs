using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    internal static class ServicioRecurrenteBotonExtensiones
    {
        /// <summary>Puts the button's text back to the principal controls' fore colour.</summary>
        internal static void SetearForeColorPorDefecto(this Button boton)
        {
            boton.ForeColor = Configuracion.Colores.ForeColorPrincipalControles;
        }
    }
}
