using System;
using System.Collections.Generic;
using System.Web;
using DeltaGestion.Objetos;
using System.Data;

namespace DeltaGestion.DAO
{
    sealed class RubroArticuloDAO
    {

        /// <summary>
        /// Nombres de las columnas que devuelven las consultas.
        /// </summary>
        public enum Columna { ID, ID_PADRE, CODIGO, NOMBRE }

        #region "Variables"
        private static String tabla_defecto;
        private static Dictionary<string, string> campos_select;
        #endregion "Variables"

        #region "Constructor"
        #endregion "Constructor"

        static RubroArticuloDAO()
        {
            tabla_defecto = "r_rubros_articulos";

            Dictionary<String, String> campos_select = new Dictionary<string, string>();
            campos_select["r_rubros_articulos.id_rubro AS ID"] = String.Empty;
            campos_select["r_rubros_articulos.nro_rubro_padre AS ID_PADRE"] = String.Empty;
            campos_select["r_rubros_articulos.codigo_rubro AS CODIGO"] = String.Empty;
            campos_select["r_rubros_articulos.nombre_rubro AS NOMBRE"] = String.Empty;
            RubroArticuloDAO.campos_select = campos_select;
        }

        /// <summary>
        /// Carga los datos del rubro para las sentancias INSERT o UPDATE, dejando los datos cargados en un Dicctionary
        /// </summary>
        /// <param name="rubro">El rubro que queremos guardar</param>
        private static Dictionary<String, String> campos_update_insert(RubroArticulo rubro)
        {
            String rubro_padre_id = String.Empty; 
            Int16 rubro_padre_id_short;
            Dictionary<String, String> campos_update_insert = new Dictionary<string, string>();

            if (rubro.Rubro_Padre != null)
            {
                rubro_padre_id_short = rubro.Rubro_Padre.Id;
                rubro_padre_id = DAODB.ToSQLValue(ref rubro_padre_id_short);
            }

            Int32 id_empresa = Configuracion.Parametros.Id_empresa;
            campos_update_insert["r_rubros_articulos.id_empresa"] = DAODB.ToSQLValue(ref id_empresa);
            campos_update_insert["r_rubros_articulos.nro_rubro_padre"] = rubro_padre_id;
            campos_update_insert["r_rubros_articulos.codigo_rubro"] = rubro.Codigo;
            campos_update_insert["r_rubros_articulos.nombre_rubro"] = rubro.Nombre;

            return campos_update_insert;
        }

        #region "Funciones estáticas"

        /// <summary>
        /// Carga una lista de rubros con todos los datos del tipo, mediante una sentencia SELECT
        /// </summary>
        /// <returns>Lista de rubros encontrados</returns>
        public static DataTable CargarTodos()
        {
            //Preparo el array de compraciones
            Dictionary<string, string> comprobaciones = new Dictionary<string, string>();
            Dictionary<string, string> orden = new Dictionary<string, string>();
            Int32 id_empresa = Configuracion.Parametros.Id_empresa;
            comprobaciones["r_rubros_articulos.id_empresa"] = DAODB.ToSQLValue(ref id_empresa);
            orden["r_rubros_articulos.nombre_rubro"] = "ASC"; //Ordenamos por nombre

            //Preparo los datos para realizar la consulta
            DAODB datos = DAODB.sQuery(DAODB.ArmarQuery
                (
                    DAODB.TipoQuery.SELECT,
                    tabla_defecto,
                    campos_select,
                    comprobaciones,
                    orden
                )
            );

            return datos.Tabla; //Retornamos la TABLA con los datos cargados
        }

        /// <summary>
        /// Carga una lista de rubros PRINCIPALES (es decir, que no tienen rubro padre) con todos los datos del tipo, mediante una sentencia SELECT
        /// </summary>
        /// <returns>Lista de rubros encontrados</returns>
        public static DataTable CargarPrincipales()
        {
            //Preparo el array de compraciones
            Dictionary<string, string> comprobaciones = new Dictionary<string, string>();
            Dictionary<string, string> orden = new Dictionary<string, string>();
            Int32 id_empresa = Configuracion.Parametros.Id_empresa;
            comprobaciones["r_rubros_articulos.id_empresa"] = DAODB.ToSQLValue(ref id_empresa);
            comprobaciones["r_rubros_articulos.nro_rubro_padre IS NULL"] = ParametrosDB.InsertarValores; //Que no tengan rubro padre
            orden["r_rubros_articulos.nombre_rubro"] = "ASC"; //Ordenamos por nombre

            //Preparo los datos para realizar la consulta
            DAODB datos = DAODB.sQuery(DAODB.ArmarQuery
                (
                    DAODB.TipoQuery.SELECT,
                    tabla_defecto,
                    campos_select,
                    comprobaciones,
                    orden
                )
            );

            return datos.Tabla; //Retornamos la TABLA con los datos cargados
        }

        /// <summary>
        /// Carga una lista de rubros CON RUBRO PADRE con todos los datos del tipo, mediante una sentencia SELECT
        /// </summary>
        /// <param name="rubro">Rubro del que queremos sus hijos</param>
        /// <returns>Lista de rubros encontrados</returns>
        public static DataTable CargarHijos(RubroArticulo rubro)
        {
            //Preparo el array de compraciones
            Dictionary<string, string> comprobaciones = new Dictionary<string, string>();
            Dictionary<string, string> orden = new Dictionary<string, string>();
            Int16 rubro_padre_id = rubro.Id;
            comprobaciones["r_rubros_articulos.nro_rubro_padre"] = DAODB.ToSQLValue(ref rubro_padre_id); //Que tengan como padre al rubro indicado
            orden["r_rubros_articulos.nombre_rubro"] = "ASC"; //Ordenamos por nombre

            //Preparo los datos para realizar la consulta
            DAODB datos = DAODB.sQuery(DAODB.ArmarQuery
                (
                    DAODB.TipoQuery.SELECT,
                    tabla_defecto,
                    campos_select,
                    comprobaciones,
                    orden
                )
            );

            return datos.Tabla; //Retornamos la TABLA con los datos cargados
        }

        /// <summary>
        /// Carga un rubro por ID mediante una sentencia SELECT
        /// </summary>
        /// <param name="id">Id del rubro que se quiere cargar</param>
        /// <returns>El rubro cargado o NULL si no se ha encontrado</returns>
        public static DataTable CargarPorID(Int32 id)
        {
            //Preparo el array de compraciones
            Dictionary<string, string> comprobaciones = new Dictionary<string, string>();
            comprobaciones["r_rubros_articulos.id_rubro"] = DAODB.ToSQLValue(ref id);

            //Preparo los datos para realizar la consulta
            DAODB datos = DAODB.sQuery(DAODB.ArmarQuery
                (
                    DAODB.TipoQuery.SELECT,
                    tabla_defecto,
                    campos_select,
                    comprobaciones
                )
            );

            return datos.Tabla;
        }

        /// <summary>
        /// Carga el ultimo rubro cargado mediante una sentencia SELECT
        /// </summary>
        /// <returns>El ultimo rubro cargado o NULL si no se ha encontrado</returns>
        public static DataTable CargarUltimoInsertado()
        {
            //Preparo el array de compraciones
            Dictionary<string, string> comprobaciones = new Dictionary<string, string>();
            Dictionary<string, string> orden = new Dictionary<string, string>();
            Int32 id_empresa = Configuracion.Parametros.Id_empresa;
            comprobaciones["r_rubros_articulos.id_empresa"] = DAODB.ToSQLValue(ref id_empresa);
            orden["r_rubros_articulos.id_rubro"] = "DESC";

            //Preparo los datos para realizar la consulta
            DAODB datos = DAODB.sQuery(DAODB.ArmarQuery
                (
                    DAODB.TipoQuery.SELECT,
                    tabla_defecto,
                    campos_select,
                    comprobaciones,
                    orden
                )
            );

            return datos.Tabla;
        }

        /// <summary>
        /// Carga un rubro por NOMBRE mediante una sentencia SELECT
        /// </summary>
        /// <param name="nombre">Nombre del rubro que se quiere cargar</param>
        /// <returns>El rubro cargado o NULL si no se ha encontrado</returns>
        public static DataTable CargarPorNombre(String nombre)
        {
            //Preparo el array de compraciones
            Dictionary<string, string> comprobaciones = new Dictionary<string, string>();
            Int32 id_empresa = Configuracion.Parametros.Id_empresa;
            comprobaciones["r_rubros_articulos.id_empresa"] = DAODB.ToSQLValue(ref id_empresa);
            comprobaciones["r_rubros_articulos.nombre_rubro"] = nombre;

            //Preparo los datos para realizar la consulta
            DAODB datos = DAODB.sQuery(DAODB.ArmarQuery
                (
                    DAODB.TipoQuery.SELECT,
                    tabla_defecto,
                    campos_select,
                    comprobaciones
                )
            );

            return datos.Tabla;
        }

        /// <summary>
        /// Carga un rubro por CODIGO mediante una sentencia SELECT
        /// </summary>
        /// <param name="codigo">Código del rubro que se quiere cargar</param>
        /// <returns>El rubro cargado o NULL si no se ha encontrado</returns>
        public static DataTable CargarPorCodigo(String codigo)
        {
            //Preparo el array de compraciones
            Dictionary<string, string> comprobaciones = new Dictionary<string, string>();
            Int32 id_empresa = Configuracion.Parametros.Id_empresa;
            comprobaciones["r_rubros_articulos.id_empresa"] = DAODB.ToSQLValue(ref id_empresa);
            comprobaciones["r_rubros_articulos.codigo_rubro"] = codigo;

            //Preparo los datos para realizar la consulta
            DAODB datos = DAODB.sQuery(DAODB.ArmarQuery
                (
                    DAODB.TipoQuery.SELECT,
                    tabla_defecto,
                    campos_select,
                    comprobaciones
                )
            );

            return datos.Tabla;
        }

        /// <summary>
        /// Inserta el rubro dentro de su tabla correspondiente, mediante una sentencia INSERT
        /// </summary>
        /// <param name="rubro">Rubro que se quiere insertar</param>
        /// <returns>ID del nuevo rubro que se ha insertado</returns>
        public static Int16 Insertar(RubroArticulo rubro)
        {
            //Carga todos los datos del rubro en un dicctionary
            Dictionary<String, String> campos_update_insert = RubroArticuloDAO.campos_update_insert(rubro);

            //Preparo los datos para realizar la consulta
            DAODB datos = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.INSERT, tabla_defecto, campos_update_insert));

            return Convert.ToInt16(datos.Registro("id_rubro"));
        }

        /// <summary>
        /// Actualiza el rubro dentro de su tabla correspondiente, mediante una sentencia UPDATE
        /// </summary>
        /// <param name="rubro">Rubro que se quiere actualizar</param>
        public static void Actualizar(RubroArticulo rubro)
        {
            //Carga todos los datos del rubro en un dicctionary
            Dictionary<String, String> campos_update_insert = RubroArticuloDAO.campos_update_insert(rubro);

            //Preparo los datos para realizar la consulta
            Dictionary<String, String> comprobaciones = new Dictionary<string, string>();
            Int32 id_empresa = Configuracion.Parametros.Id_empresa;
            comprobaciones["r_rubros_articulos.id_empresa"] = DAODB.ToSQLValue(ref id_empresa);
            Int16 id_rubro = rubro.Id;
            comprobaciones["r_rubros_articulos.id_rubro"] = DAODB.ToSQLValue(ref id_rubro);
            DAODB datos = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos_update_insert, comprobaciones));
        }

        /// <summary>
        /// Elimina el rubro dentro de su tabla correspondiente, mediante una sentencia DELETE.
        /// </summary>
        /// <param name="rubro">Rubro que se quiere eliminar</param>
        public static void Eliminar(RubroArticulo rubro)
        {
            //Preparo los datos para realizar la consulta
            Dictionary<String, String> comprobaciones = new Dictionary<string, string>();
            Int32 id_empresa = Configuracion.Parametros.Id_empresa;
            comprobaciones["r_rubros_articulos.id_empresa"] = DAODB.ToSQLValue(ref id_empresa);
            Int16 id_rubro = rubro.Id;
            comprobaciones["r_rubros_articulos.id_rubro"] = DAODB.ToSQLValue(ref id_rubro);
            Dictionary<String, String> campos_update_insert = RubroArticuloDAO.campos_update_insert(rubro);
            DAODB datos = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, tabla_defecto, campos_update_insert, comprobaciones));
        }

        /// <summary>
        /// Elimina todos los rubros de la tabla correspondiente, mediante una sentencia DELETE
        /// </summary>
        public static void EliminarTodosLosRubros()
        {
            DAODB.sQuery("TRUNCATE TABLE " + tabla_defecto + ";");
        }

        /// <summary>
        /// Realiza un COUNT de la tabla, mediante una sentencia SELECT
        /// </summary>
        /// <returns>Tabla con el contador</returns>
        public static DataTable Contar()
        {
            Int32 id_empresa = Configuracion.Parametros.Id_empresa;
            return DAODB.sQuery("SELECT COUNT(*) AS ArticulosContador FROM pe_articulos" + DAODB.ToSQLValue(ref id_empresa)).Tabla;
        }
        #endregion
    }
}
