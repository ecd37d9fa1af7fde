using System.Collections.Generic;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmNuevoRemito
    {
        /// <summary>
        /// Names of the line-item grid columns read by the grid events: the names this form's
        /// pieces use ("Cantidad", "Precio"), otherwise those the core constants give to the
        /// document grids.
        /// </summary>
        private static class ColumnasSimple
        {
            public const string Articulo = Constantes.docItemDetalle_ColumnIndex;
            public const string Cantidad = Constantes.CANTIDAD_DOCUMENTO;
            public const string Precio = "Precio";
            public const string PorcBonificacion = Constantes.BONIFICACION_DOCUMENTO;
            public const string ImporteBonif = "Importe_bonificacion";
        }

        public const string TasaIVA = Constantes.PORCENTAJE_IVA_DOCUMENTO;

        private static class Constants
        {
            public const string COLUMNA_ARTICULO = ColumnasSimple.Articulo;
            public const string COLUMNA_CANTIDAD = ColumnasSimple.Cantidad;
        }

        /// <summary>
        /// Keys sent to leave a grid combo box with its value taken.
        /// </summary>
        private const string TeclasComboBox = "{ENTER}";

        /// <summary>
        /// Keys sent when the empty part of the grid is clicked during an edit, so the edit is
        /// confirmed.
        /// </summary>
        private const string TeclasClickGrilla = "{ENTER}";

        /// <summary>
        /// Texts of this form's messages, by key.
        /// </summary>
        private static class Helper
        {
            private static readonly Dictionary<string, string> textos = new Dictionary<string, string>
            {
                { "ITEMS_MAX", "El remito admite como máximo {0} ítems." }
            };

            public static string GetResource(string clave, params object[] valores)
            {
                return string.Format(textos[clave], valores);
            }
        }

        /// <summary>
        /// Emission types of the points of sale: a fiscal printer, or the blank-paper point of
        /// sale (DatosGenerales.punto_venta_blanco) the note falls back to.
        /// </summary>
        private static class EMISION
        {
            public const short FISCALIZADA = (short)PuntoVenta.TipoEmision.Fiscal;
            public const short NO_FISCALIZADA = (short)PuntoVenta.TipoEmision.PapelBlanco;
        }

        /// <summary>
        /// Values written to a line when the source document has none.
        /// </summary>
        private static class DefaultDatabaseValue
        {
            public const string StringValue = "";
        }

        private static class DefaultNumericValueAllDB
        {
            public const double doubleValue = 0;
        }

        // A document found to be attached to the note is loaded with what CargarDocumento reads
        // from it: point of sale, customer and items; its VAT lines and receipt payments are not
        // used.
        private bool CargarUltimoPuntoVentaEditado() { return true; }
        private bool CargarUltimoModoBusquedaEditado() { return true; }
        private bool CargarUltimoTipoDocumentoEditado() { return false; }
        private bool CargarUltimoVendedorEditado() { return true; }
        private bool CargarUltimaCajaEditada() { return false; }
    }
}
