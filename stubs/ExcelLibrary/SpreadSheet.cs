// Stand-in for ExcelLibrary (ExcelLibrary.SpreadSheet), which no registry here serves: the same
// Workbook/Worksheet/Cell calls, with NPOI (HSSF) writing the real .xls file.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace ExcelLibrary.SpreadSheet
{
    public class Cell
    {
        public Cell(object value) { Value = value; }
        public Cell(object value, string formatString) { Value = value; FormatString = formatString; }
        public object Value { get; set; }
        public string FormatString { get; set; }
    }

    /// <summary>Column widths in 1/256 of a character, as Excel stores them.</summary>
    public class ColumnWidth
    {
        internal readonly Dictionary<int, ushort> Anchos = new Dictionary<int, ushort>();
        public ushort this[int column] { get { ushort w; return Anchos.TryGetValue(column, out w) ? w : (ushort)0; } set { Anchos[column] = value; } }
    }

    public class CellCollection
    {
        internal readonly SortedDictionary<int, SortedDictionary<int, Cell>> Filas = new SortedDictionary<int, SortedDictionary<int, Cell>>();

        public CellCollection() { ColumnWidth = new ColumnWidth(); }

        public ColumnWidth ColumnWidth { get; private set; }

        /// <summary>The rows that hold at least one cell, by row index.</summary>
        public IDictionary<int, SortedDictionary<int, Cell>> Rows { get { return Filas; } }

        public Cell this[int row, int column]
        {
            get
            {
                SortedDictionary<int, Cell> fila; Cell c;
                return Filas.TryGetValue(row, out fila) && fila.TryGetValue(column, out c) ? c : null;
            }
            set
            {
                SortedDictionary<int, Cell> fila;
                if (!Filas.TryGetValue(row, out fila)) Filas[row] = fila = new SortedDictionary<int, Cell>();
                fila[column] = value;
            }
        }
    }

    public class Worksheet
    {
        public Worksheet(string name) { Name = name; Cells = new CellCollection(); }
        public string Name { get; set; }
        public CellCollection Cells { get; private set; }
    }

    public class Workbook
    {
        public Workbook() { Worksheets = new List<Worksheet>(); }

        public List<Worksheet> Worksheets { get; private set; }

        public void Save(string file)
        {
            HSSFWorkbook libro = new HSSFWorkbook();
            Dictionary<string, ICellStyle> estilos = new Dictionary<string, ICellStyle>();
            foreach (Worksheet hoja in Worksheets)
            {
                string nombre = WorkbookUtil.CreateSafeSheetName(hoja.Name);
                for (int n = 2; libro.GetSheet(nombre) != null; n++) nombre = WorkbookUtil.CreateSafeSheetName(n + " " + hoja.Name);
                ISheet sheet = libro.CreateSheet(nombre);
                foreach (KeyValuePair<int, ushort> ancho in hoja.Cells.ColumnWidth.Anchos) sheet.SetColumnWidth(ancho.Key, ancho.Value);
                foreach (KeyValuePair<int, SortedDictionary<int, Cell>> fila in hoja.Cells.Filas)
                {
                    IRow row = sheet.CreateRow(fila.Key);
                    foreach (KeyValuePair<int, Cell> celda in fila.Value)
                        if (celda.Value != null) Escribir(libro, estilos, row.CreateCell(celda.Key), celda.Value);
                }
            }
            using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write)) libro.Write(fs);
        }

        private static void Escribir(HSSFWorkbook libro, Dictionary<string, ICellStyle> estilos, ICell destino, Cell celda)
        {
            object v = celda.Value;
            string formato = celda.FormatString;
            if (v == null || v is DBNull) return;
            if (v is string) destino.SetCellValue((string)v);
            else if (v is bool) destino.SetCellValue((bool)v);
            else if (v is DateTime) { destino.SetCellValue((DateTime)v); formato = formato ?? "dd/MM/yyyy"; }
            else if (v is IConvertible && !(v is char)) destino.SetCellValue(Convert.ToDouble(v));
            else destino.SetCellValue(Convert.ToString(v));
            if (string.IsNullOrEmpty(formato)) return;
            ICellStyle estilo;
            if (!estilos.TryGetValue(formato, out estilo))
            {
                estilo = libro.CreateCellStyle();
                estilo.DataFormat = libro.CreateDataFormat().GetFormat(formato);
                estilos[formato] = estilo;
            }
            destino.CellStyle = estilo;
        }
    }
}
