using System;
using System.Linq;

/// <summary>
/// Keyed settings read from the same registry configuration as Valor_Configuracion; a setting
/// that was never stored reads as its unset default (0).
/// </summary>
public partial class Configuracion
{
    /// <summary>Access to each management screen, by its number: 0 (no access) until configured.</summary>
    public static readonly TablaAccesos AccesoAGestiones = new TablaAccesos();

    public sealed class TablaAccesos
    {
        public int this[int gestion]
        {
            get { return Valor_Configuracion("AccesoAGestiones_" + gestion, 0); }
        }
    }

    /// <summary>Numeric setting stored under the name of the given key.</summary>
    public static int ObtenerConfiguracion(Enum clave)
    {
        return Valor_Configuracion(clave.ToString(), 0);
    }

    /// <summary>The local currency: the one whose exchange factor is 1.</summary>
    public static DeltaGestion.Objetos.Moneda MonedaLocal
    {
        get { return DatosGenerales.monedas == null ? null : DatosGenerales.monedas.FirstOrDefault(m => m.Factor == 1); }
    }

    /// <summary>Entry of the point of sale combos that stands for every point of sale.</summary>
    public const string TodosLosPuntosDeVenta = "Todos los puntos de venta";

    /// <summary>Emission type of the document loads: every one until configured.</summary>
    public static DeltaGestion.Objetos.PuntoVenta.TipoEmision TipoEmisionPorDefecto = DeltaGestion.Objetos.PuntoVenta.TipoEmision.Todos;

    // Emission types of a point of sale (PuntoVenta.TipoEmision) under the names of its
    // configuration screen; IMPRESION_FISCAL + 2 is Preimpresa.
    public const short IMPRESION_FISCAL = (short)DeltaGestion.Objetos.PuntoVenta.TipoEmision.Fiscal;
    public const short IMPRESION_ELECTRONICAXFISCAL = (short)DeltaGestion.Objetos.PuntoVenta.TipoEmision.Electronica;

    /// <summary>File dialog filter of the Excel workbooks.</summary>
    public const string FILTRO_EXCEL_xlsX = "Archivos de Excel (*.xlsx)|*.xlsx";
    /// <summary>Last folder read by the file dialogs: none until set.</summary>
    public static string ODFC_ULTIMO_DIRECTORIO_LEIDO = string.Empty;
    /// <summary>Database query errors are logged without a leading blank line until configured.</summary>
    public static bool SHOW_BBDD_ERROR_CONN_ATTEMPT_DIALOG_BOX_ON_ERROR = false;
}
