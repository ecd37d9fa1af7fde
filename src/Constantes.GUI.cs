/// <summary>
/// Values of Constantes typed by the screens that use them (kept apart so the rest of the class
/// does not depend on the forms).
/// </summary>
public static partial class Constantes
{
    public const DeltaGestion.GUI.frmDescuentoDocumento.TipoDescuento DescuentoFijo = DeltaGestion.GUI.frmDescuentoDocumento.TipoDescuento.valor;
    public const DeltaGestion.GUI.frmDescuentoDocumento.TipoDescuento DescuentoPorcentual = DeltaGestion.GUI.frmDescuentoDocumento.TipoDescuento.porcentual;
    public const DeltaGestion.GUI.frmRecargoDocumento.TipoRecargo CantidadFija = DeltaGestion.GUI.frmRecargoDocumento.TipoRecargo.valor;
    public const DeltaGestion.GUI.frmRecargoDocumento.TipoRecargo CantidadPorcentual = DeltaGestion.GUI.frmRecargoDocumento.TipoRecargo.porcentual;
}
