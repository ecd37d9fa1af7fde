/*
 * Loads, saves and deletes article barcodes through CodigoBarrasArticuloDAO, mapping result rows
 * onto CodigoBarrasArticulo objects and optionally attaching the linked Articulo. The list loader
 * fills fresh objects without the article. The single loader fills the caller's object and
 * attaches the article only when asked. Save and delete both key off Id: above 0 means stored, and
 * delete resets it to 0, so the same object is inserted again on the next save.
 */
using DeltaGestion.Objetos;
using DeltaGestion.DAO;
using System;
using System.Collections.Generic;
using System.Data;

namespace DeltaGestion.Negocio
{
    public class CodigoBarrasArticuloNegocio
    {
        public enum Cargar
        {
            Por_ID, Por_IDArticulo, Por_Codigo,
            // Names the callers use for the same loads.
            ConArticulo = Por_IDArticulo, TODOS = Por_Codigo
        }

        #region Gestión de códigos

        /// <summary>
        /// Only Por_IDArticulo (or ConArticulo) runs a query; other values return an empty list.
        /// The linked article is never loaded here.
        /// </summary>
        public static List<DeltaGestion.Objetos.CodigoBarrasArticulo> CargarCodigosBarraArticulo(CodigoBarrasArticuloNegocio.Cargar por, int id_articulo = 0)
        {
            List<DeltaGestion.Objetos.CodigoBarrasArticulo> lista = new List<Objetos.CodigoBarrasArticulo>();
            DataTable tabla = null;

            if (por == CodigoBarrasArticuloNegocio.Cargar.Por_IDArticulo)
                tabla = CodigoBarrasArticuloDAO.ObtenerCodigosBarraPorIDArticulo(id_articulo);

            if (tabla != null && tabla.Rows.Count > 0)
            {
                foreach (DataRow registro in tabla.Rows)
                {
                    lista.Add(CompletarDatosCodigoBarraArticulo(registro, new DeltaGestion.Objetos.CodigoBarrasArticulo(), false));
                }
            }

            return lista;
        }

        public static DeltaGestion.Objetos.CodigoBarrasArticulo CargarCodigoBarraArticulo(CodigoBarrasArticuloNegocio.Cargar por, DeltaGestion.Objetos.CodigoBarrasArticulo codigobarra_articulo, int id_codigobarra = 0, string codigo = null, bool cargaArticulo = false)
        {
            DataTable tabla = null;

            try
            {
                switch (por)
                {
                    case CodigoBarrasArticuloNegocio.Cargar.Por_ID: tabla = CodigoBarrasArticuloDAO.ObtenerBarrasPorID(id_codigobarra); break;
                    case CodigoBarrasArticuloNegocio.Cargar.Por_Codigo: tabla = CodigoBarrasArticuloDAO.ObtenerCodigoBarraPorCodigo(codigo); break;
                }
            }
            catch
            {
            }

            if (tabla != null && tabla.Rows.Count > 0)
            {
                DataRow registro = tabla.Rows[0];

                return CompletarDatosCodigoBarraArticulo(registro, codigobarra_articulo, cargaArticulo);
            }

            return codigobarra_articulo;
        }

        /// <summary>
        /// id_articulo is passed only on insert; updating an existing code does not change its
        /// article link.
        /// </summary>
        public static int GuardarCodigoBarra(int id_articulo, DeltaGestion.Objetos.CodigoBarrasArticulo codigo_barra)
        {
            if (codigo_barra.Id > 0)
                CodigoBarrasArticuloDAO.Actualizar(codigo_barra);
            else
                codigo_barra.Id = CodigoBarrasArticuloDAO.Insertar(id_articulo, codigo_barra);

            return codigo_barra.Id;
        }

        public static void EliminarCodigoBarra(DeltaGestion.Objetos.CodigoBarrasArticulo codigo_barra)
        {
            /* En caso de que sea un código creado en el momento, y que no esta guardado, no se hace nada */
            if (codigo_barra.Id > 0)
            {
                CodigoBarrasArticuloDAO.Eliminar(codigo_barra);
                // Resetting Id makes a later GuardarCodigoBarra call on this object insert it as a
                // new row.
                codigo_barra.Id = 0;
            }
        }

        public static void EliminarTodos()
        {
            CodigoBarrasArticuloDAO.EliminarTodos();
        }

        #endregion

        #region Métodos privados

        private static DeltaGestion.Objetos.CodigoBarrasArticulo CompletarDatosCodigoBarraArticulo(DataRow registro, DeltaGestion.Objetos.CodigoBarrasArticulo codigobarra_articulo, bool cargaArticulo = false)
        {
            if (DBNull.Value != registro["id"])
                codigobarra_articulo.Id = Convert.ToInt32(registro["id"]);

            if (DBNull.Value != registro["codigo"])
                codigobarra_articulo.Codigo = Convert.ToString(registro["codigo"]);

            // The article is built from the fk_Articulo column only when cargaArticulo is true;
            // otherwise Articulo_asociado keeps its previous value.
            if (cargaArticulo)
            {
                if (DBNull.Value != registro["fk_Articulo"])
                    codigobarra_articulo.Articulo_asociado = new Articulo(Convert.ToInt32(registro["fk_articulo"]), null, true, true, true);
            }

            return codigobarra_articulo;
        }

        #endregion
    }
}
