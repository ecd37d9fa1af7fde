using System.Drawing.Printing;

namespace DeltaGestion.Objetos
{
    public partial class PuntoVenta
    {
        /// <summary>Paper tray the point of sale prints from; a setting with no column, so unset (0: the printer's default tray).</summary>
        public PaperSourceKind Lugar_papel { get; set; }

        /// <summary>Milliseconds to wait between the two A4 receipt copies; a setting with no column, so unset (0).</summary>
        public int Tiempo_espera { get; set; }
    }
}
