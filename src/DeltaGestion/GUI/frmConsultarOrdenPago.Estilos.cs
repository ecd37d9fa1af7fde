/*
 * Holds the payment grid's column names, a module permission value and stateless helpers that
 * style the form's consult grids: a read-only, single-row-selection look, fixed column order,
 * header text wrapping, a bold font, and a header right-click menu for hiding or showing columns,
 * which records hidden columns in each column's Tag.
 */
namespace DeltaGestion.GUI
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    partial class frmConsultarOrdenPago
    {
        // Names of the payment grid columns.
        private const string campo_formato_Letra_simple = "Letra";
        private const string campo_Tipo_Pago = "Mediopago_nombre";
        private const string campo_formato_Monto_local = "Monto";

        // Permission of the module checked when the form opens (non-zero: granted).
        private static class TiposPermisoModulo
        {
            public const int GESTION_PAGOS_CONSULTAS__IMPUTACION_ORDEN_PAGO = 1;
        }

        // Standard look of the consult grids.
        private static class PlanesStyles
        {
            public enum estiloFuente { ConsultarOrden }

            /// <summary>
            /// Column widths stay fixed unless the caller passes true.
            /// </summary>
            public static void formatLikeAllConsultaDataGridView(DataGridView dgv, bool permitirRedimensionar = false)
            {
                dgv.ReadOnly = true;
                dgv.AllowUserToAddRows = false;
                dgv.AllowUserToDeleteRows = false;
                dgv.MultiSelect = false;
                dgv.RowHeadersVisible = false;
                dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgv.AllowUserToResizeColumns = permitirRedimensionar;
            }

            public static void quitarOrdenColumnas(DataGridView dgv)
            {
                dgv.AllowUserToOrderColumns = false;
            }

            // Right click on the headers lists the columns shown, to hide or show each one.
            public static void contextMenuStripColumns(DataGridView dgv)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                // Items are rebuilt on every opening, so the list reflects the columns' current
                // visibility.
                menu.Opening += delegate
                {
                    menu.Items.Clear();
                    // A hidden column is listed only if its Tag is "oculta", the mark the item
                    // handler sets; columns hidden by other code stay out of the menu.
                    foreach (DataGridViewColumn col in dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible || c.Tag as string == "oculta"))
                    {
                        DataGridViewColumn columna = col;
                        ToolStripMenuItem item = new ToolStripMenuItem(columna.HeaderText) { Checked = columna.Visible, CheckOnClick = true };
                        // Unchecking hides the column and marks it "oculta" so later openings
                        // still list it; checking shows it and clears the Tag, replacing any
                        // earlier value.
                        item.CheckedChanged += delegate { columna.Visible = item.Checked; columna.Tag = item.Checked ? null : "oculta"; };
                        menu.Items.Add(item);
                    }
                };
                dgv.CellMouseClick += delegate (object sender, DataGridViewCellMouseEventArgs e)
                {
                    // RowIndex -1 is the header row, so right clicks on data cells do not open the
                    // menu.
                    if (e.RowIndex == -1 && e.Button == MouseButtons.Right)
                        menu.Show(Cursor.Position);
                };
            }

            public static void multicolumnas(DataGridView dgv, bool usar)
            {
                dgv.ColumnHeadersDefaultCellStyle.WrapMode = usar ? DataGridViewTriState.True : DataGridViewTriState.False;
            }

            public static void refreshColsVisibility(DataGridView dgv, bool usar)
            {
                // With usar false each header cell goes back to NotSet, so it follows the
                // grid-wide header style that multicolumnas sets.
                foreach (DataGridViewColumn col in dgv.Columns)
                    col.HeaderCell.Style.WrapMode = usar ? DataGridViewTriState.True : DataGridViewTriState.NotSet;
            }

            public static Font obtenerEstiloFuenteDgv(estiloFuente estilo, Font fuente)
            {
                // The result is a new bold copy of fuente whatever estilo is passed; the caller
                // owns it.
                return new Font(fuente, FontStyle.Bold);
            }
        }
    }
}
