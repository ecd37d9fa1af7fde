/*
 * Stores and removes concurrent-thread records through ThreadsConcurrentesDAO, and fills a
 * ThreadConcurrente from a database row. Deletion takes a cutoff date, updating writes an existing
 * record, and inserting returns the new record's id. CargarConcurrentePor gives load criteria
 * whose many names collapse to two underlying values.
 */
using System;
using System.Data;
using System.Threading;
using System.Data.OleDb;
using System.Windows.Forms;
using DeltaGestion.DAO;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{    
    #region Threads Concurrentes

    public partial class ThreadsConcurrentesNegocio
    {

        #region Eliminar Threads

        /// <summary>
        /// Elimina los threads que sean de fecha anterior a la especificada como parámetro
        /// </summary>
        public static void EliminarThreadsAnterioresAFecha(DateTime fecha)
        {
            string proceso = "Eliminando threads de fechas anteriores";
            DateTime fecha_tmp = fecha;
            // The log entry is written before the date check, so it appears even when nothing is
            // deleted.
            Configuracion.GrabarLogSistema(proceso + " al " + fecha_tmp.ToShortDateString(), Configuracion.Logear_todo_debug);
            // DateTime.MinValue counts as "no date given", which skips the deletion instead of
            // sending it to the DAO.
            if (fecha != DateTime.MinValue)
            {
                ThreadsConcurrentesDAO.EliminarThreadsAnterioresAFecha(fecha);
            }
        }

        #endregion

        #region Actualizar

        /// <summary>
        /// Actualiza un registro de la base.
        /// </summary>
        private static void ActualizarThread(ThreadConcurrente thread)
        {
            ThreadsConcurrentesDAO.Actualizar(thread);
        }

        #endregion

        #region Insertar

        /// <summary>
        /// Inserta un nuevo Thread en la base y devuelve el id de registro
        /// </summary>
        private static int InsertarThread(ThreadConcurrente thread)
        {
            int result;
            // The id comes back from the DAO and is returned as is, without being written into the
            // thread object.
            result = ThreadsConcurrentesDAO.Insertar(thread);
            return result;
        }

        #endregion

        private static ThreadConcurrente CompletarDatosThreadConcurrente(DataRow registro, ThreadConcurrente threadConcurrente)
        {
            // A column is copied only when it is not DBNull, so a null leaves whatever the
            // passed-in object already held.
            if (DBNull.Value != registro["Id"]) threadConcurrente.Id = UtilDatos.ConvertirAInt(registro["Id"]);
            // The date column's name is read from Configuracion.CampoFechaLog rather than fixed
            // here.
            if (DBNull.Value != registro[Configuracion.CampoFechaLog]) threadConcurrente.Fecha = UtilDatos.ConvertirAFechaHora(registro[Configuracion.CampoFechaLog]);
            if (DBNull.Value != registro["tarea"]) threadConcurrente.Tarea = UtilDatos.ConvertirAString(registro["tarea"]);            
            if (DBNull.Value != registro["iniciador"]) threadConcurrente.Iniciador = UtilDatos.ConvertirAString(registro["iniciador"]);
            if (DBNull.Value != registro["usuario_windows"]) threadConcurrente.Usuario_windows = UtilDatos.ConvertirAString(registro["usuario_windows"]);
            if (DBNull.Value != registro["parametro1"]) threadConcurrente.Parametro_1 = UtilDatos.ConvertirAString(registro["parametro1"]);
            if (DBNull.Value != registro["parametro2"]) threadConcurrente.Parametro_2 = UtilDatos.ConvertirAString(registro["parametro2"]);
            // The stored integer is cast straight to EstadoTarea, so it must match that enum's
            // numbering.
            if (DBNull.Value != registro["estado"]) threadConcurrente.Estado = (ThreadConcurrente.EstadoTarea)UtilDatos.ConvertirAInt(registro["estado"]);
            if (DBNull.Value != registro["resultado"]) threadConcurrente.Log = UtilDatos.ConvertirAString(registro["resultado"]);

            // Returns the same instance it received, now filled in.
            return threadConcurrente;
        }

        /// <summary>
        /// Id is 0 and Estado is 1, and every alias equals one of them, so comparisons can tell
        /// only those two cases apart.
        /// </summary>
        public enum CargarConcurrentePor
        {
            Id, Estado,
            // Names the callers use: one thread by its id, or the threads of a task (or machine)
            // in a state.
            IdThreadConcurrente = Id,
            TareaEstado = Estado, Tarea = Estado, TAREA = Estado,
            Maquina = Estado, MaquinaTodos = Estado, Cancelar_Maquina = Estado
        };
    }
}
    
    #endregion
