/*
 * Reprices article rows from a price list and loads an article's units of measure and suppliers
 * from data tables. CalcularPrecio rewrites the PrecioVigente and Costo_promedio columns of one
 * DataRow in place. It first picks a base value from the list's price base, then applies
 * surcharge, discount and fixed price, and rounds at the end. Between those steps it keeps the
 * item's markup in the list's Porcentaje_articulo and sets it back to zero at the end. The loaders
 * fill the article's unit and supplier lists row by row, and ObtenerPorCodigoProveedor resolves an
 * article from a supplier code.
 */
using DeltaGestion.DAO;
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.Data;

namespace DeltaGestion.Negocio
{
    public partial class ArticuloNegocio
    {
        #region Funciones

        private static void CalcularPrecio(DataRow rowArticulo, ListaPrecio lista)
        {
            decimal precio = 0;

            decimal promedio_articulo = 0;

            decimal costo_promedio = 0;

            decimal porcentaje_promedio = 0;

            decimal precio_articulo = 0;

            // A list with no surcharge, discount or fixed price leaves the row untouched,
            // including no rounding.
            if (lista.Recargo == 0 && lista.Descuento == 0 && lista.Precio_fijo == 0)
                return;

            precio.redondear();
            promedio_articulo.redondear();
            costo_promedio.redondear();
            porcentaje_promedio.redondear();
            precio_articulo.redondear();

            // The column is optional, so promedio_articulo stays 0 when the table lacks it, which
            // turns off the average-price scaling below.
            if (rowArticulo.Table.Columns.Contains(Articulo.StaticCampos(Articulo.Campos.Precio_promedio)))
            {
                rowArticulo[Articulo.StaticCampos(Articulo.Campos.Precio_promedio)].tryParseDecimal(out promedio_articulo);
            }
            switch (lista.Precio_base)
            {
                case ListaPrecio.PrecioBase.Costo:
                    rowArticulo[Articulo.StaticCampos(Articulo.Campos.CostoVigente)].tryParseDecimal(out precio);
                    rowArticulo[Articulo.StaticCampos(Articulo.Campos.PrecioVigente)].tryParseDecimal(out costo_promedio);

                    // With no cost, the current price becomes the base and the markup stays 0.
                    if (precio == 0)
                        precio = costo_promedio;

                    // Markup of price over cost, as a percentage: cost 80 and price 100 give (100
                    // - 80) * 100 / 80 = 25.
                    if (precio != 0)
                        precio_articulo = Utils.redondear((costo_promedio - precio) * 100 / precio, Configuracion.Parametros.Decimales_p);

                    // From here the base is the cost, not the current price.
                    costo_promedio = precio;

                    // Stored on the list so the surcharge and discount steps can apply it to their
                    // own percentage.
                    lista.Porcentaje_articulo = precio_articulo;

                    if (promedio_articulo != 0)
                    {
                        // Scales the base cost by the average-price percentage, for example cost
                        // 80 with 10 gives 110 * 80 / 100 = 88.
                        porcentaje_promedio = Utils.redondear((100 + promedio_articulo) * costo_promedio / 100, Configuracion.Parametros.Decimales_n);
                    }
                    break;

                case ListaPrecio.PrecioBase.Venta:
                    // In the sale-price base, the current price itself is the base, and the average
                    // cost is taken as stored.
                    rowArticulo[Articulo.StaticCampos(Articulo.Campos.PrecioVigente)].tryParseDecimal(out costo_promedio);
                    if (rowArticulo.Table.Columns.Contains(Articulo.StaticCampos(Articulo.Campos.Costo_promedio)))
                    {
                        rowArticulo[Articulo.StaticCampos(Articulo.Campos.Costo_promedio)].tryParseDecimal(out porcentaje_promedio);
                    }
                    break;
                default:
                    break;
            }

            if (lista.Recargo != 0)
            {
                decimal recargoAUtilizar = lista.Recargo;

                // In the cost base the markup is added to the surcharge, for example cost 80,
                // markup 25 and surcharge 10 give 135 * 80 / 100 = 108.
                if (lista.Precio_base == ListaPrecio.PrecioBase.Costo)
                    recargoAUtilizar = recargoAUtilizar + lista.Porcentaje_articulo;

                rowArticulo[Articulo.StaticCampos(Articulo.Campos.PrecioVigente)] = (100 + recargoAUtilizar) * costo_promedio / 100;

                if (porcentaje_promedio != 0)
                {
                    // The average cost is scaled by the same factor, but only when an average base
                    // was found above.
                    rowArticulo[Articulo.StaticCampos(Articulo.Campos.Costo_promedio)] = (100 + recargoAUtilizar) * porcentaje_promedio / 100;
                }
            }

            if (lista.Descuento != 0)
            {
                decimal descuentoaUtilizar = lista.Descuento;

                // In the cost base, the item's markup is taken off the discount, so the cost is
                // marked up and then discounted. For example, a discount of 10 with a markup of 25
                // gives 115 * 80 / 100 = 92.
                if (lista.Precio_base == ListaPrecio.PrecioBase.Costo)
                    descuentoaUtilizar = descuentoaUtilizar - lista.Porcentaje_articulo;

                // Computed from the base value in costo_promedio, not from the price the surcharge
                // step wrote.
                rowArticulo[Articulo.StaticCampos(Articulo.Campos.PrecioVigente)] = (100 - descuentoaUtilizar) * costo_promedio / 100;

                if (porcentaje_promedio != 0)
                {
                    rowArticulo[Articulo.StaticCampos(Articulo.Campos.Costo_promedio)] = (100 - descuentoaUtilizar) * porcentaje_promedio / 100;
                }
            }
            if (lista.Precio_fijo != 0)
            {
                rowArticulo[Articulo.StaticCampos(Articulo.Campos.PrecioVigente)] = lista.Precio_fijo;

                // With an average percentage, the average cost follows the fixed price scaled by
                // it, for example fixed 50 with 10 gives 55. With none, it equals the fixed price.
                if (promedio_articulo != 0)
                {
                    if (rowArticulo.Table.Columns.Contains(Articulo.StaticCampos(Articulo.Campos.Costo_promedio)))
                    {
                        rowArticulo[Articulo.StaticCampos(Articulo.Campos.Costo_promedio)] = (100 + promedio_articulo) * lista.Precio_fijo / 100;
                    }
                }
                else if (promedio_articulo.safeCompareTo(0) == 0)
                {
                    if (rowArticulo.Table.Columns.Contains(Articulo.StaticCampos(Articulo.Campos.Costo_promedio)))
                    {
                        rowArticulo[Articulo.StaticCampos(Articulo.Campos.Costo_promedio)] = lista.Precio_fijo;
                    }
                }
            }

            // The current price is rounded on every path that passed the early return.
            rowArticulo[Articulo.StaticCampos(Articulo.Campos.PrecioVigente)] = Utils.redondear(rowArticulo[Articulo.StaticCampos(Articulo.Campos.PrecioVigente)].safeConvertToDecimal(), Configuracion.Parametros.Decimales_n);

            // Average cost is rounded only when porcentaje_promedio is nonzero, so a fixed-price
            // write on a row without that base stays unrounded.
            if (porcentaje_promedio != 0)
            {
                rowArticulo[Articulo.StaticCampos(Articulo.Campos.Costo_promedio)] = Utils.redondear(rowArticulo[Articulo.StaticCampos(Articulo.Campos.Costo_promedio)].safeConvertToDecimal(), Configuracion.Parametros.Decimales_n);
            }
            // Clears the per-item markup so the value set for this row does not remain on the list
            // after the call.
            lista.Porcentaje_articulo = 0;
        }

        public static void CargarUnidadesDeMedida(DeltaGestion.Objetos.Articulo articulo, decimal precio_especial = 0)
        {
            // The unit list stays null, not empty, when the article has no unit rows.
            articulo.UnidadesMedidas = null;
            DataTable table = ArticuloDAO.ObtenerUnidadesDeMedida(articulo);
            if (table.Rows.Count > 0)
            {
                articulo.UnidadesMedidas = new List<UnidadMedida>();
                decimal precioaUsar = articulo.Precio_venta;

                // A nonzero special price replaces the article's sale price as the base for every
                // unit's sale price.
                if (precio_especial != 0)
                    precioaUsar = precio_especial;

                foreach (DataRow item in table.Rows)
                {
                    UnidadMedida unidad_medida = new UnidadMedida(item[UnidadMedida.StaticCampos(UnidadMedida.Campos.Id)].safeConvertToInt());
                    // The relation id comes from the table's own "id" column, separate from the
                    // unit id above.
                    unidad_medida.Id_relacion = item["id"].safeConvertToInt();
                    unidad_medida.Factor = item[UnidadMedida.StaticCampos(UnidadMedida.Campos.Factor)].safeConvertToDecimal();
                    unidad_medida.Descuento = item[UnidadMedida.StaticCampos(UnidadMedida.Campos.Descuento)].safeConvertToDecimal();
                    unidad_medida.Recargo = item[UnidadMedida.StaticCampos(UnidadMedida.Campos.Recargo)].safeConvertToDecimal();
                    // Factor, discount and surcharge are set before these calls, which receive the
                    // whole unit. The same unit gives both the sale price and the average cost,
                    // from two different bases.
                    unidad_medida.Precio_venta = CalcularPrecioUnidadMedida(unidad_medida, precioaUsar);
                    unidad_medida.Costo_promedio = CalcularPrecioUnidadMedida(unidad_medida, articulo.Costo_promedio);

                    articulo.UnidadesMedidas.Add(unidad_medida);
                }
            }
        }

        public static void CargarProveedores(DeltaGestion.Objetos.Articulo articulo)
        {
            // Unlike the units, the supplier list is always replaced by a new list and is left
            // empty when there are no rows.
            articulo.Proveedores = new List<ProveedorArticulo>();
            DataTable table = ArticuloDAO.ObtenerProveedores(articulo);
            if (table.Rows.Count > 0)
            {
                foreach (DataRow item in table.Rows)
                {
                    ProveedorArticulo proveedor = new ProveedorArticulo();
                    // Each column is checked for DBNull, so a null value leaves that property at
                    // its default.
                    if (DBNull.Value != item[ProveedorArticulo.StaticCampos(ProveedorArticulo.Campos.Id)])
                    {
                        proveedor.Id = item[ProveedorArticulo.StaticCampos(ProveedorArticulo.Campos.Id)].safeConvertToInt();
                    }
                    proveedor.Articulo = articulo;
                    if (DBNull.Value != item["id_proveedor"])
                    {
                        // Loads the full supplier entity by id for each row, one lookup per row.
                        proveedor.Proveedor = ((Proveedor)(EntidadNegocio.CargarEntidades(new Proveedor(item["id_proveedor"].safeConvertToInt()), EntidadNegocio.Cargar.PorId)));
                    }
                    if (DBNull.Value != item["codigo_proveedor"])
                    {
                        proveedor.Codigo_proveedor = item["codigo_proveedor"].safeString();
                    }
                    if (DBNull.Value != item["precio_proveedor"])
                    {
                        proveedor.Precio_proveedor = item["precio_proveedor"].safeConvertToDecimal();
                    }
                    if (DBNull.Value != item["bonificacion_proveedor"])
                    {
                        proveedor.Bonificacion = item["bonificacion_proveedor"].safeConvertToDecimal();
                    }
                    articulo.Proveedores.Add(proveedor);
                }
            }
        }
        /// <summary>
        /// Returns the article only when the code matches exactly one result with a positive Id. No
        /// match, several matches, a non-positive Id or any exception all give null.
        /// </summary>
        public static Articulo ObtenerPorCodigoProveedor(string codigo_proveedor)
        {
            Articulo articulo = null;
            try
            {
                var articulos = CargarArticulos(Cargar.codigo_proveedor, 0, codigo_proveedor);
                if (articulos != null)
                {
                    if (articulos.safeCount() == 1)
                    {
                        if (articulos[0].Id > 0)
                            articulo = articulos[0];
                    }
                }

            }
            catch (Exception) { }


            return articulo;
        }
        #endregion
    }
}
