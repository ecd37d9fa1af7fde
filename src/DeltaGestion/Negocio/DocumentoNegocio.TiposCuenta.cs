namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        /// <summary>
        /// Account classes compared with Cuenta.Tipo_composicion. The classes are stored in the
        /// program's own tables; these take the numbers after the last Cuenta.TipoComposicion value.
        /// </summary>
        internal static class TiposCuenta
        {
            public const short CUENTAS_DEL_ACTIVO = (short)Objetos.Cuenta.TipoComposicion.Pagos_Ordenes_Pago_Asociado + 1;
            public const short CUENTAS_DEL_PASIVO = (short)Objetos.Cuenta.TipoComposicion.Pagos_Ordenes_Pago_Asociado + 2;
            public const short RESULTADO_NEGATIVO = (short)Objetos.Cuenta.TipoComposicion.Pagos_Ordenes_Pago_Asociado + 3;
        }
    }
}
