/*
 * Fills the article maintenance form's secondary sections from ArticuloActual: the unit-of-measure
 * grid, the barcode list, the sale price grid, the supplier grid and the photos. The state shared
 * across these methods is ArticuloActual, plus the dgvPreciosVenta selection that the helper
 * methods read by column name. Price list deletion depends on those helpers: a non-zero Id marks a
 * stored list, which is deleted through the business layer, while a non-zero TempID marks a list
 * that exists only in memory. In both cases the price grid is then rebuilt with
 * CargarPreciosArticulo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;
using System.ComponentModel;

namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos : FormEx
    {
        #region Artículo

        /// <summary>
        /// Compares tabs by their Text. Re-entering the form on the tab recorded in ultimo_tab
        /// returns early. On the first entry ultimo_tab is null, so the check is skipped.
        /// </summary>
        void FrmABMArticulos_Enter(object sender, EventArgs e)
        {
            if (ultimo_tab != null)
            {

                if (ultimo_tab.Text == tabControl1.SelectedTab.Text)
                {
                    return;
                }
            }

            ultimo_tab = tabControl1.SelectedTab;

            // Prices are reloaded only while modificandoABM is set, and only when the selected
            // tab's text is exactly "Precios".
            if (ultimo_tab.Text == "Precios" && modificandoABM)
            {
                CargarPreciosArticulo(modificadorID);
            }
        }

        #endregion

        #region Unidades de medida

        void LeerUnidadesMedidaArticulo()
        {
            // Clearing the binding first leaves the grid empty when there is no article or the
            // article has no units.
            dgvUnidadesMedida.DataSource = null;

            if (ArticuloActual != null)
            {
                if (ArticuloActual.UnidadesMedidas != null)
                {
                    if (ArticuloActual.UnidadesMedidas.Count > 0)
                    {
                        dgvUnidadesMedida.DataSource = ArticuloActual.UnidadesMedidas;

                        foreach (DataGridViewColumn col in dgvUnidadesMedida.Columns)
                        {
                            // Every column gets the same fill weight, so none is wider by weight.
                            col.FillWeight = 1;

                            switch (col.Name)
                            {
                                // Id, Activo, Codigo and Cantidad are hidden. Nombre uses the
                                // company numeric format, and every other bound column uses the
                                // percentage format.
                                case "Id":
                                    col.Visible = false;
                                    break;
                                case "Activo":
                                    col.Visible = false;
                                    break;
                                case "Codigo":
                                    col.Visible = false;
                                    break;
                                case "Cantidad":
                                    col.Visible = false;
                                    break;
                                case "Nombre":
                                    col.DefaultCellStyle.Format = Configuracion.FormatoNumericoEmpresa;
                                    break;
                                default:
                                    col.DefaultCellStyle.Format = Configuracion.FormatoPorcentual;
                                    break;
                            }
                        }

                        foreach (DataGridViewRow row in dgvUnidadesMedida.Rows)
                        {
                            // Equals(object, object) compares the boxed cell value with the
                            // literal by string value. The row whose Nombre is "Unidad" stays
                            // bound but is not shown.
                            if (Equals(row.Cells["Nombre"].Value, "Unidad"))
                            {
                                row.Visible = false;
                            }

                            // Every row is made read-only, so the units cannot be edited from this
                            // grid.
                            row.ReadOnly = true;
                        }
                    }
                }
            }
        }

        #endregion

        #region Códigos de barra

        private void CargarCodigosBarra()
        {
            if (this.ArticuloActual != null)
            {
                if (this.ArticuloActual.Codigos_barra != null)
                {
                    // Only an article with a positive Id is reloaded from the business layer. A
                    // new article keeps its in-memory barcode list. Codigos_barra must already be
                    // non-null, or nothing is bound at all.
                    if (this.ArticuloActual.Id > 0)
                    {
                        this.ArticuloActual.Codigos_barra = new System.ComponentModel.BindingList<CodigoBarrasArticulo>(CodigoBarrasArticuloNegocio.CargarCodigosBarraArticulo(CodigoBarrasArticuloNegocio.Cargar.ConArticulo, this.ArticuloActual.Id));
                    }

                    lstCodigosBarra.DataSource = this.ArticuloActual.Codigos_barra;
                    lstCodigosBarra.ValueMember = "Id";
                    lstCodigosBarra.DisplayMember = "Codigo";
                    lstCodigosBarra.QuitarSeleccion();
                }
            }
        }

        #endregion

        #region Listas de Precio

        #region Eliminar Precios

        /// <summary>
        /// The Id column is tried first. A positive Id means the list is stored, so it is deleted
        /// through TablasGeneralesNegocio. Otherwise TempID identifies an unsaved list, which is
        /// removed from ArticuloActual.Listas_precio. When both values are 0 nothing happens, and
        /// cancelling the confirmation also leaves the data untouched.
        /// </summary>
        void EliminarPrecio()
        {
            int temp_id;

            int id = this.ObtenerIDListaSeleccionada();

            if (id > 0)
            {
                // The list name shown in the confirmation comes from this ListaPrecio, built from
                // the selected id, the article id and 0.
                var lp = new ListaPrecio(id, this.ArticuloActual.Id, 0);

                if (MessageBox.Show("Eliminar la lista de precio '" + lp.Nombre + "'", "¿Está seguro?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    TablasGeneralesNegocio.EliminarListaPrecio(lp, ArticuloActual.Id);

                    // ArticuloNegocio.CargarPreciosEspeciales runs on ArticuloActual before
                    // CargarPreciosArticulo rebuilds the grid after the delete.
                    ArticuloNegocio.CargarPreciosEspeciales(ArticuloActual);

                    CargarPreciosArticulo(modificadorID);

                    DialogResult result = MessageBox.Show("Precio eliminado correctamente", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                temp_id = this.ObtenerTempIDListaSeleccionada();

                if (temp_id > 0)
                {
                    // FirstOrDefault yields null when no list has that Temp_id, and that case is
                    // skipped below.
                    var lp = ArticuloActual.Listas_precio.Where(l => l.Temp_id == temp_id).FirstOrDefault();

                    if (lp != null)
                    {
                        if (MessageBox.Show("Eliminar la lista de precio '" + lp.Nombre + "'", "¿Está seguro?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            bool result = ArticuloActual.Listas_precio.Remove(lp);

                            CargarPreciosArticulo(modificadorID);

                            DialogResult r = MessageBox.Show("Precio eliminado correctamente", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }

        #endregion

        #region Datos del DataGrid

        /// <summary>
        /// Returns 0 when there are no rows or no selected cell. It also returns 0 when the Id cell
        /// does not unbox to int (for example null), because the empty catch swallows the error.
        /// EliminarPrecio treats 0 as meaning the list is not stored.
        /// </summary>
        private int ObtenerIDListaSeleccionada()
        {
            int id = 0;

            if (dgvPreciosVenta.Rows != null)
            {
                if (dgvPreciosVenta.Rows.Count > 0)
                {
                    if (dgvPreciosVenta.SelectedCells.Count > 0)
                    {
                        try
                        {
                            id = (int)dgvPreciosVenta["Id", ObtenerRowIndex()].Value;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return id;
        }

        /// <summary>
        /// The cell value must be boxed exactly as short for the unboxing cast to succeed. Any
        /// other type, or null, leaves TipoListaPrecio.None.
        /// </summary>
        private short ObtenerTipoListaSeleccionada()
        {
            short id = (short)TipoListaPrecio.None;

            if (dgvPreciosVenta.Rows != null)
            {
                if (dgvPreciosVenta.Rows.Count > 0)
                {
                    if (dgvPreciosVenta.SelectedCells.Count > 0)
                    {
                        try
                        {
                            id = (short)dgvPreciosVenta["TipoLista", dgvPreciosVenta.SelectedCells[0].RowIndex].Value;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return id;
        }

        /// <summary>
        /// Falls back to an empty string when nothing is selected or the Nombre cell does not cast
        /// to string.
        /// </summary>
        private string ObtenerNombreListaSeleccionada()
        {
            string nombre = string.Empty;

            if (dgvPreciosVenta.Rows != null)
            {
                if (dgvPreciosVenta.Rows.Count > 0)
                {
                    if (dgvPreciosVenta.SelectedCells.Count > 0)
                    {
                        try
                        {
                            nombre = (string)dgvPreciosVenta["Nombre", dgvPreciosVenta.SelectedCells[0].RowIndex].Value;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return nombre;
        }

        /// <summary>
        /// The row is taken from the first selected cell. Because 0 is also the index of the first
        /// row, callers check SelectedCells themselves before using the result.
        /// </summary>
        private int ObtenerRowIndex()
        {
            int id = 0;

            if (dgvPreciosVenta.Rows != null)
            {
                if (dgvPreciosVenta.Rows.Count > 0)
                {
                    if (dgvPreciosVenta.SelectedCells.Count > 0)
                    {
                        id = dgvPreciosVenta.SelectedCells[0].RowIndex;
                    }
                }
            }

            return id;
        }

        /// <summary>
        /// Same pattern as ObtenerIDListaSeleccionada, but it reads the TempID column. It returns 0
        /// when the column, the value or the selection is missing.
        /// </summary>
        private int ObtenerTempIDListaSeleccionada()
        {
            int tempid = 0;

            if (this.dgvPreciosVenta.Rows != null)
            {
                if (this.dgvPreciosVenta.Rows.Count > 0)
                {
                    if (this.dgvPreciosVenta.SelectedCells.Count > 0)
                    {
                        try
                        {
                            tempid = (int)dgvPreciosVenta["TempID", ObtenerRowIndex()].Value;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return tempid;
        }

        #endregion

        #endregion

        #region Proveedores

        void CargarProveedoresArticulos()
        {
            dgvProveedoresAsociados.ReadOnly = false;

            // Suppliers are copied into a new BindingList, ordered ascending by Precio_proveedor,
            // so the cheapest supplier comes first. ArticuloActual.Proveedores must not be null,
            // because OrderBy throws on a null source.
            this.ProveedoresArticulos = new BindingList<ProveedorArticulo>(this.ArticuloActual.Proveedores.OrderBy(ap => ap.Precio_proveedor).ToList());

            // Setting DataSource to null first drops the previous binding, so the grid rebuilds
            // its rows and columns from the new list.
            this.dgvProveedoresAsociados.DataSource = null;
            this.dgvProveedoresAsociados.DataSource = this.ProveedoresArticulos;

            // Formatting runs after binding, because the columns it works on are generated by the
            // binding.
            FormatearGrillaProveedores();

            // CalcularPreciosPromedio(true) runs only after the grid holds the sorted suppliers.
            CalcularPreciosPromedio(true);
        }

        #endregion

        #region Cargar del Artículo

        /// <summary>
        /// Opción para cargar solo las fotografias del artículo
        /// </summary>
        private void CargarFotografias()
        {
            // Replaces any in-memory photo list with the one the business layer loads for
            // ArticuloActual.Id. Only the first photo is displayed, and an empty or null result
            // leaves the displayed photo unchanged.
            this.ArticuloActual.Fotografias = FotografiaArticuloNegocio.CargarFotografiasArticulo(FotografiaArticuloNegocio.Cargar.ConArticulo, this.ArticuloActual.Id);

            if (this.ArticuloActual.Fotografias != null)
            {
                if (this.ArticuloActual.Fotografias.Count > 0)
                {
                    CargarFoto(this.ArticuloActual.Fotografias[0].Fotografia);
                }
            }
        }

        #endregion
    }
}
