using System.Xml;

namespace DeltaGestion.Objetos.AFIP
{
    /// <summary>
    /// Reading of values from the XML the Hasar printer returns for a downloaded receipt.
    /// </summary>
    internal static class XmlExtension
    {
        /// <summary>Asks for the text of the node itself rather than of a named descendant.</summary>
        public const string VALOR_NODO = "";

        /// <summary>
        /// Text of the first descendant element of nodo named nombre, or of nodo itself when
        /// nombre is VALOR_NODO; null when there is no such element.
        /// </summary>
        public static string ElementDescendantValueOf(XmlNode nodo, string nombre)
        {
            if (string.IsNullOrEmpty(nombre))
                return nodo.InnerText;
            foreach (XmlNode hijo in nodo.SelectNodes(".//*"))
            {
                if (hijo.LocalName == nombre)
                    return hijo.InnerText;
            }
            return null;
        }
    }
}
