using MySql.Data.MySqlClient;
using DeltaGestion.DAO;

namespace DeltaGestion
{
    /// <summary>
    /// Transacción sobre una conexión propia a la base (la misma de DAODB/DBConn): las consultas
    /// hechas con Ejecutar entre iniciarTransaccion y finalizarTransaccion se confirman juntas.
    /// </summary>
    sealed class AccesoDatos
    {
        private readonly DBConn conexion = new DBConn();
        private MySqlTransaction transaccion;

        public void iniciarTransaccion()
        {
            conexion.Conectar(0, true);
            transaccion = conexion.ConexionDB.BeginTransaction();
        }

        /// <summary>
        /// Ejecuta una consulta con parámetros dentro de la transacción abierta.
        /// </summary>
        public int Ejecutar(string query, params MySqlParameter[] parametros)
        {
            using (var comando = new MySqlCommand(query, conexion.ConexionDB, transaccion))
            {
                comando.Parameters.AddRange(parametros);
                return comando.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Confirma la transacción; si falla la deshace. Cierra la conexión.
        /// </summary>
        public void finalizarTransaccion()
        {
            try
            {
                transaccion.Commit();
            }
            catch
            {
                transaccion.Rollback();
                throw;
            }
            finally
            {
                transaccion = null;
                conexion.Desconectar();
            }
        }
    }
}
