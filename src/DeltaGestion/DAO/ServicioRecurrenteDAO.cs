using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using static Configuracion;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Static data-access helpers for recurring services and their line items. Every method builds
    /// column-to-value dictionaries and hands them to DAODB to build and run the query.
    /// </summary>
    public class ServicioRecurrenteDAO
    {
        /// <summary>
        /// Builds the column values shared by Insertar and Actualizar, so both write the same set
        /// of columns. The id column is left out because it is either generated on insert or used
        /// in the WHERE clause on update.
        /// </summary>
        private static Dictionary<string, string> campos_update_insert(ServicioRecurrente servicio)
        {
            string id_lista_precios = string.Empty;
            if (servicio.Lista_precio != null)
            {
                // An absent price list, or one with Id 0 or less, is written as an empty string
                // rather than as an id.
                if (servicio.Lista_precio.Id > 0) id_lista_precios = DAODB.Valor(servicio.Lista_precio.Id);
            }

            // Booleans are stored as 0/1 shorts, so true becomes "1" and false becomes "0".
            short mes_vencido_bit = 0;
            if (servicio.Mes_vencido) mes_vencido_bit = 1;

            string fecha_ultima_factura = string.Empty;
            // DateTime.MinValue marks "never invoiced" and is written as an empty string instead
            // of a real date.
            if (servicio.Fecha_ultima_factura != DateTime.MinValue) fecha_ultima_factura = DAODB.Valor(servicio.Fecha_ultima_factura);
            string fecha_ultimo_periodo_hasta = string.Empty;
            // Same rule as fecha_ultima_factura: MinValue means no billed period yet, so the
            // column gets an empty string.
            if (servicio.Ultimo_periodo_hasta != DateTime.MinValue) fecha_ultimo_periodo_hasta = DAODB.Valor(servicio.Ultimo_periodo_hasta);
            string id_ultima_factura = string.Empty;
            if (servicio.Ultima_factura != null)
            {
                // Only an invoice with a positive Id is linked. Otherwise the column stays empty.
                if (servicio.Ultima_factura.Id > 0) id_ultima_factura = DAODB.Valor(servicio.Ultima_factura.Id);
            }

            short activo_bit = 0;
            if (servicio.Activo) activo_bit = 1;

            Dictionary<string, string> campos = new Dictionary<string, string>();
            // The company comes from the global Parametros, not from the service, so saving always
            // stamps the current company.
            campos.Add("id_empresa", DAODB.Valor(Configuracion.Parametros.Id_empresa));
            // Entidad must be set on the service. It is dereferenced without a null check.
            campos.Add("id_entidad", DAODB.Valor(servicio.Entidad.Id));
            campos.Add("id_lista_precios", id_lista_precios);
            campos.Add("nombre", servicio.Nombre);
            campos.Add("id_periodicidad_servicio", DAODB.Valor((short)servicio.Periodicidad_servicio));
            campos.Add("id_ciclo_servicio", DAODB.Valor((short)servicio.Ciclo_servicio));
            campos.Add("mes_vencido", DAODB.Valor(mes_vencido_bit));
            campos.Add("fecha_ultima_factura", fecha_ultima_factura);
            campos.Add("ultimo_periodo_hasta", fecha_ultimo_periodo_hasta);
            campos.Add("id_ultima_factura", id_ultima_factura);
            campos.Add("activo", DAODB.Valor(activo_bit));

            return campos;
        }

        static string tabla_defecto = "servicios_recurrentes";
        static string tabla_items = "servicios_recurrentes_items";
        static string tabla_articulos = "articulos";
        // Condition written as is: the service has some item whose article exists.
        static string existe_item_con_articulo = "EXISTS (SELECT 1 FROM `" + tabla_items + "` JOIN `" + tabla_articulos + "` ON `" + tabla_articulos +
            "`.`id` = `" + tabla_items + "`.`id_articulo` WHERE `" + tabla_items + "`.`id_servicio_recurrente` = `" + tabla_defecto + "`.`id`)";
        static Dictionary<string, string> campos_select;
        /// <summary>
        /// The static constructor fills the SELECT column list once. The values are empty because
        /// only the keys name the columns to read. It has to match the columns written by
        /// campos_update_insert, plus id.
        /// </summary>
        static ServicioRecurrenteDAO()
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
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
        /// Returns the service row with the given id, or an empty table if none matches.
        /// </summary>
        public static DataTable CargarPorID(int id)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id", DAODB.Valor(id));

            DataTable table = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select,
                where, null, new Point(0)), false, false).Tabla;

            return table;
        }

        /// <summary>
        /// Finds this company's services with the given billing period whose last invoice date is
        /// on or before the given date. These are the candidates for invoicing again.
        /// </summary>
        public static DataTable CargarPorPeriodicidadFechaUltimaFacturaMenorIgual(ServicioRecurrente.Periodicidad periodicidad_servicio, DateTime fecha_ultima_factura_menor_igual)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id_empresa", DAODB.Valor(Configuracion.Parametros.Id_empresa));
            where.Add("id_periodicidad_servicio", DAODB.Valor((short)periodicidad_servicio));

            // The comparison goes into the same WHERE dictionary as the equality filters above,
            // written as is. The date is passed quoted.
            where.Add(tabla_defecto + ".fecha_ultima_factura <= '" + DAODB.Valor(fecha_ultima_factura_menor_igual) + "'", ParametrosDB.InsertarValores);

            // Only services that have line items joined to an existing article can match, one row per service.
            where.Add(existe_item_con_articulo, ParametrosDB.InsertarValores);

            DataTable tabla = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select,
                where, null, new Point(0)), false, false).Tabla;
            return tabla;
        }

        /// <summary>
        /// Same as the previous query, but it filters on the end of the last billed period instead
        /// of the last invoice date. This supports services billed by period coverage rather than
        /// by invoice date.
        /// </summary>
        public static DataTable CargarPorPeriodicidadFechaUltimoHasta(ServicioRecurrente.Periodicidad periodicidad_servicio, DateTime fecha_ultimo_hasta_menor_igual)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id_empresa", DAODB.Valor(Configuracion.Parametros.Id_empresa));
            where.Add("id_periodicidad_servicio", DAODB.Valor((short)periodicidad_servicio));

            // The date is compared quoted with on-or-before. A service whose period ended exactly
            // on the given date is included.
            where.Add(tabla_defecto + ".ultimo_periodo_hasta <= '" + DAODB.Valor(fecha_ultimo_hasta_menor_igual) + "'", ParametrosDB.InsertarValores);

            // Only services that have line items joined to an existing article can match, one row per service.
            where.Add(existe_item_con_articulo, ParametrosDB.InsertarValores);

            DataTable tabla = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select,
                where, null, new Point(0)), false, false).Tabla;
            return tabla;
        }

        /// <summary>
        /// Loads every service of one entity. The filter is on id_entidad alone, with no id_empresa
        /// condition.
        /// </summary>
        public static DataTable CargarPorEntidad(int entidad_id)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id_entidad", DAODB.Valor(entidad_id));

            DataTable tabla = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select,
                where, null, new Point(0)), false, false).Tabla;

            return tabla;
        }

        /// <summary>
        /// Lists all services of the current company, sorted by name ascending.
        /// </summary>
        public static DataTable ObtenerServiciosRecurrentes()
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id_empresa", DAODB.Valor(Configuracion.Parametros.Id_empresa));
            
            Dictionary<string, string> order_by = new Dictionary<string, string>();
            order_by.Add("nombre", "ASC");

            DataTable tabla = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select,
                where, order_by, new Point(0)), false, false).Tabla;

            return tabla;
        }

        /// <summary>
        /// Inserts one line item under the given service id. The item's own Id is not written.
        /// </summary>
        public static void AsociarItem(int id_servicio, ServicioRecurrenteItem item)
        {
            string fecha_desde = string.Empty;
            // An unset start date or end date (MinValue) is stored as an empty string, meaning the
            // item has no date bound.
            if (item.Fecha_desde != DateTime.MinValue) fecha_desde = DAODB.Valor(item.Fecha_desde);
            string fecha_hasta = string.Empty;
            if (item.Fecha_hasta != DateTime.MinValue) fecha_hasta = DAODB.Valor(item.Fecha_hasta);

            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add("id_servicio_recurrente", DAODB.Valor(id_servicio));
            campos.Add("id_articulo", DAODB.Valor(item.Id_articulo));
            // Quantity is formatted with 6 decimals using the Spanish culture from Parametros.
            campos.Add("cantidad", DAODB.Valor(item.Cantidad, 6));
            campos.Add("id_unidad_medida", DAODB.Valor(item.Id_unidad_medida));
            campos.Add("id_lista_precio", DAODB.Valor(item.Id_lista_precio));
            campos.Add("texto", item.Texto);
            campos.Add("fecha_desde", fecha_desde);
            campos.Add("fecha_hasta", fecha_hasta);
            // Position is formatted with 0 decimals, so a position of 2.0 is written as "2".
            campos.Add("posicion", DAODB.Valor(item.Posicion, 0));
            campos.Add("nunca_facturado", DAODB.Valor(item.Nunca_facturado));

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.insert, tabla_items, campos, null, null, new Point(0)), false, false);
        }
        
        /// <summary>
        /// Rewrites every editable column of an existing item, matched by item.Id. The owning
        /// service is not changed.
        /// </summary>
        public static void ActualizarItemAsociado(ServicioRecurrenteItem item)
        {
            string fecha_desde = string.Empty;
            if (item.Fecha_desde != DateTime.MinValue) fecha_desde = DAODB.Valor(item.Fecha_desde);
            string fecha_hasta = string.Empty;
            if (item.Fecha_hasta != DateTime.MinValue) fecha_hasta = DAODB.Valor(item.Fecha_hasta);

            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add("id_articulo", DAODB.Valor(item.Id_articulo));
            campos.Add("cantidad", DAODB.Valor(item.Cantidad, 6));
            campos.Add("id_unidad_medida", DAODB.Valor(item.Id_unidad_medida));
            campos.Add("id_lista_precio", DAODB.Valor(item.Id_lista_precio));
            campos.Add("texto", item.Texto);
            campos.Add("fecha_desde", fecha_desde);
            campos.Add("fecha_hasta", fecha_hasta);
            campos.Add("posicion", DAODB.Valor(item.Posicion, 0));
            campos.Add("nunca_facturado", DAODB.Valor(item.Nunca_facturado));

            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id", DAODB.Valor(item.Id));

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.update, tabla_items, campos, where, null, new Point(0)), false, false);
        }
        
        /// <summary>
        /// Deletes a single item by its Id. The parent service row is untouched.
        /// </summary>
        public static void EliminarItemAsociado(ServicioRecurrenteItem item)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id", DAODB.Valor(item.Id));

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.delete, tabla_items,
                null, where, null, new Point(0)), false, false);
        }

        /// <summary>
        /// Loads the items of one service, selecting only the item columns, even though articulos
        /// is joined in.
        /// </summary>
        public static DataTable CargarItemsServicio(ServicioRecurrente servicio)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id_servicio_recurrente", DAODB.Valor(servicio.Id));

            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add(tabla_items + ".id", tabla_items + ".id");
            campos.Add(tabla_items + ".id_articulo", tabla_items + ".id_articulo");
            campos.Add(tabla_items + ".cantidad", tabla_items + ".cantidad");
            campos.Add(tabla_items + ".id_unidad_medida", tabla_items + ".id_unidad_medida");
            campos.Add(tabla_items + ".id_lista_precio", tabla_items + ".id_lista_precio");
            campos.Add(tabla_items + ".texto", tabla_items + ".texto");
            campos.Add(tabla_items + ".fecha_desde", tabla_items + ".fecha_desde");
            campos.Add(tabla_items + ".fecha_hasta", tabla_items + ".fecha_hasta");
            campos.Add(tabla_items + ".posicion", tabla_items + ".posicion");
            campos.Add(tabla_items + ".nunca_facturado", tabla_items + ".nunca_facturado");

            // Each item must be linked to its article: items whose article no longer exists are left out.
            where.Add("EXISTS (SELECT 1 FROM `" + tabla_articulos + "` WHERE `" + tabla_articulos + "`.`id` = " + tabla_items + ".id_articulo)",
                ParametrosDB.InsertarValores);

            // Items are ordered by position, and ties on the same position are broken by id. This
            // keeps the order stable across loads.
            Dictionary<string, string> order_by = new Dictionary<string, string>();
            order_by.Add(tabla_items + ".posicion", "ASC");
            order_by.Add(tabla_items + ".id", "ASC");

            DataTable tabla = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_items, campos,
                where, order_by, new Point(0)), false, false).Tabla;
            return tabla;
        }

        /// <summary>
        /// Inserts the service and returns the value in the first cell of the first result row,
        /// converted to int, as the new id.
        /// </summary>
        public static int Insertar(ServicioRecurrente servicio)
        {
            Dictionary<string, string> campos = campos_update_insert(servicio);

            return Convert.ToInt32(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.insert, tabla_defecto, campos, null, null),
                false, false).Registro(0, 0));
        }

        /// <summary>
        /// Overwrites all columns from campos_update_insert for the row with servicio.Id. This
        /// includes the company, which is reset to the current one.
        /// </summary>
        public static void Actualizar(ServicioRecurrente servicio)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id", DAODB.Valor(servicio.Id));

            Dictionary<string, string> campos = campos_update_insert(servicio);

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.update, tabla_defecto, campos, where, null),
                false, false);
        }

        /// <summary>
        /// Deletes only the service row. Its items in servicios_recurrentes_items are not deleted
        /// by this method.
        /// </summary>
        public static void Eliminar(ServicioRecurrente servicio)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add("id", DAODB.Valor(servicio.Id));

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.delete, tabla_defecto, null,
                where, null, new Point(0)), false, false);
        }
    }
}
