/*
 * Loads the stock movements of the current article into the dgvMovStock grid and lays the grid out
 * for reading. CargarMovimientoStock clears the grid, shows a notice and disables printing when
 * there is no article or it does not control stock, and otherwise binds the report rows and styles
 * each known column by name. It then hands off to
 * RevisarScrollBarDeseleccionarScrollearGrillaStock, which narrows the "stock" column when a
 * vertical scrollbar shows, clears the last row's selection and scrolls toward the end. A click on
 * empty grid space also clears that selection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Data.SqlClient;
using System.Linq;

namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos : FormEx
    {
        private void CargarMovimientoStock()
        {
            // The data source is dropped before rows and columns are cleared, because a
            // DataGridView does not allow Rows.Clear while it is bound.
            this.dgvMovStock.DataSource = null;
            this.dgvMovStock.Rows.Clear();
            this.dgvMovStock.Columns.Clear();

            // Without an article, or for one that does not control stock, the grid stays empty,
            // the label explains why and printing is disabled.
            if (this.ArticuloActual == null || !this.ArticuloActual.Controla_stock)
            {
                this.lblArticuloSinMovStock.Text = "Objeto seleccionado o guardado no esta controlado por Stock";
                this.lblArticuloSinMovStock.Visible = true;
                this.btnImprimirMovStock.Enabled = false;
                return;
            }

            // The same label is reused as a hint. It is shown only when the report has no rows.
            this.lblArticuloSinMovStock.Text = "Ordenar por lote, serie o vencimiento arrastrando Cabecera";
            this.btnImprimirMovStock.Enabled = true;

            ReporteMovimientoStockArticulo movimiento = Reportes.ReporteMovimientoStockArticulo(this.ArticuloActual);

            if (movimiento.FilasReporte.Count > 0)
            {
                this.lblArticuloSinMovStock.Visible = false;
            }
            else
            {
                this.lblArticuloSinMovStock.Visible = true;
            }
            // The columns present after binding are the ones the loop below styles, matched by
            // their names.
            this.dgvMovStock.DataSource = movimiento.FilasReporte;
            this.dgvMovStock.Refresh();

            foreach (DataGridViewColumn col in this.dgvMovStock.Columns)
            {
                // Header-click sorting is turned off for every column. Columns not named in the
                // switch keep their default header and settings.
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                string colName = col.Name;
                if (colName != null)
                {
                    switch (colName)
                    {
                        case "lote":
                            col.HeaderText = "LOTE";
                            col.ReadOnly = true;
                            continue;
                        case "Fecha":
                            col.HeaderText = "Fecha";
                            col.DefaultCellStyle.Format = Configuracion.FormatoFechaSistema;
                            col.Width = 80;
                            col.ReadOnly = true;
                            continue;
                        case "doc":
                            col.HeaderText = "DOC";
                            col.Width = 120;
                            col.ReadOnly = true;
                            continue;
                        case "vencimiento":
                            col.HeaderText = "VTO";
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            col.Width = 80;
                            col.ReadOnly = true;
                            continue;
                        case "serie":
                            col.HeaderText = "SERIE";
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            // Only the right padding changes, to 8. The other sides keep their
                            // current values.
                            col.DefaultCellStyle.Padding = new Padding(col.DefaultCellStyle.Padding.Left, col.DefaultCellStyle.Padding.Top, 8, col.DefaultCellStyle.Padding.Bottom);
                            col.Width = 90;
                            col.ReadOnly = true;
                            continue;
                        case "stock":
                            col.HeaderText = "STOCK";
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            // This right padding of 15 is cut to 2 later if a vertical scrollbar
                            // is visible.
                            col.DefaultCellStyle.Padding = new Padding(col.DefaultCellStyle.Padding.Left, col.DefaultCellStyle.Padding.Top, 15, col.DefaultCellStyle.Padding.Bottom);
                            col.Width = 70;
                            col.ReadOnly = true;
                            continue;
                        case "saldo":
                            col.HeaderText = "saldo";
                            col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            col.Width = 80;
                            col.ReadOnly = true;
                            continue;
                        case "cantidad":
                            col.HeaderText = "cantidad";
                            col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            col.Width = 80;
                            col.ReadOnly = true;
                            continue;
                        case "referencia":
                            col.HeaderText = "referencia";
                            col.DefaultCellStyle.Format = Configuracion.FormatoNumericoSistema;
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            col.Width = 80;
                            col.ReadOnly = true;
                            continue;
                    }
                }
            }

            RevisarScrollBarDeseleccionarScrollearGrillaStock();
        }

        /// <summary>
        /// Must run after the columns are styled, since it adjusts the width and padding that were
        /// set on "stock".
        /// </summary>
        private void RevisarScrollBarDeseleccionarScrollearGrillaStock()
        {
            // Finds the grid's vertical scrollbar among its child controls. It is null if the grid
            // has none.
            var sb = this.dgvMovStock.Controls.OfType<VScrollBar>().FirstOrDefault();
            if (sb != null)
            {
                if (sb.Visible)
                {
                    DataGridViewColumn lastColumn = this.dgvMovStock.Columns["stock"];
                    // The "stock" column gives up the scrollbar's width. For example, a width of
                    // 70 with a 17-pixel scrollbar becomes 53.
                    lastColumn.Width = lastColumn.Width - sb.Width;

                    DataGridViewCellStyle dgcs = this.dgvMovStock.Columns["stock"].DefaultCellStyle;
                    int left = dgcs.Padding.Left;
                    int top = dgcs.Padding.Top;
                    // The right padding drops from 15 to 2 to make up for the narrower column.
                    // Left, top and bottom are kept.
                    int right = 2;
                    int bottom = dgcs.Padding.Bottom;
                    dgcs.Padding = new Padding(left, top, right, bottom);                    
                }
            }

            deseleccionarRowsGrillaStock();

            // With 3 rows or fewer, the scroll position is left as it is.
            if(this.dgvMovStock.Rows.Count > 3) 
            { 
                // Shows the last four rows. For example, with 10 rows the first displayed index is
                // 6, so rows 6 to 9 are visible.
                this.dgvMovStock.FirstDisplayedScrollingRowIndex = this.dgvMovStock.Rows.Count - 4;
            }            
        }

        /// <summary>
        /// Only the last row's selection is cleared. Any other selected rows stay selected.
        /// </summary>
        private void deseleccionarRowsGrillaStock()
        {
            if (this.dgvMovStock.Rows.Count > 0)
            { 
                this.dgvMovStock.Rows[this.dgvMovStock.Rows.Count - 1].Selected = false;
            }
        }

        private void dgvMovStock_MouseClick(object sender, MouseEventArgs e)
        {
            // A hit type of None means the click landed outside every cell, header and row.
            if (this.dgvMovStock.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
            {
                this.deseleccionarRowsGrillaStock();
            }
        }

    }
}
