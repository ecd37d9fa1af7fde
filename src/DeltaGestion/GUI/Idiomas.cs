namespace DeltaGestion.GUI.Linguisticas
{
    /// <summary>
    /// Menu texts by number; they are the hidden strings of Support.ResourceStrings.
    /// </summary>
    internal static class Idiomas
    {
        public static string ObtenerTexto(int id)
        {
            return Support.ResourceStrings.GetString(id);
        }
    }
}
