/*
 * Works out the taxes, balance and item prices of the purchase document held in NuevoDocumento,
 * and manages the rows of its dgvDocumento grid. CalcularTributos spreads each tribute's value
 * into percepciones, internal taxes or the subtotal, and LabelImpuestosInternos then shows those
 * totals. CalcularSaldoPendiente takes the payments off the total. Paired methods add VAT or
 * internal taxes to an article's price and to each of its units of measure, or take them off
 * again, rounding to Configuracion.Parametros.Decimales_n. The grid helpers delete rows while
 * keeping precios_items, which is keyed by row index, in step with the rows; they also add and
 * move rows, find empty rows and set the editing colors.
 */
namespace DeltaGestion.GUI
{
    using Support;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using DeltaGestion;
    using DeltaGestion.Negocio;
    using DeltaGestion.Objetos;

    public partial class frmNuevaCompra : FormEx
    {
        private void CalcularTributos()
        {
            // The totals are raised with +=, so Percepciones, Impuestos_internos and Subtotal must
            // hold their starting values before this runs, or a second pass counts every tribute
            // twice.
            using (List<DocumentoTributo>.Enumerator enumeradorTributos = NuevoDocumento.Tributos.GetEnumerator())
            {
                while (enumeradorTributos.MoveNext())
                {
                    DocumentoTributo tributo = enumeradorTributos.Current;
                    if (NuevoDocumento.Iva_discriminado)
                    {
                        // The check on zero keeps the division from failing. In that case the
                        // tribute keeps its old Porcentaje and Base but is still added to the
                        // totals below.
                        if (NuevoDocumento.Subtotal_neto != 0M)
                        {
                            // The rate is the tribute's share of the net subtotal, kept to 4
                            // decimals. For example, a value of 30 on a subtotal of 1000 gives
                            // 30*100/1000 = 3.0000.
                            tributo.Porcentaje = Utils.redondear((tributo.Valor * 100) / NuevoDocumento.Subtotal_neto, 4, true);
                            tributo.Base = NuevoDocumento.Subtotal_neto;
                        }
                        // Types 0, 3 and 6 count as percepciones and type 2 as internal taxes. Any
                        // other type only gets its rate and base set.
                        switch (tributo.Tipo_tributo)
                        {
                            case 0:
                            case 3:
                            case 6:
                                NuevoDocumento.Percepciones += tributo.Valor;

                                break;

                            case 2:
                                NuevoDocumento.Impuestos_internos += tributo.Valor;

                                break;

                        }
                    }
                    else
                    {
                        // When VAT isn't shown separately, the tribute goes straight into the
                        // subtotal and no rate or base is worked out.
                        NuevoDocumento.Subtotal += tributo.Valor;
                    }
                }
            }
        }

        private void LabelImpuestosInternos()
        {
            // When there are no internal taxes, the label and the text box are left as they were.
            if (NuevoDocumento.Impuestos_internos != 0M)
            {
                lblPercepciones.Text = string.Empty;
                lblPercepciones.Text = ResourceStrings.GetString(69355);
                decimal totalImpuestos = NuevoDocumento.Impuestos_internos;
                // When percepciones exist as well, the box shows both amounts added together and
                // the label switches to the combined caption. For example, 40 of internal taxes
                // plus 10 of percepciones shows 50.
                if (NuevoDocumento.Percepciones != 0M)
                {
                    totalImpuestos += NuevoDocumento.Percepciones;
                    lblPercepciones.Text = ResourceStrings.GetString(267037);
                }
                txtPercepciones.Text = totalImpuestos.ToString(Configuracion.FormatoNumericoEmpresa);
            }
        }

        private void CalcularSaldoPendiente()
        {
            // Starts from the full total and subtracts each payment, so Total must already be up
            // to date. For example, a total of 500 with payments of 200 and 100 leaves 200.
            // Payments larger than the total give a negative balance.
            NuevoDocumento.Pendiente = NuevoDocumento.Total;
            using (IEnumerator<DocumentoPago> enumeradorPagos = NuevoDocumento.Pagos.GetEnumerator())
            {
                while (enumeradorPagos.MoveNext())
                {
                    DocumentoPago pago = enumeradorPagos.Current;
                    NuevoDocumento.Pendiente -= pago.Monto;
                }
            }
        }

        private void IncluirIVA(Articulo articulo)
        {
            // Returns without any change when the module may not show VAT separately.
            if (!DocumentoNegocio.puedoDiscriminarIVA(true, this._nombreModulo))
            {
                return;
            }
            Configuracion.GrabarLogFacturador("frmNuevaCompra.IncluirIVA: ", false, true);
            if (articulo.Precio_venta != 0M && articulo.Iva != null)
            {
                // The VAT amount is rounded first and then added. For example, a price of 100 at
                // 21% gives 21, so the price becomes 121.
                decimal importeIva = Utils.redondear((articulo.Iva.Porcentaje * articulo.Precio_venta) / new decimal(100), Configuracion.Parametros.Decimales_n, true);
                articulo.Precio_venta += importeIva;
                articulo.Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n, true);
                // The flag changes only when a price and a VAT rate exist, because a zero price or
                // a null Iva skips the whole block.
                articulo.Precio_venta_incluye_IVA = true;
                if (articulo.UnidadesMedidas != null)
                {
                    using (List<UnidadMedida>.Enumerator enumeradorUnidades = articulo.UnidadesMedidas.GetEnumerator())
                    {
                        while (enumeradorUnidades.MoveNext())
                        {
                            UnidadMedida unidad = enumeradorUnidades.Current;
                            // Each unit of measure uses its own price with the article's VAT rate.
                            importeIva = Utils.redondear((articulo.Iva.Porcentaje * unidad.Precio_venta) / new decimal(100), Configuracion.Parametros.Decimales_n, true);
                            unidad.Precio_venta += importeIva;
                            unidad.Precio_venta = Utils.redondear(unidad.Precio_venta, Configuracion.Parametros.Decimales_n, true);
                        }
                    }
                }
            }
        }

        private void DiscriminarIVA(Articulo articulo)
        {
            Configuracion.GrabarLogFacturador("frmNuevaCompra.DiscriminarIVA: ", false, true);
            if (articulo.Precio_venta != 0M && articulo.Iva != null)
            {
                // Each price is divided back through the VAT rate by the overload below. This
                // reverses IncluirIVA, apart from rounding.
                articulo.Precio_venta = this.DiscriminarIVA(articulo.Precio_venta, articulo.Iva.Porcentaje);
                articulo.Precio_venta_incluye_IVA = false;
                if (articulo.UnidadesMedidas != null)
                {
                    using (List<UnidadMedida>.Enumerator enumeradorUnidades = articulo.UnidadesMedidas.GetEnumerator())
                    {
                        while (enumeradorUnidades.MoveNext())
                        {
                            UnidadMedida unidad = enumeradorUnidades.Current;
                            unidad.Precio_venta = this.DiscriminarIVA(unidad.Precio_venta, articulo.Iva.Porcentaje);
                        }
                    }
                }
            }
        }

        private decimal DiscriminarIVA(decimal valor, decimal iva_porcentual)
        {
            Configuracion.GrabarLogFacturador("frmNuevaCompra.DiscriminarIVA: ", false, true);
            if ((valor != 0M) && (iva_porcentual != 0M))
            {
                // Takes the VAT out of a gross amount. For example, 121 at 21% gives 100*121/121 =
                // 100. When the value or the rate is zero, the value is only rounded.
                valor = (new decimal(100) * valor) / (new decimal(100) + iva_porcentual);
            }
            return Utils.redondear(valor, Configuracion.Parametros.Decimales_n, true);
        }

        private void IncluirImpuestosInternos(Articulo articulo)
        {
            // Passes false to the same check that IncluirIVA uses with true, and leaves the
            // article unchanged when the check fails.
            if (!DocumentoNegocio.puedoDiscriminarIVA(false, this._nombreModulo))
            {
                return;
            }
            Configuracion.GrabarLogFacturador("IncluirImpuestosInternos: ", false, true);
            if ((articulo.Precio_venta != 0M) && (articulo.Imp_internos_valor_neto != 0M))
            {
                // Internal taxes are a fixed amount per base unit, not a percentage.
                articulo.Precio_venta += articulo.Imp_internos_valor_neto;
                articulo.Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n, true);
                articulo.Precio_venta_incluye_ImpInt = true;
                if (articulo.UnidadesMedidas != null)
                {
                    using (List<UnidadMedida>.Enumerator enumeradorUnidades = articulo.UnidadesMedidas.GetEnumerator())
                    {
                        while (enumeradorUnidades.MoveNext())
                        {
                            UnidadMedida unidad = enumeradorUnidades.Current;
                            // The amount is scaled by the unit's Factor. For example, an internal
                            // tax of 5 on a unit with a factor of 12 adds 60.
                            unidad.Precio_venta += articulo.Imp_internos_valor_neto * unidad.Factor;
                            unidad.Precio_venta = Utils.redondear(unidad.Precio_venta, Configuracion.Parametros.Decimales_n, true);
                        }
                    }
                }
            }
        }

        private void QuitarImpuestosInternos(Articulo articulo)
        {
            Configuracion.GrabarLogFacturador("QuitarImpuestosInternos: ", false, true);
            if ((articulo.Precio_venta != 0M) && (articulo.Imp_internos_valor_neto != 0M))
            {
                // Subtracts the same amounts that IncluirImpuestosInternos adds, scaled by Factor
                // for each unit, but does not round the result.
                articulo.Precio_venta -= articulo.Imp_internos_valor_neto;
                articulo.Precio_venta_incluye_ImpInt = false;
                if (articulo.UnidadesMedidas != null)
                {
                    using (List<UnidadMedida>.Enumerator enumeradorUnidades = articulo.UnidadesMedidas.GetEnumerator())
                    {
                        while (enumeradorUnidades.MoveNext())
                        {
                            UnidadMedida unidad = enumeradorUnidades.Current;
                            unidad.Precio_venta -= articulo.Imp_internos_valor_neto * unidad.Factor;
                        }
                    }
                }
            }
        }

        private void confirmar_y_borrar(int opcionTextoPregunta = 0)
        {
            string msg = "¿Está seguro que desea borrar este item?";
            string captiom = "Precaución";
            if (MessageBox.Show(msg, captiom, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Any edit in progress is cancelled before the row is removed.
                if (editando)
                {
                    this.cancelarEdicion();
                }
                // The index is read before RemoveAt, because the shift below is based on the
                // removed position.
                int indiceFila = dgvDocumento.CurrentRow.Index;
                dgvDocumento.Rows.RemoveAt(indiceFila);
                try
                {
                    // The removed row's key is dropped and entries for later rows move down one
                    // index to follow their rows.
                    if ((this.precios_items != null) && (precios_items.Count > 0))
                    {
                        if (precios_items.ContainsKey(indiceFila))
                        {
                            precios_items.Remove(indiceFila);
                        }
                        // Rows.Count is already one lower here, so <= still reaches the old last
                        // index. For example, removing row 2 from keys 1 to 4 deletes 2 and then
                        // moves 3 to 2 and 4 to 3.
                        for (int i = indiceFila + 1; i <= dgvDocumento.Rows.Count; i++)
                        {
                            if (precios_items.ContainsKey(i))
                            {
                                var precio = precios_items[i];
                                precios_items.Remove(i);
                                precios_items[i - 1] = precio;
                            }
                        }
                    }
                }
                catch
                {
                }
                // The totals are recalculated even when updating the prices throws, because the
                // empty catch lets the code carry on.
                this.calcularTotales();
            }
        }

        private bool ultimaFila(int currentIndexRow = -1)
        {
            // A grid with zero rows or one row always counts as being on its last row.
            if (dgvDocumento.Rows.Count <= 1)
            {
                return true;
            }
            // The default of -1 means the current row is checked.
            if (currentIndexRow < 0)
            {
                currentIndexRow = dgvDocumento.CurrentRow.Index;
            }
            if ((currentIndexRow + 1) == dgvDocumento.Rows.Count)
            {
                return true;
            }
            return false;
        }

        private int dgvDocumentoRowsAdd()
        {
            // Returns the index of the row that was added.
            return dgvDocumento.Rows.Add();
        }

        private void agregarFila(bool valida_fila = true)
        {
            bool filaValida = true;
            // Validation of the current row can be skipped by passing false. When the row fails
            // validation, no new row is added.
            if (valida_fila && !this.validarFilaActual())
            {
                filaValida = false;
            }
            if (filaValida)
            {
                // Moves the cursor into the new row, at the column named by resource 97406, so
                // entry starts there.
                dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumentoRowsAdd()].Cells[ResourceStrings.GetString(97406)];
            }
        }

        private void siguienteFila()
        {
            // The current row must not be the last one, or the index is out of range. ultimaFila
            // can tell the caller this.
            dgvDocumento.CurrentCell = dgvDocumento.Rows[dgvDocumento.CurrentRow.Index + 1].Cells[ResourceStrings.GetString(97406)];
        }

        private bool filaSinDatos(int rowIndex)
        {
            bool sinDatos = true;
            System.Collections.IEnumerator enumeradorCeldas = dgvDocumento.Rows[rowIndex].Cells.GetEnumerator();
            try
            {
                while (enumeradorCeldas.MoveNext())
                {
                    DataGridViewCell celda = (DataGridViewCell) enumeradorCeldas.Current;
                    string nombreColumna = celda.OwningColumn.Name;
                    // Only two columns decide whether a row is empty. A row with values only in
                    // other columns still counts as having no data.
                    if ((nombreColumna != ResourceStrings.GetString(114251)) && (nombreColumna != ResourceStrings.GetString(120997)))
                    {
                        continue;
                    }
                    if (celda.Value != null)
                    {
                        sinDatos = false;
                    }
                }
            }
            finally
            {
                // The enumerator is disposed only when it implements IDisposable.
                IDisposable disposable = enumeradorCeldas as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return sinDatos;
        }

        private void coloresEdicion(bool estado)
        {
            // Passing true marks editing mode with the read-only and disabled colors. Passing
            // false puts back the normal grid and form colors.
            if (estado)
            {
                dgvDocumento.DefaultCellStyle.BackColor = AppStatic.COLOR_COMPONENTES_SOLO_LECTURA;
                dgvDocumento.DefaultCellStyle.SelectionBackColor = AppStatic.COLOR_COMPONENTES_DESACTIVADOS;
            }
            else
            {
                dgvDocumento.DefaultCellStyle.BackColor = AppStatic.COLOR_FONDO_GRILLA_CELDAS;
                dgvDocumento.DefaultCellStyle.SelectionBackColor = AppStatic.COLOR_FORMULARIO;
            }
        }
    }
}
