/*
 * Builds an Excel workbook from the budget rows bound to the documents grid and saves it to the
 * given path. It writes a header row, one row per document, a grand-total row and blank padding
 * rows. If saving fails, it deletes the partial file and rethrows. The form's status and
 * task-finished events are raised only when they have subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;

namespace DeltaGestion.GUI {
    public partial class frmListarPresupuestos : FormEx {
        #region Reporte a Excel
        
        private bool ReporteAExcel(string archivo_excel, string nombre_mes, DateTime desde) {
            // The emptiness check reads reporte.FilasReporte, while the rows written below come
            // from the grid's data source.
            if (reporte.FilasReporte == null || reporte.FilasReporte.Count == 0) {
                DialogResult r = MessageBox.Show("No existen datos para generar el reporte", "Reporte", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // No file is written here, yet the method still returns whatever the dialog result
                // makes of the OK comparison.
                return (r == System.Windows.Forms.DialogResult.OK);
            }

            ExcelLibrary.SpreadSheet.Workbook w = new ExcelLibrary.SpreadSheet.Workbook();
            ExcelLibrary.SpreadSheet.Worksheet s = null;
            // An empty month names the sheet after the company; otherwise a month "Marzo" gives
            // "Presupuestos Marzo de " plus the year of desde.
            if (string.IsNullOrEmpty(nombre_mes)) {
                s = new ExcelLibrary.SpreadSheet.Worksheet("Presupuestos " + Configuracion.Parametros.Rsocial);
            } else {
                s = new ExcelLibrary.SpreadSheet.Worksheet("Presupuestos " + nombre_mes + " de " + desde.Year);
            }

            ushort anchoColumna = 4000;
            // Positives get thousands separators and two decimals, so 1234.5 shows as 1,234.50;
            // negatives use parentheses, so -3 shows as (3.00).
            string formatoCantDecimales = "#,##0.00;(#,##0.00)";

            // Nombre de columna y su ancho
            var columnas = new Dictionary<string, ushort>();
            // Column positions follow the dictionary's key enumeration order, which with only
            // additions matches the insertion order. Both the headers and the keys array are taken
            // from that same enumeration, which keeps them aligned.
            columnas.Add("Fecha", 3000);
            columnas.Add("N. Remito", 3500);
            columnas.Add("Cliente", 10000);
            columnas.Add("Vencimiento", 3000);
            columnas.Add("Estado", anchoColumna);
            columnas.Add("Unidades", anchoColumna);
            columnas.Add("Usuario", anchoColumna);
            columnas.Add("Condicion Venta", anchoColumna);
            columnas.Add("Total", anchoColumna);

            ushort colExcel = 0;
            int fila_actual;
            int col;
            string[] keys;
            decimal totalGeneral = 0;

            // Cabeceras, ancho de columnas
            foreach (string key in columnas.Keys) {
                s.Cells[0, colExcel] = new ExcelLibrary.SpreadSheet.Cell(key);
                s.Cells.ColumnWidth[colExcel] = columnas[key];
                colExcel += 1;
            }

            fila_actual = 1;
            // Data cells look up their column by header text, so renaming a key above requires
            // renaming it here too.
            keys = columnas.Keys.ToArray();
            
            // Datos
            foreach (ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila fila in ((BindingList<ReporteDocumentosGenerados.ReporteDocumentosGenerados_Fila>)dgvDocumentos.DataSource).ToList()) {
                s.Cells[fila_actual, Array.IndexOf(keys, "Fecha")] = new ExcelLibrary.SpreadSheet.Cell(fila.Fecha.ToString("yyyy-MM-dd"));
                s.Cells[fila_actual, Array.IndexOf(keys, "N. Remito")] = new ExcelLibrary.SpreadSheet.Cell(fila.Impreso);
                s.Cells[fila_actual, Array.IndexOf(keys, "Cliente")] = new ExcelLibrary.SpreadSheet.Cell(fila.Cliente);
                s.Cells[fila_actual, Array.IndexOf(keys, "Vencimiento")] = new ExcelLibrary.SpreadSheet.Cell(fila.Vencimiento.ToString("yyyy-MM-dd"));
                s.Cells[fila_actual, Array.IndexOf(keys, "Estado")] = new ExcelLibrary.SpreadSheet.Cell(fila.Estado);
                s.Cells[fila_actual, Array.IndexOf(keys, "Unidades")] = new ExcelLibrary.SpreadSheet.Cell(fila.Unidades, formatoCantDecimales);
                s.Cells[fila_actual, Array.IndexOf(keys, "Usuario")] = new ExcelLibrary.SpreadSheet.Cell(fila.Usuario);
                s.Cells[fila_actual, Array.IndexOf(keys, "Condicion Venta")] = new ExcelLibrary.SpreadSheet.Cell(fila.Condicion_Venta);
                s.Cells[fila_actual, Array.IndexOf(keys, "Total")] = new ExcelLibrary.SpreadSheet.Cell(fila.Total, formatoCantDecimales);
                totalGeneral += fila.Total;
                fila_actual += 1;
            }

            // Total
            fila_actual += 1;
            // "Cliente" is at index 2, so the TOTAL label lands at index 5, the "Unidades" column.
            col = Array.IndexOf(keys, "Cliente") + 3;
            s.Cells[fila_actual, col] = new ExcelLibrary.SpreadSheet.Cell("TOTAL");
            s.Cells[fila_actual, Array.IndexOf(keys, "Total")] = new ExcelLibrary.SpreadSheet.Cell(totalGeneral, formatoCantDecimales);

            // Completo con filas en blanco hasta llegar a 200
            while (s.Cells.Rows.Count < 200) {
                fila_actual += 1;
                s.Cells[fila_actual, 0] = new ExcelLibrary.SpreadSheet.Cell("");
            }

            // Agrego la hoja de datos
            w.Worksheets.Add(s);

            // Guardo archivo
            try {
                w.Save(archivo_excel);
                return (true);
            } catch (Exception ex) {

                if (!string.IsNullOrEmpty(archivo_excel)) {
                    // The delete result is not used; the original exception is rethrown either
                    // way.
                    bool borro = Utils.BorrarArchivo(archivo_excel, Utils.EliminarSilencioso, Utils.NO_EXISTE_BACKUP_OBLIGATORIO, Utils.NO_GRABA_LOG);
                }

                throw ex;
            }
        }

        #endregion

        #region Ventana
 
        private void Reportes_NuevoEstado(string estado) {
            // The null check avoids a NullReferenceException when nothing is subscribed.
            if (this.NuevoEstado != null) {
                this.NuevoEstado(estado);
            }
        }

        private void lanzarTareaFinalizada() {
            if (this.TareaFinalizada != null) {
                // Completion carries no payload, so subscribers receive null.
                this.TareaFinalizada(null);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Only managed components are released, and only on an explicit dispose; base
                // disposal runs in both cases.
                if (components != null) {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
