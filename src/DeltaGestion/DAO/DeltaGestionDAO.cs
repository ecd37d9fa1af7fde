/*
 * Answers questions about the MySQL server and schema: whether a base exists, which bases hold the
 * system's parameters table, which tables exist and their row counts, table check and repair, and
 * the last automatic backup date. Every public method goes through Consultar, which opens a fresh
 * DBConn for each call, fills a DataTable and closes the connection in finally. Values travel as
 * MySqlParameter. Table names cannot be parameters, so they go through NombreTabla quoting
 * instead.
 */
using System.Data;
using MySql.Data.MySqlClient;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Consultas sobre el servidor y la estructura de la base (conexion, tablas, reparacion)
    /// </summary>
    static class DeltaGestionDAO
    {
        /// <summary>
        /// Conectar runs before the try, so if opening fails the exception propagates and no
        /// Desconectar is needed.
        /// </summary>
        private static DataTable Consultar(string query, bool addDatabase, params MySqlParameter[] parametros)
        {
            DBConn conn = new DBConn();
            conn.Conectar(0, addDatabase);
            try
            {
                using (MySqlCommand cmd = new MySqlCommand(query, conn.ConexionDB))
                using (MySqlDataAdapter adapter = new MySqlDataAdapter(cmd))
                {
                    // Parameters must be attached before Fill runs the command.
                    cmd.Parameters.AddRange(parametros);
                    DataTable tabla = new DataTable();
                    adapter.Fill(tabla);
                    return tabla;
                }
            }
            finally
            {
                // Runs even when Fill throws. The returned DataTable is disconnected, so it stays
                // usable after the close.
                conn.Desconectar();
            }
        }

        private static string NombreTabla(string tabla)
        {
            // Backticks inside the name are doubled, e.g. a`b becomes `a``b`, so the name cannot
            // end the identifier early.
            return "`" + tabla.Replace("`", "``") + "`";
        }

        public static DataTable comprobarBase(string nombre_base)
        {
            // addDatabase is false because the base being checked may not exist, and selecting it
            // would make Conectar fail. An empty result means it is missing.
            return Consultar("SELECT SCHEMA_NAME FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @base", false,
                new MySqlParameter("@base", nombre_base));
        }

        /// <summary>
        /// Bases del servidor con la estructura del sistema (tabla de parametros de la empresa)
        /// </summary>
        public static DataTable obtenerBasesDelta()
        {
            return Consultar("SELECT DISTINCT TABLE_SCHEMA FROM information_schema.TABLES WHERE TABLE_NAME = @tabla", false,
                new MySqlParameter("@tabla", ParametrosEmpresaDAO.tabla_defecto));
        }

        public static DataTable existeTabla(string tabla)
        {
            // Filters on Configuracion.DB_Base through information_schema, so it works without
            // selecting the base. No rows means the table is absent.
            return Consultar("SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = @base AND TABLE_NAME = @tabla", false,
                new MySqlParameter("@base", Configuracion.DB_Base), new MySqlParameter("@tabla", tabla));
        }

        public static DataTable DummyQuery()
        {
            // With addDatabase true, this succeeds only if the server is reachable and the
            // configured base can be opened.
            return Consultar("SELECT 1", true);
        }

        public static DataTable ObtenerTablasSistemas()
        {
            // Columns are aliased to the names callers read. For InnoDB, TABLE_ROWS is an
            // estimate, not an exact count.
            return Consultar("SELECT TABLE_NAME AS Table_Name, TABLE_ROWS AS table_rows FROM information_schema.TABLES WHERE TABLE_SCHEMA = @base AND TABLE_TYPE = 'BASE TABLE'", false,
                new MySqlParameter("@base", Configuracion.DB_Base));
        }

        /// <summary>
        /// Resultado de CHECK TABLE (Table, Op, Msg_type, Msg_text)
        /// </summary>
        public static DataTable ObtenerEstadoTabla(string tabla)
        {
            // The table name is unqualified, so the configured base must be selected (addDatabase
            // true).
            return Consultar("CHECK TABLE " + NombreTabla(tabla), true);
        }

        public static DataTable RepararTabla(string tabla)
        {
            return Consultar("REPAIR TABLE " + NombreTabla(tabla), true);
        }

        public static DataTable fechaUltimoRespaldo()
        {
            // Reads only the row of the current company's id from the parameters table.
            return Consultar("SELECT ultimo_respaldo_automatico AS fch_date FROM " + NombreTabla(ParametrosEmpresaDAO.tabla_defecto) + " WHERE id_empresa = @id_empresa", true,
                new MySqlParameter("@id_empresa", Configuracion.Parametros.Id_empresa));
        }
    }
}
