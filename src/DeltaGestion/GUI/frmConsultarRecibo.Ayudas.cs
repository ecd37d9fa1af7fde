namespace DeltaGestion.GUI
{
    // Names the receipt e-mail piece (EnviarPorEmail) uses.
    public partial class frmConsultarRecibo
    {
        private static partial class Messages
        {
            public const string ERROR = Mensajes.msgTituloError;
        }

        private static partial class Cadena
        {
            // True when the text is missing or empty.
            public static bool VerificarNulo(string texto) { return string.IsNullOrEmpty(texto); }
        }

        private static class DataBaseRelatedTools
        {
            // Message shown when the data a document of the given kind needs could not be found.
            public static string NoHaySQLForReportString(string documentos)
            {
                return "No se encontraron los datos del punto de venta de los " + documentos + ".";
            }
        }
    }
}
