/*
 * Loads orders (Pedido) and their items from DataTables returned by PedidosDAO, saves them, and
 * recomputes their delivery state. A Cargar value picks the DAO query, and each resulting row goes
 * to CompletarDatosPedido. That method fills the header and resolves the entity. It then either
 * loads full items through CargarItems and CompletarDatosItem, or builds one summary item from
 * aggregate columns. GuardarPedido inserts new orders with the next impreso number, links their
 * items and raises promised stock, or updates existing ones. ComprobarEstadoPedido compares the
 * database's pending-item count with the items held to set the order's state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DeltaGestion.DAO;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    sealed class PedidosNegocio
    {
        public enum Cargar
        {
            Por_ID,
            Por_ID_Importacion,
            Por_ID_Entidad,
            Por_Impreso,
            Por_Estado,
            Por_NO_Estado,
            Todos,
            // Names the callers use for the same loads.
            PorID = Por_ID, items = Por_ID_Importacion, PedidosGenerados = Todos
        }

        /// <summary>
        /// Fills the given pedido in place from the first row the chosen query returns, and returns
        /// that same instance. With no rows or an unhandled Cargar value, it comes back unchanged.
        /// The caller must set the key used by the chosen case (Id, Id_importacion or Impreso)
        /// beforehand.
        /// </summary>
        public static Pedido CargarPedidos(Pedido pedido, Cargar por, Int16 estado = -1,
            bool CargaItems = true)
        {
            DataTable tabla = new DataTable();
            switch (por)
            {
                case Cargar.Por_ID:
                    tabla = DAO.PedidosDAO.CargarPorID(pedido.Id);
                    // The last argument asks for the entity only when the pedido has none or one
                    // with Id 0, so an entity the caller already set is kept. If pedido.Id is
                    // already above zero and it already holds items, CompletarDatosPedido with
                    // CargaItems true leaves the row unread.
                    if (tabla.Rows.Count > 0) CompletarDatosPedido(tabla.Rows[0], pedido, CargaItems,
                        (pedido.Entidad == null ? true : pedido.Entidad.Id == 0));
                    break;
                case Cargar.Por_ID_Importacion:
                    tabla = DAO.PedidosDAO.CargarPorIDImportacion(pedido.Id_importacion);
                    if (tabla.Rows.Count > 0) CompletarDatosPedido(tabla.Rows[0], pedido, CargaItems,
                        (pedido.Entidad == null ? true : pedido.Entidad.Id == 0));
                    break;
                case Cargar.Por_Impreso:
                    tabla = DAO.PedidosDAO.CargarPorImpreso(pedido.Impreso);
                    if (tabla.Rows.Count > 0) CompletarDatosPedido(tabla.Rows[0], pedido, CargaItems,
                        (pedido.Entidad == null ? true : pedido.Entidad.Id == 0));
                    break;
            }
            return pedido;
        }

        /// <summary>
        /// Replaces pedido.Items with a fresh list holding one PedidoItem per item row, each filled
        /// by CompletarDatosItem. With no rows the pedido ends up with an empty list, not null, and
        /// the same list is returned.
        /// </summary>
        private static List<PedidoItem> CargarItems(Pedido pedido)
        {
            List<PedidoItem> items_pedido = new List<PedidoItem>();

            DataTable tabla_items = DAO.PedidosDAO.CargarItemsPedido(pedido);
            if (tabla_items.Rows.Count > 0)
            {
                foreach (DataRow fila_item in tabla_items.Rows)
                {
                    PedidoItem item_pedido = new PedidoItem();
                    CompletarDatosItem(fila_item, item_pedido);
                    items_pedido.Add(item_pedido);
                }
            }
            pedido.Items = items_pedido;
            return items_pedido;
        }

        /// <summary>
        /// Builds a list of pedidos from a multi-row query. Por_Estado and Por_NO_Estado force full
        /// item loading whatever cargaItems says, and Por_NO_Estado passes an empty exclusion list.
        /// Unhandled values give an empty list.
        /// </summary>
        public static List<Pedido> CargarPedidos_legacy(Cargar por, int id_entidad = -1,
            Int16 estado = -1, bool cargaItems = true, bool cargaEntidad = true,
            DateTime? FDesde = null, DateTime? FHasta = null)
        {
            DataTable tabla_pedidos = new DataTable();
            List<Pedido> lista_pedidos = new List<Pedido>();

            switch (por)
            {
                case Cargar.Todos:
                    tabla_pedidos = DeltaGestion.DAO.PedidosDAO.CargarTodos(id_entidad, estado, FDesde, FHasta);
                    break;
                case Cargar.Por_ID_Entidad:
                    tabla_pedidos = DeltaGestion.DAO.PedidosDAO.CargarPorIDEntidad(id_entidad);
                    break;
                case Cargar.Por_Estado:
                    tabla_pedidos = DeltaGestion.DAO.PedidosDAO.CargarPorEstado(estado);
                    cargaItems = true;
                    break;
                case Cargar.Por_NO_Estado:
                    tabla_pedidos = DeltaGestion.DAO.PedidosDAO.CargarPorNoEstado(estado, new List<int>());
                    cargaItems = true;
                    break;
                default:
                    break;
            }

            // Rows of one pedido must be adjacent, because a new Pedido starts only when the id
            // changes; the same id further apart produces separate entries. Example: ids 5, 5, 7
            // give two pedidos. With cargaItems false, pedido 5 collects two summary items because
            // each row appends one.
            if (tabla_pedidos.Rows.Count > 0)
            {
                Pedido pedido_temporal = new Pedido();

                foreach (DataRow registro in tabla_pedidos.Rows)
                {
                    // Unboxing cast: the id column must hold a boxed int, and a DBNull or another
                    // numeric type throws InvalidCastException.
                    if (pedido_temporal.Id != (int)registro[PedidosDAO.CAMPO_ID])
                    {
                        // Skips adding the pedido in progress while it has no id, so the first row
                        // does not push an empty Pedido.
                        if (pedido_temporal.Id > 0)
                        {
                            lista_pedidos.Add(pedido_temporal);
                            pedido_temporal = new Pedido();
                        }
                    }
                    // For a repeated id the pedido already has an Id. So with cargaItems true and
                    // items present this call returns at once; otherwise it rewrites the header
                    // fields from the new row.
                    CompletarDatosPedido(registro, pedido_temporal, cargaItems, cargaEntidad);
                }
                // The last pedido is added after the loop, since no id change follows it.
                lista_pedidos.Add(pedido_temporal);
            }
            return lista_pedidos;
        }

        /// <summary>
        /// Returns the raw DataTable without mapping it to objects. Unhandled Cargar values give an
        /// empty table with no columns.
        /// </summary>
        public static DataTable TablaPedidos(Cargar por, int id_entidad = 1, Int16 estado = -1,
            List<int> ids_omitidos = null)
        {
            DataTable tabla_pedidos = new DataTable();
            switch (por)
            {
                // This case ignores id_entidad and estado and queries with entity 0, state 0 and
                // no date range.
                case Cargar.Todos:
                    int sin_entidad = 0;
                    int entrega_completa = 0;
                    DateTime? fecha_desde = null;
                    DateTime? fecha_hasta = null;
                    tabla_pedidos = DeltaGestion.DAO.PedidosDAO.CargarTodos(sin_entidad,
                        (short)entrega_completa, fecha_desde, fecha_hasta);
                    break;
                case Cargar.Por_ID_Entidad:
                    tabla_pedidos = DeltaGestion.DAO.PedidosDAO.CargarPorIDEntidad(id_entidad);
                    break;
                case Cargar.Por_Estado:
                    tabla_pedidos = DeltaGestion.DAO.PedidosDAO.CargarPorEstado(estado);
                    break;
                case Cargar.Por_NO_Estado:
                    // ids_omitidos is passed through as given and is null when the caller omits
                    // it.
                    tabla_pedidos = DeltaGestion.DAO.PedidosDAO.CargarPorNoEstado(estado, ids_omitidos);
                    break;
                default:
                    break;
            }
            return tabla_pedidos;
        }

        /// <summary>
        /// Persists a pedido and returns its id. An Id above zero means an existing row: only
        /// Actualizar runs, with no item links or stock changes. Otherwise the pedido is inserted
        /// and its items are linked.
        /// </summary>
        public static int GuardarPedido(Pedido pedido)
        {
            if (pedido.Id > 0)
            {
                PedidosDAO.Actualizar(pedido);
            }
            else
            {
                //Busco el último número de impreso.
                if (pedido.Impreso <= 0)
                {
                    // The next number is the highest stored one plus one, e.g. 120 gives 121. With
                    // no stored number ObtenerUltimoImpreso returns 0, so the first pedido gets 1.
                    pedido.Impreso = ObtenerUltimoImpreso() + 1;
                }
                // The new id must be stored before the item loop, since AsociarItem links each
                // item to pedido.Id.
                pedido.Id = PedidosDAO.Insertar(pedido);
                if (pedido.Items != null)
                {
                    foreach (PedidoItem item in pedido.Items)
                    {
                        PedidosDAO.AsociarItem(pedido.Id, item);
                        // Items without an article (Id_articulo 0 or less) are linked but touch no
                        // stock.
                        if (item.Id_articulo > 0)
                        {
                            Articulo articulo = new Articulo
                                (item.Id_articulo, null, Articulo.NO_INCLUIR_LISTA,
                                Articulo.NO_INCLUIR_PROVEEDORES, Articulo.NO_INCLUIR_KITS);
                            
                            //Ajusto el stock
                            if (articulo.Se_controla_stock)
                            {
                                // Adds the ordered quantity to promised stock, e.g. 10 promised
                                // plus 3 ordered gives 13. Articles without stock control keep
                                // their value but still go to ActualizarStockPrometido.
                                articulo.Stock_prometido += item.Cantidad;
                            }
                            ArticuloNegocio.ActualizarStockPrometido(articulo);
                        }
                    }
                }
            }
            return pedido.Id;
        }

        public static void EliminarPedido(Pedido pedido)
        {
            PedidosDAO.Eliminar(pedido);
        }

        /// <summary>
        /// Adds the new delivery to the running total before saving, e.g. Entregado 4 plus
        /// Nueva_entrega 2 stores 6. Nueva_entrega is not reset here, so calling again with the
        /// same item adds it twice.
        /// </summary>
        public static void ActualizarEntrega(PedidoItem item_entregado)
        {
            item_entregado.Entregado += item_entregado.Nueva_entrega;
            PedidosDAO.ActualizarItemPedido(item_entregado);
        }

        /// <summary>
        /// Both overloads only delegate to PedidosDAO, one keyed by the Pedido object and one by
        /// its id.
        /// </summary>
        public static void AsociarDocumento(Pedido pedido, Documento documento)
        {
            PedidosDAO.AsociarDocumento(pedido, documento);
        }

        public static void AsociarDocumento(int id_pedido, Documento documento)
        {
            PedidosDAO.AsociarDocumento(id_pedido, documento);
        }

        /// <summary>
        /// Sets the state from the pending-item count in the database against the number of items
        /// in pedido.Items, then saves. Example with 3 items: 0 pending gives Entregado, 1 or 2
        /// give Parcial, and 3 gives Pendiente. A count above 3 leaves Estado as it was.
        /// </summary>
        public static void ComprobarEstadoPedido(Pedido pedido)
        {
            // pedido.Items must be non-null whenever this count is above zero, because its Count
            // is read.
            int items_pendientes = PedidosDAO.ObtenerItemsPendientes(pedido.Id);
            if (items_pendientes == 0)
            {
                pedido.Estado = (int)Pedido.EstadoPedido.Entregado;
            }
            else if (items_pendientes < pedido.Items.Count)
            {
                pedido.Estado = (int)Pedido.EstadoPedido.Parcial;
            }
            else if (items_pendientes == pedido.Items.Count)
            {
                pedido.Estado = (int)Pedido.EstadoPedido.Pendiente;
            }
            // With Id above zero GuardarPedido only updates the pedido; with Id zero or less it
            // would insert a new one.
            int resultado = GuardarPedido(pedido);
        }

        /// <summary>
        /// Applies the same state rule, but compares against the items of a Pedido built from
        /// id_pedido by its constructor. It writes only the state through EstablecerEstado instead
        /// of saving the whole pedido.
        /// </summary>
        public static void ComprobarEstadoPedido(int id_pedido, int items_entregados)
        {
            Pedido pedido = new Pedido(id_pedido);
            int items_pendientes = PedidosDAO.ObtenerItemsPendientes(id_pedido);
            if (items_pendientes == 0)
            {
                pedido.Estado = (int)Pedido.EstadoPedido.Entregado;
            }
            else if (items_pendientes < pedido.Items.Count)
            {
                pedido.Estado = (int)Pedido.EstadoPedido.Parcial;
            }
            else if (items_pendientes == pedido.Items.Count)
            {
                pedido.Estado = (int)Pedido.EstadoPedido.Pendiente;
            }
            PedidosDAO.EstablecerEstado(id_pedido, pedido.Estado);
        }

        /// <summary>
        /// Reads the highest stored number from the DAO's "impreso" column. Returns 0 when the
        /// table is null, empty or holds DBNull.
        /// </summary>
        public static int ObtenerUltimoImpreso()
        {
            int impreso = 0;
            DataTable tabla_impresos = DAO.PedidosDAO.ObtenerUltimoImpreso();
            if (tabla_impresos != null)
            {
                if (tabla_impresos.Rows.Count > 0)
                {
                    if (tabla_impresos.Rows[0]["impreso"] != DBNull.Value)
                    {
                        impreso = Convert.ToInt32(tabla_impresos.Rows[0]["impreso"]);
                    }
                }
            }
            return impreso;
        }

        /// <summary>
        /// Copies one query row into pedido, in one of two modes. With cargaItems true it replaces
        /// Items via CargarItems. With false it appends one summary item built from aggregate
        /// columns, when they are present. It runs once per row, so in the second mode each extra
        /// row of the same pedido adds another item.
        /// </summary>
        private static void CompletarDatosPedido(DataRow registro, Pedido pedido,
            bool cargaItems = true, bool cargaEntidad = true)
        {
            // The id is taken from the row only while the pedido has none, so an id set by the
            // caller wins.
            if (pedido.Id < 1)
            {
                if (registro[PedidosDAO.CAMPO_ID] != DBNull.Value)
                {
                    pedido.Id = Convert.ToInt32(registro[PedidosDAO.CAMPO_ID]);
                }
            }
            else if (cargaItems == true)
            {
                // Early exit: with cargaItems true, a pedido that has an id and already holds
                // items is left entirely untouched, header included.
                if (pedido.Items != null)
                {
                    if (pedido.Items.Count > 0)
                    {
                        //Si ya tengo los Items cargados no lo need.
                        return;
                    }
                }
            }

            if (registro[PedidosDAO.CAMPO_IDIMPORTACION] != DBNull.Value)
            {
                pedido.Id_importacion = registro[PedidosDAO.CAMPO_IDIMPORTACION].ToString();
            }

            // Columns read by the indexer must exist in the result, since DataRow throws
            // ArgumentException for an unknown column name. Fields whose column holds DBNull keep
            // their prior values.
            if (registro[PedidosDAO.CAMPO_ID_ENTIDAD] != DBNull.Value)
            {
                pedido.Id_entidad = Convert.ToInt32(registro[PedidosDAO.CAMPO_ID_ENTIDAD]);
            }

            // Entidad_rsocial is filled only while it is empty. The presence test uses the literal
            // column name, while the read uses the DAO constant. Any exception inside is swallowed
            // and the field is left as it was.
            try
            {
                if (string.IsNullOrEmpty(pedido.Entidad_rsocial))
                {
                    if (registro.Table.Columns.Contains("ent_rsocial"))
                    {
                        if (registro[PedidosDAO.CAMPO_ENTIDAD_RSOCIAL] != DBNull.Value)
                        {
                            pedido.Entidad_rsocial = registro[PedidosDAO.CAMPO_ENTIDAD_RSOCIAL].ToString();
                        }
                    }
                }
            }
            catch { }

            if (cargaEntidad)
            {
                // Loads the entity by Id_entidad with all optional parts off, unless the pedido
                // already holds one with a nonzero Id.
                if (pedido.Entidad == null || pedido.Entidad.Id == 0)
                {
                    pedido.Entidad = new Entidad(pedido.Id_entidad,
                        Entidad.NO_CARGAR_CONDICION_VENTA, Entidad.NO_CARGAR_CONTACTOS,
                        Entidad.NO_CARGAR_DIRECCION_ENTREGA, Entidad.NO_CARGAR_PORCENTAJE_DESCUENTO,
                        Entidad.NO_CARGAR_TRANSPORTE);
                }
            }
            else
            {
                // Without full entity loading, builds a light Entidad from the row's name columns
                // only. Its Rsocial is copied into Entidad_rsocial, overwriting what the earlier
                // block set.
                if (pedido.Entidad == null || pedido.Entidad.Id == 0)
                {
                    if (registro.Table.Columns.Contains("ent_rsocial"))
                    {
                        if (registro[PedidosDAO.CAMPO_ENTIDAD_RSOCIAL] != DBNull.Value)
                        {
                            pedido.Entidad = new Entidad(){
                                Rsocial = registro[PedidosDAO.CAMPO_ENTIDAD_RSOCIAL].ToString()
                            };
                            pedido.Entidad_rsocial = pedido.Entidad.Rsocial;

                            if (registro.Table.Columns.Contains("ent_fantasia"))
                            {
                                if (registro[PedidosDAO
                                    .CAMPO_ENTIDAD_FANTASIA] != DBNull.Value)
                                {
                                    pedido.Entidad.Fantasia = registro[PedidosDAO
                                        .CAMPO_ENTIDAD_FANTASIA].ToString();
                                }
                            }
                        }
                    }
                }
            }

            // A pedido with no entity (Id_entidad zero or less) and no name gets
            // AdministracionDAO.LEYENDA_CONTADO as its name.
            if (pedido.Id_entidad <= 0)
            {
                if (string.IsNullOrEmpty(pedido.Entidad_rsocial))
                {
                    pedido.Entidad_rsocial = AdministracionDAO.LEYENDA_CONTADO;
                }
            }

            if (registro[PedidosDAO.CAMPO_FECHA] != DBNull.Value)
            {
                pedido.Fecha = Convert.ToDateTime(registro[PedidosDAO.CAMPO_FECHA]);
            }

            if (registro[PedidosDAO.CAMPO_IMPRESO] != DBNull.Value)
            {
                pedido.Impreso = Convert.ToInt32(registro[PedidosDAO.CAMPO_IMPRESO]);
            }

            if (registro[PedidosDAO.CAMPO_ESTADO] != DBNull.Value)
            {
                pedido.Estado = Convert.ToInt16(registro[PedidosDAO.CAMPO_ESTADO]);
            }

            if (registro[PedidosDAO.CAMPO_CONSERVA_PRECIO_LISTA] != DBNull.Value)
            {
                pedido.Conserva_precio = Convert.ToBoolean(registro[PedidosDAO.CAMPO_CONSERVA_PRECIO_LISTA]);
            }

            if (registro[PedidosDAO.CAMPO_CONSERVA_FACTOR_CAMBIO] != DBNull.Value)
            {
                pedido.Conserva_factor_cambio = Convert.ToBoolean(registro[PedidosDAO.CAMPO_CONSERVA_FACTOR_CAMBIO]);
            }

            if (cargaItems)
            {
                CargarItems(pedido);
            }
            else
            {
                // Summary mode: each aggregate column is optional and is read only when the query
                // returned it.
                PedidoItem item_envio = new PedidoItem();
                if (registro.Table.Columns.Contains(PedidosDAO.CAMPO_CODIGO_TOTAL))
                {
                    if (registro[PedidosDAO.CAMPO_CODIGO_TOTAL] != DBNull.Value)
                    {
                        item_envio.Codigo = registro[PedidosDAO.CAMPO_CODIGO_TOTAL].ToString();
                    }
                }
                if (registro.Table.Columns.Contains(PedidosDAO.CAMPO_SUM_cantidad))
                {
                    if (registro[PedidosDAO.CAMPO_SUM_cantidad] != DBNull.Value)
                    {
                        item_envio.Cantidad = Convert.ToDecimal(registro[PedidosDAO.CAMPO_SUM_cantidad]);
                    }
                }
                // The price comes from the total_neto column when it is present and non-null, and
                // otherwise from CAMPO_TOTAL_SIN_IVA.
                if (registro.Table.Columns.Contains(PedidosDAO.CAMPO_total_neto)
                    && registro[PedidosDAO.CAMPO_total_neto] != DBNull.Value)
                {
                    item_envio.Precio_unitario = Convert.ToDecimal(registro[PedidosDAO.CAMPO_total_neto]);
                }
                else if (registro.Table.Columns.Contains(PedidosDAO.CAMPO_TOTAL_SIN_IVA))
                {
                    if (registro[PedidosDAO.CAMPO_TOTAL_SIN_IVA] != DBNull.Value)
                    {
                        item_envio.Precio_unitario = Convert.ToDecimal(registro[PedidosDAO.CAMPO_TOTAL_SIN_IVA]);
                    }
                }
                if (registro.Table.Columns.Contains(PedidosDAO.CAMPO_iva_porc))
                {
                    if (registro[PedidosDAO.CAMPO_iva_porc] != DBNull.Value)
                    {
                        item_envio.IVA = Convert.ToDecimal(registro[PedidosDAO.CAMPO_iva_porc]);
                    }
                    else
                    {
                        // -1 marks an IVA that is null in the row. When the column is absent, IVA
                        // keeps the PedidoItem default.
                        item_envio.IVA = new decimal(-1);
                    }
                }

                if (registro.Table.Columns.Contains(PedidosDAO.CAMPO_CANT_PENDIENTE))
                {
                    if (registro[PedidosDAO.CAMPO_CANT_PENDIENTE] != DBNull.Value)
                    {
                        // The pending-quantity column is stored in Entregado.
                        item_envio.Entregado = Convert.ToDecimal(registro[PedidosDAO.CAMPO_CANT_PENDIENTE]);
                    }
                }

                // The summary item is added only if it has a code, or a quantity or price that is
                // not zero. Example: empty code with quantity 0 and price 0 is skipped, while
                // empty code with quantity 0 and price 150 is added. Items is created on first
                // use, so appending works when it was null.
                if (!string.IsNullOrEmpty(item_envio.Codigo) || !(item_envio.Cantidad == 0M && item_envio.Precio_unitario == 0M))
                {
                    if (pedido.Items == null)
                    {
                        pedido.Items = new List<PedidoItem>();
                    }

                    Articulo articulo_envio = new Articulo
                    {
                        Codigo = item_envio.Codigo,
                        Precio_venta = item_envio.Precio_unitario
                    };
                    pedido.Items.Add(item_envio);
                }
            }
        }

        /// <summary>
        /// Maps one item row onto item_pedido; columns holding DBNull leave their field at its
        /// current value. CargarItems calls it with CargaUnidadMedida false, so the unit is built
        /// from the row's ArticuloDAO columns, which the item query must then include.
        /// </summary>
        private static void CompletarDatosItem(DataRow registro, PedidoItem item_pedido, bool CargaUnidadMedida = false)
        {
            // The item id is read through the same CAMPO_ID constant used for the pedido id.
            if (registro[PedidosDAO.CAMPO_ID] != DBNull.Value)
            {
                item_pedido.Id = Convert.ToInt32(registro[PedidosDAO.CAMPO_ID]);
            }
            if (registro[PedidosDAO.CAMPO_ID_PEDIDO] != DBNull.Value)
            {
                item_pedido.Id_pedido = Convert.ToInt32(registro[PedidosDAO.CAMPO_ID_PEDIDO]);
            }
            if (registro[PedidosDAO.CAMPO_IDARTICULO] != DBNull.Value)
            {
                item_pedido.Id_articulo = Convert.ToInt32(registro[PedidosDAO.CAMPO_IDARTICULO]);
            }
            if (registro[PedidosDAO.CAMPO_CODIGO] != DBNull.Value)
            {
                item_pedido.Codigo = registro[PedidosDAO.CAMPO_CODIGO].ToString();
            }
            if (registro[PedidosDAO.CAMPO_DETALLE] != DBNull.Value)
            {
                item_pedido.Descripcion = registro[PedidosDAO.CAMPO_DETALLE].ToString();
            }
            if (registro[PedidosDAO.CAMPO_CANTIDAD] != DBNull.Value)
            {
                item_pedido.Cantidad = Convert.ToDecimal(registro[PedidosDAO.CAMPO_CANTIDAD]);
            }
            if (registro[PedidosDAO.CAMPO_PRECIO_UNITARIO] != DBNull.Value)
            {
                item_pedido.Precio_unitario = Convert.ToDecimal(registro[PedidosDAO.CAMPO_PRECIO_UNITARIO]);
            }
            // A unit object is attached only when the row has a unit id.
            if (registro[PedidosDAO.CAMPO_ID_UNIDAD_MEDIDA] != DBNull.Value)
            {
                UnidadMedida um = new UnidadMedida() { Id = Convert.ToInt16(registro[PedidosDAO.CAMPO_ID_UNIDAD_MEDIDA]) };
                if (CargaUnidadMedida)
                {
                    UnidadMedida medida = TablasGeneralesNegocio.ObtenerUnidadMedida(um,
                        TablasGeneralesNegocio.ObtenerUnidadMedidaPor.Id);
                }
                else
                {
                    if (registro[ArticuloDAO.CAMPO_META_ID_RELACION] != DBNull.Value)
                    {
                        um.Id_relacion = Convert.ToInt32(registro[ArticuloDAO.CAMPO_META_ID_RELACION]);
                    }
                    if (registro[ArticuloDAO.CAMPO_UNIDAD_DE_MEDIDA] != DBNull.Value)
                    {
                        um.Nombre = registro[ArticuloDAO.CAMPO_UNIDAD_DE_MEDIDA].ToString();
                    }
                    if (registro[ArticuloDAO.CAMPO_UM_CODIGO] != DBNull.Value)
                    {
                        um.Codigo = registro[ArticuloDAO.CAMPO_UM_CODIGO].ToString();
                    }
                    if (registro[ArticuloDAO.CAMPO_UM_FACTOR] != DBNull.Value)
                    {
                        um.Factor = Convert.ToDecimal(registro[ArticuloDAO.CAMPO_UM_FACTOR]);
                    }
                    if (registro[ArticuloDAO.CAMPO_UM_DESCUENTO] != DBNull.Value)
                    {
                        um.Descuento = Convert.ToDecimal(registro[ArticuloDAO.CAMPO_UM_DESCUENTO]);
                    }
                    if (registro[ArticuloDAO.CAMPO_UM_RECARGO] != DBNull.Value)
                    {
                        um.Recargo = Convert.ToDecimal(registro[ArticuloDAO.CAMPO_UM_RECARGO]);
                    }
                    // Uses the Precio_unitario read above, so the price must be mapped before this
                    // block. If its column was DBNull, the unit gets the item's prior price.
                    um.Precio_venta = item_pedido.Precio_unitario;
                }
                item_pedido.Unidad_medida = um;
            }
            if (registro[PedidosDAO.CAMPO_iva_porc] != DBNull.Value)
            {
                item_pedido.IVA = Convert.ToDecimal(registro[PedidosDAO.CAMPO_iva_porc]);
            }
            else
            {
                // -1 marks a null IVA, the same convention the summary item uses.
                item_pedido.IVA = new decimal(-1);
            }
            if (registro[PedidosDAO.CAMPO_IMP_INTERNOS_NETO] != DBNull.Value)
            {
                item_pedido.Impuestos_internos_neto = Convert.ToDecimal(registro[PedidosDAO.CAMPO_IMP_INTERNOS_NETO]);
            }
            if (registro[PedidosDAO.CAMPO_IDMONEDA_FACTOR] != DBNull.Value)
            {
                item_pedido.Moneda_factor = Convert.ToDecimal(registro[PedidosDAO.CAMPO_IDMONEDA_FACTOR]);
            }
            if (registro[PedidosDAO.CAMPO_ENTREGADO] != DBNull.Value)
            {
                item_pedido.Entregado = Convert.ToDecimal(registro[PedidosDAO.CAMPO_ENTREGADO]);
            }
        }

    }
}
