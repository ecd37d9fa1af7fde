/*
 * Read-only article queries that each describe a SELECT as dictionaries (filters keyed by column,
 * select expressions mapped to aliases, ordering and joins) and hand them to DAODB.ArmarQuery,
 * whose text DAODB.sQuery runs before its Tabla is returned. The navigation lookups (next,
 * previous, first, last and exact description) scope rows by the configured company and, only when
 * one is active, by the active branch; all but the description lookup also pass a paging Point
 * built from Configuracion.LimiteQuerys. Lookups by id, code and PLU instead put a single filter
 * into CargarTodos together with the list id. ObtenerMovimientosStock reads one article's stock
 * movements joined to their operation and its related entities.
 */
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    internal sealed partial class ArticuloDAO
    {
        /// <summary>
        /// Builds one article's movement history between the configured start and end dates; each
        /// join is a dictionary with a "tabla" entry and an "on" entry, and all of them are
        /// collected in order under the single "JOIN" key.
        /// </summary>
        public static System.Data.DataTable ObtenerMovimientosStock(Articulo articulo)
        {
            Dictionary<string, List<Dictionary<string, string>>> joins = new Dictionary<string, List<Dictionary<string, string>>>();
            List<Dictionary<string, string>> joins_on = new List<Dictionary<string, string>>();
            Dictionary<string, string> join_on = new Dictionary<string, string>();
            join_on.Add("tabla", "operaciones");
            join_on.Add("on", "operaciones_stock.id_operacion = operaciones.id");
            joins_on.Add(join_on);
            // join_on is replaced by a fresh dictionary before each entry, because calling Add
            // again on the same instance would throw on the duplicate "tabla" key and would also
            // alter the entry already in the list.
            join_on = new Dictionary<string, string>();
            join_on.Add("tabla", "clientes");
            join_on.Add("on", "operaciones.id_cliente = clientes.id");
            joins_on.Add(join_on);
            join_on = new Dictionary<string, string>();
            join_on.Add("tabla", "proveedores");
            join_on.Add("on", "operaciones.id_proveedor = proveedores.id");
            joins_on.Add(join_on);
            join_on = new Dictionary<string, string>();
            // The branch table is joined twice, with the aliases origen and destino written inside
            // the "tabla" value; the ON clauses and the select fields refer to those aliases, not
            // to the table name.
            join_on.Add("tabla", "sucursales origen");
            join_on.Add("on", "operaciones.id_sucursal_origen = origen.id");
            joins_on.Add(join_on);
            join_on = new Dictionary<string, string>();
            join_on.Add("tabla", "sucursales destino");
            join_on.Add("on", "operaciones.id_sucursal_destino = destino.id");
            joins_on.Add(join_on);
            join_on = new Dictionary<string, string>();
            join_on.Add("tabla", "depositos");
            join_on.Add("on", "operaciones.id_deposito = depositos.id");
            joins_on.Add(join_on);
            join_on = new Dictionary<string, string>();
            join_on.Add("tabla", "usuarios");
            join_on.Add("on", "operaciones.id_usuario = usuarios.id");
            joins_on.Add(join_on);
            joins.Add("JOIN", joins_on);

            Dictionary<string, string> campos_and = new Dictionary<string, string>();
            campos_and.Add("operaciones_stock.id_articulo", articulo.Id.ToString());
            // Here the value holds a whole BETWEEN clause rather than a plain value, with both
            // bounds taken from Configuracion, formatted as yyyy-MM-dd HH:mm:ss and wrapped in
            // single quotes.
            campos_and.Add("operaciones_stock.fecha_hora", "BETWEEN '" + Configuracion.FechaInicioStockMovimientos.ToString("yyyy-MM-dd HH:mm:ss") + "' AND '" + Configuracion.FechaFinStockMovimientos.ToString("yyyy-MM-dd HH:mm:ss") + "'");

            // Keys are SQL expressions and values their output aliases; saldo is computed per row
            // as ingreso minus egreso, so a movement with 10 in and 3 out shows 7.
            Dictionary<string, string> campos_select = new Dictionary<string, string>()
            {
                { "CONCAT('- ', tipos_operacion.nombre)", "operacion" },
                { "operaciones_stock.fecha_hora", "fecha" },
                { "operaciones.codigo", "codigo" },
                { "drvClientes_valor", "cliente" },
                { "drvProveedores_valor", "proveedor" },
                { "origen.valor", "sucursal_origen" },
                { "destino.valor", "sucursal_destino" },
                { "depositos.valor", "deposito" },
                { "usuarios.valor", "usuario" },
                { "operaciones_stock.stock_ingreso", "ingreso" },
                { "operaciones_stock.stock_egreso", "egreso" },
                { "operaciones_stock.stock_ingreso - operaciones_stock.stock_egreso", "saldo" },
                { "operaciones_stock.precio_ingreso", "precio_ingreso" },
                { "operaciones_stock.precio_egreso", "precio_egreso" },
                { "operaciones.descripcion", "descripcion_operacion" },
                { "operaciones.comentarios", "comentario_operacion" }
            };

            // Unlike the other queries this one targets the stock table and passes null where they
            // pass ordering, an empty Point for paging, the joins, then null and two false flags.
            return DAODB.sQuery(
                            DAODB.ArmarQuery(
                                DAODB.TipoQuery.SELECT,
                                tabla_stock,
                                campos_select,
                                campos_and,
                                null,
                                new Point(),
                                joins,
                                null,
                                false,
                                false
                                )).Tabla;
        }

        /// <summary>
        /// Filters only on id and leaves the rest of the query to CargarTodos; the default id_lista
        /// of 0 is forwarded unchanged.
        /// </summary>
        public static DataTable CargarPorID(int id, int id_lista= 0)
        {
            Dictionary<string, string> campos_and = new Dictionary<string, string>();
            campos_and.Add("id", id.ToString());

            return CargarTodos(id_lista, campos_and);
        }

        public static DataTable CargarPorIDSiguiente(int id)
        {
            Dictionary<string, string> campos_and = new Dictionary<string, string>();
            campos_and.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            // The key itself carries the "id > N" condition and ParametrosDB.InsertarValores is
            // its value, unlike plain column filters such as id_empresa that map a column to a
            // value.
            campos_and.Add("id > " + id.ToString(), ParametrosDB.InsertarValores);
            // With no active branch the id_sucursal filter is skipped, so rows from every branch
            // of the company qualify.
            if (Configuracion.SucursalActiva != null)
                campos_and.Add("id_sucursal", Configuracion.SucursalActiva.Id.ToString());

            Dictionary<string, string> campos_orden = new Dictionary<string, string>();
            // Ascending order puts the nearest higher id first: with ids 3, 7 and 9 and id 7, the
            // filter keeps only 9 and it is the first row.
            campos_orden.Add("id", "ASC");

            Point paginar = new Point();


            // Paging is passed as a Point with Y from Configuracion.LimiteQuerys and X at 0, set
            // the same way in each navigation query of this file.
            paginar.Y = Configuracion.LimiteQuerys;
            paginar.X = 0;


            return DAODB.sQuery(
                    DAODB.ArmarQuery(
                        DAODB.TipoQuery.SELECT
                        , tabla_defecto
                        , campos_select
                        , campos_and
                        , campos_orden
                        , paginar
                        )
                    ).Tabla;
        }

        /// <summary>
        /// Mirror of CargarPorIDSiguiente with the opposite comparison and order; the branch filter
        /// is added before the id condition here, which changes only the insertion order of the
        /// dictionary.
        /// </summary>
        public static DataTable CargarPorIDAnterior(int id)
        {
            Dictionary<string, string> campos_and = new Dictionary<string, string>();
            campos_and.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            if (Configuracion.SucursalActiva != null)
                campos_and.Add("id_sucursal", Configuracion.SucursalActiva.Id.ToString());
            campos_and.Add("id < " + id.ToString(), ParametrosDB.InsertarValores);

            Dictionary<string, string> campos_orden = new Dictionary<string, string>();
            // Descending order makes the nearest lower id the first row: with ids 3, 7 and 9 and
            // id 7, only 3 passes the filter.
            campos_orden.Add("id", "DESC");

            Point paginar = new Point();

            paginar.Y = Configuracion.LimiteQuerys;
            paginar.X = 0;

            return DAODB.sQuery(
                    DAODB.ArmarQuery(
                        DAODB.TipoQuery.SELECT
                        , tabla_defecto
                        , campos_select
                        , campos_and
                        , campos_orden
                        , paginar 
                    )
                ).Tabla;
        }

        /// <summary>
        /// There is no id bound, so with ascending order the lowest id within the company, and
        /// within the active branch when there is one, comes first.
        /// </summary>
        public static DataTable CargarPrimeroInsertado()
        {
            Dictionary<string, string> campos_and = new Dictionary<string, string>();
            campos_and.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            if (Configuracion.SucursalActiva != null)
                campos_and.Add("id_sucursal", Configuracion.SucursalActiva.Id.ToString());

            Dictionary<string, string> campos_orden = new Dictionary<string, string>();
            campos_orden.Add("id", "ASC");

            Point paginar = new Point();

            paginar.Y = Configuracion.LimiteQuerys;
            paginar.X = 0;

            return DAODB.sQuery(
                    DAODB.ArmarQuery(
                        DAODB.TipoQuery.SELECT
                        , tabla_defecto
                        , campos_select
                        , campos_and
                        , campos_orden
                        , paginar 
                    )
                ).Tabla;
        }

        /// <summary>
        /// Matches descripcion by equality through the dictionary and calls the overload without
        /// ordering or paging arguments.
        /// </summary>
        public static DataTable CargarPorDescripcionExacta(string descripcion)
        {
            Dictionary<string, string> campos_and = new Dictionary<string, string>();
            campos_and.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            // The description is placed in the dictionary exactly as received; a duplicate call
            // with the same key is not possible here because each column is added once.
            campos_and.Add("descripcion", descripcion);
            if (Configuracion.SucursalActiva != null)
                campos_and.Add("id_sucursal", Configuracion.SucursalActiva.Id.ToString());

            return DAODB.sQuery(
                        DAODB.ArmarQuery(
                            DAODB.TipoQuery.SELECT
                            , tabla_defecto
                            , campos_select
                            , campos_and
                        )
                    ).Tabla;
        }

        /// <summary>
        /// Same filters as CargarPrimeroInsertado with descending order, so the highest id comes
        /// first.
        /// </summary>
        public static DataTable CargarUltimoInsertado()
        {
            Dictionary<string, string> campos_and = new Dictionary<string, string>();
            campos_and.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            if (Configuracion.SucursalActiva != null)
                campos_and.Add("id_sucursal", Configuracion.SucursalActiva.Id.ToString());

            Dictionary<string, string> campos_orden = new Dictionary<string, string>();
            campos_orden.Add("id", "DESC");

            Point paginar = new Point();


            paginar.Y = Configuracion.LimiteQuerys;
            paginar.X = 0;

            return DAODB.sQuery(
                            DAODB.ArmarQuery(
                                DAODB.TipoQuery.SELECT
                                , tabla_defecto
                                , campos_select
                                , campos_and
                                , campos_orden
                                , paginar 
                            )
                        ).Tabla;

        }

        /// <summary>
        /// Like CargarPorID, puts a single codigo filter into CargarTodos together with the list
        /// id.
        /// </summary>
        public static DataTable CargarPorCodigo(string codigo, int id_lista = 0)
        {
            Dictionary<string, string> campos_and = new Dictionary<string, string>();
            campos_and.Add("codigo", codigo);

            return CargarTodos(id_lista, campos_and);
        }

        /// <summary>
        /// Same pattern keyed on codigo_plu, forwarding id_lista to CargarTodos.
        /// </summary>
        public static DataTable CargarPorPLU(string codigo_plu, int id_lista = 0)
        {
            Dictionary<string, string> campos_and = new Dictionary<string, string>();
            campos_and.Add("codigo_plu", codigo_plu);
            return CargarTodos(id_lista, campos_and);
        }
    }
}
