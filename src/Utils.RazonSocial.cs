public static partial class Utils
{
    /// <summary>Razón social recortada a porcentaje % de largo caracteres (largo 0: sin recorte).</summary>
    public static string FormatearRSocial(string rsocial, int largo, int porcentaje)
    {
        return FormatearRSocial(rsocial, largo * porcentaje / 100);
    }
}
