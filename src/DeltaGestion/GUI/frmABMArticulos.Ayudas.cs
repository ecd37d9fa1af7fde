namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos
    {
        /// <summary>True while the form holds the keyboard capture of a reading device; starts off.</summary>
        private bool Capturado { get; set; }
    }

    internal static class ABMArticulosListBoxExtensiones
    {
        /// <summary>
        /// After the barcodes are bound, no code is left selected, so removing one needs the user
        /// to pick it first.
        /// </summary>
        internal static void QuitarSeleccion(this ListBoxEx lista)
        {
            lista.ClearSelected();
        }
    }
}
