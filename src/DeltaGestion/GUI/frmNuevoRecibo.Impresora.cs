using System.Drawing.Printing;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRecibo
    {
        /// <summary>Printer chosen for the receipt print-out and the paper trays it can name.</summary>
        private static class ImpressionEngine
        {
            /// <summary>Printer the next DocumentPrinter job goes to.</summary>
            public static string NombreImpresoraPorDefecto;

            /// <summary>Loads the system's default printer settings and makes its printer the default one.</summary>
            public static PrinterSettings GetDefaultPrintSettings()
            {
                PrinterSettings predeterminada = new PrinterSettings();
                NombreImpresoraPorDefecto = predeterminada.PrinterName;
                return predeterminada;
            }

            public static class PaperSourceNames
            {
                public const PaperSourceKind UpperPaper = PaperSourceKind.Upper;
                public const PaperSourceKind LowerPaper = PaperSourceKind.Lower;
            }
        }

        /// <summary>Prints a prepared document on ImpressionEngine's printer through DocumentoNegocio.ImprimirDocumento.</summary>
        private class DocumentPrinter
        {
            // The tray is not passed on: the report viewer that ImprimirDocumento prints through
            // takes no paper source and prints from the printer's default tray.
            public void Print(Documento documento, PaperSourceKind bandeja, bool comandera80)
            {
                // SinEspecificar leaves the size to the document's point of sale.
                PuntoVenta.TamanosImpresionElectronica tamano = comandera80 ? PuntoVenta.TamanosImpresionElectronica.Comandera80
                                                                            : PuntoVenta.TamanosImpresionElectronica.SinEspecificar;
                DocumentoNegocio.ImprimirDocumento(documento, ImpressionEngine.NombreImpresoraPorDefecto, 1, tamano);
            }

            // The copy for continuous paper; the caller has already waited tiempo_espera before it.
            public void PrintDocContinuo(Documento documento, PaperSourceKind bandeja, bool comandera80, int tiempo_espera)
            {
                Print(documento, bandeja, comandera80);
            }
        }
    }
}
