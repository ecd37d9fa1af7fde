/*
 * Reads and writes rows of the "codigosbarras" table, which ties barcode text to an article. Each
 * public method fills column-to-value dictionaries, has DAODB.Armar build the statement and
 * DAODB.sQuery run it, then returns the query's table or a single cell. The static table name,
 * column list and field builder are shared by all methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    public class CodigoBarrasArticuloDAO
    {
        private static String tabla_defecto = "codigosbarras";
        /// <summary>
        /// The keys name the three columns every select here returns; the values are not read in
        /// this class.
        /// </summary>
        private static Dictionary<String, String> campos_select = new Dictionary<String, String>() { { "codbarid", "" }, { "articuloid", "" }, { "barras", "" } };
        public CodigoBarrasArticuloDAO()
        {

        }

        /// <summary>
        /// Always sets the barcode text, and adds articuloid only for a positive id, so passing 0
        /// leaves the article link out of the statement.
        /// </summary>
        private static Dictionary<String, String> campos_update_insert(int id_articulo, CodigoBarrasArticulo codigo_barras)
        {
            Dictionary<String, String> campos = new Dictionary<String, String>();
            campos.Add("barras", codigo_barras.Codigo);
            if (id_articulo > 0)
                campos.Add("articuloid", id_articulo.ToString());
            return campos;
        }

        public static DataTable ObtenerCodigoBarraPorCodigo(String codigo)
        {
            Dictionary<String, String> where_stmt = new Dictionary<String, String>();
            where_stmt.Add("barras", codigo);

            DAODB db = DAODB.sQuery(DAODB.Armar.Select(tabla_defecto, campos_select, where_stmt, null));
            return db.Tabla;
        }

        public static DataTable ObtenerCodigosBarraPorIDArticulo(int id_articulo)
        {
            Dictionary<String, String> where_stmt = new Dictionary<String, String>();
            where_stmt.Add("articuloid", id_articulo.ToString());

            DAODB db = DAODB.sQuery(DAODB.Armar.Select(tabla_defecto, campos_select, where_stmt, null));
            return db.Tabla;
        }

        /// <summary>
        /// Returns the cell at row 0, column 0 of the insert's result, converted to an int.
        /// </summary>
        public static int Insertar(int id_articulo, CodigoBarrasArticulo barras)
        {
            DAODB db = DAODB.sQuery(DAODB.Armar.Insert(tabla_defecto, campos_update_insert(id_articulo, barras)));
            return Convert.ToInt32(db.Registro(0, 0));
        }

        public static void Eliminar(CodigoBarrasArticulo barras)
        {
            Dictionary<String, String> where = new Dictionary<String, String>();
            where.Add("codbarid", barras.Id.ToString());
            DAODB db = DAODB.sQuery(DAODB.Armar.Delete(tabla_defecto, null, where, null));
        }

        /// <summary>
        /// The condition 1=1 holds for every row, so the delete is not narrowed to any barcode.
        /// </summary>
        public static void EliminarTodos()
        {
            DAODB db = DAODB.sQuery(DAODB.Armar.Delete(tabla_defecto, null, "1=1"));
        }

        /// <summary>
        /// Passes 0 as the article id, so only barras is written and an updated barcode keeps its
        /// article.
        /// </summary>
        public static void Actualizar(CodigoBarrasArticulo barras)
        {
            Dictionary<String, String> where = new Dictionary<String, String>();
            where.Add("codbarid", barras.Id.ToString());
            DAODB db = DAODB.sQuery(DAODB.Armar.Update(tabla_defecto, campos_update_insert(0, barras), where));
        }

        public static DataTable ObtenerBarrasPorID(int id)
        {
            Dictionary<String, String> where = new Dictionary<String, String>();
            where.Add("codbarid", id.ToString());
            DAODB db = DAODB.sQuery(DAODB.Armar.Select(tabla_defecto, campos_select, where, null));
            return db.Tabla;
        }
    }
}
