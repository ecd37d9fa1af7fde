/*
 * Shows the one input that fits the chosen kind of price update, records that kind in
 * TipoActualizacionSeleccionada, and starts the update from a button. The recorded kind stays in
 * form state shared with the rest of the form.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmActualizarPrecios : FormEx
    {
        /// <summary>
        /// Reads the radios' current state instead of the sender, so the result is the same
        /// whichever button raised the event. They are tested in a fixed order and the first
        /// checked one wins. If none is checked, visibility and the selected kind are left as they
        /// were.
        /// </summary>
        private void rdbActualizar_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbActualizarCosto.Checked)
            {
                numVariacionCosto.Visible = true;
                numVariacionVenta.Visible = false;
                numVariacionUtilidad.Visible = false;
                txtPrecioVenta.Visible = false;
                TipoActualizacionSeleccionada = ArticuloNegocio.TipoActualizacionPrecio.Costo;
                numVariacionCosto.Focus();
                // Focusing and then selecting the whole text lets typing replace the old value at
                // once.
                numVariacionCosto.Select(0, numVariacionCosto.Text.Length);
            }
            else if (rdbActualizarVenta.Checked)
            {
                numVariacionCosto.Visible = false;
                numVariacionVenta.Visible = true;
                numVariacionUtilidad.Visible = false;
                txtPrecioVenta.Visible = false;
                TipoActualizacionSeleccionada = ArticuloNegocio.TipoActualizacionPrecio.Venta;
                numVariacionVenta.Focus();
                numVariacionVenta.Select(0, numVariacionVenta.Text.Length);
            }
            else if (rdbActualizarUtilidad.Checked)
            {
                numVariacionCosto.Visible = false;
                numVariacionVenta.Visible = false;
                numVariacionUtilidad.Visible = true;
                txtPrecioVenta.Visible = false;
                TipoActualizacionSeleccionada = ArticuloNegocio.TipoActualizacionPrecio.Utilidad;
                numVariacionUtilidad.Focus();
                numVariacionUtilidad.Select(0, numVariacionUtilidad.Text.Length);
            }
            else if (rdbPrecioVentaFijo.Checked)
            {
                numVariacionCosto.Visible = false;
                numVariacionVenta.Visible = false;
                numVariacionUtilidad.Visible = false;
                txtPrecioVenta.Visible = true;
                TipoActualizacionSeleccionada = ArticuloNegocio.TipoActualizacionPrecio.PrecioVentaFijo;
                txtPrecioVenta.Focus();
                // The fixed-price text box uses SelectAll for the same replace-on-type effect.
                txtPrecioVenta.SelectAll();
            }
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            // The click does no work of its own and hands everything to ActualizarPrecios.
            ActualizarPrecios();
        }
    }
}
