using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    // Names the fiscal closing handlers (btnCierreX_Click, btnCierreZ_Click) use.
    public partial class frmConfigurarPuntoVenta
    {
        // The wait window shown over the form while a fiscal closing runs on the UI thread.
        private static class frmMensajeEspere
        {
            private static frmCargando ventana;

            public static void MostrarMensajeEspere(Form owner, bool mostrar)
            {
                if (mostrar)
                {
                    if (ventana == null || ventana.IsDisposed)
                    {
                        ventana = new frmCargando();
                        ventana.Show(owner);
                    }
                }
                else if (ventana != null)
                {
                    ventana.Cerrar();
                    ventana = null;
                }
            }
        }
    }
}
