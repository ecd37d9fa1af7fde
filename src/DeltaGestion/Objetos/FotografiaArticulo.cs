using System;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Clase que representa un registro en la tabla "foto_articulo".
    /// </summary>
    /// <remarks>
    /// Se puede consultar registros de esta tabla por medio de la Clase FotografiaArticuloNegocio.
    /// </remarks>
    public class FotografiaArticulo
    {
        /// <summary>
        /// Crea un nuevo objeto de tipo FotografiaArticulo.
        /// </summary>
        public FotografiaArticulo() { }

        /// <summary>
        /// Crea un nuevo objeto de tipo FotografiaArticulo y carga la fotografía con el checksum especificado.
        /// </summary>
        /// <param name="checksum">Checksum de la fotografía a cargar.</param>
        public FotografiaArticulo(String checksum) : this()
        {
            // Checksum is stored before the check, so a null or empty value is kept but nothing is
            // loaded.
            Checksum = checksum;
            if (!String.IsNullOrEmpty(Checksum))
            {
                // Passes this instance to be filled by checksum; the returned reference is not
                // used afterwards.
                FotografiaArticulo fotografiaArticulo = FotografiaArticuloNegocio.CargarFotografiaArticulo(
                    FotografiaArticuloNegocio.Cargar.ChecksumFotografia, this, checksum: Checksum);
            }
        }

        #region Propiedades

        /// <summary>
        /// Número de identificación de la fotografía del producto.
        /// Campo auto numérico, clave primaria de la tabla.
        /// </summary>
        public Int32 Id { get; set; }

        /// <summary>
        /// Objeto que almacena en el sistema los archivos (fotografías, reportes, etc.).
        /// </summary>
        public Byte[] Fotografia { get; set; }

        /// <summary>
        /// Descripción de la fotografía del producto.
        /// </summary>
        public String Descripcion { get; set; }


        /// <summary>
        /// Checksum used as the lookup key when loading the photo.
        /// </summary>
        public string Checksum { get; set; }

        #endregion Propiedades
    
    }
}
