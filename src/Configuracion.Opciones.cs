using System;

/// <summary>
/// Settings of Configuracion that the callers read and nothing writes yet: each holds its unset
/// (default) value. Also the numbered text table and the Spanish translator.
/// </summary>
public partial class Configuracion
{
    /// <summary>
    /// Numbered texts of the program. Their data is not part of the sources, so every lookup
    /// throws.
    /// </summary>
    public static readonly TablaTraducciones Traducciones = new TablaTraducciones();

    public sealed class TablaTraducciones
    {
        public string this[int numero]
        {
            get { throw new NotSupportedException("La traducción " + numero + " es un dato oculto que no forma parte de las fuentes."); }
        }
    }

    /// <summary>Translator of the program's texts. The program's language is Spanish, so a text is returned unchanged.</summary>
    public static readonly Idioma idioma = new Idioma();

    public sealed class Idioma
    {
        public string Traducir(string texto) { return texto; }
    }

    // Dates printed on reports: day/month/four-digit year (Texto.FormatoFechaCorta); the
    // eight-digit form is the same date with its eight digits.
    public const string CFechaCorta = "dd/MM/yyyy";
    public const string CFechaLarga = "dd/MM/yyyy";
    public const string CFechaLarga8Digitos = "dd/MM/yyyy";

    // Key that confirms a cell in the purchase grid on its own: none unless configured.
    public static char FacturadorTeclado_AceptarDatoDescr = '\0';
    public static char FacturadorTeclado_AceptarDatoCantidad = '\0';
    public static char FacturadorTeclado_AceptarDatoPrecio = '\0';
    public static char FacturadorTeclado_AceptarDatoUnidad = '\0';
    public static char FacturadorTeclado_AceptarDatoDescuentoUnitario = '\0';
    /// <summary>Quantity written in the cell when its confirmation is skipped.</summary>
    public static decimal FacturadorTeclado_ValorPorDefectoCantidad = 1;

    /// <summary>Row limit of article queries; 0 adds no LIMIT.</summary>
    public static int LimiteQuerys = 0;
    /// <summary>Attempts of a query before giving up (tables are repaired between attempts).</summary>
    public static int TUPLE_LIMITE_ERROR = 3;
    /// <summary>Rows shown in the preview of the spreadsheet importers.</summary>
    public static int TopePrevisualizacionImportadorArticulos = 1;
    public static int MostrarFilaNueva = 0;
    public static int OcultarListaMaestraArticulo = 0;
    public static int PreciosVentasEnUnaListaMaestra = 0;
    public static int RowHeadersWidthSizeModeGrillas = 0;

    // Optional behaviours, off until configured.
    public static bool AbortarTodosLosErrores = false;
    public static bool ImportarPadronesSeparado = false;
    public static bool UsaVersionCompacta = false;
    public static bool isSAT = false;
    public static bool EnvioCbuDelta = false;
    public static bool UsarMulticolumnas = false;
    public static bool DocumentosPredefinidosPermitirImpresoManual = false;
    public static bool PermitirOrdenesCompraBorradorYAltaDirecta = false;
    public static bool PermitirModificarColumnasGrillas = false;
    public static bool Facturador_muestra_recibo_en_nuevo = false;
    public static bool UsaContadorFilasGrillas = false;
    public static bool UsarLetrasConsulta = false;
    public static bool IgnorarUsoTeclaEscapar = false;
    public static bool BloqueoImportacionEntidades = false;
    public static bool DebugEnabled = false;
    public static bool UsarEscalado = false;
    public static bool sFinalizarCRapida_Enabled = false;
    public static bool UsarCodigosAlfanumericos = false;
    public static bool UsarImpresoraTicketLaser = false;
    public static bool ActualizarPrecierSubRubros_defecto = false;
    public static bool ConvertirPrecioPorcentual_defecto = false;
    public static bool FacturadorClipAbularse = false;
    public static bool FacturadorMostrarImagen = false;
    public static bool Barcode = false;
    public static bool Balanza = false;
    public static bool Logear_todo_debug = false;
    public static bool PresentarErrores = false;
    public static bool UsarTabEnterEnSistema = false;
    public static bool UsarImpresoraFiscal = false;
    public static bool ImprimirLogoEnImpresoraFiscal = false;

    /// <summary>Rows from which the VAT book is exported as CSV: never, until configured.</summary>
    public static int ExportarCsvConFilasMayor = int.MaxValue;
    /// <summary>Article count under which the internal-tax update warns: no warning until configured.</summary>
    public static int ArticulosMinimosHabilitarActInternos = 0;
    /// <summary>MaxLength of a TextBox that was not given one (the Windows Forms default).</summary>
    public const int LongitudPorDefectoEnTextbox = 32767;
    /// <summary>Dates shown in grids (Utils.FormatoFecha).</summary>
    public static string FormatoFechaSistema = Utils.FormatoFecha;
    /// <summary>Folder of the report definitions; kept in _VariablesClave like RutaReporteElectronicoFiscal.</summary>
    public static string RutaReportes = string.Empty;
    /// <summary>Start of fiscal operation: none configured.</summary>
    public static DateTime FechaInicioFiscal = DateTime.MinValue;

    /// <summary>Ids of the countries (paises.id) compared with Pais; Argentina is 1 in db/seed.sql.</summary>
    public static class Paises
    {
        public const sbyte ARGENTINA = 1;
        public const sbyte CHILE = 2;
        /// <summary>Country of the Ley 27743 tax transparency block: an Argentine law, so Argentina.</summary>
        public const sbyte CO = ARGENTINA;
    }

    /// <summary>Emission types of a point of sale under the names the invoicing uses.</summary>
    public static class TipoEmisionFacturacion
    {
        public const DeltaGestion.Objetos.PuntoVenta.TipoEmision ElectronicaAFIP = DeltaGestion.Objetos.PuntoVenta.TipoEmision.Electronica;
    }
}
