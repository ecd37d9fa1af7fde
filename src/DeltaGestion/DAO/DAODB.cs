/*
 * Wraps MySQL access for the application. Static factory methods open a connection, run one SQL
 * text through DoQuery and return a DAODB whose Tabla, Registros and Registro overloads expose the
 * result. ArmarQuery and its ConstructorQuery shortcuts turn dictionaries of columns, values,
 * joins, conditions and ordering into that SQL text, and ParametrosDB.InsertarValores marks
 * entries that are written raw. staticConnection_sQuery keeps one shared connection open across
 * calls, while the other query methods create a fresh DBConn per call. DoQuery retries failed
 * queries after asking the business layer to repair corrupt tables, and two static events carry
 * connection status and final errors to subscribers.
 */
using DeltaGestion.Negocio;
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Clase para manejo de DataBase
    /// </summary>
    sealed partial class DAODB
    {

        /// <summary>
        /// Adapter whose SelectCommand DoQuery sets to SQL on the per-instance path;
        /// ActualizarTabla also gives it builder-generated insert, update and delete commands.
        /// </summary>
        public MySqlDataAdapter MySQLAdapter;
        /// <summary>
        /// Connection owned by this instance. Every static query method except
        /// staticConnection_sQuery assigns a new one, and DoQuery's per-instance path reads its
        /// state and closes it.
        /// </summary>
        private DBConn _Conn;
        /// <summary>
        /// Connection shared by all staticConnection_sQuery calls. It is created lazily and
        /// reopened when it is not open, and DoQuery never closes it, so later calls reuse it.
        /// </summary>
        private static DBConn _staticConn;
        /// <summary>
        /// Command built by the factory methods. DoQuery replaces its text with the final query,
        /// and the Registro overloads read its LastInsertedId when no result row carries the id.
        /// </summary>
        private MySqlCommand SQL;
        /// <summary>
        /// Result rows loaded by DoQuery. It stays empty when the connection was not open, when a
        /// statement returns no result set, or when a swallowed error ends the query.
        /// </summary>
        public DataTable Tabla;
        /// <summary>
        /// Row count of Tabla after a successful fill; it stays 0 when every attempt failed.
        /// </summary>
        public int Registros { get; private set; }
        /// <summary>
        /// Column name MySQL gives to the result of the SELECT last_insert_id() that sQuery appends
        /// when obtenerLastID is set; Registro() looks the id up by this name.
        /// </summary>
        public const string Registro_lastID = "last_insert_id()";
        /// <summary>Timeout de la conexion seleccionada (0: el de Configuracion).</summary>
        public const int TIPOCONEXION_SELECCIONADA = 0;

        /// <summary>
        /// Query kinds for ArmarQuery. The upper-case, lower-case and Spanish names below are
        /// aliases with the same underlying values, so a switch case on Insert also handles INSERT,
        /// INSERT_INTO and UPDATE_INSERT, and SinCategorias builds the same LEFT JOIN as LeftJoin.
        /// UPDATE_IGNORE is a value of its own.
        /// </summary>
        public enum TipoQuery{
            Insert,
            Update,
            Delete,
            Select,
            LeftJoin,
            Join,
            UPDATE_IGNORE,
            SELECT = Select, select = Select, Seleccionar = Select, S = Select, QUERY = Select, SELECTID = Select,
            /// <summary>
            /// UPDATE_INSERT is only an alias of Insert, so it produces a plain INSERT.
            /// </summary>
            INSERT = Insert, insert = Insert, Insertar = Insert, INSERT_INTO = Insert, UPDATE_INSERT = Insert,
            UPDATE = Update, update = Update, Actualizar = Update,
            DELETE = Delete, delete = Delete, Eliminar = Delete,
            INNER = Join, SinCategorias = LeftJoin
        }

        public delegate void _estadoConexionBaseDeDatos(bool conectado);
        public delegate void _errorBaseDeDatos(string error);
        /// <summary>
        /// The backing events stay private, so only this class raises them; the public add/remove
        /// accessors below let any code subscribe. Because the events are static, a subscriber
        /// stays referenced until it is removed.
        /// </summary>
        private static event _estadoConexionBaseDeDatos estadoConexion;
        private static event _errorBaseDeDatos errorBBDD;
        /// <summary>
        /// Raised by sQuery once per connection attempt when anunciaEstado is set: false for each
        /// failed attempt and true when a connection opens.
        /// </summary>
        public static event _estadoConexionBaseDeDatos estadoConexionChanged
        {
            add { estadoConexion += value; }
            remove { estadoConexion -= value; }
        }

        /// <summary>
        /// Raised with the exception message when DoQuery's last attempt fails and throwMessageBox
        /// is set.
        /// </summary>
        public static event _errorBaseDeDatos errorBaseDeDatos
        {
            add { errorBBDD += value; }
            remove { errorBBDD -= value; }
        }

        /// <summary>
        /// After construction only the adapter and an empty result table exist. _Conn and SQL stay
        /// null until a static factory assigns them, and DoQuery and the Registro overloads depend
        /// on them.
        /// </summary>
        public DAODB()
        {
            MySQLAdapter = new MySqlDataAdapter();
            Tabla = new DataTable();
        }

        /// <summary>
        /// Opens a fresh DBConn and reports whether Conectar completed without throwing. A failure
        /// is logged with its message and returned as false. addDatabse is passed straight through
        /// as Conectar's second argument.
        /// </summary>
        public static bool TestConn(bool showConnStringOnError = false, bool addDatabse = true)
        {
            bool Resultado = false;
            DAODB Laconexion = new DAODB();
            Laconexion._Conn = new DBConn();
            try
            {
                Laconexion._Conn.Conectar(0, addDatabse);
                Resultado = true;
            }
            catch (Exception ex)
            {
                Configuracion.GrabarLogError("Error al conectar con la base de datos: " + ex.Message, false);
            }
            return Resultado;
        }

        /// <summary>
        /// Runs a query over the shared _staticConn, first opening it if it is missing or not open.
        /// The result comes from DoQuery's static path, which uses its own adapter and leaves the
        /// connection open for the next call.
        /// </summary>
        public static DAODB staticConnection_sQuery(string query, bool reintentaConexion = true)
        {
            if (_staticConn == null)
            {
                _staticConn = new DBConn();
            }
            if (_staticConn.ConexionDB == null || _staticConn.ConexionDB.State != ConnectionState.Open)
            {
                bool bError;
                Exception error;
                // Connection loop. With reintentaConexion set, a failure waits
                // Configuracion.TIEMPO_ESPERA_REINICIO_CONEXION_BBDD and tries again with no
                // attempt limit, blocking the calling thread until the server answers. Without it,
                // the first failure is rethrown.
                while (true)
                {
                    bError = true;
                    error = null;
                    try
                    {
                        _staticConn.Conectar(0, true);
                        bError = false;
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                        bError = true;
                    }
                    if (!bError)
                    {
                        break;
                    }
                    if (!reintentaConexion)
                    {
                        if (error != null)
                        {
                            throw error;
                        }
                        else
                        {
                            throw new Exception("ERROR DESCONOCIDO EN EL MOTOR DE BASE DE DATOS");
                        }
                    }
                    System.Threading.Thread.Sleep(Configuracion.TIEMPO_ESPERA_REINICIO_CONEXION_BBDD);
                }
            }
                DAODB Laconexion = new DAODB();
                // The command is attached here, but DoQuery's static path fills Tabla through a
                // separate adapter built from the query text, so this command is not what runs.
                Laconexion.SQL = new MySqlCommand(query, _staticConn.ConexionDB);
                Laconexion.DoQuery(query, true);
                return Laconexion;
        }
        /// <summary>
        /// Same as sQuery, but a failed connection is thrown at once instead of retried; connection
        /// status is still announced.
        /// </summary>
        public static DAODB sQueryNoRetry(string query, bool obtenerLastID = false, bool throwMessageBox = true, int timeout = 0, bool desconectar = false, bool throwException = true,
            bool debugMode = false) {
            return sQuery(query, obtenerLastID, throwMessageBox, timeout, desconectar, throwException, debugMode, false);
        }
        /// <summary>
        /// No retry, no error event, no exception from the query itself and no status event. A
        /// connection failure still throws, because sQuery raises it regardless of throwException.
        /// The default timeout of 1 is handed to Conectar.
        /// </summary>
        public static DAODB sQueryNoRetryNoAnnounce(string query, bool obtenerLastID = false, int timeout = 1) {
            return sQuery(query, obtenerLastID, false, timeout, false, false, false, false, false);
        }
        /// <summary>
        /// Opens a new DBConn per attempt, runs the query on it and returns the instance that holds
        /// the result. While reintentaConexion is set, a connection that keeps failing is retried
        /// forever. Once the loop ends with an error, that error is thrown whatever throwException
        /// says, because throwException only governs failures of the query itself.
        /// </summary>
        public static DAODB sQuery(string query, bool obtenerLastID = false, bool throwMessageBox = true, int timeout = 0, bool desconectar = false, bool throwException = true, 
        bool debugMode = false, bool reintentaConexion = true,
            bool anunciaEstado = true)
        {
            bool bError;
            Exception error;
            DAODB LaConexion;
            while (true)
            {
                bError = true;
                error = null;
                // A new instance and DBConn for every attempt, so each attempt starts from an
                // unused connection object.
                LaConexion = new DAODB();
                LaConexion._Conn = new DBConn();
                try
                {
                    LaConexion._Conn.Conectar(timeout);
                    bError = false;
                }
                catch (Exception ex)
                {
                    error = ex;
                    bError = true;
                    // This message is treated as permanent: it turns retrying off, so the loop
                    // ends after this attempt and the error is thrown.
                    if (ex.Message.Contains("Client does not support authentication protocol requested by server. Consider upgrading MySQL client"))
                    {
                        reintentaConexion = false;
                    }
                }
                // Announced after every attempt, so during a retry series subscribers see a run of
                // false values followed by true.
                if (anunciaEstado)
                {
                    AnunciarEstadoConexion(!bError);
                }
                if (!bError)
                {
                    break;
                }
                if (!reintentaConexion)
                {
                    break;
                }
                // A failed sleep, for example from an interrupted thread or an invalid wait, is
                // ignored, and the next attempt follows at once.
                try
                {
                    System.Threading.Thread.Sleep(Configuracion.TIEMPO_ESPERA_REINICIO_CONEXION_BBDD);
                }catch { }
            }
            
            // Every failed attempt sets error, so this rethrows the exception from the last
            // connection attempt.
            if (bError)
            {
                if (error != null)
                {
                    throw (error);
                }
                else
                {
                    throw new Exception("ERROR DESCONOCIDO EN EL MOTOR DE BASE DE DATOS");
                }
            }

            // Appends a second statement so the generated id comes back as a one-row result named
            // last_insert_id(), which Registro() reads. Trailing blanks and semicolons are trimmed
            // first so no empty statement appears: 'INSERT INTO t ... ;' becomes 'INSERT INTO t
            // ...', then a newline and ';SELECT last_insert_id()'.
            if (obtenerLastID)
            {
                query = query.TrimEnd().TrimEnd(';') + Environment.NewLine + ";SELECT last_insert_id()";
            }
            // The command keeps the final text, including any appended SELECT; DoQuery sets the
            // same text again before filling.
            LaConexion.SQL = new MySqlCommand(query, LaConexion._Conn.ConexionDB);

            LaConexion.DoQuery(query, false, throwMessageBox, throwException, debugMode);

            // DoQuery already closes the connection after a successful fill. This extra call also
            // covers the case where a swallowed failure left the connection open.
            if (desconectar)
            {
                LaConexion._Conn.Desconectar();
            }


            return LaConexion;
        }

        /// <summary>
        /// Arma la consulta con ArmarQuery y la ejecuta.
        /// </summary>
        public static DAODB sQuery(TipoQuery tipoquery, string tabla, Dictionary<string, string> campos_valores, Dictionary<string, string> where_campos_valores = null)
        {
            // Only Insert, Update, Delete and Select (and their aliases) work here. The join kinds
            // need left_tables, which this overload leaves null, and Insert, Update and Select
            // enumerate campos_valores, so it must not be null for them. Every sQuery default
            // applies, including endless connection retry.
            return sQuery(ArmarQuery(tipoquery, tabla, campos_valores, where_campos_valores));
        }

        public enum TDato { Texto, Decimal, FechayHoraSQL }

        /// <summary>
        /// Valor como texto para ArmarQuery: punto decimal, decimales fijos o fecha y hora SQL.
        /// </summary>
        public static string ToSQLValue<T>(ref T valor, TDato tipo = TDato.Texto, int decimales = 2) where T : IFormattable
        {
            // Every branch uses the invariant culture, so the decimal separator is a point
            // whatever the machine's regional settings. With decimales 2, 1234.5 gives '1234.50',
            // because 'F' adds no group separators, and the default branch turns 0.5 into '0.5'.
            // valor is only read, never changed, even though it is passed by ref.
            switch (tipo)
            {
                case TDato.Decimal:
                    return valor.ToString("F" + decimales, System.Globalization.CultureInfo.InvariantCulture);
                case TDato.FechayHoraSQL:
                    return valor.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                default:
                    return valor.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Valor como texto para ArmarQuery sin pasar por ref: numeros con punto decimal (con decimales >= 0, cantidad fija),
        /// fechas "yyyy-MM-dd HH:mm:ss", bool 1/0 y null vacio (NULL).
        /// </summary>
        public static string Valor(object valor, int decimales = -1)
        {
            // ArmarQuery writes an empty string as NULL in INSERT and UPDATE values, so null maps
            // to it. The checks run in order: DateTime, then bool, then decimal, the last only
            // when decimales is 0 or more. 2.5m with decimales 2 gives '2.50', while a double 2.5
            // ignores decimales and gives '2.5' through Convert.ToString.
            if (valor == null)
            {
                return string.Empty;
            }
            if (valor is DateTime)
            {
                return ((DateTime)valor).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            if (valor is bool)
            {
                return (bool)valor ? "1" : "0";
            }
            if (decimales >= 0 && valor is decimal)
            {
                return ((decimal)valor).ToString("F" + decimales, System.Globalization.CultureInfo.InvariantCulture);
            }
            return Convert.ToString(valor, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Unlike ToSQLValue and Valor, this uses the current culture, so separators such as '/'
        /// and ':' in formato become the machine's date and time separators.
        /// </summary>
        public static string ParseFecha(ref DateTime fecha, string formato)
        {
            return fecha.ToString(formato);
        }

        /// <summary>
        /// Connects with Conectar's second argument set to false, the same flag TestConn exposes as
        /// addDatabse, then runs CREATE DATABASE. A connection failure is thrown as is; a statement
        /// failure goes through DoQuery with both the error event and rethrow enabled. nombre_base
        /// is written unquoted, so it must be a valid bare identifier.
        /// </summary>
        public static void CreateDataBaseQuery(string nombre_base, bool debugMode = false)
        {
            bool bError = true;
            Exception error = null;
            DAODB LaConexion = new DAODB();
            LaConexion._Conn = new DBConn();
            try
            {
                LaConexion._Conn.Conectar(0, false);
                bError = false;
            }
            catch (Exception ex)
            {
                error = ex;
                bError = true;
            }

            if (bError)
            {
                if (error != null)
                {
                    throw (error);
                }
                else
                {
                    throw new Exception("ERROR DESCONOCIDO EN EL MOTOR DE BASE DE DATOS");
                }
            }

            // CreateCommand ties the command to the open connection, and DoQuery fills in its
            // text.
            LaConexion.SQL = LaConexion._Conn.ConexionDB.CreateCommand();
            LaConexion.DoQuery("CREATE DATABASE " + nombre_base + ";", false, true, true, debugMode);

            LaConexion._Conn.Desconectar();
        }

        /// <summary>
        /// Any exception from a subscriber is swallowed, so a throwing handler cannot break
        /// sQuery's connection loop.
        /// </summary>
        private static void AnunciarEstadoConexion(bool conectado)
        {
            try
            {
                if (estadoConexion != null)
                {
                    estadoConexion(conectado);
                }
            }
            catch { }
        }

        /// <summary>
        /// Swallows subscriber exceptions the same way AnunciarEstadoConexion does. DoQuery calls
        /// it on a final failure when throwMessageBox is set.
        /// </summary>
        private static void AnunciarErrorBaseDeDatos(string error)
        {
            try
            {
                if (errorBBDD != null)
                {
                    errorBBDD(error);
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets the database to SQLLibreria, the user to root and the password to the value
        /// returned by Utils.dText on a new DBConn before connecting. Every failure, from
        /// connecting to filling, is swallowed, so an empty Tabla with Registros 0 may mean either
        /// no rows or an error.
        /// </summary>
        public static DAODB rQuery(string query, int timeout = 0)
        {
            DAODB LaConexion = new DAODB();
            LaConexion._Conn = new DBConn();
            LaConexion._Conn.setDatabase("SQLLibreria");
            LaConexion._Conn.setUsername("root");
            LaConexion._Conn.setPassword(Utils.dText("ENCODED_PASSWORD_PLACEHOLDER"));
            try
            {
                LaConexion._Conn.Conectar(timeout);
                LaConexion.SQL = new MySqlCommand(query, LaConexion._Conn.ConexionDB);
                LaConexion.DoQuery(query, false, false, false);
            }
            catch { }
            

            return LaConexion;
        }

        /// <summary>
        /// Connection failures propagate unchanged.
        /// </summary>
        public static DAODB pQuery(string query, ParametrosDB P)
        {
            DAODB LaConexion = new DAODB();
            LaConexion._Conn = new DBConn();
            try
            {
                LaConexion._Conn.Conectar();
                
            }
            catch
            {
                throw;
            }
            LaConexion.SQL = new MySqlCommand(query, LaConexion._Conn.ConexionDB);
            // Rewrites the query after the command was created. The rewrite still takes effect
            // because DoQuery puts the text it receives into SQL.CommandText, so what runs is the
            // output of P.Parametrizar.
            query = P.Parametrizar(query);

            LaConexion.DoQuery(query);

            return LaConexion;
        }

        /// <summary>
        /// Consulta con los valores pasados como parametros (@nombre) del comando.
        /// </summary>
        public static DAODB pQuery(string query, params MySqlParameter[] parametros)
        {
            DAODB LaConexion = new DAODB();
            LaConexion._Conn = new DBConn();
            LaConexion._Conn.Conectar();
            LaConexion.SQL = new MySqlCommand(query, LaConexion._Conn.ConexionDB);
            // The parameters stay on SQL when DoQuery reassigns CommandText to the same query, so
            // each @name in the text must match a parameter's name. Connection errors from
            // Conectar above are not caught here.
            LaConexion.SQL.Parameters.AddRange(parametros);
            LaConexion.DoQuery(query);
            return LaConexion;
        }

        /// <summary>
        /// Writes the pending changes of tabla back to the database table of the same name.
        /// MySqlCommandBuilder derives the INSERT, DELETE and UPDATE commands from a SELECT * on
        /// that name, and Update runs whichever command matches each row's state. TableName must
        /// therefore be the real table name, and generating UPDATE and DELETE needs a primary or
        /// unique key in that table.
        /// </summary>
        public static void ActualizarTabla(DataTable tabla)
        {
            DAODB LaConexion = new DAODB();
            LaConexion._Conn = new DBConn();
            try
            {
                LaConexion._Conn.Conectar();
            }
            catch
            {
                throw;
            }

            // The builder reads the adapter's SelectCommand, so that command must be set before
            // the Get calls below.
            MySqlCommandBuilder cb = new MySqlCommandBuilder(LaConexion.MySQLAdapter);
            LaConexion.MySQLAdapter.SelectCommand = new MySqlCommand("SELECT * FROM " + tabla.TableName, LaConexion._Conn.ConexionDB);
            LaConexion.MySQLAdapter.InsertCommand = cb.GetInsertCommand();
            LaConexion.MySQLAdapter.DeleteCommand = cb.GetDeleteCommand();
            LaConexion.MySQLAdapter.UpdateCommand = cb.GetUpdateCommand();
            LaConexion.MySQLAdapter.Update(tabla);



            LaConexion._Conn.Desconectar();

        }

        /// <summary>
        /// Builds one SQL text from dictionaries. In every dictionary, a value equal to
        /// ParametrosDB.InsertarValores means the key is raw SQL, written without quoting or
        /// escaping; other values are escaped with EscapeCharsMySQL and wrapped in double quotes.
        /// Clauses are appended in the order statement body, WHERE, GROUP BY, ORDER BY, LIMIT, and
        /// the text ends with ';'. limit holds the offset in X and the row count in Y.
        /// </summary>
        public static string ArmarQuery(TipoQuery tipoquery, string tabla, Dictionary<string, string> campos_valores = null, Dictionary<string, string> where_campos_valores = null,
            Dictionary<string, string> order_by_campos_pos = null, Point limit = new Point(), Dictionary<string, List<Dictionary<string, string>>> left_tables = null,
            Dictionary<string, List<Dictionary<string, string>>> left_outer_tables = null, bool select_row_number = false, bool select_distinct = false, string group_by = null)
        {
            string query = string.Empty;
            string separador = string.Empty;
            int count_campos = 0;
            int contando_campos = 0;
            // count_campos starts as the number of main columns. A comma is written only while the
            // running count is below it, so the last item gets none. The later clauses reset both
            // counters for their own dictionaries.
            if (campos_valores != null)
            {
                count_campos = campos_valores.Keys.Count;
            }
            switch (tipoquery)
            {
                case TipoQuery.Insert:
                    
                    contando_campos = 0;
                    query = "INSERT INTO `" + tabla + "` (" + Environment.NewLine;
                    // Raw VALUES expressions keyed by 1-based column position, so the second loop
                    // can put each one in the same place as its column.
                    Dictionary<int, string> valores_sql = new Dictionary<int, string>();

                    foreach (string campo in campos_valores.Keys)
                    {
                        contando_campos++;

                        // A raw key carries both parts as 'column = expression' and is split at
                        // '=', so it must contain one. For example, the keys 'alta = NOW()' (raw)
                        // and 'nombre' (value 'x') give the columns alta, `nombre` and the values
                        // NOW(), "x".
                        if (campos_valores[campo] == ParametrosDB.InsertarValores)
                        {
                            string[] partes = campo.Split(new char[] { '=' });
                            query += partes[0].Trim();
                            valores_sql.Add(contando_campos, partes[1].Trim());
                        }
                        else
                        {
                            query += Campo(campo);
                        }

                        if (contando_campos != count_campos)
                        {
                            query += ", ";
                        }
                        query += Environment.NewLine;
                    }
                    query += ") VALUES (" + Environment.NewLine;
                    contando_campos = 0;
                    // Values enumerate in the same order as the keys above, so position i here
                    // matches column i. An empty or null value becomes NULL.
                    foreach (string valor in campos_valores.Values)
                    {
                        contando_campos++;
                        if (valor == ParametrosDB.InsertarValores)
                        {
                            query += valores_sql[contando_campos];
                        }
                        else if (string.IsNullOrEmpty(valor))
                        {
                            query += "NULL";
                        }
                        else
                        {
                            query += "\"" + MyExtensions.EscapeCharsMySQL(valor) + "\"";
                        }
                        if (contando_campos != count_campos)
                        {
                            query += ", ";
                        }
                        query += Environment.NewLine;
                    }
                    query += ")";
                    break;
                // A raw key is the whole assignment, such as 'stock = stock - 1'. Nothing here
                // restricts the rows: without where_campos_valores the statement has no WHERE and
                // updates every row of the table.
                case TipoQuery.Update:
                case TipoQuery.UPDATE_IGNORE:
                    contando_campos = 0;
                    query = (tipoquery == TipoQuery.UPDATE_IGNORE ? "UPDATE IGNORE `" : "UPDATE `") + tabla + "` SET" + Environment.NewLine;
                    foreach (string campo in campos_valores.Keys)
                    {
                        contando_campos++;
                        if (campos_valores[campo] == ParametrosDB.InsertarValores)
                        {
                            query += campo;
                        }
                        else if (string.IsNullOrEmpty(campos_valores[campo]))
                        {
                            query += Campo(campo) + " = NULL";
                        }
                        else
                        {
                            query += Campo(campo) + " = \"" + MyExtensions.EscapeCharsMySQL(campos_valores[campo]) + "\"";
                        }
                        if (contando_campos != count_campos)
                        {
                            query += ", ";
                        }
                        query += Environment.NewLine;
                    }

                    break;
                // The DELETE branch does not read campos_valores. Only the WHERE, ORDER BY and
                // LIMIT added below shape the statement, and with none of them every row is
                // deleted.
                case TipoQuery.Delete:
                    query = "DELETE FROM `" + tabla + "`" + Environment.NewLine;
                    break;
                case TipoQuery.Select:
                    // Row numbering uses a session variable reset in a leading SET statement, so
                    // the text holds two statements and the numbered rows come from the second.
                    if (select_row_number)
                    {
                        query = "SET @row_number:=0;" + Environment.NewLine;
                    }
                    else
                    {
                        query = string.Empty;
                    }
                    contando_campos = 0;
                    if (select_distinct)
                    {
                        query += "SELECT DISTINCT" + Environment.NewLine;
                    }
                    else
                    {
                        query += "SELECT" + Environment.NewLine;
                    }
                    if (select_row_number)
                    {
                        query += " @row_number:=@row_number + 1 AS `row_number`," + Environment.NewLine;
                    }
                    foreach (string campo in campos_valores.Keys)
                    {
                        contando_campos++;
                        // Raw entries and names containing a dot, such as 't.col', are written
                        // without backticks; any other name is quoted as one identifier, so an
                        // expression like 'COUNT(*) AS n' must be given raw.
                        if (campos_valores[campo] == ParametrosDB.InsertarValores || campo.Contains("."))
                        {
                            separador = string.Empty;
                        }
                        else
                        {
                            separador = "`";
                        }
                        query += separador + campo + separador;
                        if (contando_campos != count_campos)
                        {
                            query += ", ";
                        }
                        query += Environment.NewLine;
                    }
                    query += "FROM" + Environment.NewLine + "`" + tabla + "`" + Environment.NewLine;
                    break;
                // Each left_tables entry maps a joined table to a list of dictionaries. Element 0
                // holds the columns to select (column to alias, empty for none), element 1 the ON
                // conditions (main-table column to joined-table column), and an optional element 2
                // the tables that qualify each condition's left side, by position. left_tables
                // must not be null, even when the query only needs left_outer_tables.
                case TipoQuery.LeftJoin:
                case TipoQuery.Join:
                    {
                        if (select_row_number)
                        {
                            query = "SET @row_number:=0;" + Environment.NewLine;
                        }
                        else
                        {
                            query = string.Empty;
                        }
                        contando_campos = 0;
                        query += "SELECT" + Environment.NewLine;
                        if (select_row_number)
                        {
                            query += " @row_number:=@row_number + 1 AS `row_number`," + Environment.NewLine;
                        }
                        string prefijo_tabla;
                        if (campos_valores != null) {
                            foreach (string campo in campos_valores.Keys)
                            {
                                contando_campos++;
                                // Every main-table column is followed by a comma because
                                // joined-table columns are expected to follow. Non-raw names are
                                // prefixed with the main table, so they must be bare column names.
                                if (campos_valores[campo] == ParametrosDB.InsertarValores)
                                {
                                    prefijo_tabla = string.Empty;
                                    separador = string.Empty;
                                }
                                else
                                {
                                    prefijo_tabla = "`" + tabla + "`.";
                                    separador = "`";
                                }
                                query += prefijo_tabla + separador + campo + separador;
                                query += ", ";
                                query += Environment.NewLine;
                            }
                        }
                        // Joined and outer-joined tables are merged here for the column list. A
                        // table named in both dictionaries makes Add throw ArgumentException.
                        Dictionary<string, List<Dictionary<string, string>>> campos_left = new Dictionary<string, List<Dictionary<string, string>>>();
                        left_tables.ToList().ForEach(x => campos_left.Add(x.Key, x.Value));
                        if (left_outer_tables != null)
                        {
                            if (left_outer_tables.Count() > 0)
                            {
                                left_outer_tables.ToList().ForEach(x => campos_left.Add(x.Key, x.Value));
                            }
                        }
                        int contador_tablas = 0;
                        foreach (string tabla_left in campos_left.Keys)
                        {
                            contador_tablas++;
                            // Commas go between a table's columns, and after its last column only
                            // while more tables follow. Table A with columns a and b, followed by
                            // table B with column c, gives `A`.`a`, `A`.`b`, `B`.`c`.
                            Dictionary<string, string> columnas_left = campos_left[tabla_left].ElementAtOrDefault(0);
                            count_campos = columnas_left.Keys.Count;
                            contando_campos = 0;
                            if (columnas_left != null)
                            {
                                foreach (string campo in columnas_left.Keys)
                                {
                                    string alias = string.Empty;
                                    contando_campos++;
                                    if (columnas_left[campo] == ParametrosDB.InsertarValores)
                                    {
                                        prefijo_tabla = string.Empty;
                                        separador = string.Empty;
                                    }
                                    else
                                    {
                                        prefijo_tabla = "`" + tabla_left + "`.";
                                        separador = "`";
                                        if (!string.IsNullOrEmpty(columnas_left[campo]))
                                        {
                                            // A non-empty value is written as an AS alias for the
                                            // column.
                                            alias = " AS `" + columnas_left[campo] + "`";
                                        }
                                    }
                                    query += prefijo_tabla + separador + campo + separador + alias;
                                    if (contando_campos != count_campos)
                                    {
                                        query += ", ";
                                    }
                                    else if (contador_tablas < campos_left.Keys.Count)
                                    {
                                        query += ", ";
                                    }
                                    query += Environment.NewLine;
                                }
                            }
                        }
                        query += "FROM" + Environment.NewLine + "`" + tabla + "`" + Environment.NewLine;
                        // Only left_tables get join clauses here; outer tables follow below. The
                        // keyword comes from tipoquery, so all of these joins are either LEFT JOIN
                        // or JOIN.
                        foreach (string tabla_left in left_tables.Keys)
                        {
                            string tablaAUsar = tabla;
                            switch (tipoquery)
                            {
                                case TipoQuery.LeftJoin:
                                    query += "LEFT JOIN " + Environment.NewLine + "`" + tabla_left + "`" + Environment.NewLine + "ON" + Environment.NewLine;
                                    break;
                                case TipoQuery.Join:
                                    query += "JOIN " + Environment.NewLine + "`" + tabla_left + "`" + Environment.NewLine + "ON" + Environment.NewLine;
                                    break;
                                default:
                                    break;
                            }
                            // Conditions come from element 1 and are joined with AND. tablaAUsar
                            // is reset only once per joined table, so when element 2 lists fewer
                            // entries than there are conditions, the remaining conditions keep the
                            // last table chosen.
                            Dictionary<string, string> columnas_join = left_tables[tabla_left].ElementAtOrDefault(1);
                            count_campos = columnas_join.Keys.Count;
                            contando_campos = 0;
                            foreach (string campo in columnas_join.Keys)
                            {
                                if (left_tables[tabla_left].Count == 3)
                                {
                                    if (left_tables[tabla_left].ElementAtOrDefault(2).Keys.Count > contando_campos)
                                    {
                                        KeyValuePair<string, string> alias_tabla = left_tables[tabla_left].ElementAtOrDefault(2).ElementAt(contando_campos);
                                        // An element 2 entry whose value is InsertarValores leaves
                                        // the left column unqualified; otherwise the entry's key
                                        // names the qualifying table.
                                        if (alias_tabla.Value == ParametrosDB.InsertarValores)
                                        {
                                            tablaAUsar = alias_tabla.Value;
                                        }
                                        else
                                        {
                                            tablaAUsar = alias_tabla.Key;
                                        }
                                    }
                                }
                                contando_campos++;
                                if (columnas_join[campo] == ParametrosDB.InsertarValores)
                                {
                                    query += campo;
                                }
                                else if (campo.Contains('.'))
                                {
                                    string[] partes = campo.Split(new char[] { '.' });
                                    query += "`" + partes[0] + "`.`" + partes[1] + "` = `" + tabla_left + "`.`" + columnas_join[campo] + "`";
                                }
                                else if (tablaAUsar == ParametrosDB.InsertarValores)
                                {
                                    query += "`" + campo + "` = `" + tabla_left + "`.`" + columnas_join[campo] + "`";
                                }
                                else
                                {
                                    query += "`" + tablaAUsar + "`.`" + campo + "` = `" + tabla_left + "`.`" + columnas_join[campo] + "`";
                                }
                                if (contando_campos != count_campos)
                                {
                                    query += " AND ";
                                }
                                query += Environment.NewLine;
                            }
                        }
                        // Each outer table's element 0 serves twice. Above, its keys and values
                        // were the selected columns and their aliases; here they form the ON pairs
                        // as `qualifier`.`key` = `outer`.`value`. An optional element 1 names the
                        // qualifier by position and otherwise defaults to the main table.
                        if (left_outer_tables != null)
                        {
                            if (left_outer_tables.Count() > 0)
                            {
                                foreach (string tabla_outer in left_outer_tables.Keys)
                                {
                                    string tablaAUsar = tabla;
                                    query += "LEFT OUTER JOIN " + Environment.NewLine + "`" + tabla_outer + "`" + Environment.NewLine + "ON" + Environment.NewLine;
                                    Dictionary<string, string> columnas_outer = left_outer_tables[tabla_outer].ElementAtOrDefault(0);
                                    count_campos = columnas_outer.Keys.Count;
                                    contando_campos = 0;
                                    foreach (string campo in columnas_outer.Keys)
                                    {
                                        if (left_outer_tables[tabla_outer].Count == 2)
                                        {
                                            if (left_outer_tables[tabla_outer].ElementAtOrDefault(1).Keys.Count > contando_campos)
                                            {
                                                tablaAUsar = left_outer_tables[tabla_outer].ElementAtOrDefault(1).ElementAt(contando_campos).Key;
                                            }
                                        }
                                        contando_campos++;
                                        if (columnas_outer[campo] == ParametrosDB.InsertarValores)
                                        {
                                            query += campo;
                                        }
                                        else
                                        {
                                            query += "`" + tablaAUsar + "`.`" + campo + "` = `" + tabla_outer + "`.`" + columnas_outer[campo] + "`";
                                        }
                                        if (contando_campos != count_campos)
                                        {
                                            query += " AND ";
                                        }
                                        query += Environment.NewLine;
                                    }
                                }
                            }
                        }
                        break;
                    }

            }
            // WHERE CAMPOS
            if (where_campos_valores != null)
            {
                // Conditions are equality tests joined with AND. A bare name is qualified with the
                // main table, a dotted name is used as written, and a raw key is the whole
                // condition. Unlike INSERT and UPDATE values, an empty value is compared with an
                // empty quoted string, not NULL.
                query += "WHERE" + Environment.NewLine;
                count_campos = where_campos_valores.Keys.Count;
                contando_campos = 0;
                foreach (string campo in where_campos_valores.Keys)
                {
                    contando_campos++;
                    if (where_campos_valores[campo] == ParametrosDB.InsertarValores)
                    {
                        query += campo;
                    }
                    else if (campo.Contains("."))
                    {
                        query += campo + " = \"" + MyExtensions.EscapeCharsMySQL(where_campos_valores[campo]) + "\"";
                    }
                    else
                    {
                        query += "`" + tabla + "`.`" + campo + "` = \"" + MyExtensions.EscapeCharsMySQL(where_campos_valores[campo]) + "\"";
                    }
                    if (contando_campos != count_campos)
                    {
                        query += Environment.NewLine + " AND ";
                    }
                    query += Environment.NewLine;
                }
            }

            // Only one GROUP BY column is written; a dotted value goes in as given, and a bare one
            // is qualified with the main table.
            if (!string.IsNullOrEmpty(group_by))
            {
                query += "GROUP BY ";
                if (group_by.Contains("."))
                {
                    query += group_by;
                }
                else
                {
                    query += "`" + tabla + "`.`" + group_by + "`";
                }
                query += Environment.NewLine;

            }
            // Each value is the sort direction written after the column, such as ASC or DESC; a
            // raw key is the whole sort item.
            if (order_by_campos_pos != null)
            {
                query += "ORDER BY" + Environment.NewLine;
                count_campos = order_by_campos_pos.Keys.Count;
                contando_campos = 0;
                foreach (string campo in order_by_campos_pos.Keys)
                {
                    contando_campos++;
                    if (order_by_campos_pos[campo] == ParametrosDB.InsertarValores)
                    {
                        query += campo;
                    }
                    else if (campo.Contains("."))
                    {
                        query += campo + " " + order_by_campos_pos[campo];
                    }
                    else
                    {
                        query += "`" + tabla + "`.`" + campo + "` " + order_by_campos_pos[campo];
                    }
                    if (contando_campos != count_campos)
                    {
                        query += ", ";
                    }
                    query += Environment.NewLine;
                }
            }

            // The default Point (0, 0) adds no LIMIT. new Point(20, 10) gives 'LIMIT 20, 10',
            // which skips 20 rows and returns 10. DELETE only accepts a row count, so it gets
            // 'LIMIT 10'. X alone, as in Point(20, 0), gives 'LIMIT 20, 0' and returns no rows.
            if (limit.X > 0 || limit.Y > 0)
            {
                if (tipoquery == TipoQuery.Delete)
                {
                    query += "LIMIT " + limit.Y + Environment.NewLine;
                }
                else
                {
                    query += "LIMIT " + limit.X + ", " + limit.Y + Environment.NewLine;
                }
            }
            // sQuery trims this trailing ';' before it appends the last_insert_id() query.
            query += ";";
            return query;
        }

        /// <summary>
        /// Nombre de columna para la consulta; "tabla.columna" va tal cual.
        /// </summary>
        private static string Campo(string campo)
        {
            // Used for INSERT and UPDATE column names, so a qualified name is not wrapped in one
            // pair of backticks.
            return campo.Contains(".") ? campo : "`" + campo + "`";
        }

        /// <summary>
        /// An INSERT run without obtenerLastID leaves Tabla empty. When the command then recorded a
        /// positive generated id, that id is returned for any position; otherwise the cell is read,
        /// and an out-of-range position throws.
        /// </summary>
        public string Registro(int fila, int columna)
        {
            if (Tabla.Rows.Count == 0 && SQL != null && SQL.LastInsertedId > 0)
            {
                return SQL.LastInsertedId.ToString();
            }
            return Tabla.Rows[fila][columna].ToString();
        }

        /// <summary>
        /// Valor de la columna en la primera fila; tras un INSERT sin filas, el id insertado.
        /// </summary>
        public string Registro(string columna)
        {
            // SQL must be set, because the fallback reads its LastInsertedId. The fallback also
            // answers when the column is simply missing from a non-empty result.
            if (Tabla.Rows.Count == 0 || !Tabla.Columns.Contains(columna))
            {
                return SQL.LastInsertedId.ToString();
            }
            return Tabla.Rows[0][columna].ToString();
        }

        /// <summary>
        /// Id generado por el ultimo INSERT de la consulta.
        /// </summary>
        public int Registro()
        {
            // Reads the last_insert_id() column added by obtenerLastID, or the command's own id
            // when that column is absent. Convert.ToInt32 throws OverflowException for ids above
            // int.MaxValue.
            return Convert.ToInt32(Registro(Registro_lastID));
        }

        /// <summary>
        /// Dumpea la base de datos a un archivo
        /// </summary>
        /// <param name="nombre_base">Nombre de la BBDD</param>
        /// <param name="ruta_datos_sql">Ruta de los datos</param>
        /// <param name="ruta_estructura_sql">Estructura de la base de datos, las tablas.</param>
        public static void DumpearBase(string nombre_base, string ruta_datos_sql, string ruta_estructura_sql = null, bool graba_log = true, List<string> tablas_omitidas = null)
        {
            GrabarLog("dumpeando base: " + nombre_base + ", " + ruta_datos_sql + ", " +
                                ruta_estructura_sql + ", tablas_omitidas: ", graba_log);
            // mysqldump runs from the temporary folder: VerificarMysqlDump extracts it there when
            // needed, and BorrarMySQLDump removes it after the dump.
            string rutadump = Path.Combine(Configuracion.CarpetaTemporal, "mysqldump.exe");
            string tablas_a_omitir = string.Empty;
            // Each omitted table becomes its own option. For base 'db' and the tables 'log' and
            // 'tmp' the text is ' --ignore-table=db.log --ignore-table=db.tmp'.
            if (tablas_omitidas != null)
            {
                if (tablas_omitidas.Count() > 0)
                {
                    foreach (string tabla in tablas_omitidas)
                    {
                        tablas_a_omitir += " --ignore-table=" + nombre_base + "." + tabla;
                    }
                }
            }
            VerificarMysqlDump(rutadump, graba_log);
            string datos;
            // Without a structure path, one run writes structure and data to ruta_datos_sql with
            // --add-drop-database. With a structure path, a first run writes the structure of
            // every table, omitted ones included, to ruta_estructura_sql, and a second run writes
            // only data as REPLACE statements with column lists.
            if (ruta_estructura_sql == null)
            {
                datos = "-u root --host " + Configuracion.DB_IPHostMySQL + " --port " + Configuracion.DB_Puerto_seleccionado + " " + nombre_base + tablas_a_omitir +
                    " --add-drop-database --result-file=\"" + ruta_datos_sql + "\"";
                // EjecutarMySQLDump is called with logging off, whatever graba_log says.
                EjecutarMySQLDump(rutadump, datos, false);
            }
            else
            {
                datos = "-u root --host " + Configuracion.DB_IPHostMySQL + " --port " + Configuracion.DB_Puerto_seleccionado + " " + nombre_base +
                    " --no-data --result-file=\"" + ruta_estructura_sql + "\"";
                EjecutarMySQLDump(rutadump, datos, false);
                datos = "-u root --host " + Configuracion.DB_IPHostMySQL + " --port " + Configuracion.DB_Puerto_seleccionado + " " + nombre_base + tablas_a_omitir +
                    " --no-create-db --no-create-info --replace --complete-insert --result-file=\"" + ruta_datos_sql + "\"";
                EjecutarMySQLDump(rutadump, datos, false);
            }
            System.Threading.Thread.Sleep(500);
            // BorrarMySQLDump uses its own default, so it logs even when graba_log is false.
            BorrarMySQLDump(rutadump);
        }

        /// <summary>
        /// Makes sure the executable exists at ruta_mysql_dump. When it is absent, it extracts it
        /// into CarpetaTemporal from the embedded resource DeltaGestion.DAO.Recursos.mysqldump.zip,
        /// and it throws when the file still cannot be found. When Parametros.ReescribirMySQLDump
        /// is set, an existing copy is deleted first so that a fresh one is extracted; a failed
        /// delete is only logged, and the old copy is then used.
        /// </summary>
        private static void VerificarMysqlDump(string ruta_mysql_dump, bool graba_log = true)
        {
            bool resultado = false;
            try
            {
                if (Configuracion.Parametros.ReescribirMySQLDump)
                {
                    GrabarLog("reescribiendo assembler mysqldump.exe", graba_log);
                    if (File.Exists(ruta_mysql_dump))
                    {
                        GrabarLog("Borrando: " + ruta_mysql_dump + " antes de extraer el nuevo archivo.", graba_log);
                        File.Delete(ruta_mysql_dump);
                    }
                    else
                    {
                        GrabarLog("No se encontro: " + ruta_mysql_dump + ", no es necesario borrar.", graba_log);
                    }
                }
            }
            catch (Exception ex)
            {
                GrabarLog("no se pudo borrar: " + ruta_mysql_dump + ", error: " + ex.Message, graba_log);
            }
        resultado = false;
            GrabarLog("Verificando existencia de: " + ruta_mysql_dump, graba_log);
            if (File.Exists(ruta_mysql_dump))
            {
                GrabarLog("Archivo encontrado.", graba_log);
                resultado = true;
            }
            else
            {
                GrabarLog("El archivo no existe, procediendo a extraerlo de los recursos en: " + Configuracion.CarpetaTemporal, graba_log);
                bool resultadord = Utils.DescomprimirArchivoZIP(Utils.obtenerStreamInterno("DeltaGestion.DAO.Recursos.mysqldump.zip", ""), Configuracion.CarpetaTemporal, null, Configuracion.SenderLog.Sistema);
                if (File.Exists(ruta_mysql_dump))
                {
                    resultado = true;
                    GrabarLog("Caracteristicas: " + ruta_mysql_dump, graba_log);
                }
            }
            if (!resultado)
            {
                throw new Exception("no se pudo descomprimir el archivo mysqldump.zip." + Environment.NewLine + Environment.NewLine + "el programa " +
                    "no podrá continuar.");
            }
        }

        /// <summary>
        /// Starts the executable without a shell or window and blocks until it exits. A start
        /// failure, such as a missing file, propagates, and the finally block still disposes the
        /// Process.
        /// </summary>
        private static void EjecutarMySQLDump(string ruta_mysql_dump, string argumento, bool graba_log = true) {
            GrabarLog("Ejecutando: " + ruta_mysql_dump + ".", graba_log);
            Process process = null;
            try {
                process = new Process();

                process.StartInfo.FileName = ruta_mysql_dump;
                process.StartInfo.Arguments = argumento;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo.ErrorDialog = false;
                GrabarLog("esperando exit.", graba_log);
                process.Start();
                string Salida = "respuesta: " + Environment.NewLine + "Id: ";
                int ID_PROCESO = process.Id;
                GrabarLog(Salida + ID_PROCESO + Environment.NewLine + "estado: iniciado.", graba_log);
                // WaitForExit has no timeout, so the caller waits for as long as the dump runs.
                process.WaitForExit();
                try {
                    process.Kill();
                }
                catch {
                }
                GrabarLog("proceso Terminado exitosamente.", graba_log);
            }
            finally {
                if (process != null) {
                    process.Dispose();
                }
            }

        }

        /// <summary>
        /// File.Delete does not throw for a missing file, so that case logs the same message as a
        /// real deletion. Errors such as a file still in use are logged and swallowed.
        /// </summary>
        private static void BorrarMySQLDump(string ruta_mysql_dump, bool graba_log = true)
        {
            GrabarLog("Borrando archivo: " + ruta_mysql_dump + ".", graba_log);
            try
            {
                File.Delete(ruta_mysql_dump);
                GrabarLog("Archivo borrado, no existe necesidad de borrarlo.", graba_log);
            }
            catch (Exception ex)
            {
                GrabarLog("no se pudo borrar, error: " + ex.Message, graba_log);
            }
        }

        /// <summary>
        /// Gate the dump helpers use so that callers can silence their system log entries.
        /// </summary>
        private static void GrabarLog(string log, bool graba_log)
        {
            if (graba_log)
            {
                Configuracion.GrabarLogSistema(log, true);
            }
        }

        /// <summary>
        /// Fills Tabla with the query's result in up to Configuracion.TUPLE_LIMITE_ERROR attempts,
        /// calling RepararTablas between failed attempts. static_conn selects the shared
        /// connection, which is left open; otherwise SQL and _Conn are used, and the connection is
        /// closed after a successful fill. With a limit of 3, the first two failed attempts are
        /// each followed by a repair, and the third failure is final.
        /// </summary>
        public void DoQuery(string query, bool static_conn = false, bool throwMessageBox = true, bool throwException = true, bool debugMode = false)
        {
            if (static_conn)
            {
                for (short intento = 0; intento < Configuracion.TUPLE_LIMITE_ERROR; intento++)
                {
                    try
                    {
                        // When the shared connection is not open, the fill is skipped and the loop
                        // still ends, leaving Tabla empty.
                        if (_staticConn.ConexionDB.State == System.Data.ConnectionState.Open)
                        {
                            // A new adapter over the shared connection for each attempt; SQL is
                            // not used on this path.
                            using (MySqlDataAdapter adapter = new MySqlDataAdapter(query, _staticConn.ConexionDB))
                            {
                                var datos = adapter.Fill(this.Tabla);
                                Registros = this.Tabla.Rows.Count;
                            }
                        }
                        break;
                    }
                    catch
                    {
                        // On the static path the final failure is dropped silently, with no log,
                        // no error event and no exception.
                        if (intento < Configuracion.TUPLE_LIMITE_ERROR - 1)
                        {
                            this.RepararTablas();
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                
            }
            else
            {
                for (short intento = 0; intento < Configuracion.TUPLE_LIMITE_ERROR; intento++)
                {
                    try
                    {
                        // The query text replaces whatever the factory put in SQL, while any
                        // parameters already added to SQL stay.
                        SQL.CommandText = query;
                        MySQLAdapter.SelectCommand = SQL;
                        DateTime start_time = DateTime.Now;
                        // A closed connection skips the fill without an error, so the query
                        // returns an empty Tabla with Registros 0.
                        if (_Conn.ConexionDB.State == System.Data.ConnectionState.Open)
                        {
                            int res = MySQLAdapter.Fill(this.Tabla);
                        }
                        TimeSpan totalTime = DateTime.Now - start_time;
                        if (debugMode)
                        {
                            // Elapsed time in milliseconds with two decimals, formatted in the
                            // current culture.
                            MessageBox.Show("Ejecutado en: " + totalTime.TotalMilliseconds.ToString("N2"));
                        }
                        // The connection is closed only on success. After a failure it is left as
                        // it is, so the next attempt reuses it if it is still open.
                        _Conn.Desconectar();
                        Registros = this.Tabla.Rows.Count;
                    }
                    catch (Exception ex)
                    {
                        bool grabaError = true;
                        // A failed statement with no 'select' anywhere in its lowercased text,
                        // where the error is that the repcliente table of the configured base does
                        // not exist, is silenced completely: it is not logged, not announced and
                        // not thrown.
                        if ((!query.ToLower().Contains("select")))
                        {
                            if (ex.Message.Contains("Fatal error encountered during command execution"))
                            {
                                if (ex.Message.Contains("Table '" + Configuracion.DB_Base + ".repcliente' doesn't exist"))
                                {
                                    throwMessageBox = false;
                                    throwException = false;
                                    grabaError = false;
                                }
                            }
                        }
                        if (grabaError)
                        {
                            try {
                                Configuracion.GrabarLogError("Error en consulta: " + ex.Message, Configuracion.SHOW_BBDD_ERROR_CONN_ATTEMPT_DIALOG_BOX_ON_ERROR);
                            } catch {
                            }
                        }
                        // RepararTablas runs inside the catch block, so an exception from it
                        // leaves DoQuery at once, even when throwException is false.
                        if (intento < Configuracion.TUPLE_LIMITE_ERROR - 1)
                        {
                            this.RepararTablas();
                            continue;
                        }
                        else
                        {
                            if (throwMessageBox)
                            {
                                AnunciarErrorBaseDeDatos(ex.Message);
                            }
                            // Without throwException the method returns normally, and the caller
                            // sees only what Tabla holds.
                            if (throwException)
                            {
                                throw;
                            }
                            break;
                        }
                    }
                    // Reached only after a successful attempt, and it ends the retry loop.
                    break;
                }
            }
        }

        /// <summary>
        /// Sort direction for the values of ArmarQuery's order_by dictionary.
        /// </summary>
        public const string ASC = "ASC";

        /// <summary>
        /// Diccionario nuevo y vacio para campos o condiciones.
        /// </summary>
        public static Dictionary<string, string> DictionaryVacio
        {
            // Returns a new instance on every read, so a caller can fill it without affecting any
            // other caller.
            get { return new Dictionary<string, string>(); }
        }

        /// <summary>
        /// Same escaping that ArmarQuery applies to quoted values.
        /// </summary>
        public static string Escape(string valor)
        {
            return MyExtensions.EscapeCharsMySQL(valor);
        }

        /// <summary>
        /// Forma abreviada de ArmarQuery por tipo de consulta.
        /// </summary>
        public static readonly ConstructorQuery Armar = new ConstructorQuery();

        /// <summary>
        /// Each method passes its arguments to ArmarQuery with the matching TipoQuery and leaves
        /// joins, limit and grouping at their defaults. The SQL text is returned, not run.
        /// </summary>
        public sealed class ConstructorQuery
        {
            public string Select(string tabla, Dictionary<string, string> campos, Dictionary<string, string> where, Dictionary<string, string> order_by)
            {
                return ArmarQuery(TipoQuery.Select, tabla, campos, where, order_by);
            }

            public string Insert(string tabla, Dictionary<string, string> campos)
            {
                return ArmarQuery(TipoQuery.Insert, tabla, campos);
            }

            public string Update(string tabla, Dictionary<string, string> campos, Dictionary<string, string> where)
            {
                return ArmarQuery(TipoQuery.Update, tabla, campos, where);
            }

            /// <summary>
            /// The DELETE branch of ArmarQuery ignores campos. where and order_by still apply, and
            /// a null where deletes every row.
            /// </summary>
            public string Delete(string tabla, Dictionary<string, string> campos, Dictionary<string, string> where, Dictionary<string, string> order_by)
            {
                return ArmarQuery(TipoQuery.Delete, tabla, campos, where, order_by);
            }

            /// <summary>
            /// where es una condicion SQL escrita tal cual.
            /// </summary>
            public string Delete(string tabla, Dictionary<string, string> campos, string where)
            {
                // The condition becomes a single raw WHERE entry, so 'id > 10' yields 'WHERE id >
                // 10'.
                return ArmarQuery(TipoQuery.Delete, tabla, campos, new Dictionary<string, string> { { where, ParametrosDB.InsertarValores } });
            }
        }

        /// <summary>
        /// Asks the business layer for the tables it reports as corrupt and repairs each one.
        /// DoQuery calls it between retries, and an exception from either call propagates out of
        /// DoQuery.
        /// </summary>
        private void RepararTablas()
        {
            var tablas_corruptas = DeltaGestionNegocio.ObtenerTablasCorruptas();

            if (tablas_corruptas.Count() > 0)
            {
                foreach (string nombre_tabla in tablas_corruptas)
                {
                    DeltaGestionNegocio.RepararTabla(nombre_tabla);
                }
            }
        }
    }
}
