/*
 * Holds the data of a VAT book report: the heading text for each column, the detail rows, the
 * summary blocks and the running totals across all rows. It has no methods, so whatever builds the
 * report sets these fields and lists from outside. The nested row and summary types are plain
 * property bags that carry the same amounts per row and per summary, with five taxed-amount slots
 * each.
 */
using System.Collections.Generic;

namespace DeltaGestion.Objetos
{
    public class ReporteIVA
    {
        public string Columna_Fecha = "Fecha";
        public string Columna_Documento = "Documento";
        public string Columna_Letra = "Letra";
        public string Columna_Impreso = "Impreso";
        public string Columna_Cliente = "Cliente";
        public string Columna_Total = "Total";

        /// <summary>
        /// Unlike the fixed headings above, these start empty and carry no text until something
        /// assigns them.
        /// </summary>
        public string Columna_No_gravado = string.Empty;
        public string Columna_Gravado_1 = string.Empty;
        public string Columna_Gravado_2 = string.Empty;
        public string Columna_Gravado_3 = string.Empty;
        public string Columna_Gravado_4 = string.Empty;
        public string Columna_Gravado_5 = string.Empty;

        public string Columna_Percepciones = string.Empty;
        public string Columna_IVA = "IVA";

        /// <summary>
        /// This list and the two below have no initializer, so they are null until assigned; code
        /// that adds to them must create them first.
        /// </summary>
        public List<string> letras_documentos;

        public List<ReporteIVA_Fila> FilasReporte;

        public List<ReporteIVA_Datos> DatosReporte;

        /// <summary>
        /// Decimal fields start at 0, so these totals can be added to without being reset.
        /// </summary>
        public decimal total_no_gravado, total_gravado, total_percepciones, total_percepciones_iibb, total_percepciones_iva, total_percepciones_ganancias;

        public decimal total_iva;

        public short total_columnas_gravados;

        /// <summary>
        /// One detail row. The single Cliente heading covers two properties here, the CUIT and the
        /// business name, and the combined Percepciones amount sits beside separate totals for each
        /// kind.
        /// </summary>
        public class ReporteIVA_Fila
        {
            public ReporteIVA_Fila() { }

            public int Id { get; set; }
            public string Fecha { get; set; }
            public string Documento { get; set; }
            public string Letra { get; set; }
            public string Impreso { get; set; }
            public string ClienteCUIT { get; set; }
            public string ClienteRSocial { get; set; }
            public decimal Total { get; set; }
            public decimal No_gravado { get; set; }
            public decimal Gravado_1 { get; set; }
            public decimal Gravado_2 { get; set; }
            public decimal Gravado_3 { get; set; }
            public decimal Gravado_4 { get; set; }
            public decimal Gravado_5 { get; set; }
            public decimal Percepciones { get; set; }
            public decimal Total_PercepcionIIBB { get; set; }
            public decimal Total_PercepcionIVA { get; set; }
            public decimal Total_PercepcionGanancias { get; set; }
            public decimal Total_IVA { get; set; }
        }

        /// <summary>
        /// One titled block of totals. tipos_percepciones is null until set, because the
        /// constructor leaves it unassigned.
        /// </summary>
        public class ReporteIVA_Datos
        {
            public ReporteIVA_Datos() { }

            public string titulo { get; set; }
            public decimal total_documento { get; set; }
            public decimal total_no_gravado { get; set; }
            public decimal total_gravado_1 { get; set; }
            public decimal total_gravado_2 { get; set; }
            public decimal total_gravado_3 { get; set; }
            public decimal total_gravado_4 { get; set; }
            public decimal total_gravado_5 { get; set; }
            public decimal total_percepciones { get; set; }
            public decimal total_percepciones_iibb { get; set; }
            public decimal total_percepciones_iva { get; set; }
            public decimal total_percepciones_ganancias { get; set; }
            public decimal total_iva { get; set; }
            public decimal total_gravado { get; set; }
            public List<DocumentoTributo.TipoTributo> tipos_percepciones { get; set; }
        }
    }
}
