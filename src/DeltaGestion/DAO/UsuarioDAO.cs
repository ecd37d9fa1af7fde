using System;
using System.Collections.Generic;
using System.Drawing;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    public class UsuarioDAO
    {
        // Datos por defecto de la tabla
        private static string tabla_defecto = "usuarios";
        /// <summary>
        /// The enum campos below gives positions in this key order, so reordering or inserting keys
        /// shifts what each enum value points to. empresa_id sits at position 1 and has no enum
        /// member.
        /// </summary>
        private static Dictionary<string, string> campos_select = new Dictionary<string, string>() {
            { "uss_id", "" },
            { "empresa_id", "" },
            { "uss_nombre", "" },
            { "uss_apellido", "" },
            { "uss_usuario", "" },
            { "uss_password", "" },
            { "uss_nivel", "" }
        };

        /// <summary>
        /// Posicion de cada columna en campos_select
        /// </summary>
        public enum campos { id = 0, nombre = 2, apellido = 3, usuario = 4, password = 5, nivel = 6 }

        // Metodos privados de la clase

        private static Dictionary<string, string> campos_update_insert(UsuarioSistema usuario)
        {
            // Estructura de la tabla en la DB -> Valores asociados al campo
            Dictionary<string, string> campos = new Dictionary<string, string>();

            // The company is taken from the current configuration, not from the user object, so an
            // update also writes the current company into the row.
            campos.Add("empresa_id", Configuracion.Parametros.Id_empresa.ToString());
            campos.Add("uss_nombre", usuario.Nombre);
            campos.Add("uss_apellido", usuario.Apellido);
            campos.Add("uss_usuario", usuario.Usuario);
            campos.Add("uss_password", usuario.Password);
            campos.Add("uss_nivel", usuario.Nivel.ToString());

            return campos;
        }
        
        // Metodos publicos de la clase

        /// <summary>
        /// Carga una tabla del sistema en un clase
        /// por ID
        /// </summary>
        public static System.Data.DataTable CargarPorID(short id)
        {

            Dictionary<string, string> dctCondiciones = new Dictionary<string, string> { { "uss_id", id.ToString() } };
            // The company filter is added only when Id_empresa is above zero; with zero or less,
            // the lookup matches the ID in any company.
            if(Configuracion.Parametros.Id_empresa > 0) 
                dctCondiciones.Add("empresa_id", Configuracion.Parametros.Id_empresa.ToString());
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, dctCondiciones , null, new Point(0,0), null, null, false, false, ""), true, true, 0,false,false,false,false,false).Tabla;
        }

        /// <summary>
        /// Carga una tabla del sistema en un clase
        /// por nombre de usuario
        /// </summary>
        public static System.Data.DataTable CargarPorNombreUsuario(string usuario)
        {

            // Unlike CargarPorID, this always filters by company, even when Id_empresa is zero, so
            // the same user name can exist in several companies.
            Dictionary<string, string> dctCondiciones = new Dictionary<string, string>{ { "empresa_id", Configuracion.Parametros.Id_empresa.ToString()}, {"uss_usuario", usuario} };
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, dctCondiciones, null, new Point(0, 0), null, null, false, false, ""), true, true, 0, false, false, false, false, false).Tabla;
        }

        /// <summary>
        /// Carga una tabla del sistema en un clase
        /// por ID de empresa
        /// </summary>
        public static System.Data.DataTable CargarPorIDEmpresa(int id_empresa)
        {

            Dictionary<string, string> dctCondiciones = new Dictionary<string, string> { { "empresa_id", id_empresa.ToString() } };
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, dctCondiciones, null, new Point(0, 0), null, null, false, false, ""), true, true, 0, false, false, false, false, false).Tabla;
        }

        // cargar todos los usuarios de la empresa
        public static System.Data.DataTable CargarTodos()
        {
            // Filtro (Where) por ID de la empresa (Parametros.Id_empresa)
            Dictionary<string, string> filtroWhere = new Dictionary<string, string>();
            filtroWhere.Add("empresa_id", Configuracion.Parametros.Id_empresa.ToString());

            Dictionary<string, string> orden = new Dictionary<string, string>();
            // Ascending by ID, so users come back in the order they were created if IDs are
            // assigned increasingly.
            orden.Add("uss_id", "ASC");

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, filtroWhere, orden, new Point(0, 0), null, null, false, false, ""), true, true, 0, false, false, false, false, false).Tabla;
        }

        /// <summary>
        /// Insertar al objeto en la DB
        /// </summary>
        public static short Insertar(UsuarioSistema usuario)
        {
            // The first cell of the result is read as the new ID and converted to Int16, so any
            // value above 32767 throws an OverflowException.
            return Convert.ToInt16(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.INSERT, tabla_defecto, campos_update_insert(usuario), null, null, new Point(0, 0), null, null, false, false, ""), false, false, 0, false, false, false, false, false).Registro(0,0));
        }

        /// <summary>
        /// Actualizar el objeto en la tabla de la DB
        /// Datos buscados por ID
        /// </summary>
        public static void Actualizar(UsuarioSistema usuario)
        {
            Dictionary<string, string> filtroWhere = new Dictionary<string, string>();
            // Filtering by company as well as ID means a user with a matching ID in another
            // company is left unchanged.
            filtroWhere.Add("empresa_id", Configuracion.Parametros.Id_empresa.ToString());
            filtroWhere.Add("uss_id", usuario.Id.ToString());

            DAODB objDB = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos_update_insert(usuario), filtroWhere, null, new Point(0, 0), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
        }

        /// <summary>
        /// Eliminar el objeto en la DB
        /// Datos buscados por ID
        /// </summary>
        public static void Eliminar(UsuarioSistema usuario)
        {
            Dictionary<string, string> filtroWhere = new Dictionary<string, string>();
            // As in Actualizar, the company filter keeps the delete inside the current company.
            filtroWhere.Add("empresa_id", Configuracion.Parametros.Id_empresa.ToString());
            filtroWhere.Add("uss_id", usuario.Id.ToString());

            DAODB objDB = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, tabla_defecto, campos_update_insert(usuario), filtroWhere, null, new Point(0, 0), null, null, false, false, ""), false, false, 0, false, false, false, false, false);
        }
    }
}
