/*
 * Maps recurring services and their line items to database rows and back, building each query as
 * dictionaries that DAODB.ArmarQuery turns into SQL and DAODB.sQuery runs. Service inserts and
 * updates share one column-to-value builder, and every select on the main table reuses one static
 * column list filled when the class is first used. Reads return the raw DataTable, so turning rows
 * into ServicioRecurrente or ServicioRecurrenteItem objects happens elsewhere. Items live in their
 * own table, are keyed by their own id and point to their service through id_servicio_recurrente.
 * Several reads join the articles table to tie items to articles.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using static Configuracion;
using HelperDB;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Static data-access class with no instance state. The table names and the select column list
    /// are shared by every method.
    /// </summary>
    public class ServicioRecurrenteDAO
    {
        /// <summary>
        /// Builds the column-to-value map that both Insertar and Actualizar send, so a column added
        /// here is written by both. Each value is already converted to its SQL text form. An
        /// optional reference or date that is missing still gets its key, with string.Empty as the
        /// value. Servicio.Entidad is read without a null check, so callers must set it before
        /// saving.
        /// </summary>
        private static Dictionary<string, string> campos_update_insert(ServicioRecurrente servicio)
        {
            // A price list counts as set only when it is present and its Id is positive. For
            // example, Id 0 leaves the value empty, just like a null Lista_precio.
            string id_lista_precios = string.Empty;
            if (servicio.Lista_precio != null)
            {
                if (servicio.Lista_precio.Id > 0) id_lista_precios = DeltaGestion.Herramientas.convert_string_sql(servicio.Lista_precio.Id);
            }

            // The bool is turned into a short 0 or 1 before conversion, so the column gets the
            // converted number rather than the bool. True gives 1.
            short mes_vencido_bit = 0;
            if (servicio.Mes_vencido) mes_vencido_bit = 1;

            // DateTime.MinValue stands for "no date" on the object, so it is never converted and
            // the column gets an empty value instead.
            string fecha_ultima_factura = string.Empty;
            if (servicio.Fecha_ultima_factura != DateTime.MinValue) fecha_ultima_factura = Herramientas.convert_string_sql(servicio.Fecha_ultima_factura);
            string fecha_ultimo_periodo_hasta = string.Empty;
            if (servicio.Ultimo_periodo_hasta != DateTime.MinValue) fecha_ultimo_periodo_hasta = Herramientas.convert_string_sql(servicio.Ultimo_periodo_hasta);
            // Same rule as the price list: only a non-null invoice with a positive Id gives a
            // value here.
            string id_ultima_factura = string.Empty;
            if (servicio.Ultima_factura != null)
            {
                if (servicio.Ultima_factura.Id > 0) id_ultima_factura = DeltaGestion.Herramientas.convert_string_sql(servicio.Ultima_factura.Id);
            }

            short activo_bit = 0;
            if (servicio.Activo) activo_bit = 1;

            Dictionary<string, string> campos = new Dictionary<string, string>();
            // The company always comes from the current configuration, not from the service
            // object. So Actualizar also rewrites id_empresa to the company configured at save
            // time.
            campos.Add("id_empresa", DeltaGestion.Herramientas.convert_string_sql(Configuracion.Parametros.Id_empresa));
            campos.Add("id_entidad", DeltaGestion.Herramientas.convert_string_sql(servicio.Entidad.Id));
            campos.Add("id_lista_precios", id_lista_precios);
            campos.Add("nombre", servicio.Nombre);
            // The enum values are cast to short, so the stored value is the enum's underlying
            // number. Reordering or renumbering these enums would change what existing rows mean.
            campos.Add("id_periodicidad_servicio", DeltaGestion.Herramientas.convert_string_sql((short)servicio.Periodicidad_servicio));
            campos.Add("id_ciclo_servicio", DeltaGestion.Herramientas.convert_string_sql((short)servicio.Ciclo_servicio));
            campos.Add("mes_vencido", DeltaGestion.Herramientas.convert_string_sql(mes_vencido_bit));
            campos.Add("fecha_ultima_factura", fecha_ultima_factura);
            campos.Add("ultimo_periodo_hasta", fecha_ultimo_periodo_hasta);
            campos.Add("id_ultima_factura", id_ultima_factura);
            campos.Add("activo", DeltaGestion.Herramientas.convert_string_sql(activo_bit));

            return campos;
        }

        /// <summary>
        /// The table names are shared by every query here. CargarPorID and the period queries also
        /// use tabla_defecto as the qualifier in campotabla and in the grouping field.
        /// </summary>
        static string tabla_defecto = "servicios_recurrentes";
        static string tabla_items = "servicios_recurrentes_items";
        static string tabla_articulos = "articulos";
        /// <summary>
        /// Column list for selects on the main table. Only the keys are used as column names, and
        /// every value is string.Empty.
        /// </summary>
        static Dictionary<string, string> campos_select;
        /// <summary>
        /// C# runs this static constructor before the first static member is used, so campos_select
        /// is always filled before any Cargar method builds a query.
        /// </summary>
        static ServicioRecurrenteDAO()
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            // Unlike campos_update_insert, this list includes "id", so loaded rows carry the key
            // that Actualizar and Eliminar later filter on.
            campos.Add("id", string.Empty);
            campos.Add("id_empresa", string.Empty);
            campos.Add("id_entidad", string.Empty);
            campos.Add("id_lista_precios", string.Empty);
            campos.Add("nombre", string.Empty);
            campos.Add("id_periodicidad_servicio", string.Empty);
            campos.Add("id_ciclo_servicio", string.Empty);
            campos.Add("mes_vencido", string.Empty);
            campos.Add("fecha_ultima_factura", string.Empty);
            campos.Add("ultimo_periodo_hasta", string.Empty);
            campos.Add("id_ultima_factura", string.Empty);
            campos.Add("activo", string.Empty);

            ServicioRecurrenteDAO.campos_select = campos;
        }


        /// <summary>
        /// Looks up a single service row by primary key. The filter has no id_empresa condition.
        /// The result is the DataTable taken from the query's Tabla, and it may have zero rows.
        /// </summary>
        public static DataTable CargarPorID(int id)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id", HelperDB.Herramientas.convert_string_sql(id));

            DataTable table = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select,
                where, null, new Point(0)), false, false, Configuracion.QueryFormato.Nulo, DAODB.TRUE,
                DAODB.TRUE, DAODB.TRUE, DAODB.FALSE, DAODB.TRUE).Tabla;

            return table;
        }

        /// <summary>
        /// Finds the configured company's services with the given periodicity whose
        /// fecha_ultima_factura is on or before the given date. For example, with a monthly
        /// periodicity and the current date, it returns the monthly services last invoiced on or
        /// before today.
        /// </summary>
        public static DataTable CargarPorPeriodicidadFechaUltimaFacturaMenorIgual(ServicioRecurrente.Periodicidad periodicidad_servicio, DateTime fecha_ultima_factura_menor_igual)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id_empresa", Herramientas.convert_string_sql(Configuracion.Parametros.Id_empresa));
            where.Add("id_periodicidad_servicio", HelperDB.Herramientas.convert_string_sql((short)periodicidad_servicio));

            // The comparison is added into the same where dictionary as the equality filters, so
            // all three conditions go into one query. Both the column and the date value are built
            // with Query.QUOTE.
            DAODB.set_query_comparacion(where, DAODB.campotabla(tabla_defecto, "fecha_ultima_factura",
                Query.QUOTE), DAODB.SQL_MENORIGUAL, Herramientas.convert_string_sql(fecha_ultima_factura_menor_igual, Query.QUOTE));

            // Two join entries are added to one list under the items table: first articles on the
            // item's id_articulo, then the items table on id_servicio_recurrente against the
            // service id. This links each service to its items and their articles.
            Dictionary<string, List<Dictionary<string, string>>> ij = DAODB.new_ij();
            List<Dictionary<string, string>> l_ij = DAODB.new_l_ij();
            Dictionary<string, string> dic_ij = DAODB.new_ij_campos();
            DAODB.set_ij_campos(dic_ij, "join", tabla_articulos);
            DAODB.set_ij_campos(dic_ij, "on", DAODB.equalscampoComillas("articulos.id", DAODB.campotabla(tabla_items, "id_articulo")));
            DAODB.NuevoItem(l_ij, dic_ij);

            dic_ij = DAODB.new_ij_campos();
            DAODB.set_ij_campos(dic_ij, "join", tabla_items);
            DAODB.set_ij_campos(dic_ij, "on", DAODB.equalscampos(tabla_items + ".id_servicio_recurrente", DAODB.campotabla(tabla_defecto, "id")));
            DAODB.NuevoItem(l_ij, dic_ij);

            DAODB.set_ij(ij, tabla_items, l_ij);

            // A service with several items would match once per item through the joins. The
            // service id is passed as the grouping field so the table has one row per service.
            Dictionary<string, string> group_by_campos = new Dictionary<string, string>();
            group_by_campos.Add(DAODB.campotabla(tabla_defecto, "id"), DAODB.campotabla(tabla_defecto, "id"));

            DataTable tabla = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select,
                where, group_by_campos, new Point(0), ij, null, DAODB.FALSE, DAODB.TRUE, DAODB.TRUE), false, false, Configuracion.QueryFormato.Nulo, DAODB.TRUE,
                DAODB.TRUE, DAODB.TRUE, DAODB.FALSE, DAODB.TRUE).Tabla;
            return tabla;
        }

        /// <summary>
        /// Same query shape as the previous method, except the date condition is on
        /// ultimo_periodo_hasta being on or before the given date. Changes to the joins or grouping
        /// likely need to be made in both methods.
        /// </summary>
        public static DataTable CargarPorPeriodicidadFechaUltimoHasta(ServicioRecurrente.Periodicidad periodicidad_servicio, DateTime fecha_ultimo_hasta_menor_igual)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id_empresa", Herramientas.convert_string_sql(Configuracion.Parametros.Id_empresa));
            where.Add("id_periodicidad_servicio", HelperDB.Herramientas.convert_string_sql((short)periodicidad_servicio));

            DAODB.set_query_comparacion(where, DAODB.campotabla(tabla_defecto, "ultimo_periodo_hasta", Query.QUOTE),
                DAODB.SQL_MENORIGUAL, Herramientas.convert_string_sql(fecha_ultimo_hasta_menor_igual, Query.QUOTE));

            Dictionary<string, List<Dictionary<string, string>>> ij = DAODB.new_ij();
            List<Dictionary<string, string>> l_ij = DAODB.new_l_ij();
            Dictionary<string, string> dic_ij = DAODB.new_ij_campos();
            DAODB.set_ij_campos(dic_ij, "join", tabla_articulos);
            DAODB.set_ij_campos(dic_ij, "on", DAODB.equalscampoComillas("articulos.id", DAODB.campotabla(tabla_items, "id_articulo")));
            DAODB.NuevoItem(l_ij, dic_ij);

            dic_ij = DAODB.new_ij_campos();
            DAODB.set_ij_campos(dic_ij, "join", tabla_items);
            DAODB.set_ij_campos(dic_ij, "on", DAODB.equalscampos(tabla_items + ".id_servicio_recurrente", DAODB.campotabla(tabla_defecto, "id")));
            DAODB.NuevoItem(l_ij, dic_ij);

            DAODB.set_ij(ij, tabla_items, l_ij);

            Dictionary<string, string> group_by_campos = new Dictionary<string, string>();
            group_by_campos.Add(DAODB.campotabla(tabla_defecto, "id"), DAODB.campotabla(tabla_defecto, "id"));

            DataTable tabla = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select,
                where, group_by_campos, new Point(0), ij, null, DAODB.FALSE, DAODB.TRUE, DAODB.TRUE), false, false, Configuracion.QueryFormato.Nulo, DAODB.TRUE,
                DAODB.TRUE, DAODB.TRUE, DAODB.FALSE, DAODB.TRUE).Tabla;
            return tabla;
        }

        /// <summary>
        /// Returns every service row for one entity, with no company or active filter and no
        /// ordering.
        /// </summary>
        public static DataTable CargarPorEntidad(int entidad_id)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id_entidad", DeltaGestion.Herramientas.convert_string_sql(entidad_id));

            DataTable tabla = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select,
                where, null, new Point(0)), false, false, Configuracion.QueryFormato.Nulo, DAODB.TRUE,
                DAODB.TRUE, DAODB.TRUE, DAODB.FALSE, DAODB.TRUE).Tabla;

            return tabla;
        }

        /// <summary>
        /// Lists the configured company's services sorted by nombre ascending. Inactive services
        /// are included, since activo is not filtered.
        /// </summary>
        public static DataTable ObtenerServiciosRecurrentes()
        {
            // Here the converter is qualified as Configuracion.Herramientas, while other methods
            // use DeltaGestion.Herramientas or HelperDB.Herramientas for the same kind of value.
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id_empresa", Configuracion.Herramientas.convert_string_sql(Configuracion.Parametros.Id_empresa));
            
            Dictionary<string, string> order_by = new Dictionary<string, string>();
            order_by.Add("nombre", "ASC");

            DataTable tabla = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select,
                where, null, new Point(0), null, order_by, DAODB.FALSE, DAODB.FALSE, DAODB.TRUE), false,
                false, Configuracion.QueryFormato.Nulo, DAODB.TRUE, DAODB.TRUE, DAODB.TRUE, DAODB.FALSE, DAODB.TRUE).Tabla;

            return tabla;
        }

        /// <summary>
        /// Inserts one item row linked to the service id passed in, not to any service object. The
        /// caller supplies the parent id, for example after Insertar has returned it.
        /// </summary>
        public static void AsociarItem(int id_servicio, ServicioRecurrenteItem item)
        {
            // Item dates follow the same rule as the service dates: DateTime.MinValue gives an
            // empty value rather than a converted date.
            string fecha_desde = string.Empty;
            if (item.Fecha_desde != DateTime.MinValue) fecha_desde = Herramientas.convert_string_sql(item.Fecha_desde);
            string fecha_hasta = string.Empty;
            if (item.Fecha_hasta != DateTime.MinValue) fecha_hasta = Herramientas.convert_string_sql(item.Fecha_hasta);

            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add("id_servicio_recurrente", Herramientas.convert_string_sql(id_servicio));
            campos.Add("id_articulo", Herramientas.convert_string_sql(item.Id_articulo));
            // The quantity is converted with 6 as the precision argument and the Spanish culture
            // from configuration. Position uses 0 as that argument, with the same culture.
            campos.Add("cantidad", Herramientas.convert_string_sql(item.Cantidad, 6, Configuracion.Parametros.CultureInfo_ES));
            campos.Add("id_unidad_medida", Herramientas.convert_string_sql(item.Id_unidad_medida));
            campos.Add("id_lista_precio", Herramientas.convert_string_sql(item.Id_lista_precio));
            campos.Add("texto", item.Texto);
            campos.Add("fecha_desde", fecha_desde);
            campos.Add("fecha_hasta", fecha_hasta);
            campos.Add("posicion", Herramientas.convert_string_sql(item.Posicion, 0, Configuracion.Parametros.CultureInfo_ES));
            // The bool is first passed through HelperDB's convert_db_bool and then converted to
            // SQL text.
            campos.Add("nunca_facturado", Herramientas.convert_string_sql(HelperDB.Herramientas.convert_db_bool(item.Nunca_facturado)));

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.insert, tabla_items, campos, null, null, new Point(0)), false, false, Configuracion.QueryFormato.Nulo,
                DAODB.FALSE, DAODB.FALSE, DAODB.TRUE, DAODB.FALSE, DAODB.TRUE);
        }
        
        /// <summary>
        /// Updates an item by its own Id with the same column set as AsociarItem, minus
        /// id_servicio_recurrente. An item therefore cannot be moved to another service through
        /// this method.
        /// </summary>
        public static void ActualizarItemAsociado(ServicioRecurrenteItem item)
        {
            string fecha_desde = string.Empty;
            if (item.Fecha_desde != DateTime.MinValue) fecha_desde = Herramientas.convert_string_sql(item.Fecha_desde);
            string fecha_hasta = string.Empty;
            if (item.Fecha_hasta != DateTime.MinValue) fecha_hasta = Herramientas.convert_string_sql(item.Fecha_hasta);

            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add("id_articulo", Herramientas.convert_string_sql(item.Id_articulo));
            campos.Add("cantidad", Herramientas.convert_string_sql(item.Cantidad, 6, Configuracion.Parametros.CultureInfo_ES));
            campos.Add("id_unidad_medida", Herramientas.convert_string_sql(item.Id_unidad_medida));
            campos.Add("id_lista_precio", Herramientas.convert_string_sql(item.Id_lista_precio));
            campos.Add("texto", item.Texto);
            campos.Add("fecha_desde", fecha_desde);
            campos.Add("fecha_hasta", fecha_hasta);
            campos.Add("posicion", Herramientas.convert_string_sql(item.Posicion, 0, Configuracion.Parametros.CultureInfo_ES));
            campos.Add("nunca_facturado", Herramientas.convert_string_sql(HelperDB.Herramientas.convert_db_bool(item.Nunca_facturado)));

            // The filter is only the item id, so item.Id must be the stored row's key. Any other
            // value updates another row or none.
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id", Herramientas.convert_string_sql(item.Id));

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.update, tabla_items, campos, where, null, new Point(0)), false, false, Configuracion.QueryFormato.Nulo,
                DAODB.FALSE, DAODB.FALSE, DAODB.TRUE, DAODB.FALSE, DAODB.TRUE);
        }
        
        /// <summary>
        /// Deletes a single item row by its Id. The parent service row is left unchanged.
        /// </summary>
        public static void EliminarItemAsociado(ServicioRecurrenteItem item)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id", Herramientas.convert_string_sql(item.Id));

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.delete, tabla_items,
                null, where, null, new Point(0)), false, false, Configuracion.QueryFormato.Nulo,
                DAODB.FALSE, DAODB.FALSE, DAODB.TRUE, DAODB.FALSE, DAODB.TRUE);
        }

        /// <summary>
        /// Loads a service's items in display order. The selected columns are qualified with the
        /// items table name so they stay unambiguous next to the joined articles table.
        /// </summary>
        public static DataTable CargarItemsServicio(ServicioRecurrente servicio)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id_servicio_recurrente", DeltaGestion.Herramientas.convert_string_sql(servicio.Id));

            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add(DAODB.campotabla(tabla_items, "id"), DAODB.campotabla(tabla_items, "id"));
            campos.Add(DAODB.campotabla(tabla_items, "id_articulo"), DAODB.campotabla(tabla_items, "id_articulo"));
            campos.Add(DAODB.campotabla(tabla_items, "cantidad"), DAODB.campotabla(tabla_items, "cantidad"));
            campos.Add(DAODB.campotabla(tabla_items, "id_unidad_medida"), DAODB.campotabla(tabla_items, "id_unidad_medida"));
            campos.Add(DAODB.campotabla(tabla_items, "id_lista_precio"), DAODB.campotabla(tabla_items, "id_lista_precio"));
            campos.Add(DAODB.campotabla(tabla_items, "texto"), DAODB.campotabla(tabla_items, "texto"));
            campos.Add(DAODB.campotabla(tabla_items, "fecha_desde"), DAODB.campotabla(tabla_items, "fecha_desde"));
            campos.Add(DAODB.campotabla(tabla_items, "fecha_hasta"), DAODB.campotabla(tabla_items, "fecha_hasta"));
            campos.Add(DAODB.campotabla(tabla_items, "posicion"), DAODB.campotabla(tabla_items, "posicion"));
            campos.Add(DAODB.campotabla(tabla_items, "nunca_facturado"), DAODB.campotabla(tabla_items, "nunca_facturado"));

            Dictionary<string, List<Dictionary<string, string>>> ij = DAODB.new_ij();
            List<Dictionary<string, string>> l_ij = DAODB.new_l_ij();
            Dictionary<string, string> dic_ij = DAODB.new_ij_campos();
            // This join list is filed under the articles table, and its single entry joins the
            // items table on articulos.id = item.id_articulo. This is the reverse of the layout in
            // the period queries.
            DAODB.set_ij_campos(dic_ij, "join", tabla_items);
            DAODB.set_ij_campos(dic_ij, "on", DAODB.equalscampos("articulos.id", DAODB.campotabla(tabla_items, "id_articulo")));
            DAODB.NuevoItem(l_ij, dic_ij);

            DAODB.set_ij(ij, tabla_articulos, l_ij);

            // Items are sorted by posicion, with id as the tie-breaker. For example, two items
            // both at position 1 with ids 7 and 4 come back as 4 and then 7.
            Dictionary<string, string> order_by = new Dictionary<string, string>();
            order_by.Add(DAODB.campotabla(tabla_items, "posicion"), "ASC");
            order_by.Add(DAODB.campotabla(tabla_items, "id"), "ASC");

            DataTable tabla = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_items, campos,
                where, null, new Point(0), ij, order_by, DAODB.FALSE, DAODB.FALSE, DAODB.TRUE), false, false, Configuracion.QueryFormato.Nulo, DAODB.TRUE,
                DAODB.TRUE, DAODB.TRUE, DAODB.FALSE, DAODB.TRUE).Tabla;
            return tabla;
        }

        /// <summary>
        /// Inserts a service from campos_update_insert and returns the value Registro(0, 0) reads
        /// from the insert's result, converted with convert_int32. No "id" is sent, so the key is
        /// not set by this code.
        /// </summary>
        public static int Insertar(ServicioRecurrente servicio)
        {
            Dictionary<string, string> campos = campos_update_insert(servicio);

            return DeltaGestion.Herramientas.convert_int32(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.insert, tabla_defecto, campos, null, null),
                false, false, QueryFormato.Nulo, DAODB.FALSE, DAODB.FALSE, DAODB.TRUE).Registro(0, 0));
        }

        /// <summary>
        /// Overwrites every mapped column of the row whose id matches servicio.Id, including
        /// id_empresa. Optional fields that are missing on the object are sent with empty values,
        /// not skipped.
        /// </summary>
        public static void Actualizar(ServicioRecurrente servicio)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id", DeltaGestion.Herramientas.convert_string_sql(servicio.Id));

            Dictionary<string, string> campos = campos_update_insert(servicio);

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.update, tabla_defecto, campos, where, null),
                false, false, QueryFormato.Nulo, DAODB.FALSE, DAODB.FALSE, DAODB.TRUE);
        }

        /// <summary>
        /// Deletes only the service row by its id. This method does not touch rows in the items
        /// table that point to the service.
        /// </summary>
        public static void Eliminar(ServicioRecurrente servicio)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id", DeltaGestion.Herramientas.convert_string_sql(servicio.Id));

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.delete, tabla_defecto, null,
                where, null, new Point(0)), false, false, Configuracion.QueryFormato.Nulo,
                DAODB.FALSE, DAODB.FALSE, DAODB.TRUE);
        }
    }
}
