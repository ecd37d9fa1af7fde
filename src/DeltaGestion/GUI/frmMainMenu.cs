namespace DeltaGestion.GUI
{
    /// <summary>
    /// The main window opened anew after the company's parameters were reloaded with the session
    /// closed. It signs in to the company now loaded and takes the place of the previous window.
    /// </summary>
    public class frmMainMenu : frmMain
    {
        public frmMainMenu()
            : base(Configuracion.Parametros.Cuit)
        {
            DatosGenerales.mainPrincipal = this;
        }
    }
}
