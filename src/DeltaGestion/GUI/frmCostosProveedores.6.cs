using DeltaGestion.Objetos;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmCostosProveedores : FormEx
    {
        private bool MatchesProveedorArticulo(ProveedorArticulo p)
        {
            // True only when the record's Id_proveedor equals the Id of the supplier held by this
            // form.
            return p.Id_proveedor == proveedor.Id;
        }

        private bool IsFromSameProveedor(ProveedorArticulo p)
        {
            return p.Id_proveedor == proveedor.Id;
        }

        /// <summary>
        /// Tells which of the three cost values was edited.
        /// </summary>
        private enum CostoModificado { CostoNetoArticulo, BonificacionProveedor, PrecioProveedor }
    }
}
