/*
 * Loads articles through ArticuloDAO and returns them either as a DataTable with rescaled and
 * recalculated prices, or as lists of Articulo and ArticuloMovimientoStock objects.
 * CargarArticulosDT picks a DAO query from the Cargar value. For each row it multiplies the three
 * VAT-inclusive prices by the rate CalcularMoneda gives for the row's currency. When a price list
 * is supplied, it then hands the row to CalcularPrecio with either that list or a manual list
 * built from the row's own pre-tax prices. The list-returning methods map each row through a
 * CompletarDatos helper, and ObtenerMovimientosStock also stores its result on the article it
 * receives.
 */
using System;
using System.Collections.Generic;
using DeltaGestion.Objetos;
using DeltaGestion.DAO;
using System.Data;

namespace DeltaGestion.Negocio
{
    public partial class ArticuloNegocio
    {
        #region Carga de articulos 
        /// <summary>
        /// Rows are modified in place and the same table is returned. Cargar values other than the
        /// three handled ones leave an empty table, so the price loop has nothing to do. lista may
        /// be null; then prices are only rescaled and CalcularPrecio is never called.
        /// </summary>
        public static DataTable CargarArticulosDT(Cargar por, ListaPrecio lista, bool convertirMoneda, 
            bool _soloConManejoDeStock = false, List<String> campos_seleccion = null, int parametro_adicional = 0, 
            bool agruparArticulosMultiplesBarcodes = false, bool calculaIVA = true)
        {
            var monedaLocalSeleccionada = false;
            var convertirMonedaFinal = false;
            DataTable tabla = new DataTable();
            switch (por)
            {
                case Cargar.PorProveedor:
                    tabla = ArticuloDAO.CargarPorProveedor(parametro_adicional);
                    monedaLocalSeleccionada = true;
                    break;
                case Cargar.Todos:
                    tabla = ArticuloDAO.CargarTodos();
                    monedaLocalSeleccionada = true;
                    break;
                case Cargar.TodosConBarcode:
                    // With no list, id 0 is sent to the DAO.
                    int idlista = 0;
                    if (lista != null)
                        idlista = lista.Id;
                    tabla = ArticuloDAO.CargarTodosConBarcode(_soloConManejoDeStock, false, campos_seleccion, idlista, agruparArticulosMultiplesBarcodes, calculaIVA);
                    break;
                default:
                    break;
            }
            convertirMonedaFinal = false;
            if (Configuracion.FacturarMonedaLocal || lista!=null)
                convertirMonedaFinal = true;
            if (monedaLocalSeleccionada)
                convertirMonedaFinal = true;
            if (convertirMonedaFinal && tabla != null)
            {                
                if (tabla.Rows.Count > 0)
                {
                    foreach (DataRow fila in tabla.Rows)
                    {
                        // The rate starts at 1, so rows with a null currency, or already in
                        // MonedaLocal, keep their prices: 100 stays 100.
                        decimal tipo_cambio = 1;
                        decimal precio_con_iva = 0;
                        decimal precio_con_iva_porc5 = 0;
                        decimal precio_con_iva_porc10 = 0;

                        if (fila[(int)ColumnasSP.ListaPrecio.IdMoneda] != DBNull.Value)
                        {
                            if (Convert.ToInt32(fila[(int)ColumnasSP.ListaPrecio.IdMoneda]) != Configuracion.MonedaLocal.Id)
                            {
                                // CalcularMoneda is called once to test for null and again for the
                                // value; a null result leaves the rate at 1.
                                if (ArticuloDAO.CalcularMoneda(fila[(int)ColumnasSP.ListaPrecio.IdMoneda]) != null)
                                {
                                    tipo_cambio = Convert.ToDecimal(ArticuloDAO.CalcularMoneda(fila[(int)ColumnasSP.ListaPrecio.IdMoneda]));
                                    // A zero rate becomes 1 only when the NO_VENDER_SI_TC_ES_CERO
                                    // parameter reads true. Otherwise it stays 0 and the products
                                    // below set every price in the row to 0. Any failure reading
                                    // or converting the parameter is swallowed and counts as
                                    // false.
                                    if(tipo_cambio == 0)
                                    {
                                        bool no_facturar_con_tc_cero = false;
                                        try
                                        {
                                            if (Convert.ToBoolean(Parametro.ObtenerValor(ParametrosSistema.NO_VENDER_SI_TC_ES_CERO)))
                                            {
                                                no_facturar_con_tc_cero = true;
                                            }
                                        }catch { }
                                        if (no_facturar_con_tc_cero)
                                        {
                                            tipo_cambio = Convert.ToDecimal(1);
                                        }                                       
                                    }
                                }
                            }
                        }

                            
                        // Example: PrecioConIVA 10 with rate 4000 becomes 40000; the 5 and 10
                        // percent columns scale the same way.
                        if (fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioConIVA] != DBNull.Value)
                        {
                            precio_con_iva = Convert.ToDecimal(fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioConIVA]);
                            precio_con_iva = precio_con_iva * tipo_cambio;
                            
                        }
                        if (fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioConIVAporc5] != DBNull.Value)
                        {
                            precio_con_iva_porc5 = Convert.ToDecimal(fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioConIVAporc5]);
                            precio_con_iva_porc5 =  precio_con_iva_porc5 * tipo_cambio;
                        }
                        if (fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioConIVAporc10] != DBNull.Value)
                        {
                            precio_con_iva_porc10 = Convert.ToDecimal(fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioConIVAporc10]);
                            precio_con_iva_porc10 = precio_con_iva_porc10 * tipo_cambio;
                        }

                        // Written back unconditionally, so price cells that were DBNull come out
                        // as 0 in the returned table.
                        fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioConIVA] = precio_con_iva;
                        fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioConIVAporc5] = precio_con_iva_porc5;
                        fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioConIVAporc10] = precio_con_iva_porc10;

                        // If any of the three pre-tax prices in the row is above zero, a manual
                        // list is built from them plus the list id and used instead of the given
                        // list.
                        if (lista != null)
                        {
                            ListaPrecio lp = null;
                            try
                            {
                                decimal precioManual = 0;
                                decimal precioManual_porc5 = 0;
                                decimal precioManual_porc10 = 0;

                                if (fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioSinIVA] != DBNull.Value)
                                    precioManual = Convert.ToDecimal(fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioSinIVA]);
                                // By these column positions, PrecioSinIVAporc2 feeds the 5 percent
                                // manual price and PrecioSinIVAporc3 the 10 percent one.
                                if (fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioSinIVAporc2] != DBNull.Value)
                                    precioManual_porc5 = Convert.ToDecimal(fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioSinIVAporc2]);
                                if (fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioSinIVAporc3] != DBNull.Value)
                                    precioManual_porc10 = Convert.ToDecimal(fila[(int)ColumnasSP.ArticuloCargarTodosConPrecio.PrecioSinIVAporc3]);

                                if (precioManual > 0 || precioManual_porc5 > 0 || precioManual_porc10 > 0)
                                {
                                    lp = NuevaInstanciaListaManual(precioManual, precioManual_porc5, precioManual_porc10, lista.Id);
                                }
                            }
                            catch(Exception e){}
                            // Exceptions while building the manual list are swallowed, leaving lp
                            // null, so the row falls back to the given list.
                            try
                            {
                                // A failure in CalcularPrecio is logged with the article column
                                // and message, and the loop carries on with the next row.
                                if (lp == null)
                                    CalcularPrecio(fila, lista);
                                else
                                    CalcularPrecio(fila, lp);
                            }
                            catch (Exception e)
                            {
                                Configuracion.GrabarLogError("Error CalcularPrecio_articulo DT " + fila[(int)ColumnasSP.ArticuloCargarTodos.Articulo] + " " + e.Message);
                            }
                        }

                    }
                }                
            }
            return tabla;
        }
        /// <summary>
        /// The meaning of the parameters depends on por. parametro_1 is a rubro id or a provider
        /// id. parametro_2 is parsed as an article id or a rubro id, or used as description text.
        /// Unhandled Cargar values return an empty list. The Cargar flags only reach
        /// CompletarDatosArticulo, not the ListaPrecios mapping.
        /// </summary>
        public static List<Articulo> CargarArticulos(Cargar por, int parametro_1, String parametro_2 = null, 
            bool CargarRubro = true, bool CargarMoneda = false, bool CargarMarca = false, bool CargarIVA = false,
            bool CargarUnidadesMedidas = false, bool CargaProveedores = false)
        {
            DataTable tabla = null;
            List<Articulo> lista = new List<Articulo>();
            int id_rubro = 0;
            int id_articulo = 0;
            String codigo = String.Empty;
            switch (por)
            {
                case Cargar.ListaPrecios:
                    id_rubro = parametro_1;
                    id_articulo = 0;
                    // A null or non-numeric parametro_2 makes TryParse set id_articulo to 0, which
                    // the DAO receives as-is.
                    bool hayListaID = int.TryParse(parametro_2, out id_articulo);
                    tabla = ArticuloDAO.CargarTodosListaPrecios(null, id_rubro, id_articulo);
                    if (tabla != null)
                    {
                        if (tabla.Rows.Count > 0)
                        {
                            foreach (DataRow fila in tabla.Rows)
                            {
                                Articulo art = new Articulo();
                                CompletarDatosArticuloListaPrecios(fila, art);                                
                                lista.Add(art);
                            }
                        }
                    }
                    break;
                default:
                    // The inner switch only picks the DAO query; every case here shares the
                    // CompletarDatosArticulo mapping below.
                    switch (por)
                    {
                        case Cargar.PorIDRubro:
                            id_rubro = parametro_1;
                            tabla = ArticuloDAO.CargarPorIDRubro(id_rubro);
                            break;
                        case Cargar.PorIDRubroYCodProveedor:
                            int id_proveedor = parametro_1;
                            id_rubro = 0;
                            // A non-numeric parametro_2 leaves id_rubro at 0.
                            bool hayRubro = int.TryParse(parametro_2, out id_rubro);
                            // Only negative provider ids are rejected; 0 is passed on to the DAO.
                            if (id_proveedor < 0)
                            {
                                throw new Exception("Debe indicar un proveedor");
                            } 
                            tabla = ArticuloDAO.CargarPorProveedor(id_proveedor, id_rubro, null);
                            break;
                        case Cargar.PorDescripcionYCodProveedor:
                            codigo = parametro_2;
                            // A description search sends 0 for both provider and rubro, with the
                            // text as the only filter.
                            tabla = ArticuloDAO.CargarPorProveedor(0, 0, codigo);
                            break;
                        default:
                            break;
                    }
                    if (tabla != null)
                    {
                        if (tabla.Rows.Count > 0)
                        {
                            foreach (DataRow fila in tabla.Rows)
                            {
                                Articulo art = new Articulo();
                                // The null and the two false arguments are fixed here, and the
                                // caller's load flags are passed in order.
                                CompletarDatosArticulo(fila, art, null, false, CargarRubro, CargarMoneda, CargarMarca, 
                                    CargarIVA, CargarUnidadesMedidas, CargaProveedores, false);
                                lista.Add(art);
                            }
                        }
                    }
                    break;
            }
            return lista;
         
        }
        /// <summary>
        /// All three filters are optional and go straight to the DAO. Each returned row becomes one
        /// Articulo through CompletarDatosArticulosConListasPreciosManuales.
        /// </summary>
        public static List<Articulo> ObtenerArticulosConListasPreciosManuales(List<int> id_listas=null, int id_rubro=0, int id_articulo=0)
        {
            List<Articulo> lista = new List<Articulo>();
            DataTable tabla = null;
            tabla = ArticuloDAO.CargarConListasPreciosManuales(id_listas, id_rubro, id_articulo);
            if (tabla.Rows.Count > 0)
            {
                foreach (DataRow fila in tabla.Rows)
                {
                    Articulo art = new Articulo();
                    CompletarDatosArticulosConListasPreciosManuales(fila, art);
                    lista.Add(art);
                }
            }
            return lista;
        }

        #endregion

        #region MovimientosStock
        /// <summary>
        /// articulo must be non-null, since its Movimientos_stock property is assigned at the end.
        /// Each DAO row becomes one movement.
        /// </summary>
        public static List<ArticuloMovimientoStock> ObtenerMovimientosStock(Articulo articulo, bool agrega_articulo_en_movimientos = false)
        {
            List<ArticuloMovimientoStock> lista = new List<ArticuloMovimientoStock>();

            DataTable tabla = ArticuloDAO.ObtenerMovimientosStock(articulo);
            if (tabla != null)
            {
                if (tabla.Rows != null)
                {
                    if (tabla.Rows.Count > 0)
                    {
                        foreach (DataRow fila in tabla.Rows)
                        {
                            ArticuloMovimientoStock movimiento = new ArticuloMovimientoStock();
                            if (agrega_articulo_en_movimientos)
                            {
                                // Every movement gets the same articulo instance, set before the
                                // row is mapped.
                                movimiento.Articulo = articulo;
                            }
                            CompletarDatosArticuloMovimientoStock(fila, movimiento);
                            lista.Add(movimiento);
                        }
                    }
                }
            }
            // When the DAO returns null or no rows, an empty list is stored, so any previous
            // movements on the article are replaced in every case.
            articulo.Movimientos_stock = lista;
            return lista;
        }
        #endregion
    }
}
