/*
 * Removes article data from the database. It can delete one article along with the rows keyed to
 * its id in six related tables, or empty those same seven tables entirely, and it can set the
 * rubro or marca link of every article to 0. The single-article path builds each DELETE with
 * DAODB.ArmarQuery from a one-entry where dictionary and then runs them all through DAODB.sQuery.
 * The bulk methods concatenate plain SQL onto the class's table-name fields instead. Every
 * statement targets the connection in DAODB.TIPOCONEXION_SELECCIONADA and runs as its own sQuery
 * call.
 */
using System;
using System.Collections.Generic;

using DeltaGestion.Objetos;
using System.Drawing;


//DAO = Data Acces Object (clase q recibe y devuelve datos)
namespace DeltaGestion.DAO
{
    internal sealed partial class ArticuloDAO
    {

        //elimina los articulos y todos los campos q el mismo esta relacionado como key_foranea
        public static void Eliminar(Articulo articulo)
        {

            //query de eliminar en la tabla de Articulos
            string tabla_articulos = tabla_defecto;
            // The article table is filtered on "idarticulo" while the six related tables are
            // filtered on "id_articulo". For an article with Id 42, each dictionary holds one
            // entry mapping that column to the string "42".
            Dictionary<string, string> camposwhere = new Dictionary<string, string>();
            camposwhere.Add("idarticulo", articulo.Id.ToString()); //id = N
            // One default Point, with both coordinates zero, is shared by all seven ArmarQuery
            // calls below.
            Point p = new Point();
            // Only the query strings are built in this part. They are executed afterwards, all
            // together, by the sQuery calls further down.
            string deleteart = DAODB.ArmarQuery(DAODB.TipoQuery.Eliminar, tabla_articulos, null, camposwhere, null, p, null, null, false, false, "");

            //query de eliminar en la tabla de Conversion ue el rubro articulo tiene unidadaes personalizadas
            string tabla_conversion = tabla_unidades;
            Dictionary<string, string> camposwheretc = new Dictionary<string, string>();
            camposwheretc.Add("id_articulo", articulo.Id.ToString()); //id = N
            // Each table gets its own where dictionary even though the content matches, so
            // changing the column name for one table does not affect the others.
            string deleteunidades = DAODB.ArmarQuery(DAODB.TipoQuery.Eliminar, tabla_conversion, null, camposwheretc, null, p, null, null, false, false, "");

            //query de eliminar en la tabla de proveedores!
            string tabla_prov = tabla_proveedores;
            Dictionary<string, string> camposwhere2 = new Dictionary<string, string>();
            camposwhere2.Add("id_articulo", articulo.Id.ToString()); //id = N
            string deleteprov = DAODB.ArmarQuery(DAODB.TipoQuery.Eliminar, tabla_prov, null, camposwhere2, null, p, null, null, false, false, "");
            //query de eliminar en la tabla de precios manuales
            string tabla_pm = tabla_precios_manuales;
            Dictionary<string, string> camposwhere3 = new Dictionary<string, string>();
            camposwhere3.Add("id_articulo", articulo.Id.ToString()); //id = N
            string deletepm = DAODB.ArmarQuery(DAODB.TipoQuery.Eliminar, tabla_pm, null, camposwhere3, null, p, null, null, false, false, "");
            //query de eliminar en la tabla de fotografias
            string tabla_fo = tabla_fotografias;
            Dictionary<string, string> camposwhere4 = new Dictionary<string, string>();
            camposwhere4.Add("id_articulo", articulo.Id.ToString()); //id = N
            string deletefo = DAODB.ArmarQuery(DAODB.TipoQuery.Eliminar, tabla_fo, null, camposwhere4, null, p, null, null, false, false, "");
            //query de eliminar en la tabla de code o barra
            string tabla_barra = tabla_codigos_barra;
            Dictionary<string, string> camposwhere5 = new Dictionary<string, string>();
            camposwhere5.Add("id_articulo", articulo.Id.ToString()); //id = N
            string deletebarra = DAODB.ArmarQuery(DAODB.TipoQuery.Eliminar, tabla_barra, null, camposwhere5, null, p, null, null, false, false, "");
            //query de eliminar en la tabla de stock
            string tabla_st = tabla_stock;
            Dictionary<string, string> camposwhere6 = new Dictionary<string, string>();
            camposwhere6.Add("id_articulo", articulo.Id.ToString()); //id = N
            string deletest = DAODB.ArmarQuery(DAODB.TipoQuery.Eliminar, tabla_st, null, camposwhere6, null, p, null, null, false, false, "");



            // The statements run in source order, with the article row first and then units,
            // suppliers, manual prices, photos, barcodes and stock. The flags here (second false,
            // seventh true) are not the same as in the bulk methods below, so a new table added to
            // this cascade should copy this call, not those.
            DAODB delart = DAODB.sQuery(deleteart, false, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, true, false, false);
            DAODB delunidades = DAODB.sQuery(deleteunidades, false, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, true, false, false);
            DAODB delproveedores = DAODB.sQuery(deleteprov, false, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, true, false, false);
            DAODB delpreciosmanual = DAODB.sQuery(deletepm, false, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, true, false, false);
            DAODB delfotos = DAODB.sQuery(deletefo, false, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, true, false, false);
            DAODB delcodes = DAODB.sQuery(deletebarra, false, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, true, false, false);
            DAODB delstock = DAODB.sQuery(deletest, false, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, true, false, false);




        }
        

        /// <summary>
        /// Clears all seven article-related tables with unconditional DELETE FROM statements, so
        /// every row goes, not just those of a given article.
        /// </summary>
        public static void EliminarTodosLosArticulos()
        {
            string delete_articulos, delete_unidades, delete_proveedores, delete_precios_manuales, delete_fotografias, delete_codigos_barra, delete_stock;

            // Table names are concatenated straight into the SQL, bypassing ArmarQuery, because
            // there is no where clause to build.
            delete_articulos = "DELETE FROM " + tabla_defecto;
            delete_unidades = "DELETE FROM " + tabla_unidades;
            delete_proveedores = "DELETE FROM " + tabla_proveedores;
            delete_precios_manuales = "DELETE FROM " + tabla_precios_manuales;
            delete_fotografias = "DELETE FROM " + tabla_fotografias;
            delete_codigos_barra = "DELETE FROM " + tabla_codigos_barra;
            delete_stock = "DELETE FROM " + tabla_stock;



            // This call passes second flag true and seventh flag false, the reverse of the
            // per-article deletes in Eliminar. The same flag set is used for every bulk statement
            // in this file.
            DAODB dodb = DAODB.sQuery(delete_articulos, true, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, false, false, false);//articulos tbl
            DAODB dodb2 = DAODB.sQuery(delete_unidades, true, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, false, false, false);//unidad
            DAODB dodb3 = DAODB.sQuery(delete_proveedores, true, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, false, false, false);//proveedores
            DAODB dodb4 = DAODB.sQuery(delete_precios_manuales, true, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, false, false, false);//prcios manual
            DAODB dodb5 = DAODB.sQuery(delete_fotografias, true, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, false, false, false);//fotografias
            DAODB dodb6 = DAODB.sQuery(delete_codigos_barra, true, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, false, false, false);//codigos de barra
            DAODB dodb7 = DAODB.sQuery(delete_stock, true, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, false, false, false);//stock





        }
        /// <summary>
        /// Writes 0 into id_rubro on every row of the article table, since there is no where
        /// clause. Rubro records in other tables are not touched here.
        /// </summary>
        public static void DesasociarTodosLosRubros()
        {
            DAODB dodb = DAODB.sQuery("UPDATE " + tabla_defecto + " SET id_rubro = 0", true, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, false, false, false);


        }

        /// <summary>
        /// Same as DesasociarTodosLosRubros but for id_marca: every article row gets 0 and no marca
        /// rows are changed.
        /// </summary>
        public static void DesasociarTodasLasMarcas()
        {
            DAODB dodb = DAODB.sQuery("UPDATE " + tabla_defecto + " SET id_marca = 0", true, false, DAODB.TIPOCONEXION_SELECCIONADA, false, false, false, false, false);
        }

    }

}
