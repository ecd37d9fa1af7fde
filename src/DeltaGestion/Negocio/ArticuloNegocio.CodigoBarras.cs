using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    public partial class ArticuloNegocio
    {
        /// <summary>
        /// EAN-13 for an article without barcode: the company's EAN prefix, the article id padded
        /// with zeros to 12 digits, and the check digit. Empty when the article is not stored or
        /// prefix and id do not fit in 12 digits.
        /// </summary>
        public static string GenerarCodigoBarras(Articulo articulo)
        {
            string prefijo = Configuracion.Parametros.Prefijo_ean.ToString();
            string id = articulo.Id.ToString();
            if (articulo.Id < 1 || prefijo.Length + id.Length > 12)
                return string.Empty;
            string codigo = prefijo + id.PadLeft(12 - prefijo.Length, '0');
            return codigo + ObtenerDigitoVerificadorEan13(codigo + "0");
        }
    }
}
