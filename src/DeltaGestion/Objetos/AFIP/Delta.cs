namespace DeltaGestion.Objetos.AFIP
{
    /// <summary>
    /// Switches of the fiscal printer code. comprobarcert "1" makes receipt downloads from the
    /// Hasar printer stop at the opening of each receipt (soloApertura). Nothing in the sources
    /// sets it, so downloads are complete.
    /// </summary>
    internal static class Delta
    {
        public static string comprobarcert;
    }
}
