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
    }
}
