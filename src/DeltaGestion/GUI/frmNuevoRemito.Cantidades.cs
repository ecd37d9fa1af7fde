/*
 * Partial of the remito entry form with helpers that find an article's rows in the dgvDocumento
 * grid and check requested quantities against stock. Each helper reads cells by column name ("Id",
 * "Cant", "rowItem") and parses their string form, so empty or unparsable cells count as no match
 * or as a default quantity. The stock check loads the article by id, totals its quantity over the
 * grid, scales it by the row's unit from ObtenerUnidadMedidaRowItem, and can warn the user and
 * move the current cell to the quantity.
 */
using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
#nullable disable
namespace DeltaGestion.GUI;

public partial class frmNuevoRemito : FormEx
{

    /// <summary>
    /// Returns the index of the first row whose Id equals the article's id, or 0 when nothing
    /// matches, so a result of 0 alone does not tell a match in row 0 from no match.
    /// </summary>
    private int BuscarArticuloEnDocumentoActual(Articulo articulo_buscado)
    {
        int indice = 0;
        // A null article, a non-positive id, or a grid with one row or fewer skips the scan
        // entirely.
        if (articulo_buscado != null && articulo_buscado.Id > 0 && dgvDocumento.Rows != null && dgvDocumento.Rows.Count > 1)
        {
            foreach (DataGridViewRow fila in dgvDocumento.Rows)
            {
                int idArticulo = 0;
                // The id is parsed from the cell's text, so an empty cell or one holding
                // non-numeric text is passed over rather than throwing.
                if (dgvDocumento["Id", fila.Index].Value is object valorId && int.TryParse(valorId.ToString(), out idArticulo) && idArticulo == articulo_buscado.Id)
                {
                    indice = fila.Index;
                    break;
                }
            }
        }
        return indice;
    }

    /// <summary>
    /// Counts the rows carrying the article's id, with the same guards as the search above, giving
    /// 0 for grids of one row or fewer.
    /// </summary>
    private int ObtenerCoincidenciasArticuloEnDocumentoActual(Articulo articulo_buscado)
    {
        int coincidencias = 0;
        if (articulo_buscado != null && articulo_buscado.Id > 0 && dgvDocumento.Rows != null && dgvDocumento.Rows.Count > 1)
        {
            foreach (DataGridViewRow fila in dgvDocumento.Rows)
            {
                int idArticulo = 0;
                if (dgvDocumento["Id", fila.Index].Value is object valorId && int.TryParse(valorId.ToString(), out idArticulo) && idArticulo == articulo_buscado.Id)
                {
                    coincidencias += 1;
                }
            }
        }
        return coincidencias;
    }

    /// <summary>
    /// Tracks the lowest matching row index. Rows are visited in ascending order, so the first
    /// match found is kept and later matches fail the index comparison.
    /// </summary>
    private int ObtenerPrimerIndexArticuloEnDocumentoActual(Articulo articulo_buscado)
    {
        int indice = 0;
        bool encontrado = false;
        if (articulo_buscado != null && articulo_buscado.Id > 0 && dgvDocumento.Rows != null && dgvDocumento.Rows.Count > 1)
        {
            foreach (DataGridViewRow fila in dgvDocumento.Rows)
            {
                int idArticulo = 0;
                if (dgvDocumento["Id", fila.Index].Value is object valorId && int.TryParse(valorId.ToString(), out idArticulo) && idArticulo == articulo_buscado.Id && (!encontrado || fila.Index < indice))
                {
                    indice = fila.Index;
                    encontrado = true;
                }
            }
        }
        return indice;
    }

    /// <summary>
    /// Returns true when stock falls short, so true signals a problem and not a pass. It returns
    /// false for non-zero document types, for items that do not control stock, and when any
    /// exception is swallowed below, and when the note does not affect stock.
    /// </summary>
    private bool validar_cantidad_articulo(int rowIndex, bool valida_ingresados_sin_grabar, bool alerta_falta_stock = true, bool posiciona_en_campo = true)
    {
        if (!NuevoRemito.Afecta_stock)
        {
            return false;
        }
        bool faltaStock = false;
        try
        {
            if (NuevoRemito.Tipo_docum == 0)
            {
                int idArticulo = 0;
                decimal cantidad = 0m;
                if (dgvDocumento["Id", rowIndex].Value is object valorId && int.TryParse(valorId.ToString(), out idArticulo) && idArticulo > 0)
                {
                    Articulo articulo = new Articulo(idArticulo, null);
                    if (articulo.Controla_stock)
                    {
                        decimal cantidadOtrasFilas = 0m;
                        // When the flag is set, quantities already typed on other rows for the
                        // same article are added, so the check covers the whole document and not
                        // just this row.
                        if (valida_ingresados_sin_grabar)
                        {
                            int indiceFila = 0;
                            foreach (DataGridViewRow fila in dgvDocumento.Rows)
                            {
                                // indiceFila counts rows in enumeration order and stands for the
                                // row's position when skipping the row being validated.
                                if (indiceFila++ != rowIndex)
                                {
                                    int idArticuloFila = 0;
                                    if (dgvDocumento["Id", fila.Index].Value is object valorIdFila && int.TryParse(valorIdFila.ToString(), out idArticuloFila) && idArticuloFila > 0 && idArticuloFila == idArticulo)
                                    {
                                        decimal cantidadFila = 0m;
                                        if (dgvDocumento["Cant", fila.Index].Value is object valorCantidadFila)
                                        {
                                            decimal.TryParse(valorCantidadFila.ToString(), out cantidadFila);
                                        }
                                        // A blank, unparsable, zero or negative quantity counts as
                                        // 1, the same default applied to the current row below.
                                        if (cantidadFila <= 0m)
                                        {
                                            cantidadFila = 1m;
                                        }
                                        cantidadOtrasFilas += cantidadFila;
                                    }
                                }
                            }
                        }
                        if (dgvDocumento["Cant", rowIndex].Value is object valorCantidad)
                        {
                            decimal.TryParse(valorCantidad.ToString(), out cantidad);
                        }
                        if (cantidad <= 0m)
                        {
                            cantidad = 1m;
                        }
                        // Example: this row has 2, another row of the same article is blank
                        // (counted as 1), so cantidad becomes 3.
                        cantidad += cantidadOtrasFilas;
                        decimal factorUnidad = 1m;
                        // A unit of measure with a positive id supplies the conversion factor; a
                        // factor of 0 is ignored and 1 is kept.
                        UnidadMedida unidadMedida = ObtenerUnidadMedidaRowItem(rowIndex);
                        if (unidadMedida != null && unidadMedida.Id > 0)
                        {
                            decimal factor = unidadMedida.Factor;
                            if (factor != 0m)
                            {
                                factorUnidad = unidadMedida.Factor;
                            }
                        }
                        // Continuing the example, with a unit factor of 12 the need is 36; against
                        // a Stock_actual of 30 the row is short.
                        if (cantidad * factorUnidad > articulo.Stock_actual)
                        {
                            faltaStock = true;
                            if (alerta_falta_stock)
                            {
                                MessageBox.Show("ATENCION!!!\n NO TIENE STOCK", "No tiene stock", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            // Moving the current cell to "Cant" lets the user correct the quantity
                            // straight away.
                            if (posiciona_en_campo)
                            {
                                dgvDocumento.CurrentCell = dgvDocumento["Cant", rowIndex];
                            }
                        }
                    }
                }
            }
        }
        catch
        {
        }
        return faltaStock;
    }

    private UnidadMedida ObtenerUnidadMedidaRowItem(int index)
    {
        // The "rowItem" cell holds the row's unit of measure, either as a numeric id or as a unit
        // name.
        DataGridViewCell celda = dgvDocumento["rowItem", index];
        if (celda.Value != null)
        {
            // When the cell's declared type is UnidadMedida, the value is read as a short id and
            // the unit is loaded by that id.
            if (celda.ValueType.Equals(typeof(UnidadMedida)))
            {
                UnidadMedida unidadMedida = new UnidadMedida((short)celda.Value);
                if (unidadMedida.Id > 0)
                {
                    return unidadMedida;
                }
            }
            else if (celda.ValueType.Equals(typeof(string)))
            {
                // A string value is treated as the unit's name and looked up through
                // TablasGeneralesNegocio by name.
                UnidadMedida unidadMedidaPorNombre = TablasGeneralesNegocio.ObtenerUnidadMedida(new UnidadMedida
                {
                    Nombre = (string)celda.Value
                }, TablasGeneralesNegocio.ObtenerUnidadMedidaPor.Nombre);
                if (unidadMedidaPorNombre != null && unidadMedidaPorNombre.Id > 0)
                {
                    return unidadMedidaPorNombre;
                }
            }
        }
        // Null is returned for an empty cell, for another value type, or when the lookup gives no
        // unit with a positive id, and callers then keep a factor of 1.
        return null;
    }

}
