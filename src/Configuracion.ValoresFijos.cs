/// <summary>
/// Fixed values of Configuracion that its callers use: widths and fill characters of printed
/// numbers, formats and document letters.
/// </summary>
public partial class Configuracion
{
    // A document number prints as 4 digits of point of sale and 8 of number, zero filled
    // (Documento.Impreso_formateado).
    public const int AnchoImpresionPuntoVenta = 4;
    public const char CaracterRellenoImpresionPuntoVenta = '0';
    public const int AnchoImpresionNumeroDocumentoExterno = 8;
    public const char CaracterRellenoImpresionNumeroDocumentoExterno = '0';

    /// <summary>Whole numbers with thousands separators, like FormatoNumericoSistema without decimals.</summary>
    public static string FormatoNumericoEntero = "#,##0";

    /// <summary>CAE expiry date as the eight digits AFIP uses (yyyyMMdd).</summary>
    public const string FormatoFechaCAE = "yyyyMMdd";

    // Fiscal document letters.
    public const string CodigoLetraFiscal_A = "A";
    public const string CodigoLetraFiscal_B = "B";
    public const string CodigoLetraFiscal_C = "C";

    // Letters offered as filter of the VAT book.
    public const string ColumnaA = "A";
    public const string ColumnaB = "B";
    public const string ColumnaC = "C";
    public const string ColumnaM = "M";
    public const string ColumnaR = "R";
    public const string ColumnaX = "X";

    /// <summary>
    /// Column names of the table of articles touched by a price update; the grid shows them as
    /// headers and finds its columns by them.
    /// </summary>
    public static class columnasDgvArticulosAfectados
    {
        public const string Rubro = "Rubro";
        public const string Marca = "Marca";
        public const string ListaPrecio = "Lista de precios";
        public const string Descripcion = "Descripción";
        public const string PrecioActual = "Precio actual";
        public const string NuevoPrecio = "Precio nuevo";
    }

    /// <summary>Start of the tooltips of the price columns (" actual" / " nuevo" follow).</summary>
    public const string dgvProductosCambiarPrecio_tooltipColumnaPrecio = "Precio";

    // Last choices of the pending-debt list, kept in _VariablesClave. Defaults: debt of sales
    // (ReporteDeudaPor.Ventas), a 0-day date filter, entities ordered by business name and no
    // minimum debt.
    public static int DeudaPor = (int)DeltaGestion.Objetos.Reportes.ReporteDeudaPor.Ventas;
    public static int UltimoFiltroDias = 0;
    public static int ReporteDeudaOrdenEntidades1 = (int)DeltaGestion.Objetos.Reportes.ReporteDeudaOrdenEntidades.PorRazonSocial;
    public static int ReporteDeudaOrdenEntidades2 = (int)DeltaGestion.Objetos.Reportes.ReporteDeudaOrdenEntidades.PorRazonSocial;
    public static int ReporteDeudaOrdenEntidades3 = (int)DeltaGestion.Objetos.Reportes.ReporteDeudaOrdenEntidades.PorRazonSocial;
    public static string ReporteFiltrosDeudaDesde = string.Empty;

    /// <summary>Fixed characters, separators and formats used when printing documents.</summary>
    public static class Constantes
    {
        public static class Caracteres
        {
            public const string Porcentaje = "%";
        }

        public static class Separadores
        {
            public const string Espacio = " ";
            public const string Guion = " - ";
        }

        public static class Formatos
        {
            /// <summary>Image formats handed to Utils.ImageToByteArray for report images.</summary>
            public static class ReporteImagenes
            {
                public static readonly System.Drawing.Imaging.ImageFormat Png = System.Drawing.Imaging.ImageFormat.Png;
            }
        }

        /// <summary>Texts printed around the AFIP voucher code of a fiscal document ("COD. 011").</summary>
        public static class Identificadores
        {
            public const string CodigoIzquierdaComprobanteFiscal = "COD. ";
            public const string CodigoDerechaComprobanteFiscal = "";
        }
    }

    /// <summary>Date column of the concurrent-task table (threads_concurrentes.fecha).</summary>
    public const string CampoFechaLog = "fecha";

    /// <summary>ValorRespaldoRemotoAutomatico when the automatic remote backup is on.</summary>
    public const int RemotoAutoOn = (int)ValoresRespaldoRemotoAutomatico.Activado;

    /// <summary>Values of ValorRespaldoRemotoAutomatico: on (Si) and off (No).</summary>
    public static class TipoRespaldoRemotoAutomatico
    {
        public const int Si = (int)ValoresRespaldoRemotoAutomatico.Activado;
        public const int No = (int)ValoresRespaldoRemotoAutomatico.Desactivado;
    }
}
