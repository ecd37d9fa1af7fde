/*
 * Holds the article logic for price lists, unit-of-measure prices, unit and supplier links, and
 * stock movements, plus the enums that callers use to pick load modes, price-update kinds and
 * supplier states. Price lists are rebuilt from a table that TablasGeneralesDAO returns. Unit
 * prices come from the sale price through a factor, then a discount, then a surcharge. Unit and
 * supplier changes are staged as per-item marks (_marcaDB, EstadoProveedor) and then pushed to
 * ArticuloDAO by the Actualizar methods, which do nothing unless the article's Id is zero or more.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DeltaGestion.Objetos;
using DeltaGestion.DAO;

namespace DeltaGestion.Negocio
{
    public partial class ArticuloNegocio
    {
        public delegate void DelegadoArticuloProcesado(Articulo articulo);
        public enum TipoActualizacionPrecio : int
        {
            Costo,
            Venta,
            Utilidad,
            PrecioVentaFijo
        }
        public enum TipoActualizacionPrecioListaManual : int
        {
            Porcentual,
            MontoFijo,
            NuevoPrecio
        }
        /// <summary>
        /// Several names share one underlying value, so Porcentaje, PorcentajeDifValorVenta and
        /// Aumento compare equal to NuevoMontoPorcentual; a switch cannot give them separate cases,
        /// and ToString on such a value may return any of the shared names.
        /// </summary>
        public enum TipoActualizacionImpInternos : int
        {
            NuevoMontoFijo,
            NuevoMontoPorcentual,
            // Names the callers use for the same updates.
            MontoFijo = NuevoMontoFijo, Porcentaje = NuevoMontoPorcentual, PorcentajeDifValorVenta = NuevoMontoPorcentual, Aumento = NuevoMontoPorcentual
        }

        /// <summary>
        /// ActualizarListaProveedores acts only on Insertar, Actualizar and Eliminar; Original and
        /// Asociado share SinCambios's value, so those entries are left alone.
        /// </summary>
        public enum EstadoProveedor : int
        {
            SinCambios,
            Insertar,
            Actualizar,
            Eliminar,
            // Names the callers use for the same states.
            Original = SinCambios, Asociado = SinCambios, Agregar = Insertar, Modificar = Actualizar, Editado = Actualizar, Quitado = Eliminar, PorDesasociar = Eliminar
        }

        public enum Cargar : int
        {
            Por_Codigo,
            Por_ID,
            Por_IDRubro,
            Por_Proveedor,
            Por_CodigoProveedor,
            Por_IDSiguiente,
            Por_IDAnterior,
            Primero_Ingresado,
            Ultimo_Ingresado,
            Por_DescripcionExacta,
            Por_Barcode,
            Por_PLU,
            Para_Busqueda,
            Para_BusquedaBarcode,
            Para_ListaPrecios,
            Todos,
            Basico,
            // Names the callers use for the same loads.
            Id = Por_ID, codigo = Por_Codigo, Primero = Primero_Ingresado, Ultimo = Ultimo_Ingresado, Siguiente = Por_IDSiguiente, Anterior = Por_IDAnterior, CodigoBarra = Por_Barcode, CODIGOBARRA = Por_Barcode, COD_BARRA = Por_Barcode, POR_COD_BARCODE = Por_Barcode, Busqueda = Para_Busqueda, Todos_Barcode = Para_BusquedaBarcode, TodosConBarcode = Para_BusquedaBarcode, Por_ListaPrecio = Para_ListaPrecios, ListaPrecios = Para_ListaPrecios, Por_Descripcion_Exacta = Por_DescripcionExacta, Todos_Def = Todos, TODOS = Todos, todos = Todos, Stock = Todos, PorProveedor = Por_Proveedor, PorIDRubroYCodProveedor = Por_Proveedor, PorIDRubro = Por_IDRubro, PorDescripcionYCodProveedor = Por_CodigoProveedor, codigo_proveedor = Por_CodigoProveedor, SoloActivos = Todos,
            PorProveedorYPorRubro = Por_Proveedor, Editar = Por_Proveedor, DistintosCodigo = Por_IDRubro, PorRubroArticulo = Por_IDRubro, SOLO_ARTICULO = Por_IDRubro, MenorAuxiliarADepositos = Para_ListaPrecios, ARTICULOS = Por_PLU, DesdeCodigoBarraTransferencia = Por_Barcode, PrecioLista = Todos, SOLO_RUBRO = Todos, Actual = Ultimo_Ingresado
        }

        /// <summary>
        /// When the table is null or has no rows, Listas_precio is left as it was rather than
        /// cleared. Otherwise it is replaced with one entry per row.
        /// </summary>
        public static void CargarPreciosEspeciales(Articulo articulo)
        {
            DataTable listasPrecioArt = TablasGeneralesDAO.ObtenerListasPreciosArticulo(articulo.Id);

            if (listasPrecioArt != null)
            {

                if (listasPrecioArt.Rows.Count > 0)
                {
                    /* Cargar listas de precio del articulo */
                    articulo.Listas_precio = new List<ListaPrecio>();

                    foreach (DataRow row in listasPrecioArt.Rows)
                    {
                        ListaPrecio lista_precio = new ListaPrecio((int)row[ListaPrecio.ColId], articulo.Id, 0);

                        if (row[ListaPrecio.ColIdListaPrecio] != DBNull.Value)
                        {
                            lista_precio.Id_precio_lista = (int)row[ListaPrecio.ColIdListaPrecio];
                        }

                        // The name from the row is used only if the ListaPrecio constructor left
                        // Nombre empty.
                        if (string.IsNullOrEmpty(lista_precio.Nombre))
                        {
                            if (row[ListaPrecio.ColNombreListaPrecio] != DBNull.Value)
                            {
                                lista_precio.Nombre = (string)row[ListaPrecio.ColNombreListaPrecio];
                            }
                        }

                        // For a named, non-promotional list, the price tag is stripped from the
                        // name unless the trimmed, lowercased name is exactly the tag; a list
                        // named only by the tag keeps that name.
                        if (!lista_precio.Es_promocional)
                        {
                            if (!string.IsNullOrEmpty(lista_precio.Nombre))
                            {
                                if (!Globalization.ToLower(Globalization.Trim(lista_precio.Nombre)).Equals(Configuracion.GetTag(TagsComunes.Precio).ToLower()))
                                {
                                    lista_precio.Nombre = Utils.QuitarTag(TagsComunes.Precio, lista_precio.Nombre);
                                }
                            }
                        }

                        // The currency factor is copied only when the article has a currency and
                        // local-currency invoicing is on; otherwise Factor_moneda keeps its
                        // constructor value.
                        if (articulo.Moneda != null && Configuracion.FacturarMonedaLocal)
                        {
                            lista_precio.Factor_moneda = articulo.Moneda.Factor;
                        }

                        articulo.Listas_precio.Add(lista_precio);
                    }
                }
            }
        }

        /// <summary>
        /// Mutates the given unit and returns it. Each step is rounded to Decimales_n, and the
        /// surcharge applies to the already discounted price. Example: price 100, Factor 12,
        /// Descuento 10, Recargo 5 gives 1200, then 1200 − 120 = 1080, then 1080 + 54 = 1134, not
        /// 1200 × 0.95.
        /// </summary>
        public static UnidadMedida RecalcularPrecioUnidadMedida(UnidadMedida unidad, decimal precio_venta)
        {
            decimal precio_nuevo = Utils.redondear(precio_venta * unidad.Factor, Configuracion.Parametros.Decimales_n, true);

            if (unidad.Descuento != decimal.Zero)
            {
                precio_nuevo = precio_nuevo - Utils.redondear((precio_nuevo * unidad.Descuento) / 100, Configuracion.Parametros.Decimales_n, true);
            }
            if (unidad.Recargo != decimal.Zero)
            {
                precio_nuevo = precio_nuevo + Utils.redondear((precio_nuevo * unidad.Recargo) / 100, Configuracion.Parametros.Decimales_n, true);
            }

            unidad.Precio_venta = precio_nuevo;

            return unidad;
        }

        /// <summary>
        /// Same arithmetic as RecalcularPrecioUnidadMedida, but it returns the price without
        /// touching the unit; a change to one formula must be made in both to keep the prices in
        /// step.
        /// </summary>
        private static decimal CalcularPrecioUnidadMedida(UnidadMedida unidad, decimal precio_venta)
        {
            decimal precio_nuevo = Utils.redondear(precio_venta * unidad.Factor, Configuracion.Parametros.Decimales_n, true);

            if (unidad.Descuento != decimal.Zero)
            {
                precio_nuevo = precio_nuevo - Utils.redondear((precio_nuevo * unidad.Descuento) / 100, Configuracion.Parametros.Decimales_n, true);
            }
            if (unidad.Recargo != decimal.Zero)
            {
                precio_nuevo = precio_nuevo + Utils.redondear((precio_nuevo * unidad.Recargo) / 100, Configuracion.Parametros.Decimales_n, true);
            }

            return precio_nuevo;
        }

        /// <summary>
        /// Id_relacion &gt; 0 marks a unit already linked in the database. Linked units are updated
        /// when marked Agregado and unlinked when marked Borrado. Unlinked units are associated
        /// only when marked Agregado, so a Borrado mark on a never-saved unit has no effect. Marks
        /// are not reset here.
        /// </summary>
        public static void ActualizarUnidadesDeMedida(Articulo articulo)
        {
            if (articulo.UnidadesMedidas != null && articulo.Id >= 0)
            {
                foreach (UnidadMedida unidad in articulo.UnidadesMedidas)
                {
                    if (unidad.Id_relacion > 0)
                    {
                        switch (unidad._marcaDB)
                        {
                            case MarcaDB.Agregado:
                                // Si me encuentro que el articulo está persistido en la Base de Datos, pero su marca es Agregado, es porque deseo actualizar las unidades en el articulo.
                                ArticuloDAO.ActualizarUnidadMedidaAsociada(articulo.Id, unidad);
                                break;

                            case MarcaDB.Borrado:
                                ArticuloDAO.DesasociarUnidadMedida(unidad.Id_relacion);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Si no se encuentra persistido y su marca es Agregado es porque se trata de una Unidad de Medida, completamente nueva, que se desea asociar al producto
                        if (unidad._marcaDB == MarcaDB.Agregado)
                        {
                            int id_relacion = ArticuloDAO.AsociarUnidadMedida(articulo.Id, unidad);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Entries with a null supplier or a negative supplier Id are skipped, and their state is
        /// kept. Every processed entry is set to SinCambios, so a repeated call does not repeat the
        /// database work for it.
        /// </summary>
        public static void ActualizarListaProveedores(Articulo articulo)
        {
            // Verificar que la lista es válida y que el articulo está persistido en la BD
            if (articulo.Proveedores != null && articulo.Id >= 0)
            {
                // Procesar los proveedores de la lista
                List<ProveedorArticulo> eliminados = new List<ProveedorArticulo>();
                foreach (ProveedorArticulo proveedorArticulo in articulo.Proveedores)
                {
                    // Verificar que el proveedor es válido
                    if (proveedorArticulo.Proveedor != null)
                    {
                        if (proveedorArticulo.Proveedor.Id >= 0)
                        {
                            // Ver de acuerdo al estado en la lista   
                            proveedorArticulo.Articulo = articulo;

                            switch (proveedorArticulo.EstadoProveedor)
                            {
                                case EstadoProveedor.Insertar:
                                    // The Id returned by the DAO is stored on the entry, so a
                                    // later Eliminar mark on it reaches the database.
                                    proveedorArticulo.Id = ArticuloDAO.AsociarProveedor(proveedorArticulo);
                                    break;
                                case EstadoProveedor.Actualizar:
                                    ArticuloDAO.ActualizarProveedor(proveedorArticulo);
                                    break;
                                case EstadoProveedor.Eliminar:
                                    // Only entries that already have a database Id are unlinked in
                                    // the database; entries that were never saved are simply
                                    // dropped from the list below.
                                    if (proveedorArticulo.Id > 0)
                                    {
                                        //Eliminar Proveedor                                    
                                        ArticuloDAO.DesasociarProveedor(proveedorArticulo);
                                    }
                                    eliminados.Add(proveedorArticulo); //Agregar a una lista para luego ser borrado de la lista original
                                    break;
                            }

                            // Ya se procó este proveedor, se coloca el estado sin cambios
                            proveedorArticulo.EstadoProveedor = EstadoProveedor.SinCambios;
                        }
                    }
                }
                // Removal waits until after the main loop because changing a List while a foreach
                // walks it throws InvalidOperationException.
                foreach (ProveedorArticulo proveedorArticuloEliminado in eliminados)
                {
                    articulo.Proveedores.Remove(proveedorArticuloEliminado);                    
                }
                eliminados.Clear();
                eliminados = null;
            }
        }

        /// <summary>
        /// With no date given, Configuracion.FechaActual is used. The call is silently skipped when
        /// either id is not positive or when both entrada and salida are zero; the DAO's return
        /// value is not used.
        /// </summary>
        public static void RegistrarMovimientoStock(Int32 id_articulo, Int32 id_documento, Decimal entrada, Decimal salida, DateTime? fecha = null)
        {
            if (!fecha.HasValue)
                fecha = Configuracion.FechaActual;

            if (id_articulo > 0 && id_documento > 0 && (entrada != Decimal.Zero || salida != Decimal.Zero))
            {
                Int32 result = DAO.ArticuloDAO.RegistrarMovimientoStock(fecha.Value, id_articulo, id_documento, entrada, salida);
            }
        }

        public static void EliminarMovimientosStockDocumento(Int32 id_documento)
        {
            // A non-positive id does nothing, so an unsaved document cannot trigger a delete.
            if (id_documento > 0)
                DAO.ArticuloDAO.EliminarMovimientosStockDocumento(id_documento);
        }

        /// <summary>
        /// Takes no argument and has no guard; each call passes straight to the DAO's delete of all
        /// stock movements.
        /// </summary>
        public static void EliminarTodosLosMovimientosStockDeTodosLosArticulos()
        {
            DAO.ArticuloDAO.EliminarTodosLosMovimientosStockDeTodosLosArticulos();
        }
    }
}
