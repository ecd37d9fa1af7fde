/*
 * Prints the stock-movement report for the article being edited. ImprimirMovStock asks for a
 * printer, turns the print button into a Cancelar button and starts an STA thread that runs
 * PrintState.PrintStockReport with the form and the printer dialog. PrepararReporteMovientoStock
 * builds the report viewer, passing the header, article text and print time as extra values.
 * frmListado_reporteListadoStockImpreso restores the button through Invoke and shows a
 * confirmation. The Dispose override releases the designer components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using System.Threading;

namespace DeltaGestion.GUI
{
    public partial class frmABMArticulos : FormEx
    {
        #region Métodos Privados
        /// <summary>
        /// Restores the print button first, so it is back to normal while the confirmation box is
        /// open.
        /// </summary>
        private void frmListado_reporteListadoStockImpreso()
        {
            // Marshals the button restore onto the UI thread, because this method runs on the
            // background print thread and controls may only be touched from the thread that
            // created them.
            // Both calls throw once the user has closed the form.
            try
            {
                Invoke(new MethodInvoker(ConfigureReportButton));
                MessageBox.Show(this, "Listado de Stock impreso correctamente", "Operación Completa", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }
        /// <summary>
        /// Builds the viewer for ArticuloActual's stock movements without showing it, so
        /// ArticuloActual must be set; the viewer is returned even when there are no rows.
        /// </summary>
        private frmVisualizadorReportes PrepararReporteMovientoStock()
        {
            Objetos.ReporteMovimientoStockArticulo Reporte = Objetos.Reportes.ReporteMovimientoStockArticulo(ArticuloActual);
            #region Encabezado
            string Encabezado = string.Empty;
            // Both lookups run before Encabezado is assigned, so if either throws (FirstOrDefault
            // gives null when no point of sale matches), the empty catch leaves the header empty
            // instead of failing the report.
            try
            {
                if (DatosGenerales.puntos_venta != null)
                    if (DatosGenerales.puntos_venta.Count > 0)
                    {
                        // The filter drops only empty strings; a null line passes it and is then
                        // skipped by the IsNullOrEmpty checks, and two present lines are joined by
                        // a line break.
                        string Encabezado1 = DatosGenerales.puntos_venta.Where(p => { return (p.Linea_encabezado1 != string.Empty); }).FirstOrDefault().Linea_encabezado1;
                        string Encabezado2 = DatosGenerales.puntos_venta.Where(p => { return (p.Linea_encabezado2 != string.Empty); }).FirstOrDefault().Linea_encabezado2;
                        if (!string.IsNullOrEmpty(Encabezado1))
                            Encabezado = Encabezado1;
                        if (!string.IsNullOrEmpty(Encabezado2))
                        {
                            if (!string.IsNullOrEmpty(Encabezado))
                                Encabezado = (Encabezado + Environment.NewLine);
                            Encabezado = (Encabezado + Encabezado2);
                        }
                    }
            }
            catch
            {
            }
            #endregion
            // Code "A10" and description "Tornillo" give "A10 - Tornillo"; with only one present
            // it is used alone, and with neither the text stays empty.
            string TextoArticulo = string.Empty;
            if (!string.IsNullOrEmpty(ArticuloActual.Codigo))
                TextoArticulo = ArticuloActual.Codigo;
            if (!string.IsNullOrEmpty(ArticuloActual.Descripcion))
            {
                if (!string.IsNullOrEmpty(TextoArticulo))
                    TextoArticulo = (TextoArticulo + " - ");
                TextoArticulo = (TextoArticulo + ArticuloActual.Descripcion);
            }
            // These keys reach the viewer as extra values beside the report rows; the print time
            // comes from Configuracion.FechaActual.
            Dictionary<string, string> ExtraFilters = new Dictionary<string, string>();
            ExtraFilters.Add("Fecha_Impresion", Configuracion.FechaActual.ToString("dd/MM/yyyy - HH:mm"));
            ExtraFilters.Add("Encabezado", Encabezado);
            ExtraFilters.Add("Articulo", TextoArticulo);
            frmVisualizadorReportes reportesListado = new frmVisualizadorReportes("Movimientos de Stock", Reporte, ExtraFilters);
            reportesListado.NombreReporte = "Listado_MovimientoStock";
            // With no rows the report is not loaded and ContieneRegistros is set to false for the
            // caller to check.
            if (Reporte.FilasReporte != null && Reporte.FilasReporte.Count > 0)
                reportesListado.CargarReporte(Objetos.Reportes.TipoReporte.MovimientoStockArticulo, 1);
            else
                reportesListado.ContieneRegistros = false;
            return reportesListado;
        }
        private void ImprimirMovStock()
        {
            // Nothing is printed unless the movement grid has at least two columns.
            if (dgvMovStock.Columns == null || dgvMovStock.Columns.Count < 2)
                return;
            frmSeleccionarImpresora FrmImpresora = new frmSeleccionarImpresora();
            try
            {
                DialogResult Resultado = FrmImpresora.ShowDialog(this, true);
                // Only the selected printer name is checked, not the dialog result; an empty name
                // returns before the button is touched.
                if (string.IsNullOrEmpty(FrmImpresora.impresora_seleccionada))
                    return;
                // The button's text and padding are kept in fields, then it is relabelled Cancelar
                // and left enabled so it can be clicked while the print thread runs.
                txtImprimirMovStock = btnImprimirMovStock.Text;
                paddingImprimirMovStock = btnImprimirMovStock.Padding.All;
                btnImprimirMovStock.Text = "Cancelar";
                btnImprimirMovStock.Padding = new Padding(0, 0, 0, 0);
                btnImprimirMovStock.Enabled = true;
                Thread TImprimirReporte = new Thread(delegate()
                    {
                        new PrintState { Owner = this, frmImpresora = FrmImpresora }.PrintStockReport();
                    });
                // Apartment state must be set before Start, and WinForms components expect a
                // single-threaded apartment.
                TImprimirReporte.SetApartmentState(ApartmentState.STA);
                TImprimirReporte.Start();
            }
            finally
            {
                // Runs on every exit, including the early return when no printer was chosen.
                if (FrmImpresora != null)
                    FrmImpresora.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, not from a finalizer;
        /// the base call always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
