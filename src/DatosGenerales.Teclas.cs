using System.Windows.Forms;

/// <summary>
/// Shared handling of the keys pressed in the data entry controls.
/// </summary>
public partial class DatosGenerales
{
    public enum RETORNO_MANEJAR_TECLAS { NO_MANEJADO, MANEJADO }

    /// <summary>
    /// Enter moves to the next control and counts as handled; other keys are left to the caller.
    /// With consumirEnter the Enter key is also marked handled here.
    /// </summary>
    public static RETORNO_MANEJAR_TECLAS ManejarTeclasEnControles(KeyPressEventArgs e, bool consumirEnter)
    {
        if (e.KeyChar != (char)Keys.Enter)
            return RETORNO_MANEJAR_TECLAS.NO_MANEJADO;
        SendKeys.Send("{TAB}");
        if (consumirEnter)
            e.Handled = true;
        return RETORNO_MANEJAR_TECLAS.MANEJADO;
    }
}
