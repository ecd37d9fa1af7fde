using System;
using System.Collections.Generic;
using System.Data;

using DeltaGestion;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    /// <summary>
    /// Data access for the fotografia_articulo table. The checksum and article lookups only return
    /// rows of the current company. Lookup by id, update and delete match on id alone.
    /// </summary>
    public class FotografiaArticuloDAO
    {
        private static String tabla_defecto = "fotografia_articulo";

        #region Campos

        // Totalmente para a tabla
        private static Dictionary<string, string> campos_select = new Dictionary<String, String>()
        {
            { "id", String.Empty },
            { "id_empresa", String.Empty },
            { "id_articulo", String.Empty },
            { "fotografia", String.Empty },
            { "descripcion", String.Empty },
            { "checksum", String.Empty }
        };

        /* Encapsulo la parte de armar los campos de inserción y actualización en un solo método porque tanto #Insertar() como 
         * #Actualizar() lo utilizan de la misma forma */
        #region Update & Insert
        private static Dictionary<String, String> campos_update_insert(int id_articulo, FotografiaArticulo fotografia_articulo)
        {
            Dictionary<String, String> campos_update = new Dictionary<String, String>();

            // Taken from the current configuration on every call. Because Actualizar uses this
            // method too, an update also rewrites id_empresa to the running company.
            campos_update.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            campos_update.Add("descripcion", fotografia_articulo.Descripcion);
            campos_update.Add("checksum", fotografia_articulo.Checksum);

            // Sólo se modifica si viene con una asignación
            if (id_articulo > -1)
                campos_update.Add("id_articulo", id_articulo.ToString());

            // Si se quiere insertar/actualizar una fotografía vacía, no se establece el valor del campo "fotografia" 
            // dentro del diccionario
            //
            if (fotografia_articulo.Fotografia != null)
            {
                // The image bytes are written as a hex literal inside the key itself, not as the
                // value. When Fotografia is null no key is added, so an update leaves the stored
                // image as it was.
                campos_update.Add("fotografia = 0x" + Utils.ByteArray2HexString(fotografia_articulo.Fotografia), ParametrosDB.InsertarValores);
            }

            return campos_update;
        }
        #endregion

        #endregion

        #region Consultas SELECT, INSERT, UPDATE, DELETE

        /// <summary>
        /// Devuelve una DataTable con la fotografía tomando en cuenta su checksum
        /// </summary>
        public static DataTable ObtenerFotografiaPorChecksum(string checksum)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();

            campos_where.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            // Nothing here makes a checksum unique, so the returned DataTable may hold several
            // rows or none.
            campos_where.Add("checksum", checksum);

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, campos_where)).Tabla;
        }

        /// <summary>
        /// Devuelve un DataTable con todas las fotografías que pertenecen a un artículo
        /// </summary>
        /// <param name="id_articulo">Identificador único de la tabla "articulo"</param>
        public static DataTable ObtenerFotografiasPorIDArticulo(int id_articulo)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();

            campos_where.Add("id_empresa", Configuracion.Parametros.Id_empresa.ToString());
            campos_where.Add("id_articulo", id_articulo.ToString());

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, campos_where)).Tabla;
        }

        /// <summary>
        /// Inserta un registro de una fotografía
        /// </summary>
        /// <param name="id_articulo">Identificador único de la tabla "articulo"</param>
        public static int Insertar(int id_articulo, FotografiaArticulo fotografia)
        {
            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE_INSERT, tabla_defecto, campos_update_insert(id_articulo, fotografia))).Registro();
        }

        public static void Eliminar(FotografiaArticulo fotografia)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();

            // Only Id is used; the other fields of the object are ignored here.
            campos_where.Add("id", fotografia.Id.ToString());

            DAODB bd = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.DELETE, tabla_defecto, null, campos_where));
        }

        public static void Actualizar(FotografiaArticulo fotografia)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();

            campos_where.Add("id", fotografia.Id.ToString());

            // Passing -1 keeps id_articulo out of the changed fields, so an update never moves a
            // photo to another article.
            DAODB bd = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.UPDATE, tabla_defecto, campos_update_insert(-1, fotografia), campos_where));
        }
        
        /// <summary>
        /// Devuelve una DataTable con una sola fila la información de la fotografía
        /// tomando como base su identificador único
        /// </summary>
        public static DataTable ObtenerFotografiaPorID(int id)
        {
            Dictionary<string, string> campos_where = new Dictionary<string, string>();
            campos_where.Add("id", id.ToString());

            return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos_select, campos_where)).Tabla;
        }

        #endregion
    }
}
