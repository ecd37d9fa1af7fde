/*
 * Describes a scale, and its two lookup constructors fill this same instance by handing it to
 * BalanzaNegocio.ObtenerBalanza with the matching search kind.
 */
using System;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public class Balanza
    {
        /// <summary>
        /// Constructor vacio.
        /// </summary>
        public Balanza()
        {
        }

        /// <summary>
        /// Constructor para obtener una balanza por <paramref name="id"/>.
        /// </summary>
        public Balanza(int id)
            : this()
        {
            // An id of zero or less skips the lookup, leaving an empty instance whose Id stays 0.
            if (id > 0) 
            {
                this.Id = id;
                Negocio.BalanzaNegocio.ObtenerBalanza(this, BalanzaNegocio.ObtenerBalanzaPor.Id);
            }
        }
        /// <summary>
        /// Constructor para obtener una balanza por <paramref name="identificacion"/>.
        /// </summary>
        public Balanza(string identificacion)
            : this()
        {
            // A null or empty identification skips the lookup, so every property keeps its default
            // value.
            if (!String.IsNullOrEmpty(identificacion)) 
            {
                this.Identificacion = identificacion;
                Negocio.BalanzaNegocio.ObtenerBalanza(this, BalanzaNegocio.ObtenerBalanzaPor.Identificacion);
            }
        }

        public int Id { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public string Identificacion { get; set; }
        public string Mascara_barcode { get; set; }
        public bool Barcode_gramos { get; set; }
    }
}
