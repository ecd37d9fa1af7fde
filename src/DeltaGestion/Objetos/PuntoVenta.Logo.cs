using System.IO;

namespace DeltaGestion.Objetos
{
    public partial class PuntoVenta
    {
        /// <summary>
        /// Path of a file holding the stored logo, written to the temporary folder on each read (a new
        /// name each time, since an open Bitmap keeps its file locked); null when no logo is stored.
        /// </summary>
        public string LogoPath
        {
            get
            {
                if (Logo == null) return null;
                Directory.CreateDirectory(Configuracion.CarpetaTemporal);
                string ruta = Path.Combine(Configuracion.CarpetaTemporal, string.Concat("logo_", Utils.GenerarCodigoUnico(), ".img"));
                File.WriteAllBytes(ruta, Logo);
                return ruta;
            }
        }
    }
}
