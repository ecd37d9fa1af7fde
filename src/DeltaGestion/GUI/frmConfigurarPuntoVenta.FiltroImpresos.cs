/*
 * Tests whether an Impreso's Tipodocum equals the document type currently selected in cmbImpresos.
 */
using System.Windows.Forms;
using System.Web.Services.Protocols;
using ExcelDataReader;
using System.IO.Ports;
using DeltaGestion.Objetos;
using BarcodeLib;
namespace DeltaGestion.GUI
{
    public partial class frmConfigurarPuntoVenta : FormEx
    {
        private bool MatchesSelectedDocumentType(Impreso i)
        {
            // SelectedValue must be a boxed Documento.TipoDocum; unboxing null or another type
            // throws before the short comparison.
            return i.Tipodocum == (short)(Documento.TipoDocum)cmbImpresos.SelectedValue;
        }
    }
}
