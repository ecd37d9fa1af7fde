using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmImputarDocumentos
    {
        /// <summary>Debits are imputed in due-date order instead of load order.</summary>
        private bool _por_fecha_vto;

        public frmImputarDocumentos(Entidad entidad, bool por_fecha_vto) : this(entidad)
        {
            _por_fecha_vto = por_fecha_vto;
        }
    }
}
