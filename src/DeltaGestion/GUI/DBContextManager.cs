namespace DeltaGestion.GUI
{
    /// <summary>
    /// Ends the running session of the program: closing the main window releases the database
    /// connections, logs the close and exits the application.
    /// </summary>
    internal sealed class DBContextManager
    {
        public static readonly DBContextManager Instance = new DBContextManager();

        private DBContextManager()
        {
        }

        public void AppExit()
        {
            DatosGenerales.mainPrincipal.CerrarSistemaForzosamente();
        }
    }
}
