/*
 * Limits how many rows the purchase document grid may hold, with a cap set by the point of sale's
 * emission type, and warns the user once that cap is reached.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        private bool PuedeAgregarMasItems()
        {
            bool resultado = true;

            if (dgvDocumento != null)
            {
                if (dgvDocumento.Rows != null)
                {
                    // Uses >= so that a grid already at the cap blocks the next add. For example,
                    // 10 rows against a cap of 10 returns false. A null grid or null row
                    // collection allows adding.
                    if (dgvDocumento.Rows.Count >= CantidadMaximaItems())
                    {
                        // The result is false once the cap is reached, and the user is told
                        // before it returns.
                        resultado = false;

                        DialogResult rdo = MessageBox.Show(TraductorTextos.Get(SE_HA_ALCANZADO_LA_CANTIDAD_MAXIMA_ITEMS), TraductorTextos.Get(INFORMACION), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }

            return resultado;
        }

        private short CantidadMaximaItems()
        {
            short RESULTADO = 10;

            short tipoEmision = NuevoDocumento.Punto_venta.Tipo_emision;
            // Either of the two looked-up emission types raises the cap from 10 to 15. Any other
            // type keeps 10.
            if (tipoEmision == IntConstants.Get(209384) || tipoEmision == IntConstants.Get(209388))
            {
                RESULTADO = 15;
            }

            return RESULTADO;
        }
    }
}
