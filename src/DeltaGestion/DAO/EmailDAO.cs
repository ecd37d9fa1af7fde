/*
 * Reads and writes email rows in the table named by ConstantesGestion.nombreTablaEmail. Each
 * method fills string dictionaries of columns, conditions or sort order, has DAODB.ArmarQuery turn
 * them into a query and runs it with DAODB.sQuery. Inserts and updates share one mapping from an
 * Email object to column values. Selects return the DataTable that DAODB exposes as Tabla, and
 * Insertar reads the new ID back from the query result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeltaGestion.Objetos;
using System.Windows.Forms;
using System.Data;

namespace DeltaGestion.DAO
{
    public class EmailDAO
    {
        /// <summary>
        /// Both fields are set only by the static constructor and shared by every query method
        /// below.
        /// </summary>
        private static string tabla_defecto;
        /// <summary>
        /// Keys are the column names to select; every value is left as an empty string.
        /// </summary>
        private static Dictionary<string, string> campos_select;

        /// <summary>
        /// Runs once before the class is first used, so the table name and select list are ready
        /// for any call.
        /// </summary>
        static EmailDAO()
        {
            tabla_defecto = ConstantesGestion.nombreTablaEmail;
            Dictionary<string, string> campos = new Dictionary<string, string>();
            // Selected under the names EmailNegocio.CompletarDatosEmail reads.
            campos.Add("CodEmail", "");
            campos.Add("CodDocumento", "");
            campos.Add("EmailDestino", "");
            campos.Add("Email_Asunto", "");
            campos.Add("Email_Mensaje", "");
            campos.Add("Email_RutaAdjunto", "");
            campos.Add("Email_EnviaDestinoEntidad", "");
            campos.Add("Email_Estado", "");

            campos_select = campos;
        }

        ///<summary>Asume que los id son válidos, NO chequea aca </summary>
        private static Dictionary<string, string> campos_update_insert(Email email)
        {
            // No ID column is included, so an update never changes a row's ID; Actualizar and
            // Eliminar pick the row through their where maps instead.
            Dictionary<string, string> campos = new Dictionary<string, string>();
            campos.Add(db.Email.iID_documento, "" + email.Id_documento);
            campos.Add(db.Email.iDestino, email.Destino);
            campos.Add(db.Email.iAsunto, email.Asunto);
            campos.Add(db.Email.iMensaje, email.Mensaje);
            campos.Add(db.Email.iRuta_adjunto, email.Ruta_adjunto);
            campos.Add(db.Email.iEnvia_destinos_entidad, "" + Convert.ToInt16(email.Envia_destinos_entidad));
            // Estado goes in as its short number, the same form that CargarPorEstado and
            // CargarPorIDDocumento filter on.
            campos.Add(db.Email.iEstado, "" + (short)email.Estado);
            return campos;
        }

        #region Select
        ///<summary>Retorna una datatable con todos los emails con ID == id</summary>
        public static DataTable CargarPorID(int id)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add(
                    db.Email.iID,
                    "" + id
                );

            DAODB daodb = DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.Select,
                    tabla_defecto,
                    campos_select,
                    where
                )
            );
            return daodb.Tabla;
        }

        ///<summary>Retorna una datatable con todos los emails de estado ESTADO</summary>
        public static DataTable CargarPorEstado(short estado)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add(
                    db.Email.iEstado,
                    "" + estado
                );

            DAODB daodb = DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.Select,
                    tabla_defecto,
                    campos_select,
                    where
                )
            );
            return daodb.Tabla;
        }

        ///<summary>Retorna una datatable con todos los emails del documento ID_DOCUMENTO y ESTADO</summary>
        public static DataTable CargarPorIDDocumento(int id_documento, short estado)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add(
                    db.Email.iID_documento,
                    "" + id_documento
                );
            where.Add(
                    db.Email.iEstado,
                    "" + estado
                );

            // Sorting on ID ascending returns the matching emails in ID order, for example 3, 7,
            // 12.
            Dictionary<string, string> order_by = new Dictionary<string, string>();
            order_by.Add(
                db.Email.iID,
                DAODB.ASC
            );

            DAODB daodb = DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.Select,
                    tabla_defecto,
                    campos_select,
                    where,
                    order_by
                )
            );
            return daodb.Tabla;
        }
        #endregion Select

        #region Insert
        ///<summary>Inserta el mail y retorna el ID insertado</summary>
        public static int Insertar(Email email)
        {
            DAODB daodb = DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.Insert,
                    tabla_defecto,
                    campos_update_insert(email)
                )
            );
            // Reads the iID column from the record DAODB holds after the insert and converts it to
            // int, so the insert query must return that column.
            return Convert.ToInt32(daodb.Registro(db.Email.iID));
        }
        #endregion Insert

        #region Update
        public static void Actualizar(Email email)
        {
            // The row is matched on email.Id, so the Email must carry the ID from Insertar or a
            // select.
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add(
                            db.Email.iID,
                            "" + email.Id
                            );

            DAODB daodb = DAODB.sQuery(
                DAODB.ArmarQuery(
                    DAODB.TipoQuery.Update,
                    tabla_defecto,
                    campos_update_insert(email),
                    where)
            );
        }
        #endregion Update

        #region Delete
        public static void Eliminar(Email email)
        {
            Dictionary<string, string> where = new Dictionary<string, string>();
            where.Add(
                            db.Email.iID,
                            "" + email.Id
                            );

            // Delete needs no column values, so null is passed for the field map and only the
            // where map on ID is used.
            DAODB daodb = DAODB.sQuery(
                DAODB.ArmarQuery(DAODB.TipoQuery.Delete,
                    tabla_defecto,
                    null,
                    where
                )
            );
        }
        #endregion Delete

    }
}
