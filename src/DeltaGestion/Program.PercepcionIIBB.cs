using System;

namespace DeltaGestion
{
    /// <summary>
    /// Values of Program read by the invoicing and purchase-import forms.
    /// </summary>
    internal static partial class Program
    {
        /// <summary>Test mode; never switched on, so documents are the real ones.</summary>
        public static bool ModoTest = false;

        // Texts of the IIBB perception label.
        public const string TIPO_PERCEPCION_IIBB = "Percepción IIBB";
        public const string PERCEPCION_IIBB = "Percepción IIBB ";
        public const string SIN_PERCEPCION_IIBB = "Sin percepción IIBB";

        /// <summary>Error log text; EXCEP is replaced by the exception message.</summary>
        public const string EXCEPCION = "Error al revisar el padrón de IIBB: EXCEP";

        /// <summary>
        /// Registry type the invoice looks its IIBB perception up in: the padron file's type code of a
        /// perception registry ("aj"; "ai" is a withholding one, see frmImportarPadronIIBB), stored
        /// as tipo_padron by the import.
        /// </summary>
        public const string PadronIIBBServices = "aj";
    }
}
