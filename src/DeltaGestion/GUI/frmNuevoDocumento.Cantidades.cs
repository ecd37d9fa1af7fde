/*
 * Looks up and validates article lines in the dgvDocumento grid of the document entry form. Three
 * lookups scan the grid's article-id column for a given article and return either a row index or a
 * count of matches. validar_cantidad_articulo checks one row's quantity against the article's
 * current stock. It converts that quantity to base units with the row's unit-of-measure factor and
 * can first add in the other lines that hold the same article. validarFilaActual runs that check
 * on the row above the current one. All of them read the grid directly, and the stock check also
 * depends on the NuevoDocumento settings for the current document.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoDocumento : FormEx
    {
        #region Funciones de la grilla

        /// <summary>
        /// Returns the index of the first grid row whose article-id cell parses to the article's
        /// Id. A null article, an Id of zero or less, an empty grid and no match all give 0. That
        /// is the same value as a match on the first row, so the result alone does not tell those
        /// cases apart.
        /// </summary>
        private int BuscarArticuloEnDocumentoActual(DeltaGestion.Objetos.Articulo articulo_buscado)
        {
            var rowNumber = 0;
            if ((articulo_buscado != null) && (articulo_buscado.Id > 0))
            {
                if ((dgvDocumento != null) && (dgvDocumento.Rows.Count > 0))
                {
                    foreach (DataGridViewRow row in dgvDocumento.Rows)
                    {
                        int intIdArtTmp = 0;
                        // A null cell or text that does not parse leaves the id at 0. Since 0
                        // never equals a positive Id, blank lines never match.
                        if (dgvDocumento[Constants.ColumnIdArticulo, row.Index].Value != null)
                        {
                            Int32.TryParse(dgvDocumento[Constants.ColumnIdArticulo, row.Index].Value.ToString(), out intIdArtTmp);
                        }
                        if (intIdArtTmp == articulo_buscado.Id)
                        {
                            rowNumber = row.Index;
                            // The scan stops at the first hit, so later lines with the same
                            // article do not change the result.
                            break;
                        }
                    }
                }
            }
            return rowNumber;
        }

        /// <summary>
        /// Counts the grid rows whose article-id cell parses to the article's Id; for example,
        /// three lines with the same article give 3. A null article, a non-positive Id or an empty
        /// grid give 0.
        /// </summary>
        private int ObtenerCoincidenciasArticuloEnDocumentoActual(DeltaGestion.Objetos.Articulo articulo_buscado)
        {
            int coincidencias = 0;
            if ((articulo_buscado != null) && (articulo_buscado.Id > 0))
            {
                if ((dgvDocumento != null) && (dgvDocumento.Rows.Count > 0))
                {
                    foreach (DataGridViewRow row in dgvDocumento.Rows)
                    {
                        int intIdArtTmp = 0;
                        if (dgvDocumento[Constants.ColumnIdArticulo, row.Index].Value != null)
                        {
                            Int32.TryParse(dgvDocumento[Constants.ColumnIdArticulo, row.Index].Value.ToString(), out intIdArtTmp);
                        }
                        if (intIdArtTmp == articulo_buscado.Id)
                        {
                            coincidencias = coincidencias + 1;
                        }
                    }
                }
            }
            return coincidencias;
        }

        /// <summary>
        /// Returns the lowest index of a row holding the article, or 0 when none does. Rows are
        /// visited in ascending order, so the first match sets the result and encontrado keeps
        /// later matches from replacing it.
        /// </summary>
        private int ObtenerPrimerIndexArticuloEnDocumentoActual(DeltaGestion.Objetos.Articulo articulo_buscado)
        {
            var rowNumber = 0;
            bool encontrado = false;
            if ((articulo_buscado != null) && (articulo_buscado.Id > 0))
            {
                if ((dgvDocumento != null) && (dgvDocumento.Rows.Count > 0))
                {
                    foreach (DataGridViewRow row in dgvDocumento.Rows)
                    {
                        int intIdArtTmp = 0;
                        if (dgvDocumento[Constants.ColumnIdArticulo, row.Index].Value != null)
                        {
                            Int32.TryParse(dgvDocumento[Constants.ColumnIdArticulo, row.Index].Value.ToString(), out intIdArtTmp);
                        }
                        if (intIdArtTmp == articulo_buscado.Id)
                        {
                            if ((!encontrado) || ((row.Index < rowNumber)))
                            {
                                rowNumber = row.Index;
                                encontrado = true;
                            }
                        }
                    }
                }
            }
            return rowNumber;
        }

        /// <summary>
        /// Returns true when the row's quantity is more than the article's stock, and false
        /// otherwise, including every case where no check applies. The check runs only for
        /// stock-affecting Factura or Comprobante documents, for a row with a positive article id
        /// whose Permite_stock_cero cell is not "1", and for an article that controls stock. With
        /// valida_ingresados_sin_grabar, the other lines with the same article are added in. The
        /// last two flags control the message box and moving the current cell back to the quantity
        /// column.
        /// </summary>
        private bool validar_cantidad_articulo(int rowIndex, bool valida_ingresados_sin_grabar, Boolean alerta_falta_stock = true, Boolean posiciona_en_campo = true)
        {
            //Si el documento no afecta stock, no hay validacion
            if (!NuevoDocumento.Afecta_stock)
                return false;

            bool invalido = false;
            try
            {
                //Presupuestos no validan stock
                
                if ((NuevoDocumento.Tipo_docum == (short)Constants.TipoDocumentoVenta.Factura) ||
                    (NuevoDocumento.Tipo_docum == (short)Constants.TipoDocumentoVenta.Comprobante))
                {
                    int intIdArticuloTmp = 0;
                    decimal intCantidadYaGrabada = 0;
                    bool permite_stock_cero = false;
                    //Obtengo id del articulo de la celda
                    if (dgvDocumento[Constants.ColumnIdArticulo, rowIndex].Value != null)
                    {
                        Int32.TryParse(dgvDocumento[Constants.ColumnIdArticulo, rowIndex].Value.ToString(), out intIdArticuloTmp);
                    }
                    if (dgvDocumento[Constants.ColumnPermite_stock_cero, rowIndex].Value != null)
                    {
                        // Only the exact text "1" allows zero stock; any other value, including
                        // "True", keeps the check.
                        permite_stock_cero = dgvDocumento[Constants.ColumnPermite_stock_cero, rowIndex].Value.ToString().Equals("1");
                    }

                    //Si existe el articulo en la celda, obtengo su info
                    if ((intIdArticuloTmp > 0) && (!permite_stock_cero))
                    {
                        //Obtengo la info del articulo desde la BD
                        DeltaGestion.Objetos.Articulo articulo_tmp = new DeltaGestion.Objetos.Articulo(intIdArticuloTmp, null, true, false, false);

                        //Si controlo stock, Obtengo la cantidad comprometida
                        if (articulo_tmp.Controla_stock)
                        {
                            decimal intCantidadComprometida = 0;

                            //Si se comprueba compromiso de stock, la cantidad comprometida es la suma de todas las lineas del documento
                            if (valida_ingresados_sin_grabar)
                            {
                                // filaActual - 1 is the zero-based position of the row being
                                // visited. Comparing it with rowIndex skips the row being
                                // validated, so only the other lines are summed.
                                int filaActual = 0;
                                foreach (DataGridViewRow row in dgvDocumento.Rows)
                                {
                                    filaActual = filaActual + 1;
                                    if (filaActual - 1 != rowIndex) //Si no se trata de la misma fila donde estoy parado
                                    {
                                        //Obtengo el id del articulo en la linea
                                        int intIdArtTmp = 0;
                                        if (dgvDocumento[Constants.ColumnIdArticulo, row.Index].Value != null)
                                        {
                                            Int32.TryParse(dgvDocumento[Constants.ColumnIdArticulo, row.Index].Value.ToString(), out intIdArtTmp);
                                        }

                                        //Si son el mismo
                                        if (intIdArtTmp > 0)
                                        {
                                            if (intIdArtTmp == intIdArticuloTmp) //Si es el mismo que el del articulo que se comprueba
                                            {
                                                //Obtengo la cantidad en esa linea
                                                Decimal intCantidadArtTmp = 0;
                                                if (dgvDocumento[Constants.ColumnCantidad, row.Index].Value != null)
                                                {
                                                    Decimal.TryParse(dgvDocumento[Constants.ColumnCantidad, row.Index].Value.ToString(), out intCantidadArtTmp);
                                                }

                                                // OBTENGO EL FACTOR PARA TRANSFORMAR EN CANTIDAD REAL
                                                decimal factor = 1;
                                                // The factor stays 1 unless the line has a positive
                                                // unit id and its unit reports a positive factor.
                                                // Exceptions while reading the unit are swallowed
                                                // and also leave the factor at 1.
                                                if (dgvDocumento[Constants.ColumnIdUM, row.Index].Value != null)
                                                {
                                                    int intIdUM = 0;
                                                    try
                                                    {
                                                        Int32.TryParse(dgvDocumento[Constants.ColumnIdUM, row.Index].Value.ToString(), out intIdUM);

                                                        if (intIdUM > 0)
                                                        {
                                                            decimal decFactorTmp = 0;
                                                            decFactorTmp = ObtenerUnidadMedidaRowItem(row.Index).Factor;
                                                            if (decFactorTmp > 0)
                                                            {
                                                                factor = decFactorTmp;
                                                            }
                                                        }

                                                    }
                                                    catch { }
                                                }
                                                // Converts the line's quantity to base units; for
                                                // example, 2 units with factor 6 add 12 to the
                                                // committed total.
                                                intCantidadArtTmp = (intCantidadArtTmp * factor);

                                                //Sumo la cantidad a la cantidad en otras filas
                                                intCantidadComprometida = (intCantidadComprometida + intCantidadArtTmp);  //Acumulo cantidadd
                                            }
                                        }
                                    }
                                }
                            }

                            //Obtengo la cantidad en esa linea
                            if (dgvDocumento[Constants.ColumnCantidad, rowIndex].Value != null)
                            {
                                Decimal.TryParse(dgvDocumento[Constants.ColumnCantidad, rowIndex].Value.ToString(), out intCantidadYaGrabada);
                            }
                            // An empty or zero quantity counts as 1, so a line that has just been
                            // given an article still needs at least one unit in stock. With factor
                            // 6 it needs 6.
                            if (intCantidadYaGrabada == 0) intCantidadYaGrabada = 1;

                            // OBTENGO EL FACTOR PARA TRANSFORMAR EN CANTIDAD REAL
                            decimal factor_total = 1;
                            if (dgvDocumento[Constants.ColumnIdUM, rowIndex].Value != null)
                            {
                                int intIdUM = 0;
                                try
                                {
                                    Int32.TryParse(dgvDocumento[Constants.ColumnIdUM, rowIndex].Value.ToString(), out intIdUM);

                                    if (intIdUM > 0)
                                    {
                                        decimal decFactorTmp = 0;
                                        decFactorTmp = ObtenerUnidadMedidaRowItem(rowIndex).Factor;
                                        if (decFactorTmp > 0)
                                        {
                                            factor_total = decFactorTmp;
                                        }
                                    }

                                }
                                catch { }
                            }
                            // The current row gets the same conversion as the other lines, so the
                            // whole sum is in base units.
                            intCantidadYaGrabada = (intCantidadYaGrabada * factor_total);

                            //Comparo la suma del grid + lo ingresado
                            intCantidadComprometida = (intCantidadComprometida + intCantidadYaGrabada);

                            // Stock is short when the summed quantity, in base units, is above
                            // Stock_actual. For example, 2 lines of 3 boxes with a line factor of
                            // 12 compare 72 with the stock. Equal to the stock still passes.
                            if (intCantidadComprometida > articulo_tmp.Stock_actual)
                            {
                                invalido = true;
                                if (alerta_falta_stock)
                                {
                                    DialogResult resultado = MessageBox.Show("No hay suficiente stock.", "Faltante de stock", MessageBoxButtons.OK, MessageBoxIcon.Question);
                                }
                                if (posiciona_en_campo)
                                {
                                    // Moves the current cell back to the quantity column of the
                                    // checked row so the user can correct the amount.
                                    dgvDocumento.CurrentCell = dgvDocumento[Constants.ColumnCantidad, rowIndex];
                                }
                            }
                        }
                    }
                }


            }
            catch { }
            // Exceptions thrown during the check are swallowed. The method then returns invalido
            // as it stood, which is false unless the shortage had already been found.
            return invalido;
        }

        /// <summary>
        /// Checks the row above the current one, the line just left when the grid moves down to a
        /// new row. With no current row, or on the first row, there is nothing above to check and
        /// it returns true.
        /// </summary>
        private bool validarFilaActual()
        {
            if (dgvDocumento != null)
            {
                if (dgvDocumento.CurrentRow != null)
                {
                    if (dgvDocumento.CurrentRow.Index > 0)
                    {
                        // The index is known to be above 0 here, so rowNum is always a valid row.
                        int rowNum = dgvDocumento.CurrentRow.Index - 1;

                        int intIdArticuloTmp = 0;
                        if (dgvDocumento[Constants.ColumnIdArticulo, rowNum].Value != null)
                        {
                            Int32.TryParse(dgvDocumento[Constants.ColumnIdArticulo, rowNum].Value.ToString(), out intIdArticuloTmp);
                        }

                        if (intIdArticuloTmp > 0)
                        {
                            // Counts other lines with the same article. The result is true when
                            // stock is enough.
                            return !validar_cantidad_articulo(rowNum, true);
                        }

                        // A line above with no article passes without a stock check.
                        return true;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// A veces no lleva el cursor, lo forzamos
        /// </summary>
        private void PosicionarCursorCelda()
        {
            // The editing control is cast to TextBox. When there is no editing control, or it is
            // another kind of control, the exception is swallowed and the caret stays where it
            // was. Setting SelectionStart to the text length puts the caret after the last
            // character.
            try
            {
                ((TextBox)dgvDocumento.EditingControl).SelectionStart = ((TextBox)dgvDocumento.EditingControl).Text.Length;
            }
            catch { }
        }

        #endregion
    }
}
