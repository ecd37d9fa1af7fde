// Stand-in for the ExcelDataReader.DataSet package, which no registry here serves: AsDataSet()
// reads every sheet of an open IExcelDataReader into a DataTable of its own, row by row, with
// columns Column0, Column1, ... (no header row is taken, as the package does by default).
using System.Data;

namespace ExcelDataReader
{
    public static class ExcelDataReaderExtensions
    {
        public static DataSet AsDataSet(this IExcelDataReader reader)
        {
            var resultado = new DataSet();
            reader.Reset();
            do
            {
                var tabla = new DataTable(reader.Name);
                while (reader.Read())
                {
                    while (tabla.Columns.Count < reader.FieldCount)
                        tabla.Columns.Add("Column" + tabla.Columns.Count, typeof(object));
                    var fila = tabla.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                        fila[i] = reader.GetValue(i) ?? System.DBNull.Value;
                    tabla.Rows.Add(fila);
                }
                resultado.Tables.Add(tabla);
            } while (reader.NextResult());
            return resultado;
        }
    }
}
