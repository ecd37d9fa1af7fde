using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public class CodigoBarrasArticulo
    {
        public CodigoBarrasArticulo()
        {
            // Guarantees Articulo_asociado is never null, so callers can read its Id without
            // checking.
            if (this.Articulo_asociado == null)
                this.Articulo_asociado = new Articulo();
        }

        /// <summary>
        /// Constructor que carga los componentes del codigo de barras 
        /// </summary>
        /// <param name="codigo"> codigo de barras a buscar </param>
        /// <param name="carga_articulo"> Si <c>TRUE</c> te carga el objeto de articulo, en caso <c>FALSE</c> solo el id </param>
        public CodigoBarrasArticulo(string codigo, bool carga_articulo = false)
            : this()
        {
            this.Codigo = codigo;
            // With a null or empty code nothing is loaded and the default empty article remains.
            if(!string.IsNullOrEmpty(this.Codigo))
                CodigoBarrasArticuloNegocio.CargarCodigoBarraArticulo(CodigoBarrasArticuloNegocio.Cargar.TODOS, this, Support.IntConstants.Get(20612), codigo, carga_articulo);

        }

        public int Id { get; set; }
        public string Codigo { get; set; }
        public Articulo Articulo_asociado { get; set; }

    }
}
