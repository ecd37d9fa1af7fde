/*
 * Reads and writes rows of the representantes table for the company set in
 * Configuracion.Parametros.Id_empresa. Each method fills a dictionary of conditions keyed by
 * column name and passes it, with the shared table name and column dictionary, to
 * DAODB.ArmarQuery, then runs the built query through DAODB.sQuery. The static constructor sets
 * the table name and column set once, before any member is used, so every query reads the same
 * static state. Inserts and updates take their values from campos_update_insert.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    public class RepresentanteDAO
    {
        /// <summary>
        /// Table name used by every query in this class; set once in the static constructor.
        /// </summary>
        private static string tabla_defecto;

        /// <summary>
        /// Columns requested by every SELECT; only the keys name columns.
        /// </summary>
        private static Dictionary<string, string> campos_select;

        /// <summary>
        /// Columnas de campos_select (el nombre es el de la columna)
        /// </summary>
        public enum Columna { Id, Codigo, Nombre, Comision }

        static RepresentanteDAO()
        {
            tabla_defecto = "representantes";
            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add("id", "");
            campos.Add("id_empresa", "");
            campos.Add("codigo", "");
            campos.Add("nombre", "");
            campos.Add("comision", "");
            campos_select = campos;
        }

        /// <summary>
        /// Builds the column-to-text map shared by INSERT and UPDATE. id_empresa comes from
        /// configuration rather than from the object, so a record is always written under the
        /// current company. Comision is formatted with Configuracion.CInfo so its text does not
        /// follow the thread's culture.
        /// </summary>
        private static Dictionary<string, string> campos_update_insert(Representante representante)
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            campos.Add("codigo", representante.Codigo);
            campos.Add("nombre", representante.Nombre);
            campos.Add("comision", representante.Comision.ToString(Configuracion.CInfo));
            return campos;
        }

        public static DataTable CargarPorID(short id)
        {
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            // Both the id and the company must match, so an id that belongs to another company is
            // not found.
            condiciones.Add("id", id.ToString());
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, condiciones)).Tabla;
        }

        public static DataTable CargarPorCodigo(string codigo)
        {
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            condiciones.Add("codigo", codigo);
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, condiciones)).Tabla;
        }

        public static DataTable CargarPorNombre(string nombre)
        {
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            condiciones.Add("nombre", nombre);
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, condiciones)).Tabla;
        }

        public static DataTable CargarUltimoInsertado()
        {
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            Dictionary<string, string> orden = new Dictionary<string, string>();
            // Sorting by id descending puts the company's highest id first. No row limit is passed
            // here, so callers take the first row.
            orden.Add("id", "DESC");
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, condiciones, orden)).Tabla;
        }

        /// <summary>
        /// Unlike the other lookups, the company comes from the argument instead of configuration,
        /// so this can read another company's representatives.
        /// </summary>
        public static DataTable CargarPorIDEmpresa(int id_empresa)
        {
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id_empresa", id_empresa.ToString());
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, condiciones)).Tabla;
        }

        public static DataTable CargarTodos()
        {
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            Dictionary<string, string> orden = new Dictionary<string, string>();
            // Rows come back ordered by name, ascending.
            orden.Add("nombre", "ASC");
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, condiciones, orden)).Tabla;
        }

        public static short Insertar(Representante representante)
        {
            // Reads the new id from the INSERT result's last-ID record. Convert.ToInt16 throws
            // OverflowException if that id is above 32767.
            return System.Convert.ToInt16(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.INSERT, tabla_defecto, campos_update_insert(representante))).Registro(DAODB.Registro_lastID));
        }

        public static void Actualizar(Representante representante)
        {
            // Limits the update to this id within the current company, so Representante.Id must
            // already be set, for example from the value Insertar returned.
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            condiciones.Add("id", representante.Id.ToString());
            DAODB dato = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos_update_insert(representante), condiciones));
        }

        public static void Eliminar(Representante representante)
        {
            // The same id-plus-company conditions as Actualizar limit the delete to one
            // representative of the current company.
            Dictionary<string, string> condiciones = new Dictionary<string, string>();
            condiciones.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            condiciones.Add("id", representante.Id.ToString());
            DAODB dato = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, tabla_defecto, campos_update_insert(representante), condiciones));
        }
    }
}
