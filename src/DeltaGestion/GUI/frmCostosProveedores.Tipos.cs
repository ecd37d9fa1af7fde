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
        private enum CostoModificado
        {
            CostoNetoArticulo, BonificacionProveedor, PrecioProveedor,
            // Other names the callers use for the same values.
            COSTONETO = CostoNetoArticulo, DESCUENTOLISTA = BonificacionProveedor, COSTOLISTA = PrecioProveedor
        }

        /// <summary>
        /// Fields of the articles grid; FormatearGrillaArticulos compares their names with each
        /// column's DataPropertyName.
        /// </summary>
        private enum CampoProducto { codigo, descripcion, codProv, codBarra, coef_iva, pcio_neto, pcio_lista }
    }
}
