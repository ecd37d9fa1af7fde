namespace DeltaGestion.Objetos.AFIP
{
    /// <summary>
    /// Texts of the program looked up by number. They live in the hidden string table, which is
    /// not part of the sources, so the lookup goes to Support.ResourceStrings.
    /// </summary>
    internal static class DeltaResourcesManager
    {
        public static string DefaultStr(int id)
        {
            return Support.ResourceStrings.GetString(id);
        }
    }
}
