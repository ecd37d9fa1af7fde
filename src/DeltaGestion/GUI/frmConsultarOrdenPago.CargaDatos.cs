namespace DeltaGestion.GUI
{
    using System.Windows.Forms;

    using Microsoft.Reporting.WinForms;

    using DeltaGestion.Objetos;
    using DeltaGestion.Negocio;

    partial class frmConsultarOrdenPago
    {
        /// <summary>
        /// True when the given document is the parent of the consulted order, matched by Id.
        /// </summary>
        private bool MatchesParentDocument(Documento documento)
        {
            return documento.Id == OrdenPagoConsultada.Id_documento_padre;
        }

        // Tag of the inputs that stay read-only while an order is consulted.
        private static class ControlEstados
        {
            public const string Listening = "Listening";
        }

        // Text helpers of the PDF export message (ExportarOrdenPagoPDF).
        private static class DeltaHelpers
        {
            public static class DeltaString
            {
                // The exported file's path as it is placed in the message, after "exportado a".
                public static string IdentificarRutaHTML(string ruta) { return " " + ruta; }
            }
        }

        // Imputing and un-imputing the order need the imputation permission.
        private void CargarPermisosEspeciales(Control formulario, bool permite_imputar)
        {
            btnImputar.Enabled = permite_imputar;
            btnDesimputar.Enabled = permite_imputar;
        }
    }
}
