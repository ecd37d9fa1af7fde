/*
 * Maps database result rows into Articulo objects, and builds standalone manual price list
 * entries. CompletarDatosArticulosConListasPreciosManuales turns a row with manual price list
 * columns into the article's id, description and a single manual ListaPrecio.
 * NuevaInstanciaListaManual builds a manual list from a surcharge, a discount and a fixed price.
 * CompletarDatosArticuloBusqueda fills search-result fields and appends a barcode. The helpers are
 * static and share no state. The two mappers write into the Articulo passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Data.SqlClient;
using System.Dynamic;

namespace DeltaGestion.Negocio
{
    public partial class ArticuloNegocio
    {
        #region Lista precio - copia manual

        /// <summary>
        /// Each column is checked for existence before it is read, so result sets without some of
        /// these columns are accepted. A DBNull value leaves the article's current value unchanged.
        /// </summary>
        private static void CompletarDatosArticulosConListasPreciosManuales(DataRow registro, Articulo articulo)
        {
            if (registro.Table.Columns.Contains(Configuracion.Parametros.LISTAP_ID))
            {
                if (registro[Configuracion.Parametros.LISTAP_ID] != DBNull.Value)
                {
                    // The article Id comes from LISTAP_ID here, while the ListaPrecio built below
                    // takes its Id from ARTICULO_ID.
                    articulo.Id = Int32.Parse(registro[Configuracion.Parametros.LISTAP_ID].ToString());
                }
            }
            if (registro.Table.Columns.Contains(Configuracion.Parametros.LISTAP_2_1_DETALLE))
            {
                if (registro[Configuracion.Parametros.LISTAP_2_1_DETALLE] != DBNull.Value)
                {
                    articulo.Descripcion = registro[Configuracion.Parametros.LISTAP_2_1_DETALLE].ToString();
                }
            }
            
            // A list is built only when the manual key is present and non-null. ARTICULO_ID and
            // LISTAREF_PRECIO2 are then read without checks, so they must exist and parse, or
            // Parse throws.
            if (registro.Table.Columns.Contains(Configuracion.Parametros.LISTAP_2_MANUAL_KEY))
            {
                if (registro[Configuracion.Parametros.LISTAP_2_MANUAL_KEY] != DBNull.Value)
                {
                    // A hyphen is shown when a detail column is missing or null.
                    string display_name_lp1 = "-";
                    string display_name_lp2 = "-";

                    if (registro.Table.Columns.Contains(Configuracion.Parametros.LISTAP_2_1_DETALLE))
                    {
                        if (registro[Configuracion.Parametros.LISTAP_2_1_DETALLE] != DBNull.Value)
                        {
                            display_name_lp1 = registro[Configuracion.Parametros.LISTAP_2_1_DETALLE].ToString();
                        }
                    }

                    if (registro.Table.Columns.Contains(Configuracion.Parametros.LISTAP_2_2_DETALLE))
                    {
                        if (registro[Configuracion.Parametros.LISTAP_2_2_DETALLE] != DBNull.Value)
                        {
                            display_name_lp2 = registro[Configuracion.Parametros.LISTAP_2_2_DETALLE].ToString();
                        }
                    }

                    // This is the same reference as articulo, so the assignment below changes the
                    // caller's object.
                    Articulo articulo_add = articulo;

                    List<ListaPrecio> listas_precio = new List<ListaPrecio>();

                    // The new list replaces any Listas_precio the article already had, so the
                    // article ends up with exactly one manual entry. That entry has no surcharge
                    // or discount, a fixed price from LISTAREF_PRECIO2, and the second detail name
                    // stored in Tecla.
                    listas_precio.Add(new ListaPrecio()
                        {
                            Id = Int32.Parse(registro[Configuracion.Parametros.ARTICULO_ID].ToString()),
                            Id_precio_lista = Int32.Parse(registro[Configuracion.Parametros.LISTAP_2_MANUAL_KEY].ToString()),
                            Nombre = display_name_lp1,
                            Precio_base = ListaPrecio.PrecioBase.Costo,
                            Recargo = 0,
                            Descuento = 0,
                            Precio_fijo = Decimal.Parse(registro[Configuracion.Parametros.LISTAREF_PRECIO2].ToString()),
                            Tecla = display_name_lp2,
                            Es_promocional = false,
                            Es_manual = true
                        });

                    articulo_add.Listas_precio = listas_precio;
                }
            }
        }

        /// <summary>
        /// When id_lista is omitted, the new list has Id 0.
        /// </summary>
        private static ListaPrecio NuevaInstanciaListaManual(decimal recargo_lista_manual, decimal descuento_lista_manual, decimal precio_fijo_lista_manual, int id_lista = 0)
        {
            ListaPrecio lista_manual = new ListaPrecio();

            lista_manual.Id = id_lista;
            // The configured value is parsed as an integer, and any non-zero value marks the list
            // as manual.
            lista_manual.Es_manual = Int32.Parse(Configuracion.Parametros.LISTAP_TIPO_MANUAL_VAL) != 0; // si es == 0, es fija
            lista_manual.Tipo_lista = (ListaPrecio.TipoLista)Int32.Parse(Configuracion.Parametros.LISTAP_TIPO_LISTA1);
            lista_manual.Tipo_precio = (ListaPrecio.TipoPrecio)Int32.Parse(Configuracion.Parametros.LISTAP_TIPO_PRECIO_FINAL);
            lista_manual.Recargo = recargo_lista_manual;
            lista_manual.Descuento = descuento_lista_manual;
            lista_manual.Precio_fijo = precio_fijo_lista_manual;

            // For example, a fixed price of 150 switches Tipo_precio to the fixed-price type. A
            // price of 0 or less keeps the final-price type set above.
            if (precio_fijo_lista_manual > 0)
            {
                lista_manual.Tipo_precio = (ListaPrecio.TipoPrecio)Int32.Parse(Configuracion.Parametros.LISTAP_TIPO_PRECIO_FIJO);
            }

            return lista_manual;
        }

        #endregion

        /// <summary>
        /// Unlike the manual-list mapper, this method indexes the id, code, description, sale price
        /// and weight columns without checking that they exist. The DataRow indexer throws
        /// ArgumentException if any of them is absent.
        /// </summary>
        private static void CompletarDatosArticuloBusqueda(DataRow registro, Articulo articulo)
        {
            if (registro[Configuracion.Parametros.ARTICULO_ID] != DBNull.Value)
            {
                articulo.Id = Int32.Parse(registro[Configuracion.Parametros.ARTICULO_ID].ToString());
            }
            if (registro[Configuracion.Parametros.ARTICULO_CODIGO] != DBNull.Value)
            {
                articulo.Codigo = registro[Configuracion.Parametros.ARTICULO_CODIGO].ToString();
            }
            if (registro[Configuracion.Parametros.ARTICULO_DESCRIPCION] != DBNull.Value)
            {
                articulo.Descripcion = registro[Configuracion.Parametros.ARTICULO_DESCRIPCION].ToString();
            }

            if (registro[Configuracion.Parametros.ARTICULO_PRECIO_VENTA] != DBNull.Value)
            {
                // The sale price is rounded with Utils.redondear, using the configured decimal
                // count and rounding flag. Weight below is stored exactly as parsed.
                articulo.Precio_venta = Utils.redondear(Decimal.Parse(registro[Configuracion.Parametros.ARTICULO_PRECIO_VENTA].ToString()), Configuracion.Parametros.Decimales_n, Configuracion.Parametros.REDONDEAR_CON_DECIMALES);
            }
            if (registro[Configuracion.Parametros.ARTICULO_PESO] != DBNull.Value)
            {
                articulo.Peso = Decimal.Parse(registro[Configuracion.Parametros.ARTICULO_PESO].ToString());
            }
            // Barcodes are appended rather than replaced, and the list is created on first use.
            // Calling this repeatedly with the same article accumulates one code per row.
            if (registro.Table.Columns.Contains(Configuracion.Parametros.ARTICULOCODIGOBARRAS_CODIGO))
            {
                if (registro[Configuracion.Parametros.ARTICULOCODIGOBARRAS_CODIGO] != DBNull.Value)
                {
                    CodigoBarrasArticulo codigo_barras = new CodigoBarrasArticulo();
                    codigo_barras.Codigo = registro[Configuracion.Parametros.ARTICULOCODIGOBARRAS_CODIGO].ToString();

                    if (articulo.Codigos_barra == null)
                    {
                        articulo.Codigos_barra = new System.ComponentModel.BindingList<CodigoBarrasArticulo>();
                    }

                    articulo.Codigos_barra.Add(codigo_barras);
                }
            }
        }
    }
}
