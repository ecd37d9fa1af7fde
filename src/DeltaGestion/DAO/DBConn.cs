/*
 * Opens a MySQL connection from the values given to the setters, falling back to the Configuracion
 * value for each one left null. Callers set any overrides, call Conectar, use ConexionDB and then
 * call Desconectar. Conectar closes any previous connection before replacing it, so one instance
 * holds at most one open connection.
 */
using System;
using MySql.Data.MySqlClient;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Conexion a la base MySQL segun los datos de Configuracion
    /// </summary>
    sealed class DBConn
    {
        public MySqlConnection ConexionDB;
        private string _database;
        private string _username;
        private string _password;

        public void setDatabase(string database)
        {
            _database = database;
        }

        public void setUsername(string username)
        {
            _username = username;
        }

        public void setPassword(string password)
        {
            _password = password;
        }

        /// <summary>
        /// Abre la conexion. timeout en segundos (0 = Configuracion.DB_ConnTimeout);
        /// sin addDatabase se conecta al servidor sin seleccionar base.
        /// </summary>
        public void Conectar(int timeout = 0, bool addDatabase = true)
        {
            MySqlConnectionStringBuilder cs = new MySqlConnectionStringBuilder();
            cs.Server = Configuracion.DB_IPHostMySQL;
            // A selected port above zero wins; zero or less falls back to the default port.
            cs.Port = (uint)(Configuracion.DB_Puerto_seleccionado > 0 ? Configuracion.DB_Puerto_seleccionado : Configuracion.DB_Puerto_Defecto);
            if (addDatabase)
            {
                // Left out when addDatabase is false, so information_schema queries can run even
                // if the configured base does not exist.
                cs.Database = _database ?? Configuracion.DB_Base;
            }
            cs.UserID = _username ?? Configuracion.DB_Usuario;
            cs.Password = _password ?? Configuracion.DB_Password;
            // Zero or negative timeout uses the configured value, so Conectar() with no arguments
            // always gets a timeout.
            cs.ConnectionTimeout = (uint)(timeout > 0 ? timeout : Configuracion.DB_ConnTimeout);
            // Lets query text use MySQL @user variables without the connector rejecting them as
            // undefined parameters.
            cs.AllowUserVariables = true;
            // Closes the previous connection before ConexionDB is overwritten, so reconnecting
            // does not leave the old one open.
            Desconectar();
            ConexionDB = new MySqlConnection(cs.ConnectionString);
            ConexionDB.Open();
        }

        public void Desconectar()
        {
            // Safe to call before Conectar or twice: a null or already closed connection is
            // skipped.
            if (ConexionDB != null && ConexionDB.State != System.Data.ConnectionState.Closed)
            {
                ConexionDB.Close();
            }
        }
    }
}
