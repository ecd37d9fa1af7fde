/*
 * Loads, saves and deletes scale records through BalanzaDAO, copying each result row onto a
 * Balanza object. It also splits a scanned barcode into PLU and weight digits using the scale's
 * barcode mask. A load fills the caller's object in place and marks a miss by setting Id to 0. A
 * save picks insert or update from that same Id, so saving an object that was not found inserts it
 * as new. The barcode readers need Mascara_barcode to have been loaded first; without a mask both
 * return an empty string.
 */
using DeltaGestion.DAO;
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.Data;

namespace DeltaGestion.Negocio
{
    public class BalanzaNegocio
    {
        public enum ObtenerBalanzaPor
        {
            Id, IdentificacionNombre, Todas,
            // Names the callers use for the same loads.
            Identificacion = IdentificacionNombre
        }

        #region Gestión de balanzas

        /// <summary>
        /// Only Id and IdentificacionNombre (or its alias Identificacion) query the database. Todas
        /// leaves the table null, so it takes the not-found branch. Only the first returned row is
        /// copied.
        /// </summary>
        public static Objetos.Balanza ObtenerBalanza(Objetos.Balanza balanza, ObtenerBalanzaPor por)
        {
            DataTable tabla = null;

            switch (por)
            {
                case ObtenerBalanzaPor.Id: tabla = BalanzaDAO.CargarPorID(balanza.Id); break;
                case ObtenerBalanzaPor.IdentificacionNombre: tabla = BalanzaDAO.CargarPorIdentificacionNombre(balanza.Identificacion); break;
            }

            if (tabla != null && tabla.Rows.Count > 0)
            {
                DataRow row = tabla.Rows[0];

                CompletarDatosBalanza(row, balanza);
            }
            else
            {
                // Id 0 is the not-found marker; the other properties keep whatever the caller had
                // set.
                balanza.Id = 0;
            }

            return balanza;
        }

        /// <summary>
        /// Only Todas loads anything; any other value returns an empty list, never null. Each row
        /// gets its own new Balanza.
        /// </summary>
        public static List<Objetos.Balanza> ObtenerBalanzas(ObtenerBalanzaPor por)
        {
            List<Objetos.Balanza> lista = new List<Objetos.Balanza>();
            DataTable tabla = null;

            if (por == ObtenerBalanzaPor.Todas)
                tabla = BalanzaDAO.ObtenerBalanzas();

            if (tabla != null && tabla.Rows.Count > 0)
            {
                foreach (DataRow row in tabla.Rows)
                {
                    Objetos.Balanza balanza = new Objetos.Balanza();
                    CompletarDatosBalanza(row, balanza);

                    lista.Add(balanza);
                }
            }

            return lista;
        }

        public static string ObtenerMascaraDefecto(Objetos.Balanza balanza)
        {
            string mascara = string.Empty;

            string marca = balanza.Marca;
            string modelo = balanza.Modelo;

            return "";
        }

        /// <summary>
        /// Joins, in order, the barcode characters at each position where the mask has a C in
        /// either case. For mask CCCPPP and barcode 123456 the result is 123.
        /// </summary>
        public static string ObtenerPLUDesdeBarcode(Objetos.Balanza balanza, string barcode)
        {
            string plu = string.Empty;

            if (string.IsNullOrEmpty(balanza.Mascara_barcode))
                return plu;

            // This length check keeps every mask position a valid barcode index, so a shorter
            // barcode yields an empty string rather than an exception.
            if (barcode.Length < balanza.Mascara_barcode.Length)
                return plu;

            List<int> posiciones = ObtenerPosicionesPorLetra(balanza.Mascara_barcode, "C");

            foreach (int posicion in posiciones)
                plu += (barcode[posicion]).ToString();

            return plu;
        }

        /// <summary>
        /// Works like the PLU reader but uses the P positions; with mask CCCPPP and barcode 123456
        /// it returns 456, still as text.
        /// </summary>
        public static string ObtenerGramosDesdeBarcode(Objetos.Balanza balanza, string barcode)
        {
            string gramos = string.Empty;

            if (string.IsNullOrEmpty(balanza.Mascara_barcode))
                return gramos;

            if (barcode.Length < balanza.Mascara_barcode.Length)
                return gramos;

            List<int> posiciones = ObtenerPosicionesPorLetra(balanza.Mascara_barcode, "P");

            foreach (int posicion in posiciones)
                gramos += (barcode[posicion]).ToString();

            return gramos;
        }

        private static List<int> ObtenerPosicionesPorLetra(string mascara, string letra)
        {
            /* Sirve para saber, por ejemplo, en que posiciones está la P o la C en la máscara del barcode */
            List<int> coincidencias = new List<int>();

            int posicion = 0;

            string valor = mascara;

            for (int i = 0; i < valor.Length; i++)
            {
                char c = valor[i];

                // Each mask character is uppercased before the comparison, so callers must pass
                // the letter in uppercase; a lowercase letra never matches.
                if (c.ToString().ToUpper().Equals(letra))
                    coincidencias.Add(posicion);

                posicion += 1;
            }

            return coincidencias;
        }

        public static int GuardarBalanza(Objetos.Balanza balanza)
        {
            // An Id above 0 means the row already exists. Otherwise the id returned by Insertar is
            // written back onto the object, so later saves update that row.
            if (balanza.Id > 0)
                BalanzaDAO.Actualizar(balanza);
            else
                balanza.Id = BalanzaDAO.Insertar(balanza);

            return balanza.Id;
        }

        public static void EliminarBalanza(Objetos.Balanza balanza)
        {
            BalanzaDAO.Eliminar(balanza);
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// DBNull columns are skipped and the object's prior value stays in place. This matters in
        /// ObtenerBalanza, which fills the caller's own object.
        /// </summary>
        private static DeltaGestion.Objetos.Balanza CompletarDatosBalanza(DataRow row, Objetos.Balanza balanza)
        {
            if (DBNull.Value != row["id"])
                balanza.Id = Convert.ToInt32(row["id"]);

            if (DBNull.Value != row["identificacion"])
                balanza.Identificacion = Convert.ToString(row["identificacion"]);

            if (DBNull.Value != row["mascara_barcode"])
                balanza.Mascara_barcode = Convert.ToString(row["mascara_barcode"]);

            if (DBNull.Value != row["barcode_gramos"])
                balanza.Barcode_gramos = Convert.ToBoolean(row["barcode_gramos"]);

            return balanza;
        }

        #endregion
    }
}
