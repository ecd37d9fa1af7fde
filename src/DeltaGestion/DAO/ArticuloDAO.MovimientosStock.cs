/*
 * Reads and writes an article's units of measure, suppliers and stock movements through DAODB,
 * mostly by filling string dictionaries (columns, filters, joins or field values) and passing them
 * to DAODB.ArmarQuery. The rest build SQL text directly. Company and branch filters come from
 * Configuracion: Parametros.Id_empresa and, when set, SucursalActiva. No state is held between
 * calls, and no call order is required.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.Objetos;
using System.Data;
using static Configuracion;

namespace DeltaGestion.DAO
{
    internal sealed partial class ArticuloDAO
    {
        public static DataTable ObtenerUnidadesDeMedida(Articulo articulo)
        {
            // Returned columns span four aliases (U, E, M); all unit columns plus E.bimoneda and
            // two M fields. Empty values leave a column under its own name.
            Dictionary<string, string> campos_devueltos_defecto = new Dictionary<string, string>();
            campos_devueltos_defecto.Add("U.*", "");
            campos_devueltos_defecto.Add("E.bimoneda", "");
            campos_devueltos_defecto.Add("M.nombre", "");
            campos_devueltos_defecto.Add("M.cotizacion", "");

            Dictionary<string, string> where_data = new Dictionary<string, string>();
            where_data.Add("U.id_articulo", articulo.Id.ToString());
            Dictionary<string, string> join_data = new Dictionary<string, string>();
            // Join entry pairs the id_articulo key with the article table name.
            join_data.Add("id_articulo", tabla_defecto);

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select, tabla_unidades, campos_devueltos_defecto, where_data, join_data)).Tabla;
        }

        public static DataTable ObtenerProveedores(Articulo articulo)
        {
            Dictionary<string, string> campos_devueltos_defecto = new Dictionary<string, string>();
            campos_devueltos_defecto.Add("A.id", "");
            campos_devueltos_defecto.Add("D.descuento", "");
            campos_devueltos_defecto.Add("D.porcentual", "");
            // Both name columns get distinct result names, desc_nombre and proveedor, so the
            // discount name and supplier name stay apart.
            campos_devueltos_defecto.Add("D.nombre", "desc_nombre");
            campos_devueltos_defecto.Add("P.rubro", "");
            campos_devueltos_defecto.Add("P.nombre", "proveedor");

            Dictionary<string, string> where_data = new Dictionary<string, string>();
            where_data.Add("A.id_articulo", articulo.Id.ToString());

            Dictionary<string, string> join_data = new Dictionary<string, string>();
            // Join entry pairs id_proveedor with the descuento table.
            join_data.Add("id_proveedor", "descuento");

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Select, tabla_proveedores, campos_devueltos_defecto, where_data, join_data)).Tabla;
        }

        public static DataTable Contar()
        {
            string query;

            // Total stock for the current company across every branch.
            query = "SELECT SUM(stock) AS cantidad FROM " + tabla_stock + " WHERE Id_empresa = " + Configuracion.Parametros.Id_empresa;

            // An active branch replaces the query with one also filtered on that branch's
            // Id_sucursal.
            if (Configuracion.SucursalActiva != null)
                query = "SELECT SUM(stock) AS cantidad FROM " + tabla_stock + " WHERE Id_empresa = " + Configuracion.Parametros.Id_empresa + " AND Id_sucursal = " + Configuracion.SucursalActiva.Id;

            return DAODB.sQuery(query).Tabla;
        }


        public static DataTable ObtenerUltimoCodigoNumerico()
        {
            // Slots 5 and 6 stay null when no branch is active; String.Concat treats null as
            // empty, so the filter becomes (codigo = '' OR Id_sucursal IS NULL).
            string[] partes = new string[8];
            partes[0] = "SELECT CAST(codigo AS SIGNED) as codigo, dia FROM ";
            partes[1] = tabla_defecto;
            // Only codes that are whole integers with an optional sign qualify: with codes 12, 7
            // and A3, A3 is dropped.
            partes[2] = " WHERE codigo REGEXP '^[+-]?[0-9]+$' AND Id_empresa = ";
            partes[3] = Configuracion.Parametros.Id_empresa.ToString();
            partes[4] = " AND (codigo = '' OR ";

            if (Configuracion.SucursalActiva != null)
            { partes[5] = tabla_defecto; partes[6] = ".Id_sucursal = " + Configuracion.SucursalActiva.Id + " OR  "; }


            // Quick codes are excluded, and the descending numeric order puts 12 before 7, so the
            // first row holds the highest code.
            partes[7] = tabla_defecto + ".Id_sucursal IS NULL ) AND cod_rapido = FALSE ORDER BY CAST(codigo AS SIGNED) DESC ";

            string query;

            query = String.Concat(partes);

            return DAODB.sQuery(query).Tabla;
        }

        public static int RegistrarMovimientoStock(DateTime dtFecha, int id_articulo, int id_documento, decimal entrada, decimal salida)
        {
            // Field values come from campos_update_insert_stock; an entry is positive in entrada,
            // a withdrawal in salida.
            Dictionary<string, string> prepared_data = campos_update_insert_stock(dtFecha, id_articulo, id_documento, entrada, salida);

            // The result of Registro() on the insert is passed straight back to the caller.
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Insert, tabla_stock, prepared_data)).Registro();
        }

        public static void EliminarMovimientosStockDocumento(int id_documento)
        {
            Dictionary<string, string> where_data = new Dictionary<string, string>();
            where_data.Add("Id_doc", id_documento.ToString());

            // Removes every stock row linked to the document through Id_doc.
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Delete, tabla_stock, null, where_data));
        }

        /// <summary>
        /// Filtro por la empresa actual; un diccionario nuevo en cada uso.
        /// </summary>
        private static Dictionary<string, string> detalles_empresa_sucursal
        {
            get { return new Dictionary<string, string> { { "Id_empresa", Configuracion.Parametros.Id_empresa.ToString() } }; }
        }

        public static void EliminarTodosLosMovimientosStockDeTodosLosArticulos()
        {
            Dictionary<string, string> where_data = detalles_empresa_sucursal;

            // With an active branch the filter is rebuilt from DAODB.DictionaryVacio with only
            // Id_sucursal, so the Id_empresa condition is not carried over.
            if (Configuracion.SucursalActiva != null)
            {
                where_data = DAODB.DictionaryVacio;
                where_data.Add("Id_sucursal", Configuracion.SucursalActiva.Id.ToString());
            }

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Delete, tabla_stock, null, where_data));
        }

        public static int AsociarUnidadMedida(int id_articulo, UnidadMedida unidad_medida)
        {
            // The same field builder serves the insert here and the update below.
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Insert, tabla_unidades, campos_update_insert_unidades_medida(id_articulo, unidad_medida))).Registro();
        }

        public static void ActualizarUnidadMedidaAsociada(int id_articulo, UnidadMedida unidad_medida)
        {
            Dictionary<string, string> where_data = new Dictionary<string, string>();
            // Matches on Id_relacion, the id of the article–unit link row, not the unit's own id.
            where_data.Add("id", unidad_medida.Id_relacion.ToString());

            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Update, tabla_unidades, campos_update_insert_unidades_medida(id_articulo, unidad_medida), where_data));
        }
    }
}
