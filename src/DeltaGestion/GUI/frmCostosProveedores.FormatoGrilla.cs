/*
 * Sets up the article grid of the supplier-cost form so it shows only code, description, supplier
 * code, barcode and one numeric column, with fixed order, headers and widths. The formatting pass
 * stores the description width, which the scrollbar check then shrinks by the vertical scrollbar's
 * width or restores. Other helpers start editing a row's editable cell and clear the selected row.
 * The shared field _columna_editable picks which of the three numeric columns (IVA, PVP or PL)
 * stays visible and where editing starts, so it must be set before formatting or editing.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmCostosProveedores : FormEx
    {
        private void FormatearGrillaArticulos()
        {
            dgvArticulos.RowHeadersVisible = false;
            // Display positions given to hidden columns, counted up from 0 in the order the loop
            // meets them.
            int i = 0;

            foreach (DataGridViewColumn col in dgvArticulos.Columns)
            {
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                string field_name = col.DataPropertyName;
                if (field_name != null)
                {
                    if (field_name == CampoProducto.codigo.ToString())
                    {
                        col.DisplayIndex = 0;
                        col.HeaderText = "Código";
                        col.Width = 150;
                        continue;
                    }
                    else if (field_name == CampoProducto.descripcion.ToString())
                    {
                        col.DisplayIndex = 1;
                        col.HeaderText = "Descripción";
                        col.Width = 350;
                        // Kept as the full description width, so
                        // comprobarAnchoDescripcionScrollBar can narrow it or set it back later.
                        ancho_columna_descripcion = col.Width;
                        continue;
                    }
                    else if (field_name == CampoProducto.codProv.ToString())
                    {
                        col.DisplayIndex = 2;
                        col.HeaderText = "Cod. Prov.";
                        col.Width = 110;
                        continue;
                    }
                    else if (field_name == CampoProducto.codBarra.ToString())
                    {
                        col.DisplayIndex = 3;
                        col.HeaderText = "Cod. Barra";
                        col.Width = 110;
                        continue;
                    }
                    else if (field_name == CampoProducto.coef_iva.ToString()
                        || field_name == CampoProducto.pcio_neto.ToString()
                        || field_name == CampoProducto.pcio_lista.ToString())
                    {
                        // Only the numeric column named by _columna_editable is shown; the other
                        // two fall through and are hidden below.
                        if (col.DataPropertyName == _columna_editable)
                        {
                            col.DisplayIndex = 4;
                            col.Visible = true;
                            if (_columna_editable == CampoProducto.coef_iva.ToString())
                            {
                                col.HeaderText = "Iva (Actual)";
                            }
                            else if (_columna_editable == CampoProducto.pcio_neto.ToString())
                            {
                                col.HeaderText = "PVP (Actual)";
                            }
                            else if (_columna_editable == CampoProducto.pcio_lista.ToString())
                            {
                                col.HeaderText = "PL (Actual)";
                            }
                            col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            col.Width = 80;
                            // The light yellow background and bold header mark the one column the
                            // user may edit.
                            col.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 192);
                            col.HeaderCell.Style.Font = new Font(dgvArticulos.DefaultCellStyle.Font, FontStyle.Bold);
                            continue;
                        }
                    }
                }

                // Reached by columns with no data property, with an unlisted field, or by a
                // numeric column that is not the editable one.
                col.DisplayIndex = i;
                i = i + 1;
                col.Visible = false;
            }

            // Runs after widths are set, so the description column can give up room to a visible
            // scrollbar.
            comprobarAnchoDescripcionScrollBar();
            actualizarTotalArticulos();
            // deselecciono filas en grilla
            deseleccionarRows();
        }

        private void comprobarAnchoDescripcionScrollBar()
        {
            if (dgvArticulos.Columns == null || dgvArticulos.Columns.Count < 1)
            {
                return;
            }
            var scrollBar = dgvArticulos.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (scrollBar != null)
            {
                // With a description width of 350 and a scrollbar 17 pixels wide, the column
                // becomes 333; with no scrollbar shown it stays at 350.
                if (scrollBar.Value > 1 || scrollBar.Visible)
                {
                    dgvArticulos.Columns[CampoProducto.descripcion.ToString()].Width = ancho_columna_descripcion - scrollBar.Width;
                    return;
                }
            }
            dgvArticulos.Columns[CampoProducto.descripcion.ToString()].Width = ancho_columna_descripcion;
        }

        private void editarPrecio(int row)
        {
            try
            {
                // A negative index, such as a header row, starts no edit.
                if (row >= 0)
                {

                    dgvArticulos.Rows[row].Selected = true;
                    // BeginEdit(true) selects the whole cell content, so typing replaces the
                    // current value.
                    dgvArticulos.CurrentCell = dgvArticulos.Rows[row].Cells[_columna_editable];
                    bool result = dgvArticulos.BeginEdit(true);

                }
            }
            catch { }

        }

        private void deseleccionarRows()
        {
            try
            {
                // Only the first selected row is deselected; with more than one selected, the
                // others stay selected.
                if (dgvArticulos.SelectedRows.Count > 0)
                {
                    dgvArticulos.SelectedRows[0].Selected = false;
                }
            }
            catch { }
        }
    }
}
