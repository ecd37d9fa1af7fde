using System;
using System.Collections.Generic;
using DeltaGestion.Objetos;
using System.Data;
using DeltaGestion.DAO;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Business rules for article photos; every read goes through CompletarDatosFotografiaArticulo,
    /// so a null column leaves the matching property as it was.
    /// </summary>
    public class FotografiaArticuloNegocio
    {
        public enum Cargar
        {
            Por_ID, Por_IDArticulo, Por_Checksum,
            // Names the callers use for the same loads.
            ConArticulo = Por_IDArticulo, ChecksumFotografia = Por_Checksum
        };

        /// <summary>
        /// Carga la lista de fotografias de un artículo
        /// </summary>
        /// <param name="id_articulo">ID del artículo que posee el grupo de fotografías a obtener</param>
        /// <returns>Retorna un objeto List del tipo FotografiaArticulo</returns>
        public static List<FotografiaArticulo> CargarFotografiasArticulo(Cargar por, int id_articulo = 0)
        {
            List<FotografiaArticulo> fotografias = new List<FotografiaArticulo>();
            System.Data.DataTable dt = null;

            // Carga la tabla por ID, si el parámetro solicitado existe
            if (por == Cargar.Por_ID)
                dt = FotografiaArticuloDAO.ObtenerFotografiasPorIDArticulo(id_articulo);

            if (dt != null)
                if (dt.Rows.Count > 0)
                    foreach (DataRow registro in dt.Rows)
                        fotografias.Add(CompletarDatosFotografiaArticulo(registro, new FotografiaArticulo()));

            return fotografias;
        }

        /// <summary>
        /// Retorna un objeto del tipo FotografiaArticulo cargado con los datos de la fotografia seleccionada
        /// </summary>
        /// <param name="id_fotografia">ID de la fotografia que se desea cargar</param>
        /// <returns>Retorna un objeto del tipo FotografiaArticulo cargado con los datos de la fotografia seleccionada</returns>
        public static FotografiaArticulo CargarFotografiaArticulo(Cargar por, FotografiaArticulo fotografia, int id_fotografia = 0, string checksum = null)
        {
            System.Data.DataTable dt = null;
            
            // Consulta el tipo de parámetro para el que se efectúa la consulta, posteriormente carga la tabla "dt" con los datos obtenidos
            try
            {
                // Por_IDArticulo has no case, so it leaves dt null and the object comes back
                // unchanged.
                switch (por)
                {
                    case Cargar.Por_ID:
                        dt = FotografiaArticuloDAO.ObtenerFotografiaPorID(id_fotografia);
                        break;
                    case Cargar.Por_Checksum:
                        dt = FotografiaArticuloDAO.ObtenerFotografiaPorChecksum(checksum);
                        break;
                }
            }
            catch { }

            // Carga los datos al objeto "fotografia" solo si ya se ha cargado la consulta a "dt" correctamente
            if (dt != null)
                if (dt.Rows.Count > 0)
                    fotografia = CompletarDatosFotografiaArticulo(dt.Rows[0], fotografia);

            return fotografia;
        }

        /// <summary>
        /// Id above zero means the photo already exists and is updated; otherwise it is inserted
        /// and the new id is written back to the object.
        /// </summary>
        public static int GuardarFotografia(int id_articulo, FotografiaArticulo fotografia)
        {
            if (fotografia.Id > 0)
                FotografiaArticuloDAO.Actualizar(fotografia);
            else
                fotografia.Id = FotografiaArticuloDAO.Insertar(id_articulo, fotografia);

            return fotografia.Id;
        }

        public static void EliminarFotografia(FotografiaArticulo fotografia)
        {
            if (fotografia.Id > 0)
            {
                FotografiaArticuloDAO.Eliminar(fotografia);
                // Resetting the id means a later GuardarFotografia on the same object inserts it
                // again instead of updating a deleted row.
                fotografia.Id = 0;
            }
        }

        /// <summary>
        /// Completa el objeto "fotografia_articulo" con los datos del objeto (Registro DataRow) "Registro"
        /// </summary>
        /// <param name="registro">Fila del tipo "DataRow", de donde se obtendrán los datos de la fotografía</param>
        /// <param name="fotografia_articulo">Objeto del tipo "FotografiaArticulo", donde se escribirán los datos obtenidos de "fila"</param>
        /// <returns>Retorna un objeto del tipo FotografiaArticulo que contiene los datos obtenidos de "fila"</returns>
        private static FotografiaArticulo CompletarDatosFotografiaArticulo(DataRow registro, FotografiaArticulo fotografia_articulo)
        {
            // Comprueba que ninguno de los campos sea nulo antes de desempaquetar el "DataRow"
            if (DBNull.Value != registro[ColumnasFotografiaArticulo.id.ToString()])
                fotografia_articulo.Id = Convert.ToInt32(registro[ColumnasFotografiaArticulo.id.ToString()]);

            if (DBNull.Value != registro[ColumnasFotografiaArticulo.descripcion.ToString()])
                fotografia_articulo.Descripcion = Convert.ToString(registro[ColumnasFotografiaArticulo.descripcion.ToString()]);

            // The column is cast straight to byte[], so it must hold binary data or the cast
            // throws.
            if (DBNull.Value != registro[ColumnasFotografiaArticulo.fotografia.ToString()])
                fotografia_articulo.Fotografia = (byte[])(registro[ColumnasFotografiaArticulo.fotografia.ToString()]);

            if (DBNull.Value != registro[ColumnasFotografiaArticulo.checksum.ToString()])
                fotografia_articulo.Checksum = Convert.ToString(registro[ColumnasFotografiaArticulo.checksum.ToString()]);

            return fotografia_articulo;
        }
    }
}
