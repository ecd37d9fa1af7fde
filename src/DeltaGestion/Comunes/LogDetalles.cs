namespace DeltaGestion
{
    /// <summary>Etiquetas que encabezan las líneas del log técnico de las impresoras fiscales.</summary>
    public enum LogDetalles
    {
        Notificacion,
        Decision,
    }
}
