namespace DeltaGestion.GUI
{
    public partial class frmRemitoInventario
    {
        // A process flag stored by name in the settings; off while it was never stored.
        private static bool ConfiguracionActiva(string nombre)
        {
            return Configuracion.Valor_Configuracion(nombre, 0) != 0;
        }
    }
}
