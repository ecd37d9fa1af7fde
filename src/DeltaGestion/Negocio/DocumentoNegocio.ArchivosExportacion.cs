using System.Collections.Generic;
using DeltaGestion.Objetos;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Field separator of the CSV exports (the default of ExportarCSV).
        /// </summary>
        public const char csvDelimiter = ';';

        /// <summary>
        /// Names of the text file and of the archive made by the "Mis Comprobantes" exports.
        /// </summary>
        public const string ExportacionMisComprobantesNombreArchivoTXT = "MisComprobantes.txt";
        public const string ExportacionMisComprobantesNombreArchivoZIP = "MisComprobantes.zip";

        /// <summary>
        /// Every document type; callers remove the ones they accept to get the types to omit.
        /// </summary>
        public static List<Documento.TipoDocum> CargarTipoDocums()
        {
            return ObtenerTipoDocumsOmitidosDesdeTipoDocumsAceptados(new List<Documento.TipoDocum>());
        }
    }
}
