using System.Windows.Forms;
using System.Xml;

namespace DeltaGestion.Objetos.AFIP
{
    internal static class Exportar
    {
        /// <summary>
        /// Checks the documents downloaded from the fiscal printer: OK when the XML holds at least
        /// one Documentos/documento node, No otherwise.
        /// </summary>
        public static DialogResult CheckDocumentos(XmlDocument documentos)
        {
            if (documentos == null || documentos.SelectNodes("Documentos/documento").Count == 0)
                return DialogResult.No;
            return DialogResult.OK;
        }
    }
}
