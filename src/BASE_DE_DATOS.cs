/// <summary>
/// Keys of the program's stored messages (Mensajes.Mensaje / Mensajes.MensajeFormateado).
/// </summary>
public static class BASE_DE_DATOS
{
    public enum Mensajes
    {
        ADVERTENCIA_REIMPRIMIR,
        FORMATEADO_REIMPRIMIR_FECHA_VENCIMIENTO_VENCIDA,
        FUNCION_NO_IMPLEMENTADA,
        IMPRESION_RECIBO,
        IMPRIMIENDO_REMITO,
        NO_IMPRESORA_IMPRESION_RECIBO,
        NO_PUNTOS_VENTA_IMPRESION_RECIBO,
        NO_REIMPRIMIR_REMITO,
        NO_REIMPRIMIR_REMITO_ANULADO
    }
}
