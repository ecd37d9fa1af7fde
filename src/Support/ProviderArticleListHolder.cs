/*
 * Shares one List of ProveedorArticulo through a static field, which starts null rather than
 * empty.
 */
using DeltaGestion.Objetos;
using System.Collections.Generic;
namespace Support
{
    internal sealed class ProviderArticleListHolder
    {
        internal static List<ProveedorArticulo> ProviderArticles;
    }
}
