/*
 * Recomputes every total of the document being edited from the rows of dgvDocumento and shows them
 * in the form's text boxes and unit label. A first pass over the rows prices each line, applies
 * the line discount and any percentage discount or surcharge for the whole document, and
 * accumulates subtotal, taxed and untaxed amounts, IVA, internal taxes and the IIBB and IVA
 * perceptions. When the document has a fixed-amount discount or surcharge, a second pass spreads
 * that amount over the rows as a percentage and rebuilds IVA and perceptions from the scaled row
 * subtotals. The total is then assembled and perceptions whose taxable base falls under its
 * minimum are removed. Results go to NuevoDocumento, to the perception fields kept on the form and
 * to the grid's subtotal, quantity and IVA cells, while the _calculoEnCurso flag keeps the
 * calculation from running nested inside itself.
 */
using System;
using System.Collections.Generic;
using DeltaGestion.Objetos;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        /// <summary>
        /// Rebuilds all totals from scratch on each call, so it can be called after any change to
        /// the grid or to the discount and surcharge settings. When calcular_desde_el_total is
        /// true, a row with a positive price and a positive total gets its quantity recalculated as
        /// total divided by price and written back to the grid before the line is priced.
        /// </summary>
        private void calcularTotales(bool calcular_desde_el_total = false)
        {
            // Guard against nested runs: a call that arrives while a calculation is in progress
            // returns at once. The flag is set before the try and cleared in finally, so an
            // exception cannot leave later calls blocked.
            if (_calculoEnCurso)
            {
                return;
            }

            _calculoEnCurso = true;

            try
            {
                int cantidadItems = 0;

                decimal totalUnidades = 0;

                // Every accumulator is zeroed first because the loop below only adds to them;
                // without this a second call would add on top of the previous totals.
                NuevoDocumento.Gravado = 0;
                NuevoDocumento.No_gravado = 0;
                NuevoDocumento.Subtotal = 0;
                NuevoDocumento.Descuento = 0;
                NuevoDocumento.Recargo = 0;
                NuevoDocumento.Percepciones = 0;
                NuevoDocumento.Impuestos_internos = 0;
                NuevoDocumento.Iva = 0;
                NuevoDocumento.Total = 0;

                // These perception accumulators are form fields rather than locals, so whatever
                // this run leaves in them stays on the form after it returns.
                total_percepciones_iibb = 0;
                // Keyed by the row's IVA percentage; each entry holds the IVA perception computed
                // for the rows with that rate.
                total_percepciones_iva = new Dictionary<decimal, decimal>();

                // Sum of the pre-tax bases of the rows that produced an IIBB perception; compared
                // with montoMinimoPercepcionIIBB() near the end to decide whether the IIBB
                // perception is kept.
                decimal total_gravado_percepciones_iibb = 0;

                // Holds, per IVA percentage, the pre-tax base of every row considered for IVA
                // perception, including rates whose perception rate is zero; the per-rate minimum
                // check near the end reads this dictionary.
                calculo_gravado_percep_iva_siempre_discriminado = new Dictionary<decimal, decimal>();

                // Calculo

                foreach (DataGridViewRow dr in dgvDocumento.Rows)
                {
                    decimal total_en_item = 0;
                    decimal cantidad;
                    decimal precio_unitario;
                    decimal descuento_item;
                    decimal valor_item;

                    cantidad = ObtenerCantidadItem_RowActual(dr);

                    // A row without a price value is priced at zero. TryParse leaves
                    // precio_unitario at 0 when the text is not a number in the current culture.
                    if (dr.Cells[COLUMNA_PRECIO].Value != null)
                    {
                        // Obtener el precio de lista.
                        decimal.TryParse(dr.Cells[COLUMNA_PRECIO].Value.ToString(), out precio_unitario);

                        // A priced row with no quantity counts as one unit; this only changes the
                        // local quantity, not the grid cell. For example, price 50 with an empty
                        // quantity gives a line value of 50.
                        if (precio_unitario != 0)
                        {
                            if (cantidad == 0)
                            {
                                cantidad = 1;
                            }
                        }
                    }
                    else
                    {
                        precio_unitario = 0;
                    }

                    // The price is rounded to Decimales_n decimals before any multiplication, so
                    // every later product uses the rounded price.
                    precio_unitario = Utils.redondear(precio_unitario, Configuracion.Parametros.Decimales_n, true);

                    // The line discount is a percentage; a missing or unparsable value gives 0,
                    // meaning no line discount.
                    if (dr.Cells[COLUMNA_DESCUENTOS].Value != null)
                    {
                        decimal.TryParse(dr.Cells[COLUMNA_DESCUENTOS].Value.ToString(), out descuento_item);
                    }
                    else
                    {
                        descuento_item = 0;
                    }

                    // For example, a row total of 150 at a price of 50 gives quantity 3, which
                    // SetearCantidadItem_RowActual writes into the row. Rows with a zero price or
                    // a non-positive total keep their quantity.
                    if (calcular_desde_el_total)
                    {
                        if (precio_unitario > 0)
                        {
                            total_en_item = ObtenerTotalItem_RowActual(dr);

                            if (total_en_item > 0)
                            {
                                cantidad = Decimales.Dividir(total_en_item, precio_unitario);
                                SetearCantidadItem_RowActual(dr, cantidad);
                            }
                        }
                    }

                    // The line value is quantity times price, rounded; for example 3 × 66.67 =
                    // 200.01.
                    valor_item = Utils.redondear(Decimales.Multiplicar(cantidad, precio_unitario), Configuracion.Parametros.Decimales_n, true);

                    // With a value of 200 and a line discount of 10, (100 − 10) × 200 / 100 = 180.
                    // A negative discount raises the value.
                    if (descuento_item != 0)
                    {
                        valor_item = Utils.redondear(Decimales.Dividir(Decimales.Multiplicar(Decimales.Restar(100, descuento_item), valor_item), 100), Configuracion.Parametros.Decimales_n, true);
                    }

                    // A priced row with an empty IVA percentage cell gets the percentage of the
                    // first entry of ivas_sistema, rounded to Decimales_p; rows without a price
                    // are left blank and later count as untaxed.
                    if (dr.Cells[COLUMNA_PRECIO].Value != null)
                    {
                        if (dr.Cells[COLUMNA_PORCENTAJEIVA].Value == null)
                        {
                            dr.Cells[COLUMNA_PORCENTAJEIVA].Value = Utils.redondear(ivas_sistema[0].Porcentaje, Configuracion.Parametros.Decimales_p, true);
                        }
                    }

                    // Only when the IVA cell is a combo cell and is empty is it set to (short)1;
                    // other cell types are left alone.
                    if (dr.Cells[COLUMNA_IVA] as DataGridViewComboBoxCell != null)
                    {
                        if (dr.Cells[COLUMNA_IVA].Value == null)
                        {
                            dr.Cells[COLUMNA_IVA].Value = (short)1;
                        }
                    }

                    // A row counts toward the item and unit totals only if it has a quantity or a
                    // value, so blank rows left in the grid are ignored.
                    if (cantidad != 0 || valor_item != 0)
                    {
                        cantidadItems += 1;
                        totalUnidades = Decimales.Sumar(totalUnidades, cantidad);
                    }

                    // The subtotal cell receives the line value after the line discount but before
                    // any document-wide discount or surcharge; the fixed-amount passes below read
                    // this cell back as their starting point.
                    dr.Cells[COLUMNA_SUBTOTAL].Value = Utils.redondear(valor_item, Configuracion.Parametros.Decimales_n, true);

                    // Rows whose value is zero add nothing to any amount, including taxes and
                    // perceptions.
                    if (valor_item != 0)
                    {
                        // Subtotal, Gravado and No_gravado accumulate the value before the
                        // document discount or surcharge is applied just below.
                        NuevoDocumento.Subtotal = Decimales.Sumar(NuevoDocumento.Subtotal, valor_item);

                        // A row is taxed when its IVA percentage cell holds a non-zero value. The
                        // cell is unboxed directly to decimal, so it must hold a decimal, as
                        // written by the default above; any other type throws, and the catch shows
                        // the error.
                        if (dr.Cells[COLUMNA_PORCENTAJEIVA].Value != null && (decimal)dr.Cells[COLUMNA_PORCENTAJEIVA].Value != 0)
                        {
                            NuevoDocumento.Gravado = Decimales.Sumar(NuevoDocumento.Gravado, valor_item);
                        }
                        else
                        {
                            NuevoDocumento.No_gravado = Decimales.Sumar(NuevoDocumento.No_gravado, valor_item);
                        }

                        // With descuento_porcentual 5 and a line value of 180, the discount is 180
                        // − (95 × 180 / 100) = 9 and the value becomes 171. When
                        // omitir_individuales is true, rows that already have their own line
                        // discount are left out. A discount of type valor is not handled here but
                        // in the pass after the loop.
                        if (modoDescuentoRecargo == ModoDescuentoRecargo.Descuento)
                        {
                            if (tipoDescuento == frmDescuentoDocumento.TipoDescuento.porcentual && descuento_porcentual > 0 && (!omitir_individuales || descuento_item == 0))
                            {
                                descuento_item = Utils.redondear(Decimales.Restar(valor_item, Decimales.Dividir(Decimales.Multiplicar(Decimales.Restar(100, descuento_porcentual), valor_item), 100)), Configuracion.Parametros.Decimales_n, true);
                                valor_item = Decimales.Restar(valor_item, descuento_item);
                                NuevoDocumento.Descuento = Decimales.Sumar(NuevoDocumento.Descuento, descuento_item);
                            }
                        }
                        else if (modoDescuentoRecargo == ModoDescuentoRecargo.Recargo)
                        {
                            // The percentage surcharge uses the same formula: with
                            // recargo_porcentual 5 and a value of 200, recargo_item = 200 − 190 =
                            // 10 and the value becomes 210. A fixed surcharge is handled after the
                            // loop.
                            if (tipoRecargo == frmRecargoDocumento.TipoRecargo.porcentual)
                            {
                                if (recargo_porcentual > 0)
                                {
                                    decimal recargo_item = Utils.redondear(Decimales.Restar(valor_item, Decimales.Dividir(Decimales.Multiplicar(Decimales.Restar(100, recargo_porcentual), valor_item), 100)), Configuracion.Parametros.Decimales_n, true);
                                    valor_item = Decimales.Sumar(valor_item, recargo_item);
                                    NuevoDocumento.Recargo = Decimales.Sumar(NuevoDocumento.Recargo, recargo_item);
                                }
                            }
                        }

                        // IVA is added only when the document includes taxes and discriminates
                        // IVA, and is computed on the value after the document percentage discount
                        // or surcharge; for example 21 percent on 171 gives 35.91.
                        if (documento_incluye_impuestos)
                        {
                            if (NuevoDocumento.Iva_discriminado)
                            {
                                if (dr.Cells[COLUMNA_PORCENTAJEIVA].Value != null)
                                {
                                    decimal porcentaje_iva;
                                    decimal.TryParse(dr.Cells[COLUMNA_PORCENTAJEIVA].Value.ToString(), out porcentaje_iva);

                                    decimal iva_item = Utils.redondear(Decimales.Dividir(Decimales.Multiplicar(porcentaje_iva, valor_item), 100), Configuracion.Parametros.Decimales_n, true);

                                    NuevoDocumento.Iva = Decimales.Sumar(NuevoDocumento.Iva, iva_item);
                                }
                            }
                        }

                        // Declared outside the tax blocks so the perception calculations below can
                        // pass it to ObtenerPrecioItemAntesDeImpuestos; it stays 0 when the
                        // document does not discriminate IVA or the row has no quantity.
                        decimal impuesto_interno = 0;

                        if (documento_incluye_impuestos)
                        {
                            if (NuevoDocumento.Iva_discriminado)
                            {
                                if (cantidad != 0)
                                {
                                    if (dr.Cells[COLUMNA_IMPUESTOINTERNO].Value != null)
                                    {
                                        // The returned value is multiplied by the quantity; the
                                        // rounded product is added to Impuestos_internos, and the
                                        // unrounded product is what the perception bases below
                                        // receive.
                                        impuesto_interno = ObtenerValorNetoImpuestoInterno_RowActual(dr, cantidad);

                                        if (impuesto_interno != 0)
                                        {
                                            impuesto_interno = Decimales.Multiplicar(impuesto_interno, cantidad);
                                            NuevoDocumento.Impuestos_internos = Decimales.Sumar(NuevoDocumento.Impuestos_internos, Utils.redondear(impuesto_interno, Configuracion.Parametros.Decimales_n, true));
                                        }
                                    }
                                }
                            }
                        }

                        if (documento_incluye_impuestos)
                        {
                            // Each row's pre-tax base from ObtenerPrecioItemAntesDeImpuestos adds
                            // to the IIBB base, and alicuota_percepcion_iibb percent of it,
                            // rounded per row, adds to total_percepciones_iibb; for example a rate
                            // of 3 on a base of 100 adds 3.
                            if (alicuota_percepcion_iibb != 0)
                            {
                                decimal porcentaje_iva_item = ObtenerPorcentajeIVA_RowActual(dr);
                                decimal precio_antes_impuestos = ObtenerPrecioItemAntesDeImpuestos(valor_item, porcentaje_iva_item, impuesto_interno);

                                total_gravado_percepciones_iibb = Decimales.Sumar(total_gravado_percepciones_iibb, precio_antes_impuestos);
                                total_percepciones_iibb = Decimales.Sumar(total_percepciones_iibb, Utils.redondear(Decimales.Dividir(Decimales.Multiplicar(alicuota_percepcion_iibb, precio_antes_impuestos), 100), Configuracion.Parametros.Decimales_n, true));
                            }
                        }

                        if (documento_incluye_impuestos)
                        {
                            // IVA perception runs only when the configuration perceives IVA and
                            // the document's Entidad has PercibirIVA set; both flags are checked
                            // on every row.
                            if (Configuracion.Parametros.Percibe_iva)
                            {
                                if (NuevoDocumento.Entidad.PercibirIVA)
                                {
                                    decimal porcentaje_iva_item = ObtenerPorcentajeIVA_RowActual(dr);
                                    decimal precio_antes_impuestos = ObtenerPrecioItemAntesDeImpuestos(valor_item, porcentaje_iva_item, impuesto_interno);
                                    decimal alicuota_percepcion_iva = ObtenerAlicuotaPercepIVA(porcentaje_iva_item);

                                    // The base is recorded per IVA rate even when that rate's
                                    // perception rate is zero, so the minimum check at the end
                                    // sees every rate's base; the perception itself is only added
                                    // for positive rates.
                                    if (!calculo_gravado_percep_iva_siempre_discriminado.ContainsKey(porcentaje_iva_item))
                                    {
                                        calculo_gravado_percep_iva_siempre_discriminado.Add(porcentaje_iva_item, 0);
                                    }

                                    calculo_gravado_percep_iva_siempre_discriminado[porcentaje_iva_item] = Decimales.Sumar(calculo_gravado_percep_iva_siempre_discriminado[porcentaje_iva_item], precio_antes_impuestos);

                                    if (alicuota_percepcion_iva > 0)
                                    {
                                        if (!total_percepciones_iva.ContainsKey(porcentaje_iva_item))
                                        {
                                            total_percepciones_iva.Add(porcentaje_iva_item, 0);
                                        }

                                        total_percepciones_iva[porcentaje_iva_item] = Decimales.Sumar(total_percepciones_iva[porcentaje_iva_item], Utils.redondear(Decimales.Dividir(Decimales.Multiplicar(alicuota_percepcion_iva, precio_antes_impuestos), 100), Configuracion.Parametros.Decimales_n, true));
                                    }
                                }
                            }
                        }
                    }

                    // Percepciones is recomputed after every row, even rows with zero value, so
                    // after the loop it holds the IIBB total plus the IVA perceptions of all rows.
                    NuevoDocumento.Percepciones = Decimales.Sumar(total_percepciones_iibb, ObtenerTotalPerpcionesIVA());
                }

                // For a fixed-amount discount, the amount is turned into a percentage of the
                // subtotal and applied to each row's subtotal cell, and IVA and perceptions are
                // rebuilt from those reduced values, discarding the first pass's results. The
                // Subtotal != 0 check avoids dividing by zero.
                if (modoDescuentoRecargo == ModoDescuentoRecargo.Descuento)
                {
                    if (tipoDescuento == frmDescuentoDocumento.TipoDescuento.valor)
                    {
                        if (descuento_fijo > 0)
                        {
                            if (NuevoDocumento.Subtotal != 0)
                            {
                                // Descuento becomes the fixed amount itself, not a sum of per-row
                                // reductions.
                                NuevoDocumento.Descuento = descuento_fijo;
                                NuevoDocumento.Iva = 0;
                                NuevoDocumento.Percepciones = 0;

                                total_gravado_percepciones_iibb = 0;
                                calculo_gravado_percep_iva_siempre_discriminado = new Dictionary<decimal, decimal>();
                                total_percepciones_iibb = 0;
                                total_percepciones_iva = new Dictionary<decimal, decimal>();

                                // For example, a fixed discount of 50 on a subtotal of 1000 gives
                                // 5 percent, so a row whose subtotal cell shows 200 is taken as
                                // 190.
                                decimal porcentaje_relativo_al_documento = Decimales.Dividir(Decimales.Multiplicar(descuento_fijo, 100), NuevoDocumento.Subtotal);

                                foreach (DataGridViewRow dr in dgvDocumento.Rows)
                                {
                                    // Only the perception bases use this value; Impuestos_internos
                                    // keeps the amount accumulated in the first pass.
                                    decimal cantidad = ObtenerCantidadItem_RowActual(dr);
                                    decimal impuesto_interno = 0;

                                    if (documento_incluye_impuestos)
                                    {
                                        if (NuevoDocumento.Iva_discriminado)
                                        {
                                            if (cantidad != 0)
                                            {
                                                if (dr.Cells[COLUMNA_IMPUESTOINTERNO].Value != null)
                                                {
                                                    impuesto_interno = ObtenerValorNetoImpuestoInterno_RowActual(dr, cantidad);
                                                }
                                            }
                                        }
                                    }

                                    decimal precio_item_con_descuento = 0;

                                    // Starts from the subtotal cell written in the first pass; an
                                    // empty or unparsable cell gives 0 and the row adds nothing.
                                    if (dr.Cells[COLUMNA_SUBTOTAL].Value != null)
                                    {
                                        decimal.TryParse(dr.Cells[COLUMNA_SUBTOTAL].Value.ToString(), out precio_item_con_descuento);
                                    }

                                    if (precio_item_con_descuento != 0)
                                    {
                                        precio_item_con_descuento = Decimales.Dividir(Decimales.Multiplicar(Decimales.Restar(100, porcentaje_relativo_al_documento), precio_item_con_descuento), 100);

                                        if (documento_incluye_impuestos)
                                        {
                                            if (NuevoDocumento.Iva_discriminado)
                                            {
                                                if (dr.Cells[COLUMNA_PORCENTAJEIVA].Value != null)
                                                {
                                                    decimal porcent;
                                                    decimal.TryParse(dr.Cells[COLUMNA_PORCENTAJEIVA].Value.ToString(), out porcent);

                                                    // Each row's IVA is added here without rounding;
                                                    // rounding happens once when Iva is rounded after
                                                    // both passes.
                                                    if (porcent != 0)
                                                    {
                                                        NuevoDocumento.Iva = Decimales.Sumar(NuevoDocumento.Iva, Decimales.Dividir(Decimales.Multiplicar(porcent, precio_item_con_descuento), 100));
                                                    }
                                                }
                                            }
                                        }

                                        if (documento_incluye_impuestos)
                                        {
                                            if (alicuota_percepcion_iibb != 0)
                                            {
                                                decimal porcentaje_iva_item = ObtenerPorcentajeIVA_RowActual(dr);
                                                decimal precio_antes_impuestos = ObtenerPrecioItemAntesDeImpuestos(precio_item_con_descuento, porcentaje_iva_item, impuesto_interno);

                                                total_gravado_percepciones_iibb = Decimales.Sumar(total_gravado_percepciones_iibb, precio_antes_impuestos);
                                                total_percepciones_iibb = Decimales.Sumar(total_percepciones_iibb, Utils.redondear(Decimales.Dividir(Decimales.Multiplicar(alicuota_percepcion_iibb, precio_antes_impuestos), 100), Configuracion.Parametros.Decimales_n, true));
                                            }
                                        }

                                        if (documento_incluye_impuestos)
                                        {
                                            if (Configuracion.Parametros.Percibe_iva)
                                            {
                                                if (NuevoDocumento.Entidad.PercibirIVA)
                                                {
                                                    decimal porcentaje_iva_item = ObtenerPorcentajeIVA_RowActual(dr);
                                                    decimal precio_antes_impuestos = ObtenerPrecioItemAntesDeImpuestos(precio_item_con_descuento, porcentaje_iva_item, impuesto_interno);
                                                    decimal alicuota_percepcion_iva = ObtenerAlicuotaPercepIVA(porcentaje_iva_item);

                                                    if (!calculo_gravado_percep_iva_siempre_discriminado.ContainsKey(porcentaje_iva_item))
                                                    {
                                                        calculo_gravado_percep_iva_siempre_discriminado.Add(porcentaje_iva_item, 0);
                                                    }

                                                    calculo_gravado_percep_iva_siempre_discriminado[porcentaje_iva_item] = Decimales.Sumar(calculo_gravado_percep_iva_siempre_discriminado[porcentaje_iva_item], precio_antes_impuestos);

                                                    if (alicuota_percepcion_iva > 0)
                                                    {
                                                        if (!total_percepciones_iva.ContainsKey(porcentaje_iva_item))
                                                        {
                                                            total_percepciones_iva.Add(porcentaje_iva_item, 0);
                                                        }

                                                        total_percepciones_iva[porcentaje_iva_item] = Decimales.Sumar(total_percepciones_iva[porcentaje_iva_item], Utils.redondear(Decimales.Dividir(Decimales.Multiplicar(alicuota_percepcion_iva, precio_antes_impuestos), 100), Configuracion.Parametros.Decimales_n, true));
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Recomputed after each row, so after the loop it reflects the
                                    // perceptions of all rows.
                                    NuevoDocumento.Percepciones = Decimales.Sumar(total_percepciones_iibb, ObtenerTotalPerpcionesIVA());
                                }
                            }
                        }
                    }
                }
                else if (modoDescuentoRecargo == ModoDescuentoRecargo.Recargo)
                {
                    // The fixed surcharge mirrors the fixed discount, raising each row's subtotal
                    // by the surcharge's share of the subtotal instead of lowering it.
                    if (tipoRecargo == frmRecargoDocumento.TipoRecargo.valor)
                    {
                        if (recargo_fijo > 0)
                        {
                            if (NuevoDocumento.Subtotal != 0)
                            {
                                NuevoDocumento.Recargo = recargo_fijo;
                                NuevoDocumento.Iva = 0;
                                NuevoDocumento.Percepciones = 0;

                                total_gravado_percepciones_iibb = 0;
                                calculo_gravado_percep_iva_siempre_discriminado = new Dictionary<decimal, decimal>();
                                total_percepciones_iibb = 0;
                                total_percepciones_iva = new Dictionary<decimal, decimal>();

                                // For example, a surcharge of 50 on a subtotal of 1000 gives 5
                                // percent, so a row subtotal of 200 becomes 210.
                                decimal porcentaje_relativo_al_documento = Decimales.Dividir(Decimales.Multiplicar(recargo_fijo, 100), NuevoDocumento.Subtotal);

                                foreach (DataGridViewRow dr in dgvDocumento.Rows)
                                {
                                    decimal cantidad = ObtenerCantidadItem_RowActual(dr);
                                    decimal impuesto_interno = 0;

                                    if (documento_incluye_impuestos)
                                    {
                                        if (NuevoDocumento.Iva_discriminado)
                                        {
                                            if (cantidad != 0)
                                            {
                                                if (dr.Cells[COLUMNA_IMPUESTOINTERNO].Value != null)
                                                {
                                                    impuesto_interno = ObtenerValorNetoImpuestoInterno_RowActual(dr, cantidad);
                                                }
                                            }
                                        }
                                    }

                                    decimal precio_item_con_recargo = 0;

                                    if (dr.Cells[COLUMNA_SUBTOTAL].Value != null)
                                    {
                                        decimal.TryParse(dr.Cells[COLUMNA_SUBTOTAL].Value.ToString(), out precio_item_con_recargo);
                                    }

                                    if (precio_item_con_recargo != 0)
                                    {
                                        precio_item_con_recargo = Decimales.Dividir(Decimales.Multiplicar(Decimales.Sumar(100, porcentaje_relativo_al_documento), precio_item_con_recargo), 100);

                                        if (documento_incluye_impuestos)
                                        {
                                            if (NuevoDocumento.Iva_discriminado)
                                            {
                                                if (dr.Cells[COLUMNA_PORCENTAJEIVA].Value != null)
                                                {
                                                    decimal porcent;
                                                    decimal.TryParse(dr.Cells[COLUMNA_PORCENTAJEIVA].Value.ToString(), out porcent);

                                                    if (porcent != 0)
                                                    {
                                                        NuevoDocumento.Iva = Decimales.Sumar(NuevoDocumento.Iva, Decimales.Dividir(Decimales.Multiplicar(porcent, precio_item_con_recargo), 100));
                                                    }
                                                }
                                            }
                                        }

                                        if (documento_incluye_impuestos)
                                        {
                                            if (alicuota_percepcion_iibb != 0)
                                            {
                                                decimal porcentaje_iva_item = ObtenerPorcentajeIVA_RowActual(dr);
                                                decimal precio_antes_impuestos = ObtenerPrecioItemAntesDeImpuestos(precio_item_con_recargo, porcentaje_iva_item, impuesto_interno);

                                                total_gravado_percepciones_iibb = Decimales.Sumar(total_gravado_percepciones_iibb, precio_antes_impuestos);
                                                total_percepciones_iibb = Decimales.Sumar(total_percepciones_iibb, Utils.redondear(Decimales.Dividir(Decimales.Multiplicar(alicuota_percepcion_iibb, precio_antes_impuestos), 100), Configuracion.Parametros.Decimales_n, true));
                                            }
                                        }

                                        if (documento_incluye_impuestos)
                                        {
                                            if (Configuracion.Parametros.Percibe_iva)
                                            {
                                                if (NuevoDocumento.Entidad.PercibirIVA)
                                                {
                                                    decimal porcentaje_iva_item = ObtenerPorcentajeIVA_RowActual(dr);
                                                    decimal precio_antes_impuestos = ObtenerPrecioItemAntesDeImpuestos(precio_item_con_recargo, porcentaje_iva_item, impuesto_interno);
                                                    decimal alicuota_percepcion_iva = ObtenerAlicuotaPercepIVA(porcentaje_iva_item);

                                                    if (!calculo_gravado_percep_iva_siempre_discriminado.ContainsKey(porcentaje_iva_item))
                                                    {
                                                        calculo_gravado_percep_iva_siempre_discriminado.Add(porcentaje_iva_item, 0);
                                                    }

                                                    calculo_gravado_percep_iva_siempre_discriminado[porcentaje_iva_item] = Decimales.Sumar(calculo_gravado_percep_iva_siempre_discriminado[porcentaje_iva_item], precio_antes_impuestos);

                                                    if (alicuota_percepcion_iva > 0)
                                                    {
                                                        if (!total_percepciones_iva.ContainsKey(porcentaje_iva_item))
                                                        {
                                                            total_percepciones_iva.Add(porcentaje_iva_item, 0);
                                                        }

                                                        total_percepciones_iva[porcentaje_iva_item] = Decimales.Sumar(total_percepciones_iva[porcentaje_iva_item], Utils.redondear(Decimales.Dividir(Decimales.Multiplicar(alicuota_percepcion_iva, precio_antes_impuestos), 100), Configuracion.Parametros.Decimales_n, true));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Here Percepciones is set once after the loop rather than after
                                // each row; the resulting sum is the same.
                                NuevoDocumento.Percepciones = Decimales.Sumar(total_percepciones_iibb, ObtenerTotalPerpcionesIVA());
                            }
                        }
                    }
                }

                // Completar totales.

                NuevoDocumento.Gravado = Utils.redondear(NuevoDocumento.Gravado, Configuracion.Parametros.Decimales_n, true);
                NuevoDocumento.No_gravado = Utils.redondear(NuevoDocumento.No_gravado, Configuracion.Parametros.Decimales_n, true);
                // Subtotal still excludes the document discount or surcharge, which the total
                // below subtracts or adds separately.
                NuevoDocumento.Subtotal = Utils.redondear(NuevoDocumento.Subtotal, Configuracion.Parametros.Decimales_n, true);
                NuevoDocumento.Descuento = Utils.redondear(NuevoDocumento.Descuento, Configuracion.Parametros.Decimales_n, true);
                NuevoDocumento.Recargo = Utils.redondear(NuevoDocumento.Recargo, Configuracion.Parametros.Decimales_n, true);
                NuevoDocumento.Percepciones = Utils.redondear(NuevoDocumento.Percepciones, Configuracion.Parametros.Decimales_n, true);

                NuevoDocumento.Impuestos_internos = Utils.redondear(NuevoDocumento.Impuestos_internos, Configuracion.Parametros.Decimales_n, true);
                NuevoDocumento.Iva = Utils.redondear(NuevoDocumento.Iva, Configuracion.Parametros.Decimales_n, true);

                // Calcular el total.
                if (modoDescuentoRecargo == ModoDescuentoRecargo.Descuento)
                {
                    // In discount mode Total = Subtotal − Descuento + Iva, for example 1000 − 50 +
                    // 199.50 = 1149.50. Perceptions and internal taxes are added only after the
                    // minimum checks below; in neither mode Total stays 0 before those additions.
                    NuevoDocumento.Total = Utils.redondear(Decimales.Sumar(Decimales.Restar(NuevoDocumento.Subtotal, NuevoDocumento.Descuento), NuevoDocumento.Iva), Configuracion.Parametros.Decimales_n, true);
                }
                else if (modoDescuentoRecargo == ModoDescuentoRecargo.Recargo)
                {
                    // Surcharge mode adds Recargo instead of subtracting a discount.
                    NuevoDocumento.Total = Utils.redondear(Decimales.Sumar(Decimales.Sumar(NuevoDocumento.Subtotal, NuevoDocumento.Recargo), NuevoDocumento.Iva), Configuracion.Parametros.Decimales_n, true);
                }

                // Quitar percepciones que no alcanzan el minimo.

                if (total_percepciones_iibb != 0)
                {
                    // The IIBB perception is dropped entirely when the combined base falls below
                    // montoMinimoPercepcionIIBB(); it is removed from Percepciones and the field
                    // is zeroed so both agree. This runs before Percepciones joins Total, so a
                    // dropped perception never reaches it.
                    var minimo_para_iibb = montoMinimoPercepcionIIBB();

                    if (total_gravado_percepciones_iibb < minimo_para_iibb)
                    {
                        NuevoDocumento.Percepciones = Decimales.Restar(NuevoDocumento.Percepciones, total_percepciones_iibb);
                        total_percepciones_iibb = 0;
                    }
                }

                // IVA perception minimums apply per IVA rate: each rate whose accumulated base is
                // below Percepcion_iva_min loses its perception. ContainsKey is needed because
                // bases are also recorded for rates with a zero perception rate, which have no
                // entry in total_percepciones_iva.
                if (total_percepciones_iva.Count > 0)
                {
                    foreach (var p in calculo_gravado_percep_iva_siempre_discriminado.Keys)
                    {
                        if (calculo_gravado_percep_iva_siempre_discriminado[p] < Configuracion.Parametros.Percepcion_iva_min)
                        {
                            if (total_percepciones_iva.ContainsKey(p))
                            {
                                NuevoDocumento.Percepciones = Decimales.Restar(NuevoDocumento.Percepciones, total_percepciones_iva[p]);
                                total_percepciones_iva[p] = 0;
                            }
                        }
                    }
                }

                // Perceptions and internal taxes join the total only now, after the minimum
                // checks.
                if (NuevoDocumento.Percepciones != 0)
                {
                    NuevoDocumento.Total = Decimales.Sumar(NuevoDocumento.Total, NuevoDocumento.Percepciones);
                }

                if (NuevoDocumento.Impuestos_internos != 0)
                {
                    NuevoDocumento.Total = Decimales.Sumar(NuevoDocumento.Total, NuevoDocumento.Impuestos_internos);
                }

                // Every other amount is rounded to Decimales_n, but the final total is rounded to
                // 2 decimals.
                NuevoDocumento.Total = Utils.redondear(NuevoDocumento.Total, 2, true);

                // Called after Total is final, so the pending balance uses the new total.
                CalcularSaldoPendiente();

                // Zero amounts are shown as empty text boxes rather than as 0.
                if (NuevoDocumento.Gravado != 0)
                {
                    txtGravado.Text = NuevoDocumento.Gravado.ToString(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    txtGravado.Text = string.Empty;
                }

                if (NuevoDocumento.No_gravado != 0)
                {
                    txtNoGravado.Text = NuevoDocumento.No_gravado.ToString(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    txtNoGravado.Text = string.Empty;
                }

                if (NuevoDocumento.Subtotal != 0)
                {
                    txtSubtotal.Text = NuevoDocumento.Subtotal.ToString(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    txtSubtotal.Text = string.Empty;
                }

                // The single txtDescuento box shows the discount or the surcharge depending on the
                // mode; in neither mode it keeps its previous text.
                if (modoDescuentoRecargo == ModoDescuentoRecargo.Descuento)
                {
                    if (NuevoDocumento.Descuento > 0)
                    {
                        txtDescuento.Text = NuevoDocumento.Descuento.ToString(Configuracion.FormatoPorcentaje);
                    }
                    else
                    {
                        txtDescuento.Text = string.Empty;
                    }
                }
                else if (modoDescuentoRecargo == ModoDescuentoRecargo.Recargo)
                {
                    if (NuevoDocumento.Recargo > 0)
                    {
                        txtDescuento.Text = NuevoDocumento.Recargo.ToString(Configuracion.FormatoPorcentaje);
                    }
                    else
                    {
                        txtDescuento.Text = string.Empty;
                    }
                }

                if (NuevoDocumento.Percepciones != 0)
                {
                    txtPercepciones.Text = NuevoDocumento.Percepciones.ToString(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    // When there is no perception and the perception label equals
                    // Program.TIPO_PERCEPCION_IIBB, the box shows zero in the system number format
                    // instead of being left empty.
                    if (lblPercepciones.Text.EqualsIgnoringCase(Program.TIPO_PERCEPCION_IIBB))
                    {
                        txtPercepciones.Text = 0.ToString(Configuracion.FormatoNumericoSistema);
                    }
                    else
                    {
                        txtPercepciones.Text = string.Empty;
                    }
                }

                // These run after the perception text has been set, so they see this calculation's
                // values.
                LabelPercepciones();
                LabelImpuestosInternos();

                if (NuevoDocumento.Iva != 0)
                {
                    txtIVA.Text = NuevoDocumento.Iva.ToString(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    txtIVA.Text = string.Empty;
                }

                if (NuevoDocumento.Total != 0)
                {
                    txtTotal.Text = NuevoDocumento.Total.ToString(Configuracion.FormatoPorcentaje);
                }
                else
                {
                    txtTotal.Text = string.Empty;
                }

                // Items counts rows with a quantity or a value; Unidades sums their quantities,
                // including the one-unit default for priced rows without a quantity.
                lblTotalUnidades.Text = "Items: " + cantidadItems.ToString("N0") + " - Unidades: " + totalUnidades.ToString(Configuracion.FormatoNumericoEmpresa);
            }
            catch (Exception ex)
            {
                // Any exception stops the calculation where it failed and is shown to the user, so
                // NuevoDocumento and the text boxes may hold partly recomputed values until the
                // next successful call.
                MessageBoxEx.Show(this, ex.Message, mensajesForm.CaptionError, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // Cleared on every exit so the next change can recalculate, even after an error.
                _calculoEnCurso = false;
            }
        }
    }
}
