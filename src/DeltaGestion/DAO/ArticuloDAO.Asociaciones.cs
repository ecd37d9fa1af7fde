/*
 * Writes an article's links to units of measure and suppliers. Each method builds a query with
 * DAODB.ArmarQuery and runs it at once with DAODB.sQuery, so no state is kept between calls.
 * Unit-of-measure links can only be removed here, by the id of the link row. Supplier links are
 * inserted, updated and deleted from one ProveedorArticulo, whose Id picks the row to change.
 */
using System;
using System.Collections.Generic;
using DeltaGestion.Objetos;

namespace DeltaGestion.DAO
{
    internal sealed partial class ArticuloDAO
    {
        #region Métodos

        #region UnidadMedida

        /// <summary>
        /// Deletes by the link row's own id, not by an article or unit id, so the caller must
        /// already hold that id.
        /// </summary>
        public static void DesasociarUnidadMedida(int id_relacion)
        {
            Dictionary<string, string> campos_condicion = new Dictionary<string, string>();
            campos_condicion.Add("id", id_relacion.ToString());

            DAODB DAOBorrar = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Eliminar, tabla_unidades, null, campos_condicion, null, new System.Drawing.Point(), null, null, false, false)
                                          );
        }

        #endregion

        #region Proveedor

        public static int AsociarProveedor(ProveedorArticulo proveedor_articulo)
        {
            // Inserts the column values built from proveedor_articulo and returns the new row's
            // id, read from the result under DAODB.Registro_lastID and converted to int.
            return Convert.ToInt32(DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Insertar, tabla_proveedores, campos_update_insert_proveedores(proveedor_articulo), null, null, new System.Drawing.Point(), null, null, false, false)
                               ).Registro(DAODB.Registro_lastID));
        }

        public static void ActualizarProveedor(ProveedorArticulo proveedor_articulo)
        {
            Dictionary<string, string> campos_condicion = new Dictionary<string, string>();
            // Uses the same column map as the insert, limited to the row whose id equals
            // proveedor_articulo.Id, so an object that was never inserted needs its Id set first.
            campos_condicion.Add("id", proveedor_articulo.Id.ToString());

            DAODB DAOBorrar = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Actualizar, tabla_proveedores, campos_update_insert_proveedores(proveedor_articulo), campos_condicion, null, new System.Drawing.Point(), null, null, false, false)
                                          );
        }

        public static void DesasociarProveedor(ProveedorArticulo proveedor_articulo)
        {
            Dictionary<string, string> campos_condicion = new Dictionary<string, string>();
            // Only the Id of proveedor_articulo is read; its other fields play no part in the
            // delete.
            campos_condicion.Add("id", proveedor_articulo.Id.ToString());

            DAODB DAOBorrar = DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.Eliminar, tabla_proveedores, null, campos_condicion, null, new System.Drawing.Point(), null, null, false, false)
                                          );
        }

        #endregion

        #endregion
    }
}
