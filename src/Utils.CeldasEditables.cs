using System.Windows.Forms;

public static partial class Utils
{
    /// <summary>
    /// Gives the editable (not read-only) columns of the grid the configured control back colour,
    /// or the grid's default back colour when colorear is false.
    /// </summary>
    public static void SetearColorCeldasEditables(DataGridView grilla, bool colorear)
    {
        foreach (DataGridViewColumn columna in grilla.Columns)
        {
            if (!columna.ReadOnly)
                columna.DefaultCellStyle.BackColor = colorear ? Configuracion.Colores.BackColorPrincipalControles : grilla.DefaultCellStyle.BackColor;
        }
    }
}
