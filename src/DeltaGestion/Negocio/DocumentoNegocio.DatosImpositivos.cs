using System;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Campos y textos del archivo de datos impositivos de recibos. Sus valores son los textos de la
        /// tabla oculta que también llena los encabezados (ResourceStrings): no forman parte de las fuentes.
        /// </summary>
        private static class DatosImpositivosCSV
        {
            public static string DESCRIP { get { return Oculto("DESCRIP"); } }
            public static string IIBB_CATAMARCA { get { return Oculto("IIBB_CATAMARCA"); } }
            public static string IIBB_CATAMARCA_CLIENTE { get { return Oculto("IIBB_CATAMARCA_CLIENTE"); } }
            public static string IIBB_CATAMARCA_PELMEZA { get { return Oculto("IIBB_CATAMARCA_PELMEZA"); } }
            public static string IIBB_SIRCREB { get { return Oculto("IIBB_SIRCREB"); } }
            public static string IIBB_TUCUMAN { get { return Oculto("IIBB_TUCUMAN"); } }
            public static string IIBB_TUCUMAN_CLIENTE { get { return Oculto("IIBB_TUCUMAN_CLIENTE"); } }
            public static string IIBB_TUCUMAN_PELMEZA { get { return Oculto("IIBB_TUCUMAN_PELMEZA"); } }
            public static string NOTA_CREDITO { get { return Oculto("NOTA_CREDITO"); } }
            public static string NOTA_DEBITO { get { return Oculto("NOTA_DEBITO"); } }
            public static string NUMERO_COMPROBANTE { get { return Oculto("NUMERO_COMPROBANTE"); } }
            public static string SIRCREB { get { return Oculto("SIRCREB"); } }
            public static string SIRCREB_CLIENTE { get { return Oculto("SIRCREB_CLIENTE"); } }
            public static string TIPO_DESC { get { return Oculto("TIPO_DESC"); } }
            public static string TIPO_ENTIDAD { get { return Oculto("TIPO_ENTIDAD"); } }

            private static string Oculto(string campo)
            {
                throw new NotSupportedException("DatosImpositivosCSV." + campo + ": the hidden string table is not part of the sources.");
            }
        }

        /// <summary>Textos de tipo de entidad de las filas del archivo de recibos.</summary>
        private static class AdministracionSincro
        {
            public static class FormFiscalResource
            {
                public const string Cliente = "Cliente";
            }

            public static class Nombres
            {
                public const string Proveedor = "Proveedor";
            }
        }
    }
}
