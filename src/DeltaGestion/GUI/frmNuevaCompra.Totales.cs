/*
 * Recomputes a purchase document's totals from the rows of the document grid and shows them in the
 * form's text boxes. calcularTotales walks the grid once, turning each row's quantity, net price
 * and bonificación into a row amount, writing it back to the row's subtotal cell, and adding it
 * into the NuevoDocumento totals along with any percentage discount or surcharge and per-row IVA.
 * A second pass is made only for a fixed discount or fixed surcharge: it spreads the fixed amount
 * over the stored row subtotals and rebuilds IVA. Tributos are then applied, the totals are
 * rounded, the pending balance is recalculated and the results are formatted into the text boxes.
 */
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System;
using System.Windows.Forms;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmNuevaCompra : FormEx
    {
        /// <summary>
        /// Works entirely on form state: it reads the grid rows and the discount and surcharge
        /// fields, and it overwrites every NuevoDocumento total from zero, so calling it again with
        /// unchanged rows produces the same figures.
        /// </summary>
        private void calcularTotales()
        {
            // These locals are reused for every row and reassigned before each use; bonificacion
            // is later reused to hold a row's percentage discount amount.
            decimal cantidad_total = 0,
                    total_tributos = 0,
                    cantidad = 0,
                    precio_neto = 0,
                    bonificacion = 0,
                    importe_fila = 0,
                    porcentaje_iva = 0,
                    importe_descuento = 0,
                    porcentaje_iva_descuento = 0,
                    importe_recargo = 0,
                    porcentaje_iva_recargo = 0,
                    total_percepciones_calculado = 0;

            // Re-entrancy guard: the method writes grid cells while it runs, and any nested call
            // made while the flag is set returns at once instead of restarting the calculation.
            if (_calculoEnCurso) return;
            _calculoEnCurso = true;

            try
            {
                bool discriminaIVA = true;
                bool documento_discrimina_iva = DocumentoNegocio.puedoDiscriminarIVA(documento_incluye_impuestos, _nombreModulo);
                bool inscripcionSinIVA = false;

                // An entity whose inscription type equals this configured value is treated as
                // having no IVA.
                if (NuevoDocumento.Entidad.Tipo_inscripcion == IntConstants.Get(209412)) { inscripcionSinIVA = true; }

                // IVA stops being discriminated only when the document is able to discriminate it
                // and the entity has that inscription type. In that case every row goes to
                // No_gravado and tributos are skipped.
                if (documento_discrimina_iva && inscripcionSinIVA) { discriminaIVA = false; }

                int cantidadItems = 0;

                cantidad_total = 0;

                // All document totals start from zero because the loop below rebuilds them
                // entirely with +=.
                NuevoDocumento.Gravado = 0;
                NuevoDocumento.No_gravado = 0;
                NuevoDocumento.Subtotal = 0;
                NuevoDocumento.Descuento = 0;
                NuevoDocumento.Recargo = 0;
                NuevoDocumento.Percepciones = 0;
                NuevoDocumento.Impuestos_internos = 0;
                NuevoDocumento.Iva = 0;
                NuevoDocumento.Total = 0;


                total_tributos = 0;

                foreach (DataGridViewRow row in dgvDocumento.Rows)
                {
                    importe_fila = 0;

                    // If the text does not parse, TryParse leaves cantidad at 0.
                    if (row.Cells[Constantes.CANTIDAD_DOCUMENTO].Value != null)
                    {
                        decimal.TryParse(row.Cells[Constantes.CANTIDAD_DOCUMENTO].Value.ToString(), out cantidad);
                    }
                    else
                    {
                        cantidad = 0;
                    }

                    if (row.Cells[Constantes.PRECIO_NETO_DOCUMENTO].Value != null)
                    {
                        precio_neto = 0;
                        decimal.TryParse(row.Cells[Constantes.PRECIO_NETO_DOCUMENTO].Value.ToString(), out precio_neto);

                        // A row that has a nonzero price but no quantity is counted as one unit,
                        // so a price of 50 with an empty quantity gives a row amount of 50.
                        if (precio_neto != 0)
                        {
                            if (cantidad == 0)
                            {
                                cantidad = 1;
                            }
                        }
                    }
                    else
                    {
                        precio_neto = 0;
                    }

                    // Redondeo el precio a la cantidad de decimales neto configuradas
                    precio_neto = Utils.redondear(precio_neto, Configuracion.Parametros.Decimales_n, false);

                    if (row.Cells[Constantes.BONIFICACION_DOCUMENTO].Value != null)
                    {
                        decimal.TryParse(row.Cells[Constantes.BONIFICACION_DOCUMENTO].Value.ToString(), out bonificacion);
                    }
                    else
                    {
                        bonificacion = 0;
                    }

                    // Importe de la fila
                    importe_fila = Utils.redondear(cantidad * precio_neto, Configuracion.Parametros.Decimales_n, false);

                    if (bonificacion != 0)
                    {
                        importe_fila = Utils.redondear(((100 - bonificacion) * importe_fila) / 100,
                                                       Configuracion.Parametros.Decimales_n, false);
                    }

                    // A priced row with no IVA percentage is given the percentage of the
                    // configured default IVA entry. If no entry matches, the dereference throws
                    // and the catch below reports it.
                    if (row.Cells[Constantes.PRECIO_NETO_DOCUMENTO].Value != null)
                    {
                        if (row.Cells[Constantes.PORCENTAJE_IVA_DOCUMENTO].Value == null)
                        {
                            row.Cells[Constantes.PORCENTAJE_IVA_DOCUMENTO].Value = Utils.redondear(DatosGenerales.ivas.Find(i => i.Id == IntConstants.Get(209448)).Porcentaje, Configuracion.Parametros.Decimales_p, false);
                        }
                    }

                    // The IVA id is only defaulted when the cell is a combo box cell.
                    if (row.Cells[Constantes.IDIVA_DOCUMENTO] is DataGridViewComboBoxCell)
                    {
                        if (row.Cells[Constantes.IDIVA_DOCUMENTO].Value == null)
                        {
                            row.Cells[Constantes.IDIVA_DOCUMENTO].Value = (short)IntConstants.Get(209456);
                        }
                    }

                    // Rows with neither a quantity nor an amount are left out of the item count
                    // and the unit total shown in lblTotalUnidades.
                    if (cantidad != 0 || importe_fila != 0)
                    {
                        cantidadItems++;
                        cantidad_total += cantidad;
                    }

                    // The stored subtotal is the amount after bonificación but before any document
                    // discount or surcharge. The fixed discount and fixed surcharge passes read
                    // this value back.
                    row.Cells[Constantes.SUBTOTAL_DOCUMENTO].Value = Utils.redondear(importe_fila, Configuracion.Parametros.Decimales_n, false);

                    if (importe_fila != 0)
                    {
                        // Subtotal, Gravado and No_gravado accumulate the amount before the
                        // document discount or surcharge. The IVA computed below uses the amount
                        // after it.
                        NuevoDocumento.Subtotal += importe_fila;

                        // A row is gravado only when IVA is discriminated and its IVA percentage
                        // is nonzero; otherwise it adds to No_gravado.
                        if (discriminaIVA &&
                            row.Cells[Constantes.PORCENTAJE_IVA_DOCUMENTO].Value != null &&
                            (decimal)row.Cells[Constantes.PORCENTAJE_IVA_DOCUMENTO].Value != 0)
                        {
                            NuevoDocumento.Gravado += importe_fila;
                        }
                        else
                        {
                            NuevoDocumento.No_gravado += importe_fila;
                        }

                        if (modoDescuentoRecargo == ModoDescuentoRecargo.Descuento)
                        {
                            // Calcular descuento
                            if (tipoDescuento == Constantes.DescuentoPorcentual && descuento_porcentual != 0 &&
                                (!omitir_individuales || omitir_individuales && bonificacion == 0))
                            {
                                // This is the discount percentage applied to the row amount.
                                // Example: an amount of 200 with a 10 percent discount gives 200 −
                                // 180 = 20, so the amount becomes 180 and Descuento grows by 20.
                                bonificacion =
                                    Utils.redondear(importe_fila - ((100 - descuento_porcentual) * importe_fila) / 100,
                                                    Configuracion.Parametros.Decimales_n, false);
                                importe_fila = importe_fila - bonificacion;
                                NuevoDocumento.Descuento += bonificacion;
                            }
                        }
                        else if (modoDescuentoRecargo == ModoDescuentoRecargo.Recargo)
                        {
                            // Calcular recargo
                            if (tipoRecargo == Constantes.CantidadPorcentual && recargo_porcentual != 0)
                            {
                                // Same formula as the discount, but the result is added. An amount
                                // of 200 with a 10 percent surcharge becomes 220.
                                decimal recargo_fila =
                                    Utils.redondear(importe_fila - ((100 - recargo_porcentual) * importe_fila) / 100,
                                                    Configuracion.Parametros.Decimales_n, false);
                                importe_fila = importe_fila + recargo_fila;
                                NuevoDocumento.Recargo += recargo_fila;
                            }
                        }

                        // Calcula el IVA
                        if (documento_incluye_impuestos)
                        {
                            // IVA is accumulated row by row, rounded per row, and only when the
                            // document includes taxes and discriminates IVA.
                            if (NuevoDocumento.Iva_discriminado)
                            {
                                if (row.Cells[Constantes.PORCENTAJE_IVA_DOCUMENTO].Value != null)
                                {
                                    porcentaje_iva = 0;
                                    decimal.TryParse(row.Cells[Constantes.PORCENTAJE_IVA_DOCUMENTO].Value.ToString(), out porcentaje_iva);
                                    NuevoDocumento.Iva += Utils.redondear((porcentaje_iva * importe_fila) / 100, Configuracion.Parametros.Decimales_n, false);
                                }
                            }
                        }
                    }
                }

                // A fixed discount replaces the Descuento accumulated so far and resets Iva and
                // Percepciones, then rebuilds IVA as a percentage of each stored row subtotal. It
                // is skipped when Subtotal is zero, which also keeps the division below from
                // running with a zero divisor.
                if (modoDescuentoRecargo == ModoDescuentoRecargo.Descuento)
                {
                    // Calcular descuento
                    if (tipoDescuento == Constantes.DescuentoFijo && descuento_fijo != 0 && NuevoDocumento.Subtotal != 0)
                    {
                        NuevoDocumento.Descuento = descuento_fijo;
                        NuevoDocumento.Iva = 0;
                        NuevoDocumento.Percepciones = 0;

                        total_tributos = 0;
                        // The fixed amount is turned into a percentage of the subtotal. Example: a
                        // discount of 50 on a subtotal of 200 is 25 percent, so a row subtotal of
                        // 120 becomes 90, and with an IVA of 21 percent it adds 18.9 to Iva.
                        decimal porcentaje_descuento = (descuento_fijo * 100) / NuevoDocumento.Subtotal;
                        foreach (DataGridViewRow row in dgvDocumento.Rows)
                        {
                            importe_descuento = 0;
                            if (row.Cells[Constantes.SUBTOTAL_DOCUMENTO].Value != null)
                            {
                                decimal.TryParse(row.Cells[Constantes.SUBTOTAL_DOCUMENTO].Value.ToString(), out importe_descuento);
                            }
                            if (importe_descuento != 0)
                            {
                                importe_descuento = ((100 - porcentaje_descuento) * importe_descuento) / 100;
                                if (documento_incluye_impuestos)
                                {
                                    if (NuevoDocumento.Iva_discriminado)
                                    {
                                        if (row.Cells[Constantes.PORCENTAJE_IVA_DOCUMENTO].Value != null)
                                        {
                                            porcentaje_iva_descuento = 0;
                                            decimal.TryParse(row.Cells[Constantes.PORCENTAJE_IVA_DOCUMENTO].Value.ToString(), out porcentaje_iva_descuento);

                                            if (porcentaje_iva_descuento != 0)
                                            {
                                                // Unlike the first pass, this per-row IVA is not
                                                // rounded here; only the final Iva total is rounded
                                                // further down.
                                                NuevoDocumento.Iva += (porcentaje_iva_descuento * importe_descuento) / 100;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                else if (modoDescuentoRecargo == ModoDescuentoRecargo.Recargo)
                {
                    // Calcular recargo
                    if (tipoRecargo == Constantes.CantidadFija)
                    {
                        // Mirrors the fixed discount: the fixed surcharge replaces Recargo and IVA
                        // is rebuilt from the scaled row subtotals. Nothing is done when the
                        // amount or the subtotal is zero.
                        if (recargo_fijo != 0)
                        {
                            if (NuevoDocumento.Subtotal != 0)
                            {
                                NuevoDocumento.Recargo = recargo_fijo;
                                NuevoDocumento.Iva = 0;
                                NuevoDocumento.Percepciones = 0;

                                total_tributos = 0;
                                decimal porcentaje_recargo = (recargo_fijo * 100) / NuevoDocumento.Subtotal;
                                foreach (DataGridViewRow row in dgvDocumento.Rows)
                                {
                                    importe_recargo = 0;
                                    if (row.Cells[Constantes.SUBTOTAL_DOCUMENTO].Value != null)
                                    {
                                        decimal.TryParse(row.Cells[Constantes.SUBTOTAL_DOCUMENTO].Value.ToString(), out importe_recargo);
                                    }
                                    if (importe_recargo != 0)
                                    {
                                        // Example: a surcharge of 20 on a subtotal of 200 is 10
                                        // percent, so a row subtotal of 120 becomes 132 before its
                                        // IVA is taken.
                                        importe_recargo = ((100 + porcentaje_recargo) * importe_recargo) / 100;
                                        if (documento_incluye_impuestos)
                                        {
                                            if (NuevoDocumento.Iva_discriminado)
                                            {
                                                if (row.Cells[Constantes.PORCENTAJE_IVA_DOCUMENTO].Value != null)
                                                {
                                                    porcentaje_iva_recargo = 0;
                                                    decimal.TryParse(row.Cells[Constantes.PORCENTAJE_IVA_DOCUMENTO].Value.ToString(), out porcentaje_iva_recargo);
                                                    if (porcentaje_iva_recargo != 0)
                                                    {
                                                        NuevoDocumento.Iva += (porcentaje_iva_recargo * importe_recargo) / 100;
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }

                        }
                    }
                }

                // Aplicar tributos
                if (documento_incluye_impuestos && discriminaIVA)
                {
                    // CalcularTributos runs only after IVA has been settled by the passes above
                    // and before the totals are rounded. It is called only when the document has
                    // at least one tributo.
                    if (NuevoDocumento.Tributos != null)
                    {
                        if (NuevoDocumento.Tributos.Count > 0)
                        {
                            this.CalcularTributos();
                        }
                    }
                }

                // Per-row amounts were rounded when they were computed, but their sums and the
                // unrounded IVA from the fixed passes are rounded again here.
                NuevoDocumento.Gravado = Utils.redondear(NuevoDocumento.Gravado, Configuracion.Parametros.Decimales_n, false);
                NuevoDocumento.No_gravado = Utils.redondear(NuevoDocumento.No_gravado, Configuracion.Parametros.Decimales_n, false);
                NuevoDocumento.Subtotal = Utils.redondear(NuevoDocumento.Subtotal, Configuracion.Parametros.Decimales_n, false);
                NuevoDocumento.Descuento = Utils.redondear(NuevoDocumento.Descuento, Configuracion.Parametros.Decimales_n, false);
                NuevoDocumento.Recargo = Utils.redondear(NuevoDocumento.Recargo, Configuracion.Parametros.Decimales_n, false);
                NuevoDocumento.Percepciones = Utils.redondear(NuevoDocumento.Percepciones, Configuracion.Parametros.Decimales_n, false);
                NuevoDocumento.Impuestos_internos = Utils.redondear(NuevoDocumento.Impuestos_internos, Configuracion.Parametros.Decimales_n, false);
                NuevoDocumento.Iva = Utils.redondear(NuevoDocumento.Iva, Configuracion.Parametros.Decimales_n, false);

                // The total uses the discount or the surcharge depending on the current mode.
                if (modoDescuentoRecargo == ModoDescuentoRecargo.Descuento)
                {
                    NuevoDocumento.Total = Utils.redondear(NuevoDocumento.Subtotal - NuevoDocumento.Descuento + NuevoDocumento.Iva, Configuracion.Parametros.Decimales_n, false);
                }
                else if (modoDescuentoRecargo == ModoDescuentoRecargo.Recargo)
                {
                    NuevoDocumento.Total = Utils.redondear(NuevoDocumento.Subtotal + NuevoDocumento.Recargo + NuevoDocumento.Iva, Configuracion.Parametros.Decimales_n, false);
                }

                if (NuevoDocumento.Percepciones != 0)
                {
                    total_percepciones_calculado = 0;

                    // Both locals are zero at this point, so a nonzero Percepciones amount is
                    // added to the total.
                    if (total_tributos == total_percepciones_calculado)
                    {
                        NuevoDocumento.Total += NuevoDocumento.Percepciones;
                    }
                    else
                    {
                        NuevoDocumento.Percepciones = 0;
                    }
                }

                if (NuevoDocumento.Impuestos_internos != 0)
                {
                    NuevoDocumento.Total += NuevoDocumento.Impuestos_internos;
                }

                // The final total is rounded to its own configured number of decimals, which may
                // differ from Decimales_n.
                NuevoDocumento.Total = Utils.redondear(NuevoDocumento.Total, (short)IntConstants.Get(209596), false);
                // The pending balance is recalculated only after Total has reached its final
                // value.
                CalcularSaldoPendiente();
                if (NuevoDocumento.Gravado != 0)
                {
                    // Zero amounts are shown as empty text boxes rather than as 0.
                    this.txtGravado.Text = NuevoDocumento.Gravado.Formatear(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    this.txtGravado.Text = string.Empty;
                }
                if (NuevoDocumento.No_gravado != 0)
                {
                    this.txtNoGravado.Text = NuevoDocumento.No_gravado.Formatear(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    this.txtNoGravado.Text = string.Empty;
                }
                if (NuevoDocumento.Subtotal != 0)
                {
                    this.txtSubtotal.Text = NuevoDocumento.Subtotal.Formatear(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    this.txtSubtotal.Text = string.Empty;
                }

                if (modoDescuentoRecargo == ModoDescuentoRecargo.Descuento)
                {
                    if (NuevoDocumento.Descuento != 0)
                    {
                        this.txtDescuento.Text = NuevoDocumento.Descuento.Formatear(Configuracion.FormatoNumericoEmpresa);
                    }
                    else
                    {
                        this.txtDescuento.Text = string.Empty;
                    }
                }
                else if (modoDescuentoRecargo == ModoDescuentoRecargo.Recargo)
                {
                    if (NuevoDocumento.Recargo != 0)
                    {
                        // In surcharge mode the surcharge is shown in the same text box used for
                        // the discount.
                        this.txtDescuento.Text = NuevoDocumento.Recargo.Formatear(Configuracion.FormatoNumericoEmpresa);
                    }
                    else
                    {
                        this.txtDescuento.Text = string.Empty;
                    }
                }

                if (NuevoDocumento.Percepciones != 0)
                {
                    this.txtPercepciones.Text = NuevoDocumento.Percepciones.Formatear(Configuracion.FormatoNumericoEmpresa);
                }
                else if (lblPercepciones.Text == Constantes.PERCEPCIONES_APLICADAS)
                {
                    int cantidadCero = 0;
                    this.txtPercepciones.Text = cantidadCero.Formatear(Constantes.DECIMALES_NUMERICO_1DEC);
                }
                else
                {
                    this.txtPercepciones.Text = string.Empty;
                }
                // The impuestos internos label is refreshed between the percepciones and IVA
                // displays.
                LabelImpuestosInternos();
                if (NuevoDocumento.Iva != 0)
                {
                    this.txtIVA.Text = NuevoDocumento.Iva.Formatear(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    this.txtIVA.Text = string.Empty;
                }
                if (NuevoDocumento.Total != 0)
                {
                    this.txtTotal.Text = NuevoDocumento.Total.Formatear(Configuracion.FormatoNumericoEmpresa);
                }
                else
                {
                    this.txtTotal.Text = string.Empty;
                }

                // Shows the number of counted rows and the sum of their quantities. Example: rows
                // with quantities 2 and 5 plus an empty row give 2 items and 7 units.
                this.lblTotalUnidades.Text = Constantes.TOTAL_UNIDADES + Convert.ToString(cantidadItems.Formatear(Constantes.DECIMALES_NUMERICO_0DEC)) + " | " + cantidad_total.Formatear(Configuracion.FormatoNumericoEmpresa);
            }
            catch (Exception ex)
            {
                // Any error is shown in a message box. By then some totals and cells may already
                // have been updated.
                DialogResult result = MessageBox.Show(ex.Message, Constantes.ERROR_NOMBRE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Clearing the flag in finally makes sure the next call runs even after an error.
                _calculoEnCurso = false;
            }

        }
    }
}
