using System;

namespace DeltaGestion.GUI
{
    public partial class frmImportarEntidades
    {
        // Numbered texts of the import messages. They are read from a hidden string table
        // that is not part of the sources: every lookup fails and says so.
        private static class Textos
        {
            public static readonly TablaOculta Cadena = new TablaOculta();
        }

        private sealed class TablaOculta
        {
            public string this[int id]
            {
                get { throw new NotSupportedException("Textos.Cadena " + id + ": the hidden string table is not part of the sources."); }
            }
        }
    }
}
