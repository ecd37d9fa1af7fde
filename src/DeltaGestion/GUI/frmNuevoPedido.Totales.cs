/*
 * Recalculates an order's totals from the rows of the line-item grid and shows them in the form's
 * text boxes and labels. calcularTotales reads quantity, price, per-line bonus, IVA rate and
 * internal-tax cells from each row, writes the per-row net back into the grid, and accumulates
 * subtotal, taxed and untaxed amounts, percentage discount or surcharge, IVA, internal taxes and
 * perception into the NuevoPedido object. A second grid pass runs only for a fixed-amount discount
 * or surcharge, spreading that amount across rows in proportion to their net and recomputing IVA
 * and perception. The totals are then rounded, the grand total is assembled, and the display
 * fields are filled. A form-level flag, _calculoEnCurso, blocks nested calls for the duration.
 */
using DeltaGestion.Objetos;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoPedido : FormEx
    {
        /// <summary>
        /// Every total is rebuilt from the grid on each call, so the result depends only on the
        /// current cells plus form fields such as modoDescuentoRecargo, the discount and surcharge
        /// settings, documento_incluye_impuestos and alicuota_percepcion_iibb.
        /// </summary>
        private void calcularTotales()
        {
            // Evita re-entradas mientras ya se está calculando.
            if (_calculoEnCurso) return;
            _calculoEnCurso = true;

            // The try/finally pairing guarantees the flag set above is cleared even when a cell
            // parse or conversion throws, so later calls are not locked out.
            try
            {
                // Counts rows that carry a quantity or a net amount; it is shown as the item count
                // in the last step.
                int i = 0;
                decimal total_unidades = 0;
                decimal item_cantidad;
                decimal item_precio;
                decimal item_bonificacion;
                decimal item_alicuota;
                decimal item_neto;
                decimal item_impuesto_interno;
                decimal item_precio_impuesto_interno;
                decimal item_descuento;
                decimal item_recargo;
                decimal item_percepcion;

                // These totals are accumulated with += in the loop, so they must start from zero
                // on every call or amounts from the previous calculation would be added again.
                NuevoPedido.Gravado = 0;
                NuevoPedido.No_gravado = 0;
                NuevoPedido.Subtotal = 0;
                NuevoPedido.Descuento = 0;
                NuevoPedido.Recargo = 0;
                NuevoPedido.Percepciones = 0;
                NuevoPedido.Impuestos_internos = 0;
                NuevoPedido.Iva = 0;
                NuevoPedido.Total = 0;
                // Sum of the perception bases of all rows; it is later compared with the minimum
                // amount to decide whether the perception applies at all.
                decimal base_percepciones = 0;

                foreach (DataGridViewRow row in dgvDocumento.Rows)
                {
                    // Each per-row variable is reset here because TryParse is skipped for empty
                    // cells and a stale value from the previous row would otherwise be used.
                    item_neto = 0;
                    item_cantidad = 0;
                    if (row.Cells[colCantidad.Index].Value != null)
                    {
                        decimal.TryParse(row.Cells[colCantidad.Index].Value.ToString(), out item_cantidad);
                    }
                    item_precio = 0;
                    if (row.Cells[colPrecio.Index].Value != null)
                    {
                        decimal.TryParse(row.Cells[colPrecio.Index].Value.ToString(), out item_precio);
                        // A priced row with an empty or zero quantity is treated as one unit:
                        // price 150 and no quantity gives quantity 1 and a net of 150.
                        if (item_precio != 0 && item_cantidad == 0)
                        {
                            item_cantidad = 1;
                        }
                    }
                    // The price is rounded to the configured number of decimals before it is
                    // multiplied, so the net matches what the price cell would show.
                    item_precio = Utils.redondear(item_precio, Configuracion.Parametros.Decimales_n, true);
                    item_bonificacion = 0;
                    if (row.Cells[colBonificacion.Index].Value != null)
                    {
                        decimal.TryParse(row.Cells[colBonificacion.Index].Value.ToString(), out item_bonificacion);
                    }
                    item_neto = Utils.redondear(item_cantidad * item_precio, Configuracion.Parametros.Decimales_n, true);
                    if (item_bonificacion != 0)
                    {
                        // The per-line bonus is a percentage off the line net: net 200 with bonus
                        // 10 gives (90 * 200) / 100 = 180.
                        item_neto = Utils.redondear(((new decimal(100) - item_bonificacion) * item_neto) / 100, Configuracion.Parametros.Decimales_n, true);
                    }
                    // A priced row with no IVA rate gets its rate from entry 5 of
                    // DatosGenerales.ivas, so the taxed/untaxed split and the IVA below always
                    // have a rate to read.
                    if (row.Cells[colPrecio.Index].Value != null)
                    {
                        if (row.Cells[colAlicuotaIVA.Index].Value == null)
                        {
                            row.Cells[colAlicuotaIVA.Index].Value = Utils.redondear(DatosGenerales.ivas[5].Porcentaje, Configuracion.Parametros.Decimales_p, true);
                        }
                    }
                    // The IVA code default is written only when the column holds a combo box cell.
                    if (row.Cells[colIVA.Index] is DataGridViewComboBoxCell)
                    {
                        if (row.Cells[colIVA.Index].Value == null)
                        {
                            row.Cells[colIVA.Index].Value = (short)5;
                        }
                    }
                    // Units are summed only for counted rows and include the implied quantity of 1
                    // set above.
                    if (item_cantidad != 0 || item_neto != 0)
                    {
                        i += 1;
                        total_unidades = total_unidades + item_cantidad;
                    }
                    // The net written back here is after the per-line bonus but before any
                    // document discount or surcharge; the fixed-amount pass below reads this cell
                    // as its starting value.
                    row.Cells[colNeto.Index].Value = Utils.redondear(item_neto, Configuracion.Parametros.Decimales_n, true);
                    if (item_neto != 0)
                    {
                        // Subtotal, Gravado and No_gravado take the net before the document
                        // discount or surcharge, which is why the total later subtracts Descuento
                        // or adds Recargo separately.
                        NuevoPedido.Subtotal += item_neto;
                        // A row counts as taxed only when its IVA rate is present and non-zero;
                        // Convert.ToDecimal throws on a non-numeric value, which ends the
                        // calculation in the catch block.
                        if (row.Cells[colAlicuotaIVA.Index].Value != null && Convert.ToDecimal(row.Cells[colAlicuotaIVA.Index].Value) != 0)
                        {
                            NuevoPedido.Gravado += item_neto;
                        }
                        else
                        {
                            NuevoPedido.No_gravado += item_neto;
                        }
                        switch (modoDescuentoRecargo)
                        {
                            case frmNuevoPedido.ModoDescuentoRecargo.DESCUENTO:
                                // A percentage discount is skipped for rows that already carry
                                // their own bonus when omitir_individuales is set. Example: net
                                // 180 at 10 percent gives 180 - (90 * 180) / 100 = 18, leaving a
                                // net of 162 for the tax steps below.
                                if (tipoDescuento == frmDescuentoDocumento.TipoDescuento.porcentual && descuento_porcentual != 0 && !(omitir_individuales && item_bonificacion != 0))
                                {
                                    item_descuento = Utils.redondear(item_neto - ((new decimal(100) - descuento_porcentual) * item_neto) / 100, Configuracion.Parametros.Decimales_n, true);
                                    item_neto = item_neto - item_descuento;
                                    NuevoPedido.Descuento = NuevoPedido.Descuento + item_descuento;
                                }
                                break;
                            case frmNuevoPedido.ModoDescuentoRecargo.RECARGO:
                                // The surcharge uses the same formula as the discount but adds the
                                // amount to the net, and no bonus rows are excluded. Example: net
                                // 200 at 5 percent gives a surcharge of 10 and a net of 210.
                                if (tipoRecargo == frmRecargoDocumento.TipoRecargo.porcentual && recargo_porcentual != 0)
                                {
                                    item_recargo = Utils.redondear(item_neto - ((new decimal(100) - recargo_porcentual) * item_neto) / 100, Configuracion.Parametros.Decimales_n, true);
                                    item_neto = item_neto + item_recargo;
                                    NuevoPedido.Recargo = NuevoPedido.Recargo + item_recargo;
                                }
                                break;
                        }
                        if (documento_incluye_impuestos)
                        {
                            // IVA is added only when the document includes taxes and IVA is shown
                            // separately, and it uses the net after discount or surcharge: 162 at
                            // 21 percent adds 34.02.
                            if (NuevoPedido.Iva_discriminado)
                            {
                                if (row.Cells[colAlicuotaIVA.Index].Value != null)
                                {
                                    item_alicuota = 0;
                                    decimal.TryParse(row.Cells[colAlicuotaIVA.Index].Value.ToString(), out item_alicuota);
                                    NuevoPedido.Iva = NuevoPedido.Iva + Utils.redondear((item_alicuota * item_neto) / 100, Configuracion.Parametros.Decimales_n, true);
                                }
                            }
                        }
                        // Cleared for every row because the perception step below subtracts it
                        // even when no internal tax applied to this row.
                        item_impuesto_interno = 0;
                        if (documento_incluye_impuestos)
                        {
                            if (NuevoPedido.Iva_discriminado)
                            {
                                if (item_cantidad != 0)
                                {
                                    // Internal tax needs a rate cell to be present even when the
                                    // fixed per-unit amount column is used.
                                    if (row.Cells[colAlicuotaImpuestoInterno.Index].Value != null)
                                    {
                                        if (row.Cells[colImporteImpuestoInterno.Index].Value != null)
                                        {
                                            decimal.TryParse(row.Cells[colImporteImpuestoInterno.Index].Value.ToString(), out item_impuesto_interno);
                                        }
                                        // With the percentage flag set, the per-unit tax is the
                                        // rate times the raw price cell rather than the net, so
                                        // bonus and discount do not reduce it; otherwise the fixed
                                        // per-unit amount read above is used.
                                        if (Convert.ToBoolean(row.Cells[colImpuestoInternoPorcentual.Index].Value))
                                        {
                                            item_precio_impuesto_interno = 0;
                                            decimal.TryParse(row.Cells[colPrecio.Index].Value.ToString(), out item_precio_impuesto_interno);
                                            item_impuesto_interno = (Convert.ToDecimal(row.Cells[colAlicuotaImpuestoInterno.Index].Value) * item_precio_impuesto_interno) / 100;
                                            item_impuesto_interno = Utils.redondear(item_impuesto_interno, Configuracion.Parametros.Decimales_n, true);
                                        }
                                        if (item_impuesto_interno != 0)
                                        {
                                            // The per-unit tax is multiplied by the quantity: rate
                                            // 5 on price 200 gives 10 per unit, and 3 units add 30
                                            // to Impuestos_internos.
                                            item_impuesto_interno = item_impuesto_interno * item_cantidad;
                                            NuevoPedido.Impuestos_internos = NuevoPedido.Impuestos_internos + Utils.redondear(item_impuesto_interno, Configuracion.Parametros.Decimales_n, true);
                                        }
                                    }
                                }
                            }
                        }
                        if (documento_incluye_impuestos)
                        {
                            if (alicuota_percepcion_iibb != 0)
                            {
                                // The perception base starts from the net after discount or
                                // surcharge.
                                item_percepcion = item_neto;
                                // When IVA is not shown separately, the net is treated as
                                // including IVA, so the internal tax is taken off first and IVA is
                                // backed out: net 121 at rate 21 gives 100 * 121 / 121 = 100, and
                                // a 3 percent perception rate then adds 3.00.
                                if (!NuevoPedido.Iva_discriminado)
                                {
                                    if (row.Cells[colAlicuotaIVA.Index].Value != null)
                                    {
                                        item_alicuota = 0;
                                        decimal.TryParse(row.Cells[colAlicuotaIVA.Index].Value.ToString(), out item_alicuota);
                                        item_percepcion = item_percepcion - item_impuesto_interno;
                                        item_percepcion = (new decimal(100) * item_percepcion) / (new decimal(100) + item_alicuota);
                                    }
                                }
                                base_percepciones = base_percepciones + item_percepcion;
                                NuevoPedido.Percepciones = NuevoPedido.Percepciones + Utils.redondear((alicuota_percepcion_iibb) * item_percepcion / 100, Configuracion.Parametros.Decimales_n, true);
                            }
                        }
                    }
                }
                // A fixed-amount discount or surcharge is handled after the first pass because its
                // share per row depends on the whole subtotal. IVA and perception are rebuilt from
                // zero here; Subtotal, Gravado and internal taxes keep their first-pass values.
                switch (modoDescuentoRecargo)
                {
                    case frmNuevoPedido.ModoDescuentoRecargo.DESCUENTO:
                        // The non-zero Subtotal check protects the division below from a zero
                        // divisor.
                        if (tipoDescuento == frmDescuentoDocumento.TipoDescuento.valor && descuento_fijo != 0 && NuevoPedido.Subtotal != 0)
                        {
                            NuevoPedido.Descuento = descuento_fijo;
                            NuevoPedido.Iva = 0;
                            NuevoPedido.Percepciones = 0;
                            base_percepciones = 0;
                            // The fixed amount is turned into a percentage of the subtotal: a
                            // discount of 50 on a subtotal of 500 is 10 percent.
                            decimal porcentaje_descuento_fijo = (descuento_fijo * 100) / NuevoPedido.Subtotal;
                            foreach (DataGridViewRow row in dgvDocumento.Rows)
                            {
                                item_neto = 0;
                                // Reads the pre-discount net written into the grid during the
                                // first pass; rows with no net are skipped.
                                if (row.Cells[colNeto.Index].Value != null)
                                {
                                    decimal.TryParse(row.Cells[colNeto.Index].Value.ToString(), out item_neto);
                                }
                                if (item_neto != (decimal)0)
                                {
                                    // With 10 percent, a row net of 200 becomes (90 * 200) / 100 =
                                    // 180; per-row IVA here is left unrounded until the totals are
                                    // rounded below.
                                    item_neto = ((new decimal(100) - porcentaje_descuento_fijo) * item_neto) / new decimal(100);
                                    if (documento_incluye_impuestos)
                                    {
                                        if (NuevoPedido.Iva_discriminado)
                                        {
                                            if (row.Cells[colAlicuotaIVA.Index].Value != null)
                                            {
                                                item_alicuota = 0;
                                                decimal.TryParse(row.Cells[colAlicuotaIVA.Index].Value.ToString(), out item_alicuota);
                                                // Rows with a zero IVA rate add nothing to IVA.
                                                if (item_alicuota != (decimal)0)
                                                {
                                                    NuevoPedido.Iva = NuevoPedido.Iva + (item_alicuota * item_neto) / 100;
                                                }
                                            }
                                        }
                                    }
                                    if (documento_incluye_impuestos)
                                    {
                                        if (alicuota_percepcion_iibb != 0)
                                        {
                                            // When IVA is not shown separately, the perception
                                            // base here backs out only the IVA rate from the
                                            // reduced net, using the same 100 / (100 + rate)
                                            // factor as the first pass.
                                            item_percepcion = item_neto;
                                            if (!NuevoPedido.Iva_discriminado)
                                            {
                                                if (row.Cells[colAlicuotaIVA.Index].Value != null)
                                                {
                                                    item_alicuota = 0;
                                                    decimal.TryParse(row.Cells[colAlicuotaIVA.Index].Value.ToString(), out item_alicuota);
                                                    item_percepcion = (new decimal(100) * item_percepcion) / (new decimal(100) + item_alicuota);
                                                }
                                            }
                                            base_percepciones = base_percepciones + item_percepcion;
                                            // In this pass each row's perception amount is rounded
                                            // to two decimals.
                                            NuevoPedido.Percepciones = NuevoPedido.Percepciones + Utils.redondear(alicuota_percepcion_iibb * item_percepcion / 100, (short)2, true);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case frmNuevoPedido.ModoDescuentoRecargo.RECARGO:
                        if (tipoRecargo == frmRecargoDocumento.TipoRecargo.valor && recargo_fijo != 0)
                        {
                            // Without a subtotal no percentage can be derived, so a fixed
                            // surcharge on an empty order leaves Recargo at zero.
                            if (NuevoPedido.Subtotal != 0)
                            {
                                NuevoPedido.Recargo = recargo_fijo;
                                NuevoPedido.Iva = 0;
                                NuevoPedido.Percepciones = 0;
                                base_percepciones = 0;
                                // A surcharge of 50 on a subtotal of 500 is 10 percent, so a row
                                // net of 200 becomes (110 * 200) / 100 = 220 in the loop below.
                                decimal porcentaje_recargo_fijo = (recargo_fijo * 100) / NuevoPedido.Subtotal;
                                foreach (DataGridViewRow row in dgvDocumento.Rows)
                                {
                                    item_neto = 0;
                                    if (row.Cells[colNeto.Index].Value != null)
                                    {
                                        decimal.TryParse(row.Cells[colNeto.Index].Value.ToString(), out item_neto);
                                    }
                                    if (item_neto != (decimal)0)
                                    {
                                        item_neto = ((new decimal(100) + porcentaje_recargo_fijo) * item_neto) / 100;
                                        if (documento_incluye_impuestos)
                                        {
                                            if (NuevoPedido.Iva_discriminado)
                                            {
                                                if (row.Cells[colAlicuotaIVA.Index].Value != null)
                                                {
                                                    item_alicuota = 0;
                                                    decimal.TryParse(row.Cells[colAlicuotaIVA.Index].Value.ToString(), out item_alicuota);
                                                    // As in the discount pass, zero-rate rows contribute
                                                    // no IVA.
                                                    if (item_alicuota != (decimal)0)
                                                    {
                                                        NuevoPedido.Iva = NuevoPedido.Iva + (item_alicuota * item_neto) / 100;
                                                    }
                                                }
                                            }
                                        }
                                        if (documento_incluye_impuestos)
                                        {
                                            if (alicuota_percepcion_iibb != 0)
                                            {
                                                // The perception base follows the same rule as in
                                                // the discount pass, starting from the increased
                                                // net.
                                                item_percepcion = item_neto;
                                                if (!NuevoPedido.Iva_discriminado)
                                                {
                                                    if (row.Cells[colAlicuotaIVA.Index].Value != null)
                                                    {
                                                        item_alicuota = 0;
                                                        decimal.TryParse(row.Cells[colAlicuotaIVA.Index].Value.ToString(), out item_alicuota);
                                                        item_percepcion = (new decimal(100) * item_percepcion) / (new decimal(100) + item_alicuota);
                                                    }
                                                }
                                                base_percepciones = base_percepciones + item_percepcion;
                                                NuevoPedido.Percepciones = NuevoPedido.Percepciones + Utils.redondear(alicuota_percepcion_iibb * item_percepcion / 100, (short)2, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
                // Rounding happens once here, after both passes, so the unrounded per-row IVA
                // amounts are summed before being rounded.
                NuevoPedido.Gravado = Utils.redondear(NuevoPedido.Gravado, Configuracion.Parametros.Decimales_n, true);
                NuevoPedido.No_gravado = Utils.redondear(NuevoPedido.No_gravado, Configuracion.Parametros.Decimales_n, true);
                NuevoPedido.Subtotal = Utils.redondear(NuevoPedido.Subtotal, Configuracion.Parametros.Decimales_n, true);
                NuevoPedido.Descuento = Utils.redondear(NuevoPedido.Descuento, Configuracion.Parametros.Decimales_n, true);
                NuevoPedido.Recargo = Utils.redondear(NuevoPedido.Recargo, Configuracion.Parametros.Decimales_n, true);
                NuevoPedido.Percepciones = Utils.redondear(NuevoPedido.Percepciones, Configuracion.Parametros.Decimales_n, true);
                NuevoPedido.Impuestos_internos = Utils.redondear(NuevoPedido.Impuestos_internos, Configuracion.Parametros.Decimales_n, true);
                NuevoPedido.Iva = Utils.redondear(NuevoPedido.Iva, Configuracion.Parametros.Decimales_n, true);
                // The total starts from the pre-discount subtotal, applies the discount or
                // surcharge and adds IVA; if the mode matches neither case, Total stays at the
                // zero set at the start.
                switch (modoDescuentoRecargo)
                {
                    case frmNuevoPedido.ModoDescuentoRecargo.DESCUENTO:
                        NuevoPedido.Total = Utils.redondear((NuevoPedido.Subtotal - NuevoPedido.Descuento) + NuevoPedido.Iva, Configuracion.Parametros.Decimales_n, true);
                        break;
                    case frmNuevoPedido.ModoDescuentoRecargo.RECARGO:
                        NuevoPedido.Total = Utils.redondear(NuevoPedido.Subtotal + NuevoPedido.Recargo + NuevoPedido.Iva, Configuracion.Parametros.Decimales_n, true);
                        break;
                }
                // The perception is kept only when the summed base reaches the minimum returned by
                // montoMinimoPercepcion; below it the amount is zeroed, so it is neither added to
                // the total nor displayed.
                if (NuevoPedido.Percepciones != 0)
                {
                    decimal montoMinimo = montoMinimoPercepcion();
                    if (base_percepciones >= montoMinimo)
                    {
                        NuevoPedido.Total = NuevoPedido.Total + NuevoPedido.Percepciones;
                    }
                    else
                    {
                        NuevoPedido.Percepciones = 0;
                    }
                }
                // Internal taxes are added after the perception check and are not affected by it.
                if (NuevoPedido.Impuestos_internos != 0)
                {
                    NuevoPedido.Total = NuevoPedido.Total + NuevoPedido.Impuestos_internos;
                }
                NuevoPedido.Total = Utils.redondear(NuevoPedido.Total, (short)2, true); // TOTAL DEBE TENER PRECISION A LOS CENTAVOS
                // Zero amounts are shown as empty text rather than as 0 in each display field.
                if (NuevoPedido.Gravado != 0)
                {
                    txtGravado.Text = NuevoPedido.Gravado.ToString(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    txtGravado.Text = "";
                }
                if (NuevoPedido.No_gravado != 0)
                {
                    txtNoGravado.Text = NuevoPedido.No_gravado.ToString(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    txtNoGravado.Text = "";
                }
                if (NuevoPedido.Subtotal != 0)
                {
                    txtSubtotal.Text = NuevoPedido.Subtotal.ToString(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    txtSubtotal.Text = "";
                }
                // The same text box shows the discount or the surcharge depending on the mode, in
                // currency format for the current culture.
                switch (modoDescuentoRecargo)
                {
                    case frmNuevoPedido.ModoDescuentoRecargo.DESCUENTO:
                        if (NuevoPedido.Descuento != 0)
                        {
                            txtDescuento.Text = NuevoPedido.Descuento.ToString("C");
                        }
                        else
                        {
                            txtDescuento.Text = "";
                        }
                        break;
                    case frmNuevoPedido.ModoDescuentoRecargo.RECARGO:
                        if (NuevoPedido.Recargo != 0)
                        {
                            txtDescuento.Text = NuevoPedido.Recargo.ToString("C");
                        }
                        else
                        {
                            txtDescuento.Text = "";
                        }
                        break;
                }
                // When there is no perception but the label carries the tag from
                // utilsReceptoraFiscal, the box shows zero with two decimals instead of being left
                // blank.
                if (NuevoPedido.Percepciones != 0)
                {
                    txtPercepciones.Text = NuevoPedido.Percepciones.ToString(Configuracion.FormatoNumericoEmpresa);
                }
                else if (lblPercepciones.Text.Contains(utilsReceptoraFiscal.getDescripcionTagPercepcionEnPantalla()))
                {
                    int cero = 0;
                    txtPercepciones.Text = cero.ToString("N2");
                }
                else
                {
                    txtPercepciones.Text = "";
                }
                // When internal taxes exist, the perception box shows internal taxes plus any
                // perception, and the label is changed to name what the sum contains.
                if (NuevoPedido.Impuestos_internos != 0)
                {
                    lblPercepciones.Text = utilsReceptoraFiscal.getTagImpuestoInterno();
                    lblPercepciones.Text = "Impuestos Internos";
                    decimal pie = NuevoPedido.Impuestos_internos;
                    if (NuevoPedido.Percepciones != 0)
                    {
                        pie = pie + NuevoPedido.Percepciones;
                        lblPercepciones.Text = "Percepciones y Impuestos Internos";
                    }
                    txtPercepciones.Text = pie.ToString(Configuracion.FormatoNumericoEmpresa);
                }
                // IVA stays blank when it is not shown separately, since it is only accumulated in
                // that case.
                if (NuevoPedido.Iva != 0)
                {
                    txtIVA.Text = NuevoPedido.Iva.ToString(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    txtIVA.Text = "";
                }
                // The total is shown in currency format, after the two-decimal rounding applied
                // above.
                if (NuevoPedido.Total != 0)
                {
                    txtTotal.Text = NuevoPedido.Total.ToString("C");
                }
                else
                {
                    txtTotal.Text = "";
                }
                // The item count and unit sum come from the first pass only; rows with neither
                // quantity nor net are excluded from both.
                lblTotalUnidades.Text = "Cant. Items: " + i.ToString("N0") + " Unidades: " + total_unidades.ToString(Configuracion.FormatoNumericoEmpresa);
            }
            catch (Exception ex)
            {
                // Any exception is reported in a message box instead of propagating; NuevoPedido
                // may then hold partly accumulated totals, since the fields were reset before the
                // failure.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _calculoEnCurso = false; // libera el bloqueo pase lo que pase
            }
        }
    }
}
