/*
 * Reads and writes rows of the balanza table for Balanza objects. Each public method fills
 * string-keyed maps of column names and values and passes them to DAODB.ArmarQuery with a query
 * type. It runs the result through DAODB.sQuery and returns a DataTable, the new row id, or
 * nothing. campos_update_insert builds the map that both Insertar and Actualizar use, so the two
 * always write the same three columns. The id column is never written, only selected or used as a
 * condition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DeltaGestion.Objetos;
using DeltaGestion.DAO;

namespace DeltaGestion.DAO
{
    public class BalanzaDAO
    {
        #region Métodos privados

        private static Dictionary<string, string> campos_update_insert(Balanza balanza)
        {
            Dictionary<string, string> campos_update_insert = new Dictionary<string, string>();
            campos_update_insert.Add("identificacion", balanza.Identificacion);
            campos_update_insert.Add("mascara_barcode", balanza.Mascara_barcode);
            // Convert.ToSByte turns the value into a number in -128..127 before ToString, so a
            // boolean true is written as "1" and false as "0"; a number outside that range throws
            // OverflowException.
            campos_update_insert.Add("barcode_gramos", Convert.ToSByte(balanza.Barcode_gramos).ToString());
      
            return campos_update_insert;
        }

        #endregion

        #region Métodos públicos

        public static DataTable CargarPorID(int id)
        {
            Dictionary<string, string> campos_condicion = new Dictionary<string, string>();
            // Selects the campos_select columns where id equals the given id; the number goes in
            // as text, like every value in these maps.
            campos_condicion.Add("id", id.ToString());

            DataTable balanza = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Seleccionar, tabla_defecto, campos_select, campos_condicion, null, new System.Drawing.Point(), null, null, false, false)
                                            ).Tabla;

            return balanza;
        }

        public static DataTable CargarPorIdentificacionNombre(string identificacion)
        {
            Dictionary<string, string> campos_condicion = new Dictionary<string, string>();
            // This is the same select as CargarPorID, but it matches the identificacion column
            // against the string exactly as given.
            campos_condicion.Add("identificacion", identificacion);

            DataTable balanza = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Seleccionar, tabla_defecto, campos_select, campos_condicion, null, new System.Drawing.Point(), null, null, false, false)
                                            ).Tabla;

            return balanza;
        }

        public static DataTable ObtenerBalanzas()
        {
            Dictionary<string, string> campos_condicion = new Dictionary<string, string>();
            campos_condicion.Add("id", "BALANZA");

            // Here the map goes in the argument position after the condition map, with the
            // condition position left null, so ArmarQuery decides how "id" and "BALANZA" are
            // applied.
            DataTable balanzas = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Seleccionar, tabla_defecto, campos_select, null, campos_condicion, new System.Drawing.Point(), null, null, false, false)
                                             ).Tabla;

            return balanzas;
        }


        public static int Insertar(Balanza balanza)
        {
            // Returns the new row's id, read from the result under DAODB.Registro_lastID and
            // converted to int.
            return Convert.ToInt32(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Insertar, tabla_defecto, campos_update_insert(balanza), null, null, new System.Drawing.Point(), null, null, false, false)
                                   ).Registro(DAODB.Registro_lastID));
        }

        public static void Actualizar(Balanza balanza)
        {
            Dictionary<string, string> campos_condicion = new Dictionary<string, string>();
            // balanza.Id picks the row; identificacion, mascara_barcode and barcode_gramos are all
            // overwritten from the object.
            campos_condicion.Add("id", balanza.Id.ToString());

            DAODB DAOActualizar = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Actualizar, tabla_defecto, campos_update_insert(balanza), campos_condicion, null, new System.Drawing.Point(), null, null, false, false)
                                             );
        }
        public static void Eliminar(Balanza balanza)
        {
            Dictionary<string, string> campos_condicion = new Dictionary<string, string>();
            campos_condicion.Add("id", balanza.Id.ToString());

            DAODB DAOBorrar = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Eliminar, tabla_defecto, null, campos_condicion, null, new System.Drawing.Point(), null, null, false, false)
                                             );
        }

        #endregion

        #region Atributos

        private static string tabla_defecto = "balanza";
        /// <summary>
        /// The keys are the columns every select in this class asks for; the values are left empty.
        /// </summary>
        private static Dictionary<string, string> campos_select = new Dictionary<string, string>()
                                                                       {
                                                                           {"id", string.Empty},
                                                                           {"identificacion", string.Empty},
                                                                           {"mascara_barcode", string.Empty},
                                                                           {"barcode_gramos", string.Empty},
                                                                       };

        #endregion
    }
}
