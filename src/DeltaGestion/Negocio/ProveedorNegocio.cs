using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Business rules for the supplier linked to an article.
    /// </summary>
    internal static class ProveedorNegocio
    {
        /// <summary>
        /// Supplier a new article starts with: none (a new, unsaved supplier with Id 0).
        /// </summary>
        public static Proveedor ProveedorDefecto
        {
            get { return new Proveedor(); }
        }
    }
}
