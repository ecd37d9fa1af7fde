using System.Globalization;

namespace DeltaGestion.Objetos
{
    public partial class ParametrosEmpresa
    {
        /// <summary>Cultura en castellano (es-AR) para dar formato a numeros.</summary>
        public CultureInfo CultureInfo_ES
        {
            get { return CultureInfo.CreateSpecificCulture(Configuracion.cCultureInfo_ES_AR); }
        }
    }
}
