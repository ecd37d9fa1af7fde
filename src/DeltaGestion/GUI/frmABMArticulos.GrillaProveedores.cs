/*
 * Lays out the supplier grid on the article form and keeps it free of a selected row.
 * FormatearGrillaProveedores sets column widths, hides some columns, renames and orders the shown
 * ones, and turns off sorting. It then calls DeseleccionarRowsProveedores, which the mouse click
 * handler also calls when a click hits empty grid space. The columns are looked up by name, so
 * they must already exist. If any step throws, the empty catch stops the rest of the formatting
 * without notice, including the final deselect.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using BarcodeLib;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos : FormEx
    {
        private void FormatearGrillaProveedores()
        {
            try
            {
                // Fixes the row header width so the user can't resize it and throw off the column
                // widths set below.
                dgvProveedoresAsociados.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

                // Columns["name"] gives null for an unknown name, so the next line would throw and
                // end up in the catch.
                DataGridViewColumn proveedorCol = dgvProveedoresAsociados.Columns["ProveedorInterno"];

                proveedorCol.Width = 150;
                proveedorCol.MinimumWidth = 150;

                DataGridViewColumn quitarCol = dgvProveedoresAsociados.Columns["Quitar"];

                quitarCol.Width = 60;
                quitarCol.MinimumWidth = 60;

                DataGridViewColumn prioridadCol = dgvProveedoresAsociados.Columns["Prioridad"];

                prioridadCol.Width = 130;
                prioridadCol.MinimumWidth = 130;

                DataGridViewColumn codigoCol = dgvProveedoresAsociados.Columns["codigo"];

                codigoCol.Width = 100;
                codigoCol.MinimumWidth = 100;

                DataGridViewColumn precioCol = dgvProveedoresAsociados.Columns["precio"];

                precioCol.Width = 100;
                precioCol.MinimumWidth = 100;

                DataGridViewColumn precioBonifCol = dgvProveedoresAsociados.Columns["precioBonif"];

                precioBonifCol.Width = 100;
                precioBonifCol.MinimumWidth = 100;

                DataGridViewColumn monedaCol = dgvProveedoresAsociados.Columns["desMoneda"];

                monedaCol.Width = 45;
                monedaCol.MinimumWidth = 45;

                // Counts columns in the order they are enumerated, so a column that reaches the
                // default case gets its own position as DisplayIndex; for example, the sixth
                // column gets 5.
                int rowIndex = 0;
                foreach (DataGridViewColumn col in dgvProveedoresAsociados.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;

                    // Visibility is reset on every pass so that only the switch decides which
                    // columns stay hidden.
                    col.Visible = true;

                    // Named columns take fixed display slots: Quitar 0, ProveedorInterno 1, precio
                    // 3 and precioBonif 4. The price columns are right-aligned and the named ones
                    // are read-only.
                    switch (col.Name)
                    {
                        case "Proveedor":
                        case "Prioridad":
                        case "codigo":
                        case "desMoneda":
                            col.Visible = false;
                            break;
                        case "ProveedorInterno":
                            col.HeaderText = "Proveedor";
                            col.DisplayIndex = 1;
                            col.ReadOnly = true;
                            break;
                        case "Quitar":
                            col.HeaderText = "Quitar";
                            col.DisplayIndex = 0;
                            col.ReadOnly = true;
                            break;
                        case "eliminar":
                            col.Visible = false;
                            break;
                        case "precio":
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            col.HeaderText = "Precio";
                            col.DisplayIndex = 3;
                            col.ReadOnly = true;
                            break;
                        case "precioBonif":
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            col.HeaderText = "Precio Bonif.";
                            col.DisplayIndex = 4;
                            col.ReadOnly = true;
                            break;
                        default:
                            col.HeaderText = col.HeaderText;
                            col.DisplayIndex = rowIndex;
                            col.Visible = (col.Index != 9);
                            break;
                    }

                    rowIndex += 1;
                }

                DeseleccionarRowsProveedores();
            }
            catch
            {
            }
        }

        private void DeseleccionarRowsProveedores()
        {
            // Finds the grid's own vertical scrollbar among its child controls. The result is null
            // if the grid has none.
            VScrollBar vScrollBar = dgvProveedoresAsociados.Controls.OfType<VScrollBar>().FirstOrDefault();

            if (vScrollBar != null)
            {
                if (vScrollBar.Visible)
                {
                    DataGridViewColumn col = dgvProveedoresAsociados.Columns["codigo"];
                    // Narrows codigo by the scrollbar's width while the scrollbar shows. Each call
                    // made while it is visible narrows the column again.
                    col.Width = (col.Width - vScrollBar.Width);
                }
            }

            // ClearSelection runs only when the grid has rows.
            if (dgvProveedoresAsociados.Rows.Count > 0)
            {
                dgvProveedoresAsociados.ClearSelection();
            }
        }

        private void dgvProveedoresAsociados_MouseClick(object sender, MouseEventArgs e)
        {
            // A hit type of None means the click fell outside every cell, header and scrollbar.
            // Only such clicks clear the selection; clicks on cells keep the normal selection
            // behavior.
            if (dgvProveedoresAsociados.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                DeseleccionarRowsProveedores();
            }
        }
    }
}
