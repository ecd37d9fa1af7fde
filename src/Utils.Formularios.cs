using System;
using System.Windows.Forms;

/// <summary>
/// Helpers of Utils used by the price update, tax, list price and report forms.
/// </summary>
public static partial class Utils
{
    /// <summary>Databases a working dialog can report on; the value is the dialog's extra width.</summary>
    public enum BasesDeDatos
    {
        Nacion = 0
    }

    /// <summary>
    /// Releases the controls of a form from its Dispose override; only when disposing, as the
    /// components of the designer.
    /// </summary>
    public static void liberarForm(Form form, bool disposing)
    {
        if (!disposing)
            return;
        while (form.Controls.Count > 0)
            form.Controls[0].Dispose();
    }

    /// <summary>A date as the integer yyyyMMdd, for numbering and calculations.</summary>
    public static long convertirAIntParaCalculo(DateTime fecha)
    {
        return fecha.Year * 10000L + fecha.Month * 100 + fecha.Day;
    }

    /// <summary>
    /// Makes the columns of every grid of the form fit their contents again whenever the form is
    /// resized, and now when ajustarAhora is true.
    /// </summary>
    public static void AddresizeColumnHandler(Form form, bool ajustarAhora)
    {
        form.Resize += (s, e) => AjustarColumnasGrillas(form);
        if (ajustarAhora)
            AjustarColumnasGrillas(form);
    }

    private static void AjustarColumnasGrillas(Control contenedor)
    {
        foreach (Control control in contenedor.Controls)
        {
            if (control is DataGridView)
                ((DataGridView)control).AutoResizeColumns();
            AjustarColumnasGrillas(control);
        }
    }

    /// <summary>
    /// Common format of a form's grids: whole-row selection (FormatearGrilla) when
    /// filaCompleta is true.
    /// </summary>
    public static void FormateadoGeneral(Control contenedor, bool filaCompleta)
    {
        foreach (Control control in contenedor.Controls)
        {
            if (control is DataGridView && filaCompleta)
                FormatearGrilla((DataGridView)control, DataGridViewSelectionMode.FullRowSelect);
            FormateadoGeneral(control, filaCompleta);
        }
    }
}
