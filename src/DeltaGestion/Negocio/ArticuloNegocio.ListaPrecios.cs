using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace DeltaGestion.Negocio
{
    public partial class ArticuloNegocio
    {
        /// <summary>
        /// Completa los datos de la lista de precios del artículo en base al DataRow pasado como parámetro.
        /// El DataRow debe tener todos los datos de la lista de precios.
        /// Este método sólo tiene en cuenta las columnas con prefijo alir_ de la tabla articulo.
        /// </summary>
        private static void CompletarDatosArticuloListaPrecios(DataRow registro, Objetos.Articulo articulo)
        {
            // The list is replaced on every call, so any units the article already had are
            // discarded.
            articulo.UnidadesMedidas = new List<Objetos.UnidadMedida>();

            if (DBNull.Value != Columna(registro, EnumArticulo.Alir_id))
            {
                articulo.Id = Convert.ToInt32(Columna(registro, EnumArticulo.Alir_id));
            }

            if (DBNull.Value != Columna(registro, EnumArticulo.Alir_codigo))
            {
                articulo.Codigo = Convert.ToString(Columna(registro, EnumArticulo.Alir_codigo));
            }

            if (DBNull.Value != Columna(registro, EnumArticulo.Alir_descripcion))
            {
                articulo.Descripcion = Convert.ToString(Columna(registro, EnumArticulo.Alir_descripcion));
            }

            if (DBNull.Value != Columna(registro, EnumArticulo.Alir_pventa))
            {
                articulo.Precio_venta = Utils.redondear(Convert.ToDecimal(Columna(registro, EnumArticulo.Alir_pventa)),
                    Configuracion.Parametros.Decimales_n,
                    Configuracion.Parametros.INS_utilizar_redondeo);
            }

            // The column read here is stored as the VAT percentage, not as an identifier; only
            // Porcentaje is set on the new IVA object.
            if (DBNull.Value != Columna(registro, EnumArticulo.Alir_id_iva))
            {
                articulo.Iva = new Objetos.IVA()
                {
                    Porcentaje = Convert.ToDecimal(Columna(registro, EnumArticulo.Alir_id_iva))
                };
            }

            if (DBNull.Value != Columna(registro, EnumArticulo.Alir_alte_unidad_medida_nombre))
            {
                Objetos.UnidadMedida um = new Objetos.UnidadMedida()
                {
                    Nombre = Convert.ToString(Columna(registro, EnumArticulo.Alir_alte_unidad_medida_nombre))
                };

                if (DBNull.Value != Columna(registro, EnumArticulo.Alir_alte_unidass_factor))
                {
                    um.Factor = Convert.ToDecimal(Columna(registro, EnumArticulo.Alir_alte_unidass_factor));
                }

                if (DBNull.Value != Columna(registro, EnumArticulo.Alir_alte_unidass_descuento))
                {
                    um.Descuento = Convert.ToDecimal(Columna(registro, EnumArticulo.Alir_alte_unidass_descuento));
                }

                if (DBNull.Value != Columna(registro, EnumArticulo.Alir_alte_unidass_recargo))
                {
                    um.Recargo = Convert.ToDecimal(Columna(registro, EnumArticulo.Alir_alte_unidass_recargo));
                }

                // The unit price is derived from the article price already rounded above, and
                // before any list factor is applied; the factor is applied to both later.
                um.Precio_venta = CalcularPrecioUnidadMedida(um, articulo.Precio_venta);

                articulo.UnidadesMedidas.Add(um);
            }
            else
            {
                // Without an alternate unit in the row, a single "Unitario" unit with factor 1 is
                // added, so UnidadesMedidas always holds exactly one entry when this method
                // returns.
                articulo.UnidadesMedidas.Add(new Objetos.UnidadMedida()
                {
                    Nombre = "Unitario",
                    Factor = 1,
                    Precio_venta = articulo.Precio_venta
                });
            }

            // The list factor is a multiplier, not a percentage: 1.10 turns a price of 200 into
            // 220 and scales every unit-of-measure price the same way. A value of exactly 1 is
            // skipped, so prices stay untouched. This runs after the units are filled, so their
            // prices are scaled too.
            if (registro.Table.Columns.Contains(EnumArticulo.Alir_alte_id_articulo_lista.ToString()) &&
                (DBNull.Value != Columna(registro, EnumArticulo.Alir_alte_id_articulo_lista)))
            {
                decimal porcentaje_articulo = Convert.ToDecimal(Columna(registro, EnumArticulo.Alir_alte_id_articulo_lista));

                if (1 != porcentaje_articulo)
                {
                    articulo.Precio_venta = articulo.Precio_venta * porcentaje_articulo;

                    if (null != articulo.UnidadesMedidas)
                    {
                        foreach (Objetos.UnidadMedida um in articulo.UnidadesMedidas)
                        {
                            um.Precio_venta = um.Precio_venta * porcentaje_articulo;
                        }
                    }
                }
            }

            // Only the amount column is checked for existence and null; the percentage-flag column
            // is read directly, so the row must contain it whenever the amount is present.
            if (registro.Table.Columns.Contains(EnumArticulo.Alir_imp_interno_monto.ToString()) &&
                (DBNull.Value != Columna(registro, EnumArticulo.Alir_imp_interno_monto)))
            {
                articulo.Imp_internos_monto = Convert.ToDecimal(Columna(registro, EnumArticulo.Alir_imp_interno_monto));
                articulo.Imp_internos_es_porcentual = Convert.ToBoolean(Columna(registro, EnumArticulo.Alir_imp_interno_es_porcentual));
            }

            if (registro.Table.Columns.Contains(EnumArticulo.Alir_alte_id_lista_precio.ToString()) &&
                (DBNull.Value != Columna(registro, EnumArticulo.Alir_alte_id_lista_precio)))
            {
                // Any conversion or lookup failure while building the price list is swallowed, and
                // the article keeps no list from this row; the fields filled above remain as set.
                try
                {
                    Objetos.ListaPrecio lista = new Objetos.ListaPrecio();
                    lista.Id = Convert.ToInt32(Columna(registro, EnumArticulo.Alir_alte_id_lista_precio));
                    lista.Tipo_lista = Objetos.ListaPrecio.TipoLista.Manual;

                    if (DBNull.Value != Columna(registro, EnumArticulo.Alir_alte_id_lista_precio2))
                    {
                        lista.Id_precio_lista = Convert.ToInt32(Columna(registro, EnumArticulo.Alir_alte_id_lista_precio2));
                    }

                    decimal recargo = 0M;
                    decimal descuento = 0M;
                    decimal precio_fijo = 0M;

                    if (DBNull.Value != Columna(registro, EnumArticulo.Alir_alte_lista_porc))
                    {
                        recargo = Convert.ToDecimal(Columna(registro, EnumArticulo.Alir_alte_lista_porc));
                    }

                    if (DBNull.Value != Columna(registro, EnumArticulo.Alir_alte_lista_porc2))
                    {
                        descuento = Convert.ToDecimal(Columna(registro, EnumArticulo.Alir_alte_lista_porc2));
                    }

                    if (DBNull.Value != Columna(registro, EnumArticulo.Alir_alte_lista_valor))
                    {
                        precio_fijo = Convert.ToDecimal(Columna(registro, EnumArticulo.Alir_alte_lista_valor));
                    }

                    // Zero values are not copied, so the list keeps whatever default its own
                    // properties hold for recargo, descuento and precio fijo.
                    if (recargo != 0)
                    {
                        lista.Recargo = recargo;
                    }

                    if (descuento != 0)
                    {
                        lista.Descuento = descuento;
                    }

                    // A non-zero fixed value is what marks the list as a fixed-price list; a fixed
                    // price of 0 leaves the type unchanged.
                    if (precio_fijo != 0)
                    {
                        lista.Precio_fijo = precio_fijo;
                        lista.Tipo_precio = Objetos.ListaPrecio.TipoPrecio.PrecioFijo;
                    }

                    // Lists are appended, so calling this for several rows of the same article
                    // accumulates one list per row.
                    if (null == articulo.Listas_precio)
                    {
                        articulo.Listas_precio = new List<Objetos.ListaPrecio>();
                    }

                    articulo.Listas_precio.Add(lista);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Completa los datos del movimiento de stock del artículo en base al DataRow pasado como parámetro.
        /// El DataRow debe tener todos los datos del movimiento del artículo y las celdas con datos del
        /// ArticuloMovimientoStock.Documento (si corresponde).
        /// </summary>
        private static void CompletarDatosArticuloMovimientoStock(DataRow registro, Objetos.ArticuloMovimientoStock movimiento_stock)
        {
            if (DBNull.Value != Columna(registro, EnumArticulo.Alir_id))
            {
                movimiento_stock.Id = Convert.ToInt32(Columna(registro, EnumArticulo.Alir_id));
            }

            if (DBNull.Value != Columna(registro, EnumArticulo.Alir_fecha))
            {
                movimiento_stock.Fecha = Convert.ToDateTime(Columna(registro, EnumArticulo.Alir_fecha));
            }

            if (DBNull.Value != Columna(registro, EnumArticulo.Alir_entrada))
            {
                movimiento_stock.Entrada = Convert.ToDecimal(Columna(registro, EnumArticulo.Alir_entrada));
            }

            if (DBNull.Value != Columna(registro, EnumArticulo.Alir_salida))
            {
                movimiento_stock.Salida = Convert.ToDecimal(Columna(registro, EnumArticulo.Alir_salida));
            }

            // The document is built only when the row carries a document type; otherwise Documento
            // is left as it was on the movement.
            if (DBNull.Value != Columna(registro, EnumArticulo.Alir_tipo_docum))
            {
                Objetos.Documento documento = new Objetos.Documento(
                    (Objetos.Documento.TipoDocum)Convert.ToInt16(Columna(registro, EnumArticulo.Alir_tipo_docum)),
                    (Configuracion.Parametros.CodigoTango_COMPRA_recepcion));

                if (DBNull.Value != Columna(registro, EnumArticulo.Alir_id_documento))
                {
                    documento.Id = Convert.ToInt32(Columna(registro, EnumArticulo.Alir_id_documento));
                }

                if (DBNull.Value != Columna(registro, EnumArticulo.Alir_impreso))
                {
                    documento.Impreso = Convert.ToInt32(Columna(registro, EnumArticulo.Alir_impreso));
                }

                if (DBNull.Value != Columna(registro, EnumArticulo.Alir_impreso_manual))
                {
                    documento.Impreso_manual = Convert.ToString(Columna(registro, EnumArticulo.Alir_impreso_manual));
                }

                if (DBNull.Value != Columna(registro, EnumArticulo.Alir_letra))
                {
                    documento.Letra = Convert.ToString(Columna(registro, EnumArticulo.Alir_letra));
                }

                if (DBNull.Value != Columna(registro, EnumArticulo.Alir_punto_venta_numero))
                {
                    documento.Punto_venta_numero = Convert.ToInt16(Columna(registro, EnumArticulo.Alir_punto_venta_numero));
                }

                if (DBNull.Value != Columna(registro, EnumArticulo.Alir_entidad_razon_social))
                {
                    documento.Entidad_rsocial = Convert.ToString(Columna(registro, EnumArticulo.Alir_entidad_razon_social));
                }
                else
                {
                    // Si el Documento no tiene asociada una entidad, la razón social queda vacía.
                    documento.Entidad_rsocial = string.Empty;
                }

                movimiento_stock.Documento = documento;
            }
        }

        #region Cálculo del precio

        /// <summary>
        /// Calculo de la Utilidad del Artículo (en moneda)
        /// (artículo.Precio_venta - artículo.Costo_promedio) [Moneda]
        /// Calculo de la Utilidad Porcentual del Artículo (en porcentaje)
        /// (((artículo.Precio_venta - artículo.Costo_promedio) * 100) / artículo.Costo_promedio) [Porcentaje]
        /// </summary>
        public static void CalcularUtilidad(Objetos.Articulo articulo, bool CalculaUtilidadPorcentual = true)
        {
            // A zero average cost would divide by zero in the percentage, so both profit values
            // are forced to 0 instead. Example: price 150, cost 100 gives Utilidad 50 and
            // Utilidad_Porcentual 50.
            if (articulo.Costo_promedio != 0)
            {
                articulo.Utilidad = articulo.Precio_venta - articulo.Costo_promedio;

                // When the percentage is not requested, Utilidad_Porcentual keeps its previous
                // value.
                if (CalculaUtilidadPorcentual)
                {
                    articulo.Utilidad_Porcentual = Utils.redondear((articulo.Utilidad * 100M) / articulo.Costo_promedio,
                        Configuracion.Parametros.Decimales_p, Configuracion.Parametros.INS_utilizar_redondeo);
                }
            }
            else
            {
                // Si el Costo Promedio es 0, entonces los cálculos de "Utilidad">"%" y "Utilidad">"$" son 0.
                articulo.Utilidad = 0;
                articulo.Utilidad_Porcentual = 0;
            }
        }

        /// <summary>
        /// Calcula el precio de un artículo en base a sus datos de la "lista de precios del artículo".
        /// precio: precio del artículo al que le aplico estos cálculos.
        /// unidad_medida: unidad de medida alternativa del artículo (puede ser null).
        /// Retorna el precio calculado.
        /// </summary>
        public static decimal CalcularPrecioLista(decimal precio, Objetos.ListaPrecio lista, Objetos.UnidadMedida unidad_medida = null, bool redondear_resultado = false)
        {
            // Without a list the incoming price is returned as is, and no rounding is applied even
            // if redondear_resultado is true.
            if (null == lista)
            {
                return precio;
            }

            // A fixed-price list without a unit returns the fixed price immediately, skipping
            // surcharge, discount and rounding. With a unit, the fixed price replaces the incoming
            // price and then still goes through surcharge and discount below.
            if (Objetos.ListaPrecio.TipoPrecio.PrecioFijo == lista.Tipo_precio)
            {
                if (null == unidad_medida)
                {
                    return lista.Precio_fijo_moneda_local;
                }
                else
                {
                    // Si es un precio fijo y el artículo tiene definido una unidad de medida, tengo que actualizar
                    // el precio en base a la unidad de medida indicada.
                    precio = CalcularPrecioUnidadMedida(unidad_medida, lista.Precio_fijo_moneda_local);
                }
            }

            // The surcharge is applied before the discount and both multiply the running price.
            // Example: 100 with 10% surcharge and 10% discount gives 110 and then 99, not 100.
            if (lista.Recargo != 0)
            {
                decimal recargo = lista.Recargo;

                // Si la Lista de Precios está basada en el precio de mercado, se suma el porcentaje del artículo.
                if (Objetos.ListaPrecio.PrecioBase.Costo == lista.Precio_base)
                {
                    // For cost-based (market-calculated) lists the article percentage is added to the list
                    // surcharge. Example: list 5 plus article 3 gives 8, so 200 becomes 216.
                    recargo = recargo + lista.Porcentaje_articulo;
                }

                precio = ((100 + recargo) * precio) / 100;
            }

            if (lista.Descuento != 0)
            {
                decimal descuento = lista.Descuento;

                // Idem definición para el recargo.
                if (Objetos.ListaPrecio.PrecioBase.Costo == lista.Precio_base)
                {
                    // The article percentage is added to the discount as well, so for a
                    // cost-based list that has both a surcharge and a discount it counts in both
                    // steps.
                    descuento = descuento + lista.Porcentaje_articulo;
                }

                // A discount of 100 gives 0, and a discount above 100 yields a negative price;
                // nothing here limits the range.
                precio = ((100 - descuento) * precio) / 100;
            }

            // Rounding is optional and only applies to the final result, not to the intermediate
            // surcharge or discount values.
            if (redondear_resultado)
            {
                precio = Utils.redondear(precio, Configuracion.Parametros.Decimales_n, Configuracion.Parametros.INS_utilizar_redondeo);
            }

            return precio;
        }

        #endregion

        /// <summary>
        /// Adds VAT to a net price and always rounds to the configured number of decimals. Example:
        /// 100 with 21% gives 121.
        /// </summary>
        public static decimal CalcularPrecioConIVA(decimal precio_sin_iva, decimal porcentaje_iva)
        {
            // Multiplying before dividing by 100 keeps the full decimal precision of the product
            // until the single rounding step.
            return Utils.redondear(((100 + porcentaje_iva) * precio_sin_iva) / 100,
                Configuracion.Parametros.Decimales_n, Configuracion.Parametros.INS_utilizar_redondeo);
        }
    }
}
