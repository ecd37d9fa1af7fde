using System.Collections.Generic;
using DeltaGestion.Objetos;

/// <summary>
/// Data of DatosGenerales read by the entity, price list and document forms.
/// </summary>
public partial class DatosGenerales
{
    /// <summary>Quotes shown in the current account (debt subreport of the statement); unset.</summary>
    public static bool presupuestos_en_ccte = false;

    /// <summary>Set once CargarDatos has loaded the general data.</summary>
    public static bool configuraciones_cargadas = false;

    /// <summary>Price base of the default price lists.</summary>
    public static class ListaPreciosDefecto
    {
        public const ListaPrecio.PrecioBase Venta = ListaPrecio.PrecioBase.Venta;
    }

    /// <summary>Taxes a new document starts with: none.</summary>
    public static List<DocumentoTributo> Tributos()
    {
        return new List<DocumentoTributo>();
    }

    /// <summary>Categories are loaded with their subcategories; unset.</summary>
    public static bool rubros_y_subrubros = false;

    /// <summary>Configuration identifier of this computer.</summary>
    public static int id_equipo { get { return Configuracion.identificador_configuracion; } }

    /// <summary>Folder of the external libraries; unset (null), so the configuration is saved in the current user's branch.</summary>
    public static string dele_lib_path = null;

    /// <summary>Days ahead and weekday (0 = Sunday) of the base date of the monthly services.</summary>
    public static int DiaFechaBaseServiciosMensuales;
    public static int DiaSemanaFechaBaseServiciosMensuales;

    /// <summary>Reads the monthly services settings of this configuration; never stored, they read 0.</summary>
    public static void ObtenerMensualidadActual()
    {
        DiaFechaBaseServiciosMensuales = Configuracion.Valor_Configuracion("DiaFechaBaseServiciosMensuales", 0);
        DiaSemanaFechaBaseServiciosMensuales = Configuracion.Valor_Configuracion("DiaSemanaFechaBaseServiciosMensuales", 0);
    }
}
