namespace DeltaGestion.GUI
{
    // Stored grid column settings the imputed documents grid reads.
    public partial class frmConsultarRecibo
    {
        private static class Cache
        {
            public enum ConfiguracionColumnasGrillas { View }
        }

        private static class Conversor
        {
            public static int StringToInt(string texto) { return int.Parse(texto); }
        }

        // The numbered table of grid column settings is hidden data that is not part of the sources.
        private static string ObtenerDatoPorClave(Cache.ConfiguracionColumnasGrillas tabla, int clave)
        {
            throw new System.NotSupportedException("Grid column setting " + clave + " (" + tabla + "): the hidden data is not part of the sources.");
        }
    }
}
