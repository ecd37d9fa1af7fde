/*
 * Handles the printing, on-screen preview, column-width readout and Excel export of the VAT ledger
 * form. Printing and preview both start a worker STA thread that reads the date range, letter and
 * point-of-sale filters through EventoControles, then hands back to the form to build a report
 * viewer with PrepararReporteIVA. Printing first checks the grid size and asks for a printer, then
 * disables its button with a progress caption. frmListado_reporteImpreso puts that button back.
 * Preview disables its own button and shows a loading form while the viewer opens.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeltaGestion.Objetos;
using static DeltaGestion.Objetos.Reportes;
using System.Threading;
using System.Reflection;
using Support;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA : FormEx
    {
        #region Controles

        private void btnImprimirListado_Click(object sender, EventArgs e)
        {
            // The warning appears only when the row count is above the configured limit. With a
            // limit of 500, 501 rows trigger it and 500 do not. Any answer other than Yes cancels
            // the print.
            if (dgvLibroIVA.Rows.Count >= (int)Delta.MaxCantidadFilasImpresion + 1)
            {
                DialogResult resultado =  MessageBox.Show(Texto.MensajeImprimirExcesoFilas, 
                    Texto.Advertencia, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (resultado != System.Windows.Forms.DialogResult.Yes)
                    return;
            }

            frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora();

            try
            {
                DialogResult dr =  frmImpresora.ShowDialog(this, Configuracion.ConfirmarImpresion);

                // With no printer chosen, the method returns before the button is changed, so
                // nothing needs restoring. The finally block still disposes the dialog.
                if (string.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
                    return;

                txtImprimirListado = btnImprimirListado.Text;
                // The uniform padding is saved so frmListado_reporteImpreso can restore it after
                // the temporary +2 padding.
                paddingImprimirListado = btnImprimirListado.Padding.All;
                btnImprimirListado.Text = Texto.ProgresoImpresion;
                btnImprimirListado.Padding = new Padding(paddingImprimirListado + 2);
                btnImprimirListado.Enabled = false;

                // The CSV flag is computed here on the UI thread from the current row count,
                // before the worker thread starts.
                bool reporteExportadoCsv = dgvLibroIVA.Rows.Count >= Configuracion.ExportarCsvConFilasMayor;

                // The controls are captured as plain objects so the thread reads their values only
                // through EventoControles.Invocar, by property name, and never touches them
                // directly.
                Object objDesde = this.dtpDesde;
                Object objHasta = this.dtpHasta;
                Object objLetra = this.cmbLetra;
                Object objIdPuntoVenta = this.cmbPuntoVenta;

                Thread t = new Thread(delegate()
                {
                    DateTime desde = default(DateTime);
                    DateTime hasta = default(DateTime);
                    string letra = String.Empty;
                    short idPuntoVenta = 0;
                    EventoControles.Invocar(
                        ref desde, (DateTimePicker)objDesde, "Value");
                    EventoControles.Invocar(
                        ref hasta, (DateTimePicker)objHasta, "Value");
                    EventoControles.Invocar(
                        ref letra, (ComboBoxEx)objLetra, "SelectedItem");
                   // If the selected value is empty or not a valid short, TryParse leaves
                   // idPuntoVenta at 0.
                   short.TryParse(
                        EventoControles.Invocar(
                        (ComboBoxEx)objIdPuntoVenta,
                        "SelectedValue", string.Empty), out idPuntoVenta);

                    // The viewer is created and printed inside InvocarMetodo on the form, so it is
                    // built from the form's context rather than from the worker thread.
                    EventoControles.InvocarMetodo(this,
                        delegate()
                        {
                            frmVisualizadorReportes vistaPrevia =
                                this.PrepararReporteIVA(desde, hasta, letra, idPuntoVenta);
                            vistaPrevia.reporteEstandarCsv = reporteExportadoCsv;
                            vistaPrevia.NombreImpresora = EventoControles.Invocar(frmImpresora,
                                "Impresora_seleccionada", string.Empty);
                            vistaPrevia.Imprimir(); 
                        });
                });

                // The apartment state must be set before Start, because it cannot be changed once
                // the thread is running.
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
            }
            finally
            {
                // Runs on every path, including the early return when no printer is chosen.
                if (frmImpresora != null) frmImpresora.Dispose();
            }
        }

        /// <summary>
        /// All work goes through Invoke, so this can be called from a non-UI thread. It restores
        /// the saved padding, sets the caption to Texto.Imprimir and re-enables printing.
        /// </summary>
        void frmListado_reporteImpreso()
        {
            Invoke((MethodInvoker)delegate()
            {
                txtImprimirListado = btnImprimirListado.Text;
                btnImprimirListado.Padding = new Padding(paddingImprimirListado);
                btnImprimirListado.Text = Texto.Imprimir;
                btnImprimirListado.Enabled = true;
            });
        }

        /// <summary>
        /// Builds one line per visible column: header text, then Texto.DosPuntos, then width. A
        /// column "Fecha" of width 80 yields "Fecha", the separator, "80" and a newline. The result
        /// is shown in a message box.
        /// </summary>
        private void btnLeerMedidas_Click(object sender, EventArgs e)
        {
            string codigosLapices = string.Empty;
            foreach (DataGridViewColumn item in dgvLibroIVA.Columns)
            {
                if (item.Visible)
                {
                    string[] renglon = 
                        {
                            codigosLapices, 
                            item.HeaderText,
                            Texto.DosPuntos,
                            item.Width.ToString(), 
                            Environment.NewLine
                        };
                    codigosLapices = string.Concat(renglon);
                }
            }

            MessageBox.Show(codigosLapices);
        }

        private void btnAbrirReporte_Click(object sender, EventArgs e)
        {
            // An empty grid stops here, before the button is disabled or the loading form appears.
            if (dgvLibroIVA.Rows.Count < 1)
            {
                MessageBox.Show(Texto.NoSePuedeImprimirReporteVacio, 
                    Texto.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            btnAbrirReporte.Enabled = false;

            // The loading form is shown on the UI thread and passed to Visualizar. The worker also
            // uses it to marshal the button re-enable.
            frmCargando frmCargando = new frmCargando();
            frmCargando.Show();

            Object objDesde = this.dtpDesde;
            Object objHasta = this.dtpHasta;
            Object objLetra = this.cmbLetra;
            Object objIdPuntoVenta = this.cmbPuntoVenta;

            Thread t = new Thread(delegate()
            {
                DateTime desde = default(DateTime);
                DateTime hasta = default(DateTime);
                string letra = String.Empty;
                short idPuntoVenta = 0;
                EventoControles.Invocar(
                    ref desde, (DateTimePicker)objDesde, "Value");
                EventoControles.Invocar(
                    ref hasta, (DateTimePicker)objHasta, "Value");
                EventoControles.Invocar(
                    ref letra, (ComboBoxEx)objLetra, "SelectedValue");
                short.TryParse(
                        EventoControles.Invocar(
                        (ComboBoxEx)objIdPuntoVenta,
                        "SelectedValue", string.Empty), out idPuntoVenta);

                EventoControles.InvocarMetodo(this,
                    delegate()
                    {
                        this.PrepararReporteIVA(desde, hasta, letra, idPuntoVenta
                            ).Visualizar(frmCargando);
                    });

                // This runs after InvocarMetodo returns, so the preview button stays disabled
                // until the viewer call has finished.
                frmCargando.Invoke((MethodInvoker)delegate()
                {
                    btnAbrirReporte.Enabled = true;
                });
            });

            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        private frmVisualizadorReportes PrepararReporteIVA(DateTime desde,
            DateTime hasta, string letra, short id_punto_venta)
        {
            // The report data comes from VatReportHolder.VatReport. The header dates are read from
            // the pickers themselves.
            ReporteIVA reporte = VatReportHolder.VatReport;
            // Dictionary.Add throws on a duplicate key, so each Texto key used here must be
            // distinct.
            Dictionary<string, string> diccionario = new Dictionary<string, string>();
            diccionario.Add(Texto.Empresa, Configuracion.Parametros.Rsocial);
            diccionario.Add(Texto.Desde, dtpDesde.Value.ToString(
                Texto.FormatoFechaCorta));
            diccionario.Add(Texto.Hasta, dtpHasta.Value.ToString(
                Texto.FormatoFechaCorta));
            // The VAT total is formatted with the company numeric format. The date values use the
            // short date format.
            diccionario.Add(Texto.TotalIva, reporte.total_iva.ToString(
                Configuracion.FormatoNumericoEmpresa));
            diccionario.Add(Texto.Columna_No_gravado, reporte.Columna_No_gravado);
            diccionario.Add(Texto.Columna_Gravado_1, reporte.Columna_Gravado_1);
            diccionario.Add(Texto.Columna_Gravado_2, reporte.Columna_Gravado_2);
            diccionario.Add(Texto.Columna_Percepciones, reporte.Columna_Percepciones);

            frmVisualizadorReportes visualizador = new frmVisualizadorReportes(Texto.CondicionImpositivaIVA,
                reporte, null, diccionario) { NombreReporte = Texto.LibroIVA };

            // The report is loaded before returning, so callers can call Imprimir or Visualizar on
            // it at once.
            visualizador.CargarReporte(TipoReporte.SinEspecificar, 0);
            return visualizador;
        }

        private void btnExportalExcel_Click(object sender, EventArgs e)
        {
            // The export is delegated entirely to ExportarExcel.
            this.ExportarExcel();
        }
        #endregion
    }
}
