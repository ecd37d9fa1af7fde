namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA_2021 : FormEx
    {
        /// <summary>Date format of the period shown in the report header.</summary>
        private const string FORMATO_FECHA = "dd/MM/yyyy";

        /// <summary>Names of the grid columns the grid generates from ReporteIVA2021_Fila.</summary>
        private static class RNI_IVA_Col
        {
            public const string ID = "Id";
            public const string FECHA = "Fecha";
            public const string DOCUMENTO = "Tipo_documento";
            public const string LETRA = "Letra";
            public const string IMPRESO = "Impreso";
            public const string CUIT = "ClienteCUIT";
            /// <summary>ReporteIVA2021_Fila has no VAT condition column, so this case matches none.</summary>
            public const string CONDICION_IVA = "CondicionIVA";
            public const string TOTAL = "Total";
            public const string GRAVADO = "Gravado";
            public const string NO_GRAVADO = "No_gravado";
            public const string EXENTO = "Exento";
            public const string IMP_INTERNOS = "Impuestos_internos";
            public const string IVA_21 = "Total_IVA_21";
            public const string IVA_10_5 = "Total_IVA_10_5";
            public const string IVA_27 = "Total_IVA_27";
            public const string IVA_5 = "Total_IVA_5";
            public const string PERCEP = "Total_Percepciones";
        }

        /// <summary>Parameter names of the VAT book report (title, period, totals and the marks of the columns with movements).</summary>
        private static class TicketTemplate
        {
            public const string TITULO_TICKET = "titulo";
            public const string DESDE = "desde";
            public const string HASTA = "hasta";
            public const string TOTAL_FACTURADO = "total_facturado";
            public const string TOTAL_GRAVADO = "total_gravado";
            public const string TOTAL_NO_GRAVADO = "total_no_gravado";
            public const string TOTAL_EXENTO = "total_exento";
            public const string TOTAL_IMP_INTERNOS = "total_imp_internos";
            public const string TOTAL_IVA_21 = "total_iva_21";
            public const string TOTAL_IVA_10_5 = "total_iva_10_5";
            public const string TOTAL_IVA_27 = "total_iva_27";
            public const string TOTAL_IVA_5 = "total_iva_5";
            public const string TOTAL_PERCEPCIONES = "total_percepciones";
            public const string MOVIMIENTOS_GRAVADO = "movimientos_gravado";
            public const string MOVIMIENTOS_NO_GRAVADO = "movimientos_no_gravado";
            public const string MOVIMIENTOS_EXENTO = "movimientos_exento";
            public const string MOVIMIENTOS_IMP_INTERNOS = "movimientos_imp_internos";
            public const string MOVIMIENTOS_IVA_21 = "movimientos_iva_21";
            public const string MOVIMIENTOS_IVA_10_5 = "movimientos_iva_10_5";
            public const string MOVIMIENTOS_IVA_27 = "movimientos_iva_27";
            public const string MOVIMIENTOS_IVA_5 = "movimientos_iva_5";
            public const string MOVIMIENTOS_PERCEPCIONES = "movimientos_percepciones";
        }

        private static class TitulosVentasVentasConstantes
        {
            /// <summary>Title of the sales VAT book; also the name of its report definition.</summary>
            public const string TITULO_IVA = "Libro IVA Ventas";
        }

        private static class Defines
        {
            /// <summary>Decimals kept when rounding the totals (thousandths).</summary>
            public const short DECIMAL_BASE_1000 = 3;
        }

        private sealed class Delta
        {
            /// <summary>The messages ask for at least 2 rows before printing or showing the report.</summary>
            public const int FILAS_MINIMAS_PARA_EXPORTAR = 2;
            public const string SIMBOLO_CHECK = "\u2713";
            public const string REPORTE_IVA = TitulosVentasVentasConstantes.TITULO_IVA;

            public enum TipoImpresion { Normal, Matricial }

            private static readonly Delta instancia = new Delta();
            public static Delta GetInstance() { return instancia; }

            /// <summary>No setting in the sources chooses matrix printing, so it stays Normal.</summary>
            public TipoImpresion ImprimirDirectamente = TipoImpresion.Normal;
        }
    }
}
