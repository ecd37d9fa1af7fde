/*
 * Exports the VAT purchase report for the form's date range, letter and point of sale to an Excel
 * 97-2003 .xls file. ExportarExcel asks for a target path, removes any file already there, fetches
 * the report rows and totals from Reportes.ReporteIVACompra2022, and builds one worksheet with a
 * header row, one row per report row and a totals row. Optional amount columns appear only when
 * their grand total in DatosReporte[0] is nonzero, and that same test decides each data and totals
 * cell, so all three parts line up. The sheet is padded with blank rows, added to the workbook
 * from Utils and saved; a failed save deletes the file it may have left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.GUI;
using DeltaGestion.Objetos;
using ExcelLibrary.SpreadSheet;
using static DeltaGestion.Objetos.ReporteIVA2021;
using Worksheet = ExcelLibrary.SpreadSheet.Worksheet;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVACompra_2022 : FormEx
    {
        /// <summary>
        /// Returns early, with nothing written, when the dialog is cancelled, the existing file
        /// cannot be removed, or the report has no rows.
        /// </summary>
        private void ExportarExcel()
        {
            DateTime desde = this.dtpDesde.Value.Date;
            DateTime hasta = this.dtpHasta.Value.Date;
            // mes stays empty unless both dates share a month number; only months are compared,
            // not years.
            var mes = String.Empty;
            var letra = this.cmbLetra.Text;
            // Convert.ToInt16 turns a null SelectedValue into 0 and throws on a value that is not
            // numeric.
            var ptoVenta = Convert.ToInt16(this.cmbPuntoVenta.SelectedValue);

            if (desde.Month == hasta.Month)
            {
                // The month list is zero-based, so dates from 03/05 to 28/05 take index 4, the
                // fifth name.
                mes = Utils.ObtenerMesesDelAño()[desde.Month - 1];
            }

            var expFiscal = new SaveFileDialog();
            string nombreArchivo;

            // Any() on a string tests for at least one character, so an empty mes names the file
            // with the current date instead of month and year.
            if (!mes.Any())
            {
                expFiscal.FileName = "LibroIVA Compra - " + Configuracion.Parametros.Rsocial + " - " +
                                     Utils.DateTime2ArgDate(Configuracion.FechaActual) + ".xls";
            }
            else
            {
                expFiscal.FileName = "LibroIVA Compra - " + Configuracion.Parametros.Rsocial + " - " +
                                     mes + " - " + desde.Year + ".xls";
            }

            expFiscal.Filter = "Excel 97-2003 (*.xls)|*.xls";

            if (expFiscal.ShowDialog() != DialogResult.OK)
            {
                MessageBox.Show(this, MENSAJE_EXPORTACION_CANCELADA, MENSAJE_EXPORTANDO, MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                this.btnExportalExcel.Enabled = true;
                return;
            }

            nombreArchivo = expFiscal.FileName;

            // The result of BorrarArchivo is ignored; existence is checked again, and a file that
            // survives the delete stops the export.
            if (File.Exists(nombreArchivo))
            {
                var borrado = Utils.BorrarArchivo(nombreArchivo);

                if (File.Exists(nombreArchivo))
                {
                    var borradoResult = MessageBox.Show(FORMATO_NO_BORRAR_CONTENIDO, FORMATO_NO_BORRAR, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    this.btnExportalExcel.Enabled = true;
                    return;
                }
            }

            // The final false argument is passed through unchanged; its effect is decided inside
            // ReporteIVACompra2022.
            var reporteIVA = Reportes.ReporteIVACompra2022(desde, hasta, letra, ptoVenta, false);

            // Only FilasReporte is checked, yet DatosReporte[0] is read below as the grand totals,
            // so at least one DatosReporte element must exist.
            if (reporteIVA.FilasReporte == null || reporteIVA.FilasReporte.Count == 0)
            {
                var dr = MessageBox.Show(MENSAJE_NO_SE_ENCONTRARON_RESULTADOS, MENSAJE_INFORMACION, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            this.btnExportalExcel.Enabled = true;
            // Called before ObtenerLibroExcel; the sheet built here is added to that workbook and
            // saved from it.
            Utils.CrearArchivoExcel();

            Workbook libroExcel = Utils.ObtenerLibroExcel();

            Worksheet hojaExcel = null;

            // Without a single month the sheet is named after the company name; otherwise after
            // month and year.
            if (String.IsNullOrEmpty(mes))
            {
                hojaExcel =
                    new Worksheet("LibroIVA Compra - " + Configuracion.Parametros.Rsocial);
            }
            else
            {
                hojaExcel =
                    new Worksheet("LibroIVA Compra - " + mes + " - " + desde.Year);
            }

            const ushort primerColumna = Constantes.Contadores.LUGAR_PRIMERA_COLUMNA;

            const string formatoMonto = Constantes.Formatos.CUATRO_DECIMALES;

            // Keys are header texts and values are column widths; the order in which Keys are
            // enumerated fixes every column's position for headers, data and totals. Add throws on
            // a duplicate or null key, so no two column captions may be equal and the empty key
            // can appear only once.
            var columnas = new Dictionary<string, ushort>();

            columnas.Add(reporteIVA.Columna_Fecha, primerColumna);
            columnas.Add(reporteIVA.Columna_Documento, Constantes.Contadores.SEGUNDA_COLUMNA);
            columnas.Add(reporteIVA.Columna_Impreso, Constantes.Contadores.TERCERA_COLUMNA);
            columnas.Add(reporteIVA.Columna_Proveedor, primerColumna);
            columnas.Add(string.Empty, Constantes.Contadores.CUARTA_COLUMNA); //esta es para que el numero quede en su correspondiente lugar
            columnas.Add(reporteIVA.Columna_Total, Constantes.Contadores.QUINTA_COLUMNA);
            columnas.Add(reporteIVA.Columna_Gravado, Constantes.Contadores.SEXTA_COLUMNA);
            // Each optional column exists only when its grand total is nonzero. Example: with only
            // exento nonzero, IndexOf gives Fecha 0, Documento 1, Impreso 2, Proveedor 3, blank 4,
            // Total 5, Gravado 6, Exento 7 and IVA_21 8.
            if (reporteIVA.DatosReporte[0].total_no_gravado != 0)
            {
                columnas.Add(reporteIVA.Columna_No_gravado, primerColumna);
            }

            if (reporteIVA.DatosReporte[0].total_exento != 0)
            {
                columnas.Add(reporteIVA.Columna_Exento, primerColumna);
            }

            if (reporteIVA.DatosReporte[0].total_imp_internos != 0)
            {
                columnas.Add(reporteIVA.Columna_Impuestos_internos, primerColumna);
            }

            // The 21% VAT column is always present, whatever its total.
            columnas.Add(reporteIVA.Columna_IVA_21, primerColumna);
            if (reporteIVA.DatosReporte[0].total_iva_10_5 != 0)
            {
                columnas.Add(reporteIVA.Columna_IVA_10_5, primerColumna);
            }

            if (reporteIVA.DatosReporte[0].total_iva_27 != 0)
            {
                columnas.Add(reporteIVA.Columna_IVA_27, primerColumna);
            }

            if (reporteIVA.DatosReporte[0].total_iva_5 != 0)
            {
                columnas.Add(reporteIVA.Columna_IVA_5, primerColumna);
            }

            if (reporteIVA.DatosReporte[0].total_percepciones != 0)
            {
                columnas.Add(reporteIVA.Columna_Percepciones, primerColumna);
            }

            var contadorColumnas = Constantes.Contadores.LUGAR_PRIMERA_COLUMNA;

            // Headers start at column LUGAR_PRIMERA_COLUMNA while data cells use zero-based
            // IndexOf positions, so they align only when that constant is zero.
            foreach (var columna in columnas.Keys)
            {
                hojaExcel.Cells[Constantes.Contadores.LUGAR_PRIMERA_FILA, contadorColumnas] = new Cell(columna);
                hojaExcel.Cells.ColumnWidth[contadorColumnas] = (ushort) columnas[columna];
                contadorColumnas = (ushort) (contadorColumnas + Constantes.Contadores.UNO);
            }

            // Data rows begin at CUARTA_FILA, leaving the rows between the header row and it
            // empty.
            int numeroFila = Constantes.Contadores.CUARTA_FILA;

            // IndexOf on this array turns a header text into its column; a key that was not added
            // gives -1, so every conditional cell below must use the same test as the column it
            // fills.
            var arrayColumnas = columnas.Keys.ToArray();

            foreach (ReporteIVA2021_Fila datosReporte in reporteIVA.FilasReporte)
            {
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Fecha)] =
                    new Cell(datosReporte.Fecha);
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Documento)] =
                    new Cell(datosReporte.Tipo_documento);
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Impreso)] =
                    new Cell(datosReporte.Impreso);
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Proveedor)] =
                    new Cell(datosReporte.ClienteCUIT);
                // The business name goes one column right of the CUIT, into the column with the
                // blank header.
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Proveedor) + Constantes.Contadores.UNO] =
                    new Cell(datosReporte.ClienteRSocial);
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Total)] =
                    new Cell(datosReporte.Total, formatoMonto);
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Gravado)] =
                    new Cell(datosReporte.Gravado, formatoMonto);
                // Repeats the exact nonzero test used when building the columns; changing one
                // without the other makes IndexOf return -1.
                if (reporteIVA.DatosReporte[0].total_no_gravado != 0)
                {
                    hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_No_gravado)] =
                        new Cell(datosReporte.No_gravado, formatoMonto);
                }

                if (reporteIVA.DatosReporte[0].total_exento != 0)
                {
                    hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Exento)] =
                        new Cell(datosReporte.Exento, formatoMonto);
                }

                if (reporteIVA.DatosReporte[0].total_imp_internos != 0)
                {
                    hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Impuestos_internos)] =
                        new Cell(datosReporte.Impuestos_internos, formatoMonto);
                }

                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_IVA_21)] =
                    new Cell(datosReporte.Total_IVA_21, formatoMonto);
                if (reporteIVA.DatosReporte[0].total_iva_10_5 != 0)
                {
                    hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_IVA_10_5)] =
                        new Cell(datosReporte.Total_IVA_10_5, formatoMonto);
                }

                if (reporteIVA.DatosReporte[0].total_iva_27 != 0)
                {
                    hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_IVA_27)] =
                        new Cell(datosReporte.Total_IVA_27, formatoMonto);
                }

                if (reporteIVA.DatosReporte[0].total_iva_5 != 0)
                {
                    hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_IVA_5)] =
                        new Cell(datosReporte.Total_IVA_5, formatoMonto);
                }

                if (reporteIVA.DatosReporte[0].total_percepciones != 0)
                {
                    hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Percepciones)] =
                        new Cell(datosReporte.Total_Percepciones, formatoMonto);
                }

                numeroFila += Constantes.Contadores.UNO;
            }

            // After the loop numeroFila is the row just below the last data row; the totals row is
            // placed LUGAR_PRIMERA_COLUMNA rows further down.
            numeroFila += Constantes.Contadores.LUGAR_PRIMERA_COLUMNA;
            // The TOTALES label shares the blank-header column used by the business names.
            hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Proveedor) + Constantes.Contadores.UNO] = new Cell("TOTALES");
            // Grand totals come from DatosReporte[0], not from summing the rows written above.
            hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Total)] =
                new Cell(reporteIVA.DatosReporte[0].total_documentos, formatoMonto);
            hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Gravado)] =
                new Cell(reporteIVA.DatosReporte[0].total_gravado, formatoMonto);
            if (reporteIVA.DatosReporte[0].total_no_gravado != 0)
            {
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_No_gravado)] =
                    new Cell(reporteIVA.DatosReporte[0].total_no_gravado, formatoMonto);
            }

            if (reporteIVA.DatosReporte[0].total_exento != 0)
            {
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Exento)] =
                    new Cell(reporteIVA.DatosReporte[0].total_exento, formatoMonto);
            }

            if (reporteIVA.DatosReporte[0].total_imp_internos != 0)
            {
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Impuestos_internos)] =
                    new Cell(reporteIVA.DatosReporte[0].total_imp_internos, formatoMonto);
            }

            hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_IVA_21)] =
                new Cell(reporteIVA.DatosReporte[0].total_iva_21, formatoMonto);
            if (reporteIVA.DatosReporte[0].total_iva_10_5 != 0)
            {
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_IVA_10_5)] =
                    new Cell(reporteIVA.DatosReporte[0].total_iva_10_5, formatoMonto);
            }

            if (reporteIVA.DatosReporte[0].total_iva_27 != 0)
            {
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_IVA_27)] =
                    new Cell(reporteIVA.DatosReporte[0].total_iva_27, formatoMonto);
            }

            if (reporteIVA.DatosReporte[0].total_iva_5 != 0)
            {
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_IVA_5)] =
                    new Cell(reporteIVA.DatosReporte[0].total_iva_5, formatoMonto);
            }

            if (reporteIVA.DatosReporte[0].total_percepciones != 0)
            {
                hojaExcel.Cells[numeroFila, Array.IndexOf(arrayColumnas, reporteIVA.Columna_Percepciones)] =
                    new Cell(reporteIVA.DatosReporte[0].total_percepciones, formatoMonto);
            }

            const int minimoFilas = 100;

            // Appends blank cells one row at a time below the totals until the row collection
            // holds at least 100 rows; a sheet that already has 100 or more is left as is.
            while (hojaExcel.Cells.Rows.Count < minimoFilas)
            {
                numeroFila += Constantes.Contadores.UNO;
                hojaExcel.Cells[numeroFila, Constantes.Contadores.LUGAR_PRIMERA_COLUMNA] = new Cell(string.Empty);
            }

            // The sheet is added only after every cell is written, right before saving.
            libroExcel.Worksheets.Add(hojaExcel);

            try
            {
                libroExcel.Save(nombreArchivo);

                var excelExportado = MessageBox.Show(MENSAJE_EXPORTACION_CORRECTA, MENSAJE_INFORMACION, MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // The exception text is shown under the fixed message, separated by a blank line.
                var excelExportadoError = MessageBox.Show(MENSAJE_ERROR_AL_EXPORTAR_EXCEL +
                    Environment.NewLine + Environment.NewLine + ex.Message, MENSAJE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A failed save may leave a file behind; it is deleted so no incomplete export
                // remains.
                if (File.Exists(nombreArchivo))
                {
                    Utils.BorrarArchivo(nombreArchivo);
                }
            }

            // Reached after both a successful and a failed save, so the button is usable again
            // either way.
            this.btnExportalExcel.Enabled = true;
        }
    }
}
