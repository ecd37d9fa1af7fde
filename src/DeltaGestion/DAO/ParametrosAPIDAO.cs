/*
 * Maps API parameter records in the table named by tabla_defecto to and from DAODB queries, with
 * each row tied to a company id. Reads go through ObtenerParametrosAPIs, which builds a SELECTID
 * query from the fixed column list and returns the resulting DataTable. Insert and full update
 * share one field map built from a ParametrosAPI object. The token is written only by
 * ActualizarToken, so saving the other settings leaves a stored token untouched. Updates and
 * deletes pick the row by the object's Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    public class ParametrosAPIDAO
    {
        public ParametrosAPIDAO() { }
        private static string tabla_defecto = "tbdl_api_parametros";
        /// <summary>
        /// Keys are the columns read back; token and id are included here although
        /// campos_update_insert never writes them.
        /// </summary>
        private static Dictionary<string, string> campos_select = new Dictionary<string, string>()
        {
            { "id", ""},
            { "id_empresa", ""},
            { "usuario", ""},
            { "clave", ""},
            { "token", ""},
            { "endpoint_productivo", "" },
            { "endpoint_alternativo", "" },
            { "sinc_entidades", "" },
            { "sinc_articulos", "" },
	        { "sinc_facturas", "" },
	        { "sinc_recibos", "" }
        };
        /// <summary>
        /// Builds the column-to-text map shared by Insertar and Actualizar; id_empresa comes from
        /// the current configuration rather than from the object, so saving a record assigns it to
        /// the active company.
        /// </summary>
        private static Dictionary<string, string> campos_update_insert(ParametrosAPI parametros_api)
        {
            Dictionary<string, string> campos_valores = new Dictionary<string, string>();
            campos_valores["id_empresa"] = Configuracion.Parametros.Id_empresa.ToString();
            campos_valores["usuario"] = parametros_api.Usuario;
            campos_valores["clave"] = parametros_api.Clave;
            campos_valores["endpoint_productivo"] = parametros_api.ObtenerEndpointProductivo();
            campos_valores["endpoint_alternativo"] = parametros_api.ObtenerEndpointAlternativo();
            // Each flag goes through Convert.ToByte and is stored as the byte's decimal text; for
            // example, a value converting to 1 is written as "1".
            campos_valores["sinc_entidades"] = Convert.ToByte(parametros_api.Sinc_Entidades).ToString();
            campos_valores["sinc_articulos"] = Convert.ToByte(parametros_api.Sinc_Articulos).ToString();
            campos_valores["sinc_facturas"] = Convert.ToByte(parametros_api.Sinc_Facturas).ToString();
            campos_valores["sinc_recibos"] = Convert.ToByte(parametros_api.Sinc_Recibos).ToString();

            return campos_valores;
        }
        public static DataTable CargarPorIDEmpresa(int id_empresa)
        {
            return ObtenerParametrosAPIs(id_empresa);
        }
        public static DataTable ObtenerParametrosAPIs(int id_empresa = 0)
        {
            // Any id below 1 falls back to the configured company, so both the default 0 and -3
            // read the active company's parameters; CargarPorIDEmpresa forwards its argument
            // unchanged and so inherits this fallback.
            if (id_empresa < 1)
                id_empresa = Configuracion.Parametros.Id_empresa;
            
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["id_empresa"] = id_empresa.ToString();

            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            campos_where["id"] = "ido";

            // Only the Tabla of the query result is handed back to callers.
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECTID, tabla_defecto, campos_select, parameters, campos_where), true, false).Tabla;
        }
        public static short Insertar(ParametrosAPI parametros_api)
        {
            Dictionary<string, string> campos_valores = campos_update_insert(parametros_api);

            // The first cell of the insert result, read with Registro(0, 0), is converted with
            // Convert.ToInt16, which throws if that value is outside the short range.
            return Convert.ToInt16(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.INSERT, tabla_defecto, campos_valores), false, false).Registro(0, 0));
        }
        public static void Actualizar(ParametrosAPI parametros_api)
        {
            // parámetros
            Dictionary<string, string> campos_valores = campos_update_insert(parametros_api);

            // condiciones
            Dictionary<string, string> campos_condiciones = new Dictionary<string, string>();
            // The condition uses only the object's Id, while id_empresa in the value map is always
            // reset to the active company.
            campos_condiciones["id"] = parametros_api.Id.ToString();

            // queries
            string queryUpdate = DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos_valores, campos_condiciones);

            // actualización
            DAODB.sQuery(queryUpdate, false, false);
        }
        /// <summary>
        /// Sets the token column alone, keyed by Id, because the shared insert/update map leaves
        /// the token out.
        /// </summary>
        public static void ActualizarToken(ParametrosAPI parametros_api)
        {
            // parámetros
            Dictionary<string, string> campos_valores = new Dictionary<string, string>();
            campos_valores["token"] = parametros_api.Token;

            // condiciones
            Dictionary<string, string> campos_condiciones = new Dictionary<string, string>();
            campos_condiciones["id"] = parametros_api.Id.ToString();

            // queries
            string queryUpdateToken = DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos_valores, campos_condiciones);

            // actualización y token
            DAODB.sQuery(queryUpdateToken, false, false);
        }
        public static void Eliminar(ParametrosAPI parametros_api)
        {
            Dictionary<string, string> campos_condiciones = new Dictionary<string, string>();
            campos_condiciones["id"] = parametros_api.Id.ToString();

            // The value map is null for a DELETE because only the Id condition is needed.
            DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, tabla_defecto, null, campos_condiciones), false, false);
        }
    }
}
