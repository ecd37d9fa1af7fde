/*
 * Exports the VAT report held in VatReportHolder to an .xls file with ExcelLibrary. The default
 * file name and the sheet name use the selected month when both dates share a month number, and
 * the current date otherwise. The user picks a path, and any file already there is deleted. Then
 * one sheet gets a header row, one row per report line and a totals row, and is padded with empty
 * rows and saved. The export button is disabled while the sheet is built and enabled again after
 * the save attempt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExcelLibrary.SpreadSheet;
using DeltaGestion;
using DeltaGestion.Objetos;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA : DeltaGestion.FormEx
    {
        #region Excel

        private void ExportarExcel()
        {
            DateTime dtFechaDesde = this.dtpDesde.Value;
            DateTime dtFechaHasta = this.dtpHasta.Value;
            string sRangoFecha = String.Empty;
            string sClase = this.cmbLetra.Text;
            short Pto_Vta = Convert.ToInt16(this.cmbPuntoVenta.SelectedValue);

            // Only the month numbers are compared, not the years. The month list is indexed from
            // zero, so March (3) reads element 2. For dates in different months sRangoFecha stays
            // empty, and that emptiness selects the date-based names below.
            if (Equals(dtFechaDesde.Month, dtFechaHasta.Month))
            {
                sRangoFecha = Utils.ObtenerMesesDelAño()
                    [dtFechaDesde.Month - 1];
            }

            // pide al usuario que eliga la ruta
            SaveFileDialog sfd = new SaveFileDialog();
            if (string.IsNullOrEmpty(sRangoFecha))
            {
                // No single month, so the name uses the company name and the current date instead
                // of a period.
                sfd.FileName = @"Libro de IVA - " + Configuracion.Parametros.Rsocial + @" - " + Utils.DateTime2ArgDate(Configuracion.FechaActual) + ".xls";
            }
            else
            {
                sfd.FileName = @"Libro de IVA - " + Configuracion.Parametros.Rsocial + @" - " + sRangoFecha + @" - " + dtFechaDesde.Year.ToString() + ".xls";
            }

            sfd.Filter = @"Archivos de Excel (*.xls)|*.xls|Todos los archivos (*.*)|*.*";
            if (sfd.ShowDialog() != DialogResult.OK)
            {
                // si el user cancela el dialog se habilita el suseso de exportar mensaje de advertencia
                DialogResult dlgRes = MessageBox.Show(this, "El sistema no pudo exportar el archivo con la exactitud requerida, porfavor intente guardar el reporte en un formato diferente", "Ok", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnExportalExcel.Enabled = true;
                return;
            }

            string sArchivo = sfd.FileName;
            // The file is deleted before writing. Existence is checked again rather than trusting
            // the delete result, so a file that could not be removed, for example one open
            // elsewhere, stops the export.
            if (File.Exists(sArchivo))
            {
                bool resultadoBorrar = Utils.BorrarArchivo(sArchivo);
                if (File.Exists(sArchivo))
                {
                    DialogResult dlgRes = MessageBox.Show("Def_ERROR_ARCHIVOENUSO", "Ok", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnExportalExcel.Enabled = true;
                    return;
                }
            }

            // The report is read from the shared holder, so it must already have been generated.
            // An absent or empty row list ends here, before the button is disabled.
            DeltaGestion.Objetos.ReporteIVA objReporteIVA = VatReportHolder.VatReport;
            if (objReporteIVA.FilasReporte == null || objReporteIVA.FilasReporte.Count == 0)
            {
                DialogResult dlgRes = MessageBox.Show("IDS_FALTANDATOSIMPRIMIR", "Ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            btnExportalExcel.Enabled = false;
            // Lets the form repaint the disabled button before the sheet is built.
            Application.DoEvents();
            Workbook libro = new Workbook();
            Worksheet hoja;
            if (string.IsNullOrEmpty(sRangoFecha))
            {
                hoja = new Worksheet(@"Libro de IVA - " + Configuracion.Parametros.Rsocial);
            }
            else
            {
                hoja = new Worksheet(@"Libro de IVA - " + sRangoFecha + @" - " + dtFechaDesde.Year.ToString());
            }

            ushort columnWidth = 4000;
            string numericFormat = "#,##0.00";
            // Maps each header text to its column width. Add throws on a repeated key, so all
            // header names must be distinct. Letra and Impreso get width 0 instead of the 4000
            // used for the others.
            Dictionary<string, ushort> headerColumns = new Dictionary<string, ushort>();
            headerColumns.Add(objReporteIVA.Columna_Fecha, columnWidth);
            headerColumns.Add(objReporteIVA.Columna_Documento, columnWidth);
            headerColumns.Add(objReporteIVA.Columna_Letra, (ushort)0);
            headerColumns.Add(objReporteIVA.Columna_Impreso, (ushort)0);
            headerColumns.Add(objReporteIVA.Columna_Cliente, columnWidth);
            // A column with an empty header that holds the client's business name, written at the
            // Cliente index plus one.
            headerColumns.Add(string.Empty, (ushort)columnWidth);
            headerColumns.Add(objReporteIVA.Columna_Total, (ushort)columnWidth);
            // Optional columns are added only when their total is nonzero or their header name is
            // non-empty. The row and totals code repeats the same tests, so a column that was
            // never added is never looked up; IndexOf would return -1 for it.
            if (objReporteIVA.total_no_gravado != 0m)
            {
                headerColumns.Add(objReporteIVA.Columna_No_gravado, columnWidth);
            }

            if (!string.IsNullOrEmpty(objReporteIVA.Columna_Gravado_1))
            {
                headerColumns.Add(objReporteIVA.Columna_Gravado_1, columnWidth);
            }

            if (!string.IsNullOrEmpty(objReporteIVA.Columna_Gravado_2))
            {
                headerColumns.Add(objReporteIVA.Columna_Gravado_2, columnWidth);
            }

            if (objReporteIVA.total_percepciones != 0m)
            {
                headerColumns.Add(objReporteIVA.Columna_Percepciones, columnWidth);
            }

            headerColumns.Add(objReporteIVA.Columna_IVA, columnWidth);

            ushort firstCell = 0;
            // Writes row 0 and sets each column's width in the order the dictionary yields its
            // keys. The same order is captured in headers below, so every value lands under its
            // own header.
            foreach (string header in headerColumns.Keys)
            {
                hoja.Cells[0, firstCell] = new Cell(header);
                hoja.Cells.ColumnWidth[firstCell] = headerColumns[header];
                firstCell += 1;
            }

            int detailsRow = 1;

            string[] headers = headerColumns.Keys.ToArray();
            // Each report line becomes one row starting at row 1. Cells are placed by the header's
            // position in the array, not by fixed column numbers, because the set of columns
            // varies.
            foreach (ReporteIVA.ReporteIVA_Fila fila in objReporteIVA.FilasReporte)
            {
                hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Fecha)] = new Cell(fila.Fecha);
                hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Documento)] = new Cell(fila.Documento);
                hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Letra)] = new Cell(fila.Letra);
                hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Impreso)] = new Cell(fila.Impreso);
                hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Cliente)] = new Cell(fila.ClienteCUIT);
                hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Cliente) + 1] = new Cell(fila.ClienteRSocial);
                // Amounts use the #,##0.00 format, so 1234.5 shows as 1,234.50.
                hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Total)] = new Cell(fila.Total, numericFormat);
                if (objReporteIVA.total_no_gravado != 0m)
                {
                    hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_No_gravado)] = new Cell(fila.No_gravado, numericFormat);
                }

                if (!string.IsNullOrEmpty(objReporteIVA.Columna_Gravado_1))
                {
                    hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Gravado_1)] = new Cell(fila.Gravado_1, numericFormat);
                }

                if (!string.IsNullOrEmpty(objReporteIVA.Columna_Gravado_2))
                {
                    hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Gravado_2)] = new Cell(fila.Gravado_2, numericFormat);
                }

                if (objReporteIVA.total_percepciones != 0m)
                {
                    hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Percepciones)] = new Cell(fila.Percepciones, numericFormat);
                }

                hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_IVA)] = new Cell(fila.Total_IVA, numericFormat);
                detailsRow += 1;
            }

            // esta linea de codigo es para darle la funcionalidad de totalizador de la suma
            detailsRow += 1;
            // The TOTALES label sits in the business-name column. The figures come from the first
            // DatosReporte entry, not from summing the rows written above.
            hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Cliente) + 1] = new Cell("TOTALES");
            hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Total)] = new Cell(objReporteIVA.DatosReporte[0].total_documento, numericFormat);
            // The same conditions as for the headers decide which total cells exist.
            if (objReporteIVA.total_no_gravado != 0m)
            {
                hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_No_gravado)] = new Cell(objReporteIVA.DatosReporte[0].total_no_gravado, numericFormat);
            }

            if (!string.IsNullOrEmpty(objReporteIVA.Columna_Gravado_1))
            {
                hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Gravado_1)] = new Cell(objReporteIVA.DatosReporte[0].total_gravado_1, numericFormat);
            }

            if (!string.IsNullOrEmpty(objReporteIVA.Columna_Gravado_2))
            {
                hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Gravado_2)] = new Cell(objReporteIVA.DatosReporte[0].total_gravado_2, numericFormat);
            }

            if (objReporteIVA.total_percepciones != 0m)
            {
                hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_Percepciones)] = new Cell(objReporteIVA.DatosReporte[0].total_percepciones, numericFormat);
            }

            hoja.Cells[detailsRow, Array.IndexOf(headers, objReporteIVA.Columna_IVA)] = new Cell(objReporteIVA.DatosReporte[0].total_iva, numericFormat);

            // linea de seguridad
            while (hoja.Cells.Rows.Count < 2050)
            {
                detailsRow += 1;
                hoja.Cells[detailsRow, 0] = new Cell(string.Empty);
            }
            // The sheet is added only after all its cells are filled, and the workbook holds just
            // this one sheet.
            libro.Worksheets.Add(hoja);
            try
            {
                // On success the user gets the saved-in-folder prompt. Its Yes/No answer is stored
                // but not acted on.
                libro.Save(sArchivo);
                DialogResult showMessageRes = MessageBox.Show("IDS_GUARDADOENCARPETA", "Sí", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            catch (Exception ex)
            {
                DialogResult res = MessageBox.Show("Error: " + Environment.NewLine + Environment.NewLine + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A failed save may leave a partial file, so any file at the path is deleted after
                // the error is shown.
                if (File.Exists(sArchivo))
                {
                    bool resultadoBorrar = Utils.BorrarArchivo(sArchivo);
                }
            }

            // Runs after both success and a caught error, so the button is usable again either
            // way.
            btnExportalExcel.Enabled = true;
        }
        #endregion
    }
}
