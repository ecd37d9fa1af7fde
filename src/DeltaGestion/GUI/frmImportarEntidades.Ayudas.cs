using System.Linq;

namespace DeltaGestion.GUI
{
    public partial class frmImportarEntidades
    {
        private static class Enumerados
        {
            /// <summary>Gestiones con acceso controlado (índice de Configuracion.AccesoAGestiones).</summary>
            public enum Accesos
            {
                ImportacionEntidades = 0
            }
        }
    }

    internal static class TelefonoTexto
    {
        /// <summary>Forma simple de un teléfono: solo sus dígitos.</summary>
        public static string ConvertirEnSimple(this string texto)
        {
            return texto == null ? null : new string(texto.Where(char.IsDigit).ToArray());
        }
    }
}
