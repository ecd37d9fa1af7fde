using ExcelLibrary.SpreadSheet;

public static partial class Utils
{
    private static Workbook libroExcel;

    /// <summary>Empieza un libro de Excel nuevo, que luego devuelve ObtenerLibroExcel.</summary>
    public static void CrearArchivoExcel()
    {
        libroExcel = new Workbook();
    }

    public static Workbook ObtenerLibroExcel()
    {
        return libroExcel;
    }
}
