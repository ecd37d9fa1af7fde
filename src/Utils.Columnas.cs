using System.Windows.Forms;

public static partial class Utils
{
    /// <summary>
    /// Hides the visible columns of the grid that have no usable width (not wider than their
    /// minimum), so the column measures list only real columns.
    /// </summary>
    public static void ComprobarVisibilidadColumnasInvalidas(DataGridView grilla)
    {
        foreach (DataGridViewColumn columna in grilla.Columns)
            if (columna.Visible && columna.Width <= columna.MinimumWidth)
                columna.Visible = false;
    }
}
