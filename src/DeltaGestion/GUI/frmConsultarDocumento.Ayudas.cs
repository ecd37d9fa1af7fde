using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmConsultarDocumento
    {
        /// <summary>
        /// Module switches and voucher control of the main window read by this form. The modules
        /// were never switched on here, so they read as off, and the voucher control holds no
        /// document type.
        /// </summary>
        private static class MainPrincipal
        {
            public static bool cModCobranza = false;
            public static bool cModCheques = false;
            public static readonly ControlComprobante controlComprobante = new ControlComprobante();
        }

        private sealed class ControlComprobante
        {
            public readonly Documento ENTITY_Documento_Columns = new Documento();
        }

        /// <summary>
        /// User data used as a filter of the document lists. The documents are not split by
        /// company, so the company reads as empty (no filter).
        /// </summary>
        private static class User
        {
            public static DatosUsuario LeeUsuario(object operador)
            {
                return new DatosUsuario();
            }
        }

        private sealed class DatosUsuario
        {
            public string Compañia = string.Empty;
        }

        /// <summary>Captions of the sales messages.</summary>
        private static class rec
        {
            public static class RecursosDeVentas
            {
                public const string Error = "Error";
            }
        }

        /// <summary>Accented characters of the messages, written with the acute accent the Spanish texts use.</summary>
        private static class Caracteres
        {
            public static string ConAcentoAgudo(string texto)
            {
                return texto.Replace('à', 'á').Replace('è', 'é').Replace('ì', 'í').Replace('ò', 'ó').Replace('ù', 'ú');
            }
        }
    }
}
