/*
 * Rebuilds the article form's sales-price grid from scratch. CargarPreciosArticulo fills a
 * DataTable with fixed columns by calling ArmarPrecios in two passes: first for general price
 * lists the article has no price in, then for each of the article's own prices. It then sorts the
 * rows so default prices come first and binds the result to dgvPreciosVenta. After that it sets
 * headers and formats, and calls colorearListasPrecio, deseleccionarRowsPreciosVenta and
 * RevisarEdicionPrecio in that order. The _armandoListas flag is true during the rebuild and reset
 * afterwards, even when the try block's exception is swallowed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Linq;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos : FormEx
    {
        /// <summary>
        /// With rowIndex above 0, that row is scrolled to and selected after rebuilding; the
        /// default 0 leaves nothing selected, so row 0 can never be restored this way.
        /// </summary>
        private void CargarPreciosArticulo(int rowIndex = 0)
        {
            // Stays true for the whole rebuild and is cleared only at the very end of the method.
            _armandoListas = true;

            // The old DataSource must be detached first, because DataGridView throws on Rows.Clear
            // while the grid is data-bound.
            dgvPreciosVenta.DataSource = null;
            dgvPreciosVenta.Rows.Clear();
            dgvPreciosVenta.Enabled = false;
            DataTable dt = new DataTable();
            // These column names are also the keys used below to hide, title and format grid
            // columns, so renaming one means changing every use.
            DataColumn sistemaCol = new DataColumn("clSistema", System.Type.GetType("System.Int32"));
            dt.Columns.Add(sistemaCol);
            DataColumn calculadoCol = new DataColumn("clPrecioCalculado", System.Type.GetType("System.Int16"));
            dt.Columns.Add(calculadoCol);
            DataColumn monedaCol = new DataColumn("clDesMon", System.Type.GetType("System.String"));
            dt.Columns.Add(monedaCol);
            DataColumn descripcionCol = new DataColumn("clDescripcionPrecios", System.Type.GetType("System.String"));
            dt.Columns.Add(descripcionCol);
            DataColumn porcUtilidadCol = new DataColumn("clPorcUtilidad", System.Type.GetType("System.String"));
            dt.Columns.Add(porcUtilidadCol);
            DataColumn precioCol = new DataColumn("clPrecio", System.Type.GetType("System.Decimal"));
            dt.Columns.Add(precioCol);
            DataColumn precioIvaCol = new DataColumn("clPrecioIva", System.Type.GetType("System.Decimal"));
            dt.Columns.Add(precioIvaCol);
            DataColumn gananciaCol = new DataColumn("clGanancia", System.Type.GetType("System.Decimal"));
            dt.Columns.Add(gananciaCol);
            DataColumn utilidadCol = new DataColumn("clUtilidad", System.Type.GetType("System.Int32"));
            dt.Columns.Add(utilidadCol);
            DataColumn predeterminadoCol = new DataColumn("clPrecioPredeterminado", System.Type.GetType("System.Int32"));
            dt.Columns.Add(predeterminadoCol);
            DataColumn verMasCol = new DataColumn("clVerMas", System.Type.GetType("System.Int32"));
            dt.Columns.Add(verMasCol);
            
            try
            {
                // A null list becomes empty so the Where count and the later foreach cannot fail.
                if (ArticuloActual.Listas_precio == null)
                    ArticuloActual.Listas_precio = new List<ListaPrecio>();

                foreach (ListaPrecio lista in DatosGenerales.listas_precio)
                {                    
                    // Counts how many of the article's prices point at this general list through
                    // Id_precio_lista.
                    int precios = ArticuloActual.Listas_precio.Where(x => x.Id_precio_lista == lista.Id).Count();

                    // A list gets a row when its Id is 0 or less, or when the article has no price
                    // for it. For example, Id 3 with one article price is skipped, while Id 0 with
                    // one price is added with calcular false.
                    if (lista.Id <= 0 || precios <= 0)
                    {
                        bool calcular = false;
                        if (precios < 1)
                            calcular = true;

                        // Manual lists go to the Manual column value; all others go to Automatica.
                        short col = (short)ColPrecios.Automatica;
                        if (lista.Es_manual)
                            col = (short)ColPrecios.Manual;

                        // The shared list object carries the article's utility percentage only
                        // while its row is built, then goes back to 0.
                        lista.Porcentaje_articulo = ArticuloActual.Utilidad_Porcentual;
                        ArmarPrecios(dt, lista, col, calcular);
                        lista.Porcentaje_articulo = 0;
                    }
                }

                // Each of the article's own prices always gets a row, built with calcular true.
                foreach (var precio in ArticuloActual.Listas_precio)
                {
                    precio.Porcentaje_articulo = ArticuloActual.Utilidad_Porcentual;
                    // A price that refers to another price list (Id_precio_lista > 0) is built as a
                    // manual list row; all others as an automatic list row.
                    if (precio.Id_precio_lista > 0)
                        ArmarPrecios(dt, precio, (short)ColPrecios.Manual, true);
                    else
                        ArmarPrecios(dt, precio, (short)ColPrecios.Automatica, true);
                    precio.Porcentaje_articulo = 0;
                }

                // Sorting on clPrecioPredeterminado descending and copying through ToTable puts
                // default-price rows first in the bound table.
                DataView dv = new DataView(dt);
                dv.Sort = "clPrecioPredeterminado DESC";                
                DataTable newTable = dv.ToTable();

                dgvPreciosVenta.DataSource = newTable;
                dgvPreciosVenta.Enabled = true;

                // Column setup only runs when binding produced columns.
                if (dgvPreciosVenta.Columns != null && dgvPreciosVenta.Columns.Count > 0)
                {
                    dgvPreciosVenta.Columns["clSistema"].Visible = false;
                    dgvPreciosVenta.Columns["clPrecioCalculado"].Visible = false;
                    dgvPreciosVenta.Columns["clUtilidad"].Visible = false;
                    dgvPreciosVenta.Columns["clPrecioPredeterminado"].Visible = false;
                    dgvPreciosVenta.Columns["clVerMas"].Visible = false;

                    dgvPreciosVenta.Columns["clDescripcionPrecios"].HeaderText = ResourceStrings.GetString(161589);
                    dgvPreciosVenta.Columns["clDescripcionPrecios"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                    dgvPreciosVenta.Columns["clDesMon"].HeaderText = ResourceStrings.GetString(68394);
                    dgvPreciosVenta.Columns["clDesMon"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                    dgvPreciosVenta.Columns["clPorcUtilidad"].HeaderText = ResourceStrings.GetString(161600);
                    dgvPreciosVenta.Columns["clPorcUtilidad"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                    dgvPreciosVenta.Columns["clPrecio"].HeaderText = ResourceStrings.GetString(69584);
                    dgvPreciosVenta.Columns["clPrecio"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // Price amounts use the company-wide numeric format from Configuracion.
                    dgvPreciosVenta.Columns["clPrecio"].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;

                    dgvPreciosVenta.Columns["clPrecioIva"].HeaderText = ResourceStrings.GetString(161619);
                    dgvPreciosVenta.Columns["clPrecioIva"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    dgvPreciosVenta.Columns["clPrecioIva"].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    dgvPreciosVenta.Columns["clPrecioIva"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvPreciosVenta.Columns["clPrecioIva"].DefaultCellStyle.Font = new Font(dgvPreciosVenta.Font, FontStyle.Bold);

                    dgvPreciosVenta.Columns["clGanancia"].HeaderText = ResourceStrings.GetString(161644);
                    dgvPreciosVenta.Columns["clGanancia"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    dgvPreciosVenta.Columns["clGanancia"].DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                    dgvPreciosVenta.Columns["clGanancia"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvPreciosVenta.Columns["clGanancia"].DefaultCellStyle.Font = new Font(dgvPreciosVenta.Font, FontStyle.Bold);
                    dgvPreciosVenta.Columns["clGanancia"].DefaultCellStyle.ForeColor = Color.Blue;
                }
                                
                // Coloring and deselection run after binding, since they act on the grid's current
                // rows.
                colorearListasPrecio();
                deseleccionarRowsPreciosVenta();

                // rowIndex refers to the sorted table; an index past the last row throws, which
                // the empty catch absorbs, so RevisarEdicionPrecio is then skipped.
                if (rowIndex > 0)
                {
                    dgvPreciosVenta.FirstDisplayedScrollingRowIndex = rowIndex;
                    dgvPreciosVenta.Rows[rowIndex].Selected = true;
                }
                RevisarEdicionPrecio();
            }
            catch { }
            // Reached both after success and after any exception swallowed by the catch.
            _armandoListas = false;
        }
    }
}
