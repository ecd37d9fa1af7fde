using System;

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
}
