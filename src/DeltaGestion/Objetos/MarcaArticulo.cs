/*
 * Represents an article brand that can be loaded by id, code or name through
 * MarcasArticuloNegocio. An id of zero stands for the generic brand and gets a placeholder name
 * instead of being loaded.
 */
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// Marca de articulo
    /// </summary>
    public class MarcaArticulo
    {
        public enum CargarPor {Codigo, Nombre}
        public MarcaArticulo() {
        }
        /// <summary>The generic brand (no brand set): Id 0 with its placeholder name.</summary>
        public static MarcaArticulo VariosMarcas { get { return new MarcaArticulo(CONSTANTE.CeroInt); } }
        public MarcaArticulo(int id_marca)
            : this()
        {
            Id = id_marca;
            // Only a positive id is loaded. If Id comes back as zero after the load, the brand is
            // treated as the generic one and given the placeholder name.
            if (Id > CONSTANTE.CeroInt)
            {
                MarcasArticuloNegocio.Cargar carga = MarcasArticuloNegocio.Cargar.PorID;
                DeltaGestion.Negocio.MarcasArticuloNegocio.CargarMarcaArticulo(this, carga);
                if (Id == CONSTANTE.CeroInt)
                {
                    this.setearNoEstablecida();
                }
            }
            else if (id_marca == CONSTANTE.CeroInt)
            {
                this.setearNoEstablecida();
            }
        }
        public MarcaArticulo(string valor, CargarPor por = CargarPor.Nombre)
            : this()
        {
            // An empty value leaves all fields at their defaults. Otherwise the value is written
            // to Codigo or Nombre before the load, because the loader looks the brand up by that
            // field.
            if (!string.IsNullOrEmpty(valor))
            {
                switch (por)
                {
                    case CargarPor.Codigo:
                        this.Codigo = valor;
                        DeltaGestion.Negocio.MarcasArticuloNegocio.CargarMarcaArticulo(this, MarcasArticuloNegocio.Cargar.PorCodigo);
                        break;
                    case CargarPor.Nombre:
                        this.Nombre = valor;
                        DeltaGestion.Negocio.MarcasArticuloNegocio.CargarMarcaArticulo(this, MarcasArticuloNegocio.Cargar.PorNombre);
                        break;
                    default:
                        break;
                }
            }
        }
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public decimal Factor_cambio { get; set; }
        private void setearNoEstablecida()
        {
            this.Nombre = "No establecida";
        }
    }
}
