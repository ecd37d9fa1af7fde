/*
 * Keeps the article form's pricing fields consistent with each other, plus a few grid and combo
 * helpers. Each price control's change handler calls CalcularValores with the field that changed.
 * CalcularValores writes that value into ArticuloActual and runs the Calcular* helpers in
 * dependency order: net price, utility, price with IVA, final price. It then copies the results
 * back into every control except the one being edited. The _CalculandoValores flag is shared with
 * those handlers, so the control writes made during a recalculation do not start another one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using static DeltaGestion.Negocio.ArticuloNegocio;
using DeltaGestion.Properties;

namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos : FormEx
    {
        /// <summary>
        /// Runs the provider-row deselection once after a refresh. The flag is cleared first, so
        /// later repaints skip it.
        /// </summary>
        private void dgvProveedoresAsociados_Paint(object sender, PaintEventArgs e)
        {
            if (_dgvProveedoresSinRefrescar)
            {
                _dgvProveedoresSinRefrescar = false;
                DeseleccionarRowsProveedores();
            }
        }

        /// <summary>
        /// Paints the number, name and percentage cells red on rows whose price-list cell converts
        /// to 0. Convert.ToInt16 also gives 0 for a null cell. Rows that are not red are never
        /// reset to another colour.
        /// </summary>
        private void colorearListasPrecio()
        {
            foreach (DataGridViewRow row in dgvPreciosVenta.Rows)
            {
                if (Convert.ToInt16(row.Cells[ColListaPrecios.Index].Value) == 0)
                {
                    row.Cells[ColNroLista.Index].Style.BackColor = Color.Red;
                    row.Cells[ColNomLista.Index].Style.BackColor = Color.Red;
                    row.Cells[ColPorcLista.Index].Style.BackColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Does nothing when no row is selected. Otherwise it clears the selection and disables
        /// editing and deleting, since no price row is chosen.
        /// </summary>
        private void deseleccionarRowsPreciosVenta()
        {
            if (dgvPreciosVenta.SelectedRows.Count > 0)
            {
                dgvPreciosVenta.CurrentCell = dgvPreciosVenta.SelectedRows[0].Cells[0];
                dgvPreciosVenta.ClearSelection();
                btnEditarPrecio.Enabled = btnEliminarPrecio.Enabled = false;
            }
        }

        private void txtCostoPromedio_TextChanged(object sender, EventArgs e) { CalcularValores(ValorCambiado.Costo_promedio); }
        private void txtImpInternosMonto_TextChanged(object sender, EventArgs e) { CalcularValores(ValorCambiado.Imp_internos_monto); }
        private void numUtilidad_ValueChanged(object sender, EventArgs e) { CalcularValores(ValorCambiado.Utilidad_porcentual); }
        private void txtUtilidad_TextChanged(object sender, EventArgs e) { CalcularValores(ValorCambiado.Utilidad); }
        private void txtPrecioVenta_TextChanged(object sender, EventArgs e) { CalcularValores(ValorCambiado.Precio_venta); }
        private void txtPrecioVentaIVA_TextChanged(object sender, EventArgs e) { CalcularValores(ValorCambiado.Precio_con_IVA); }
        private void txtPrecioFinal_TextChanged(object sender, EventArgs e) { CalcularValores(ValorCambiado.Precio_Final); }

        /// <summary>
        /// Does nothing outside edit mode. It also returns while a recalculation is already
        /// running, because the SetDecimal and Value writes below raise these same change events
        /// again.
        /// </summary>
        private void CalcularValores(ValorCambiado valor_cambiado)
        {
            if (!modificandoABM) { return; }
            if (_CalculandoValores) { return; }

            _CalculandoValores = true;
            bool actualizarUtilidadPorcentual = true;
            decimal precio_neto_temp = 0, costo_temp = 0, imp_interno_temp = 0, utilidad_temp = 0,
                    precio_venta_temp = 0, precio_iva_temp = 0, precio_final_temp = 0, imp_interno_monto_temp;
            bool ok = txtCostoNeto.TryDecimal(out precio_neto_temp);

            switch (valor_cambiado)
            {
                // The cost is read from the net-cost box. If both the utility percentage and the
                // sale price are still 0, the guard is released here and nothing is derived or
                // refreshed.
                case ValorCambiado.Costo_promedio:
                    try
                    {
                        costo_temp = 0;
                        txtCostoNeto.TryDecimal(out costo_temp);
                        ArticuloActual.Costo_promedio = costo_temp;

                        if (ArticuloActual.Utilidad_Porcentual == 0 && ArticuloActual.Precio_venta == 0) // Si lo inicializo en 0, no calculo valores
                        {
                            _CalculandoValores = false;
                            return;
                        }
                        // The order matters because each step reads what the previous one stored.
                        // For example, with cost 80 and 25% utility the price is 100, and with 21%
                        // IVA the price with IVA becomes 121.
                        CalcularPrecioSegunUtilidad();
                        CalcularUtilidad();
                        CalcularPrecioConIVA();
                        CalcularPrecioFinal();
                        actualizarUtilidadPorcentual = true;
                    }
                    catch { }
                    break;
                // Only the final price depends on internal taxes, so it is the only value
                // recomputed here.
                case ValorCambiado.Imp_internos_monto:
                    try
                    {
                        decimal old = ArticuloActual.Imp_internos_valor_neto;
                        imp_interno_temp = 0;
                        txtImpInternosMonto.TryDecimal(out imp_interno_temp);
                        ArticuloActual.Imp_internos_monto = imp_interno_temp;

                        CalcularPrecioFinal();
                    }
                    catch { }
                    break;
                case ValorCambiado.Imp_internos_tipo:
                    try
                    {
                        ArticuloActual.Imp_internos_es_porcentual = rdbImpInternosPorcentual.Checked;
                        CalcularPrecioFinal();
                    }
                    catch { }
                    break;
                case ValorCambiado.Utilidad_porcentual:
                    try
                    {
                        ArticuloActual.Utilidad_Porcentual = numUtilidad.Value;
                        CalcularPrecioSegunUtilidad();
                        CalcularUtilidad();
                        CalcularPrecioConIVA();
                        CalcularPrecioFinal();
                    }
                    catch { }
                    break;
                // The utility box holds an absolute amount, so the sale price becomes cost plus
                // that amount. The percentage is then derived by CalcularUtilidad.
                case ValorCambiado.Utilidad:
                    try
                    {
                        utilidad_temp = 0;
                        txtUtilidad.TryDecimal(out utilidad_temp);
                        ArticuloActual.Precio_venta = ArticuloActual.Costo_promedio + utilidad_temp;

                        CalcularUtilidad();
                        CalcularPrecioConIVA();
                        CalcularPrecioFinal();
                    }
                    catch { }
                    break;
                case ValorCambiado.Precio_venta:
                    try
                    {
                        precio_venta_temp = 0;
                        txtPrecioVenta.TryDecimal(out precio_venta_temp);
                        ArticuloActual.Precio_venta = precio_venta_temp;
                        CalcularUtilidad();
                        CalcularPrecioConIVA();
                        CalcularPrecioFinal();
                    }
                    catch { }
                    break;
                // Works backwards from the typed price with IVA to the net price and the utility.
                // Precio_con_iva itself is left as typed.
                case ValorCambiado.Precio_con_IVA:
                    try
                    {
                        precio_iva_temp = 0;
                        txtPrecioVentaIVA.TryDecimal(out precio_iva_temp);
                        ArticuloActual.Precio_con_iva = precio_iva_temp;

                        CalcularPrecioSinIVA(ArticuloActual.Precio_con_iva);
                        CalcularUtilidad();
                        CalcularPrecioFinal();
                    }
                    catch { }
                    break;
                // Starts from the typed final price and removes the internal tax. The result is
                // then treated as the price with IVA.
                case ValorCambiado.Precio_Final:
                    try
                    {
                        precio_final_temp = 0;
                        txtPrecioFinal.TryDecimal(out precio_final_temp);
                        ArticuloActual.Precio_final = precio_final_temp;
                        imp_interno_temp = ArticuloActual.Imp_internos_monto;

                        // For a percentage tax the tax share is rate*final/(100+rate+IVA). For
                        // example, a 10% tax, 21% IVA and a final price of 131 give 10*131/131 =
                        // 10. That leaves 121, and CalcularPrecioSinIVA turns 121 into a net price
                        // of 100.
                        if (ArticuloActual.Imp_internos_es_porcentual)
                        {
                            imp_interno_monto_temp = ArticuloActual.Imp_internos_monto;
                            if (cmbIVA.SelectedItem != null)
                                imp_interno_monto_temp = imp_interno_monto_temp + ((ListItem<IVA>)cmbIVA.SelectedItem).Element.Porcentaje;

                            imp_interno_temp = (ArticuloActual.Imp_internos_monto*precio_final_temp)/ (100 + imp_interno_monto_temp);
                            imp_interno_temp = Utils.redondear(imp_interno_temp, Configuracion.Parametros.Decimales_n);
                        }

                        CalcularPrecioSinIVA(precio_final_temp - imp_interno_temp);
                        CalcularUtilidad();
                        CalcularPrecioConIVA();
                    }
                    catch { }
                    break;
                default:
                    break;
            }

            costo_temp = 0;
            ok = txtCostoNeto.TryDecimal(out costo_temp);

            if (valor_cambiado != ValorCambiado.Costo_promedio)
                if (txtCostoNeto.EstaVacio())
                    if (ArticuloActual.Costo_promedio != 0)
                        if (costo_temp > ArticuloActual.Costo_promedio)
                            txtCostoNeto.SetDecimal(ArticuloActual.Costo_promedio);

            // From here on, every field except the one the user changed is refreshed from
            // ArticuloActual. This keeps the text being typed from being overwritten.
            if (valor_cambiado != ValorCambiado.Imp_internos_monto)
                txtImpInternosMonto.SetDecimal(ArticuloActual.Imp_internos_monto);

            if (actualizarUtilidadPorcentual)
                if (valor_cambiado != ValorCambiado.Utilidad_porcentual)
                    numUtilidad.Value = ArticuloActual.Utilidad_Porcentual;

            if (valor_cambiado != ValorCambiado.Utilidad)
                txtUtilidad.SetDecimal(ArticuloActual.Utilidad);

            if (valor_cambiado != ValorCambiado.Precio_venta)
                txtPrecioVenta.SetDecimal(ArticuloActual.Precio_venta);

            if (valor_cambiado != ValorCambiado.Precio_con_IVA)
                txtPrecioVentaIVA.SetDecimal(ArticuloActual.Precio_con_iva);

            if (valor_cambiado != ValorCambiado.Precio_Final)
                txtPrecioFinal.SetDecimal(ArticuloActual.Precio_final);

            // Releases the guard so that the next user edit triggers a recalculation again.
            _CalculandoValores = false;
        }

        /// <summary>
        /// Leaves the sale price unchanged when the utility percentage is 0. Otherwise price = cost
        /// + rounded(cost*percentage/100); for example, cost 80 at 25% gives 80 + 20 = 100.
        /// </summary>
        private void CalcularPrecioSegunUtilidad()
        {
            if (ArticuloActual.Utilidad_Porcentual != 0)
            {
                decimal utilidad = Utils.redondear(ArticuloActual.Utilidad_Porcentual * ArticuloActual.Costo_promedio / 100, Configuracion.Parametros.Decimales_n);
                ArticuloActual.Precio_venta = ArticuloActual.Costo_promedio + utilidad;
            }
        }
        /// <summary>
        /// With no argument, or 0, it parses the IVA-price box. It stops without changing anything
        /// if that fails or still yields 0. With a rate it computes 100*price/(100+rate), so 121 at
        /// 21% gives 100. Without a selected rate the net price equals the given price.
        /// </summary>
        private void CalcularPrecioSinIVA(decimal precio_con_iva = 0)
        {
            if (precio_con_iva == 0) { bool ok = txtPrecioVentaIVA.TryDecimal(out precio_con_iva); if (!ok) return; }
            if (precio_con_iva == 0) return;

            if (cmbIVA.SelectedItem != null)
            {
                decimal porcentaje = ((ListItem<IVA>)cmbIVA.SelectedItem).Element.Porcentaje;
                decimal precio_sin_iva = Utils.redondear((100 * precio_con_iva) / (100 + porcentaje), Configuracion.Parametros.Decimales_n);
                ArticuloActual.Precio_venta = precio_sin_iva;
            } else {
                ArticuloActual.Precio_venta = precio_con_iva;
            }
        }
        /// <summary>
        /// Delegates the utility figures to ArticuloNegocio, then shows the amount and the
        /// percentage in the controls. The control writes re-enter CalcularValores but return early
        /// because of the guard.
        /// </summary>
        private void CalcularUtilidad( bool actualizaUtilidadPorcentual = true )
        {
            ArticuloNegocio.CalcularUtilidad(ArticuloActual, actualizaUtilidadPorcentual);
            
            decimal temp = ArticuloActual.Utilidad;

            txtUtilidad.Text = temp.ToString();
            numUtilidad.Value = ArticuloActual.Utilidad_Porcentual;
        }
        private void CalcularPrecioConIVA()
        {
            ArticuloActual.Precio_con_iva = CalcularIVA();
        }
        /// <summary>
        /// The final price is the price with IVA plus the net internal-tax value held on the
        /// article.
        /// </summary>
        private void CalcularPrecioFinal()
        {
            ArticuloActual.Precio_final = ArticuloActual.Precio_con_iva + ArticuloActual.Imp_internos_valor_neto;
        }
        /// <summary>
        /// Uses the combo's IVA when no rate is passed, and the article's sale price when the price
        /// argument is 0. It returns 0 when there is no rate at all. Otherwise it returns
        /// rounded((100+rate)*price/100), so 100 at 21% gives 121.
        /// </summary>
        private decimal CalcularIVA(IVA iva = null, decimal precio_sin_iva = 0)
        {
            decimal ret = 0;

            if (iva == null)
                if (cmbIVA.SelectedItem != null)
                    iva = ((ListItem<IVA>)cmbIVA.SelectedItem).Element;

            if (precio_sin_iva == 0)
                precio_sin_iva = ArticuloActual.Precio_venta;

            if (iva != null)
                ret = Utils.redondear(((100 + iva.Porcentaje) * precio_sin_iva) / 100, Configuracion.Parametros.Decimales_n);

            return ret;
        }

        /// <summary>
        /// Reloads the shared rubro cache only when forced or when it is empty. It then rebuilds
        /// the combo's list, starting with an entry built from id 0 and true.
        /// </summary>
        private void CargarRubros(bool forzarRecarga = false, object rubroSeleccionado = null)
        {
            if (forzarRecarga || DatosGenerales.rubros_articulos.Count == 0)
                DatosGenerales.CargarRubrosArticulos();

            RubrosComboBox = new List<RubroArticulo>();
            RubrosComboBox.Add(new RubroArticulo((short)0, true));
            armarOpcionesCombo(0, DatosGenerales.rubros_articulos);

            cmbRubro.SetOrigen(RubrosComboBox);
            cmbRubro.ValueMember = "IDRubro";
            cmbRubro.DisplayMember = "RubroSub_NombreTab";

            // The selected value is applied after binding, because setting it before SetOrigen
            // would be lost when the data source is replaced.
            if(rubroSeleccionado != null)
                cmbRubro.SelectedValue = rubroSeleccionado;
            
            // The combo is enabled only if the list holds more than that leading entry.
            if(RubrosComboBox.Count > 1)
                cmbRubro.Enabled = true;
            else
                cmbRubro.Enabled = false;
        }
    }
}
