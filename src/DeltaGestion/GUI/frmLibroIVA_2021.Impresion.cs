/*
 * Prints and previews the IVA sales book for the date range, letter and point of sale chosen on
 * the form. The print and preview buttons both stop when the grid holds fewer rows than
 * Delta.FILAS_MINIMAS_PARA_EXPORTAR. Otherwise they read the filter controls on the UI thread and
 * build the report on a separate STA thread. Printing fills a dictionary of totals and check
 * marks, loads it into a report viewer and sends it to the printer picked in a dialog, while the
 * button shows a loading state that frmListado_reporteImpreso later undoes through BeginInvoke.
 * Previewing builds the same dictionary in PrepararReporteIVA and shows the viewer modally on its
 * worker thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Data;

using DeltaGestion.Objetos;

namespace DeltaGestion.GUI
{
    public partial class frmLibroIVA_2021 : FormEx
    {
        /// <summary>
        /// Passes a status text straight to EmitirEstado, with no change of thread or format.
        /// </summary>
        private void Reportes_NuevoEstado(String estado)
        {
            EmitirEstado(estado);
        }

        /// <summary>
        /// Asks for a printer, puts the button into a disabled "loading" state and starts a worker
        /// thread that builds and prints the report. The handler returns as soon as the thread
        /// starts, so printing never blocks the form.
        /// </summary>
        private void btnImprimirListado_Click(object sender, EventArgs e)
        {
            // Same row-count guard as btnAbrirReporte_Click; an empty or near-empty search never
            // reaches the printer dialog or the report query.
            if (dgvLibroIVA.Rows.Count < Delta.FILAS_MINIMAS_PARA_EXPORTAR)
            {
                DialogResult res = MessageBox.Show("La búsqueda debe traer al menos 2 pagos.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            frmSeleccionarImpresora frmImpresora = new frmSeleccionarImpresora();

            try
            {
                // The second argument is true only when the configured print mode is Matricial.
                // The dialog's own result is not checked; whether a printer name was chosen
                // decides if the handler goes on.
                DialogResult dg = frmImpresora.ShowDialog(this, Delta.GetInstance().ImprimirDirectamente == Delta.TipoImpresion.Matricial);
                // An empty or null printer name means the user made no choice, so nothing has
                // changed yet and the handler can simply return.
                if (System.String.IsNullOrEmpty(frmImpresora.impresora_seleccionada))
                {
                    return;
                }
                // The original caption and padding are kept in fields because
                // frmListado_reporteImpreso must put them back later from a different call, once
                // the worker thread has loaded the report.
                this.txtImprimirListado = this.btnImprimirListado.Text;
                this.paddingImprimirListado = this.btnImprimirListado.Padding.All;
                this.btnImprimirListado.Text = "Cargando...";
                this.btnImprimirListado.Padding = new Padding(0, 12, 0, 0);
                // Disabling the button stops a second print from starting while this one is still
                // being built.
                this.btnImprimirListado.Enabled = false;

                // Moves focus to the grid, off the button that was just disabled.
                this.dgvLibroIVA.Focus();
                // The filter values are copied into locals here, on the UI thread, because the
                // worker thread must not read form controls directly.
                DateTime desde = this.dtpDesde.Value;
                DateTime hasta = this.dtpHasta.Value;
                string letra = this.cmbLetra.Text;
                // Convert.ToInt16 turns a null SelectedValue into 0 and throws if the value is not
                // numeric or falls outside the short range.
                short id_punto_venta = Convert.ToInt16(this.cmbPuntoVenta.SelectedValue);
                Thread t = new Thread(delegate ()
                {
                    // The same sales book as the on-screen call in PrepararReporteIVA.
                    ReporteIVA2021 reporte = Reportes.ReporteIVA2021(desde, hasta, letra, id_punto_venta, false, false);

                    //Preparo los datos para enviar
                    Dictionary<string, string> datos_cliente = new Dictionary<string, string>();
                    // Title, range and the first three totals are always added, even when a total
                    // is zero, so the printed header always shows them.
                    datos_cliente.Add(TicketTemplate.TITULO_TICKET, TitulosVentasVentasConstantes.TITULO_IVA.ToUpper());
                    datos_cliente.Add(TicketTemplate.DESDE, desde.ToString(FORMATO_FECHA));
                    datos_cliente.Add(TicketTemplate.HASTA, hasta.ToString(FORMATO_FECHA));
                    // The totals are read from the RPT_MEGA record of DatosReporte, which the
                    // report always fills.
                    datos_cliente.Add(TicketTemplate.TOTAL_FACTURADO, reporte.DatosReporte[reporte.RPT_MEGA].total_documentos.ToString(Configuracion.FormatoNumericoSistema));
                    datos_cliente.Add(TicketTemplate.TOTAL_GRAVADO, reporte.DatosReporte[reporte.RPT_MEGA].total_gravado.ToString(Configuracion.FormatoNumericoSistema));
                    datos_cliente.Add(TicketTemplate.TOTAL_IVA_21, reporte.DatosReporte[reporte.RPT_MEGA].total_iva_21.ToString(Configuracion.FormatoNumericoSistema));

                    // Each of the following totals is added only when it is not zero. For example,
                    // with total_exento 0M and total_iva_10_5 150.50M, only TOTAL_IVA_10_5 enters
                    // the dictionary and the template receives no exento value.
                    if (reporte.DatosReporte[reporte.RPT_MEGA].total_no_gravado != (0M))
                    {
                        datos_cliente.Add(TicketTemplate.TOTAL_NO_GRAVADO, reporte.DatosReporte[reporte.RPT_MEGA].total_no_gravado.ToString(Configuracion.FormatoNumericoSistema));
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].total_exento != (0M))
                    {
                        datos_cliente.Add(TicketTemplate.TOTAL_EXENTO, reporte.DatosReporte[reporte.RPT_MEGA].total_exento.ToString(Configuracion.FormatoNumericoSistema));
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].total_imp_internos != (0M))
                    {
                        datos_cliente.Add(TicketTemplate.TOTAL_IMP_INTERNOS, reporte.DatosReporte[reporte.RPT_MEGA].total_imp_internos.ToString(Configuracion.FormatoNumericoSistema));
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_10_5 != (0M))
                    {
                        datos_cliente.Add(TicketTemplate.TOTAL_IVA_10_5, reporte.DatosReporte[reporte.RPT_MEGA].total_iva_10_5.ToString(Configuracion.FormatoNumericoSistema));
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_27 != (0M))
                    {
                        datos_cliente.Add(TicketTemplate.TOTAL_IVA_27, reporte.DatosReporte[reporte.RPT_MEGA].total_iva_27.ToString(Configuracion.FormatoNumericoSistema));
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_5 != (0M))
                    {
                        datos_cliente.Add(TicketTemplate.TOTAL_IVA_5, reporte.DatosReporte[reporte.RPT_MEGA].total_iva_5.ToString(Configuracion.FormatoNumericoSistema));
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones != (0M))
                    {
                        datos_cliente.Add(TicketTemplate.TOTAL_PERCEPCIONES, reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones.ToString(Configuracion.FormatoNumericoSistema));
                    }

                    //Muestro checks si existieron movimientos con gravado, no gravado, exento, impuestos internos, los 4 ivas y percepciones                                                                         
                    if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_gravado)
                    {
                        // A flag key is present, with the check symbol as its value, only when its
                        // kind of movement occurred; missing keys mean no check is printed for
                        // that column.
                        datos_cliente.Add(TicketTemplate.MOVIMIENTOS_GRAVADO, Delta.SIMBOLO_CHECK);
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_no_gravado)
                    {
                        datos_cliente.Add(TicketTemplate.MOVIMIENTOS_NO_GRAVADO, Delta.SIMBOLO_CHECK);
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_exento)
                    {
                        datos_cliente.Add(TicketTemplate.MOVIMIENTOS_EXENTO, Delta.SIMBOLO_CHECK);
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_imp_internos)
                    {
                        datos_cliente.Add(TicketTemplate.MOVIMIENTOS_IMP_INTERNOS, Delta.SIMBOLO_CHECK);
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_iva_21)
                    {
                        datos_cliente.Add(TicketTemplate.MOVIMIENTOS_IVA_21, Delta.SIMBOLO_CHECK);
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_iva_10_5)
                    {
                        datos_cliente.Add(TicketTemplate.MOVIMIENTOS_IVA_10_5, Delta.SIMBOLO_CHECK);
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_iva_27)
                    {
                        datos_cliente.Add(TicketTemplate.MOVIMIENTOS_IVA_27, Delta.SIMBOLO_CHECK);
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_iva_5)
                    {
                        datos_cliente.Add(TicketTemplate.MOVIMIENTOS_IVA_5, Delta.SIMBOLO_CHECK);
                    }
                    if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_percepciones)
                    {
                        datos_cliente.Add(TicketTemplate.MOVIMIENTOS_PERCEPCIONES, Delta.SIMBOLO_CHECK);
                    }

                    // The viewer is built on the worker thread only to load and print the report
                    // and is never shown. The null third argument and the 0 passed to
                    // CargarReporte match the on-screen path in PrepararReporteIVA.
                    frmVisualizadorReportes VisorReportes = new frmVisualizadorReportes(TitulosVentasVentasConstantes.TITULO_IVA, reporte, null, datos_cliente) { NombreReporte = Delta.REPORTE_IVA };
                    VisorReportes.CargarReporte(Reportes.TipoReporte.LibroIVA, 0);

                    // The button is restored as soon as the report is loaded, before
                    // ImprimirReporte starts, so the form becomes usable again while printing is
                    // still running.
                    this.frmListado_reporteImpreso();
                    // Prints at A4 size to the printer and number of copies read from the dialog
                    // object.
                    VisorReportes.ImprimirReporte(PuntoVenta.TamanosImpresionElectronica.A4, frmImpresora.impresora_seleccionada, frmImpresora.copias);

                });
                // WinForms controls and dialogs need a single-threaded apartment, so the thread
                // must be set to STA before Start; changing it after Start throws.
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
            }
            finally
            {
                // The printer dialog is disposed on every exit, including the early return when no
                // printer was chosen.
                if (frmImpresora != null)
                {
                    frmImpresora.Dispose();
                }
            }
        }

        /// <summary>
        /// Called from the worker thread; BeginInvoke queues the restore onto the UI thread and
        /// returns at once, without waiting for it to run.
        /// </summary>
        private void frmListado_reporteImpreso()
        {
            //Aviso al usuario que el reporte fué impreso, ejecuto un BeginInvoke para que llame al método en el thread de la interfaz
            try
            {
                var sincronizador = this.BeginInvoke(new MethodInvoker(() =>
                {
                    // Puts back the caption and padding saved by btnImprimirListado_Click and
                    // enables the button again.
                    this.btnImprimirListado.Text = this.txtImprimirListado;
                    this.btnImprimirListado.Padding = new Padding(this.paddingImprimirListado);
                    this.btnImprimirListado.Enabled = true;
                }));
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// Shows, one per line, the name and pixel width of each visible grid column, for example
        /// "Fecha:80". Hidden columns are skipped, and with none visible the message box is empty.
        /// </summary>
        private void btnLeerMedidas_Click(object sender, EventArgs e)
        {
            string medidas = string.Empty;
            foreach (DataGridViewColumn column in dgvLibroIVA.Columns)
            {
                if (column.Visible)
                {
                    medidas += column.Name + ":" + column.Width + Environment.NewLine;
                }
            }
            var res = MessageBox.Show(medidas);
        }

        /// <summary>
        /// Opens the IVA report for on-screen viewing, showing a loading form while
        /// PrepararReporteIVA runs on a worker thread.
        /// </summary>
        private void btnAbrirReporte_Click(object sender, EventArgs e)
        {
            // Too few rows in the grid stops the preview before any loading form or thread is
            // created.
            if (dgvLibroIVA.Rows.Count < Delta.FILAS_MINIMAS_PARA_EXPORTAR)
            {
                DialogResult res = MessageBox.Show("La búsqueda debe traer al menos 2 pagos.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            this.btnAbrirReporte.Enabled = true;
            frmCargando frmCargando = new frmCargando();
            // The loading form is shown without an owner on the UI thread, and the worker closes
            // it when the report is ready.
            frmCargando.Show();
            // The filters are read here on the UI thread, before the worker starts, for the same
            // reason as in the print handler.
            DateTime desde = this.dtpDesde.Value;
            DateTime hasta = this.dtpHasta.Value;
            string letra = this.cmbLetra.Text;
            short id_punto_venta = Convert.ToInt16(this.cmbPuntoVenta.SelectedValue);
            Thread t = new System.Threading.Thread(delegate ()
            {
                frmVisualizadorReportes VisorReportes = this.PrepararReporteIVA(desde, hasta, letra, id_punto_venta);
                // Invoke runs the Close on the UI thread that owns the loading form and waits for
                // it to finish before the viewer opens.
                frmCargando.Invoke(new MethodInvoker(() => frmCargando.Close()));
                // ShowDialog runs the viewer's modal loop on this worker thread, so the main form
                // stays responsive while the report is open.
                VisorReportes.ShowDialog();
            });
            // STA is required for the viewer's ShowDialog to work on this thread.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>
        /// Builds the viewer for on-screen display from the same totals and flags as the print
        /// path, and loads LibroIVA. The viewer is returned unshown, and the caller decides
        /// how to display it.
        /// </summary>
        private frmVisualizadorReportes PrepararReporteIVA(DateTime desde, DateTime hasta, string letra, short id_punto_venta)
        {
            // Same query arguments as the print path, so the screen and paper versions show the
            // same data.
            ReporteIVA2021 reporte = Reportes.ReporteIVA2021(desde, hasta, letra, id_punto_venta, false, false);
            Dictionary<String, String> datos_cliente = new Dictionary<String, String>();
            datos_cliente.Add(TicketTemplate.TITULO_TICKET, TitulosVentasVentasConstantes.TITULO_IVA.ToUpper());
            datos_cliente.Add(TicketTemplate.DESDE, desde.ToString(FORMATO_FECHA));
            datos_cliente.Add(TicketTemplate.HASTA, hasta.ToString(FORMATO_FECHA));
            // The totals for facturado, gravado and IVA 21 are always present in the dictionary,
            // even when zero.
            datos_cliente.Add(TicketTemplate.TOTAL_FACTURADO, reporte.DatosReporte[reporte.RPT_MEGA].total_documentos.ToString(Configuracion.FormatoNumericoSistema));
            datos_cliente.Add(TicketTemplate.TOTAL_GRAVADO, reporte.DatosReporte[reporte.RPT_MEGA].total_gravado.ToString(Configuracion.FormatoNumericoSistema));
            datos_cliente.Add(TicketTemplate.TOTAL_IVA_21, reporte.DatosReporte[reporte.RPT_MEGA].total_iva_21.ToString(Configuracion.FormatoNumericoSistema));

            // From here on, a zero total leaves its key out, exactly as in the print path, so both
            // outputs hide the same empty lines.
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_no_gravado != (0M))
            {
                datos_cliente.Add(TicketTemplate.TOTAL_NO_GRAVADO, reporte.DatosReporte[reporte.RPT_MEGA].total_no_gravado.ToString(Configuracion.FormatoNumericoSistema));
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_exento != (0M))
            {
                datos_cliente.Add(TicketTemplate.TOTAL_EXENTO, reporte.DatosReporte[reporte.RPT_MEGA].total_exento.ToString(Configuracion.FormatoNumericoSistema));
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_imp_internos != (0M))
            {
                datos_cliente.Add(TicketTemplate.TOTAL_IMP_INTERNOS, reporte.DatosReporte[reporte.RPT_MEGA].total_imp_internos.ToString(Configuracion.FormatoNumericoSistema));
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_10_5 != (0M))
            {
                datos_cliente.Add(TicketTemplate.TOTAL_IVA_10_5, reporte.DatosReporte[reporte.RPT_MEGA].total_iva_10_5.ToString(Configuracion.FormatoNumericoSistema));
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_27 != (0M))
            {
                datos_cliente.Add(TicketTemplate.TOTAL_IVA_27, reporte.DatosReporte[reporte.RPT_MEGA].total_iva_27.ToString(Configuracion.FormatoNumericoSistema));
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_iva_5 != (0M))
            {
                datos_cliente.Add(TicketTemplate.TOTAL_IVA_5, reporte.DatosReporte[reporte.RPT_MEGA].total_iva_5.ToString(Configuracion.FormatoNumericoSistema));
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones != (0M))
            {
                datos_cliente.Add(TicketTemplate.TOTAL_PERCEPCIONES, reporte.DatosReporte[reporte.RPT_MEGA].total_percepciones.ToString(Configuracion.FormatoNumericoSistema));
            }

            //Muestro checks si existieron movimientos con gravado, no gravado, exento, impuestos internos, los 4 ivas y percepciones                                                                         
            if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_gravado)
            {
                datos_cliente.Add(TicketTemplate.MOVIMIENTOS_GRAVADO, Delta.SIMBOLO_CHECK);
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_no_gravado)
            {
                datos_cliente.Add(TicketTemplate.MOVIMIENTOS_NO_GRAVADO, Delta.SIMBOLO_CHECK);
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_exento)
            {
                datos_cliente.Add(TicketTemplate.MOVIMIENTOS_EXENTO, Delta.SIMBOLO_CHECK);
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_imp_internos)
            {
                datos_cliente.Add(TicketTemplate.MOVIMIENTOS_IMP_INTERNOS, Delta.SIMBOLO_CHECK);
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_iva_21)
            {
                datos_cliente.Add(TicketTemplate.MOVIMIENTOS_IVA_21, Delta.SIMBOLO_CHECK);
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_iva_10_5)
            {
                datos_cliente.Add(TicketTemplate.MOVIMIENTOS_IVA_10_5, Delta.SIMBOLO_CHECK);
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_iva_27)
            {
                datos_cliente.Add(TicketTemplate.MOVIMIENTOS_IVA_27, Delta.SIMBOLO_CHECK);
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_iva_5)
            {
                datos_cliente.Add(TicketTemplate.MOVIMIENTOS_IVA_5, Delta.SIMBOLO_CHECK);
            }
            if (reporte.DatosReporte[reporte.RPT_MEGA].existen_movimientos_con_percepciones)
            {
                datos_cliente.Add(TicketTemplate.MOVIMIENTOS_PERCEPCIONES, Delta.SIMBOLO_CHECK);
            }

            // CargarReporte must run before the viewer is returned, because the caller only shows
            // it.
            frmVisualizadorReportes VisorReportes = new frmVisualizadorReportes(TitulosVentasVentasConstantes.TITULO_IVA, reporte, null, datos_cliente) { NombreReporte = Delta.REPORTE_IVA };
            VisorReportes.CargarReporte(Reportes.TipoReporte.LibroIVA, 0);
            return VisorReportes;
        }

        /// <summary>
        /// Unlike printing and previewing, export has no minimum-row check here and runs
        /// synchronously on the UI thread.
        /// </summary>
        private void btnExportalExcel_Click(object sender, EventArgs e)
        {
            this.ExportarExcel();
        }
    }
}
