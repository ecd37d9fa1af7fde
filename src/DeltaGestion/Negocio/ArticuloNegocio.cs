/*
 * Loads articles through ArticuloDAO and turns the returned DataTable rows into Articulo objects.
 * The two counters read one integer from the first row and fall back to Mensajes.ERROR on failure.
 * The single-article CargarArticulos picks a DAO query by its Cargar mode and fills the caller's
 * Articulo from the first row. The list overload has three modes (search, barcode and price list)
 * that fill each row with their own helper and return early; every other mode shares a final loop
 * through CompletarDatosArticulo that uses the caller's flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DeltaGestion.DAO;
using DeltaGestion.Objetos;
using System.Data.Common;

namespace DeltaGestion.Negocio
{
    public partial class ArticuloNegocio
    {
        /// <summary>
        /// Static, so handlers attach once for the whole class rather than per instance.
        /// </summary>
        public static event DelegadoArticuloProcesado ArticuloProcesado;

        /// <summary>
        /// Contar los articulos
        /// </summary>
        public static int ContarArticulos()
        {
            // Sentinel returned when the DAO yields no rows or anything in the try block throws.
            int Resultado = Mensajes.ERROR;
            try
            {
                System.Data.DataTable dtResultado = ArticuloDAO.Contar();

                // The count comes from column "cantidad" of the first row. Going through
                // Convert.ToString turns DBNull into an empty string, which makes Convert.ToInt32
                // throw, and the catch then leaves Mensajes.ERROR.
                if (dtResultado.Rows.Count > Mensajes.FALSO)
                    Resultado = Convert.ToInt32(Convert.ToString(dtResultado.Rows[Mensajes.FALSO]["cantidad"]));
            }
            catch
            {
                Resultado = Mensajes.ERROR;
            }

            return Resultado;
        }

        /// <summary>
        /// ObtenerUltimoCodigoNumerico
        /// </summary>
        public static int ObtenerUltimoCodigoNumerico()
        {
            // An empty result or any exception leaves Mensajes.ERROR. The empty catch also hides a
            // non-numeric "codigo" value.
            int Resultado = Mensajes.ERROR;
            try
            {
                System.Data.DataTable dtResultado = ArticuloDAO.ObtenerUltimoCodigoNumerico();

                if (dtResultado.Rows.Count > 0)
                    Resultado = Convert.ToInt32(Convert.ToString(dtResultado.Rows[0]["codigo"]));
            }
            catch
            {

            }

            return Resultado;
        }

        /// <summary>
        /// Carga Articulo por el codigo que se le ingresa.
        /// </summary>
        public static Articulo CargarArticulos(Articulo articulo,Cargar por, ListaPrecio lista=null, bool ConvertirMoneda = false, bool CargaProveedores = false, bool CargarPreciosEspeciales= false, string codigo_barra = null)
        {
            System.Data.DataTable dtResultado = null;

            // With no price list, the DAO receives Mensajes.ERROR as the list id.
            int lista_precio = (int)Mensajes.ERROR;
            if (lista != null)
            {
                lista_precio = lista.Id;
            }

            switch(por)
            {
                case Cargar.Por_Codigo:
                    dtResultado = ArticuloDAO.CargarPorCodigo(articulo.Codigo, lista_precio);
                break;
                case Cargar.Por_ID:
                    dtResultado = ArticuloDAO.CargarPorID(articulo.Id, lista_precio);
                    break;
                case Cargar.Por_Barcode:
                    // Looks up the barcode record by its code, then loads the article by the id of
                    // its associated article. If either is missing, dtResultado stays null and the
                    // article comes back unchanged.
                    CodigoBarrasArticulo codigo = CodigoBarrasArticuloNegocio.CargarCodigoBarraArticulo(CodigoBarrasArticuloNegocio.Cargar.Por_Codigo, new CodigoBarrasArticulo(), (int)Mensajes.ERROR, codigo_barra, false);

                    if(codigo != null)
                    {
                        if(codigo.Articulo_asociado != null)
                        {
                            dtResultado = ArticuloDAO.CargarPorID(codigo.Articulo_asociado.Id, lista_precio);
                        }
                    }
                    break;
                case Cargar.Por_PLU:
                    dtResultado = ArticuloDAO.CargarPorPLU(articulo.Codigo_plu, lista_precio);
                break;
                case Cargar.Por_IDSiguiente:
                    // Navigates forward by id and wraps to the first inserted article when there
                    // is no next one, so repeated calls cycle. The navigation modes pass no
                    // price-list id.
                    dtResultado = ArticuloDAO.CargarPorIDSiguiente(articulo.Id);
                    if (dtResultado.Rows.Count == (int)Mensajes.FALSO)
                    {
                        dtResultado = ArticuloDAO.CargarPrimeroInsertado();
                    }
                    break;
                case Cargar.Por_IDAnterior:
                    // The mirror of the forward case: when there is no previous article, it wraps
                    // around to the last inserted one.
                    dtResultado = ArticuloDAO.CargarPorIDAnterior(articulo.Id);
                    if (dtResultado.Rows.Count == (int)Mensajes.FALSO)
                    {
                        dtResultado = ArticuloDAO.CargarUltimoInsertado();
                    }
                    break;
                case Cargar.Primero_Ingresado:
                    dtResultado = ArticuloDAO.CargarPrimeroInsertado();
                    break;
                case Cargar.Ultimo_Ingresado:
                    dtResultado = ArticuloDAO.CargarUltimoInsertado();
                    break;
            }

            // Null when the mode matches no case here or the barcode lookup found nothing.
            if (dtResultado != null)
            {
                // Only the first row is used. The five true flags sit in the positions the list
                // overload fills from CargarRubro through CargarUnidadesMedidas, so a single load
                // always brings those related parts.
                if (dtResultado.Rows.Count > (int)Mensajes.FALSO)
                    CompletarDatosArticulo(dtResultado.Rows[(int)Mensajes.FALSO], articulo,lista, ConvertirMoneda, true, true, true, true, true, CargaProveedores, CargarPreciosEspeciales);
            }

            return articulo;
        }

        public static List<Articulo> CargarArticulos(Cargar por, ListaPrecio lista=null,bool ConvertirMoneda=false,string descripcion=null, bool CargarRubro = true, bool CargarMoneda = true, bool CargarMarca = true, bool CargarIVA = true, bool CargarUnidadesMedidas = true, bool CargaProveedores=false, bool ControlanStockUnicamente = false)
        {
            System.Data.DataTable dtResultado = null;

            int lista_precio = (int)Mensajes.ERROR;
            if (lista != null)
            {
                lista_precio = lista.Id;
            }

            List<Articulo> listaArticulos = new List<Articulo>();
            switch (por)
            {
                // Search rows go through CompletarDatosArticuloBusqueda, which ignores the list,
                // currency and Cargar* flags.
                case Cargar.Busqueda:
                    dtResultado = ArticuloDAO.CargarTodosBusqueda();

                    if (dtResultado != null)
                    {
                        if (dtResultado.Rows.Count > (int)Mensajes.FALSO)
                        {
                            foreach (DataRow row in dtResultado.Rows)
                            {
                                System.Data.DataRow renglon = row;

                                Articulo articulo = new Articulo();
                                CompletarDatosArticuloBusqueda(renglon, articulo);
                                listaArticulos.Add(articulo);
                            }
                        }
                    }
                    // Returning here keeps the shared loop at the end from filling these rows a
                    // second time.
                    return listaArticulos;
                case Cargar.Todos_Barcode:
                    // The stock filters come from static fields on CuadriculaArticulos, so the
                    // result depends on their values at the time of the call.
                    dtResultado = ArticuloDAO.CargarTodosConBarcode(CuadriculaArticulos.mostrarControlaStock, CuadriculaArticulos.mostrarNoControlaStock, null, lista_precio);
                    
                    if (dtResultado != null)
                    {
                        if (dtResultado.Rows.Count > (int)Mensajes.FALSO)
                        {
                            foreach (DataRow row in dtResultado.Rows)
                            {
                                System.Data.DataRow renglon = row;

                                Articulo articulo = new Articulo();
                                CompletarDatosArticuloBusqueda(renglon, articulo);
                                listaArticulos.Add(articulo);
                            }
                        }
                    }
                    return listaArticulos;
                case Cargar.Por_ListaPrecio:
                    // Price-list rows use CompletarDatosArticuloListaPrecios instead of the full
                    // completion.
                    dtResultado = ArticuloDAO.CargarTodosListaPrecios(null, (int)Mensajes.VERDADERO, lista_precio);
                    if (dtResultado != null)
                    {
                        if (dtResultado.Rows.Count > (int)Mensajes.FALSO)
                        {
                            foreach (DataRow row in dtResultado.Rows)
                            {
                                System.Data.DataRow renglon = row;

                                Articulo articulo = new Articulo();
                                CompletarDatosArticuloListaPrecios(renglon, articulo);
                                listaArticulos.Add(articulo);
                            }
                        }
                    }
                    return listaArticulos;
                case Cargar.Por_Descripcion_Exacta:
                    dtResultado = ArticuloDAO.CargarPorDescripcionExacta(descripcion);
                    break;
                case Cargar.Todos_Def:
                    dtResultado = ArticuloDAO.CargarTodos((int)Mensajes.VERDADERO, null, false, ControlanStockUnicamente);
                    break;
                case Cargar.Basico:
                    // Every article, filled by the common path below with the parts the flags ask for.
                    dtResultado = ArticuloDAO.CargarTodos((int)Mensajes.VERDADERO, null, false, ControlanStockUnicamente);
                    break;
            }

            // An unmatched mode leaves dtResultado null, so the method returns an empty list.
            if(dtResultado != null)
            {
                if (dtResultado.Rows.Count > (int)Mensajes.FALSO)
                {
                    foreach(DataRow row in dtResultado.Rows)
                    {
                        System.Data.DataRow renglon = row;
                        Articulo articulo = new Articulo();
                        // The final false means special prices are never loaded for lists, even
                        // when a price list is given.
                        CompletarDatosArticulo(renglon, articulo, lista, ConvertirMoneda, CargarRubro, CargarMoneda, CargarMarca, CargarIVA, CargarUnidadesMedidas, CargaProveedores, false);
                        listaArticulos.Add(articulo);
                    }
                }
            }


            // The result is never null; callers get an empty list when there are no rows.
            return listaArticulos;
        }
    }
}
