/*
 * Declares plain data holders for the program's reports. Each report class pairs a list of row
 * objects with a list of summary records that hold a title and totals, and most classes also carry
 * the header text for each column. Callers fill the lists and set the fields; these classes
 * compute no totals and run no queries. The only logic is the row comparison of the grouped
 * documents report. That comparison sorts by a column chosen through static properties shared by
 * every row, and it parses the text columns into numbers or dates before comparing them.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace DeltaGestion.Objetos {
    #region Reporte IVA 2021
    /// <summary>
    /// Holds the IVA report: document rows in FilasReporte, the totals record in DatosReporte, and
    /// the header text of each column. The headers are instance fields, so changing one on a report
    /// object leaves other report objects untouched.
    /// </summary>
    public class ReporteIVA2021 {
        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns it. Nothing in this class
        /// fills it.
        /// </summary>
        public List<string> letras_documentos;

        /// <summary>
        /// Header texts for the row grid. Like every field here they can be reassigned, so code
        /// that looks a column up by this text must read the current value rather than a literal.
        /// </summary>
        public string Columna_Fecha = "Fecha";
        public string Columna_Documento = "Documento";
        public string Columna_Letra = "Letra";
        public string Columna_Impreso = "Impreso";
        public string Columna_Cliente = "Cliente";
        public string Columna_Proveedor = "Proveedor";
        public string Columna_Total = "Total";
        public string Columna_Gravado = "Gravado";
        public string Columna_No_gravado = "No gravado";
        public string Columna_Exento = "Ex";
        public string Columna_Impuestos_internos = "IInt";
        public string Columna_IVA_21 = "IVA 21";
        public string Columna_IVA_10_5 = "IVA 10,5";
        public string Columna_IVA_27 = "IVA 27";
        public string Columna_IVA_5 = "IVA 5";
        public string Columna_Percepciones = "PercIVA";
        public string Columna_Percepciones_Ganancias = "PercGan";
        public string Columna_Percepciones_IIBB = "PercIIBB";
        public string Columna_Percepciones_IVA = "PercIVA";
        public string Columna_IVA = "IVA";

        /// <summary>
        /// Both lists start null. They must be assigned before rows or the totals record are added,
        /// or Add throws a NullReferenceException.
        /// </summary>
        public List<ReporteIVA2021_Fila> FilasReporte;
        public List<ReporteIVA2021_Datos> DatosReporte;
        /// <summary>Index in DatosReporte of the single totals record.</summary>
        public readonly int RPT_MEGA = 0;

        /// <summary>
        /// One document of the IVA report. Fecha is text, so its format is fixed when the row is
        /// filled, and comparing two rows by it compares characters, not dates.
        /// </summary>
        public class ReporteIVA2021_Fila {
            public int Id { get; set; }
            public string Fecha { get; set; }
            public string Tipo_documento { get; set; }
            public string Letra { get; set; }
            public string Impreso { get; set; }
            public string ClienteCUIT { get; set; }
            public string ClienteRSocial { get; set; }
            /// <summary>
            /// Amounts are decimal, so adding many rows keeps exact cents with no binary rounding
            /// drift.
            /// </summary>
            public decimal Total { get; set; }
            public decimal Gravado { get; set; }
            public decimal No_gravado { get; set; }
            public decimal Exento { get; set; }
            public decimal Impuestos_internos { get; set; }
            /// <summary>
            /// Each IVA rate has its own property. A new rate needs a new property here, a matching
            /// total and flag in ReporteIVA2021_Datos, and a new header field.
            /// </summary>
            public decimal Total_IVA_21 { get; set; }
            public decimal Total_IVA_10_5 { get; set; }
            public decimal Total_IVA_27 { get; set; }
            public decimal Total_IVA_5 { get; set; }
            public decimal Total_Percepciones { get; set; }
            public decimal Total_PercepcionIIBB { get; set; }
            public decimal Total_PercepcionIVA { get; set; }
            public decimal Total_PercepcionGanancias { get; set; }

            /// <summary>
            /// Matches the implicit parameterless constructor. Object initializers and
            /// reflection-based creation keep working even if another constructor is added.
            /// </summary>
            public ReporteIVA2021_Fila() { }
        }
        /// <summary>
        /// The totals record for the whole report, stored at index RPT_MEGA of DatosReporte. Each
        /// total_* amount and each existen_movimientos_con_* flag pairs by name with one amount
        /// column of the rows.
        /// </summary>
        public class ReporteIVA2021_Datos {
            public string titulo { get; set; }
            public decimal total_documentos { get; set; }
            public decimal total_gravado { get; set; }
            public decimal total_no_gravado { get; set; }
            public decimal total_exento { get; set; }
            public decimal total_imp_internos { get; set; }
            public decimal total_iva_todos { get; set; }
            public decimal total_iva_21 { get; set; }
            public decimal total_iva_10_5 { get; set; }
            public decimal total_iva_27 { get; set; }
            public decimal total_iva_5 { get; set; }
            public decimal total_percepciones { get; set; }
            public decimal total_percepciones_iibb { get; set; }
            public decimal total_percepciones_iva { get; set; }
            public decimal total_percepciones_ganancias { get; set; }
            /// <summary>
            /// This auto-property has no initializer, so it is null until assigned. Code reading it
            /// must check for null before iterating.
            /// </summary>
            public List<DocumentoTributo.TipoTributo> tipos_percepciones { get; set; }
            /// <summary>
            /// Every flag starts false on a new record. A column counts as having movements only
            /// after the filling code sets its flag to true.
            /// </summary>
            public bool existen_movimientos_con_gravado { get; set; }
            public bool existen_movimientos_con_no_gravado { get; set; }
            public bool existen_movimientos_con_exento { get; set; }
            public bool existen_movimientos_con_imp_internos { get; set; }
            public bool existen_movimientos_con_iva_21 { get; set; }
            public bool existen_movimientos_con_iva_10_5 { get; set; }
            public bool existen_movimientos_con_iva_27 { get; set; }
            public bool existen_movimientos_con_iva_5 { get; set; }
            public bool existen_movimientos_con_percepciones { get; set; }
        }
    }
    #endregion Reporte IVA 2021
    #region Reporte Impuestos Internos
    /// <summary>
    /// Holds the internal taxes report, with instance header fields like the IVA report. Its
    /// total_venta, total_imp_internos and total_documento fields share names with
    /// ReporteImpuestosInternos_Datos but are separate storage, so setting one does not update the
    /// other.
    /// </summary>
    public class ReporteImpuestosInternos {
        public List<string> letras_documentos;

        public decimal total_venta;
        public decimal total_imp_internos;
        public decimal total_documento;
        public short total_columnas_sin_total;

        public string Columna_Fecha = "Fecha";
        public string Columna_Documento = "Documento";
        public string Columna_Letra = "Letra";
        public string Columna_Impreso = "Impreso";
        public string Columna_Cliente = "Cliente";
        public string Columna_Venta = "Venta";
        public string Columna_ImpuestosInternos = "IInt";
        public string Columna_Total = "Total";

        /// <summary>
        /// Both lists are null until assigned.
        /// </summary>
        public List<ReporteImpuestosInternos_Fila> FilasReporte;
        public List<ReporteImpuestosInternos_Datos> DatosReporte;

        /// <summary>
        /// Venta, ImpInternos and Total are stored independently. This class does not check that
        /// Total equals Venta plus ImpInternos.
        /// </summary>
        public class ReporteImpuestosInternos_Fila {
            public int Id { get; set; }
            public string Fecha { get; set; }
            public string Documento { get; set; }
            public string Letra { get; set; }
            public string Impreso { get; set; }
            public string ClienteCUIT { get; set; }
            public string ClienteRSocial { get; set; }
            public decimal Venta { get; set; }
            public decimal ImpInternos { get; set; }
            public decimal Total { get; set; }
        }
        public class ReporteImpuestosInternos_Datos {
            public string titulo { get; set; }
            public decimal total_venta { get; set; }
            public decimal total_imp_internos { get; set; }
            public decimal total_documento { get; set; }
        }
    }
    #endregion Reporte Impuestos Internos
    #region Reporte Recibos
    /// <summary>
    /// Holds the receipts report. Its column names are static, so they are shared by every instance
    /// and can be read without creating one. Because they are writable, changing one changes it for
    /// all receipts reports at once.
    /// </summary>
    public class ReporteRecibos {
        public static string Columna_Id = "Id";
        public static string Columna_Fecha = "Fecha";
        public static string Columna_Usuario = "Usuario";
        public static string Columna_Impreso = "Impreso";
        public static string Columna_Cliente = "Cliente";
        public static string Columna_MediosPago = "MediosPago";
        public static string Columna_Detalles = "Detalles";
        public static string Columna_Total = "Total";
        /// <summary>
        /// Headers for the payment-method breakdown in FilasMediosPago. Columna_MedioPago_Total has
        /// the same text as Columna_Total, but the two belong to different row types.
        /// </summary>
        public static string Columna_MedioPago_Nombre = "Nombre";
        public static string Columna_MedioPago_Total = "Total";
        /// <summary>
        /// All three lists are null until assigned. FilasMediosPago is independent of FilasReporte,
        /// and nothing here links a breakdown line to a receipt.
        /// </summary>
        public List<ReporteRecibos_Fila> FilasReporte;
        public List<ReporteRecibos_MediosPago_Fila> FilasMediosPago;
        public List<ReporteRecibos_Datos> DatosReporte;

        public class ReporteRecibos_Fila {
            public int Id { get; set; }
            public string Fecha { get; set; }
            public string Usuario_nombre { get; set; }
            public string Impreso { get; set; }
            public string Cliente { get; set; }
            /// <summary>
            /// All of a receipt's payment methods as one string. Per-method amounts are held as
            /// ReporteRecibos_MediosPago_Fila lines instead.
            /// </summary>
            public string MediosPago { get; set; }
            public string Detalles { get; set; }
            public decimal Total { get; set; }
        }
        /// <summary>
        /// One payment method by name, with its amount.
        /// </summary>
        public class ReporteRecibos_MediosPago_Fila {
            public string Nombre { get; set; }
            public decimal Total { get; set; }
        }
        public class ReporteRecibos_Datos {
            public string titulo { get; set; }
            public decimal total_recibido { get; set; }
            public decimal total_pagos { get; set; }
            /// <summary>
            /// Null until assigned, like the other list-valued auto-properties here.
            /// </summary>
            public List<PuntoVenta> puntos_de_venta_implicados { get; set; }
        }
    }
    #endregion Reporte Recibos
    #region Reporte Percepciones Documento
    /// <summary>
    /// Lists the tributes of a single document, one row each, with the report total held as text.
    /// </summary>
    public class ReportePercepcionesDocumento {
        public List<ReportePercepcionesDocumento_Datos> DatosReporte;
        public List<ReportePercepcionesDocumento_Filas> FilasReporte;

        public class ReportePercepcionesDocumento_Filas {
            /// <summary>
            /// Keeps a reference to the DocumentoTributo object beside the text fields, so a reader
            /// can reach the full object from a displayed row.
            /// </summary>
            public DocumentoTributo Tributo { get; set; }
            public string Tipo { get; set; }
            public string Percepcion { get; set; }
            public string Jurisdiccion { get; set; }
            public decimal Valor { get; set; }
        }
        public class ReportePercepcionesDocumento_Datos {
            /// <summary>
            /// This total is text, unlike the decimal Valor of each row. It must already be
            /// formatted when set, and it cannot be summed or compared as a number without parsing.
            /// </summary>
            public string total_percepciones { get; set; }
        }
    }
    #endregion Reporte Percepciones Documento
    #region Reporte Cuenta Corriente
    /// <summary>
    /// Holds an account statement: movement rows, a summary record, a subreport of documents with
    /// pending amounts, and flags for which kinds of operation are included or carry pending debt.
    /// </summary>
    public class ReporteCuentaCorriente {
        public static string Columna_Id = "Id";
        public static string Columna_Fecha = "Fecha";
        public static string Columna_Documento = "Documento";
        public static string Columna_Letra = "Letra";
        public static string Columna_Impreso = "Impreso";
        public static string Columna_Debe = "Debe";
        public static string Columna_Haber = "Haber";
        public static string Columna_Saldo = "Saldo";
        public static string Columna_Total = "Total";
        public static string Columna_Pendiente = "Pendiente";

        public enum TipoOperacion { Todas = 0, Ventas = 1, Compras = 2, TODO = Todas }

        public List<ReporteCuentaCorriente_Fila> FilasReporte;
        public List<ReporteCuentaCorriente_Datos> DatosReporte;
        /// <summary>
        /// A second row set with Total and Pendiente per document, separate from FilasReporte. It
        /// is null until assigned.
        /// </summary>
        public List<ReporteCuentaCorrienteConDeuda_Fila> SubreporteDeuda;
        /// <summary>
        /// All four flags start false. Nothing in this class sets them or ties them to the rows.
        /// </summary>
        public bool DeudaPendientePorVentas;
        public bool DeudaPendientePorCompras;
        public bool IncluyeVentas;
        public bool IncluyeCompras;

        /// <summary>
        /// Fecha is a DateTime here, unlike the IVA rows, so it orders and formats as a date. Saldo
        /// is stored as given; this class does not derive it from Debe and Haber.
        /// </summary>
        public class ReporteCuentaCorriente_Fila {
            public int Id { get; set; }
            public DateTime Fecha { get; set; }
            public string Documento { get; set; }
            public string Letra { get; set; }
            public string Impreso { get; set; }
            public decimal Debe { get; set; }
            public decimal Haber { get; set; }
            public decimal Saldo { get; set; }
            public short TipoDocum { get; set; }
        }
        public class ReporteCuentaCorrienteConDeuda_Fila {
            public int Id { get; set; }
            public DateTime Fecha { get; set; }
            public string Documento { get; set; }
            public string Letra { get; set; }
            public string Impreso { get; set; }
            public decimal Total { get; set; }
            public decimal Pendiente { get; set; }
        }
        public class ReporteCuentaCorriente_Datos {
            /// <summary>
            /// Initialized inline, so unlike the lists it is never null on a new record.
            /// Dictionary.Add with a key already present throws ArgumentException, so repeated keys
            /// need the indexer instead.
            /// </summary>
            public Dictionary<short, int> puntos_venta_entidad_actual = new Dictionary<short, int>();

            public string titulo { get; set; }
            public decimal saldo { get; set; }
            public decimal deuda_original { get; set; }
            public decimal deuda_actual { get; set; }
        }
    }
    #endregion Reporte Cuenta Corriente
    #region Reporte Movimiento Stock Articulo
    /// <summary>
    /// Holds the stock movements of one article: rows with the document, the entity, and quantities
    /// in and out, plus a summary with saldo_actual and saldo_disponible.
    /// </summary>
    public class ReporteMovimientoStockArticulo {
        public static string Columna_Id = "Id";
        public static string Columna_Fecha = "Fecha";
        public static string Columna_Documento = "Documento";
        public static string Columna_Letra = "Letra";
        public static string Columna_Impreso = "Impreso";
        public static string Columna_Entidad = "Entidad";
        public static string Columna_Entrada = "Entrada";
        public static string Columna_Salida = "Salida";
        public static string Columna_Saldo = "Saldo";

        public List<ReporteMovimientoStockArticulo_Fila> FilasReporte;
        public List<ReporteMovimientoStockArticulo_Datos> DatosReporte;

        public class ReporteMovimientoStockArticulo_Fila {
            public int Id { get; set; }
            public DateTime Fecha { get; set; }
            public string Documento { get; set; }
            public string Letra { get; set; }
            public string Impreso { get; set; }
            public string Entidad { get; set; }
            /// <summary>
            /// Quantities are decimal, so fractional units are allowed. The per-row Saldo is
            /// stored, not recomputed from Entrada and Salida here.
            /// </summary>
            public decimal Entrada { get; set; }
            public decimal Salida { get; set; }
            public decimal Saldo { get; set; }
        }
        public class ReporteMovimientoStockArticulo_Datos {
            public string titulo { get; set; }
            public decimal saldo_actual { get; set; }
            public decimal saldo_disponible { get; set; }
        }
    }
    #endregion Reporte Movimiento Stock Articulo
    #region Reporte Documentos Generados
    /// <summary>
    /// Holds the generated documents report. The static column names are shared by all instances,
    /// as in the other reports with static names.
    /// </summary>
    public class ReporteDocumentosGenerados {
        public static string Columna_Id = "Id";
        public static string Columna_Registro = "Registro";
        public static string Columna_Fecha = "Fecha";
        public static string Columna_Documento = "Documento";
        public static string Columna_Letra = "Letra";
        public static string Columna_Impreso = "Impreso";
        public static string Columna_Cliente = "Cliente";
        public static string Columna_Vencimiento = "Vencimiento";
        public static string Columna_Estado = "Estado";
        public static string Columna_Unidades = "Unidades";
        public static string Columna_Usuario = "Usuario";
        public static string Columna_CondVenta = "CondVenta";
        public static string Columna_Items = "Items";
        public static string Columna_Total = "Total";
        public static string Columna_Peso = "Peso";

        public List<ReporteDocumentosGenerados_Fila> FilasReporte;
        public List<ReporteDocumentosGenerados_Datos> DatosReporte;

        public class ReporteDocumentosGenerados_Fila {
            public int Id { get; set; }
            public int Registro { get; set; }
            public DateTime Fecha { get; set; }
            public string Documento { get; set; }
            public string Letra { get; set; }
            public string Impreso { get; set; }
            public string Cliente { get; set; }
            public string Usuario { get; set; }
            public string Condicion_Venta { get; set; }
            /// <summary>
            /// DateTime is not nullable, so a row filled without a due date holds DateTime's
            /// default value rather than null.
            /// </summary>
            public DateTime Vencimiento { get; set; }
            public string Estado { get; set; }
            public decimal Unidades { get; set; }
            public decimal Items { get; set; }
            public decimal Total { get; set; }
            public decimal Peso { get; set; }
            public short Concepto_Servicio { get; set; }
        }
        public class ReporteDocumentosGenerados_Datos {
            /// <summary>
            /// Never null on a new record, because it is created inline. The same Add rule for
            /// repeated keys applies as in the account statement.
            /// </summary>
            public Dictionary<short, int> puntos_venta_entidad_actual = new Dictionary<short, int>();

            public string titulo { get; set; }
            public decimal total_documentos { get; set; }
            /// <summary>
            /// cantidad_documentos is an int count, while total_documentos is a decimal amount.
            /// </summary>
            public int cantidad_documentos { get; set; }
            public decimal total_unidades { get; set; }
            public decimal total_items { get; set; }
            public decimal total_peso { get; set; }
        }
    }
    #endregion Reporte Documentos Generados
    #region Reporte Documentos Generados Agrupados
    /// <summary>
    /// Holds a report grouped as AgrupadoPor lists. Each row is five generic text columns, and the
    /// display header of each column is held in Header_Columna_1 to Header_Columna_5.
    /// </summary>
    public class ReporteDocumentosGeneradosAgrupados {
        /// <summary>
        /// Articulo and Provincia are second names for values 0 and 2. Compare by value, since
        /// turning those values into text may give either name.
        /// </summary>
        public enum AgrupadoPor { Articulos = 0, FechasArticulo = 1, Provincias = 2, Articulo = Articulos, Provincia = Provincias }

        /// <summary>
        /// The headers start as empty strings rather than null, so they can be shown or
        /// concatenated before any grouping sets them.
        /// </summary>
        public string Header_Columna_1 = string.Empty;
        public string Header_Columna_2 = string.Empty;
        public string Header_Columna_3 = string.Empty;
        public string Header_Columna_4 = string.Empty;
        public string Header_Columna_5 = string.Empty;

        public List<ReporteDocumentosGeneradosAgrupados_Fila> FilasReporte;
        public List<ReporteDocumentosGeneradosAgrupados_Datos> DatosReporte;

        /// <summary>
        /// Implementing IComparable lets List.Sort with no comparer order rows through CompareTo.
        /// </summary>
        public class ReporteDocumentosGeneradosAgrupados_Fila : IComparable<ReporteDocumentosGeneradosAgrupados_Fila> {
            /// <summary>
            /// Both properties are static, so one setting is shared by every row of every grouped
            /// report. Sorts run at the same time with different settings would see each other's
            /// values.
            /// </summary>
            public static string SortColumn { get; set; }
            public static SortOrder SortOrder { get; set; }

            /// <summary>
            /// All five columns are text. Numeric or date order comes only from the parsing done in
            /// CompareTo.
            /// </summary>
            public string Columna_1 { get; set; }
            public string Columna_2 { get; set; }
            public string Columna_3 { get; set; }
            public string Columna_4 { get; set; }
            public string Columna_5 { get; set; }

            /// <summary>
            /// Orders two grouped rows by the static SortColumn and SortOrder. Sorting with
            /// List.Sort or a ListView sorter calls this for every pair, so both statics must be
            /// set before the sort starts.
            /// </summary>
            /// <summary>
            /// An amount held as text in the current culture, with any currency sign; text that is
            /// not an amount counts as 0.
            /// </summary>
            private static decimal StringToDecimal(string valor) {
                // Example: in a culture whose currency sign is $ and whose decimal mark is a
                // comma, "$ 1.234,50" parses to 1234.50. Text such as "n/a" gives 0 and sorts
                // among the real zeros.
                decimal resultado;
                return decimal.TryParse(valor, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out resultado) ? resultado : 0m;
            }

            public int CompareTo(ReporteDocumentosGeneradosAgrupados_Fila other) {
                DateTime fecha_actual, fecha_otra;
                decimal decimal_actual, decimal_otro;

                // A non-null row counts as greater than null, so null entries come first in
                // ascending order.
                if (other == null) return 1;

                // nResult starts at 1, but every handled branch overwrites it. bAscendente is true
                // only for SortOrder.Ascending.
                int nResult = 1; bool bAscendente = SortOrder == System.Windows.Forms.SortOrder.Ascending;

                switch (SortColumn) {
                    // An empty SortColumn sorts by Columna_1, trying decimal, then date, then
                    // plain text. Each test needs both values to parse, so a number set against a
                    // date falls through to text order. Example: "10" and "9" compare as numbers,
                    // 10 > 9, giving 1, whereas as text "10" would come first.
                    case "":
                        if (decimal.TryParse(Columna_1, out decimal_actual) && decimal.TryParse(other.Columna_1, out decimal_otro))
                            nResult = decimal.Compare(decimal_actual, decimal_otro);
                        else if (DateTime.TryParse(Columna_1, out fecha_actual) && DateTime.TryParse(other.Columna_1, out fecha_otra))
                            nResult = DateTime.Compare(fecha_actual, fecha_otra);
                        else
                            nResult = string.Compare(Columna_1, other.Columna_1);
                        bAscendente = SortOrder == System.Windows.Forms.SortOrder.Ascending;
                        break;
                    case "Columna_3":
                        // Columna_3 and Columna_4 hold amounts stored as text. They go through
                        // StringToDecimal so they sort by value and not alphabetically.
                        decimal_actual = StringToDecimal(Columna_3);
                        decimal_otro = StringToDecimal(other.Columna_3);
                        nResult = decimal.Compare(decimal_actual, decimal_otro);
                        break;
                    case "Columna_4":
                        decimal_actual = StringToDecimal(Columna_4);
                        decimal_otro = StringToDecimal(other.Columna_4);
                        nResult = decimal.Compare(decimal_actual, decimal_otro);
                        break;
                    // Any other name, including "Columna_1", "Columna_2" and "Columna_5", and a
                    // null SortColumn, returns 0 before the order is applied, so every pair counts
                    // as equal.
                    default:
                        return 0;
                }
                // Only SortOrder.Descending flips the sign; SortOrder.None keeps the ascending
                // result. Example: Columna_3 values 200 and 1500 give -1, which becomes 1 when
                // descending, so 1500 comes first.
                if (!bAscendente) {
                    if (SortOrder == System.Windows.Forms.SortOrder.Descending)
                        nResult = -nResult;
                }

                return nResult;
            }
        }
        /// <summary>
        /// The summary record of the grouped report. total_cantidad is decimal, so fractional
        /// quantities add up exactly.
        /// </summary>
        public class ReporteDocumentosGeneradosAgrupados_Datos {
            public Dictionary<short, int> puntos_venta_entidad_actual = new Dictionary<short, int>();

            public string titulo { get; set; }
            public decimal total_documentos { get; set; }
            public decimal total_impuestos { get; set; }
            public int cantidad_documentos { get; set; }
            public decimal total_cantidad { get; set; }
        }
    }
    #endregion Reporte Documentos Generados Agrupados
    #region Reporte Pedidos Generados
    /// <summary>
    /// Holds the orders report, with static column names shared by every instance.
    /// </summary>
    public class ReportePedidosGenerados {
        public static string Columna_Id = "Id";
        public static string Columna_Registro = "Registro";
        public static string Columna_Fecha = "Fecha";
        public static string Columna_Impreso = "Impreso";
        public static string Columna_Cliente = "Cliente";
        public static string Columna_Estado_Desc = "Estado";
        public static string Columna_Total = "Total";

        public List<ReportePedidosGenerados_Fila> FilasReporte;
        public List<ReportePedidosGenerados_Datos> DatosReporte;

        public class ReportePedidosGenerados_Fila {
            public int Id { get; set; }
            public int Registro { get; set; }
            public DateTime Fecha { get; set; }
            public string Impreso { get; set; }
            public string Cliente { get; set; }
            /// <summary>
            /// Estado is a numeric code, and Estado_Desc is its text. The column named "Estado"
            /// (Columna_Estado_Desc) refers to Estado_Desc, and the numeric code has no column name
            /// here.
            /// </summary>
            public short Estado { get; set; }
            public string Estado_Desc { get; set; }
            public decimal Total { get; set; }
        }
        public class ReportePedidosGenerados_Datos {
            public string titulo { get; set; }
            public decimal total_pedidos { get; set; }
            public decimal total_valor_pedidos { get; set; }
        }
    }
    #endregion
    #region Reporte Deuda Pendiente
    /// <summary>
    /// Holds pending debt per entity. Every amount in it, row or summary, is text, so values are
    /// formatted before storing and nothing here can add them up.
    /// </summary>
    public class ReporteDeudaPendiente {
        public List<ReporteDeudaPendiente_Datos> DatosReporte;
        public List<ReporteDeudaPendiente_FilasEntidades> FilasReporte;

        public class ReporteDeudaPendiente_FilasEntidades {
            public int entidad_id { get; set; }
            public string entidad_nombre { get; set; }
            public string entidad_domicilio { get; set; }
            public string entidad_telefonos { get; set; }
            public string entidad_representante { get; set; }
            public string entidad_condicion_venta { get; set; }
            public string total_pendiente { get; set; }
        }
        /// <summary>
        /// Per-document rows whose dates and amounts are all text. Their format is fixed when
        /// filled, and ordering them by these fields compares characters.
        /// </summary>
        public class ReporteDeudaPendiente_FilasDocumentos {
            public string fecha { get; set; }
            public string vencimiento { get; set; }
            public string tipo_docum { get; set; }
            public string total { get; set; }
            public string pendiente { get; set; }
        }
        public class ReporteDeudaPendiente_Datos {
            public string deuda_total { get; set; }
        }
    }
    #endregion
    #region Reporte Lista de precios
    /// <summary>
    /// Holds a price list report, with static column names that include accented header texts.
    /// </summary>
    public class ReporteListaPrecios {
        public static string Columna_IdArticulo = "IdArticulo";
        public static string Columna_ArticuloCodigo = "Código";
        public static string Columna_ArticuloDescripcion = "Descripción";
        public static string Columna_UnidadMedida = "UM";
        public static string Columna_Factor = "Factor";
        public static string Columna_Precio = "Precio";
        public static string Columna_IVAPorcentaje = "IVAPorcentaje";
        public static string Columna_PrecioIVA = "Precio c/IVA";

        public List<ReporteListaPrecios_Fila> FilasReporte;
        public List<ReporteListaPrecios_Datos> DatosReporte;

        public class ReporteListaPrecios_Fila {
            public int IdArticulo { get; set; }
            public string ArticuloCodigo { get; set; }
            public string ArticuloDescripcion { get; set; }
            public string UnidadMedida { get; set; }
            public decimal Factor { get; set; }
            public decimal Precio { get; set; }
            public decimal IVAPorcentaje { get; set; }
            /// <summary>
            /// PrecioIVA is stored next to Precio and IVAPorcentaje and is not computed here, so
            /// whoever fills a row keeps the three consistent.
            /// </summary>
            public decimal PrecioIVA { get; set; }
        }
        /// <summary>
        /// Summary record naming the price list and article category shown, with the article count
        /// held as a decimal.
        /// </summary>
        public class ReporteListaPrecios_Datos {
            public string titulo { get; set; }
            public string lista_precio { get; set; }
            public string rubro_articulo { get; set; }
            public decimal total_articulos { get; set; }
        }
    }
    #endregion Reporte Lista de precios
    #region Reporte Lista de artículos
    /// <summary>
    /// Holds an article list report, with code, barcode, description and one price per row, and
    /// static column names like the price list.
    /// </summary>
    public class ReporteListaArticulos {
        public static string Columna_IdArticulo = "IdArticulo";
        public static string Columna_ArticuloCodigo = "Código";
        public static string Columna_ArticuloBarras = "Código barras";
        public static string Columna_ArticuloDescripcion = "Descripción";
        public static string Columna_Precio = "Precio";

        public List<ReporteListaArticulos_Fila> FilasReporte;
        public List<ReporteListaArticulos_Datos> DatosReporte;

        public class ReporteListaArticulos_Fila {
            public int IdArticulo { get; set; }
            public string ArticuloCodigo { get; set; }
            public string ArticuloBarras { get; set; }
            public string ArticuloDescripcion { get; set; }
            public decimal Precio { get; set; }
        }
        /// <summary>
        /// Summary record with a title and an article count, which is held as a decimal rather than
        /// an int.
        /// </summary>
        public class ReporteListaArticulos_Datos {
            public string titulo { get; set; }
            public decimal total_articulos { get; set; }
        }
    }
    #endregion Reporte Lista de artículos
}
