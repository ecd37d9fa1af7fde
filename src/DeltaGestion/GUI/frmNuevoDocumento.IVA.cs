/*
 * Helpers on the document form for turning grid rows and articles into tax figures. Row readers
 * fetch quantity, total, IVA rate and internal-tax values from dgvDocumento, and treat a missing
 * or unparsable cell as zero. Price helpers move article and unit prices between IVA-included and
 * IVA-excluded forms, rounding to Configuracion.Parametros.Decimales_n. Other members sum IVA
 * perceptions, refresh the perceptions label, pick IIBB agent-province data and recompute the
 * pending balance, all working on the shared NuevoDocumento, total_percepciones_iva and
 * provincias_agentes state.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using Microsoft.Reporting.WinForms;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        #region METODOS - RECURSOS PUBLICOS - IVA
        /// <summary>
        /// Adds up every value in total_percepciones_iva whatever its key, so an empty dictionary
        /// gives 0.
        /// </summary>
        private decimal ObtenerTotalPerpcionesIVA()
        {
            decimal t_percepciones = 0;
            foreach (decimal key in total_percepciones_iva.Keys)
                t_percepciones = t_percepciones + total_percepciones_iva[key];
            return t_percepciones;
        }

        private decimal ObtenerCantidadItem_RowActual(DataGridViewRow registro)
        {
            decimal valor = 0;
            // The row is looked up again in dgvDocumento through registro.Index, so registro must
            // come from that grid. A null cell or text that does not parse as decimal returns 0.
            if (dgvDocumento.Rows[registro.Index].Cells[ColumnasBD.CCantidad].Value != null && decimal.TryParse(dgvDocumento.Rows[registro.Index].Cells[ColumnasBD.CCantidad].Value.ToString(), out valor)) { }
            else valor = 0;
            return valor;
        }

        private void SetearCantidadItem_RowActual(DataGridViewRow registro, decimal cantidad)
        {
            // Any exception raised by the assignment is swallowed, so a failed write leaves the
            // cell as it was and reports nothing.
            try { dgvDocumento.Rows[registro.Index].Cells[ColumnasBD.CCantidad].Value = cantidad; }
            catch { }
        }

        private decimal ObtenerTotalItem_RowActual(DataGridViewRow registro)
        {
            decimal valor = 0;
            if (dgvDocumento.Rows[registro.Index].Cells[ColumnasBD.ImporteTotal].Value != null && decimal.TryParse(dgvDocumento.Rows[registro.Index].Cells[ColumnasBD.ImporteTotal].Value.ToString(), out valor)) { }
            else valor = 0;
            return valor;
        }

        private decimal ObtenerValorNetoImpuestoInterno_RowActual(DataGridViewRow registro, decimal cantidad)
        {
            decimal valorNeto = 0;
            if (dgvDocumento.Rows[registro.Index].Cells[ColumnasBD.ValorNetoImpInterno].Value != null && decimal.TryParse(dgvDocumento.Rows[registro.Index].Cells[ColumnasBD.ValorNetoImpInterno].Value.ToString(), out valorNeto)) { }
            else valorNeto = 0;
            decimal iminterno = 0;
            // When the internal-tax amount cell is missing or unparsable, valorNeto is also reset
            // to 0, so the result becomes 0.
            if (dgvDocumento.Rows[registro.Index].Cells[ColumnasBD.ImInternoPesos].Value != null && decimal.TryParse(dgvDocumento.Rows[registro.Index].Cells[ColumnasBD.ImInternoPesos].Value.ToString(), out iminterno)) { }
            else 
            {
                iminterno = 0;
                valorNeto = 0;
            }
            decimal valorNetoImpInterno = 0;
            // Gets the per-unit internal tax with the net percentage removed. Example: iminterno
            // 30, cantidad 2, valorNeto 50 gives (15*100)/150 = 10. A cantidad of 0 throws
            // DivideByZeroException.
            valorNetoImpInterno = ((iminterno / cantidad) * 100) / (100 + valorNeto);
            valorNetoImpInterno = Utils.redondear(valorNetoImpInterno, Configuracion.Parametros.Decimales_n, true);
            return valorNetoImpInterno;
        }

        /// <summary>
        /// Only rates of exactly 10.5 and 21 map to a perception rate. Any other IVA rate,
        /// including 0, returns 0.
        /// </summary>
        private decimal ObtenerAlicuotaPercepIVA(decimal iva_item)
        {
            if (iva_item == 10.5m)
                return Configuracion.Parametros.Percepcion_iva_105;
            else if (iva_item == 21m)
                return Configuracion.Parametros.Percepcion_iva_21;
            return 0;
        }

        /// <summary>
        /// Obtiene el precio del ítem sin IVA ni impuesto interno.
        /// </summary>
        /// <param name="precio_item">Precio de Venta al Cosumidor (PVC).</param>
        /// <param name="iva_item">Valor de IVA.</param>
        /// <param name="impuesto_interno_valor_neto_item">Valor neto de Impuesto Interno.</param>
        /// <returns>Precio de venta del producto antes de que se adicionen los impuestos.</returns>
        private decimal ObtenerPrecioItemAntesDeImpuestos(decimal precio_item, decimal iva_item, decimal impuesto_interno_valor_neto_item)
        {
            // When IVA is discriminated, the price is returned unchanged. Example: 131 with
            // internal tax 10 and IVA 21 becomes (100*121)/121 = 100. The result is not rounded.
            if (!NuevoDocumento.Iva_discriminado)
            {
                precio_item = precio_item - impuesto_interno_valor_neto_item;
                precio_item = (100 * precio_item) / (100 + iva_item); //precio de venta del producto
            }
            return precio_item;
        }

        private decimal ObtenerPorcentajeIVA_RowActual(DataGridViewRow registro)
        {
            decimal iva_registro = 0;
            if (dgvDocumento.Rows[registro.Index].Cells[ColumnasBD.CIvaporcentaje].Value != null && decimal.TryParse(dgvDocumento.Rows[registro.Index].Cells[ColumnasBD.CIvaporcentaje].Value.ToString(), out iva_registro)) { }
            else iva_registro = 0;
            return iva_registro;
        }

        private void LabelImpuestosInternos()
        {
            // Does nothing when internal taxes are 0, and then the label and textbox keep their
            // previous values.
            if (NuevoDocumento.Impuestos_internos != 0)
            {
                lblPercepciones.Text = string.Empty;
                lblPercepciones.Text = "(%) - Percepciones:";
                decimal percepciones_iva = NuevoDocumento.Impuestos_internos;
                // When there are also perceptions, the amount shown is the sum of both and the
                // label text changes to match.
                if (NuevoDocumento.Percepciones != 0) { percepciones_iva = percepciones_iva + NuevoDocumento.Percepciones; lblPercepciones.Text = " - Percepciones sobre operador:"; }
                txtPercepciones.Text = percepciones_iva.ToString(Configuracion.FormatoNumericoEmpresa);
            }
        }
        #endregion

        #region DEFINICIONES - PARAMETROS - AGENTES PERCEPCION - IIBB
        /// <summary>
        /// Returns Monto_minimo_p of the last province named exactly "CABA", or 0 when there is no
        /// such entry or the list is null or empty.
        /// </summary>
        private decimal montoMinimoPercepcionIIBB()
        {
            decimal montoMinimo = 0;
            if (provincias_agentes != null && provincias_agentes.Count > 0)
                foreach (Provincia provincia in provincias_agentes)
                    if (provincia.Nombre == "CABA")
                        montoMinimo = provincia.Monto_minimo_p;
            return montoMinimo;
        }

        /// <summary>
        /// Returns the first entry of provincias_agentes. With a null or empty list it returns a
        /// new Provincia holding default values.
        /// </summary>
        private Provincia provinciaAgente()
        {
            Provincia prov_ag = new Provincia();
            if (provincias_agentes != null && provincias_agentes.Count > 0)
                foreach (Provincia provincias in provincias_agentes)
                    return provincias;
            return prov_ag;
        }
        #endregion

        /// <summary>
        /// Pendiente is Total minus every payment amount, with no rounding. It goes negative when
        /// the payments exceed the total, and the loop needs Pagos to be non-null.
        /// </summary>
        private void CalcularSaldoPendiente()
        {
            NuevoDocumento.Pendiente = NuevoDocumento.Total;
            foreach (var pago in NuevoDocumento.Pagos)
            {
                NuevoDocumento.Pendiente = NuevoDocumento.Pendiente - pago.Monto;
            }
        }

        private void IncluirIVA(Articulo articulo)
        {
            // Returns before logging or changing anything when puedoDiscriminarIVA refuses.
            if (!DocumentoNegocio.puedoDiscriminarIVA(NuevoDocumento.Iva_discriminado, _nombreModulo)) return;
            Configuracion.GrabarLogFacturador("frmNuevoDocumento.IncluirIVA", articulo.Precio_venta_incluye_IVA, false);

            // A zero price or a null Iva skips the whole change, so Precio_venta_incluye_IVA keeps
            // its old value.
            if (articulo.Precio_venta != 0)
                if (articulo.Iva != null)
                {
                    // Example: price 100 at 21% gives a tax of 21 and a new price of 121. The tax
                    // and the new price are each rounded.
                    decimal montoImpuesto = (articulo.Iva.Porcentaje * articulo.Precio_venta) / 100;
                    montoImpuesto = Utils.redondear(montoImpuesto, Configuracion.Parametros.Decimales_n);

                    articulo.Precio_venta = articulo.Precio_venta + montoImpuesto;
                    articulo.Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n);
                    articulo.Precio_venta_incluye_IVA = true;

                    if (articulo.UnidadesMedidas != null)
                    {
                        foreach (UnidadMedida unidad in articulo.UnidadesMedidas)
                        {
                            // Each unit price gets the article's IVA rate, and units carry no
                            // included-IVA flag.
                            montoImpuesto = (articulo.Iva.Porcentaje * unidad.Precio_venta) / 100;
                            montoImpuesto = Utils.redondear(montoImpuesto, Configuracion.Parametros.Decimales_n);

                            unidad.Precio_venta = unidad.Precio_venta + montoImpuesto;
                            unidad.Precio_venta = Utils.redondear(unidad.Precio_venta, Configuracion.Parametros.Decimales_n);
                        }
                    }
                }
        }

        private void DiscriminarIVA(Articulo articulo)
        {
            // Unlike IncluirIVA, this method has no puedoDiscriminarIVA check, and it applies
            // whenever the price is non-zero and Iva is set.
            Configuracion.GrabarLogFacturador("frmNuevoDocumento.DiscriminarIVA", articulo.Precio_venta_incluye_IVA, false);

            if (articulo.Precio_venta != 0)
                if (articulo.Iva != null)
                {
                    // Unit prices below are stripped using the article's rate, through the same
                    // decimal overload.
                    articulo.Precio_venta = DiscriminarIVA(articulo.Precio_venta, articulo.Iva.Porcentaje);
                    articulo.Precio_venta_incluye_IVA = false;

                    if (articulo.UnidadesMedidas != null)
                    {
                        foreach (UnidadMedida unidad in articulo.UnidadesMedidas)
                        {
                            unidad.Precio_venta = DiscriminarIVA(unidad.Precio_venta, articulo.Iva.Porcentaje);
                        }
                    }
                }
        }

        private decimal DiscriminarIVA(decimal valor, decimal iva_porcentual)
        {
            Configuracion.GrabarLogFacturador("frmNuevoDocumento.DiscriminarIVA", false, false);

            if (valor != 0)
                if (iva_porcentual != 0)
                {
                    // Takes out the tax already inside valor. Example: 121 at 21% gives 121*21/121
                    // = 21, leaving 100.
                    decimal montoImpuesto = (valor * iva_porcentual) / (100 + iva_porcentual);
                    valor = valor - montoImpuesto;
                }
            // The value is rounded even when valor or the percentage is 0 and nothing was removed.
            return Utils.redondear(valor, Configuracion.Parametros.Decimales_n);
        }
    }
}
