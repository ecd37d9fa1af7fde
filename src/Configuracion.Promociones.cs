/// <summary>
/// Value of Configuracion read by the promotion/surcharge form; never stored, so it reads as unset.
/// </summary>
public partial class Configuracion
{
    /// <summary>Passed as the article id when saving a promotion/surcharge list; unset (0), so the general list is written.</summary>
    public static int CantidadPreciosDefecto = 0;
}
