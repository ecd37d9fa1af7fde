/*
 * Reads and writes article brand rows in the marcas table through DAODB, one static method per
 * operation. Each method fills string dictionaries with column names and values, hands them to
 * DAODB.ArmarQuery with a TipoQuery kind to build the statement, then runs it with DAODB.sQuery.
 * Every call except CargarPorIDEmpresa and EliminarTodasLasMarcas scopes its rows to the current
 * company read from Configuracion.Parametros.Id_empresa. Reads return the DataTable in Tabla.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DeltaGestion.DAO
{
    public class MarcaArticuloDAO
    {
        //'** MAESTRAS
        private static string tabla_defecto = "marcas";
        /// <summary>
        /// Columns returned by every read; only the keys name columns, the values are left empty.
        /// </summary>
        private static Dictionary<String, String> campos_select = new Dictionary<String, String>() {
            { "Id", "" },
            { "id_empresa", "" },
            { "Codigo", "" },
            { "Nombre", "" },
            { "Factor_cambio", "" }
        };

        /// <summary>
        /// Builds the column-to-value set shared by inserts, updates and deletes. Id is never
        /// included, so an update leaves it unchanged, and id_empresa always comes from the current
        /// configuration rather than from the brand object.
        /// </summary>
        private static Dictionary<string, string> campos_update_insert(Objetos.MarcaArticulo marca_articulo)
        {
            Dictionary<string, string> parametros = new Dictionary<string, string>();
            parametros.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            parametros.Add("Codigo", marca_articulo.Codigo);
            parametros.Add("Nombre", marca_articulo.Nombre);
            // Written with eight fixed decimals in Configuracion.CInfo, so 1.5 becomes 1.50000000
            // with that culture's decimal separator, independent of the machine's culture.
            parametros.Add("Factor_cambio", marca_articulo.Factor_cambio.ToString("0.00000000", Configuracion.CInfo));
            return parametros;
        }

        //'** Cargar

        public static DataTable CargarPorID(int id)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            campos_where.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            // Filtering on id_empresa as well as Id means an Id belonging to another company
            // returns an empty table.
            campos_where.Add("Id", id.ToString());
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, campos_where)).Tabla;
        }
        public static DataTable CargarPorCodigo(string codigo)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            campos_where.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            campos_where.Add("Codigo", codigo);
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, campos_where)).Tabla;
        }
        public static DataTable CargarPorNombre(string nombre)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            campos_where.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            campos_where.Add("Nombre", nombre);
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, campos_where)).Tabla;
        }
        /// <summary>
        /// Uses the company passed in rather than the configured one, ordered by Nombre ascending.
        /// </summary>
        public static DataTable CargarPorIDEmpresa(int id_empresa)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            campos_where.Add("id_empresa", id_empresa.ToString());
            Dictionary<string, string> campos_orderby = new Dictionary<string, string>();
            campos_orderby.Add("Nombre", "ASC");
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, campos_where, campos_orderby)).Tabla;
        }
        /// <summary>
        /// Same query as CargarPorIDEmpresa but for the company in the current configuration.
        /// </summary>
        public static DataTable CargarTodos()
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            campos_where.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            Dictionary<string, string> campos_orderby = new Dictionary<string, string>();
            campos_orderby.Add("Nombre", "ASC");
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, campos_where, campos_orderby)).Tabla;
        }

        //'** Insertar/Actualizar
        public static Int16 Insertar(Objetos.MarcaArticulo marca_articulo)
        {
            // The new key is read from the Id field of the returned record and parsed as Int16, so
            // a key above 32767 or a non-numeric value makes Int16.Parse throw.
            return Int16.Parse(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.INSERT, tabla_defecto, campos_update_insert(marca_articulo))).Registro("Id"));
        }

        public static void Actualizar(Objetos.MarcaArticulo marca_articulo)
        {
            // Matching on both id_empresa and Id limits the update to the brand's own row within
            // the current company.
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            campos_where.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            campos_where.Add("Id", marca_articulo.Id.ToString());
            DAODB dao = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos_update_insert(marca_articulo), campos_where));
        }

        //** Eliminar
        public static void Eliminar(Objetos.MarcaArticulo marca_articulo)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            campos_where.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            campos_where.Add("Id", marca_articulo.Id.ToString());
            DAODB dao = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, tabla_defecto, campos_update_insert(marca_articulo), campos_where));
        }

        public static void EliminarTodasLasMarcas()
        {
            // Sends a literal statement built from the table name instead of going through
            // ArmarQuery.
            DAODB dao = DAODB.sQuery("DELETE FROM " + tabla_defecto + ";");
        }
    }
}
