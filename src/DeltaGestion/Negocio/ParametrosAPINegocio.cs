/*
 * Loads, saves and deletes API parameter records through ParametrosAPIDAO, turning each DataTable
 * row into a ParametrosAPI through CompletarDatosParametrosAPI. A single load fills the object the
 * caller passes in, while the list load builds a new object for each row. Saving picks update or
 * insert by whether Id is positive. The token update inserts the record first when it has no Id
 * yet.
 */
using System;
using System.Collections.Generic;
using DeltaGestion.Objetos;
using DeltaGestion.DAO;
using System.Windows.Forms;
using System.Data;

namespace DeltaGestion.Negocio
{
    public class ParametrosAPINegocio
    {
        /// <summary>
        /// Id, ID and Empresa share the value of IdEmpresa, so a switch treats them as IdEmpresa.
        /// Only the list load acts on Todas.
        /// </summary>
        public enum ObtenerParametrosAPIPor
        {
            IdEmpresa, Todas,
            // Names the callers use for the same loads.
            Id = IdEmpresa, ID = IdEmpresa, Empresa = IdEmpresa
        };

        /// <summary>
        /// Only IdEmpresa runs a query, and only the first row is used. Any other value leaves dt
        /// null, so Id becomes 0.
        /// </summary>
        public static ParametrosAPI ObtenerParametrosAPI(ParametrosAPI parametros_api, ObtenerParametrosAPIPor por, int identificador = 0)
        {
            DataTable dt = null;

            switch (por)
            {
                case ObtenerParametrosAPIPor.IdEmpresa:
                    dt = ParametrosAPIDAO.CargarPorIDEmpresa(identificador);
                    break;
            }

            if (dt != null && dt.Rows.Count > 0)
            {
                parametros_api = CompletarDatosParametrosAPI(dt.Rows[0], parametros_api);
            }
            else
            {
                // Id 0 marks "not found" and makes a later GuardarParametrosAPI insert instead of
                // update. The other properties keep whatever the object already held: for example,
                // an object with Id 3 and a Usuario comes back with Id 0 and the same Usuario when
                // the company has no row.
                parametros_api.Id = 0;
            }

            return parametros_api;
        }

        /// <summary>
        /// Any value other than Todas leaves dt null and returns an empty list, never null.
        /// </summary>
        public static List<ParametrosAPI> ObtenerParametrosAPIs(ObtenerParametrosAPIPor por)
        {
            List<ParametrosAPI> lista_parametros = new List<ParametrosAPI>();
            DataTable dt = null;

            switch (por)
            {
                case ObtenerParametrosAPIPor.Todas:
                    dt = ParametrosAPIDAO.ObtenerParametrosAPIs();
                    break;
            }

            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        ParametrosAPI parametros = new ParametrosAPI();
                        // CompletarDatosParametrosAPI returns the same instance it fills, so
                        // adding parametros adds the completed object.
                        ParametrosAPI aux = CompletarDatosParametrosAPI(row, parametros);
                        lista_parametros.Add(parametros);
                    }
                }
            }

            return lista_parametros;
        }

        /// <summary>
        /// Returns the existing Id after an update, or the Id given back by the insert.
        /// </summary>
        public static int GuardarParametrosAPI(ParametrosAPI parametros_api)
        {
            if (parametros_api.Id > 0)
                ParametrosAPIDAO.Actualizar(parametros_api);
            else
            {
                parametros_api.Id = ParametrosAPIDAO.Insertar(parametros_api);
            }

            return parametros_api.Id;
        }

        public static void ActualizarToken(ParametrosAPI parametros_api)
        {
            // A record without an Id is inserted first, and the new Id is stored before
            // ActualizarToken gets the object.
            if(parametros_api.Id < 1)
                parametros_api.Id = ParametrosAPIDAO.Insertar(parametros_api);

            ParametrosAPIDAO.ActualizarToken(parametros_api);
        }

        public static void EliminarParametrosAPI(ParametrosAPI parametros_api)
        {
            ParametrosAPIDAO.Eliminar(parametros_api);
        }

        /// <summary>
        /// Completa el objeto "parametros_api" con los datos del objeto (Registro DataRow) "Registro"
        /// </summary>
        /// <param name="row">Fila del tipo "DataRow", de donde se obtendrán los datos de los parámetros</param>
        /// <param name="parametros_api">Objeto del tipo "ParametrosAPI", donde se escribirán los datos obtenidos del fila</param>
        /// <returns>Retorna un objeto del tipo ParametrosAPI que contiene los datos obtenidos de "fila"</returns>
        private static ParametrosAPI CompletarDatosParametrosAPI(DataRow row, ParametrosAPI parametros_api)
        {
            // Comprueba que ninguno de los campos sea nulo antes de desempaquetar el "DataRow"
            if (DBNull.Value != row[ColumnasParametrosAPI.id.ToString()])
                parametros_api.Id = Convert.ToInt16(row[ColumnasParametrosAPI.id.ToString()]);

            // A DBNull column leaves its property unchanged, so a reused object keeps older values
            // for null columns. The Id above uses ToInt16, which throws OverflowException for
            // values outside the short range.
            if (DBNull.Value != row[ColumnasParametrosAPI.usuario.ToString()])
                parametros_api.Usuario = Convert.ToString(row[ColumnasParametrosAPI.usuario.ToString()]);

            if (DBNull.Value != row[ColumnasParametrosAPI.clave.ToString()])
                parametros_api.Clave = Convert.ToString(row[ColumnasParametrosAPI.clave.ToString()]);

            // Both endpoints are passed to setter methods rather than assigned to properties.
            if (DBNull.Value != row[ColumnasParametrosAPI.endpoint_productivo.ToString()])
                parametros_api.SetearEndpointProductivo(Convert.ToString(row[ColumnasParametrosAPI.endpoint_productivo.ToString()]));

            if (DBNull.Value != row[ColumnasParametrosAPI.endpoint_alternativo.ToString()])
                parametros_api.SetearEndpointAlternativo(Convert.ToString(row[ColumnasParametrosAPI.endpoint_alternativo.ToString()]));

            if (DBNull.Value != row[ColumnasParametrosAPI.token.ToString()])
                parametros_api.Token = Convert.ToString(row[ColumnasParametrosAPI.token.ToString()]);

            // Sincronización
            if (DBNull.Value != row[ColumnasParametrosAPI.sinc_entidades.ToString()])
                parametros_api.Sinc_Entidades = Convert.ToBoolean(row[ColumnasParametrosAPI.sinc_entidades.ToString()]);

            if (DBNull.Value != row[ColumnasParametrosAPI.sinc_articulos.ToString()])
                parametros_api.Sinc_Articulos = Convert.ToBoolean(row[ColumnasParametrosAPI.sinc_articulos.ToString()]);

            if (DBNull.Value != row[ColumnasParametrosAPI.sinc_facturas.ToString()])
                parametros_api.Sinc_Facturas = Convert.ToBoolean(row[ColumnasParametrosAPI.sinc_facturas.ToString()]);

            if (DBNull.Value != row[ColumnasParametrosAPI.sinc_recibos.ToString()])
                parametros_api.Sinc_Recibos = Convert.ToBoolean(row[ColumnasParametrosAPI.sinc_recibos.ToString()]);

            // Returns the same instance it was given.
            return parametros_api;
        }
    }
}
