/*
 * Reads and writes rows of the threads_concurrentes table, which records runs of concurrent tasks.
 * Each method builds field and filter dictionaries through Session helpers and hands them to
 * DAODB.ArmarQuery and DAODB.sQuery. The static constructor fills campos_select once, and every
 * select here reuses it; inserts and updates instead build fresh values from a ThreadConcurrente
 * through campos_update_insert. Writes, and reads filtered by iniciador, use the current user's
 * id, so Session.UsuarioActual must be set before those calls. Purging old entries first selects
 * the matching rows and then deletes them one at a time by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    public class ThreadsConcurrentesDAO
    {
        #region metodos privados

        private static string tabla_defecto = "threads_concurrentes";
        /// <summary>
        /// Filled by the static constructor and only read afterwards, so every select in the class
        /// shares the same column list.
        /// </summary>
        private static Dictionary<string, string> campos_select = null;

        /// <summary>
        /// Runs once, before the first use of the class, so campos_select is ready before any
        /// public method reads it.
        /// </summary>
        static ThreadsConcurrentesDAO()
        {
            //Aqui se definen los campos a ser seleccionados de manera global en la clase
            // Selected under the names ThreadsConcurrentesNegocio.CompletarDatosThreadConcurrente reads.
            Dictionary<string, string> campos = Session.ObtenerParametrosVaciosParaSelect();

            Session.AgregarParametroParaSelectEInsert(campos, "id", string.Empty);
            Session.AgregarParametroParaSelectEInsert(campos, "fecha", string.Empty);
            Session.AgregarParametroParaSelectEInsert(campos, "tarea", string.Empty);
            Session.AgregarParametroParaSelectEInsert(campos, "iniciador", string.Empty);
            Session.AgregarParametroParaSelectEInsert(campos, "usuario_windows", string.Empty);
            Session.AgregarParametroParaSelectEInsert(campos, "parametro1", string.Empty);
            Session.AgregarParametroParaSelectEInsert(campos, "parametro2", string.Empty);
            Session.AgregarParametroParaSelectEInsert(campos, "estado", string.Empty);
            Session.AgregarParametroParaSelectEInsert(campos, "resultado", string.Empty);

            campos_select = campos;
        }

        /// <summary>
        /// Shared by Insertar and Actualizar. The id column is not added here; Actualizar supplies
        /// it only as the update filter.
        /// </summary>
        private static Dictionary<string, string> campos_update_insert(ThreadConcurrente thConcurrente)
        {
            string fecha = string.Empty;
            // DateTime.MinValue marks an unset date, and in that case fecha is left as an empty
            // string instead of a formatted value.
            if (thConcurrente.Fecha != DateTime.MinValue)
            {
                // A property cannot be passed by ref, so the date is copied into a local first;
                // the object's Fecha is left untouched.
                DateTime fechaThread = thConcurrente.Fecha;
                fecha = Session.CastDateTimeAStringFormatoSQL(ref fechaThread, "yyyy-MM-dd HH:mm:ss");
            }

            Dictionary<string, string> campos = Session.ObtenerParametrosVaciosParaSelect();
            Session.AgregarParametroParaSelectEInsert(campos, "fecha", fecha);
            Session.AgregarParametroParaSelectEInsert(campos, "tarea", thConcurrente.Tarea);
            Session.AgregarParametroParaSelectEInsert(campos, "iniciador", thConcurrente.Iniciador);
            // Reads Id from Session.UsuarioActual without a null check, so a missing current user
            // throws here on every insert or update.
            Session.AgregarParametroParaSelectEInsert(campos, "id_usuario", Session.UsuarioActual.Id);
            Session.AgregarParametroParaSelectEInsert(campos, "parametro_1", thConcurrente.Parametro_1);
            Session.AgregarParametroParaSelectEInsert(campos, "parametro_2", thConcurrente.Parametro_2);
            // The enum is stored as its underlying integer, and CargarPorTareaEstado filters with
            // the same cast.
            Session.AgregarParametroParaSelectEInsert(campos, "estado", (int)thConcurrente.Estado);
            Session.AgregarParametroParaSelectEInsert(campos, "log", thConcurrente.Log);

            return campos;
        }

        #endregion

        #region metodos publicos

        /// <summary>
        /// Runs an insert built from campos_update_insert and passes the value read through
        /// Registro() to CastNullableDBInt before returning it.
        /// </summary>
        public static int Insertar(ThreadConcurrente thConcurrente)
        {
            //Ejecuto query y obtengo el resultado
            int idInsertado = DAODB.sQuery
            (
                DAODB.ArmarQuery
                (
                    DAODB.TipoQuery.insert,
                    tabla_defecto,
                    campos_update_insert(thConcurrente),
                    null,
                    null,
                    new Point(0, 0),
                    null,
                    null,
                    true,
                    false,
                    null
                )
            ).Registro();

            //Retorno el id del registro insertado
            return Session.CastNullableDBInt(idInsertado, true);

        }

        /// <summary>
        /// Filters on Id and rewrites every column from campos_update_insert. This includes
        /// id_usuario, which becomes the current user's id even if another user wrote the row.
        /// </summary>
        public static void Actualizar(ThreadConcurrente thConcurrente)
        {
            //Armo filtro en base al Id del thread
            Dictionary<string, string> filtro = Session.ObtenerParametrosVaciosParaSelect();
            Session.AgregarParametroParaSelectEInsert(filtro, "id", thConcurrente.Id);

            //Ejecuto query y obtengo el resultado
            DAODB res = DAODB.sQuery
            (
                DAODB.ArmarQuery
                (
                    DAODB.TipoQuery.update,
                    tabla_defecto,
                    campos_update_insert(thConcurrente),
                    filtro,
                    null,
                    new Point(0, 0),
                    null,
                    null,
                    true,
                    false,
                    null
                )
            );
        }

        /// <summary>
        /// Selects the campos_select columns for the row whose id matches and returns the query's
        /// Tabla.
        /// </summary>
        public static DataTable CargarPorID(int id)
        {
            //Armo filtro en base al Id del thread
            Dictionary<string, string> filtro = Session.ObtenerParametrosVaciosParaSelect();
            Session.AgregarParametroParaSelectEInsert(filtro, "id", id);

            //Ejecuto query y obtengo el resultado
            return DAODB.sQuery
            (
                DAODB.ArmarQuery
                (
                    DAODB.TipoQuery.select,
                    tabla_defecto,
                    campos_select,
                    filtro,
                    null,
                    new Point(0, 0),
                    null,
                    null,
                    true,
                    false,
                    null
                )
            ).Tabla;
        }

        /// <summary>
        /// Deletes in two phases: a select finds the old rows, and then a separate parameterized
        /// delete runs for each one.
        /// </summary>
        public static void EliminarThreadsAnterioresAFecha(DateTime fecha)
        {
            //Armo filtro en base a la fecha
            Dictionary<string, string> filtro = Session.ObtenerParametrosVaciosParaSelect();
            // Because the filter uses "<=", a row stamped exactly at fecha is deleted too. The ref
            // refers to this method's own copy of fecha, so the caller's value is unchanged.
            Session.AgregarRelacionIgualdadAtributoCampo(filtro, "fecha", Session.CastDateTimeAStringFormatoSQL(ref fecha, "yyyy-MM-dd HH:mm:ss"), "<=");

            //Ejecuto query y obtengo el resultado
            DAODB res = DAODB.sQuery
            (
                DAODB.ArmarQuery
                (
                    DAODB.TipoQuery.select,
                    tabla_defecto,
                    campos_select,
                    filtro,
                    null,
                    new Point(0, 0),
                    null,
                    null,
                    true,
                    false,
                    null
                )
            );

            //Elimino lo que obtuve
            foreach (DataRow fila in res.Tabla.Rows)
            {
                // Issues one delete per selected row, binding @id from that row's id column. If
                // the select returns no rows, nothing is deleted. With n rows the method sends one
                // select and n deletes.
                DAODB.pQuery
                (
                    Session.CadenaConcatenarString
                    (
                        "delete from ",
                        tabla_defecto,
                        " where id = @id"
                    ),
                    new MySql.Data.MySqlClient.MySqlParameter("@id", fila["id"])
                );
            }
        }

        //Selecciona los threads en estado consultado para la tarea, o el iniciador
        public static DataTable CargarPorTareaEstado(DeltaGestion.Objetos.ThreadConcurrente.EstadoTarea estado, string tarea, string iniciador)
        {
            //Armo filtro en base al estado, la tarea y el iniciador
            Dictionary<string, string> filtro = Session.ObtenerParametrosVaciosParaSelect();
            // The state filter is always applied, whether or not tarea and iniciador are given.
            Session.AgregarParametroParaSelectEInsert(filtro, "estado", (int)estado);
            // An empty tarea skips this filter, so threads of every task in the given state are
            // returned.
            if (!Session.isCadenaVacia(tarea))
            {
                Session.AgregarParametroParaSelectEInsert(filtro, "tarea", tarea);
            }

            // With an iniciador, the results are also limited to the current user's rows, so both
            // conditions must match.
            if (!Session.isCadenaVacia(iniciador))
            {
                Session.AgregarParametroParaSelectEInsert(filtro, "iniciador", iniciador);
                Session.AgregarParametroParaSelectEInsert(filtro, "id_usuario", Session.UsuarioActual.Id);

            }
            //Ejecuto query y obtengo el resultado
            return DAODB.sQuery
            (
                DAODB.ArmarQuery
                (
                    DAODB.TipoQuery.select,
                    tabla_defecto,
                    campos_select,
                    filtro,
                    null,
                    new Point(0, 0),
                    null,
                    null,
                    true,
                    false,
                    null
                )
            ).Tabla;
        }
        #endregion

    }
}
