/*
 * A supplier is an Entidad with a list of the articles it supplies. Its id constructor loads the
 * shared entity data the same way the Entidad id constructor does.
 */
using DeltaGestion.Negocio;
using System.Collections.Generic;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Representación de datos de un proveedor en la relación artículo/proveedor
    /// </summary>
    public class Proveedor : Entidad
    {
        /// <summary>
        /// Starts empty. The constructors do not fill it.
        /// </summary>
        public List<Articulo> Articulos = new List<Articulo>();
        public Proveedor() { }
        /// <summary>
        /// It chains to this(), which runs the Entidad defaults, then loads by id with no guard, so
        /// a zero id is also passed to CargarEntidades.
        /// </summary>
        public Proveedor(int id,
                        bool CargaTelefonos = true,
                        bool CargaProvincia = true,
                        bool CargaPais = true,
                        bool CargaCondicionVenta = true,
                        bool CargaListaPrecio = true)
            : this()
        {
            Id = id;
            bool CargaRepresentante = false;
            EntidadNegocio.Cargar carga = EntidadNegocio.Cargar.PorId;
            EntidadNegocio.CargarEntidades(this, carga, CargaTelefonos, CargaProvincia, CargaPais,
                CargaCondicionVenta, CargaListaPrecio, CargaRepresentante);
        }
    }
}
