/*
 * Handles the end of a cell edit in the article-cost grid of this form. It rebuilds an Articulo
 * from the edited row and reads the typed number. Depending on _costoModificado, it saves the
 * article's net cost, the supplier's discount or the supplier's price; the last two recompute the
 * average cost from the supplier list. Saving only happens while the form flag graba_precio is
 * true, and a save clears it. When nothing is saved, the editable cell is reset from the row's
 * stored values. Afterwards editing moves on to the next row unless interrumpir_edicion asks to
 * stop once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using ExcelDataReader;
using System.Data;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmCostosProveedores : FormEx
    {
        /// <summary>
        /// Runs after each grid cell edit. Three steps run in order: save or revert the edited
        /// value, honour a one-shot stop request, then advance to the next row.
        /// </summary>
        private void dgvItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // listado de acciones que pueden actualizar precio de proveedores
            if (dgvArticulos.Rows[e.RowIndex].Cells["Id1"].Value != null)
            {
                // The direct cast needs the cell to hold a boxed Int32. Rows without a positive id
                // skip saving and reverting but still reach the advance step below.
                if ((Int32)dgvArticulos.Rows[e.RowIndex].Cells["Id1"].Value > 0)
                {
                    // The article comes from the row's own cells, not from storage, so its cost
                    // and sale price are whatever the grid currently shows.
                    Articulo a = ParsearArticulo(e.RowIndex);

                    // -1 means "no usable value": only zero or more gets saved, so a typed -5 is
                    // handled the same as unreadable text.
                    decimal nuevo_valor = -1;
                    // Decides at the end whether the editable cell must be put back to its stored
                    // value.
                    Boolean precio_grabado = false;

                    try
                    {
                        // A failed parse sets nuevo_valor back to -1, so an unreadable entry is
                        // not saved. The -1 start also survives when reading the cell throws.
                        if (!Decimal.TryParse(dgvArticulos.Rows[e.RowIndex].Cells[_columna_editable].Value.AsString(), out nuevo_valor))
                            nuevo_valor = -1;
                    }
                    catch
                    {
                    }

                    // graba_precio is form state set outside this method. While it is false
                    // nothing is saved and the cell always reverts.
                    if (graba_precio == true)
                    {
                        // grabar los precios
                        if (a.Id > 0)
                        {
                            // Zero passes, so a cost, discount or price of 0 can be saved.
                            if (nuevo_valor >= 0)
                            {
                                switch (_costoModificado)
                                {
                                    // Costo_promedio here was read from the row's Costo cell, so
                                    // the comparison is against the displayed cost.
                                    case CostoModificado.CostoNetoArticulo:
                                        // este el caso mas sencillo. solo actualizar el costo y el precio. no hay que modificar el costo del prov
                                        if (a.Costo_promedio != nuevo_valor)
                                        {
                                            // The helper receives the article and new cost;
                                            // ReflejarPreciosArticuloGrilla then copies
                                            // Costo_promedio and Precio_venta from the same object
                                            // back into the row.
                                            ActualizarCostoYCalcularPrecioVentaSegunGanancia(a, nuevo_valor);
                                            ReflejarPreciosArticuloGrilla(a, e.RowIndex);
                                        }
                                        else
                                        {
                                            // solo actualizar la fecha de alta de costos
                                            if (chkActualizarFechaCosto.Checked)
                                            {
                                                // Both checkboxes must be ticked for an unchanged
                                                // value to still stamp the date and save.
                                                if (chkActualizarFechaSinCambios.Checked)
                                                {
                                                    // The stamped date is the one chosen in dtpFecha,
                                                    // not the current clock.
                                                    a.Ultimo_precio = dtpFecha.Value;
                                                    ArticuloNegocio.ActualizarCostosPrecios(a);
                                                }
                                            }
                                        }
                                        break;
                                    case CostoModificado.BonificacionProveedor:
                                        // Fills Proveedores from the row's supplier cells when the
                                        // article has none, so the discount lookup has an entry to
                                        // find.
                                        ParsearProveedorArticulo(a, e.RowIndex);
                                        // The discount helper recomputes the average cost itself
                                        // but does not touch the grid, which is why the row is
                                        // refreshed right after.
                                        ActualizarDescuentoProveedor(a, nuevo_valor);
                                        // actualizar dgv
                                        try
                                        {
                                            // Errors such as a missing Bonificacion column are
                                            // swallowed so the refresh below still runs.
                                            dgvArticulos.Rows[e.RowIndex].Cells["Bonificacion"].Value = nuevo_valor;
                                        }
                                        catch
                                        {
                                        }
                                        // Runs even when the discount was unchanged, rewriting the
                                        // same cost and sale price.
                                        ReflejarPreciosArticuloGrilla(a, e.RowIndex);
                                        break;
                                    case CostoModificado.PrecioProveedor:
                                        // Same preparation as the discount case: an article with
                                        // no supplier list gets a one-entry list built from the
                                        // row.
                                        ParsearProveedorArticulo(a, e.RowIndex);
                                        // por regla buscar el proveedor. si no esta se agrega aca.
                                        // si esta se actualiza y si existe calculo el costo
                                        if (a != null)
                                        {
                                            if (a.Id > 0)
                                            {
                                                // proveedor is the form-level supplier; without it,
                                                // or without a list, nothing is changed and the edit
                                                // still counts as saved.
                                                if (a.Proveedores != null && proveedor != null)
                                                {
                                                    // buscar al mismo proveedor
                                                    DeltaGestion.Objetos.ProveedorArticulo p_art = a.Proveedores.Where(p => p.Id_proveedor == proveedor.Id).FirstOrDefault();

                                                    // si esta se actualiza y si existe calculo el costo
                                                    if (p_art != null)
                                                    {
                                                        // An equal price is not written again and only the
                                                        // optional date stamp applies.
                                                        if (p_art.Precio_proveedor != nuevo_valor)
                                                        {
                                                            // editar proveedor
                                                            p_art.EstadoProveedor = ArticuloNegocio.EstadoProveedor.Editado;
                                                            // Marking the entry Editado before the assignment
                                                            // keeps it counted in the average below, which skips
                                                            // only Quitado entries.
                                                            p_art.Precio_proveedor = nuevo_valor;
                                                            // actualizar dgv
                                                            try
                                                            {
                                                                dgvArticulos.Rows[e.RowIndex].Cells["Precio"].Value = p_art.Precio_proveedor;
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            // The supplier list is passed on before the average
                                                            // is computed, so that call sees the new price.
                                                            ArticuloNegocio.ActualizarListaProveedores(a);

                                                            // calcular costo promedio
                                                            decimal nuevo_costo = 0; Int32 costos_n = 0;
                                                            // Averages Precio_final over all entries not marked
                                                            // Quitado. Example: entries of 100 and 110 give a
                                                            // sum of 210, n = 2, average 105, then rounded.
                                                            foreach (DeltaGestion.Objetos.ProveedorArticulo pr in a.Proveedores)
                                                            {
                                                                if (pr.EstadoProveedor != ArticuloNegocio.EstadoProveedor.Quitado)
                                                                {
                                                                    nuevo_costo = nuevo_costo + pr.Precio_final;
                                                                    costos_n += 1;
                                                                }
                                                            }


                                                            // A zero sum, for example when every entry is
                                                            // Quitado, leaves the article's cost and sale price
                                                            // untouched.
                                                            if (nuevo_costo > 0)
                                                            {
                                                                if (costos_n > 0)
                                                                {
                                                                    // Rounded with the configured decimal count and
                                                                    // whole-number setting before it becomes the new
                                                                    // cost.
                                                                    nuevo_costo = Utils.redondear((nuevo_costo / Convert.ToDecimal(costos_n)), Configuracion.Parametros.Decimales_n, Configuracion.Parametros.UsaEntero);
                                                                    // nuevo costo promedio
                                                                    ActualizarCostoYCalcularPrecioVentaSegunGanancia(a, nuevo_costo);
                                                                    // actualiza la grilla con el costo final
                                                                    ReflejarPreciosArticuloGrilla(a, e.RowIndex);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // solo actualizar la fecha de alta de costos
                                                            if (chkActualizarFechaCosto.Checked)
                                                            {
                                                                // As in the net-cost case, both boxes must be ticked
                                                                // to stamp the date on an unchanged price.
                                                                if (chkActualizarFechaSinCambios.Checked)
                                                                {
                                                                    a.Ultimo_precio = dtpFecha.Value;
                                                                    ArticuloNegocio.ActualizarCostosPrecios(a);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                // Clearing the flag means the next edit reverts instead of saving
                                // unless graba_precio is set true again.
                                graba_precio = false;
                                // Set whenever the switch was reached, even in branches that
                                // changed nothing, so those edits are not reverted.
                                precio_grabado = true;
                            }
                        }
                    }

                    // si no se grabo el precio, es necesario corregirlo
                    if (!precio_grabado)
                    {
                        // Puts the stored value back into the editable cell so an unsaved entry
                        // does not stay on screen.
                        switch (_costoModificado)
                        {
                            case CostoModificado.CostoNetoArticulo:
                                // reestablecer valor OCULTO, del codigo
                                dgvArticulos.Rows[e.RowIndex].Cells[_columna_editable].Value = a.Costo_promedio;
                                break;
                            case CostoModificado.BonificacionProveedor:
                                // reestablecer valor OCULTO, del codigo
                                dgvArticulos.Rows[e.RowIndex].Cells[_columna_editable].Value = dgvArticulos.Rows[e.RowIndex].Cells["Bonificacion"].Value;
                                break;
                            case CostoModificado.PrecioProveedor:
                                // reestablecer valor OCULTO, del codigo
                                dgvArticulos.Rows[e.RowIndex].Cells[_columna_editable].Value = dgvArticulos.Rows[e.RowIndex].Cells["Precio"].Value;
                                break;
                        }
                    }

                }

            }

            // A one-shot request to stop: it is cleared here, so the next edit advances normally
            // again.
            if (interrumpir_edicion == true)
            {
                interrumpir_edicion = false;
                return;
            }

            // continuar edicion. Ejemplo: establecer precios de region en mayorista
            if (dgvArticulos.Rows.Count > 1)
            {
                // verificar que en el proximo row hay articulo
                int siguienteFila = dgvArticulos.CurrentRow.Index + 1;
                // The next row is taken from CurrentRow, not from e.RowIndex. The check stops past
                // the last row without deselecting.
                if (siguienteFila < dgvArticulos.Rows.Count)
                {
                    // A next row with an empty editable cell ends the chain of edits, and the
                    // selection is cleared instead.
                    if (dgvArticulos.Rows[siguienteFila].Cells[_columna_editable].Value != null)
                    {
                        // seguir editando en el proximo row
                        editarPrecio(siguienteFila);
                    }
                    else
                    {
                        // Reached only when a following row exists but has no value to edit.
                        deseleccionarRows();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the article's cost and sale price into the row. Each write is wrapped separately
        /// so one failing column does not block the other.
        /// </summary>
        private void ReflejarPreciosArticuloGrilla(Articulo articulo, Int32 rowIndex)
        {
            try
            {
                dgvArticulos.Rows[rowIndex].Cells["Costo"].Value = articulo.Costo_promedio;
            }
            catch
            {
            }

            // mostrar en pesos
            try
            {
                // The sale price goes to the Precio_pesos column, the same one ParsearArticulo
                // reads it from.
                dgvArticulos.Rows[rowIndex].Cells["Precio_pesos"].Value = articulo.Precio_venta;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds an Articulo from the row's cells. Any value that fails to parse stays 0, or
        /// MinValue for the date. Proveedores is not filled here.
        /// </summary>
        private Articulo ParsearArticulo(Int32 rowIndex)
        {
            Int32 articulo_id = 0;
            decimal costo_promedio = 0;
            decimal iiee_valor = 0;
            Boolean iiee_porcentual = false; // 0 = precio   1 = porcentual
            decimal precio_venta = 0;
            DateTime ultimo_precio = DateTime.MinValue;

            // Parsed from text here, whereas the edit handler casts the same cell to Int32.
            Int32.TryParse(dgvArticulos.Rows[rowIndex].Cells["Id1"].Value.AsString(), out articulo_id);
            decimal.TryParse(dgvArticulos.Rows[rowIndex].Cells["Costo"].Value.AsString(), out costo_promedio);
            decimal.TryParse(dgvArticulos.Rows[rowIndex].Cells["IIEE_valor"].Value.AsString(), out iiee_valor);
            decimal.TryParse(dgvArticulos.Rows[rowIndex].Cells["Precio_pesos"].Value.AsString(), out precio_venta);

            // columna optativa
            if (dgvArticulos.Columns.Contains("IIEE_porcentual"))
            {
                // Only the exact text "X" marks the internal tax as a percentage; anything else
                // means a fixed amount.
                iiee_porcentual = dgvArticulos.Rows[rowIndex].Cells["IIEE_porcentual"].Value.AsString() == "X";
            }

            if (dgvArticulos.Columns.Contains("Ultimo_precio"))
            {
                // If the column is missing or the text does not parse, the date stays
                // DateTime.MinValue.
                DateTime.TryParse(dgvArticulos.Rows[rowIndex].Cells["Ultimo_precio"].Value.AsString(), out ultimo_precio);
            }

            // Only a positive id yields a filled article. Otherwise a default Articulo is
            // returned, and the caller's a.Id > 0 check skips saving.
            if (articulo_id > 0)
            {
                return new Articulo
                {
                    Id = articulo_id,
                    Costo_promedio = costo_promedio,
                    Imp_internos_monto = iiee_valor,
                    Imp_internos_es_porcentual = iiee_porcentual,
                    Precio_venta = precio_venta,
                    Ultimo_precio = ultimo_precio,
                };
            }
            return new Articulo();
        }

        /// <summary>
        /// Gives an article with a null or empty supplier list a single entry built from the row.
        /// An existing non-empty list is left as it is.
        /// </summary>
        private void ParsearProveedorArticulo(Articulo articulo, Int32 rowIndex)
        {
            // asegurarse que el articulo ya tiene la lista de proveedores
            if (articulo.Proveedores == null || articulo.Proveedores.Count < 1)
            {
                Int32 articulo_id = 0;
                // With no positive IdArticuloProveedor the list is not replaced, so a null list
                // stays null and the later supplier lookup is skipped.
                Int32.TryParse(dgvArticulos.Rows[rowIndex].Cells["IdArticuloProveedor"].Value.AsString(), out articulo_id);
                if (articulo_id > 0)
                {
                    string cod_prov_art = String.Empty;
                    if (dgvArticulos.Rows[rowIndex].Cells["Codigo_prov"].Value != null)
                    {
                        cod_prov_art = dgvArticulos.Rows[rowIndex].Cells["Codigo_prov"].Value.AsString();
                    }

                    decimal nuevo_precio = 0, nuevo_descuento = 0;
                    decimal.TryParse(dgvArticulos.Rows[rowIndex].Cells["Precio"].Value.AsString(), out nuevo_precio);
                    decimal.TryParse(dgvArticulos.Rows[rowIndex].Cells["Bonificacion"].Value.AsString(), out nuevo_descuento);

                    // The entry starts as Original; the update helpers switch it to Editado only
                    // when the value actually changes.
                    articulo.Proveedores = new List<ProveedorArticulo>
                        {
                            new ProveedorArticulo
                            {
                                Id = articulo_id,
                                Articulo = articulo,
                                Proveedor = proveedor,
                                Codigo_proveedor = cod_prov_art,
                                Precio_proveedor = nuevo_precio,
                                Bonificacion = nuevo_descuento,
                                EstadoProveedor = ArticuloNegocio.EstadoProveedor.Original
                            }
                        };
                }
            }
        }

        /// <summary>
        /// The discount counterpart of the price branch in the edit handler. It updates
        /// Bonificacion, passes the list on, and recomputes the average cost, but does not refresh
        /// the grid.
        /// </summary>
        private void ActualizarDescuentoProveedor(Articulo articulo, decimal nuevo_descuento)
        {
            if (articulo != null)
            {
                if (articulo.Proveedores != null && proveedor != null)
                {
                    // buscar al mismo proveedor
                    DeltaGestion.Objetos.ProveedorArticulo p_art = articulo.Proveedores.Where(p => p.Id_proveedor == proveedor.Id).FirstOrDefault();

                    // si esta se actualiza y si existe calculo el costo
                    if (p_art != null)
                    {
                        // An equal discount changes nothing except the optional date stamp.
                        if (p_art.Bonificacion != nuevo_descuento)
                        {
                            // editar proveedor
                            p_art.EstadoProveedor = ArticuloNegocio.EstadoProveedor.Editado;
                            p_art.Bonificacion = nuevo_descuento;
                            // Called before averaging so the changed discount is included in the
                            // supplier data.
                            ArticuloNegocio.ActualizarListaProveedores(articulo);

                            // calcular costo promedio
                            decimal nuevo_costo = 0; Int32 costos_n = 0;
                            // Same average as the price path: entries marked Quitado are excluded
                            // from both the sum and the count.
                            foreach (DeltaGestion.Objetos.ProveedorArticulo pr in articulo.Proveedores)
                            {
                                if (pr.EstadoProveedor != ArticuloNegocio.EstadoProveedor.Quitado)
                                {
                                    nuevo_costo = nuevo_costo + pr.Precio_final;
                                    costos_n += 1;
                                }
                            }


                            // A zero sum leaves the article's cost as it is, which also avoids
                            // dividing by zero.
                            if (nuevo_costo > 0)
                            {
                                if (costos_n > 0)
                                {
                                    // Example: Precio_final values of 90 and 96 sum to 186,
                                    // divided by 2 gives 93, then rounded with the configured
                                    // settings.
                                    nuevo_costo = Utils.redondear((nuevo_costo / Convert.ToDecimal(costos_n)), Configuracion.Parametros.Decimales_n, Configuracion.Parametros.UsaEntero);
                                    // nuevo costo promedio
                                    ActualizarCostoYCalcularPrecioVentaSegunGanancia(articulo, nuevo_costo);
                                }
                            }
                        }
                        else
                        {
                            // solo actualizar la fecha de alta de costos
                            if (chkActualizarFechaCosto.Checked)
                            {
                                // Both checkboxes must be ticked before the unchanged discount
                                // still stamps dtpFecha and saves.
                                if (chkActualizarFechaSinCambios.Checked)
                                {
                                    articulo.Ultimo_precio = dtpFecha.Value;
                                    ArticuloNegocio.ActualizarCostosPrecios(articulo);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
