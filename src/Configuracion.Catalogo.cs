/// <summary>
/// Value of Configuracion read by the article catalogue query; never stored, so it reads as unset.
/// </summary>
public partial class Configuracion
{
    /// <summary>The catalogue query filters its text conditions with LIKE; unset (false), so they compare by equality.</summary>
    public static bool esFiltro = false;
}
