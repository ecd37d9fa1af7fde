/*
 * Reads and writes terminal records through the v_terminales view. Each method builds dictionaries
 * of columns, values and conditions, passes them to DAODB.ArmarQuery and runs the result with
 * DAODB.sQuery. Inserts and full updates share one column map from campos_update_insert, so both
 * write the same fields and stamp ultima_vez. The select methods share campos_select and return
 * the DataTable from the query result. All methods are static and keep no state beyond the view
 * name and the shared select dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// DAO de la tabla "terminales".
    /// </summary>
    /// <remarks>
    /// Sólo funciona a través de la Vista que posea toda la información necesaria.
    /// El atributo <see cref="tabla_defecto"/> tiene que contener una Vista del mismo
    /// nombre en la Base cuyo campo Id represente a la "terminales.id".
    /// </remarks>
    public class TerminalDAO
    {
        /// <summary>
        /// Every query targets this view. As the class remarks say, its Id column must stand for
        /// terminales.id, and the id conditions below rely on that.
        /// </summary>
        private static string tabla_defecto = "v_terminales";

        /// <summary>
        /// The keys are the columns read. One instance is shared by every select, so changing it at
        /// runtime changes all of them.
        /// </summary>
        private static Dictionary<string, string> campos_select = new Dictionary<string, string>()
            {
                // Selected under the names TerminalNegocio.CompletarDatosTerminal reads.
                { "Te_ID", string.Empty },
                { "Te_IdentificadorSistema", string.Empty },
                { "Te_US_ID", string.Empty },
                { "Te_NombreRed", string.Empty },
                { "Te_UsuarioWindows", string.Empty },
                { "Te_UltimaVez", string.Empty },
                { "Te_SistemaActivo", string.Empty },
            };

        /// <summary>
        /// Builds a fresh map on each call. Sistema_activo is written as the text "0" or "1", so
        /// true becomes "1".
        /// </summary>
        private static Dictionary<string, string> campos_update_insert(Terminal terminal)
        {
            string sistema_activo = "0";
            if (terminal.Sistema_activo) sistema_activo = "1";
            // The ultima_vez entry uses a whole expression as its key with
            // ParametrosDB.InsertarValores as its value. This way each insert or full update
            // stamps the database's current time instead of a value taken from the Terminal.
            return new Dictionary<string, string>()
            {
                { "identificador_sistema", terminal.Identificador_sistema },
                { "id_usuario_sistema", terminal.Id_usuario_sistema.ToString() },
                { "nombre_red", terminal.Nombre_red },
                { "usuario_windows", terminal.Usuario_windows },
                { "ultima_vez = NOW()", ParametrosDB.InsertarValores },
                { "sistema_activo", sistema_activo },
            };
        }
        /// <summary>
        /// Converts the single value that Registro() yields from the insert query with
        /// Convert.ToInt32.
        /// </summary>
        public static int Insertar(Terminal terminal)
        {
            return Convert.ToInt32(
                DAODB.sQuery(
                    DAODB.ArmarQuery(DAODB.TipoQuery.INSERT, tabla_defecto, campos_update_insert(terminal))
                    ).Registro()
                );
        }

        /// <summary>
        /// Rewrites every field from campos_update_insert, including the ultima_vez stamp, on the
        /// row whose id equals terminal.Id.
        /// </summary>
        public static void Actualizar(Terminal terminal)
        {
            DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE, 
                    tabla_defecto, 
                    campos_update_insert(terminal),
                    new Dictionary<string, string>()
                    {
                        { "id", terminal.Id.ToString() }
                    }
                )
            );
        }

        /// <summary>
        /// Changes only the active flag and, when one is given, the Windows user. ultima_vez and
        /// the other columns keep their stored values.
        /// </summary>
        public static void ActualizarEstadoSistema(Terminal terminal)
        {
            string sistema_activo = "0";
            if (terminal.Sistema_activo) sistema_activo = "1";

            Dictionary<string, string> condiciones = new Dictionary<string, string>()
                {
                    { "id", terminal.Id.ToString() }
                };

            Dictionary<string, string> campos = new Dictionary<string, string>()
                {
                    { "sistema_activo", sistema_activo }
                };
            // A null or empty Usuario_windows keeps the stored user instead of blanking it.
            if (!string.IsNullOrEmpty(terminal.Usuario_windows))
            {
                campos.Add("usuario_windows", terminal.Usuario_windows);
            }

            DAODB.sQuery(
                 DAODB.ArmarQuery(
                    DAODB.TipoQuery.UPDATE,
                    tabla_defecto,
                    campos,
                    condiciones
                )
            );
        }

        /// <summary>
        /// Carga la información de la Terminal con su identificador.
        /// </summary>
        /// <param name="id">Id de la terminal.</param>
        public static DataTable CargarPorID(int id)
        {
            Dictionary<string, string> condiciones = new Dictionary<string, string>()
            {
                { "id", id.ToString() }
            };
            // Returns the Tabla of the result. With id as the only condition, it holds the
            // matching row, if there is one.
            return DAODB.sQuery(
                        DAODB.ArmarQuery(
                            DAODB.TipoQuery.SELECT,
                            tabla_defecto,
                            campos_select,
                            condiciones
                        )
                   ).Tabla;
        }

        /// <summary>
        /// Carga la información de la Terminal con su id de sistema y usuario.
        /// </summary>
        /// <param name="identificador_sistema">Id de la terminal.</param>
        /// <param name="usuario_windows">Usuario windows de la terminal.</param>
        public static DataTable CargarPorIdentificadorSistema(string identificador_sistema, string usuario_windows = null)
        {
            Dictionary<string, string> condiciones = new Dictionary<string, string>()
            {
                { "identificador_sistema", identificador_sistema }
            };
            // Without a user, every row with that system identifier matches, so the returned table
            // may hold several rows.
            if (!string.IsNullOrEmpty(usuario_windows))
            {
                condiciones.Add("usuario_windows", usuario_windows);
            }
            return DAODB.sQuery(
                        DAODB.ArmarQuery(
                            DAODB.TipoQuery.SELECT,
                            tabla_defecto,
                            campos_select,
                            condiciones
                        )
                   ).Tabla;
        }


        /// <summary>
        /// Returns the terminals whose ultima_vez falls within the last segundos seconds. For
        /// example, segundos = 300 gives the condition ultima_vez &gt;= DATE_SUB(NOW(), INTERVAL
        /// 300 SECOND), which covers the last five minutes.
        /// </summary>
        public static DataTable CargarPorVistasPorUltimaVez(int segundos)
        {
            // The int is written into the condition key as text and paired with
            // ParametrosDB.InsertarValores, in the same way as the NOW() stamp in
            // campos_update_insert.
            return DAODB.sQuery(
                       DAODB.ArmarQuery(
                           DAODB.TipoQuery.SELECT,
                           tabla_defecto,
                           campos_select,
                           new Dictionary<string, string>()
                           {
                               { "ultima_vez >= DATE_SUB(NOW(), INTERVAL " + segundos + " SECOND)", ParametrosDB.InsertarValores }
                           }
                       )
                  ).Tabla;
        }
    }
}
