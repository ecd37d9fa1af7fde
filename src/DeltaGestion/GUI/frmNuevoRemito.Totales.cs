/*
 * Keeps the running totals of a delivery-note form's item grid and handles its row operations.
 * calcularTotales walks every grid row, works out each row's quantity, subtotal and unit price,
 * and stores the results in NuevoRemito and the total text boxes. A flag shared across calls makes
 * repeated calls return while a calculation is running. IncluirIVA and IncluirImpuestosInternos
 * add a tax to an article's sale price and its unit-of-measure prices when DocumentoNegocio allows
 * discriminating VAT. The row helpers delete, add and move between rows, and the delete and add
 * helpers recalculate the totals afterwards.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System.ServiceProcess;
using System.Net.NetworkInformation;

namespace DeltaGestion.GUI {
    public partial class frmNuevoRemito: FormEx {
        #region " -------- MIEMBROS -------- "

        /// <summary>
        /// Calcula los totales de ITEMS, UNIDADES Y PESO de los articulos actualmente ingresados. Y queda todo guardado en variables Globales.
        /// </summary>
        /// <param name="sender_name">quien esta llamando a esta funcion. si se pasa NULL no se calculan los subtotales</param>
        private void calcularTotales(string sender_name = null) {
            // Re-entry guard: a call made while a calculation runs, such as one fired by the cell
            // writes below, returns at once and changes nothing.
            if (_calculoEnCurso) return;

            // The finally block clears this flag even when the loop throws, so later calls are not
            // blocked.
            _calculoEnCurso = true;

            try {

                // a counts rows with a nonzero quantity, unidades sums those quantities, and peso
                // sums the row subtotals.
                int a = 0;
                Decimal unidades = 0, peso = 0;
                Decimal cantidad = 0, subtotalFila = 0, precioFila = 0;
                string texto;

                // The loop assigns only Peso. The other fields keep the zero set here through the
                // rounding below.
                NuevoRemito.Gravado = 0;
                NuevoRemito.No_gravado = 0;
                NuevoRemito.Subtotal = 0;
                NuevoRemito.Descuento = 0;
                NuevoRemito.Recargo = 0;
                NuevoRemito.Percepciones = 0;
                NuevoRemito.Impuestos_internos = 0;
                NuevoRemito.Iva = 0;
                NuevoRemito.Total = 0;
                NuevoRemito.Peso = 0;

                foreach (DataGridViewRow fila in dgvDocumento.Rows) {
                    var celdas = dgvDocumento.Rows[fila.Index].Cells;
                    subtotalFila = 0;

                    // decimal.TryParse sets the out value to 0 when parsing fails, so unreadable
                    // quantity text counts as zero.
                    if (celdas[CELDA_CANTIDAD_UNIDAD_DESC].Value != null) {
                        decimal.TryParse(celdas[CELDA_CANTIDAD_UNIDAD_DESC].Value.ToString(), out cantidad);
                    } else {
                        // A row with no quantity but a non-empty description counts as one unit.
                        // For example, description "X" with an empty quantity cell gives cantidad
                        // 1.
                        cantidad = 0;
                        if (celdas[CELDA_DESCRIPCION_PRECIO_VTA_ARTICULO].Value != null) {
                            texto = celdas[CELDA_DESCRIPCION_PRECIO_VTA_ARTICULO].Value.ToString();
                            if (!string.IsNullOrEmpty(texto)) {
                                if (texto.Length > 0)
                                    cantidad = 1;
                            }
                        }
                    }

                    // Zero-quantity rows, such as the empty row added for the next entry, add
                    // nothing to the item count.
                    if (cantidad != 0) {
                        a += 1;
                        unidades = unidades + cantidad;
                    }

                    precioFila = 0;
                    if (celdas[CELDA_PRECIO_DESC].Value != null) {
                        decimal.TryParse(celdas[CELDA_PRECIO_DESC].Value.ToString(), out precioFila);
                    }

                    // The subtotal is recomputed only when the quantity column called. For
                    // example, price 2.5 and quantity 4 give 10. A null or empty sender_name keeps
                    // the stored subtotal.
                    if (!string.IsNullOrEmpty(sender_name)) {
                        if (sender_name == CELDA_CANTIDAD_UNIDAD_DESC) {
                            celdas[CELDA_SUBTOTAL].Value = precioFila * cantidad;
                        }
                    }

                    if (celdas[CELDA_SUBTOTAL].Value != null) {
                        decimal.TryParse(celdas[CELDA_SUBTOTAL].Value.ToString(), out subtotalFila);
                    }

                    // The unit price is derived back from the subtotal. For example, subtotal 10
                    // and quantity 4 give 2.5, so an edited subtotal changes the price. The check
                    // avoids dividing by zero.
                    if (cantidad != 0) {
                        celdas[CELDA_PRECIO_DESC].Value = subtotalFila / cantidad;
                    }

                    peso = peso + subtotalFila;
                }

                // Amounts are rounded to the configured decimals, but Total is always rounded to
                // 2.
                NuevoRemito.Gravado = Utils.redondear(NuevoRemito.Gravado, Configuracion.Parametros.Decimales_n);
                NuevoRemito.No_gravado = Utils.redondear(NuevoRemito.No_gravado, Configuracion.Parametros.Decimales_n);
                NuevoRemito.Subtotal = Utils.redondear(NuevoRemito.Subtotal, Configuracion.Parametros.Decimales_n);
                NuevoRemito.Descuento = Utils.redondear(NuevoRemito.Descuento, Configuracion.Parametros.Decimales_n);
                NuevoRemito.Recargo = Utils.redondear(NuevoRemito.Recargo, Configuracion.Parametros.Decimales_n);
                NuevoRemito.Percepciones = Utils.redondear(NuevoRemito.Percepciones, Configuracion.Parametros.Decimales_n);
                NuevoRemito.Impuestos_internos = Utils.redondear(NuevoRemito.Impuestos_internos, Configuracion.Parametros.Decimales_n);
                NuevoRemito.Iva = Utils.redondear(NuevoRemito.Iva, Configuracion.Parametros.Decimales_n);
                NuevoRemito.Total = Utils.redondear(NuevoRemito.Total, 2);
                NuevoRemito.Peso = Utils.redondear(peso, Configuracion.Parametros.Decimales_n);

                txtTotalItems.Text = a.ToString(Configuracion.FormatoNumericoEntero);
                txtTotalUnidades.Text = unidades.ToString(Configuracion.FormatoNumericoEmpresa);
                decimal pesoTotal = NuevoRemito.Peso;
                txtTotalPeso.Text = pesoTotal.ToString(Configuracion.FormatoNumericoEmpresa);
            } catch (Exception Ex) {
                // The error is shown in a warning box and not rethrown, so totals and cells may
                // stay partly updated.
                DialogResult result = MessageBox.Show(Ex.Message, "Excepción calcularTotales()", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally
            {
                _calculoEnCurso = false;
            }
        }
        #endregion

        #region " -------- CALCULOS PARA PRECIOS CON IVA, IMPUESTOS INTERNOS -------- "

        /// <summary>
        /// Adds the article's VAT percentage to its sale price only when DocumentoNegocio allows
        /// discriminating VAT.
        /// </summary>
        private void IncluirIVA(Objetos.Articulo articulo) {
            if ( ! DeltaGestion.Negocio.DocumentoNegocio.puedoDiscriminarIVA(false , "IncluirIVA") ) {
                return;
            }
            
            Configuracion.GrabarLogFacturador("Incluir IVA", true, true);

            // Articles with a zero price or no Iva are left as they are, and so are their
            // unit-of-measure prices.
            if ( articulo.Precio_venta != decimal.Zero ) {
                if ( articulo.Iva != null ) {
                    // The tax is rounded before it is added. For example, price 100 at 21% gives
                    // val 21 and a new price of 121.
                    decimal val = articulo.Iva.Porcentaje * articulo.Precio_venta / 100;
                    val = Utils.redondear(val, Configuracion.Parametros.Decimales_n);
                    articulo.Precio_venta = articulo.Precio_venta + val;
                    articulo.Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n);
                    articulo.Precio_venta_incluye_IVA = true;

                    // Each unit-of-measure price gets the same percentage and is rounded on its
                    // own.
                    if ( articulo.UnidadesMedidas != null ) {
                        foreach ( DeltaGestion.Objetos.UnidadMedida unidadMedida in articulo.UnidadesMedidas ) {
                            val = articulo.Iva.Porcentaje * unidadMedida.Precio_venta / 100;
                            val = Utils.redondear(val, Configuracion.Parametros.Decimales_n);
                            unidadMedida.Precio_venta = unidadMedida.Precio_venta + val;
                            unidadMedida.Precio_venta = Utils.redondear(unidadMedida.Precio_venta, Configuracion.Parametros.Decimales_n);
                        }
                    }
                                        
                }
            } 
        }

        /// <summary>
        /// Adds the fixed internal-tax amount under the same VAT-discrimination check as
        /// IncluirIVA.
        /// </summary>
        private void IncluirImpuestosInternos(Objetos.Articulo articulo) {
            if ( ! DeltaGestion.Negocio.DocumentoNegocio.puedoDiscriminarIVA( false, "IncluirIVA" ) ) {
                return;
            }

            Configuracion.GrabarLogFacturador("Incluir Impuestos Internos", true, true);

            if ( articulo.Precio_venta != decimal.Zero ) {
                if ( articulo.Imp_internos_valor_neto != decimal.Zero ) {
                    // The amount is added as is. For example, price 100 with
                    // Imp_internos_valor_neto 5 gives 105.
                    articulo.Precio_venta = articulo.Precio_venta + articulo.Imp_internos_valor_neto;
                    articulo.Precio_venta = Utils.redondear(articulo.Precio_venta, Configuracion.Parametros.Decimales_n);
                    articulo.Precio_venta_incluye_ImpInt = true;

                    if ( articulo.UnidadesMedidas != null ) {
                        foreach ( DeltaGestion.Objetos.UnidadMedida unidadMedida in articulo.UnidadesMedidas ) {
                            // The amount is scaled by the unit's Factor. For example, a factor of
                            // 12 with 5 adds 60 to that unit's price.
                            unidadMedida.Precio_venta = unidadMedida.Precio_venta + articulo.Imp_internos_valor_neto * unidadMedida.Factor;
                            unidadMedida.Precio_venta = Utils.redondear(unidadMedida.Precio_venta, Configuracion.Parametros.Decimales_n);
                        }
                    }

                }
            } 
        }

        #endregion

        #region " ------------ OPERACIONES -------- "

        /// <summary>
        /// Muestra una alerta para que el usuario confime la eliminación de la fila actual.
        /// </summary>
        private void confirmar_y_borrar(int opcionTextoPregunta = 0) {
            var pregunta = "¿Está seguro que desea eliminar el istem actual?";
            var titulo = "Eliminar";

            if (
                MessageBox.Show(pregunta, titulo,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                // Any edit in progress is ended before the row is removed.
                if (editando) cancelarEdicion();
                // This assumes a current row exists. With none, CurrentRow is null and the call
                // throws.
                var i = this.dgvDocumento.CurrentRow.Index;
                this.dgvDocumento.Rows.RemoveAt(i);
                // An empty sender_name recalculates totals without recomputing row subtotals from
                // price and quantity.
                this.calcularTotales(string.Empty);
            }
        }

        /// <summary>
        /// Returns true for an empty grid. If reading CurrentRow throws, for example when it is
        /// null, the exception is swallowed and the result is false.
        /// </summary>
        private bool ultimaFila() {
            //Primero validamos que hayan filas
            if (this.dgvDocumento.Rows.Count <= 0) return true;
            var r = false;
            try {
                if (this.dgvDocumento.CurrentRow.Index + 1 == this.dgvDocumento.Rows.Count)
                    r = true;
                else
                    r = false;
            }
            catch {
            }
            

            return r;
        }

        /// <summary>
        /// Agrega una fila al final de la actual
        /// </summary>
        /// <param name="valida_fila">Valida jerarquicamente ciertas columnas para 'cortar' el ingreso en caso de no cumplir alguna.</param>
        private void agregarFila(bool valida_fila = true) {
            // With valida_fila false the row is added without calling validarFilaActual.
            bool fila_valida = false;

            if (valida_fila) {
                if (validarFilaActual()) fila_valida = true;
            } else
                fila_valida = true;

            if (fila_valida)//Si la anterior fila es válida, entonces le agrego una fila mas
            {
                // Totals are refreshed before the new empty row is added, so they include the row
                // just finished.
                this.calcularTotales(string.Empty);

                // Rows.Add returns the new row's index, and the article search cell of that row
                // becomes current.
                this.dgvDocumento.CurrentCell =
                    this.dgvDocumento.Rows[this.dgvDocumento.Rows.Add()].Cells[
                        CELDA_BUSCADOR_ARTICULOS];
            }
        }

        /// <summary>
        /// Me posiciono en la fila siguiente de la actual.
        /// </summary>
        private void siguienteFila() {
            // On the last row, index + 1 is out of range and the row lookup throws. ultimaFila
            // reports that case.
            this.dgvDocumento.CurrentCell = this.dgvDocumento.Rows[this.dgvDocumento.CurrentRow.Index + 1].Cells[CELDA_BUSCADOR_ARTICULOS];
        }
        #endregion
    }
}
