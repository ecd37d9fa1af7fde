
public partial class DatosGenerales
{
    /// <summary>The company is registered as monotributo.</summary>
    public static bool es_empresa_monotributista
    {
        get { return Configuracion.Parametros != null && Configuracion.Parametros.Inscripcion == (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_Monotributo; }
    }

    /// <summary>Letter of ticket invoices to final consumers: C for a monotributo company, B otherwise.</summary>
    public static string letra_ticket_factura
    {
        get { return es_empresa_monotributista ? "C" : "B"; }
    }
}
