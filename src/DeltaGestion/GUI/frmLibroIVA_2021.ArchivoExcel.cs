/*
 * Exports a VAT book for a date range to an Excel workbook built with ExcelLibrary.
 * ExportarIVAExcel gets the report from Objetos.Reportes.ReporteIVA2021 and writes a header row.
 * Some columns appear only when the matching grand total in the report's RPT_MEGA entry is
 * nonzero. It then writes one sheet row per report line, a blank row, a totals row and padding
 * rows, and saves the file. Each cell finds its column by looking up a header name in the same key
 * sequence that wrote the headers, so values stay under the right header as long as headers and
 * cells use the same nonzero tests.
 */
#region Imports
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Objetos = DeltaGestion.Objetos;
#endregion

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA_2021 : FormEx
    {
        #region Private

        /// <summary>
        /// Returns false after an information message, without creating a file, when the report has
        /// no rows. Returns true once the file is saved. If saving throws, any file left at
        /// archivo_excel is deleted and the exception is rethrown. nombre_mes only affects the
        /// sheet name.
        /// </summary>
        private bool ExportarIVAExcel(string archivo_excel, DateTime desde, DateTime hasta, string nombre_mes, string letra, Int16 id_punto_venta, bool fecha_corta)
        {
            Objetos.ReporteIVA2021 reporte = Objetos.Reportes.ReporteIVA2021(desde, hasta, letra, id_punto_venta, fecha_corta, false);
            // A null row list and an empty one are treated the same.
            if (reporte.FilasReporte == null || reporte.FilasReporte.Count == 0)
            {
                System.Windows.Forms.DialogResult respuesta = MessageBox.Show("No existen registros para exportar a excel.", "Información.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            ExcelLibrary.SpreadSheet.Workbook workbook = new ExcelLibrary.SpreadSheet.Workbook();
            ExcelLibrary.SpreadSheet.Worksheet worksheet = null;

            // With no month name the sheet is named after the configured company name. Otherwise
            // the month and the year of desde are used, so "Marzo" with desde in 2021 gives "Libro
            // IVA Marzo 2021".
            if (string.IsNullOrEmpty(nombre_mes))
                worksheet = new ExcelLibrary.SpreadSheet.Worksheet("Libro IVA " + Configuracion.Parametros.Rsocial);
            else
                worksheet = new ExcelLibrary.SpreadSheet.Worksheet("Libro IVA " + nombre_mes + " " + desde.Year);

            // Shared width for most columns; the document, printed-number and blank-header columns
            // get their own widths.
            ushort usColumnas = 4000;
            // Number format built from the configured decimal count and applied to every numeric
            // cell below.
            string fmt_dec = Utils.ObtenerFormatoDecimal(Configuracion.Parametros.Decimales_n);
            // Keys are the header texts and values are column widths. Add throws if two column
            // names are equal or if one of them is the empty string, because "" is already a key.
            Dictionary<string, ushort> dColSize = new Dictionary<string, ushort>
            {
                { reporte.Columna_Fecha, usColumnas },
                { reporte.Columna_Documento, 6000 },
                { reporte.Columna_Impreso, 5000 },
                { reporte.Columna_Cliente, usColumnas },
                { "", 12000 }, // un campo vacio para alinear en el excel
                { reporte.Columna_Total, 4000 },
                { reporte.Columna_Gravado, 4000 }
            };
            // Each optional column is added only when its grand total is nonzero. IVA 21 is always
            // present. With no-gravado, exento and internal taxes all zero, IVA 21 sits right
            // after Gravado.
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_no_gravado != 0)//no gravado
                dColSize.Add(reporte.Columna_No_gravado, usColumnas);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_exento != 0)//exento
                dColSize.Add(reporte.Columna_Exento, usColumnas);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_imp_internos != 0)//imp internos
                dColSize.Add(reporte.Columna_Impuestos_internos, usColumnas);
            dColSize.Add(reporte.Columna_IVA_21, usColumnas);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_10_5 != 0)//10.5
                dColSize.Add(reporte.Columna_IVA_10_5, usColumnas);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_27 != 0)//27
                dColSize.Add(reporte.Columna_IVA_27, usColumnas);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_5 != 0)//5
                dColSize.Add(reporte.Columna_IVA_5, usColumnas);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones_iibb != 0)
                dColSize.Add(reporte.Columna_Percepciones_IIBB, usColumnas);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones_iva != 0)
                dColSize.Add(reporte.Columna_Percepciones_IVA, usColumnas);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones_ganancias != 0)
                dColSize.Add(reporte.Columna_Percepciones_Ganancias, usColumnas);

            // Used here as the column index while headers are written; it ends equal to the number
            // of columns.
            ushort usFilas = 0;

            foreach (string col_name in dColSize.Keys)
            {
                // Row 0 holds the headers; the width of each column is set alongside its header.
                worksheet.Cells[0, usFilas] = new ExcelLibrary.SpreadSheet.Cell(col_name);
                worksheet.Cells.ColumnWidth[usFilas] = dColSize[col_name];
                usFilas = (ushort)(usFilas + 1);
            }

            // Data rows start at row 1, directly below the headers.
            int iRow = 1;
            // Snapshot of the header order used to map each header name to its column index in the
            // loops below.
            string[] arrayColumns = dColSize.Keys.ToArray();

            foreach (Objetos.ReporteIVA2021.ReporteIVA2021_Fila row in reporte.FilasReporte)
            {
                // Array.IndexOf returns -1 for a name not in the array. Every name used here is
                // either always added or guarded by the same nonzero test used for the headers.
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Fecha)] = new ExcelLibrary.SpreadSheet.Cell(row.Fecha);
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Documento)] = new ExcelLibrary.SpreadSheet.Cell(row.Tipo_documento);
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Impreso)] = new ExcelLibrary.SpreadSheet.Cell(row.Impreso);
                // The Cliente column holds the CUIT.
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Cliente)] = new ExcelLibrary.SpreadSheet.Cell(row.ClienteCUIT);
                // The company name goes one column to the right of Cliente, where the wide
                // blank-header column is placed, so the name shares the customer block without a
                // header of its own.
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Cliente) + 1] = new ExcelLibrary.SpreadSheet.Cell(row.ClienteRSocial);

                // Amounts are converted to double for the cells and shown with the configured
                // decimal format.
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Total)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(row.Total), fmt_dec);
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Gravado)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(row.Gravado), fmt_dec);
                // These tests must match the ones used for the headers, or the lookup would not
                // find the column.
                if (reporte.DatosReporte[reporte.RPT_MEGA].total_no_gravado != 0)//no gravado
                    worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_No_gravado)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(row.No_gravado), fmt_dec);
                if (reporte.DatosReporte[reporte.RPT_MEGA].total_exento != 0)//exento
                    worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Exento)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(row.Exento), fmt_dec);
                if (reporte.DatosReporte[reporte.RPT_MEGA].total_imp_internos != 0)//imp internos
                    worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Impuestos_internos)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(row.Impuestos_internos), fmt_dec);
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_IVA_21)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(row.Total_IVA_21), fmt_dec);
                if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_10_5 != 0)//10.5
                    worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_IVA_10_5)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(row.Total_IVA_10_5), fmt_dec);
                if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_27 != 0)//27
                    worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_IVA_27)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(row.Total_IVA_27), fmt_dec);
                if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_5 != 0)//5
                    worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_IVA_5)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(row.Total_IVA_5), fmt_dec);
                if (reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones_iibb != 0)
                    worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Percepciones_IIBB)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(row.Total_PercepcionIIBB), fmt_dec);
                if (reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones_iva != 0)
                    worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Percepciones_IVA)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(row.Total_PercepcionIVA), fmt_dec);
                if (reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones_ganancias != 0)
                    worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Percepciones_Ganancias)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(row.Total_PercepcionGanancias), fmt_dec);

                // Advances one sheet row per report row, so after the loop iRow is one past the
                // last data row.
                iRow += 1;
            }

            // With three report rows in rows 1 to 3, iRow reaches 4 after the loop and becomes 5
            // here, leaving row 4 blank and putting the totals in row 5.
            iRow += 1;//dejo un renglon en blanco
            // The "Totales" label sits in the company-name column, to the left of the amounts.
            worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Cliente) + 1] = new ExcelLibrary.SpreadSheet.Cell("Totales");

            // Totals come from the report's RPT_MEGA entry; they are not summed from the rows
            // written above.
            worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Total)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(reporte.DatosReporte[reporte.RPT_MEGA].total_documentos), fmt_dec);
            worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Gravado)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(reporte.DatosReporte[reporte.RPT_MEGA].total_gravado), fmt_dec);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_no_gravado != 0)//no gravado
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_No_gravado)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(reporte.DatosReporte[reporte.RPT_MEGA].total_no_gravado), fmt_dec);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_exento != 0)//exento
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Exento)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(reporte.DatosReporte[reporte.RPT_MEGA].total_exento), fmt_dec);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_imp_internos != 0)//imp internos
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Impuestos_internos)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(reporte.DatosReporte[reporte.RPT_MEGA].total_imp_internos), fmt_dec);
            // The IVA 21 total is written unconditionally, matching its always-present column.
            worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_IVA_21)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(reporte.DatosReporte[reporte.RPT_MEGA].total_iva_21), fmt_dec);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_10_5 != 0)//10.5
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_IVA_10_5)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(reporte.DatosReporte[reporte.RPT_MEGA].total_iva_10_5), fmt_dec);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_27 != 0)//27
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_IVA_27)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(reporte.DatosReporte[reporte.RPT_MEGA].total_iva_27), fmt_dec);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_5 != 0)//5
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_IVA_5)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(reporte.DatosReporte[reporte.RPT_MEGA].total_iva_5), fmt_dec);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones_iibb != 0)
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Percepciones_IIBB)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones_iibb), fmt_dec);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones_iva != 0)
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Percepciones_IVA)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones_iva), fmt_dec);
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones_ganancias != 0)
                worksheet.Cells[iRow, Array.IndexOf(arrayColumns, reporte.Columna_Percepciones_Ganancias)] = new ExcelLibrary.SpreadSheet.Cell(Convert.ToDouble(reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones_ganancias), fmt_dec);

            // Empty cells are added in column 0 of successive rows until the sheet reports at
            // least 100 rows. If it already has that many, nothing is added.
            while (worksheet.Cells.Rows.Count < 100)
            {
                iRow += 1;
                worksheet.Cells[iRow, 0] = new ExcelLibrary.SpreadSheet.Cell("");
            }

            // The sheet is attached to the workbook only after it is fully filled.
            workbook.Worksheets.Add(worksheet);
            try
            {
                workbook.Save(archivo_excel);
                return true;
            }
            catch (Exception ex)
            {
                // Removes the partly written file so no incomplete workbook stays at the target
                // path before the error goes back to the caller.
                if (System.IO.File.Exists(archivo_excel))
                    Utils.BorrarArchivo(archivo_excel);
                throw ex;
            }
        }

        #endregion
    }
}
