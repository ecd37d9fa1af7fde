/*
 * Describes a sales representative with code, name and commission. The keyed constructors fill the
 * instance by handing it to RepresentanteNegocio.CargarRepresentante.
 */
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public class Representante
    {
        public Representante()
        {

        }

        /// <summary>
        /// Only a non-blank code triggers the lookup by code; a blank or null code leaves just
        /// Codigo set.
        /// </summary>
        public Representante(string codigo)
            : this()
        {
            Codigo = codigo;
            if (!string.IsNullOrWhiteSpace(Codigo))
            {
                Representante DatosRepresentante = RepresentanteNegocio.CargarRepresentante(this, RepresentanteNegocio.Cargar.Codigo);
            }
        }

        /// <summary>
        /// Ids of 0 or below skip the lookup and keep only Id.
        /// </summary>
        public Representante(short id)
            : this()
        {
            Id = id;
            if (Id > 0)
            {
                Representante DatosRepresentante = RepresentanteNegocio.CargarRepresentante(this, RepresentanteNegocio.Cargar.Id);
            }
        }

        public short Id { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }

        /// <summary>
        /// Joins the non-blank parts: Codigo "R01" with Nombre "Norte" gives "R01 - Norte", a name
        /// alone gives the name, and both blank give an empty string.
        /// </summary>
        public string CodigoNombre
        {
            get
            {
                string dato = string.Empty;

                if (!string.IsNullOrWhiteSpace(Codigo))
                {
                    dato = Codigo;
                }

                if (!string.IsNullOrWhiteSpace(Nombre))
                {
                    if (!string.IsNullOrWhiteSpace(dato))
                    {
                        dato = dato + " - " + Nombre;
                    }
                    else
                    {
                        dato = Nombre;
                    }
                }
                return dato;
            }
        }
        public decimal Comision { get; set; }
    }
}
