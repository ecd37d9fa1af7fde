namespace Support
{
    using System.Collections.Generic;
    using DeltaGestion.Objetos;

    // Shared objects: null until some caller assigns them.

    internal sealed class VatReportHolder
    {
        internal static ReporteIVA VatReport;
    }

    internal sealed class PaymentHolder
    {
        internal static DocumentoPago DefaultPrintSize;
    }

    internal sealed class EntityHolder
    {
        internal static Entidad Entity;
    }

    internal sealed class MeasureUnitHolder
    {
        internal static UnidadMedida MeasureUnit;
    }

    internal sealed class RecurringServiceItemListHolder
    {
        internal static List<ServicioRecurrenteItem> Items;
    }

    internal sealed class ShellHolder114
    {
        internal static ServicioRecurrenteItem RecurringServiceItem;
    }

    /// <summary>
    /// Applies the configured back colour to the form when asked and the company does not use
    /// the default colours.
    /// </summary>
    internal sealed class TemaElement
    {
        internal static void AptarTema(System.Windows.Forms.Form form, bool aplicar)
        {
            if (aplicar && !Configuracion.UsaColoresDefecto)
                form.BackColor = Configuracion.Colores.BackColorPrincipalControles;
        }
    }
}
