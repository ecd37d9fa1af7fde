using System;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
#nullable disable
namespace DeltaGestion.GUI;

public partial class frmNuevoRemito : FormEx
{

    /// <summary>
    /// Returns 0 both when the item is not found and when it sits in row 0. With one row or fewer,
    /// nothing is searched and 0 is returned.
    /// </summary>
    private int BuscarArticuloEnDocumentoActual(Articulo articulo_buscado)
    {
        int result = 0;
        if (articulo_buscado != null && articulo_buscado.Id > 0 && dgvDocumento.Rows != null && dgvDocumento.Rows.Count > 1)
        {
            foreach (DataGridViewRow item in dgvDocumento.Rows)
            {
                DataGridViewRow dataGridViewRow = item;
                int result2 = 0;
                if (dgvDocumento["Id", dataGridViewRow.Index].Value is object value && int.TryParse(value.ToString(), out result2) && result2 == articulo_buscado.Id)
                {
                    result = dataGridViewRow.Index;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Counts rows whose Id cell parses to the item's Id. Grids with one row or fewer always give
    /// 0.
    /// </summary>
    private int ObtenerCoincidenciasArticuloEnDocumentoActual(Articulo articulo_buscado)
    {
        int num = 0;
        if (articulo_buscado != null && articulo_buscado.Id > 0 && dgvDocumento.Rows != null && dgvDocumento.Rows.Count > 1)
        {
            foreach (DataGridViewRow item in dgvDocumento.Rows)
            {
                DataGridViewRow dataGridViewRow = item;
                int result = 0;
                if (dgvDocumento["Id", dataGridViewRow.Index].Value is object value && int.TryParse(value.ToString(), out result) && result == articulo_buscado.Id)
                {
                    num += 1;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Same 0 result for "not found" and "row 0". Because rows are walked in ascending order, the
    /// first match already holds the lowest index.
    /// </summary>
    private int ObtenerPrimerIndexArticuloEnDocumentoActual(Articulo articulo_buscado)
    {
        int num = 0;
        bool encontrado = false;
        if (articulo_buscado != null && articulo_buscado.Id > 0 && dgvDocumento.Rows != null && dgvDocumento.Rows.Count > 1)
        {
            foreach (DataGridViewRow item in dgvDocumento.Rows)
            {
                DataGridViewRow dataGridViewRow = item;
                int result = 0;
                if (dgvDocumento["Id", dataGridViewRow.Index].Value is object value && int.TryParse(value.ToString(), out result) && result == articulo_buscado.Id && (!encontrado || dataGridViewRow.Index < num))
                {
                    num = dataGridViewRow.Index;
                    encontrado = true;
                }
            }
        }
        return num;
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
        bool result = false;
        try
        {
            if (NuevoRemito.Tipo_docum == 0)
            {
                int result2 = 0;
                decimal num = 0m;
                if (dgvDocumento["Id", rowIndex].Value is object value && int.TryParse(value.ToString(), out result2) && result2 > 0)
                {
                    // The item is reloaded with its current stock so the check uses the stored
                    // level and not a cached value.
                    Articulo articulo = new Articulo(result2, null);
                    if (articulo.Controla_stock)
                    {
                        decimal num2 = 0m;
                        if (valida_ingresados_sin_grabar)
                        {
                            int num3 = 0;
                            foreach (DataGridViewRow item in dgvDocumento.Rows)
                            {
                                DataGridViewRow dataGridViewRow = item;
                                if (num3++ != rowIndex)
                                {
                                    int result3 = 0;
                                    if (dgvDocumento["Id", dataGridViewRow.Index].Value is object value2 && int.TryParse(value2.ToString(), out result3) && result3 > 0 && result3 == result2)
                                    {
                                        decimal result4 = 0m;
                                        if (dgvDocumento["Cant", dataGridViewRow.Index].Value is object value3)
                                        {
                                            decimal.TryParse(value3.ToString(), out result4);
                                        }
                                        // A blank, unparseable or non-positive quantity counts as
                                        // 1, the same default applied to the current row below.
                                        if (result4 <= 0m)
                                        {
                                            result4 = 1m;
                                        }
                                        num2 += result4;
                                    }
                                }
                            }
                        }
                        if (dgvDocumento["Cant", rowIndex].Value is object value4)
                        {
                            decimal.TryParse(value4.ToString(), out num);
                        }
                        if (num <= 0m)
                        {
                            num = 1m;
                        }
                        num += num2;
                        decimal num4 = 1m;
                        UnidadMedida unidadMedida = ObtenerUnidadMedidaRowItem(rowIndex);
                        if (unidadMedida != null && unidadMedida.Id > 0)
                        {
                            decimal factor = unidadMedida.Factor;
                            // A zero factor is ignored, leaving 1, so the comparison never
                            // multiplies the quantity down to zero.
                            if (factor != 0m)
                            {
                                num4 = unidadMedida.Factor;
                            }
                        }
                        // The total across rows is scaled by this row's factor and compared with
                        // stock. For example, 2 here plus 3 on other rows with a factor of 12
                        // gives 60 units.
                        if (num * num4 > articulo.Stock_actual)
                        {
                            result = true;
                            if (alerta_falta_stock)
                            {
                                DialogResult num5 = MessageBox.Show("ATENCION!!!\n NO TIENE STOCK", "No tiene stock", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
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
        return result;
    }

    /// <summary>
    /// Accepts either a typed unit or a unit name in the cell. The result is null when the cell is
    /// empty, holds another type, or resolves to an Id of 0 or less.
    /// </summary>
    private UnidadMedida ObtenerUnidadMedidaRowItem(int index)
    {
        DataGridViewCell dataGridViewCell = dgvDocumento["rowItem", index];
        if (dataGridViewCell.Value != null)
        {
            if (dataGridViewCell.ValueType.Equals(typeof(UnidadMedida)))
            {
                UnidadMedida unidadMedida = new UnidadMedida((short)dataGridViewCell.Value);
                if (unidadMedida.Id > 0)
                {
                    return unidadMedida;
                }
            }
            else if (dataGridViewCell.ValueType.Equals(typeof(string)))
            {
                // A name is looked up through the business layer, so the result depends on that
                // lookup matching by name.
                UnidadMedida unidadMedida2 = TablasGeneralesNegocio.ObtenerUnidadMedida(new UnidadMedida
                {
                    Nombre = (string)dataGridViewCell.Value
                }, TablasGeneralesNegocio.ObtenerUnidadMedidaPor.Nombre);
                if (unidadMedida2 != null && unidadMedida2.Id > 0)
                {
                    return unidadMedida2;
                }
            }
        }
        return null;
    }

}
