namespace DeltaGestion.GUI
{
    public partial class frmAltaDocumento
    {
        /// <summary>The part of the date (day, month or year) being edited in dtpFecha.</summary>
        public enum DatePart
        {
            Day,
            Month,
            Year
        }

        /// <summary>Entity ids with a special meaning: 0 is a customer that was not informed.</summary>
        private enum EntidadesEspeciales
        {
            NOINFORMADO = 0
        }

        /// <summary>Texts of the totals messages.</summary>
        private static class Tags
        {
            public const string strAltaDocumento = "Alta de documento";
            public const string strRestablecerMontos = "¿Restablecer los montos del documento?";
            public const string strImporteVacio = "Ingrese un importe.";
            public const string strImporteCero = "El importe no puede ser cero.";
            public const string conAdvertencia = "Advertencia";
        }
    }
}
