/*
 * Builds and edits the price-list part of the article form. ArmarPrecios turns one price list into
 * rows of a DataTable, adding one row per unit of measure of ArticuloActual, or a single row when
 * the article has none. Prices are rounded by CalcularPrecio and taxed through CalcularIVA. Grid
 * selection changes turn the edit and delete buttons on or off, and the add and edit actions open
 * dialogs and then rebuild the grid through CargarPreciosArticulo. Lists of a stored article are
 * reloaded through ArticuloNegocio, while lists of an unsaved article live only in
 * ArticuloActual.Listas_precio and are found again by Temp_id.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos : FormEx
    {
        #region Eventos
        /// <summary>
        /// Appends the price rows of one list to precios, or appends nothing when the article has
        /// no IVA and the IVA combo holds exento or a lower id; the base amount comes from sale
        /// price or average cost according to lista.Precio_base.
        /// </summary>
        private void ArmarPrecios(DataTable precios, ListaPrecio lista, short tipo_lista, bool fuerza_id_lista_padre = false)
        {
            decimal costo = 0, preciomonlocal = 0;
            int id = lista.Id;
            // For automatic (ARBOL) lists the row carries Id_precio_lista instead of lista.Id, unless
            // fuerza_id_lista_padre keeps lista.Id.
            if (!fuerza_id_lista_padre)
            {
                if (tipo_lista == (short)ListaPrecio.TipoLista.Automatica)
                    id = lista.Id_precio_lista;
            }
            // The row label falls back from the stored description to the text box, then to a
            // fixed text, so concepto_timbrado is never empty.
            string articulo = ArticuloActual.Descripcion;
            if (String.IsNullOrEmpty(articulo))
                articulo = txtDescripcion.Text;
            if (String.IsNullOrEmpty(articulo))
                articulo = "SIN DESCRIPCION";
            // Starts as exento but is only kept if the article already has an IVA; otherwise the
            // combo must hold a higher id or the method stops.
            IVA iva = new IVA(IVA.EXENTO);
            if (ArticuloActual.Iva != null)
                iva = ArticuloActual.Iva;
            else
            {
                if (cmbIVA.GetIdSelectedItem() > (int)IVA.EXENTO)
                    iva = new IVA((short)cmbIVA.GetIdSelectedItem());
                else
                    return;
            }

            // Internal taxes are per unit; a failed parse of the text box leaves imp_internos at
            // 0.
            decimal imp_internos = ArticuloActual.Imp_internos_valor_neto;
            if (imp_internos == 0)
            {
                decimal.TryParse(txtImpInternosMonto.Text, out imp_internos);
            }

            // This row is only filled by the single-row path below; the per-unit loop makes its
            // own rows.
            DataRow fila = precios.NewRow();
            if (ArticuloActual.UnidadesMedidas != null && ArticuloActual.UnidadesMedidas.Count > 0)
            {
                foreach (UnidadMedida um in ArticuloActual.UnidadesMedidas)
                {
                    costo = 0;
                    // Any Precio_base other than Venta or Costo leaves costo at 0 for this unit.
                    switch (lista.Precio_base)
                    {
                        case ListaPrecio.PrecioBase.Venta:
                            costo = um.Precio_venta;
                            break;
                        case ListaPrecio.PrecioBase.Costo:
                            // A non-positive average cost is overwritten on the unit object itself
                            // with its sale price, so the change persists on ArticuloActual.
                            if (um.Costo_promedio <= 0)
                                um.Costo_promedio = um.Precio_venta;
                            costo = um.Costo_promedio;
                            break;
                    }
                    fila = precios.NewRow();
                    preciomonlocal = CalcularPrecio(costo, lista, um);
                    if (ArticuloActual.Moneda != null)
                    {
                        // Converts to local currency, e.g. a computed 100 with a currency factor
                        // of 2 gives 200.
                        if (ArticuloActual.Moneda.Factor != 1)
                        {
                            preciomonlocal = (preciomonlocal * ArticuloActual.Moneda.Factor);
                        }
                    }
                    fila["articulo_id"] = id;
                    fila["tipo_lista"] = tipo_lista;
                    fila["concepto_timbrado"] = articulo;
                    fila["concepto_timbrado_extendido"] = lista.Nombre;
                    fila["unidad"] = um.Nombre;
                    // Stored as text formatted with the company numeric format, not as a number.
                    fila["Factor"] = um.Factor.ToString(Configuracion.FormatoNumericoEmpresa);
                    fila["precio"] = preciomonlocal;
                    // Internal taxes scale with the unit size: with imp_internos 1.5 and a unit
                    // factor of 6, 9 is added to the IVA amount.
                    fila["impuesto"] = CalcularIVA(iva, preciomonlocal) + (um.Factor * imp_internos);
                    fila["temp_id"] = lista.Temp_id;
                    // A zero price is flagged as 1 in fijado, any other price as 0.
                    fila["fijado"] = (preciomonlocal == 0).ToInt();
                    fila["es_lista_articulo"] = (id != 0).ToInt();
                    precios.Rows.Add(fila);
                }
                // Units of measure replace the single row entirely, so the row built below is
                // never added for such articles.
                return;
            }
            switch (lista.Precio_base)
            {
                case ListaPrecio.PrecioBase.Venta:
                    preciomonlocal = ArticuloActual.Precio_venta_moneda_local;
                    if (preciomonlocal == 0)
                        decimal.TryParse(txtPrecioVenta.Text, out preciomonlocal);
                    if (preciomonlocal == 0)
                        if (cmbMoneda.GetSelectedItem<Moneda>() != null)
                        {
                            preciomonlocal = (preciomonlocal * cmbMoneda.GetSelectedItem<Moneda>().Factor);
                        }
                    break;
                case ListaPrecio.PrecioBase.Costo:
                    // Cost falls back in order to the cost text box, the stored local sale price
                    // and then the sale price text box, stopping at the first nonzero value.
                    preciomonlocal = ArticuloActual.Costo_promedio_moneda_local; 
                    if (preciomonlocal == 0)
                        decimal.TryParse(txtCostoNeto.Text, out preciomonlocal);
                    if (preciomonlocal == 0)
                        preciomonlocal = ArticuloActual.Precio_venta_moneda_local;
                    if (preciomonlocal == 0) 
                        decimal.TryParse(txtPrecioVenta.Text, out preciomonlocal);
                    if (preciomonlocal == 0)
                        if (cmbMoneda.GetSelectedItem<Moneda>() != null)
                        {
                            preciomonlocal = (preciomonlocal * cmbMoneda.GetSelectedItem<Moneda>().Factor);
                        }
                    break;
            }
            // No unit is passed, so CalcularPrecio applies the list without a unit of measure.
            decimal preciomoneda = CalcularPrecio(preciomonlocal, lista);
            fila["articulo_id"] = id;
            fila["tipo_lista"] = tipo_lista;
            fila["concepto_timbrado"] = articulo;
            fila["concepto_timbrado_extendido"] = lista.Nombre;
            fila["unidad"] = String.Empty;
            // DBNull marks a row that belongs to no unit of measure, unlike the formatted factor
            // of per-unit rows.
            fila["Factor"] = DBNull.Value;
            fila["precio"] = preciomoneda;
            // Internal taxes are added once here, since no unit factor applies.
            fila["impuesto"] = CalcularIVA(iva, preciomoneda) + imp_internos;
            fila["temp_id"] = lista.Temp_id;
            fila["fijado"] = (preciomoneda == 0).ToInt();
            fila["es_lista_articulo"] = (id != 0).ToInt();
            precios.Rows.Add(fila);
        }
        private decimal CalcularPrecio(decimal precio, ListaPrecio lista, UnidadMedida unidad_medida = null)
        {
            // Always rounds the list price to the configured number of decimals, Decimales_n.
            return Utils.redondear(ArticuloNegocio.CalcularPrecioLista(precio, lista, unidad_medida, true), Configuracion.Parametros.Decimales_n, true);
        }
        private void dgvPreciosVenta_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void dgvPreciosVenta_SelectionChanged(object sender, EventArgs e)
        {
            // Ignores selection changes raised while the lists are being built into the grid.
            if (this._armandoListas) return;
            RevisarEdicionPrecio();
        }
        /// <summary>
        /// Disables both buttons outside edit mode; in edit mode it only enables them, leaving them
        /// unchanged when no row or the first row is current or nothing is selected.
        /// </summary>
        private void RevisarEdicionPrecio()
        {                       
            if (!modificandoABM)
            {
                btnEditarPrecio.Enabled = false;
                btnEliminarPrecio.Enabled = false;
            }
            else
            {
                if (dgvPreciosVenta.CurrentRow != null)
                {
                    // Index 0 is excluded, so the first grid row can never turn the buttons on.
                    if (dgvPreciosVenta.CurrentRow.Index > 0)
                    {
                        if (dgvPreciosVenta.SelectedRows.Count > 0)
                        {
                            // Every list type, including unknown ones, enables both buttons the
                            // same way.
                            switch (ObtenerTipoListaSeleccionada())
                            {
                                case (short)ListaPrecio.TipoLista.Automatica:
                                    btnEditarPrecio.Enabled = true;
                                    btnEliminarPrecio.Enabled = true;
                                    break;
                                case (short)ListaPrecio.TipoLista.Manual:                                    
                                    btnEditarPrecio.Enabled = true;
                                    btnEliminarPrecio.Enabled = true;
                                    break;
                                default:
                                    btnEditarPrecio.Enabled = true;
                                    btnEliminarPrecio.Enabled = true;
                                    break;
                            }
                        }
                    }
                }
            }
        }
        private void btnAgregarPrecio_Click(object sender, EventArgs e)
        {
            AgregarPrecio();
        }
        private void btnEditarPrecio_Click(object sender, EventArgs e)
        {
            EditarPrecio();
        }
        private void btnEliminarPrecio_Click(object sender, EventArgs e)
        {
            EliminarPrecio();
        }
        #endregion

        #region Acciones
        /// <summary>
        /// Opens the add dialog with an empty list, then refreshes the grid whether or not the
        /// dialog saved anything.
        /// </summary>
        private void AgregarPrecio()
        {
            ListaPrecio lista = new ListaPrecio();
            frmAgregarEditarPrecio f = new frmAgregarEditarPrecio(ArticuloActual, lista);
            DialogResult dr = f.ShowDialog();
            // A stored article reloads its special prices from ArticuloNegocio; an unsaved one
            // keeps the new list in memory instead.
            if (ArticuloActual.Id > 0)
            {
                ArticuloNegocio.CargarPreciosEspeciales(ArticuloActual);
            }
            else if(f.lista_generada_o_editada != null)
            {
                Random r = new Random();
                // One bound is negative and the other positive, so their sum cannot overflow int.
                int temp_id_desde = r.Next(int.MinValue, -1);
                int temp_id_hasta = r.Next(1, int.MaxValue);
                f.lista_generada_o_editada.Temp_id = (temp_id_desde + temp_id_hasta);
                ArticuloActual.Listas_precio.Add(f.lista_generada_o_editada);
            }
            // Rebuilds the price grid with 0 as the row argument.
            this.CargarPreciosArticulo(0);
        }
        /// <summary>
        /// Opens the editor that matches the selected row, then rebuilds the grid with the same row
        /// index.
        /// </summary>
        private void EditarPrecio()
        {
            int row_index = this.ObtenerRowIndex();
            int id_lista = this.ObtenerIDListaSeleccionada();
            short tipo_lista = this.ObtenerTipoListaSeleccionada();
            string nombre_padre = this.ObtenerNombreListaSeleccionada();
            
            // A positive id means a stored list; otherwise the row is an in-memory list found by
            // its Temp_id.
            if (id_lista > 0)
            {
                switch (tipo_lista)
                {
                    case (short)ListaPrecio.TipoLista.Automatica:                        
                        ListaPrecio lista = new ListaPrecio(id_lista, ArticuloActual.Id, (int)ListaPrecio.TipoLista.Automatica);
                        frmAgregarEditarPrecio f = new frmAgregarEditarPrecio(ArticuloActual, lista);
                        DialogResult dr = f.ShowDialog();
                        break;
                    case (short)ListaPrecio.TipoLista.Manual:
                        // Manual lists open their own dialog and get their name from the selected
                        // row.
                        ListaPrecio lista_manual = new ListaPrecio(0, ArticuloActual.Id, id_lista);
                        lista_manual.Nombre = nombre_padre;
                        if (lista_manual.Id == 0)
                        {
                            // A zero fixed price is preset to the article's sale price before the
                            // dialog opens.
                            if (lista_manual.Precio_fijo == 0)
                                lista_manual.Precio_fijo = ArticuloActual.Precio_venta;
                        }
                        frmAgregarEditarPrecioManual f_manual = new frmAgregarEditarPrecioManual(ArticuloActual, lista_manual);
                        DialogResult dr_m = f_manual.ShowDialog();
                        break;
                }
                // Runs after any list type, including ones that opened no dialog.
                ArticuloNegocio.CargarPreciosEspeciales(ArticuloActual);
                this.CargarPreciosArticulo(row_index);
            }
            else
            {
                // A zero temp id matches no in-memory list, so nothing opens.
                int temp_id = ObtenerTempIDListaSeleccionada();
                if (temp_id != 0)
                {
                    ListaPrecio lista_gen = (from li in ArticuloActual.Listas_precio
                                         where li.Temp_id == temp_id
                                         select li).FirstOrDefault();
                    if (lista_gen != null)
                    {
                        frmAgregarEditarPrecio f = new frmAgregarEditarPrecio(ArticuloActual, lista_gen);
                        DialogResult dr = f.ShowDialog();
                        // No reload from ArticuloNegocio here, as in-memory lists exist only in
                        // ArticuloActual.Listas_precio.
                        this.CargarPreciosArticulo(row_index);
                    }
                }
            }
        }
        #endregion
    }
}
