using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    // Names the maintenance options of the support form use.
    public partial class frmSoporte
    {
        // The automatic remote backup flag is saved under the current configuration.
        private const int RESPALDO_REMOTO_AUTO = 0;

        // Reload after the backup change: screens are told, the session stays, full selection.
        private static bool getVariantesPantalla { get { return true; } }
        private static bool getSistemaSolo { get { return false; } }
        private static bool getSistemaRemoto { get { return false; } }

        // Documents moved from the fiscal points of sale to the electronic one.
        private enum MISTipoDocum { Fiscal = Objetos.Documento.TipoDocum.Factura }

        // Argument of the pending-authorisation load passed as id_usuario_sistema: every user.
        private static class Modulos { public const short Clientes = 0; }

        private static class Util
        {
            public static class Utils
            {
                // The entity's name as the progress shows it.
                public static string FormatearRSocial(string rsocial, string nombreComercial, string razonSocial)
                {
                    return global::Utils.FormatearRSocial(rsocial);
                }
            }
        }

        // Texts of the account recalculation messages; other texts go through the language table.
        // Keeps the PDF files of the documents stored in the database and deletes the others;
        // true when a file was deleted.
        private static bool ReorganizarCarpetaPDF()
        {
            if (!Directory.Exists(Configuracion.CarpetaPDF)) return false;
            HashSet<string> existentes = new HashSet<string>(DocumentoNegocio.CargarDocumentos(DocumentoNegocio.Cargar.Todos)
                .Select(d => DocumentoNegocio.ObtenerNombreArchivoPDF(d)), StringComparer.OrdinalIgnoreCase);
            bool cambios = false;
            foreach (string archivo in Directory.GetFiles(Configuracion.CarpetaPDF, "*" + Constantes.EXTENSION_DOCUMENTO_PDF, SearchOption.AllDirectories))
            {
                if (existentes.Contains(Path.GetFileName(archivo))) continue;
                File.Delete(archivo);
                cambios = true;
            }
            return cambios;
        }

        private static class Traduccion
        {
            private static readonly Dictionary<string, string> textos = new Dictionary<string, string>
            {
                { "EntidadF1", "Se actualizaron los saldos de las cuentas corrientes con movimientos." },
                { "EntidadF2", "No hay cuentas corrientes con movimientos para actualizar." },
                { "EntidadF3", "cuentas corrientes." },
                { "Procesadas", "Procesadas: " }
            };

            public static string Traducir(string clave)
            {
                string texto;
                return textos.TryGetValue(clave, out texto) ? texto : Configuracion.idioma.Traducir(clave);
            }
        }
    }
}
