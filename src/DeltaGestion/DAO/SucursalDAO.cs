using System;
using System.Collections.Generic;
using System.Data;

using DeltaGestion.Objetos;
using Support;

namespace DeltaGestion.DAO {
    /// <summary>
    /// Data Access Object (DAO) for the Branch table. Uses DAODB abstraction.
    /// One static method per operation.
    /// </summary>
    public class SucursalDAO {
        private static string tabla_defecto;
        private static Dictionary<string, string> campos_select;
        static SucursalDAO() {
            tabla_defecto = ResourceStrings.GetString(498838);
            // The dictionary is filled in a local and then stored, so the static field is set only
            // once all columns are added.
            Dictionary<string, string> campos_select = new Dictionary<string, string>();
            // Only the keys matter here: they name the columns to select, and their values stay
            // empty. Dictionary.Add throws if two resource ids return the same text.
            campos_select.Add(ResourceStrings.GetString(62947), string.Empty);
            campos_select.Add(ResourceStrings.GetString(63699), string.Empty);
            campos_select.Add(ResourceStrings.GetString(99300), string.Empty);
            campos_select.Add(ResourceStrings.GetString(63280), string.Empty);
            SucursalDAO.campos_select = campos_select;

        }

        /// <summary>
        /// Build the Branch update/insert field-value dictionary. Id_empresa is taken from Configuracion.Parametros.
        /// </summary>
        /// <returns>the campos</returns>
        private static Dictionary<string, string> campos_update_insert(Sucursal sucursal) {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            // The company id comes from the current configuration, not from the branch, so every
            // insert or update assigns the branch to the company that is active at that moment.
            campos.Add(ResourceStrings.GetString(99038), Configuracion.Parametros.Id_empresa.ToString());
            campos.Add(ResourceStrings.GetString(63699), sucursal.Cuit.ToString());
            campos.Add(ResourceStrings.GetString(99300), sucursal.Numero.ToString());
            campos.Add(ResourceStrings.GetString(63280), sucursal.Nombre);
            return campos;
        }

        /// <summary>
        /// Load a Branch by its id.
        /// </summary>
        /// <returns>DataTable with the matching row.</returns>
        public static DataTable CargarPorID(Sucursal sucursal) {
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            // The lookup uses the record id alone, with no company filter, so it can return a
            // branch from any company.
            filtro.Add(ResourceStrings.GetString(62947), sucursal.Id.ToString());
            return  DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select, filtro)).Tabla;
        }

        /// <summary>
        /// Load a Branch by its number, within the current company.
        /// </summary>
        /// <returns>DataTable with the matching row.</returns>
        public static DataTable CargarPorNumero(Sucursal sucursal) {
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            // The company filter narrows the number lookup to the current company, so the same
            // number can exist in other companies.
            filtro.Add(ResourceStrings.GetString(99038), Configuracion.Parametros.Id_empresa.ToString());
            filtro.Add(ResourceStrings.GetString(99300), sucursal.Numero.ToString());
            return  DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select, filtro)).Tabla;
        }

        /// <summary>
        /// Load a Branch by its name, within the current company.
        /// </summary>
        /// <returns>DataTable with the matching row.</returns>
        public static DataTable CargarPorNombre(Sucursal sucursal) {
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            filtro.Add(ResourceStrings.GetString(99038), Configuracion.Parametros.Id_empresa.ToString());
            // The name must match the stored text exactly as this filter passes it.
            filtro.Add(ResourceStrings.GetString(63280), sucursal.Nombre);
            return  DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select, filtro)).Tabla;
        }

        /// <summary>
        /// Get all the Branches for the company.
        /// </summary>
        /// <returns>DataTable with all the matching rows.</returns>
        public static DataTable ObtenerSucursales() {
            Dictionary<string, string> filtro = new Dictionary<string, string>();
            filtro.Add(ResourceStrings.GetString(99038), Configuracion.Parametros.Id_empresa.ToString());
            
            Dictionary<string, string> orden = new Dictionary<string, string>();
            // Rows are sorted by number and then by name, both in the same direction.
            orden.Add(ResourceStrings.GetString(99300), ResourceStrings.GetString(473878));
            orden.Add(ResourceStrings.GetString(63280), ResourceStrings.GetString(473878));

            return  DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.select, tabla_defecto, campos_select, filtro, orden)).Tabla;
        }

        /// <summary>
        /// Insert a Branch.
        /// </summary>
        /// <returns>the inserted id</returns>
        public static int Insertar(Sucursal sucursal) {                    
            // The first cell of the result is read as the new id. int.Parse throws if that cell is
            // not an integer or does not fit in an int.
            return int.Parse(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.insert, tabla_defecto, campos_update_insert(sucursal))).Registro(0, 0));
        }

        /// <summary>
        /// Update an existing Branch.
        /// </summary>
        public static void Actualizar(Sucursal sucursal) {
            Dictionary<string, string> filtro = new Dictionary<string, string>();  
            // The update uses the id to choose the row. The field values come from the same
            // builder as insert, so the company id is written again.
            filtro.Add(ResourceStrings.GetString(62947), sucursal.Id.ToString());
	        DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.update, tabla_defecto, campos_update_insert(sucursal), filtro));
        }

        /// <summary>
        /// Delete a Branch.
        /// </summary>
        public static void Eliminar(Sucursal sucursal) {
            Dictionary<string, string> filtro = new Dictionary<string, string>();  
            filtro.Add(ResourceStrings.GetString(62947), sucursal.Id.ToString());
	        // A delete needs no field values, so null is passed and only the id filter is used.
	        DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.delete, tabla_defecto, null, filtro));
        }
    }
}
