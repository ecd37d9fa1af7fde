/*
 * Fills an existing article object from one data row, field by field, copying only columns whose
 * value is not DBNull and leaving the rest of the object as it was. For rubro, moneda, marca and
 * IVA, a boolean flag picks between building the object from its id alone and assembling it from
 * extra joined columns, which are read inside try blocks and skipped when absent or unparsable.
 * When the row has a sale price and a price list is passed, CalcularPrecio receives the row with
 * either that list or a manual list built from per-row values, and only then is the price parsed
 * and CalcularUtilidad run. A zero-rate IVA may then be swapped for a default rate, and units,
 * suppliers and special prices load last on request.
 */
using System;
using System.Linq;

namespace DeltaGestion.Negocio
{
    public partial class ArticuloNegocio
    {
        /// <summary>
        /// Columns indexed without a Columns.Contains check must exist in the row's table, or the
        /// indexer throws before anything is caught. Values are turned into text with ToString and
        /// parsed back, so decimals and dates rely on both steps using the same current culture.
        /// </summary>
        private static void CompletarDatosArticulo(System.Data.DataRow registro, DeltaGestion.Objetos.Articulo articulo, DeltaGestion.Objetos.ListaPrecio lista = null, bool ConvertirMoneda = false, bool CargarRubro = true, bool CargarMoneda = true, bool CargarMarca = true, bool CargarIVA = true, bool CargarUnidadesMedidas = true, bool CargaProveedores = false, bool CargaPreciosEspeciales = false)
            {
                if (registro["id_articulo"] != DBNull.Value)
                {
                    articulo.Id = int.Parse(registro["id_articulo"].ToString());
                }

                // With CargarRubro the rubro comes from its own id and the shared
                // DatosGenerales.rubros_y_subrubros catalog; otherwise it is found through the
                // subrubro id, and the rubro id is then laid over it.
                if (CargarRubro)
                {
                    if (registro["id_rubro_articulo"] != DBNull.Value)
                    {
                        articulo.Rubro = new DeltaGestion.Objetos.RubroArticulo(short.Parse(registro["id_rubro_articulo"].ToString()), DatosGenerales.rubros_y_subrubros);
                    }                
                }
                else
                {
                    if (registro["id_subrubro"] != DBNull.Value)
                    {
                        articulo.Rubro = new DeltaGestion.Objetos.RubroArticulo(registro["id_subrubro"].ToString(), DeltaGestion.Objetos.RubroArticulo.CargarPor.eSubrubro, DatosGenerales.rubros_y_subrubros);
                    }

                    // Rubro may still be null here when id_subrubro was DBNull and nothing was set
                    // before the call; then id_rubro_articulo is ignored.
                    if (articulo.Rubro != null)
                    {
                        if (registro["id_rubro_articulo"] != DBNull.Value)
                        {
                            articulo.Rubro.Id = short.Parse(registro["id_rubro_articulo"].ToString());
                        }
                    }                
                }

                if (registro["articulo_codigo"] != DBNull.Value)
                {
                    articulo.Codigo = registro["articulo_codigo"].ToString();
                }

                if (registro["articulo_descripcion"] != DBNull.Value)
                {
                    articulo.Descripcion = registro["articulo_descripcion"].ToString();
                }

                // With CargarMoneda the currency is built from its id only; otherwise it is
                // assembled from joined columns, and only when the table has moneda_nombre.
                if (CargarMoneda)
                {
                    if (registro["id_moneda"] != DBNull.Value)
                    {
                        articulo.Moneda = new DeltaGestion.Objetos.Moneda(short.Parse(registro["id_moneda"].ToString()));
                    }
                }
                else
                {
                    try
                    {
                        if (registro.Table.Columns.Contains("moneda_nombre"))
                        {
                            if (registro["id_moneda"] != DBNull.Value)
                            {
                                // The currency is built in a local and assigned last, so a missing
                                // moneda_codigo or moneda_factor column or a bad factor ends in
                                // the catch with articulo.Moneda unchanged.
                                DeltaGestion.Objetos.Moneda _moneda = new DeltaGestion.Objetos.Moneda();
                                _moneda.Id = short.Parse(registro["id_moneda"].ToString());
                                _moneda.Codigo = registro["moneda_codigo"].ToString();
                                _moneda.Nombre = registro["moneda_nombre"].ToString();
                                _moneda.Factor = decimal.Parse(registro["moneda_factor"].ToString());
                                articulo.Moneda = _moneda;
                            }
                        }
                    }
                    catch
                    {
                    }

                }

                // In this branch Marca is never left null: a DBNull id gives a brand built with 0.
                if (CargarMarca)
                {
                    if (registro["id_marca"] != DBNull.Value)
                    {
                        articulo.Marca = new DeltaGestion.Objetos.MarcaArticulo(int.Parse(registro["id_marca"].ToString()));
                    }
                    else
                    {
                        articulo.Marca = new DeltaGestion.Objetos.MarcaArticulo(0);
                    }
                }
                else
                {
                    try
                    {
                        if (registro.Table.Columns.Contains("id_marca"))
                        {
                            if (registro["id_marca"] != DBNull.Value)
                            {
                                // The cached DatosGenerales.marcas list is tried first; the joined
                                // marca_nombre column is only a fallback.
                                var _id_marca = int.Parse(registro["id_marca"].ToString());

                                if (DatosGenerales.marcas != null)
                                {
                                    var _marca = DatosGenerales.marcas.Where(m => m.Id == _id_marca).FirstOrDefault();
                                    if (_marca != null)
                                    {
                                        articulo.Marca = _marca;
                                    }
                                }

                                // The fallback runs when no cached brand matched and Marca was
                                // still null, or Marca has a negative Id. For example, id_marca 7
                                // missing from the cache with marca_nombre "Norte" gives a brand
                                // with Id 7 and that name; a DBNull name leaves Marca as it was.
                                if (articulo.Marca == null || articulo.Marca.Id < 0)
                                {
                                    if (registro.Table.Columns.Contains("marca_nombre"))
                                    {
                                        if (registro["marca_nombre"] != DBNull.Value)
                                        {
                                            articulo.Marca = new DeltaGestion.Objetos.MarcaArticulo();
                                            articulo.Marca.Id = _id_marca;
                                            articulo.Marca.Nombre = registro["marca_nombre"].ToString();
                                        }
                                    }
                                }
                            }                            
                        }
                    }
                    catch
                    {
                    }                    
                }

                if (registro["lprecios_costo"] != DBNull.Value)
                {
                    articulo.Costo_promedio = decimal.Parse(registro["lprecios_costo"].ToString());
                }

                if (registro["articulo_imp_internos_monto"] != DBNull.Value)
                {
                    articulo.Imp_internos_monto = decimal.Parse(registro["articulo_imp_internos_monto"].ToString());
                }

                // bool.Parse accepts only "True" or "False" text, so the column has to hold a
                // boolean, not 0 or 1.
                if (registro["articulo_imp_internos_es_porcentual"] != DBNull.Value)
                {
                    articulo.Imp_internos_es_porcentual = bool.Parse(registro["articulo_imp_internos_es_porcentual"].ToString());
                }

                // Without lprecios_precio neither price calculation nor utility runs, and
                // Precio_venta keeps its earlier value.
                if (registro["lprecios_precio"] != DBNull.Value)
                {
                    if (lista != null)
                    {
                        DeltaGestion.Objetos.ListaPrecio _lista_n = null;
                        try
                        {
                            // Only porcentual_utilidad_minorista_ is checked, but
                            // precio_calculado_ and porcentual_utilidad_mayorista_ are indexed
                            // too; if either is missing the catch leaves _lista_n null and the
                            // given list is used.
                            if (registro.Table.Columns.Contains("porcentual_utilidad_minorista_"))
                            {
                                decimal _monto = 0;
                                decimal _porcentaje_util_mayorista = 0;
                                decimal _porcentaje_util_minorista = 0;

                                if (registro["precio_calculado_"] != DBNull.Value)
                                {
                                    _monto = decimal.Parse(registro["precio_calculado_"].ToString());
                                }

                                if (registro["porcentual_utilidad_mayorista_"] != DBNull.Value)
                                {
                                    _porcentaje_util_mayorista = decimal.Parse(registro["porcentual_utilidad_mayorista_"].ToString());
                                }

                                if (registro["porcentual_utilidad_minorista_"] != DBNull.Value)
                                {
                                    _porcentaje_util_minorista = decimal.Parse(registro["porcentual_utilidad_minorista_"].ToString());
                                }

                                // A manual list is built when at least one of the three values is
                                // not zero. For example, an amount of 100 with margins of 0 and 30
                                // builds it, while 0, 0 and 0 keep the given list.
                                if (decimal.Compare(_monto, 0) != 0 || decimal.Compare(_porcentaje_util_mayorista, 0) != 0 || decimal.Compare(_porcentaje_util_minorista, 0) != 0)
                                {
                                    // The manual list takes the given list's Id, so it stands in
                                    // for that list in CalcularPrecio.
                                    _lista_n = NuevaInstanciaListaManual(_monto, _porcentaje_util_mayorista, _porcentaje_util_minorista, lista.Id);
                                }
                            }
                        }
                        catch
                        {
                        }

                        // Both paths hand the same row to CalcularPrecio; only the list differs.
                        if (_lista_n == null)
                        {
                            CalcularPrecio(registro, lista);
                        }
                        else
                        {
                            CalcularPrecio(registro, _lista_n);
                        }
                    }
                    // The price is parsed after CalcularPrecio has had the row, and it is parsed
                    // even when no list was passed.
                    articulo.Precio_venta = decimal.Parse(registro["lprecios_precio"].ToString());

                    // Costo_promedio and Precio_venta are both set before this call, so moving the
                    // cost step below it would give CalcularUtilidad the old cost.
                    CalcularUtilidad(articulo, false);
                }

                if (registro["articulo_peso"] != DBNull.Value)
                {
                    articulo.Peso = decimal.Parse(registro["articulo_peso"].ToString());
                }

                // With CargarIVA the rate comes from the IVA id alone; otherwise it is assembled
                // from the joined porcentaje column when the table has one.
                if (CargarIVA)
                {
                    if (registro["id_iva"] != DBNull.Value)
                    {
                        articulo.Iva = new DeltaGestion.Objetos.IVA(short.Parse(registro["id_iva"].ToString()));
                    }
                }
                else
                {
                    try
                    {
                        if (registro.Table.Columns.Contains("porcentaje"))
                        {
                            if (registro["porcentaje"] != DBNull.Value)
                            {
                                DeltaGestion.Objetos.IVA _iva = new DeltaGestion.Objetos.IVA();
                                // A DBNull id_iva makes short.Parse throw, and the catch then
                                // leaves articulo.Iva unchanged. The name is just the percentage
                                // written as text.
                                _iva.Id = short.Parse(registro["id_iva"].ToString());
                                _iva.Porcentaje = decimal.Parse(registro["porcentaje"].ToString());
                                _iva.Nombre = "" + decimal.Parse(registro["porcentaje"].ToString()).ToString("") + "";
                                articulo.Iva = _iva;
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                if (registro["articulo_controla_stock"] != DBNull.Value)
                {
                    articulo.Controla_stock = bool.Parse(registro["articulo_controla_stock"].ToString());
                }

                if (registro["articulo_stock_minimo"] != DBNull.Value)
                {
                    articulo.Stock_minimo = decimal.Parse(registro["articulo_stock_minimo"].ToString());
                }

                if (registro["articulo_stock_actual"] != DBNull.Value)
                {
                    articulo.Stock_actual = decimal.Parse(registro["articulo_stock_actual"].ToString());
                }

                if (registro["articulo_stock_prometido"] != DBNull.Value)
                {
                    articulo.Stock_prometido = decimal.Parse(registro["articulo_stock_prometido"].ToString());
                }

                if (registro["articulo_ultimo_precio"] != DBNull.Value)
                {
                    // The date goes through the same ToString and Parse round trip as the other
                    // columns.
                    articulo.Ultimo_precio = DateTime.Parse(registro["articulo_ultimo_precio"].ToString());
                }

                if (registro["articulo_codigo_plu"] != DBNull.Value)
                {
                    articulo.Codigo_plu = registro["articulo_codigo_plu"].ToString();
                }

                if (registro["articulo_es_pesable"] != DBNull.Value)
                {
                    articulo.Es_pesable = bool.Parse(registro["articulo_es_pesable"].ToString());
                }

                if (registro["articulo_observaciones"] != DBNull.Value)
                {
                    articulo.Observaciones = registro["articulo_observaciones"].ToString();
                }

                if (registro["articulo_referencia_deposito"] != DBNull.Value)
                {
                    articulo.Referencia_deposito = registro["articulo_referencia_deposito"].ToString();
                }

                // This runs after both IVA branches, so it checks whichever IVA was set, or one
                // that was on the object before the call.
                if (articulo.Iva != null)
                {
                    if (decimal.Compare(articulo.Iva.Porcentaje, 0) == 0)
                    {
                        // A zero rate is replaced only when puedoDiscriminarIVA with these
                        // arguments returns false.
                        if (!DocumentoNegocio.puedoDiscriminarIVA(false, "_c_iva_discriminado"))
                        {
                            // The first IVA in DatosGenerales.ivas with a positive rate is taken.
                            // For example, with rates 0, 10.5 and 21 in that order, a 0 rate
                            // becomes the 10.5 entry. If that entry's Id is 0 or below, no later
                            // entry is tried and the zero rate stays.
                            var _iva_defecto = DatosGenerales.ivas.Where(i => decimal.Compare(i.Porcentaje, 0) > 0).FirstOrDefault();
                            if (_iva_defecto != null)
                            {
                                if (_iva_defecto.Id > 0)
                                {
                                    articulo.Iva = _iva_defecto;
                                }
                            }
                        }
                    }
                }

                // These loads come last, so they see the article with its Id and other fields
                // already filled; units are loaded with 0 as the second argument.
                if (CargarUnidadesMedidas)
                {
                    CargarUnidadesDeMedida(articulo, 0);
                }

                if (CargaProveedores)
                {
                    CargarProveedores(articulo);
                }

                if (CargaPreciosEspeciales)
                {
                    CargarPreciosEspeciales(articulo);
                }

            }
    }
}
