/*
 * Converts branch records between SucursalDAO DataTables and Sucursal objects, and creates, saves
 * and deletes branches. Single lookups fill the caller's object in place and set Id to 0 when no
 * row is found. List loads build a new object for each row. Both paths share
 * CompletarDatosSucursal. GuardarSucursal treats Id 0 as a new record, and CrearSucursalDefecto
 * relies on that to insert branch number 0.
 */
using DeltaGestion.Objetos;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using DeltaGestion.DAO;
using System.Data;
using Support;

namespace DeltaGestion.Negocio
{
    public class SucursalNegocio
    {
        public SucursalNegocio()
        {
        }

        #region Creadores
        
        /// <summary>
        /// Crear la sucursal por defecto del sistema.
        /// </summary>
        public static Sucursal CrearSucursalDefecto(long cuit)
        {
            Sucursal sucursal = new Sucursal();
            sucursal.Cuit = cuit;
            sucursal.Numero = 0;
            sucursal.Nombre = ResourceStrings.GetString(123482);
            // Because a new Sucursal has Id 0, this inserts, and the generated id is written back
            // into sucursal, so the returned object carries it.
            int id = GuardarSucursal(sucursal);
            return sucursal;
        }
        #endregion

        #region Obtenedores
        /// <summary>
        /// Obtiene el maximo numero a utilizar en la proxima sucursal que se cree. 
        /// </summary>
        /// <returns>El numero</returns>
        public static decimal ObtenerUltimoNumeroSucursal()
        {
            // Starting at 0 means an empty list gives 0 and negative numbers never win. For
            // example, numbers 0, 3 and 1 give 3, the highest existing number.
            short nro = 0;
            List<Sucursal> Sucursales = ObtenerSucursales(ObtenerSucursalPor.Todas);

            foreach (Sucursal suc in Sucursales)
            {
                if (suc.Numero > nro)
                {
                    nro = suc.Numero;
                }
            }
            return Convert.ToDecimal(nro);
        }

        /// <summary>
        /// Actualiza en el objeto pasado como parametro, los datos en cuestion.
        /// </summary>
        /// <param name="sucursal">El objeto a actualizar</param>
        /// <param name="por">Por el campo por lo que se buscara</param>
        public static Sucursal ObtenerSucursal(Sucursal sucursal, ObtenerSucursalPor por)
        {
            DataTable dt = null;
            // Localidad, Provincia, Pais and Todas match no case here. For those values dt stays
            // null and the method falls through to the not-found path.
            switch (por)
            {
                case ObtenerSucursalPor.Id:
                    dt = SucursalDAO.CargarPorID(sucursal);
                    break;
                case ObtenerSucursalPor.Numero:
                    dt = SucursalDAO.CargarPorNumero(sucursal);
                    break;
                case ObtenerSucursalPor.Nombre:
                    dt = SucursalDAO.CargarPorNombre(sucursal);
                    break;
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                // If several rows match, only the first one is used.
                CompletarDatosSucursal(dt.Rows[0], sucursal);
            }
            else
            {
                // Id 0 marks "not found". The other fields keep whatever the caller put in them.
                sucursal.Id = 0;
            }
            return sucursal;
        }

        /// <summary>
        /// Retorna una lista completa de sucursales.
        /// </summary>
        /// <returns>La lista de sucursales</returns>
        public static List<Sucursal> ObtenerSucursales(ObtenerSucursalPor por, object param1 = null, object param2 = null)
        {
            List<Sucursal> sucursales = new List<Sucursal>();
            DataTable dt = null;
            // Only Todas queries the DAO. Any other value returns an empty list, and param1 and
            // param2 are never read.
            switch (por)
            {
                case ObtenerSucursalPor.Todas:
                    dt = SucursalDAO.ObtenerSucursales();
                    break;
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    Sucursal sucursal = new Sucursal();
                    CompletarDatosSucursal(row, sucursal);
                    sucursales.Add(sucursal);
                }
            }
            return sucursales;
        }
        #endregion
        #region Guardadores

        public static int GuardarSucursal(Sucursal sucursal)
        {
            int id = sucursal.Id;
            // Id 0 means the record has not been stored yet. Insert returns the new id, which is
            // saved on the object so a second call updates instead of inserting again.
            if (id.Equals(0))
            {
                sucursal.Id = SucursalDAO.Insertar(sucursal);
            }
            else
            {
                SucursalDAO.Actualizar(sucursal);
            }
            return sucursal.Id;
        }

        #endregion
        #region Eliminadores

        public static void EliminarSucursal(Sucursal sucursal)
        {
            SucursalDAO.Eliminar(sucursal);
        }

        #endregion

        #region Ayudantes

        /// <summary>
        /// Each column is copied only when it is not DBNull, so null columns leave the object's
        /// current values in place. Column names are read from resource strings.
        /// </summary>
        private static void CompletarDatosSucursal(DataRow row, Sucursal sucursal)
        {
            if (DBNull.Value != row[ResourceStrings.GetString(62947)])
                sucursal.Id = Convert.ToInt32(row[ResourceStrings.GetString(62947)]);
            if (DBNull.Value != row[ResourceStrings.GetString(63699)])
                sucursal.Cuit = Convert.ToInt64(row[ResourceStrings.GetString(63699)]);
            if (DBNull.Value != row[ResourceStrings.GetString(99300)])
                sucursal.Numero = Convert.ToInt16(row[ResourceStrings.GetString(99300)]);
            if (DBNull.Value != row[ResourceStrings.GetString(63280)])
                sucursal.Nombre = row[ResourceStrings.GetString(63280)].ToString();
        }

        #endregion

        #region tipos enumerados
        /// <summary>
        /// Indicara por que propiedad del objeto se realizara la busqueda para traer mas
        /// informacion correspondiente al objeto.
        /// </summary>
        public enum ObtenerSucursalPor
        {
            /// <summary>
            /// ID and Nada share the values of Id and Todas, so the switches treat each pair the
            /// same.
            /// </summary>
            Id,
            Nombre,
            Numero,
            Localidad,
            Provincia,
            Pais,
            Todas,
            // Names the callers use for the same loads.
            ID = Id, Nada = Todas
        }
        #endregion


    }
}
